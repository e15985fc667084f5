/*
 * Dirt spray from the running motor. start places the effect 0.25 below startTransform and tilts
 * it opposite to the motor body's x rotation, with a fixed yaw of 180. It sets the particle speed
 * sign from the motor's z velocity, then plays. There is no isStart guard, so each call re-aims
 * the spray.
 */
using UnityEngine;

// motor during runing which will cause mash
// particle of mash
public class MotorDirtParticle : BaseParticle {


		public override void start ()
		{
				if(!DebugGame.isParticleSystemHave){
						return;
				}
				if(myParticleSystem==null){
						myParticleSystem=particle.GetComponent<ParticleSystem>();
				}

				if(GameData.isSmallScreen){
						myParticleSystem.emissionRate=8;
				}

				isStart=true;

				gameObject.active=true;
				// location
				gameObject.transform.position=startTransform.position-new Vector3(0,0.25f,0);

				gameObject.transform.eulerAngles=new Vector3(-ct_particle.controler.ct_motor.myMotor.motorRigidbody.transform.eulerAngles.x,180,gameObject.transform.eulerAngles.z);

				// direction
				if(ct_particle.controler.ct_motor.myMotor.motorRigidbody.velocity.z>=0){
						myParticleSystem.startSpeed=3;
				}else{
						myParticleSystem.startSpeed=-3;
				}
				

				if(!myParticleSystem.isPlaying){
						myParticleSystem.Play();
				}


		}


		public override void end ()
		{
				isStart=false;
				gameObject.active=false;
		}

}
