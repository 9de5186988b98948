// Stand-in for the OpenIAB billing library. There is no store here, so it answers unpaid: a
// purchase fails. Only a test may switch acceptPaymentsForTests on; then a purchase succeeds, the
// inventory holds it until it is consumed, and each step raises its event.
using System;
using System.Collections.Generic;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GameTests")]

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }
	public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Purchase { public string Sku; }

	public class Inventory
	{
		readonly Dictionary<string, Purchase> purchases;
		internal Inventory(Dictionary<string, Purchase> purchases) { this.purchases = purchases; }
		public bool HasPurchase(string sku) { return purchases.ContainsKey(sku); }
		public Purchase GetPurchase(string sku) { return purchases[sku]; }
	}

	public static class OpenIAB_Android { public const string STORE_GOOGLE = "com.google.play"; }

	public static class OpenIAB
	{
		internal static bool acceptPaymentsForTests;
		/// <summary>
		/// Unlike OpenIAB, which keeps a separate mapping for each store, this stub ignores
		/// storeName, so a later mapping of the same SKU replaces the earlier one.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku) { OpenIABEventManager.skus[sku] = storeSku; }
		/// <summary>
		/// The stub ignores the options and raises the billing event at once, inside this call;
		/// OpenIAB answers later, from the store service.
		/// </summary>
		public static void init(Options options) { OpenIABEventManager.Init(options); }
		public static void queryInventory(string[] skus) { OpenIABEventManager.Query(skus); }
		/// <summary>
		/// The developer payload is dropped here.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload) { OpenIABEventManager.Buy(sku); }
		public static void consumeProduct(Purchase purchase) { OpenIABEventManager.Consume(purchase); }
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static readonly Dictionary<string, string> skus = new Dictionary<string, string>();
		static readonly Dictionary<string, Purchase> owned = new Dictionary<string, Purchase>();

		internal static void Init(Options options)
		{
			Debug.Log("OpenIAB init, " + skus.Count + " SKUs mapped");
			if (OpenIAB.acceptPaymentsForTests) { if (billingSupportedEvent != null) billingSupportedEvent(); }
			else if (billingNotSupportedEvent != null) billingNotSupportedEvent("no billing service on this device");
		}

		internal static void Buy(string sku)
		{
			string error = !skus.ContainsKey(sku) ? "SKU " + sku + " is not mapped" : !OpenIAB.acceptPaymentsForTests ? "payment declined: no billing service on this device" : null;
			if (error != null) { if (purchaseFailedEvent != null) purchaseFailedEvent(-1, error); return; }
			Purchase purchase = owned[sku] = new Purchase { Sku = sku };
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void Query(string[] wanted)
		{
			var found = new Dictionary<string, Purchase>();
			foreach (string sku in wanted) if (owned.ContainsKey(sku)) found[sku] = owned[sku];
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new Inventory(found));
		}

		internal static void Consume(Purchase purchase)
		{
			if (owned.Remove(purchase.Sku)) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
			else if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(purchase.Sku + " is not owned");
		}
	}
}
