/*
 * Reaches the play scene through the menus as a player would and drives it with taps, keys and
 * typed physics events. It reads the HUD, pause, result and tutorial panels from show and the
 * saved prefs. toGarage and ride give the common way in (career, level 1, garage, then OK), and
 * result finishes a level with F9 and clicks through the two account pages to a result button.
 * Each test launches afresh, so prefs start only from the lines it passes.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The play scene (1) as the start builds it, reached from the menus and driven by taps and keys as a player would.
[Collection("game")]
public class PlayTests
{
	/// <summary>
	/// The commands are joined with bars and split before running, so ride can append its own.
	/// </summary>
	const string toGarage = "tap career|wait 1|tap smallLevel_0_0/backgroundUi|wait 1|tap nextPic|wait 1";

	// Level 1 from the garage's OK, once its countdown is over.
	static Controler ride(params string[] saved)
	{
		Game.launch(saved);
		// Five seconds cover the loading second and the three-second countdown that follows.
		Game.run((toGarage + "|tap ok_nextPic|wait 5").Split('|'));
		return Game.find<Controler>();
	}

	static string result(string button)
	{
		// F9 ends the level at once, and the account needs two taps on its next button before the
		// result buttons show.
		return Game.run("key F9", "wait 0.5", "tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 1", "tap " + button, "wait 3", "show");
	}

	[Fact]
	public void GarageOkShowsTheLoadingScreenThenTheLevelAndItsCountdown()
	{
		Game.launch();
		Game.run(toGarage.Split('|'));
		Assert.Contains("loading", Game.run("tap ok_nextPic", "show"));
		Assert.Contains("levelCount: Level : 1", Game.run("wait 1", "show"));
		CT_GetReady ready = Game.find<CT_GetReady>();
		// The start light begins up and drops only once the countdown has ended.
		Assert.True(ready.startLight.upObj.active);
		Assert.False(ready.startLight.downObj.active);
		Game.run("wait 3");
		Assert.True(ready.isReady);
		Assert.True(ready.startLight.downObj.active);
		Assert.True(Game.find<CT_Game>().isStart);
	}

	[Fact]
	public void TheHudTimerRuns()
	{
		ride();
		// The timer reads one second after ride returns and three seconds after two more.
		Assert.Contains("spendAllTime: 00:01", Game.show());
		Assert.Contains("spendAllTime: 00:03", Game.run("wait 2", "show"));
	}

	[Fact]
	public void ArrowKeysAndSpaceDriveTheBikeOnlyOnTheGround()
	{
		Motor motor = ride().ct_motor.myMotor;
		Game.run("hold UpArrow 0.5");
		// The throttle does nothing while no wheel has touched the ground.
		Assert.Equal(0, motor.motorRigidbody.velocity.z);
		Game.run("hit dimian backWheel", "hit dimian frontWheel", "hold UpArrow 0.5");
		float driven = motor.motorRigidbody.velocity.z;
		Assert.True(driven > 2);
		Game.run("hold DownArrow 0.5");
		// Down brakes the bike to under half of its driven speed.
		Assert.True(motor.motorRigidbody.velocity.z < driven / 2);
		Game.run("hold LeftArrow 0.5");
		// Left and Right spin the bike in opposite directions, and Space lifts it.
		Assert.True(motor.motorRigidbody.angularVelocity.x < 0);
		Game.run("hold RightArrow 1");
		Assert.True(motor.motorRigidbody.angularVelocity.x > 0);
		Game.run("hold Space 0.1");
		Assert.True(motor.motorRigidbody.velocity.y > 0);
	}

	[Fact]
	public void EscapePausesWithTheMissionsOpensSettingsAndResumes()
	{
		ride();
		string paused = Game.run("key Escape", "wait 0.5", "show");
		// The pause stops time, shows the missions and resume, and hides the throttle button from
		// the list.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("missionText1: No Crash.", paused);
		Assert.Contains("resumeButtonPic", paused);
		Assert.DoesNotContain("acc,", paused);
		Assert.Contains("musicPic", Game.run("tap settingButtonPic", "wait 0.5", "show"));
		// Back from the settings returns to the pause menu, not to the game.
		Assert.Contains("settingButtonPic", Game.run("tap backPic", "wait 0.5", "show"));
		string resumed = Game.run("key Escape", "wait 0.5", "show");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("resumeButtonPic", resumed);
		Assert.Contains("acc,", resumed);
	}

	[Fact]
	public void PauseRestartCountsDownAgainAndMenuGoesBackToTheLevelList()
	{
		CT_GetReady ready = ride().ct_getReady;
		Game.run("key Escape", "wait 0.5", "tap restartButtonPic", "wait 1");
		// Restart rewinds the timer and runs the countdown again.
		Assert.False(ready.isReady);
		Assert.Contains("spendAllTime: 00:00", Game.show());
		Game.run("wait 3");
		Assert.True(ready.isReady);
		Game.run("key Escape", "wait 0.5", "tap menuButtonPic", "wait 2");
		// Menu leaves the level for map 0's level list, not the main menu.
		Assert.Equal(ApplicationLevel.CHOOSE_LEVEL, Application.loadedLevel);
		Assert.Contains("smallMapText: PORT(0/45)", Game.show());
	}

	[Fact]
	public void HelpStopsTheGameUntilClosed()
	{
		ride();
		Assert.Contains("accCircle", Game.run("tap help", "wait 0.5", "show"));
		// Help holds time at 0 until stop is tapped.
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("accCircle", Game.run("tap stop", "wait 0.5", "show"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FinishShowsTheAccountAndSavesCoinsStarsMissionsAndBestTime()
	{
		ride("coinCount=1000");
		string account = Game.run("key F9", "wait 0.5", "show");
		Assert.Contains("text: Complete this level", account);
		Assert.Contains("text: Star award", account);
		// Finishing from 1000 coins saves 1380, so this finish pays 380, one star, situation 1 and
		// a best time of 0.
		Assert.Equal("1380", Game.saved("coinCount"));
		Assert.Equal("1", Game.saved("starCount"));
		Assert.Equal("1", Game.saved("smallMapSutiation0-0"));
		Assert.Equal("0", Game.saved("smallMapLessTime0-0"));
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(log);
		string last;
		try { last = Game.run("tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 1", "show"); }
		finally { Console.SetError(stderr); }
		// stderr is captured so the test can check that going on through the account writes no
		// error line.
		Assert.DoesNotContain("error:", log.ToString());
		Assert.Contains("levelDisplayText: Level 1 :", last);
		Assert.Contains("missionText0: Pass Level.", last);
		Assert.Contains("coinText: 1380", last);
		// Without isRate saved, the result panel also offers the rate button.
		Assert.Contains("rateYesPic", last);
	}

	[Fact]
	public void ResultButtonsLeadToTheNextLevelARetryAndTheMenu()
	{
		ride("isRate=1");
		Assert.Contains("levelCount: Level : 2", result("nextButtonPic"));
		// Next moves on to the second level, index 1.
		Assert.Equal(1, GameData.smallMapIndex);
		Assert.Contains("levelCount: Level : 2", result("retryButtonPic"));
		// Retry stays on level 2 and starts its countdown again.
		Assert.False(Game.find<CT_GetReady>().isReady);
		string menu = result("menuButtonPic");
		Assert.Equal(ApplicationLevel.CHOOSE_LEVEL, Application.loadedLevel);
		Assert.Contains("coinText: " + FileData.coinCount, menu);
		// After the three finishes, the menu's coin text and the saved coins agree.
		Assert.Equal(FileData.coinCount.ToString(), Game.saved("coinCount"));
	}

	[Fact]
	public void NextOnAMapsLastLevelLeavesAMenuWhoseQuickStartOpensTheTutorial()
	{
		Game.launch("smallMapPassed0=32767", "starCount=40", "isRate=1");
		Game.run("tap career", "wait 1", "tap smallLevel_0_13/backgroundUi", "wait 1", "tap nextPic", "wait 1", "tap ok_nextPic", "wait 5");
		// Next from level 14 reaches level 15, and next from 15, the map's last, returns to the
		// menu.
		Assert.Contains("levelCount: Level : 15", result("nextButtonPic"));
		result("nextButtonPic");
		Assert.Equal(ApplicationLevel.CHOOSE_LEVEL, Application.loadedLevel);
		// The bonus panel over the menu is closed first; quickStart then opens the tutorial.
		Assert.Contains("levelCount: Teach Mode", Game.run("tap BoundsUI/background/okPic", "wait 1", "tap quickStart", "wait 5", "show"));
	}

	[Fact]
	public void QuickStartOpensTheTutorialOnChoosingTheControls()
	{
		Game.launch();
		string shown = Game.run("tap quickStart", "wait 5", "show");
		TeachUI teach = Game.find<TeachUI>();
		Assert.True(GameData.isTeach);
		Assert.Contains("levelCount: Teach Mode", shown);
		Assert.Equal(TeachUI.STATE.chooseMode, teach.myState);
		Assert.Contains("modeGravityPic", shown);
		Game.run("tap modeGravityPic", "tap okPic");
		Assert.Equal("1", Game.saved("isUseGravity"));
		// Choosing gravity saves isUseGravity 1 and moves the tutorial to the throttle step.
		Assert.Equal(TeachUI.STATE.Acc, teach.myState);
		// in gravity mode the tilt step ends on the device's tilt, read from 1.2 s after the step starts
		Game.run("hit dimian backWheel", "tap acc", "wait 1", "touch brake_trigger", "tap brake", "wait 1", "touch titl_trigger", "tilt 0.5", "wait 0.5");
		// Half a second after the tilt, the tilt step is still running.
		Assert.Equal(TeachUI.STATE.Titl, teach.myState);
		Game.run("wait 1");
		// Once past the 1.2 s mark, the tilt ends the step.
		Assert.Equal(TeachUI.STATE.TitlToNitroTips, teach.myState);
	}

	[Fact]
	public void TheTutorialTypedStepByStepInButtonModeEndsOnItsResultsAndTheMenu()
	{
		Game.launch();
		Game.run("tap quickStart", "wait 5", "tap modeButtonPic", "tap okPic", "hit dimian backWheel", "hit dimian frontWheel", "tap acc", "wait 1");
		TeachUI teach = Game.find<TeachUI>();
		Game.run("touch brake_trigger");
		Assert.Equal(TeachUI.STATE.Brake, teach.myState);
		Game.run("tap brake", "wait 1", "touch titl_trigger");
		Assert.Equal(TeachUI.STATE.Titl, teach.myState);
		// The tilt step stops time until pitchup is tapped.
		Assert.Equal(0, Time.timeScale);
		Game.run("tap pitchup");
		Assert.Equal(TeachUI.STATE.TitlToNitroTips, teach.myState);
		Assert.Equal(1, Time.timeScale);
		// Both wheels leaving the ground and a full turn bring up the nitro tip.
		Assert.Contains("nitroTipsPic", Game.run("leave dimian backWheel", "leave dimian frontWheel", "turn 360", "show"));
		Game.run("tap nitroTipsPic", "hit dimian backWheel", "touch CT_CheckPoint_trigger");
		Assert.Equal(TeachUI.STATE.Point, teach.myState);
		Game.run("tap pointPic", "touch nitro_trigger");
		Assert.Equal(TeachUI.STATE.Nitro, teach.myState);
		Game.run("tap flamepush");
		Assert.Equal(TeachUI.STATE.NitroToHandle, teach.myState);
		// Tapping flamepush in its step starts the nitro.
		Assert.True(Game.find<CT_Motor>().isFlamePush);
		Game.run("touch handle_trigger", "tap raise");
		Assert.Equal(TeachUI.STATE.HandleToResult, teach.myState);
		string results = Game.run("touch CT_End_trigger", "wait 3", "tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 1", "show");
		// The tutorial's result offers CONTINUE, which leads back to the menu.
		Assert.Contains("nextButtonText: CONTINUE", results);
		Game.run("tap nextButtonPic", "wait 3");
		Assert.Equal(ApplicationLevel.CHOOSE_LEVEL, Application.loadedLevel);
	}

	[Fact]
	public void TheTutorialsSkipDialogResumesOnNoAndLeavesOnYes()
	{
		Game.launch();
		Game.run("tap quickStart", "wait 5", "tap okPic", "tap acc", "wait 1");
		string asked = Game.run("tap skipPic", "wait 0.5", "show");
		Assert.Equal(0, Time.timeScale);
		// skipPic carries exactly one ClickButton.
		Assert.Single(Game.find<GamingClickUI>().skipPic.gameObject.GetComponents<ClickButton>());
		Assert.Contains("skipNoButtonPic, skipYesButtonPic", asked);
		string resumed = Game.run("tap skipNoButtonPic", "wait 0.5", "show");
		Assert.Equal(1, Time.timeScale);
		// No closes the dialog, brings time back and leaves skipPic on screen.
		Assert.DoesNotContain("skipYesButtonPic", resumed);
		Assert.Contains("skipPic", resumed);
		Game.run("tap skipPic", "wait 0.5", "tap skipYesButtonPic", "wait 3");
		Assert.Equal(ApplicationLevel.CHOOSE_LEVEL, Application.loadedLevel);
	}

	[Fact]
	public void TouchedCoinsArePickedUpOnceAndCountedAtTheFinish()
	{
		ride();
		Game.run("tap acc", "touch gold(Clone)#1", "touch gold(Clone)#2", "touch gold(Clone)#2", "wait 1");
		// The coin touched twice is counted once, so 2 are picked.
		Assert.Contains("text: Coins picked : 2", Game.run("touch CT_End_trigger", "wait 3", "show"));
	}

	[Fact]
	public void APaidContinueClosesTheDieMenuUntilTheNextDeathAndTooFewCoinsOpenTheStore()
	{
		ride("coinCount=100");
		string crash = "hit dimian Bip02 Head";
		Game.run("tap acc", crash, "wait 4", crash, "wait 4", crash, "wait 4", crash, "wait 4");
		// After the fourth crash the die menu asks for 60 coins.
		Assert.Contains("continueCost: 60", Game.show());
		string riding = Game.run("tap continueButtonPic", "wait 4", "show");
		// 100 - 60 = 40 coins are saved, the die menu closes and the throttle is back.
		Assert.Equal("40", Game.saved("coinCount"));
		Assert.DoesNotContain("continueButtonPic", riding);
		Assert.Contains("acc,", riding);
		// The next continue costs 120, double the first.
		Assert.Contains("continueCost: 120", Game.run(crash, "wait 4", "show"));
		Assert.Contains("purchasePic0", Game.run("tap continueButtonPic", "wait 1", "show"));
		// With 40 coins, continue opens the store and takes nothing.
		Assert.Equal("40", Game.saved("coinCount"));
	}

	[Fact]
	public void ATypedFrontFlipInTheAirIsCountedWithItsSoarTimeAndItsMissionIsDoneAtTheFinish()
	{
		Game.launch("smallMapPassed0=15");
		Game.run("tap career", "wait 1", "tap smallLevel_0_3/backgroundUi", "wait 1", "tap nextPic", "wait 1", "tap ok_nextPic", "wait 5");
		string air = Game.run("hit dimian backWheel", "leave dimian backWheel", "turn -360", "wait 1.5", "show");
		// A -360 turn in the air counts as a front flip, and the soar time passes two seconds.
		Assert.Contains("rotateCount: frontflips + 1", air);
		Assert.Contains("inAirTime: Soar time:2.", air);
		Game.run("hit dimian backWheel");
		// Landing on the back wheel records the flip and the time spent in the air.
		Assert.Equal(1, GamingStorageData.forwardRotationCount);
		Assert.True(GamingStorageData.inAirTime > 2);
		Assert.Contains("rotateCount: backflips + 1", Game.run("leave dimian backWheel", "turn 360", "show"));
		Assert.Contains("text: Frontflips : 1", Game.run("hit dimian backWheel", "touch CT_End_trigger", "wait 3", "show"));
		// At the finish the front flip count is 1, and level 4 saves situation 3.
		Assert.Equal("3", Game.saved("smallMapSutiation0-3"));
	}

	[Fact]
	public void HoldingTheThrottleButtonDrivesUntilTheFingerIsLifted()
	{
		CT_Motor motor = ride().ct_motor;
		Game.run("hit dimian backWheel", "hit dimian frontWheel");
		// press keeps the finger down across frames, so the throttle stays on through the wait
		// until lift.
		Game.press(Game.find<GamingClickUI>().accButton.guiTexture);
		Game.run("wait 0.5");
		Assert.True(motor.isAccrate);
		Assert.True(motor.myMotor.motorRigidbody.velocity.z > 2);
		Game.lift();
		Assert.False(motor.isAccrate);
	}

	[Fact]
	public void NitroPushesOnlyWhileTheGaugeLasts()
	{
		Rigidbody body = ride().ct_motor.myMotor.motorRigidbody;
		// three seconds in the air fill the gauge; on the ground it fills no more
		Game.run("tap acc", "wait 3", "hit dimian backWheel", "hit dimian frontWheel", "wait 0.1");
		// The gauge was filled during the three seconds in the air.
		Assert.True(GamingStorageData.flamePushTime > 0);
		Game.run("tap flamepush", "wait 0.2");
		float pushing = body.velocity.z;
		Assert.True(pushing > 1);
		Game.run("wait 5");
		Assert.False(Game.find<CT_Motor>().isFlamePush);
		Assert.Equal(0, GamingStorageData.flamePushTime);
		float spent = body.velocity.z;
		// While nitro burns, speed grows past its value at 0.2 s, and the gauge empties within the
		// five seconds.
		Assert.True(spent > pushing);
		Game.run("wait 0.5");
		// Once nitro has stopped, speed no longer grows.
		Assert.True(body.velocity.z <= spent);
	}

	[Fact]
	public void GarageLevelsRaiseTopSpeedAndLives()
	{
		// The first ride, with no upgrades, gives the base top speed.
		float topSpeed = ride().ct_motor.myMotor.maxVelocity;
		Controler controler = ride("motorProperty0-0=3", "motorProperty0-4=2");
		Assert.True(controler.ct_motor.myMotor.maxVelocity > topSpeed);
		// With the two saved upgrades, top speed rises and the lives shown are 6.
		Assert.Contains("retryCount: 6", Game.show());
	}
}
