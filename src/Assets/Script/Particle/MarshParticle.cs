/*
 * Marsh effect that moves to startTransform's position without being parented and plays its
 * particle system. It has no isStart guard, so every start call repositions it.
 */
using UnityEngine;


//  mash  particle 
public class MarshParticle : BaseParticle {
		
		public override void start ()
		{
				if(!DebugGame.isParticleSystemHave){
						return;
				}
				isStart=true;

				gameObject.active=true;
				gameObject.transform.position=startTransform.position;
				if(!gameObject.GetComponent<ParticleSystem>().isPlaying){
						gameObject.GetComponent<ParticleSystem>().Play ();
				}

		}

		public override void end ()
		{
				isStart=false;
				gameObject.active=false;
		}
}
