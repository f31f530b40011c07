using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the host's and the player's part for the tests.</summary>
static class play {

	/// <summary>Loads the level scene for a new player: nothing saved yet.</summary>
	public static InGameGUI load(int level)
	{
		PlayerPrefs.DeleteAll();
		GameManager.level_no = level;
		level_scene.register();
		Host.Load("1");
		return find<InGameGUI>("ingamegui");
	}

	/// <summary>Presses the mission panel's start button and waits until the gun may fire.</summary>
	public static InGameGUI start()
	{
		(UnityEngine.Object.FindObjectOfType(typeof(game_starter)) as game_starter).start_the_game();
		Host.Run(30);
		return find<InGameGUI>("ingamegui");
	}

	/// <summary>Turns the camera to the point and presses the shoot button.</summary>
	public static void shoot_at(Vector3 point)
	{
		Camera.main.transform.LookAt(point);
		find<gun_controller>("gun").shoot();
	}

	public static Vector3 board(int index)
	{
		return GameObject.FindGameObjectsWithTag("shooting_target")[index].transform.position;
	}

	/// <summary>Starts level 1 and wins it with hits of 11, 10 and 10.</summary>
	public static InGameGUI win_level_1()
	{
		shoot_to_win_level_1();
		Host.Run(120);
		return find<InGameGUI>("ingamegui");
	}

	/// <summary>Starts level 1 and fires the shots that win it; the win is not reported yet.</summary>
	public static InGameGUI shoot_to_win_level_1()
	{
		start();
		foreach(float ring in new float[] {0,1,1})
		{
			shoot_at(board(0)+new Vector3(0.1f*ring+0.05f,0,0));
		}
		return find<InGameGUI>("ingamegui");
	}

	public static T find<T>(string tag)
	{
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	/// <summary>Builds a scene of a few objects and loads it, with time running.</summary>
	public static void scene(Action build)
	{
		Time.timeScale = 1;
		Host.AddScene("test",build);
		Host.Load("test");
	}

	/// <summary>What the action prints to the log.</summary>
	public static string log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try { action(); }
		finally { Console.SetOut(console); }
		return written.ToString();
	}
}
