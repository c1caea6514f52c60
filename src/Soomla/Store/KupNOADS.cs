using UnityEngine;
using Soomla.Store;

namespace Soomla.Store
{
	public class KupNOADS : MonoBehaviour
	{
		// Use this for initialization
		void Start()
		{
		}
		
		// Update is called once per frame
		void Update()
		{
		}

		/// <summary>
		/// Public so a UI button can call it; buys the lifetime no-ads good through SOOMLA.
		/// </summary>
		public void ZakupNOADS(){
			StoreInventory.BuyItem(MonkeyAssets.NO_ADS_ID);
		}

	}
}
