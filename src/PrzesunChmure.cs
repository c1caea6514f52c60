using UnityEngine;

public class PrzesunChmure : MonoBehaviour {

	public GameObject chmuraPrefab;

	// Use this for initialization
	void Start () {
		chmuraPrefab = Resources.Load("Prefabs/chmury", typeof(GameObject)) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {

		float x;
		float y;

		// Clouds drift right by 0.05 units per frame.
		x = gameObject.transform.position.x + 0.05f;

		gameObject.transform.position = new Vector3(x, transform.position.y, transform.position.z);

		// After passing 1.5 screen widths the cloud re-enters at -width/2, so the jump happens off
		// screen; the new height skips the lowest tenth.
		if (x >= 1.5 * Screen.width) {
			// czyli pojawia sie z lewej
			y = Random.Range (Screen.height / 10f, Screen.height);
			gameObject.transform.position = new Vector3 (- (Screen.width / 2), y, transform.position.z);
		}
	}
}
