// Stand-in for the phone's share sheet: no sheet opens here. It says it was opened and keeps count.
using UnityEngine;

public class Share : MonoBehaviour {
	public int times_shared;

	public void share_game()
	{
		times_shared++;
		Debug.Log("Share sheet opened");
	}
}
