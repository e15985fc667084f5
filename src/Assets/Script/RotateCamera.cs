/*
 * Slowly spins the camera, and on request eases it to lookAtMotorGoal's rotation along a sampled
 * curve; startRotate resumes the spin half a second later.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	private bool isStartRotate = true;
	private bool isStartLookAtMotor;
	
	public Curve myCurve;
	private float[] lookAtMotorCurve=new float[240];
	
	private float lookAtMotorStartTime;
	private float lookAtTime = 0.3f;
	public Transform lookAtMotorGoal;
	private Quaternion oldQue;
	
	void Start () {
		lookAtMotorCurve = Func.parseCurve(myCurve.garageCameraMoveCurve);
	}
	
	public void startLookAtMotor() {
		// Cancels any pending rotateNow so the spin cannot resume mid-look.
		CancelInvoke();
		isStartRotate = false;
		isStartLookAtMotor = true;
		lookAtMotorStartTime = Time.time;
		oldQue = transform.rotation;
		// Time is 1.5 s per 180 degrees of yaw away from 194; a yaw of 104 gives 0.75 s.
		lookAtTime = Mathf.Abs(transform.eulerAngles.y - 194f) / 180f * 1.5f;
	}
	
	public void startRotate() {
		Invoke("rotateNow",0.5f);
	}
	
	public void rotateNow() {
		isStartRotate = true;
		isStartLookAtMotor = false;
	}
	void Update () {
		if(isStartRotate) {
			transform.Rotate(Vector3.up, 6 * Time.deltaTime);
		}
		
		
		if(isStartLookAtMotor) {
			if(Time.time-lookAtMotorStartTime >= lookAtTime) {
				// Clamping elapsed time keeps the index at most 239, so this last frame uses the
				// final sample.
				lookAtMotorStartTime = Time.time - lookAtTime;
				isStartLookAtMotor = false;
			}
			transform.rotation = Quaternion.Lerp(oldQue,
			                                     lookAtMotorGoal.rotation,
			                                     lookAtMotorCurve[(int)((Time.time-lookAtMotorStartTime) / lookAtTime * 239)]);
		}
	}
}
