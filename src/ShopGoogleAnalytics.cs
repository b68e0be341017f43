using UnityEngine;

public class ShopGoogleAnalytics : MonoBehaviour {

    // The shop's tracker, which ShopHandler.Start finds.
    public static GoogleAnalyticsV3 googleAnalytics { get { return ShopHandler.googleAnalytics; } }

	// Use this for initialization
	void Start () {
        // Logs once ShopHandler.Start has found the tracker.
        if (googleAnalytics)
        {
            googleAnalytics.LogScreen("Entered Shop");
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Packs 1 to 3 each log a screen; any other value logs nothing.
    /// </summary>
    public static void LogPurchase(int pack)
    {
        switch(pack)
        {
            case 1:
                googleAnalytics.LogScreen("Coin Pack 1 purchased");
            	break;
            case 2:
                googleAnalytics.LogScreen("Coin Pack 2 purchased");
            	break;
            case 3:
                googleAnalytics.LogScreen("Coin Pack 3 purchased");
            	break;
			default:
				break;
        }

    }
}
