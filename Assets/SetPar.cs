/*
 * Writes this scene's par to Globals every frame, so GameManager.Start's reset to 3 never stays.
 */
using UnityEngine; 
 [System.Serializable]
public class SetPar : MonoBehaviour {
public string Par = "3";
 public void Start (){
 
Globals.Par = Par;
}
public void Update (){
 
Globals.Par = Par;
}
}
