/*
 * Moves the monkey in steps of sin(wychylX) across and sin(wychylY) up, both angles growing by
 * 0.05 per frame. Positions wrap at the screen edges, and smoke spawns every 0.2 s. A click
 * restarts both angles and flips the horizontal direction.
 */
using UnityEngine;

public class malpaController : MonoBehaviour {

	public float wychylX;
	public float wychylY;
	public float kierunek;

	public GameObject dymPrefab;

	public GameObject dym;

	public GameObject panel;
	public float czas = 0.2f;

	// Use this for initialization
	void Start () {
		wychylX = -1;
		wychylY = 1;
		kierunek = 1;
		dymPrefab = Resources.Load("Prefabs/dym", typeof(GameObject)) as GameObject;
		panel = GameObject.Find("Canvas");
	}
	
	// Update is called once per frame
	void Update () {

		// dodanie dymu
		if (Time.timeSinceLevelLoad - czas >= 0.2f)
		{
			dym = Instantiate(dymPrefab, new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y), gameObject.transform.localRotation) as GameObject;
			dym.transform.SetParent(panel.transform, false);
			czas = Time.timeSinceLevelLoad;
		}



		// Step size scales with screen width. With width 800 the step is at most 4 units; at the
		// start sin(-1) gives about -3.37 in x and sin(1) about +3.37 in y.
		float i = Screen.width/200f * Mathf.Sin(wychylX);
		float j = Screen.width/200f * Mathf.Sin(wychylY);
		
		float nowyX;
		float nowyY;

		nowyX = this.transform.position.x + i * kierunek;
		nowyY = this.transform.position.y + j;

		if(nowyX > Screen.width){
			nowyX = 0;
		}
		else if(nowyX < 0){
			nowyX = Screen.width;
		}
		
		if(nowyY > Screen.height){
			nowyY = 0;
		}
		else if(nowyY < 0){
			nowyY = Screen.height;
		}
		
		wychylX += 0.05f;
		wychylY += 0.05f;
		this.transform.position = new Vector2(nowyX, nowyY);
		
		if(Input.GetMouseButtonDown(0))
		{
			wychylX = -1;
			wychylY = 1;
			// kierunek only multiplies the x step, so the vertical motion restarts unchanged after
			// each click.
			kierunek *= -1;
		}
	}
}
