// Stand-in for Soomla.Store.VirtualCurrencyPack (the Soomla store plug-in is not available here): a pack of currency (the game defines none).
namespace Soomla.Store
{
	public class VirtualCurrencyPack
	{
	}
}
