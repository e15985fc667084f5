/*
 * Builds the bike from a model and a row of figures, then drives it through forces on its
 * rigidbodies. createMotor must run first: it loads and parents the model for GameData.motorIndex
 * and stores ct_motor, which addParticle reads. buildMotor then finds the parts, adds the
 * rigidbodies (all kinematic), the joints and the contact scripts, and works out the figures from
 * the garage levels. motorStartMove releases the held parts. The drive methods act only through
 * the rigidbodies, and isOver shuts off the wheel drive and the thrust.
 */
using UnityEngine;

// the bike: model, rigidbodies, figures and drive; the rider's IK points live on it
public abstract class Motor : MonoBehaviour{
		public enum MotorType{Base,Elect,Motocross,Oil,Race}

		// riding constraints: the bike moves in the y-z plane and turns about x
		public const RigidbodyConstraints PLANE=RigidbodyConstraints.FreezeAll&~RigidbodyConstraints.FreezePositionY&~RigidbodyConstraints.FreezePositionZ&~RigidbodyConstraints.FreezeRotationX;

		public GameObject motor;
		public CT_Motor ct_motor;

		public Rigidbody motorRigidbody;
		public Rigidbody motorAllRigidbody;
		public Rigidbody frontForkRigidbody;
		public Rigidbody motorSupportRigidbody;
		public MotorWheel backWheel;
		public MotorWheel frontWheel;
		public MotorContact motorBody;
		public MotorContact motorBoxCollider;
		public Transform backWheelTransform;
		public Transform frontWheelTransform;

		public BaseParticle motorFlamePushParticle;
		public BaseParticle motorGasParticle;
		public BaseParticle motorDirtParticle;

		/// <summary>
		/// rider IK points
		/// </summary>
		public Transform leftFoots;
		public Transform rightFoots;
		public Transform leftHand;
		public Transform rightHand;
		public Transform motorHipsBody;
		public Transform hipsY;
		public Transform hipsZ;
		public Transform head;
		public Transform pitchUpTran;
		public Transform pitchDownTran;
		public Transform hipsYCloneDown;
		public Transform hipsYCloneUp;
		public Transform hipsZCloneBack;
		public Transform hipsZCloneFront;
		public Transform hipsOrg;

		// parts of the model, found by findTransform
		public Transform bodyTran,boxColliderTran,backWheelTran,frontWheelTran,frontForkTran,supportTran;
		public Transform exhaustTran,flamePushTran,gasTran,dirtTran;

		// figures (Motor/data/motorProperty and the garage levels)
		public float motorAllMass;
		public float maxVelocity;
		public int retryCount;
		public float accForce;
		public float wheelTorque;
		public float wheelAngularDrag;
		public float brakeCoefficient;
		public float pitchForce;
		public float opposeAngularCoefficient;
		public float pressMotorCoefficient;
		public float inAirSlowDownCoefficient;
		public float inAirQueMotorCoefficient;
		public float raiseForce;
		public float flamePushForce;
		public float flamePushMaxVelocity;
		public float sliderAngle;

		public float usePitchUpOnGroundCoefficient;
		public float usePitchDownOnGroundCoefficient;
		public bool isBrakeDropGround;
		public bool isOver;

		/// <summary>
		/// The five simulated parts that motorStartMove releases; only buildMotor sets them.
		/// </summary>
		private Rigidbody[] parts;

		public abstract void findTransform();

		public void createMotor(GameObject motorParent,CT_Motor ct_motor){
				motor=Func.resourceLoad(GlobalDefine.LOAD_MOTOR_PATH+GameData.motorIndex);
				motor=Instantiate(motor) as GameObject;
				Func.setLayer(motor,"motor");
				motorParent.transform.position=Vector3.zero;
				motor.transform.parent=motorParent.transform;

				this.ct_motor=ct_motor;
		}

		/// <summary>
		/// Figures by index: 0-4 are the masses of body, back wheel, front wheel, fork and support,
		/// and 23-24 the body's drag and angular drag. A row needs at least 26 values. Level-scaled
		/// figures add a step per level: with p[5]=20, p[6]=2 and speed level 3, maxVelocity is 26.
		/// </summary>
		public void buildMotor(){
				findTransform();
				float[] p=loadProperty();

				PhysicMaterial wheelMaterial=new PhysicMaterial();
				Func.setPhyMaterial(wheelMaterial,new Func.PhyMaterial(WheelData.base_bounce,WheelData.base_friction,WheelData.bounce_combine,WheelData.friction_combine));
				// Both fields name the same body rigidbody.
				motorRigidbody=motorAllRigidbody=addRigidbody(bodyTran,p[0]);
				backWheel=addWheel(backWheelTran,p[1],wheelMaterial);
				frontWheel=addWheel(frontWheelTran,p[2],wheelMaterial);
				frontForkRigidbody=addRigidbody(frontForkTran,p[3]);
				motorSupportRigidbody=addRigidbody(supportTran,p[4]);
				parts=new Rigidbody[]{motorRigidbody,backWheel.wheelRigidbody,frontWheel.wheelRigidbody,frontForkRigidbody,motorSupportRigidbody};
				motorRigidbody.drag=p[23];
				motorRigidbody.angularDrag=p[24];

				// Fork and support are sprung to the body; each wheel hangs free on its own arm.
				connect(frontForkRigidbody,motorRigidbody,true);
				connect(motorSupportRigidbody,motorRigidbody,true);
				connect(frontWheel.wheelRigidbody,frontForkRigidbody,false);
				connect(backWheel.wheelRigidbody,motorSupportRigidbody,false);

				motorBody=bodyTran.gameObject.AddComponent<MotorContact>();
				motorBoxCollider=boxColliderTran.gameObject.AddComponent<MotorContact>();
				// Kinematic, so they follow the model and are not simulated.
				hipsY.gameObject.AddComponent<Rigidbody>().isKinematic=true;
				hipsZ.gameObject.AddComponent<Rigidbody>().isKinematic=true;

				motorAllMass=p[0]+p[1]+p[2]+p[3]+p[4];
				maxVelocity=p[5]+p[6]*GameData.motorSpeedLevel;
				accForce=p[7]+p[8]*GameData.motorAccLevel;
				wheelTorque=p[9];
				wheelAngularDrag=p[10];
				brakeCoefficient=p[11];
				pitchForce=p[12]+p[13]*GameData.motorFixbleLevel;
				opposeAngularCoefficient=p[14]+p[15]*GameData.stablityLevel;
				pressMotorCoefficient=p[16];
				inAirSlowDownCoefficient=p[17];
				inAirQueMotorCoefficient=p[18];
				raiseForce=p[19];
				flamePushForce=p[20];
				flamePushMaxVelocity=p[21];
				sliderAngle=p[22];
				// The base count is cut to a whole number: 3.0 plus level 2 gives 5.
				retryCount=(int)p[25]+GameData.retryCountLevel;

				motorFlamePushParticle=addParticle(flamePushTran.gameObject.AddComponent<FlushFlameParticle>(),exhaustTran,"motorFlamePush");
				motorGasParticle=addParticle(gasTran.gameObject.AddComponent<GasParticle>(),exhaustTran,"motorGas");
				motorDirtParticle=addParticle(dirtTran.gameObject.AddComponent<MotorDirtParticle>(),backWheelTran,"motorDirt");
				// All three particles start stopped.
				particleEnd();
		}

		// paragraph GameData.motorIndex of Motor/data/motorProperty
		public float[] loadProperty(){
				// The file is split into paragraphs and then into parts; the paragraph count must
				// exceed motorIndex.
				TextAsset text=Resources.Load(GlobalDefine.LOAD_MOTOR_PROPERTY_PATH) as TextAsset;
				string[] paragraphs=text.text.Split(GlobalDefine.Seperator_Para_Array);
				string[] subContents=paragraphs[GameData.motorIndex].Split(GlobalDefine.Seperator_Part_Array);
				float[] p=new float[subContents.Length];
				for(int i=0;i<p.Length;i++){
						p[i]=Func.parseStr(subContents[i]);
				}
				return p;
		}

		// held at the start line until the first input
		public Rigidbody addRigidbody(Transform tran,float mass){
				Rigidbody r=tran.gameObject.AddComponent<Rigidbody>();
				r.mass=mass;
				r.isKinematic=true;
				r.constraints=PLANE;
				return r;
		}

		public MotorWheel addWheel(Transform tran,float mass,PhysicMaterial material){
				MotorWheel wheel=tran.gameObject.AddComponent<MotorWheel>();
				wheel.wheelRigidbody=addRigidbody(tran,mass);
				// Needs a collider on the wheel's object; both wheels share the one material.
				tran.gameObject.collider.material=material;
				return wheel;
		}

		// a hinge about x; fork and support swing on a spring within limits (suspension)
		public void connect(Rigidbody part,Rigidbody to,bool isSpring){
				// Without a spring the spring and limits are still assigned but stay unused, since
				// both use flags are false.
				HingeJoint joint=part.gameObject.AddComponent<HingeJoint>();
				joint.axis=Vector3.right;
				joint.connectedBody=to;
				joint.useSpring=joint.useLimits=isSpring;
				joint.spring=Func.getSpringJoint();
				joint.limits=Func.getLimitJoint();
		}

		public BaseParticle addParticle(BaseParticle particle,Transform startTransform,string name){
				// Reaches the shared particle controller through ct_motor, so createMotor must
				// have run.
				particle.ct_particle=ct_motor.motorBiker.controler.ct_particle;
				particle.particle=particle.gameObject;
				particle.startTransform=startTransform;
				ct_motor.motorBiker.controler.ct_particle.register(particle,name);
				return particle;
		}

		/// <summary>
		/// Sums the sizes of the two moving axes instead of taking their length: velocity (0,3,4)
		/// gives 7, not 5. addForce and flamePush compare it to their caps.
		/// </summary>
		public float speed(){
				return Mathf.Abs(motorRigidbody.velocity.y)+Mathf.Abs(motorRigidbody.velocity.z);
		}

		public void motorStartMove(){
				foreach(Rigidbody r in parts){
						r.isKinematic=false;
				}
		}

		// back-wheel drive
		public void startRotate(){
				if(isOver){
						return;
				}
				// allowRotation lifts any brake freeze; angular drag is zeroed while driving and
				// endRotate puts it back. Acceleration mode ignores the wheel's mass.
				ct_motor.motorBiker.controler.ct_bikerAnimation.startAcc();
				backWheel.allowRotation();
				backWheel.wheelRigidbody.angularDrag=0;
				backWheel.wheelRigidbody.AddTorque(new Vector3(wheelTorque,0,0),ForceMode.Acceleration);
		}

		public void endRotate(){
				backWheel.wheelRigidbody.angularDrag=wheelAngularDrag;
		}

		public void addForce(){
				if(isOver){
						return;
				}
				// Pushes along the body's forward axis only while under the cap, so a cap of 26
				// stops the push at a summed speed of 26.
				if(speed()<maxVelocity){
						motorRigidbody.AddForce(motorRigidbody.transform.forward*accForce,ForceMode.Acceleration);
				}
		}

		/// <summary>
		/// Not gated by isOver, and in Force mode, so the body's mass scales the result.
		/// </summary>
		public void addForce(Vector3 force){
				motorRigidbody.AddForce(force,ForceMode.Force);
		}

		// wheels stop turning; on the ground the bike loses brakeCoefficient of its speed a second
		public void brake(){
				// The freeze is OR-ed in and stays until allowRotation or lockFreezeRotation
				// clears it.
				frontWheel.wheelRigidbody.constraints|=RigidbodyConstraints.FreezeRotationX;
				backWheel.wheelRigidbody.constraints|=RigidbodyConstraints.FreezeRotationX;
				if(backWheel.isContact||frontWheel.isContact){
						// The brake animation starts only while the flag is still false.
						if(!isBrakeDropGround){
								isBrakeDropGround=true;
								ct_motor.motorBiker.controler.ct_bikerAnimation.brake();
						}
						// A velocity of 10 with a coefficient of 2 gives a deceleration of 20.
						motorRigidbody.AddForce(-motorRigidbody.velocity*brakeCoefficient,ForceMode.Acceleration);
				}
		}

		// on the ground the lean builds up over the first second
		public void pitchUp(float time,float titl){
				if(backWheel.isContact||frontWheel.isContact){
						// Held for 0.25 s, the tilt is a quarter of full; from 1 s on it is full.
						// In the air it is always full.
						usePitchUpOnGroundCoefficient=time<1?time:1;
						titl*=usePitchUpOnGroundCoefficient;
				}
				motorRigidbody.AddTorque(new Vector3(-pitchForce*titl,0,0),ForceMode.Acceleration);
		}

		public void pitchDown(float time,float titl){
				if(backWheel.isContact||frontWheel.isContact){
						usePitchDownOnGroundCoefficient=time<1?time:1;
						titl*=usePitchDownOnGroundCoefficient;
				}
				// The same torque as pitchUp with the sign turned.
				motorRigidbody.AddTorque(new Vector3(pitchForce*titl,0,0),ForceMode.Acceleration);
		}

		public void raise(){
				if(backWheel.isContact||frontWheel.isContact){
						// The impulse follows the body's own up axis, so a tilted bike hops at
						// that tilt.
						motorRigidbody.AddForce(motorRigidbody.rotation*Vector3.up*raiseForce,ForceMode.Impulse);
				}
		}

		// nitro
		public void flamePush(){
				// Not gated by isOver; it has its own speed cap.
				if(speed()<flamePushMaxVelocity){
						motorRigidbody.AddForce(motorRigidbody.transform.forward*flamePushForce,ForceMode.Acceleration);
				}
		}

		// goal reached: no more drive, the brake still works
		public void stop(){
				isOver=true;
				endRotate();
		}

		// crash: no more drive, the wheels turn free
		public void over(){
				isOver=true;
				endRotate();
				// Resets the front wheel to the plain riding constraints, which clears a brake
				// freeze, and lifts the back wheel's.
				frontWheel.lockFreezeRotation();
				backWheel.allowRotation();
		}

		public void particleEnd(){
				motorFlamePushParticle.end();
				motorGasParticle.end();
				motorDirtParticle.end();
		}

		// dirt thrown by the back wheel while it drives on the ground
		public void motorWheelRotateParticle(){
				// Dirt shows only while the back wheel touches and the drive is on; it is ended
				// only once started.
				if(backWheel.isContact&&ct_motor.isAccrate){
						motorDirtParticle.start();
				}else if(motorDirtParticle.isStart){
						motorDirtParticle.end();
				}
		}
}
