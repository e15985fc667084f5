using UnityEngine;

// Loose obstacle on the "moveObj" layer, held still until released: by the bike entering its trigger ahead of it
// (type 0 then rolls toward the bike, type 1 falls or tips) or, without a trigger, by the bike's hit; an isStay one stays put.
// Name: ...|trigger distance ahead (m, default 20)|rolling speed (m/s, default 5).
public class MoveObj : MonoBehaviour
{
	public bool isStay;
	int type = 1;
	float speed = 5;

	public void createMoveTrigger(GameObject baseTrigger, string prefabName, int type)
	{
		createMoveTrigger(prefabName);
		this.type = type;
		string[] para = prefabName.Split(GlobalDefine.Seperator_Para_Array);
		float distance = para.Length > 1 ? Func.parseStr(para[1]) : 20;
		if (para.Length > 2)
			speed = Func.parseStr(para[2]);
		GameObject zone = Instantiate(baseTrigger) as GameObject;
		zone.name = prefabName + "_trigger";
		zone.transform.position = transform.position - new Vector3(0, 0, distance);
		zone.transform.parent = transform.parent;
		zone.AddComponent<AreaTrigger>().onBike = delegate(bool isIn) { if (isIn) move(); };
	}

	public void createMoveTrigger(string prefabName)
	{
		if (rigidbody == null)
			gameObject.AddComponent<Rigidbody>();
		rigidbody.isKinematic = true;
		Func.setLayer(gameObject, Layer.MOVE_OBJ);
	}

	// the burning barrel "yt-a" stands where it is; its Fire kills
	public void createFireBucket()
	{
		createMoveTrigger(name);
		isStay = true;
	}

	void OnCollisionEnter(Collision collision)
	{
		if (!isStay && BaseTrigger.isBike(collision.gameObject))
			move();
	}

	void move()
	{
		rigidbody.isKinematic = false;
		if (type == 0)
			rigidbody.velocity = new Vector3(0, 0, -speed);
	}
}
