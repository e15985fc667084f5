/*
 * Fades the attached text in and out on a one-second cycle: fully opaque at each whole second
 * after Start and fully transparent at each half second.
 */
using UnityEngine;

public class MissionCompleteDisplay : MonoBehaviour 
{
	private float startTime;
	private Color color;
	
	void Start ()
	{
		startTime = Time.time;
		color = guiText.material.color;
	}
	
	void Update () 
	{
		float changeTime = Time.time - startTime - (int)(Time.time - startTime);
		guiText.material.color = new Color (color.r, color.g, color.b, Mathf.Abs (changeTime - 0.5f) * 2);
	}
}
