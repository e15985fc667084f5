/*
 * Places this object, each frame or on demand, at the world point that myUiCamera maps from
 * reflectObj's position read as viewport coordinates.
 */
using UnityEngine;

public class CameraReflect : MonoBehaviour {

	public Camera myUiCamera;
	public GameObject reflectObj;
	// Update is called once per frame
	void Update () {
		transform.position=myUiCamera.ViewportToWorldPoint(reflectObj.transform.position);
	}
	
	public void updateNow() {		
		transform.position=myUiCamera.ViewportToWorldPoint(reflectObj.transform.position);
	}
}
