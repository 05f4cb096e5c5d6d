/*
 * Swings the aim arrow two degrees per frame while PowerSet is 0. It reverses direction on
 * touching a trigger tagged top or bottom.
 */
using UnityEngine; 
 [System.Serializable]
public class RotateArrowLeft : MonoBehaviour {
	
	public int direction;
	
	
public void OnTriggerEnter2D (Collider2D thing){if (thing.tag == "top"){direction = 1;};if (thing.tag == "bottom"){direction = 0;};}
public void Update (){if (direction == 0 && Globals.PowerSet == 0){transform.Rotate (Vector3.forward * 2);}if (direction == 1 && Globals.PowerSet == 0){transform.Rotate(-Vector3.forward * 2);}}
}
