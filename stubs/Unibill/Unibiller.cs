// Billing stand-in for Unibill's Unibiller: there is no store here, so it answers unpaid.
// A purchase never completes and a restore finds nothing; only a test's own call to
// CompletePurchaseInTest raises onPurchaseComplete.
using System;

public class PurchasableItem
{
	public string Id;
	/// <summary>Null: no store here gives a price.</summary>
	public string localizedPriceString;
}

public static class Unibiller
{
	public static event Action<PurchasableItem> onPurchaseComplete;

	public static PurchasableItem GetPurchasableItemById(string id) { return new PurchasableItem { Id = id }; }

	public static void initiatePurchase(string id, string developerPayload)
	{
		Console.WriteLine("Purchase of " + id + " started: no store here, so it stays unpaid");
	}

	public static void restoreTransactions()
	{
		Console.WriteLine("Restoring purchases: none found");
	}

	/// <summary>For tests only: completes a purchase as the store would after payment.</summary>
	public static void CompletePurchaseInTest(string id)
	{
		if (onPurchaseComplete != null) onPurchaseComplete(GetPurchasableItemById(id));
	}
}
