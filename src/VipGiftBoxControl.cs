/*
 * Shows the VIP gift popup, whose single button becomes the joystick target after 0.6 seconds.
 * Taking the gift adds 500 coins and one each of magnet, must-kill and shield. It then stores
 * today's date as the VIP gift date, refreshes the duplicate box's gift display and closes the
 * box. Closing stops the firework loop, resumes the music and returns joystick focus to the
 * duplicate box.
 */
using System;
using System.Collections;
using UnityEngine;

public class VipGiftBoxControl : UIBoxBase
{
    [HideInInspector]
    public static VipGiftBoxControl Instance;

    //按钮控制
    public Transform BuyBtnTrans;
    private float playTime = 0.4f;
    #region override
    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        this.gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(49, 0.0f, 0.5f, EventLayer.UI);
        UIController.Instance.curBoxType = UIBoxType.VipGiftBox;
        StartCoroutine(InitBoxButtonList());

    }
    IEnumerator InitBoxButtonList()
    {
        // The wait lets the box open before the shared list is rebuilt, and the hand then points
        // at the buy button.
        yield return new WaitForSeconds(0.6f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.boxButtonList.Add(BuyBtnTrans);
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            UIController.Instance.joyHand.localPosition = trans.localPosition - new UnityEngine.Vector3(-20, 20, 0);
        }
    }

    public void JoyHandOK()
    {
        BuyBtOnClick();
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(0);
        UIController.Instance.Hide(UIBoxType.VipGiftBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        HideCall();

        // This runs after HideCall has made the box inactive, so the duplicate box takes over the
        // button list.
        DuplicateBoxManage.Instance.ReInitBoxButtonList();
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

    /// <summary>
    /// No payment is made here: the items are added directly each time this runs.
    /// </summary>
    void BuyBtOnClick()
    {
        //增加金币
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 500);

        //增加磁铁
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Magnet, 1);

        //增加必杀
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.MustKill, 1);

        //增加防护盾
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.ProtectShield, 1);

        //购买大礼包
        string sysTime = DateTime.Now.ToShortDateString();
        PlayerData.Instance.setVipDateTime(sysTime);
        DuplicateBoxManage.Instance.updateVipGiftShow();

        // Hide comes last, so the items and the date are saved before the box closes and focus
        // moves.
        Hide();

    }


    #endregion
}
