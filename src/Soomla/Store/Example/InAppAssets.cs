using Soomla.Store.Example;
using UnityEngine;
using Soomla;

namespace Soomla.Store.Example {
	/// <summary>
	/// This is the custom implementation of the IStoreAssets interface.
	/// More information in the website. 
	/// </summary>
	public class InAppAssets : IStoreAssets {
	
		/// <summary>
		/// see parent.
		/// </summary>
		public int GetVersion() {
			return 0; //increment every time you change this class.
		}
	
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{WT_CURRENCY};		
		}
		
		/// <summary>
		/// Walkthrough currency; all packs below credit this item id and WT_GOOD costs one of it.
		/// </summary>
		public const string WT_CURRENCY_ITEM_ID   = "walk_through";
		public static VirtualCurrency WT_CURRENCY  = new VirtualCurrency(
			"Walk Through",												// name
			"",															// description
			"walk_through"												// item id
		);
	
		//fourWt
		public const string FOURWT_PACK_PRODUCT_ID  = "walk_through_4pack";
		
		/// <summary>
		/// Each pack adds its count to the "walk_through" balance; the market product id is what
		/// the store charges, the price is the listed default.
		/// </summary>
		public static VirtualCurrencyPack FOURWT_PACK = new VirtualCurrencyPack(
			"4 Walk Throughs",                                   												// name
			"A pack of 4 Walk Throughs",               			 												// description
			"walk_through_4",              			 														// item id
			4,                                            														// number of currencies in the pack
			"walk_through",                                              										// the currency associated with this pack
			new PurchaseWithMarket(FOURWT_PACK_PRODUCT_ID, 0.99)                                              							// purchase type
		);
	
		//tenWt
		public const string TENWT_PACK_PRODUCT_ID  = "walk_through_10pack";
		
		public static VirtualCurrencyPack TENWT_PACK = new VirtualCurrencyPack(
			"10 Walk Throughs",                                   												// name
			"A pack of 10 Walk Throughs",               			 												// description
			"walk_through_10",              			 														// item id
			10,                                            														// number of currencies in the pack
			"walk_through",                                              										// the currency associated with this pack
			new PurchaseWithMarket(TENWT_PACK_PRODUCT_ID, 1.99)                                              									// purchase type
		);
	
		//twentyWt
		public const string TWENTYWT_PACK_PRODUCT_ID  = "walk_through_20pack";
		
		public static VirtualCurrencyPack TWENTYWT_PACK = new VirtualCurrencyPack(
			"20 Walk Throughs",                                   												// name
			"A pack of 20 Walk Throughs",               			 												// description
			"walk_through_20",              			 														// item id
			20,                                            														// number of currencies in the pack
			"walk_through",                                              										// the currency associated with this pack
			new PurchaseWithMarket(TWENTYWT_PACK_PRODUCT_ID, 2.99)                                              								// purchase type
		);
	
		//walkThroughGood
		public static VirtualGood WT_GOOD = new SingleUseVG(
			"Walk Through",                                         											// name
			"Users able to view free walk through of any one level of the game.",   							// description
			"walk_through_good",                                    											// item id
			new PurchaseWithVirtualItem("walk_through", 1));                               										// the way this virtual good is purchased
	
		//noAdsLT
		public const string NO_ADS_LIFETIME_PRODUCT_ID  = "adsfree";

		/// <summary>
		/// Lifetime purchase, so once owned its balance stays above zero and ad removal is restored
		/// from inventory.
		/// </summary>
		public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
			"No Ads",                                          	// name
			"No More Ads!",                                   	// description
			"adsfree",                                       	// item id
			new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, 0.99));         // the way this virtual good is purchased
	
	
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{WT_GOOD, NO_ADS_LTVG};
		}
		
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{FOURWT_PACK, TENWT_PACK, TWENTYWT_PACK};
		}
		
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}
		
	}
	
}
