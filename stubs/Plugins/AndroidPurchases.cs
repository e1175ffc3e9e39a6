// Stand-in for the store's billing plugin (not the plugin itself): nothing is bought. Only a
// test's own call to SetPurchased marks a purchase.
using System.Collections.Generic;

public static class AndroidPurchases
{
	static readonly HashSet<string> purchased = new HashSet<string>();

	public static bool HasPurchased(string productId) => purchased.Contains(productId);

	public static void SetPurchased(string productId, bool bought)
	{
		if (bought)
			purchased.Add(productId);
		else
			purchased.Remove(productId);
	}
}
