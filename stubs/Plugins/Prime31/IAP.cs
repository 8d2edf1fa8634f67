// Stand-in for Prime31's cross-platform billing (IAP, IAPProduct) and Google billing manager (GoogleIABManager).
// Billing is reported supported on the next frame after init; the store lists no products. A purchase
// fails with "unpaid" on the next frame unless a test has set IAP.testPaid.
// Engine.Reset clears the test switch and the handler.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class IAPProduct
	{
		public string productId = "";
		public string title = "";
		public string price = "";
		public string description = "";
		public string currencyCode = "";
	}

	public static class IAP
	{
		/// <summary>Test-only: purchases succeed when true.</summary>
		public static bool testPaid;

		static IAP() { PluginLoop.OnReset(() => testPaid = false); }

		public static void init(string androidPublicKey)
		{
			PluginLoop.Later(() => { if (GoogleIABManager.billingSupportedEvent != null) GoogleIABManager.billingSupportedEvent(); });
		}

		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			PluginLoop.Later(() => completionHandler(new List<IAPProduct>()));
		}

		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			bool paid = testPaid;
			PluginLoop.Later(() => completionHandler(paid, paid ? null : "unpaid"));
		}
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;

		static GoogleIABManager() { PluginLoop.OnReset(() => billingSupportedEvent = null); }
	}
}
