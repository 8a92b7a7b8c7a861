// Stand-in for Soomla.Store.StoreInfo (the Soomla store plug-in is not available here): the goods of the store assets given to SoomlaStore.Initialize.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreInfo
	{
		public static List<VirtualGood> Goods = new List<VirtualGood>();
	}
}
