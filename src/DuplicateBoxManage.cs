/*
 * The copy screen. Init and Show decide which of its buttons appear, and each click handler plays
 * the click sound and opens another box through UIController. The double-coin button shows unless
 * the forever multiplier is 1. The VIP gift button shows for a VIP whose stored date differs from
 * today's short date string. Hide closes this box, shows the money box with ModelBox's Back as its
 * back action and rebuilds ModelBox's button list.
 */
using System;
using UnityEngine;

//=副本界面=
public class DuplicateBoxManage : JoyHandBoxBase
{
    public static DuplicateBoxManage Instance;
    public GameObject DoubleCoinObj;            //永久双倍金币按钮
    public GameObject vipGiftObj;               //Vip 特惠礼包按钮
    public int showItemId;                      //DoubleCoinObj 的商店行

    public override void Init()
    {
        Instance = this;
        DoubleCoinObj.SetActive(PlayerData.Instance.GetForeverMultipleCoin() != 1);
        updateVipGiftShow();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        updateVipGiftShow();
        InitDuplicateBoxButtonList();
    }

    public void InitDuplicateBoxButtonList()
    {
        ReInitBoxButtonList();
    }

    //VIP 且今天还没领取时显示
    public void updateVipGiftShow()
    {
        vipGiftObj.SetActive(PlayerData.Instance.getVipValue() && PlayerData.Instance.getVipDateTime() != DateTime.Now.ToShortDateString());
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.DuplicateBox);
        UIController.Instance.moneyBox.Show(ModelBox.Instance.Back);
        ModelBox.Instance.ReInitBoxButtonList();
    }

    #region 按钮事件响应

    void TryRoleBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.TryRoleBox);
    }

    void VipGiftBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.VipGiftBox);
    }

    void StrengthBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.StrngthBox);
    }

    void ShopBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.ShopBox);
    }

    void DoubleCoinBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Init runs before Show, so the offer box already holds row showItemId when it appears.
        ShopItemShowBox.Instance.Init(showItemId);
        UIController.Instance.Show(UIBoxType.ShopItemShowBox);
    }

    #endregion
}
