using UnityEngine;

public class zanik : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Every object carrying this is removed 1 s after it starts.
	Destroy(this.gameObject, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
