/*
 * The bike's first entry, unless the run has failed, ends the game.
 */
using UnityEngine;

public class EndTrigger : BaseTrigger
{
	public override void trigger()
	{
		ct_game.gameEnd();
	}
}
