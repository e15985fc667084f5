/*
 * Turns device tilt into a clamped tilt value: Start loads a lookup curve, then checkCanGet
 * samples Input.acceleration.y, maps it through reflectAcc and stores the result in titl.
 */
using UnityEngine;

public  class CT_Acceleration :MonoBehaviour
{
	 public Controler controler;
	 public float titl;
	 public float oldY;
	 public float[]  titlCuve =new float[240];

	void Start()
	{
		titlCuve=Func.parseCurve(controler.curve.titleCuve);
		
	}
	
	public void reset()
	{
		titl=0;
	}
	
	public float reflectAcc(float y)
	{
		// Example: y=-0.5 gives j=120, so the method returns -titlCuve[120]; any |y| of 1 or more
		// uses entry 239.
		int j=(int)(240*Mathf.Abs(y));
		if(j<0)
			j=0;
		if(j>=240)
			j=239;
		return y==0?0:y/Mathf.Abs(y)*titlCuve[j];
	}
	public bool checkCanGet()
	{
		Vector3 acc=Vector3.zero;
		acc=Input.acceleration;
		// Readings within 0.03 of the last accepted y are ignored, and the method returns false.
		if(Mathf.Abs(acc.y-oldY)>=0.03f)
		{
			oldY=acc.y;
			float a=reflectAcc(acc.y);
			if(controler.ct_motor.myMotor.backWheel.isContact
				||controler.ct_motor.myMotor.frontWheel.isContact
				||controler.ct_motor.myMotor.motorBody.isContact)
			{
				a*=0.8f;
			}
			if(a>1.25f)
				titl=1.25f;
			else if(a<-1.25f)
				titl=-1.25f;
			else
				titl=a;
			return true;
		}
		return false;
	}

}
