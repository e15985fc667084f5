/*
 * Plays every sound in the game through AudioSources on the GameObjects assigned in the inspector,
 * and shapes the motor engine sound frame by frame. Awake loads clips through the static
 * AudioUnload helpers and Resources, depending on the loaded level, and then setAudio copies the
 * shared clips into this component's fields. Callers request sounds through playSound with a
 * STATE_AUDIO_NAME value. playSound first drops the request according to the music, sound and
 * small-screen settings, then sets clip, loop, volume and pitch on the matching source. In the
 * PLAY_GAME level, Update reads the motor rigidbody's velocity and reshapes pitch and volume of
 * the acceleration, throttle and idle loops, using the ranges set by init, over, fail and reset
 * and the isAcc flag and timestamps that playSound sets. stopAllSound and resume form a pause pair
 * that remembers which motor loops were running.
 */
using UnityEngine;
public class Audio : MonoBehaviour 
{
    /// <summary>
    /// Update reads controler.ct_motor.myMotor for its rigidbody velocity and maxVelocity, so this
    /// must be assigned before any PLAY_GAME frame runs.
    /// </summary>
    public Controler controler;  //父级脚本，声明父级脚本
    public GameObject OBJ_GUI_BACKGROUND; //gui 场景背景音乐
    public GameObject OBJ_GUI_ONE; //gui 按钮 换马达 
    public GameObject OBJ_GUI_TWO; // gui 开场动画 陀螺

    //游戏背景两个背景

    public GameObject OBJ_UI_BACKGROUND; //背景音乐
    /// <summary>
    /// One source shared by pickup, star, number-add, countdown and fireworks sounds, so starting
    /// any of them replaces whichever of these was playing.
    /// </summary>
    public GameObject OBJ_UI_ONE; // esc 切换道具
    /// <summary>
    /// Shared by the person-die, happy and cheer sounds; a new request cuts off the previous one.
    /// </summary>
    public GameObject OBJ_UI_TWO; // 死亡声音


    //模型音乐的Gameobject 接收后便开始直接播放。
    public GameObject OBJ_UI_MODEL_FAN;
    public GameObject OBJ_UI_MODEL_BOMB;
    public GameObject OBJ_UI_MODEL_ROLL;
    public GameObject OBJ_UI_MODEL_ROLL_TIE;
    public GameObject OBJ_UI_MODEL_LIFT;
    public GameObject OBJ_UI_MODEL_FIRE;
    public GameObject OBJ_UI_MODEL_DROP;
    public GameObject OBJ_UI_MODEL_REVOLUTE;
    public GameObject OBJ_UI_MODEL_CRASHPLATE;
    public GameObject OBJ_UI_MODEL_BOUNCE;


    //马达声音控制器
    public GameObject OBJ_MOTOR_ACC;
    public GameObject OBJ_MOTOR_NOT_ACC;
    public GameObject OBJ_MOTOR_START;
    public GameObject OBJ_MOTOR_THROTTLE;
    public GameObject OBJ_MOTOR_NOTIR;
    public GameObject OBJ_MOTOR_DROP;
    
    //gui部分
     public AudioClip guiBackground; 
     public AudioClip button; 
     public AudioClip upgrade; 
     public AudioClip switchMotor; 
     public AudioClip motorBoomOne; 
	 public AudioClip motorBoomTwo; 
	 public AudioClip motorBoomThree; 
	 public AudioClip motorBoomFour; 
	 public AudioClip motorBoomFive;

    //游戏中的背景音乐
	 public AudioClip uiBackground; 
     //收到道具 按钮
     public AudioClip numberAdd;
     public AudioClip pickUp;
     public AudioClip countDownFirst;
     public AudioClip countDownSecond;
     public AudioClip personDie;
     public AudioClip cheerUp;
     public AudioClip fireworks;
     public AudioClip star;
     public AudioClip happy;
     //马达声音
     public AudioClip motorThrol;
     public AudioClip motorAcc;
     public AudioClip motorBrake;
     public AudioClip motorStart;
     public AudioClip motorNotAcc;
     public AudioClip motorNotir;
     public AudioClip motorDrop;

     /// <summary>
     /// Filled only by loadDaoju, so when it does not run these keep their inspector values.
     /// </summary>
     public AudioClip lift;
     public AudioClip fan;
     public AudioClip bomb;
     public AudioClip roll_mu;
     public AudioClip roll_tie;
     public AudioClip revolute;
     public AudioClip drop;
     public AudioClip crashPlate;
     public AudioClip bounce;
    /// <summary>
    /// Loads the nine prop clips by path from a Resources "Audio" folder; a path that does not
    /// resolve to an AudioClip leaves the field null through the as-cast.
    /// </summary>
    public void loadDaoju()

    {
                lift = Resources.Load("Audio/lift") as AudioClip;
                fan = Resources.Load("Audio/fan") as AudioClip;
                bomb = Resources.Load("Audio/bomb") as AudioClip;
                roll_mu = Resources.Load("Audio/roll_mu") as AudioClip;
                roll_tie = Resources.Load("Audio/roll_tie") as AudioClip;
                revolute = Resources.Load("Audio/revolute") as AudioClip;
                drop = Resources.Load("Audio/drop") as AudioClip;
                crashPlate = Resources.Load("Audio/crashPlate") as AudioClip;
                bounce = Resources.Load("Audio/bounce") as AudioClip;
    }
    /// <summary>
    /// In PLAY_GAME, loads textures plus main and in-game audio, and loads prop clips only on
    /// screens at least 500 pixels wide. CHOOSE_LEVEL loads only the main audio. setAudio runs in
    /// every level, so it copies whatever AudioUnload holds at that moment.
    /// </summary>
    void Awake()
    {
        if (Application.loadedLevel == ApplicationLevel.PLAY_GAME)
        {
            TextureUnload.loadTexture();
            AudioUnload.loadMainAudio();
            AudioUnload.loadGamingAudio();
            if (Screen.width >= 500)
            {
                loadDaoju();
            }
        }
        if (Application.loadedLevel == ApplicationLevel.CHOOSE_LEVEL)
        {
            AudioUnload.loadMainAudio();
        }
        setAudio();
    }
    /// <summary>
    /// Copies the shared clip references out of AudioUnload, overwriting any inspector value in
    /// these fields; it has to run after the AudioUnload load calls, which Awake orders.
    /// </summary>
    public void setAudio()
    {
        guiBackground = AudioUnload.mainBackground;
        motorBoomOne=AudioUnload.motorBoomOne;
		motorBoomTwo= AudioUnload.motorBoomTwo;
		motorBoomThree= AudioUnload.motorBoomThree;
		motorBoomFour= AudioUnload.motorBoomFour; 
		motorBoomFive= AudioUnload.motorBoomFive; 
        button = AudioUnload.buttonTwo;
        numberAdd = AudioUnload.numberAdd;
        pickUp = AudioUnload.pickUpThing;
        countDownFirst = AudioUnload.countdownfirst;
        countDownSecond = AudioUnload.countdownsecond;
        personDie = AudioUnload.personDie;
        cheerUp = AudioUnload.cheer;
        fireworks = AudioUnload.fireworks;
        star = AudioUnload.star;
        happy = AudioUnload.personHappy;

        motorAcc = AudioUnload.motorAcc;
        motorThrol = AudioUnload.motorThrol;
        motorNotAcc = AudioUnload.motorNotAcc;
        motorNotir = AudioUnload.motorNotir;
        motorDrop = AudioUnload.motorDrop;
    }

    //马达变量
    public enum MOTOR_STATE
    {
		WAIT=0,
        ACC, //加速
        NOTACC,//不加速
        BRAKE,
        START
    }
    public MOTOR_STATE motorState=MOTOR_STATE.WAIT;
    /// <summary>
    /// True while accelerating: Update then ramps ACC and THROTTLE volume up and follows speed for
    /// pitch; false makes it fade them and let pitch decay.
    /// </summary>
    public bool isAcc; //加速中
    public int startCount; //加速
    /// <summary>
    /// Each of these two timestamps is refreshed every frame by Update for the active branch, so
    /// Time.time minus it is the frame time; playSound sets it fresh when the mode switches.
    /// </summary>
    public float startAccTime = 0f;//计时
    public float startNotAccTime = 0f;
    /// <summary>
    /// The pitch from which the not-accelerating decay starts; set from the ACC pitch when idle
    /// begins and lowered each frame by Update.
    /// </summary>
    public float startPitch;
    public float pitchMin;
    public float pitchMax;
    public float oldPitchMax;
    /// <summary>
    /// 0.8 is only the starting value; init and reset set it to 0.35.
    /// </summary>
    public float notAccVolMax = 0.8f;  //渐变中的声音大小
    public float notAccVolMin;

    /// <summary>
    /// The Enger pair bounds the ACC source's volume and the Throl pair bounds the THROTTLE
    /// source's volume, max while accelerating and min as the fade floor.
    /// </summary>
    public float accEngerMin; //加速中的volume
    public float accEngerMax;
    public float accThrolMin;  //音效
    public float accThrolMax; // 音效 

    public bool isBackground;

    //提供出去的接口，这个是开始加载的声音。
    public void init(float speedPercent,float splitStrMin,float splitStrMax)
    {

        float pitchScaleMax=1.25f;
        float pitchScaleMin=0.9f;
        pitchMin=0.8f;
        pitchMax=(pitchScaleMax-pitchScaleMin)*((splitStrMax-splitStrMin)*speedPercent + splitStrMin)+ pitchScaleMin;
        oldPitchMax = pitchMax;
        notAccVolMin = 0f;
        notAccVolMax = 0.35f;
        accEngerMax = 0.35f;
        accEngerMin = 0.15f;
        accThrolMax = 0.5f;
        accThrolMin = 0.2f;
    }
    //提供出去的接口
    public void over()
    {
        notAccVolMax = 0.2f;
        accEngerMin = 0.05f;
        accThrolMin = 0.15f;
    }
    /// <summary>
    /// Same fields as over, at slightly higher levels.
    /// </summary>
    public void fail()
    {
        notAccVolMax = 0.3f;
        accEngerMin = 0.1f;
        accThrolMin = 0.2f;
    }
    /// <summary>
    /// Restores the volume ranges and pitchMax that init set and clears the motor state so
    /// MOTOR_START can play again. It does not stop or change any AudioSource.
    /// </summary>
    public void reset()
    {
        motorState = MOTOR_STATE.WAIT;
        notAccVolMin = 0f;
        notAccVolMax = 0.35f;
        accEngerMax = 0.35f;
        accEngerMin = 0.15f;
        accThrolMax = 0.5f;
        accThrolMin = 0.2f;
        pitchMax = oldPitchMax;
        isAcc = false;
    }
    void Update()
    {
        //在gui界面的时候没有马达声音
        if (Application.loadedLevel != ApplicationLevel.PLAY_GAME) return;

        float speed=0f;

        // On failure speed is forced to 0, which pushes pitch to pitchMin and the idle loop toward
        // notAccVolMax.
        if (GameData.isFail == true)
        {
            speed = 0f;
        }
        else
        {
            // Sums the absolute y and z velocity components rather than taking the vector length,
            // and ignores x. For velocity (0, -3, 4) speed is 7, not 5.
            speed=Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.y)+Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.z);
        }
        float volItemOne=0f;
        if (speed > controler.ct_motor.myMotor.maxVelocity)
        {
            volItemOne = pitchMax;
        }
        else
        {
            // Maps speed linearly from pitchMin at half of maxVelocity to pitchMax at maxVelocity.
            // For example, with maxVelocity 20, pitchMin 0.8, pitchMax 1.04 and speed 15: 0.8 +
            // (5/10) * 0.24 = 0.92. Speeds below half give less than pitchMin and are clamped.
            volItemOne = pitchMin + (speed - controler.ct_motor.myMotor.maxVelocity/2f) / (controler.ct_motor.myMotor.maxVelocity/2f) * (pitchMax - pitchMin);
            if (volItemOne <= pitchMin)
            {
                volItemOne = pitchMin;
            }
        }
        // When not accelerating, the speed-based pitch is discarded and the pitch drops by one
        // unit per second of frame time from startPitch. startPitch keeps the unclamped value and
        // can sink below pitchMin, while the clamp holds the output at pitchMin.
        if (!isAcc)
        {
            volItemOne = startPitch - (Time.time - startNotAccTime) * 1f;
            startPitch = volItemOne;
            if (volItemOne <= pitchMin)
            {
                volItemOne = pitchMin;
            }
        }
            
        // The ACC loop plays 0.2 below the throttle pitch with a floor of 0.8, so 0.92 gives 0.72,
        // which becomes 0.8.
        OBJ_MOTOR_ACC.audio.pitch = volItemOne-0.2f;
        if (OBJ_MOTOR_ACC.audio.pitch <= 0.8f)
        {
            OBJ_MOTOR_ACC.audio.pitch = 0.8f;
        }
        OBJ_MOTOR_THROTTLE.audio.pitch = volItemOne;
        // The same variable is reused for the idle-loop volume: silent (notAccVolMin) above half
        // of maxVelocity, otherwise falling linearly from notAccVolMax at rest. With maxVelocity
        // 20 and speed 5, that is 0.35 - 0.5 * 0.35 = 0.175.
        volItemOne = 0f;
		if (speed > controler.ct_motor.myMotor.maxVelocity / 2f)
        {
            volItemOne = notAccVolMin;
        }
        else
        {
            volItemOne = notAccVolMax - speed / (controler.ct_motor.myMotor.maxVelocity / 2f) * (notAccVolMax - notAccVolMin);
        }
        OBJ_MOTOR_NOT_ACC.audio.volume = volItemOne;

        // While accelerating, both loops gain one volume unit per second of frame time until they
        // reach their max; the last step can pass the max because the check happens before adding.
        if (isAcc)
        {
            if (OBJ_MOTOR_ACC.audio.volume < accEngerMax)
            {
                OBJ_MOTOR_ACC.audio.volume += (Time.time - startAccTime) * 1f;
            }
            if (OBJ_MOTOR_THROTTLE.audio.volume < accThrolMax)
            {
                OBJ_MOTOR_THROTTLE.audio.volume += (Time.time - startAccTime) * 1f;
            }
            startAccTime = Time.time;
        }
        else
        {
            // While not accelerating, both loops lose half a unit per second until they drop to
            // their floor, so they keep sounding quietly instead of stopping.
            if (OBJ_MOTOR_ACC.audio.volume > accEngerMin)
            {
                OBJ_MOTOR_ACC.audio.volume -= (Time.time - startNotAccTime) * 0.5f;
            }
            if (OBJ_MOTOR_THROTTLE.audio.volume > accThrolMin)
            {
                OBJ_MOTOR_THROTTLE.audio.volume -= (Time.time - startNotAccTime) * 0.5f;
            }
            startNotAccTime = Time.time;
        }
    }

    //降落伞落地时的声音调用：
    public void motorDropGround(float percent)
    {
        if (percent > 1)
        {
            percent = 1;
        }
        OBJ_MOTOR_DROP.audio.volume = percent;
        playSound(STATE_AUDIO_NAME.MOTOR_DROP);
    }

    /// <summary>
    /// 音乐播放
    /// </summary>
    public void playSound(STATE_AUDIO_NAME soundType)
    {
		// Music off silences only the menu background.
		if (FileData.music == 0)
        {
            switch(soundType)
            {
                case STATE_AUDIO_NAME.GUI_BACKGROUND:
                    soundType= STATE_AUDIO_NAME.NULL;
                    break;
            }
        }
        // Sounds off silences every request except the background, which has already been turned
        // to NULL above if music is also off.
        if (FileData.sounds == 0)
        {
            switch(soundType)
            {
                case STATE_AUDIO_NAME.GUI_BACKGROUND:
                    break;
                default:
				soundType = STATE_AUDIO_NAME.NULL;
			      break;
            }
        }
        // Small screens drop the nine prop sounds, whose clips loadDaoju may not have loaded.
        if (GameData.isSmallScreen)
        {
            switch(soundType)
            {
                case STATE_AUDIO_NAME.UI_LIFT:
                case STATE_AUDIO_NAME.UI_FAN:
                case STATE_AUDIO_NAME.UI_BOMB:
                case STATE_AUDIO_NAME.UI_ROLL_MU:
                case STATE_AUDIO_NAME.UI_ROLL_TIE:
                case STATE_AUDIO_NAME.UI_REVOLUTE:
                case STATE_AUDIO_NAME.UI_DROP:
                case STATE_AUDIO_NAME.UI_CRASH_PLATE:
                case STATE_AUDIO_NAME.UI_BOUNCE:
                    soundType = STATE_AUDIO_NAME.NULL;
                    break;
            }
        }
        switch (soundType)
        {
                //主界面
            case STATE_AUDIO_NAME.GUI_BACKGROUND:
				// The background plays only in CHOOSE_LEVEL; in other levels the break leaves the
				// source untouched. Each accepted call restarts the loop from the beginning.
				if(Application.loadedLevel==ApplicationLevel.CHOOSE_LEVEL)
				{
				     OBJ_GUI_BACKGROUND.audio.volume = 0.7f;
				}
                else
                {
                    break ;
                }
                OBJ_GUI_BACKGROUND.audio.Stop();
                OBJ_GUI_BACKGROUND.audio.clip = guiBackground;
                OBJ_GUI_BACKGROUND.audio.loop = true;
                OBJ_GUI_BACKGROUND.audio.Play();
                break;
            // Stopping before swapping the clip lets a new GUI sound cut off the previous one on
            // the shared source.
            case STATE_AUDIO_NAME.GUI_BUTTON:
                OBJ_GUI_ONE.audio.volume = 1f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = button;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_UPGRADE:
                OBJ_GUI_ONE.audio.volume = 1f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = upgrade;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_SWITCH_MOTOR:
                OBJ_GUI_ONE.audio.volume = 1f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = switchMotor;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_ONE:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomOne;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_TWO:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomTwo;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_THREE:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomThree;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FOUR:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomFour;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FIVE:
                OBJ_GUI_ONE.audio.volume = 0.6f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomFive;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;



            // 音效
            //数值增加
            case STATE_AUDIO_NAME.UI_PICKUP:
                OBJ_UI_ONE.audio.volume = 1f;
                OBJ_UI_ONE.audio.Stop();
                OBJ_UI_ONE.audio.clip = pickUp;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.pitch = 1f;
                OBJ_UI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_STAR:
                OBJ_UI_ONE.audio.volume = 1f;
                OBJ_UI_ONE.audio.Stop();
                OBJ_UI_ONE.audio.clip = star;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.pitch = 1f;
                OBJ_UI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_NUMBERADD:
                // The looping tick restarts only when another clip is loaded or the source has
                // stopped, so calling this every frame keeps one continuous loop. stopSound clears
                // the clip to end it.
                if(OBJ_UI_ONE.audio.clip!=numberAdd||!OBJ_UI_ONE.audio.isPlaying)
				{
				    OBJ_UI_ONE.audio.volume = 1f;
                    OBJ_UI_ONE.audio.clip =numberAdd;
                    OBJ_UI_ONE.audio.loop = true;
                    OBJ_UI_ONE.audio.pitch = 1f;
                    OBJ_UI_ONE.audio.Play();
				}
                break;

            case STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST:
                OBJ_UI_ONE.audio.volume = 0.5f;
                OBJ_UI_ONE.audio.clip = countDownFirst;
                OBJ_UI_ONE.audio.pitch = 1f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;                  
            // Same clip as UI_COUNT_DOWN_OTHER, played at half pitch.
            case STATE_AUDIO_NAME.UI_COUNT_DOWN_SECOND:
                OBJ_UI_ONE.audio.volume = 1f;
                OBJ_UI_ONE.audio.clip = countDownSecond;
                OBJ_UI_ONE.audio.pitch = 0.5f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_COUNT_DOWN_OTHER:
                OBJ_UI_ONE.audio.volume = 1f;
                OBJ_UI_ONE.audio.clip = countDownSecond;
                OBJ_UI_ONE.audio.pitch = 1f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;
            // Pitch is not set on this source, so it keeps whatever value it already had.
            case STATE_AUDIO_NAME.UI_PERSON_DIE:
                OBJ_UI_TWO.audio.volume = 1f;
                OBJ_UI_TWO.audio.clip = personDie;
                OBJ_UI_TWO.audio.loop = false;
                OBJ_UI_TWO.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_HAPPY:
                OBJ_UI_TWO.audio.volume = 0.6f;
                OBJ_UI_TWO.audio.clip = happy;
                OBJ_UI_TWO.audio.loop = false;
                OBJ_UI_TWO.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_CHEER_UP:
                OBJ_UI_TWO.audio.volume = 1f;
                OBJ_UI_TWO.audio.clip = cheerUp;
                OBJ_UI_TWO.audio.loop = false;
                OBJ_UI_TWO.audio.Play();
                break;
            
            case STATE_AUDIO_NAME.UI_FIRE_WORK:
               OBJ_UI_ONE.audio.volume = 0.6f;
               OBJ_UI_ONE.audio.clip = fireworks;
               OBJ_UI_ONE.audio.pitch = 1f;
               OBJ_UI_ONE.audio.loop = false;
               OBJ_UI_ONE.audio.Play();
                break;
            // One-shot prop sounds (bomb, drop, crash plate, bounce) restart on every request. The
            // looping ones below ignore requests while already playing and end through stopSound.
            // Volume is never set here.
            case STATE_AUDIO_NAME.UI_BOMB:
                OBJ_UI_MODEL_BOMB.audio.clip = bomb;
                OBJ_UI_MODEL_BOMB.audio.loop = false;
                OBJ_UI_MODEL_BOMB.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_FAN:
                if (OBJ_UI_MODEL_FAN.audio.isPlaying)
                {
                    break;
                }
                OBJ_UI_MODEL_FAN.audio.clip = fan;
                OBJ_UI_MODEL_FAN.audio.loop = true;
                OBJ_UI_MODEL_FAN.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_DROP:
                OBJ_UI_MODEL_DROP.audio.clip = drop;
                OBJ_UI_MODEL_DROP.audio.loop = false;
                OBJ_UI_MODEL_DROP.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_CRASH_PLATE:
                OBJ_UI_MODEL_CRASHPLATE.audio.clip = crashPlate;
                OBJ_UI_MODEL_CRASHPLATE.audio.loop = false;
                OBJ_UI_MODEL_CRASHPLATE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_BOUNCE:
                OBJ_UI_MODEL_BOUNCE.audio.clip = bounce;
                OBJ_UI_MODEL_BOUNCE.audio.loop = false;
                OBJ_UI_MODEL_BOUNCE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_REVOLUTE:
                if (OBJ_UI_MODEL_REVOLUTE.audio.isPlaying)
                {
                    break;
                }
                OBJ_UI_MODEL_REVOLUTE.audio.clip = revolute;
                OBJ_UI_MODEL_REVOLUTE.audio.loop = true;
                OBJ_UI_MODEL_REVOLUTE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_ROLL_MU:
                if (OBJ_UI_MODEL_ROLL.audio.isPlaying)
                {
                    break;
                }
                OBJ_UI_MODEL_ROLL.audio.clip = roll_mu;
                OBJ_UI_MODEL_ROLL.audio.loop = true;
                OBJ_UI_MODEL_ROLL.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_ROLL_TIE:
                if (OBJ_UI_MODEL_ROLL_TIE.audio.isPlaying)
                {
                    break;
                }
                OBJ_UI_MODEL_ROLL_TIE.audio.clip = roll_tie;
                OBJ_UI_MODEL_ROLL_TIE.audio.loop = true;
                OBJ_UI_MODEL_ROLL_TIE.audio.Play();
                break;
            case STATE_AUDIO_NAME.UI_LIFT:
                if(OBJ_UI_MODEL_LIFT.audio.isPlaying)
                {
                    break;
                }
                OBJ_UI_MODEL_LIFT.audio.clip = lift;
                OBJ_UI_MODEL_LIFT.audio.loop = true;
                OBJ_UI_MODEL_LIFT.audio.Play();
                break;
            // Plays once per entry into START; reset or another motor state must change motorState
            // before it can play again.
            case STATE_AUDIO_NAME.MOTOR_START:
                if (motorState != MOTOR_STATE.START)
                {
                    OBJ_MOTOR_START.audio.volume = 0.6f;
                    OBJ_MOTOR_START.audio.clip = motorStart;
                    OBJ_MOTOR_START.audio.loop = false;
                    OBJ_MOTOR_START.audio.Play();
                    motorState = MOTOR_STATE.START;
                }
                break;
            // Ignored while the clip is already playing. It sets isAcc, so Update starts ramping
            // volume up, and moves NOTACC to WAIT so a later MOTOR_NOT_ACC request passes its
            // guard again.
            case STATE_AUDIO_NAME.MOTOR_NOTIR:
                if (!OBJ_MOTOR_NOTIR.audio.isPlaying)
                {
                    OBJ_MOTOR_NOTIR.audio.clip = motorNotir;
                    OBJ_MOTOR_NOTIR.audio.loop = false;
                    OBJ_MOTOR_NOTIR.audio.Play();
                    isAcc = true;
                    if (motorState == MOTOR_STATE.NOTACC) motorState = MOTOR_STATE.WAIT;
                    startAccTime = Time.time;
                }
                break;
            // Starts both acceleration loops; from here on, Update owns their pitch and volume.
            case STATE_AUDIO_NAME.MOTOR_ACC:
                if (motorState != MOTOR_STATE.ACC)
                {
                    OBJ_MOTOR_ACC.audio.clip = motorAcc;
                    OBJ_MOTOR_ACC.audio.loop = true;
                    OBJ_MOTOR_ACC.audio.Play();
                    OBJ_MOTOR_THROTTLE.audio.clip = motorThrol;
                    OBJ_MOTOR_THROTTLE.audio.loop = true;
                    OBJ_MOTOR_THROTTLE.audio.Play();
                    motorState = MOTOR_STATE.ACC;
                    isAcc = true;
                    startAccTime = Time.time;
                }
                break;
            // Brake and release share one path. The ACC and THROTTLE loops keep running and Update
            // fades them. startPitch takes the ACC source's current pitch so the decay begins from
            // what was being heard.
            case STATE_AUDIO_NAME.MOTOR_BRAKE:
            case STATE_AUDIO_NAME.MOTOR_NOT_ACC:
                if (motorState != MOTOR_STATE.NOTACC)
                {
                    OBJ_MOTOR_NOT_ACC.audio.clip = motorNotAcc;
                    OBJ_MOTOR_NOT_ACC.audio.loop = true;
                    OBJ_MOTOR_NOT_ACC.audio.Play();
                    motorState = MOTOR_STATE.NOTACC;
                    isAcc = false;
                    startNotAccTime = Time.time;
                    startPitch = OBJ_MOTOR_ACC.audio.pitch;
                }
                break;
            // Not restarted while already playing, so repeated landings overlap into one clip.
            case STATE_AUDIO_NAME.MOTOR_DROP:
                if (!OBJ_MOTOR_DROP.audio.isPlaying)
                {
                    OBJ_MOTOR_DROP.audio.clip = motorDrop;
                    OBJ_MOTOR_DROP.audio.loop = false;
                    OBJ_MOTOR_DROP.audio.Play();
                }
                break;
        }
    }

    //这三个是暂停时调用的函数，选择隔断声音。
    public bool isAccEnger;
	public bool isNotir;
	public bool isNotAcc;
    /// <summary>
    /// The flags must be read before the Stop calls below, or all of them would be false. THROTTLE
    /// alone stands for the ACC pair. The background, the one-shot prop sources and MOTOR_DROP are
    /// not stopped here.
    /// </summary>
    public void stopAllSound()
    {
        if (OBJ_MOTOR_THROTTLE.audio.isPlaying)
        {
            isAccEnger = true;
        }
        else {
			isAccEnger=false;
		}
		if(OBJ_MOTOR_NOT_ACC.audio.isPlaying)
		{
			isNotAcc=true;
		}
		else 
        {
			isNotAcc=false;
		}
		if(OBJ_MOTOR_NOTIR.audio.isPlaying)
		{
			isNotir=true;
		}
		else 
        {
			isNotir=false;
		}
        OBJ_UI_ONE.audio.Stop();
        OBJ_UI_TWO.audio.Stop();
        OBJ_MOTOR_NOTIR.audio.Stop();
        OBJ_MOTOR_ACC.audio.Stop();
        OBJ_MOTOR_NOT_ACC.audio.Stop();
        OBJ_MOTOR_START.audio.Stop();
        OBJ_MOTOR_THROTTLE.audio.Stop();
        OBJ_UI_MODEL_REVOLUTE.audio.Stop();
        OBJ_UI_MODEL_FAN.audio.Stop();
        OBJ_UI_MODEL_ROLL.audio.Stop();
        OBJ_UI_MODEL_ROLL_TIE.audio.Stop();
        OBJ_UI_MODEL_LIFT.audio.Stop();
    }
    /// <summary>
    /// Replays only the motor loops recorded by stopAllSound and only when sounds is exactly 1;
    /// Play restarts them from the start. Prop loops are not restarted here. The background goes
    /// back through playSound, so it plays again only in CHOOSE_LEVEL.
    /// </summary>
    public void resume()
    {
		if(isNotir&&FileData.sounds==1)
		{
			OBJ_MOTOR_NOTIR.audio.Play();
		}
        if(isAccEnger&&FileData.sounds==1)
        {
	       	OBJ_MOTOR_ACC.audio.Play();
	     	OBJ_MOTOR_THROTTLE.audio.Play();
        }
        if(isNotAcc&&FileData.sounds==1)
		{
			OBJ_MOTOR_NOT_ACC.audio.Play();
		}
		if(FileData.music==1)
		{
			playSound(STATE_AUDIO_NAME.GUI_BACKGROUND);
		}
    }
    // 模型调用的停止函数
    public void stopSound(STATE_AUDIO_NAME soundType)
    {
        switch(soundType)
        {
                //主界面
            case STATE_AUDIO_NAME.GUI_BACKGROUND:
                OBJ_GUI_BACKGROUND.audio.Stop();
                OBJ_GUI_BACKGROUND.audio.clip = null;
                break;
                //数值增加
            case STATE_AUDIO_NAME.UI_NUMBERADD:
                OBJ_UI_ONE.audio.Stop();
                OBJ_UI_ONE.audio.clip = null;
                break;
            case STATE_AUDIO_NAME.UI_CHEER_UP:
                OBJ_UI_TWO.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_FIRE_WORK:
                break;
            case STATE_AUDIO_NAME.UI_STAR:
                break;
            case STATE_AUDIO_NAME.UI_LIFT:
                OBJ_UI_MODEL_LIFT.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_FAN:
                OBJ_UI_MODEL_FAN.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_BOMB:
                break;
            case STATE_AUDIO_NAME.UI_ROLL_MU:
            case STATE_AUDIO_NAME.UI_ROLL_TIE:
                OBJ_UI_MODEL_ROLL.audio.Stop();
                OBJ_UI_MODEL_ROLL_TIE.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_REVOLUTE:
                OBJ_UI_MODEL_REVOLUTE.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_DROP:
                break;
            case STATE_AUDIO_NAME.UI_CRASH_PLATE:
                break;
            case STATE_AUDIO_NAME.UI_BOUNCE:
                break;
            case STATE_AUDIO_NAME.MOTOR_NOTIR:
                OBJ_MOTOR_NOTIR.audio.Stop();
                break;
            case STATE_AUDIO_NAME.MOTOR_START:
                OBJ_MOTOR_START.audio.Stop();
                break;
            case STATE_AUDIO_NAME.MOTOR_ACC:
                OBJ_MOTOR_ACC.audio.Stop();
                break;
            case STATE_AUDIO_NAME.MOTOR_BRAKE:
                break;
            case STATE_AUDIO_NAME.MOTOR_NOT_ACC:
                OBJ_MOTOR_NOT_ACC.audio.Stop();
                break;
        }
    }

    /// <summary>
    /// 0 to 3 pick boom one to four; any other value, including negatives and values above 4, plays
    /// boom five. For example, index 7 plays GUI_MOTOR_BOOM_FIVE.
    /// </summary>
    public void motorBoomChoice(int index)
    {
        if (index == 0)
        {
            playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_ONE);
        }
        else if (index == 1)
        {
            playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_TWO);
        }
        else if (index == 2)
        {
            playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_THREE);
        }
        else if (index == 3)
        {
            playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FOUR);
        }
        else
        {
            playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FIVE);
        }
    }

    /// <summary>
    /// Values number upward from NULL = 0, which playSound uses to mean play nothing; UI_BACKGROUND
    /// has no case there.
    /// </summary>
    public enum STATE_AUDIO_NAME
    {
        NULL = 0,
        GUI_BACKGROUND,
        GUI_BUTTON,
        GUI_UPGRADE,
        GUI_SWITCH_MOTOR,
        GUI_MOTOR_BOOM_ONE,
        GUI_MOTOR_BOOM_TWO,
        GUI_MOTOR_BOOM_THREE,
        GUI_MOTOR_BOOM_FOUR,
        GUI_MOTOR_BOOM_FIVE,
        UI_BACKGROUND,
        UI_PICKUP,
        UI_NUMBERADD,
        UI_COUNT_DOWN_FIRST,
        UI_COUNT_DOWN_SECOND,
        UI_COUNT_DOWN_OTHER,
        UI_HAPPY,
        UI_PERSON_DIE,
        UI_CHEER_UP,
        UI_FIRE_WORK,
        UI_STAR,
        UI_LIFT,
        UI_FAN,
        UI_BOMB,
        UI_ROLL_MU,
        UI_ROLL_TIE,
        UI_REVOLUTE,
        UI_DROP,
        UI_CRASH_PLATE,
        UI_BOUNCE,
        MOTOR_ACC,
        MOTOR_BRAKE,
        MOTOR_NOT_ACC,
        MOTOR_START,
        MOTOR_NOTIR,
        MOTOR_DROP
    }

}
