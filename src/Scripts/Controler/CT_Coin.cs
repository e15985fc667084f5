/*
 * Keeps coin transforms, sorts them by z, and numbers their gold children in that order. Each
 * Coin's index then matches a slot in GamingStorageData's pick-up flag lists, and coins already
 * flagged are picked up again.
 */
using UnityEngine;
using System.Collections;

public class CT_Coin : MonoBehaviour 
{
	public ArrayList coinList=new ArrayList();
	

	public void reset()
	{
		coinList.Clear();
	}
	
	public void sortCoin()
	{
		if(coinList.Count==0)
			return ;
		#region sort
		Transform[] array=(Transform[])coinList.ToArray(typeof(Transform));
		int   i=0;
		int   j=0;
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
		coinList.Clear();
		for(i=0;i<array.Length;i++)
		{
			coinList.Add(array[i]);
		}
		#endregion
		// setIndex relies on the sorted order, so each index refers to a coin's position along z.
		setIndex();
	}
	
	private void setIndex()
	{
		Transform[] array=(Transform[])coinList.ToArray(typeof(Transform));
		for(int i=0;i<array.Length;i++)
		{
			Transform tmpArray=array[i].GetComponentInChildren<Transform>();
			foreach(Transform tmp in tmpArray)
			{
				if(tmp.name.Contains("gold"))
				{
					tmp.GetComponent<Coin>().index=i;
					if(tmp.GetComponent<Coin>().checkIsPickUp(GamingStorageData.checkPointPickUpCoin))
					{
						tmp.GetComponent<Coin>().pickUpCoin();
					}
				}
			} 
		}
		// The flag lists are filled only when empty, with one false per coin transform, so a
		// restart keeps the flags already recorded.
		if(GamingStorageData.checkPointPickUpCoin.Count ==0)
			for(int i=0;i<array.Length;i++)
			{
				GamingStorageData.checkPointPickUpCoin.Add(false);
				GamingStorageData.pickUpCoin.Add(false);
			}
	}

}
