/*
 * Drives a chase camera rig whose LateUpdate acts only in the wait state and stops while
 * GameData.isInSea is set. It follows the motor rigidbody, or else the biker root, damps height
 * and z, and yaws the parent3 rig and widens the field of view by how far the target leads the
 * lagged z. lerpStart then start enable the z follow, die chains featureStart and featureEnd
 * through Invoke, resultAnimation swings the view, and reset cancels those timers and restores
 * defaults.
 */
using UnityEngine;

public class FollowMotor : MonoBehaviour {

	public CT_Motor ct_motor;
	public CT_Biker ct_biker;

	public FlameShake flameShake;
	public GameObject parent2;
	public GameObject parent1;
	public GameObject parent3;
	public GameObject parent4;

	public STATE state;
	public Transform target;

	Vector3 lookAtDiff;
	float lookAtDiffY;
	float lookAtDiffYStart = 0.4f;
	float lookAtDiffYEnd = 1.1f;
	float lookAtDiffZ;
	float lookAtDiffZStart = 1.0f;
	float lookAtDiffZEnd = 3.0f;
	float lookAtTargetZPlaneMax = 1.0f;
	float lookAtTargetZPlaneMin = -1.0f;

	public float distance = 14.0f;
	float dieDistance = 9.0f;
	public float height = 2.0f;
	float dieHeight = 1.8f;
	float heightDamping = 2.0f;
	float dieDamping = 1.0f;
	float startAngle = 5.0f;
	float angle = 5.0f;
	float targetLerpZ = 0.0f;
	float diffTargetZ = 0.0f;
	float diffTargetLerpZ = 0.0f;
	float zDamping = 0.0f;
	float overLookAtZ = 3.0f;

	float cameraFieldOverFaild = 36;
	float cameraFieldShake = 28;
	float cameraFieldStop = 22;
	float cameraFieldMoveDiff = 8;
	float cameraFieldDamping = 1;

	public bool isDie = false;
	public bool isFeature = false;
	public bool isRotate = false;
	float rotateStartTime = 0;
	bool isShake = false;

	public Camera guiModelCamera;

	public enum STATE
	{
		wait,
		die,
		start,
		end
	}

	/// <summary>
	/// Restores every value that die, featureEnd and resultAnimation change; CancelInvoke drops
	/// pending featureStart, featureEnd or staticAnimation calls so a mid-sequence reset stays
	/// reset. zDamping returns to 0, freezing the z follow until lerpStart.
	/// </summary>
	public void reset(){

		parent1.animation.Stop();
		parent2.animation.Stop();
		parent4.animation.Stop();

		parent1.gameObject.transform.position = Vector3.zero;
		parent2.gameObject.transform.position = Vector3.zero;
		parent3.gameObject.transform.position = Vector3.zero;
		parent4.gameObject.transform.position = Vector3.zero;
		gameObject.transform.position = Vector3.zero;

		CancelInvoke();

		state = STATE.wait;
		lookAtDiff = Vector3.zero;
		targetLerpZ = diffTargetZ = diffTargetLerpZ = rotateStartTime = zDamping = 0; 

		dieHeight = 1.8f;
		height = 2.0f;
		distance = 14.0f;
		angle = 5.0f;
		overLookAtZ = 3.0f;
		dieDistance = 9.0f;
		heightDamping = 2.0f;
		dieDamping = 1.0f;
		isDie = false;
		isFeature = false;
		isShake = false;
		isRotate = false;

	}

	void Awake(){
		guiModelCamera.aspect = 5.0f/3.0f;
	}

	void LateUpdate () {

		if(GameData.isInSea){
			return;
		}

		if(state == STATE.wait){

			if(isDie){
				distance = Mathf.Lerp(distance,dieDistance,dieDamping*Time.deltaTime);
				height = Mathf.Lerp(height,dieHeight,dieDamping*Time.deltaTime);
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView,cameraFieldOverFaild,cameraFieldDamping*Time.deltaTime);
				if(Mathf.Abs(camera.fieldOfView - cameraFieldOverFaild) < 0.0001f){
					camera.fieldOfView = cameraFieldOverFaild;
				}
			}

			if(isFeature){
				distance = Mathf.Lerp(distance,dieDistance/2.0f,dieDamping*Time.deltaTime);
				height = Mathf.Lerp(height,dieHeight/2.0f,dieDamping*Time.deltaTime);
			}

			// While failed but not over, the camera looks straight at the biker root with no
			// offset; otherwise it prefers the motor rigidbody while one exists.
			if(!GameData.isFail || GameData.isOver){

				if(ct_motor.myMotor.motorRigidbody != null){
					target = ct_motor.myMotor.motorRigidbody.transform;
				}else{
					target = ct_biker.myBiker.root.transform;
				}

				if(GameData.isOver){
					overLookAtZ = Mathf.Lerp(overLookAtZ,-6,Time.deltaTime*0.35f);
					lookAtDiff = new Vector3(0,0.5f,overLookAtZ);
					camera.fieldOfView = Mathf.Lerp(camera.fieldOfView,cameraFieldOverFaild,cameraFieldDamping*Time.deltaTime);
					if(Mathf.Abs(camera.fieldOfView - cameraFieldOverFaild) < 0.0001f){
						camera.fieldOfView = cameraFieldOverFaild;
					}
				}else{
					lookAtDiff = new Vector3(0,lookAtDiffY,lookAtDiffZ);	
				}
			}else{
				target = ct_biker.myBiker.root.transform;
				lookAtDiff = Vector3.zero;
			}
			



			float wantedHeight = target.position.y + height;
			float currentHeight = parent3.transform.position.y;

			// Airborne means neither wheel touching: rising pushes damping toward 5 so height
			// keeps up, falling lowers it toward 0.7 so the camera trails the drop, and on the
			// ground it eases back to 2.
			if(ct_motor.myMotor.motorRigidbody != null && !ct_motor.myMotor.backWheel.isContact && !ct_motor.myMotor.frontWheel.isContact){
				if(ct_motor.myMotor.motorRigidbody.velocity.y > 0){
					heightDamping = Mathf.Lerp(heightDamping,5,4*Time.deltaTime);
					snapIfNear(ref heightDamping,5);
				}else{
					heightDamping = Mathf.Lerp(heightDamping,0.7f,4*Time.deltaTime);
					snapIfNear(ref heightDamping,0.7f);
				}
			}else{
				heightDamping = Mathf.Lerp(heightDamping,2,4*Time.deltaTime);
				snapIfNear(ref heightDamping,2);
			}
			
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);
			snapIfNear(ref currentHeight, wantedHeight);

			// With zDamping 0, as after reset, t is 0 and targetLerpZ stays put; diffTargetZ is
			// how far the target leads this lagged z.
			targetLerpZ = Mathf.Lerp(targetLerpZ,target.position.z,zDamping*Time.deltaTime);
			snapIfNear(ref targetLerpZ,target.position.z);

			diffTargetZ = target.position.z - targetLerpZ;
			diffTargetLerpZ = Mathf.Lerp(diffTargetLerpZ,diffTargetZ,zDamping*0.5f*Time.deltaTime);
			snapIfNear(ref diffTargetLerpZ,diffTargetZ);
			

			// Clamping the lead to ±1 bounds the yaw: with the default angle 5, wantedAngle = 5 +
			// 5 × lead ranges from 0 to 10 degrees.
			if(diffTargetLerpZ > lookAtTargetZPlaneMax){
				diffTargetLerpZ = lookAtTargetZPlaneMax;
			}
			if(diffTargetLerpZ < lookAtTargetZPlaneMin){
				diffTargetLerpZ = lookAtTargetZPlaneMin;
			}

            Quaternion rotation = Quaternion.identity;
			
			if(!isRotate){
				var wantedAngle = startAngle + angle*diffTargetLerpZ;
				rotation = Quaternion.Euler(0, wantedAngle, 0);

				if(isShake){
					camera.fieldOfView = Mathf.Lerp(camera.fieldOfView,cameraFieldShake,cameraFieldDamping*Time.deltaTime);
					if(Mathf.Abs(camera.fieldOfView - cameraFieldShake) < 0.0001f){
						camera.fieldOfView = cameraFieldShake;
					}
				}else{

					// Only forward lead widens the view: target FOV = 22 + 8 × lead, so 22 at rest
					// and up to 30 at lead 1.
					float forwardDiffZ = diffTargetLerpZ;
					if(forwardDiffZ < 0){
						forwardDiffZ = 0;
					}

					camera.fieldOfView = Mathf.Lerp(camera.fieldOfView,forwardDiffZ*cameraFieldMoveDiff + cameraFieldStop,cameraFieldDamping*Time.deltaTime);
					if(Mathf.Abs(camera.fieldOfView - (forwardDiffZ*cameraFieldMoveDiff + cameraFieldStop)) < 0.0001f){
						camera.fieldOfView = forwardDiffZ*cameraFieldMoveDiff + cameraFieldStop;
					}
				}
				// Maps FOV linearly onto the look-at offset, read into lookAtDiff on the next
				// frame: FOV 22 gives y 0.4, z 1.0; 30 gives 1.1, 3.0; the shake FOV 28 gives
				// 0.925, 2.5.
				lookAtDiffY = (camera.fieldOfView - cameraFieldStop)/cameraFieldMoveDiff * (lookAtDiffYEnd - lookAtDiffYStart) + lookAtDiffYStart;
				lookAtDiffZ = (camera.fieldOfView - cameraFieldStop)/cameraFieldMoveDiff * (lookAtDiffZEnd - lookAtDiffZStart) + lookAtDiffZStart;
			}else{
				
				// Mathf.Lerp clamps t, so the yaw swings from angle to -35 over 0.5 s after
				// resultAnimation and then holds.
				rotation = Quaternion.Euler(0, Mathf.Lerp(angle,-35,((Time.time - rotateStartTime)/0.5f)), 0);
			}
			
			
			parent3.transform.position = new Vector3(target.position.x, target.position.y, targetLerpZ);

			
			parent3.transform.position -= rotation * Vector3.left * distance;
			
			parent3.transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

			transform.LookAt(target.transform.position + lookAtDiff);
		
		}else if(state == STATE.start){

		}

	}

	public void lerpStart(){

		// Needs motorRigidbody set; places the rig 5 up and 10 along z from it, and seeds the z
		// lag from this camera's z so the follow starts from here at zDamping 2.
		parent3.transform.position = ct_motor.myMotor.motorRigidbody.position + new Vector3(0,5,10);
		
		targetLerpZ = transform.position.z;
		zDamping = 2.0f;

		camera.fieldOfView = cameraFieldStop;

	}

	public void start(){
		zDamping = 6.0f;
	}

	/// <summary>
	/// After 1 s featureStart eases toward half the die distance and height (4.5, 0.9), and 2 s
	/// later featureEnd pulls slowly, at damping 0.1, out to distance 18 and height 3.
	/// </summary>
	public void die(){

		parent2.animation.Play("dieShake");

		isDie = true;
		Invoke("featureStart",1);
	}

	public void featureStart(){
		isFeature = true;
		isDie = false;

		Invoke("featureEnd",2);
	}

	public void featureEnd(){
		isDie = true;
		isFeature = false;

		dieDamping = 0.1f;
		dieHeight = 3.0f;
		dieDistance = 18.0f;
	}

	public void startFlameShake(){
		flameShake.startShake();
		isShake = true;
	}

	public void endFlameShake(){
		flameShake.endShake();
		isShake = false;
	}

	public void shake(){
		parent1.animation.Play("dropShake");
	}

	public void resultAnimation(){
		// angle becomes the swing's start yaw, for example angle 5 and lead 1 give -10 + 2.5 =
		// -7.5; height drops to 1 and the static loop starts after 3 s.
		angle = -10 + angle * diffTargetLerpZ/2;
		isRotate = true;
		rotateStartTime = Time.time;
		height = 1;
		Invoke("staticAnimation",3);
	}

		public void staticAnimation(){
			parent1.animation.wrapMode = WrapMode.Loop;
			parent1.animation.Play("static");
		}


	/// <summary>
	/// Lerp by a fraction of deltaTime only approaches its goal, so values within 0.0001 are
	/// snapped exactly onto it.
	/// </summary>
	public void snapIfNear(ref float a, float b){
		if(Mathf.Abs(a-b) < 0.0001f){
			a = b;
		}
	}
}
