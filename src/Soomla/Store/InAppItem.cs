/*
 * Initializes the Soomla store with InAppMgr's assets when it is not yet initialized, and fills
 * ItemList with the ids of the store's goods once initialization is reported. BuyItem logs whether
 * the unlock item's balance is 1, refills the list and starts a purchase of the first id.
 */
using UnityEngine;

namespace Soomla.Store
{
	public class InAppItem : MonoBehaviour {

		/// <summary>
		/// Holds up to ten item ids in the order StoreInfo.Goods lists them.
		/// </summary>
		private string[] ItemList= new string[10]; 
		void Start () 
		{
			if (!Soomla.Store.SoomlaStore.Initialized) {
	            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
				Soomla.Store.SoomlaStore.Initialize(new InAppMgr());
			}
		}


		// Update is called once per frame
		void Update () {
		}

	    public void BuyItem()
	    {
			if(StoreInventory.GetItemBalance("yp_unlock_stage") == 1)
			{
				Debug.Log ("BuyItem : yes");
			}
			else 
			{
				Debug.Log ("BuyItem : no");
				
			}
	        // Refilling here lets BuyItem find the ids even when this component did not subscribe
	        // to the init event.
	        onSoomlaStoreInitialized();

	        Debug.Log("SOOMLA/UNITY Wants to buy: " + ItemList[0]);
	        StoreInventory.BuyItem(ItemList[0]);     
	    }

	    public void onSoomlaStoreInitialized()
	    {
	        int i = 0;
	        // Each good is cast to LifetimeVG by the foreach.
	        foreach (LifetimeVG l in StoreInfo.Goods)
	        {
	            ItemList[i++] = l.ItemId;
	        }
	        
	    }
	}
}
