// Stand-in for the Crosspiration in-app purchase service: the store answers unpaid to every
// purchase.
using UnityEngine;

namespace Crosspiration
{
	public interface IGSSInAppPurchases
	{
		void PurchaseSuccessful(string id);
		void PurchaseFailed(string id);
	}

	public class GSSInAppPurchases
	{
		public class SKU
		{
			public string ID;
		}

		public static GSSInAppPurchases instance = new GSSInAppPurchases();
		public SKU[] SKUS = { new SKU { ID = "remove_ads" }, new SKU { ID = "unlock_all_levels" } };

		public static void PurchaseItem(string id, IGSSInAppPurchases listener)
		{
			Debug.Log("[billing] " + id + " not paid");
			listener.PurchaseFailed(id);
		}
	}
}
