using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//一键满级 second confirm: not opened through UIController.Show, so it keeps curBoxType itself
public class OneKeyFullLevelBox : UIBoxBase
{
    public static OneKeyFullLevelBox Instance;
    public List<Transform> buttons = new List<Transform>();

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        preBoxType = UIController.Instance.curBoxType;
        UIController.Instance.curBoxType = UIBoxType.OneKeyFullLevelBox;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.3f, 0.5f, EventLayer.UI);
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.3f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.boxButtonList.AddRange(buttons);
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

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG();
        gameObject.SetActive(false);
        UIController.Instance.curBoxType = preBoxType;
        UIController.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
    }

    public void HideSecondSure()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
