/*
 * Builds and runs the finish area. After loadLanuch, Update calls loadLanuchTrue, which raycasts
 * the ground on either side of endTransform to tilt a finish line and door. It also places eight
 * small firework launchers and ten side pieces, each snapped to the ground. lanucherStartLanuch
 * fires the launchers in pairs over time, and createTrigger adds the end and stop-motor triggers.
 * Everything is parented to endTransform, so the Destroy in reset clears it all.
 */
using UnityEngine;

public class CT_End :MonoBehaviour
{
	 public Transform       endTransform;
	 public EndTrigger      endTrigger;
	 public Controler       controler;
	 public GameObject[]    lanuchSideBase=new GameObject[10];
	 public GameObject[]    lanuchSide=new GameObject[10];
	 public GameObject[]    smallLanucher=new GameObject[8];
	 public GameObject      smallLanuchBase;
	 public GameObject      line;
	 public GameObject      door;
	 public int             smallLanucherIndex;
	 public GameObject      lineClone;
	 public GameObject      doorClone;
	 public RaycastHit      tmpInfo;
	 public StopMotorTrigger stopMotorTrigger;
	 public int             frame=0;

	public void reset()
	{
		smallLanucherIndex=0;
		Destroy(endTransform.gameObject);
	}
	
	void Update()
	{
		// frame counts Update calls: loadLanuchTrue runs once when frame is 2, and after frame
		// passes 3, Update does nothing until loadLanuch sets frame back to 1.
		if(frame>3)
			return ;
		if(frame==2)
		{
			loadLanuchTrue();
		}
		frame++;
	}
	
	public void loadLanuchTrue()
	{	
		Vector3 position=endTransform.position;
		Vector3 point1=Vector3.zero;
		Vector3 point2=Vector3.zero;
		// Rays start 10 units up and reach 100 units down against layer mask 1; a miss leaves the
		// point at Vector3.zero.
		if(Physics.Raycast(position+new Vector3(2.6f,10,0),Vector3.down,out tmpInfo,100,1))
		{
			point1=tmpInfo.point;
		}
		if(Physics.Raycast(position+new Vector3(-2.6f,10,0),Vector3.down,out tmpInfo,100,1))		
		{
			point2=tmpInfo.point;
		}
		if(GameData.bigMapIndex==GlobalDefine.FOREST && Func.getMapIndex(GameData.bigMapIndex,GameData.smallMapIndex)==5)
			point2=new Vector3(point2.x,point1.y,point2.z);
		// Example: point1 at x 2.6 and point2 at x -2.6, standing 0.52 higher, give
		// atan(0.52/-5.2) ≈ -0.0997 rad, about -5.71 degrees after the radian-to-degree factor.
		float angle=Mathf.Atan((point2.y-point1.y)/(point2.x-point1.x));
		angle=57.29578f*angle;
		lineClone=Instantiate(line) as GameObject;
		lineClone.transform.position=(point1+point2)/2;
		lineClone.transform.localEulerAngles=new Vector3(0,0,angle);
		// Before parenting, localPosition equals world position; the 0.2 world-up offset is
		// converted into the line's rotated axes before being subtracted.
		lineClone.transform.localPosition-=lineClone.transform.InverseTransformDirection(new Vector3(0,0.2f,0));
		lineClone.transform.parent=endTransform;
		
		doorClone=Instantiate(door) as GameObject;
		doorClone.transform.position=(point1+point2)/2;
		doorClone.transform.localEulerAngles=new Vector3(270,0,angle);
		doorClone.transform.parent=endTransform;
		
		for(int i=0;i<8;i++)
		{
			smallLanucher[i]=Instantiate(smallLanuchBase) as GameObject;
			
			// Even indices go to x +2.6 and odd ones to x -2.6, so the pairs share z values of
			// 3.7, 7.7, 11.7 and 15.7.
			if(i%2==0)
				smallLanucher[i].transform.position=endTransform.position+new Vector3(2.6f,0.225f,(i/2)*4+3.7f);
			else
				smallLanucher[i].transform.position=endTransform.position+new Vector3(-2.6f,0.225f,(i/2)*4+3.7f);
			smallLanucher[i].GetComponent<OverParticle>().myParticleSystem.Stop();
			smallLanucher[i].GetComponent<OverParticle>().spark.Stop();
			setRightPosition(smallLanucher[i]);
			smallLanucher[i].transform.parent=endTransform;
		}
		
		for(int i=0;i<10;i++)
		{
			lanuchSide[i]=Instantiate(lanuchSideBase[i]) as GameObject;
			// Side pieces pair up the same way, at z values of 1.5, 5.5, 9.5, 13.5 and 17.5.
			if(i%2==0)
				lanuchSide[i].transform.position=endTransform.position+new Vector3(2.6f,0.2f,(i/2)*4+1.5f);
			else
				lanuchSide[i].transform.position=endTransform.position+new Vector3(-2.6f,0.2f,(i/2)*4+1.5f);
			setRightPosition(lanuchSide[i]);
			lanuchSide[i].transform.parent=endTransform;
		}
	}
	
	//watch out for loadLanuchTrue frame
	public void loadLanuch()
	{		
		frame=1;
	}
	
	public void setRightPosition(GameObject obj)
	{
		Vector3 position=obj.transform.position;
		if(Physics.Raycast(position+new Vector3(0,10,0),Vector3.down,out tmpInfo,100,1))
		{
			position=tmpInfo.point;
		}
		obj.transform.position=position;
	}
	
	public void lanucherStartLanuch()
	{
		for(int i=0;i<2;i++)
		{
			smallLanucher[i].GetComponent<OverParticle>().myParticleSystem.Play();
			smallLanucher[i].GetComponent<OverParticle>().spark.Play();
		}
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_FIRE_WORK);
		// Pair 0-1 fires now; the three delayed startLanch calls fire pairs 2-3, 4-5 and 6-7.
		smallLanucherIndex+=2;
		Invoke("startLanch",0.4f);
		Invoke("startLanch",0.9f);
		Invoke("startLanch",1.4f);
	}
	
	public void startLanch()
	{
		// Stops once all eight launchers, four pairs, have fired.
		if(smallLanucherIndex>=8)
			return ;
		for(int i=smallLanucherIndex;i<smallLanucherIndex+2;i++)
		{
			smallLanucher[i].GetComponent<OverParticle>().myParticleSystem.Play();
			smallLanucher[i].GetComponent<OverParticle>().spark.Play();
		}
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_FIRE_WORK);
		smallLanucherIndex+=2;
	}
	

	public void createTrigger(GameObject trigger)
	{
		{
			GameObject obj=Instantiate(trigger) as GameObject;
			obj.name=gameObject.name+"_trigger";
			obj.transform.parent=endTransform.transform;
			endTrigger =obj.AddComponent<EndTrigger>();
			endTrigger.createTrigger(endTransform.position);
			endTrigger.ct_game=controler.ct_game;
		}
		{
			//create stop motor trigger
			GameObject obj=Instantiate(trigger) as GameObject;
			obj.name=gameObject.name+"_trigger_motorStop";
			obj.transform.parent=endTransform.transform;
			stopMotorTrigger=null;
			stopMotorTrigger =obj.AddComponent<StopMotorTrigger>();
			// Placed 4 units further along z than the end trigger; CT_Game.resutUIDisplay fires it
			// once the result shows.
			stopMotorTrigger.createTrigger(endTransform.position+new Vector3(0,0,4));
			stopMotorTrigger.ct_game=controler.ct_game;
		}
	}
}
