using UnityEngine; 
 [System.Serializable]
public class Ball : MonoBehaviour {
	
	public int OnFloor;
	
	/// <summary>
	/// Launch force is read once from Globals.Power at spawn, so Power must be set before the ball
	/// is instantiated.
	/// </summary>
	public void Awake (){GetComponent<Rigidbody2D>().AddRelativeForce(new Vector2(Globals.Power * 100 * Time.fixedDeltaTime, 0));}
/// <summary>
/// Hands control back once, only when both velocity components are exactly zero and the ball has touched
/// "Ground".
/// </summary>
public void Update (){if (GetComponent<Rigidbody2D>().velocity.x == 0){if (GetComponent<Rigidbody2D>().velocity.y == 0){if ( OnFloor == 1) {Globals.MoveMan = 1; enabled = false;};};};}
public void OnCollisionStay2D (Collision2D thing){if (thing.gameObject.tag == "Ground"){OnFloor = 1;}}
/// <summary>
/// Out resets follow to the player and lets GameManager restore the putt controls.
/// </summary>
public void OnTriggerEnter2D (Collider2D thing){if (thing.tag == "Out"){Globals.ChangeFollow = 0;Globals.Out = 1;Destroy(gameObject);}}
}
