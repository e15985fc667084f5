/*
 * Drives the in-game tutorial as a chain of steps. Each Start method stops sound, freezes time
 * with timeScale 0, shows its overlay, sets myState, tells gamingClickUI the state and disables
 * the motor through teachSetNoUse. The matching End method resumes sound, restores timeScale 1 and
 * sets a transitional "XToY" state. Only the mode-choice OK button starts the next step
 * (acceleration) from here.
 */
using UnityEngine;
public class TeachUI:BaseUILogic
{
	/// <summary>
	/// Step states alternate between an active step and the transition that follows it.
	/// </summary>
	public enum STATE
	{
		chooseMode,
		Acc,
		AccToBrake,
		Brake,
		BrakeToTitl,
		Titl,
		TitlToNitroTips,
		NitroTips,
		NitroTipsToPoint,
		Point,
		PointToNitro,
		Nitro,
		NitroToHandle,
		Handle,
		HandleToResult
	}
	public Controler controler;
	/// <summary>
	/// Shared with gamingClickUI through teachState, so input there can follow the current step.
	/// </summary>
	public STATE myState;
	public GameObject chooseModeObj;
	public GUITexture modeGravityPic;
	public GUITexture modeButtonPic;
	public ClickButton modeGravityButton;
	public ClickButton modeButtonButton;
	
	
	public GUITexture okPic;
	public ClickButton okButton;
	
	public GUITexture buttonDuihao;
	public GUITexture gravityDuihao;
	public void reset()
	{
		// Moves the tutorial back to an earlier transitional state: NitroToHandle becomes
		// PointToNitro, and TitlToNitroTips or NitroTipsToPoint become AccToBrake.
		isFirstDropGround = false;
		if(myState == STATE.NitroToHandle)
		{
			myState = STATE.PointToNitro;
		}
		if(myState == STATE.TitlToNitroTips|| myState == STATE.NitroTipsToPoint)
		{
			myState = STATE.AccToBrake;
		}
	}
	void Start()
	{
		init();
	}
	public override void findTransform ()
	{
		// Each small button gets the cube press animation and a ClickButton tagged with its
		// UiSign, wired to commonTapButton.
		modeGravityButton = modeGravityPic.gameObject.AddComponent<ClickButton>();
		modeGravityButton.sign = UiSign.TEACH_GRAVITY;
		commonSmallButtonSet(modeGravityButton);
		modeButtonButton = modeButtonPic.gameObject.AddComponent<ClickButton>();
		modeButtonButton.sign = UiSign.TEACH_BUTTON;
		commonSmallButtonSet(modeButtonButton);
		
		
		okButton = okPic.gameObject.AddComponent<ClickButton>();
		okButton.sign = UiSign.TEACH_CHOOSE_MODE_OK;
		commonSmallButtonSet(okButton);
		
		nitroTipsButton = nitroTipsPic.gameObject.AddComponent<ClickButton>();
		nitroTipsButton.sign = UiSign.TEACH_NOTIR_TIPS;
		commonSmallButtonSet(nitroTipsButton);
		
		pointButton = pointPic.gameObject.AddComponent<ClickButton>();
		pointButton.sign = UiSign.TEACH_POINT;
		commonSmallButtonSet(pointButton);
	}
	public void commonSmallButtonSet(ClickButton clickButton)
	{
		commonCubeButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	public void startTeach()
	{
		chooseModeStart();
	}
	//选择模式a
	public void chooseModeStart()
	{
		// Time stays frozen until the OK tap sets timeScale back to 1 just before accStart.
		Time.timeScale = 0;
		myState = STATE.chooseMode;
		chooseModeObj.SetActiveRecursively(true);
		controler.gamingDisplayUI.unDisplayUI();
		controler.gamingClickUI.unDisplayButton();
		setDuihao(FileData.isUseGravity);
		controler.myAudio.stopAllSound();
	}
	public void setDuihao(int index)
	{
		// Index 0 ticks the button-control mark; any other value ticks the gravity mark.
		if(index==0)
		{
			buttonDuihao.gameObject.active = true;
			gravityDuihao.gameObject.active = false;
		}
		else
		{
			buttonDuihao.gameObject.active = false;
			gravityDuihao.gameObject.active = true;
		}
	}
	public void chooseModeEnd(int index)
	{
		// Saves the chosen control mode at once, so tapping between modes before OK keeps the last
		// choice.
		FileData.isUseGravity = index;
		FileData.saveIsUseGravity();
		setDuihao(index);
	}
	
	public GameObject accObj;
	
	public GameObject accFinger;
	
	//a加速
	public void accStart()
	{
		controler.myAudio.stopAllSound();
		// Hides the gameplay controls' tutorial flag, enters Acc and shows the acceleration
		// overlay.
		controler.gamingClickUI.isTeach = false;
		myState = STATE.Acc;
		accObj.SetActiveRecursively(true);
		// The finger is placed at the acceleration button with a fixed offset, so it follows
		// wherever that button sits on screen.
		accFinger.gameObject.transform.position = controler.gamingClickUI.accButton.gameObject.transform.position
			+new Vector3(0.06f,-0.12f,10);
		accFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		controler.gamingDisplayUI.teachDisplayUI(myState);
		controler.gamingClickUI.teachDisplayUI(myState);
		controler.ct_motor.teachSetNoUse();
		Time.timeScale = 0;
	}
	
	public void accEnd()
	{
		// Resumes the sound stopped at the step's start and unfreezes time.
		controler.myAudio.resume();
		myState = STATE.AccToBrake;
		accObj.SetActiveRecursively(false);
		Time.timeScale = 1;
	}
	
	public GameObject brakeObj;
	
	public GameObject brakeFinger;
	//a刹车
	public void brakeStart()
	{
		// Same pattern as accStart, but the finger points at the brake button.
		controler.myAudio.stopAllSound();
		myState = STATE.Brake;
		brakeObj.SetActiveRecursively(true);
		brakeFinger.gameObject.transform.position = controler.gamingClickUI.brakeButton.gameObject.transform.position
			+new Vector3(0.06f,-0.16f,10);
		brakeFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		controler.gamingClickUI.teachState = myState;
		controler.ct_motor.teachSetNoUse();
		Time.timeScale = 0;
	}
	
	public void brakeEnd()
	{
		controler.myAudio.resume();
		// BrakeToTitl marks the brake step as finished.
		myState = STATE.BrakeToTitl;
		brakeObj.SetActiveRecursively(false);
		Time.timeScale = 1;
	}
	
	public GameObject titlButtonobj;
	public GameObject titlGravityobj;
	
	public GameObject titlFinger;
	public GameObject titlGravity;
	/// <summary>
	/// Set from realtimeSinceStartup, which keeps advancing while timeScale is 0.
	/// </summary>
	public float titlStartTime;
	//a抬起车头
	public void titlStart()
	{
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.Titl;

		// Button mode points a finger at the pitch-up button; gravity mode plays a tilt animation
		// instead.
		if(!GameData.isGravity)
		{
		titlButtonobj.SetActiveRecursively(true);
		titlFinger.gameObject.transform.position = controler.gamingClickUI.pitchUpButton.gameObject.transform.position
		+new Vector3(0.06f,-0.16f,10);
		titlFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		}
		else
		{
			titlGravityobj.SetActiveRecursively(true);
		titlGravity.GetComponent<PauseButtonAnimation>().playAniamtion("TitlGravity");
			titlStartTime = Time.realtimeSinceStartup;
		}
		
		controler.ct_motor.teachSetNoUse();
		controler.gamingClickUI.teachDisplayUI(myState);
	}
	
	public void titlEnd()
	{
		controler.myAudio.resume();
		// The step's overlays are hidden and time resumes, but the finger or tilt hint is re-shown
		// and keeps playing. It stays visible until titlTipsEnd, which NitroTipsStart calls.
		myState = STATE.TitlToNitroTips;
		controler.gamingClickUI.teachState = myState;
		titlButtonobj.SetActiveRecursively(false);
		titlGravityobj.SetActiveRecursively(false);
		Time.timeScale = 1;
		
		if(!GameData.isGravity)
		{
			titlFinger.gameObject.active = true;
		titlFinger.gameObject.transform.position = controler.gamingClickUI.pitchUpButton.gameObject.transform.position
		+new Vector3(0.06f,-0.16f,10);
		titlFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		}
		else
		{
			titlGravity.gameObject.active = true;
		titlGravity.GetComponent<PauseButtonAnimation>().playAniamtion("TitlGravity");
		}
	}
	public void titlTipsEnd()
	{
		titlButtonobj.SetActiveRecursively(false);
		titlGravityobj.SetActiveRecursively(false);
	}
	
	public GameObject nitroButtonObj;
	public GameObject nitroFinger;
	//a氮气
	public void NitroStart()
	{
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.Nitro;
		controler.gamingClickUI.teachState = myState;
		nitroButtonObj.SetActiveRecursively(true);
		nitroFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		controler.ct_motor.teachSetNoUse();
	}
	
	public void NitroEnd()
	{
		controler.myAudio.resume();
		myState = STATE.NitroToHandle;
		controler.gamingClickUI.teachState = myState;
		nitroButtonObj.SetActiveRecursively(false);
		Time.timeScale = 1;
	}
	
	public GameObject nitroTipsObj;
	
	public GameObject nitroHandPic;
	
	public GUITexture nitroTipsPic;
	public ClickButton nitroTipsButton;
	//a氮气tips
	public void NitroTipsStart()
	{
		// Removes the lingering tilt hint before showing the nitro tips.
		titlTipsEnd();
		// Guarantees a visible nitro amount: 0 or less becomes 2 before displayFlamePush shows it.
		if(GamingStorageData.flamePushTime <= 0)											
		{
			GamingStorageData.flamePushTime = 2;
		}
		controler.gamingDisplayUI.displayFlamePush(GamingStorageData.flamePushTime);
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.NitroTips;
		nitroTipsObj.SetActiveRecursively(true);
		controler.gamingClickUI.teachState = myState;
		controler.ct_motor.teachSetNoUse();
		nitroHandPic.GetComponent<PauseButtonAnimation>().playAniamtion("notirTips");
		// Hides the air-time and rotation counters so they do not overlap the tips.
		controler.gamingDisplayUI.inAirTime.gameObject.active = false;
		controler.gamingDisplayUI.inAirTimeSign.gameObject.active = false;
		controler.gamingDisplayUI.rotateCount.gameObject.active = false;
		controler.gamingDisplayUI.rotateCountSign[0].gameObject.active = false;
		controler.gamingDisplayUI.rotateCountSign[1].gameObject.active = false;
	}
	
	public void NitroTipsEnd()
	{
		controler.myAudio.resume();
		Time.timeScale = 1;
		// Set when the tips button is tapped.
		myState = STATE.NitroTipsToPoint;
		controler.gamingClickUI.teachState = myState;
		nitroTipsObj.SetActiveRecursively(false);
	}
	
	public GameObject pointObj;
	
	public GUITexture pointPic;
	public ClickButton pointButton;

	//a命中点讲解
	public void pointStart()
	{
		// Runs at most once: isReachPoint is set here, is not cleared by reset, and makes every
		// later call return immediately.
		if(isReachPoint)
		{
			return;
		}
		controler.myAudio.stopAllSound();
		isReachPoint = true;
		Time.timeScale = 0;
		myState = STATE.Point;
		pointObj.SetActiveRecursively(true);
		pointTipsPic.GetComponent<PauseButtonAnimation>().playAniamtion("point");

		controler.gamingClickUI.teachState = myState;
		controler.ct_motor.teachSetNoUse();
	}
	
	public void pointEnd()
	{
		// Set when the point button is tapped.
		controler.myAudio.resume();
		Time.timeScale = 1;
		myState = STATE.PointToNitro;
		controler.gamingClickUI.teachState = myState;
		pointObj.SetActiveRecursively(false);
	}

	public bool isReachPoint;
	
	public GUITexture pointTipsPic;
	
	public GameObject handleButtonObj;
	
	public GameObject handleGravityObj;
	
	public GameObject handleButtonFinger;
	
	public GameObject handleGravityFinger;
	//a着陆的结果
	public void handleStart()
	{
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.Handle;
		controler.gamingClickUI.teachState = myState;
		
		// In both modes the finger is placed at the raise button; only the overlay differs.
		if(!GameData.isGravity)
		{
		handleButtonObj.SetActiveRecursively(true);
		handleButtonFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		handleButtonFinger.gameObject.transform.position = controler.gamingClickUI.raiseButton.gameObject.transform.position
		+new Vector3(0.06f,-0.16f,10);
		}
		else
		{
			handleGravityObj.SetActiveRecursively(true);
		handleGravityFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		handleGravityFinger.gameObject.transform.position = controler.gamingClickUI.raiseButton.gameObject.transform.position
		+new Vector3(0.06f,-0.16f,10);
		}
		
		controler.ct_motor.teachSetNoUse();
	}
	
	public void handleEnd()
	{
		controler.myAudio.resume();
		myState = STATE.HandleToResult;
		controler.gamingClickUI.teachState = myState;
		// Both overlays are hidden whichever mode was shown.
		handleButtonObj.SetActiveRecursively(false);
		handleGravityObj.SetActiveRecursively(false);
		Time.timeScale = 1;
	}
	
	
	
	public  bool isFirstDropGround;
	
	
	
	
	//通用button响应
	public override bool commonTouchButton(BaseButton obj)
	{
		// Restarts the press animation only if it is not already playing.
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			obj.animation.Play(obj.pressAnimationStr);
		}
		return true;
	}
	public override void commonTapButton(BaseButton obj)
	{
		// Mode buttons only record the choice and update the tick marks; the step advances only on
		// OK, nitro tips and point taps.
		switch(obj.sign)
		{
		case UiSign.TEACH_BUTTON:
			chooseModeEnd(0);
			break;
		case UiSign.TEACH_GRAVITY:
			chooseModeEnd(1);
			break;
		case UiSign.TEACH_CHOOSE_MODE_OK:
			Time.timeScale = 1;
			chooseModeObj.SetActiveRecursively(false);
			accStart();
			break;
		case UiSign.TEACH_NOTIR_TIPS:
			NitroTipsEnd();
			break;
		case UiSign.TEACH_POINT:
			pointEnd();
			break;
			
			
		default:break;
		}
	}
	public override void commonLeaveButton(BaseButton obj)
	{
	}
	public override void commonDragButton(BaseButton obj)
	{
	}
}
