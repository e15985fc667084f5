using UnityEngine;

// Countdown light on the start gate: lightUp(2), (1), (0) one second apart, with a beep each and "go" at 0.
public class StartLight : TrafficLght
{
	public Controler controler;

	public override void lightUp(int index)
	{
		base.lightUp(index);
		controler.myAudio.playSound(index > 1 ? Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST
			: index == 1 ? Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_SECOND : Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_OTHER);
	}
}
