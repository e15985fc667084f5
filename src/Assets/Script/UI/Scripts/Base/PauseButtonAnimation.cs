using UnityEngine;

// Plays the object's clips on screens shown while Time.timeScale is 0 (pause, death, tutorial, help).
public class PauseButtonAnimation : MonoBehaviour
{
	/// <summary>
	/// Set by chooseLevelAnimation and cleared once every clip on the object has stopped.
	/// </summary>
	private ChooseLevelDisplay chooseLevelDisplay;
	private string playing;
	private float playedAt;

	private Animation clips()
	{
		return animation;
	}

	public void playAniamtion(string name)
	{
		clips().Play(name);
		playing = name;
		playedAt = Time.realtimeSinceStartup;
	}

	public bool isPlayAnimation(string name)
	{
		return clips().IsPlaying(name);
	}

	// the level panel: its reflections follow it while it moves in or out
	public void chooseLevelAnimation(ChooseLevelDisplay display)
	{
		chooseLevelDisplay = display;
	}

	void Update()
	{
		// the engine moves clips on by scaled time: while it is 0 the clip is moved on by real time
		if (Time.timeScale == 0 && playing != null && clips().IsPlaying(playing))
		{
			clips()[playing].time = Time.realtimeSinceStartup - playedAt;
			clips().Sample();
		}
		if (chooseLevelDisplay != null)
		{
			chooseLevelDisplay.reflectFollow();
			if (!clips().isPlaying)
			{
				// Reflections stop following once no clip is playing.
				chooseLevelDisplay = null;
			}
		}
	}
}
