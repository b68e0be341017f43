/*
 * Shows an interstitial on start to non-paying players, chosen by flag: shop and town need more
 * than 15 deaths, and title needs none.
 */
using UnityEngine;

public class ShowAd : MonoBehaviour {
	public bool shop;
	public bool town;
	public bool title;

	/// <summary>
	/// The handler is subscribed while enabled and removed in OnDisable. While subscribed, a
	/// displayed interstitial pauses the game unless it is at the IAP store location or title is
	/// set.
	/// </summary>
	void OnEnable() {
		ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}

	void didDisplayInterstitial (ChartboostSDK.CBLocation location){  
		Debug.Log("didDisplayInterstitial: " + location);
		if (location != ChartboostSDK.CBLocation.IAPStore && title == false) {
			PixelData.paused = true;
		}
	}
	
	void Start () {

		if (PlayerPrefs.GetInt ("payingUser", 0) == 0) {
			if (shop && PixelData.deaths > 15) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.IAPStore);
			}
			if (town && PixelData.deaths > 15) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.MainMenu);
				PixelData.paused = true;
			}
			if(title) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Startup);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDisable() {
		ChartboostSDK.Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
	}
}
