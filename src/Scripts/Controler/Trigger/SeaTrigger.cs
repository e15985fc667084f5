using UnityEngine;

// The sea ("dahai 1"): the bike or rider falling in ends the run, the camera stays where it is.
public class SeaTrigger : MonoBehaviour
{
	public Controler controler;

	void OnTriggerEnter(Collider other)
	{
		if (!BaseTrigger.isBike(other.gameObject))
			return;
		GameData.isInSea = true;
		controler.ct_motor.motorBiker.breakUp();
	}
}
