/*
 * Mirrors HitBall for the right player. The bar slides left from 5.93, and the arms animator plays
 * its swing and hit states. Release sets Globals.PowerRight and spawns a ball, but leaves the
 * camera, the controls and the score unchanged.
 */
using UnityEngine; 
using System.Collections;
 [System.Serializable]
public class HitBallRight : MonoBehaviour {
	public GameObject Ball1;
	
	public GameObject ArrowLeft;
	
	public GameObject PowerBar;
	
	public int MoveBar;
	
	public float GetValue;
	public float Percent;
	
	public GameObject Arms;

public void HitBallLeft (){
 
		Globals.PowerSetRight = 1;
	
		MoveBar = 1;
		Arms.GetComponent<Animator>().Play("SwingRight");
	
	}
	
public void Update (){
if (MoveBar == 1)
	{
		
			if (PowerBar.transform.position.x > 5.93f)
			{

			}
			else
			{
				if (PowerBar.transform.position.x < 3.83f)
				{

				}
				else
				{
				var position = PowerBar.transform.position;
				position.x -= 0.05f;
				PowerBar.transform.position = position;
				}
			}
	}
}

public void LeftButtonUp (){
	
	MoveBar = 0;
	
	Arms.GetComponent<Animator>().Play("HitBallRight");
	
	GetValue = Mathf.Abs(5.93f - PowerBar.transform.position.x);
		
	// Example: with the bar at 4.88, GetValue is 1.05, Percent is 50 and PowerRight is 200.
	Percent = Mathf.Abs(GetValue / 0.021f);
	
	Globals.PowerRight = (int)(Percent * 4);
	
	//BALL 1
	GetComponent<AudioSource>().Play();
			
	StartCoroutine (ResetGolfer ());
	
		
	}
	
	
	public  IEnumerator ResetGolfer (){
yield return new WaitForSeconds(0.15f); 
		//BALL 1
			Instantiate(Ball1,ArrowLeft.transform.position,ArrowLeft.transform.rotation);

yield return new WaitForSeconds(0.5f); 

		Globals.PowerSetRight = 0;
		var position = PowerBar.transform.position;
		position.x = 5.93f;
		PowerBar.transform.position = position;

} //END 
	
	
} //End
