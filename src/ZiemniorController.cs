using UnityEngine;

public class ZiemniorController : MonoBehaviour {

	// poruszanie ziemnior i wykrywanie kolizji

	public GameObject kontrolerGry;
	public GameControllerSkrypt kontrolerGrySkrypt;

	public bool koniec;
	public float czas;

	public GameObject muza;

	// Use this for initialization
	void Start () {
		koniec = false;
		kontrolerGry = GameObject.Find("GameController");
		kontrolerGrySkrypt = kontrolerGry.GetComponent<GameControllerSkrypt>();
		muza = GameObject.Find("Muzyka");
	}
	
	// Update is called once per frame
	void Update () {

		float y;

		// Falls 0.5 units per frame and is destroyed once below y = -20, unless it hit the monkey:
		// then it waits for its timer to load the end level.
		y = gameObject.transform.position.y - 0.5f;

		this.gameObject.transform.position = new Vector3(transform.position.x, y, transform.position.z);

		if (y <= -20 && koniec == false) {
			Destroy(this.gameObject);
				}

		// wykrywanie konca gry

		if(koniec == false) {
			// czas follows the clock until the hit, then freezes, so level 3 loads 3 s after the
			// collision, leaving time for the animation and sound.
			czas = Time.timeSinceLevelLoad;
		}

		if (koniec == true && Time.timeSinceLevelLoad - czas >= 3) {
			Application.LoadLevel(3);
		}
	}

	public void OnTriggerEnter2D(Collider2D other){
		
		Debug.Log ("obiekt = " + other.gameObject.name);
		
		// czy malpa zderza sie z ziemniorem
		if (other.gameObject.name == "malpa") {
			
			// Only a collider named exactly "malpa" ends the round.
			koniec = true;
			
			//rozwalanie obiektu
			Destroy(other.gameObject);

			GetComponent<Animator>().SetTrigger ("zderzenie");
			GetComponent<AudioSource>().Play ();
			// Stops the background music so only the crash sound plays.
			muza.GetComponent<AudioSource>().Stop();
		}
		
	}
}
