using UnityEngine;

// Shared shape of the level's triggers: a copy of the scene's trigger cube that fires once when the bike or rider enters it.
public abstract class BaseTrigger : MonoBehaviour
{
	public CT_Game ct_game;
	public Transform checkPointTransform;
	public bool isTrigger;

	// min, max: how far the cube reaches below and above the position, so that no jump passes over it
	public void createTrigger(Vector3 position, float min, float max)
	{
		createTrigger(position + new Vector3(0, (min + max) / 2, 0));
		transform.localScale = new Vector3(transform.localScale.x, max - min, transform.localScale.z);
	}

	public void createTrigger(Vector3 position)
	{
		transform.position = position;
	}

	void OnTriggerEnter(Collider other)
	{
		if (isTrigger || GameData.isFail || !isBike(other.gameObject))
			return;
		isTrigger = true;
		trigger();
	}

	public abstract void trigger();

	// a tutorial step starts only from the state that waits for it
	protected void teach(TeachUI.STATE waiting, System.Action step)
	{
		if (ct_game.controler.teachUI.myState == waiting)
			step();
	}

	public static bool isBike(GameObject obj)
	{
		return obj.layer == LayerMask.NameToLayer("motor") || obj.layer == LayerMask.NameToLayer("biker");
	}
}
