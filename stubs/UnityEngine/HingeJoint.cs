// Stand-in for Unity 4: a hinge joint keeps its settings; nothing is simulated.
namespace UnityEngine
{
	public class HingeJoint : Joint
	{
		public Vector3 axis;
		public JointSpring spring;
		public JointLimits limits;
		public bool useSpring, useLimits;
	}
}
