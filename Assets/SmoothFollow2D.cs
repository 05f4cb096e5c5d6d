/*
 * Eases this object toward a target chosen each frame from Globals.ChangeFollow: the
 * FollowMe-tagged object when it is 0, or the Ball1 ball when it is 1.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour {
	
	public GameObject target;
	public float smoothTime = 0.3f;
	private Transform thisTransform;
	private Vector2 velocity;
	
	public void Start (){
		thisTransform = transform;
		
		
	}
	public void Update (){
		
		if ( Globals.ChangeFollow == 0){target = GameObject.FindGameObjectWithTag ("FollowMe");}
		
		if (Globals.ChangeFollow == 1){target = GameObject.FindGameObjectWithTag ("Ball1");}
		
		// With no target, for example between a ball being destroyed and the next one spawning,
		// the position stays where it is.
		if (target == null){return;}
		
		// Each axis is damped separately with its own stored velocity, so the motion stays smooth
		// from frame to frame.
		var x = Mathf.SmoothDamp(thisTransform.position.x, target.transform.position.x, ref velocity.x, smoothTime);
		var position = thisTransform.position;
		position.x = x;
		thisTransform.position = position;
		var y = Mathf.SmoothDamp(thisTransform.position.y, target.transform.position.y, ref velocity.y, smoothTime);
		position = thisTransform.position;
		position.y = y;
		thisTransform.position = position;
	}
}
