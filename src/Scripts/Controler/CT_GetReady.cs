/*
 * Runs a start countdown: after startReady, Update steps index down from 3 about once a second,
 * lighting 2, 1 and then 0. It then sets isReady, roughly three seconds after the start, and
 * CT_Game polls that flag.
 */
using UnityEngine;

public  class CT_GetReady :MonoBehaviour
{
	 public  bool isReady ;
	 public  float startTime;
	 public  bool isStart;
	 public StartLight startLight;
	 public Controler controler;
	 private int index=3;

	public void reset()
	{
		isReady=false;
		index=3;
		isStart=false;
	}
	
	public void startReady()
	{
		reset();
		isStart=true;
		startTime=Time.time;
	}
	
	public void endReady()
	{
		startLight.lightUp(0);
	}
	
	void Update()
	{
		if(!isReady && isStart)
		{
			if(Time.time-startTime>1.00f)
			{
				index--;
				if(index>0)
				{
					startLight.lightUp(index);
					startTime=Time.time;
				}
				else
				{
					startLight.lightUp(index);
					// In teach mode, the tutorial starts at this same moment.
					isReady=true;
					isStart=false;
					if(GameData.isTeach)
					{
						controler.teachUI.startTeach();
						controler.gamingClickUI.isTeach=true;
					}
					
				}
			}
		}
	}
}
