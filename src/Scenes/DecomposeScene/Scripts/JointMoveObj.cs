using UnityEngine;

// Obstacle on a hinge across the track: type 0 ("cf-ttb", "cf-tbc", ...) tilts up to ±20° and springs back,
// type 1 (the hanging container "cf-jzxb") swings freely.
public class JointMoveObj : MonoBehaviour
{
	public Biker myBiker;

	public void createJoint(string prefabName, int type)
	{
		if (rigidbody == null)
			gameObject.AddComponent<Rigidbody>();
		HingeJoint joint = gameObject.AddComponent<HingeJoint>();
		joint.axis = Vector3.right;
		joint.spring = Func.getSpringJoint();
		joint.limits = Func.getLimitJoint();
		joint.useSpring = joint.useLimits = type == 0;
	}
}
