/*
 * Gas effect that activates once under startTransform until end is called. On small screens it
 * lowers the legacy emitter to 2–5 particles.
 */
using UnityEngine;

public class GasParticle : BaseParticle {

		public override void start ()
		{
				if(!DebugGame.isParticleSystemHave){
						return;
				}
				if(isStart){
						return;
				}
				if(GameData.isSmallScreen){
						gameObject.particleEmitter.minEmission=2;
						gameObject.particleEmitter.maxEmission=5;
				}
				isStart=true;
				gameObject.active=true;
				gameObject.transform.position=startTransform.position;
				gameObject.transform.parent=startTransform;
		}

		public override void end ()
		{
				isStart=false;
				gameObject.active=false;
		}

}
