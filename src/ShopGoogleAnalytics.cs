using UnityEngine;

public class ShopGoogleAnalytics : MonoBehaviour {

    public static GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Start () {
        // The static field is not assigned in this class, so this logs only if something else set
        // it.
        if (googleAnalytics)
        {
            googleAnalytics.LogScreen("Entered Shop");
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Packs 1 to 3 each log a screen; any other value logs nothing. googleAnalytics must be set.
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
