using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//=副本界面=
public class DuplicateBoxManage : UIBoxBase
{
    public static DuplicateBoxManage Instance;
    public GameObject DoubleCoinObj;            //永久双倍金币按钮
    public GameObject vipGiftObj;               //Vip 特惠礼包按钮
    public int showItemId;                      //DoubleCoinObj 的商店行
    public List<Transform> buttons = new List<Transform>();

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
        StartCoroutine(InitBoxButtonList());
    }

    public void ReInitBoxButtonList()
    {
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.1f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        // Hidden buttons (double coin bought, VIP gift taken) are left out.
        UIController.Instance.boxButtonList.AddRange(buttons.FindAll(b => b.gameObject.activeInHierarchy));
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

    public override void Back()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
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
        ShopItemShowBox.Instance.Init(showItemId);
        UIController.Instance.Show(UIBoxType.ShopItemShowBox);
    }

    #endregion
}
