// Stand-in for the ad networks (HeyZap, AdMob, Leadbolt): no ad is shown here; each call writes one line naming the ad it was asked for.
using UnityEngine;

public class AdsHandler {

	private static AdsHandler instance;

	private AdsHandler() {
	}

	public static AdsHandler Instance {
		get {
			if (instance == null) {
				instance = new AdsHandler();
			}
			return instance;
		}
	}

	public void ShowHeyzApp() {
		Debug.Log("Ad: HeyZap shown");
	}

	public void hideAdMob() {
		Debug.Log("Ad: AdMob hidden");
	}

	public void InitializeAdmobInterstitial() {
		Debug.Log("Ad: AdMob interstitial loaded");
	}

	public void ShowLeadboltAlert() {
		Debug.Log("Ad: Leadbolt alert shown");
	}

	public void ShowAdmobInterstitial() {
		Debug.Log("Ad: AdMob interstitial shown");
	}
}
