using UnityEngine;

// Signal light of a checkpoint: "shang" (up) lit while waiting, "xia" (down) lit once passed.
public class TrafficLght : MonoBehaviour
{
	public GameObject upObj;
	public GameObject downObj;

	public void init()
	{
		upObj.active = true;
		downObj.active = false;
	}

	// index: lights still to wait for; 0 = go
	public virtual void lightUp(int index)
	{
		upObj.active = index > 0;
		downObj.active = index == 0;
	}
}
