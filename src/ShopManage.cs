using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//=商店=
public class ShopManage : UIBoxBase
{
    public static ShopManage Instance;
    public ShopItem itemTemplate;
    public Transform itemContainer;
    public GameObject secondConfirmBuyBox;
    List<ShopItem> items = new List<ShopItem>();
    float ItemHight = 120f;

    public override void Init()
    {
        Instance = this;
        // One item per shop row, built once.
        if (itemContainer.childCount == 0)
        {
            for (int id = 1; id <= ShopData.Instance.GetDataRow(); id++)
            {
                ShopItem item = Instantiate(itemTemplate);
                item.transform.parent = itemContainer;
                item.transform.localPosition = new Vector3(0, -ItemHight * (id - 1), 0);
                item.gameObject.SetActive(true);
                item.Init(id);
                items.Add(item);
            }
        }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.3f, 0.5f, EventLayer.UI);
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.3f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        foreach (ShopItem item in items)
        {
            UIController.Instance.boxButtonList.Add(item.RMBbtn);
        }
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

    public void HideSecondConfirmBuyBox()
    {
        secondConfirmBuyBox.SetActive(false);
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG();
        UIController.Instance.Hide(UIBoxType.ShopBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        gameObject.SetActive(false);
    }

    public override void Back()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
