// Stand-in for the Google Play billing plug-in: no store is reached here, so every purchase answers unpaid.
// Only a test's own call can put a product in GoogleIAB.bought.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
}

public class GoogleIABManager {
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public class GoogleIAB {
	// The products bought: empty unless a test adds one
	public static List<string> bought = new List<string>();

	public static void init(string publicKey) {
	}

	public static void purchaseProduct(string sku) {
		if (bought.Contains(sku)) {
			GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		} else {
			GoogleIABManager.purchaseFailedEvent?.Invoke("not paid: " + sku);
		}
	}

	public static void queryInventory(string[] skus) {
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(
			skus.Where(bought.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(),
			skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
	}
}
