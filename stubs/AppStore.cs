// Stand-in for the app store's billing, not the store itself: a purchase answers unpaid and a
// restore finds nothing. Only a test's own call may put a product into paidProducts.
using System.Collections.Generic;

public static class AppStore
{
	public static List<string> paidProducts = new List<string>();

	public static bool Purchase(string productId)
	{
		bool paid = paidProducts.Contains(productId);
		System.Console.WriteLine("store: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}

	public static List<string> RestorePurchases()
	{
		System.Console.WriteLine("store: " + paidProducts.Count + " purchases restored");
		return new List<string>(paidProducts);
	}
}
