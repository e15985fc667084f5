/*
 * Fills Motor's part and rider-point fields by matching each transform of the loaded model by its
 * name; buildMotor calls this before it uses any of them. A name that no transform carries leaves
 * its field unset, and buildMotor and the rider code then read it as it is.
 */
using UnityEngine;

public class BaseMotor : Motor {

		// names of the parts in the Motor/motor{i} model
		public override void findTransform(){
				// The search covers the model's own transform too; when two transforms share a
				// name, the one met later in the walk wins.
				foreach(Transform t in motor.GetComponentsInChildren<Transform>()){
						switch(t.name){
								case "body": bodyTran=t; break;
								case "boxCollider": boxColliderTran=t; break;
								case "backWheel": backWheelTran=t; break;
								case "frontWheel": frontWheelTran=t; break;
								case "frontFork": frontForkTran=t; break;
								case "support": supportTran=t; break;
								case "backWheelPosition": backWheelTransform=t; break;
								case "frontWheelPosition": frontWheelTransform=t; break;
								case "exhaust": exhaustTran=t; break;
								case "flamePush": flamePushTran=t; break;
								case "gas": gasTran=t; break;
								case "dirt": dirtTran=t; break;
								case "leftFoots": leftFoots=t; break;
								case "rightFoots": rightFoots=t; break;
								case "leftHand": leftHand=t; break;
								case "rightHand": rightHand=t; break;
								case "hipsBody": motorHipsBody=t; break;
								case "hipsY": hipsY=t; break;
								case "hipsZ": hipsZ=t; break;
								case "head": head=t; break;
								case "pitchUp": pitchUpTran=t; break;
								case "pitchDown": pitchDownTran=t; break;
								case "hipsYCloneDown": hipsYCloneDown=t; break;
								case "hipsYCloneUp": hipsYCloneUp=t; break;
								case "hipsZCloneBack": hipsZCloneBack=t; break;
								case "hipsZCloneFront": hipsZCloneFront=t; break;
								case "hipsOrg": hipsOrg=t; break;
						}
				}
		}
}
