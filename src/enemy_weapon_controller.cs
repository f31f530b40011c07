/*
 * Aims an enemy at the player and fires projectiles at a fixed interval once the player comes
 * within min_distance. Update does nothing unless the GUI Mode is 0. It checks range every fifth
 * frame, and after the first in-range check firing stays on. Units without has_rocket fire only
 * bullets. Units with it start in bullet or rocket mode by coin flip and re-roll through
 * can_fire_change after 50 bullets or after each rocket. Aim uses the player position cached in
 * Start, not the live one.
 */
using UnityEngine;

public class enemy_weapon_controller : MonoBehaviour {
	public float fire_rate = 0.04f;
	public float min_distance;

	public GameObject bullet_prefab;
	public Transform bullet_pos;

	Transform player;
	Vector3 player_pos;
	int counter;

	bool can_fire=false;
	float next_fire_time;


	float simple_fire_rate;
	float rocket_fire_rate;

	public bool has_rocket;
	bool fire_rocket_on=false;
	public GameObject rocket_prefab;

	int number_of_fire = 0;



	InGameGUI gui_script;

	int bullet_counter=0;
	// Use this for initialization
	void Start () {

		player = GameObject.FindGameObjectWithTag("Player").transform;
		player_pos = player.position;

		if(has_rocket)
		{
			// simple_fire_rate keeps the Inspector value so can_fire_change can switch back to it;
			// rocket mode fires every 3 s.
			simple_fire_rate = fire_rate;
			rocket_fire_rate = 3;
			switch(Random.Range(0,2))
			{
			case 0:
				fire_rocket_on = false;
				fire_rate = simple_fire_rate;
				break;

			case 1:
				fire_rocket_on = true;
				fire_rate = rocket_fire_rate;
				break;
			}
		}

		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	
	}

	void Update () {


		if(gui_script.Mode!=0)
		{
			return;
		}


		transform.LookAt(player_pos);

		if(!can_fire)
		{
			counter++;
			if(counter>=5)
			{
				counter=0;
				// Range is measured from the hierarchy's root, not from this weapon's own
				// transform.
				if(Vector3.Distance(player.transform.position,transform.root.gameObject.transform.position)<min_distance)
				{
					can_fire=true;
				}
				
			}
		}else
		{
			shoot();
		}


	}

	public void shoot()
	{
		
		if(!has_rocket)
		{
		
			// A shot fires once more than fire_rate seconds have passed since the last, and at
			// most one per frame. With the 0.04 default that is under about 25 shots a second.
			if(Time.time>next_fire_time+fire_rate)
			{
				next_fire_time = Time.time;
				GameObject projectile = Instantiate(bullet_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
				enemy_bullet_mover mover = projectile.GetComponent<enemy_bullet_mover>();
				// The int Random.Range excludes its top, so the aim point shifts by whole units 0
				// to 3 on x and y, spreading shots over a 4 by 4 grid of points.
				mover.target = new Vector3(player_pos.x+Random.Range(0,4),player_pos.y+Random.Range(0,4),player_pos.z);

			}
		}else
		{
			if(!fire_rocket_on)
			{
				if(Time.time>next_fire_time+fire_rate)
				{
					next_fire_time = Time.time;
					GameObject projectile = Instantiate(bullet_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
					enemy_bullet_mover mover = projectile.GetComponent<enemy_bullet_mover>();
					mover.target = new Vector3(player_pos.x+Random.Range(0,4),player_pos.y+Random.Range(0,4),player_pos.z);

					number_of_fire++;

					can_fire_change(50);

					bullet_counter++;
					// bullet_counter only rises, so the heavy-fire message goes to the main camera
					// just once, on the first bullet, and needs no receiver.
					if(bullet_counter == 1)
					{
						Camera.main.SendMessage("play_under_heavy_fire",SendMessageOptions.DontRequireReceiver);
					}

				}
			}else
			{
				if(Time.time>next_fire_time+fire_rate)
				{
					next_fire_time = Time.time;
					GameObject projectile = Instantiate(rocket_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
					enemy_bullet_mover mover = projectile.GetComponent<enemy_bullet_mover>();
					mover.target = new Vector3(player_pos.x+Random.Range(0,4),player_pos.y+Random.Range(0,4),player_pos.z);

					// Rockets are turned to face their target; bullets keep identity rotation.
					projectile.transform.LookAt(mover.target);

					number_of_fire++;
					can_fire_change(1);

				}

			}
		}
	}

	public void start_firing()
	{
		can_fire = true;
	}




	/// <summary>
	/// Once number_of_fire reaches max, resets the count and re-rolls the mode with equal odds, so
	/// a rocket unit may stay in rocket mode. With max 50, the roll comes after every 50 bullets.
	/// </summary>
	public void can_fire_change(int max)
	{
		if(number_of_fire >= max)
		{
			number_of_fire = 0;
			switch(Random.Range(0,2))
			{
			case 0:
				fire_rocket_on = false;
				fire_rate = simple_fire_rate;
				break;
				
			case 1:
				fire_rocket_on = true;
				fire_rate = rocket_fire_rate;
				break;
			}
		}


	}
}
