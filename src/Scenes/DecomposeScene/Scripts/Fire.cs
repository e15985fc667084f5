using UnityEngine;

// Fire ("cf-yta", "yt-a" burning barrels, "cf-hq" flames): touching it kills the rider.
public class Fire : MonoBehaviour
{
	public Controler controler;
	public CT_Motor ct_motor;

	void OnCollisionEnter(Collision collision)
	{
		burn(collision.gameObject);
	}

	void OnTriggerEnter(Collider other)
	{
		burn(other.gameObject);
	}

	void burn(GameObject obj)
	{
		if (BaseTrigger.isBike(obj))
			ct_motor.motorBiker.breakUp();
	}
}
