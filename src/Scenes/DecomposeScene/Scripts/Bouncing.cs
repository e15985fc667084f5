/*
 * Jump pad for the motor. buildBounce reads force and angle from the object's name and caches the
 * motor. A motor collision near either wheel then plays the bounce animation and applies an
 * impulse 0.05 s later. isStop blocks new triggers until it is re-armed 0.2 s after a bounce.
 */
using UnityEngine;

public class Bouncing : MonoBehaviour {
	
	public const string BOUNCE = "bounce";
	public float force = 0;
	
	public Motor myMotor;
	
	public float angle;
	
	public float angleSin;
	
	public float angleCos;
	
	public bool isStop= true;
	
	public float size = 1.5f;
	
	public void buildBounce(string name, Controler controler)
	{
		// With no parameters the force is 6 and the angle 0. Otherwise para[1] is the force and
		// the optional para[2] is the angle in degrees. For example, force 6 becomes 8.4 after the
		// 1.4 scaling.
		string[] para = name.Split(GlobalDefine.Seperator_Para_Array);
		if(para.Length == 1)
		{
			force = 6;
			angle = 0;
		}
		else
		{
			force = Func.parseStr(para[1]);
			if(para.Length >2)
			{
				angle = Func.parseStr(para[2]);
			}
		}
		force *= 1.4f;
		// Angle 0 gives direction (0,1,0), straight up, and 90 points along +z.
		angleSin = Mathf.Sin(angle*Mathf.PI/180);
		angleCos = Mathf.Cos(angle*Mathf.PI/180);
		
		myMotor = controler.ct_motor.myMotor;
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("motor"))
		{
			if(GameData.isOver || GameData.isFail)
			{
				return;
			}
			if(gameObject.transform.position.z +size> myMotor.backWheel.transform.position.z && gameObject.transform.position.z - size <myMotor.backWheel.transform.position.z)
			{
				if(isStop)
				{
					animation.wrapMode = WrapMode.Once;
					animation.Play(BOUNCE);
					isStop = false;
					Invoke("addForce",0.05f);
					Invoke("setCanUse",0.2f);
				}
			}
			else if(gameObject.transform.position.z +size> myMotor.frontWheel.transform.position.z && gameObject.transform.position.z - size <myMotor.frontWheel.transform.position.z)
			{
				if(isStop)
				{
					animation.wrapMode = WrapMode.Once;
					animation.Play(BOUNCE);
					isStop = false;
					Invoke("addForce",0.05f);
					Invoke("setCanUse",0.2f);
				}
			}
			
		}
	}
	
	private void setCanUse()
	{
		isStop = true;
	}
	
	private void addForce()
	{
		if(GameData.isFail)
		{
			return;
		}
		myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOUNCE);
		float nowAngle = myMotor.motorRigidbody.transform.eulerAngles.x;
		
		// Pitch in (0,90) is shifted into (270,360). Anything else outside [270,360], including
		// exactly 0, becomes 360.
		if(0<nowAngle && nowAngle < 90)
		{
			nowAngle += 270;
		}
		if(nowAngle>=270 && nowAngle <= 360)
		{
			
		}
		else
		{
			nowAngle = 360;
		}
		// The scale is 1 - 0.25*(360-s-|a-s|)/(360-s), with s = sliderAngle and a = pitch. For
		// example, with s=300, a=360 gives factor 1 and a=300 gives 0.75. The same impulse goes to
		// all three bodies.
		myMotor.motorRigidbody.AddForce(new Vector3(0,angleCos,angleSin)*(1-(360-myMotor.sliderAngle-Mathf.Abs(nowAngle-myMotor.sliderAngle))/(360-myMotor.sliderAngle)*0.25f)*force,ForceMode.Impulse);
		myMotor.frontForkRigidbody.AddForce(new Vector3(0,angleCos,angleSin)*(1-(360-myMotor.sliderAngle-Mathf.Abs(nowAngle-myMotor.sliderAngle))/(360-myMotor.sliderAngle)*0.25f)*force,ForceMode.Impulse);
		myMotor.motorSupportRigidbody.AddForce(new Vector3(0,angleCos,angleSin)*(1-(360-myMotor.sliderAngle-Mathf.Abs(nowAngle-myMotor.sliderAngle))/(360-myMotor.sliderAngle)*0.25f)*force,ForceMode.Impulse);
	}
}
