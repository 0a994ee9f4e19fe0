/*
 * Celebration popup that plays clapping and cheering, pulses its scale, then rises and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class TestTrial : MonoBehaviour {
	void OnMouseDown()
	{
		print ("cai lon");
	}

	IEnumerator Scale(){

		//hover
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.3f, "y", 1.3f, "time", 0.3f));
		// Waits out the 0.3 s grow before shrinking back to normal size.
		yield return new WaitForSeconds(0.3f);
		
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.3f));
		yield return new WaitForSeconds(0.15f);

	}
	
	// Use this for initialization
	void Start () {

		SoundManager.Instance.MakeSound (SoundManager.Instance.Clapping);
		SoundManager.Instance.MakeSound (SoundManager.Instance.Cheering);

		StartCoroutine(Scale());

		// After a 0.5 s delay it rises to local y 120 over 1.5 s; DestroyThis runs on completion,
		// about 2 s after Start.
		iTween.MoveTo (gameObject, iTween.Hash("y", 120, "time", 1.5f, "delay", 0.5f,"oncomplete","DestroyThis", "islocal",true));

	}

	void DestroyThis()
	{
		Destroy (gameObject);
	}

	
	
	// Update is called once per frame
	
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D collision){

	}
}
