/*
 * Spawns bananas and potatoes on the Canvas and shows the shared score. Start finds the score
 * text, the Canvas and the Ustawienia component on ScoreHolder, and loads both prefabs. Update
 * then copies Punkty into the label every frame and, every five seconds, spawns one banana and two
 * potatoes as Canvas children.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControllerSkrypt : MonoBehaviour {

	// tworzenie dynamiczne bananów i ziemniorów


	public int wynik;
	public GameObject wynikText;

	public GameObject bananPrefab;
	public GameObject banan;

	public GameObject panel;

	public GameObject ziemniakPrefab;
	public GameObject ziemniak;

	public float czas;

	public GameObject scoreHolder;
	public Ustawienia ustawieniaSkrypt;
	
	
	// Use this for initialization
	void Start () {
		wynikText = GameObject.Find("score");

		bananPrefab = Resources.Load("Prefabs/banan", typeof(GameObject)) as GameObject;
		ziemniakPrefab = Resources.Load("Prefabs/ziemnior", typeof(GameObject)) as GameObject;
		panel = GameObject.Find("Canvas");


		scoreHolder = GameObject.Find ("ScoreHolder");
		ustawieniaSkrypt = scoreHolder.GetComponent<Ustawienia> ();


	}
	
	// Update is called once per frame
	void Update () {


		RectTransform canvasRectTransform = GameObject.Find ("Canvas").GetComponent<RectTransform> ();
		
		Debug.Log ("width: " + canvasRectTransform.rect.width + ", height: " + canvasRectTransform.rect.height);

		// Punkty lives on the ScoreHolder's Ustawienia and is raised by zjedzBanan, so this label
		// only mirrors it.
		wynikText.GetComponent<Text> ().text = string.Empty + ustawieniaSkrypt.Punkty;

		// czas starts at 0, so the first wave comes 5 seconds after the level loads; resetting
		// czas afterwards gives waves at about 5, 10, 15 s.
		if (Time.timeSinceLevelLoad - czas >= 5)
		{
		// tworzenie bananów
		banan = Instantiate(bananPrefab, new Vector2(Random.Range( - canvasRectTransform.rect.width/2, canvasRectTransform.rect.width/2), 
		                                             Random.Range( - canvasRectTransform.rect.height/2, canvasRectTransform.rect.height/2)), bananPrefab.transform.rotation) as GameObject;
		// With worldPositionStays false, the random Vector2 ends up as the local position under
		// the Canvas.
		banan.transform.SetParent(panel.transform, false);
		
		// tworzenie ziemniorów
		ziemniak = Instantiate(ziemniakPrefab, new Vector2(Random.Range( - canvasRectTransform.rect.width/2, canvasRectTransform.rect.width/2), 
		                                               Random.Range( canvasRectTransform.rect.height/2, canvasRectTransform.rect.height)), ziemniakPrefab.transform.rotation) as GameObject;
		
		ziemniak.transform.SetParent(panel.transform, false);
		
		// Both potatoes start with y between half the Canvas height and its full height;
		// ZiemniorController then drops them 0.5 units per frame.
		ziemniak = Instantiate(ziemniakPrefab, new Vector2(Random.Range( - canvasRectTransform.rect.width/2, canvasRectTransform.rect.width/2), 
		                                                   Random.Range( canvasRectTransform.rect.height/2, canvasRectTransform.rect.height)), ziemniakPrefab.transform.rotation) as GameObject;
		
		ziemniak.transform.SetParent(panel.transform, false);
		czas = Time.timeSinceLevelLoad;
		}


	}
}
