/*
 * Pushes the ball along its local x axis with force scaled by Globals.PowerRight, then destroys it
 * eight seconds later.
 */
using UnityEngine; 
using System.Collections;
 [System.Serializable]
public class BallRight : MonoBehaviour {
	
	
	
	public void Awake (){GetComponent<Rigidbody2D>().AddRelativeForce(new Vector2(Globals.PowerRight * 100 * Time.fixedDeltaTime, 0));
	StartCoroutine (KillBall ());}
public  IEnumerator KillBall (){yield return new WaitForSeconds(8);
Destroy(this.gameObject);}
}
