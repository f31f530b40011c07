using UnityEngine;

public class GameManager1 : MonoBehaviour {
	// Read by the main menu: true opens it on the weapon selection.
	public static bool make_weapon_selection;
}
