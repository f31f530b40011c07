/*
 * Sets the scene's skybox, ambient light and fog at start from one index into the parallel
 * skyboxes and ambient_color arrays. In random mode the index is random. In random_after and
 * public_seq, a public_seq_array entry other than -1 for the current GameManager.level_no replaces
 * it, but random_after does so only up to random_after_no. A null skybox entry leaves the current
 * skybox. The chosen color also sets the fog color and, in random_after, dir_light.
 */
using UnityEngine;
using UnityEngine.UI;
public class env_start_meta : MonoBehaviour {
	public enum start_effects{random,random_after,public_seq,seq}; 
	public Material[] skyboxes;
	public Color[] ambient_color;
	public int[] public_seq_array;

	int[] seq_array;
	public int random_after_no;

	public start_effects start_effects_type;

	public enum fog_checker{use_fog,no_fog};
	public fog_checker fog_value;
	public Light dir_light;


	/// <summary>
	/// Fog density is drawn from this range. In random and random_after modes, an environment with
	/// should_not_fog pins it to the lower bound.
	/// </summary>
	float fog_initial_value = 0.00025f;
	float fog_final_value = 0.0008f;

	void Start () {
		// index picks from both skyboxes and ambient_color, so the two arrays must be the
		// same length.
		int index = Random.Range(0,skyboxes.Length);
		if(start_effects_type == start_effects.random)
		{
			if(skyboxes[index] !=null)
			{
				RenderSettings.skybox = skyboxes[index];
			}

			RenderSettings.ambientLight  = ambient_color[index];
			if(fog_value == fog_checker.use_fog)
			{
				RenderSettings.fogColor = ambient_color[index];
				RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);

				if(GameObject.FindGameObjectWithTag("env") != null)
				{
					if(GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().should_not_fog)
					{
						RenderSettings.fogDensity = fog_initial_value;
					}
				}
			}
		}else if(start_effects_type == start_effects.random_after)
		{
			
			// For levels up to random_after_no, a fixed entry from public_seq_array is used when
			// one exists. Later levels, and an entry of -1, keep the random pick.
			if(GameManager.level_no <= random_after_no)
			{
				if(GameManager.level_no < public_seq_array.Length && public_seq_array[GameManager.level_no]!=-1)
				{
					// The entry must be a valid index into both skyboxes and ambient_color.
					index = public_seq_array[GameManager.level_no];
				}
			}

			if(skyboxes[index] !=null)
			{
				RenderSettings.skybox = skyboxes[index];
			}
			
			RenderSettings.ambientLight  = ambient_color[index];

			if(dir_light != null)
				dir_light.color = ambient_color[index];


			if(fog_value == fog_checker.use_fog)
			{
				RenderSettings.fogColor = ambient_color[index];
				RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);

				if(GameObject.FindGameObjectWithTag("env") != null)
				{
					if(GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().should_not_fog)
					{
						RenderSettings.fogDensity = fog_initial_value;
					}
				}
			}

		}else if(start_effects_type == start_effects.public_seq)
		{

			// public_seq applies the fixed entry at every level and does not consult
			// should_not_fog, so its fog density stays random.
			if(GameManager.level_no <public_seq_array.Length  && public_seq_array[GameManager.level_no]!=-1)
			{
				index = public_seq_array[GameManager.level_no];
			}

			if(skyboxes[index] !=null)
			{
				RenderSettings.skybox = skyboxes[index];
			}
			
			RenderSettings.ambientLight  = ambient_color[index];
			if(fog_value == fog_checker.use_fog)
			{
				RenderSettings.fogColor = ambient_color[index];
				RenderSettings.fogDensity = Random.Range(fog_initial_value,	fog_final_value);
				
			}
		
		}

	}

	/// <summary>
	/// Re-draws fog density from the full range without checking should_not_fog.
	/// </summary>
	public void fog_settings()
	{
		if(fog_value == fog_checker.use_fog)
		{
			RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);
		}

	}

}
