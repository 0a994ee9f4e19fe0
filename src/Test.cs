/*
 * Tween test object. On Start it moves itself 3 units down with easeInOutExpo, and since no
 * oncompletetarget is given, iTween calls print on this same object when done. CachDungMoveBy2 and
 * CachDungMoveBy3 each set up an endless 1-unit pingPong bob.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour {
	public static Test Instance;
	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
	
		CachDungMoveBy1 ();
	}

	void CachDungMoveBy1()
	{
		Hashtable hash = new Hashtable ();
		hash.Add ("y", gameObject.transform.position.y - 3);
		hash.Add ("easeType", "easeInOutExpo");
		hash.Add ("oncomplete", "print");
		iTween.MoveTo (gameObject, hash);	
	}

	void CachDungMoveBy2()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("y", -1);
		hash.Add("easeType","easeInOutExpo");
		hash.Add("loopType","pingPong");			
		hash.Add("delay",0f);

		iTween.MoveAdd (gameObject, hash);
	}

	void CachDungMoveBy3()
	{
		iTween.MoveBy( gameObject, iTween.Hash("y", -1, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", 0f));

	}







	void print()
	{
		Debug.Log ("Xong cmnr");
	}	
	
	// Update is called once per frame
	void Update () {	

		
	}
}
