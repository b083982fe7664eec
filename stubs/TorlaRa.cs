//... Stand-in for the in-app billing service (TorlaRa.AndroidInAppPurchases): no store here, so every
//... purchase answers unpaid and the listener's PurchaseSuccessful is never called.
using System;

namespace TorlaRa
{
	public static class AndroidInAppPurchases
	{
		//... the listener is the game's own IinAppPurchaseEvents
		public static void PurchaseItem(string SKU, object listener)
		{
			Console.WriteLine("Purchase " + SKU + ": not paid");
		}
	}
}
