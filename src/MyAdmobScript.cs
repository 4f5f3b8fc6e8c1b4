/*
 * Alternates full-screen ads. ShowAd flips between an interstitial and a video each call, starting
 * with the interstitial because the flag begins false.
 */
using UnityEngine;

public class MyAdmobScript : MonoBehaviour
{
	static bool showVideoNext;
    public static void InitAd()
    {
    }

	public static void ShowAd()
	{
		Debug.Log ("ShowAd");
		if (showVideoNext) {
			com.brirevio.ad.AdSDK.getInstance ().video ("Ads");
		} else {
			com.brirevio.ad.AdSDK.getInstance().instl();
		}
		showVideoNext = !showVideoNext;
    }

    public static void ShowBanner()
    {
    }

    public static void HideBanner()
    {
    }
}
