// Stand-in for Soomla.Store.VirtualGood (the Soomla store plug-in is not available here): a good the store sells, known by its item id.
namespace Soomla.Store
{
	public abstract class VirtualGood
	{
		public readonly string ItemId;

		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
		{
			ItemId = itemId;
		}
	}
}
