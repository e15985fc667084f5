/*
 * Keeps the level's checkpoint transforms and builds the trigger objects attached to them. Callers
 * add to checkPointList, sortCheckPoint orders it by z, and compareCheckPoint returns a position
 * in it that CT_Game uses to decide whether a checkpoint is new. Each create method clones a
 * trigger template, parents it to the given transform, and gives it the shared ct_game so the
 * trigger can report back. createTrigger also turns the display object into a traffic light.
 */
using UnityEngine;
using System.Collections;

public class CT_CheckPoint : MonoBehaviour 
{
	public CheckPointTrigger checkPointTrigger;
	public BrakeTrigger      brakeTrigger;
	public NitroTrigger      nirtoTrigger;
	public TitlTrigger       titlTrigger;
	public HandleTrigger     handleTrigger;
	public Controler  		 controler;
	public GameObject		 directiveObj;
	/// <summary>
	/// Holds only Transform entries, because sortCheckPoint and CT_Game cast its contents to
	/// Transform[].
	/// </summary>
	public ArrayList         checkPointList=new ArrayList();
	

	public void reset()
	{
		checkPointList.Clear();
	}
	
	public void sortCheckPoint()
	{
		if(checkPointList.Count==0)
			return ;
		#region use BubbleSort
		Transform[] array=(Transform[])checkPointList.ToArray(typeof(Transform));
		int   i=0;
		int   j=0;
		// Bubble sort by ascending z: after each outer pass, the largest remaining z sits at index
		// i. For z values 5, 2, 9 the result is 2, 5, 9.
		for(i=array.Length-1;i>0;i--)
		{
			 for(j=0;j<i;j++)
			 {
				 Transform ct;
				 Vector3 v=array[j].position;
				 if(v.z>=array[j+1].position.z)
				 {
					 ct=array[j];
					 array[j]=array[j+1];
					 array[j+1]=ct;
				 }
			 }
		}
		checkPointList.Clear();
		for(i=0;i<array.Length;i++)
		{
			checkPointList.Add(array[i]);
		}
		#endregion
	}
	
	public void createBrakeTrigger(GameObject trigger ,Transform brakeTranform)
	{
		GameObject obj=Instantiate(trigger) as GameObject;
		obj.name="brake_trigger";
		obj.transform.parent=brakeTranform;
		brakeTrigger =obj.AddComponent<BrakeTrigger>();
		// The brake, handle, tilt and nitro triggers all use the fixed range -100 to 100; only the
		// checkpoint trigger takes min and max from the caller.
		brakeTrigger.createTrigger(brakeTranform.position,-100,100);
		brakeTrigger.ct_game=controler.ct_game;
		brakeTrigger.checkPointTransform=brakeTranform;
	}
	
	public void createHandelTrigger(GameObject trigger ,Transform handleTransform)
	{
		GameObject obj=Instantiate(trigger) as GameObject;
		obj.name="handle_trigger";
		obj.transform.parent=handleTransform;
		handleTrigger =obj.AddComponent<HandleTrigger>();
		handleTrigger.createTrigger(handleTransform.position,-100,100);
		handleTrigger.ct_game=controler.ct_game;
		handleTrigger.checkPointTransform=handleTransform;
	}
	
	public void createTitlTrigger(GameObject trigger ,Transform titlTransform)
	{
		GameObject obj=Instantiate(trigger) as GameObject;
		obj.name="titl_trigger";
		obj.transform.parent=titlTransform;
		titlTrigger =obj.AddComponent<TitlTrigger>();
		titlTrigger.createTrigger(titlTransform.position,-100,100);
		titlTrigger.ct_game=controler.ct_game;
		titlTrigger.checkPointTransform=titlTransform;
	}
	
	public void createNitroTrigger(GameObject trigger ,Transform nitroTransform)
	{
		GameObject obj=Instantiate(trigger) as GameObject;
		obj.name="nitro_trigger";
		obj.transform.parent=nitroTransform;
		nirtoTrigger =obj.AddComponent<NitroTrigger>();
		nirtoTrigger.createTrigger(nitroTransform.position,-100,100);
		nirtoTrigger.ct_game=controler.ct_game;
		nirtoTrigger.checkPointTransform=nitroTransform;
	}
	
	public void createTrigger(GameObject displayObj,GameObject trigger ,Transform checkPointTransform,Vector3 checkPointDiff,float min, float max)
	{
		//display obj
		directiveObj=displayObj;
		// The display object is parented as passed, not cloned, and directiveObj keeps only the
		// most recent one.
		directiveObj.transform.parent=checkPointTransform;
		TrafficLght trafficLght=directiveObj.AddComponent<TrafficLght>();
		// GetComponentInChildren<Transform> returns the object's own Transform, so the foreach
		// walks its direct children looking for the two named parts.
		Transform tmpArray=directiveObj.GetComponentInChildren<Transform>();
		foreach(Transform tmp in tmpArray)
		{
			if(tmp.name.Equals("xia"))
			{
				trafficLght.downObj=tmp.gameObject;
			}
			if(tmp.name.Equals("shang"))
			{
				trafficLght.upObj=tmp.gameObject;
			}
		}
		trafficLght.init();
		//check point trigger
		{
			GameObject obj=Instantiate(trigger) as GameObject;
			obj.name=gameObject.name+"_trigger";
			obj.transform.parent=checkPointTransform;
			checkPointTrigger =obj.AddComponent<CheckPointTrigger>();
			checkPointTrigger.createTrigger(checkPointTransform.position,min,max);
			checkPointTrigger.ct_game=controler.ct_game;
			checkPointTrigger.checkPointTransform=checkPointTransform;
			checkPointTrigger.displayObj=directiveObj;
		}
	}
	
	public int compareCheckPoint(Transform checkPointTransform)
 	{
		// ArrayList.IndexOf gives -1 for a transform that is not in the list; after
		// sortCheckPoint, the index follows z order.
		return checkPointList.IndexOf(checkPointTransform);
	}

}
