/*
 * Endlessly scales the object 0.1 larger on x and y and back, with elastic easing, half a second
 * per leg.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

		iTween.ScaleTo(gameObject,iTween.Hash("x" ,gameObject.transform.localScale.x+0.1f,"y",gameObject.transform.localScale.y+0.1f ,"time",0.5f , "easetype", iTween.EaseType.easeInOutElastic, "loopType",iTween.LoopType.pingPong));
	
	}
}
