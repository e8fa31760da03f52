// Stand-in for the Soomla store: balances kept in memory, chips prices from a table; the app store never pays.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {
	public class InsufficientFundsException : System.Exception {
	}

	public class VirtualCurrency {
		string id;

		public VirtualCurrency(string id){
			this.id=id;
		}

		public int GetBalance(){
			return StoreInventory.GetItemBalance(id);
		}
	}

	public static class StoreEvents {
		public static System.Action<VirtualCurrency,int,int> OnCurrencyBalanceChanged;
	}

	public static class StoreInventory {
		// Chips prices by item id; in the game they come from its store catalogue.
		public static Dictionary<string,int> Prices = new Dictionary<string,int>();
		static Dictionary<string,int> balances = new Dictionary<string,int>();

		public static int GetItemBalance(string id){
			return balances.GetValueOrDefault(id);
		}

		public static void GiveItem(string id,int amount){
			balances[id]=GetItemBalance(id)+amount;
			if(id=="chips_currency_id" && StoreEvents.OnCurrencyBalanceChanged!=null)
				StoreEvents.OnCurrencyBalanceChanged(new VirtualCurrency(id),balances[id],amount);
		}

		public static void BuyItem(string id){
			int price;
			if(!Prices.TryGetValue(id,out price)){
				Debug.Log("App store purchase of "+id+" not paid");
				return;
			}
			if(GetItemBalance("chips_currency_id")<price) throw new InsufficientFundsException();
			GiveItem("chips_currency_id",-price);
			GiveItem(id,1);
		}
	}

	public static class SoomlaStore {
		public static void RestoreTransactions(){
			Debug.Log("Restore transactions: nothing was paid");
		}

		public static void RefreshInventory(){
			Debug.Log("Inventory refreshed");
		}
	}
}
