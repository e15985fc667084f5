using UnityEngine;

// 4 m past the finish, and 2.5 s after it at the latest: the bike stands still
public class StopMotorTrigger : BaseTrigger
{
	public override void trigger()
	{
		Rigidbody body = ct_game.controler.ct_motor.myMotor.motorRigidbody;
		body.velocity = Vector3.zero;
		body.isKinematic = true;
	}
}
