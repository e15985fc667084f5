/*
 * Turns on-screen button presses and, on platforms other than Android, arrow-key input into
 * motorcycle actions on ct_motor, such as accelerate, brake, pitch, raise and flame push. Input is
 * only acted on once a start delay has passed, controler.ct_game.isGetReady is true, the game has
 * neither failed nor ended, and the current tutorial step in teachState allows it. findTransform
 * finds child objects by lowercase name, attaches a ClickButton to each and records its idle
 * texture. commonTouchButton starts an action and swaps in the clicked texture, and
 * commonLeaveButton ends the action and restores the idle texture. Taps handle pause, skip, nitro
 * and help. teachDisplayUI, the display methods and reset decide which buttons are visible and
 * where the raise button sits.
 */
using System;
using UnityEngine;

/// <summary>
/// 控制摩托车进行相应动作
/// 暂停游戏
/// </summary>
public class GamingClickUI:BaseUILogic
{
    /// <summary>
    /// findTransform compares these against each child's name after ToLower, so a child named "Acc"
    /// or "ACC" matches ACC.
    /// </summary>
    private const string ACC = "acc";
    private const string BRAKE = "brake";
    private const string PITCH_UP = "pitchup";
    private const string PITCH_DOWN = "pitchdown";
    private const string RAISE = "raise";
    private const string RESET = "reset";
    private const string FLAME_PUSH = "flamepush";
    private const string HELP = "help";

    /// <summary>
    /// controler is the route to ct_game.isGetReady, teachUI, helpUI, ct_pause, myAudio and
    /// gamingDisplayUI; none of these is null-checked here, so it must be assigned before any
    /// handler or Update runs.
    /// </summary>
    public CT_Motor ct_motor;
    public CT_Biker ct_biker;
    public Controler controler;
	
	public GameObject GuiParent ;
    /// <summary>
    /// findTransform assigns these, and the other methods dereference them without null checks, so
    /// every named child must exist under this object.
    /// </summary>
    public ClickButton accButton;
    public ClickButton brakeButton;
    public ClickButton pitchUpButton;
    public ClickButton pitchDownButton;
    public ClickButton raiseButton;
    public ClickButton resetButton;
    public ClickButton flamePushButton;
	public ClickButton helpButton;
	public ClickButton skipButton;
	
	/// <summary>
	/// skipPic holds the skip button; skipButton is only attached to it in tutorial mode.
	/// </summary>
	public GUITexture skipPic;
	
    /// <summary>
    /// findTransform overwrites these with each button's current guiTexture texture, so the
    /// textures present at setup become the idle look restored on release and in over().
    /// </summary>
    public Texture accButtonPic;
    public Texture brakeButtonPic;
    public Texture pitchUpButtonPic;
    public Texture pitchDownButtonPic;
    public Texture raiseButtonPic;
    public Texture resetButtonPic;

    /// <summary>
    /// These are only read in this class; commonTouchButton shows them while a button is held.
    /// </summary>
    public Texture accButtonClickPic;
    public Texture brakeButtonClickPic;
    public Texture pitchUpButtonClickPic;
    public Texture pitchDownButtonClickPic;
    public Texture raiseButtonClickPic;
 

    /// <summary>
    /// findTransform records startTime, and Update sets isStart once 1.2 s have passed since then;
    /// until that happens the touch, leave and tap handlers all return early.
    /// </summary>
    private float startTime;
    private bool isStart;
	
	/// <summary>
	/// 用于分辨是否处于新手引导期间
	/// </summary>
	public bool isTeach;
	/// <summary>
	/// 当前状态
	/// </summary>
	public TeachUI.STATE teachState;
	
	/// <summary>
	/// 重置gui对象
	/// </summary>
	public void reset()
	{
		// Clearing isTeach lifts the input block that commonTapButton sets when help opens.
		isTeach = false;
		
        // This reactivates every child, including the pitch and skip objects, so the steps below
        // must re-hide whatever the current mode does not use.
        this.gameObject.SetActiveRecursively(true);
		
		// The reset button is collapsed to zero scale rather than deactivated, so its object stays
		// active.
		resetButton.gameObject.transform.localScale = new Vector3(0,0,0);	

		// In gravity mode the pitch buttons are hidden and the raise button drops to y = 0.05;
		// resetRect follows every move of the raise button in this class.
		if(GameData.isGravity)
		{
			raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.05f,raiseButton.transform.position.z);
			raiseButton.resetRect();
			pitchDownButton.gameObject.active = false;
			pitchUpButton.gameObject.active = false;
		}
		else
		{
			// Without gravity the raise button sits higher: at y = 0.26 when Screen.width is 400
			// or less, otherwise at 0.22. For example, a 320-pixel-wide screen gives 0.26 and an
			// 800-pixel-wide screen gives 0.22.
			if(Screen.width<=400)
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);					
			}
			else
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);	
			}
			raiseButton.resetRect();
		}

		
		// In the tutorial, teachDisplayUI hides the controls again and shows only those that fit
		// teachUI.myState.
		if(GameData.isTeach)
		{
			teachDisplayUI(controler.teachUI.myState);
		}
		
		// The skip image is only kept visible in the tutorial.
		if(!GameData.isTeach)
		{
			skipPic.gameObject.active = false;
		}
		
    }
    
    /// <summary>
    /// Start leaves all setup to init.
    /// </summary>
    private void Start () 
    {
      init();
    }
    
    /// <summary>
    /// Attaches and configures a ClickButton on each recognised child and records the idle
    /// textures. It must run before any handler, display method or Update touches a button field.
    /// </summary>
    public override void findTransform()//查找控件
    {
        startTime = Time.time;
        // When isStartPlay is set, input is accepted at once instead of after the 1.2 s wait in
        // Update.
        if(GamingStorageData.isStartPlay)
        {
            isStart=true;
        }

        // GetComponentsInChildren without includeInactive skips inactive objects, so everything is
        // activated first, or hidden buttons would never be found.
        this.gameObject.SetActiveRecursively(true);
        
        foreach(Transform tran in this.GetComponentsInChildren<Transform>())
        { 
            // Each name is tested separately. If two children share a name, both get a ClickButton
            // and the field keeps the last one visited.
            if(tran.name.ToLower().Equals(ACC))
            {
                accButton = tran.gameObject.AddComponent<ClickButton>();
                accButton.sign = UiSign.PLAY_GAME_UI_ACC;
                accButtonPic = accButton.guiTexture.texture;
				
                commonButtonSet(accButton);
            }
            if(tran.name.ToLower().Equals(BRAKE))
            {
                brakeButton = tran.gameObject.AddComponent<ClickButton>();
                // The extra brake area is scaled by GlobalDefine.screenScale.x; with scale.x = 2
                // the values passed are (-80, 0, 60, 0).
                brakeButton.addExtarRect(new Rect(-40*GlobalDefine.screenScale.x,0,30*GlobalDefine.screenScale.x,0));
                brakeButton.sign = UiSign.PLAY_GAME_UI_BRAKE;
                brakeButtonPic = brakeButton.guiTexture.texture;
				
                commonButtonSet(brakeButton);
            }
            if(tran.name.ToLower().Equals(PITCH_UP))
            {
                pitchUpButton = tran.gameObject.AddComponent<ClickButton>();
                pitchUpButton.sign = UiSign.PLAY_GAME_UI_PITCHUP;
                pitchUpButtonPic = pitchUpButton.guiTexture.texture;
				
                commonButtonSet(pitchUpButton);
				
				// In gravity mode the pitch button is set up but hidden at once, so it still
				// exists for later display calls.
				if(GameData.isGravity)
                {
					tran.gameObject.active=false;
				}
            }
            if(tran.name.ToLower().Equals(PITCH_DOWN))
            {
                pitchDownButton = tran.gameObject.AddComponent<ClickButton>();
                // The extra width of 80 is scaled by screenScale.x, giving 160 at a scale of 2.
                pitchDownButton.addExtarRect(new Rect(0,0,80*GlobalDefine.screenScale.x,0));
                pitchDownButton.sign = UiSign.PLAY_GAME_UI_PITCHDOWN;
                pitchDownButtonPic = pitchDownButton.guiTexture.texture;
				
                commonButtonSet(pitchDownButton);
				
				if(GameData.isGravity)
                {
					tran.gameObject.active=false;
				}
            }
            if(tran.name.ToLower().Equals(RAISE))
            {
                raiseButton = tran.gameObject.AddComponent<ClickButton>();
				// The raise button's extra area grows on both axes: 40 scaled by screenScale.x and
				// 60 scaled by screenScale.y.
				raiseButton.addExtarRect(new Rect(0,0,40*GlobalDefine.screenScale.x,60*GlobalDefine.screenScale.y));
                raiseButton.sign = UiSign.PLAY_GAME_UI_RAISE;
				
                raiseButtonPic = raiseButton.guiTexture.texture;
				
				
                commonButtonSet(raiseButton);
                // These placement rules match reset, teachDisplayUI and pauseDisplayButton (0.05
                // with gravity; 0.26 or 0.22 by screen width without), so a change to the layout
                // must be made in all four places.
                if(GameData.isGravity)
                {
                    tran.position = new Vector3(tran.gameObject.transform.position.x,0.05f,tran.gameObject.transform.position.z);
                    raiseButton.resetRect();
                }
                else
                {
                    if(Screen.width<=400)
                    {
                        raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);					
                    }
                    else
                    {
                        raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);	
                    }
                    raiseButton.resetRect();
                }
            }
            if(tran.name.ToLower().Equals(RESET))
            {
                resetButton = tran.gameObject.AddComponent<ClickButton>();
                resetButton.sign = UiSign.PLAY_GAME_UI_RESET;

                resetButtonPic = resetButton.guiTexture.texture;

                // The reset button gets the pause-style animation setup instead of the cube
                // animation used by commonButtonSet, plus the usual delegates.
                commonPauseButtonAnimationSet(resetButton);
                commonClickButtonDelegateSet(resetButton);
            }
            // Flame push has no idle-texture field, so its texture is never swapped by the press
            // or release handlers.
            if(tran.name.ToLower().Equals(FLAME_PUSH))
            {
                flamePushButton = tran.gameObject.AddComponent<ClickButton>();
                flamePushButton.sign = UiSign.PLAY_GAME_UI_FLAME_PUSH;
				
                commonButtonSet(flamePushButton);
            }
			if(tran.name.ToLower().Equals(HELP))
            {
                helpButton = tran.gameObject.AddComponent<ClickButton>();
                helpButton.sign = UiSign.PLAY_GAME_UI_HELP;
				
                commonButtonSet(helpButton);
            }
        }
		
		// The skip button is only wired up in the tutorial; pauseDisplayButton touches skipButton
		// only in its tutorial branch.
		if(GameData.isTeach)
		{
			skipButton = skipPic.gameObject.AddComponent<ClickButton>();
			skipButton.sign = UiSign.PLAY_GAME_UI_SKIP;
			commonButtonSet(skipButton);				
		}
		// The skip image is hidden here in every case; reset or teachDisplayUI shows it again.
		skipPic.gameObject.active = false;
    }


    /// <summary>
    /// Shared setup for most buttons: cube press animation followed by the click delegates.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
        this.commonCubeButtonAnimationSet(clickButton);
        this.commonClickButtonDelegateSet(clickButton);
    }

    /// <summary>
    /// Returns false when input is blocked: not started, help open (isTeach) or game not ready. It
    /// returns true otherwise, even when a fail or over state means no action was taken.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj)
    {
        if(!isStart)
            return false;
		
		if(isTeach)
			return false;
		
        if(!controler.ct_game.isGetReady)
            return false;
		
		if(!GameData.isFail&&!GameData.isOver)
		{
			switch(obj.sign)
			{
                // Raise is blocked in the Titl, Nitro, NitroTips and Point tutorial steps. In the
                // Handle step, handleEnd is called and the press then goes on to raise, so that
                // step is finished by the press itself.
                case UiSign.PLAY_GAME_UI_RAISE:

                    if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                    {
                        controler.teachUI.handleEnd();
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                    {
                        break;
                    }
                    // A touch calls raise once per press, while Update calls it every frame Space
                    // is held.
                    ct_motor.raise();
					
                    raiseButton.guiTexture.texture = raiseButtonClickPic;
					
                    // The press animation is only started if it is not already playing, so
                    // repeated touch events do not restart it.
                    if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);
					
                    break;
                // In the Acc step, accEnd runs and teachState moves to AccToBrake before the
                // checks below. None of those checks blocks AccToBrake, so the same press goes on
                // to accelerate.
                case UiSign.PLAY_GAME_UI_ACC:
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Acc)
                    {
                        controler.teachUI.accEnd();
                        teachState = TeachUI.STATE.AccToBrake;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Brake)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                    {
                        break;
                    }
                    ct_motor.startAcc();
					
                    accButton.guiTexture.texture = accButtonClickPic;
					
                    if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);
					
                    break;
                case UiSign.PLAY_GAME_UI_BRAKE:
                    // Brake is blocked in the Acc step so the tutorial first requires
                    // acceleration.
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Acc)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                    {
                        break;
                    }
                    // In the Brake step, brakeEnd runs and the state moves to BrakeToTitl, then
                    // the brake itself is applied in the same press.
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Brake)
                    {
                        controler.teachUI.brakeEnd();
                        teachState = TeachUI.STATE.BrakeToTitl;
                    }
                    ct_motor.startBrake();

                    brakeButton.guiTexture.texture = brakeButtonClickPic;

                    if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);
					
                    break;
                // In the Titl step, either pitch button ends the step (titlEnd, then
                // TitlToNitroTips), and the press goes on to pitch. The pitch-down case follows
                // the same steps.
                case UiSign.PLAY_GAME_UI_PITCHUP:
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                    {
                        controler.teachUI.titlEnd();
                        teachState = TeachUI.STATE.TitlToNitroTips;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                    {
                        break;
                    }
                    ct_motor.startPitchUp();
					
                    pitchUpButton.guiTexture.texture = pitchUpButtonClickPic;
					
                    if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);
					
                    break;
                case UiSign.PLAY_GAME_UI_PITCHDOWN:
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                    {
                        controler.teachUI.titlEnd();
                        teachState = TeachUI.STATE.TitlToNitroTips;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                    {
                        break;
                    }
                    ct_motor.startPitchDown();
					
                    pitchDownButton.guiTexture.texture = pitchDownButtonClickPic;
					
                    if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);
					
                    break;
                // Reset and help only give press feedback (animation and sound) here; their
                // actions run on tap in commonTapButton. Both are ignored during the tutorial.
                case UiSign.PLAY_GAME_UI_RESET:
                case UiSign.PLAY_GAME_UI_HELP:
                    if(GameData.isTeach)
                        break;

                    if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);

                    controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
						
                    break;
                default:
                    break;
			}
		}
        
        return true;
    }
    /// <summary>
    /// Release mirrors commonTouchButton with the same gates, and returns without acting if any
    /// gate fails.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
        if(!controler.ct_game.isGetReady)
            return;
		
		if(isTeach)
			return;
		
        if(!isStart)
            return;
		
		if(GameData.isFail||GameData.isOver)
            return;
			
		switch(obj.sign)
        {
            // Release is not blocked in the Acc step because the matching press has already moved
            // teachState to AccToBrake. Restoring the idle texture and calling endAcc undoes what
            // the press started.
            case UiSign.PLAY_GAME_UI_ACC:
                if(GameData.isTeach&&teachState==TeachUI.STATE.Brake)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                {
                    break;
                }
                accButton.guiTexture.texture = accButtonPic;

                ct_motor.endAcc();
				
                obj.animation.Play(obj.unPressAnimationStr);

                break;
            case UiSign.PLAY_GAME_UI_BRAKE:
                // Brake release is blocked in the same steps as brake press, except the Brake
                // step, which the press has already turned into BrakeToTitl.
                if(GameData.isTeach&&teachState==TeachUI.STATE.Acc)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                {
                    break;
                }
                brakeButton.guiTexture.texture = brakeButtonPic;
				
                ct_motor.endBrake();
					
                obj.animation.Play(obj.unPressAnimationStr);
					
                break;
            // Pitch release is not blocked in Titl because the press has already advanced that
            // step to TitlToNitroTips.
            case UiSign.PLAY_GAME_UI_PITCHUP:
                if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                {
                    break;
                }
                pitchUpButton.guiTexture.texture = pitchUpButtonPic;

                ct_motor.endPitchUp();
					
                obj.animation.Play(obj.unPressAnimationStr);

                break;
            case UiSign.PLAY_GAME_UI_PITCHDOWN:
                if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                {
                    break;
                }
                pitchDownButton.guiTexture.texture = pitchDownButtonPic;
					
                ct_motor.endPitchDown();
					
                obj.animation.Play(obj.unPressAnimationStr);
					
                break;
            // Raise release only restores the texture and plays the unpress animation; unlike the
            // others there is no ct_motor end call. It is not blocked in Handle because the press
            // has already ended that step.
            case UiSign.PLAY_GAME_UI_RAISE:
                if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                {
                    break;
                }
                raiseButton.guiTexture.texture = raiseButtonPic;
					
                obj.animation.Play(obj.unPressAnimationStr);

                break;
            case UiSign.PLAY_GAME_UI_RESET:
            case UiSign.PLAY_GAME_UI_HELP:
                if(GameData.isTeach)
                    break;

                // Animation.Play in its default mode stops other clips in the same layer, so the
                // unpress clip is what ends up playing.
                if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                    obj.animation.Play(obj.pressAnimationStr);

                obj.animation.Play(obj.unPressAnimationStr);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unlike press and release, taps have no shared fail/over gate; each case checks for itself.
    /// </summary>
    public override void commonTapButton(BaseButton obj)
    {
        if(!controler.ct_game.isGetReady)
            return;
		
		if(isTeach)
			return;
		
        if(!isStart)
            return;

        switch(obj.sign)
        {
            case UiSign.PLAY_GAME_UI_RESET:
                if(GameData.isTeach)
                    break;

                // pause is called by name through Invoke after 0.016666668 s (1/60 s), so renaming
                // pause() would silently stop the reset button from pausing.
                if(!GameData.isFail&&!GameData.isOver)
                    this.Invoke("pause",0.016666668f);
					
                break;
            // Skip only works in the tutorial, and only between steps. It is blocked in Acc, Titl,
            // Nitro, Handle, NitroTips, Point and Brake, so it is accepted in states such as
            // AccToBrake or BrakeToTitl.
            case UiSign.PLAY_GAME_UI_SKIP:
                if(!GameData.isTeach)
                    break;
					
                if(GameData.isTeach&&teachState==TeachUI.STATE.Acc)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                {
                    break;
                }
                if(GameData.isTeach&&teachState==TeachUI.STATE.Brake)
                {
                    break;
                }
					
                // After the skip request, the skip image is hidden so it cannot be tapped again.
                controler.ct_pause.skip();
                skipPic.gameObject.active = false;
                break;
            case UiSign.PLAY_GAME_UI_FLAME_PUSH:
                if(!GameData.isFail&&!GameData.isOver)
                {
					
                    // In the tutorial, flame push is blocked in Titl, the transitional states
                    // TitlToNitroTips, NitroTipsToPoint and PointToNitro, and Handle, NitroTips
                    // and Point. Steps not listed, such as Acc, still let it fire.
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Titl)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.TitlToNitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTipsToPoint)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.PointToNitro)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Handle)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.NitroTips)
                    {
                        break;
                    }
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Point)
                    {
                        break;
                    }
                    // In the Nitro step, NitroEnd runs before startFlamePush, so the tap that
                    // finishes the step also fires the flame push.
                    if(GameData.isTeach&&teachState==TeachUI.STATE.Nitro)
                    {
                        controler.teachUI.NitroEnd();
                    }
                    ct_motor.startFlamePush();
                }
                break;
            case UiSign.PLAY_GAME_UI_HELP:
                if(GameData.isTeach)
                    break;

                if(!GameData.isFail&&!GameData.isOver)
                {
                    // Opening help sets isTeach, after which every touch, leave and tap handler
                    // returns early until reset clears it.
                    controler.helpUI.startHelp();
                    isTeach = true;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// No button uses dragging; every sign falls to the empty default.
    /// </summary>
    public override void commonDragButton(BaseButton obj)
    {
        switch(obj.sign)
        {

            default:
                break;
        }
    }
	
    /// <summary>
    /// Target of the Invoke in commonTapButton.
    /// </summary>
    public void  pause()
    {
        controler.ct_pause.pause();
    }
	
	/// <summary>
	/// Hides all eight control buttons; the skip image is only hidden in the tutorial.
	/// </summary>
	public void unDisplayButton()
	{
        accButton.gameObject.active = false;
        brakeButton.gameObject.active = false;
        pitchUpButton.gameObject.active = false;
        pitchDownButton.gameObject.active = false;
        raiseButton.gameObject.active = false;
        resetButton.gameObject.active = false;
        helpButton.gameObject.active = false;
        flamePushButton.gameObject.active = false;

		if(GameData.isTeach)
		{
			skipPic.gameObject.active = false;
		}
		
	}
	
	/// <summary>
	/// 显示新手训练控件
	/// </summary>
	public void teachDisplayUI(TeachUI.STATE state)
	{
		// State ranges depend on the declaration order of TeachUI.STATE. From Acc up to but not
		// including Handle, only acc and brake show. From Handle on, the full driving set shows
		// without reset and help. Below Acc, only the skip image shows.
		teachState = state;
		
		unDisplayButton();
		skipPic.gameObject.active = true;
		
		if(state>=TeachUI.STATE.Acc&&state<TeachUI.STATE.Handle)
		{
			accButton.gameObject.active = true;
			brakeButton.gameObject.active = true;
		}
		else if(state>=TeachUI.STATE.Handle)
		{
			// The net result of these lines is that reset and help stay hidden. Flame push is
			// hidden by unDisplayButton and is not re-shown in any branch here.
			resetButton.gameObject.active = true;
			helpButton.gameObject.active = false;
            resetButton.gameObject.active = false;

            accButton.gameObject.active = true;
            brakeButton.gameObject.active = true;
			// The pitch buttons are only shown without gravity. The raise button then uses the
			// same height rules as in reset.
			if(!GameData.isGravity)
			{
                pitchUpButton.gameObject.active = true;
                pitchDownButton.gameObject.active = true;
				if(Screen.width<=400)
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);					
				}
				else
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);	
				}
                raiseButton.resetRect();
			}
			else
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.05f,raiseButton.transform.position.z);
				raiseButton.resetRect();
			}
            raiseButton.gameObject.active = true;

			// The state is only forwarded to gamingDisplayUI from the Handle step on.
			controler.gamingDisplayUI.teachDisplayUI(teachState);
		}
	}
	
	/// <summary>
	/// Hides the same buttons as unDisplayButton, for use while the game is paused.
	/// </summary>
	public void pauseUnDisplayButton()
	{

		accButton.gameObject.active = false;
		brakeButton.gameObject.active = false;
		pitchUpButton.gameObject.active = false;
		pitchDownButton.gameObject.active = false;
		raiseButton.gameObject.active = false;
        resetButton.gameObject.active = false;
		helpButton.gameObject.active = false;
		flamePushButton.gameObject.active = false;

		if(GameData.isTeach)
		{
			skipPic.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Restores controls after a pause. In the tutorial, the layout is rebuilt from teachUI.myState
	/// and skipButton is shown; otherwise the full driving set is shown, laid out like reset.
	/// </summary>
	public void pauseDisplayButton()
	{
		if(GameData.isTeach)
		{
			teachDisplayUI(controler.teachUI.myState);
			
			skipButton.gameObject.active = true;
		}
		else
		{
			accButton.gameObject.active = true;
			brakeButton.gameObject.active = true;
			
			if(!GameData.isGravity)
			{
                pitchUpButton.gameObject.active = true;
                pitchDownButton.gameObject.active = true;
				if(Screen.width<=400)
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);					
				}
				else
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);	
				}
                raiseButton.resetRect();
			}
			else
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.05f,raiseButton.transform.position.z);
				raiseButton.resetRect();
			}
			raiseButton.gameObject.active = true;
			resetButton.gameObject.active = true;
		    helpButton.gameObject.active = true;
		    flamePushButton.gameObject.active = true;
		}
		// This runs in both branches, so the reset button's unpress animation plays even when the
		// tutorial layout keeps it hidden.
		resetButton.animation.Play(resetButton.unPressAnimationStr);
	}
    /// <summary>
    /// Puts back the idle textures of the five swappable buttons so none keeps its pressed look
    /// after the game ends.
    /// </summary>
    public void over()
    {
        accButton.guiTexture.texture = accButtonPic;
        brakeButton.guiTexture.texture = brakeButtonPic;
        pitchUpButton.guiTexture.texture = pitchUpButtonPic;
        pitchDownButton.guiTexture.texture = pitchDownButtonPic;
        raiseButton.guiTexture.texture = raiseButtonPic;
    }
	
    /// <summary>
    /// Keyboard control for non-Android platforms. It also advances the start delay, so isStart can
    /// become true here even if no button is touched.
    /// </summary>
    private void Update()
    {
        if(!controler.ct_game.isGetReady)
            return;
		
        // Once 1.2 s have passed since findTransform (for example startTime 3.0 and Time.time
        // 4.3), isStart turns true; nothing in this class sets it back to false.
        if(Time.time-startTime>1.2f)
        {
            isStart = true;
        }
        if(!isStart)
            return;
		
        if(Application.platform == RuntimePlatform.Android)
            return;
			
		
        if(GameData.isOver||GameData.isFail)
            return;
		
		// GetKey is true on every frame the key is held, so the start call repeats each frame. On
		// the release frame GetKey is false and GetKeyUp is true, so the else branch sends the end
		// call once.
		if(Input.GetKey(KeyCode.UpArrow))
		{
			ct_motor.startAcc();
		}
		else if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			ct_motor.endAcc();
		}
		
		if(Input.GetKey(KeyCode.DownArrow))
		{
			ct_motor.startBrake();
		}
		else if(Input.GetKeyUp(KeyCode.DownArrow))
		{
			ct_motor.endBrake();	
		}
		
		// Left arrow maps to pitch up and right arrow to pitch down.
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			ct_motor.startPitchUp();
		}
		else if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			ct_motor.endPitchUp();	
		}
		
		if(Input.GetKey(KeyCode.RightArrow))
		{
			ct_motor.startPitchDown();
		}
		else if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			ct_motor.endPitchDown();	
		}
		
		if(Input.GetKey(KeyCode.Space))
		{
			ct_motor.raise();
		}
        if(Input.GetKey(KeyCode.UpArrow))
        {
            ct_motor.startAcc();
        }
        else if(Input.GetKeyUp(KeyCode.UpArrow))
        {
            ct_motor.endAcc();
        }
        // Holding F2 sets flamePushTime to AdjustData.maxFlameTime and starts flame push on every
        // frame, with none of the tutorial checks used by the tap handler.
        if(Input.GetKey(KeyCode.F2))
        {
            GamingStorageData.flamePushTime = AdjustData.maxFlameTime;
            ct_motor.startFlamePush();
        }
    }
}
