// Stand-in for the Chartboost ad plug-in: no ads can be had here, so caching and showing print;
// showing an interstitial raises didDisplayInterstitial for its location.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		string m_name;

		CBLocation(string name)
		{
			m_name = name;
		}

		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation Startup = new CBLocation("Startup");
		public static readonly CBLocation HomeScreen = new CBLocation("HomeScreen");
		public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
		public static readonly CBLocation GameOver = new CBLocation("GameOver");
		public static readonly CBLocation IAPStore = new CBLocation("IAPStore");

		public override string ToString()
		{
			return m_name;
		}
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didDisplayInterstitial;

		public static void cacheInterstitial(CBLocation location)
		{
			Console.WriteLine("Ad cached: " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("Ad shown: " + location);
			if(didDisplayInterstitial != null) { didDisplayInterstitial(location); }
		}

		public static void showMoreApps(CBLocation location)
		{
			Console.WriteLine("More Apps shown: " + location);
		}
	}
}
