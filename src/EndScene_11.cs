/*
 * Runs the final step. Start sets the slush and glass sprites from the flavour and glass stored in
 * GameManager. While a press is held, the slush shrinks until its y scale reaches 0.1. ShowTxt
 * branches on count: the first run drops in the first caption and enables the glass, and the run
 * after completion swaps captions and enables the back, rate and home buttons.
 */
using UnityEngine;
using System.Collections;

public class EndScene_11 : MonoBehaviour {

    private bool isComplete;
    private bool isStartFiling;
    private int count;
    private float time;
    private Coroutine filling;

	void Start () {
        // The sprite name is the flavour plus "_g", e.g. a flavour of Kiwi selects Kiwi_g.
        GameObject.Find("Slush").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.SlushFlavor + "_g");
        GameObject.Find("Glass").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.GlassName);
        StartCoroutine(ShowTxt());
    }
	
	// Update is called once per frame
	void Update () {

        // Each step takes 0.01 off the scale every 0.1 s, so a slush starting at y 1.0 finishes
        // after 90 steps, about 9 s of pressing. isComplete limits this block to a single run.
        if (GameObject.Find("Slush").transform.localScale.y <= 0.1f & !isComplete) {
            GameObject.Find("Glass").GetComponent<BoxCollider2D>().enabled = false;
            isComplete = true;
            isStartFiling = false;

            StartCoroutine(ShowTxt());
        }

	}

    IEnumerator ShowTxt() {

        if (count == 0) {

            iTween.MoveTo(GameObject.Find("Txt1"), iTween.Hash("y", 2.42f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(1.5f);

            // The glass becomes usable only once the first caption has landed, 1.5 s after Start.
            GameObject.Find("Glass").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 1);
            count++;

        } else {

            iTween.MoveTo(GameObject.Find("Txt1"), iTween.Hash("y", -5.44f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));

            for (float i = 0; i <= 1.5f; i += 0.1f) {
                // Alpha drops by 0.15 per 0.1 s step, so an opaque caption is invisible after 7
                // steps (1 − 7 × 0.15 < 0).
                GameObject.Find("Txt1").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, GameObject.Find("Txt1").GetComponent<tk2dSprite>().color.a - 0.15f);
                yield return new WaitForSeconds(0.1f);
            }

            iTween.MoveTo(GameObject.Find("Txt2"), iTween.Hash("y", 2.42f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(1.5f);

            GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 1);
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;

            GameObject.Find("RateUs").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 1);
            GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = true;

            GameObject.Find("Home").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 1);
            GameObject.Find("Home").GetComponent<tk2dButton>().enabled = true;
        }

    }

    void Back() {

        // This goes to the previous build index, so this scene must directly follow its
        // predecessor in the build order.
        Application.LoadLevel(Application.loadedLevel - 1);

        AdsHandler.ShowInterstatialAd();

    }

    void Home() {
        Application.LoadLevel(0);

        AdsHandler.ShowInterstatialAd();
    }

    void RateUs() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quarobex.frozenslushies.ice.food.slushy.maker");
    }

    public void OnMousePress() {

        if (!isComplete) {
            GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 0);
            isStartFiling = true;
            // Stopping the stored chain first keeps two chains from shrinking the slush at once,
            // which would double the rate.
            if (filling != null) StopCoroutine(filling);
            filling = StartCoroutine(StartFillingGlass());
        }

    }

    /// <summary>
    /// Re-runs itself every 0.1 s while isStartFiling stays true; releasing clears the flag, so the
    /// chain ends at its next check, and a new press stops the chain before starting its own.
    /// </summary>
    IEnumerator StartFillingGlass() {

        if (isStartFiling) {

            GameObject.Find("Slush").transform.localScale = new Vector3(
                GameObject.Find("Slush").transform.localScale.x - 0.01f,
                GameObject.Find("Slush").transform.localScale.y - 0.01f,
                1);

            yield return new WaitForSeconds(0.1f);
            filling = StartCoroutine(StartFillingGlass());
        }

        yield return null;

    }

    public void OnMouseRelese() {

        isStartFiling = false;

        if (!isComplete) {

            // Indi1 reappears only while the slush is unfinished; after completion it stays
            // hidden.
            GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 1);

        }

    }

}
