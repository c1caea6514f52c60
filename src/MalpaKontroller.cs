/*
 * Moves the monkey in circles of radius Screen.width/10 around the srodek object and leaves smoke
 * every 0.2 s. Each frame it first wraps the monkey and srodek together across one screen edge,
 * then snaps the monkey back onto the radius. It then turns 5 degrees counter-clockwise, or
 * clockwise while the button is held. Pressing or releasing the button calls Zmien, which moves
 * the centre to the far side of the monkey.
 */
using UnityEngine;

public class MalpaKontroller : MonoBehaviour {

	public float X;
	public float Y;
	public GameObject srodek;
	public bool zwrot;
	public float kat = 5;
	
	public float czas = 0.2f;

	public GameObject dymPrefab;

	public GameObject dym;
	
	public GameObject panel;
	
	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3(Screen.width/10f, 0, 0);

		dymPrefab = Resources.Load("Prefabs/dym", typeof(GameObject)) as GameObject;

		panel = GameObject.Find("Canvas");
	}
	
	// Update is called once per frame
	void Update () {
		
		// dodawanie dymu
		if (Time.timeSinceLevelLoad - czas >= 0.2f)
		{
			// czas starts at 0.2, so the first puff comes at 0.4 s and one follows about every 0.2
			// s; the spawn Vector2 becomes the puff's local position under the Canvas.
			dym = Instantiate(dymPrefab, new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y), gameObject.transform.localRotation) as GameObject;
			dym.transform.SetParent(panel.transform, false);
			czas = Time.timeSinceLevelLoad;
		}
		
		
		X = transform.position.x;
		Y = transform.position.y;
		
		
		// ekran "przeskoczony" z lewej na prawo
		if (X > Screen.width)
		{
			X = 0;
			// srodek moves by the same screen width as the monkey, so their offset is kept and the
			// circle goes on from the other side; the else-if chain wraps at most one edge per
			// frame.
			srodek.transform.position = new Vector3(srodek.transform.position.x - Screen.width, srodek.transform.position.y, 0);
			transform.position = new Vector3(transform.position.x - Screen.width, transform.position.y, 0);
		}
			// ekran "przeskoczony" z prawej na lewo
		else if (X < 0)
		{
			X = Screen.width;
			srodek.transform.position = new Vector3(srodek.transform.position.x + Screen.width, srodek.transform.position.y, 0);
			transform.position = new Vector3(transform.position.x + Screen.width, transform.position.y, 0);
		}
		else if (Y > Screen.height)
		{
			Y = 0;
			srodek.transform.position = new Vector3(srodek.transform.position.x, srodek.transform.position.y - Screen.height, 0);
			transform.position = new Vector3(transform.position.x, transform.position.y - Screen.height, 0);
		}
		else if (Y < 0)
		{
			Y = Screen.height;
			srodek.transform.position = new Vector3(srodek.transform.position.x, srodek.transform.position.y + Screen.height, 0);
			transform.position = new Vector3(transform.position.x, transform.position.y + Screen.height, 0);
		}
		
		float odleglosc = Screen.width/10f;
		
		// Rescales the offset to exactly width/10, which undoes drift from RotateAround and
		// wrapping; e.g. width 800 keeps the monkey 80 units from srodek.
		transform.position = srodek.transform.position + (transform.position - srodek.transform.position).normalized * odleglosc;
		
		if(Input.GetMouseButtonDown(0))
		{
			zwrot = false;
			Zmien();
		}
		else if(Input.GetMouseButton(0))
		{
			// The negative angle turns clockwise about z while the button is held; the final else
			// turns counter-clockwise at +5.
			kat = -5;
			transform.RotateAround(srodek.transform.position, Vector3.forward, kat);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			zwrot = false;
			Zmien();
		}
		else
		{
			kat = 5;
			transform.RotateAround(srodek.transform.position, Vector3.forward, kat);
		}
		
	}

	// ruszanie srodkiem kola - chodzi o rysowanie
	void Zmien(){
		if (!zwrot)
		{
			// The centre moves by width/5, twice the radius, along the centre-to-monkey line. With
			// width 800 and the monkey 80 right of srodek, the centre moves 160 right, so the
			// monkey sits 80 left of it, still on the circle but on the opposite side.
			srodek.transform.position = srodek.transform.position + (transform.position-srodek.transform.position).normalized * Screen.width/5;
			zwrot = true;
		}
	}
}
