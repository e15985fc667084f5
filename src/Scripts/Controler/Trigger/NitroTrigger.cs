/*
 * Bike entry starts the nitro lesson if the tutorial waits at PointToNitro.
 */
using UnityEngine;

public class NitroTrigger : BaseTrigger
{
	public override void trigger()
	{
		teach(TeachUI.STATE.PointToNitro, ct_game.controler.teachUI.NitroStart);
	}
}
