/*
 * On each left click, casts a 2D ray from the main camera through the cursor and forwards the
 * click to the GemScript of any hit object tagged Gem.
 */
using UnityEngine;

public class OnMouseController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		print ("init");
	}
	
	// Update is called once per frame
	void Update () {	

		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
			
			if (hit.collider != null) {
				if (hit.transform.tag == "Gem") {
					
					GemScript gem = hit.transform.gameObject.GetComponent<GemScript> ();
					
					gem.isClicked ();
				}
			}
		}
	}	
}
