/*
 * Opens a store listing for a given app id: the Play Store on Android and in the Windows editor,
 * the App Store on iOS, and nothing on other platforms.
 */
using UnityEngine;

public class open_adv_games : MonoBehaviour
{
    
	void Start ()
	{
	}


    public void open_link(string pkg_id)
    {

        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		 {
			 Application.OpenURL("https://play.google.com/store/apps/details?id=" +pkg_id);
		 }
		 else if(Application.platform == RuntimePlatform.IPhonePlayer)
		 {
			 Application.OpenURL("itms-apps://itunes.apple.com/app/id"+pkg_id);
		 }
    }
}
