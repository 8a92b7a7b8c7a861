// Stand-in for Soomla.Store.VirtualCategory (the Soomla store plug-in is not available here): a category of goods (the game defines none).
namespace Soomla.Store
{
	public class VirtualCategory
	{
	}
}
