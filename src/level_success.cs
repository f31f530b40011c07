using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level success panel. stars holds the four star objects in the order of set_game_values'
/// flags.
/// </summary>
public class level_success : MonoBehaviour {
	public static bool is_effect_completed;

	public GameObject[] stars;
	public Text score_text, coins_text;

	public void set_game_values(bool score_star, bool rings_star, bool bullets_star, bool time_star, int score, int coins)
	{
		stars[0].SetActive(score_star);
		stars[1].SetActive(rings_star);
		stars[2].SetActive(bullets_star);
		stars[3].SetActive(time_star);

		score_text.text = score.ToString();
		coins_text.text = coins.ToString();

		is_effect_completed = true;
	}
}
