/*
 * Shows the VIP popup in one of two layouts, chosen by whether the player already has VIP. Members
 * see a close button and others see a buy button. After 0.6 seconds the shared joystick list holds
 * just that one button and the hand points at it. JoyHandOK repeats the same VIP check, so it
 * closes the box for members and buys for others. A purchase goes through the pay manager, and
 * only the result "Success" sets the VIP flag, refreshes the model box and closes. Hide stops the
 * firework loop, resumes the music and returns joystick focus to the model box.
 */
using System;
using System.Collections;
using UnityEngine;
using PayBuild;

public class VipBoxControl : UIBoxBase
{
    [HideInInspector]
    public static VipBoxControl Instance;

    //按钮控制
    public Transform BuyBtnTrans;
    public Transform CancelButton;
    public Transform noVipCon;
    public Transform yesVipCon;
    private float playTime = 0.4f;
    #region override
    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        this.gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.0f, 0.5f, EventLayer.UI);
        UIController.Instance.curBoxType = UIBoxType.VipBox;
        // Switches the two containers so that only one layout is visible.
        if (PlayerData.Instance.getVipValue())
        {
            yesVipCon.gameObject.SetActive(true);
            noVipCon.gameObject.SetActive(false);
            
        }
        else
        {
            yesVipCon.gameObject.SetActive(false);
            noVipCon.gameObject.SetActive(true);
            
        }
        StartCoroutine(InitBoxButtonList());

    }
    IEnumerator InitBoxButtonList()
    {
        // The wait lets the box open before the list is rebuilt, and the VIP flag is read again
        // after it.
        yield return new WaitForSeconds(0.6f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        if (PlayerData.Instance.getVipValue())
        {
            UIController.Instance.boxButtonList.Add(CancelButton);
            
        }
        else
        {
            UIController.Instance.boxButtonList.Add(BuyBtnTrans);
        }
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        // The range check stops an empty list or a stray index from moving the hand.
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            UIController.Instance.joyHand.localPosition = trans.localPosition - new UnityEngine.Vector3(-20, 20, 0);
        }
    }

    public void JoyHandOK()
    {
        // This has to match the button chosen in InitBoxButtonList, because the list holds only
        // that one button.
        if (PlayerData.Instance.getVipValue())
        {
            this.Back();

        }
        else
        {
            this.BuyBtOnClick();
        }
        
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(0);
        UIController.Instance.Hide(UIBoxType.VipBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        HideCall();
        ModelBox.Instance.ReInitBoxButtonList();
    }

    public override void Back()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
    private void HideCall()
    {
        AudioManger.Instance.StopSound(AudioManger.SoundName.FireWorkLoop);
        AudioManger.Instance.UnPauseMusic();
        gameObject.SetActive(false);
    }

    void CloseBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    void BuyBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The pay result arrives later in BuyVipCallBack.
        PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(18), BuyVipCallBack);
    }

    void BuyVipCallBack(string result)
    {
        // Any result other than "Success" leaves VIP unset and the box open.
        if (result.CompareTo("Success") == 0)
        {
            //购买成功
            PlayerData.Instance.setVipValue(true);
            ModelBox.Instance.refleshVipShow();
            // Back also logs the click and plays the click sound before hiding.
            Back();
        }
    }

    #endregion
}
