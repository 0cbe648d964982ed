/*
 * Shows one stamina purchase option with its amount and coin price, and on purchase either trades
 * coins for stamina or opens the coin gift box when the balance is short. InitItem must run before
 * BuyStrengthByCoin so that the price and the amount are set.
 */
using UnityEngine;
using DG.Tweening;

public class StrengthItem : MonoBehaviour
{
    //购买体力增加的文字描述
    public EasyFontTextMesh tmStrengthAdd;

    //购买体力需要的砖石/金币数目
    public EasyFontTextMesh tmCost;
    
    //花费的金币数目
    private int cost;

    //增加的体力值
    private int strengthAdd;

    //StrengthBoxManage,交换东西的时候有用
    private StrengthBoxManage parent;

    public Transform AddBtn;

    //初始化
    public void InitItem(StrengthBoxManage parent,int strengthAdd, int cost)
    {
        this.parent = parent;
        this.strengthAdd = strengthAdd;
        this.cost = cost;

        tmStrengthAdd.text = "X" + strengthAdd;
        tmCost.text = cost.ToString();
    }

    //按照金币购买
    public void BuyStrengthByCoin()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(strengthAdd.ToString());
        
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        int coin = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        // An equal balance is enough: with 100 coins and a cost of 100, the purchase goes through
        // and leaves 0.
        if (coin >= cost)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

            PlayerData.Instance.SetItemNum(PlayerData.ItemType.Coin, coin - cost);

            PlayerData.Instance.AddStrength(strengthAdd);

            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength,
               "用户钻石数",
               PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()
               );
        }
        else //金币不足去购买
        {
            // Passes this same method as the callback, so the purchase can run again from the gift
            // box.
            GiftBox.Instance.Show(PayItemType.CoinGift, BuyStrengthByCoin);
        }
    }
}
