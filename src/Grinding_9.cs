/*
 * Runs the grinding step. On start, ShowMotor slides the jug and then the motor into place and
 * parents the jug to the motor so later motor moves carry it. It then enables the handle's
 * collider and starts a looping spin on the rotate indicator. PlaceJug follows a similar path
 * after hiding Indi2. Each RotateHandle call turns the handle toward the pointer and grows the
 * sprite named by GameManager.Instance.SlushFlavor. When that sprite's y scale reaches 1, the step
 * locks through isComplete, plays particles and sound, and reveals the next button.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class Grinding_9 : MonoBehaviour {
	int count;
	bool isComplete = false;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (ShowMotor ());				
	}

	IEnumerator ShowMotor()
	{

		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("x", -0.461f, "y", 4.101f, "time", 1f,"islocal", true,  "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (1f);

		iTween.MoveTo (GameObject.Find ("Motor"), iTween.Hash ("x", 0.14f, "y", -1.61f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));	
		yield return new WaitForSeconds (1f);

		// Parenting before the motor's final drop makes that move carry the jug with it.
		GameObject.Find ("Jug").transform.parent = GameObject.Find ("Motor").transform;
		yield return new WaitForSeconds (0.1f);
	
		iTween.MoveTo (GameObject.Find ("Motor"), iTween.Hash ( "y", -2.17f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (0.5f);
		// The handle's collider is enabled only after the last motor tween has had its full 0.5
		// seconds.
		GameObject.Find ("Handle").GetComponent<BoxCollider2D> ().enabled = true;

		// Rotating to -1800 degrees is five full turns at speed 100, and the loop type restarts
		// the spin so the indicator keeps turning until it is hidden on completion.
		iTween.RotateTo (GameObject.Find ("RotateIndi"), iTween.Hash ("z", -1800, "speed", 100, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));	
		GameObject.Find ("RotateIndi").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void PlaceJug()
	{
		GameObject.Find ("Indi2").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		StartCoroutine(AddJug());
		
	}

	IEnumerator AddJug()
	{
		// The jug is attached to the motor first, so the motor move below also drags the jug
		// along.
		GameObject.Find ("Jug").transform.parent = GameObject.Find ("Motor").transform;
		yield return new WaitForSeconds (0.1f);

		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("x", 0.247f, "y", 2.567f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear)); 
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (GameObject.Find ("Motor"), iTween.Hash ("x", -0.03f, "y", -1.81f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds (1f);
		GameObject.Find ("Handle").GetComponent<BoxCollider2D> ().enabled = true;

		iTween.RotateTo (GameObject.Find ("RotateIndi"), iTween.Hash ("z", -1800, "speed", 100, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));	
		GameObject.Find ("RotateIndi").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
	}



	public void RotateHandle()
	{	
		if (!isComplete) {
			// This is the vector from the handle to the pointer in world space. Atan2 gives its
			// angle, and subtracting 90 points the handle's up axis at the pointer. For example, a
			// pointer straight above gives atan2(1, 0) = 90, so the rotation is 0.
			Vector3 mPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition) - GameObject.Find ("Handle").transform.position;
			mPosition.Normalize ();
			float rotateZ = (Mathf.Atan2 (mPosition.y, mPosition.x) * Mathf.Rad2Deg);
			GameObject.Find ("Handle").transform.rotation = Quaternion.Euler (0f, 0f, rotateZ - 90);
			GameObject.Find (GameManager.Instance.SlushFlavor).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

			// Each call adds 0.001 to x and y. A sprite starting at a y scale of 0.5 would need
			// 500 calls to reach the threshold below.
			GameObject.Find (GameManager.Instance.SlushFlavor).transform.localScale = new Vector3 (GameObject.Find (GameManager.Instance.SlushFlavor).transform.localScale.x + 0.001f, GameObject.Find (GameManager.Instance.SlushFlavor).transform.localScale.y + 0.001f, 1);		
			// Setting isComplete here turns every later RotateHandle call into a no-op.
			if (GameObject.Find (GameManager.Instance.SlushFlavor).transform.localScale.y >= 1f) {
				GameObject.Find ("Handle").GetComponent<BoxCollider2D> ().enabled = false;
				isComplete = true;
				GameObject.Find ("ParticleSound").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Particle").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("RotateIndi").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("Indi5").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("NextButton").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("NextButton").GetComponent<tk2dButton> ().enabled = true;
			}
		}
		
	}

	void Next()
	{
		// This loads the next scene by build index, relative to the current one.
		Application.LoadLevel (Application.loadedLevel + 1);
		AdsHandler.ShowInterstatialAd();
	}

}
