// Stand-in for Soomla.Store.VirtualCurrency (the Soomla store plug-in is not available here): a currency of the store (the game defines none).
namespace Soomla.Store
{
	public class VirtualCurrency
	{
	}
}
