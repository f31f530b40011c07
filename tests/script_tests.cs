/*
 * Checks single scripts in small scenes. It covers a ring board's score by hit point and a skeet's
 * fixed score, the tester stepping a health bar, waypoint paths that loop or turn back, the
 * environment picking sky, light and fog by mode and level, the health label, and fades that run
 * on a curve. Scenes built through play.scene run with timeScale 1 and keep saved values, and
 * objects made inside the build lambdas are read back after the load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class script_tests {

	[Fact]
	public void ring_boards_score_by_the_ring_hit_and_skeets_by_their_fixed_score()
	{
		play.load(1);
		target_controller board = play.find<target_controller>("shooting_target");
		Vector3 center = board.center_transform.position;

		// Offsets from the center: 0.25 up is ring 9, 0.95 left is ring 2, and 1.2 right is off
		// the board and scores 0.
		Assert.Equal(11,board.bullet_hit_at(center));
		Assert.Equal(9,board.bullet_hit_at(center+new Vector3(0,0.25f,0)));
		Assert.Equal(2,board.bullet_hit_at(center+new Vector3(-0.95f,0,0)));
		Assert.Equal(0,board.bullet_hit_at(center+new Vector3(1.2f,0,0)));

		board.target_type_selected = target_controller.target_type.skeet;
		// As a skeet, the same center point gives the fixed 8 instead of 11.
		Assert.Equal(8,board.bullet_hit_at(center));
	}

	[Fact]
	public void the_tester_steps_the_health_bar_to_70_35_and_0()
	{
		Transform bar = null;
		play.scene(() => {
			GameObject health = new GameObject("health_bar");
			health.AddComponent<Image>();
			bar = new GameObject("fg").transform;
			health.AddComponent<health_bar_controller>().fg_object = bar.gameObject;
			new GameObject("tester").AddComponent<tester>().health_bar_obj = health;
		});

		Host.Run(130);
		// Both asserted pairs fit x = -1.5 × (1 − scale): a scale of 0.7 gives -0.45 and a scale
		// of 0 gives -1.5.
		Assert.Equal(0.7f,bar.localScale.x,3);
		Assert.Equal(-0.45f,bar.localPosition.x,3);
		Host.Run(180);
		Assert.Equal(0.35f,bar.localScale.x,3);
		Host.Run(310);
		Assert.Equal(0f,bar.localScale.x,3);
		Assert.Equal(-1.5f,bar.localPosition.x,3);
	}

	[Theory]
	[InlineData(false,"1 2 3 1 2 3 1")]
	[InlineData(true,"1 2 3 2 1 1 2 3")]
	public void waypoints_loop_or_go_back_and_forth(bool ping_pong, string expected)
	{
		Transform mover = null;
		play.scene(() => {
			GameObject container = new GameObject("path");
			for(int x=1;x<=3;x++)
			{
				Transform point = new GameObject("point").transform;
				point.parent = container.transform;
				point.position = new Vector3(x,0,0);
			}
			move_btmlinear_pts path = new GameObject("board").AddComponent<move_btmlinear_pts>();
			path.pts_container = container;
			path.should_repeat = ping_pong;
			// Ten units a frame reaches each point in one frame.
			path.speed = 600;
			mover = path.transform;
			mover.position = new Vector3(1,0,0);
		});

		string visited = "";
		// One frame per expected stop; the first stop reads 1 because the mover starts on the
		// first point.
		foreach(string _ in expected.Split(' '))
		{
			Host.Run(1);
			visited += (visited=="" ? "" : " ")+mover.position.x;
		}
		Assert.Equal(expected,visited);
	}

	static env_start_meta environment(env_start_meta.start_effects mode, int level, int[] sequence)
	{
		// meta is set by the build lambda during play.scene's load, and level_no is set beforehand
		// because the pick depends on the level.
		env_start_meta meta = null;
		GameManager.level_no = level;
		play.scene(() => {
			new GameObject("Player").tag = "Player";
			GameObject env = new GameObject("env");
			env.tag = "env";
			array_start_pos pos = env.AddComponent<array_start_pos>();
			pos.player_start_pos = env.transform;
			pos.should_not_fog = true;
			meta = new GameObject("env_start_meta").AddComponent<env_start_meta>();
			meta.skyboxes = new Material[] {new Material(),new Material(),new Material()};
			meta.ambient_color = new Color[] {new Color(0,0,0,1),new Color(1,0,0,1),new Color(0,1,0,1)};
			meta.dir_light = new GameObject("light").AddComponent<Light>();
			meta.start_effects_type = mode;
			meta.public_seq_array = sequence;
			meta.random_after_no = 2;
		});
		return meta;
	}

	[Fact]
	public void the_environment_takes_its_sky_light_and_fog_by_mode()
	{
		// Level 1 with {0,2} gives sky 2, the entry at index 1, and its colour goes to both the
		// ambient light and the light; fog density is 0.00025.
		env_start_meta meta = environment(env_start_meta.start_effects.random_after,1,new int[] {0,2});
		Assert.Same(meta.skyboxes[2],RenderSettings.skybox);
		Assert.Equal(meta.ambient_color[2],RenderSettings.ambientLight);
		Assert.Equal(meta.ambient_color[2],meta.dir_light.color);
		Assert.Equal(0.00025f,RenderSettings.fogDensity);

		// At level 3, past random_after_no 2, the pick is random, so only the sky and the ambient
		// colour must match.
		meta = environment(env_start_meta.start_effects.random_after,3,new int[] {0,2,2,2});
		// IndexOf gives -1 for a sky not in the list, and indexing with -1 throws, so this also
		// checks that the sky came from the list.
		int index = System.Array.IndexOf(meta.skyboxes,RenderSettings.skybox);
		Assert.Equal(meta.ambient_color[index],RenderSettings.ambientLight);

		// An entry of -1 also gives a random pick.
		meta = environment(env_start_meta.start_effects.random_after,1,new int[] {0,-1});
		index = System.Array.IndexOf(meta.skyboxes,RenderSettings.skybox);
		Assert.Equal(meta.ambient_color[index],meta.dir_light.color);

		meta = environment(env_start_meta.start_effects.public_seq,1,new int[] {0,1});
		Assert.Same(meta.skyboxes[1],RenderSettings.skybox);
		// In public_seq mode the light's colour is left at all zeros, and fog density may fall
		// anywhere from 0.00025 to 0.0008.
		Assert.Equal(new Color(0,0,0,0),meta.dir_light.color);
		Assert.InRange(RenderSettings.fogDensity,0.00025f,0.0008f);

		meta = environment(env_start_meta.start_effects.random,1,new int[0]);
		index = System.Array.IndexOf(meta.skyboxes,RenderSettings.skybox);
		// In random mode the fog takes the ambient colour of the picked sky.
		Assert.Equal(meta.ambient_color[index],RenderSettings.fogColor);
		Assert.Equal(0.00025f,RenderSettings.fogDensity);
	}

	[Fact]
	public void the_health_label_spills_above_100_and_stops_at_0()
	{
		InGameGUI gui = play.load(1);
		Assert.Equal("100",gui.health_value_count.text);
		gui.health_changes(30);
		Assert.Equal("70",gui.health_value_count.text);
		gui.health_changes(-20);
		Assert.Equal("100",gui.health_value_count.text);
		// 150 more than uses up the 100, and the label stops at 0 instead of going negative.
		gui.health_changes(150);
		Assert.Equal("0",gui.health_value_count.text);
	}

	[Fact]
	public void fades_run_to_full_and_start_over_when_enabled_again()
	{
		RawImage raw = null;
		Image image = null;
		GameObject next = null;
		play.scene(() => {
			AnimationCurve curve = new AnimationCurve(new Keyframe(0,0),new Keyframe(1,1));
			raw = new GameObject("fade").AddComponent<RawImage>();
			raw.gameObject.AddComponent<curve_fadeout>().curve = curve;
			image = new GameObject("fade_image").AddComponent<Image>();
			curve_fadeout_image fade = image.gameObject.AddComponent<curve_fadeout_image>();
			fade.curve = curve;
			fade.should_disable = true;
			next = new GameObject("next");
			next.SetActive(false);
			fade.next_obj = new GameObject[] {next};
		});
		// Both fades already stand at half alpha right after the load, before the test runs any
		// frame.
		Assert.Equal(0.5f,raw.color.a);
		Assert.Equal(0.5f,image.color.a);

		Host.Run(25);
		Assert.False(next.activeSelf);
		Host.Run(10);
		// The next object comes on between 25 and 35 frames in; by 65 frames both alphas reach 1
		// and, with should_disable set, the image's object turns itself off.
		Assert.True(next.activeSelf);
		Host.Run(30);
		Assert.Equal(1f,raw.color.a,2);
		Assert.Equal(1f,image.color.a,2);
		Assert.False(image.gameObject.activeSelf);

		// Turning the objects on again restarts both fades: the raw image is back at 0 at once,
		// while the image shows 0.5 as it did after loading and hides its next object again.
		raw.gameObject.SetActive(false);
		raw.gameObject.SetActive(true);
		Assert.Equal(0f,raw.color.a);
		image.gameObject.SetActive(true);
		Assert.False(next.activeSelf);
		Assert.Equal(0.5f,image.color.a);
	}
}
