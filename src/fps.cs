using UnityEngine;

public class fps : MonoBehaviour {

	private float startTime; //刷新开始时间
	private int frameCount; //计算刷新次数
	private void Start()
	{
    	startTime=Time.time;
		frameCount=0;
	}
	// Update is called once per frame
	void Update () {
	 	frameCount++;
        if(Time.time - startTime>=0.5f) {
    	    // Average over at least half a second: 30 frames in 0.5 s shows 60.
    	    guiText.text = string.Empty+frameCount/(Time.time-startTime);
        	//保存本次播放时间，以更新下次播放时间距离
      		startTime=Time.time;
        	//刷新总数置0，重新计算
       		frameCount=0;
    	}
	}
}
