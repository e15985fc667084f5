/*
 * Swaps the pipe's look while the motor is inside. addMessage builds a child trigger that reports
 * to this pipe, scaled 0.2 on x and y and 0.65 of the world z scale, plus a hidden alternate
 * model. motorIsIn hides this renderer and shows the alternate, motorIsOut undoes it, and isIn
 * makes repeated calls no-ops. addMessage must run first.
 */
using UnityEngine;

public class Concretepipe : MonoBehaviour {
	
	public bool isIn = false;
	
	public GameObject hideObj;
	
	public GameObject hidePipe;
	
	public void addMessage(GameObject trigger)
	{
		hidePipe = Instantiate(trigger) as GameObject;
		hidePipe.transform.transform.position = transform.position;
		hidePipe.transform.transform.rotation = transform.rotation;
		hidePipe.transform.localScale = transform.localScale;
		hidePipe.name = name+"_trigger";
		hidePipe.transform.localScale = new Vector3(transform.localScale.x*0.2f,transform.localScale.y*0.2f,transform.lossyScale.z*0.65f);
		hidePipe.transform.parent = gameObject.transform;
		ConcretepipeTrigger ct = hidePipe.AddComponent<ConcretepipeTrigger>();
		ct.pipe = this;
		hideObj = Func.resourceLoad("Scene/DecomposeScene/prefabs/daoju/teshu/shuiniguan");
		hideObj = Instantiate(hideObj) as GameObject;
		hideObj.transform.position = transform.position;
		hideObj.transform.localScale = transform.localScale;
		hideObj.transform.rotation = transform.rotation;
		hideObj.active = false;
		hideObj.transform.parent = transform;
	}
	
	public void motorIsIn()
	{
		if(!isIn)
		{
			isIn = true;
			gameObject.renderer.enabled = false;
			hideObj.active = true;
		}
	}
	
	public void motorIsOut()
	{
		if(isIn)
		{
			isIn = false;
			gameObject.renderer.enabled = true;
			hideObj.active = false;
		}
	}
	
	public void reset()
	{
		isIn = false;
		gameObject.renderer.enabled = true;
		hideObj.active = false;
	}
}
