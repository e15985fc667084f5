using UnityEngine;

// "cf-sntt": its hanging iron buckets ("cf-ttd") drop once the bike comes within the distance.
// Name: ...|distance (m, default 10).
public class TriggerBucket : MonoBehaviour
{
	Controler controler;
	float distance = 10;
	bool isDrop;

	public void buildTrigger(Controler controler, string prefabName)
	{
		this.controler = controler;
		string[] para = prefabName.Split(GlobalDefine.Seperator_Para_Array);
		if (para.Length > 1)
			distance = Func.parseStr(para[1]);
		foreach (Transform child in GetComponentsInChildren<Transform>())
		{
			if (child.name.Contains("cf-ttd"))
				child.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		}
	}

	void Update()
	{
		if (isDrop || Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.position.z - transform.position.z) > distance)
			return;
		isDrop = true;
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
			body.isKinematic = false;
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_DROP);
	}
}
