// Stands in for the Soomla Store item model (IStoreAssets, virtual items, purchase types) that InAppAssets declares.
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}
	
	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		
		protected VirtualItem(string name, string description, string itemId) { Name=name; Description=description; ItemId=itemId; }
		
		public virtual void Give(int amount) { SoomlaStore.AddBalance(ItemId, amount); }
	}
	
	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType=purchaseType; }
	}
	
	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}
	
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { CurrencyAmount=currencyAmount; CurrencyItemId=currencyItemId; }
		
		public override void Give(int amount) { SoomlaStore.AddBalance(CurrencyItemId, CurrencyAmount*amount); }
	}
	
	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}
	
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}
	
	public class LifetimeVG : VirtualGood
	{
		/// <summary>
		/// There is no cap here: giving adds to the balance like any item, whereas Soomla keeps a
		/// lifetime good's balance at 1.
		/// </summary>
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}
	
	public class VirtualCategory { }
	
	public abstract class PurchaseType
	{
		public abstract void Buy(PurchasableVirtualItem item);
	}
	
	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;
		
		public PurchaseWithMarket(string productId, double price) { ProductId=productId; Price=price; }
		
		public override void Buy(PurchasableVirtualItem item)
		{
			// Here the item is given and OnItemPurchased raised at once, inside BuyItem. An unpaid
			// product only logs, where Soomla would raise its market-purchase-cancelled event.
			if(!SoomlaStore.IsPaid(ProductId))
			{
				Debug.Log("Market purchase cancelled: "+ProductId);
				return;
			}
			item.Give(1);
			if(StoreEvents.OnItemPurchased!=null) StoreEvents.OnItemPurchased(item, "");
		}
	}
	
	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId;
		public int Amount;
		
		public PurchaseWithVirtualItem(string targetItemId, int amount) { TargetItemId=targetItemId; Amount=amount; }
		
		public override void Buy(PurchasableVirtualItem item)
		{
			if(StoreInventory.GetItemBalance(TargetItemId)<Amount) throw new InsufficientFundsException(TargetItemId);
			SoomlaStore.AddBalance(TargetItemId, -Amount);
			item.Give(1);
			if(StoreEvents.OnItemPurchased!=null) StoreEvents.OnItemPurchased(item, "");
		}
	}
}
