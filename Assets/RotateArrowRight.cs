/*
 * Swings the arrow the same way as RotateArrowLeft but is keyed to PowerSetRight, and each
 * direction value turns it the opposite way.
 */
using UnityEngine; 
 [System.Serializable]
public class RotateArrowRight : MonoBehaviour {
	
	public int direction;
	public void OnTriggerEnter2D (Collider2D thing){if (thing.tag == "top"){direction = 1;};if (thing.tag == "bottom"){direction = 0;};}
public void Update (){if (direction == 1 && Globals.PowerSetRight == 0){transform.Rotate (Vector3.forward * 2);};if (direction == 0 && Globals.PowerSetRight == 0){transform.Rotate(-Vector3.forward * 2);};}
}
