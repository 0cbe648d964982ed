/*
 * Drives the menu scene through scripted input for SceneTest's Run and checks each menu box's
 * outcome on UIController, PlayerData, the saved prefs file and the logged calls. The helpers
 * nest: Copy runs Mode, which runs Menu, so each test starts from a freshly loaded menu and
 * reaches the mode or copy screen with the waits the slides need before its own steps run.
 * Purchases go through PayBuildPayManage, whose answer a test sets with PayAnswers;
 * AFailedPurchaseChangesNothing leaves it unset and expects every payment to change nothing. The
 * constructor puts the activity off and high quality on before each test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static PlayerData.ItemType;

/// <summary>The menu boxes' jobs and the rules they rest on.</summary>
public class BoxJobsTests : SceneTest
{
	/// <summary>
	/// xUnit builds a new instance for every test, so these two flags are reset before each one;
	/// the activity test turns the activity on itself.
	/// </summary>
	public BoxJobsTests()
	{
		AndroidConfigureAgent.Instance.OpenActivity = false;
		QualitySetting.IsHighQuality = true;
	}

	/// <summary>
	/// Each level waits for its screen: 1 s after loading the menu, 0.5 s after a click so the box
	/// has slid in, and only then are the given steps run. Copy() with no steps just leaves the
	/// copy screen in front.
	/// </summary>
	static void Menu(params string[] then) { Run("scene menu", "wait 1"); Run(then); }
	static void Mode(params string[] then) { Menu("click StartBt", "wait 0.5"); Run(then); }
	static void Copy(params string[] then) { Mode("click DuplicateBt", "wait 0.5"); Run(then); }
	/// <summary>
	/// Sets the answer the pay manager gives the following payments; "Success" makes them credit
	/// their reward.
	/// </summary>
	static void PayAnswers(string answer) { PayBuild.PayBuildPayManage.Instance.testAnswer = answer; }
	static UIBoxType Front { get { return UIController.Instance.curBoxType; } }
	/// <summary>
	/// Shop rows are numbered from 1 as on screen, so Row(6) is the sixth and last of the six
	/// children the shop builds.
	/// </summary>
	static ShopItem Row(int id) { return ShopManage.Instance.itemContainer.GetChild(id - 1).GetComponent<ShopItem>(); }
	/// <summary>
	/// The prefs file holds each entry as a tab-separated key and value, which the asserts on
	/// "Coin\t13000" rely on.
	/// </summary>
	static string Saved() { return File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")); }

	/// <summary>
	/// Timing from the click: nothing at once, one character at 0.35 s, two at 0.65 s, the whole
	/// nine-character hint by 2.75 s, still held at 3.5 s, cleared by 3.65 s, and the first
	/// character back at 3.95 s.
	/// </summary>
	[Fact]
	public void TheEmptyFieldHintTypesOneCharacterAStepHoldsAndStartsAgain()
	{
		Menu("click GiftCodeBt");
		Func<string> hint = () => Active("EmptyHint").GetComponent<TextMesh>().text;
		Assert.Equal("", hint());
		Run("wait 0.35");
		Assert.Equal("请", hint());
		Run("wait 0.3");
		Assert.Equal("请输", hint());
		Run("wait 2.1");
		Assert.Equal("请输入兑换码。。。", hint());
		Run("wait 0.75");
		Assert.Equal("请输入兑换码。。。", hint());
		Run("wait 0.15");
		Assert.Equal("", hint());
		Run("wait 0.3");
		Assert.Equal("请", hint());
	}

	/// <summary>
	/// The code goes out once with AndroidProxy and GetResult2 as the reply target, and the answers
	/// are then sent straight to GetResult2. The invalid hint is up right after the click and gone
	/// 0.4 s after the loop. Each answer 1 to 4 shows only its own reward: i % 4 + 1 checks that
	/// the next one is hidden, wrapping 4 to 1. The totals are the four rewards added, and coins
	/// and jewels are also in the saved file.
	/// </summary>
	[Fact]
	public void AGiftCodeGoesToTheAndroidSideAndEachAnswerShowsAndSavesItsReward()
	{
		Menu("click GiftCodeBt", "wait 0.6", "type abc123", "click CodeOkBt");
		Assert.Equal(1, Logged("NewRequestExchangeCode(AndroidProxy, GetResult2, abc123)"));
		Assert.NotNull(Active("InvalidHint"));
		for (int i = 1; i <= 4; i++)
		{
			GameObject.Find("AndroidProxy").SendMessage("GetResult2", i.ToString());
			Assert.NotNull(Active("Reward" + i));
			Assert.Null(Active("Reward" + (i % 4 + 1)));
			Run("click AwardOkBt");
			Assert.Null(Active("Award"));
		}
		Run("wait 0.4");
		Assert.Null(Active("InvalidHint"));
		Assert.Equal(13000, Count(Coin));
		Assert.Equal(3, Count(Magnet));
		Assert.Equal(2, Count(ProtectShield));
		Assert.Equal(50, Count(Jewel));
		Assert.Contains("Coin\t13000", Saved());
		Assert.Contains("Jewel\t50", Saved());
		Run("click CodeCloseBt", "wait 0.4");
		Assert.Equal(UIBoxType.MainInterface, Front);
		// Closing slides the box back out to y = -1000 and returns to the main interface.
		Assert.Equal(-1000f, UIController.Instance.KeyConversionBoxScr.transform.localPosition.y);
	}

	/// <summary>
	/// The back key pressed while the locked box is still sliding in leaves it in front. Cancel
	/// keeps the WuJin mode; confirming, after 0.5 s, switches to XunBao and opens the mode screen
	/// in place of the main interface.
	/// </summary>
	[Fact]
	public void XunBaoConfirmOpensTheModeScreenInXunBaoModeCancelClosesAndBackWaitsForTheSlide()
	{
		Menu("click XunBaoBt", "back");
		Assert.Equal(UIBoxType.LockWuJinBox, Front);
		Run("wait 0.5", "click XunBaoCancelBt", "wait 0.4");
		Assert.Null(Active("LockWuJinBox"));
		Assert.Equal(UIBoxType.MainInterface, Front);
		Assert.Equal("WuJin", PlayerData.Instance.GetGameMode());
		Run("click XunBaoBt", "wait 0.5", "ok", "wait 0.4");
		Assert.Equal("XunBao", PlayerData.Instance.GetGameMode());
		Assert.Null(Active("MainInterface"));
		Assert.NotNull(Active("ModelBox"));
		Assert.Null(Active("LockWuJinBox"));
		Assert.Equal(UIBoxType.ModelBox, Front);
	}

	/// <summary>
	/// Row 1 sells 5000 coins plus 500 more for pay code 1, so success gives 5500. Five downs move
	/// the selection from row 1 to row 6, the forever double-coin row with pay code 11; once bought
	/// it shows activated and the double-coin entry on the copy screen hides.
	/// </summary>
	[Fact]
	public void AShopItemShowsItsRowPaysAndOnSuccessCreditsBuyAndGiftOrDoubleCoinForEver()
	{
		Copy("click ShopBt", "wait 0.5");
		Assert.Equal(6, ShopManage.Instance.itemContainer.childCount);
		Assert.Equal("5000金币", Row(1).NameText.text);
		Assert.Equal("2元", Row(1).BuyButtonText.text);
		Assert.Equal("x5000", Row(1).BuyCountText.text);
		Assert.Equal("多送500", Row(1).GiftCountText.text);
		Assert.Equal("coin_pack1", Row(1).IconSprite.spriteName);
		PayAnswers("Success");
		Run("click BuyBt");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 1"));
		Assert.Equal(5500, Count(Coin));
		Run("down", "down", "down", "down", "down", "ok");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 11"));
		Assert.Equal(1, PlayerData.Instance.GetForeverMultipleCoin());
		Assert.Equal("已激活", Row(6).BuyButtonText.text);
		Assert.False(DuplicateBoxManage.Instance.DoubleCoinObj.activeSelf);
	}

	/// <summary>
	/// The double-coin offer (code 11) shows its price, text, colour, collider size and icon but no
	/// gift count. After it is bought the offer button goes and the copy screen is in front again.
	/// Init(5) loads another offer, whose buy pays code 10 and shows +60, and the player ends with
	/// 120 strength.
	/// </summary>
	[Fact]
	public void TheOfferTakesItsLooksFromPayJsonDataAndOnSuccessGivesDoubleCoinOr120Strength()
	{
		Copy("click DoubleCoinBt", "wait 0.5");
		ShopItemShowBox box = ShopItemShowBox.Instance;
		Assert.Equal("10元开启", box.GetBtText.text);
		Assert.Equal("\"10元开启\"即可永久双倍金币", box.DescText.text);
		Assert.Equal(new Color(1, 0.9f, 0.2f, 1), box.DescText.FontColorTop);
		Assert.Equal(new Vector3(300, 90, 0), box.ButtonCollider.size);
		Assert.Equal("永久双倍金币", box.AddCount.text);
		Assert.Equal("jubaopeng", box.GiftType.spriteName);
		Assert.False(box.GiftCount.gameObject.activeSelf);
		PayAnswers("Success");
		Run("ok", "wait 0.4");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 11"));
		Assert.Equal(1, PlayerData.Instance.GetForeverMultipleCoin());
		Assert.Null(Active("DoubleCoinBt"));
		Assert.Null(Active("ShopItemShowBox"));
		Assert.Equal(UIBoxType.DuplicateBox, Front);
		ShopItemShowBox.Instance.Init(5);
		UIController.Instance.Show(UIBoxType.ShopItemShowBox);
		Run("wait 0.5");
		Assert.Equal("6元领取", box.GetBtText.text);
		Assert.Equal("+60", box.GiftCount.text);
		Run("click OfferBuyBt");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 10"));
		Assert.Equal(120, PlayerData.Instance.GetStrength());
	}

	/// <summary>
	/// With 5000 coins, down and ok upgrade the second of the four skills from level 1 to 2 for
	/// 1000 coins. The item count is still four after reopening, so the items are not built a
	/// second time.
	/// </summary>
	[Fact]
	public void TheSkillPanelHasOneItemPerSkillBuiltOnceAndConfirmUpgradesTheSelectedOne()
	{
		PlayerData.Instance.SetItemNum(Coin, 5000);
		Mode("click SkillBt", "wait 0.7");
		Assert.Equal(4, SkillBox.Instance.SkillContainer.childCount);
		Run("down", "ok");
		Assert.Equal(new[] { 1, 2, 1, 1 }, PlayerData.Instance.GetSkillState());
		Assert.Equal(4000, Count(Coin));
		Assert.Equal("Lv.2", Active("SkillItem1").GetComponent<SkillItem>().levelText.text);
		Run("click SkillCloseBt", "wait 0.4");
		Assert.Null(Active("SkillBox"));
		Assert.Equal(UIBoxType.ModelBox, Front);
		Run("click SkillBt", "wait 0.7");
		Assert.Equal(4, SkillBox.Instance.SkillContainer.childCount);
	}

	/// <summary>
	/// Strength option 1 costs 500 coins and gives 10 strength (1400 to 900). Option 3 with 900
	/// coins opens the coin gift; paying code 8 credits it and the strength purchase is retried,
	/// ending at 40 strength and 4700 coins with the strength box in front again.
	/// </summary>
	[Fact]
	public void StrengthIsBoughtWithCoinsAndShortOfCoinsTheCoinGiftIsOfferedThenThePurchaseRetried()
	{
		PlayerData.Instance.SetItemNum(Coin, 1400);
		Copy("click StrengthBt", "wait 0.5", "click BuyStrength1Bt");
		Assert.Equal(900, Count(Coin));
		Assert.Equal("900", Active("Coins").GetComponent<EasyFontTextMesh>().text);
		Assert.Equal(10, PlayerData.Instance.GetStrength());
		Run("click BuyStrength3Bt");
		Assert.NotNull(Active("GiftBox"));
		Assert.Equal(UIBoxType.GiftBox, Front);
		PayAnswers("Success");
		Run("click GiftBuyBt");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 8"));
		Assert.Equal(4700, Count(Coin));
		Assert.Equal(40, PlayerData.Instance.GetStrength());
		Assert.Null(Active("GiftBox"));
		Assert.Equal(UIBoxType.StrngthBox, Front);
	}

	/// <summary>
	/// The trial time starts 7000 s old; confirming stores the current time, so the 7200 s
	/// countdown restarts and reads 7196 or 7197 three seconds later, one second allowed for
	/// timing.
	/// </summary>
	[Fact]
	public void ClosingTheTrialBoxStoresNowAsTheTrialTimeAndRestartsTheCountdown()
	{
		long before = TimeTool.DateTimeToTimestamp(DateTime.Now);
		PlayerData.Instance.SetTryRoleTime(before - 7000);
		Copy("click TryRoleBt", "wait 0.2", "ok");
		Assert.InRange(PlayerData.Instance.GetTryRoleTime(), before, TimeTool.DateTimeToTimestamp(DateTime.Now));
		Assert.Null(Active("TryRoleBox"));
		Assert.Equal(UIBoxType.DuplicateBox, Front);
		Run("wait 3");
		Assert.InRange(UIController.Instance.m_tryRoleLeaveSeconds, 7196, 7197);
	}

	/// <summary>
	/// Without VIP the box offers the buy button; paying code 18 sets VIP, shows the mark and
	/// closes to the mode screen, and reopening shows the VIP state instead of the button.
	/// </summary>
	[Fact]
	public void TheVipBoxShowsByVipStateAndOnSuccessTurnsVipOnAndRefreshesTheMark()
	{
		Mode("click VipBt", "wait 0.7");
		Assert.NotNull(Active("VipBuyBt"));
		Assert.Null(Active("YesVip"));
		Assert.Null(Active("VipMark"));
		PayAnswers("Success");
		Run("ok");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 18"));
		Assert.True(PlayerData.Instance.getVipValue());
		Assert.NotNull(Active("VipMark"));
		Assert.Null(Active("VipBox"));
		Assert.Equal(UIBoxType.ModelBox, Front);
		Run("click VipBt", "wait 0.7");
		Assert.NotNull(Active("YesVip"));
		Assert.Null(Active("VipBuyBt"));
	}

	/// <summary>
	/// With VIP on, claiming the gift stores today's short date string and removes the gift button.
	/// </summary>
	[Fact]
	public void TheVipGiftGives500CoinsAMagnetAMustKillAndAShieldAndStoresToday()
	{
		PlayerData.Instance.setVipValue(true);
		Copy("click VipGiftBt", "wait 0.7", "ok");
		Assert.Equal(500, Count(Coin));
		Assert.Equal(1, Count(Magnet));
		Assert.Equal(1, Count(MustKill));
		Assert.Equal(1, Count(ProtectShield));
		Assert.Equal(DateTime.Now.ToShortDateString(), PlayerData.Instance.getVipDateTime());
		Assert.Null(Active("VipGiftBt"));
		Assert.Null(Active("VipGiftBox"));
		Assert.Equal(UIBoxType.DuplicateBox, Front);
	}

	/// <summary>
	/// Three failures from 999 coins: an invalid code shows its hint for under 1.2 s and gives no
	/// award; a skill upgrade, which costs 1000 as shown above, leaves every level at 1; and
	/// strength option 3 opens the gift box without taking coins.
	/// </summary>
	[Fact]
	public void AnInvalidCodeOrTooFewCoinsForStrengthOrASkillTakeAndGiveNothing()
	{
		PlayerData.Instance.SetItemNum(Coin, 999);
		Menu("click GiftCodeBt", "wait 0.6", "type nope", "click CodeOkBt");
		Assert.Equal("兑换码无效或已被使用", Active("InvalidHint").GetComponent<EasyFontTextMesh>().text);
		Assert.Null(Active("Award"));
		Run("wait 1.2");
		Assert.Null(Active("InvalidHint"));
		Run("click CodeCloseBt", "wait 0.4", "click StartBt", "wait 0.5", "click SkillBt", "wait 0.7", "ok");
		Assert.Equal(new[] { 1, 1, 1, 1 }, PlayerData.Instance.GetSkillState());
		Run("click SkillCloseBt", "wait 0.4", "click DuplicateBt", "wait 0.5", "click StrengthBt", "wait 0.5", "click BuyStrength3Bt");
		Assert.NotNull(Active("GiftBox"));
		Assert.Equal(999, Count(Coin));
		Assert.Equal(0, PlayerData.Instance.GetStrength());
		Assert.Equal(0, Count(Magnet) + Count(ProtectShield) + Count(Jewel));
	}

	/// <summary>
	/// No answer is set, so each of the four payments is logged once and changes nothing: the gift,
	/// offer and VIP boxes stay open, and coins, strength, double coin and VIP stay at zero or off.
	/// </summary>
	[Fact]
	public void AFailedPurchaseChangesNothing()
	{
		Copy("click ShopBt", "wait 0.5", "click BuyBt", "click ShopCloseBt", "click StrengthBt", "wait 0.5", "click BuyStrength1Bt", "click GiftBuyBt");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 1"));
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 8"));
		Assert.NotNull(Active("GiftBox"));
		Assert.Equal(0, Count(Coin));
		Assert.Equal(0, PlayerData.Instance.GetStrength());
		Run("click GiftCloseBt", "click StrengthCloseBt", "click DoubleCoinBt", "wait 0.5", "click OfferBuyBt");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 11"));
		Assert.NotNull(Active("ShopItemShowBox"));
		Assert.NotNull(Active("DoubleCoinBt"));
		Assert.Equal(0, PlayerData.Instance.GetForeverMultipleCoin());
		Run("click OfferCloseBt", "click DuplicateBackBt", "wait 0.5", "click VipBt", "wait 0.7", "click VipBuyBt");
		Assert.Equal(1, Logged("PayBuildPayManage.Pay 18"));
		Assert.NotNull(Active("VipBox"));
		Assert.False(PlayerData.Instance.getVipValue());
	}

	/// <summary>
	/// With the activity open, jewel row 3 shows the +20% mark and coin row 1 does not. The steps
	/// buy rows 3 and 4, and the jewel total 130 + 492 covers both rows with the bonus. The finally
	/// restores the flag even when an assert fails.
	/// </summary>
	[Fact]
	public void WhileTheActivityIsOpenJewelRowsShowPlus20PercentAndGiveIt()
	{
		AndroidConfigureAgent.Instance.OpenActivity = true;
		try
		{
			Copy("click ShopBt", "wait 0.5");
			Assert.True(Row(3).Plus20Percent.gameObject.activeSelf);
			Assert.False(Row(1).Plus20Percent.gameObject.activeSelf);
			PayAnswers("Success");
			Run("down", "down", "ok", "down", "ok");
			Assert.Equal(130 + 492, Count(Jewel));
		}
		finally
		{
			AndroidConfigureAgent.Instance.OpenActivity = false;
		}
	}

	/// <summary>
	/// With double coin already set the offer button is gone and row 6 shows activated with its
	/// button disabled; choosing it calls no payment, since the logged count covers any pay code.
	/// </summary>
	[Fact]
	public void DoubleCoinAlreadyBoughtShowsActivatedAndCannotBeBoughtAgain()
	{
		PlayerData.Instance.SetForeverMultipleCoin(1);
		Copy();
		Assert.Null(Active("DoubleCoinBt"));
		Run("click ShopBt", "wait 0.5");
		Assert.Equal("已激活", Row(6).BuyButtonText.text);
		Assert.False(Row(6).GetButton.enabled);
		PayAnswers("Success");
		Run("down", "down", "down", "down", "down", "ok");
		Assert.Equal(0, Logged("PayBuildPayManage.Pay"));
	}
}
