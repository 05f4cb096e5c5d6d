/*
 * Runs each hole by polling shared Globals flags every frame. MoveMan, set when the ball comes to
 * rest, starts MovePlayer. HolePassed, set by the hole trigger, runs LevelDone, and Out, set when
 * the ball leaves play, runs BallOut. MovePlayer waits a second, moves the player to the ball,
 * restores the body's physics and shows the putt controls again; BallOut only shows the controls
 * again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class GameManager : MonoBehaviour {
	public string Par = "3";
	public Text P1Score;
	public Text P2Score;
	public Text Timer;
	public Text GameOverText;
	public Text PlayWinsText;
	
	public GameObject GameOverObject;
	public GameObject PlayWinsObject;
	
	public GameObject P1ScoreOb;
	public GameObject P2ScoreOb;
	
	public GameObject Player;
	public GameObject Ball;
	
	public GameObject RateButton;
	public GameObject ShareButton;
	public GameObject AgainButton;
	
	public GameObject[] Holes;
	
	private int number;
	
	public int HoleAmount = 1;
	private int once;
	
	public GameObject HoleinPlay;
	
	//Buttons
	public GameObject PuttButton;
	
	public GameObject Arrow;
	public GameObject PowerBits;
	public GameObject Body;
		
		/// <summary>
		/// Resets the shared statics on every scene load, since they persist across scenes, but keeps
		/// RunningScore for the next hole; Par is restored to 3 until SetPar overrides it.
		/// </summary>
		public void Start (){
			Globals.Player1Score = 0;
			Globals.Player2Score = 0;
			Globals.PowerSet = 0;
			Globals.Power = 200;
			Globals.PowerSetRight = 0;
			Globals.PowerRight = 200;
			
			//TURN OFF & ON AGAIN
			Globals.HolePassed = 0;
			
			Globals.MoveMan = 0;
			Globals.Out = 0;
			Globals.ChangeFollow = 0;
			Globals.Par = "3";
		}
	
		public void Update (){

			Body = GameObject.Find("LeftPlayerBody");
			
			Ball = GameObject.FindGameObjectWithTag("Ball1");
			
			P1Score.text = Globals.Player1Score.ToString();
			P2Score.text = "Par: " + Globals.Par;
			
			// MovePlayer clears MoveMan before its first yield, so only one coroutine starts for
			// each time the ball stops.
			if (Globals.MoveMan == 1){StartCoroutine(MovePlayer());};
			
			// HolePassed is not cleared here; Start resets it to 0.
			if (Globals.HolePassed == 1){LevelDone();};
			
				if (Globals.Out == 1){BallOut();};
			
		}
		
		
		
		public void AgainButtonPress (){Application.LoadLevel(Application.loadedLevel);}
		
		public void PlayPress (){Application.LoadLevel("Putt");}
		
		public   IEnumerator MovePlayer (){
			Globals.MoveMan = 0;
			
			yield return new WaitForSeconds(1); 
			
			// Ball is looked up again by tag every frame, so after the one-second wait this is
			// whichever Ball1 object exists at that moment.
			Player.transform.position = Ball.transform.position;
			Globals.ChangeFollow = 0;
			Destroy(Ball);
			
			//NEW
			Body.GetComponent<Rigidbody2D> ().gravityScale = 1;
			Body.GetComponent<BoxCollider2D> ().enabled = true;
		
		//PUTT
		PuttButton.SetActive(true);
		
		//ARROW
		Arrow.SetActive(true);
		
		//POWER BITS
		PowerBits.SetActive(true);
		
		}
		
		
		
		public void LevelDone()
		{
			 Destroy(Ball); 
			  
			  // Player1Score counts this hole's strokes, so RunningScore adds them up across
			  // holes; the sum is taken before the load because Start zeroes Player1Score.
			  Globals.RunningScore +=  Globals.Player1Score; 
			// The next hole is the next scene by build index.
			Application.LoadLevel(Application.loadedLevel + 1);
			

		}
		
		public void BallOut()
		{
			Globals.Out = 0;
			Destroy(Ball);
			PuttButton.SetActive(true);
			
			//ARROW
			Arrow.SetActive(true);
		
			//POWER BITS
			PowerBits.SetActive(true);
		}
		
	
} //end
