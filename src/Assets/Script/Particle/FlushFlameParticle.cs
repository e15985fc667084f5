/*
 * Drives the flame push effect. start runs once until end is called: it attaches the object to
 * startTransform and plays its particle system. While started, Update keeps the object aligned
 * with startTransform and sizes the particles by the fuel that remains.
 */
using UnityEngine;

// flame Push 喷气
public class FlushFlameParticle : BaseParticle {

		public override void start ()
		{
				if(!DebugGame.isParticleSystemHave){
						return;
				}
				if(isStart){
						return;
				}
				if(myParticleSystem==null){
						myParticleSystem=gameObject.GetComponent<ParticleSystem>();
				}

				isStart=true;

				gameObject.active=true;
				gameObject.transform.position=startTransform.position;
				gameObject.transform.parent=startTransform;

				if(!myParticleSystem.isPlaying){
						myParticleSystem.Play();
				}

		}

		void Update(){
				if(isStart){
						gameObject.transform.position=startTransform.position;
						gameObject.transform.eulerAngles=startTransform.eulerAngles;
						// Start size grows linearly with fuel, from 0.2 when empty to 0.5 when
						// full. Example: half fuel gives 0.35.
						myParticleSystem.startSize=0.3f*(GamingStorageData.flamePushTime/AdjustData.maxFlameTime) + 0.2f;
				}
		}

		public override void end ()
		{
				isStart=false;
				gameObject.active=false;
		}
}
