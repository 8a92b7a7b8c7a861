// Stand-in for Soomla.Store.PurchaseWithMarket (the Soomla store plug-in is not available here): a good paid for in the app market, with its product id and price.
namespace Soomla.Store
{
	public class PurchaseWithMarket : PurchaseType
	{
		public readonly string ProductId;
		public readonly double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}
}
