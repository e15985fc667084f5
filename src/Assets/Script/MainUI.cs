/*
 * Drives the main menu scene. After a platform-defined launch delay it loads saved data, builds
 * the buttons, picks the first screen from GameData flags and starts the menu music. A state enum
 * records which panel is showing, and the touch, tap and leave handlers ignore input during a
 * purchase or while the exit panel is open. Once counting is enabled, Update refreshes the lift
 * time through limitUi, handles Escape, and steps a counter that fires one-time platform calls on
 * its second, third and fourth updates. Button input is ignored until that counter passes 25.
 */
using UnityEngine;

public class MainUI : BaseUILogic {
	
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public SettingClickUI settingClickUI;
	public LimitUI limitUi;
	public BoundsUI boundsUi;
	public ExitUI exitUi;
	public Controler controler;

	public Audio myAudio;
	
	
	/// <summary>
	/// Which panel the menu shows; taps and Escape branch on it.
	/// </summary>
	public enum STATE {
		main, 
		setting,
		bounds,
		limit,
		exit,
		other,
		tips,
	};
	public STATE state;
	
	public GameObject tipsObj;
	
	public GameObject up;
	public GameObject down;
	public GameObject right;
	public GameObject background;
	public GameObject sign;
	public GUITexture garageNew;
	
	public GUITexture quickStart;
	public GUITexture career; 
	public GUITexture garage;
	public GUITexture moreGame;
	public ClickButton quickStartButton;
	public ClickButton careerButton;
	public ClickButton garageButton;
	public ClickButton moreGameButton;
	
	public GUITexture setting;
	public GUITexture lift;
	public ClickButton settingButton;
	public ClickButton liftButton;
	
	public GUITexture liftBoundsPic;
	public GUIText liftTime;

	
	/// <summary>
	/// Set false when limitUi.checkLimit fails at init or the timer reports -1; after that the lift
	/// controls stay hidden and getLimitTime returns at once.
	/// </summary>
	public bool canGetLift;
	
	public GUIText quickPlayText;
	public GUIText careerText;
	public GUIText garageText;
	public GUIText moregameText;
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	public GameObject combineObj;
	
	public Camera chekuCamera;
	
	/// <summary>
	/// Updates counted since counting was enabled, capped at 30; the input handlers do nothing
	/// while it is 25 or less.
	/// </summary>
	public int count;
	public bool isCanCount;
	
	
	void Awake() {
		Platform.platFormInit();
		// mainiInit runs only after this delay, through hideFakeLoading, so scene setup waits
		// Platform.lanuchWaitTime seconds.
		Invoke("hideFakeLoading",Platform.lanuchWaitTime);
	}
	
	void hideFakeLoading() {
		isCanCount = true;
		mainiInit();
	}
	
	public void mainiInit() {
		
		
		FileData.init();
		count = 0;
		Tips.getTipsIndex();
		canGetLift = limitUi.checkLimit();
		
		if(!canGetLift) {
			lift.gameObject.active = false;
			liftBoundsPic.gameObject.active = false;
			liftTime.gameObject.active = false;			
		}


		init();
		chooseLevelDisplay.baseLevelDisplay();
		
		// Forces a 5:3 aspect whatever the screen's shape.
		chekuCamera.aspect = 5.0f / 3.0f;
		
		getCommonUI();
		
	
		garageDisplayUi.makeMotor();
		garageDisplayUi.getCommonUI();
		
		
		// && binds tighter than ||, so the main screen opens when no destination flag is set, and
		// also whenever isTeach is set. Otherwise isToGarage wins over isToLevel, which wins over
		// isToLimit.
		if(!GameData.isToGarage && !GameData.isToLevel && !GameData.isToLimit || GameData.isTeach) {
			displayMain();
		} else if(GameData.isToGarage) {
			
			state = STATE.other;
			commonClickObj.SetActiveRecursively(false);
			garageDisplayUi.displayGarage(1);
		} else if(GameData.isToLevel) {
			
			state = STATE.other;
			commonClickObj.SetActiveRecursively(false);
			chooseLevelDisplay.displayLevel();
		} else if(GameData.isToLimit) {
			displayMain();
			
			// The limit panel opens over the main screen only while canGetLift holds, and
			// isToLimit is cleared only in that case.
			if(canGetLift) {
				unDisplayButton();
				state = STATE.limit;
				limitUi.displayUI();
				GameData.isToLimit = false;
			}
			
		
		}
		
		
		GameData.isPlay = true;
		
		
		
		StaticBatchingUtility.Combine(combineObj);
		
		playBackgroundAudio();
	}
	
	void Start () {
		
	}
	
	public void hideLoading() {
		Platform.hideFakeLoading();
	}
	
	public void playBackgroundAudio() {
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
	}
	
	public void getLimitTime() {
		if(!canGetLift) {
			return;
		}
		limitUi.getLeftLimitTime();
		// -1 hides the lift controls and stops further polling; 1 adds a LimitSoonOver component
		// to the time text.
		if(limitUi.isOverSoon == -1)
		{
			lift.gameObject.active = false;
			liftTime.gameObject.active = false;
			liftBoundsPic.gameObject.active = false;
			canGetLift = false;
		} else if(limitUi.isOverSoon == 1) {
			liftTime.gameObject.AddComponent<LimitSoonOver>(); 
		}
		
		liftTime.text = limitUi.leftTime;
	}
	
	
	
	
	void Update () {
		if(isCanCount) {
			getLimitTime();
			
			// During a purchase both Escape and the counter are skipped, so count stays where it
			// is.
			if(commonClickUI.isPurchase) {
				return;
			}
			// On main, Escape closes an open platform screen view first and otherwise opens the
			// exit panel; on bounds it only closes the view; other states ignore it.
			if(Input.GetKeyDown(KeyCode.Escape)) {
				if(state == STATE.main) {
					if(Platform.checkScreenViewIsShowing()) {
						Platform.closeScreenView();
					} else {
					state = STATE.exit;
					exitUi.displayExitUi();}
				} else if(state == STATE.bounds) {
					if(Platform.checkScreenViewIsShowing()) {
						Platform.closeScreenView();
					} 
				}
				
			} 
			
			
			
			
			count++;
			// The cap keeps count from growing without end and makes the checks for 2, 3 and 4
			// fire only once.
			if(count > 30) {
				count = 30;
			}
			if(count == 2) {
				hideLoading();
			}
			
			if(count == 3) {
				// The screen view and joySend run only while isFirstLoading is false; it is set on
				// the fourth update.
				if(!GameData.isFirstLoading) {
					Platform.firstScreenShowView();
				}
				FileData.setLoadingCount();
			}
			
			if(count == 4) {
				if(!GameData.isFirstLoading) {
					Platform.joySend();
				}
				if(!GameData.isFirstLoading) {
					GameData.isFirstLoading = true;
				}
			}
		}
	}
	
	public void checkBounds() {
		int tempCount = boundsUi.getBounds();
		// getBounds returns -1 when there is nothing to show; any other value hides the buttons
		// and starts boundsUi with it.
		if(tempCount != -1) {
			unDisplayButton();
			boundsUi.start(tempCount);
			state = STATE.bounds;
		}
	}
	

	
	public void getCommonUI() {
		// The shared common bar is built and parented under up only once; later calls just display
		// it again.
		if(commonClickObj == null) {
		commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
		commonClickObj = Instantiate(commonClickObj) as GameObject;
		commonClickObj.transform.position = new Vector3(0,0.08f,0);
		commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
		commonClickObj.transform.parent = up.transform;
		commonClickUI.init();
		commonClickUI.setSign(UiSign.COMMON_UI_MAIN);
		commonClickUI.mainUi = this;
		}
		commonClickUI.display();
	}
	
	
	public override void findTransform() {
		quickStartButton = quickStart.gameObject.AddComponent<ClickButton>();
		quickStartButton.sign = UiSign.MAIN_QUICK_START;
		commonBigButtonSet(quickStartButton);
		
		careerButton = career.gameObject.AddComponent<ClickButton>();
		careerButton.sign = UiSign.MAIN_CAREER;
		commonBigButtonSet(careerButton);
		
		garageButton = garage.gameObject.AddComponent<ClickButton>();
		garageButton.sign = UiSign.MAIN_GARAGE;
		commonBigButtonSet(garageButton);
		
		moreGameButton = moreGame.gameObject.AddComponent<ClickButton>();
		moreGameButton.sign = UiSign.MAIN_MORE_GAME;
		commonBigButtonSet(moreGameButton);
		
		settingButton = setting.gameObject.AddComponent<ClickButton>();
		settingButton.sign = UiSign.MAIN_SETTING;
		commonSmallButtonSet(settingButton);
		
		liftButton = lift.gameObject.AddComponent<ClickButton>();
		liftButton.sign = UiSign.MAIN_LIFT;
		commonSmallButtonSet(liftButton);
		
		
	}
	
	public override bool commonTouchButton(BaseButton obj) {
		// Always returns true; before count passes 25, or during a purchase or the exit panel, it
		// skips the press animation and the sound.
		if(count <= 25)
		return true;
		
		if(commonClickUI.isPurchase || state == STATE.exit) {
			return true;
		}
		if(!obj.gameObject.animation.IsPlaying(obj.pressAnimationStr)) {
			obj.gameObject.animation.Play(obj.pressAnimationStr);
		}
		
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton(BaseButton obj) {
		if(count <= 25)
		return;
		
		if(commonClickUI.isPurchase || state == STATE.exit || state == STATE.tips) {
			return;
		}
		switch(obj.sign) {
		// Quick start sets map indices 0 and 15, marks teach and full-screen mode, and shows the
		// loading screen with argument 4.
		case UiSign.MAIN_QUICK_START :
			GameData.bigMapIndex = 0;
			GameData.smallMapIndex = 15;
			garageDisplayUi.loadingUi.displyLoading(4);
			unDisplayMain();
			GameData.isTeach = true;
			GameData.isAllScreen = true;
			break;
		
		
		
		case UiSign.MAIN_CAREER :
			chooseLevelDisplay.displayLevel();
			unDisplayMain();
			
			break;
		case UiSign.MAIN_GARAGE :
			garageDisplayUi.displayGarage(0);
			unDisplayMain();
			// Clears the stored flag, so displayMain hides the garage badge from then on.
			if(FileData.garageIsNew != 0) {
			FileData.setGarageIsNew(0);
			}

			break;
		case UiSign.MAIN_MORE_GAME :
			Platform.showMoreGame();

			break;
		
		case UiSign.MAIN_SETTING :
			
			// Opening a panel hides the buttons, and that call sets state to other; the line after
			// it sets the panel's own state.
			unDisplayButton();
			state = STATE.setting;
			settingClickUI.displayUI(0);
			break;
		case UiSign.MAIN_LIFT :
			unDisplayButton();
			state = STATE.limit;
			limitUi.displayUI();
			Platform.limitFlurrySend("limit click from mainClick");
			break;
		}
	}
	
	/// <summary>
	/// The tips state blocks taps until unDisplayTips runs 1.6 seconds later and returns to main.
	/// </summary>
	public void displayTips() {
		state = STATE.tips;
		tipsObj.SetActiveRecursively(true);
		tipsUndisplay();
	}
	
	public void tipsUndisplay() {
		tipsObj.animation.Play("TipsDisappear");
		Invoke("unDisplayTips",1.6f);
	}
	
	public void unDisplayTips() {
		state = STATE.main;
		tipsObj.SetActiveRecursively(false);
	}
	
	
	
	
	public void displayMain() {
		state = STATE.main;
		// Each button starts at zero scale before the appear animations below play.
		quickStart.transform.localScale = Vector3.zero;
		career.transform.localScale = Vector3.zero;
		garage.transform.localScale = Vector3.zero;
		moreGame.transform.localScale = Vector3.zero;
		setting.transform.localScale = Vector3.zero;
		lift.transform.localScale = Vector3.zero;
		
		right.SetActiveRecursively(true);
		// Hides the garage badge when FileData.garageIsNew is 0.
		if(FileData.garageIsNew == 0 ) {
		garageNew.gameObject.active = false;
		}
		
		down.SetActiveRecursively(true);
		up.SetActiveRecursively(true);
		background.active = false;
		
		down.animation.Play("DownAppear");
		up.animation.Play("UpAppear");
		right.animation.Play("RightAppear");
		
		
		checkBounds();
		commonClickUI.display();
		
		// Runs after the recursive activations above, so the lift controls stay hidden when
		// canGetLift is false.
		if(!canGetLift) {
			lift.gameObject.active = false;
			liftBoundsPic.gameObject.active = false;
			liftTime.gameObject.active = false;			
		}
		

	}
	
	public void unDisplayButton() {
		quickStart.gameObject.active = false;
		career.gameObject.active = false;
		garage.gameObject.active = false;
		moreGame.gameObject.active = false;
		
		setting.gameObject.active = false;
		lift.gameObject.active = false;
		liftTime.gameObject.active = false;		
		moregameText.gameObject.active = false;
		quickPlayText.gameObject.active = false;
		garageNew.gameObject.active = false;
		careerText.gameObject.active = false;
		garageText.gameObject.active = false;
		liftBoundsPic.gameObject.active = false;
		sign.gameObject.active = false;
		
		
		state = STATE.other;
	}
	
	/// <summary>
	/// Unlike unDisplayButton, this deactivates the whole up and down groups and plays right's exit
	/// animation in place of deactivating it.
	/// </summary>
	public void unDisplayMain() {
		right.animation.Play("RightDisappear");
		background.active = false;
		down.SetActiveRecursively(false);
		up.SetActiveRecursively(false);
		
		state = STATE.other;
		
		
		
	}
	
	
	public override void commonLeaveButton(BaseButton obj) {
		if(count <= 25)
		return;
		
		if(commonClickUI.isPurchase || state == STATE.exit) {
			return;
		}
		obj.gameObject.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj) {
		
		
	}

	
	
	
	/// <summary>
	/// Small buttons get the cube animation set and big ones the pause set; both get the shared
	/// click delegates.
	/// </summary>
	public void commonSmallButtonSet(ClickButton clickButton) {
		commonCubeButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
	public void commonBigButtonSet(ClickButton clickButton) {
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
}
