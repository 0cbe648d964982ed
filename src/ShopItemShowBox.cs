/*
 * Shows a confirmation popup for one shop item, and Init(int) gives DoubleCoin and Power offers
 * their own pay settings. Init(int) fills the title, hint, button text and styling from ShopData,
 * PayData and PayJsonData and picks the pay item type. Show scales the box in over a darkened
 * background and, after a short delay, points the gamepad hand at the buy button. Confirming, by
 * click or JoyHandOK, pays with the code for that pay item type, and PayCallBack grants the reward
 * and hides the box on success. Hide scales the box out, deactivates it when the tween ends and
 * restores the previous box's gamepad buttons.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ShopItemShowBox : UIBoxBase
{
	public tk2dSprite TitleText;

	public EasyFontTextMesh DescText;

	public EasyFontTextMesh GetBtText;

	public EasyFontTextMesh AddCount;

	public tk2dSprite GiftType;

	public tk2dTextMesh GiftCount;

	public tk2dSprite CloseBtSprite;

	public BoxCollider ButtonCollider;

    public Transform buyBtn;

	/// <summary>
	/// Static handle set by the parameterless Init override.
	/// </summary>
	public static ShopItemShowBox Instance;

	private int ItemID;

	private int buyCount;

	private int giftCount;

	private ShopItemType shopItemType;

	/// <summary>
	/// Init(int) sets this only for Power and DoubleCoin items. For other buy types it keeps its
	/// previous value, and ConfirmBtOnClick pays with whatever it holds.
	/// </summary>
	private PayItemType payItemType;

	public override void Show()
	{
		// Starting from zero scale lets the tween below grow the box in.
		transform.localScale = Vector3.zero;
		transform.localPosition = Vector3.zero;
		gameObject.SetActive(true);
		BlackBGControl.Instance.ShowBlackBG(60, 0.3f, 0.5f, EventLayer.UI);
		// Killing tweens with this id first stops a running hide tween, so its OnComplete cannot
		// deactivate the box while it is being shown.
		DOTween.Kill("ShopItemShowBox");
		if (QualitySetting.IsHighQuality)
		{
			transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic).SetId("ShopItemShowBox");
		}
		else
		{
			transform.DOScale(Vector3.one, 0.3f).SetId("ShopItemShowBox");
		}
        StartCoroutine(InitBoxButtonList());
	}

    //设置手柄边上button list
    IEnumerator InitBoxButtonList()
    {
        // Waits 0.4 seconds, then rebuilds the gamepad list with the buy button as its only entry,
        // at index 0.
        yield return new WaitForSeconds(0.4f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.boxButtonList.Add(buyBtn);
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        // The bounds check makes an empty list or out-of-range index do nothing. Subtracting (-20,
        // 20, 0) means a button at (100, 50) puts the hand at (120, 30).
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            UIController.Instance.joyHand.localPosition = trans.localPosition - new Vector3(-20, 20, 0);
        }
    }
    public void JoyHandOK()
    {
        ConfirmBtOnClick();
    }

	public override void Hide()
	{
		DOTween.Kill("ShopItemShowBox");
		BlackBGControl.Instance.HideBlackBG(0.3f);
		// Deactivation waits for HideCall at the end of the tween, while the controller and the
		// previous box are updated right away.
		transform.DOScale(Vector3.zero, 0.3f).SetId("ShopItemShowBox").OnComplete(HideCall);
        UIController.Instance.Hide(UIBoxType.ShopItemShowBox);
        // preBoxType comes from UIBoxBase. Returning to the duplicate box rebuilds that box's
        // gamepad list, replacing the single buy button set in InitBoxButtonList.
        if (preBoxType == UIBoxType.DuplicateBox)
        {
            DuplicateBoxManage.Instance.ReInitBoxButtonList();
        }
	}

	private void HideCall()
	{
		// Restores the UI event layer as the box deactivates.
		EventLayerController.Instance.SetEventLayer(EventLayer.UI);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The parameterless override only registers the static Instance. Item data comes from
	/// Init(int).
	/// </summary>
	public override void Init()
	{
		Instance = this;
	}

	public void Init(int itemID)
	{
		ItemID = itemID;
		TitleText.SetSprite(ShopData.Instance.GetName(itemID));
		shopItemType = (ShopItemType)Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetBuyType(ItemID));
		string buttonText;
		// The pay config section defaults to Shop and switches for DoubleCoin and Power. Every
		// PayJsonData lookup below uses it.
		PayJsonType payType = PayJsonType.Shop;
		switch (shopItemType)
		{
		case ShopItemType.DoubleCoin:
			payType = PayJsonType.Jubaopeng;
			break;
		case ShopItemType.Power:
			payType = PayJsonType.PowerGift;
			break;
		}
		// The button text is either built by PayJsonData from the item's cost or taken as a fixed
		// name from PayData.
		if (PayJsonData.Instance.GetIsJsonCtrlBt())
		{
			buttonText = PayJsonData.Instance.GetButtonText(payType, PayData.Instance.GetCost(ShopData.Instance.GetPayDataID(itemID)));
		}
		else
		{
			buttonText = PayData.Instance.GetPayBtName(ShopData.Instance.GetPayDataID(itemID));
		}
		string hintText = PayJsonData.Instance.GetHintText(payType);
		// When configured, the hint is prefixed with the quoted button text, so button text B and
		// hint H give "B"H.
		if (PayJsonData.Instance.GetHintTextDependOnBt())
		{
			DescText.text = "\"" + buttonText + "\"" + hintText;
		}
		else
		{
			DescText.text = hintText;
		}
		CloseBtSprite.SetSprite(PayJsonData.Instance.GetCloseBtSprite(payType));
		CloseBtSprite.scale = PayJsonData.Instance.GetCloseBtScale(payType);
		DescText.FontColorTop = PayJsonData.Instance.GetHintTextColor(payType);
		DescText.FontColorBottom = PayJsonData.Instance.GetHintTextColor(payType);
		ButtonCollider.size = PayJsonData.Instance.GetGiftButtonTouchSize(payType);
		// Shadow and outline colours are applied only when that effect is already enabled on the
		// text.
		if (DescText.EnableShadow)
		{
			DescText.ShadowColor = PayJsonData.Instance.GetHintTextShadowColor(payType);
		}
		if (DescText.EnableOutline)
		{
			DescText.OutlineColor = PayJsonData.Instance.GetHintTextOutlineColor(payType);
		}
		GetBtText.text = buttonText;
		string discountText = ShopData.Instance.GetDiscountText(itemID);
		// A discount of "0" means none, so the label is left blank.
		if (discountText.CompareTo("0") == 0)
		{
			discountText = string.Empty;
		}
		AddCount.text = discountText;
		GiftType.SetSprite(ShopData.Instance.GetIconSpriteName(itemID));
		if (shopItemType == ShopItemType.Power)
		{
			// Only Power items show the count label. DoubleCoin hides it.
			payItemType = PayItemType.PowerGift;
			GiftCount.gameObject.SetActive(true);
			GiftCount.text = ShopData.Instance.GetBuyCount(ItemID);
            buyCount = int.Parse(GiftCount.text);
            giftCount = int.Parse(ShopData.Instance.GetGiftCount(ItemID));
			buyCount = 60;
			giftCount = 60;
		}
		else if (shopItemType == ShopItemType.DoubleCoin)
		{
			payItemType = PayItemType.Jubaopeng;
			GiftCount.gameObject.SetActive(false);
		}
	}

	public override void Back()
	{
		Hide();
	}

	private void ConfirmBtOnClick()
	{
        // The pay code comes from the pay item type, not from ItemID, so Init(int) must have set
        // payItemType first.
        PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(payItemType), PayCallBack);
	}

	private void CloseBtOnClick()
	{
		Hide();
	}

	private void PayCallBack(string result)
	{
		// On failure only a log line is written and the box stays open.
		if (result.CompareTo("Success") == 0)
		{
			switch (shopItemType)
			{
			case ShopItemType.DoubleCoin:
				PlayerData.Instance.SetForeverMultipleCoin(1);
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever, new string[]
				{
					"用户钻石数",
					PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()
				});
				Debug.Log(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
				DuplicateBoxManage.Instance.DoubleCoinObj.SetActive(false);
				break;
			case ShopItemType.Power:
				// Power grants a fixed 120 strength, whatever counts Init(int) read.
				PlayerData.Instance.AddStrength(120);
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength_Gift, new string[]
				{
					"购买体力值",
                    (buyCount + giftCount).ToString()
				});
				break;
			}
			// Hide runs after every successful payment, whatever the item type.
			Hide();
		}
		else
		{
			Debug.Log("Fail");
		}
	}
}
