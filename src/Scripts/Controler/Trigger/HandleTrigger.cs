/*
 * Bike entry starts the handle lesson if the tutorial waits for it.
 */
using UnityEngine;

public class HandleTrigger : BaseTrigger
{
	public override void trigger()
	{
		teach(TeachUI.STATE.NitroToHandle, ct_game.controler.teachUI.handleStart);
	}
}
