// Stand-in for Soomla.Store.StoreEvents (the Soomla store plug-in is not available here): only the initialised event, which SoomlaStore.Initialize raises; no purchase event exists or is raised.
using System;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static event Action OnSoomlaStoreInitialized;

		internal static void RaiseSoomlaStoreInitialized()
		{
			Action handlers = OnSoomlaStoreInitialized;
			if (handlers != null)
				handlers();
		}
	}
}
