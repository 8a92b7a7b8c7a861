// Stand-in for Soomla.Store.SoomlaStore (the Soomla store plug-in is not available here): initialising loads the game's goods into StoreInfo and raises StoreEvents.OnSoomlaStoreInitialized; there is no market behind it.
namespace Soomla.Store
{
	public static class SoomlaStore
	{
		public static bool Initialized { get; private set; }

		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.Goods.Clear();
			StoreInfo.Goods.AddRange(storeAssets.GetGoods());
			Initialized = true;
			StoreEvents.RaiseSoomlaStoreInitialized();
		}
	}
}
