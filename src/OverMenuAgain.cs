using UnityEngine;

public class OverMenuAgain : MonoBehaviour {

	public GameObject scoreHolder;
	public Ustawienia ustawieniaSkrypt;

	// Use this for initialization
	void Start () {
		scoreHolder = GameObject.Find ("ScoreHolder");
		ustawieniaSkrypt = scoreHolder.GetComponent<Ustawienia> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Counts a finished round toward the next ad, unless no-ads was bought (flag 1), then returns
	/// to level 1.
	/// </summary>
	public void AgainGo(){
		if (ustawieniaSkrypt.wykupioneNoAds == 0) {
			ustawieniaSkrypt.ktoraGra  += 1;
				}
		Application.LoadLevel(1);
	}
}
