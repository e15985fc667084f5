/*
 * Collectible coin. Within 30 on z the coin spins and animates each frame. A motor or biker
 * trigger hit counts it, records it by index and plays a sound. A later Update, once time has
 * passed startTime, shows the pickup particle, hides the gold, notifies the UI and sets isDie,
 * which ends further updates.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	
	public Controler controler;
	
	public GameObject gold;
	
	public ParticleSystem particle;
	
	public int index = 0;
	
	public GUITexture coin;
	
	public Camera mainCamera;
	
	public Vector3 nowScale;
	
	public Vector3 nowPostion;
	
	public float startTime;
	
	public bool isReach = false;
	
	public bool isDie = false;
	
	void Start () {
		particle.gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isDie)
		{
			return;
		}
		if(GameData.isFail)
		{
			if(isReach)
			{
				gold.active = false;
			}
			return;
		}
		if(controler.ct_pause.myState == CT_Pause.STATE.pause)
		{
			return;
		}
		if(null == mainCamera)
		{
			mainCamera = controler.followMotor.camera;
		}
		
		
		Vector3 motorPosition = controler.ct_motor.myMotor.motorRigidbody.transform.position;
		if(Mathf.Abs(motorPosition.z - gold.transform.position.z)<30 && !isReach)
		{
			coinStart();
		}
		if(isReach)
		{
			if(Time.time - startTime>0)
			{
				pickUpCoin();
				controler.gamingDisplayUI.pickUpCoin(index,true);
			}
		}
	
	}
	void OnTriggerEnter( Collider other )
	{
		
		if(!GameData.isOver && !GameData.isFail)
		{
			if(!isReach && !isDie)
			{
				if(other.gameObject.layer == LayerMask.NameToLayer("motor")
					|| other.gameObject.layer == LayerMask.NameToLayer("biker"))
				{
					
					GamingStorageData.getCoinCount++;
					isReach = true;
					nowPostion = gold.gameObject.transform.position;
					nowScale = gold.gameObject.transform.localScale;
					startTime = Time.time;
					GamingStorageData.pickUpCoin[index] = true;
					controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_PICKUP);
				}
			}
		}
	}
	
	public void coinStart()
	{
		// This turns the coin 10 degrees about y per unpaused frame, so the spin speed depends on
		// frame rate.
		transform.Rotate(Vector3.Normalize(new Vector3(0,1,0)),10);
		animation.Play("CoinModelAnimation");
	}
	
	public float getCurveData(float[] curve,float time)
	{
		// Samples a 60-entry curve at 60 steps per second, clamped. For example, time 0.5 reads
		// index 30 and time 2 reads index 59.
		int pro = (int)(time*60);
		if(pro<0)pro = 0;
		if(pro>59)pro = 59;
		return curve[pro];
	}
	
	public bool checkIsPickUp(System.Collections.Generic.List<bool> list)
	{
		// An empty list counts as not picked up. Otherwise the list must have an entry at index.
		if(list.Count == 0)
			return false;
		return list[index];
	}
	
	public void pickUpCoin()
	{
		particle.gameObject.active = true;
		gold.gameObject.active = false;
		isDie = true;
	}
}
