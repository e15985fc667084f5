using UnityEngine;

// A trigger volume the bike can stay in: counts the bike's and rider's parts inside and tells whether any is.
public class AreaTrigger : MonoBehaviour
{
	public System.Action<bool> onBike;
	int inside;

	void OnTriggerEnter(Collider other)
	{
		count(other, 1);
	}

	void OnTriggerExit(Collider other)
	{
		count(other, -1);
	}

	void count(Collider other, int n)
	{
		if (!BaseTrigger.isBike(other.gameObject))
			return;
		inside += n;
		bikeIn(inside > 0);
	}

	protected virtual void bikeIn(bool isIn)
	{
		onBike(isIn);
	}
}
