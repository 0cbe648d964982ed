using System.Collections;
using UnityEngine;

//签到: an overlay; the item list first, then the award panel in its place
public class SigninBox : UIBoxBase
{
    public static SigninBox Instance;
    public Transform awardTran;
    public Transform signinItemParent;
    public Transform signinBtn;
    public Transform sureBtn;

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        awardTran.gameObject.SetActive(false);
        signinItemParent.gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(49, 0.3f, 0.5f, EventLayer.UI);
        ReInitSiginBoxButtonList();
    }

    public void ReInitSiginBoxButtonList()
    {
        StartCoroutine(InitBoxButtonList(signinBtn));
    }

    public void ReInitSiginBoxButtonList2()
    {
        StartCoroutine(InitBoxButtonList(sureBtn));
    }

    IEnumerator InitBoxButtonList(Transform button)
    {
        yield return new WaitForSeconds(0.3f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.boxButtonList.Add(button);
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            UIController.Instance.joyHand.position = trans.position - new Vector3(-20, 20, 0);
        }
    }

    public void JoyHandOK()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            UIController.Instance.boxButtonList[UIController.Instance.buttonIndex].GetComponent<tk2dUIItem>().SimulateClick();
        }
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
