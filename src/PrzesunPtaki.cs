using UnityEngine;

public class PrzesunPtaki : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		float x;
		float y;
		
		// Birds drift left by 0.1 units per frame.
		x = gameObject.transform.position.x - 0.1f;

		gameObject.transform.position = new Vector3(x, transform.position.y, transform.position.z);


		// After passing -width/2 the bird re-enters at 1.5 widths, off screen, somewhere in the
		// upper half.
		if (x <= -0.5 * Screen.width) {
			// czyli pojawia sie z prawej
			y = Random.Range (Screen.height/2f, Screen.height);
			gameObject.transform.position = new Vector3 (1.5f * Screen.width, y, transform.position.z);
		}
	
	}
}
