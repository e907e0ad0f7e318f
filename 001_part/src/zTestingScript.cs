/*
 * Bobs the object up and down by 0.3 units forever: Start begins an upward iTween move, and each
 * move's oncomplete starts the opposite one.
 */
using System;
using UnityEngine;
[Serializable]
public class zTestingScript : MonoBehaviour {	
	
	// Use this for initialization
	public virtual void  Start (){
		moveup();
	}	                       
	// Update is called once per frame
	public virtual void  Update (){
				
	}	       
	public virtual void  OnMouseDown (){
		
	}
	
	public virtual void  movedown (){
		// The target is taken from the position when the call runs, so each one-second leg moves
		// 0.3 units from wherever the object is.
		iTween.MoveTo(gameObject,iTween.Hash("position",transform.position+Vector3.down*0.3f,
			"easetype",iTween.EaseType.easeInOutSine ,
			"time",1.0f,
			"oncomplete","moveup",
			"oncompletetarget",gameObject));
		
	}
	
	public virtual void  moveup (){
		iTween.MoveTo(gameObject,iTween.Hash("position",transform.position+Vector3.up*0.3f,
			"easetype",iTween.EaseType.easeInOutSine,
			"time",1.0f,
			"oncomplete","movedown",
			"oncompletetarget",gameObject));
	}
}
