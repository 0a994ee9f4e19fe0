/*
 * Exercises iTween on NGUI labels: Space sends the move label to a target y, and ToXXX starts a
 * move, a colour tween and two rotations together. Completion callbacks are methods named in the
 * hash, which iTween calls by name on the oncompletetarget object, so print and Hello must stay on
 * this GameObject.
 */
using UnityEngine;
using System.Collections;
public class ITweenTest : MonoBehaviour {
	/// <summary>
	/// Set in Awake to whichever instance woke last; duplicates are not checked.
	/// </summary>
	public static ITweenTest Instance;
	
	//move
	public UILabel LabelMoveTo;
	public UILabel LabelMoveBy;
	public UILabel LabelMoveFrom;
	public UILabel LabelMoveAdd;
	public UILabel LabelMoveUpdate;
	 
	//rotate
	public UILabel LabelRotateTo;
	public UILabel LabelRotateBy;
	public UILabel LabelRotateFrom;
	public UILabel LabelRotateAdd;
	public UILabel LabelRotateUpdate;

	//scale		
	public UILabel LabelScaleTo;
	public UILabel LabelScaleBy;
	public UILabel LabelScaleFrom;
	public UILabel LabelScaleAdd;
	public UILabel LabelScaleUpdate;

	//color
	public UILabel LabelColorTo;
	public UILabel LabelColorBy;
	public UILabel LabelColorUpdate;

	//fade
	public UILabel LabelFadeTo;
	public UILabel LabelFadeFrom;
	public UILabel LabelFadeUpdate;






	void Awake()
	{
		Instance = this;
		}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
		if(Input.GetKeyDown(KeyCode.Space))
		{
			Hashtable hash = new Hashtable();           
			// The target y comes from this object's position, not the label's: if this object sits
			// at y 5, the label moves to y 2.
			hash.Add("y",gameObject.transform.position.y-3);
			hash.Add("easeType", "easeInOutExpo");
			hash.Add("oncomplete", "print");
			hash.Add("oncompletetarget", gameObject);
						
			iTween.MoveTo(LabelMoveTo.gameObject,hash);	

		}
		
	}
	
	void print()
	{
		Debug.Log ("Xong cmnr");
	}
	
	void ToXXX()
	{
		MoveTo();		
		ColorTo();
		RotateTo();
	}
	
	void MoveTo()
	{
		// Hello logs once now and again from oncomplete, after the 0.5 s delay plus the 2 s tween.
		Hello();
		Hashtable hash = new Hashtable();           
		hash.Add("x", 0.25);
		hash.Add("time", 2);
		hash.Add("islocal", true);
		hash.Add("delay",0.5f);
		hash.Add("oncomplete","Hello");
		hash.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(LabelMoveTo.gameObject,hash);
		
	}
	
	void Hello()
	{
		Debug.Log("Hello");
	}
	
	void ColorTo()
	{
		Hashtable hash = new Hashtable();           
		hash.Add("g", 2);
		hash.Add("b", 2);
		hash.Add("time", 2);
		hash.Add("delay",0.5f);
		iTween.ColorTo(LabelColorTo.gameObject,hash);
	}

	void RotateTo()
	{		
		// This rotates this object, not a label, and pingPong keeps it swinging back and forth
		// without end.
		iTween.RotateBy( gameObject, iTween.Hash( "x", 0.25,"easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
		
		Hashtable hash = new Hashtable();           
		hash.Add("x", 10);
		hash.Add("easetype", "easeInOutBack");
		hash.Add("time", 3);
		hash.Add("delay",2f);
		hash.Add("islocal", true);
		hash.Add("looptype",iTween.LoopType.pingPong);
		
		iTween.RotateBy(LabelRotateTo.gameObject, hash);
	}
	
}
