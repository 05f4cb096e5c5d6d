using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MenuManager : MonoBehaviour {
	
	
	/// <summary>
	/// Starts play on the scene named "L1".
	/// </summary>
	public void PlayPress (){
		Application.LoadLevel("L1");
		
	}
}
