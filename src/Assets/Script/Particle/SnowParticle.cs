/*
 * Snow effect that follows startTransform at a fixed offset, (-5,4,2) by default, without being
 * parented. start activates it, and Update reapplies the offset every frame while it is started.
 */
using UnityEngine;

// drop snow independently of motor system
public class SnowParticle : BaseParticle {

		public Vector3 position=new Vector3(-5,4,2);
		public override void start ()
		{
				if(!DebugGame.isParticleSystemHave){
						return;
				}
				if(!DebugGame.isParticleSystemHave){
						return;
				}
				isStart=true;

				gameObject.active=true;
				gameObject.transform.position=startTransform.position+position;
		}

		public override void end ()
		{
				isStart=false;
				gameObject.active=false;
		}

		
		void Update(){
				if(isStart){
						gameObject.transform.position=startTransform.position+position;
				}
		}
}
