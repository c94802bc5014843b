using UnityEngine;


public class Loading_2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("MoveNext",2f);
	}
	void MoveNext()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
