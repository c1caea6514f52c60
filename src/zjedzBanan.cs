using UnityEngine;

public class zjedzBanan : MonoBehaviour {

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

	public void OnTriggerEnter2D(Collider2D other){
		
		// czy malpa zjada banana
		if (other.gameObject.name == "malpa") 
		{
			// Adds one point to the score shared across scenes, then removes the banana so it
			// counts once.
			ustawieniaSkrypt.Punkty = ustawieniaSkrypt.Punkty + 1;
			
			//rozwalanie obiektu
			Destroy(this.gameObject);
		}
		
	}
}
