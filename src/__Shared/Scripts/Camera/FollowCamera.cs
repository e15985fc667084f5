using UnityEngine;

public class FollowCamera : MonoBehaviour {
	
	public Transform target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Pins x at -1000, so only y and z follow the target.
		transform.position = new Vector3(-1000, target.position.y, target.position.z);
	
	}
}
