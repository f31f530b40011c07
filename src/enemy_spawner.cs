/*
 * Spawns waves of enemies one at a time once allow_to_gen grants permission. While permitted,
 * Update counts five frames and then polls until at most min_enemies (zero) shooting_target
 * objects remain. It then loads a wave of max_of_wave spawns and schedules gen_the_enemies 2 s
 * later. Scheduling clears the permission, so each further spawn needs another allow_to_gen call.
 * A wave ends when its spawn count reaches zero. After number_of_waves[level_no] waves it sets
 * GameManager.waves_completed and asks ingamegui to check_game_condition.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour {

	public static int max_rockets;

	public int[] number_of_waves;
	public GameObject enemy_soldier_prefab;
	int min_enemies = 0;
	array_start_pos start_positions_script;

	int counter=0;
	bool can_gen_enemies=false;
	int number_to_generate;

	int start_rand;
	int max_start_pos;
	[HideInInspector]
	public bool waves_completed;

	int current_wave;
	int max_waves;
	int level_no;

	bool permission_to_gen=false;

	int previous_value_saver;

	int my_counter=0;

	public int[] max_number_of_waves;
	int max_of_wave;

	InGameGUI gui_script;

	void Awake()
	{
		// Level 0 is read as level 1. Start indexes number_of_waves and max_number_of_waves by
		// this value, so both need an entry there.
		level_no = GameManager.level_no;
		if(level_no==0)
		{
			level_no=1;
		}

		if(!PlayerPrefs.HasKey("saved_missiles"))
		{
			PlayerPrefs.SetInt("saved_missiles",0);
		}

		if(GameObject.FindGameObjectWithTag("ingamegui") !=null)
		{
			gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
			// The GUI gets max_rockets before saved_missiles is added below, so
			// total_level_rockets excludes saved missiles. Since max_rockets is static, the sum
			// persists, and each later Awake adds saved_missiles again.
			gui_script.total_level_rockets = max_rockets;
		}else
		{
			Debug.Log("enemy spawner::: issue in finding ingamegui script");
		}
		max_rockets+=PlayerPrefs.GetInt("saved_missiles",0);


	}

	void Start () {
		waves_completed=false;

		can_gen_enemies = false;
		start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
		max_start_pos = start_positions_script.array_enemy_pos.Length;

		max_waves = number_of_waves[level_no];
		current_wave = 0;

		max_of_wave = max_number_of_waves[level_no];
	}
	
	void Update () {

		if(!permission_to_gen)
		{
			return;
		}

		if(current_wave>=max_waves )
		{
			if(!waves_completed)
			{
				GameManager.waves_completed = true;
			}
			
			waves_completed = true;
			return;
		}

		if(!can_gen_enemies)
		{
			counter++;
			if(counter>=5)
			{
				
				GameObject[] enemies = GameObject.FindGameObjectsWithTag("shooting_target");
				if(enemies.Length<=min_enemies)
				{
					
					number_to_generate = max_of_wave;
					start_rand = Random.Range(0,max_start_pos);
					start_rand = 0;
					can_gen_enemies=true;
				}
			}
		}
		else
		{

			if(number_to_generate>0)
			{
			
				permission_to_gen=false;
				Invoke("gen_the_enemies",2f);
				
			}else
			{



				can_gen_enemies=false;


				current_wave++;
				if(current_wave>=max_waves)
				{
					GameManager.waves_completed = true;
				}

			}
			
		}

		// The check above returns early, so this block runs only in the frame that finishes the
		// last wave, and check_game_condition is sent once.
		if(current_wave>=max_waves )
		{
			GameManager.waves_completed = true;
			 GameObject.FindGameObjectWithTag("ingamegui").SendMessage("check_game_condition");
	
		}
	}

	public void make_humvee()
	{
	}

	public void make_heli()
	{
	}

	public void invoke_humvees()
	{
	}

	public void invoke_heli()
	{
	}

	public void allow_to_gen()
	{
		permission_to_gen = true;
	}

	public void gen_the_enemies()
	{
		// Alternates between halves of the spawn list: after an index below 5 it picks 5 to 9,
		// otherwise 0 to 4, because the int Random.Range excludes its upper bound. Starting from
		// 0, spawns might go 7, 2, 9, 4. array_enemy_pos needs at least ten entries.
		if(previous_value_saver<5)
		{
			previous_value_saver = Random.Range(5,10);
	
		}else if(previous_value_saver>4)
		{
			previous_value_saver = Random.Range(0,5);
	
		}


		GameObject enemy_obj = Instantiate(enemy_soldier_prefab,
		start_positions_script.array_enemy_pos[previous_value_saver].position, 
		Quaternion.Euler(90,0,0)) as GameObject;


		// The spawned object receives the same index; throw_skeet.my_spawn_id uses it to pick the
		// matching dest_pos entry.
		enemy_obj.SendMessage("my_spawn_id",previous_value_saver);

		start_rand++;
		number_to_generate-=1;
		if(start_rand>=max_start_pos)
		{
			start_rand = 0;
		}

	}
}
