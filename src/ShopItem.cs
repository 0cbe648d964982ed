/*
 * Drives one shop row. Init reads the item's buy and gift types, pay code and counts from ShopData
 * and PayData, fills the labels and icons, and keeps the parsed counts in fields. A click goes
 * from BuyOnClick to Buy, which hands the pay code to the payment manager with PayCallBack as the
 * result handler. On success the callback grants the bought resource by buyType, then grants the
 * gift resource by giftType, and sends analytics events. Buy and PayCallBack read the fields that
 * Init sets, so Init must run before any click.
 */
using System;
using UnityEngine;

public class ShopItem : MonoBehaviour
{
	public EasyFontTextMesh BuyButtonText;

	public EasyFontTextMesh NameText;

	public tk2dSprite IconSprite;

	public Collider GetButton;

	public Transform BuyPartTran;

	public Transform GiftPartTran;

	public EasyFontTextMesh BuyCountText;

	public EasyFontTextMesh GiftCountText;

	public tk2dSprite BuyIconSprite;

	public tk2dSprite GiftIconSprite;

	public tk2dSprite Plus20Percent;

	/// <summary>
	/// Numeric amounts parsed in Init. PayCallBack grants them, so they are the counts that
	/// actually reach the player.
	/// </summary>
	private int buyCount;

	private int giftCount;

	private int cost;

	/// <summary>
	/// Index that PayData returns for this item's pay data ID. Buy passes it unchanged to the
	/// payment manager.
	/// </summary>
	private int payCodeIndex;

	private ShopItemType buyType;

	private ShopItemType giftType;

	private int ItemID;

    public Transform RMBbtn;

	public void Init(int itemId)
	{
		// ItemID and buyType must be set before SetBuyButtonText runs, because it reads both.
		ItemID = itemId;
		buyType = (ShopItemType)Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetBuyType(ItemID));
		giftType = (ShopItemType)Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetGiftType(ItemID));
		payCodeIndex = PayData.Instance.GetPayCode(ShopData.Instance.GetPayDataID(ItemID));
		SetBuyButtonText();
		SetIconSprite();
		SetNumberText();
		NameText.text = ShopData.Instance.GetChineseName(ItemID);
		// DoubleCoin rows have no count to parse, so buyCount stays 0 for them.
		if (buyType != ShopItemType.DoubleCoin)
		{
			string buyCountStr = ShopData.Instance.GetBuyCount(ItemID);
			Debug.Log("buyCountStr:" + buyCountStr);
			// Drops the first character of the stored count and parses the rest, so "a250" gives
			// 250. An empty string makes Substring throw, and a non-numeric remainder makes
			// int.Parse throw.
			string substr = buyCountStr.Substring(1, buyCountStr.Length - 1);
			Debug.Log("substr:" + substr);
			buyCount = int.Parse(substr);
		}
		else
		{
			buyCount = 0;
		}
		// Unlike the buy count, the gift count is parsed whole, with no leading character removed.
		giftCount = int.Parse(ShopData.Instance.GetGiftCount(ItemID));
		// The badge is only switched on here and is never switched off. It matches the 20 percent
		// bonus that PayCallBack adds to jewel purchases under the same flag.
		if (AndroidConfigureAgent.Instance.OpenActivity && buyType == ShopItemType.Jewel)
		{
			Plus20Percent.gameObject.SetActive(true);
		}
	}

	public void SetBuyButtonText()
	{
		float costFloat = PayData.Instance.GetCost(ShopData.Instance.GetPayDataID(ItemID));
		// Once the permanent coin multiplier is owned (flag value 1), the DoubleCoin row shows
		// fixed text and its collider is disabled, so the button can no longer be clicked.
		if (buyType == ShopItemType.DoubleCoin && PlayerData.Instance.GetForeverMultipleCoin() == 1)
		{
			BuyButtonText.text = "已激活";
			GetButton.enabled = false;
		}
		else
		{
			// The float cost is concatenated as is, so a cost of 6 shows as "6" followed by the
			// currency suffix.
			BuyButtonText.text = costFloat + "元";
			GetButton.enabled = true;
		}
	}

	public void SetIconSprite()
	{
		string spriteName = ShopData.Instance.GetIconSpriteName(ItemID);
		IconSprite.SetSprite(spriteName);
	}

	public void SetNumberText()
	{
		// These are the raw strings, so the visible count keeps the leading character that Init
		// strips before parsing.
		string buyCount = ShopData.Instance.GetBuyCount(ItemID);
		string giftCount = ShopData.Instance.GetGiftCount(ItemID);
		string buyIconName = ShopData.Instance.GetBuyIconName(ItemID);
		string giftIconName = ShopData.Instance.GetGiftIconName(ItemID);
		string discountText = ShopData.Instance.GetDiscountText(ItemID);
		BuyCountText.text = buyCount;
		// A discount text of "0" means no discount and hides the gift label.
		GiftCountText.gameObject.SetActive(!(discountText == "0"));
		GiftCountText.text = discountText;
		if (buyIconName != "0")
		{
			BuyIconSprite.gameObject.SetActive(true);
			BuyIconSprite.SetSprite(buyIconName);
			// Moves the icon left as the count string grows. Length 2 puts it at x 16, length 3 at
			// x 8, and length 4 or more at x 1. Length 0 or 1 leaves its position unchanged.
			if (buyCount.Length == 2)
			{
				BuyIconSprite.transform.localPosition = new Vector3(16f, BuyIconSprite.transform.localPosition.y, BuyIconSprite.transform.localPosition.z);
			}
			else if (buyCount.Length == 3)
			{
				BuyIconSprite.transform.localPosition = new Vector3(8f, BuyIconSprite.transform.localPosition.y, BuyIconSprite.transform.localPosition.z);
			}
			else if (buyCount.Length >= 4)
			{
				BuyIconSprite.transform.localPosition = new Vector3(1f, BuyIconSprite.transform.localPosition.y, BuyIconSprite.transform.localPosition.z);
			}
		}
		else
		{
			BuyIconSprite.gameObject.SetActive(false);
		}
		// The gift icon follows the same rule with offsets 13, 7 and 0. A gift icon name of "0"
		// hides both the gift icon and the gift label, overriding the discount check above.
		if (giftIconName != "0")
		{
			GiftIconSprite.SetSprite(giftIconName);
			if (giftCount.Length == 2)
			{
				GiftIconSprite.transform.localPosition = new Vector3(13f, GiftIconSprite.transform.localPosition.y, GiftIconSprite.transform.localPosition.z);
			}
			else if (giftCount.Length == 3)
			{
				GiftIconSprite.transform.localPosition = new Vector3(7f, GiftIconSprite.transform.localPosition.y, GiftIconSprite.transform.localPosition.z);
			}
			else if (giftCount.Length >= 4)
			{
				GiftIconSprite.transform.localPosition = new Vector3(0f, GiftIconSprite.transform.localPosition.y, GiftIconSprite.transform.localPosition.z);
			}
		}
		else
		{
			GiftIconSprite.gameObject.SetActive(false);
			GiftCountText.gameObject.SetActive(false);
		}
	}

	public void BuyOnClick()
	{
		ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(NameText.text);
		// When the shop pay config is not active, the purchase starts at once. Otherwise a cash
		// sound plays and the purchase goes through SureBuyOnClick.
		if (!PayJsonData.Instance.GetIsActivedState(PayJsonType.Shop))
		{
			Buy();
			return;
		}
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		SureBuyOnClick();
	}

	private void SureBuyOnClick()
	{
		ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(NameText.text);
		Buy();
	}

	private void Buy()
	{
		// Payment is skipped only for a DoubleCoin item that is already owned, which backs up the
		// disabled button.
		if (buyType != ShopItemType.DoubleCoin || PlayerData.Instance.GetForeverMultipleCoin() != 1)
		{
			PayBuild.PayBuildPayManage.Instance.Pay(payCodeIndex, PayCallBack);
		}
	}

	private void PayCallBack(string result)
	{
		// Any result other than the string Success counts as failure and grants nothing.
		if (result.CompareTo("Success") == 0)
		{
			ShopManage.Instance.HideSecondConfirmBuyBox();
			// Grants the bought resource here, then the gift resource in the second switch. A type
			// with no case in a switch grants nothing from that switch.
			switch (buyType)
			{
			case ShopItemType.DoubleCoin:
				PlayerData.Instance.SetForeverMultipleCoin(1);
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever, new string[]
				{
					"用户钻石数",
					PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()
				});
				Debug.Log(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
				// Only the label changes here. Repeat purchases are still blocked by the check in
				// Buy.
				BuyButtonText.text = "已激活";
				DuplicateBoxManage.Instance.DoubleCoinObj.SetActive(false);
				break;
			case ShopItemType.Coin:
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, buyCount);
				CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Gold_, (buyCount + giftCount).ToString(), new string[]
				{
					"用户钻石数",
					PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()
				});
				Debug.Log(CollectInfoEvent.EventType.Purchase_Gold_ + (buyCount + giftCount) + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
				break;
			case ShopItemType.Jewel:
			{
				int jewelNum = buyCount;
				if (AndroidConfigureAgent.Instance.OpenActivity)
				{
					// The activity bonus rounds up. For buyCount 7, 0.2 × 7 = 1.4, the ceiling is
					// 2, and 9 jewels are added.
					jewelNum += Mathf.CeilToInt(0.2f * buyCount);
				}
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, jewelNum);
				// The reported count is buyCount plus giftCount and leaves out the activity bonus.
				CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Jewel_, (buyCount + giftCount).ToString(), new string[]
				{
					"用户钻石数",
					PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()
				});
				Debug.Log(CollectInfoEvent.EventType.Purchase_Jewel_ + (buyCount + giftCount) + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
				break;
			}
			case ShopItemType.Power:
				// Power adds buyCount to strength, and the event reports only that bought amount.
				PlayerData.Instance.AddStrength(buyCount);
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength_Gift, new string[]
				{
					"购买体力值",
					buyCount.ToString()
				});
				break;
			}
			switch (giftType)
			{
			case ShopItemType.Coin:
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, giftCount);
				break;
			case ShopItemType.Jewel:
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, giftCount);
				break;
			case ShopItemType.Power:
				PlayerData.Instance.AddStrength(giftCount);
				break;
			}
		}
		else
		{
			Debug.Log("Fail");
		}
	}
}
