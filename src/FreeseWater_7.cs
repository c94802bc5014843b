/*
 * Drives the freezer step as a chain of button handlers. The first Freeser call makes the tray
 * draggable. PlaceTray swaps the tray for its colour copy and enables the door. Door runs a 4 s
 * freeze bar that re-enables the freezer button. The second Freeser call brings out the frozen
 * tray and, 1.5 s later, the next button.
 */
using UnityEngine;
using System.Collections;

public class FreeseWater_7 : MonoBehaviour {

    private int count;

	void Start () {
        // The door stays disabled until closeFreser enables it after the tray has been placed.
        GameObject.Find("door").GetComponent<tk2dButton>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void Freeser() {
        GameObject.Find("Freser").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("Freser").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        GameObject.Find("door").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        // count is 0 only on the first call; every later call takes the frozen-tray branch.
        if (count == 0) {
            GameObject.Find("Indi3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Tray").AddComponent<Drag>();
            count++;
        } else {
            GameObject.Find("BarBg").SetActive(false);

            GameObject.Find("Tray").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            // The frozen sprite name is the tray colour plus "f", looked up in the sprite
            // collection of the GoingNext object.
            GameObject.Find("Tray").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("GoingNext").GetComponent<tk2dSprite>().Collection, GameManager.Instance.Traycolor + "f");
            GameObject.Find(GameManager.Instance.Traycolor + "_").SetActive(false);

            iTween.MoveTo(GameObject.Find("Tray"), iTween.Hash("x", -1.646f, "y", 0.77f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

            // The 1.5 s delay outlasts the 1 s tray move, so the button appears after the tray
            // settles.
            Invoke("showNextButton", 1.5f);
        }
    }

    void showNextButton() {

        GameObject.Find("ParticleSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Particle").GetComponent<ParticleSystem>().Play();

        GameObject.Find("Next").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Next").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, 1);

        GameObject.Find("Indi5").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

    }

    void Door() {
        GameObject.Find("door").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        GameObject.Find("Freser").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        GameObject.Find("door").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("Indi4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        StartCoroutine(IceFreeseTime());
    }

    IEnumerator IceFreeseTime() {

        GameObject.Find("BarBg").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        // The bar fills on x over 4 s, matching the wait below, so the freezer button unlocks as
        // the bar completes.
        iTween.ScaleTo(GameObject.Find("Bar"), iTween.Hash("x", 1, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(4f);

        GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("Freser").GetComponent<tk2dButton>().enabled = true;
    }

    public void PlaceTray() {

        GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // GameObject.Find skips inactive objects, so the colour-named object cannot be found again
        // after this. The Tray turns transparent while the colour+"_" copy becomes visible.
        GameObject.Find(GameManager.Instance.Traycolor).SetActive(false);
        GameObject.Find("Tray").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find(GameManager.Instance.Traycolor + "_").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        StartCoroutine(closeFreser());

    }

    IEnumerator closeFreser() {

        // The transparent Tray still moves here, so Freeser later reveals it at this spot before
        // moving it out.
        iTween.MoveTo(GameObject.Find("Tray"), iTween.Hash("x",-0.595f,"y",4.45f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);

        GameObject.Find("Indi4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("door").GetComponent<tk2dButton>().enabled = true;

    }
    void MoveNext() {
        // Tray becomes a sibling of the 7=FreeseWater object before the next scene loads.
        GameObject.Find("Tray").transform.parent = GameObject.Find("7=FreeseWater").transform.parent;

        Application.LoadLevel(Application.loadedLevel + 1);

        AdsHandler.ShowInterstatialAd();
    }
}
