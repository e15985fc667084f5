/*
 * Static helpers shared by gameplay code: resource and layer utilities, animation-curve builders,
 * physics settings, and lookup tables keyed on GameData.bigMapIndex and smallMapIndex. Each reward
 * table uses the same bands: smallMapIndex ≤2, ≤5, ≤8, ≤11, then everything else. Inside a band,
 * big maps 0 to 3 scale a base value by 1, 4, 9 and 16, and any bigMapIndex above 2 takes the last
 * branch.
 */
using UnityEngine;
using System.Collections.Generic;

public class Func : MonoBehaviour
{
	/// <summary>
	/// Plain data holder read by setPhyMaterial. The combine fields are codes: 0 means Maximum, 1
	/// means Minimum, and any other value means Average.
	/// </summary>
	public class PhyMaterial
	{
		public float bounce;
		public float friction;
		public int bounce_combine,friction_combine;
		public PhyMaterial(float bounce,float friction,int bounce_combine,int friction_combine)
		{
			this.bounce = bounce;
			this.friction = friction;
			this.bounce_combine = bounce_combine;
			this.friction_combine = friction_combine;
		}
	}
	
	/// <summary>
	/// Returns null when the path is missing or the asset is not a GameObject.
	/// </summary>
	public static GameObject resourceLoad(string s)
	{
		return Resources.Load(s) as GameObject;
	}
	
	/// <summary>
	/// GetComponentsInChildren includes the root itself but, with its default argument, skips
	/// inactive children.
	/// </summary>
	public static void setLayer(GameObject obj,string sign)
	{
		Transform[] transList = obj.GetComponentsInChildren<Transform>();
		foreach(Transform trans in transList)
		{
			trans.gameObject.layer = LayerMask.NameToLayer(sign);
		} 
	}
	
	/// <summary>
	/// Builds a curve that goes from start to end over time, holds end for stay, then returns to
	/// start. For time 0.2, start 1, end 1.5 and stay 0.1, the keys are (0,1), (0.2,1.5), (0.3,1.5)
	/// and (0.5,1).
	/// </summary>
	public static AnimationCurve getCurve(float time,float start,float end,float stay)
	{
		AnimationCurve curve = new AnimationCurve();
		curve.AddKey(0f,start);
		curve.AddKey(time,end);
		curve.AddKey(time+stay,end);
		curve.AddKey(time*2+stay,start);
		return curve;
	}
	
	/// <summary>
	/// Same curve with a fixed hold of 0.1.
	/// </summary>
	public static AnimationCurve getCurve(float time,float start,float end)
	{
		return getCurve(time,start,end,0.1f);
	}
	
	/// <summary>
	/// Ignores both arguments and always returns GlobalDefine.RESET_SCENE.
	/// </summary>
	public static int compareMap(int a,int b)
	{
		return GlobalDefine.RESET_SCENE;
	}
	
	/// <summary>
	/// Base 60, with band multipliers 1, 1.2, 1.6, 2.2 and 3. For example, big 2 and small 7 give
	/// 60×9×1.6 = 864. Each value is 1.2 times getCoinCount for the same indices.
	/// </summary>
	public static int getDieCoin()
	{
		if(GameData.bigMapIndex == 0)
		{
			if(GameData.smallMapIndex <=2)
				return 60;
			else if(GameData.smallMapIndex <=5)
				return 72;
			else if(GameData.smallMapIndex <=8)
				return 96;
			else if(GameData.smallMapIndex <=11)
				return 132;
			else
				return 180;
		}
		else if(GameData.bigMapIndex == 1)
		{
			if(GameData.smallMapIndex <=2)
				return 240;
			else if(GameData.smallMapIndex <=5)
				return 288;
			else if(GameData.smallMapIndex <=8)
				return 384;
			else if(GameData.smallMapIndex <=11)
				return 528;
			else
				return 720;
		}
		else if(GameData.bigMapIndex == 2)
		{
			if(GameData.smallMapIndex <=2)
				return 540;
			else if(GameData.smallMapIndex <=5)
				return 648;
			else if(GameData.smallMapIndex <=8)
				return 864;
			else if(GameData.smallMapIndex <=11)
				return 1188;
			else
				return 1620;
		}
		else
		{
			if(GameData.smallMapIndex <=2)
				return 960;
			else if(GameData.smallMapIndex <=5)
				return 1152;
			else if(GameData.smallMapIndex <=8)
				return 1536;
			else if(GameData.smallMapIndex <=11)
				return 2112;
			else
				return 2880;
		}
	}
	
	/// <summary>
	/// Base 50. Under big map 0 only, small index 15 is caught by the first test and gives 50
	/// instead of 150.
	/// </summary>
	public static int getCoinCount()
	{
		if(GameData.bigMapIndex == 0)
		{
			if(GameData.smallMapIndex <= 2 || GameData.smallMapIndex == 15)
				return 50;
			else if(GameData.smallMapIndex <=5)
				return 60;
			else if(GameData.smallMapIndex <=8)
				return 80;
			else if(GameData.smallMapIndex <=11)
				return 110;
			else
				return 150;
		}
		else if(GameData.bigMapIndex == 1)
		{
			if(GameData.smallMapIndex <=2)
				return 200;
			else if(GameData.smallMapIndex <=5)
				return 240;
			else if(GameData.smallMapIndex <=8)
				return 320;
			else if(GameData.smallMapIndex <=11)
				return 440;
			else
				return 600;
		}
		else if(GameData.bigMapIndex == 2)
		{
			if(GameData.smallMapIndex <=2)
				return 450;
			else if(GameData.smallMapIndex <=5)
				return 540;
			else if(GameData.smallMapIndex <=8)
				return 720;
			else if(GameData.smallMapIndex <=11)
				return 990;
			else
				return 1350;
		}
		else
		{
			if(GameData.smallMapIndex <=2)
				return 800;
			else if(GameData.smallMapIndex <=5)
				return 960;
			else if(GameData.smallMapIndex <=8)
				return 1280;
			else if(GameData.smallMapIndex <=11)
				return 1760;
			else
				return 2400;
		}
	}
	
	/// <summary>
	/// Three times getCoinCount in every band, for example 150 against 50.
	/// </summary>
	public static int getStarCoin()
	{
		
		if(GameData.bigMapIndex == 0)
		{
			if(GameData.smallMapIndex <=2)
				return 150;
			else if(GameData.smallMapIndex <=5)
				return 180;
			else if(GameData.smallMapIndex <=8)
				return 240;
			else if(GameData.smallMapIndex <=11)
				return 330;
			else
				return 450;
		}
		else if(GameData.bigMapIndex == 1)
		{
			if(GameData.smallMapIndex <=2)
				return 600;
			else if(GameData.smallMapIndex <=5)
				return 720;
			else if(GameData.smallMapIndex <=8)
				return 960;
			else if(GameData.smallMapIndex <=11)
				return 1320;
			else
				return 1800;
		}
		else if(GameData.bigMapIndex == 2)
		{
			if(GameData.smallMapIndex <=2)
				return 1350;
			else if(GameData.smallMapIndex <=5)
				return 1620;
			else if(GameData.smallMapIndex <=8)
				return 2160;
			else if(GameData.smallMapIndex <=11)
				return 2970;
			else
				return 4050;
		}
		else
		{
			if(GameData.smallMapIndex <=2)
				return 2400;
			else if(GameData.smallMapIndex <=5)
				return 2880;
			else if(GameData.smallMapIndex <=8)
				return 3840;
			else if(GameData.smallMapIndex <=11)
				return 5280;
			else
				return 7200;
		}
	}
	
	/// <summary>
	/// 1.6 times getCoinCount in every band, for example 80 against 50.
	/// </summary>
	public static int getCompleteLevel()
	{
		if(GameData.bigMapIndex == 0)
		{
			if(GameData.smallMapIndex <=2)
				return 80;
			else if(GameData.smallMapIndex <=5)
				return 96;
			else if(GameData.smallMapIndex <=8)
				return 128;
			else if(GameData.smallMapIndex <=11)
				return 176;
			else
				return 240;
		}
		else if(GameData.bigMapIndex == 1)
		{
			if(GameData.smallMapIndex <=2)
				return 320;
			else if(GameData.smallMapIndex <=5)
				return 384;
			else if(GameData.smallMapIndex <=8)
				return 512;
			else if(GameData.smallMapIndex <=11)
				return 704;
			else
				return 960;
		}
		else if(GameData.bigMapIndex == 2)
		{
			if(GameData.smallMapIndex <=2)
				return 720;
			else if(GameData.smallMapIndex <=5)
				return 864;
			else if(GameData.smallMapIndex <=8)
				return 1152;
			else if(GameData.smallMapIndex <=11)
				return 1584;
			else
				return 2160;
		}
		else
		{
			if(GameData.smallMapIndex <=2)
				return 1280;
			else if(GameData.smallMapIndex <=5)
				return 1536;
			else if(GameData.smallMapIndex <=8)
				return 2048;
			else if(GameData.smallMapIndex <=11)
				return 2816;
			else
				return 3840;
		}
	}
	
	/// <summary>
	/// Maps a level to one of three values per big map: 3b, 3b+1 or 3b+2, where b is capped at 3.
	/// Small indices not listed in either test fall through to the third value. For example, big 1
	/// and small 7 give 4.
	/// </summary>
	public static int getMapIndex(int big,int small)
	{
		if(big == 0)
		{
			if(small == 0 || small == 3 || small == 5 || small == 9 || small == 11 || small == 15)
				return 0;
			if(small == 1 || small == 4 || small == 6 || small == 10 || small == 12)
				return 1;
			return 2;
		}
		else if(big == 1)
		{
			if(small == 0 || small == 3 || small == 4 || small == 6 || small == 11)
				return 3;
			if(small == 1 || small == 7 || small == 8 || small == 10 || small ==13)
				return 4;
			return 5;
		}
		else if(big == 2)
		{
			if(small == 0 || small == 2 || small == 6 || small == 10 || small == 12)
				return 6;
			if(small == 3 || small == 8 || small == 9 || small == 11 || small == 13)
				return 7;
			return 8;
		}
		else
		{
			if(small == 0 || small == 2 || small == 6 || small == 9 || small == 11)
				return 9;
			if(small == 1 || small == 4 || small == 7 || small == 10 || small == 13)
				return 10;
			return 11;
		}
	}
	
	/// <summary>
	/// Sets the lowest count bits. For example, 3 gives 0b111 = 7. A count of zero or less gives 0.
	/// </summary>
	public static int getBitMask(int count)
	{
		int re = 0;
		for(int a=0;a<count;a++)
		{
			re |= (1<<a);
		}
		return re;
	}
	
	/// <summary>
	/// Writes rounded sine and cosine for a fixed set of degree angles. Any angle not listed leaves
	/// both ref arguments unchanged.
	/// </summary>
	public static void getSinCos(ref float sin,ref float cos,int angle)
	{	
		switch(angle)
		{
		case 0:
			sin = 0f; cos = 1f; break;
		case 90:
			sin = 1f;cos = 0f;break;
		case 180:
			sin = 0f;cos = -1f;break;
		case 270:
			sin = -1f;cos = 0f;break;
		case 15:
			sin = 0.2588f;cos = 0.9659f;break;
		case 10:
			sin = 0.1736f;cos = 0.9848f;break;
		case 5:
			sin = 0.08715f;cos = 0.9961f;break;
		case 6:
			sin = 0.1045f;cos = 0.99452f;break;
		case 2:
			sin = 0.03489f;cos = 0.99939f;break;
		case 70:
			sin = 0.9396f;cos = 0.342f;break;
		case 40:
			sin = 0.6427f;cos = 0.766f;break;
		case 135:
			sin = 0.7071f;cos = -0.7071f;break;
		case 225:
			sin = -0.7071f;cos = -0.7071f;break;
		case 335:
			sin = -0.42261f;cos = 0.9063f;break;
		}
	}
	
	public static AnimationCurve getDirCurve(float time,float start,float end)
	{
		AnimationCurve curve = new AnimationCurve();
		curve.AddKey(0f,start);
		curve.AddKey(time,end);
		return curve;
	}
	
	/// <summary>
	/// Casts down from 5 units above the point for up to 100 units against layer mask 1, the
	/// Default layer. The cast therefore reaches 95 units below the input. With no hit, the input
	/// is returned unchanged.
	/// </summary>
	public static Vector3 getRaycastPoint(Vector3 up)
	{
		Vector3 res = up;
		RaycastHit info;
		if(Physics.Raycast(up+new Vector3(0f,5f,0f),Vector3.down,out info,100,1))
		{
			res = info.point;
		}
		return res;
	}
	
	/// <summary>
	/// Requires a descendant named "Bip01". If there are several, the last one in enumeration order
	/// is used. If there is none, player stays null and the second loop throws. The returned list
	/// includes that bone itself.
	/// </summary>
	public static List<Transform> getJoint(GameObject obj)
	{
		GameObject player = null;
		List<Transform> lt = new List<Transform>();
		foreach(Transform t in obj.GetComponentsInChildren<Transform>())
		{
			if(t.name.Equals("Bip01"))
			{
				player = t.gameObject;
			}
		}
		foreach(Transform t in player.GetComponentsInChildren<Transform>())
		{
			lt.Add(t);
		}
		return lt;
	}
	
	/// <summary>
	/// Samples 240 points at steps of 1/240. The last sample is at 239/240, not 1, and a=120
	/// samples at 0.5.
	/// </summary>
	public static float[] parseCurve(AnimationCurve curve)
	{
		float[] re = new float[240];
		for(int a=0;a<240;a++)
			re[a] = curve.Evaluate(1f/240f*a);
		return re;
	}
	
	public static JointSpring getSpringJoint()
	{
		return new JointSpring(){spring = 100f,damper = 1f
		,targetPosition = 0f};
	}
	
	public static JointLimits getLimitJoint()
	{
		return new JointLimits(){min = -20f,max = 20f};
	}
	
	/// <summary>
	/// Clamps the y and z magnitudes to 15 while keeping their sign; Abs/x is only evaluated when
	/// |x| &gt; 15, so it never divides by zero. After that, z is raised to no less than -5. For
	/// example, z = -20 becomes -15 and then -5, while z = 20 becomes 15.
	/// </summary>
	public static Vector3 limitVel(Vector3 vel)
	{
		Vector3 res = vel;
		float val = 15;
		if(Mathf.Abs(res.z) > val)
		{
			res = new Vector3(res.x,res.y,Mathf.Abs(res.z)/res.z*val);
		}
		if(Mathf.Abs(res.y) > val)
		{
			res = new Vector3(res.x,Mathf.Abs(res.y)/res.y*val,res.z);
		}
		if(res.z < -val/3)
		{
			res = new Vector3(res.x,res.y,-val/3);
		}
		return res;
	}
	
	/// <summary>
	/// Uses the invariant culture so "." is the decimal separator on every device locale. Text that
	/// is not a number throws.
	/// </summary>
	public static float parseStr(string s)
	{
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// Writes the same friction to both the dynamic and static values and zeroes the secondary
	/// ones. The combine codes are decoded as described for PhyMaterial.
	/// </summary>
	public static void setPhyMaterial(PhysicMaterial phyMaterial,PhyMaterial phyMaterialData)
	{
		phyMaterial.bounciness = phyMaterialData.bounce;
		phyMaterial.dynamicFriction = phyMaterialData.friction;
		phyMaterial.dynamicFriction2 = 0f;
		phyMaterial.staticFriction = phyMaterialData.friction;
		phyMaterial.staticFriction2 = 0f;
		
		if(phyMaterialData.bounce_combine == 0)
			phyMaterial.bounceCombine = PhysicMaterialCombine.Maximum;
		else if(phyMaterialData.bounce_combine == 1)
			phyMaterial.bounceCombine = PhysicMaterialCombine.Minimum;
		else
			phyMaterial.bounceCombine = PhysicMaterialCombine.Average;
		
		if(phyMaterialData.friction_combine == 0)
			phyMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
		else if(phyMaterialData.friction_combine == 1)
			phyMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
		else
			phyMaterial.frictionCombine = PhysicMaterialCombine.Average;
	}
}
