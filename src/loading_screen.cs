using UnityEngine;

/// <summary>
/// The loading screen. It loads the named scene, or the current one again.
/// </summary>
public class loading_screen : MonoBehaviour {

	public void start_loading(string scene_name)
	{
		Application.LoadLevel(scene_name);
	}

	public void start_loading_loaded()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
