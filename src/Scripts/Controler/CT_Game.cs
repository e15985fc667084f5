/*
 * Drives one play session. Start runs init, which chooses between a fresh start and a checkpoint
 * restart from GamingStorageData.isStartPlay, then runs commonInit to build the scene, motor,
 * biker and UI. On a fresh start, startReady launches the CT_GetReady countdown, and Update calls
 * playerStart once that countdown reports ready; a restart skips that poll. gameEnd and
 * reachCheckPoint are the entry points for finishing and for checkpoint progress, and reset
 * returns every controller to its initial state.
 */
using UnityEngine;

public class CT_Game :MonoBehaviour
{
	 public Controler controler;
	 public BuildScenes scene;
	 public bool isGetReady;
	 public bool isStart;


	// Use this for initialization
	void Start ()
	{
		init();
		GameData.isAllScreen=true;
		Platform.soundFlurrySend("music : "+FileData.music+"  sound : "+FileData.sounds+".  Screen : "+Screen.width+"  "+Screen.height);
	}
	
	public void reset()
	{
		isStart=false;
		isGetReady=false;
		controler.myAudio.reset();
		controler.teachUI.reset();
		controler.ct_bikerAnimation.reset();
		controler.ct_checkPoint.reset();
		controler.ct_coin.reset();
		controler.ct_particle.reset();
		controler.followMotor.flameShake.reset();
		controler.ct_motor.reset();
		controler.ct_biker.reset();
		controler.ct_start.reset();
		controler.ct_motorCheck.reset();
		controler.ct_end.reset();
		controler.ct_result.reset();
		controler.ct_getReady.reset();
		controler.ct_acceleration.reset();
		scene.reset();
		controler.gamingDisplayUI.reset();
		controler.gamingClickUI.reset();
		controler.resultDisplayUI.reset();
		controler.pauseDisplayUI.reset();
		controler.dieClickUI.reset();
		controler.followMotor.reset();
		controler.ct_motor.motorBiker.reset();
	}
	
	public void init()
	{
		Platform.startGameFlurrySend("start level:"+(GameData.bigMapIndex*AdjustData.SMALL_MAP_COUNT+GameData.smallMapIndex+1)+" use car : "+GameData.motorIndex+"  modeIsGravity : "+GameData.isGravity);
		controler.myAudio.stopAllSound();
		controler.loadingUI.desert=1;
		controler.loadingUI.unDisplayLoading();
		isStart=false;
		isGetReady=false;
		if(GamingStorageData.isStartPlay)
		{
			gameStart();
		}
		else
		{
			gameRestart();
			controler.ct_getReady.endReady();
		}
		Resources.UnloadUnusedAssets(); 
		System.GC.Collect();
		
		
	}
	
	public void gameStart()
	{
		GamingStorageData.init(Time.time);
		commonInit();
	}
	
	public void gameRestart()
	{
		// Backdates the session start by the time already spent reaching the checkpoint, so the
		// clock resumes from there.
		GamingStorageData.init(Time.time-GamingStorageData.checkPointReachTime);
		controler.gamingDisplayUI.extraAddTime();
		commonInit();
		
	}
	
	private void commonInit()
	{
		FileData.init();
		controler.ct_biker.init();
		controler.ct_motor.init();
		scene.sceneBuildInit();
		// checkPointIndex counts from 1, so index N reads list entry N-1; a value of 0 or one past
		// the list leaves the start position unchanged. This check runs after
		// scene.sceneBuildInit, so it sees the list as built then.
		if(GameData.checkPointIndex !=0 && GameData.checkPointIndex<=controler.ct_checkPoint.checkPointList.Count)
		{
			Transform[] array=(Transform[])controler.ct_checkPoint.checkPointList.ToArray(typeof(Transform));
			GamingStorageData.checkPointStartPosition=array[GameData.checkPointIndex-1].position;

		}
		controler.ct_motor.motorBiker.create();
		controler.ct_mission.init();
		controler.gamingDisplayUI.initUIOnce();
		controler.gamingDisplayUI.initUI();
		controler.ct_lightMapping.lightMappingStart();
		controler.followMotor.lerpStart();
		if(GamingStorageData.isStartPlay)
		{
			Invoke("startReady",0.5f);
		}
		else 
		{
			// Setting isGetReady here keeps Update from calling playerStart through the countdown
			// poll.
			isGetReady=true;
		
		}
	}
	
	public void startReady()
	{
		controler.ct_getReady.startReady();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isGetReady ==false)
		{
			if(controler.ct_getReady.isReady)
			{
				playerStart();
				isGetReady=true;
			}
		}
		if(GameData.isOver ==false && GameData.isFail==false && isStart)
		{
			controler.gamingDisplayUI.initUI();
		}
		// F9 shows the result screen directly, without going through gameEnd.
		if(Input.GetKeyDown(KeyCode.F9))
		{
			controler.ct_result.resultSetUnDisplayUI();
			controler.ct_result.result();
		}
	}
	
	public void playerStart()
	{
		isStart=true;
		if(GamingStorageData.isStartPlay)
		{
			GamingStorageData.startTime=Time.time;
		}
		else
		{
			// Example: a checkpoint reached at 30 s, a retryExtraTime of 5 and a current time of
			// 100 give a startTime of 65 and a checkPointReachTime of 35, so the extra time is
			// added to the elapsed time.
			GamingStorageData.startTime=Time.time-GamingStorageData.checkPointReachTime-AdjustData.retryExtraTime;
			GamingStorageData.checkPointReachTime=Time.time-GamingStorageData.startTime;
		}
		controler.followMotor.start();
	}	
	public void gameEnd()
	{
		// A failed run never finishes; isOver is set first, so later calls see the run as over.
		if(GameData.isFail)
			return ;
		GameData.isOver=true;
		GamingStorageData.countMessage();
		controler.ct_motor.myMotor.brakeCoefficient=0.25f;
		controler.ct_biker.myBiker.stop();
		controler.ct_bikerAnimation.gravityOver();
		controler.ct_motor.stop();
		
		controler.ct_end.lanucherStartLanuch();
		controler.myAudio.over();
		scene.result();
		scene.hideSth();
		controler.gamingClickUI.over();
		controler.gamingDisplayUI.reachCheckPoint(GamingStorageData.checkPointMaxIndex+2,false);
		controler.gamingDisplayUI.over();
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_CHEER_UP);
		controler.ct_result.resultSetUnDisplayUI();
		controler.followMotor.resultAnimation();
		// The result screen and the stop-motor trigger follow 2.5 s later, while the fireworks and
		// result animation play.
		Invoke("resutUIDisplay",2.5f);
	}
		
	public void resutUIDisplay()
	{
		controler.ct_result.result();
		controler.ct_end.stopMotorTrigger.trigger();
		
	}
	
	public void reachCheckPoint(Transform tran)
	{
		if(GameData.isFail)
			return ;
		int index=controler.ct_checkPoint.compareCheckPoint(tran);
		// Only a checkpoint further along than the stored maximum counts; revisiting the same
		// checkpoint or an earlier one changes nothing. The UI receives the stored index plus one.
		if(index>GamingStorageData.checkPointMaxIndex)
		{
			GamingStorageData.checkPointRefresh(index,tran.position);
			controler.gamingDisplayUI.reachCheckPoint(GamingStorageData.checkPointMaxIndex+1,true);
		}
	}
}
