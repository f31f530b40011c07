using UnityEngine;

/// <summary>
/// The player's gun, on the object tagged gun. shoot is the shoot button's handler; the crosshair
/// sits at the screen's centre, so the shot goes along the main camera's forward.
/// </summary>
public class gun_controller : MonoBehaviour {
	public Animation anim;

	InGameGUI gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}

	public void shoot()
	{
		if(!gui_script.can_fire || gui_script.Mode!=0)
		{
			return;
		}

		RaycastHit hit;
		Transform cam = Camera.main.transform;
		if(Physics.Raycast(cam.position,cam.forward,out hit))
		{
			target_controller target = hit.transform.GetComponentInParent<target_controller>();
			if(target!=null)
			{
				int score = target.bullet_hit_at(hit.point);
				target.bullet_hit_score(score);

				if(target.target_type_selected == target_controller.target_type.skeet)
				{
					target.die();
				}
			}
		}

		// Every shot, hit or miss, takes a bullet.
		gui_script.bullet_shooted();
	}

	/// <summary>
	/// Sent when a skeet is hit or gets away. The spawner throws the next skeet.
	/// </summary>
	public void reload_gun()
	{
		anim.Play("reload");

		enemy_spawner spawner = FindObjectOfType(typeof(enemy_spawner)) as enemy_spawner;
		spawner.allow_to_gen();
	}
}
