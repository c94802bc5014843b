/*
 * Animates the main menu. Start disables both buttons and runs MainMenuAction. That coroutine
 * drops the title, then slides in the rate button and the play button 1.5 seconds apart, each with
 * a sound. Only then does it enable the buttons and add the effect components. BtnPlay loads scene
 * index 1, and OnRateUsBtnClick opens the store page.
 */
using System.Collections;
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject btnPlay;
	public GameObject btnRateUS;
	public GameObject title;

	void Start()
	{	
		btnPlay.GetComponent<tk2dButton>().enabled = false;
		btnRateUS.GetComponent<tk2dButton>().enabled = false;
		// Starting the coroutine by its string name also lets StopCoroutine stop it by that same
		// name.
		StartCoroutine ("MainMenuAction");
	}

	IEnumerator MainMenuAction()
	{	
		iTween.MoveTo (title, iTween.Hash ("y", 2.74f,"time", 1.5f,"easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1.5f);	
		iTween.MoveTo (btnRateUS, iTween.Hash ("x", 2.57f,"time", 1.5f,"easetype", iTween.EaseType.easeOutElastic));	
		GameObject.Find ("Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo (btnPlay, iTween.Hash ("x", 0f,"time", 1.5f,"easetype", iTween.EaseType.easeOutElastic));
		GameObject.Find ("Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.5f);
		title.AddComponent<LeftArrowEffect>();
		btnPlay.GetComponent<tk2dButton>().enabled = true;
		btnRateUS.GetComponent<tk2dButton>().enabled = true;
		btnPlay.AddComponent<ScaleBtnEffect>();
	}


	void Update () 
	{
		
	}

	void BtnPlay()
	{
		// This is a fixed build index, unlike the relative loads used by the step scenes.
		Application.LoadLevel(1);
	}

	void OnRateUsBtnClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.slushmaker");
	}
}
