/*
 * Shows a timed offer for a car at a fixed coin price and counts down to its deadline. checkLimit
 * creates and saves the deadline on first use and reports whether it is still ahead. Update then
 * calls getLimitTime every frame, which refreshes the countdown label through getLeftLimitTime and
 * closes the panel if the deadline passes while it is shown. displayUI and unDisplayUI open and
 * close the panel. The button overrides send taps either to closing it or to getLimit, which pays
 * and grants the car or opens the store, and all input is ignored while the shared purchase flag
 * is set.
 */
using UnityEngine;
using System;

public class LimitUI : BaseUILogic {
    public MainUI mainUi;
    public GameObject right;
    public GUITexture exitPic;
    public GUITexture okPic;
    public ClickButton exitButton;
    public ClickButton okButton;
    public GUIText timeLeftTime;
    public GameObject starLight;
    public bool isDisplay;

    /// <summary>
    /// Coins taken by getLimit; with fewer coins the store opens instead.
    /// </summary>
    private int payCost = 30000; // limit goods cost
	public DateTime loadTime;
	public string leftTime;
	/// <summary>
	/// Countdown state set by getLeftLimitTime: -1 once the deadline has passed, 0 with an hour or
	/// more left, 1 on the first check under an hour and 2 on later checks under an hour, so the 1
	/// case in getLimitTime runs once each time the countdown drops under an hour.
	/// </summary>
	public int isOverSoon = 0;
	/// <summary>
	/// Cleared when the panel is closed on expiry; from then on getLimitTime returns at once.
	/// </summary>
	public bool canGetLift = true;
	/// <summary>
	/// True while the panel is open; expiry closes the panel only when this is set.
	/// </summary>
	public bool isLimitUi = false;

	void Start(){
		init();
	}

	void Update(){
		getLimitTime();
		// Escape closes the panel only after setDisplayTrue has set isDisplay, and only while no
		// purchase is open.
		if(isDisplay && Input.GetKeyDown(KeyCode.Escape) && !mainUi.commonClickUI.isPurchase ){
			unDisplayUI();
		}
	}

	public void getLimitTime(){
		if(! canGetLift) {
			return;
		}
		getLeftLimitTime();
		// Expired while open: close any store opened from this panel, clear the purchase flag and
		// restore the coin button, then hide the panel and stop further countdown checks.
		if(isOverSoon == -1){
			if( isLimitUi ){
				if(mainUi.commonClickUI.isPurchase){
					mainUi.commonClickUI.storeUi.unDisplayStoreUi();
					mainUi.commonClickUI.isPurchase = false;
					mainUi.commonClickUI.addCoinPic.gameObject.animation.Play(mainUi.commonClickUI.addCoinPic.gameObject.GetComponent<BaseButton>().unPressAnimationStr);
				}
				unDisplayUI();
				canGetLift = false;
			}
		} else if(isOverSoon ==  1){
			timeLeftTime.gameObject.AddComponent<LimitSoonOver>();
		}
		// After expiry getLeftLimitTime no longer updates leftTime, so the label keeps its last
		// text.
		timeLeftTime.text = leftTime;
	}

	public void getLeftLimitTime(){
		// Compare is negative when loadTime is earlier than now, which marks the deadline as
		// passed.
		float result = DateTime.Compare(loadTime, DateTime.Now);
		if(result < 0){
			isOverSoon = -1;
		} else {
			TimeSpan tSpanRetLeave = loadTime - DateTime.Now;
			if(tSpanRetLeave.Days == 0 && tSpanRetLeave.Hours ==0){
				if( isOverSoon == 1) {
					isOverSoon = 2;
				} else if( isOverSoon == 0 ) {
					isOverSoon = 1;
				}
			} else {
				isOverSoon = 0;
			}

			// Whole days are folded into hours, capped at 99 to stay two digits; e.g. 2 days 3 h 5
			// min 7 s gives 51 and the label 51:05:07, while 5 days gives 120, shown as 99.
			int hour =  tSpanRetLeave.Days * 24 + tSpanRetLeave.Hours;
			string hourString = string.Empty;
			if(hour >= 100) {
				hour = 99;
			}
			if(hour >= 10){
				hourString = "" + hour;
			} else {
				hourString = "0" + hour;
			}
			int minute = tSpanRetLeave.Minutes;
			string minuteString = string.Empty;
			if(minute >= 10){
				minuteString = "" + minute;
			} else {
				minuteString = "0" + minute;;
			}
			int second = tSpanRetLeave.Seconds;
			string secondString = string.Empty;
			if(second >= 10){
				secondString = "" + second;
			} else {
				secondString = "0" + second;
			}
			leftTime = hourString + ":" + minuteString + ":" + secondString;
		}
	}

	public bool checkLimit(){
		// The stored value -10 means no deadline exists yet, so the first call starts one limitDay
		// days from now and saves it; later calls reuse the saved deadline.
		if( FileData.loadingTime.Equals("-10")){
			DateTime today = DateTime.Now;
			FileData.loadingTime = today.AddDays(AdjustData.limitDay).ToString();
			FileData.saveLoadTime();
		} 
		loadTime = DateTime.Parse(FileData.loadingTime);
		// False once the deadline is in the past, true otherwise.
		float result = DateTime.Compare(loadTime, DateTime.Now);
		if(result < 0){
			return false;
		} 
		return true;
	}

	public void displayUI(){
        // Buttons start at zero scale; Escape handling and the star light wait for setDisplayTrue
        // 0.2 s later, while the appear animation plays.
        exitPic.transform.localScale = Vector3.zero;
        okPic.transform.localScale = Vector3.zero;
        right.SetActiveRecursively(true);
        right.animation.Play("RightAppear");
        Invoke("setDisplayTrue",0.2f);
		isLimitUi = true;
		starLight.active = false;
	}

	public void setDisplayTrue(){
		isDisplay = true;
		starLight.active = true;
	}

	/// <summary>
	/// Closing also redisplays the main screen through mainUi.
	/// </summary>
	public void unDisplayUI(){
		isDisplay = false;
		mainUi.displayMain();
        right.animation.Play("RightDisappear");
		isLimitUi = false;
		starLight.active = false;
	}

	public override void findTransform(){
        exitButton = exitPic.gameObject.AddComponent<ClickButton>();
        exitButton.addExtarRect(new Rect(0, 0, 60 * GlobalDefine.screenScale.x, 0));
        // Signs 120 and 121 are what commonTapButton switches on to tell exit from buy.
        exitButton.sign = 120;
        commonSmallButtonSet(exitButton);

        okButton = okPic.gameObject.AddComponent<ClickButton>();
        okButton.sign = 121;
        commonBigButtonSet(okButton);
	}

	public void commonSmallButtonSet(BaseButton baseButton){
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public void commonBigButtonSet(BaseButton baseButton){
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public override bool commonTouchButton(BaseButton obj){
		// While the store opened by getLimit is up, presses here are swallowed.
		if(mainUi.commonClickUI.isPurchase) {
			return true;
		}
		if( !obj.animation.IsPlaying(obj.pressAnimationStr) ){
			obj.animation.Play(obj.pressAnimationStr);
		}
		
		if(obj.sign == 121) {
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);  // continue play sound
		} else {
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);  // exit play sound
		}
		return true;
	}
	
	public override void commonTapButton(BaseButton obj){
		if(mainUi.commonClickUI.isPurchase) {
			return;
		}
		switch(obj.sign){
		case 120:  // exit button
			unDisplayUI();
			break;
		case 121: // get new car button
			getLimit();
			isLimitUi = false;
			break;
		}
	}
	
	public override void commonLeaveButton(BaseButton obj){
		if(mainUi.commonClickUI.isPurchase) {
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){
	}

	public void getLimit(){
        if (FileData.coinCount >= payCost)
        {
            FileData.coinCount -= payCost;
            FileData.saveCoin();
            FileData.getMotor(2);
            // Grants motor 2 and selects it, so the garage opened below shows it.
            GameData.motorIndex = 2;
            
            DateTime tempDateTime = DateTime.Parse(FileData.loadingTime);
            // Moves the deadline back by limitDay + 1 days; since checkLimit set it limitDay days
            // after it was created, the result is one day before that moment, so checkLimit
            // reports the offer as over from then on.
            tempDateTime = tempDateTime.AddDays((-AdjustData.limitDay - 1));
            FileData.loadingTime = tempDateTime.ToString();
            FileData.saveLoadTime();
            loadTime = tempDateTime;
            mainUi.canGetLift = false;
            
            // Closes by hand instead of through unDisplayUI, which would redisplay the main
            // screen; the main bars are hidden and the garage opens with argument 0.
            isDisplay = false;
            mainUi.down.SetActiveRecursively(false);
            mainUi.up.SetActiveRecursively(false);
            mainUi.garageDisplayUi.displayGarage(0);
            right.animation.Play("RightDisappear");
            isLimitUi = false;
            starLight.active = false;
        }
        else {
            // Not enough coins: open the store and set the purchase flag, which blocks this
            // panel's input and Escape until it is cleared.
            mainUi.commonClickUI.storeUi.displayStoreUi();
            Platform.clickStoreFlurrySend("click store from limit ui!");
            mainUi.commonClickUI.isPurchase = true;
        }
	}
}
