/*
 * Runs the glass-choice screen. The navigation buttons start hidden and disabled, and the content
 * panel makes one left-and-back sweep. Each glass click runs effect, which drops the chosen glass
 * into view, stores its name in GameManager and then reveals the buttons.
 */
using UnityEngine;
using System.Collections;

public class GlassSelection_3 : MonoBehaviour {

    public GameObject content;
    private bool canMoveContBack;
    private bool isrun;

    private bool canMoveCont = true;

    void Start() {
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        StartCoroutine(MoveIndication());
    }

    

    IEnumerator MoveIndication() {
        iTween.MoveTo(GameObject.Find("Indi1"), iTween.Hash("x", -1.65f, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
    }
    public void OnGlassBtnClick(string v) {
        StartCoroutine(effect(v));
    }

    IEnumerator effect(string v) {

        // isrun is false only for the first pick. Later picks first send the previous glass right
        // over 0.5 s and wait 0.6 s, so that tween ends before the sprite is swapped.
        if (isrun) {

            GameObject.Find("GlassMoveSound").GetComponent<AudioSource>().Play();

            iTween.MoveTo(GameObject.Find("SelectedGlass"), iTween.Hash("x", 5.19f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInBack));

            yield return new WaitForSeconds(0.6f);

        }

        isrun = true;

        // Resetting to y -7 makes every drop to -1.97 start from the same point.
        GameObject.Find("SelectedGlass").transform.localPosition = new Vector3(0f, -7, 0f);

        GameObject.Find("SelectedGlass").GetComponent<tk2dSprite>().SetSprite(v);
        GameObject.Find("SelectedGlass").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        GameManager.Instance.GlassName = v;

        iTween.MoveTo(GameObject.Find("SelectedGlass"), iTween.Hash("y", -1.97f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

        yield return new WaitForSeconds(0.5f);

        GameObject.Find("Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParticleSound").GetComponent<AudioSource>().Play();

        // Navigation unlocks once the glass has landed, 0.5 s after the drop starts.
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;

        GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);


    }

    /// <summary>
    /// Moving forward uses the build index and shows no interstitial, unlike the back button.
    /// </summary>
    void OnNextBtnClick() {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void OnBackBtnClick() {
        // Back returns to build index 0, not to the previous index.
        Application.LoadLevel(0);
        AdsHandler.ShowInterstatialAd();
    }
    void Update() {
        if (canMoveCont) {
            // This is the same one-time sweep as on the flavour screen: fixed 10-unit steps out to
            // x -610, then back to 0.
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
}
