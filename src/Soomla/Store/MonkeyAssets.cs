/*
 * Describes the store catalogue that Ustawienia passes to SoomlaStore.Initialize: a single
 * lifetime good, NO_ADS, bought through the market, with empty currency, pack and category lists.
 */
using Soomla.Store;

namespace Soomla.Store
{
		public class MonkeyAssets : IStoreAssets
		{

			public const string NO_ADS_ID = "no_ads_monkey";
			
			/// <summary>
			/// Its item id equals NO_ADS_ID, the id that KupNOADS buys and
			/// Ustawienia.onMarketPurchase checks.
			/// </summary>
			public static VirtualGood NO_ADS = new LifetimeVG(
				"NO ADS",                                                                        // name
				"Turns off adverts",                                                     // description
				"no_ads_monkey",                                                             // item id
				new PurchaseWithMarket(NO_ADS_ID, 2.99));						// the way this virtual good is purchased
		
		public int GetVersion()
		{
			return 0;
		}

		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{};
		}

		public VirtualGood[] GetGoods(){
			return new [] {NO_ADS};
		}

		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{};
		}

		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}
		}
}
