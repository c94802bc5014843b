/*
 * Runs the fruit-cutting step. Start activates the fruit matching GameManager.SlushFlavor, and
 * MoveFruit slides it in, then brings in the knife and makes it draggable. CutThings moves slice
 * s1 or s3 to one of two pose sets chosen by isBig. isFirst and isSecond persist between calls, so
 * once both slices have moved, in either order, it hides Indi2, plays the effect and schedules the
 * next scene.
 */
using UnityEngine;
using System.Collections;

public class FruitCutting_5 : MonoBehaviour {

    public GameObject Banana, Orrabge, pineapple, kiwi;

    private bool isSecond,isFirst,isRun;
    
	// Use this for initialization
	void Start () {

        // The strings must match exactly, including "Orrange". An unmatched flavour activates no
        // fruit, and MoveFruit then only moves the knife.
        if(GameManager.Instance.SlushFlavor == "Banana") {
            Banana.SetActive(true);

        } else if(GameManager.Instance.SlushFlavor == "Orrange") {
            Orrabge.SetActive(true);

        } else if(GameManager.Instance.SlushFlavor == "PineApple") {
            pineapple.SetActive(true);

        } else if(GameManager.Instance.SlushFlavor == "Kiwi") {
            kiwi.SetActive(true);

        }

        StartCoroutine(MoveFruit());

    }

    IEnumerator MoveFruit() {

        if(Banana.activeSelf) {
            iTween.MoveTo(Banana, iTween.Hash("x", -0.7420459f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        } else if(Orrabge.activeSelf) {
            iTween.MoveTo(Orrabge, iTween.Hash("x", -0.88f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        } else if(pineapple.activeSelf) {
            iTween.MoveTo(pineapple, iTween.Hash("x", -1.468674f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        } else if(kiwi.activeSelf) {
            iTween.MoveTo(kiwi, iTween.Hash("x", -0.9438872f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }

        // Each wait covers a 1.5 s tween, so the knife becomes draggable 3 s after Start.
        yield return new WaitForSeconds(1.5f);

        iTween.MoveTo(GameObject.Find("Knife"), iTween.Hash("x",1.2f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));

        yield return new WaitForSeconds(1.5f);

        GameObject.Find("Knife").AddComponent<Drag>();
        GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

    }

    public void CutThings(string name, bool isBig) {

        // This runs on every cut, and the whole fruit is found by the flavour name, so that object
        // must be named exactly like the flavour.
        GameObject.Find(GameManager.Instance.SlushFlavor).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        if(isBig) {

            // Names other than s1 and s3 move nothing but still reach the finish check below.
            if(name == "s1") {
                move(name, -1.476f, -0.8284f, 23.85f);
                isFirst = true;
            }

            if(name == "s3") {
                move(name, 1.2139f, -0.7149f, -28.83f);
                isSecond = true;
            }

        } else {


            if(name == "s1") {
                move(name, -1.21f, -0.18f, 22.58f);
                isFirst = true;
            }

            if(name == "s3") {
                move(name, 1.912f, -0.346f, -15.14f);
                isSecond = true;
            }

        }

        if(isFirst & isSecond & !isRun) {

            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

            if(!GameObject.Find("particleSound").GetComponent<AudioSource>().isPlaying) {
                GameObject.Find("particleSound").GetComponent<AudioSource>().Play();
                GameObject.Find("Particle").GetComponent<ParticleSystem>().Play();

                isRun = true;
            }

            // The 1 s delay lets the effect start before the scene changes.
            Invoke("MoveNext", 1f);
        }

    }

    void move(string name, float x, float y, float z) {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", x, "y", y, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        // The position and rotation tweens share 0.5 s linear timing, so each slice slides and
        // turns together; only the z rotation is set.
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", z, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    void MoveNext() {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    
	// Update is called once per frame
	void Update () {
	
	}

}
