/*
 * Plays a sprite-sheet animation by stepping the texture offset through 16 frames of a 4 by 4
 * grid, one every speed seconds. It destroys the object after the last frame and can also spin it.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	private int x;
	private int y;
	public float speed = 0.03f;
	private float nextFire;
	public bool end = false;
	public bool rotate = false;
	
	void LateUpdate () 
	{
		if(Time.time > nextFire && end == false)
		{
			if(y < 4){
				if( x < 5 )
				{	
					renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f*x, 0.25f*y));
					x++;
				}
				if(x == 4){
					y++;
					x = 0;
				}
				nextFire = Time.time + speed;
			}
			if(x == 0 && y == 4){
				end = true;
				Destroy(gameObject);
			}
		}
		if( rotate )
			this.transform.Rotate(2,0,0);
	}
}
