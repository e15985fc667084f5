/*
 * Feeds scripted input through the game loop to check how touches reach buttons: each test opens a
 * screen, sends taps, raw touches or drags, advances frames, then checks screen state and whether
 * the application quit.
 */
using UnityEngine;
using Xunit;

// Touches reach the game's screens through the UI framework (BaseUILogic and its buttons), as the device feeds them.
[Collection("game")]
public class UiFrameworkTests
{
	// the main menu's exit dialog (the first Escape after launch closes the launch ad)
	static ExitUI exitScreen()
	{
		Game.launch();
		Game.run("key Escape", "key Escape", "wait 0.5");
		return Game.find<ExitUI>();
	}

	[Fact]
	public void TapReachesItsOwnButtonOnly()
	{
		ExitUI exit = exitScreen();
		Game.run("tap noPicNoScreen");
		// After tapping no, the menu stays in its main state, the dialog's view is inactive and
		// nothing quit.
		Assert.Equal(MainUI.STATE.main, exit.mainUi.state);
		Assert.False(exit.noShowScreenViewObj.active);
		Assert.False(Application.quit);
	}

	[Fact]
	public void HiddenButtonTakesNoTap()
	{
		ExitUI exit = exitScreen();
		GUITexture yes = exit.yesPicNoScreen;
		// An empty inset leaves the picture sized by its scale alone, so the centre point taken
		// below lies on the button.
		yes.pixelInset = new Rect();
		yes.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		exit.yesButtonNoScreen.resetRect();
		Rect shown = yes.GetScreenRect();
		Vector2 at = new Vector2(shown.x + shown.width / 2, shown.y + shown.height / 2);
		// Zero scale hides the picture while the touch keeps the same point.
		yes.transform.localScale = Vector3.zero;
		Input.setTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Began });
		PlayerLoop.frame();
		Input.setTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Ended });
		PlayerLoop.frame();
		Assert.False(Application.quit);
		// The same tap quits once the picture is visible again.
		yes.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		Game.run("tap yesPicNoScreen");
		Assert.True(Application.quit);
	}

	[Fact]
	public void DragOnTheLevelListTurnsThePage()
	{
		Game.launch();
		ChooseLevelList list = Game.find<ChooseLevelList>();
		Game.run("tap career", "wait 1", "drag listBackground -30 0", "wait 1");
		Assert.Equal(0, list.bigLevelIndex);
		Assert.Contains("smallMapText: PORT(0/45)", Game.show());
		// A 30-pixel drag kept page 0; this 200-pixel one turns to page 1.
		Game.run("drag listBackground -200 0", "wait 1");
		Assert.Equal(1, list.bigLevelIndex);
		Assert.Contains("smallMapText: GORGE(35 star to unlock)", Game.show());
	}
}
