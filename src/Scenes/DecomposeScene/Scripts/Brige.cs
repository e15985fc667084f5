/*
 * Bridge physics. buildBrige gives child planks named 1..n (left) and -1..-n (right) colliders and
 * rigidbodies, and shares one middle body as index 0 of both chains, all left kinematic. Update
 * wakes the planks and joins each to its inward neighbour once the motor's z is within 28.2 of the
 * bridge. It freezes them again once the motor is more than 28.2 past. buildBrige must run before
 * Update, which reads myMotor and the arrays.
 */
using UnityEngine;

public class Brige : MonoBehaviour {
	
	private Rigidbody[] leftBrigeRigidbody;
	
	private Rigidbody[] rightBrigeRigidbody;
	
	private Rigidbody middleBrigeRigidbody;
	
	private Motor myMotor;
	
	private int length;
	
	private bool isConnect = false;
	
	// Update is called once per frame
	void Update () {
		if(GameData.isFail || GameData.isOver)
		{
			return;
		}
		if(!isConnect)
		{
			if(myMotor.motorRigidbody.transform.position.z+18.2f+10 > transform.position.z && myMotor.motorRigidbody.transform.position.z-18.2f-10 < transform.position.z)
			{
					// The loop stops before index length/2, so the outermost plank of each side
					// stays kinematic and anchors its chain.
					for(int i=0;i<length/2;i++)
					{
						leftBrigeRigidbody[i].isKinematic = false;
						rightBrigeRigidbody[i].isKinematic = false;
					}
					// Left joints pass limit 0, which locks them. Right joints pass 100, which
					// buildConnect treats as free rotation.
					for(int i=length/2;i>1;i--)
					{
						buildConnect(leftBrigeRigidbody[i],leftBrigeRigidbody[i-1],0);
						buildConnect(rightBrigeRigidbody[i],rightBrigeRigidbody[i-1],100);
					}
					buildConnect(leftBrigeRigidbody[1],leftBrigeRigidbody[0],0);
					buildConnect(rightBrigeRigidbody[1],rightBrigeRigidbody[0],0);
					
					isConnect = true;
			}
		}
		if(isConnect)
		{
			// Re-freezing includes index length/2 and the shared middle body. The joints stay, and
			// buildConnect reuses them on the next approach.
			if(myMotor.motorRigidbody.transform.position.z-18.2f-10 > transform.position.z)
			{
					isConnect = false;
					for(int i=0;i<length/2+1;i++)
					{
						leftBrigeRigidbody[i].isKinematic = true;
						rightBrigeRigidbody[i].isKinematic = true;
					}
			}
		}
	}
	
	public void buildBrige(Motor myMotor,string name)
	{
		this.myMotor = myMotor;
		// The root's MeshCollider is removed here and re-added below, because
		// GetComponentsInChildren also returns the root itself.
		DestroyImmediate(gameObject.GetComponent<MeshCollider>());
		string[] para = name.Split(GlobalDefine.Seperator_Para_Array);
		length = 10;
		if(para.Length > 1)
		{
			// The default of 10 planks gives arrays of 6 entries: the middle at 0 and planks 1 to
			// 5 per side.
			length = (int)Func.parseStr(para[1]);
		}
		
		leftBrigeRigidbody = new Rigidbody[length/2+1];
		rightBrigeRigidbody = new Rigidbody[length/2+1];
		foreach (Transform item in gameObject.GetComponentsInChildren<Transform>())
		{
			item.gameObject.AddComponent<MeshCollider>();
			
			for(int i=1;i<length/2+1;i++)
			{
				if(item.name.Equals(""+i))
				{
					leftBrigeRigidbody[i] = item.gameObject.AddComponent<Rigidbody>();
					leftBrigeRigidbody[i].constraints = RigidbodyConstraints.FreezeAll&~RigidbodyConstraints.FreezePositionY&~RigidbodyConstraints.FreezePositionZ&~RigidbodyConstraints.FreezeRotationX;
					leftBrigeRigidbody[i].useGravity = false;
					leftBrigeRigidbody[i].interpolation =  RigidbodyInterpolation.Interpolate;
					leftBrigeRigidbody[i].mass = 1;
				}
				if(item.name.Equals("-"+i))
				{
					rightBrigeRigidbody[i] = item.gameObject.AddComponent<Rigidbody>();
					rightBrigeRigidbody[i].constraints = RigidbodyConstraints.FreezeAll&~RigidbodyConstraints.FreezePositionY&~RigidbodyConstraints.FreezePositionZ&~RigidbodyConstraints.FreezeRotationX;
					rightBrigeRigidbody[i].useGravity = false;
					rightBrigeRigidbody[i].interpolation =  RigidbodyInterpolation.Interpolate;
					// Right planks get lighter outward. With length 10, plank 1 weighs 4.1 and
					// plank 5 weighs 0.1, while plank 4 is set to 20.
					rightBrigeRigidbody[i].mass = length/2+0.1f-i;
					if(i==length/2-1)
						rightBrigeRigidbody[i].mass = 20;
				}
			}
			if(length%2==1 && item.name.Equals("0"))
			{
				middleBrigeRigidbody = item.gameObject.AddComponent<Rigidbody>();
				middleBrigeRigidbody.constraints = RigidbodyConstraints.FreezeAll&~RigidbodyConstraints.FreezePositionY&~RigidbodyConstraints.FreezePositionZ&~RigidbodyConstraints.FreezeRotationX;
				middleBrigeRigidbody.interpolation =  RigidbodyInterpolation.Interpolate;
				middleBrigeRigidbody.useGravity = false;
				middleBrigeRigidbody.mass = 2;
				
			}
			else if(null == middleBrigeRigidbody)
			{

				// For an even length, or before child "0" is found, a bare child named middle is
				// created once to act as the shared centre body.
				GameObject mid = new GameObject("middle");
				middleBrigeRigidbody = mid.gameObject.AddComponent<Rigidbody>();
			    middleBrigeRigidbody.constraints = RigidbodyConstraints.FreezeAll&~RigidbodyConstraints.FreezePositionY&~RigidbodyConstraints.FreezePositionZ&~RigidbodyConstraints.FreezeRotationX;
				middleBrigeRigidbody.useGravity = false;
				middleBrigeRigidbody.interpolation =  RigidbodyInterpolation.Interpolate;
				middleBrigeRigidbody.mass = 2;
				mid.transform.parent = transform;
				
			}
		}
		leftBrigeRigidbody[0] = rightBrigeRigidbody[0] = middleBrigeRigidbody;
		// The centre body sits halfway between plank 1 of each side, where both chains meet.
		middleBrigeRigidbody.gameObject.transform.position = (leftBrigeRigidbody[1].transform.position+rightBrigeRigidbody[1].transform.position)/2;
		for(int i=0;i<length/2+1;i++)
		{
			leftBrigeRigidbody[i].isKinematic = true;
			rightBrigeRigidbody[i].isKinematic = true;
		}

	}
	
	/// <summary>
	/// Adds or reuses a joint on a and locks all linear motion and Y/Z rotation. Limit 0 locks X
	/// rotation, values strictly between 0 and 100 limit it to ±limit with damper 100, and anything
	/// else leaves it free.
	/// </summary>
	public void buildConnect(Rigidbody a,Rigidbody b,float limit)
	{
		ConfigurableJoint joint = a.gameObject.GetComponent<ConfigurableJoint>();
		if(joint == null)
			joint = a.gameObject.AddComponent<ConfigurableJoint>();
		joint.angularXMotion = ConfigurableJointMotion.Limited;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Locked;
		joint.zMotion = ConfigurableJointMotion.Locked;
		if(limit>0 && limit < 100)
		{
			joint.angularXMotion = ConfigurableJointMotion.Limited;
			SoftJointLimit jointLimit;
			jointLimit = new SoftJointLimit();
			jointLimit.limit = -limit;
			jointLimit.damper = 100;
			joint.lowAngularXLimit = jointLimit;
			jointLimit.limit = limit;
			jointLimit.damper = 100;
			joint.highAngularXLimit = jointLimit;
		}
		else if(limit == 0)
		{
			joint.angularXMotion = ConfigurableJointMotion.Locked;
		}
		else
		{
			joint.angularXMotion = ConfigurableJointMotion.Free;
		}
		joint.connectedBody = b;
	}
}
