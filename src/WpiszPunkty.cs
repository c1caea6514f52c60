/*
 * Fills the end-screen labels once in Start. It shows the last Punkty and, if a "best 1" object
 * exists, raises Best when needed and saves it before showing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WpiszPunkty : MonoBehaviour {

	public GameObject scoreHolder;
	public Ustawienia ustawieniaSkrypt;

	public GameObject scoreObject;
	public GameObject bestObject;

	// Use this for initialization
	void Start () {

		scoreHolder = GameObject.Find ("ScoreHolder");
		ustawieniaSkrypt = scoreHolder.GetComponent<Ustawienia> ();

		scoreObject = GameObject.Find("punkty1");
		scoreObject.GetComponent<Text>().text = string.Empty + ustawieniaSkrypt.Punkty;

		bestObject = GameObject.Find("best 1");
		if (bestObject) {
						// The >= test also saves on a tie. Ustawienia reads bestScore back in its
						// Start; e.g. Punkty 7 and Best 5 shows 7 on both labels.
						if (ustawieniaSkrypt.Punkty >= ustawieniaSkrypt.Best) {
								ustawieniaSkrypt.Best = ustawieniaSkrypt.Punkty;
								PlayerPrefs.SetInt ("bestScore", ustawieniaSkrypt.Best);
						}
						bestObject.GetComponent<Text> ().text = string.Empty + ustawieniaSkrypt.Best;
				}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
