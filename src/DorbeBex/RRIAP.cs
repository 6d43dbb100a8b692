/*
 * Base in-app purchase module. IsImplemented and HasInitialized return false, and Initialize,
 * PurchaseProduct and RestoreIAP throw NotImplementedException naming the runtime type. The static
 * Action fields are shared by all instances and are never invoked here.
 */
using System;
using UnityEngine;

namespace DorbeBex
{
	public class RRIAP : MonoBehaviour
	{
		#region Events

		public static Action OnInitialize;
		public static Action OnInitializeFailed;
		public static Action OnProductRestoredEvent;
		public static Action OnProductPurchasedCancelEvent;
		public static Action OnProductPurchasedFailEvent;
		public static Action<string, int> OnProductPurchasedEvent;

		#endregion

		#region Fields

		/// <summary>
		/// Protected storage for subclasses; this class leaves both arrays null and both flags
		/// false.
		/// </summary>
		protected string[] productIdentifiers;
		protected string[] nonconsumableList;
		protected bool hasInititalized;
		protected bool canMakePayment;

		#endregion

		#region Methods

		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual bool HasInitialized()
		{
			return false;
		}

		public virtual void Initialize()
		{
			throw new NotImplementedException(GetType().Name + ".Initialize is not supported on this platform.");
		}

		public virtual void PurchaseProduct(string aProductIdentifier, int aQty)
		{
			throw new NotImplementedException(GetType().Name + ".PurchaseProduct is not supported on this platform.");
		}

		public virtual void RestoreIAP()
		{
			throw new NotImplementedException(GetType().Name + ".RestoreIAP is not supported on this platform.");
		}

		#endregion
	}
}
