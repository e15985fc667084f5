using UnityEngine;

public class GravitySetting : MonoBehaviour {
	float angle;
	
	int direction=1;
	// Use this for initialization
	void Start () {
		angle=transform.eulerAngles.x;
	}
	
	// Update is called once per frame
	void Update () {
		// Below 60 it always climbs, above 90 it always falls. In between it keeps its last
		// direction, at 1 degree per second.
		if(angle<60f){
			angle+=1f*Time.deltaTime;
			direction=1;
		}else if(angle>90f){
			angle-=1f*Time.deltaTime;
			direction=-1;
		}else if(direction==1){
			angle+=1f*Time.deltaTime;
		}else{
			angle-=1f*Time.deltaTime;
		}
	}
}
