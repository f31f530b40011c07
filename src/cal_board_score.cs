/*
 * Scores hits on a circular board by their distance to center_trans. It uses ring radii cached
 * once by cal_distances in Start, which also tags the center as head.
 */
using UnityEngine;

public class cal_board_score : MonoBehaviour {
	public  Transform[] distance_trans;
	public Transform center_trans;

	public float[] distances;
	// Use this for initialization
	void Start () {

		center_trans.gameObject.tag = "head";

		cal_distances();


		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void cal_distances()
	{
		distances = new float[distance_trans.Length];
		int index = 0;
		foreach(Transform temp_trans in distance_trans)
		{
			distances[index] = Vector3.Distance(center_trans.position,temp_trans.position);
			index++;
		}


	}

	/// <summary>
	/// Checks the rings from the outside in, stopping at the first ring that misses. With radii 1,
	/// 2, 3, a hit at 1.5 scores 10, one at 0.5 scores 11 and one beyond 3 scores 0.
	/// </summary>
	public int get_scores(Vector3 hit_position)
	{
		int score_to_return = 0;
		int counter = distance_trans.Length;
		counter--;
		float searched_distance = Vector3.Distance(hit_position,center_trans.position);

		for( ;counter>=0;counter--)
		{
			if(searched_distance<=distances[counter])
			{
			
				score_to_return = 11-counter;

			}else{
			
				counter = 0;
			}


		}
		return score_to_return;
	}

}
