/*
 * A concrete biker for a skeleton whose bones carry the names below. findTransform fills Biker's
 * bone fields and their "_Copy" reference bones by matching names. After Biker.over sets isOver,
 * Update runs distanceCheck every fifth frame and pins the head to headCopy on every frame.
 */
using UnityEngine;

public class BaseBiker : Biker {

		public BaseBiker(){
				
		}
		/// <summary>
		/// skeleton bone names
		/// </summary>
		public const string ROOT="Bip02";
		/// <summary>
		/// Each of these names except HEAD_COPY has a counterpart in the skeleton with "_Copy"
		/// appended, matched by the literals in findTransform.
		/// </summary>
		public const string LEFT_HIPS="Bip02 L Thigh";
		public const string LEFT_KNEE="Bip02 L Calf";
		public const string LEFT_FOOT="Bip02 L Foot";
		public const string RIGHT_HIPS="Bip02 R Thigh";
		public const string RIGHT_KNEE="Bip02 R Calf";
		public const string RIGHT_FOOT="Bip02 R Foot";
		public const string LEFT_ARM="Bip02 L UpperArm";
		public const string LEFT_ELBOW="Bip02 L Forearm";
		public const string RIGHT_ARM="Bip02 R UpperArm";
		public const string RIGHT_ELBOW="Bip02 R Forearm";
		public const string MIDDLE_SPINE="Bip02 Spine";
		public const string RIGHT_HAND="Bip02 R Finger1";
		public const string LEFT_HAND="Bip02 L Finger1";
		public const string HEAD="Bip02 Head";
		public const string HEAD_COPY="headCopy";

		/// <summary>
		/// overStartFrame is post-incremented, so distanceCheck runs on frames 0, 5, 10 and so on
		/// after over() resets the counter to 0.
		/// </summary>
		void Update(){
				if(isOver){
						if((overStartFrame++)%5==0){
								distanceCheck();
						}
						head.transform.position=headCopy.transform.position;
						head.transform.rotation=headCopy.transform.rotation;
				}
		}



		/// <summary>
		/// Scans every descendant, including the biker root itself. If two transforms share a name,
		/// the one visited last wins. Names that are not found leave their fields unset, and
		/// startMove, distanceCheck and checkDieTrigger depend on these fields.
		/// </summary>
		public override void findTransform (){
				foreach(Transform t in biker.transform.GetComponentsInChildren(typeof(Transform))){
						if(t.name.Equals(ROOT)){
								root= t;
						}
						if(t.name.Equals(LEFT_HIPS)){
								leftHips= t;
						}
						if(t.name.Equals(LEFT_KNEE)){
								leftKnee= t;
						}
						if(t.name.Equals(LEFT_FOOT)){
								leftFoot= t;
						}
						if(t.name.Equals(RIGHT_HIPS)){
								rightHips= t;
						}
						if(t.name.Equals(RIGHT_KNEE)){
								rightKnee= t;
						}
						if(t.name.Equals(RIGHT_FOOT)){
								rightFoot= t;
						}
						if(t.name.Equals(LEFT_ARM)){
								leftArm= t;
						}
						if(t.name.Equals(LEFT_ELBOW)){
								leftElbow= t;
						}
						if(t.name.Equals(LEFT_HAND)){
								leftHand= t;
						}
						if(t.name.Equals(RIGHT_ARM)){
								rightArm= t;
						}
						if(t.name.Equals(RIGHT_ELBOW)){
								rightElbow= t;
						}
						if(t.name.Equals(RIGHT_HAND)){
								rightHand= t;
						}
						if(t.name.Equals(MIDDLE_SPINE)){
								middleSpine= t;
						}
						if(t.name.Equals(HEAD)){
								head= t;
						}
						if(t.name.Equals(HEAD_COPY)){
								headCopy= t;
						}


						// Reference bones used as restore positions; startMove deactivates them
						// and distanceCheckUnit reads their positions.
						if(t.name.Equals("Bip02 L Thigh_Copy")){
								leftHipsTransform= t;
						}
						if(t.name.Equals("Bip02 L Calf_Copy")){
								leftKneeTransform= t;
						}
						if(t.name.Equals("Bip02 L Foot_Copy")){
								leftFootTransform= t;
						}
						if(t.name.Equals("Bip02 R Thigh_Copy")){
								rightHipsTransform= t;
						}
						if(t.name.Equals("Bip02 R Calf_Copy")){
								rightKneeTransform= t;
						}
						if(t.name.Equals("Bip02 R Foot_Copy")){
								rightFootTransform= t;
						}
						if(t.name.Equals("Bip02 L UpperArm_Copy")){
								leftArmTransform= t;
						}
						if(t.name.Equals("Bip02 L Forearm_Copy")){
								leftElbowTransform= t;
						}
						if(t.name.Equals("Bip02 L Finger1_Copy")){
								leftHandTransform= t;
						}
						if(t.name.Equals("Bip02 R UpperArm_Copy")){
								rightArmTransform= t;
						}
						if(t.name.Equals("Bip02 R Forearm_Copy")){
								rightElbowTransform= t;
						}
						if(t.name.Equals("Bip02 R Finger1_Copy")){
								rightHandTransform= t;
						}
						if(t.name.Equals("Bip02 Spine_Copy")){
								middleSpineTransform= t;
						}
						if(t.name.Equals("Bip02 Head_Copy")){
								headTransform= t;
						}
				}
		}

}
