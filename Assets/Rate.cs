using UnityEngine;

[System.Serializable]
public class Rate : MonoBehaviour {
	
	
	
	/// <summary>
	/// Opens the store page when the object is clicked.
	/// </summary>
	public void OnMouseDown (){
		
		Application.OpenURL("market://details?id=com.fenririo.stickgolf");	
			
	}
}
