/*
 * Turns the motor's physics state into airtime, flip counts and flame rewards during a run, and
 * corrects sudden velocity changes. Update calls checkAirTime and then checkIsRotate, while
 * FixedUpdate calls checkIsDownhill and then checkIsGetStuck. All four are skipped until isStart
 * is true and while GameData.isFail or isOver is set. checkIsRotate collects flips into two lists,
 * and on grounded frames checkAirTime hands them to checkRotateCountOnce, which files them per
 * jump in GamingStorageData. reset clears the flags and the stored velocity for a new run.
 */
using UnityEngine;
using System.Collections.Generic;

//motor 碰撞
public class CT_MotorCheck : MonoBehaviour {
    public Controler controler;

    public Motor myMotor;

    public bool isStart;

    public bool middleIsInAir;

    /// <summary>
    /// 1 when flip tracking began with a positive quaternion dot, 0 when it began with a negative
    /// one; this picks which count band applies.
    /// </summary>
    public float startDot;

    public List<int> forwardRotationCountList = new List<int>();
    public List<int> negaviteRotationCountList = new List<int>();

    public bool isForward;

    public float pitchDownTime;

    public float pitchUpTime;

    public float startTime;

    public float inAirStartTime;

    public float inAirFlameStartTime;

    public bool isInAir;


    public bool isTrueInAir;

    /// <summary>
    /// Velocity from the previous physics step. It is zero after reset, so a first step with a z
    /// speed above 35 is clamped back to zero.
    /// </summary>
    private Vector3 oldVel;

    bool isInFans;
    void Start() {
        myMotor = controler.ct_motor.myMotor;
        forwardRotationCountList.Clear();
    }

    void Update() {

        if (!isStart || GameData.isFail || GameData.isOver) {
            return;
        }
        checkAirTime();
        checkIsRotate();
    }

    void FixedUpdate() {
        if (!isStart || GameData.isFail || GameData.isOver) {
            return;
        }
        checkIsDownhill();

        checkIsGetStuck();
    }

	public void reset()
	{
		middleIsInAir = false;
		isInAir = false;
		isTrueInAir = false;
		isStart = false;
		oldVel = Vector3.zero;
		isInFans = false;
	}

    //检测是否被卡住
    public void checkIsGetStuck() {
        // Skipped while flame pushing or with a heavy object, so velocity jumps in those states
        // are left alone.
        if (GamingStorageData.isFlamePushing) {
            return;
        }
        if (GameData.isHeavyObj) {
            return;
        }


        // A z-speed change above 35 in one physics step is undone by restoring the last step's
        // velocity, and the restored value then becomes the new baseline.
        if (Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.z - oldVel.z) > 35f) {
            controler.ct_motor.myMotor.motorRigidbody.velocity = oldVel;
        }
        oldVel = controler.ct_motor.myMotor.motorRigidbody.velocity;



    }

    //检测是否在下坡 --- 如果是再加速
    public void checkIsDownhill() {
        // Only coasting is boosted: any of isAccrate, isDeAccrate, isPitchDown or isPitchUp, a
        // wheel off the ground, or a z speed under 0.4 skips it.
        if (controler.ct_motor.isAccrate || controler.ct_motor.isDeAccrate || controler.ct_motor.isPitchDown
            || controler.ct_motor.isPitchUp) {
            return;
        }

        if (!controler.ct_motor.myMotor.frontWheel.isContact || !controler.ct_motor.myMotor.backWheel.isContact) {
            return;
        }


        float angle;

        float angleOffset;

        if (Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.z) < 0.4f) {
            return;
        }

        angle = controler.ct_motor.myMotor.motorRigidbody.transform.eulerAngles.x;
        angleOffset = 6f;

        // eulerAngles.x lies in 0–360, so 280–350 mirrors 10–80 on the other side, and each side
        // boosts only when z velocity has the matching sign. The factor is 1 + fixedDeltaTime * (3
        // + 3 * (angle - 10) / 70) * 1.6; at 45° with fixedDeltaTime 0.02 that is 1 + 0.02 * 4.5 *
        // 1.6 = 1.144 per step.
        if (angle >= 10 && angle <= 80) {
            if (controler.ct_motor.myMotor.motorRigidbody.velocity.z > 0) {
                controler.ct_motor.myMotor.motorRigidbody.velocity *= Time.fixedDeltaTime * ((angle - 10) / 70 * angleOffset / 2 + angleOffset / 2) * 1.6f + 1f;
            }
        }
        else if (angle >= 280 && angle <= 350) {
            if (controler.ct_motor.myMotor.motorRigidbody.velocity.z < 0) {
                controler.ct_motor.myMotor.motorRigidbody.velocity *= Time.fixedDeltaTime * ((350 - angle) / 70 * angleOffset / 2 + angleOffset / 2) * 1.6f + 1f;
            }
        }



    }


    //检查在天上的时间
    public void checkAirTime() {

        // isInFans ends true as soon as any fan reports it, because the loop stops there, and
        // false otherwise. With an empty fanList it keeps its last value.
        for (int i = 0; i < controler.ct_game.scene.fanList.Count; i++) {
            if (controler.ct_game.scene.fanList[i].isInFans) {
                isInFans = true;
                break;
            }
            else {
                isInFans = false;
            }
        }

        //没有轮子接触
        if (!myMotor.frontWheel.isContact && !myMotor.backWheel.isContact && !myMotor.motorBody.isContact
            && !myMotor.motorBoxCollider.isContact && !isInFans) {
            if (!isInAir)
            {
                isInAir = true;
                inAirStartTime = Time.time;
                inAirFlameStartTime = Time.time;
            }

        }
        else {//不是所有轮子都液接触
            
            // The recorded duration runs from takeoff and includes the first limitInAirTime
            // seconds; short hops below the limit add nothing.
            if (isTrueInAir) {
                GamingStorageData.inAirTime += Time.time - inAirStartTime;
                GamingStorageData.inAirTimeOnce.Add(Time.time - inAirStartTime);


            }
            // Runs on every grounded frame, and the lists are cleared each time, so counts are
            // appended only when flips happened since the last call.
            checkRotateCountOnce();

            // Hides the airtime display 2 s after grounding; the airborne branch cancels pending
            // calls once airtime counts again.
            Invoke("delayUnDisplayInAirTime", 2);
            isInAir = false;

            isTrueInAir = false;




        }

        //在天上计时
        if (isInAir) {

            if (Time.time - inAirStartTime > AdjustData.limitInAirTime) {
                isTrueInAir = true;
            }

            if (isTrueInAir) {
                CancelInvoke("delayUnDisplayInAirTime");
                controler.gamingDisplayUI.displayInAirTime(Time.time - inAirStartTime);
                // inAirFlameStartTime stays at takeoff until the limit passes, so the first
                // counted frame adds about 2 / 6 * 3 = 1 at once. After that, each frame adds half
                // its own length.
                GamingStorageData.addFlamePush((Time.time - inAirFlameStartTime) / AdjustData.maxInAirTimeToMaxFlameTime * AdjustData.maxFlameTime);
                inAirFlameStartTime = Time.time;
            }
        }

    }

    public void checkRotateCountOnce() {
        int count = forwardRotationCountList.Count;
        if (count != 0) {
            GamingStorageData.forwardRotationCountOnce.Add(count);
        }
        count = negaviteRotationCountList.Count;
        if (count != 0) {
            GamingStorageData.negativeRotationCountOnce.Add(count);
        }
        forwardRotationCountList.Clear();
        negaviteRotationCountList.Clear();
    }

    public void delayUnDisplayInAirTime() {
        controler.gamingDisplayUI.unDisplayInAirTime();
    }
    /// <summary>
    /// 检测是否翻车
    /// </summary>
    public void checkIsRotate() {
        if (myMotor == null) {
            myMotor = controler.ct_motor.myMotor;
        }


        float limitUp = 0.5f;
        float limitDown = 0.95f;

        //up [0,0]->下限，[0,1]->上限
        float[,] limits = new float[2, 2];
        limits[0, 0] = 0.3f;
        limits[0, 1] = 0.4f;

        //down
        limits[1, 0] = -0.4f;
        limits[1, 1] = -0.3f;

        float startTopLimit = -1f;
        float countTopLimit = -0.4f;

        // Quaternion.Dot with identity is the cosine of half the rotation angle, signed by the
        // quaternion's hemisphere. A dot of 0.95 is about 36° of tilt and 0.5 is 120°.
        float dot = Quaternion.Dot(myMotor.motorRigidbody.rotation, Quaternion.identity);

        //进入中转
        if (!myMotor.backWheel.isContact && !myMotor.frontWheel.isContact && !myMotor.motorBody.isContact && !isInFans) {


            //开始检测车子往上名翻滚，只有往上翻滚过程中离开地面才会被检测，反过来则不会
            if (dot < limitDown && dot > limitUp) {
                middleIsInAir = true;
                startDot = 1f;
                startTime = Time.time;
                pitchUpTime = 0;
                pitchDownTime = 0;
            }

            //开始检测车子往下翻滚
            if (dot < -limitUp && dot > -limitDown) {
                middleIsInAir = true;
                startDot = 0f;
                startTime = Time.time;
                pitchUpTime = 0;
                pitchDownTime = 0;
            }


        }

        if (middleIsInAir) {
            //车轮或车身接触到了地面，跳出跳转循环
            for (int i = 0; i < 2; i++) {
                // Contact while the dot's magnitude is between 0.3 and 0.4 ends tracking without a
                // count; both bands are checked whatever startDot is.
                if (dot < limits[i, 1] && dot > limits[i, 0] && startDot == 1f) {
                    if (myMotor.backWheel.isContact || myMotor.frontWheel.isContact || myMotor.motorBody.isContact
                        || isInFans) {
                        middleIsInAir = false;
                    }
                }
                if (dot > -limits[i, 1] && dot < -limits[i, 0] && startDot == 0f) {
                    if (myMotor.backWheel.isContact || myMotor.frontWheel.isContact || myMotor.motorBody.isContact
                        || isInFans) {
                        middleIsInAir = false;
                    }
                }
            }

            //检测前翻或后翻的时间
            if (myMotor.ct_motor.isPitchUp) {
                // Whichever pitch input was held longer during tracking decides the flip
                // direction, and more pitch-down time counts as forward.
                pitchUpTime += Time.time - startTime;
                startTime = Time.time;
            }
            if (myMotor.ct_motor.isPitchDown) {
                pitchDownTime += Time.time - startTime;
                startTime = Time.time;
            }


            //到计数点
            if ((startDot == 1f && dot > startTopLimit && dot < countTopLimit )||
                (startDot == 0f && dot < -startTopLimit && dot > -countTopLimit )) {
                if (!myMotor.backWheel.isContact && !myMotor.frontWheel.isContact && !myMotor.motorBody.isContact
                        && !isInFans) {
                    isForward = false;
                    if (pitchUpTime < pitchDownTime) {
                        isForward = true;
                    }
                    controler.gamingDisplayUI.displsyRatateCount(1, isForward);
                    if (isForward) {
                        GamingStorageData.forwardRotationCount += 1;
                        forwardRotationCountList.Add(1);

                    }
                    else {
                        GamingStorageData.negativeRotationCount += 1;
                        negaviteRotationCountList.Add(1);
                    }
                    GamingStorageData.addFlamePush(AdjustData.maxFlameTime / AdjustData.maxRotateCountToMaxFlameTime);
                }



                // Tracking ends at the count point even when a wheel, the body or a fan was in
                // contact, in which case nothing is counted.
                middleIsInAir = false;

                if (GameData.isTeach) {
                    controler.teachUI.titlTipsEnd();
                    if (controler.teachUI.myState == TeachUI.STATE.TitlToNitroTips) controler.teachUI.NitroTipsStart();
                }
            }
        }
    }




}
