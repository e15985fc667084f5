/*
 * Abstract particle effect: holds the owner, the effect object, its anchor transform and a start
 * flag; each subclass supplies start and end.
 */
using UnityEngine;

public abstract class BaseParticle : MonoBehaviour {
		public CT_Particle ct_particle;
		public GameObject particle;
		public ParticleSystem myParticleSystem;

		public int particleNumber;

		public bool isStart;

		public Transform startTransform;
		public Vector3 force;

		public abstract void start();
		public abstract void end();

}
