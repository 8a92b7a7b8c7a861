// Stand-in for Soomla.Store.PurchaseWithMarket (the Soomla store plug-in is not available here): a good paid for in the app market; its product id and price are not kept, as no market is asked.
namespace Soomla.Store
{
	public class PurchaseWithMarket : PurchaseType
	{
		public PurchaseWithMarket(string productId, double price)
		{
		}
	}
}
