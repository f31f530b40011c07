/*
 * Drives level 1 and its UI through whole-game flows: the frozen start behind the mission panel, a
 * win and its payouts, a loss once the score is out of reach, pause, the rate and share prompts,
 * the reward video, items, an enemy's fire, restart, and the scenes that home and next ask for.
 * Results are read from UI text, the panels' activeSelf, gui.Mode and saved PlayerPrefs values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class level_tests {

	/// <summary>
	/// True when the AudioSource on the object tagged interactive_sound lists a clip with that name
	/// among those it has played.
	/// </summary>
	static bool played(string cue)
	{
		return play.find<AudioSource>("interactive_sound").played.Exists(clip => clip.name==cue);
	}

	[Fact]
	public void the_level_starts_frozen_behind_its_mission_panel()
	{
		InGameGUI gui = play.load(1);
		game_starter starter = UnityEngine.Object.FindObjectOfType(typeof(game_starter)) as game_starter;
		Assert.Equal("30",starter.require_score_text.text);
		Assert.Equal("11",starter.more_then_ring_no_text.text);
		Assert.Equal("2",starter.more_then_rings_text.text);
		Assert.True(played("kill_them_all"));
		// One ad is shown as the level loads.
		Assert.Equal(1,play.find<ad_network>("ads_obj").ads_shown);

		Vector3 moving = play.board(1);
		// While the panel is up timeScale is 0, so 60 frames leave board 1 where it was; the
		// Vector3 compare allows 0.00001.
		Host.Run(60);
		Assert.Equal(0,Time.timeScale);
		Assert.Equal(moving,play.board(1));
		Assert.False(gui.ingame_penel.activeSelf);

		play.start();
		// Mode reads -1 before start (see the restart test), 0 while playing, 1 when paused and 2
		// after a win.
		Assert.Equal(0,gui.Mode);
		Assert.True(gui.ingame_penel.activeSelf);
		Assert.False(starter.start_panel.activeSelf);
		Assert.NotEqual(moving,play.board(1));
	}

	[Fact]
	public void a_level_played_as_it_is_starts_with_the_scene_environment()
	{
		PlayerPrefs.DeleteAll();
		play.scene(() => {
			level_scene.build();
			game_starter starter = UnityEngine.Object.FindObjectOfType(typeof(game_starter)) as game_starter;
			// play.scene, unlike play.load, keeps saved values, hence the DeleteAll above; with
			// play_it_is set, the build places the environment itself, env_array[1], for the level
			// to start with.
			starter.play_it_is = true;
			UnityEngine.Object.Instantiate(starter.env_array[1],new Vector3(0,0,0),Quaternion.identity);
		});
		Assert.Equal(1,play.find<ad_network>("ads_obj").ads_shown);
		Assert.Equal("0/30",play.find<InGameGUI>("ingamegui").score_reqscore_text.text);
	}

	[Fact]
	public void a_level_won_pays_coins_and_stars_unlocks_the_next_and_rewards_the_first()
	{
		play.load(1);
		// Set after load's DeleteAll, so the win finds level 1 as the highest unlocked and raises
		// it to 2.
		PlayerPrefs.SetInt("levels_unlocked",1);
		InGameGUI gui = play.win_level_1();
		level_success success = gui.level_success_panel.GetComponent<level_success>();

		Assert.True(gui.level_success_panel.activeSelf);
		Assert.Equal(2,gui.Mode);
		Assert.True(played("mission_accomplished"));
		// (31 points + 1 hit of 11) / 2; one hit of 11 is short of the two the rings star needs.
		Assert.Equal("16",success.coins_text.text);
		Assert.Equal(16,PlayerPrefs.GetInt("total_coins"));
		// Only the second star is off, which matches the single hit of 11 noted above.
		Assert.Equal(new bool[] {true,false,true,true},System.Array.ConvertAll(success.stars,star => star.activeSelf));
		Assert.Equal(2,PlayerPrefs.GetInt("levels_unlocked"));
		// The reward panel, one medic pack and one air strike come with this first win from fresh
		// saves.
		Assert.True(gui.reward_panel.activeSelf);
		Assert.Equal(1,PlayerPrefs.GetInt("medic_pack_count"));
		Assert.Equal(1,PlayerPrefs.GetInt("air_strike_count"));
	}

	[Fact]
	public void a_death_just_after_the_win_leaves_the_level_won()
	{
		play.load(1);
		InGameGUI gui = play.shoot_to_win_level_1();
		// The last hit calls the win, the shot checks it again 0.3 s later, and it is reported
		// 0.4 s after the hit. The player dies in between.
		Host.Run(21);
		play.find<GameManager>("ingamegui").player_dead();
		// The 90 frames let the delayed report arrive; the death that comes between must not turn
		// the win into a loss.
		Host.Run(90);
		Assert.True(gui.level_success_panel.activeSelf);
		Assert.False(gui.level_fail_panel.activeSelf);
	}

	[Fact]
	public void a_level_is_lost_once_the_score_can_no_longer_be_reached()
	{
		InGameGUI gui = play.load(1);
		play.start();
		for(int shot=0;shot<3;shot++)
		{
			Assert.False(gui.level_fail_panel.activeSelf);
			play.shoot_at(new Vector3(0,50,10));
			Host.Run(60);
		}
		// 30 points with 2 bullets left is out of reach.
		Assert.True(gui.level_fail_panel.activeSelf);
		Assert.True(played("generic_mission_fail"));
		Assert.False(gui.level_success_panel.activeSelf);

		// The store opened from the fail panel hides that panel and brings it back on close, while
		// the store opened from the HUD brings back the HUD.
		gui.buy_button_pressed();
		Assert.True(gui.store_panel.activeSelf);
		Assert.False(gui.level_fail_panel.activeSelf);
		gui.store_panel.GetComponent<store>().close_btn_pressed();
		Assert.False(gui.store_panel.activeSelf);
		Assert.True(gui.level_fail_panel.activeSelf);
	}

	[Fact]
	public void pause_freezes_the_level_and_resume_goes_on()
	{
		InGameGUI gui = play.load(1);
		play.start();
		gui.paused_btn_pressed();
		Assert.True(gui.pause_panel.activeSelf);
		Assert.Equal(1,gui.Mode);
		// Two ads: one at load and one at pause.
		Assert.Equal(2,play.find<ad_network>("ads_obj").ads_shown);
		Vector3 moving = play.board(1);
		Host.Run(60);
		Assert.Equal(moving,play.board(1));

		gui.resume_pressed();
		Host.Run(60);
		Assert.False(gui.pause_panel.activeSelf);
		Assert.Equal(0,gui.Mode);
		Assert.NotEqual(moving,play.board(1));
	}

	[Fact]
	public void every_second_win_prompts_to_rate_then_to_share_and_sharing_pays_100()
	{
		play.load(1);
		// rate_us_iterator is static and so carries across tests, which is why it is set here;
		// starting from 2, the first win asks to rate, the second asks nothing and the third asks
		// to share.
		InGameGUI.rate_us_iterator = 2;
		InGameGUI gui = play.win_level_1();
		Assert.True(gui.rate_us_panel.activeSelf);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id="+Application.identifier,play.log(gui.rate_us_pressed));

		// Restart keeps saved values; one frame lets the rebuilt scene load before the next win.
		gui.restart_btn_pressed();
		Host.Run(1);
		gui = play.win_level_1();
		Assert.False(gui.rate_us_panel.activeSelf);
		Assert.False(gui.share_us_panel.activeSelf);

		gui.restart_btn_pressed();
		Host.Run(1);
		gui = play.win_level_1();
		Assert.False(gui.rate_us_panel.activeSelf);
		Assert.True(gui.share_us_panel.activeSelf);
		int saved = PlayerPrefs.GetInt("total_coins");
		gui.share_game();
		Assert.Equal(1,(UnityEngine.Object.FindObjectOfType(typeof(Share)) as Share).times_shared);
		Assert.Equal(saved+100,PlayerPrefs.GetInt("total_coins"));
		Assert.Equal("116",gui.game_end_total_coins.text);
		Assert.True(gui.share_added_coins.activeSelf);
	}

	[Fact]
	public void the_reward_video_doubles_the_coins()
	{
		play.load(1);
		InGameGUI gui = play.win_level_1();
		gui.reward_video_add_coins();
		// Level 1's 16 coins doubled; with fresh saves the saved total is the same 32.
		Assert.Equal("32",gui.double_coins_text.text);
		Assert.Equal("32",gui.game_end_total_coins.text);
		Assert.Equal(32,PlayerPrefs.GetInt("total_coins"));
	}

	[Fact]
	public void items_are_used_while_any_are_left_and_else_the_store_opens()
	{
		InGameGUI gui = play.load(1);
		play.start();
		// With none left, the store opens over the HUD, and closing it shows the HUD again.
		gui.medi_kit_pressed();
		Assert.True(gui.store_panel.activeSelf);
		Assert.False(gui.ingame_penel.activeSelf);
		gui.store_panel.GetComponent<store>().close_btn_pressed();
		Assert.False(gui.store_panel.activeSelf);
		Assert.True(gui.ingame_penel.activeSelf);

		// refresh_values rereads counts written straight into PlayerPrefs, and health_changes(60)
		// lowers health first so that the kit's return to 100 shows.
		PlayerPrefs.SetInt("medic_pack_count",1);
		PlayerPrefs.SetInt("air_strike_count",1);
		gui.refresh_values();
		gui.health_changes(60);
		gui.medi_kit_pressed();
		Assert.Equal("100",gui.health_value_count.text);
		Assert.Equal("0",gui.medi_kit_count.text);

		gui.air_strike_pressed();
		Assert.Equal("0",gui.air_strike_count.text);
		// After 60 frames the air strike has cleared every board, and with no board left to score
		// on the level is lost.
		Host.Run(60);
		Assert.Empty(GameObject.FindGameObjectsWithTag("shooting_target"));
		Assert.Equal(0,PlayerPrefs.GetInt("air_strike_count"));
		Assert.True(gui.level_fail_panel.activeSelf);
	}

	[Fact]
	public void an_enemy_within_range_fires_bullets_that_fly_to_the_player()
	{
		play.load(1);
		play.start();
		GameObject bullet = new GameObject("bullet");
		bullet.AddComponent<enemy_bullet_mover>();
		Host.Prefab(bullet);
		// An enemy 20 units out with min_distance 30 is expected to have the player in range; its
		// own transform serves as the muzzle, and the bullet object is registered with Host.Prefab
		// as the thing to copy.
		enemy_weapon_controller enemy = new GameObject("enemy").AddComponent<enemy_weapon_controller>();
		enemy.transform.position = new Vector3(0,1,20);
		enemy.bullet_prefab = bullet;
		enemy.bullet_pos = enemy.transform;
		enemy.min_distance = 30;

		Host.Run(8);
		enemy_bullet_mover fired = UnityEngine.Object.FindObjectOfType(typeof(enemy_bullet_mover)) as enemy_bullet_mover;
		Assert.NotNull(fired);
		Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The bullet aims at a point up to 4 units to the right of the player on x and at the
		// player's z, and it is gone within 30 frames.
		Assert.InRange(fired.target.x,player.x,player.x+4);
		Assert.Equal(player.z,fired.target.z);
		Host.Run(30);
		Assert.True(fired==null);
	}

	[Fact]
	public void remove_ads_is_answered_unpaid_and_ads_stay()
	{
		InGameGUI gui = play.load(1);
		play.start();
		// buy_remove_ads never completes the purchase, so pausing still shows an ad, and the count
		// of 2 is the load plus the pause.
		gui.remove_ads();
		gui.paused_btn_pressed();
		Assert.Equal(2,play.find<ad_network>("ads_obj").ads_shown);
	}

	[Fact]
	public void restart_rebuilds_the_level_scene()
	{
		InGameGUI gui = play.load(1);
		play.start();
		play.shoot_at(play.board(0));
		gui.restart_btn_pressed();
		Host.Run(1);

		// The old GUI is destroyed and so equals null through the engine's ==; the new one shows a
		// score of 0 despite the earlier hit, and Mode -1 until start.
		Assert.True(gui==null);
		gui = play.find<InGameGUI>("ingamegui");
		Assert.Equal("0/30",gui.score_reqscore_text.text);
		Assert.Equal(-1,gui.Mode);
	}

	[Fact]
	public void home_asks_for_the_main_menu_and_next_for_the_next_level()
	{
		InGameGUI gui = play.load(1);
		// A scene load shows up only as log text that names the scene.
		Assert.Contains("'main_menu'",play.log(gui.home_btn_pressed));

		gui = play.win_level_1();
		// Cleared first so the assert below shows that the next button set it.
		GameManager1.make_weapon_selection = false;
		Assert.Contains("'main_menu'",play.log(gui.next_button_pressed));
		Assert.Equal(2,GameManager.level_no);
		Assert.True(GameManager1.make_weapon_selection);
	}
}
