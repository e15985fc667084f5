/*
 * Holds two particle systems: a main one and a spark.
 */
using UnityEngine;

public class OverParticle : MonoBehaviour {

		public ParticleSystem myParticleSystem;
		public ParticleSystem spark;
}
