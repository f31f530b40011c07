using UnityEngine;

/// <summary>
/// The voice cues, on the object tagged interactive_sound. Each plays once through the object's
/// AudioSource.
/// </summary>
public class interactive_sound_controller : MonoBehaviour {
	public AudioClip kill_them_all, mission_accomplished, generic_mission_fail;

	AudioSource audio_source;

	void Awake () {
		audio_source = GetComponent<AudioSource>();
	}

	public void play_kill_them_all()
	{
		audio_source.PlayOneShot(kill_them_all);
	}

	public void play_mission_accomplished()
	{
		audio_source.PlayOneShot(mission_accomplished);
	}

	public void play_generic_mission_fail()
	{
		audio_source.PlayOneShot(generic_mission_fail);
	}
}
