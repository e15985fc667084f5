/*
 * Runs the in-game pause menu. findTransform gives each button picture a PauseButtonAnimation and
 * a ClickButton tagged with a UiSign, and registers them through the base-class helpers. Touch and
 * leave callbacks play press and release clips. The tap callback switches on the sign to resume,
 * restart, give up, open settings or answer the skip prompt, mostly through the shared controler
 * and the static GameData flags. displayUI and unDisplayUI show and hide the panel, choosing
 * between tutorial tips and the mission checklist by GameData.isTeach.
 */
using UnityEngine;

public class PauseClickUI : BaseUILogic 
{
	public Controler controler;

	public GameObject allObj;
	
	public GUIText tipSign;
	public GUIText pauseSign;
	public GUIText resumeSign;
	public GUIText restartSign;
	public GUIText menuSign;
	public GUIText settingSign;
	
	public GUITexture gray;
	public GUITexture whiteDown;
	public GUITexture whiteUp;
	
	public GUITexture restartButtonPic;
	public GUITexture resumeButtonPic;
	public GUITexture menuButtonPic;
	public GUITexture settingButtonPic;
	
	public GUITexture skipNoButtonPic;
	public GUITexture skipYesButtonPic;
	public ClickButton settingButton;
	public ClickButton restartButton;
	public ClickButton resumeButton;
	public ClickButton menuButton;
	public ClickButton skipNoButton;
	public ClickButton skipYesButton;
	
	/// <summary>
	/// missionText and missionIsDone are read in parallel for indexes 0 to MISSION_COUNT-1, so each
	/// array needs that many assigned entries.
	/// </summary>
	public GUIText[] missionText = new GUIText[CT_Mission.MISSION_COUNT];
	public GUITexture[] missionIsDone = new GUITexture[CT_Mission.MISSION_COUNT];
	/// <summary>
	/// displayMissionUI uses entry 0 for a mission whose completeSituation is 0 and entry 1 for any
	/// other value.
	/// </summary>
	public Texture[] missionPic = new Texture[2];
	public GUIText[] tipsText = new GUIText[2];
	
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Clip names played on the left and right panels: the appear clips in displayBaseUI and the
	/// disappear clips in unDisplayUI.
	/// </summary>
	public const string LEFT_APPEAR = "LeftAppear";
	public const string RIGHT_APPEAR = "RightAppear";
	public const string LEFT_DIS_APPEAR = "LeftDisappear";
	public const string RIGHT_DIS_APPEAR = "RightDisappear";
	
	public GUITexture[] countDown = new GUITexture[4];
	
	public GameObject skipObj;
	
	public void reset ()
	{
		// Deactivates the whole pause hierarchy at once, with none of the fade or slide clips.
		allObj.SetActiveRecursively(false);
	}
	
	void Start ()
	{
		init();
	}
	
	public override void findTransform ()
	{
		// commonTouchButton and commonLeaveButton look up PauseButtonAnimation on the button's own
		// object, so every button needs this component or those lookups return null.
		restartButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		restartButton = restartButtonPic.gameObject.AddComponent<ClickButton>();
		restartButton.sign = UiSign.PAUSE_UI_RESTART;
		commonButtonSet(restartButton);
		
		resumeButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		resumeButton = resumeButtonPic.gameObject.AddComponent<ClickButton>();
		resumeButton.sign = UiSign.PAUSE_UI_RESUME;
		commonButtonSet(resumeButton);
		
		menuButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
		menuButton.sign = UiSign.PAUSE_UI_GIVEUP;
		commonButtonSet(menuButton);
		
		settingButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		settingButton = settingButtonPic.gameObject.AddComponent<ClickButton>();
		settingButton.sign = UiSign.PAUSE_UI_SETTING;
		commonButtonSet(settingButton);
		
		skipNoButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		skipNoButton = skipNoButtonPic.gameObject.AddComponent<ClickButton>();
		skipNoButton.sign = UiSign.PAUSE_UI_SKIPNO;
		commonButtonSet(skipNoButton);
		
		skipYesButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		skipYesButton = skipYesButtonPic.gameObject.AddComponent<ClickButton>();
		skipYesButton.sign = UiSign.PAUSE_UI_SKIPYES;
		commonButtonSet(skipYesButton);
		
		// The side panels get their own animation component so unDisplayUI and displayBaseUI can
		// play slide clips on them.
		left.AddComponent<PauseButtonAnimation>();
		right.AddComponent<PauseButtonAnimation>();
	}
	
	public void commonButtonSet (ClickButton clickButton)
	{
		// Runs the base class's animation setup and then its delegate registration for one button.
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
	//按钮UIDelegate
	public override bool commonTouchButton (BaseButton obj)
	{
		// The press clip is started only if it is not already playing, so repeated touch events do
		// not restart it. The click sound plays on every touch, and the method always returns
		// true.
		if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
		{
			obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
		}
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		// The feature view opened by displayUI is hidden on every tap, whichever button was
		// tapped.
		Platform.hideFreatureView();
		
		switch (obj.sign)
		{
			// Give up: the flags send navigation to level selection, the pause state is restored
			// and stored progress cleared, and NO_SCENE means no scene is reloaded. Then loading
			// screen type 3 is shown and all sound stops.
			case UiSign.PAUSE_UI_GIVEUP:
				GameData.isToLevel = true;
				GameData.isToGarage = false;
				GameData.isToLimit = false;
				controler.ct_pause.resumeState ();
				GamingStorageData.reset ();
				GameData.isRestartScene = GlobalDefine.NO_SCENE;
				
				controler.loadingUI.displyLoading(3);
				controler.myAudio.stopAllSound();
				break;
			// Restart: OWN_SCENE marks the current scene to be reloaded behind loading screen type
			// 2, after the pause state is restored and stored progress is cleared.
			case UiSign.PAUSE_UI_RESTART:
				controler.ct_pause.resumeState();
				GamingStorageData.reset ();
				controler.pauseDisplayUI.unDisplayUI(false);
				GameData.isRestartScene = GlobalDefine.OWN_SCENE;
				
				controler.loadingUI.displyLoading(2);
				controler.myAudio.stopAllSound();
				break;
			case UiSign.PAUSE_UI_RESUME:
				controler.ct_pause.resume ();
				break;
			case UiSign.PAUSE_UI_SETTING:
				// isInSetting is set before the menu hides. unDisplayUI(true) skips the gray fade
				// and the slides. loadSetting must run before displayUI(1) so that settingClickUI
				// exists.
				controler.ct_pause.isInSetting = true;
				unDisplayUI(true);
				loadSetting();
				controler.settingClickUI.displayUI(1);
				break;
			case UiSign.PAUSE_UI_SKIPNO:
				controler.ct_pause.skipResume();
				break;
			case UiSign.PAUSE_UI_SKIPYES:
				// Skip, confirmed: like give up but leaves the navigation flags alone, and also
				// hides the skip prompt object.
				GamingStorageData.reset ();
				GameData.isRestartScene = GlobalDefine.NO_SCENE;
				controler.ct_pause.resumeState();
				controler.loadingUI.displyLoading(3);
				controler.myAudio.stopAllSound();
				skipObj.SetActiveRecursively(false);
				break;
		}
	}
	
	public void loadSetting ()
	{
		// Creates the settings UI from its Resources prefab the first time only, wires it to the
		// controler and initialises it. Later calls reuse the stored instance.
		if (controler.settingClickUI == null)
		{
			GameObject prefab = Resources.Load("GUI/Common/SettingUI") as GameObject;
			GameObject myClone = (GameObject)Instantiate(prefab);
			controler.settingClickUI = myClone.GetComponent<SettingClickUI>();
			controler.settingClickUI.controler = controler;
			controler.settingClickUI.init ();
		}
	}
	
	//按钮UIDelegate
	public override void commonLeaveButton (BaseButton obj)
	{
		// The release clip plays on every leave, with no check on whether the press clip is
		// running.
		obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton (BaseButton obj)
	{
		
	}
	
	public void setAllStateFalse ()
	{
		// Invoked by name from unDisplayUI after the slide-out clips. Besides hiding everything,
		// it shrinks the restart button to zero scale.
		setAllState(false);
		restartButtonPic.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
	}
	
	//统一设置按钮和文字状态
	public void setAllState (bool state)
	{
		// In tutorial mode only the tip heading is toggled. Otherwise only the pause heading is
		// toggled, so the heading that is not toggled keeps its current state.
		restartButtonPic.gameObject.active = state;
		resumeButtonPic.gameObject.active = state;
		menuButtonPic.gameObject.active = state;
		settingButtonPic.gameObject.active = state;
		resumeSign.gameObject.active = state;
		restartSign.gameObject.active = state;
		menuSign.gameObject.active = state;
		settingSign.gameObject.active = state;
		left.active = state;
		right.active = state;
		if (GameData.isTeach)
		{
			tipSign.gameObject.active = state;
		}
		else
		{
			pauseSign.gameObject.active = state;
		}
	}
	
	public void unDisplayUI (bool isToSetting)
	{
		// For a full close: fade the gray layer, drop the white bars at once, slide both panels
		// out, and deactivate the rest after about a third of a second. Going to settings instead
		// hides the buttons at once and leaves the gray layer up.
		if (!isToSetting)
		{
			gray.animation.Play("pauseGrayDisappear");
			whiteUp.gameObject.active = false;
			whiteDown.gameObject.active = false;
			left.GetComponent<PauseButtonAnimation>().playAniamtion(LEFT_DIS_APPEAR);
			right.GetComponent<PauseButtonAnimation>().playAniamtion(RIGHT_DIS_APPEAR);
			// The string must match the method name setAllStateFalse, or the delayed hide never
			// runs.
			Invoke("setAllStateFalse", 0.33333334f);
		}
		else
		{
			setAllState(false);
		}
		// Mission rows and tips are hidden in both cases, whichever of the two was showing.
		for (int i = 0; i < CT_Mission.MISSION_COUNT; i++)
		{
			missionText[i].gameObject.active = false;
			missionIsDone[i].gameObject.active = false;
		}
		tipsText[0].gameObject.active = false;
		tipsText[1].gameObject.active = false;
	}
	
	public void displayUI (bool isToSetting)
	{
		// Paired with Platform.hideFreatureView in commonTapButton.
		Platform.showFreatureView(2);
		displayBaseUI(isToSetting);
		if (GameData.isTeach)
		{
			displayTipsUI();
		}
		else
		{
			displayMissionUI();
		}
	}
	
	public void displayTipsUI ()
	{
		// Shows the two tips chosen by Tips.tipOne and Tips.tipTwo, numbered "1." and "2.".
		tipsText[0].text = "1." + Tips.tipsArray[Tips.tipOne];
		tipsText[1].text = "2." + Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active = true;
		tipsText[1].gameObject.active = true;
	}
	
	public void displayMissionUI ()
	{
		for (int i = 0; i < CT_Mission.MISSION_COUNT; i++)
		{
			missionIsDone[i].gameObject.active = true;
			missionText[i].gameObject.active = true;
			// For example, a completeSituation of 0 shows missionPic[0], while 1 or any other
			// non-zero value shows missionPic[1].
			if (controler.ct_pause.completeSituation[i] == 0)
			{
				missionIsDone[i].texture = missionPic[0];
			}
			else
			{
				missionIsDone[i].texture = missionPic[1];
			}
			missionText[i].text = controler.ct_mission.missionDestribe[i];
		}
	}
	
	public void displayBaseUI (bool isToSetting)
	{
		whiteUp.gameObject.active = true;
		whiteDown.gameObject.active = true;
		setAllState(true);
		// Clears the flag set by the settings tap. When returning from settings, the gray layer
		// and panels are not re-animated, because they were never animated away.
		controler.ct_pause.isInSetting = false;
		if (!isToSetting)
		{
			gray.gameObject.active = true;
			gray.GetComponent<PauseButtonAnimation>().playAniamtion("pauseGrayAppear");
			left.GetComponent<PauseButtonAnimation>().playAniamtion(LEFT_APPEAR);
			right.GetComponent<PauseButtonAnimation>().playAniamtion(RIGHT_APPEAR);
		}
	}
}
