using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score, time and bullet popups of add_score. Each writes into its own Text.
/// </summary>
public class popup_text : MonoBehaviour {

	public void set_text(int score)
	{
		GetComponent<Text>().text = score.ToString();
	}

	public void set_added_text(int value)
	{
		GetComponent<Text>().text = "+" + value.ToString();
	}
}
