using UnityEngine;

/// <summary>
/// Keeps the HUD's item counts in step with the saved ones, and uses the items.
/// </summary>
public class store_item_controller : MonoBehaviour {
	InGameGUI gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		calculate_variable_values();
	}

	public void calculate_variable_values()
	{
		gui_script.set_items_gui_values(PlayerPrefs.GetInt("air_strike_count"),PlayerPrefs.GetInt("medic_pack_count"),PlayerPrefs.GetInt("shield_count"));
	}

	public void bombard_enemies()
	{
		PlayerPrefs.SetInt("air_strike_count",PlayerPrefs.GetInt("air_strike_count")-1);

		foreach(GameObject target in GameObject.FindGameObjectsWithTag("shooting_target"))
		{
			Destroy(target);
		}
		calculate_variable_values();
	}

	public void use_medic_kit()
	{
		PlayerPrefs.SetInt("medic_pack_count",PlayerPrefs.GetInt("medic_pack_count")-1);

		// A damage of zero is full health.
		gui_script.health_changes(0);
		calculate_variable_values();
	}
}
