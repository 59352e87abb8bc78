/*
 * Connects GameController to the Soomla store. Start hooks the store events and then initialises
 * the store with InAppAssets, which reports the balances once the store is ready. runPurchaseFlow
 * buys by index and giveInApp adds currency directly. Every balance update reaches GameController
 * as the currency balance together with the no-ads balance.
 */
using UnityEngine;
using Soomla.Store;
using Soomla.Store.Example;

public class InAppPurchase : MonoBehaviour
{
#region Initialize variables
	
	/// <summary>
	/// product indexes this array: 0 to 2 are the packs, 3 is WT_GOOD and 4 is the no-ads good. Any
	/// other index throws, and only InsufficientFundsException is caught.
	/// </summary>
	private string[] itemIdArr=new string[]{InAppAssets.FOURWT_PACK.ItemId, InAppAssets.TENWT_PACK.ItemId, InAppAssets.TWENTYWT_PACK.ItemId, InAppAssets.WT_GOOD.ItemId, InAppAssets.NO_ADS_LTVG.ItemId};
#endregion
	
	private void Start ()
	{
		StoreEvents.OnSoomlaStoreInitialized=updateInventory;
		StoreEvents.OnItemPurchased=onItemPurchased;
		
		SoomlaStore.Initialize(new InAppAssets());
	}
	
	public void runPurchaseFlow(int product)
	{
		try
		{
			StoreInventory.BuyItem(itemIdArr[product]);
		}
		catch(InsufficientFundsException e)
		{
			print("runPurchaseFlow: "+e.Message);
		}
	}
	
	public void giveInApp(int n)
	{
		StoreInventory.GiveItem(InAppAssets.WT_CURRENCY_ITEM_ID, n);
		
		updateInventory();
	}
	
	private void updateInventory()
	{
		GameController.controller.updateInAppInventory(StoreInventory.GetItemBalance(InAppAssets.WT_CURRENCY_ITEM_ID), StoreInventory.GetItemBalance(InAppAssets.NO_ADS_LTVG.ItemId));
	}
	
	private void onItemPurchased(PurchasableVirtualItem pvi, string payload)
	{
		if(pvi==InAppAssets.NO_ADS_LTVG)
		{
			updateInventory();
			GameController.controller.runAdsPurchaseFlowComplete();
		}
		else
		{
			GameController.controller.runPurchaseFlowComplete(StoreInventory.GetItemBalance(InAppAssets.WT_CURRENCY_ITEM_ID));
		}
	}
}
