/*
 * One-shot mine. Start prepares a hidden explosion effect under it. The first qualifying collision
 * plays that effect, hides the mine, plays a sound and stops the effect a second later. A motor
 * hit makes the biker explode with index 0 and a biker hit with index 1, while a moveObj hit
 * throws that object instead.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	
	public Controler controler;
	
	public bool isTrigger;
	
	public GameObject bomeParticle;
	
	public ParticleSystem particle;
	
	void Start () {
		GameObject pcl = Resources.Load("Scene/Particle/explosion") as GameObject;
		bomeParticle = Instantiate(pcl) as GameObject;
		particle = bomeParticle.GetComponent<ParticleSystem>();
		
		bomeParticle.gameObject.active = false;
		bomeParticle.transform.position = transform.position;
		bomeParticle.transform.parent = transform;
		
	}
	void OnCollisionEnter(Collision collision) {
		// Both branches below set this flag, so only the first qualifying hit has any effect.
		if(isTrigger)return;
		
		if(collision.gameObject.layer == LayerMask.NameToLayer("motor") || collision.gameObject.layer == LayerMask.NameToLayer("biker"))
		{
			isTrigger = true;
			bomeParticle.gameObject.active = true;
			particle.Play();

			if(collision.gameObject.layer == LayerMask.NameToLayer("motor"))
			{
				bomb(0);
			}
			else
			{
				bomb(1);
			}
			Invoke("particleStop",1);
			
			gameObject.renderer.enabled = false;
			
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
		}
		if(collision.gameObject.layer == LayerMask.NameToLayer("moveObj"))
		{
			isTrigger = true;
			bomeParticle.gameObject.active = true;
			particle.Play();
			
			Invoke("particleStop",1);
			
			gameObject.renderer.enabled = false;
			
			// This replaces the object's velocity rather than adding to it: 6 to 8 upward and 2 to
			// 5 along z.
			Vector3 force = new Vector3(0,Random.Range(6f,8f),Random.Range(2f,5f));
			collision.gameObject.rigidbody.velocity = force;
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
		}
	}
	
	public void bomb(int index)
	{
		controler.ct_motor.motorBiker.explosion(index);
	}
	
	public void particleStop()
	{
		
		particle.Stop();
	}
}
