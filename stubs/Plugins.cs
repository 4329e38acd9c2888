// Stands in for the ad, analytics and car-controller plugins, which can't be had here: they print what they do.
using UnityEngine;

public class AdmobAd {
	static AdmobAd instance = new();

	public static AdmobAd Instance() {
		return instance;
	}

	public void LoadInterstitialAd(bool hidden) {
		Debug.Log("Interstitial loaded");
	}

	public void ShowInterstitialAd() {
		Debug.Log("Interstitial shown");
	}

	public void ShowBannerAd() {
		Debug.Log("Banner shown");
	}

	public void HideBannerAd() {
		Debug.Log("Banner hidden");
	}
}

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen(string title) {
		Debug.Log("Analytics screen: " + title);
	}
}

public class CarMain : MonoBehaviour {
	public CarControl getSelectedCar() {
		return gameObject.GetComponent<CarControl>();
	}
}

public class CarControl : MonoBehaviour {
	public float maxSpeed {
		get;
		set {
			field = value;
			Debug.Log(gameObject.name + " top speed " + value);
		}
	}
}
