using UnityEngine;

public class MainFanRotate : MonoBehaviour {
	
	// Update is called once per frame
	void Update ()
    {
        // 300 degrees per second about the local z axis, independent of frame rate.
        transform.Rotate(Vector3.forward, 300f * Time.deltaTime);
	}
}
