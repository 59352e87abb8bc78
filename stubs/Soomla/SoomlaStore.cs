// Stands in for the Soomla Store runtime (SoomlaStore, StoreInventory, StoreEvents): market purchases are unpaid unless a test sets them paid; balances are kept in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
	}
	
	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string itemId) : base("Not enough "+itemId) { }
	}
	
	public static class SoomlaStore
	{
		private static HashSet<string> paidProducts=new HashSet<string>();
		internal static Dictionary<string, VirtualItem> items=new Dictionary<string, VirtualItem>();
		internal static Dictionary<string, int> balances=new Dictionary<string, int>();
		
		private static string path { get { return Application.persistentDataPath+"/soomla.dat"; } }
		
		public static void SetPaid(string productId, bool paid=true)
		{
			if(paid) paidProducts.Add(productId); else paidProducts.Remove(productId);
		}
		
		internal static bool IsPaid(string productId) { return paidProducts.Contains(productId); }
		
		public static void Initialize(IStoreAssets storeAssets)
		{
			items.Clear();
			foreach(VirtualItem[] arr in new VirtualItem[][]{storeAssets.GetCurrencies(), storeAssets.GetGoods(), storeAssets.GetCurrencyPacks()})
			foreach(VirtualItem item in arr) items[item.ItemId]=item;
			
			balances.Clear();
			if(File.Exists(path))
			foreach(string line in File.ReadAllLines(path)) balances[line.Split('=')[0]]=int.Parse(line.Split('=')[1]);
			
			if(StoreEvents.OnSoomlaStoreInitialized!=null) StoreEvents.OnSoomlaStoreInitialized();
		}
		
		internal static void AddBalance(string itemId, int amount)
		{
			balances[itemId]=StoreInventory.GetItemBalance(itemId)+amount;
			List<string> lines=new List<string>();
			foreach(KeyValuePair<string, int> kv in balances) lines.Add(kv.Key+"="+kv.Value);
			File.WriteAllLines(path, lines);
		}
	}
	
	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem pvi=(PurchasableVirtualItem)SoomlaStore.items[itemId];
			pvi.PurchaseType.Buy(pvi);
		}
		
		public static void GiveItem(string itemId, int amount) { SoomlaStore.items[itemId].Give(amount); }
		
		public static int GetItemBalance(string itemId)
		{
			int balance;
			// An unknown id gives a balance of 0 here, whereas Soomla's StoreInventory throws
			// VirtualItemNotFoundException.
			SoomlaStore.balances.TryGetValue(itemId, out balance);
			return balance;
		}
	}
}
