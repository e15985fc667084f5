/*
 * Runs the end-of-level result screen. It builds a list of coin rewards from the run's statistics
 * and saves their total. It then scrolls that list up row by row while a counter climbs through
 * the running sums, and finally shows stars, mission states and the next/retry/menu buttons.
 * createReulstAccoutList fills accountList and accountCoinCount, displayAccount turns them into
 * animation clips through createAccountAnimation, and Update walks a timeline measured from
 * startDisplayAccountListTime until the list finishes or is skipped. Progress is reported by
 * writing states into controler.resultClickUI.resultState, and reset rebuilds the pooled rows for
 * the next level.
 */
using UnityEngine;
using System.Collections.Generic;
public class ResultDisplayUI : MonoBehaviour {
	/// <summary>
	/// Clip names are shared between AddClip and Play/IsPlaying, so a clip is only found when both
	/// sides use the same constant.
	/// </summary>
	public const string ACCOUNT_DISPLAY_APPEAR="accountDisplayAppear";
	public const string ACCOUNT_DISPLAY_SHOWING="accountDisplayAnimation";
	public const string ACCOUNT_DISPLAY_OVER="accountDisplayOver";
	public const string ACCOUNT_DISPLAY_SKIP="accountDisplaySkip";
	public const string RIGHT_APPEAR="ResultRightAppear";
	//--------------------UI--------------------------------
	public StarAdd[] starAdd=new StarAdd[3];
	public GUIText[] tipsText=new GUIText[2];
	/// <summary>
	/// Both mission arrays are sized by CT_Mission.MISSION_COUNT and are indexed in step with
	/// ct_result.completeSituation and ct_mission.missionDestribe.
	/// </summary>
	public GUITexture[] missionIsDone=new GUITexture[CT_Mission.MISSION_COUNT];
	public GUIText[] missionText=new GUIText[CT_Mission.MISSION_COUNT];
	public Texture[] missionPic=new Texture[2];
	public Texture[] accountSign=new Texture[9];
	public Texture[] picBackground=new Texture[2];
	public Controler controler;
	public Camera accountCamera;
	/// <summary>
	/// Each reward row holds still for accountUnitStayTime and then slides for accountUnitMoveTime.
	/// Update uses their sum (0.4s) as the gap between one row's coin count-up and the next.
	/// </summary>
	private float accountUnitStayTime=0.25f;
	private float accountUnitMoveTime=0.15f;
	public GameObject[] starPlane=new GameObject[3];
	public GameObject[] starAphlaPlane=new GameObject[3];
	/// <summary>
	/// The z components become distances from the GUI model camera in ViewportToWorldPoint, so the
	/// light planes (10) sit behind the star planes (9) at the same screen spot.
	/// </summary>
	private Vector3 diffStarLight=new Vector3(0.063f,0.1f,10);
	private Vector3 diffStar=new Vector3(0.065f,0.1f,9);
	public Vector3[] starVector=new Vector3[3];
	public GameObject backGround,resultAllGui;
	public Chain chain;
	public GUIText tipsSign;
	public GUIText levelDisplayText;
	public GUIText nextButtonText;
	public GUIText retryButtonTex;
	public GUIText menuButtonText;
	public GUITexture nextButtonPic,menuButtonPic,retryButtonPic;
	public Material blue,black;
	public bool isNext;
	public int mustStarCount;
	private int starCount;
	private int haveCount;
	public GameObject accountParent;
	public Animation accountDisplayAnimation;
	public int earnAllCoinCount;
	public GameObject baseAccountUnit;
	/// <summary>
	/// Pool of 20 prebuilt row objects handed out in order by addAcountRecord;
	/// accountListArrayIndex is the next free slot and goes back to 0 in reset.
	/// </summary>
	private GameObject[] accountListArray=new GameObject[20];
	private int accountListArrayIndex;
	/// <summary>
	/// accountList holds only the visible rows, while accountCoinCount also gets the record bonuses
	/// appended at the end. accountCoinCount can therefore be longer by extraCount, and the two
	/// lists share indexes only up to accountList.Count.
	/// </summary>
	public List<AccountUnit> accountList=new List<AccountUnit>();
	public List<int> accountCoinCount=new List<int>();
	public bool isAccountList;
	/// <summary>
	/// Durations of the appear, showing, over and skip clips, written when the clips are built;
	/// Update compares elapsed time against their sums.
	/// </summary>
	public float accountAppearTime,accountAnimationTime,accountOverTime,accountSkipTime;
	public float startDisplayAccountListTime;
	public bool isSkip;
	public float skipTime;
	#region TotalData
	//--------首次通关的奖励-----------------
	public int[] prefectGame=new int[]{40,160,360,640};
	//--------耐久度剩余-------------------
	public int[] durabilityRemainOne=new int[] {20,80,180,320};
	/// <summary>
	/// Every reward table is indexed by GameData.bigMapIndex and has four entries, so that index
	/// must stay in 0–3. Each row is its first value times 1, 4, 9 and 16, for example 10, 40, 90,
	/// 160.
	/// </summary>
	public int[] durabilityRemainTwo=new int[] {10,40,90,160};
	//--------金币拾取奖励-----------------
	public int[] allCoinPickedAdd=new int[]{20,80,180,320};
	//------玩家翻转奖励-------------------
	public int[] frontFlipsOne=new int[]{4,16,36,64};
	/// <summary>
	/// The frontflip tables are also used for backflips in createReulstAccoutList, so changing one
	/// changes both rewards.
	/// </summary>
	public int[] frontFlipTwo=new int[]{9,36,81,144};
	public int[] frontFilpThree=new int[]{15,60,135,240};
	public int[] frontFlipFour=new int[]{24,96,216,384};
	//--------玩家总体翻转奖励----------------
	public int[] totalFrontFlipThree=new int[]{5,20,45,80};
	public int[] totalFrontFlipFive=new int[]{10,40,90,160};
	public int[] totalFrontFlipEight=new int[]{15,60,135,240};
	//------玩家飞行时间奖励---------------
	public int[] soarTimeTwo=new int[]{3,12,27,48};
	public int[] soarTimeThree=new int[]{6,24,54,96};
	public int[] soarTimeFour=new int[]{9,36,81,144};
	public int[] soarTimeFive=new int[]{12,48,108,192};
	//--------玩家总体飞行时间奖励-----------------
	public int[] totalSoarTimeFive=new int[]{4,16,36,64};
	public int[] totalSoarTimeTen=new int[]{9,36,81,144};
	public int[] totalSoarTimeFif=new int[]{15,60,135,240};
	//-----------玩家总体使用氮气时间----------------
	public int[] totalNitroTimeFive=new int[]{5,20,45,80};
	public int[] totalNitroTimeTen=new int[]{12,48,108,192};
	public int[] noUseNitro=new int[]{10,40,90,160};
	#endregion
	public int extraCount;//本次拿过分的次数，挂在上述最后一个LABEL中
	public GUITexture lightAcross;
	public GUITexture accountBackgroundParent;
	/// <summary>
	/// Scroll bounds for the finished list: maxAccountPosition is where the over clip ends, and
	/// minAccountPosition only differs from it when there are more than four rows. allowOverstep is
	/// set in Awake to 15% of the appear end position.
	/// </summary>
	public float minAccountPosition,maxAccountPosition,allowOverstep;
	/// <summary>
	/// Vertical spacing between rows, and also the distance the parent rises per row. Because the
	/// two match, each new row lands where the previous one stood.
	/// </summary>
	private float delta;
	private float accountAppearOverPosition;
	public GUIText timeSpend,crashEarned,retryCount;
	public GUITexture timeSpendSign,crashEarnedSign,retryCountSign;
	public GUIText accountNextButtonSign;
	public int earnCount;
	public GUITexture whileLine;
	public GUITexture retryCountRecordGui,timeSpendRecordGui;
	/// <summary>
	/// Indexes into accountCoinCount of the two record-bonus entries, or -1 when that record was
	/// not beaten this run.
	/// </summary>
	private int timeSpendIndex,retryCountIndex;
	//--------每次获得金币显示动画间隔---------------
	private bool isAddCoin;
	/// <summary>
	/// The coin counter animates from startCoinCount to endCoinCount over addCoinAllTime, starting
	/// at addCoinStartTime, while isAddCoin is true. nowCoinCount is the value shown, which a skip
	/// continues from.
	/// </summary>
	private float addCoinAllTime;
	private float addCoinStartTime;
	private int startCoinCount;
	private int endCoinCount;
	private int nowCoinCount;
	public int getStarCount;
	//--------------额外获得-----------------------------
	private int boundsExtraAddIndex;
	/// <summary>
	/// These two fields are not read or written anywhere in the shown code.
	/// </summary>
	private int boundsExtraAddCoin;
	//--------过关提示界面------------------------
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	public Material accountNormalMaterial;
	public Material justCompleteMissionTips;
	public GameObject plane,plane1,right;
	//-------------小挫折界面------------
	public GameObject tipsBackground;
	public GUIText tipsContentText;
	//-------------------------------------
	public GameObject rateObj;
	#region Func
	void Awake(){
		// Both distances are divided by the account camera's viewport height so spacing stays the
		// same on screen. For example, a height of 0.5 gives delta 0.4 and an appear end of
		// 1.0956.
		delta=0.2f/accountCamera.rect.height;
		accountAppearOverPosition=0.5478f/accountCamera.rect.height;
		allowOverstep=accountAppearOverPosition*0.15f;
		timeSpendIndex=retryCountIndex=-1;
		starVector[0]=new Vector3(0.18875f,0.6791687f,0);
		starVector[1]=new Vector3(0.2937499f,0.6791687f,0);
		starVector[2]=new Vector3(0.3999999f,0.6791687f,0);
		for(int i=0;i<3;i++){
			// Star positions are given in viewport coordinates of the GUI model camera and
			// converted each Awake, so they follow that camera's setup rather than fixed world
			// spots.
			starAphlaPlane[i].transform.position=controler.followMotor.guiModelCamera.ViewportToWorldPoint(starVector[i]+diffStarLight);
			starPlane[i].transform.position=controler.followMotor.guiModelCamera.ViewportToWorldPoint(starVector[i]+diffStar);
		
		}
		// The shared coin/star header is loaded and instantiated once, parented under right so it
		// moves with that panel's appear animation, and kept hidden until displayAccount.
		commonClickObj=Resources.Load("GUI/Common/Common") as GameObject;
		commonClickObj=Instantiate(commonClickObj) as GameObject;
		commonClickObj.transform.parent=right.transform;
		commonClickUI=commonClickObj.GetComponent<CommonClickUI>();
		commonClickUI.init();
		commonClickUI.controler=controler;
		commonClickObj.SetActiveRecursively(false);
		baseAccountUnit=Resources.Load("GUI/Result/accountUnit") as GameObject;
		// Prebuilds the row pool here so no instantiation happens while the list animates.
		for(int i=0;i<20;i++){
			accountListArray[i]=Instantiate(baseAccountUnit) as GameObject;
			accountListArray[i].SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Entry point of the result sequence. It assumes createReulstAccoutList has already filled
	/// accountList, because createAccountAnimation sizes its curves from that list.
	/// </summary>
	public void	displayUI(){
		displayBackground();
		displayAccount();
		notifyResultClickUI(ResultClickUI.STATE.accountListDisplaying);
	}
	public void notifyResultClickUI(ResultClickUI.STATE state){
		controler.resultClickUI.resultState=state;
	}
	/// <summary>
	/// Used rows were renamed and reparented under accountParent, so the whole pool is destroyed
	/// and rebuilt rather than reused. The lists, counters, record indexes and skip flag are
	/// cleared so the next level starts from an empty bill.
	/// </summary>
	public void reset(){
		for(int i=0;i<20;i++){
			DestroyImmediate(accountListArray[i].gameObject);
		}
		accountParent.transform.position=Vector3.zero;
		resultAllGui.SetActiveRecursively(false);
		accountCoinCount.Clear();accountList.Clear();
		earnAllCoinCount=0;earnCount=0;nowCoinCount=0;
		timeSpendIndex=retryCountIndex=-1;
		isSkip=false;
		for(int i=0;i<20;i++){
			accountListArray[i]=Instantiate(baseAccountUnit) as GameObject;
			accountListArray[i].SetActiveRecursively(false);
		}
		accountListArrayIndex=0;
		extraCount=0;
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++){
			// Removes the MissionCompleteDisplay that displayBaseUI adds for newly completed
			// missions, so those components do not pile up across levels. The mission icons are
			// dimmed back to half alpha.
			DestroyImmediate(missionText[i].gameObject.GetComponent<MissionCompleteDisplay>());
			missionIsDone[i].color=new Color(missionIsDone[i].color.r,missionIsDone[i].color.g,missionIsDone[i].color.b,0.5f);
		}
		for(int i=0;i<3;i++){
			starAdd[i].reset();
		}
		chain.reset();
	}
	//-----------显示胜利血的UI--------
	public void displayLastUI(){
		displayBaseUI();
		dispalyChainAnimation();
	}
	//-------------小挫折----------
	public void displayTips(string s){
		tipsBackground.SetActiveRecursively(true);
		tipsContentText.text=s;
		// The tip starts its disappear clip right away and hides after 1.6s, where unDisplayTips
		// returns the state to lastUIShow.
		notifyResultClickUI(ResultClickUI.STATE.tips);tipsUndisplay();}
	public void tipsUndisplay(){tipsBackground.animation.Play("TipsDisappear");Invoke("unDisplayTips",1.6f);}
	public void unDisplayTips(){tipsBackground.SetActiveRecursively(false);notifyResultClickUI(ResultClickUI.STATE.lastUIShow);}
	//-------------主背景----------------
	public void displayBackground(){
		backGround.SetActiveRecursively(true);
		backGround.animation.Play("backGroundResult");
	}
	//--------账单相关------------
	public AccountUnit addAcountRecord(string name){
		// Takes the next pooled object without checking the index, so at most 20 records fit
		// between resets.
		GameObject record=accountListArray[accountListArrayIndex];
		accountListArrayIndex++;
		record.name=name;
		record.transform.parent=accountParent.transform;
		accountList.Add(record.GetComponent<AccountUnit>());
		return record.GetComponent<AccountUnit>();
	}
	public void unDisplayAccount(){
		accountParent.SetActiveRecursively(false);
		crashEarned.gameObject.active=false;retryCount.gameObject.active=false;timeSpend.gameObject.active=false;
		retryCountSign.gameObject.active=false;crashEarnedSign.gameObject.active=false;timeSpendSign.gameObject.active=false;
		accountNextButtonSign.gameObject.active=false;
		retryCountRecordGui.gameObject.active=false;timeSpendRecordGui.gameObject.active=false;
		whileLine.gameObject.active=false;
		accountBackgroundParent.gameObject.active=false;
		controler.resultClickUI.accountNextButtonGui.gameObject.active=false;
	}
	public void displayAccount(){
		{//-------公共UI部分
		commonClickObj.SetActiveRecursively(true);
		// Shows the stored coin count, which setCoin has already raised by this run's total, and
		// the stored star count minus ct_result.getStarCount.
		commonClickUI.display(FileData.coinCount,FileData.starCount-controler.ct_result.getStarCount);
		commonClickUI.setSign(UiSign.COMMON_UI_RESULT);
		}
		accountBackgroundParent.gameObject.active=true;
		whileLine.gameObject.active=true;
		timeSpend.gameObject.active=true;retryCount.gameObject.active=true;crashEarned.gameObject.active=true;
		timeSpendSign.gameObject.active=true;retryCountSign.gameObject.active=true;crashEarnedSign.gameObject.active=true;
		accountNextButtonSign.gameObject.active=true;
	controler.resultClickUI.accountNextButtonGui.gameObject.active=true;
		right.gameObject.active=true;
		right.animation.Play(RIGHT_APPEAR);
		// Formats whole seconds as mm:ss with zero padding. For example, 75 gives 1 and 15, so
		// "01:15", and 605 gives "10:05".
		int time=(int)GamingStorageData.checkPointReachTime;
		int minute=time/60;
		int second=time%60;
		string tm=string.Empty;
		if(minute<10&&second<10)tm="0"+minute+":0"+second;
		else if(minute<10&&second>=10) tm="0"+minute+":"+second;
		else if(second<10) tm=minute+":0"+second;
		else tm=minute+":"+second;
		timeSpend.text=tm;
		retryCount.text=GamingStorageData.retryCount+"";
		crashEarned.text="0";
		// Setting isAccountList and the start time here starts the Update timeline; the appear
		// clip is started at the same moment in createAccountAnimation.
		isAccountList=true;
		startDisplayAccountListTime=Time.time;
		accountParent.SetActiveRecursively(true);
		createAccountAnimation();
	}
	/// <summary>
	/// Adds one visible row and its coin amount, adds the amount to earnAllCoinCount, and moves the
	/// next row down by delta through the shared diff. The text fields are crossed: destribe holds
	/// the number and text holds the label.
	/// </summary>
	public void commonCreateAccountList(string destribe,int coin,Vector3 startPosition,ref float diff,int signIndex){
		AccountUnit account=addAcountRecord(destribe);
		account.destribe.text=""+coin;
		account.sign.texture=accountSign[signIndex];
		account.text.text=destribe;	
		earnAllCoinCount+=coin;
		accountCoinCount.Add(coin);
		account.transform.position=startPosition+new Vector3(0,diff,0);
		diff-=delta;
	}
	public void createReulstAccoutList(){
		 {
			Vector3 startPosition;
			float diff;
			// Rows start at this local offset, and each call to commonCreateAccountList places the
			// next one delta lower.
			startPosition=new Vector3(0.06f,-0.2f,5);
			diff=0f;
			int[] temporaryArray=new int[3];
			//-------------------首次通关奖励---------------------
			if(GamingStorageData.retryCount==0){
				commonCreateAccountList("Pecfect game",prefectGame[GameData.bigMapIndex],startPosition,ref diff,2);
			}else if(GamingStorageData.retryCount<=(int)(controler.ct_motor.myMotor.retryCount*0.15f)){
				commonCreateAccountList("Durability remains : 85%",durabilityRemainOne[GameData.bigMapIndex],startPosition,ref diff,2);}
			else if(GamingStorageData.retryCount<=(int)(controler.ct_motor.myMotor.retryCount*0.5f)){
				commonCreateAccountList("Durability remains : 50%",durabilityRemainTwo[GameData.bigMapIndex],startPosition,ref diff,2);}
			//--------------------金币拾取奖励------------------------
			if(GamingStorageData.checkPointGetCoinCount==GamingStorageData.checkPointPickUpCoin.Count){commonCreateAccountList("All coins picked",Func.getCoinCount()*3+allCoinPickedAdd[GameData.bigMapIndex],startPosition,ref diff,0);}
			else if(GamingStorageData.checkPointGetCoinCount>0){commonCreateAccountList("Coins picked : "+GamingStorageData.checkPointGetCoinCount,Func.getCoinCount()*GamingStorageData.checkPointGetCoinCount,startPosition,ref diff,0);}
			//-------------------前空翻奖励----------------
			if(GamingStorageData.checkPointForwardRotationCount>0){commonCreateAccountList("Frontflips : "+GamingStorageData.checkPointForwardRotationCount,frontFlipsOne[GameData.bigMapIndex]*GamingStorageData.checkPointForwardRotationCount,startPosition,ref diff,3);}
			//------------前空翻的总体奖励---------
			if(GamingStorageData.checkPointForwardRotationCount>=8){commonCreateAccountList("Total frontflips : 8",totalFrontFlipEight[GameData.bigMapIndex],startPosition,ref diff,3);}
			else if(GamingStorageData.checkPointForwardRotationCount>=5){commonCreateAccountList("Total frontflips : 5",totalFrontFlipFive[GameData.bigMapIndex],startPosition,ref diff,3);}
			else if(GamingStorageData.checkPointForwardRotationCount>=3){commonCreateAccountList("Total frontflips : 3",totalFrontFlipThree[GameData.bigMapIndex],startPosition,ref diff,3);}
			//-------------玩家每次前空翻的奖励----------
			temporaryArray[0]=temporaryArray[1]=temporaryArray[2]=0;
			// Each single flip counts toward exactly one bucket: 2 rotations, 3 rotations, or 4
			// and more. A single rotation adds nothing here because it is already paid by the
			// per-flip row above.
			for(int i=0;i<GamingStorageData.checkPointForwardRotationCountOnce.Count;i++){
				if(GamingStorageData.checkPointForwardRotationCountOnce[i]==2)temporaryArray[0]++;
				if(GamingStorageData.checkPointForwardRotationCountOnce[i]==3)temporaryArray[1]++;
				if(GamingStorageData.checkPointForwardRotationCountOnce[i]>=4)temporaryArray[2]++;
			}
			if(temporaryArray[0]>0){commonCreateAccountList("Frontflips 720 angle : "+temporaryArray[0],frontFlipTwo[GameData.bigMapIndex]*temporaryArray[0],startPosition,ref diff,3);}
			if(temporaryArray[1]>0){commonCreateAccountList("Frontflips 1080 angle : "+temporaryArray[1],frontFilpThree[GameData.bigMapIndex]*temporaryArray[1],startPosition,ref diff,3);}
			if(temporaryArray[2]>0){commonCreateAccountList("Frontflips 1440 angle : "+temporaryArray[2],frontFlipFour[GameData.bigMapIndex]*temporaryArray[2],startPosition,ref diff,3);}
			//---------------后空翻的奖励---------
			if(GamingStorageData.checkPointNegativeRotationCount>0){commonCreateAccountList("Backflips : "+GamingStorageData.checkPointNegativeRotationCount,frontFlipsOne[GameData.bigMapIndex]*GamingStorageData.checkPointNegativeRotationCount,startPosition,ref diff,4);}
			//-----------------------
			if(GamingStorageData.checkPointNegativeRotationCount>=8){commonCreateAccountList("Total backflips : 8",totalFrontFlipEight[GameData.bigMapIndex],startPosition,ref diff,4);}
			else if(GamingStorageData.checkPointNegativeRotationCount>=5){commonCreateAccountList("Total backflips : 5",totalFrontFlipFive[GameData.bigMapIndex],startPosition,ref diff,4);}
			else if(GamingStorageData.checkPointNegativeRotationCount>=3){commonCreateAccountList("Total backflips : 3",totalFrontFlipThree[GameData.bigMapIndex],startPosition,ref diff,4);}
			//------玩家单次后空翻奖励---------
			temporaryArray[0]=temporaryArray[1]=temporaryArray[2]=0;
			for(int i=0;i<GamingStorageData.checkPointNegativeRotationCountOnce.Count;i++){
				if(GamingStorageData.checkPointNegativeRotationCountOnce[i]==2)temporaryArray[0]++;
				if(GamingStorageData.checkPointNegativeRotationCountOnce[i]==3)temporaryArray[1]++;
				if(GamingStorageData.checkPointNegativeRotationCountOnce[i]>=4)temporaryArray[2]++;
			}
			if(temporaryArray[0]>0){commonCreateAccountList("Backflips 720 angle : "+temporaryArray[0],frontFlipTwo[GameData.bigMapIndex]*temporaryArray[0],startPosition,ref diff,4);}
			if(temporaryArray[1]>0){commonCreateAccountList("Backflips 1080 angle : "+temporaryArray[1],frontFilpThree[GameData.bigMapIndex]*temporaryArray[1],startPosition,ref diff,4);}
			if(temporaryArray[2]>0){commonCreateAccountList("Backflips 1440 angle : "+temporaryArray[2],frontFlipFour[GameData.bigMapIndex]*temporaryArray[2],startPosition,ref diff,4);}
			//---------------------总体飞行时间奖励-------------------
			if(GamingStorageData.checkPointReachInAirTime>15){commonCreateAccountList("Total soar time : 15s",totalSoarTimeFif[GameData.bigMapIndex],startPosition,ref diff,1);}
			else if(GamingStorageData.checkPointReachInAirTime>10){commonCreateAccountList("Total soar time : 10s",totalSoarTimeTen[GameData.bigMapIndex],startPosition,ref diff,1);}
			else if(GamingStorageData.checkPointReachInAirTime>5){commonCreateAccountList("Total soar time : 5s",totalSoarTimeFive[GameData.bigMapIndex],startPosition,ref diff,1);}
			//------------玩家每次飞行时间奖励---------
			temporaryArray[0]=temporaryArray[1]=temporaryArray[2]=0;
			// Per-jump air times of exactly 3 or 4, or 5 and above, are tallied; smaller values
			// give no row.
			for(int i=0;i<GamingStorageData.checkPointReachInAirTimeOnce.Count;i++){
				if(GamingStorageData.checkPointReachInAirTimeOnce[i]==3)temporaryArray[0]++;
				if(GamingStorageData.checkPointReachInAirTimeOnce[i]==4)temporaryArray[1]++;
				if(GamingStorageData.checkPointReachInAirTimeOnce[i]>=5)temporaryArray[2]++;
			}
			if(temporaryArray[0]>0){commonCreateAccountList("Soar time 3s : "+temporaryArray[0],soarTimeThree[GameData.bigMapIndex]*temporaryArray[0],startPosition,ref diff,1);}
			if(temporaryArray[1]>0){commonCreateAccountList("Soar time 4s : "+temporaryArray[1],soarTimeFour[GameData.bigMapIndex]*temporaryArray[1],startPosition,ref diff,1);}
			if(temporaryArray[2]>0){commonCreateAccountList("Soar time 5s : "+temporaryArray[2],soarTimeFive[GameData.bigMapIndex]*temporaryArray[2],startPosition,ref diff,1);}
			//-----------------------
			if(GamingStorageData.checkPointUseFlamePushTime>10){commonCreateAccountList("Total Nitro time : 10s",totalNitroTimeTen[GameData.bigMapIndex],startPosition,ref diff,5);}
			else if(GamingStorageData.checkPointUseFlamePushTime>5){commonCreateAccountList("Total Nitro time : 5s",totalNitroTimeFive[GameData.bigMapIndex],startPosition,ref diff,5);}
			else if(GamingStorageData.checkPointUseFlamePushTime==0){commonCreateAccountList("No Nitro-used",noUseNitro[GameData.bigMapIndex],startPosition,ref diff,5);}
			//-------------------完成任务奖励---------------------------
			if(!GameData.isTeach)commonCreateAccountList("Complete this level",Func.getCompleteLevel(),startPosition,ref diff,6);
			//--------------星星奖励------------------
			int totalNumber=0;
			// Counts missions with status 2, the state displayBaseUI animates as just completed.
			// Status 1 missions earn no star award here.
			for(int i=0;i<CT_Mission.MISSION_COUNT;i++){
				if(controler.ct_result.completeSituation[i]==2){totalNumber++;} 
			}
			if(totalNumber!=0){
				commonCreateAccountList("Star award",totalNumber*Func.getStarCoin(),startPosition,ref diff,7);
			}
			//---------加成-------------
			commonCreateAccountList("Daily bonus : +"+GameData.addBounds*100+"%",(int)(earnAllCoinCount*GameData.addBounds),startPosition,ref diff,8);
			//---------------额外获得某些东西的奖励
			int recordBonus;
			// Record bonuses go only into accountCoinCount, not accountList. Update counts their
			// coins without a row highlight, and the stored index tells it when to show the record
			// badge.
			if(controler.ct_result.isFlushRetryCount){
				extraCount++;recordBonus=50;
				earnAllCoinCount+=recordBonus;
				accountCoinCount.Add(recordBonus);
				retryCountIndex=accountCoinCount.Count-1;
			}
			if(controler.ct_result.isFlushCompleteTime){
				extraCount++;recordBonus=50;
				earnAllCoinCount+=recordBonus;
				accountCoinCount.Add(recordBonus);
				timeSpendIndex=accountCoinCount.Count-1;
			}
			// The whole total, record bonuses included, is saved here before any animation plays,
			// so skipping or leaving early does not change the reward.
			setCoin(earnAllCoinCount);//------此处实际操作存储数据-------
		}
		// Keeps the filled list hidden until displayAccount turns it back on.
		accountParent.SetActiveRecursively(false);
	}
	public void createAccountAnimation(){
		// Recomputes the same value as the delta field with a local of the same name.
		float delta=0.2f/accountCamera.rect.height;
		// Replaces the Animation component so clips from an earlier result, including a skip clip,
		// are not kept.
		if(accountDisplayAnimation!=null){DestroyImmediate(accountDisplayAnimation);}
		accountDisplayAnimation=accountParent.gameObject.AddComponent<Animation>();
		accountDisplayAnimation.playAutomatically=false;
		AnimationClip accountClip;
		//---------账单出现--------
		accountClip=new AnimationClip();
		AnimationCurve accountAppearanceCurve=new AnimationCurve();Keyframe[] accountKeyArray=new Keyframe[2];
		accountKeyArray[0].time=0;accountKeyArray[0].value=0f;
		accountKeyArray[1].time=1f;accountKeyArray[1].value=accountAppearOverPosition;
		accountAppearanceCurve.AddKey(accountKeyArray[0]);accountAppearanceCurve.AddKey(accountKeyArray[1]);
		// All clips animate the parent's localPosition.y. The appear clip raises the list from 0
		// to accountAppearOverPosition over one second.
		accountClip.SetCurve("",typeof(Transform),"localPosition.y",accountAppearanceCurve);
		accountDisplayAnimation.AddClip(accountClip,ACCOUNT_DISPLAY_APPEAR);
		accountAppearTime=1f;
		//---------账单显示的动画曲线-------
		accountClip=new AnimationClip();
		AnimationCurve accountShowingCurve=new AnimationCurve();
		accountKeyArray=new Keyframe[2*accountList.Count];
		for(int i=0;i<accountKeyArray.Length;i++){
			// Two keys per row give a hold and then a slide. With stay 0.25 and move 0.15, keys
			// fall at 0, 0.25, 0.4, 0.65, 0.8…, and values repeat in pairs (A, A, A+delta,
			// A+delta…), so the list waits 0.25s then rises one row spacing in 0.15s.
			accountKeyArray[i].time=(i/2+i%2)*accountUnitStayTime+i/2*accountUnitMoveTime;
			accountKeyArray[i].value=i/2*delta+accountAppearOverPosition;
			accountShowingCurve.AddKey(accountKeyArray[i]);	
		}
		accountClip.SetCurve("",typeof(Transform),"localPosition.y",accountShowingCurve);
		accountDisplayAnimation.AddClip(accountClip,ACCOUNT_DISPLAY_SHOWING);
		// Equals the last key's time, n*stay + (n-1)*move for n rows. For example, three rows give
		// 0.75 + 0.3 = 1.05s.
		accountAnimationTime=(((2*accountList.Count-1)/2+(2*accountList.Count-1)%2)*accountUnitStayTime+(2*accountList.Count-1)/2*accountUnitMoveTime);
		//--------账单显示的过度曲线-----
		accountClip=new AnimationClip();
		AnimationCurve accountOverCurve=new AnimationCurve();
		accountKeyArray=new Keyframe[2];
		// The over clip starts where the showing clip ends, (n-1)*delta above the appear end, and
		// drops by 64% of accountAppearOverPosition in 0.4s.
		accountKeyArray[0].time=0;accountKeyArray[0].value=(2*accountList.Count-1)/2*delta+accountAppearOverPosition;
		accountKeyArray[1].time=0.4f;accountKeyArray[1].value=(2*accountList.Count-1)/2*delta+accountAppearOverPosition*0.36f;
		accountOverCurve.AddKey(accountKeyArray[0]);accountOverCurve.AddKey(accountKeyArray[1]);
		accountClip.SetCurve("",typeof(Transform),"localPosition.y",accountOverCurve);
		accountDisplayAnimation.AddClip(accountClip,ACCOUNT_DISPLAY_OVER);
		accountOverTime=0.4f;
		//--------允许下拉的最大值和上拉的最大值-----
		maxAccountPosition=(2*accountList.Count-1)/2*delta+accountAppearOverPosition*0.36f;
		// With four rows or fewer, min equals max, so the finished list has no room to scroll.
		// With more rows, min stays at three row spacings above the base.
		if(accountList.Count<=4){
			minAccountPosition=(2*accountList.Count-1)/2*delta+accountAppearOverPosition*0.36f;
		}else{
			minAccountPosition=3*delta+accountAppearOverPosition*0.36f;
		}
		accountDisplayAnimation.Play(ACCOUNT_DISPLAY_APPEAR);
	}
	public void skipAccountListDisplay(){
		// The guard makes repeated skip presses do nothing until reset clears isSkip.
		if(isSkip) return;
		skipTime=Time.time;isSkip=true;
		AnimationClip clip=new AnimationClip();
		AnimationCurve curve=new AnimationCurve();
		Keyframe[] keyArray=new Keyframe[2];
		keyArray[0].time=0;keyArray[0].value=accountParent.transform.position.y;
		// The skip clip runs from the current height to the over clip's end position at 2 units
		// per second, so a gap of 1.0 takes 0.5s.
		keyArray[1].time=Mathf.Abs(accountParent.transform.position.y-((2*accountList.Count-1)/2*delta+accountAppearOverPosition*0.36f))/2;keyArray[1].value=(2*accountList.Count-1)/2*delta+accountAppearOverPosition*0.36f;
		curve.AddKey(keyArray[0]);curve.AddKey(keyArray[1]);
		clip.SetCurve("",typeof(Transform),"localPosition.y",curve);
		accountDisplayAnimation.AddClip(clip,ACCOUNT_DISPLAY_SKIP);
		accountSkipTime=Mathf.Abs(accountParent.transform.position.y-((2*accountList.Count-1)/2*delta+accountAppearOverPosition*0.36f))/2;
		accountDisplayAnimation.Stop();
		accountDisplayAnimation.Play(ACCOUNT_DISPLAY_SKIP);
	//--------金币显示---------
		isAddCoin=true;addCoinStartTime=Time.time;
		startCoinCount=nowCoinCount;
		endCoinCount=earnAllCoinCount;
		addCoinAllTime=accountUnitStayTime*0.75f;
		commonClickUI.display(FileData.coinCount,FileData.starCount-controler.ct_result.getStarCount);
		for(int i=0;i<accountList.Count;i++){
			setAhpla(i);
		}
	}
	public void displayTipsUI(){
		tipsText[0].text="1."+Tips.tipsArray[Tips.tipOne];
		tipsText[1].text="2."+Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active=true;tipsText[1].gameObject.active=true;tipsSign.gameObject.active=true;
	}
	public void displayBaseUI(){
		Platform.showFreatureView(2);
		nextButtonText.gameObject.active=true;retryButtonTex.gameObject.active=true;menuButtonText.gameObject.active=true;
		if(!GameData.isTeach){
		// Level number counts small maps across big maps. For example, big map 1 and small map 4
		// give 1*SMALL_MAP_COUNT + 5.
		levelDisplayText.gameObject.active=true;levelDisplayText.text="Level "+(GameData.bigMapIndex*AdjustData.SMALL_MAP_COUNT+GameData.smallMapIndex+1)+" :";
		}else{levelDisplayText.gameObject.active=false;}
		nextButtonPic.gameObject.active=true;menuButtonPic.gameObject.active=true;retryButtonPic.gameObject.active=true;
		// Teaching levels skip missions and stars: they show tips instead, hide the menu button
		// and always allow continuing.
		if(GameData.isTeach){
			displayTipsUI();
			canToMain();
			nextButtonText.text="CONTINUE";
			menuButtonPic.gameObject.active=false;menuButtonText.gameObject.active=false;
			isNext=true;
		}else{
			starCount=0;
			haveCount=0;
		//-------------任务显示部分
		for(int i=0;i<CT_Mission.MISSION_COUNT;i++){
			missionIsDone[i].gameObject.active=true;missionText[i].gameObject.active=true;
			int situation=controler.ct_result.completeSituation[i];
			//----------在此刷新任务的状态
			if(situation==1){
				missionIsDone[i].texture=missionPic[1];
				starCount++;haveCount++;
				missionText[i].material=null;
			}
			else if(situation==2){
				missionIsDone[i].texture=missionPic[1];
				starCount++;
				missionText[i].material=justCompleteMissionTips;
				missionText[i].gameObject.AddComponent<MissionCompleteDisplay>();
				missionIsDone[i].animation.Play("justCompleteMissionTips");
			}
			else{
				missionIsDone[i].texture=missionPic[0];
				missionText[i].material=null;}
			missionText[i].text=controler.ct_mission.missionDestribe[i];
		}
		getStarCount=starCount-haveCount;
		// Owned stars are shown at once, and new stars are queued on chain for
		// dispalyChainAnimation. The first haveCount entries of starAdd are therefore always the
		// owned ones.
		for(int i=0;i<haveCount;i++){
			starAdd[i].display();
		}
		for(int i=haveCount;i<starCount;i++){
			chain.chainList.Add(starAdd[i]);
		}
		// Input is held back until the chain has had 0.5s per new star. For example, two new stars
		// unlock the screen after 1.1s through canToMain.
		float nextTime=(starCount-haveCount)*0.5f+0.1f;
		Invoke("canToMain",nextTime);
		isNext=true;
		//-------------是否允许跳转下一关部分-------
		if(GameData.bigMapIndex==0){
			if(GameData.smallMapIndex==9&&FileData.starCount<AdjustData.mapLockStar[GameData.bigMapIndex]+20){
			isNext=false;mustStarCount=AdjustData.mapLockStar[GameData.bigMapIndex]+20;}
		}else{if(GameData.smallMapIndex==4&&FileData.starCount<AdjustData.mapLockStar[GameData.bigMapIndex]+10){
			isNext=false;mustStarCount=AdjustData.mapLockStar[GameData.bigMapIndex]+10;
		}	
		if(GameData.smallMapIndex==9&&FileData.starCount<AdjustData.mapLockStar[GameData.bigMapIndex]+20){
			isNext=false;mustStarCount=AdjustData.mapLockStar[GameData.bigMapIndex]+20;
		}
		}
		if(isNext){
		nextButtonPic.texture=picBackground[0];
		nextButtonText.material=blue;}
		else{
		nextButtonPic.texture=picBackground[1];
		nextButtonText.material=black;
		}
		}
	}
	public void dispalyChainAnimation(){
		chain.controler=controler;
		chain.startChain();
	}
	void Update () {
		//-------金币递增UI部分------
		if(isAddCoin){
			if(Time.time-addCoinStartTime<addCoinAllTime){
				// Interpolates linearly and truncates. For example, from 40 to 100 halfway through
				// gives 40 + 30 = 70, and the count-up sound is requested every frame until the
				// end.
				nowCoinCount=startCoinCount+(int)((Time.time-addCoinStartTime)/addCoinAllTime*(endCoinCount-startCoinCount));
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
			}else{
				nowCoinCount=endCoinCount;
				isAddCoin=false;
				controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
			}
			crashEarned.text=""+nowCoinCount;
		}
		if(isAccountList){
			if(!isSkip){
			// Each clip is started once its time window opens and it is not already playing;
			// ClampForever holds its last pose so the list does not snap back between clips.
			if(Time.time-startDisplayAccountListTime>=accountAppearTime&&Time.time-startDisplayAccountListTime<accountAppearTime+accountAnimationTime){
				if(!accountDisplayAnimation.IsPlaying(ACCOUNT_DISPLAY_SHOWING)){
					accountDisplayAnimation.wrapMode=WrapMode.ClampForever;
					accountDisplayAnimation.Play(ACCOUNT_DISPLAY_SHOWING);
				}
			}
			if(Time.time-startDisplayAccountListTime>=accountAppearTime+accountAnimationTime&&Time.time-startDisplayAccountListTime<accountAppearTime+accountAnimationTime+accountOverTime){
				if(!accountDisplayAnimation.IsPlaying(ACCOUNT_DISPLAY_OVER)){					accountDisplayAnimation.wrapMode=WrapMode.ClampForever;
					accountDisplayAnimation.Play(ACCOUNT_DISPLAY_OVER);
				}
			}
			//---------账单UI增减部分----
			if(earnCount<accountCoinCount.Count&&Time.time-startDisplayAccountListTime>= accountAppearTime+earnCount*accountUnitStayTime+earnCount*accountUnitMoveTime){	
				if(earnCount<accountCoinCount.Count-extraCount){
				//--------改变字体颜色和文字颜色
				lightAcross.gameObject.active=true;
				lightAcross.animation.Stop();
				lightAcross.animation.wrapMode=WrapMode.ClampForever;
				lightAcross.animation.Play("Acorss");
				setAhpla(earnCount);
				}
				addCoin(earnCount);
				if(earnCount==timeSpendIndex){
					timeSpendRecordGui.gameObject.active=true;
					timeSpendRecordGui.animation.Play("smallRecord");
				}else if(earnCount==retryCountIndex){
					retryCountRecordGui.gameObject.active=true;
					retryCountRecordGui.animation.Play("smallRecord");
				}
				earnCount++;
			}
			//---------展示账单结束---
			if(Time.time-startDisplayAccountListTime>accountAppearTime+accountAnimationTime+accountOverTime+extraCount*0.2f){
				accountListDisplayOver();
				isAccountList=false;
			}
			}else{
				// After a skip, the list ends when the skip clip's time has passed. Record badges
				// not yet shown are shown then, because the skipped timeline never reached their
				// indexes.
				if(Time.time-skipTime>accountSkipTime){
					accountListDisplayOver();
					isAccountList=false;
				if(!retryCountRecordGui.gameObject.active&&retryCountIndex!=-1){
					retryCountRecordGui.gameObject.active=true;
					retryCountRecordGui.animation.Play("smallRecord");
				}
				if(!timeSpendRecordGui.gameObject.active&&timeSpendIndex!=-1){
					timeSpendRecordGui.gameObject.active=true;
					timeSpendRecordGui.animation.Play("smallRecord");}
				}
			}
		}
	}
	public void accountListDisplayOver(){
		float nextTime=0.1f;
		// Input is set to wait for 0.1s before the finished list accepts presses in
		// accountListShow.
		notifyResultClickUI(ResultClickUI.STATE.wait);
		Invoke("canToLast",nextTime);
	}
	public void canToLast(){
		notifyResultClickUI(ResultClickUI.STATE.accountListShow);
	}
	public void canToMain(){
		// Does not overwrite the tips or rate states, so a delayed Invoke from displayBaseUI
		// cannot close those panels' input early.
		if(controler.resultClickUI.resultState==ResultClickUI.STATE.tips)return;
		if(controler.resultClickUI.resultState==ResultClickUI.STATE.rate)return;
		notifyResultClickUI(ResultClickUI.STATE.lastUIShow);
	}
	public void jumpToLast(){
		commonClickUI.display();
		unDisplayAccount();
		displayLastUI();
		// All three checks run and each can show its own panel: bike tips, then level tips
		// replacing that text, then the rate panel, which hides any tips. Only when none shows
		// does successCount rise, and every even count outside teaching calls overScreenShowView.
		bool newBike=checkIsCanBuyNewBike();
		bool newLevelLock=checkIsLockNewLevel();
		bool rateUs=checkRateUs();
		if(!newBike&&!newLevelLock&&!rateUs){
			GameData.successCount++;
			if(GameData.successCount%2==0&&!GameData.isTeach){
				Platform.overScreenShowView();
			}
		}
		if(!GameData.isTeach){
			Platform.endLevelFlurrySend("end level : "+(GameData.bigMapIndex*AdjustData.SMALL_MAP_COUNT+1+GameData.smallMapIndex)+"  star count : "+starCount);
		}
	}
	//------------rate us
	public bool checkRateUs(){if(GameData.isTeach)return false;
	// setRateAddCount is called on every non-teaching result, before isRate is read. The rate
	// panel opens only while isRate is 0.
	FileData.setRateAddCount();bool result=false;
		if(FileData.isRate==0){
			diplayRate();result=true;
		}
		return result;}
	public void diplayRate(){
		// Hides a tip that is still showing so the rate panel is not covered.
		if(controler.resultClickUI.resultState==ResultClickUI.STATE.tips){
			tipsBackground.SetActiveRecursively(false);
		}
			notifyResultClickUI(ResultClickUI.STATE.rate);
			rateObj.SetActiveRecursively(true);FileData.saveRate();
	}
	public void unDisplayRate(){rateObj.SetActiveRecursively(false);notifyResultClickUI(ResultClickUI.STATE.lastUIShow);}
	//-----
	public bool checkIsLockNewLevel(){
		if(controler.ct_result.isLockNewLevel){
			//调用小挫折界面显示
			displayTips("New levels unlocked!");
			return true;
		}
		return false;
	}
	public bool checkIsCanBuyNewBike(){
		bool result=false;int[] motorCost=new int[AdjustData.MOTOR_ALL_NUMBER];
		//---------------
		motorCost[0]=0;motorCost[1]=18000;motorCost[2]=60000;motorCost[3]=120000;motorCost[4]=250000;
		//------------
		for(int i=AdjustData.MOTOR_ALL_NUMBER-1;i>0;i--){
			// Scans from the highest bike down to index 1 and stops at the first one that is not
			// owned, is affordable and was not announced. Its reminder bit is then set and saved
			// so it is announced once. For example, 70000 coins with only bike 0 owned picks bike
			// 2.
			if((1<<i&FileData.haveMotor)==0&&FileData.coinCount>=motorCost[i]&&(FileData.remindBuyNewBike&(1<<i))==0)
			{FileData.setGarageIsNew(i);FileData.remindBuyNewBike|=(1<<i);FileData.saveRemindBuyNewBike();result=true;break;}
		}
		if(result){controler.resultDisplayUI.displayTips("New bike available!");return true;}
		return false;
	}
	//-------------将演示帐单数值移动到正常位置-------
	public void setAhpla(int count){
			// Indexes past the visible rows, such as record-bonus entries, are ignored here.
			if(count<=accountList.Count-1){
				accountList[count].text.material=accountNormalMaterial;
				accountList[count].destribe.material=accountNormalMaterial;
				accountList[count].animation.Play("accountUnitAppear");
			}
	}
	//-------------添加金币动画-----------
	public void addCoin(int count){
		// Uses prefix sums of accountCoinCount: the counter animates from the sum before row count
		// to the sum including it. For example, amounts {40, 60, 10} with count 1 go from 40 to
		// 100.
		int addCoinEnd=0;
		int addCoinStart=0;
		for(int i=0;i<=count;i++){
			addCoinEnd+=accountCoinCount[i];
		}
		for(int i=0;i<=count-1;i++){
			addCoinStart+=accountCoinCount[i];
		}
		// On the last entry, the header is refreshed with the stored totals.
		if(count==accountCoinCount.Count-1){
			commonClickUI.display(FileData.coinCount,FileData.starCount-controler.ct_result.getStarCount);
		}
		isAddCoin=true;addCoinStartTime=Time.time;
		startCoinCount=addCoinStart;
		endCoinCount=addCoinEnd;
		addCoinAllTime=accountUnitStayTime*0.75f;
		// Shows the end value right away; the next Update replaces it with the value being
		// counted.
		crashEarned.text=""+addCoinEnd;
	}
	//------------设置金币----------
	public void setCoin(int coinCount){
		// Adds the run's total to the stored coins and saves at once.
		FileData.coinCount+=coinCount;FileData.saveCoin();
	}
	public void missionDisplay(int index){
		resultAllGui.SetActiveRecursively(false);
		controler.loadingUI.resultMissionDisplay();
		// Small screens move to the start loading screen after 0.4s instead of 2s.
		if(!GameData.isSmallScreen)Invoke("resultJumpToStart",2f);
		else{Invoke("resultJumpToStart",0.4f);}
	}
	public void resultJumpToStart(){
		controler.loadingUI.displyLoading(2);
	}
	#endregion
}
