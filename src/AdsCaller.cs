using UnityEngine;
using AppodealAds.Unity.Api;

/// <summary>
/// Shows the ad that a script asked for by raising one of the static flags, once per raise.
/// </summary>
public class AdsCaller : MonoBehaviour
{
	public static bool showInterstitial;
	public static bool showVideo;

	void Update()
	{
		if (showInterstitial)
		{
			showInterstitial = false;
			Appodeal.show(Appodeal.INTERSTITIAL);
		}
		if (showVideo)
		{
			showVideo = false;
			Appodeal.show(Appodeal.REWARDED_VIDEO);
		}
	}
}
