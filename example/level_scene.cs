/*
 * Builds the level scene. register files build under the name "1", and Host.Load later runs build
 * while the scene is not yet playing, so no script wakes until every object exists. build creates
 * the player, camera and gun, the HUD and its panels, the mission panel's game_starter, the
 * spawner and the helper objects, and wires each inspector field straight to the objects it makes.
 * The two ranges and the skeet are built as ordinary objects and then handed to Host.Prefab, which
 * takes them and their children out of the scene. The one skeet prefab feeds both game_starter and
 * enemy_spawner. Every object is created through make, either directly or through panel, text and
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene "1", the level scene, as the editor holds it: every object, tag, component and inspector
/// value that the scripts read. Art and sound are blank placeholders. Level 1 is a ring-board
/// range and level 2 a skeet range.
/// </summary>
public static class level_scene {

	public static void register()
	{
		// Must run before Host.Load("1"); calling it again replaces the build kept under that
		// name.
		Host.AddScene("1",build);
	}

	public static void build()
	{
		// The player, with the main camera at eye height and the gun on it.
		GameObject player = make("Player","Player",null,new Vector3(0,0,0));
		// Tagged MainCamera so that Camera.main finds it; this is the transform that Program turns
		// and that the gun raycasts along.
		GameObject cam = make("Main Camera","MainCamera",player,new Vector3(0,1.6f,0));
		cam.AddComponent<Camera>();
		GameObject gun = make("gun","gun",cam,new Vector3(0.3f,1.3f,0.5f));
		gun.AddComponent<gun_controller>().anim = gun.AddComponent<Animation>();

		GameObject hud = make("InGameGUI","ingamegui",null,new Vector3(0,0,0));
		InGameGUI gui = hud.AddComponent<InGameGUI>();
		hud.AddComponent<GameManager>();

		gui.ingame_penel = panel(hud,"ingame_panel",true);
		gui.score_reqscore_text = text(gui.ingame_penel,"score");
		gui.add_bullets_text = text(gui.ingame_penel,"added_bullets");
		gui.remain_bullets_text = text(gui.ingame_penel,"bullets");
		gui.time_remain_text = text(gui.ingame_penel,"time");
		gui.air_strike_count = text(gui.ingame_penel,"air_strikes");
		gui.medi_kit_count = text(gui.ingame_penel,"medic_kits");
		gui.health_value_count = text(gui.ingame_penel,"health");
		// Active from the start; Program fires only while this object's activeSelf is true and
		// Mode is 0.
		gui.shoot_btn = panel(gui.ingame_penel,"shoot_btn",true);
		gui.score_text_obj = popup(gui.ingame_penel,"score_popup");
		gui.time_add_text_obj = popup(gui.ingame_penel,"time_popup");
		gui.bullet_add_text_obj = popup(gui.ingame_penel,"bullet_popup");

		gui.pause_panel = panel(hud,"pause_panel",false);
		gui.level_fail_panel = panel(hud,"level_fail_panel",false);
		gui.level_success_panel = panel(hud,"level_success_panel",false);
		level_success success = gui.level_success_panel.AddComponent<level_success>();
		// Four stars, all hidden, in the order score, rings, bullets, time that set_game_values
		// switches; Program counts the active ones.
		success.stars = new GameObject[4];
		for(int i=0;i<4;i++)
		{
			success.stars[i] = panel(gui.level_success_panel,"star",false);
		}
		success.score_text = text(gui.level_success_panel,"score");
		// One Text serves both fields, so whichever of level_success or InGameGUI writes last is
		// what shows.
		success.coins_text = gui.game_end_total_coins = text(gui.level_success_panel,"coins");
		gui.time_remain_end = text(gui.level_success_panel,"time");

		gui.rate_us_panel = panel(hud,"rate_us_panel",false);
		gui.share_us_panel = panel(hud,"share_us_panel",false);
		gui.share_added_coins = panel(hud,"share_added_coins",false);
		gui.added_coins_panel = panel(hud,"added_coins_panel",false);
		gui.nec_panel = panel(hud,"nec_panel",false);
		gui.reward_panel = panel(hud,"reward_panel",false);
		gui.item_1_reward = text(gui.reward_panel,"medic_kits");
		gui.item_2_reward = text(gui.reward_panel,"air_strikes");
		gui.doubled_panel = panel(hud,"doubled_panel",false);
		gui.double_coins_text = text(gui.doubled_panel,"coins");
		gui.store_panel = panel(hud,"store_panel",false);
		gui.store_panel.AddComponent<store>();
		gui.loading_obj = panel(hud,"loading",false);
		gui.loading_obj.AddComponent<loading_screen>();

		// The mission panel, and the ranges: index 0 is unused, 1 is the ring range, 2 the skeet range.
		GameObject skeet = skeet_prefab();
		game_starter starter = make("game_starter","Untagged",null,new Vector3(0,0,0)).AddComponent<game_starter>();
		starter.start_panel = panel(hud,"mission_panel",true);
		starter.require_score_text = text(starter.start_panel,"require_score");
		starter.save_bullets_text = text(starter.start_panel,"save_bullets");
		starter.more_then_rings_text = text(starter.start_panel,"more_than_rings");
		starter.more_then_ring_no_text = text(starter.start_panel,"more_than_value");
		starter.remaining_time = text(starter.start_panel,"time");
		starter.start_objs = new GameObject[] {gui.ingame_penel};
		starter.add_bullets = panel(hud,"add_bullets",false);
		starter.env_array = new GameObject[] {null,ring_range(),skeet_range()};
		starter.env_array_pos = new Transform[] {starter.transform,starter.transform,starter.transform};
		starter.prefabs_enemy_objs = new GameObject[] {skeet};

		enemy_spawner spawner = make("enemy_spawner","Untagged",null,new Vector3(0,0,0)).AddComponent<enemy_spawner>();
		spawner.enemy_soldier_prefab = skeet;
		// Zero at indexes 0 and 1 and nonzero only at index 2, which matches env_array's skeet
		// range.
		spawner.number_of_waves = new int[] {0,0,5};
		spawner.max_number_of_waves = new int[] {0,0,1};

		// Skeets from the slots 0-4 on the left fly to the end points 0-4 on the right, and 5-9 back.
		dest_positions ends = make("humvee_end_pos","humvee_end_pos",null,new Vector3(0,0,0)).AddComponent<dest_positions>();
		// These end points mirror the skeet range's start slots: slot 0 is at (-18, 0, 24) and end
		// 0 at (18, 0, 24), while slot 7 is at (18, 0, 28) and end 7 at (-18, 0, 28).
		ends.dest_pos = slots(ends.gameObject,18);

		GameObject sound = make("interactive_sound","interactive_sound",null,new Vector3(0,0,0));
		sound.AddComponent<AudioSource>();
		interactive_sound_controller cues = sound.AddComponent<interactive_sound_controller>();
		cues.kill_them_all = new AudioClip {name = "kill_them_all"};
		cues.mission_accomplished = new AudioClip {name = "mission_accomplished"};
		cues.generic_mission_fail = new AudioClip {name = "generic_mission_fail"};

		make("store_item_controller","store_item_controller",null,new Vector3(0,0,0)).AddComponent<store_item_controller>();
		make("time_controller","Untagged",null,new Vector3(0,0,0)).AddComponent<time_controller>();
		make("ads","ads_obj",null,new Vector3(0,0,0)).AddComponent<ad_network>();
		make("share","Untagged",null,new Vector3(0,0,0)).AddComponent<Share>();

		env_start_meta meta = make("env_start_meta","Untagged",null,new Vector3(0,0,0)).AddComponent<env_start_meta>();
		meta.skyboxes = new Material[] {new Material {name = "day"},new Material {name = "dusk"}};
		meta.ambient_color = new Color[] {new Color(1,1,1,1),new Color(1,0.8f,0.6f,1)};
		meta.dir_light = make("Directional Light","Untagged",null,new Vector3(0,10,0)).AddComponent<Light>();
	}

	static GameObject ring_range()
	{
		// Tagged env and built at the origin, so its children's world positions are also their
		// offsets within the range.
		GameObject env = make("ring_range","env",null,new Vector3(0,0,0));
		array_start_pos pos = env.AddComponent<array_start_pos>();
		pos.player_start_pos = make("player_start","Untagged",env,new Vector3(0,0,0)).transform;
		pos.array_enemy_pos = new Transform[0];
		pos.level_elements = new int[0];
		pos.require_score = 30;
		pos.total_bullets = 5;
		pos.more_than_rings = 2;
		pos.more_than_value = 11;
		pos.star_time = 60;

		// A still board at eye height: its y of 1.6 matches the camera's, and it stands 20 ahead
		// at x -3.
		board(env,new Vector3(-3,1.6f,20));
		// The second board gets a mover with a path of two child points, at x 1 and x 5 on z 25,
		// with speed 1 and repeating.
		move_btmlinear_pts mover = board(env,new Vector3(3,1.6f,25)).AddComponent<move_btmlinear_pts>();
		mover.pts_container = make("path","Untagged",env,new Vector3(3,1.6f,25));
		make("point","Untagged",mover.pts_container,new Vector3(1,1.6f,25));
		make("point","Untagged",mover.pts_container,new Vector3(5,1.6f,25));
		mover.speed = 1;
		mover.should_repeat = true;
		// Prefab also removes every child, so the boards, rings and path points are neither found
		// by tag nor updated while the range is a prefab.
		return Host.Prefab(env);
	}

	/// <summary>A ring board facing the player: its centre and ten ring markers, 0.1 apart.</summary>
	static GameObject board(GameObject env, Vector3 position)
	{
		// Tagged shooting_target: Program's live_targets and store_item_controller's
		// bombard_enemies search for this tag.
		GameObject target = make("board","shooting_target",env,position);
		cal_board_score rings = target.AddComponent<cal_board_score>();
		rings.center_trans = make("center","Untagged",target,position).transform;
		rings.distance_trans = new Transform[10];
		for(int i=0;i<10;i++)
		{
			// Ring i sits 0.1*(i+1) along +x: ring 0 at 0.1 and ring 9 at 1.0, which is the box's
			// half-width, so the last marker lies on the board's edge.
			rings.distance_trans[i] = make("ring","Untagged",target,position+new Vector3(0.1f*(i+1),0,0)).transform;
		}
		target.AddComponent<target_controller>();
		// 2 by 2 and 0.02 deep, centred on the board, so a ray along z meets its face; the raycast
		// treats it as an unrotated box.
		target.AddComponent<BoxCollider>().size = new Vector3(2,2,0.02f);
		return target;
	}

	static GameObject skeet_range()
	{
		GameObject env = make("skeet_range","env",null,new Vector3(0,0,0));
		array_start_pos pos = env.AddComponent<array_start_pos>();
		pos.is_skeet_level = true;
		pos.should_not_fog = true;
		pos.player_start_pos = make("player_start","Untagged",env,new Vector3(0,0,0)).transform;
		// Skeet start slots: 0-4 at x -18 and 5-9 at x 18, the mirror of humvee_end_pos.
		pos.array_enemy_pos = slots(env,-18);
		pos.level_elements = new int[] {0};
		pos.require_score = 40;
		pos.total_bullets = 10;
		pos.more_than_rings = 3;
		pos.more_than_value = 8;
		pos.star_time = 60;
		return Host.Prefab(env);
	}

	/// <summary>Ten places: 0-4 at x, 5-9 at -x, each row going away from the player.</summary>
	static Transform[] slots(GameObject parent, float x)
	{
		Transform[] places = new Transform[10];
		for(int i=0;i<10;i++)
		{
			// z runs 24, 26, 28, 30, 32 in each half: i 3 gives (x, 0, 30) and i 8 gives (-x, 0,
			// 30).
			places[i] = make("slot","Untagged",parent,new Vector3(i<5 ? x : -x,0,24+2*(i%5))).transform;
		}
		return places;
	}

	static GameObject skeet_prefab()
	{
		GameObject skeet = make("skeet","duck",null,new Vector3(0,0,0));
		throw_skeet thrower = skeet.AddComponent<throw_skeet>();
		thrower.height = 6;
		thrower.audio_source_duck = thrower.audio_source_duck1 = new AudioClip {name = "flight"};
		thrower.audio_source_die = thrower.audio_source_die1 = new AudioClip {name = "break"};
		skeet.AddComponent<Animator>();

		// The disc, not the skeet, is the hit target; live_targets climbs from it to its root,
		// this skeet, to read throw_skeet.is_die.
		GameObject disc = make("disc","shooting_target",skeet,new Vector3(0,0,0));
		target_controller target = disc.AddComponent<target_controller>();
		target.target_type_selected = target_controller.target_type.skeet;
		target.parent = skeet;
		// The explosion is made and removed from the scene at once, so only its prefab exists.
		target.explosion = Host.Prefab(make("explosion","Untagged",null,new Vector3(0,0,0)));
		disc.AddComponent<BoxCollider>();
		return Host.Prefab(skeet);
	}

	static GameObject make(string name, string tag, GameObject parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		// The parent is set first, then the position: the position setter turns the world point
		// into a local one. So the gun's (0.3, 1.3, 0.5) under the camera at (0, 1.6, 0) is stored
		// as local (0.3, -0.3, 0.5).
		go.transform.parent = parent==null ? null : parent.transform;
		go.transform.position = position;
		return go;
	}

	static GameObject panel(GameObject parent, string name, bool active)
	{
		GameObject go = make(name,"Untagged",parent,new Vector3(0,0,0));
		// Set while the scene is still building, so no Awake or OnEnable runs now; an inactive
		// panel's scripts wake when it is first set active.
		go.SetActive(active);
		return go;
	}

	static Text text(GameObject parent, string name)
	{
		return make(name,"Untagged",parent,new Vector3(0,0,0)).AddComponent<Text>();
	}

	static GameObject popup(GameObject parent, string name)
	{
		GameObject go = panel(parent,name,false);
		go.AddComponent<Text>();
		go.AddComponent<popup_text>();
		return go;
	}
}
