using UnityEngine;

// Plays the object's clips on screens shown while Time.timeScale is 0 (pause, death, tutorial, help).
public class PauseButtonAnimation : MonoBehaviour
{
	private ChooseLevelDisplay chooseLevelDisplay;

	private Animation clips()
	{
		return animation;
	}

	public void playAniamtion(string name)
	{
		clips().Play(name);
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
		if (chooseLevelDisplay != null)
		{
			chooseLevelDisplay.reflectFollow();
			if (!clips().isPlaying)
			{
				chooseLevelDisplay = null;
			}
		}
	}
}
