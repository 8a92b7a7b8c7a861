// Stand-in for Soomla.Store.StoreInventory (the Soomla store plug-in is not available here): nothing is ever paid for; a purchase is recorded and buys nothing, and every balance is 0 unless a test sets it.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		static readonly object gate = new object();
		static readonly Dictionary<string, int> testBalances = new Dictionary<string, int>();

		// Not Soomla API: the item ids that BuyItem was asked for, in order.
		public static readonly List<string> BuyAttempts = new List<string>();

		public static int GetItemBalance(string itemId)
		{
			lock (gate)
			{
				int balance;
				return itemId != null && testBalances.TryGetValue(itemId, out balance) ? balance : 0;
			}
		}

		// Records the attempt; no market is asked, no purchase event is raised and the balance stays as it was.
		public static void BuyItem(string itemId)
		{
			lock (gate)
				BuyAttempts.Add(itemId);
		}

		// Not Soomla API, for tests only: makes GetItemBalance answer balance for itemId. Nothing in the game, the start or a setting calls it.
		public static void SetBalanceForTest(string itemId, int balance)
		{
			lock (gate)
				testBalances[itemId] = balance;
		}
	}
}
