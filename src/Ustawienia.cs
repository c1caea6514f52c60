using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using System.Collections.Generic;

/// <summary>
/// Holds score, best score, ad round counter and the no-ads flag across scenes.
/// </summary>
public class Ustawienia : MonoBehaviour {

	public int Punkty;
	public int Best;
	public int ktoraGra;
	public int wykupioneNoAds;


	// Use this for initialization
	void Start () {
		Punkty = 0;
		Best = 0;
		ktoraGra = 0;

		if (PlayerPrefs.HasKey ("bestScore")) {
						Best = PlayerPrefs.GetInt ("bestScore");
				} 

		if (PlayerPrefs.HasKey ("wykupionenoads")) {
			wykupioneNoAds = PlayerPrefs.GetInt ("wykupionenoads");
		} 
		// First run stores the current flag, 0 unless set, so the key exists from then on.
		if(!PlayerPrefs.HasKey ("wykupionenoads")) {
			PlayerPrefs.SetInt ("wykupionenoads", wykupioneNoAds);
		}

		SoomlaStore.Initialize (new MonkeyAssets ());
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	// a paid no-ads purchase turns the ads off, now and in later runs
	public void onMarketPurchase (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		if (pvi.ItemId == MonkeyAssets.NO_ADS_ID) {
			wykupioneNoAds = 1;
			PlayerPrefs.SetInt ("wykupionenoads", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this object alive across scene loads; repeating it each frame has no further
		// effect.
		DontDestroyOnLoad (this);

		// Hides the no-ads button image in any scene that has one once the purchase flag is 1.
		if(GameObject.Find ("noadsbtn") && wykupioneNoAds == 1) {
			GameObject.Find("noadsbtn").GetComponent<Image>().enabled = false;
				}
	}
}
