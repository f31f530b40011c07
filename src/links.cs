using UnityEngine;

public class links : MonoBehaviour {
	// This game's own store page, built as open_adv_games builds its links.
	public static string rate_us_link = "https://play.google.com/store/apps/details?id=" + Application.identifier;
}
