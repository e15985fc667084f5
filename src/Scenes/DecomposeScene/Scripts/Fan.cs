using UnityEngine;

// Fan "cf-fsab", on its blade "fs-b": the bike in its wind is pushed along the blade's up axis.
// Name: cf-fsab...|force (m/s², default 20)|reach (m, default 10).
public class Fan : MonoBehaviour
{
	public CT_Motor ct_motor;
	public bool isInFans;
	public float force = 20;

	public void createFan(GameObject baseTrigger, string prefabName, GameObject prefab)
	{
		string[] para = prefabName.Split(GlobalDefine.Seperator_Para_Array);
		float reach = 10;
		if (para.Length > 1)
			force = Func.parseStr(para[1]);
		if (para.Length > 2)
			reach = Func.parseStr(para[2]);
		GameObject wind = Instantiate(baseTrigger) as GameObject;
		wind.name = prefab.name + "_wind";
		wind.transform.rotation = transform.rotation;
		wind.transform.position = transform.position + transform.rotation * Vector3.up * reach / 2;
		wind.transform.localScale = new Vector3(wind.transform.localScale.x, reach, wind.transform.localScale.z);
		wind.transform.parent = prefab.transform;
		wind.AddComponent<AreaTrigger>().onBike = delegate(bool isIn) { isInFans = isIn; };
	}

	void FixedUpdate()
	{
		if (isInFans && !GameData.isFail)
			ct_motor.myMotor.motorRigidbody.AddForce(transform.rotation * Vector3.up * force, ForceMode.Acceleration);
	}
}
