using UnityEngine;

public class MotorWheel : MotorContact {
		public Rigidbody wheelRigidbody;

		// back to the riding constraints: the wheel turns free about its axle
		public void lockFreezeRotation(){
				wheelRigidbody.constraints=Motor.PLANE;
		}

		// lifts the brake's freeze of the wheel's turn
		public void allowRotation(){
				wheelRigidbody.constraints&=~RigidbodyConstraints.FreezeRotationX;
		}
}
