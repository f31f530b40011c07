// Stand-in for the ad network and its store, on the object tagged ads_obj. No ad is shown here: it
// says an ad was shown and keeps count. The remove-ads purchase is never paid, so ads stay.
using UnityEngine;

public class ad_network : MonoBehaviour {
	public int ads_shown;

	public void start_ad()
	{
		ads_shown++;
		Debug.Log("Ad shown");
	}

	public void buy_remove_ads()
	{
		Debug.Log("Remove ads: the purchase was not paid; ads stay");
	}
}
