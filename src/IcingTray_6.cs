/*
 * Drives the icing-tray step. Update slides the content panel left and then back once: canMoveCont
 * starts true and nothing in this class sets it true again. TrayColor chooses a tray sprite,
 * records it in GameManager.Instance.Traycolor and runs ShowBottle, which brings in the tray and
 * bottle and enables the dkn collider. Dkn then gives the Bottle a Drag component. Each
 * BottleReach call pours into one tray cell through FlowWater, and count decides whether dragging
 * resumes or the next button appears. Next carries the tray into the following scene.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class IcingTray_6 : MonoBehaviour {

	public GameObject content;
	bool canMoveCont = true;
	bool canMoveContBack;
	int count;
	void Start ()
	{
		iTween.MoveTo (GameObject.Find ("Indi3"), iTween.Hash ("x", -2.15,"time", 1f,"islocal",  true, "easetype", iTween.EaseType.linear));
	}
	void Update ()
	{
		if (canMoveCont) {
			// The panel moves 10 units per frame, so from x 0 the -1060 limit is reached after 106
			// frames.
			content.GetComponent<RectTransform> ().Translate (new Vector3 (-10, 0, 0));
			if (content.GetComponent<RectTransform> ().localPosition.x <= -1060f) {
				canMoveCont = false;
				canMoveContBack = true;
			}
		}
		// This is a separate if rather than else, so the return trip starts in the same frame the
		// leftward run stops.
		if (canMoveContBack) {
			content.GetComponent<RectTransform> ().Translate (new Vector3 (10, 0, 0));
			if (content.GetComponent<RectTransform> ().localPosition.x >= 0f) {
				canMoveContBack = false;
			}
		}
	}



	public void TrayColor(string c)
	{
		// The tray is reset far below before tweening up, so each colour choice replays the rise
		// even if a tray is already showing.
		GameObject.Find ("Tray").transform.localPosition = new Vector3 (0f, -7f, 0f);
		GameObject.Find ("Tray").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("Tray").GetComponent<tk2dSprite>().SetSprite(c);
		iTween.MoveTo (GameObject.Find ("Tray"), iTween.Hash ("y", -2.93f, "time", 0.5f,"islocal",  true,"easetype",  iTween.EaseType.easeOutBack));
		// The stored name is also the GameObject whose children FlowWater scales, and
		// mixingFruit_8 builds its ice sprite names from it.
		GameManager.Instance.Traycolor = c;
		StartCoroutine (ShowBottle ());
	}

	IEnumerator ShowBottle()
	{
		yield return new WaitForSeconds(1f);
		iTween.MoveTo (GameObject.Find ("Tray"), iTween.Hash ("x", -1.1959f,"y", -1.96f, "time", 0.5f,"islocal",  true,"easetype",  iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("x", 2.39f,"time", 1f,"islocal",  true ,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		GameObject.Find ("dkn").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("Indi6").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Only i is used: it selects the cell (1 to 4); s is ignored.
	/// </summary>
	public void BottleReach(int i, string s)
	{
		StartCoroutine (FlowWater (i));
	}

	IEnumerator FlowWater(int i)
	{
		// count rises when a pour starts, not when it ends, so the check at the end sees every
		// pour begun so far.
		count++;
		// Values 1 to 4 each move the bottle over one cell. Any other value skips the move but
		// still tilts and pours.
		if (i == 1) {
			iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("X", -1.5f, "y", 1f , "time", 0.5f,"islocal",  true ,"easetype", iTween.EaseType.easeOutBack));		
			yield return new WaitForSeconds (0.5f);
		}
		if (i == 2) {
			iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("X", -0.34f, "y", 1f , "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));		
			yield return new WaitForSeconds (0.5f);
		}
		if (i == 3) {
			iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("X", -1.5f, "y", 0.1f , "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));		
			yield return new WaitForSeconds (0.5f);
		}
		if (i == 4) {
			iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("X", -0.34f,"y", 0.1f,"time", 0.5f,"islocal", true,"easetype", iTween.EaseType.easeOutBack));		
			yield return new WaitForSeconds (0.5f);
		}

		iTween.RotateTo (GameObject.Find ("Bottle"), iTween.Hash ("z", 90f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));		
		yield return new WaitForSeconds (0.5f);

		GameObject.Find ("waterParticles").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("LiquidSound").GetComponent<AudioSource> ().Play ();

		// GetChild(i - 1) maps cell 1 to child 0, so i must lie between 1 and the tray's child
		// count. The 3-second scale outlasts the waits: particles stop at 2 seconds and the sound
		// at 3, when the fill ends.
		iTween.ScaleTo (GameObject.Find (GameManager.Instance.Traycolor).transform.GetChild (i - 1).gameObject, iTween.Hash ("X", 1f,"y",  1f,"time", 3f,"islocal",  true,"easetype",  iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
		GameObject.Find ("waterParticles").GetComponent<ParticleSystem> ().Stop ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("LiquidSound").GetComponent<AudioSource> ().Stop ();
		iTween.RotateTo (GameObject.Find ("Bottle"), iTween.Hash ("z", 0f,"time", 0.5f,"islocal",  true, "easetype", iTween.EaseType.easeOutBack));		
		yield return new WaitForSeconds (0.7f);
		iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("x", 2.39f, "y", 0.866f,"time", 0.5f, "islocal", true,"easetype",  iTween.EaseType.easeOutBack));		
		yield return new WaitForSeconds (0.5f);
		// After fewer than four pours the bottle gets a new Drag and the hint returns. The fourth
		// pour shows Indi4 and enables the next button instead.
		if (count < 4) {
			GameObject.Find ("Bottle").AddComponent<Drag> ();
			GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
		} else {
			GameObject.Find ("Indi4").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("next").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = true;
		}

	}
	void Next()
	{	
		// The tray goes under GoingNext, which is marked DontDestroyOnLoad below, so the tray
		// survives the scene load.
		GameObject.Find ("Tray").transform.parent = GameObject.Find ("GoingNext").transform;
		tk2dSprite[] spriteObjects = FindObjectsOfType<tk2dSprite>();
		for (int i = 0; i < spriteObjects.Length; i++) {
			
			// Every tk2dSprite found in the scene, including the carried tray, gets sorting order
			// 32.
			spriteObjects[i].SortingOrder = 32;

		}
		DontDestroyOnLoad(GameObject.Find ("GoingNext"));

		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void Dkn()
	{
		GameObject.Find ("dkn").transform.parent = GameObject.Find ("6=IcingTray").transform;
		GameObject.Find ("Indi6").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("dkn").GetComponent<tk2dSprite>().SortingOrder = 1;
		iTween.MoveTo (GameObject.Find ("dkn"), iTween.Hash ("x", 0.99f, "y", -1.64f, "time", 0.5f,"islocal",  true ,"easetype", iTween.EaseType.easeOutBack));		
		// The collider is turned off right after placement, so dkn can only be placed once.
		GameObject.Find ("dkn").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("Bottle").AddComponent<Drag> ();
	}
}
