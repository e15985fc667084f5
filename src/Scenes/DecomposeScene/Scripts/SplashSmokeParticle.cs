/*
 * Smoke 0.2 above the back wheel's contact point when the debug flag allows. end only stops
 * emission and leaves the object active.
 */
using UnityEngine;

public class SplashSmokeParticle : BaseParticle{
	
	public override void start ()
	{
		if(DebugGame.isParticleSystemHave)
		{
			
			isStart = true;
			gameObject.active = true;
			gameObject.transform.position = ct_particle.controler.ct_motor.myMotor.backWheel.point + new Vector3(0,0.2f,0);
			particleEmitter.emit = true;
		}
	}
	
	public override void end ()
	{
		isStart = false;
		particleEmitter.emit = false;
	}
}
