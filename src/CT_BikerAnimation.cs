/*
 * Poses the rider against marker transforms on the bike. Each pose sets the hips to a clamped Y/Z
 * base point plus a smoothed offset, snaps hands and feet to their markers, and turns the head
 * toward a look-at point. startPitchUp, startPitchDown, brake and raise set flags and a tilt
 * factor, then reseed nowHipsDiff. updatePose eases toward a target chosen in priority raise,
 * pitch up, pitch down, brake. Nothing runs until hips and hipsYPosition are assigned, as
 * CT_Biker.limbsInit does for hips. over hands the hips to physics.
 */
using UnityEngine;
using System;

public class CT_BikerAnimation : MonoBehaviour {

	public Transform leftFoot;
	public Transform rightFoot;
	public Transform leftHand;
	public Transform rightHand;
	public Transform hips;
	
	public Transform head;

	public Transform leftFootPosition;
	public Transform rightFootPosition;
	public Transform leftHandPosition;
	public Transform rightHandPosition;
	
	public Transform headLookAtPosition;
	
	public Transform motorBodyPosition;
	
	public Vector3 oldMotorBodyPosition;
	
	public Transform hipsZPosition;
	public Transform hipsYPosition;
	public Transform hipsOrg;
	
	public GameObject cubeHipsY;
	public GameObject cubeHipsZ;
	public GameObject cubeHipsPitchDown;
	public GameObject cubeHipsPitchUp;
	
	public Transform hipsZCloneFront;
	public Transform hipsZCloneBack;
	
	public Transform hipsYCloneDown;
	public Transform hipsYCloneUp;
	
	public Transform pitchUp;
	public Transform pitchDown;
	public Transform raisePosition;
	
	public Vector3 nowHipsDiff;
	public Vector3 nowHipsPosition;
	
	public Motor myMotor;
	public Biker myBiker;
	
	public bool isStartMove = false;
	public bool isPitchUp = false;
	public bool isPitchDown = false;
	public bool isBrake = false;
	public bool isRaise = false;
	
	public enum State
	{
		wait,
		startPitchUp,
		startPitchDown
	}
	
	private float vel;
	private float brakeTime;
	private float damp;
	
	private float titl;
	
	private float raiseStartTime;
	private float raiseDownTime = 0.2f;
	
	public void reset()
	{
		isStartMove = false;
		isPitchUp = false;
		isPitchDown = false;
		isBrake = false;
		isRaise = false;
		count = 0;
	}
	
	public void startMove()
	{
		isStartMove = true;
	}
	
	private void Update()
	{
		if(hips == null || hipsYPosition == null)
		{
			return;
		}
		updateHead();
		updatePose();
	}
	
	private int count = 0;
	
	public float y,z;
	
	private void FixedUpdate()
	{
		if(hips == null || hipsYPosition == null)
		{
			return;
		}
		if(GameData.isFail)
		{
			return;
		}
		
		// On small screens count cycles 1 to 99 and poses only when count%5 is 1, 2 or 4, so three
		// of every five fixed steps; updatePose also runs from Update regardless.
		if(GameData.isSmallScreen && !GameData.isOver)
		{
			count ++;
			if(count >= 100)
			{
				count = 1;
			}
			if(count%5 == 1 || count%5 == 4 || count%5 == 2)
			{
				updatePose();
			}
		}
		else
		{
			updatePose();
		}
	}
	
	public void endPitchUp()
	{
		if(isPitchUp)
		{
			isPitchUp = false;
		}
	}
	public void endPitchDown()
	{
		if(isPitchDown)
		{
			isPitchDown = false;
		}
	}
	
	public void startPitchUp(float titl)
	{
		// The parameter hides the field; it is clamped to [-1, 1] (for example 1.7 becomes 1)
		// before being stored in this.titl.
		if(titl>1)
		{
			titl = 1;
		}
		if(titl < -1)
		{
			titl = -1;
		}
		isBrake = false;
		isPitchUp = true;
		isPitchDown = false;
		
		getYZ();
		// Reseeding the offset as last applied hips position minus the current clamped base makes
		// the lerp start where the hips are now instead of jumping.
		nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x,nowHipsPosition.y - y,nowHipsPosition.z - z);
		this.titl = titl;
	}
	
	public void startPitchDown(float titl)
	{
		if(titl > 1)
		{
			titl = 1;
		}
		if(titl < -1)
		{
			titl = -1;
		}
		isBrake = false;
		isPitchDown = true;
		isPitchUp = false;
		
		getYZ();
		nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x,nowHipsPosition.y - y, nowHipsPosition.z - z);
		this.titl = titl;
	}
	
	public void brake()
	{
		if(isBrake)
		{
			return;
		}
		// Ignored when already braking, not moving forward in z, below speed 5 after capping at
		// 12, or within 1 s of the last brake.
		if(myMotor.motorRigidbody.velocity.z <= 0)
		{
			return;
		}
		// The capped speed later scales the lean by vel/12, so speed 9 leans 0.75 of the full
		// pitchDown offset.
		vel = myMotor.motorRigidbody.velocity.magnitude;
		if(vel > 12f)
		{
			vel = 12f;
		}
		if(vel < 5)
		{
			return;
		}
		if(Time.time-brakeTime <= 1f)
		{
			return ;
		}
		brakeTime = Time.time;
		getYZ();
		nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x,nowHipsPosition.y - y, nowHipsPosition.z - z);	
		
		titl = 1.0f;
		
		this.isBrake = true;
	}
	
	public void startAcc()
	{
		isBrake = false;
	}
	
	/// <summary>
	/// updatePose runs the raise in two phases: toward the down marker for raiseDownTime (0.2 s),
	/// then toward the up marker until 0.4 s, then clears isRaise.
	/// </summary>
	public void raise()
	{
		isBrake = false;
		isRaise = true;
		raiseStartTime = Time.time;
		
		titl = 1.0f;
		
		getYZ();
		nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x,nowHipsPosition.y - y, nowHipsPosition.z - z);
	}
	
	public void gravityOver()
	{
		isPitchUp = false;
		isPitchDown = false;
		isBrake = false;
		isRaise = false;
		
		isBrake = false;
	}
	
	public void over()
	{
		myBiker.over();
		// Hips get 2.5 times the bike body's velocity, passed through Func.limitVel, and 4 times
		// its angular velocity.
		hips.rigidbody.velocity = myMotor.motorBody.rigidbody.velocity*2.5f;
		hips.rigidbody.velocity = Func.limitVel(hips.rigidbody.velocity);
		hips.rigidbody.angularVelocity = myMotor.motorBody.rigidbody.angularVelocity*4f;
	}
	
	/// <summary>
	/// Clamps hipsZPosition.z between the two Z clone markers and hipsYPosition.y between the two Y
	/// clone markers, whichever marker is higher; markers at z 2 and 5 with hips at 6 give z = 5.
	/// </summary>
	public void getYZ()
	{
		float minHipsZ,maxHipsZ,minHipsY,maxHipsY;
		
		if(hipsZCloneFront.position.z > hipsZCloneBack.position.z)
		{
			minHipsZ = hipsZCloneBack.position.z;
			maxHipsZ = hipsZCloneFront.position.z;
		}
		else
		{
			minHipsZ = hipsZCloneFront.position.z;
			maxHipsZ = hipsZCloneBack.position.z;
		}
		
		if(hipsZPosition.position.z >= minHipsZ && hipsZPosition.position.z <= maxHipsZ)
		{
			z = hipsZPosition.position.z;
		}
		else if(hipsZPosition.position.z < minHipsZ)
		{
			z = minHipsZ;
		}
		else
		{
			z = maxHipsZ;
		}
		
		if(hipsYCloneUp.position.y > hipsYCloneDown.position.y)
		{
			minHipsY = hipsYCloneDown.position.y;
			maxHipsY = hipsYCloneUp.position.y;
		}
		else
		{
			minHipsY = hipsYCloneUp.position.y;
			maxHipsY = hipsYCloneDown.position.y;
		}
		
		if(hipsYPosition.position.y >= minHipsY && hipsYPosition.position.y <= maxHipsY)
		{
			y = hipsYPosition.position.y;
		}
		else if(hipsYPosition.position.y < minHipsY)
		{
			y = minHipsY;
		}
		else
		{
			y = maxHipsY;
		}
	}
	
	public void updatePose()
	{
		if(GameData.isFail)
		{
			return;
		}
		if(hips == null)
		{
			return;
		}
		getYZ();
		
		// How far the clamped base point sits from hipsOrg in y and z.
		Vector3 hipsOffset = new Vector3(0,y-hipsOrg.position.y,z - hipsOrg.position.z);
		
	
		
		// Lerp factor from the fixed step even when called from Update; at 0.02 s it is 0.06, then
		// times 3 or 2 in the raise phases, 0.8 while pitching, 0.4 while braking.
		damp = 3.0f*Time.fixedDeltaTime;
		
		Vector2 vec = Vector2.zero;
		
		if(isRaise)
		{
			if(Time.time-raiseStartTime < raiseDownTime)
			{
				// vec holds (y, z) toward the target marker: measured from hipsYPosition when it
				// lies between the markers, otherwise the full span between them.
				if(hipsYCloneDown.transform.position.y <= hipsYPosition.position.y && hipsYCloneUp.transform.position.y >= hipsYPosition.position.y)
				{
					vec = new Vector2(hipsYCloneDown.transform.position.y - hipsYPosition.position.y,hipsYCloneDown.transform.position.z - hipsYPosition.transform.position.z);
				}
				else
				{
					vec = new Vector2(hipsYCloneDown.transform.position.y - hipsYCloneUp.transform.position.y,hipsYCloneDown.transform.position.z - hipsYCloneUp.transform.position.z);
				}
				
				damp *= 3;
			}
			else if(Time.time-raiseStartTime < 2.0f*raiseDownTime)
			{
				if(hipsYCloneDown.transform.position.y <= hipsYPosition.position.y && hipsYCloneUp.transform.position.y >= hipsYPosition.position.y)
				{
					vec = new Vector2(hipsYCloneUp.transform.position.y - hipsYPosition.position.y,hipsYCloneUp.transform.position.z - hipsYPosition.transform.position.z);
				}
				else
				{
					vec = new Vector2(hipsYCloneUp.transform.position.y - hipsYCloneDown.transform.position.y,hipsYCloneUp.transform.position.z - hipsYCloneDown.transform.position.z);
				}
				
				damp *= 2;
			}
			else
			{
				isRaise = false;
			}
		}
		else if(isPitchUp)
		{
			damp *= 0.8f;
			
			vec = new Vector2(pitchUp.transform.position.y - hipsYPosition.position.y,pitchUp.transform.position.z - hipsYPosition.position.z);
		}
		else if(isPitchDown)
		{
			damp *= 0.8f;
			vec = new Vector2(pitchDown.transform.position.y - hipsYPosition.position.y,pitchDown.transform.position.z - hipsYPosition.position.z);
		}
		else if(isBrake)
		{
			damp *= 0.4f;
			
			vec = new Vector2(pitchDown.transform.position.y - hipsYPosition.position.y,pitchDown.transform.position.z - hipsYPosition.position.z)*vel/12f;
		}
		
		
		// With no flag set vec stays zero, so the hips ease back to the base point.
		Vector3 targetNowHipsDiff = new Vector3(0,vec.x,vec.y)*titl;
		
		if(isBrake || isPitchUp || isPitchDown || isRaise)
		{
			// Removes the base point's existing y shift from the target, or drops the y target if
			// the shift is larger; target 0.3 with offset 0.1 gives 0.2, target 0.05 gives 0.
			if(Mathf.Abs(targetNowHipsDiff.y)-Mathf.Abs(hipsOffset.y) > 0)
			{
				targetNowHipsDiff = new Vector3(0,targetNowHipsDiff.y-hipsOffset.y,targetNowHipsDiff.z);
			}
			else
			{
				targetNowHipsDiff = new Vector3(0,0,targetNowHipsDiff.z);
			}
		}
		
		
		nowHipsDiff = Vector3.Lerp(nowHipsDiff,targetNowHipsDiff,damp);
		
		// Snaps to the target once z is within 0.0001 so the lerp settles.
		if(Mathf.Abs(nowHipsDiff.z-targetNowHipsDiff.z) < 0.0001f)
		{
			nowHipsDiff = targetNowHipsDiff;
		}
		
		if(isBrake)
		{
			// Brake ends when the z target is effectively zero, which also avoids dividing by it,
			// or once z reaches 94% of the target.
			if(Mathf.Abs(targetNowHipsDiff.z) < 0.0001f)
			{
				isBrake = false;
			}
			else if(Mathf.Abs(nowHipsDiff.z/targetNowHipsDiff.z) >= 0.94f)
			{
				isBrake = false;
			}
		}	
		
		
		nowHipsPosition = new Vector3(hipsYPosition.position.x,y,z) + nowHipsDiff;
		
		// Hips take the bike body's rotation; hands and feet are then snapped to their markers
		// with no blending.
		hips.transform.rotation = motorBodyPosition.transform.rotation;
		hips.transform.position = nowHipsPosition;
		
		leftFoot.transform.position = leftFootPosition.transform.position;
		leftHand.transform.position = leftHandPosition.transform.position;
		
		rightFoot.transform.position = rightFootPosition.transform.position;
		rightHand.transform.position = rightHandPosition.transform.position;
		

	}
	
	public void updateHead()
	{
		if(GameData.isFail)
		{
			return;
		}
		if(head == null)
		{
			return;
		}
		Vector3 forwardVector = (headLookAtPosition.position - head.position);
    	// Forward is world -X and the up hint points from the head to the look-at point.
    	head.rotation = Quaternion.LookRotation(-Vector3.right, forwardVector);
	}
}
