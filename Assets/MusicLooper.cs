/*
 * Keeps one Music-tagged object alive across scene loads and destroys any newcomer when one
 * already exists.
 */
using UnityEngine; 
 [System.Serializable]
public class MusicLooper : MonoBehaviour {
public void Awake (){
	if (GameObject.FindGameObjectsWithTag("Music").Length >1){
		Destroy(gameObject);
	}
	DontDestroyOnLoad(transform.gameObject);	
}
}
