/*
 * Tells GameManager the hole is passed when a Ball1-tagged collider enters, then removes itself so
 * this happens only once.
 */
using UnityEngine;
[System.Serializable]
public class HoleChecker : MonoBehaviour {
	
	
	
	public void OnTriggerEnter2D (Collider2D thing)
	
{
   
    if (thing.tag ==  "Ball1")
     {
      Globals.HolePassed = 1;
      Destroy(this.gameObject);
     }
   
}
} 
