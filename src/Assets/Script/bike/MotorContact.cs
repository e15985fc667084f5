using UnityEngine;

// a part of the bike that tells whether it touches the ground, and where
public class MotorContact : MonoBehaviour {
		public bool isContact;
		public Vector3 point;

		void OnCollisionEnter(Collision collision){
				isContact=true;
				point=collision.contacts[0].point;
		}

		void OnCollisionStay(Collision collision){
				isContact=true;
				point=collision.contacts[0].point;
		}

		void OnCollisionExit(Collision collision){
				isContact=false;
		}
}
