using UnityEngine;

public class LimitSoonOver : MonoBehaviour {
	
	public Material material;
	public float startTime;
	
	// Use this for initialization
	void Start () {
		material=guiText.material;
		startTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		float time=Time.time-startTime;
		time=time-(int)time;
		// White during the first and third quarter of each second, red otherwise, so the text
		// blinks twice a second.
		if(time<0.25f||(time<0.75f&&time>0.5f)){
			material.color =new Color (1f , 1f , 1f ,1);
		}else{
			material.color =new Color (1f , 0f , 0f ,1);
		}
	}
}
