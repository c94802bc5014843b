/*
 * Runs the mixing step, where fruit and then ice are tipped into the jug. Start skins the fruit
 * children with the flavour name and the ice children with the tray colour plus "Ice", hides three
 * indicators and runs Show. Show slides in Fruit, Ice and Jug, and ShowCups then makes Fruit
 * draggable. Each FillJug call runs StartFilling on the named container: it tilts the container,
 * moves its children into the jug one at a time and sends the container away. count separates the
 * first pour, which hands over to Ice, from the second, which finishes the step.
 */
using System.Collections;
using UnityEngine;


public class mixingFruit_8 : MonoBehaviour {
	int count = 0;
	
	// Use this for initialization
	void Start ()
	{
		// The loop starts at 1, so child 0 keeps its own sprite.
		for (int i = 1; i < GameObject.Find ("Fruit").transform.childCount; i++) {
			
			GameObject.Find ("Fruit").transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.SlushFlavor);
		}

		for (int i = 1; i < GameObject.Find ("Ice").transform.childCount; i++) {

			GameObject.Find ("Ice").transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.Traycolor+"Ice");
		}

		GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("Indi2").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("Indi3").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		StartCoroutine (Show());
	}

	IEnumerator Show()
	{

		iTween.MoveTo (GameObject.Find ("Fruit"), iTween.Hash ("x", -1.5159f,"time", 1.5f,"islocal", true, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(1f);

		iTween.MoveTo (GameObject.Find ("Ice"), iTween.Hash ("x", 1.37f,"time", 1.5f,"islocal",  true, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(1f);

		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("y", -2.127062f, "time", 0.5f,"islocal",  true, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(2f);
		ShowCups();
	}

	void ShowCups()
	{
		GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("Fruit").AddComponent<Drag> ();
	}


	void Update () {

	}
		
	 public void FillJug(string s)
	{
		GameObject.Find ("Indi2").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		StartCoroutine(StartFilling(s));		
	}

	IEnumerator StartFilling(string s)
	{
		iTween.MoveTo (GameObject.Find (s), iTween.Hash ("x", -0.881f, "y", 0.511f,"time", 0.7f, "islocal",  true, "easetype", iTween.EaseType.easeOutBack));		
		yield return new WaitForSeconds(0.7f);

		iTween.RotateTo (GameObject.Find(s), iTween.Hash("z", -115f,"time", 0.7f,"islocal",  true,"easetype",  iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.7f);

		// The loop walks backward and stops before index 0. Reparenting removes the current last
		// child, so the lower indices stay valid. With five children it moves 4, 3, 2 and 1.
		for (int i = GameObject.Find (s).transform.childCount-1; i >0; i--) {
			
			// Setting the parent appends the piece as the jug's last child, which is why the lines
			// below read childCount - 1.
			GameObject.Find (s).transform.GetChild (i).transform.parent = GameObject.Find ("Jug").transform;
			yield return new WaitForSeconds(0.1f);
			GameObject.Find ("Jug").transform.GetChild (GameObject.Find ("Jug").transform.childCount-1).transform.localRotation = Quaternion.Euler(0f, 0f, 90.0f);

			if (count == 0) {
				// Pieces from the first pour land low in the jug, at y between -0.67 and -0.51.
				// Pieces from the second pour land at y between -0.51 and 0, so they sit above.
				iTween.MoveTo (GameObject.Find ("Jug").transform.GetChild (GameObject.Find ("Jug").transform.childCount-1).gameObject,iTween.Hash ("x", Random.Range (-0.56f, 0.15f), "y", Random.Range (-0.51f, -0.67f),"time", 0.5f,"islocal", true, "easetype", iTween.EaseType.easeOutBack));
			} else
				iTween.MoveTo (GameObject.Find ("Jug").transform.GetChild (GameObject.Find ("Jug").transform.childCount-1).gameObject,iTween.Hash ("x", Random.Range (-0.71f, 0.34f), "y", Random.Range (-0.51f, 0f), "time", 1f,"islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}
		// count is incremented after all pieces have moved but before the container leaves, so the
		// branch below sees 1 after the first pour.
		count++;
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (GameObject.Find(s), iTween.Hash("z", 0f,"time", 0.5f,"islocal",  true, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find (s), iTween.Hash ("x", -5f, "time", 0.5f,"islocal",  true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		if (count == 1) {
			// Indi1 is renamed first so that two objects never share the name Indi1. After that,
			// the Find for Indi1 returns the former Indi3.
			GameObject.Find ("Indi1").transform.name = "Indi4";
			GameObject.Find ("Indi3").transform.name = "Indi1";
			GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find("Ice").AddComponent<Drag>();
		} else {
			GameObject.Find ("ParticleSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Particle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Indi5").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("NextButton").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("NextButton").GetComponent<tk2dButton> ().enabled = true;
		}
		
	}

	void Next()
	{	
		GameObject.Find ("Jug").transform.parent = GameObject.Find ("GoingNext").transform;
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
