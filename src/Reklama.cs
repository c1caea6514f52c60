using UnityEngine;
using UnityEngine.Advertisements;

public class Reklama : MonoBehaviour {

	public bool wyswietlonaReklama;
	public GameObject scoreHolder;
	public Ustawienia ustawieniaSkrypt;
	
	// Use this for initialization
	void Start () 
	{
		scoreHolder = GameObject.Find ("ScoreHolder");
		ustawieniaSkrypt = scoreHolder.GetComponent<Ustawienia> ();
		Advertisement.Initialize ("YOUR_GAME_ID"); // tutaj numer strony
		wyswietlonaReklama = false;
	}
		
	// Update is called once per frame
	void Update () 
	{
		// At most one ad per scene load, and only once a round was counted; zeroing ktoraGra makes
		// the next ad wait for another round.
		if (Advertisement.isReady() && ustawieniaSkrypt.ktoraGra >= 1 && wyswietlonaReklama == false)
		{
			wyswietlonaReklama = true;
			Advertisement.Show();
			ustawieniaSkrypt.ktoraGra = 0;
		}
	}
}
