/*
 * Wraps this object sideways: once it passes 1.5 units beyond the camera's right edge it jumps to
 * the left edge, and the other way round.
 */
using UnityEngine;

[System.Serializable]
public class Wrap : MonoBehaviour {
	public Vector2 wrap;
	public Vector2 wrapMax;
	
	public void Awake (){
		//WRAP
		var screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, Camera.main.transform.position.y));
		// The depth passed in is the camera's y position, and Update uses only the x values of
		// these bounds.
		wrap = new Vector2(screenBounds.x - 1.5f, screenBounds.z - 1.5f);
		var screenBounds2 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width , Screen.height, Camera.main.transform.position.y));
		wrapMax = new Vector2(screenBounds2.x + 1.5f, screenBounds2.z + 1.5f);
	}
	
	public void Update (){
		if (transform.position.x > wrapMax.x){
			var position = transform.position;
			position.x = wrap.x;
			transform.position = position;
		}
		
		if (transform.position.x < wrap.x){
			var position = transform.position;
			position.x = wrapMax.x;
			transform.position = position;
		}
			
	}
}
