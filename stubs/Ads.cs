// Stand-ins for the ad services that the scripts call (AdMob banner and interstitial, Unity Ads).
// Ads are not rebuilt here: each call logs the ad that would show, and the Unity Ads flag stays a flag.
using UnityEngine;

public class AdmobMIRETRA {
	public static void showBanner () {
		Debug.Log("Ad: banner");
	}
}

public class AdmobMIRETRA_Interstitial {
	public static void showInterstitial () {
		Debug.Log("Ad: interstitial");
	}
}

public class Unityads {
	public static bool unityAdShow;
}
