using UnityEngine;
using AppodealAds.Unity.Api;

/// <summary>
/// Starts the ad SDK and shows its interstitial for the other scripts through manager.
/// </summary>
public class AdManager : MonoBehaviour {
	public static AdManager manager;
	public string appKey;

	void Awake () {
		manager = this;
		Appodeal.initialize (appKey, Appodeal.INTERSTITIAL);
	}

	public void ShowInterstitial () {
		Appodeal.show (Appodeal.INTERSTITIAL);
	}
}
