/*
 * Runs the daily login bonus panel. getBounds uses the limit flag, the daily load counter and the
 * platform to pick a bonus day from 0 to 6, or -1 for none. start takes such a day index: it shows
 * the panel, and boundsInit turns the day into the extra-coin rate saved to GameData and FileData.
 * boundsInit also marks the past days and fills the row of percentage labels. A tap on either
 * button runs getReward, which slides the panel out and shows the main UI.
 */
using UnityEngine;

public class BoundsUI : BaseUILogic
{
	public MainUI mainUi;
	
	public GameObject background;
	public int[] boundsPay=new int[7];
	
	public GUIText loginTips1;
	public GUIText loginTips2;
	public GUITexture loginThisDay;
	public Texture[] loginDayTexture=new Texture[2];
	public GUIText[] addBoundText=new GUIText[4];
	public GUITexture[] addBoundPic=new GUITexture[4];
	
	public GUITexture[] loginDayPic=new GUITexture[7];
	public GUITexture exitPic;
	public GUITexture okPic;
	
	public ClickButton exitButton;
	public ClickButton okButton;

	public bool isGetReward;
	public bool isAppear;
	public int bonusIndex;
	private int day;
		
	public void start(int index) {
		init();
		displayBounds();
		initData(index);
	}
	
	public void initData(int index) {
		boundsInit(index);
	}
	
	public void boundsInit(int index) {
		boundsPay[0]=4;
		boundsPay[1]=8;
		boundsPay[2]=12;
		boundsPay[3]=16;
		boundsPay[4]=20;
		boundsPay[5]=24;
		boundsPay[6]=28;
		// Example: index 3 gives 16/100 = 0.16 as the rate that is stored.
		GameData.addBounds=boundsPay[index]/100f;
		FileData.setBounds(GameData.addBounds);
		bonusIndex=index;
		isAppear=true;
		loginThisDay.transform.position=new Vector3(loginDayPic[index].transform.position.x,loginDayPic[index].transform.position.y,5);
		// Days before the current one get loginDayTexture[1]; the current and later days get [0].
		for(int i=0;i<7;i++) {
			if(i<index) {
				loginDayPic[i].texture=loginDayTexture[1];
			}
			else {
				loginDayPic[i].texture=loginDayTexture[0];
			}
		}
		// The four labels show the previous day's percentage and then the current and later ones.
		// On day 0 there is no previous day, so label 0 and its picture are hidden and labels 1–3
		// show boundsPay[0..2].
		if(index==0) {
			for(int i=0;i<4;i++) {
				if(i==0) {
					addBoundText[i].gameObject.active=false;
					addBoundPic[i].gameObject.active=false;
				}			
				else {
					addBoundText[i].text=boundsPay[i+index-1]+"%";
				}
			}
		}
		else {
			for(int i=0;i<4;i++) {
				// Labels beyond day 7 are hidden. Example: index 2 shows 8, 12, 16 and 20%; index
				// 6 shows 24% and 28% and hides labels 2 and 3.
				if(index+i<=7) {
					addBoundText[i].text=boundsPay[i+index-1]+"%";
				}			
				else {
					addBoundText[i].gameObject.active=false;
					addBoundPic[i].gameObject.active=false;
				}
			}
		}		
		loginTips1.text="Current : Day "+day;
		loginTips2.text=boundsPay[index]+"% extra coins will be rewarded after a race !";
	}
	
	public void displayBounds() {
		background.SetActiveRecursively(true);
		
		loginThisDay.animation.Play("Appear");
	}
	
	public void unDisplayBounds() {
		background.animation.Play("RightDisappear");
		
		mainUi.displayMain();
	}
	
	/// <summary>
	/// Returns -1 when GameData.isToLimit is set, on the load where dailyLoadingCount is still 0,
	/// or when the platform shows no bonus.
	/// </summary>
	public int getBounds() {
		if(GameData.isToLimit) {
			return -1;
		}
		if(FileData.dailyLoadingCount==0) {
			FileData.setDailyLoadingCount();
			return -1;
		}
		FileData.setDailyLoadingCount();
		if(Platform.isCanShowBonus()) {
			// This local hides the field, which gets day+1 for display before the clamp. Example:
			// platform day 8 shows "Day 9" but returns 6, the last boundsPay entry.
			int day=Platform.getDailyBounsDay();
			this.day=day+1;
			Platform.dailyBounsFlurrySend("Continuous login day : "+day);
			if(day>=6) {
				day=6;
			}
			return day;
		}
		return -1;
	}
	
	public override void  findTransform ()
	{
		exitButton=exitPic.gameObject.AddComponent<ClickButton>();
		exitButton.addExtarRect(new Rect(0,0,60*GlobalDefine.screenScale.x,0));
		exitButton.sign=UiSign.BOUNDS_EXIT;
		commonSmallButtonSet(exitButton);
		
		okButton=okPic.gameObject.AddComponent<ClickButton>();
		okButton.sign=UiSign.BOUNDS_OK;
		commonBigButtonSet(okButton);
	}
	
	public void commonSmallButtonSet(BaseButton baseButton) {
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public void commonBigButtonSet(BaseButton baseButton) {
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	    
    
    public override bool commonTouchButton ( BaseButton obj  )
	{
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)) {
			obj.animation.Play(obj.pressAnimationStr);
		}
		if(obj.sign==UiSign.BOUNDS_EXIT) {
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}
		else {
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}
        return true;
	}
    
    public override void  commonTapButton ( BaseButton obj  )
	{
		getReward();
	}
    
    public override void  commonLeaveButton ( BaseButton obj  )
	{			
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void  commonDragButton ( BaseButton obj  )
	{
	}
	
	/// <summary>
	/// isGetReward makes repeated taps close the panel and call displayMain only once; nothing here
	/// clears it.
	/// </summary>
	public void getReward() {
		if(!isGetReward) {		
			isGetReward=true;	
			unDisplayBounds();
		}
	}
}
