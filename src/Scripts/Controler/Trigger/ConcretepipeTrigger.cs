using UnityEngine;

// Inside the concrete pipe ("sn-a") the pipe is swapped for its open interior.
public class ConcretepipeTrigger : AreaTrigger
{
	public Concretepipe pipe;

	protected override void bikeIn(bool isIn)
	{
		if (isIn)
			pipe.motorIsIn();
		else
			pipe.motorIsOut();
	}
}
