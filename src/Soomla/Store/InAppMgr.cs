/*
 * Defines the store contents handed to SoomlaStore.Initialize: one lifetime virtual good and no
 * currencies, currency packs or categories.
 */
using UnityEngine;

namespace Soomla.Store
{
	public class InAppMgr : IStoreAssets {
		/// <summary>
		/// Used both as the virtual item id and as the market product id, so the balance check and
		/// the purchase refer to the same item.
		/// </summary>
		public const string MISSION_UNLOCK_PRODUCT_ID = "yp_unlock_stage";
		/// <summary>
		/// Lifetime - MISSION_UNLOCK
		/// </summary>
		public static VirtualGood MISSION_UNLOCK_LTVG =  new LifetimeVG(
			"Mission Unlock",// name
			"Mission Unlock Pack!", // description
			 MISSION_UNLOCK_PRODUCT_ID, //item id
			new PurchaseWithMarket(MISSION_UNLOCK_PRODUCT_ID, 0.99)
			
			); 

		public int GetVersion()
		{
			return 2;
		}
		
		public VirtualCurrency[] GetCurrencies()
		{
			return new VirtualCurrency[]{
				
			};
		}
		
		public VirtualGood[] GetGoods()
		{
			// The only good, so it becomes ItemList[0] in InAppItem.
			return new VirtualGood[]{ 
				 MISSION_UNLOCK_LTVG
			};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[]{
			};
		}
		
		public VirtualCategory[] GetCategories()
		{
			return new VirtualCategory[]{
			};
		}
	}
}
