/*
 * A scene-persistent singleton that owns static audio clip slots and fills them from
 * Resources/Audio on request. The clips are split into two groups, one filled by loadMainAudio and
 * one by loadGamingAudio, so each group is read from disk only when a caller asks for it. Every
 * slot is loaded only while it is null, so repeated calls cost nothing for clips already held. If
 * Resources.Load finds nothing, or the asset is not an AudioClip, the `as` cast leaves the slot
 * null and the next call tries again.
 */
using UnityEngine;

public class AudioUnload : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake. The clip fields are static, so callers use them without
	/// going through this reference.
	/// </summary>
	public static AudioUnload audioManager;
	
	
	
	public static AudioClip buttonTwo;
	public static AudioClip mainBackground;


	public static AudioClip motorBoomOne;
	public static AudioClip motorBoomTwo;
	public static AudioClip motorBoomThree;
	public static AudioClip motorBoomFour;
	public static AudioClip motorBoomFive;
	
	public static AudioClip motorThrol;
	public static AudioClip motorAcc;
	public static AudioClip motorNotAcc;
	public static AudioClip motorDrop;
	public static AudioClip motorNotir;
	

	public static AudioClip personDie;
	public static AudioClip personHappy;	
	public static AudioClip pickUpThing;
	public static AudioClip star;
	public static AudioClip cheer;
	public static AudioClip countdownfirst;
	public static AudioClip countdownsecond;
	public static AudioClip die;
	public static AudioClip fireworks;
	public static AudioClip numberAdd;
	
	/// <summary>
	/// The first instance claims the static slot and survives scene loads. Any later copy, for
	/// example one placed in a scene that is loaded again, destroys its own GameObject and returns
	/// before renaming itself.
	/// </summary>
	void Awake()
	{
		if(audioManager != null)
		{
			Destroy(gameObject);
			return;
		}

		audioManager = this;
		gameObject.name = GetType().ToString();
		DontDestroyOnLoad(this);
	}

	public static void loadMainAudio()
	{
		// Each slot is guarded on its own, so a clip that failed to load is retried without
		// reloading the others.
		if(buttonTwo == null)
			buttonTwo = Resources.Load("Audio/button") as AudioClip;
		
		if(mainBackground == null)
			mainBackground = Resources.Load("Audio/mainBackground") as AudioClip;


		if(numberAdd == null)
			numberAdd = Resources.Load("Audio/numberAdd") as AudioClip;


		if(motorBoomOne == null)
			motorBoomOne = Resources.Load("Audio/motorBoomOne") as AudioClip;

		if(motorBoomTwo == null)
			motorBoomTwo = Resources.Load("Audio/motorBoomTwo") as AudioClip;

		if(motorBoomThree == null)
			motorBoomThree = Resources.Load("Audio/motorBoomThree") as AudioClip;

		if(motorBoomFour == null)
			motorBoomFour = Resources.Load("Audio/motorBoomFour") as AudioClip;

		if(motorBoomFive == null)
			motorBoomFive = Resources.Load("Audio/motorBoomFive") as AudioClip;
	}
	
	public static void loadGamingAudio()
	{
		if(motorAcc == null)
			motorAcc = Resources.Load("Audio/motorAcc") as AudioClip;
		
		if(motorNotAcc == null)
			motorNotAcc = Resources.Load("Audio/motorNotAcc") as AudioClip;

		if(motorThrol == null)
			motorThrol = Resources.Load("Audio/motorThrol") as AudioClip;
		
		if(motorDrop == null)
			motorDrop = Resources.Load("Audio/motorDrop") as AudioClip;


		
		if(motorNotir == null)
			motorNotir = Resources.Load("Audio/motorNotir") as AudioClip;
		
		if(personDie == null)
			personDie = Resources.Load("Audio/personDie") as AudioClip;
		
		if(personHappy == null)
			personHappy = Resources.Load("Audio/personHappy") as AudioClip;
		
		if(pickUpThing == null)
			pickUpThing = Resources.Load("Audio/pickUpThing") as AudioClip;
		
		if(star == null)
			star = Resources.Load("Audio/star") as AudioClip;
		
		if(cheer == null)
			cheer = Resources.Load("Audio/cheer") as AudioClip;
		
		// Both countdown slots load the same "Audio/checkpoint" asset.
		if(countdownfirst == null)
			countdownfirst = Resources.Load("Audio/checkpoint") as AudioClip;
		
		if(countdownsecond == null)
			countdownsecond = Resources.Load("Audio/checkpoint") as AudioClip;
		
		if(die == null)
			die = Resources.Load("Audio/die") as AudioClip;


		if(fireworks == null)
			fireworks = Resources.Load("Audio/fireworks") as AudioClip;
	}
}
