/*
 * Keeps a coin and jewel bar in step with the saved counts while active; its back button runs the
 * action given to Show.
 */
using System;
using UnityEngine;

//金币钻石栏
public class MoneyBox : MonoBehaviour
{
    public EasyFontTextMesh coinText;
    public EasyFontTextMesh jewelText;
    Action back;

    public void Show(Action back)
    {
        this.back = back;
        gameObject.SetActive(true);
        // Called directly so the counts are right on the first shown frame.
        Update();
    }

    // 显示期间跟随玩家当前的金币钻石数
    void Update()
    {
        coinText.text = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin).ToString();
        jewelText.text = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void BackBtOnClick()
    {
        back();
    }
}
