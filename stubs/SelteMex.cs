//... Stand-in for the ad service (SelteMex.MelrovikAds): no ads here, so it prints the interstitial
//... it would show; after removeAllAds none is shown.
using System;

namespace SelteMex
{
	public static class MelrovikAds
	{
		public static bool adsRemoved;

		public static void getInterestitial(string placement)
		{
			if (!adsRemoved)
				Console.WriteLine("Interstitial ad: " + placement);
		}

		public static void removeAllAds()
		{
			adsRemoved = true;
			Console.WriteLine("All ads removed");
		}
	}
}
