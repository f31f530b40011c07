using UnityEngine;

/// <summary>
/// The store panel. It shows again the panel that opened it when it is closed.
/// </summary>
public class store : MonoBehaviour {
	GameObject prev_panel;

	public void set_prev_panel(GameObject panel)
	{
		prev_panel = panel;
	}

	public void close_btn_pressed()
	{
		gameObject.SetActive(false);
		prev_panel.SetActive(true);
	}
}
