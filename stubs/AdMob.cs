// Plain stand-in for the AdMob plug-in: logs each call and shows no ad.
using UnityEngine;

public class AdmobAd {
	static AdmobAd instance;

	public static AdmobAd Instance() {
		if (instance == null) {
			instance = new AdmobAd();
		}
		return instance;
	}

	public void ShowInterstitialAd() {
		Debug.Log("AdMob: show interstitial (stand-in, no ad)");
	}

	public void LoadInterstitialAd(bool value) {
		Debug.Log("AdMob: load interstitial (stand-in)");
	}
}
