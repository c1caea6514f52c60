using UnityEngine;

public class MalpaControllerNew : MonoBehaviour {


	public float wychylX;
	public float wychylY;
	public float kierunek;

	public GameObject dymPrefab;
	public GameObject dym;
	public GameObject panel;
	public float czas = 0.2f;

	// Use this for initialization
	void Start () {
		wychylX = 0;
		kierunek = 1;
		panel = GameObject.Find("Canvas");
	}
	
	// Update is called once per frame
	void Update () {

		// Step length scales with screen width: a 1500 px wide screen moves 10 px per frame.
		float mnoznik = Screen.width/150f;

		float i = mnoznik * Mathf.Cos(wychylX);
		float j = mnoznik * Mathf.Sin(wychylX);
		
		float nowyX;
		float nowyY;
		
		// wychylX is the heading angle and grows 0.05 rad per frame, so the path curls into a
		// circle; kierunek of 1 or -1 flips the travel direction.
		nowyX = this.transform.position.x + i * kierunek;
		nowyY = this.transform.position.y - j * kierunek;

		// Leaving one edge wraps to the opposite edge, each axis on its own, in screen pixels.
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

		// Sprite rotation follows the heading: 0.05 rad per frame becomes 2.86 degrees of z
		// rotation.
		transform.eulerAngles = new Vector3(transform.rotation.x, transform.rotation.y, wychylX * -Mathf.Rad2Deg);

		if(Input.GetMouseButtonDown(0))
		{

		}
	}
}
