/*
 * Drives a motorbike player in a Unity scene. It adds and builds the Motor component, points the
 * rider's animation targets at the built bike, and each physics step turns input flags
 * (accelerate, brake, pitch up or down, flame push) into calls on that Motor and forces on its
 * rigidbody. The start and end input methods mostly set flags and timestamps, and FixedUpdate acts
 * on them; in gravity mode gravityCheck sets the pitch flags from tilt instead. The first input of
 * a run goes through motorStartMove, which starts the run once, and holdMotor waits for that
 * start. init fills myMotor before the update loops use it, and reset destroys the built motor so
 * init can build again.
 */
using UnityEngine;

public class CT_Motor : MonoBehaviour {

    public GameObject motor;            //摩托车型体
    /// <summary>
    /// Set by chooseMotor to the component it adds to the motor object; most methods here
    /// dereference it, so it must be set before the update loops run.
    /// </summary>
    public Motor myMotor; //摩托控制
    public GameObject motorParent;
    public Motor_Biker motorBiker; //摩托选手

    [HideInInspector]
    public float titl = 0f;          // 控制角度
    [HideInInspector]
    public float startPitchTime; //开始倾斜时间
    [HideInInspector]
    public float flamePushAllTime; //火箭喷射总时间
    [HideInInspector]
    public float flamePushTime; //火箭喷射开始时间
    [HideInInspector]
    public float flamePushLastPercent; //火箭喷射运行百分比
    [HideInInspector]
    public float flamePushNewPercent; //火箭喷射运行百分比
    [HideInInspector]
    public bool isStart;         //是否开始
    [HideInInspector]
    public bool isAccrate;       //检测是否在加速
    [HideInInspector]
    public float accAccrateTime;  //加速键开始按下时间
    [HideInInspector]
    public float lastAccrateTime;  //加速键松开时间
    [HideInInspector]
    public bool isDeAccrate;       //检测是否减速
    [HideInInspector]
    public bool isPitchUp;       //检测是否控制摩托车后翘
    [HideInInspector]
    public bool isPitchDown;     //检测是否控制摩托车前跳
    [HideInInspector]
    public bool isFlamePush;     //检测是否控制火箭助推
    [HideInInspector]
    public bool isBackWheelIsContact;
    [HideInInspector]
    public bool isFrontWheelIsContact;
    [HideInInspector]
    public bool isCanRaise = true;
    [HideInInspector]
    public int gravityState;        //倾斜状态 0无 1上 2下

    [HideInInspector]
    public float[] flamePushCuve = new float[240];

    /// <summary>
    /// Count of fast steps in a row in which the bike barely moved; see checkIsStuck.
    /// </summary>
    private int isStuckCount;
    /// <summary>
    /// Count of ended stuck episodes; invokeClearStuckAddCount zeroes it two seconds after an
    /// episode ends.
    /// </summary>
    private int isStuckAddCount;
    private bool isInvokeStuck;
    /// <summary>
    /// Rigidbody position at the previous checkIsStuck call.
    /// </summary>
    private Vector3 oldPosition = new Vector3(0, 0.5f, 0);
    /// <summary>
    /// Scale for the self-levelling torque in simulateMotorUsingOtherForce, chosen per motorIndex
    /// in otherInit.
    /// </summary>
    private float autoAddQue;

    /// <summary>
    /// Component type names indexed by Motor.MotorType or motorIndex; chooseMotor adds the named
    /// component and reset removes it by the same name.
    /// </summary>
    private string[] motorList = new string[AdjustData.MOTOR_ALL_NUMBER]; //摩托车选型表

    /// <summary>
    /// Order matters: the name table must be filled before chooseMotor adds the component, the
    /// component must exist before createMotor and buildMotor, and limbsInit then reads transforms
    /// from the built motor.
    /// </summary>
    public void init()
        {
        listInit();                             //列表初始化
        chooseMotor();                          //动态添加组件模拟不同摩托车
        myMotor.createMotor(motorParent, this); //创造摩托
        myMotor.buildMotor();                   //动态创建摩托
        limbsInit();
        otherInit();
        }

    public void reset()
        {
        isAccrate = false;
        isDeAccrate = false;
        isPitchUp = false;
        isPitchDown = false;
        isCanRaise = true;
        isFlamePush = false;
        isStart = false;
        // Cancels every pending Invoke on this behaviour, including setCanRaise and
        // motorReachGoal; isCanRaise is set true above so raise is not left blocked.
        CancelInvoke();
        isStuckCount = 0;
        isStuckAddCount = 0;
        gravityState = 0;
        if (isInvokeStuck)
        {
            CancelInvoke("invokeClearStuckAddCount");
            isInvokeStuck = false;
        }

        // The stuck check compares against this, so a new run starts measuring from 0.5 above the
        // checkpoint start rather than from the last run's position.
        oldPosition = GamingStorageData.checkPointStartPosition + new Vector3(0, 0.5f, 0);
        // Destroys the built motor object and the component added by chooseMotor, so the next init
        // can add and build a fresh one.
        DestroyImmediate(myMotor.motor);
        DestroyImmediate(motor.GetComponent(motorList[GameData.motorIndex]));
    }

    public void otherInit()
        {
        // Loads the flame push curve, then picks autoAddQue: motorIndex 1 gives 0.08, 3 gives 0.15
        // and any other index 0.1.
        flamePushCuve = Func.parseCurve(motorBiker.controler.curve.flushPushCuve);
        if (GameData.motorIndex == 1)
            {
            autoAddQue = 0.08f;
            }
        else if (GameData.motorIndex == 3)
            {
            autoAddQue = 0.15f;
            }
        else
            {
            autoAddQue = 0.1f;
            }
        }

    /// <summary>
    /// Points the rider animation's feet, hands, hips, head and pitch targets at transforms of the
    /// built motor, so the rider follows this bike.
    /// </summary>
    public void limbsInit()
        {
        motorBiker.controler.ct_bikerAnimation.leftFootPosition = myMotor.leftFoots;
        motorBiker.controler.ct_bikerAnimation.rightFootPosition = myMotor.rightFoots;

        motorBiker.controler.ct_bikerAnimation.leftHandPosition = myMotor.leftHand;
        motorBiker.controler.ct_bikerAnimation.rightHandPosition = myMotor.rightHand;

        motorBiker.controler.ct_bikerAnimation.motorBodyPosition = myMotor.motorHipsBody;
        motorBiker.controler.ct_bikerAnimation.hipsYPosition = myMotor.hipsY;
        motorBiker.controler.ct_bikerAnimation.hipsZPosition = myMotor.hipsZ;
        motorBiker.controler.ct_bikerAnimation.headLookAtPosition = myMotor.head;
        motorBiker.controler.ct_bikerAnimation.pitchUp = myMotor.pitchUpTran;
        motorBiker.controler.ct_bikerAnimation.pitchDown = myMotor.pitchDownTran;
        motorBiker.controler.ct_bikerAnimation.myMotor = myMotor;
        // Moves the hipsY target to the rider's current hip position, so it starts where the hips
        // already are.
        motorBiker.controler.ct_bikerAnimation.hipsYPosition.position = motorBiker.controler.ct_bikerAnimation.hips.position;

        motorBiker.controler.ct_bikerAnimation.hipsYCloneDown = myMotor.hipsYCloneDown;
        motorBiker.controler.ct_bikerAnimation.hipsYCloneUp = myMotor.hipsYCloneUp;
        motorBiker.controler.ct_bikerAnimation.hipsZCloneBack = myMotor.hipsZCloneBack;
        motorBiker.controler.ct_bikerAnimation.hipsZCloneFront = myMotor.hipsZCloneFront;
        motorBiker.controler.ct_bikerAnimation.hipsOrg = myMotor.hipsOrg;
        }

    /// <summary>
    /// All five types map to the same component name, so every choice adds the same component type.
    /// </summary>
    public void listInit()
        {
        motorList[(int)Motor.MotorType.Base] = "BaseMotor";
        motorList[(int)Motor.MotorType.Elect] = "BaseMotor";
        motorList[(int)Motor.MotorType.Motocross] = "BaseMotor";

        motorList[(int)Motor.MotorType.Oil] = "BaseMotor";
        motorList[(int)Motor.MotorType.Race] = "BaseMotor";
        }

    public void chooseMotor()
        {
        // Teaching mode uses the Race entry whatever motorIndex is.
        if (GameData.isTeach)
            {
            myMotor = motor.AddComponent(motorList[(int)Motor.MotorType.Race]) as Motor;
            return;
            }
        // The as cast yields null if the added component is not a Motor.
        myMotor = motor.AddComponent(motorList[GameData.motorIndex]) as Motor;
        }

    /// <summary>
    /// The idle engine sound is chosen before the ready gate, so it plays even before the race
    /// starts; everything after the gate waits for isGetReady.
    /// </summary>
    void FixedUpdate()
        {
        if (!isAccrate && !isDeAccrate)
            {
            motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOT_ACC);
            }
       
        if (!motorBiker.controler.ct_game.isGetReady)
            {
            return;
            }
        if (!GameData.isOver && !GameData.isFail)
            {
            simulateMotorUsingOtherForce(); //给摩托车另外添加方向力，模拟方向盘
            checkIsStuck();
            }

        // Unlike the steering forces and the stuck check, wheel holding still runs after the
        // finish and stops only on failure.
        if (!GameData.isFail)
            {
            holdMotor();                    //摩托车回正
            }

        // Drive is applied only while the back wheel touches the ground; in the air endRotate is
        // called instead.
        if (isAccrate)
            {
            if (myMotor.backWheel.isContact)
                {
                myMotor.startRotate();      //加速摩托
                myMotor.addForce();         //给摩托添加正向力
                }
            else
                {
                myMotor.endRotate();        //减速摩托
                }
            }
        else
            {
            // With no throttle, grounded wheels damp the velocity; this is skipped during a flame
            // push.
            dropAccInNotDriving();
            myMotor.endRotate();
            }

        // The brake acts only with the throttle off, but the rider lean below follows the brake
        // key alone.
        if (isDeAccrate && !isAccrate)
            {
            myMotor.brake();                //摩托减速
            }

        // While braking, the rider leans forward at 0.8 when only the back wheel is grounded, and
        // the lean ends once the front wheel touches.
        if (isDeAccrate)
            {
            if (myMotor.frontWheel.isContact)
                {
                motorBiker.controler.ct_bikerAnimation.endPitchDown();
                }
            else if (myMotor.backWheel.isContact)
                {
                motorBiker.controler.ct_bikerAnimation.startPitchDown(0.8f);
                }
            }

        // Pitch down wins if both flags are set; the elapsed time since startPitchTime is passed
        // along with titl.
        if (isPitchDown)
            {
            myMotor.pitchDown(Time.time - startPitchTime, titl);  //前跳
            }
        if (isPitchUp && !isPitchDown)
            {
            myMotor.pitchUp(Time.time - startPitchTime, titl);    //后翘
            }

        if (isFlamePush)
            {
            // Example: budget 3 s, elapsed 1.5 s gives index (int)(1.5/3*240) = 120; if the curve
            // there is 0.5 and the last value was 0.45, 0.05*3 = 0.15 s of budget is used.
            if (Time.time - flamePushTime < flamePushAllTime)
                {
                flamePushNewPercent = flamePushCuve[(int)((Time.time - flamePushTime) / flamePushAllTime * 240)];
                GamingStorageData.reduceFlamePush((flamePushNewPercent - flamePushLastPercent) * flamePushAllTime);
                flamePushLastPercent = flamePushNewPercent;
                }
            else
                {
                // Once the duration has passed, the whole remaining budget is passed, so the push
                // can end through the zero check below.
                GamingStorageData.reduceFlamePush(GamingStorageData.flamePushTime);
                }

            if (GamingStorageData.flamePushTime == 0)
                {
                endFlamePush();
                }
            // The Motor's flame push still runs on the step in which the push ends.
            myMotor.flamePush();
            }
        gravityCheck(); 
        }

    /// <summary>
    /// In gravity mode, sets the pitch flags from device tilt each step: above 0.1 pitches up,
    /// below -0.1 pitches down, and the dead zone between ends both pitches. The teaching stages
    /// checked below skip it so tilt does not interfere.
    /// </summary>
    public void gravityCheck()
        {
        if (GameData.isGravity && !GameData.isFail && !GameData.isOver)
            {
            if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Acc)
            {
                return;
            }
            if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Brake)
            {
                return;
            }
            if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.AccToBrake)
            {
                return;
            }
            if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.BrakeToTitl)
            {
                return;
            }
            if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Nitro)
            {
                return;
            }
            if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Handle)
            {
                return;
            }
            // Tilt is applied only when the acceleration reader says a value is available;
            // otherwise the pitch state is left as it was.
            if (motorBiker.controler.ct_acceleration.checkCanGet())
                {
                titl = motorBiker.controler.ct_acceleration.titl;               
                    
                if (titl > 0.1f) //向上倾斜
                    {
                    // In the tilt teaching stage, the first tilt beyond the dead zone completes
                    // that stage.
                    if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Titl)
                        {
                        motorBiker.controler.teachUI.titlEnd();
                        }

                    isPitchDown = false;
                    commonStartPitchUp();
                    gravityState = 1;
                    }
                else if (titl < -0.1f) //向下倾斜
                    {
                    if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Titl)
                        {
                        motorBiker.controler.teachUI.titlEnd();
                        }

                    titl = -titl; //负转正
                    isPitchUp = false;
                    commonStartPitchDown();
                    gravityState = 2;
                    }
                else
                    {
                    // Keeps the brake lean alive: pitch down is not ended while braking with only
                    // the back wheel grounded, matching the startPitchDown(0.8) call in
                    // FixedUpdate.
                    if (!(isDeAccrate && !myMotor.frontWheel.isContact && myMotor.backWheel.isContact))
                        {
                        commonEndPitchDown();
                        }
                    commonEndPitchUp();
                    gravityState = 0;
                    }
                    
                }
            }
        }

    /// <summary>
    /// Per frame it drives wheel smoke, and in the tilt teaching stage it also runs gravityCheck
    /// once 1.2 s of real time have passed since that stage began; real time keeps counting even if
    /// Time.timeScale changes.
    /// </summary>
    void Update()
        {
        if (GameData.isFail || GameData.isOver)
            {
            return;
            }
        myMotor.motorWheelRotateParticle(); //轮胎烟雾
        if (GameData.isTeach && motorBiker.controler.teachUI.myState == TeachUI.STATE.Titl && Time.realtimeSinceStartup - motorBiker.controler.teachUI.titlStartTime > 1.2f)
            {
            gravityCheck();
            }
        }


    /// <summary>
    /// On entering the up state it zeroes the ground coefficient and records which wheels touch, so
    /// simulateMotorUsingOtherForce can spot a later landing. In manual mode gravityState stays 0,
    /// so this happens on every start. The start time is stamped on every call, which in gravity
    /// mode is every step the tilt is held.
    /// </summary>
    public void commonStartPitchUp()
        {
        if (gravityState != 1)
            {
            myMotor.usePitchUpOnGroundCoefficient = 0;
            if (myMotor.frontWheel.isContact)
                {
                isFrontWheelIsContact = true;
                }
            else
                {
                isFrontWheelIsContact = false;
                }

            if (myMotor.backWheel.isContact)
                {
                isBackWheelIsContact = true;
                }
            else
                {
                isBackWheelIsContact = false;
                }
            }
        startPitchTime = Time.time;
        motorBiker.controler.ct_bikerAnimation.startPitchUp(titl);
        motorStartMove();
        isPitchUp = true;
        }
    /// <summary>
    /// Same as commonStartPitchUp for the down direction, using gravityState 2 and the pitch-down
    /// coefficient.
    /// </summary>
    public void commonStartPitchDown()
        {
        if (gravityState != 2)
            {
            myMotor.usePitchDownOnGroundCoefficient = 0;
            if (myMotor.frontWheel.isContact)
                {
                isFrontWheelIsContact = true;
                }
            else
                {
                isFrontWheelIsContact = false;
                }
            if (myMotor.backWheel.isContact)
                {
                isBackWheelIsContact = true;
                }
            else
                {
                isBackWheelIsContact = false;
                }
            }
        startPitchTime = Time.time;
        motorBiker.controler.ct_bikerAnimation.startPitchDown(titl);
        motorStartMove();
        isPitchDown = true;
        }
    /// <summary>
    /// Clears only the flag and the rider animation; coefficients and contact records wait for the
    /// next start.
    /// </summary>
    public void commonEndPitchUp()
        {
        motorBiker.controler.ct_bikerAnimation.endPitchUp();
        isPitchUp = false;
        }
    public void commonEndPitchDown()
        {
        motorBiker.controler.ct_bikerAnimation.endPitchDown();
        isPitchDown = false;
        }

    /// <summary>
    /// Ignored while already pushing or with no budget left. It captures the budget and zeros the
    /// curve cursor so FixedUpdate uses it from the start, and it raises the audio pitch ceiling to
    /// 1.2, saving the old one for endFlamePush.
    /// </summary>
    public void startFlamePush()
        {
        if (isFlamePush)
            {
            return;
            }

        if (GamingStorageData.flamePushTime == 0)
            {
            return;
            }
        GamingStorageData.isFlamePushing = true;
        motorStartMove();

        flamePushLastPercent = flamePushNewPercent = 0;
        isFlamePush = true;
        flamePushTime = Time.time;
        flamePushAllTime = GamingStorageData.flamePushTime;
        motorBiker.controler.followMotor.startFlameShake();
        motorBiker.controler.gamingDisplayUI.shakeAppear(); //涡轮界面
        myMotor.motorFlamePushParticle.start();             //涡轮烟雾
        myMotor.motorGasParticle.end();

        motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOTIR);
        motorBiker.controler.myAudio.oldPitchMax = motorBiker.controler.myAudio.pitchMax;
        motorBiker.controler.myAudio.pitchMax = 1.2f;

        }
    /// <summary>
    /// Runs without checking isFlamePush, so stop and over call it whether or not a push is active;
    /// it swaps the particles back and restores the saved pitch ceiling.
    /// </summary>
    public void endFlamePush()
        {
        GamingStorageData.isFlamePushing = false;
        isFlamePush = false;
        motorBiker.controler.followMotor.endFlameShake();
        motorBiker.controler.gamingDisplayUI.shakeDisappear(); //涡轮界面

        myMotor.motorFlamePushParticle.end();
        myMotor.motorGasParticle.start();

        motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.MOTOR_NOTIR);
        motorBiker.controler.myAudio.pitchMax = motorBiker.controler.myAudio.oldPitchMax;
        
        }


    /// <summary>
    /// Acts only on the press. The boom sound plays if more than one second has passed since the
    /// last release and |vy|+|vz| is at most half of maxVelocity; for example, with maxVelocity 20,
    /// vy 2 and vz 7 give 9 ≤ 10, so it plays.
    /// </summary>
    public void startAcc()
        {
            if (!isAccrate)
            {
            motorBiker.controler.myAudio.startCount = 0;
                accAccrateTime = Time.time;
                motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_ACC);
            if (Time.time - lastAccrateTime > 1f)
                {
                if (Mathf.Abs(myMotor.motorRigidbody.velocity.y) + Mathf.Abs(myMotor.motorRigidbody.velocity.z) <= myMotor.maxVelocity*0.5f)
                    {
                    motorBiker.controler.myAudio.motorBoomChoice(GameData.motorIndex);
                    }
                }                
                isAccrate = true;
                motorStartMove();
            }
        }
 
    /// <summary>
    /// Records the release time used by the one-second window in startAcc.
    /// </summary>
    public void endAcc()
        {
            if (isAccrate)
            {
            motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.MOTOR_START);
            lastAccrateTime = Time.time;
            isAccrate = false;
            motorBiker.controler.ct_audio.endMotorPitch();
        }           
        }
  

    /// <summary>
    /// The first brake press also counts as the first input and starts the run through
    /// motorStartMove.
    /// </summary>
    public void startBrake()
        {
            if (!isDeAccrate)
            {
                isDeAccrate = true;
                motorStartMove();
            myMotor.isBrakeDropGround = false;
        }  
        }
    /// <summary>
    /// On release, locks front wheel rotation, frees the back wheel and ends the brake lean.
    /// </summary>
    public void endBrake()
        {
            if (isDeAccrate)
            {
            myMotor.frontWheel.lockFreezeRotation();
            myMotor.backWheel.allowRotation();
            isDeAccrate = false;
            motorBiker.controler.ct_bikerAnimation.endPitchDown();
            }
        }

    /// <summary>
    /// Manual pitch applies only outside gravity mode, at full strength 1; in gravity mode
    /// gravityCheck owns the pitch flags, so start and end both ignore input.
    /// </summary>
    public void startPitchUp()
        {
        if (GameData.isGravity)
            {
            return;
            }
            if (!isPitchUp)
            {
            titl = 1;
            commonStartPitchUp();
            }
        }
    public void endPitchUp()
        {
        if (isPitchUp)
            {
            if (GameData.isGravity)
                {
                return;
                }
            commonEndPitchUp();
            }
        }

    public void startPitchDown()
        {
        if (GameData.isGravity)
            {
            return;
            }
        if (!isPitchDown)
            {
            titl = 1;
            commonStartPitchDown();
            }
        }
    public void endPitchDown()
        {
        if (isPitchDown)
            {
            if (GameData.isGravity)
                {
                return;
                }
            commonEndPitchDown();
            }
        }

    /// <summary>
    /// Allowed once per second: setCanRaise is invoked one second after each use.
    /// </summary>
    public void raise()
        {
        if (isCanRaise)
            {
            motorBiker.controler.ct_bikerAnimation.raise();
            motorStartMove();
            isCanRaise = false;
            Invoke("setCanRaise", 1);
            myMotor.raise();
            }
        }

    public void setCanRaise()
        {
        isCanRaise = true;
        }

    /// <summary>
    /// Runs each step while racing. It first tracks landings: when a wheel touches down during the
    /// matching pitch, it zeroes that pitch's ground coefficient and restarts the pitch timer.
    /// Then, unless boosting, a grounded bike gets a downward press and angular damping, plus a
    /// levelling impulse when idle; an airborne bike gets drag and a corrective impulse while
    /// rising.
    /// </summary>
    public void simulateMotorUsingOtherForce()
        {
        if (myMotor.backWheel.isContact)
            {
            if (!isBackWheelIsContact && isPitchUp)
                {
                myMotor.usePitchUpOnGroundCoefficient = 0;
                startPitchTime = Time.time;
                isBackWheelIsContact = true;
                }
            }
        else
            {
            if (isBackWheelIsContact)
                {
                isBackWheelIsContact = false;
                }
            }

        if (myMotor.frontWheel.isContact)
            {
            if (!isFrontWheelIsContact && isPitchDown)
                {
                myMotor.usePitchDownOnGroundCoefficient = 0;
                startPitchTime = Time.time;
                isFrontWheelIsContact = true;
                }
            }

        else
            {
            if (isFrontWheelIsContact)
                {
                isFrontWheelIsContact = false;
                }
            }

        if (isFlamePush)
            {
            return;
            }

        if (myMotor.backWheel.isContact || myMotor.frontWheel.isContact) //在地面
            {
            myMotor.motorRigidbody.AddRelativeForce(Vector3.down * myMotor.pressMotorCoefficient, ForceMode.Acceleration);  //给一个向下的力它底盘平整
            // The torque opposes the current angular velocity, scaled by opposeAngularCoefficient,
            // to damp rocking.
            myMotor.motorRigidbody.AddTorque(-myMotor.motorRigidbody.angularVelocity * myMotor.opposeAngularCoefficient, ForceMode.Acceleration); //压制摇晃
            // Levelling applies only with the body clear of the ground and no input held.
            if (!myMotor.motorBody.isContact && !isPitchUp && !isPitchDown && !isAccrate && !isDeAccrate )
                {
                if (myMotor.backWheel.isContact && !myMotor.frontWheel.isContact) //后下
                    {
                    // Front wheel ahead along z: the impulse grows with the gap; e.g. autoAddQue
                    // 0.1, gap 1.3 and total mass 200 give 0.1*1.3/1.3*200 = 20 about x.
                    if (myMotor.frontWheel.transform.position.z > myMotor.backWheel.transform.position.z)
                        {
                        Vector3 torque = new Vector3(autoAddQue * (myMotor.frontWheel.transform.position.z - myMotor.backWheel.transform.position.z) / 1.3f * myMotor.motorAllMass, 0, 0);
                        torQue(torque);
                        }
                    else
                        {
                        // Front wheel behind the back along z: a fixed 0.05 times total mass, in
                        // the opposite direction.
                        Vector3 torque = new Vector3(0.05f * myMotor.motorAllMass, 0, 0);
                        torQue(-torque);
                        }
                    }
                else if (myMotor.frontWheel.isContact && !myMotor.backWheel.isContact) //前下
                    {
                    if (myMotor.frontWheel.transform.position.z > myMotor.backWheel.transform.position.z)
                        {
                        Vector3 torque = new Vector3(autoAddQue * (myMotor.frontWheel.transform.position.z - myMotor.backWheel.transform.position.z) / 1.3f * myMotor.motorAllMass, 0, 0);
                        torQue(-torque);
                        }
                    else
                        {
                        Vector3 torque = new Vector3(0.05f * myMotor.motorAllMass, 0, 0);
                        torQue(torque);
                        }
                    }
                }
            }
        else
            {
            // Both wheels are off the ground in this branch, so this holds whenever the body is
            // not touching either.
            if (!(!myMotor.backWheel.isContact && !myMotor.frontWheel.isContact && myMotor.motorBody.isContact)) //空中
                {
                float posZ = 0, posY = 0;
                // Drag and the impulse apply only while rising; when falling, posY and posZ stay 0
                // and the added force is zero. E.g. coefficient 0.1, vy 5, vz 10 give (0, -0.5,
                // -1).
                if (myMotor.motorRigidbody.velocity.y > 0)
                    {
                    posZ = -myMotor.inAirSlowDownCoefficient * myMotor.motorRigidbody.velocity.z;
                    posY = -myMotor.inAirSlowDownCoefficient * myMotor.motorRigidbody.velocity.y;
                    myMotor.motorRigidbody.AddTorque(new Vector3(myMotor.inAirQueMotorCoefficient, 0, 0), ForceMode.Impulse); //翻回去
                    }
                myMotor.addForce(new Vector3(0, posY, posZ));
                }
            }
        }

    /// <summary>
    /// Applies the torque as an impulse to the motor rigidbody, guarded by null checks on the rider
    /// and motor rigidbodies.
    /// </summary>
    public void torQue(Vector3 torque) //扭力
        {
        if (myMotor.hipsY.rigidbody != null && myMotor.hipsZ.rigidbody.rigidbody != null && myMotor.motorRigidbody != null)
        myMotor.motorRigidbody.AddTorque(torque, ForceMode.Impulse);
        }

    /// <summary>
    /// Adds a force against velocity once per grounded wheel, so two grounded wheels damp twice as
    /// hard.
    /// </summary>
    public void dropAccInNotDriving() //没摁下任何键 衰减加速度
        {
        if (isFlamePush)
            {
            return;
            }
        if (!GameData.isOver && !GameData.isFail)
            {
            if (myMotor.backWheel.isContact)
                {
                myMotor.addForce(-myMotor.motorRigidbody.velocity);
                }
            if (myMotor.frontWheel.isContact)
                {
                myMotor.addForce(-myMotor.motorRigidbody.velocity);
                }
            }
        }

    /// <summary>
    /// One-shot start of the run: later calls return at once until reset clears isStart.
    /// </summary>
    public void motorStartMove()
        {
        if (isStart) 
            {
			return;
			}

        isStart = true;
        GameData.isStart = true;
        motorBiker.controler.ct_motorCheck.isStart = true;
        myMotor.motorGasParticle.start();         //启动后排气
        myMotor.motorStartMove();
        motorBiker.controler.ct_game.playerStart();
        motorBiker.controler.ct_biker.myBiker.startMove();          //骑手动作
        motorBiker.controler.ct_bikerAnimation.startMove();

        GamingStorageData.isStartPlay = false;
        }

    /// <summary>
    /// Invoked 1.2 s after stop; since stop has already ended the throttle, FixedUpdate then
    /// brakes.
    /// </summary>
    public void motorReachGoal()
        {
        isDeAccrate = true;
        }

    /// <summary>
    /// Ends throttle, both pitches and the flame push through their end methods before stopping the
    /// motor at the goal.
    /// </summary>
    public void stop() //到达目的地
        {
        endAcc();
        commonEndPitchDown();
        commonEndPitchUp();
        endFlamePush();
        myMotor.particleEnd();
        myMotor.stop();
        Invoke("motorReachGoal", 1.2f);
        }

    /// <summary>
    /// Clears the input flags directly rather than through their end methods, so the rider
    /// animation end calls are skipped.
    /// </summary>
    public void over() //死亡
        {
        endFlamePush();
        myMotor.particleEnd();
        isAccrate = false;
        isPitchUp = false;
        isPitchDown = false;
        isDeAccrate = false;
        myMotor.over();
        }
    /// <summary>
    /// Pulls each wheel rigidbody toward its reference transform when it drifts in y and z; the
    /// impulse is mass*4 times the factor from checkIsBoundOfBound.
    /// </summary>
    public void holdMotor()
        {
        if (!isStart)
            {
            return;
            }

        float num = checkIsBoundOfBound(myMotor.frontWheel.rigidbody.transform.position, myMotor.frontWheelTransform.position, 0.005f);
        if (num != -1)
            {
            Vector3 force = myMotor.frontWheelTransform.position - myMotor.frontWheel.rigidbody.transform.position;
            force = force.normalized;
            myMotor.frontWheel.rigidbody.AddForce(force * myMotor.frontWheel.rigidbody.mass * 4 * num, ForceMode.Impulse);
            }
        num = checkIsBoundOfBound(myMotor.backWheel.rigidbody.transform.position, myMotor.backWheelTransform.position, 0.005f);
        if (num != -1)
            {
            Vector3 force = myMotor.backWheelTransform.position - myMotor.backWheel.rigidbody.transform.position;
            force = force.normalized;
            myMotor.backWheel.rigidbody.AddForce(force * myMotor.backWheel.rigidbody.mass * 4 * num, ForceMode.Impulse);
            }
        }

    /// <summary>
    /// Returns the squared y/z distance divided by 0.0625 (0.25 squared), capped at 4, or -1 when
    /// the squared distance is no more than distance. E.g. an offset of 0.1 gives 0.01 &gt; 0.005
    /// and a factor of 0.16, and an offset of 0.5 or more gives 4.
    /// </summary>
    public float checkIsBoundOfBound(Vector3 old, Vector3 now, float distance)
        {
        float haveNum = -1;
        if ((old.y - now.y) * (old.y - now.y) + (old.z - now.z) * (old.z - now.z) > distance)
            {
            haveNum = ((old.y - now.y) * (old.y - now.y) + (old.z - now.z) * (old.z - now.z)) / 0.0625f;
            if (haveNum > 4)
                {
                haveNum = 4;
                }
            }
        return haveNum;
        }

    /// <summary>
    /// A fast step (|vy| or |vz| above 8) that moved under 0.03 in both y and z counts as stuck;
    /// after more than 3 such steps in a row each step pushes forward with 0.8 of the bike's
    /// weight. When it moves again, the episode is counted, and if more than 2 episodes fall within
    /// the two-second clear timer, one extra push is applied.
    /// </summary>
    public void checkIsStuck()
        {
        if (Mathf.Abs(myMotor.motorRigidbody.velocity.y) > 8 || Mathf.Abs(myMotor.motorRigidbody.velocity.z) > 8)
            {
            if (Mathf.Abs(myMotor.motorRigidbody.transform.position.y - oldPosition.y) < 0.03f && Mathf.Abs(myMotor.motorRigidbody.transform.position.z - oldPosition.z) < 0.03f)
                {
                isStuckCount++;
                if (isStuckCount > 3)
                    {
                    myMotor.motorRigidbody.AddForce(myMotor.motorRigidbody.transform.forward.normalized * myMotor.motorAllMass * Mathf.Abs(Physics.gravity.y) * 0.8f, ForceMode.Force);
                    }
                }
            else
                {
                if (isStuckCount != 0)
                    {
                    isStuckCount = 0;
                    isStuckAddCount++;
                    isInvokeStuck = true;
                    Invoke("invokeClearStuckAddCount", 2);
                    if (isStuckAddCount > 2)
                        {
                        myMotor.motorRigidbody.AddForce(myMotor.motorRigidbody.transform.forward.normalized * myMotor.motorAllMass * Mathf.Abs(Physics.gravity.y) * 0.8f, ForceMode.Force);
                        }
                    }
                }
            }  
            
        // Updated on every call, slow steps included, so each comparison is with the step just
        // before.
        oldPosition = myMotor.motorRigidbody.position;
        }

    public void invokeClearStuckAddCount()
        {
        isInvokeStuck = false;
        isStuckAddCount = 0;
        }

    /// <summary>
    /// Clears the input flags only, leaving animations, effects and invokes running.
    /// </summary>
    public void teachSetNoUse()
    {
        isPitchUp = false;//检测是否控制摩托车后翘
        isPitchDown = false;
        isAccrate = false;
        isDeAccrate = false;
    }
    }
