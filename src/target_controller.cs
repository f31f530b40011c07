/*
 * Turns a bullet hit on a target into a score. A circular_target reads its score from the
 * cal_board_score on the same object, while a skeet always scores score_made. bullet_hit_score
 * adds the score to the in-game GUI; for skeets it also reloads the gun and spawns an explosion.
 * die puts the root's throw_skeet into its dead state and hands the body to physics.
 */
using UnityEngine;

public class target_controller : MonoBehaviour {

	public enum target_type{circular_target,skeet};



	public target_type target_type_selected;
	public Transform center_transform;


	public GameObject explosion;

	public int score_made=8;

	public GameObject parent;
	// Use this for initialization
	void Start () {
	
		if(target_type_selected == target_type.circular_target)
		{
			// For a circular target, this overrides any Inspector value with the board's center.
			center_transform = gameObject.GetComponent<cal_board_score>().center_trans;
		}else if(target_type_selected == target_type.skeet )
		{



		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public int bullet_hit_at(Vector3 hit_point)
	{
		if(target_type_selected == target_type.circular_target)
		{
			return gameObject.GetComponent<cal_board_score>().get_scores(hit_point);

		}else 
		{
			return score_made;
		}

	}

	public void bullet_hit_score(int score)
	{
		if(target_type_selected == target_type.circular_target)
		{
			InGameGUI gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
			gui_script.add_score(score);
		}
		else if(target_type_selected == target_type.skeet )
		{

			InGameGUI gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
			gui_script.add_score(score);

			GameObject.FindGameObjectWithTag("gun").SendMessage("reload_gun");

			Instantiate(explosion,transform.position,transform.rotation);
			if(score<=8  && GameObject.FindGameObjectWithTag("interactive_sound")!=null)
			{
			}

		

		}


	
	}


	public void die()
	{
		// is_die stops throw_skeet's flight. The added Rigidbody then lets the body fall, since a
		// new Rigidbody uses gravity by default.
		transform.parent.root.gameObject.GetComponent<throw_skeet>().is_die =true;
		transform.parent.root.gameObject.GetComponent<throw_skeet>().die_sound();

       GetComponentInParent <Animator> ().SetBool ("die", true);

		transform.parent.root.gameObject.AddComponent<Rigidbody>();
		Destroy(parent,4);
	}
}
