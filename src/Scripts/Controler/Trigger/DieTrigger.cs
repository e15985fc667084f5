using UnityEngine;

// On the rider's head, arms and spine: a hit on the ground or the scene is the crash.
public class DieTrigger : MonoBehaviour
{
	public CT_Biker ct_biker;

	void OnCollisionEnter(Collision collision)
	{
		if (!BaseTrigger.isBike(collision.gameObject))
			ct_biker.motorBiker.breakUp();
	}
}
