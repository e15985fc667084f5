/*
 * While started, the effect follows startTransform at a fixed offset every frame. start plays it
 * at that offset, and end deactivates the object.
 */
using UnityEngine;

public class YuParticle : BaseParticle {
	
	public Vector3 position = new Vector3(4.0f,2.5f,2.0f);
	
	// Update is called once per frame
	void Update () {
		if(isStart)
		{
			gameObject.transform.position = startTransform.position +position;	
		}
	}

	
	public override void start ()
	{
		isStart = true;
		gameObject.active = true;
		gameObject.transform.position = startTransform.position + position;	
		particleSystem.Play();
	}
	
	public override void end ()
	{
		isStart = false;
		gameObject.active = false;
	}
}
