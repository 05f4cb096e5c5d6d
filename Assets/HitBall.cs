/*
 * Runs the left player's putt. HitBallLeft freezes the aim arrow and starts the power bar sliding
 * right. LeftButtonUp turns the bar's travel into Globals.Power, hides the controls, points the
 * camera at the ball and starts ResetGolfer. ResetGolfer spawns the ball at the arrow, resets the
 * bar and counts one stroke.
 */
using UnityEngine; 
using System.Collections;
 [System.Serializable]
public class HitBall : MonoBehaviour {
	public GameObject Ball1;
	
	public GameObject ArrowLeft;
	
	public GameObject PowerBar;
	
	public int MoveBar;
	
	public float GetValue;
	public float Percent;
	
	public GameObject Arms;
	
	public GameObject Body;
	
	///Mini Menu
	public GameObject PuttButton;
	
	public GameObject PowerBits;
	

public void HitBallLeft (){
 
		Globals.PowerSet = 1;
	
		MoveBar = 1;
	
	}
	
public void Update (){


Body = GameObject.Find("LeftPlayerBody");

if (MoveBar == 1)
	{
		
			// The bar moves only while x is inside [-5.85, -3.75], so it stops near the right end
			// and can overshoot by at most one 0.05 step.
			if (PowerBar.transform.position.x < -5.85f)
			{

			}
			else
			{
				if (PowerBar.transform.position.x > -3.75f)
				{

				}
				else
				{
				var position = PowerBar.transform.position;
				position.x += 0.05f;
				PowerBar.transform.position = position;
				}
			}
	}
}

public void LeftButtonUp (){
	
	MoveBar = 0;
	
	GetValue = Mathf.Abs(-5.85f - PowerBar.transform.position.x);
		
	// Example: with the bar at -4.8, GetValue is 1.05, Percent is 50 and Power is 200; full travel
	// of 2.1 gives Power 400.
	Percent = Mathf.Abs(GetValue / 0.021f);
	
	Globals.Power = (int)(Percent * 4);
	
	//BALL 1
	GetComponent<AudioSource>().Play();
			
			Globals.ChangeFollow = 1;
	
	//Mini Menu
	PuttButton.SetActive(false);
	
	ArrowLeft.SetActive(false);
	
	PowerBits.SetActive(false);
	
	//NEW
	Body.GetComponent<Rigidbody2D> ().gravityScale = 0;
	Body.GetComponent<BoxCollider2D> ().enabled = false;
			
			
	StartCoroutine (ResetGolfer ());
	
		
	}
	
public  IEnumerator ResetGolfer (){
yield return new WaitForSeconds(0.15f); 
		//BALL 1
			var BallLeft = Instantiate(Ball1,ArrowLeft.transform.position,ArrowLeft.transform.rotation);
			
			BallLeft.transform.rotation = ArrowLeft.transform.rotation;

yield return new WaitForSeconds(0.5f); 

		// Setting PowerSet back to 0 lets the arrow start rotating again.
		Globals.PowerSet = 0;
		var position = PowerBar.transform.position;
		position.x = -5.85f;
		PowerBar.transform.position = position;
		
	

//SCORE
Globals.Player1Score++;

} //END 
	
} //End
