/*
 * Jitters the object's local position around where it sat when startShake was called. Each leg
 * picks a random goal within bounds on local y and z, lerps there over 1/60 to 1/30 s, then picks
 * another. endShake or reset restores the saved spot.
 */
using UnityEngine;

public class FlameShake : MonoBehaviour {

	Vector3 oldPosition;
	Vector3 nowPosition;
	Vector3 goalPosition;

	float allTime;
	float startTime;
	int count;

	float allTimeMin = 1.0f/60;
	float allTimeMax = 1.0f/30;
	float bounds = 0.05f;

	public bool isShake = false;
	public bool isRandom = false;

	public void reset(){
		if(isShake) transform.localPosition = oldPosition;
		isShake = false;
	}

	public void startShake(){
		oldPosition = transform.localPosition;

		isShake = true;
		isRandom = true;
		count = 0;

	}

	public void endShake(){
		if(isShake) transform.localPosition = oldPosition;
		isShake = false;
	}

	void Update () {

		if(isShake){
		
			if(isRandom){

				float x = 0;
				float y = 0;

				// Integer Random.Range excludes 4, so count is 0 to 3, one value per sign
				// quadrant; x feeds local y and y feeds local z.
				count = Random.Range(0,4);
				if(count == 0){
					x = Random.Range(0,bounds);
					y = Random.Range(0,bounds);	
				}else if(count == 1){
					x = Random.Range(-bounds,0);
					y = Random.Range(-bounds,0);
				}else if(count == 2){
					x = Random.Range(-bounds,0);
					y = Random.Range(0,bounds);
				}else{
					x = Random.Range(0,bounds);
					y = Random.Range(-bounds,0);
				}

				allTime = Random.Range(allTimeMin,allTimeMax);
				goalPosition = new Vector3(0,x,y) + oldPosition;
				nowPosition = transform.localPosition;
				isRandom = false;
				startTime = Time.time;
			}else{

				// Lerp clamps t at 1, so this frame still lands on the goal before the next leg is
				// chosen.
				if(Time.time - startTime >= allTime){
					isRandom = true;
				}

				transform.localPosition = Vector3.Lerp(nowPosition,goalPosition,((Time.time - startTime)/allTime));
			}
		}
	}

}
