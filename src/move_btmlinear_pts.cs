/*
 * Moves an object along the child transforms of pts_container, starting at the nearest one. Update
 * steps toward the current target at speed units per second and, on reaching it, calls next_pt to
 * pick the next; motion halts while a golden bullet or auto shot is active. Without should_repeat
 * the path loops; with it the path runs back and forth. play_anim pauses movement for the up_anim
 * clip's length and raises speed by 3.
 */
using UnityEngine;
using System.Collections;

public class move_btmlinear_pts : MonoBehaviour {
	public GameObject pts_container; 
	Transform[] moving_pts;

	public float speed=10;

	public Animation anim;
	public bool can_upward_move;
	int current_pt;
	bool is_moving;
	Transform current_target;
	Vector3 current_target_pos;

	public bool should_repeat;
	bool is_reached;

	void Start () {
	
		current_pt = 0;

		// GetComponentsInChildren includes pts_container's own transform at index 0, so waypoints
		// begin at index 1 throughout.
		moving_pts = pts_container.GetComponentsInChildren<Transform>();

		start_from_nearest();



	}


	void Update () {

		if(golden_effect_controller.is_golden_bullet || guided_golden_shot.is_auto_shot)
		{
			return;
		}


		if(is_moving)
		{
			transform.position = Vector3.MoveTowards(transform.position,current_target_pos,speed*Time.deltaTime);
		
			// The exact comparison holds because MoveTowards returns the target itself once it is
			// within one step.
			if(transform.position == current_target_pos)
			{
				is_moving = false;
				next_pt();
			}


		}
	}

	public void next_pt()
	{
	

		if(!should_repeat)
		{
			current_pt++;
			// Looping wraps to index 1, skipping the container at 0.
			if(current_pt>=moving_pts.Length)
			{
				current_pt=1;
			}
		}else
		{
			if(!is_reached)
			{
				current_pt++;
				// With waypoints 1 to 3, stepping past 3 sets is_reached and retargets 2, so the
				// end point is not visited twice in a row.
				if(current_pt>=moving_pts.Length)
				{
					is_reached =true;
					current_pt = moving_pts.Length - 2;
				}

			}else
			{
				current_pt--;
				if(current_pt <1)
				{
					is_reached = false;
					// Going backward, the path turns at index 1, so the container at index 0 is
					// never a waypoint.
					current_pt =1;
				}
			}

			if(current_pt <0 || current_pt>=moving_pts.Length)
			{
				current_pt = Mathf.Clamp(current_pt,0,moving_pts.Length);
				Debug.Log("*** problem is with the lesser moving points");
			}
		}


		current_target = moving_pts[current_pt];


		if(can_upward_move)
		{
			current_target_pos = moving_pts[current_pt].position;
		}else
		{
			// Without can_upward_move the object keeps its own height and follows the waypoints
			// only in x and z.
			current_target_pos = new Vector3(moving_pts[current_pt].position.x,
				transform.position.y,moving_pts[current_pt].position.z);

		}

		
		
		is_moving = true;
	
	}

	public void start_from_nearest()
	{


		int index =0;
		// Index 0 is skipped, and waypoints 50000 or more units away are never chosen; if none
		// qualifies, the target is index 1.
		float thresh = 50000;
		int distance_index = 1;

		foreach(Transform temp in moving_pts)
		{
			float distance = Vector3.Distance(transform.position,temp.position);

			if(distance<thresh && index!=0)
			{
				thresh = distance;
				distance_index = index;
			}

			index++;
		}

		current_pt = distance_index;
		current_target = moving_pts[current_pt];



		if(can_upward_move)
		{
			current_target_pos = moving_pts[current_pt].position;
		}else
		{
			current_target_pos = new Vector3(moving_pts[current_pt].position.x,
				transform.position.y,moving_pts[current_pt].position.z);
			
		}
		
		is_moving = true;
	}


	public void play_anim()
	{
		// Calls made while paused for the animation are ignored, so speed does not rise again
		// until motion resumes.
		if(!is_moving)
		{
			return;
		}
		speed = speed + 3.0f;

		is_moving = false;
		anim.CrossFade("up_anim", 0.01f);
		StartCoroutine(wait_for_anim(anim["up_anim"].length));
	}

	IEnumerator wait_for_anim(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		is_moving = true;
	}
}
