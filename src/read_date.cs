using UnityEngine;

public class read_date : MonoBehaviour {
	// True in the released game, where the mission panel shows an ad.
	public static bool dev_release = true;
}
