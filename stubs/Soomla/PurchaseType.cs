// Stand-in for Soomla.Store.PurchaseType (the Soomla store plug-in is not available here): how a good is paid for.
namespace Soomla.Store
{
	public abstract class PurchaseType
	{
	}
}
