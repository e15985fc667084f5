/*
 * Bike entry starts the titl lesson if the tutorial waits at BrakeToTitl.
 */
using UnityEngine;

public class TitlTrigger : BaseTrigger
{
	public override void trigger()
	{
		teach(TeachUI.STATE.BrakeToTitl, ct_game.controler.teachUI.titlStart);
	}
}
