// Stand-in for the ad SDK's API (not the SDK itself): it shows no ad; once initialized, it prints
// one line naming the ad asked for.
using System;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public const int INTERSTITIAL = 3;
		static int started;

		public static void initialize (string appKey, int adTypes)
		{
			started = adTypes;
		}

		public static bool show (int adTypes)
		{
			if ((started & adTypes) == 0)
				return false;
			Console.WriteLine ("ad: interstitial");
			return true;
		}
	}
}
