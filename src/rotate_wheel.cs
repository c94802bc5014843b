using UnityEngine;

public class rotate_wheel : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// At speed 150, one -1500 degree loop takes 10 s.
		iTween.RotateTo(gameObject,iTween.Hash("z",-1500f,"speed",150f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		// At 5 seconds the spin halts partway through its first loop.
		Invoke("stop",5f);
	}

	void stop(){
		iTween.Stop(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
