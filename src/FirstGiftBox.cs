using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//=第一个礼包界面=: an overlay, takes the input while BodyTran is shown
public class FirstGiftBox : UIBoxBase
{
    public static FirstGiftBox Instance;
    public Transform BodyTran;
    public List<Transform> buttons = new List<Transform>();

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        BodyTran.gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(49, 0.3f, 0.5f, EventLayer.UI);
        UIController.Instance.Show(UIBoxType.FirstGiftBox);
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
        BodyTran.gameObject.SetActive(false);
        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.FirstGiftBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
