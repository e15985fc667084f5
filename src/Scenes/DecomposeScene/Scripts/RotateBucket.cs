using UnityEngine;

// Turning drum or ring ("cf-gtb", "cf-yh", "cf-hqa", ...): turns about its x (type 0), y (1) or z (2) axis
// while the bike is within 30 m. Name: ...|speed (degrees/s, default 90).
public class RotateBucket : MonoBehaviour
{
	static Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };
	Motor myMotor;
	Vector3 axis;
	float speed = 90;

	public void buildBucket(string prefabName, Motor myMotor, int type)
	{
		this.myMotor = myMotor;
		axis = axes[type];
		string[] para = prefabName.Split(GlobalDefine.Seperator_Para_Array);
		if (para.Length > 1)
			speed = Func.parseStr(para[1]);
	}

	void Update()
	{
		if (Mathf.Abs(myMotor.motorRigidbody.position.z - transform.position.z) < 30)
			transform.Rotate(axis, speed * Time.deltaTime);
	}
}
