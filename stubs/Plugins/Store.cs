// Stand-in for the app store's billing (the platform's in-app purchase service that IAPMobile pays through).
// Written for this project. No payment can be made here, so every product stays unpaid: a purchase fails and
// a restore finds nothing. Only a test may record a product as paid (SetPaid), as the store would after a
// real payment; a purchase or restore of a paid product then succeeds.
using System;
using System.Collections.Generic;

namespace Store
{
	public static class Billing
	{
		private static readonly List<string> _Paid = new List<string>();

		/// <summary>
		/// Buys productId: onDone gets true when the store holds a payment for it, else false.
		/// </summary>
		public static void Purchase(string productId, Action<bool> onDone)
		{
			onDone(_Paid.Contains(productId));
		}

		/// <summary>
		/// onDone gets the ids of every product paid for, in the order they were paid.
		/// </summary>
		public static void RestorePurchases(Action<string[]> onDone)
		{
			onDone(_Paid.ToArray());
		}

		/// <summary>
		/// For tests only: records productId as paid for, or (paid false) takes the payment back.
		/// </summary>
		public static void SetPaid(string productId, bool paid)
		{
			_Paid.Remove(productId);
			if (paid)
			{
				_Paid.Add(productId);
			}
		}
	}
}
