// Stand-in for Soomla.Store.StoreInventory (the Soomla store plug-in is not available here): nothing is ever paid for; a purchase is recorded and buys nothing, and every balance is 0.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		// Not Soomla API: the item ids that BuyItem was asked for, in order.
		public static readonly List<string> BuyAttempts = new List<string>();

		public static int GetItemBalance(string itemId)
		{
			return 0;
		}

		// Records the attempt; no market is asked, no purchase event is raised and the balance stays 0.
		public static void BuyItem(string itemId)
		{
			BuyAttempts.Add(itemId);
		}
	}
}
