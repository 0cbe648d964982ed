/*
 * Runs a gift purchase screen walked by the hand. Show stores the gift type and a completion
 * callback, copies the controller's current button list and opens the box. BuyBtOnClick pays with
 * the gift's pay code. PayCallBack credits coins, jewels or strength on "Success" and hides the
 * box. Hide puts the copied list back with the hand on its first entry, so the screen behind can
 * be walked again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PayBuild;

//=礼包界面=: pays a gift, credits it on "Success" and calls bought
public class GiftBox : JoyHandBoxBase
{
    public static GiftBox Instance;
    PayItemType payItemType;
    Action bought;
    List<Transform> preButtons = new List<Transform>();     //the list of the screen behind, given back on Hide

    public override void Init()
    {
        Instance = this;
    }

    public void Show(PayItemType type, Action bought)
    {
        payItemType = type;
        this.bought = bought;
        // Copied rather than referenced, because ReInitBoxButtonList clears and refills this same
        // list 0.3 s later.
        preButtons = new List<Transform>(UIController.Instance.boxButtonList);
        Show();
        UIController.Instance.Show(UIBoxType.GiftBox);
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        ReInitBoxButtonList();
    }

    public override void Hide()
    {
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.boxButtonList.AddRange(preButtons);
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.Hide(UIBoxType.GiftBox);
        gameObject.SetActive(false);
    }

    void BuyBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(payItemType.ToString());
        PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(payItemType), PayCallBack);
    }

    void PayCallBack(string result)
    {
        // Any other result leaves the box open and skips the callback.
        if (result.CompareTo("Success") != 0)
        {
            Debug.Log("Fail");
            return;
        }
        int num = PayData.Instance.GetGiftNum(payItemType);
        // A type outside these three cases credits nothing but still closes the box and calls
        // bought.
        switch (payItemType)
        {
            case PayItemType.CoinGift:
                PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, num);
                break;
            case PayItemType.JewelGift:
                PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, num);
                break;
            case PayItemType.PowerGift:
                PlayerData.Instance.AddStrength(num);
                break;
        }
        Hide();
        // bought may be null; it runs after Hide, once the previous button list is already back.
        if (bought != null)
        {
            bought();
        }
    }
}
