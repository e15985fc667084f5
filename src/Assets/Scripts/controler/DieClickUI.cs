/*
 * Runs the death screen. dieStartUI opens a listening phase: the listen button appears after 0.4
 * s, and displayUI follows after 3 s, or sooner from an Escape press or a listen-button tap.
 * displayUI acts once per phase. It either reloads the level at once, or shows the death panel
 * with tips or missions and possibly the limited offer. Taps are sent by UiSign to continue,
 * retry, main menu or garage. isLimit decides whether those buttons or the offer's check/no pair
 * respond, and commonClickUI.isPurchase blocks input while the store is open.
 */
using UnityEngine;
public class DieClickUI:BaseUILogic
{
	public Controler controler;
	
	public GameObject allObj;
	
	/// <summary>
	/// Bitmask of completed missions for the current level, read by checkMission; bit i set means
	/// mission i is done.
	/// </summary>
	public int situation;
	public const string LEFT_APPEAR = "LeftAppear";
	public const string RIGHT_APPEAR = "RightAppear";
	public const string LEFT_DIS_APPEAR = "LeftDisappear";
	public const string RIGHT_DIS_APPEAR = "RightDisappear";
	
	public GUIText continueSign_haveNoRetry;
	public GUITexture continueGui;
	public GUIText continueCost;
	public GUIText continueSign_haveRetry;
	public GUIText restartSign;
	public GUIText menuSign;
	public GUIText garageSign;
	/// <summary>
	/// One entry per mission, 1 if done and 0 if not, filled from situation by checkMission.
	/// </summary>
	public int[] completeSituation = new int[CT_Mission.MISSION_COUNT];
	
	public GUITexture gray;
	public GUITexture whiteDown;
	public GUITexture whiteUp;
	
	public GUIText failedText;
	public GUIText[] missionText = new GUIText[CT_Mission.MISSION_COUNT];
	public GUITexture[] missionIsDone = new GUITexture[CT_Mission.MISSION_COUNT];
	/// <summary>
	/// Index 0 is the not-done mission texture and index 1 the done one, chosen in
	/// displayMissionUI.
	/// </summary>
	public Texture[] missionPic = new Texture[2];
	public GUIText tipsSignText;
	public GUIText[] tipsText = new GUIText[2];
	
	public GUITexture restartButtonPic;
	
	public GUITexture continueButtonPic;
	
	public GUITexture menuButtonPic;
	
	public GUITexture listenButtonPic;
	
	public GUITexture garageButtonPic;

	public ClickButton listenButton;
	public ClickButton restartButton;
	public ClickButton continueButton;
	public ClickButton menuButton;
	public ClickButton garageButton;

	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public GameObject left;
	public GameObject right;
	
	/// <summary>
	/// Cancels pending Invoke calls (listen start, displayUI, setAllStateFalse) so a screen being
	/// reset is not re-shown or hidden later by a leftover timer.
	/// </summary>
	public void reset()
	{
		CancelInvoke();
		allObj.SetActiveRecursively(false);
	}
	void Start()
	{
		init();
	}
	/// <summary>
	/// Each button gets a press animation and a ClickButton tagged with its UiSign, wired to this
	/// class's handlers. makeCommon runs last, so commonClickUI stays null until then and the
	/// handlers ignore input.
	/// </summary>
	public override void findTransform ()
	{
		restartButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		restartButton = restartButtonPic.gameObject.AddComponent<ClickButton>();
		restartButton.sign = UiSign.DIE_RETRY;
		commonButtonSet(restartButton);
		continueButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		continueButton = continueButtonPic.gameObject.AddComponent<ClickButton>();
		continueButton.sign = UiSign.DIE_CONTINUE;
		commonButtonSet(continueButton);
		listenButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		listenButton = listenButtonPic.gameObject.AddComponent<ClickButton>();
		listenButton.sign = UiSign.DIE_LISTEN;
		commonButtonSet(listenButton);
		
		menuButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
		menuButton.sign = UiSign.DIE_MAIN;
		commonButtonSet(menuButton);
		
		garageButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		garageButton = garageButtonPic.gameObject.AddComponent<ClickButton>();
		garageButton.sign = UiSign.DIE_GARAGE;
		commonButtonSet(garageButton);
		
		checkButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		checkButton = checkButtonPic.gameObject.AddComponent<ClickButton>();
		checkButton.sign = UiSign.DIE_CHECK;
		commonButtonSet(checkButton);
		
		noButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		noButton = noButtonPic.gameObject.AddComponent<ClickButton>();
		noButton.sign = UiSign.DIE_NO;
		commonButtonSet(noButton);
		makeCommon();
	}
	public void makeCommon()
	{
		// Loads the shared prefab and instantiates a copy, hands it the controller, initialises it
		// and keeps it hidden until displayBaseUI activates it.
		commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
		commonClickObj = Object.Instantiate(commonClickObj) as GameObject;
		commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
		commonClickUI.controler = controler;
		commonClickUI.init();
		commonClickObj.SetActiveRecursively(false);
	}
	public void commonButtonSet(ClickButton clickButton)
	{
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	/// <summary>
	/// Plays the press animation and click sound unless that animation is already running.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj)
	{
		// No input is handled before makeCommon has run or while a purchase is in progress.
		if(commonClickUI == null)
		{
			return true;
		}
		if(commonClickUI.isPurchase)
		{
			return true;
		}
		switch(obj.sign)
		{
		case UiSign.DIE_CONTINUE:
		case UiSign.DIE_RETRY:
		case UiSign.DIE_MAIN:
		case UiSign.DIE_GARAGE:
			// The four death-screen buttons react only while the limit offer is hidden, and the
			// offer's check/no buttons only while it is shown.
			if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)&&
				!isLimit)
			{
				obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
			}
			break;
		case UiSign.DIE_CHECK:
		case UiSign.DIE_NO:
			if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)&&
				isLimit)
			{
				obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
			}
			break;
		}
		return true;
	}
	void Update()
	{
		// During the listening phase, Escape skips the wait: it hides the listen button and shows
		// the panel 0.1 s later. It only acts while the button is visible, so repeated presses
		// queue displayUI once. Outside that phase, Escape closes the platform screen view if one
		// is open.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(isListen)
			{
				if(listenButtonPic.gameObject.active)
				{
					Invoke("displayUI",0.1f);
					listenButtonPic.gameObject.active = false;
				}
			}
			if(!isListen)
			{
				if(Platform.checkScreenViewIsShowing())
				{
					Platform.closeScreenView();
				}
			}
		}			
	}
	public override void commonTapButton(BaseButton obj)
	{
		// The listen tap is handled before the purchase guard, so it can end the listening phase
		// even while commonClickUI is missing.
		switch(obj.sign)
		{
		case UiSign.DIE_LISTEN:
			if(isListen)
			{
				displayUI();
			}
			break;
		default:break;
		}
		if(commonClickUI == null)
		{
			return;
		}
		if(commonClickUI.isPurchase)
		{
			return ;
		}
		switch(obj.sign)
		{
		case UiSign.DIE_CONTINUE:
			if(isLimit)
			{
				return ;
			}
			// Free retries are used up once the stored count reaches the motor's allowance. Each
			// extra continue then costs one more multiple of the die coin price. With a stored
			// count of 3 and an allowance of 2, the cost is (3 - 2 + 1) = 2 times
			// Func.getDieCoin().
			if(GamingStorageData.retryCount >= controler.ct_motor.myMotor.retryCount)
			{
				if(FileData.coinCount >= (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1)*Func.getDieCoin())
				{
					FileData.coinCount -= (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1)*Func.getDieCoin();
					FileData.saveCoin();
					GameData.isRestartScene =  GlobalDefine.OWN_SCENE;
					controler.loadingUI.displyLoading(MenuSign.DIE_CONTINUE);
					controler.myAudio.stopAllSound();					
					Platform.continueLevelFlurrySend("level "+(GameData.bigMapIndex*AdjustData.SMALL_MAP_COUNT + GameData.smallMapIndex+1) + "  die continue");
				} 
				else
				{
					// Without enough coins the store opens, and isPurchase blocks further
					// death-screen input until it is cleared elsewhere.
					commonClickUI.isPurchase = true;
					commonClickUI.storeUi.displayStoreUi();
					Platform.clickStoreFlurrySend("click store from level die continue!");
				}
			}
			else
			{
				// A free continue reloads the same scene and keeps GamingStorageData, unlike
				// retry, which resets it.
				GameData.isRestartScene =  GlobalDefine.OWN_SCENE;
				controler.loadingUI.displyLoading(MenuSign.DIE_CONTINUE);
				controler.myAudio.stopAllSound();
			}
			// Runs on every continue branch, including when the store was opened instead.
			Platform.hideFreatureView();
			break;
		case UiSign.DIE_MAIN:
			if(isLimit)
			{
				return ;
			}
			// Exactly one destination flag is set true before leaving. Stored run data is reset,
			// and NO_SCENE marks that the current scene is not reloaded.
			GameData.isToLevel = true;
			GameData.isToGarage = false;
			GameData.isToLimit = false;
			GamingStorageData.reset();
			GameData.isRestartScene =  GlobalDefine.NO_SCENE;
			controler.loadingUI.displyLoading(MenuSign.DIE_TO_OTHER);
			Platform.hideFreatureView();
			break;
		case UiSign.DIE_RETRY :

			if(isLimit)
			{
				return ;
			}
			// Retry clears the stored run data, so the retry count starts over, then reloads the
			// same scene.
			GamingStorageData.reset();
			GameData.isRestartScene =  GlobalDefine.OWN_SCENE;
			controler.loadingUI.displyLoading(MenuSign.DIE_RESTART);
			Platform.hideFreatureView();
			controler.myAudio.stopAllSound();
			break;
		case UiSign.DIE_GARAGE:
			if(isLimit)
			{
				return ;
			}
			GameData.isToLevel = false;
			GameData.isToLimit = false;
			GameData.isToGarage = true;
			GamingStorageData.reset();
			GameData.isRestartScene =  GlobalDefine.NO_SCENE;
			controler.loadingUI.displyLoading(MenuSign.DIE_TO_OTHER);
			Platform.hideFreatureView();
			break;
		// Declining the offer only hides the limit panel and leaves the death screen usable again.
		case UiSign.DIE_NO:
			if(!isLimit)
			{
				return ;
			}
			limitUIUnDisplay();
			break;
		case UiSign.DIE_CHECK:
			if(!isLimit)
			{
				return ;
			}
			limitUIUnDisplay();
			// Accepting hides the offer and leaves with isToLimit as the only destination flag
			// set.
			GameData.isToLevel = false;
			GameData.isToGarage = false;
			GameData.isToLimit = true;
			GamingStorageData.reset();
			GameData.isRestartScene =  GlobalDefine.NO_SCENE;
			controler.loadingUI.displyLoading(MenuSign.DIE_TO_OTHER);
			Platform.hideFreatureView();
			break;
		}
	}
	public override void commonLeaveButton(BaseButton obj)
	{
		if(commonClickUI == null)
		{
			return;
		}
		if(commonClickUI.isPurchase)
		{
			return ;
		}
		obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
	}
	public override void commonDragButton(BaseButton obj)
	{
	}
	
	public bool isListen;
	
	public void dieStartUI()
	{
		// Starts the listening phase. The two timers are cancelled by reset, and isListen lets
		// displayUI run only once per phase.
		Invoke("invokeListenStart",0.4f);
		Invoke("displayUI",3);
		isListen = true;
	}
	public void invokeListenStart()
	{
		listenButtonPic.gameObject.active = true;
	}
	public void unDisplayUI()
	{
		// Disappear animations start first; the widgets are deactivated 0.1 s later through
		// setAllStateFalse so the animations can begin playing.
		gray.animation.Play("pauseGrayDisappear");
		
		whiteUp.gameObject.active = false;
		whiteDown.gameObject.active = false;
		left.animation.Play(LEFT_DIS_APPEAR);
		right.animation.Play(RIGHT_DIS_APPEAR);
		Invoke("setAllStateFalse",0.1f);
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++)
		{
			missionText[i].gameObject.active = false;
			missionIsDone[i].gameObject.active = false;
		}
	}
	public void displayUI()
	{
		// Clearing isListen first makes later calls from the timer, Escape or the listen tap do
		// nothing.
		if(isListen)
		{
			isListen = false;
			// While the motor still has free retries above the stored count, the level restarts
			// immediately and no death panel is shown.
			if(controler.ct_motor.myMotor.retryCount > GamingStorageData.retryCount)
			{
				GameData.isRestartScene =  GlobalDefine.OWN_SCENE;
				controler.loadingUI.displyLoading(MenuSign.DIE_RESTART);
			}
			else
			{
				controler.gamingClickUI.unDisplayButton();
				controler.gamingDisplayUI.unDisplayUI();
				displayBaseUI();
				if(GameData.isTeach)
				{
					displayTipsUI();
				}
				else
				{
					displayMissionUI();
				}
				Platform.showFreatureView(FreaTureViewSign.DIECLICKUI);
				// Counts shown death panels. Outside the tutorial, every second one (2, 4, 6 …)
				// also shows the platform's over-screen view.
				GameData.successCount ++; 
				if(GameData.successCount % 2 == 0 &&!GameData.isTeach)
				{
					Platform.overScreenShowView();
				}
				// Only small maps 3, 5, 10 and 14 of big map 0 can trigger the offer. The reported
				// level is one-based, so index 10 sends "level 11".
				if(GameData.bigMapIndex == 0)
				{
					if(GameData.smallMapIndex == 3 || GameData.smallMapIndex == 5  || GameData.smallMapIndex == 10 || GameData.smallMapIndex == 14 )
					{
						if(checkAppearLimit(GameData.smallMapIndex))
						{
							Platform.limitFlurrySend("limit click from level "+ (GameData.smallMapIndex + 1));
							limitUIDisplay();
						}
					}
				}
			}
		}
	}
	public bool checkLimit()
	{
		// Returns true while the current time is before the stored deadline. The first call with
		// the "-10" marker stores now plus AdjustData.limitDay days and saves it, so the window
		// starts from that first check.
		System.DateTime limitTime;
		float result;
		if(FileData.loadingTime.Equals("-10")) //如果没有下载时间
		{
			System.DateTime currentTime = System.DateTime.Now;
			FileData.loadingTime = currentTime.AddDays(AdjustData.limitDay).ToString();
			FileData.saveLoadTime();
		}
		// DateTime.Compare is negative once the deadline has passed, giving false.
		limitTime = System.DateTime.Parse(FileData.loadingTime);
		result = System.DateTime.Compare(limitTime,System.DateTime.Now);
		if(result < 0)
		{
			return false;//在限制之外
		}
		
		return true;//在限制之内
	}
	public bool checkAppearLimit(int small)
	{
		// Maps small map 3, 5, 10 and 14 to record slots 0 to 3. A slot still at 0 is marked
		// through setRecord and returns true, so each offer appears at most once. For example,
		// index 10 uses slot 2; any other index returns false.
		if(!checkLimit())
		{
			return false;
		}
		if(small == 3)
		{
			if(FileData.limitRecormd[0] == 0)
			{
				FileData.setRecord(0);
				return true;
			}
			else
			{
				return false;
			}
		}
		if(small == 5)
		{
			if(FileData.limitRecormd[1] == 0)
			{
				FileData.setRecord(1);
				return true;
			}
			else
			{
				return false;
			}
		}
		if(small == 10)
		{
			if(FileData.limitRecormd[2] == 0)
			{
				FileData.setRecord(2);
				return true;
			}
			else
			{
				return false;
			}
		}
		if(small == 14)
		{
			if(FileData.limitRecormd[3] == 0)
			{
				FileData.setRecord(3);
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	
	public GameObject limitObj;
	public GUITexture checkButtonPic;
	public GUITexture noButtonPic;
	public ClickButton checkButton;
	public ClickButton noButton;
	public void limitUIDisplay()
	{
		// isLimit switches which buttons commonTouchButton and commonTapButton accept.
		limitObj.SetActiveRecursively(true);
		isLimit = true;
	}
	public void limitUIUnDisplay()
	{
		limitObj.SetActiveRecursively(false);
		isLimit = false;
	}
	public bool isLimit;
	public void setAllStateFalse()
	{
		setAllState(false);
	}
	public void checkMission()
	{
		// Example: with three missions and situation 5 (binary 101), completeSituation becomes [1,
		// 0, 1].
		situation = FileData.smallMapSituation[GameData.bigMapIndex,GameData.smallMapIndex];
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++)
		{
			if((situation & (1 << i)) != 0)
			{
				completeSituation[i] = 1;
			} 
			else
			{
				completeSituation[i] = 0;
			}
		}
	}
	public void displayTipsUI()
	{
		// Shows the two tips selected by Tips.tipOne and Tips.tipTwo with "1." and "2." prefixes.
		tipsText[0].text = "1." + Tips.tipsArray[Tips.tipOne];
		tipsText[1].text = "2." + Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active = true;
		tipsText[1].gameObject.active = true;
	}
	public void displayMissionUI()
	{
		// Refreshes completeSituation, then shows each mission's text from ct_mission with its
		// done or not-done icon.
		checkMission();
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++)
		{
			missionIsDone[i].gameObject.active = true;
			missionText[i].gameObject.active = true;
			if(completeSituation[i] == 0)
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
	public void displayBaseUI()
	{
		// Reparenting the shared common UI under the right panel makes it follow that panel's
		// transform while RIGHT_APPEAR plays.
		commonClickObj.SetActiveRecursively(true);
		commonClickUI.display();
		commonClickUI.setSign(UiSign.COMMON_UI_DIE);
		commonClickObj.transform.parent = right.gameObject.transform;
		gray.gameObject.active = true;
		gray.GetComponent<PauseButtonAnimation>().playAniamtion("pauseGrayAppear");
		whiteUp.gameObject.active = true;
		whiteDown.gameObject.active = true;
		setAllState(true);
		left.animation.Play(LEFT_APPEAR);
		right.animation.Play(RIGHT_APPEAR);
	}
	/// <summary>
	/// Shows or hides every death-panel widget. The tutorial flag picks the tips header or the
	/// failed text.
	/// </summary>
	public void setAllState(bool state)
	{
		garageButtonPic.gameObject.active = state;
		restartButtonPic.gameObject.active = state;
		continueButtonPic.gameObject.active = state;
		menuButtonPic.gameObject.active = state;
		restartSign.gameObject.active = state;
		menuSign.gameObject.active = state;
		garageSign.gameObject.active = state;
		left.gameObject.active = state;
		right.gameObject.active = state;
		
		continueButtonPic.gameObject.transform.localScale = Vector3.zero;
		if(GameData.isTeach)
		{
			tipsSignText.gameObject.active = state;
		}
		else
		{
			failedText.gameObject.active = state;
		}
		// When showing, the continue label depends on retries: once they are used up, the coin
		// icon and cost appear, computed as in the continue tap; otherwise the free-retry label
		// appears.
		if(state)
		{
			if(GamingStorageData.retryCount >= controler.ct_motor.myMotor.retryCount)
			{
				continueSign_haveNoRetry.gameObject.active = state;
				continueGui.gameObject.active = state;
				continueCost.gameObject.active = state;
				continueCost.text = (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1)*Func.getDieCoin()+"";
			}
			else
			{
				continueSign_haveRetry.gameObject.active = state;
			}
		} 
		else 
		{
			// When hiding, all continue labels are turned off regardless of which one was shown.
			continueSign_haveRetry.gameObject.active = state;
			continueSign_haveNoRetry.gameObject.active = state;
			continueGui.gameObject.active = state;
			continueCost.gameObject.active = state;
		}
	}
}
