using UnityEngine;

public class SplashMenuGo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Leaves the splash after 5 s or as soon as the screen is touched.
		if (Time.timeSinceLevelLoad >= 5 || Input.GetMouseButton(0)) {
			Application.LoadLevel (1);
					}
	
	}
}
