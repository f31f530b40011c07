/*
 * Flies a spawned target in an arc from its spawn point to the dest_pos entry for its spawn index,
 * then reloads the gun and destroys it on arrival. Flight pauses while it is dead, while a golden
 * bullet or auto shot is active, or while time is frozen. It also plays one of two duck clips
 * once, and die_sound plays one of two death clips, both through the interactive_sound
 * AudioSource.
 */
using UnityEngine;

public class throw_skeet : MonoBehaviour {

	private Vector3 startPos;
	[HideInInspector]
	public Vector3 target;

	public float height=2;
	public float speed=.005f;
	private float inc;
	int counter;
	bool move;

	Animator animator;

	public AudioClip audio_source_duck;
	public AudioClip audio_source_duck1;
	public AudioClip audio_source_die;
	public AudioClip audio_source_die1;
	AudioSource audio_Play ;

	bool is_one_time = true;
	int spawn_id_is;

	public bool is_die;
	void Start () {

		startPos = transform.position;
		// spawn_id_is must be set by my_spawn_id before Start runs. Otherwise index 0 is used.
		// dest_pos needs an entry for every spawn index.
		target = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<dest_positions>().dest_pos[spawn_id_is].transform.position;

		transform.LookAt(target);
		move = true;

		animator = GetComponent<Animator>();
		animator.SetBool("flying",true);

		audio_Play = GameObject.FindWithTag("interactive_sound").GetComponent<AudioSource>();

	}


	void Update () {

		// Time.time counts from game start, not from spawn, so targets made after five seconds
		// play the clip on their first Update. The check comes before the is_die return, so a dead
		// target can still play it.
		if(Time.time>5.0f && is_one_time)
		{
			is_one_time = false;

			float roll = Random.Range(0.0f,1.0f);
			if(roll>0.5f)
			{
				audio_Play.PlayOneShot(audio_source_duck ,0.5f);
			}else{
				audio_Play.PlayOneShot(audio_source_duck1,	0.5f);
			}
		}


		if(is_die)
		{
			return;
		}

		if(golden_effect_controller.is_golden_bullet || guided_golden_shot.is_auto_shot)
		{
			return;
		}

		if(Time.timeScale==0)
		{
			return;
		}

		if(move)
		{
			// inc grows by speed per frame, not per second, so at the default 0.005 a flight takes
			// 200 frames. The sine term lifts the path by height at inc 0.5 and is zero at both
			// ends.
			inc+= speed;
			
			if(inc>=1)
				inc=1;
			
			
			Vector3 Position = Vector3.Lerp(startPos, target, inc);
			Position.y += height * Mathf.Sin(inc * Mathf.PI);
			
			transform.position = Position;

			counter++;
			if(counter>=5)
			{
				counter = 0;
				float distance = Vector3.Distance(transform.position, target);
				

				// At inc 1 the position equals target, so this check, run every fifth frame, ends
				// the flight within five frames.
				if(distance<=0.1f)
				{
					move=false;
					inc = 0.0f;

					GameObject.FindGameObjectWithTag("gun").SendMessage("reload_gun");

					Destroy (gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Senders call this right after Instantiate, which is before Start reads spawn_id_is.
	/// </summary>
	public void my_spawn_id(int id)
	{
		spawn_id_is = id;
	
	}

	public void die_sound()
	{
		
		float roll = Random.Range(0.0f,1.0f);
		if(roll>0.5f)
		{
       		 audio_Play.PlayOneShot(audio_source_die ,0.5f);
		}else{
			audio_Play.PlayOneShot(audio_source_die1	,0.5f);
		}
	}
}
