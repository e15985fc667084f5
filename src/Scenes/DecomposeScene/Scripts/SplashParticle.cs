/*
 * Splash effect at the back wheel's contact point, emitted along the wheel's velocity direction
 * there at speed 10 when the debug flag allows. end stops emission but leaves the object active.
 */
using UnityEngine;

public class SplashParticle : BaseParticle{

	public override void start ()
	{
		if(DebugGame.isParticleSystemHave)
		{
			isStart = true;
			gameObject.active = true;
			gameObject.transform.position = ct_particle.controler.ct_motor.myMotor.backWheel.point;
			particleEmitter.worldVelocity = ct_particle.controler.ct_motor.myMotor.backWheel.wheelRigidbody.GetPointVelocity(ct_particle.controler.ct_motor.myMotor.backWheel.point).normalized * 10;
			particleEmitter.emit = true;
		}
	}
	
	public override void end ()
	{
		isStart = false;
		particleEmitter.emit = false;
	}
}
