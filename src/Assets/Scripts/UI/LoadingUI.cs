/*
 * Runs the level-info and loading panel that sits between level selection, the garage and play.
 * Start prepares globals and mission data, runs base setup only in the level-selection scene, and
 * builds the shared coin bar. displyLoading uses an index to choose which bars, map picture,
 * mission list or tips to show and whether to start a scene load. In most cases the load waits 0.2
 * s in invokeLoad so the appear animation can start first. Mission ticks come from a per-map
 * bitmask in FileData, and the exit and next buttons and Escape hide the panel and pass control to
 * the level list or the garage, recording which one in desert.
 */
using UnityEngine;

public class LoadingUI : BaseUILogic {

	// every thing
    public const int LEVEL = 0;
    public const int GARAGE = 1;
	public Controler controler;
	public MainUI mainUi;
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public CT_Mission ct_mission;

	// mission state
	public int[] completeSituation = new int[CT_Mission.MISSION_COUNT];
	/// <summary>
	/// Raw bitmask last read by checkMission; completeSituation holds the same bits as 0 or 1 per
	/// mission.
	/// </summary>
	public int situation; // completed situation

	// beautify
	public GameObject up;
	public GameObject down;
	public GameObject right;
	public GUITexture exitPic;
	public GUITexture nextPic;
	public GUITexture loading;
	public GUITexture background;
	public GUIText sign;
	public GUIText nextText;
	public GUITexture isAllScreenBackground;
	public GameObject rightTipsBackground;
	public GameObject rightBackground;
	public GUITexture levelMap;
	public GUIText levelName;
	public GUIText[] missionText = new GUIText[CT_Mission.MISSION_COUNT];
	public GUITexture[] missionIsDone = new GUITexture[CT_Mission.MISSION_COUNT];
	public Texture[] missionPic = new Texture[2];
	public GameObject rightMission;
	public GUIText[] tipsText = new GUIText[2];
	public Texture[] levelMapPic = new Texture[9];

	// common
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;

	// buttons
    public ClickButton exitButton;
	public ClickButton nextButton;

	// logic
	public int desert; // 0, from home; 1, from level page
	public bool isDisplay;

	void Start(){
		GlobalDefine.init();
		ct_mission.init();
		// Base init runs only in the level-selection scene, while the common bar below is built in
		// every scene.
		if(Application.loadedLevel == ApplicationLevel.CHOOSE_LEVEL){ // not from level, car or instruction page
			init();
		}
        getCommonUI();
    }
	
    void Update()
    {
        // Escape acts like the exit button, but only after setDisplayTrue has run and while no
        // purchase is open.
        if (isDisplay && Input.GetKeyDown(KeyCode.Escape) && !commonClickUI.isPurchase)
        {
            Platform.hideFreatureView();
            desert = 0;
            chooseLevelDisplay.displayLevel();
            unDisplayLoading();
        }
	}

	public Texture getMapPic(int big, int small){
		// Map indexes 0 to 5 have their own picture, 6 to 8 share picture 6, 10 uses picture 8,
		// and 9 or anything above 10 falls through to picture 7.
		int index = Func.getMapIndex(big, small);
		if(index < 6) {
			return levelMapPic[index];
		} else if (index >= 6 && index <= 8){
			return levelMapPic[6];
		} else if(index == 10){
			return levelMapPic[8];
		}
		return levelMapPic[7];
	}

	//get common click gui then display in down left
    public void getCommonUI()
    {
        if (commonClickObj == null)
        {
            // Loads and instantiates the common bar only once, parents it under the up bar and
            // tags it for the loading screen.
            commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
            commonClickObj = Instantiate(commonClickObj) as GameObject;
            commonClickObj.transform.position = new Vector3(0, 0.08f, 0);
            commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent = up.transform;
            commonClickUI.init();
            commonClickUI.setSign(UiSign.COMMON_UI_LOADING);
			commonClickUI.loadingUi = this; // vital!!
        }
        // The bar is prepared with display and then hidden; displyLoading with index 0 turns it
        // back on.
        commonClickUI.display();
        commonClickObj.SetActiveRecursively(false);
    }
	
	public override void findTransform(){
        exitButton = exitPic.gameObject.AddComponent<ClickButton>();
        // The extra rect's offset and size are multiplied by the screen scale so they match across
        // resolutions, and resetRect follows the change.
        exitButton.addExtarRect(new Rect(0, -20 * GlobalDefine.screenScale.y, 60 * GlobalDefine.screenScale.x, 20 * GlobalDefine.screenScale.y));
        exitButton.resetRect();
        exitButton.sign = UiSign.LOADING_EXIT;
        commonSmallButtonSet(exitButton);

        nextButton = nextPic.gameObject.AddComponent<ClickButton>();
        nextButton.sign = UiSign.LOADING_NEXT;
        commonBigButtonSet(nextButton);
	}

	// simple button set
	public void commonSmallButtonSet(BaseButton baseButton){
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	// big button set
	public void commonBigButtonSet(BaseButton baseButton){
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	// override
	public override bool commonTouchButton(BaseButton obj){
		// Presses are ignored while a purchase from the common bar is open.
		if(commonClickUI.isPurchase) {
			return true;
		}
		if( !obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		switch(obj.sign){
		case UiSign.LOADING_EXIT: // exit
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON); // back sound
			break;
		case UiSign.LOADING_NEXT: // next
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON); // enter sound
			break;
		}
        return true;
	}
	
	public override void commonTapButton(BaseButton obj){
		if(commonClickUI.isPurchase) {
			return;
		}
        Platform.hideFreatureView();
		switch(obj.sign){
		case UiSign.LOADING_EXIT: // exit
            desert = 0;
			chooseLevelDisplay.displayLevel();
			unDisplayLoading();
			break;
		case UiSign.LOADING_NEXT: // next
            // desert 1 makes unDisplayLoading also hide the loading background on the way to the
            // garage.
            desert = 1;
            garageDisplayUi.displayGarage(LoadingUI.GARAGE);
			unDisplayLoading();
			break;
        }
    }
	
	public override void commonLeaveButton(BaseButton obj){
		if(commonClickUI.isPurchase) {
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}

	public override void commonDragButton(BaseButton obj){
	}

	public void animationDisplay(){
		up.animation.Play("UpAppear");
		down.animation.Play("DownAppear");
	}

	// load car level list
	public void invokeLoad(){
		// With no restart pending, this swaps scenes: from play it loads level selection, and from
		// any other scene it loads play. Otherwise the current game is reset and reinitialised in
		// place, and unused assets are freed.
		if(GameData.isRestartScene == GlobalDefine.NO_SCENE){
			if (Application.loadedLevel == ApplicationLevel.PLAY_GAME)
            {
				ApplicationLevel.LoadLevel(ApplicationLevel.CHOOSE_LEVEL);
            }
			else
            {
				ApplicationLevel.LoadLevel(ApplicationLevel.PLAY_GAME);
            }
        }
        else
        {
            controler.ct_game.reset();
            controler.ct_game.init();
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
        } 
	}

    /**
     * 0, left down level up, old mainworld, upper four button  
     * 1, next from level page
     * 2, home in home page
     * 3, mainworld again
     */
    public void displyLoading(int index){
		ct_mission.init(); // mission init
		// Index 0 shows the full panel with the top and bottom bars, the common bar and the
		// mission list, but loads nothing; Escape works only after the delayed setDisplayTrue.
		if(index == 0){
            Platform.showFreatureView(1);
			commonClickObj.SetActiveRecursively(true);
			commonClickUI.display(); // display the double in upside 
			
			up.SetActiveRecursively(true);
			down.SetActiveRecursively(true);
			right.SetActiveRecursively(true);
			rightTipsBackground.SetActiveRecursively(false);
			loading.gameObject.active = false;
			background.gameObject.active = false;
			isAllScreenBackground.gameObject.active = false;
			animationDisplay();
			right.animation.Play("RightAppear");
			displayMissionUI();
			levelMap.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
			levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
			Invoke("setDisplayTrue", 0.2f);
		} else if(index == 1){
			right.SetActiveRecursively(true);
			loading.gameObject.active = true;
			background.gameObject.active = true;
			rightTipsBackground.SetActiveRecursively(false);
			right.animation.Play("RightAppear");
			isAllScreenBackground.gameObject.active = false;
			Invoke("invokeLoad", 0.2f);
			displayMissionUI();
			levelMap.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
			levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
		} else if(index == 2){
			// Index 2 hides the panel and loads at once.
			right.SetActiveRecursively(false);
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
			invokeLoad();
		} else if(index == 3){  // change to main scene
			right.SetActiveRecursively(true);
			loading.gameObject.active = true;
			background.gameObject.active = true;
			rightMission.gameObject.SetActiveRecursively(false);
			right.animation.Play("RightAppear");
			Invoke("invokeLoad", 0.2f);
			levelMap.gameObject.active = true;
			levelMap.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
			levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
			displayTipsUI();
		} else if(index == 4){  // around the world 99 scene
			// Index 4 assigns the map picture to the full-screen background and shows tips instead
			// of missions.
			right.SetActiveRecursively(true);
			loading.gameObject.active = true;
			background.gameObject.active = true;
			right.animation.Play("RightAppear");
			Invoke("invokeLoad", 0.2f);
			isAllScreenBackground.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
			rightMission.SetActiveRecursively(false);
			levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
			displayTipsUI();
		} else { // chaneg to next level
			// Every other index, negative ones included, shows either the full-screen map or the
			// mission panel depending on GameData.isAllScreen, then loads the MIDDLE scene
			// directly without the 0.2 s delay.
			if(GameData.isAllScreen){
				right.SetActiveRecursively(true);
				rightMission.SetActiveRecursively(false);
				up.SetActiveRecursively(false);
				down.SetActiveRecursively(false);
				loading.gameObject.active = true;
				isAllScreenBackground.gameObject.active = true;
				isAllScreenBackground.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
				levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
				displayTipsUI();
			} else {
				right.SetActiveRecursively(true);
				rightTipsBackground.SetActiveRecursively(false);
				up.SetActiveRecursively(false);
				down.SetActiveRecursively(false);
				loading.gameObject.active = true;
				background.gameObject.active = true;
				ct_mission.init();
				displayMissionUI();
				levelMap.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
				levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
			}
			ApplicationLevel.LoadLevel(ApplicationLevel.MIDDLE);
		}
	}

	/** when result page go lobby: index = 3;
	 *  when result page go mainscene: index  = 5, cannot call invoke displayLoading directly, need cannot allowOperation;
	 **/ 
	public void resultMissionDisplay(){
		// Unlike displyLoading, this only fills and shows the panel and plays the upgrade sound;
		// it starts no scene load.
		ct_mission.init(); // mission init
		right.SetActiveRecursively(true);
		loading.gameObject.active = true;
		background.gameObject.active = true;
		rightTipsBackground.SetActiveRecursively(false);
		right.animation.Play("RightAppear");
		levelMap.gameObject.active = true;
		levelMap.texture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
		levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
		resultDisplayMissionUI();
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
	}

	public void displayTipsUI(){
		// Numbers the two tips 1. and 2.; tipOne and tipTwo pick the entries from Tips.tipsArray.
		tipsText[0].text = 1+"." + Tips.tipsArray[Tips.tipOne];
		tipsText[1].text = 2+"." + Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active = true;
		tipsText[1].gameObject.active = true;
	}

	// refresh mission ui
	public void resultDisplayMissionUI(){
		int bigIndex = GameData.bigMapIndex;
		int smallIndex = GameData.smallMapIndex;
		int missionSituation = FileData.smallMapSituation[bigIndex, smallIndex];
		
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++){
			// Bit i of the saved value marks mission i done; e.g. 5 (binary 101) ticks missions 0
			// and 2 and leaves mission 1 unticked.
			if((missionSituation & (1 << i)) != 0 ) {
				missionIsDone[i].texture = missionPic[1];
			} else {
				missionIsDone[i].texture = missionPic[0];
			}
			missionText[i].text = ct_mission.missionDestribe[i];
		}
	}

	// refresh mission ui
	public void displayMissionUI(){
		// Unlike resultDisplayMissionUI, this goes through checkMission's completeSituation array
		// and also activates each mission row.
		checkMission();
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++){
			missionIsDone[i].gameObject.active = true;
			missionText[i].gameObject.active = true;
			if(completeSituation[i] == 0){
				missionIsDone[i].texture = missionPic[0];
			} else {
				missionIsDone[i].texture = missionPic[1];
			}
			missionText[i].text = ct_mission.missionDestribe[i];
		}
	}
	
	// only check one level
	public void checkMission(){
		// Reads the saved bitmask for the current big and small map only.
		situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++){
			if( (situation & (1<< i) ) != 0 ){
				completeSituation[i] = 1;
			} else {
				completeSituation[i] = 0;
			}
		}
	}
	
	public void unDisplayLoading(){
		// Both cases hide the bars and play the disappear animation; going on to the garage also
		// hides the background.
		if(desert == 0){
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
            right.animation.Play("RightDisappear");
		} else {
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
            right.animation.Play("RightDisappear");
            background.gameObject.active = false;
		}
		// Stops Escape handling in Update.
		isDisplay = false;
	}
	
	/// <summary>
	/// Called by Invoke 0.2 s after displyLoading shows the panel with index 0.
	/// </summary>
	public void setDisplayTrue(){
		isDisplay = true;
	}
}
