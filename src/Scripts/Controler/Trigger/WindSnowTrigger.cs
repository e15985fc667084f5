using UnityEngine;

// Snow map: from the start trigger to its end trigger the wind pushes the bike along z (force -2 against it, 0.5 behind it).
public class WindSnowTrigger : BaseTrigger
{
	public float force;
	public bool isTriggerStart;
	public bool isNegativeDirectionSnowWind;
	public GameObject particle;
	public WindSnowTrigger windSnowTrigger;
	public bool isBlow;

	public override void trigger()
	{
		WindSnowTrigger start = isTriggerStart ? this : windSnowTrigger;
		start.isBlow = isTriggerStart;
		if (particle != null)
			particle.active = isTriggerStart;
	}

	void FixedUpdate()
	{
		if (!isBlow || GameData.isFail || GameData.isOver)
			return;
		Rigidbody body = ct_game.controler.ct_motor.myMotor.motorRigidbody;
		body.AddForce(new Vector3(0, 0, force), ForceMode.Acceleration);
		if (particle != null)
			particle.transform.position = body.position;
	}
}
