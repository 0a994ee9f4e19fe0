/*
 * Slides the Score and Stage labels to local x 0 over 2 s when the scene starts. When Stage
 * arrives, SayGoodBye sends Score off to x -300 and Stage to x 300.
 */
using UnityEngine;


public class TextControl : MonoBehaviour {
	public static TextControl Instance;
	public UILabel Stage;
	public UILabel Score;




	void Awake()
	{
		// Holds whichever instance woke last; duplicates are not checked.
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		SayWelcome ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void SayWelcome(){
		iTween.MoveTo (Score.gameObject, iTween.Hash ("x", 0f, "islocal", true, "time", 2f));
		iTween.MoveTo (Stage.gameObject, iTween.Hash ("x", 0f,"islocal", true, "time", 2f, "oncomplete","SayGoodBye", "oncompletetarget", gameObject));
	}

	void print()
	{
		Debug.Log ("Xong cmnr");
	}	


	void SayGoodBye(){
		iTween.MoveTo (Score.gameObject, iTween.Hash ("x", -300f, "islocal", true, "time", 2f));
		iTween.MoveTo (Stage.gameObject, iTween.Hash ("x",300f, "islocal", true, "time", 2f));
	}
}
