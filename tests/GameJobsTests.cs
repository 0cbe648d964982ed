/*
 * Runs the game scene through SceneTest's scripted commands, among them hit with an object name
 * and an x position, and checks item use, paying when short, the guards on use, the item counters,
 * the mission and danger arrows, the guide hints with their events, and the new-hand offer.
 * StartGame stores the new-player flag before loading and then waits 2.5 s, since a use before
 * that wait is refused. Stored counts are set on PlayerData before the scene starts and read back
 * through Count.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static PlayerData.ItemType;

/// <summary>The game scene's jobs and the rules they rest on.</summary>
public class GameJobsTests : SceneTest
{
	/// <summary>
	/// The mission is appended to the scene command; the empty default leaves "scene game " with no
	/// mission.
	/// </summary>
	static void StartGame(string mission = "", bool newPlayer = false)
	{
		PlayerData.Instance.SetNewPlayerState(newPlayer);
		Run("scene game " + mission, "wait 2.5");
	}

	/// <summary>
	/// Only objects active in the hierarchy count, so arrows hidden after use drop out.
	/// </summary>
	static int ActiveCount(string name)
	{
		return Host.Objects.Count(g => g.name == name && g.activeInHierarchy);
	}

	/// <summary>
	/// The click uses one magnet (2 to 1). Each ok then uses the next item in the order shield,
	/// must-kill, magnet, as shown by which count drops; the shield use also raises the shield.
	/// </summary>
	[Fact]
	public void StoredItemsAreUsedAndTheConfirmKeyCyclesShieldMustKillMagnet()
	{
		PlayerData.Instance.SetItemNum(Magnet, 2);
		PlayerData.Instance.SetItemNum(ProtectShield, 1);
		PlayerData.Instance.SetItemNum(MustKill, 1);
		StartGame();
		Run("click MagnetBt");
		Assert.Equal(1, Count(Magnet));
		Run("ok");
		Assert.Equal(0, Count(ProtectShield));
		Assert.True(PlayerController.Instance.CheckProtectShield());
		Run("ok");
		Assert.Equal(0, Count(MustKill));
		Run("ok");
		Assert.Equal(0, Count(Magnet));
		Assert.Equal(3, GameData.Instance.UsePropsCounts);
	}

	/// <summary>
	/// With nothing stored, the magnet use costs 500 coins (600 to 100) and the double-coin use
	/// costs 10 jewels, after which its button hides.
	/// </summary>
	[Fact]
	public void WithNoStoredItemTheUseIsPaidFromItsRowsCurrency()
	{
		PlayerData.Instance.SetItemNum(Coin, 600);
		PlayerData.Instance.SetItemNum(Jewel, 10);
		StartGame();
		Run("click MagnetBt", "click MultipleCoinBt");
		Assert.Equal(100, Count(Coin));
		Assert.Equal(0, Count(Jewel));
		Assert.Equal(2, GameData.Instance.UsePropsCounts);
		Assert.Null(Active("MultipleCoinBt"));
	}

	/// <summary>
	/// With no coins the first use does nothing and the game is not left paused. With the answer
	/// Success the second click pays and the use goes through, leaving 4500 coins.
	/// </summary>
	[Fact]
	public void ShortOfCurrencyTheGiftBoxOpensAndOnlyASuccessRetriesTheUse()
	{
		StartGame();
		Run("click MagnetBt", "wait 0.1");
		Assert.Equal(0, GameData.Instance.UsePropsCounts);
		Assert.False(GameData.Instance.IsPause);
		PayBuild.PayBuildPayManage.Instance.testAnswer = "Success";
		Run("click MagnetBt", "wait 0.1");
		Assert.False(GameData.Instance.IsPause);
		Assert.Equal(1, GameData.Instance.UsePropsCounts);
		Assert.Equal(4500, Count(Coin));
	}

	/// <summary>
	/// Three refusals: a must-kill before the 2.5 s start wait, one during a spring jump and one
	/// for a new player while running. The aircraft is still used during the spring jump (5 to 4).
	/// </summary>
	[Fact]
	public void GuardsRefuseTheUse()
	{
		PlayerData.Instance.SetItemNum(MustKill, 5);
		PlayerData.Instance.SetItemNum(Aircraft, 5);
		PlayerData.Instance.SetNewPlayerState(false);
		Run("scene game", "click MustKillBt");
		Assert.Equal(5, Count(MustKill));
		Run("wait 2.5");
		GameData.Instance.CurPlayerState = PlayerState.SpringJump;
		Run("click MustKillBt");
		Assert.Equal(5, Count(MustKill));
		Run("click AircraftBt");
		Assert.Equal(4, Count(Aircraft));
		GameData.Instance.CurPlayerState = PlayerState.Run;
		PlayerData.Instance.SetNewPlayerState(true);
		Run("click MustKillBt");
		Assert.Equal(5, Count(MustKill));
	}

	/// <summary>
	/// The award event shows the magnet item only; the panel is still up at 5.9 s and gone by 6.1
	/// s.
	/// </summary>
	[Fact]
	public void SpecialEventPanelShowsOneItemAndHidesAfterSixSeconds()
	{
		StartGame();
		GameData.Instance.speicalEventType = ItemType.AwardEvent;
		PlayerUI.Instance.ShowSpecialEventSkill();
		Assert.NotNull(Active("SpecialMagnetBt"));
		Assert.Null(Active("SpecialMustKillBt"));
		Run("wait 5.9");
		Assert.NotNull(Active("SpecialEventSkillPanel"));
		Run("wait 0.2");
		Assert.Null(Active("SpecialEventSkillPanel"));
	}

	/// <summary>
	/// Counters follow AddItemNum during the run without a reload, and a shield added mid-run is
	/// raised at once.
	/// </summary>
	[Fact]
	public void CountersFollowTheStoredItemsAndAShieldArrivingDuringARunIsRaised()
	{
		PlayerData.Instance.SetItemNum(Magnet, 4);
		StartGame();
		Assert.Equal("4", Active("MagnetBt").GetComponent<TextMesh>().text);
		PlayerData.Instance.AddItemNum(MustKill, 3);
		Assert.Equal("3", Active("MustKillBt").GetComponent<TextMesh>().text);
		Assert.False(PlayerController.Instance.CheckProtectShield());
		PlayerData.Instance.AddItemNum(ProtectShield, 1);
		Assert.Equal("1", Active("ShieldBt").GetComponent<TextMesh>().text);
		Assert.True(PlayerController.Instance.CheckProtectShield());
	}

	/// <summary>
	/// Dinosaurs at x 2 and 2.5 share a lane, so the mission gets one arrow, and the obstacle at 0
	/// gives a danger arrow for the new player. All are gone by 3.5 s, after which the lane takes a
	/// new arrow. In the coin mission the coin at 2 takes the lane; once the danger arrow has gone
	/// by 3.1 s, the coin at 2.5 adds none, so the count of one shows the lane is still held.
	/// </summary>
	[Fact]
	public void OneMissionArrowPerLaneADangerArrowForANewPlayerAndARecycledArrowFreesItsLaneButADangerArrowFreesNone()
	{
		StartGame("KillDinosaur", newPlayer: true);
		Run("hit DinosaurObstacle 2", "hit DinosaurObstacle 2.5", "hit LittleObstacle 0");
		Assert.Equal(1, ActiveCount("TargetArrow"));
		Assert.Equal(1, ActiveCount("DangerArrow"));
		Run("wait 3.5");
		Assert.Equal(0, ActiveCount("TargetArrow") + ActiveCount("DangerArrow"));
		Run("hit DinosaurObstacle 2");
		Assert.Equal(1, ActiveCount("TargetArrow"));
		StartGame("CollectCoin", newPlayer: true);
		Run("hit DinosaurObstacle 2", "wait 1", "hit Coin 2", "wait 2.1");
		Assert.Equal(0, ActiveCount("DangerArrow"));
		Run("hit Coin 2.5");
		Assert.Equal(1, ActiveCount("TargetArrow"));
	}

	/// <summary>
	/// Five coins give three arrows: -1.5, 0.9 and 5 lie in the three lanes, and -1 and 1 add none,
	/// each falling in a lane already taken.
	/// </summary>
	[Fact]
	public void LanesSplitAtMinusOneAndOne()
	{
		StartGame("CollectCoin");
		Run("hit Coin -1.5", "hit Coin -1", "hit Coin 1", "hit Coin 0.9", "hit Coin 5");
		Assert.Equal(3, ActiveCount("TargetArrow"));
	}

	/// <summary>
	/// Each guide event goes out once even when its obstacle repeats. The obstacle at -1 shows the
	/// right hint but sends no event 6; the dinosaur at -2 sends event 7 and ends the new-player
	/// state, and event 8 follows between 6.4 and 6.6 s later.
	/// </summary>
	[Fact]
	public void TheGuideShowsEachHintAndSendsEachFirstTimeEventOnce()
	{
		StartGame(newPlayer: true);
		Run("hit JumpObstacle 0", "hit JumpObstacle 0");
		Assert.NotNull(Active("JumpHint"));
		Assert.Equal(1, Logged("sendUmengEvent(4,"));
		Run("hit RollObstacle 0", "hit WoodCask 0", "hit RollObstacle 0");
		Assert.Equal(1, Logged("sendUmengEvent(3,"));
		Assert.Equal(1, Logged("sendUmengEvent(5,"));
		Run("hit AboutObstacle -1");
		Assert.NotNull(Active("RightHint"));
		Assert.Equal(0, Logged("sendUmengEvent(6,"));
		Run("hit DinosaurObstacle -2");
		Assert.Equal(1, Logged("sendUmengEvent(7,"));
		Assert.False(PlayerData.Instance.GetNewPlayerState());
		Run("wait 6.4");
		Assert.Equal(0, Logged("sendUmengEvent(8,"));
		Run("wait 0.2");
		Assert.Equal(1, Logged("sendUmengEvent(8,"));
	}

	/// <summary>
	/// The obstacle at 0 with the dinosaur at 1 shows the left hint and sends event 6, and event 8
	/// has not come 7 s later.
	/// </summary>
	[Fact]
	public void ADodgeToTheLeftShowsTheLeftHintAndNoCollectEvent()
	{
		StartGame(newPlayer: true);
		Run("hit AboutObstacle 0", "hit DinosaurObstacle 1", "wait 7");
		Assert.NotNull(Active("LeftHint"));
		Assert.Equal(1, Logged("sendUmengEvent(6,"));
		Assert.Equal(0, Logged("sendUmengEvent(8,"));
		Assert.False(PlayerData.Instance.GetNewPlayerState());
	}

	/// <summary>
	/// Showing the offer pauses, points the back key at the offer and saves GameNewHandBox as 0;
	/// buying pays code 7, gives 388 jewels, unpauses and hides the body.
	/// </summary>
	[Fact]
	public void TheNewHandOfferPausesAndItsBuyPaysCodeSevenThenGives388Jewels()
	{
		StartGame();
		GameNewHandBox.Instance.Show();
		Run("wait 0.2");
		Assert.True(GameData.Instance.IsPause);
		Assert.Equal(GameBackClickManage.ShowType.GameNewHandResumeBox, GameBackClickManage.Instance.CurShowType);
		Assert.Contains("GameNewHandBox\t0", File.ReadAllText(System.Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")));
		Run("click NewHandBuyBt");
		Assert.Equal(1, Logged("Pay 7"));
		Assert.Equal(388, Count(Jewel));
		Assert.False(GameData.Instance.IsPause);
		Assert.Null(Active("Body"));
	}

	/// <summary>
	/// Back hides the body, unpauses and hands the back key back to the game.
	/// </summary>
	[Fact]
	public void TheBackKeyClosesTheNewHandOffer()
	{
		StartGame();
		GameNewHandBox.Instance.Show();
		Run("wait 0.2", "back");
		Assert.Null(Active("Body"));
		Assert.False(GameData.Instance.IsPause);
		Assert.Equal(GameBackClickManage.ShowType.Game, GameBackClickManage.Instance.CurShowType);
	}
}
