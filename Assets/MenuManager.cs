using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MenuManager : MonoBehaviour {
	
	
	/// <summary>
	/// Starts a new game, with no strokes carried, on the scene named "L1".
	/// </summary>
	public void PlayPress (){
		Globals.RunningScore = 0;
		Application.LoadLevel("L1");
		
	}
}
