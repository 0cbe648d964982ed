/*
 * Runs the shop screen. On its first Init it builds one item per shop row from a template, stacked
 * downward 120 units apart. Each item's RMB button is added to the hand list. The second-confirm
 * box is hidden separately.
 */
using UnityEngine;

//=商店=: one ShopItem per shop row, the hand walks their buy buttons
public class ShopManage : JoyHandBoxBase
{
    public static ShopManage Instance;
    public ShopItem itemTemplate;
    public Transform itemContainer;
    public GameObject secondConfirmBuyBox;
    float ItemHight = 120f;

    public override void Init()
    {
        Instance = this;
        // Built once.
        if (itemContainer.childCount == 0)
        {
            for (int id = 1; id <= ShopData.Instance.GetDataRow(); id++)
            {
                ShopItem item = Instantiate(itemTemplate);
                item.transform.parent = itemContainer;
                // Id 1 sits at y 0 and id 3 at y -240.
                item.transform.localPosition = new Vector3(0, -ItemHight * (id - 1), 0);
                item.gameObject.SetActive(true);
                item.Init(id);
                // Buttons are added only while the items are built, so a later Init does not
                // double them.
                buttons.Add(item.RMBbtn);
            }
        }
    }

    public void HideSecondConfirmBuyBox()
    {
        secondConfirmBuyBox.SetActive(false);
    }
}
