/*
 * Prepares and launches a level. Awake settles the level number and instantiates that level's
 * environment, and OnEnable freezes time and puts the GUI in Mode -1. Start hides the play objects
 * and fills the mission texts from the environment's array_start_pos. start_the_game runs once: it
 * resumes time, sets Mode 0, shows the play objects and hides the start panel. It then spawns the
 * level's enemies two seconds later and disables this component. With play_it_is set, no
 * environment is made and level_no stays 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class game_starter : MonoBehaviour {
	
	int level_no;

	bool is_game_started = false;
	
	InGameGUI  gui_script;

	public bool play_it_is = false;

	public GUISkin skin;

	public GameObject[] prefabs_enemy_objs;
	public GameObject[] env_array;
	public Transform[] env_array_pos;
	

	bool once_called = false;

	array_start_pos pos_script;

	public GameObject add_bullets;

	public GameObject start_panel;
	public GameObject[] start_objs;

	public Text require_score_text;
	public Text save_bullets_text;
	public Text more_then_rings_text;
	public Text more_then_ring_no_text;
	public Text remaining_time;


	GameObject ads_obj;

	float native_width = 1280;
	float native_height = 800;

	void Awake()
	{

		PlayerPrefs.SetInt("tutorial",2);

		if(play_it_is)
		{
			GameManager temp_manager = Camera.main.GetComponent<GameManager>();
		}else
		{
			// Level 0, or a number past env_array, maps to 1. The result is written back so
			// scripts reading GameManager.level_no see the same level. env_array_pos needs an
			// entry at that index.
			level_no = GameManager.level_no;
			if(level_no == 0)
			{
			
				level_no = 1;
			
				GameManager.level_no = level_no;
			}

			if(level_no>=env_array.Length)
			{
				Debug.Log("level number is greater than what we have made");
				level_no = 1;
				GameManager.level_no = level_no;
				
			}

			GameManager.level_no = level_no;

			if(env_array[level_no]!=null)
			{
				GameObject env = Instantiate(env_array[level_no],env_array_pos[level_no].position,env_array_pos[level_no].rotation)as GameObject;

				pos_script = env.GetComponent<array_start_pos>();
			}

		}

	}


	void OnEnable()
	{
		// gui_script is found here; Start relies on it, since OnEnable runs before Start.
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		gui_script.Mode = -1;


		// is_game_started limits the time freeze to the first enable; later enables only reset the
		// GUI Mode.
		if(!is_game_started)
		{
			is_game_started = true;
			Time.timeScale = 0;

		}

	
	}
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("ads_obj")!=null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		gui_script.Mode = -1;

		foreach(GameObject temp in start_objs)
		{
			if(temp!=null)
			{
				temp.SetActive(false);
			}
		}
		set_mission_desc_values();


		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
		{
			
			// The voice line always plays on level 1 and plays half the time on other levels.
			if(Random.Range(0,2)==0 || level_no==1)
			{
				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_kill_them_all");
			}
		}


		// Ads show only when read_date.dev_release is set and Playing_first_time is 0 or missing.
		if(read_date.dev_release && !once_called && PlayerPrefs.GetInt("Playing_first_time",0)==0)
		{
			show_ads();
		}
	}

	public void show_ads()
	{
		if(ads_obj !=null)
		{
			ads_obj.SendMessage("start_ad");
		}
	}

	void Update () {
	
	}



	public void start_the_game()
	{
		if(once_called)
		{
			return;
		}
		once_called = true;
		// timeScale must return to 1 before the Invoke below. Invoke counts scaled time, so at
		// scale 0 make_enemies would never run.
		Time.timeScale = 1;
		gui_script.Mode = 0;


		if(GameObject.FindGameObjectWithTag("tut_manager"))
		{
			GameObject.FindGameObjectWithTag("tut_manager").SendMessage("custom_start");
		}else
		{
			print("tut_manager not found");
		}

		StartCoroutine(gui_script.permit_to_fire());


		foreach(GameObject temp in start_objs)
		{
			if(temp!=null)
			{
				temp.SetActive(true);
			}
		}
		
		start_panel.SetActive(false);
		
		if(PlayerPrefs.GetInt("tutorial")!=2)
		{
			add_bullets.SetActive(true);
		}
		
		Invoke("make_enemies",2.0f);
		enabled = false;
		
	}

	public void set_mission_desc_values()
	{
		// pos_script is set in Awake only when an environment was made. In play_it_is mode, or
		// when the level has no environment, it is null and the texts are left as they are.
		if(pos_script == null)
			return;
		require_score_text.text = pos_script.require_score.ToString();
		save_bullets_text.text = pos_script.save_bullets.ToString();
		more_then_rings_text.text = pos_script.more_than_rings.ToString();
		more_then_ring_no_text.text = pos_script.more_than_value.ToString();
		remaining_time.text = pos_script.star_time.ToString();
	}


	public void make_enemies()
	{
		if(env_array[level_no]!=null)
		{
			// The env object is found again by tag here instead of reusing the reference from
			// Awake.
			pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();

			int counter = 0;
			// counter advances only for entries that index a real prefab, so skipped entries such
			// as -1 use no spawn point. With level_elements {0, -1, 2}, prefab 0 goes to point 0
			// and prefab 2 to point 1. Only prefab 0 objects receive my_spawn_id, carrying their
			// point index.
			foreach(int index_is in pos_script.level_elements)
			{
				if(index_is>=0 && index_is<prefabs_enemy_objs.Length)
				{
				GameObject enemy_obj = Instantiate(prefabs_enemy_objs[index_is],
				                                   pos_script.array_enemy_pos[counter].position, 
				                                   Quaternion.Euler(90,0,0)) as GameObject;

					if(index_is == 0)
					{
						enemy_obj.SendMessage("my_spawn_id",counter);
					}

					counter++;
				}
			}

		}


	}

}
