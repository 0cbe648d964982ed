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
