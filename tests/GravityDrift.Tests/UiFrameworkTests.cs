using UnityEngine;
using Xunit;

// Touches reach the game's screens through the UI framework (BaseUILogic and its buttons), as the device feeds them.
[Collection("game")]
public class UiFrameworkTests
{
	// The menu's holder of MainUI and Audio stays inactive: the screens only read it.
	static MainUI menu()
	{
		GameObject holder = new GameObject("menu");
		holder.active = false;
		Audio audio = holder.AddComponent<Audio>();
		audio.OBJ_GUI_ONE = new GameObject("OBJ_GUI_ONE");
		audio.OBJ_GUI_ONE.AddComponent<AudioSource>();
		return holder.AddComponent<MainUI>();
	}

	static ExitUI exitScreen()
	{
		PlayerLoop.reset();
		ExitUI exit = null;
		PlayerLoop.scenes[0] = () => { menu().state = MainUI.STATE.exit; exit = new GameObject("exit").AddComponent<ExitUI>(); };
		PlayerLoop.loadScene(0);
		PlayerLoop.frame();
		exit.displayExitUi();
		return exit;
	}

	[Fact]
	public void TapReachesItsOwnButtonOnly()
	{
		ExitUI exit = exitScreen();
		Device.execute("tap noPicNoScreen");
		Assert.Equal(MainUI.STATE.main, exit.mainUi.state);
		Assert.False(exit.noShowScreenViewObj.active);
		Assert.False(Application.quit);
	}

	[Fact]
	public void HiddenButtonTakesNoTap()
	{
		ExitUI exit = exitScreen();
		GUITexture yes = exit.yesPicNoScreen;
		yes.pixelInset = new Rect();
		yes.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		exit.yesButtonNoScreen.resetRect();
		Rect shown = yes.GetScreenRect();
		Vector2 at = new Vector2(shown.x + shown.width / 2, shown.y + shown.height / 2);
		yes.transform.localScale = Vector3.zero;
		Input.setTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Began });
		PlayerLoop.frame();
		Input.setTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Ended });
		PlayerLoop.frame();
		Assert.False(Application.quit);
		yes.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		Device.execute("tap yesPicNoScreen");
		Assert.True(Application.quit);
	}

	[Fact]
	public void TapWorksWhileTimeIsStopped()
	{
		PlayerLoop.reset();
		HelpUI help = null;
		PlayerLoop.scenes[1] = () =>
		{
			GameObject play = new GameObject("play");
			play.active = false;
			play.AddComponent<Controler>();
			play.AddComponent<GamingClickUI>();
			play.AddComponent<GamingDisplayUI>().checkPoint = new GameObject[2];
			play.AddComponent<ClickButton>();
			help = new GameObject("help").AddComponent<HelpUI>();
		};
		PlayerLoop.loadScene(1);
		PlayerLoop.frame();
		help.startHelp();
		Assert.Equal(0, Time.timeScale);
		Device.execute("tap stop");
		Assert.Equal(1, Time.timeScale);
		Assert.False(help.stop.gameObject.active);
	}

	static GameObject child(GameObject parent, string name)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent.transform;
		return made;
	}

	[Fact]
	public void DragOnTheLevelListTurnsThePage()
	{
		Program.setup();
		FileData.init();
		ChooseLevelDisplay display = null;
		ChooseLevelList list = null;
		PlayerLoop.scenes[0] = () =>
		{
			GameObject holder = new GameObject("menu");
			holder.active = false;
			holder.AddComponent<CommonClickUI>();
			display = holder.AddComponent<ChooseLevelDisplay>();
			display.right = new GameObject("right");
			display.right.AddComponent<Animation>();
			AnimationCurve curve = new AnimationCurve();
			curve.AddKey(0, 0);
			curve.AddKey(1, 1);
			new GameObject("curve").AddComponent<Curve>().chooseLevelCurve = curve;
			list = new GameObject("list").AddComponent<ChooseLevelList>();
			list.listParent = new GameObject("listParent");
			for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
			{
				display.parent[i] = child(list.listParent, "parent" + i);
			}
		};
		PlayerLoop.loadScene(0);
		GameData.isPlay = true;
		GameData.bigMapIndex = 0;
		display.baseLevelDisplay();
		display.isDisplay = true;
		Device.execute("drag listBackgroundPic -30 0");
		Device.execute("wait 1");
		Assert.Equal(0, list.bigLevelIndex);
		Assert.Equal(0, list.listParent.transform.position.x, 3);
		Device.execute("drag listBackgroundPic -200 0");
		Device.execute("wait 1");
		Assert.Equal(1, list.bigLevelIndex);
		Assert.Equal(1, display.index);
		Assert.Equal(-1, list.listParent.transform.position.x, 3);
	}
}
