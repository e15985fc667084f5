/*
 * Bike entry records this checkpoint, turns its signal to the down light, and may start the point
 * lesson.
 */
using UnityEngine;

public class CheckPointTrigger : BaseTrigger
{
	public GameObject displayObj;

	public override void trigger()
	{
		ct_game.reachCheckPoint(checkPointTransform);
		displayObj.GetComponent<TrafficLght>().lightUp(0);
		teach(TeachUI.STATE.NitroTipsToPoint, ct_game.controler.teachUI.pointStart);
	}
}
