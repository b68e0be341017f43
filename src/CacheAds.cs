using UnityEngine;

public class CacheAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Caches the three interstitial locations up front so later show calls need not fetch
		// first.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.IAPStore);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
