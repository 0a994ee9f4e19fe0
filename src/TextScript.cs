/*
 * Floating score text: SetText shows the string, drifts it to local (4, 10) and fades it out,
 * destroying the object when the fade ends.
 */
using UnityEngine;
using System.Collections;

public class TextScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void SetText(string text){
		gameObject.GetComponent<DynamicText.DynamicText> ().text =  text;

		Hashtable hash = new Hashtable ();
		hash.Add ("x", 4);
		hash.Add ("y", 10);
		hash.Add ("time", 1);
		hash.Add ("islocal", true);		

		iTween.MoveTo (gameObject, hash);

		// The fade lasts 1.1 s, longer than the 1 s move, so the object is removed only after it
		// stops.
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "oncomplete", "DestroyThis"	, "time", 1.1));
	}

	void DestroyThis(){
		Destroy (gameObject);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space))
		   SetText("+10");
	}
}
