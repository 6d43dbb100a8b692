// Stand-in for the Prime31 Google in-app billing plug-in: billing is supported and nothing is paid, so a
// purchase fails as unpaid, unless a test's own call (markPaid, cancelNextPurchase) says what the user does.
// Answers come on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// Owned products live in a static list. A purchase is checked on the next frame in this order:
	/// it fails as already owned, then as cancelled if cancelNextPurchase was called, and succeeds
	/// and takes ownership only when markPaid queued that sku; otherwise it fails as unpaid.
	/// Consuming removes ownership, and queryInventory reports the owned skus among those asked,
	/// plus every asked sku as info.
	/// </summary>
	public class GooglePurchase
	{
		public string productId;

		public override string ToString()
		{
			return "GooglePurchase " + productId;
		}
	}

	public class GoogleSkuInfo
	{
		public string productId;

		public override string ToString()
		{
			return "GoogleSkuInfo " + productId;
		}
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class GoogleIAB
	{
		private static readonly List<string> s_paid = new List<string>();
		private static readonly List<string> s_owned = new List<string>();
		private static bool s_cancelNext;

		/// <summary>Test hook: the user pays for the next purchase of aProductId.</summary>
		public static void markPaid(string aProductId)
		{
			s_paid.Add(aProductId);
		}

		/// <summary>Test hook: the user cancels the next purchase.</summary>
		public static void cancelNextPurchase()
		{
			s_cancelNext = true;
		}

		public static void init(string aPublicKey)
		{
			Debug.Log("GoogleIAB: init with key " + aPublicKey);
			Engine.Later(() => GoogleIABManager.billingSupportedEvent?.Invoke());
		}

		public static void queryInventory(string[] aSkus)
		{
			Debug.Log("GoogleIAB: query inventory " + string.Join(", ", aSkus));
			List<GooglePurchase> purchases = s_owned.Where(aSkus.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
			List<GoogleSkuInfo> skus = aSkus.Select(s => new GoogleSkuInfo { productId = s }).ToList();
			Engine.Later(() => GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, skus));
		}

		public static void purchaseProduct(string aSku)
		{
			Engine.Later(() =>
			{
				if (s_owned.Contains(aSku))
					GoogleIABManager.purchaseFailedEvent?.Invoke("Item already owned", 7);
				else if (s_cancelNext)
				{
					s_cancelNext = false;
					GoogleIABManager.purchaseFailedEvent?.Invoke("User cancelled", -1005);
				}
				else if (s_paid.Remove(aSku))
				{
					s_owned.Add(aSku);
					GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = aSku });
				}
				else
					GoogleIABManager.purchaseFailedEvent?.Invoke("Payment declined: nothing was paid", 6);
			});
		}

		public static void consumeProduct(string aSku)
		{
			Engine.Later(() =>
			{
				if (s_owned.Remove(aSku))
					GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = aSku });
				else
					GoogleIABManager.consumePurchaseFailedEvent?.Invoke("Item not owned: " + aSku);
			});
		}
	}
}
