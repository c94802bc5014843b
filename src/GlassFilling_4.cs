/*
 * Runs the flavour-choice screen. Start applies the glass chosen earlier, and the content panel
 * sweeps left and back once. A flavour click stores the flavour in GameManager and unlocks the
 * next and back buttons, which change scene and show an interstitial.
 */
using UnityEngine;
using System.Collections;

public class GlassFilling_4 : MonoBehaviour {

    public GameObject content;
    private bool canMoveContBack;
    private bool canMoveCont = true;

    void Start() {

        GameObject.Find("Glass").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.GlassName);

        // Navigation stays off until OnSBtnClick sets a flavour.
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        StartCoroutine(MoveIndication());

    }



    IEnumerator MoveIndication() {
        iTween.MoveTo(GameObject.Find("Indi1"), iTween.Hash("x", -1.65f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
    }

    void Update() {
        // The panel moves a fixed 10 units per frame, so the sweep takes longer at lower frame
        // rates. The outward leg ends at x -610 and the return at 0, after which both flags stay
        // false.
        if (canMoveCont) {
            content.GetComponent<RectTransform>().Translate(new Vector3(-10f, 0, 0));

            if (content.GetComponent<RectTransform>().localPosition.x <= -610f) {
                canMoveCont = false;
                canMoveContBack = true;
            }
        }

        if (canMoveContBack) {
            content.GetComponent<RectTransform>().Translate(new Vector3(10f, 0, 0));

            if (content.GetComponent<RectTransform>().localPosition.x >= 0f) {
                canMoveContBack = false;
            }
        }
    }

    public void OnSBtnClick(string v) {
        GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        // Repeat clicks overwrite the flavour, so later scenes read the last one chosen.
        GameManager.Instance.SlushFlavor = v;

        GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;

    }

    void OnNextBtnClick() {

        Application.LoadLevel(Application.loadedLevel + 1);

        AdsHandler.ShowInterstatialAd();
    }

    void OnBackBtnClick() {

        Application.LoadLevel(Application.loadedLevel - 1);

        AdsHandler.ShowInterstatialAd();
    }
}
