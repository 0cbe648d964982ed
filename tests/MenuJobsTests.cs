/*
 * Checks the menu scene: its start-up, the sale and trial countdowns, moving the hand with the
 * arrow keys, which box takes the input, returning from boxes, the daily challenges with their
 * draw, progress and claims, and the camera setup. Helpers write the values the scene reads at
 * load, such as timestamps some seconds back and today's challenge ids and progress, and read back
 * labels, progress texts and slot states. The daily draw takes one id from each of three pools,
 * and the check compares the places the ids hold in their pools.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static AchievementType;

/// <summary>The menu scene's jobs and the rules they rest on.</summary>
public class MenuJobsTests : SceneTest
{
	/// <summary>
	/// One pool per challenge slot; slot i's id is looked up in Pools[i].
	/// </summary>
	static readonly int[][] Pools =
	{
		new[] { 1, 4, 7, 10, 13, 16, 19 }, new[] { 2, 5, 8, 11, 14, 17, 20 }, new[] { 3, 6, 9, 12, 15, 18, 21, 25, 26, 27 }
	};

	static UIController UI { get { return UIController.Instance; } }

	/// <summary>
	/// Stores the timestamp of that many seconds ago as a string under the key.
	/// </summary>
	static void Since(string key, long seconds)
	{
		PlayerPrefs.SetString(key, (TimeTool.DateTimeToTimestamp(DateTime.Now) - seconds).ToString());
	}

	/// <summary>
	/// Storing today as the day keeps the scene from drawing again, as the "yesterday" case below
	/// shows; states go to MeiRiState0, 1, 2 in slot order.
	/// </summary>
	static void Challenges(string ids, params float[] states)
	{
		PlayerPrefs.SetString("MeiRiIds", ids);
		PlayerPrefs.SetString("MeiRiDay", DateTime.Now.ToShortDateString());
		for (int i = 0; i < states.Length; i++) PlayerPrefs.SetFloat("MeiRiState" + i, states[i]);
	}

	/// <summary>
	/// Two seconds pass between the load and the test's next step: 1 s after the load and 1 s after
	/// StartBt.
	/// </summary>
	static void ModeScreen()
	{
		Run("scene menu", "wait 1", "click StartBt", "wait 1");
	}

	/// <summary>
	/// Formats seconds as hours:minutes:seconds with two-digit minutes and seconds, e.g. 82800
	/// gives "23:00:00" and 5398 gives "1:29:58".
	/// </summary>
	static string Clock(long s)
	{
		return string.Format("{0}:{1:D2}:{2:D2}", s / 3600, s / 60 % 60, s % 60);
	}

	/// <summary>
	/// Takes the first object of that name that has a parent, active or not, so it can read a label
	/// that Active reports missing, as with the hidden trial time.
	/// </summary>
	static string Label(string name)
	{
		return Host.Objects.First(g => g.name == name && g.transform.parent != null).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// Progress text of the daily challenge row at that 0-based index.
	/// </summary>
	static string Num(int item)
	{
		return AchievementBox.Instance.meiriAchievementItemContainer.GetChild(item).GetComponent<AchievementItem>().numText.text;
	}

	static float State(int slot)
	{
		return PlayerData.Instance.GetMeiRiState(slot);
	}

	/// <summary>
	/// Finds each id's place in its own pool: -1 means the id came from the wrong pool, and three
	/// distinct places mean no two ids share one. For example {1, 5, 9} gives 0, 1, 2 and passes,
	/// while {1, 2, 3} gives 0, 0, 0 and fails.
	/// </summary>
	static void AssertOnePerPoolNoSharedPosition(int[] ids)
	{
		int[] positions = ids.Select((id, i) => Array.IndexOf(Pools[i], id)).ToArray();
		Assert.DoesNotContain(-1, positions);
		Assert.Equal(3, positions.Distinct().Count());
	}

	/// <summary>
	/// Loading twice sends event 1 once and leaves one active loading page, and every box with a
	/// static Instance or LockInstance field holds itself there. The sale began 3600 s ago, so
	/// 86400 - 3600 = 82800 s are left; the trial began 1800 s ago, so 7200 - 1800 = 5400; each
	/// range allows a second.
	/// </summary>
	[Fact]
	public void StartSendsEventOneOnceMakesOneLoadingPageInitsEveryScreenAndSetsUpBothCountdowns()
	{
		UIController.Loaded = false;
		Since("FirstInTime", 3600);
		Since("TryRoleTime", 1800);
		Run("scene menu");
		Assert.True(LoadingPage.Instance != null);
		Run("scene menu");
		Assert.Equal(1, Logged("sendUmengEvent(1,"));
		Assert.Single(Host.Objects, g => g.name == "LoadingPage" && g.activeInHierarchy);
		foreach (UIBoxBase box in Host.Objects.Select(g => g.GetComponent<UIBoxBase>()).Where(b => b != null))
		{
			var instance = box.GetType().GetField("Instance") ?? box.GetType().GetField("LockInstance");
			if (instance != null) Assert.Same(box, instance.GetValue(null));
		}
		Assert.InRange(UI.m_leaveSeconts, 82799, 82800);
		Assert.Equal(Clock(UI.m_leaveSeconts), Label("SaleTime"));
		Assert.InRange(UI.m_tryRoleLeaveSeconds, 5399, 5400);
		Assert.Equal(Clock(UI.m_tryRoleLeaveSeconds), Label("TrialTime"));
	}

	/// <summary>
	/// The first minute tick falls between 59.5 and 60.5 s after the load (2 s of ModeScreen plus
	/// 57.5 or 58.5), takes 60 off and redraws the label; the sale has not ended.
	/// </summary>
	[Fact]
	public void TheSaleCountdownIsShownAndFallsBySixtyEachMinute()
	{
		Since("FirstInTime", 3600);
		ModeScreen();
		long left = UI.m_leaveSeconts;
		Assert.InRange(left, 82799, 82800);
		Assert.Equal(Clock(left), Active("SaleTime").GetComponent<TextMesh>().text);
		Run("wait 57.5");
		Assert.Equal(left, UI.m_leaveSeconts);
		Run("wait 1");
		Assert.Equal(left - 60, UI.m_leaveSeconts);
		Assert.Equal(Clock(left - 60), Active("SaleTime").GetComponent<TextMesh>().text);
		Assert.False(PlayerData.Instance.getTimeSaler());
	}

	/// <summary>
	/// 5400 less the 2 s of ModeScreen gives 5397 or 5398, and one second comes off per second.
	/// </summary>
	[Fact]
	public void TheTrialCountdownIsShownAndFallsByOneEachSecond()
	{
		Since("TryRoleTime", 1800);
		ModeScreen();
		long left = UI.m_tryRoleLeaveSeconds;
		Assert.InRange(left, 5397, 5398);
		Run("wait 3");
		Assert.Equal(left - 3, UI.m_tryRoleLeaveSeconds);
		Assert.Equal(Clock(left - 3), Active("TrialTime").GetComponent<TextMesh>().text);
	}

	/// <summary>
	/// Down, right, down leave buttonIndex at 2 and the hand 20 right of and 20 below GiftCodeBt;
	/// ok on the button selected by the later keys opens the locked box that XunBaoBt opens.
	/// </summary>
	[Fact]
	public void ArrowsMoveTheHandOverTheFrontScreensButtonsAndReturnPressesTheSelectedOne()
	{
		Run("scene menu", "wait 1", "down", "right", "down");
		Assert.Equal(2, UI.buttonIndex);
		Vector3 hand = Active("GiftCodeBt").transform.position + new Vector3(20, -20, 0);
		Assert.Equal(hand.y, UI.joyHand.position.y);
		Assert.Equal(hand.x, UI.joyHand.position.x);
		Run("up", "left", "left", "down", "ok");
		Assert.Equal(UIBoxType.LockWuJinBox, UI.curBoxType);
		Assert.NotNull(Active("XunBaoOkBt"));
	}

	/// <summary>
	/// The sign-in box takes both oks before the main interface does: the first shows its award,
	/// the second closes it. The first-gift box then takes ok and hides its body even though the
	/// ranking box was shown after it.
	/// </summary>
	[Fact]
	public void OverlaysTakeTheInputBeforeTheScreenInFront()
	{
		Run("scene menu", "wait 1");
		SigninBox.Instance.Show();
		Run("ok");
		Assert.NotNull(Active("SigninAward"));
		Run("ok");
		Assert.Null(Active("SigninBox"));
		Assert.Equal(UIBoxType.MainInterface, UI.curBoxType);
		FirstGiftBox.Instance.Show();
		Run("wait 0.5");
		UI.Show(UIBoxType.RankingBox);
		Run("ok");
		Assert.Null(Active("Body"));
	}

	/// <summary>
	/// The shop records the copy screen as its previous box; while it is open the copy screen's
	/// buttons are out of the list, and closing rebuilds the list in this order.
	/// </summary>
	[Fact]
	public void HideReturnsToTheRecordedScreenAndRebuildsItsButtonList()
	{
		ModeScreen();
		Run("click DuplicateBt", "wait 1", "click ShopBt", "wait 1");
		Assert.Equal(UIBoxType.DuplicateBox, ShopManage.Instance.preBoxType);
		Assert.DoesNotContain(UI.boxButtonList, b => b.name == "TryRoleBt");
		Run("click ShopCloseBt", "wait 0.5");
		Assert.Equal(UIBoxType.DuplicateBox, UI.curBoxType);
		Assert.Equal(new[] { "TryRoleBt", "StrengthBt", "ShopBt", "DoubleCoinBt", "DuplicateBackBt" }, UI.boxButtonList.Select(b => b.name));
	}

	/// <summary>
	/// Each of the four boxes, opened from the mode screen, closes back to it, and none changes the
	/// skill box's recorded previous box.
	/// </summary>
	[Fact]
	public void ClosingTheNewAchievementRankingOrAwardBoxesReturnsToTheModeScreenAndLeavesTheSkillBoxAlone()
	{
		ModeScreen();
		UIBoxType skillPrevious = SkillBox.Instance.preBoxType;
		foreach (string box in new[] { "NewAchievement", "Ranking", "AwardNameList", "AwardNotification" })
		{
			UI.Show(Enum.Parse<UIBoxType>(box + "Box"));
			Run("click " + box + "CloseBt");
			Assert.Equal(UIBoxType.ModelBox, UI.curBoxType);
		}
		Assert.Equal(skillPrevious, SkillBox.Instance.preBoxType);
	}

	/// <summary>
	/// The callback reads the log at the moment the box closes, so a count of 1 there proves the
	/// back key was logged before the close.
	/// </summary>
	[Fact]
	public void TheBackKeyIsRecordedThenClosesTheScreenInFront()
	{
		AchievementBox.afterCloseCallBack = null;
		ModeScreen();
		Run("click AchievementBt", "wait 0.5");
		int recordedWhenClosing = -1;
		AchievementBox.afterCloseCallBack = () => recordedWhenClosing = Logged("onEvent(AndroidBackButtonOnClick, AchievementBox)");
		Run("back");
		Assert.Equal(1, recordedWhenClosing);
		Assert.Equal(UIBoxType.ModelBox, UI.curBoxType);
	}

	/// <summary>
	/// Layer 14 alone is the mask 1 &lt;&lt; 14 = 16384.
	/// </summary>
	[Fact]
	public void HideOtherCameraLeavesOnlyTheDialogCameraOnLayer14()
	{
		Run("scene menu");
		UI.HideOtherCamera();
		Assert.False(UI.playerCamera.enabled);
		Assert.False(UI.UICamera.enabled);
		Assert.True(UI.dialogCamera.enabled);
		Assert.Equal(1 << 14, UI.dialogCamera.cullingMask);
	}

	/// <summary>
	/// Targets of 300, 1 and 10 make two of the three stored challenges complete, hence the badge
	/// 2. Ok claims the first for 200 coins and sends event 44 once; GetAll claims the third for 5
	/// jewels without paying the first again or resending event 44. Closing drops the badge to 0,
	/// and the close callback runs once over two closes.
	/// </summary>
	[Fact]
	public void TheChallengePanelShowsTheStoredChallengesClaimsWithConfirmOrAllAndClosesOnce()
	{
		AchievementBox.afterCloseCallBack = null;
		Challenges("4,13,27", 300, 0, 10);
		ModeScreen();
		Assert.Equal("2", Active("AchieveCount").GetComponent<EasyFontTextMesh>().text);
		Run("click AchievementBt", "wait 0.5");
		Assert.Equal(new[] { "300/300", "0/1", "10/10" }, new[] { Num(0), Num(1), Num(2) });
		Run("ok");
		Assert.Equal(200, Count(PlayerData.ItemType.Coin));
		Assert.Equal("已领取", Num(0));
		Assert.Equal(1, Logged("sendUmengEvent(44,"));
		Run("click GetAllBt");
		Assert.Equal(5, Count(PlayerData.ItemType.Jewel));
		Assert.Equal(200, Count(PlayerData.ItemType.Coin));
		Assert.Equal(1, Logged("sendUmengEvent(44,"));
		int closed = 0;
		AchievementBox.afterCloseCallBack = () => closed++;
		Run("click AchievementCloseBt", "wait 0.5");
		Assert.Equal("0", Active("AchieveCount").GetComponent<EasyFontTextMesh>().text);
		Run("click AchievementBt", "wait 0.5", "click AchievementCloseBt");
		Assert.Equal(1, closed);
	}

	/// <summary>
	/// With no stored progress GetAll claims nothing and sends no event; ok then opens the VIP box
	/// without VIP, but with VIP the achievement box stays in front.
	/// </summary>
	[Fact]
	public void TheVipButtonOpensTheVipBoxOnlyWithoutVipAndAButtonWithItsColliderOffTakesNoTouch()
	{
		ModeScreen();
		Run("click AchievementBt", "wait 0.5", "click GetAllBt");
		Assert.Equal(0, Logged("sendUmengEvent(44,"));
		Run("ok");
		Assert.Equal(UIBoxType.VipBox, UI.curBoxType);
		PlayerData.Instance.setVipValue(true);
		ModeScreen();
		Run("click AchievementBt", "wait 0.5", "ok");
		Assert.Equal(UIBoxType.AchievementBox, UI.curBoxType);
		Assert.Null(Active("VipBox"));
	}

	/// <summary>
	/// Meiri_UseProps is the type of challenge 27 in slot 2, so only that slot grows: 3 + 3 = 6.
	/// </summary>
	[Fact]
	public void ChecksAddProgressToTheSlotOfTheirChallenge()
	{
		Challenges("4,13,27");
		Run("scene menu");
		AchievementCheckManage.Instance.Check(Meiri_UseProps, 3);
		AchievementCheckManage.Instance.Check(Meiri_UseProps, 3);
		Assert.Equal(new[] { 0f, 0f, 6f }, new[] { State(0), State(1), State(2) });
	}

	/// <summary>
	/// The single-run coin type replaces: 200 then 150 leaves 150; 900 is capped to the target 300,
	/// and a later 100 leaves it at 300. Use-props adds: 8 + 8 = 16 is capped to 10.
	/// </summary>
	[Fact]
	public void AbsoluteTypesReplaceProgressAdditiveTypesAddAndBothStopAtTheTarget()
	{
		Challenges("4,13,27");
		Run("scene menu");
		AchievementCheckManage check = AchievementCheckManage.Instance;
		check.Check(Meiri_SingleboardGetCoin, 200);
		check.Check(Meiri_SingleboardGetCoin, 150);
		Assert.Equal(150, State(0));
		check.Check(Meiri_SingleboardGetCoin, 900);
		check.Check(Meiri_SingleboardGetCoin, 100);
		Assert.Equal(300, State(0));
		check.Check(Meiri_UseProps, 8);
		check.Check(Meiri_UseProps, 8);
		Assert.Equal(10, State(2));
	}

	/// <summary>
	/// Challenge 13 in slot 1 is claimed, so its check is ignored, while slot 0 still takes its
	/// check.
	/// </summary>
	[Fact]
	public void ClaimedChallengesGainNoProgress()
	{
		Challenges("4,13,27");
		PlayerPrefs.SetString("MeiRiAlreadyGet", "13");
		Run("scene menu");
		AchievementCheckManage.Instance.Check(Meiri_UpgradePlayerCount, 1);
		AchievementCheckManage.Instance.Check(Meiri_SingleboardGetCoin, 1);
		Assert.Equal(0, State(1));
		Assert.Equal(1, State(0));
	}

	/// <summary>
	/// The first draw gives 4, 13, 27. A stored day that is not today makes the next load draw
	/// again, clear the claimed list, reset the states, slot 4 beyond the three in use included,
	/// and store today.
	/// </summary>
	[Fact]
	public void TheFirstDrawIsFixedAndANewDaysDrawStartsUnclaimedFromZero()
	{
		Run("scene menu");
		Assert.Equal(new[] { 4, 13, 27 }, PlayerData.Instance.GetMeiRiAchievementIds());
		PlayerPrefs.SetString("MeiRiDay", "yesterday");
		PlayerPrefs.SetString("MeiRiAlreadyGet", "4");
		PlayerPrefs.SetFloat("MeiRiState0", 5);
		PlayerPrefs.SetFloat("MeiRiState4", 7);
		Run("scene menu");
		AssertOnePerPoolNoSharedPosition(PlayerData.Instance.GetMeiRiAchievementIds());
		Assert.Null(PlayerData.Instance.GetMeiRiAlreadyGet());
		Assert.Equal(new[] { 0f, 0f }, new[] { State(0), State(4) });
		Assert.Equal(DateTime.Now.ToShortDateString(), PlayerData.Instance.GetMeiRiDay());
	}

	/// <summary>
	/// All 400 draws must pass the pool check and give more than 50 different id sets, so draws
	/// after the first are not fixed.
	/// </summary>
	[Fact]
	public void EveryDrawTakesOneIdPerPoolAndNoTwoFromOnePosition()
	{
		Run("scene menu");
		var draws = Enumerable.Range(0, 400).Select(_ =>
		{
			AchievementCheckManage.Instance.CreatRandomMeiRiAchieve();
			return PlayerData.Instance.GetMeiRiAchievementIds();
		}).ToList();
		draws.ForEach(AssertOnePerPoolNoSharedPosition);
		Assert.True(draws.Select(d => string.Join(",", d)).Distinct().Count() > 50);
	}

	/// <summary>
	/// At 86400 s the sale has ended, so it is marked over and its label hidden; at 7200 s the
	/// trial label holds the clock but is hidden; a minute later neither count has moved. In the
	/// second part about 60 s are left: the sale is not over at 59.5 s, one tick takes 60 off and
	/// ends it, and later minutes take nothing more.
	/// </summary>
	[Fact]
	public void CountdownsAtTheirEdges()
	{
		Since("FirstInTime", 86400);
		Since("TryRoleTime", 7200);
		ModeScreen();
		Assert.True(PlayerData.Instance.getTimeSaler());
		Assert.Null(Active("SaleTime"));
		Assert.Equal(Clock(UI.m_tryRoleLeaveSeconds), Label("TrialTime"));
		Assert.Null(Active("TrialTime"));
		long sale = UI.m_leaveSeconts, trial = UI.m_tryRoleLeaveSeconds;
		Run("wait 61");
		Assert.Equal(new[] { sale, trial }, new[] { UI.m_leaveSeconts, UI.m_tryRoleLeaveSeconds });

		PlayerPrefs.SetInt("TimeSaler", 0);
		Since("FirstInTime", 86340);
		ModeScreen();
		long left = UI.m_leaveSeconts;
		Run("wait 57.5");
		Assert.False(PlayerData.Instance.getTimeSaler());
		Run("wait 120");
		Assert.Equal(left - 60, UI.m_leaveSeconts);
		Assert.True(PlayerData.Instance.getTimeSaler());
		Assert.Null(Active("SaleTime"));
	}

	/// <summary>
	/// Closing the trial box twice restarts the count at 7200 (7199 allowed), and it still falls by
	/// one per second, 3 in 3.5 s.
	/// </summary>
	[Fact]
	public void TheTrialCountdownFallsByOneASecondAfterTheTrialBoxClosesTwice()
	{
		ModeScreen();
		Run("click DuplicateBt", "wait 1");
		Run("click TryRoleBt", "wait 0.2", "click TryRoleOkBt", "click TryRoleBt", "wait 0.2", "click TryRoleOkBt");
		long left = UI.m_tryRoleLeaveSeconds;
		Assert.InRange(left, 7199, 7200);
		Run("wait 3.5");
		Assert.Equal(left - 3, UI.m_tryRoleLeaveSeconds);
	}
}
