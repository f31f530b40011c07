using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part for one level. It loads the level scene, presses the mission
/// panel's start button, then plays as a player would: it turns the camera to a target and presses
/// the shoot button until the level ends. The argument is the level number (1 when none is given).
/// </summary>
public static class Program {

	public static void Main(string[] args)
	{
		level_scene.register();
		GameManager.level_no = args.Length>0 ? int.Parse(args[0]) : 1;
		Host.Load("1");

		game_starter starter = UnityEngine.Object.FindObjectOfType(typeof(game_starter)) as game_starter;
		Console.WriteLine("Mission: score "+starter.require_score_text.text+", "+starter.more_then_rings_text.text+" hits of "
			+starter.more_then_ring_no_text.text+", "+starter.save_bullets_text.text+" bullets added at most, "+starter.remaining_time.text+" s");
		starter.start_the_game();

		InGameGUI gui = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		gun_controller gun = GameObject.FindGameObjectWithTag("gun").GetComponent<gun_controller>();
		int shots = 0;
		while(gui.Mode!=2 && Time.time<600)
		{
			Host.Run(40);
			GameObject[] targets = live_targets();
			if(targets.Length==0 || !gui.shoot_btn.activeSelf || gui.Mode!=0)
			{
				continue;
			}
			Camera.main.transform.LookAt(targets[shots%targets.Length].transform.position);
			gun.shoot();
			shots++;
			Console.WriteLine("Shot "+shots+": score "+gui.score_reqscore_text.text+", bullets "+gui.remain_bullets_text.text);
		}
		Host.Run(60);

		level_success success = gui.level_success_panel.GetComponent<level_success>();
		if(gui.level_success_panel.activeSelf)
		{
			int stars = Array.FindAll(success.stars,star => star.activeSelf).Length;
			Console.WriteLine("Level won: score "+success.score_text.text+", coins "+success.coins_text.text+", stars "+stars+" of 4, time "+gui.time_remain_end.text);
		}
		else
		{
			Console.WriteLine("Level lost: score "+gui.score_reqscore_text.text);
		}
		if(gui.reward_panel.activeSelf)
		{
			Console.WriteLine("Reward: "+gui.item_1_reward.text+" medic kit, "+gui.item_2_reward.text+" air strike");
		}
	}

	/// <summary>The targets in the scene, less the skeets already hit.</summary>
	static GameObject[] live_targets()
	{
		return Array.FindAll(GameObject.FindGameObjectsWithTag("shooting_target"),
			target => target.transform.root.GetComponent<throw_skeet>()==null || !target.transform.root.GetComponent<throw_skeet>().is_die);
	}
}
