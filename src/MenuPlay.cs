using UnityEngine;

public class MenuPlay : MonoBehaviour {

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

	/// <summary>
	/// Score is reset before level 2 loads because Ustawienia survives scene loads and would carry
	/// the last round's points.
	/// </summary>
	public void GameGo(){
		ustawieniaSkrypt.Punkty = 0;
		Application.LoadLevel(2);
	}
}
