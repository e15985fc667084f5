/*
 * Runs the garage screen: showing it, browsing motors, buying one, and queuing stat upgrades
 * before paying for them. GarageMotorLevelUp supplies costs, level caps and bar percentages, and
 * FileData holds coins and owned motors. Browsing calls displayThisMotor, which rebuilds the 3D
 * model only when the index changes and reloads that motor's levels. Upgrades build up in
 * levelProgessExtra and levelUpAllCost until accountCost charges them. Update tweens the stat bars
 * and the cost counter, and spins the model from drag input or slowly by itself.
 */
using UnityEngine;
using System;

public class GarageDisplayUI : MonoBehaviour {
	public MainUI mainUI;
	public GarageClickUI garageClickUi;
	public LoadingUI loadingUi;
	public GarageMotorLevelUp garageMotorLevelUp;
	
	public RotateCamera rotateCamera;
	
	
	public Texture[] buttonTexture=new Texture[2];
	public Material[] textMaterial=new Material[2]; 
	
	public Transform motorInitTran;
	public GameObject up;
	public GameObject down;
	public GameObject right;
	public GameObject left;
	public GameObject middle;
	public GameObject background;
	
	public GUIText sign;
	public GUIText upgradeText;
	public GUIText ok_nextText;
	public GUIText motorDestribeText;
	public GUIText levelUpCostSign;
	public GUIText levelUpCostText;
	
	public GUIText motorCostText;
	public GUITexture motorCostSign;
	public GUITexture motorCostBackground;
	public GUITexture upgradePic;
	public GUITexture ok_nextPic;
	
	
	public GUITexture levelUpCostPic;
	public GUITexture motorBackgroundPic;
	public GUITexture leftMotorPic;
	public GUITexture rightMotorPic;
	
	
	
	/// <summary>
	/// Index of the motor being viewed. The old value is the motor whose model motorObj currently
	/// holds, so the model is rebuilt only when the two differ.
	/// </summary>
	public int displayMotorIndex=-1;
	public int oldDisplayMotorIndex=-1;
	
	
	public GameObject motorObj;
	public GameObject motorDownObj;
	
	
	/// <summary>
	/// Drag-rotation state. isStartRotateMotor stays true for 1 s after the last drag or release,
	/// which pauses the idle spin of ownRotateAngle degrees per second.
	/// </summary>
	public bool isStartRotateMotor=false;
	public bool isDiaplay=false;
	
	public float startRotateMotorTime;
	public bool isStopRotateMotor=false;
	public float rotateAngle;
	public float taragRotateAngle;
	private float ownRotateAngle=12f;
	
	
	
	public GUIText levelRetryCountText;
	
	/// <summary>
	/// Per-slot bar tween: Update moves nowLevelProgress from start to end over
	/// levelProgressAllTime seconds. An all-time of 0 means that slot is idle.
	/// </summary>
	public float[] startLevelProgress=new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] nowLevelProgress=new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] endLevelProgress=new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] levelProgressChangeTime=new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] levelProgressAllTime=new float[AdjustData.MOTOR_ALL_NUMBER];
	private float speed=0.8f;
	/// <summary>
	/// Pairs per stat slot: even entries show whether another level fits, odd entries whether
	/// levels are pending for that slot.
	/// </summary>
	public GameObject[] levelUp=new GameObject[(AdjustData.MOTOR_ALL_NUMBER-1)*2];//0,1/2,3/4,5/6,7/8
	
	public GameObject[] levelProgress=new GameObject[AdjustData.MOTOR_ALL_NUMBER];
	public GameObject[] levelProgressBackground=new GameObject[AdjustData.MOTOR_ALL_NUMBER];
	/// <summary>
	/// Levels queued per slot but not yet paid; every cost and percent query adds them to the
	/// stored level.
	/// </summary>
	public int[] levelProgessExtra=new int[AdjustData.MOTOR_ALL_NUMBER];
	public Texture[] levelUpPic=new Texture[4];
	
	/// <summary>
	/// Tween state for the cost counter, driven by displayCostCoinChange and stepped in Update over
	/// coinChangeAllTime seconds.
	/// </summary>
	public float startCoin;
	public float endCoin;
	public float nowCoin;
	public float coinChangeTime;
	public float coinChangeAllTime;
	public int levelUpAllCost=0;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	
	public int index;
	
	public bool isDisplay;
	
	private int smallRetryCount;
	private int bigRetryCount;
	
	/// <summary>
	/// Reads field 25 of the first two paragraphs of the motor property text into the two retry
	/// counts.
	/// </summary>
	void Start(){
		TextAsset text=Resources.Load("Motor/data/motorProperty") as TextAsset;
		string str=text.text;
		string[] paragraphs=str.Split(GlobalDefine.Seperator_Para_Array);
		
		string[] subContents=paragraphs[0].Split(GlobalDefine.Seperator_Part_Array);
		smallRetryCount=(int)Func.parseStr(subContents[25]);
		
		subContents=paragraphs[1].Split(GlobalDefine.Seperator_Part_Array);
		bigRetryCount=(int)Func.parseStr(subContents[25]);
	}
	/// <summary>
	/// Builds the model for GameData.motorIndex at motorInitTran and records it as the model on
	/// show.
	/// </summary>
	public void makeMotor(){
		index=GameData.motorIndex;
		
		motorObj=Func.resourceLoad("Motor/motor"+index);
		motorObj=Instantiate(motorObj) as GameObject;
		motorObj.transform.position=motorInitTran.position;
		motorObj.transform.rotation=motorInitTran.rotation;
		
		oldDisplayMotorIndex=displayMotorIndex;
		
	}
	
	/// <summary>
	/// Order matters here: the level buttons are hidden first, the motor state is loaded by
	/// displayGarageCommon, and the shared top bar is created on first use by getCommonUI.
	/// </summary>
	public void displayGarage(int index){
		this.index=index;
		for(int i=0;i<levelUp.Length;i++){
			levelUp[i].transform.localScale=Vector3.zero;
		}
		upgradePic.transform.localScale=Vector3.zero;
		ok_nextPic.transform.localScale=Vector3.zero;
		
		commonClickUI.display();
		
		up.SetActiveRecursively(true);
		down.SetActiveRecursively(true);
		middle.SetActiveRecursively(true);
		left.SetActiveRecursively(true);
		down.animation.Play("DownAppear");
		up.animation.Play("UpAppear");
		middle.animation.Play("RightAppear");
		
		
		
		garageMotorLevelUp.reset();
		

		background.active=true;
		background.animation.Play("BackgroundAppear");
		
		displayGarageCommon();
		
		getCommonUI();
		
		// isDisplay turns true only 0.2 s later, while isDiaplay (which gates the rotation in
		// Update) is set at once.
		Invoke("setDisplayTrue",0.2f);
		
		isDiaplay=true;
		
		rotateCamera.startLookAtMotor();
		
		// With index 0 and a nonzero garageIsNew, the motor named by garageIsNew is shown in place
		// of the chosen one.
		if(FileData.garageIsNew!=0&&index==0){
			displayMotorIndex=FileData.garageIsNew;
			displayThisMotor();	
			
		}
		mainUI.myAudio.motorBoomChoice(displayMotorIndex);
	}
	public void setDisplayTrue(){
		isDisplay=true;
	}
	/// <summary>
	/// Creates the shared click UI once, parents it under the up panel, and keeps it for later
	/// calls.
	/// </summary>
	public void getCommonUI(){
		if(commonClickObj==null){
			commonClickObj=Resources.Load("GUI/Common/Common") as GameObject;
			commonClickObj=Instantiate(commonClickObj) as GameObject;
			
			commonClickObj.transform.position=new Vector3(0f,0.08f,0f);
			
			commonClickUI=commonClickObj.GetComponent<CommonClickUI>();
			
			commonClickObj.transform.parent=up.transform;
			
			commonClickUI.init();
			
			commonClickUI.setSign(UiSign.COMMON_UI_GARAGE);
			
			commonClickUI.garageDisplayUi=this;
			
			commonClickObj.SetActiveRecursively(false);
		}
		commonClickUI.display();
	}
	/// <summary>
	/// Resets the screen to garage mode: pending levels and cost go to zero, bars restart from 0,
	/// and the chosen motor is shown.
	/// </summary>
	public void displayGarageCommon(){
		sign.text="GARAGE";
		if(index==0){
			ok_nextText.text="ok";
		}else{
			ok_nextText.text="next";
		}
		
		left.SetActiveRecursively(true);
		upgradePic.gameObject.active=true;
		motorBackgroundPic.gameObject.active=true;
		upgradeText.text="UPGRADE";
		upgradeText.gameObject.active=true;
		motorDestribeText.gameObject.active=true;
		
		string destribe=garageMotorLevelUp.motorDestribeStr[GameData.motorIndex];
		// A '+' splits the description onto two lines. The second part runs from after '+' up to,
		// but not including, the last character: "ab+cd!" gives "ab" and "cd".
		if(destribe.IndexOf('+')==-1){
			motorDestribeText.text=destribe;
		}else{
			string destribeFirst=destribe.Substring(0,destribe.IndexOf('+'));
			string destribeSecond=destribe.Substring(destribe.IndexOf('+')+1,destribe.Length-2-destribe.IndexOf('+'));
		
			motorDestribeText.text=destribeFirst+"\n               "+destribeSecond;
		}
		
		levelUpCostPic.gameObject.active=false;
		levelUpCostText.gameObject.active=false;
		levelUpCostSign.gameObject.active=false;
		for(int i=0;i<(AdjustData.MOTOR_ALL_NUMBER-1)*2;i++){
			levelUp[i].active=false;
		}
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++){
			nowLevelProgress[i]=0f;
		}
		garageClickUi.state=0;
		levelUpAllCost=0;
		levelProgessExtra[0]=levelProgessExtra[1]=levelProgessExtra[2]=levelProgessExtra[3]=levelProgessExtra[4]=0;
		setLevelProgress();
		
		displayMotorIndex=GameData.motorIndex;
		displayThisMotor();
		
	}
	
	/// <summary>
	/// Saves game data, then leaves motorObj as the chosen motor's model: it is rebuilt if the last
	/// one shown differs, else just turned back to its start pose.
	/// </summary>
	public void unDisplayGarage(){
		isDisplay=false;
		up.SetActiveRecursively(false);
		
		down.SetActiveRecursively(false);
		
		middle.animation.Play("RightDisappear");
		
		background.active=false;
		
		
		FileData.setGameData();
		
		displayMotorIndex=GameData.motorIndex;
		index=displayMotorIndex;
		if(oldDisplayMotorIndex!=displayMotorIndex){
			DestroyImmediate(motorObj);
			
			motorObj=Func.resourceLoad("Motor/motor"+index);
			motorObj=Instantiate(motorObj) as GameObject;
			motorObj.transform.position=motorInitTran.position;
			motorObj.transform.rotation=motorInitTran.rotation;
			
			
			
			oldDisplayMotorIndex=displayMotorIndex;
			motorDownObj.transform.eulerAngles=new Vector3(270f,0f,0f);
			
		}else{
			motorDownObj.transform.eulerAngles=new Vector3(270f,0f,0f);
			motorObj.transform.rotation=motorInitTran.rotation;
		}
		
		
		
		isDiaplay=false;
		rotateCamera.startRotate();
		
	}
	/// <summary>
	/// Upgrade mode shows the paired level buttons and a cost of 0, and sets garageClickUi.state to
	/// 1. nowCoin is reset so the next cost tween starts from 0.
	/// </summary>
	public void displayUpgrage(){
		
		sign.text="UPGRAGE";
		
		ok_nextText.text="ok";
		
		levelUpCostPic.gameObject.active=true;
		levelUpCostText.gameObject.active=true;
		levelUpCostSign.gameObject.active=true;
		
		levelUpCostText.text="0";
		for(int i=0;i<(AdjustData.MOTOR_ALL_NUMBER-1)*2;i++){
			levelUp[i].active=true;
		}
		displayLevelUpPic();
		
		
		upgradeText.text="CANCEL";
		motorDestribeText.gameObject.active=false;
		left.SetActiveRecursively(false);
		motorBackgroundPic.gameObject.active=true;
		
		garageClickUi.state=1;
		
		nowCoin=0;
	}
	public void unDisplayUpgrade(){
		
		displayGarageCommon();
	}
	/// <summary>
	/// Starts a tween per slot from the current bar value to the new percent. Speed 0.8 gives the
	/// duration: going from 0.2 to 0.6 takes 0.5 s.
	/// </summary>
	public void setLevelProgress(){
		
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER-1;i++){
			float levelProgress=garageMotorLevelUp.getThisLevelPercent(i,levelProgessExtra[i]);
			
			startLevelProgress[i]=nowLevelProgress[i];
			endLevelProgress[i]=levelProgress;
			levelProgressChangeTime[i]=Time.time;	
			levelProgressAllTime[i]=Mathf.Abs((endLevelProgress[i]-startLevelProgress[i])/speed);
		}
		
		// The shown retry count is the motor index plus 4: motor 2 shows "6".
		int retryCount=garageMotorLevelUp.motorNowIndex+4;
		levelRetryCountText.text=""+retryCount;
		
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER-1;i++){
			float levelProgress=garageMotorLevelUp.getThisLevelAllPercent(i);
			
			// The background bar width is the slot's largest reachable percent times 145 scaled
			// pixels, e.g. 0.5 gives 72.5 times screenScale.x.
			levelProgressBackground[i].guiTexture.pixelInset=new Rect(0,0,145*GlobalDefine.screenScale.x*(levelProgress),23*GlobalDefine.screenScale.y);
		}
		
		
	}
	/// <summary>
	/// The even button uses texture 0 while another level fits under the cap, else texture 1. The
	/// odd button uses texture 3 when nothing is pending, else texture 2.
	/// </summary>
	public void displayLevelUpPic(){
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER-1;i++){
			if(garageMotorLevelUp.isThisLevelCanLevelUp(i,levelProgessExtra[i])){
				levelUp[i*2].guiTexture.texture=levelUpPic[0];
			}else{
				levelUp[i*2].guiTexture.texture=levelUpPic[1];
			}
			if(levelProgessExtra[i]==0){
				levelUp[i*2+1].guiTexture.texture=levelUpPic[3];
			}else{
				levelUp[i*2+1].guiTexture.texture=levelUpPic[2];
			}
		}
	}
	
	/// <summary>
	/// Pays for all pending levels at once if coins cover levelUpAllCost, writes each slot's extra
	/// levels, then clears the pending state and tweens the cost display to 0.
	/// </summary>
	public void accountCost(){
		
		if(FileData.coinCount>=levelUpAllCost){
			FileData.coinCount=FileData.coinCount-levelUpAllCost;
			
			FileData.saveCoin();
			
			for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++){
				FileData.levelMotor(GameData.motorIndex,i,levelProgessExtra[i]);
			}
			displayCostCoinChange(levelUpAllCost,0);
			levelUpAllCost=0;
			
			garageMotorLevelUp.reset();
			
			levelProgessExtra[0]=levelProgessExtra[1]=levelProgessExtra[2]=levelProgessExtra[3]=levelProgessExtra[4]=0;
			displayLevelUpPic();
			setLevelProgress();
			commonClickUI.display();
			
			
		}else{
			// Not enough coins opens the store. isPurchase also pauses the idle spin in Update.
			commonClickUI.storeUi.displayStoreUi();
			commonClickUI.isPurchase=true;
			
			Platform.clickStoreFlurrySend("click store from garage level up!");
		}
	}
	/// <summary>
	/// Tweens the shown cost from its current value to now over 0.5 s. The count-up sound plays
	/// only when the value does not drop.
	/// </summary>
	public void displayCostCoinChange(float before,float now){
		
		startCoin=nowCoin;
		endCoin=now;
		coinChangeTime=Time.time;
		coinChangeAllTime=0.5f;
		if(endCoin>=startCoin){
			mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
		}

	}
	/// <summary>
	/// The cost is read at the current extra before it is raised, so minusLevelUpThisLevel, which
	/// lowers it first, refunds the same amount.
	/// </summary>
	public void addLevelUpThisLevel(int level){
		displayCostCoinChange(levelUpAllCost,levelUpAllCost+garageMotorLevelUp.levelUpThisLevelCost(level,levelProgessExtra[level]));
		levelUpAllCost=levelUpAllCost+garageMotorLevelUp.levelUpThisLevelCost(level,levelProgessExtra[level]);
		levelProgessExtra[level]=levelProgessExtra[level]+1;
		displayLevelUpPic();
		setLevelProgress();
		
	}
	/// <summary>
	/// With costs 100 and 200 and two pending levels, extra drops to 1 and cost[1] = 200 is taken
	/// off.
	/// </summary>
	public void minusLevelUpThisLevel(int level){
		levelProgessExtra[level]=levelProgessExtra[level]-1;
		displayCostCoinChange(levelUpAllCost,levelUpAllCost-garageMotorLevelUp.levelUpThisLevelCost(level,levelProgessExtra[level]));
		levelUpAllCost=levelUpAllCost-garageMotorLevelUp.levelUpThisLevelCost(level,levelProgessExtra[level]);
		displayLevelUpPic();
		setLevelProgress();
		
	}
	//traverse left right buy the motor
	public void displayThisMotor(){
		// Bars restart from 0 so the tween in setLevelProgress refills them for the newly shown
		// motor.
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++){
			nowLevelProgress[i]=0f;
		}
		int index=displayMotorIndex;
		// The left arrow is hidden on the first motor and the right arrow on the last.
		if(displayMotorIndex==0){
			leftMotorPic.gameObject.active=false;
			rightMotorPic.gameObject.active=true;
		}else if(displayMotorIndex==AdjustData.MOTOR_ALL_NUMBER-1){
			leftMotorPic.gameObject.active=true;
			rightMotorPic.gameObject.active=false;
		}else{
			leftMotorPic.gameObject.active=true;
			rightMotorPic.gameObject.active=true;
		}
		garageMotorLevelUp.motorNowIndex=displayMotorIndex;
		
		// Owned motors use texture and material slot 0; unowned ones show the buy cost and use
		// slot 1.
		if(FileData.isMotorBuy(index)){
			motorCostText.gameObject.active=false;
			motorCostBackground.gameObject.active=false;
			motorCostSign.gameObject.active=false;
			
			upgradePic.texture=buttonTexture[0];
			ok_nextPic.texture=buttonTexture[0];
			
			upgradeText.material=textMaterial[0];
			ok_nextText.material=textMaterial[0];
			
			
		}else{
			motorCostText.gameObject.active=true;
			
			motorCostText.text=""+garageMotorLevelUp.motorBuyCost[index];
			motorCostBackground.gameObject.active=true;
			motorCostSign.gameObject.active=true;
			
			upgradePic.texture=buttonTexture[1];
			ok_nextPic.texture=buttonTexture[1];
			
			upgradeText.material=textMaterial[1];
			ok_nextText.material=textMaterial[1];
			
		}
		
		
		if(oldDisplayMotorIndex!=displayMotorIndex){
			//make the motorobj show
				DestroyImmediate(motorObj);
			
			motorObj=Func.resourceLoad("Motor/motor"+index);
			
			motorObj=Instantiate(motorObj) as GameObject;
			motorObj.transform.position=motorInitTran.position;
			motorObj.transform.rotation=motorInitTran.rotation;
			motorDownObj.transform.eulerAngles=new Vector3(270f,0f,0f);
			oldDisplayMotorIndex=displayMotorIndex;
		}
		// Records the choice, then loads that motor's stored levels so the buttons and bars below
		// reflect it.
		FileData.chooseMotor(index);
			
		garageMotorLevelUp.changeMotor(displayMotorIndex);
		
		displayLevelUpPic();
		setLevelProgress();
		
		string destribe=garageMotorLevelUp.motorDestribeStr[index];
		if(destribe.IndexOf('+')==-1){
			motorDestribeText.text=destribe;
		}else{
			string destribeFirst=destribe.Substring(0,destribe.IndexOf('+'));
			string destribeSecond=destribe.Substring(destribe.IndexOf('+')+1,destribe.Length-2-destribe.IndexOf('+'));
		
			motorDestribeText.text=destribeFirst+"\n               "+destribeSecond;
		}
	}
	/// <summary>
	/// Buying charges motorBuyCost for the viewed motor or, if coins fall short, opens the store.
	/// </summary>
	public void buyMotor(){
		int cost=garageMotorLevelUp.motorBuyCost[displayMotorIndex];
		
		if(FileData.coinCount>=cost){
			// Buying motor 2 also moves the saved loading time back by limitDay + 1 days and
			// passes it to the limit UI.
			if(displayMotorIndex==2){
				DateTime date=DateTime.Parse(FileData.loadingTime);
				date=date.AddDays(-AdjustData.limitDay-1);
				FileData.loadingTime=date.ToString();
				FileData.saveLoadTime();
				mainUI.limitUi.loadTime=date;
			}
			FileData.coinCount=FileData.coinCount-cost;
			
			FileData.saveCoin();
			FileData.getMotor(displayMotorIndex);
			displayThisMotor();
			commonClickUI.display();
			mainUI.myAudio.motorBoomChoice(GameData.motorIndex);
			
			Platform.buyCarFlurrySend("buy car : "+GameData.motorIndex);
		}else{
			commonClickUI.storeUi.displayStoreUi();
			
			Platform.clickStoreFlurrySend("click store from garage buy car!");
			commonClickUI.isPurchase=true;
		}
		
		
	}
	public void stopRotateMotor(){
		isStopRotateMotor=true;
		startRotateMotorTime=Time.time;
	}
	/// <summary>
	/// Smooths toward the drag angle by 12 × deltaTime per call: at 0.02 s that covers 24% of the
	/// gap. Then applies it to both the model and its base.
	/// </summary>
	public void rotateMotor(float angle){
		taragRotateAngle=angle;
		rotateAngle=Mathf.Lerp(rotateAngle,taragRotateAngle,12f*Time.deltaTime);	
		
		startRotateMotorTime=Time.time;
		isStartRotateMotor=true;
		isStopRotateMotor=false;
		if(motorObj!=null&&GameData.motorIndex==displayMotorIndex){
			
			motorObj.transform.eulerAngles=new Vector3(motorObj.transform.eulerAngles.x,motorObj.transform.eulerAngles.y-rotateAngle,motorObj.transform.eulerAngles.z);	
			motorDownObj.transform.eulerAngles=new Vector3(motorDownObj.transform.eulerAngles.x,motorDownObj.transform.eulerAngles.y-rotateAngle,motorDownObj.transform.eulerAngles.z);
			}
		}
	/// <summary>
	/// Rotation runs only while the garage is shown. The bar and counter tweens run every frame.
	/// </summary>
	void Update(){
		
		if(isDiaplay){
			if(isStartRotateMotor==true){
				if(Time.time-startRotateMotorTime>1f){
					
					isStartRotateMotor=false;
				}
				if(isStopRotateMotor==true){
					float rotateTime=Time.time-startRotateMotorTime;
					float rotateChangeAngle;
					
					// After release the spin decays linearly: 15% of the last angle, shrinking to
					// 0 at 1 s, when the drag flag clears.
					rotateChangeAngle=rotateAngle*0.15f*(1f-rotateTime);	
					if(motorObj!=null&&GameData.motorIndex==displayMotorIndex){
						
						motorObj.transform.eulerAngles=new Vector3(motorObj.transform.eulerAngles.x,motorObj.transform.eulerAngles.y-rotateChangeAngle,motorObj.transform.eulerAngles.z);	
						motorDownObj.transform.eulerAngles=new Vector3(motorDownObj.transform.eulerAngles.x,motorDownObj.transform.eulerAngles.y-rotateChangeAngle,motorDownObj.transform.eulerAngles.z);
							
						
					}
				}
			}
			
			
			
			// The idle spin of 12 degrees per second runs only when no drag is active and no
			// purchase is pending.
			if(isStartRotateMotor==false&&commonClickUI!=null&&commonClickUI.isPurchase==false){
				
				if(motorObj!=null&&GameData.motorIndex==displayMotorIndex){
					motorObj.transform.eulerAngles=new Vector3(motorObj.transform.eulerAngles.x,motorObj.transform.eulerAngles.y-ownRotateAngle*Time.deltaTime,motorObj.transform.eulerAngles.z);	
					motorDownObj.transform.eulerAngles=new Vector3(motorDownObj.transform.eulerAngles.x,motorDownObj.transform.eulerAngles.y-ownRotateAngle*Time.deltaTime,motorDownObj.transform.eulerAngles.z);
				}
		
			}
			
		}
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER-1;i++){
			if(levelProgressAllTime[i]!=0){
				if(Time.time-levelProgressChangeTime[i]<levelProgressAllTime[i]){
					// Linear tween, e.g. 0.2 → 0.6 over 0.5 s shows 0.4 at 0.25 s. After that the
					// end value is set and the slot goes idle.
					nowLevelProgress[i]=startLevelProgress[i]+(endLevelProgress[i]-startLevelProgress[i])*(Time.time-levelProgressChangeTime[i])/levelProgressAllTime[i];
				}else{
					levelProgressAllTime[i]=0;
					nowLevelProgress[i]=endLevelProgress[i];
				}
				levelProgress[i].guiTexture.pixelInset=new Rect(0,0,145*GlobalDefine.screenScale.x*(nowLevelProgress[i]),23*GlobalDefine.screenScale.y);
			}
				
		}
		
		if(coinChangeAllTime!=0){
			if(Time.time-coinChangeTime<coinChangeAllTime){
				// The counter is cut to a whole number each frame and held at no less than 0. The
				// sound stops when the tween ends.
				nowCoin=(int)(startCoin+(endCoin-startCoin)*(Time.time-coinChangeTime)/coinChangeAllTime);
				
			}else{
				coinChangeAllTime=0;
				nowCoin=(int)(endCoin);
				mainUI.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
			}
			if(nowCoin<0){
				nowCoin=0;
			}
			levelUpCostText.text=""+nowCoin;
		}
		
		
		
		
	}
}
