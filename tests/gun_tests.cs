/*
 * Fires the gun through play.shoot_at in the level scene and reads the score, bullet and popup
 * labels. It covers ring hits on level 1, a shot before start, a loss on the fifth and last
 * bullet, and level 2 skeets that score, fall, vanish and are replaced; Host.Run moves the scene
 * on by frames.
 */
using UnityEngine;
using Xunit;

public class gun_tests {

	[Fact]
	public void a_shot_at_ring_1_scores_10_shows_its_popups_and_takes_a_bullet()
	{
		InGameGUI gui = play.load(1);
		play.start();
		// The hit scores 10 toward level 1's 30 and uses one of the five starting bullets.
		play.shoot_at(play.board(0)+new Vector3(0,-0.15f,0));

		Assert.Equal("10/30",gui.score_reqscore_text.text);
		Assert.Equal("4",gui.remain_bullets_text.text);
		Assert.Equal("10",gui.score_text_obj.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("+3",gui.time_add_text_obj.GetComponent<UnityEngine.UI.Text>().text);
		Host.Run(20);
		Assert.True(gui.bullet_add_text_obj.activeSelf);
		Assert.Equal("+1",gui.bullet_add_text_obj.GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void a_shot_before_the_start_button_does_nothing()
	{
		InGameGUI gui = play.load(1);
		Host.Run(30);
		play.shoot_at(play.board(0));

		Assert.Equal("0/30",gui.score_reqscore_text.text);
		Assert.Equal("5",gui.remain_bullets_text.text);
	}

	[Fact]
	public void a_miss_with_the_last_bullet_loses_the_level()
	{
		InGameGUI gui = play.load(1);
		play.start();
		play.shoot_at(play.board(0));
		play.shoot_at(play.board(0));
		for(int shot=0;shot<3;shot++)
		{
			Assert.False(gui.level_fail_panel.activeSelf);
			// Aiming at (0,50,10) points far above the boards, so each of these shots misses.
			play.shoot_at(new Vector3(0,50,10));
			Host.Run(60);
		}
		Assert.True(gui.level_fail_panel.activeSelf);
		Assert.False(gui.shoot_btn.activeSelf);
	}

	static GameObject skeet_in_flight()
	{
		// Waits up to 600 frames for an object tagged duck, then 30 more so it is in flight; gives
		// null if none came.
		for(int frame=0;frame<600 && GameObject.FindGameObjectWithTag("duck")==null;frame++)
		{
			Host.Run(1);
		}
		Host.Run(30);
		return GameObject.FindGameObjectWithTag("duck");
	}

	[Fact]
	public void a_hit_skeet_scores_falls_is_destroyed_and_the_next_is_thrown()
	{
		InGameGUI gui = play.load(2);
		play.start();
		GameObject skeet = skeet_in_flight();
		play.shoot_at(skeet.transform.position);

		Assert.Equal("8/40",gui.score_reqscore_text.text);
		Assert.Equal("9",gui.remain_bullets_text.text);
		float height = skeet.transform.position.y;
		Host.Run(60);
		Assert.True(skeet.transform.position.y<height-3);
		Host.Run(190);
		// Assert.True on == is used because a destroyed object equals null only through the
		// engine's overloaded ==, which Assert.Null does not call.
		Assert.True(skeet==null);
		Assert.Null(GameObject.FindGameObjectWithTag("duck"));
		Host.Run(130);
		Assert.NotNull(GameObject.FindGameObjectWithTag("duck"));
	}

	[Fact]
	public void a_skeet_that_gets_away_brings_the_next()
	{
		InGameGUI gui = play.load(2);
		play.start();
		GameObject skeet = skeet_in_flight();
		for(int frame=0;frame<300 && skeet!=null;frame++)
		{
			Host.Run(1);
		}
		Assert.True(skeet==null);
		Host.Run(140);
		Assert.NotNull(GameObject.FindGameObjectWithTag("duck"));
		Assert.Equal("0/40",gui.score_reqscore_text.text);
	}
}
