// Stand-in for Soomla.Store.VirtualGood (the Soomla store plug-in is not available here): a good the store sells, known by its item id.
namespace Soomla.Store
{
	public abstract class VirtualGood
	{
		public readonly string Name;
		public readonly string Description;
		public readonly string ItemId;
		public readonly PurchaseType PurchaseType;

		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}
}
