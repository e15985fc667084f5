/*
 * Handles the crash of motor and rider. breakUp runs once per failure. It marks the game failed,
 * counts a retry, ends the animation, motor and scene, spins the motor and shows the death UI.
 * explosion picks which bodies to launch, calls breakUp and chooses random velocities. Update
 * forces those velocities for 0.4 seconds and reloads the scene on R or E. phyInit and phyReset
 * switch motor–biker collision off and back on.
 */
using UnityEngine;

public class Motor_Biker : MonoBehaviour {

		public Controler controler;
		public GameObject[] connectObj=new GameObject[4];
		public bool isExplosion;
		public Vector3 explosionBikerVel;
		public Vector3 explosionMotorVel;
		public float explosionStartTime;
		public int explosionIndex;


		/// <summary>
		/// CancelInvoke drops a pending phyReset, so collisions stay ignored as set by phyInit.
		/// </summary>
		public void reset(){
				isExplosion=false;
				phyInit();
				CancelInvoke();
		}


		public void create(){
				phyInit();
				controler.ct_motor.motorParent.transform.position=GamingStorageData.checkPointStartPosition;
		}


		/// <summary>
		/// GameData.isFail makes later calls return at once, so the failure steps run one time per
		/// failure.
		/// </summary>
		public void breakUp(){
				if(GameData.isFail){
						return;
				}else{
						GameData.isFail=true;

				}

				controler.myAudio.fail();

				// In teaching mode the count stops growing past myMotor.retryCount-1. Example: a
				// motor retryCount of 5 lets it rise from 0 up to 4 and then stay there.
				if(GameData.isTeach && GamingStorageData.retryCount > controler.ct_motor.myMotor.retryCount-2){

				}else{
						GamingStorageData.retryCount++;
				}
				controler.ct_bikerAnimation.over();
				controler.ct_motor.over();
				controler.ct_game.scene.over();


				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_PERSON_DIE);

				// Torque scales with total mass, so the spin is the same for light and heavy
				// motors.
				controler.ct_motor.myMotor.motorRigidbody.AddTorque(0,0,10* controler.ct_motor.myMotor.motorAllMass);

				// During an explosion, motor–biker collisions stay off; otherwise they return
				// after 1.2 seconds.
				if(!isExplosion){
						Invoke("phyReset",1.2f);
				}

				if(!GameData.isOver){
						controler.gamingDisplayUI.grayDisplay();
						controler.gamingDisplayUI.dieAddDisplay();
						controler.dieClickUI.dieStartUI();
						controler.gamingClickUI.over();

						controler.ct_audio.playSound(STATE_AUDIO_NAME.FAIL_ENVIRONMENT);
						controler.ct_audio.playSound(STATE_AUDIO_NAME.BOY_HIT);
						controler.followMotor.die();


				}
		}

		void Update(){
				// GetKey fires on every frame the key is held. E also clears stored progress, so
				// the restart ignores checkpoints.
				if(Input.GetKey(KeyCode.R)){
						GameData.isRestartScene=GlobalDefine.OWN_SCENE;
						controler.loadingUI.displyLoading(2);
				}
				if(Input.GetKey(KeyCode.E)){
						GamingStorageData.reset();
						GameData.isRestartScene=GlobalDefine.OWN_SCENE;
						controler.loadingUI.displyLoading(2);
				}

				// explosionIndex 2 drives both bodies, 1 only the biker, 0 only the motor, and 3
				// neither.
				if(isExplosion){
						if(Time.time-explosionStartTime<0.4f){
								if(explosionIndex==2){
										controler.ct_biker.myBiker.root.rigidbody.velocity=explosionBikerVel;
										controler.ct_motor.myMotor.motorAllRigidbody.velocity=explosionMotorVel;
								}else if(explosionIndex==1){
										controler.ct_biker.myBiker.root.rigidbody.velocity=explosionBikerVel;
								}else if(explosionIndex==0){
										controler.ct_motor.myMotor.motorAllRigidbody.velocity=explosionMotorVel;
								}
						}else{
								isExplosion=false;
						}
				}
		}

		public void phyReset(){
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("biker"),false);
		}

		/// <summary>
		/// Already failed: 0 launches only the motor and any other value only the biker; breakUp
		/// then returns at once. Not failed: 3 launches nothing and other values launch both.
		/// </summary>
		public void explosion(int isBiker){
				if(isExplosion){
						return;
				}
				isExplosion=true;
				explosionStartTime=Time.time;
				if(GameData.isFail){
						if(isBiker==0){
								explosionIndex=0;
						}else{
								explosionIndex=1;
						}
				}else{
						if(isBiker==3){
								explosionIndex=3;
						}else{
								explosionIndex=2;
						}
				}

				breakUp();
				// Random.Range with ints excludes the maximum, so t is 0 to 3 and each of the four
				// velocity patterns can occur.
				int t=Random.Range(0,4);

				if(t==1){
						explosionBikerVel=new Vector3(0,Random.Range(6f,8f),Random.Range(-3f,-4f));
						explosionMotorVel=new Vector3(0,Random.Range(2f,4f),Random.Range(4f,6f));
				}else if(t==2){
						explosionBikerVel=new Vector3(0,Random.Range(8f,10f),-1f);
						explosionMotorVel=new Vector3(0,Random.Range(1f,2f),Random.Range(4f,6f));
				}else if(t==0){
						explosionBikerVel=new Vector3(0,Random.Range(6f,8f),6f);
						explosionMotorVel=new Vector3(Random.Range(1f,2f),Random.Range(1f,2f),Random.Range(1f,2f));
				}else{
						explosionBikerVel=new Vector3(0,Random.Range(8f,10f),2f);
						explosionMotorVel=new Vector3(Random.Range(1f,2f),Random.Range(0,1f),Random.Range(1f,2f));
				}
		}

		/// <summary>
		/// Turns off motor–biker, motor–motor and biker–biker collisions, and keeps Default–biker
		/// collisions on.
		/// </summary>
		public void phyInit(){
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("biker"),true);

				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("motor"),true);
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Default"),LayerMask.NameToLayer("biker"),false);

				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("biker"),LayerMask.NameToLayer("biker"),true);
		}


}
