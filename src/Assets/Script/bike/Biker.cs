/*
 * Base for the ragdoll rider. loadBiker instantiates the prefab chosen by GameData.bikerIndex, and
 * handleRagdoll then finds the bones and adds death triggers and a physics material. startMove
 * hides the copy bones. over switches the body to heavy free physics, while distanceCheck snaps
 * stretched limbs back to their copies. stop makes every rigidbody kinematic after 8 seconds and
 * flags the game as failed.
 */
using UnityEngine;
using System.Collections;

public abstract class Biker : MonoBehaviour{
		public GameObject biker;
		public CT_Biker ct_biker;
		/// <summary>
		/// skeleton bones
		/// </summary>
		public Transform root;
		public Transform leftHips;
		public Transform leftKnee;
		public Transform leftFoot;
		public Transform rightHips;
		public Transform rightKnee;
		public Transform rightFoot;
		public Transform leftArm;
		public Transform leftElbow;
		public Transform leftHand;
		public Transform rightHand;
		public Transform rightArm;
		public Transform rightElbow;
		public Transform middleSpine;
		public Transform head;
		public Transform headCopy;



		public Transform leftHipsTransform;
		public Transform leftKneeTransform;
		public Transform leftFootTransform;
		public Transform rightHipsTransform;
		public Transform rightKneeTransform;
		public Transform rightFootTransform;
		public Transform leftArmTransform;
		public Transform leftElbowTransform;
		public Transform leftHandTransform;
		public Transform rightHandTransform;
		public Transform rightArmTransform;
		public Transform rightElbowTransform;
		public Transform middleSpineTransform;
		public Transform headTransform;


		/// <summary>
		/// Set by over; BaseBiker.Update checks it to start the limb checks and head pinning.
		/// </summary>
		public bool isOver;
		public int overStartFrame;
		public bool isStart;

		private ArrayList bones;
		private BoneInfo rootBone;

		/// <summary>
		/// Example: bikerIndex 2 loads "Biker/biker2". This must run before handleRagdoll, which
		/// searches the instantiated biker. The parent is moved to the origin before the biker is
		/// attached to it.
		/// </summary>
		public void loadBiker(GameObject bikerParent,CT_Biker ct_biker,Curve curve){

				biker=Func.resourceLoad("Biker/biker"+GameData.bikerIndex);
				biker=Instantiate(biker) as GameObject;
				Func.setLayer(biker,"biker");
				bikerParent.transform.position=Vector3.zero;
				biker.transform.parent=bikerParent.transform;

				this.ct_biker=ct_biker;

		}

		/// <summary>
		/// findTransform must come first, because checkDieTrigger compares transforms against the
		/// head, arm and spine fields it sets.
		/// </summary>
		public void handleRagdoll(){
				findTransform();
				addMessageToBiker();
		}


		/// <summary>
		/// Deactivated copy bones keep their transforms, and distanceCheckUnit still reads their
		/// positions as snap targets.
		/// </summary>
		public void startMove(){
				isStart=true;

				leftHipsTransform.gameObject.active=false;
				leftKneeTransform.gameObject.active=false;
				leftFootTransform.gameObject.active=false;
				rightHipsTransform.gameObject.active=false;
				rightKneeTransform.gameObject.active=false;
				rightFootTransform.gameObject.active=false;

				leftArmTransform.gameObject.active=false;
				leftElbowTransform.gameObject.active=false;
				leftHandTransform.gameObject.active=false;
				rightHandTransform.gameObject.active=false;
				rightArmTransform.gameObject.active=false;
				rightElbowTransform.gameObject.active=false;

				middleSpineTransform.gameObject.active=false;
				headTransform.gameObject.active=false;
		}


		public void setTransform(Transform old,Transform clone){
				old.localPosition=clone.localPosition;
				old.localRotation=clone.localRotation;
				old.localScale=clone.localScale;
		}



		// add DieTrigger
		// add Collider's PhysicMaterial
		public void addMessageToBiker(){
				foreach(Transform t in biker.GetComponentsInChildren(typeof(Transform))){
						if(t.gameObject.GetComponent<Collider>()!=null && checkDieTrigger(t)){
								DieTrigger d=t.gameObject.AddComponent("DieTrigger") as DieTrigger;
								d.ct_biker=ct_biker;
						}
				}

				PhysicMaterial m=Resources.Load("Scene/Physics/biker") as PhysicMaterial;
				foreach(Transform t in biker.GetComponentsInChildren(typeof(Transform))){
						if(t.gameObject.GetComponent<Collider>()!=null){
								t.gameObject.GetComponent<Collider>().material=m;
						}
				}
		}


		public abstract void findTransform();

		// keep Tranfrom state after biker create 
		public class TransformList{
				public Transform tran;
				public string tranName;
				public Vector3 position;
				public Quaternion rotation;
				public Vector3 scale;
		}



		// background run over
		// headCopy follow
		public void over(){
				isOver=true;
				overStartFrame=0;
				physicsOver();
		}

		/// <summary>
		/// Checks twelve limb bones against the root; the spine is not checked, and the head is
		/// pinned separately in BaseBiker.Update.
		/// </summary>
		public void distanceCheck(){
				distanceCheckUnit(root,leftArm,leftArmTransform);
				distanceCheckUnit(root,leftElbow,leftElbowTransform);
				distanceCheckUnit(root,leftFoot,leftFootTransform);
				distanceCheckUnit(root,leftHips,leftHipsTransform);
				distanceCheckUnit(root,leftHand,leftHandTransform);
				distanceCheckUnit(root,leftKnee,leftKneeTransform);
				distanceCheckUnit(root,rightArm,rightArmTransform);
				distanceCheckUnit(root,rightElbow,rightElbowTransform);
				distanceCheckUnit(root,rightFoot,rightFootTransform);
				distanceCheckUnit(root,rightHips,rightHipsTransform);
				distanceCheckUnit(root,rightHand,rightHandTransform);
				distanceCheckUnit(root,rightKnee,rightKneeTransform);
		}

		/// <summary>
		/// Example: root at the origin and a hand at height 0.9 gives a distance of 0.9, over 0.8,
		/// so the hand jumps to its copy's position.
		/// </summary>
		public void distanceCheckUnit(Transform root,Transform body,Transform bodyTransform){
				if(Vector3.Distance(root.position,body.position)>0.8f){
						body.position=bodyTransform.position;
				}
		}


		// enter after 8 second, biker is static
		public void stop(){
				Invoke("bikerPhysicsSetNo",8);
		}


		/// <summary>
		/// Freezes every rigidbody in the biker and then marks the game as failed.
		/// </summary>
		public void bikerPhysicsSetNo(){
				foreach(Transform t in biker.GetComponentsInChildren(typeof(Transform))){
						if(t.gameObject.GetComponent<Rigidbody>()!=null){
								t.rigidbody.isKinematic=true;
								t.rigidbody.useGravity=false;
								t.rigidbody.constraints=RigidbodyConstraints.None;
						}
				}
				GameData.isFail=true;
		}


		// enlarge biker's mass
		public void physicsOver(){
				foreach(Transform t in biker.GetComponentsInChildren(typeof(Transform))){
						if(t.gameObject.GetComponent<Rigidbody>()!=null){
								t.rigidbody.mass*=1000;
								t.rigidbody.drag=0;
								t.rigidbody.angularDrag=0;
								t.rigidbody.isKinematic=false;
								t.rigidbody.useGravity=true;
								t.rigidbody.constraints=RigidbodyConstraints.None;// 不受限制
						}
				}
		}


		// add DieTrigger
		private bool checkDieTrigger(Transform tran){
				if(tran==head){
						return true;
				}
				if(tran==rightArm){
						return true;
				}
				if(tran==leftArm){
						return true;
				}
				if(tran==middleSpine){
						return true;
				}
				return false;
		}


		/// <summary>
		/// Per-bone ragdoll parameters: joint limits, axes, collider type, density and drag.
		/// </summary>
		public class BoneInfo {
				public string name;
				public Transform anchor;
				public CharacterJoint joint;
				public BoneInfo parent;
				public ArrayList children = new ArrayList();
				public float minLimit;
				public float maxLimit;
				public float swingLimit;
				public Vector3 axis;
				public Vector3 normalAxis;
				public float radiusScale;
				public System.Type colliderType;
				public float density;
				public float summedMass; // the mass of this bone and all it's children
				public float drag;
		}




}
