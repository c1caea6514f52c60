// Stand-in for the SOOMLA store and its market: no billing here. The market answers unpaid; only a
// test's own call makes it pay once.
using System;
using System.Collections.Generic;

namespace Soomla.Store {

	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency {
	}

	public class VirtualCurrencyPack {
	}

	public class VirtualCategory {
	}

	public abstract class PurchaseType {
	}

	public class PurchaseWithMarket : PurchaseType {
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price) {
			ProductId = productId;
			Price = price;
		}
	}

	public class PurchasableVirtualItem {
		public string ItemId, Name, Description;
		public PurchaseType PurchaseType;
	}

	public class VirtualGood : PurchasableVirtualItem {
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) {
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
	}

	public static class SoomlaStore {
		internal static VirtualGood[] goods = new VirtualGood[0];

		public static void Initialize(IStoreAssets assets) {
			goods = assets.GetGoods();
		}
	}

	public static class StoreInventory {
		public static bool payNext; // tests only: the market takes the next payment

		public static void BuyItem(string itemId) {
			var item = Array.Find(SoomlaStore.goods, g => g.ItemId == itemId);
			if (item == null) {
				throw new ArgumentException("no " + itemId + " in the store");
			}
			// Without payNext the stub just prints and returns; the SOOMLA store would instead
			// start the market's purchase flow for the item.
			if (!payNext) {
				Console.WriteLine("store: " + itemId + " not paid");
				return;
			}
			payNext = false;
			Console.WriteLine("store: " + itemId + " bought");
			StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
		}
	}
}
