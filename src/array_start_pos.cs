/*
 * Holds one level's setup: enemy spawn points, the prefab index for each, and the mission goals
 * shown before play. In Awake it also moves the Player-tagged object to player_start_pos.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {
	public bool is_skeet_level;
	public Transform[] array_enemy_pos;
	public int[] level_elements;

	public Transform player_start_pos;

	public bool should_not_fog;

	public Vector3 rot_x_limits = new Vector3(-360,360,0);
	public Vector3 rot_y_limits = new Vector3(-360,360,0);


	public int require_score;
	public int more_than_rings;
	public int total_bullets;
	public int save_bullets;
	public float star_time;
	public int more_than_value;
	void Awake()
	{
		GameObject.FindGameObjectWithTag("Player").transform.position = player_start_pos.position;


	}
	void Start () {

	}
}
