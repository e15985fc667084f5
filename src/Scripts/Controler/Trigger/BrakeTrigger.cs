/*
 * Bike entry starts the brake lesson if the tutorial waits for it.
 */
using UnityEngine;

public class BrakeTrigger : BaseTrigger
{
	public override void trigger()
	{
		teach(TeachUI.STATE.AccToBrake, ct_game.controler.teachUI.brakeStart);
	}
}
