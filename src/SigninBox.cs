using UnityEngine;

//签到: an overlay; the item list first, then the award panel in its place. Its buttons are the sign-in button of
//the item list and the sure button of the award panel: only the one on the shown panel enters the hand list.
public class SigninBox : JoyHandBoxBase
{
    public static SigninBox Instance;
    public Transform awardTran;
    public Transform signinItemParent;

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        awardTran.gameObject.SetActive(false);
        signinItemParent.gameObject.SetActive(true);
        base.Show();
    }

    public void ReInitSiginBoxButtonList()
    {
        ReInitBoxButtonList();
    }

    public void ReInitSiginBoxButtonList2()
    {
        ReInitBoxButtonList();
    }

    //签到: the award panel in place of the item list
    public void OnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        signinItemParent.gameObject.SetActive(false);
        awardTran.gameObject.SetActive(true);
        ReInitSiginBoxButtonList2();
    }

    //关闭奖励面板
    public void SureButton()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        awardTran.gameObject.SetActive(false);
        Hide();
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG();
        gameObject.SetActive(false);
        MainInterfaceControl.Instance.delayInitBoxButtonList();
    }
}
