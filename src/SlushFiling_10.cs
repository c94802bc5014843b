/*
 * Runs the glass-filling step. Start picks the slush, juice, filler and glass sprites from names
 * stored in GameManager.Instance. Holding the press button calls OnMousePress, which starts a
 * chain of StartFillingGlass coroutines that grows Slush until OnMouseRelese clears isStartFiling.
 * Update watches Slush's y scale and, at 0.67, locks the step, plays effects, enlarges the glass
 * and enables the next button.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class SlushFiling_10 : MonoBehaviour {
	bool isComplete = false;
	bool isStartFiling = false;
	Coroutine filling;

	// Use this for initialization
	void Start () {
		GameObject.Find ("Slush").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.SlushFlavor+"_g");
		GameObject.Find ("Juce").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.SlushFlavor+"_s");
		GameObject.Find ("filler").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.SlushFlavor+"_m");
		GameObject.Find ("Glass").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.GlassName);
	}

	// Update is called once per frame
	void Update () {
		// The isComplete check makes this completion block run once.
		if (GameObject.Find ("Slush").transform.localScale.y >= 0.67f && !isComplete) {
			
			GameObject.Find ("PressBtn").GetComponent<BoxCollider2D> ().enabled = false;
			isComplete = true;
			isStartFiling = false;
			GameObject.Find ("ParticleSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Particle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Glass").GetComponent<tk2dSprite>().SortingOrder = 30;
			GameObject.Find ("Glass").transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder = 20;
			iTween.ScaleTo(GameObject.Find("Glass"), iTween.Hash("x", 1.3f, "y",1.3f, "time",  0.5f, "islocal",  true, "easetype",  iTween.EaseType.easeOutBack));	
			GameObject.Find ("Indi2").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("NextButton").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("NextButton").GetComponent<tk2dButton> ().enabled = true;
		}

	}


	public void OnMousePress()
	{	
		if (!isComplete) {
			GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find ("PressBtn").transform.localPosition = new Vector3 (0f, 0.316f, 0f);
			GameObject.Find (GameManager.Instance.SlushFlavor).GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Slush").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			isStartFiling = true;
			// Stopping the previous chain before starting a new one keeps repeated presses from
			// running two growth loops at once.
			if (filling != null) StopCoroutine (filling);
			filling = StartCoroutine (StartFillingGlass());
		}
	}

	IEnumerator StartFillingGlass()
	{
	
		if (isStartFiling) {
			// Slush grows 0.01 every 0.1 seconds. Starting from y 0, it needs about 67 steps,
			// roughly 6.7 seconds of holding, to hit 0.67.
			GameObject.Find ("Slush").transform.localScale = new Vector3 (GameObject.Find ("Slush").transform.localScale.x + 0.01f, GameObject.Find ("Slush").transform.localScale.y + 0.01f, 1);
			yield return new WaitForSeconds (0.1f);
			// Each step starts the next step as a new coroutine and stores it in filling, so
			// StopCoroutine above always targets the live link.
			filling = StartCoroutine (StartFillingGlass ());
		}
		yield return null;
	}

	public void OnMouseRelese()
	{
		// Clearing the flag lets any pending step finish its wait without scheduling another.
		isStartFiling = false;
		GameObject.Find ("PressBtn").transform.localPosition = new Vector3 (0f, 0.6263086f, 0f);
		GameObject.Find (GameManager.Instance.SlushFlavor).GetComponent<ParticleSystem> ().Stop ();
		if (!isComplete) {
			GameObject.Find ("Indi1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
		}
	}

	void Next()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
		AdsHandler.ShowInterstatialAd();
	}
}
