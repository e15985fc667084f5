/*
 * Starts the game in the menu scene with chosen prefs and drives it with taps. It checks the text
 * fields and button list that show prints and the prefs that are written, through career, garage,
 * daily bonus, the limited offer and the way out.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menu scene (0) as the start builds it, driven by taps as a player would.
[Collection("game")]
public class MenuTests
{
	/// <summary>
	/// Whole days since DateTime's epoch, the unit in which platformLastLoginDay is saved.
	/// </summary>
	static int today { get { return (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay); } }

	[Fact]
	public void LaunchShowsTheMainMenuWithSavedCoinsAndTheOfferCountdown()
	{
		Game.launch("coinCount=1234", "starCount=5");
		string shown = Game.show();
		Assert.Contains("coinText: 1234", shown);
		Assert.Contains("starText: 5", shown);
		// A first launch starts the offer countdown just under 72 hours and saves loadingTime.
		Assert.Contains("liftTime: 71:59:", shown);
		// The bracketed list that ends the show output holds the active buttons in order.
		Assert.EndsWith("[quickStart, career, garage, moreGame, setting, lift, liftBoundsPic, addCoinPic]\n", shown);
		Assert.NotNull(Game.saved("loadingTime"));
	}

	[Fact]
	public void CareerListsTheMapsAndOpensAnOpenLevelsMissions()
	{
		Game.launch();
		Assert.Contains("smallMapText: PORT(0/45)", Game.run("tap career", "wait 1", "show"));
		Assert.Contains("smallMapText: GORGE(35 star to unlock)", Game.run("tap nextIndexListPic", "wait 1", "show"));
		Game.run("tap beforeIndexListPic", "wait 1");
		// With no stars, level 12 is locked: it asks for 20, and all 20 are still missing.
		Assert.Contains("tipsText: Collect 20 stars to unlock. (20 left)", Game.run("tap smallLevel_0_12/backgroundUi", "show"));
		string preview = Game.run("wait 2", "tap smallLevel_0_0/backgroundUi", "wait 1", "show");
		Assert.Contains("missionText0: Pass Level.", preview);
		Assert.Contains("missionText1: No Crash.", preview);
		Assert.Contains("missionText2: Finish Time : 60 Seconds.", preview);
		// The mission preview covers the level list until its exit is tapped.
		Assert.False(Game.find<ChooseLevelDisplay>().isDisplay);
		Game.run("tap LoadingUI/up/exitPic", "wait 1");
		Assert.True(Game.find<ChooseLevelDisplay>().isDisplay);
	}

	[Fact]
	public void GarageSellsAMotorOnlyForEnoughCoinsAndUpgradesIt()
	{
		Game.launch("coinCount=20000");
		string shown = Game.run("tap garage", "wait 1", "tap rightMotorPic", "wait 0.5", "show");
		Assert.Contains("motorDestribeText: Electric bike", shown);
		Assert.Contains("motorCostText: 18000", shown);
		Game.run("tap motorCostBackground", "wait 0.5");
		// Motor 1 costs 18000 of the 20000 coins, which leaves 2000; it becomes the used motor and
		// its price button is hidden.
		Assert.Equal("2000", Game.saved("coinCount"));
		Assert.True(FileData.isMotorBuy(1));
		Assert.Equal("1", Game.saved("useMotor"));
		Assert.Equal("no active GUITexture motorCostBackground\n", Game.run("tap motorCostBackground"));

		Game.run("tap rightMotorPic", "wait 0.5", "tap motorCostBackground", "wait 0.5");
		// Motor 2 costs more than the 2000 left, so its price opens the store and the motor stays
		// unsold.
		Assert.True(Game.find<GarageDisplayUI>().commonClickUI.isPurchase);
		Assert.False(FileData.isMotorBuy(2));

		Game.run("key Escape", "tap leftMotorPic", "wait 0.5", "tap upgradePic", "wait 0.5", "tap levelUp0", "wait 0.5");
		Assert.Contains("levelUpCostText: 800", Game.show());
		Game.run("tap ok_nextPic", "wait 0.5");
		// Motor 1's first upgrade takes 800, 2000 - 800 = 1200, and raises its property 0 to level
		// 1.
		Assert.Equal("1200", Game.saved("coinCount"));
		Assert.Equal("1", Game.saved("motorProperty1-0"));
	}

	[Fact]
	public void DailyBonusShowsOnTheNextDaysLaunch()
	{
		Game.launch("dailyLoadingCount=1", "platformLastLoginDay=" + (today - 1), "platformLoginDays=1");
		string shown = Game.show();
		// A login saved as yesterday with one login day gives the Day 3 panel and a 12% bonus,
		// saved as 0.12.
		Assert.Contains("loginTips1: Current : Day 3", shown);
		Assert.Contains("loginTips2: 12% extra coins will be rewarded after a race !", shown);
		Assert.Equal(0.12f, float.Parse(Game.saved("bounds"), System.Globalization.CultureInfo.InvariantCulture), 3);
		Game.run("tap BoundsUI/background/okPic", "wait 1");
		Assert.Equal(MainUI.STATE.main, Game.find<MainUI>().state);
	}

	[Fact]
	public void LimitedOfferPanelCountsDownAndGivesTheMotorForItsPrice()
	{
		Game.launch("coinCount=30000");
		Assert.Contains("timeLeftTime: 71:59:", Game.run("tap lift", "wait 1", "show"));
		Game.run("tap LimitUI/right/okPic", "wait 1");
		Assert.True(FileData.isMotorBuy(2));
		// The offer takes all 30000 coins for motor 2.
		Assert.Equal("0", Game.saved("coinCount"));
	}

	[Fact]
	public void MoreGamesAndTheExitDialogReachThePlatform()
	{
		Game.launch();
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(log);
		// stderr is captured to catch the more-games report; the Escapes lead to the exit dialog,
		// whose yes sets Application.quit.
		try { Game.run("tap moreGame", "key Escape", "key Escape", "wait 0.5", "tap yesPicNoScreen"); }
		finally { Console.SetError(stderr); }
		Assert.Contains("more game", log.ToString());
		Assert.True(Application.quit);
	}
}
