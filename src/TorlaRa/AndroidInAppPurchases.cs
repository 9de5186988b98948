/*
 * Wraps OpenIAB for Google Play purchases. Start maps each SKU to the Google store and initializes
 * OpenIAB with the public key. PurchaseItem records the SKU and an optional callback in static
 * fields, then starts the purchase. On success the inventory is queried for that SKU, and when the
 * inventory arrives the purchase is consumed and the callback receives PurchaseSuccessful. The
 * event handlers are attached only while the component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;

namespace TorlaRa
{
		public class AndroidInAppPurchases : MonoBehaviour
		{
				/// <summary>
				/// Latest inventory from a successful query. It stays null until one arrives, and
				/// until then mConsumeProduct does nothing.
				/// </summary>
				private static Inventory _inventory = null;
				public string[] SKUs;
				public string googlePublicKey;

				/// <summary>
				/// Static state shared by all instances, so one purchase is tracked at a time. A
				/// second PurchaseItem call before the first finishes replaces the SKU that the
				/// success handlers query and consume.
				/// </summary>
				private static string mCurrentPurchasedItem = null;
				/// <summary>
				/// Kept across purchases. A null context leaves the previous callback in place,
				/// while a context that does not implement IinAppPurchaseEvents sets it to null.
				/// </summary>
				private static IinAppPurchaseEvents callbackObj = null;
				
				void OnEnable ()
				{
						Debug.Log ("InAppPurchases::Removing Events..");

						// Removing before adding keeps repeated enables from stacking the same
						// handler twice.
						OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
						OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
						OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
						OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

						OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
						OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
						OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
						OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

						Debug.Log ("InAppPurchases::Adding Events..");
				}

				void OnDisable ()
				{
						OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
						OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
						OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
						OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
						Debug.Log ("InAppPurchases::Removing Events..");
				}

				void Start ()
				{
						// Maps each SKU to the same id on the Google store. An empty array maps
						// nothing.
						for (int i =0; i<SKUs.Length; i = i + 1) {
								OpenIAB.mapSku (SKUs [i], OpenIAB_Android.STORE_GOOGLE, SKUs [i]);
						}
						Options options = new Options ();
						// Timeouts are in milliseconds: 20 seconds for the inventory check and 10
						// for store discovery.
						options.checkInventoryTimeoutMs = 20000;
						options.discoveryTimeoutMs = 10000;
						// No inventory check at startup, so _inventory is filled only by the query
						// made after a purchase succeeds.
						options.checkInventory = false;
						options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
						options.storeKeys = new Dictionary<string, string> {{OpenIAB_Android.STORE_GOOGLE, googlePublicKey}};
						options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
						OpenIAB.init (options);
				}

				/// <summary>
				/// Queries the inventory.
				/// </summary>
				/// <param name="sku">Sku.</param>
				private static void QueryInventory (string sku)
				{
						Debug.Log ("InAppPurchases::QueryInventory");
						OpenIAB.queryInventory (new[]{sku});
				}

				public static void PurchaseItem (string sku, MonoBehaviour context)
				{
						Debug.Log ("InAppPurchases::PurchaseItem");
						if (context != null) {
								callbackObj = context as IinAppPurchaseEvents;
						}
						mCurrentPurchasedItem = sku;
						OpenIAB.purchaseProduct (sku, string.Empty);
				}

				private static void mConsumeProduct (string sku)
				{
						// Consumes only when the inventory lists the SKU. Otherwise the callback
						// is not told anything.
						if (_inventory != null && _inventory.HasPurchase (sku)) {
								OpenIAB.consumeProduct (_inventory.GetPurchase (sku));
								Debug.Log ("InAppPurchases::consumeProduct");

								if (callbackObj != null) {
										// The callback fires right after consumeProduct is
										// requested, not from consumePurchaseSucceededEvent, which
										// is empty.
										callbackObj.PurchaseSuccessful (sku);
										Debug.Log ("InAppPurchases::callbackObj.PurchaseSuccessful");
								}
						}
				}

				#region Event Handlers

				void billingSupportedEvent ()
				{
				}

				void billingNotSupportedEvent (string error)
				{
						Debug.Log ("Billing not Supported. With Error::" + error);
				}

				/// <summary>
				/// Static so that it can use the static state. A null inventory is ignored and the
				/// previous one is kept.
				/// </summary>
				static void queryInventorySucceededEvent (Inventory inventory)
				{
						if (inventory != null) {
								_inventory = inventory;
								mConsumeProduct (mCurrentPurchasedItem);
						}
				}

				void queryInventoryFailedEvent (string error)
				{
						Debug.Log ("queryInventoryFailedEvent Failed. With Error::" + error);
				}

				static void purchaseSucceededEvent (Purchase purchase)
				{
						// Queries the stored SKU instead of reading purchase, so the query targets
						// the last item passed to PurchaseItem.
						QueryInventory (mCurrentPurchasedItem);
				}

				void purchaseFailedEvent (int errorCode, string errorMessage)
				{
						// Only logs. The stored SKU and callback keep their values, and no
						// callback is sent.
						Debug.Log ("purchaseFailedEvent Failed. With Error::" + errorMessage);
				}

				void consumePurchaseSucceededEvent (Purchase purchase)
				{
				}

				void consumePurchaseFailedEvent (string error)
				{
						Debug.Log ("consumePurchaseFailedEvent Failed. With Error::" + error);
				}

				#endregion
		}
}
