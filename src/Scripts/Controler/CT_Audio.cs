/*
 * Holds the sound clips, the environment, person and motor audio sources, and the motor pitch
 * state. startMotorPitch stamps a start time, endMotorPitch drops motorPitch back to
 * minMotorPitch, and setMotorEnginePitch writes a pitch straight to motorSource.
 */
using UnityEngine;

public class CT_Audio : MonoBehaviour
{
	#region Sound references
	public AudioClip engine;
	public AudioClip failEnvironment;
	public AudioClip boyHit;
	public AudioClip bonesCrash;
	public AudioSource environmentSource;
	public AudioSource personSourceSelf;
	public AudioSource personSourcePassive;
	public AudioSource motorSource;
	#endregion

	public Controler controler;
	
	public bool    isStartMotor;
	public float   motorPitch;
	public float   startMotorPitchTime;
	public float   minMotorPitch = 0.6f;
	public float   maxMotorPitch = 1.6f;
	public bool    isBonesCrash;

	void Start()
	{
		
	}

	void Update()
	{
	}
	
	public void startMotorPitch()
	{
		isStartMotor = true;
		startMotorPitchTime = Time.time;
	}
	
	public void endMotorPitch()
	{
		isStartMotor = false;
		motorPitch = minMotorPitch;
	}
	
	public void setMotorEnginePitch(float pitch)
	{
		// Bypasses motorPitch: the value goes to the source unchanged, with no clamp to
		// minMotorPitch or maxMotorPitch.
		motorSource.pitch = pitch;
	}

	public void playSound(STATE_AUDIO_NAME soundType)
	{
	}

	public void stopEnviment()
	{
	}
	
	public void pauseSound(STATE_AUDIO_NAME soundType)
	{
	}
	
	public void resumeSound(STATE_AUDIO_NAME soundType)
	{
	}

	public void stopSound(STATE_AUDIO_NAME soundType)
	{
	}
}
