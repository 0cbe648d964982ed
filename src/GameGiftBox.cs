/*
 * Buys a coin or jewel gift during or outside a run, crediting it only when the result string
 * equals "Success".
 */
using UnityEngine;

public class GameGiftBox : MonoSingletonBase<GameGiftBox>
{
    public void Show(PayItemType type, bool isGame)
    {
        PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(type), result =>
        {
            if (result.CompareTo("Success") == 0)
            {
                // Any type other than CoinGift is credited as jewels, with the count from the pay
                // table.
                PlayerData.Instance.AddItemNum(type == PayItemType.CoinGift ? PlayerData.ItemType.Coin : PlayerData.ItemType.Jewel, PayData.Instance.GetGiftNum(type));
            }
            // 游戏中购买: 结果交给 PlayerUI, 成功则重试刚才的道具
            if (isGame)
            {
                PlayerUI.Instance.BuyPropsCallBack(result);
            }
        });
    }
}
