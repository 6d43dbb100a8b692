/*
 * Runs Google Play in-app billing. Start builds the product id list and its non-consumable subset
 * from PluginDatabase, Initialize opens billing with the base64 key and queries inventory, and
 * billingSupportedEvent marks the store usable. Purchases and inventory results both go through
 * FulFillIAB: non-consumables are counted at once, while consumables are consumed first and
 * counted in consumePurchaseSucceededEvent. Each count lives in PlayerPrefs under the product id,
 * and OnProductPurchasedEvent receives the count from before the increment.
 */
using System.Collections.Generic;

using Prime31;
using UnityEngine;

namespace DorbeBex
{

	public class RRIAPAndroid : RRIAP
	{
		/// <summary>
		/// These are the billing response codes that purchaseFailedEvent handles apart from a
		/// generic failure.
		/// </summary>
		private const int RESPONSE_ITEM_ALREADY_OWNED = 7;
		private const int RESPONSE_USER_CANCELLED = -1005;
		
		void Start()
		{
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
			
			// Initialize and RestoreIAP query with the arrays built here, so this must run before
			// them.
			productIdentifiers = new string[PluginDatabase.Instance.IAPProducts.Count];
			List<string> noncomsumable = new List<string> ();
			for( int i = 0; i < PluginDatabase.Instance.IAPProducts.Count; i++)
			{
				productIdentifiers[i] = PluginDatabase.Instance.IAPProducts[i].ProductKey;
				if( !PluginDatabase.Instance.IAPProducts[i].IsConsumable)
					noncomsumable.Add(PluginDatabase.Instance.IAPProducts[i].ProductKey);
			}
			nonconsumableList = noncomsumable.ToArray();
		}
		
		
		public override void Initialize ()
		{
			GoogleIAB.init( PluginDatabase.Instance.Base64Key);
			
			GoogleIAB.queryInventory( productIdentifiers );
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}

		public override bool HasInitialized ()
		{
			// In this class both flags are set together by billingSupportedEvent and cleared
			// together by billingNotSupportedEvent.
			return hasInititalized && canMakePayment;
		}

		public override bool IsImplemented ()
		{
			return true;
		}
		
		
		public override void PurchaseProduct (string aProductIdentifier, int aQty)
		{
			// aQty is not passed on; the plugin is asked for a single purchase.
			GoogleIAB.purchaseProduct(aProductIdentifier);
		}
		
		
		/// <summary>
		/// OnProductRestoredEvent fires right after the query is sent, before any inventory result
		/// arrives; owned items are fulfilled later through queryInventorySucceededEvent.
		/// </summary>
		public override void RestoreIAP ()
		{
			// we don't need to restore IAP on Android, but we do a query to get fresh data

			GoogleIAB.queryInventory( productIdentifiers );
			// will fire queryInventorySucceededEvent if all goes well

			if (OnProductRestoredEvent != null) 
				OnProductRestoredEvent();
		}

		private void FulFillIAB(GooglePurchase aPurchase)
		{
			
			bool noncon = false;
			
			foreach( string nonconsumable in nonconsumableList)
			{
				if( aPurchase.productId == nonconsumable)
				{
					noncon = true;
					break;
				}
			}
			
			// Example: a non-consumable whose stored count is 2 is saved as 3, and the event
			// receives 2. Every successful inventory query passes each owned purchase through
			// here, so each query raises the count of every owned non-consumable by one.
			if (noncon)
			{
				int savedNumber = PlayerPrefs.GetInt(aPurchase.productId, 0);
				PlayerPrefs.SetInt( aPurchase.productId, savedNumber +1);
				
				if (OnProductPurchasedEvent != null) 
					OnProductPurchasedEvent(aPurchase.productId, savedNumber);
				
			}
			else {
				// Consumables are counted only after consumption succeeds, so a failed consume
				// leaves the count unchanged and raises OnProductPurchasedFailEvent instead.
				GoogleIAB.consumeProduct( aPurchase.productId);
			}
		}

		#region Listener
		void billingSupportedEvent()
		{
			
			Debug.Log( "billingSupportedEvent" );
			hasInititalized = true;
			canMakePayment = true;

			// queryInventory will return fresh product info. have to wait for callback...
			
			if( OnInitialize != null)
				OnInitialize();
		}
		
		
		void billingNotSupportedEvent( string aError )
		{
			Debug.LogWarning( "billingNotSupportedEvent: " + aError );
			hasInititalized = false;
			canMakePayment = false;

			if( OnInitializeFailed != null)
				OnInitializeFailed();
		}
		
		
		void queryInventorySucceededEvent( List<GooglePurchase> aPurchases, List<GoogleSkuInfo> aSkus )
		{
			Debug.Log( string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", aPurchases.Count, aSkus.Count ));
			Utils.logObject(aPurchases);
			Utils.logObject(aSkus);
			
			
			foreach (var purchase in aPurchases)
			{
				FulFillIAB(purchase);
			}
		}
		
		
		void queryInventoryFailedEvent( string aError )
		{
			Debug.LogError( "queryInventoryFailedEvent: " + aError);
		}
		
		
		void purchaseCompleteAwaitingVerificationEvent( string aPurchaseData, string aSignature )
		{
			Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + aPurchaseData + ", signature: " + aSignature);
		}
		
		
		void purchaseSucceededEvent( GooglePurchase aPurchase )
		{
			
			Debug.Log( "purchaseSucceededEvent: " + aPurchase);
			FulFillIAB(aPurchase);

		}
		
		
		void purchaseFailedEvent( string aError, int aResponse )
		{
			Debug.LogError( "purchaseFailedEvent: " + aError + ", response: " + aResponse);
			
			// Code 7 (already owned) re-queries inventory so that the owned item gets fulfilled,
			// -1005 (cancelled by the user) maps to the cancel delegate, and anything else is a
			// failure.
			if (aResponse == RESPONSE_ITEM_ALREADY_OWNED)
			{
				RestoreIAP();
			}
			else if (aResponse == RESPONSE_USER_CANCELLED)
			{
				if( OnProductPurchasedCancelEvent != null)
					OnProductPurchasedCancelEvent();
			}
			else
			{
				if( OnProductPurchasedFailEvent != null)
					OnProductPurchasedFailEvent();
			}
			
		}
		
		
		void consumePurchaseSucceededEvent( GooglePurchase aPurchase )
		{
			Debug.Log( "consumePurchaseSucceededEvent: " + aPurchase );
			int savedNumber = PlayerPrefs.GetInt(aPurchase.productId, 0);
			PlayerPrefs.SetInt( aPurchase.productId, savedNumber +1);
			
			if (OnProductPurchasedEvent != null) 
				OnProductPurchasedEvent(aPurchase.productId, savedNumber);

		}
		
		void consumePurchaseFailedEvent( string aError )
		{
			
			Debug.LogError( "consumePurchaseFailedEvent: " +aError );
			if(OnProductPurchasedFailEvent != null)
				OnProductPurchasedFailEvent();
			
		}
		#endregion
	}
}
