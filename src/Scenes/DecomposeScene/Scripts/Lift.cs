using UnityEngine;

// Lifting platform ("sjt-b" of cf-sjtc/cf-sjtb, cf-sjta, cf-jzx, cf-sjtz): once the bike touches it, it travels its distance
// up (type 0), down (1), forward (2) or back (3). Name: ...|distance (m, default 4)|speed (m/s, default 2).
public class Lift : MonoBehaviour
{
	static Vector3[] directions = { Vector3.up, Vector3.down, Vector3.forward, Vector3.back };
	Controler controler;
	Vector3 direction;
	float distance = 4;
	float speed = 2;
	float moved;
	bool isLift;

	public void createLiftTrigger(Controler controler, int type, string prefabName)
	{
		this.controler = controler;
		direction = directions[type];
		string[] para = prefabName.Split(GlobalDefine.Seperator_Para_Array);
		if (para.Length > 1)
			distance = Func.parseStr(para[1]);
		if (para.Length > 2)
			speed = Func.parseStr(para[2]);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (moved == 0 && !isLift && BaseTrigger.isBike(collision.gameObject))
		{
			isLift = true;
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
		}
	}

	void Update()
	{
		if (!isLift)
			return;
		float step = Mathf.Min(speed * Time.deltaTime, distance - moved);
		transform.position += direction * step;
		moved += step;
		if (moved >= distance)
		{
			isLift = false;
			controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
		}
	}
}
