/*
 * Makes a sprite follow the mouse while pressed and snap back on release, serving as drag-and-drop
 * input for several scenes chosen by build index. OnMouseDown records the grab offset and start
 * position and swaps hint sprites. OnMouseDrag moves the object each frame and, depending on the
 * loaded level, tests its new position against named zone renderers and calls the matching scene
 * script. OnMouseUp restores the hints and the position. Each handler ends by raising its own
 * event, so subscribers run after the scene logic.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
[DisallowMultipleComponent]
public class Drag : MonoBehaviour
{
    private float my1;
    private float my2;
    public GameObject Rect1;

    /// <summary>
    /// Only z is read, as the depth handed to ScreenToWorldPoint in both OnMouseDown and
    /// OnMouseDrag, so the grab offset and the drag positions are computed at the same depth.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the pointer at press time, added back on every drag
    /// frame so the object does not jump to centre on the cursor.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Static, so one value is shared by every Drag instance: the position of whichever object was
    /// pressed last, restored in OnMouseUp.
    /// </summary>
    public static Vector2 setPosOnUP;

    /// <summary>
    /// Raised at the end of the matching mouse handler, after all level-specific work; null when
    /// nothing has subscribed, hence the checks before invoking.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private void OnMouseDown()
    {
        // Example: object at (2,1), pointer maps to (1.5,1), so offset is (0.5,0); dragging the
        // pointer to (3,2) later puts the object at (3.5,2).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        setPosOnUP = gameObject.transform.position;

        // Alpha 0 hides a hint sprite and alpha 1 shows it; on these levels Indi1 is hidden and
        // Indi2 shown for the length of the drag.
        if (Application.loadedLevel == 5 || Application.loadedLevel == 4 || Application.loadedLevel == 7 || Application.loadedLevel == 8)
        {
            GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }

        if (Application.loadedLevel == 6)
        {
            GameObject.Find("Indi3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

            // Raises the dragged sprite's sorting order to 30 so it draws above the other level-6
            // sprites it passes over.
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 30;
        }

        // Runs after the level-6 block above, so on the second pass (IsSecond) it overrides that
        // swap and leaves Indi3 shown and Indi2 hidden.
        if (Application.loadedLevel == 6 && GameManager.Instance.IsSecond)
        {
            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
            GameObject.Find("Indi3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }
            

        if (ActionDownEvent != null) ActionDownEvent();
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // The new position is the pointer's world point plus the stored offset; every zone test
        // below uses this object position, not the raw pointer.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = curPosition;

        if (Application.loadedLevel == 4)
        {
            // Flavor strings are matched exactly; Banana and PineApple share zone rect for s1,
            // then PineApple uses rect1 and Banana rect2 for s3. Any other string skips cutting
            // entirely.
            if (GameManager.Instance.SlushFlavor == "Banana" || GameManager.Instance.SlushFlavor == "PineApple")
            {
                // Strict inequalities, so a position exactly on a bounds edge does not count as
                // inside. These checks repeat on every drag frame, so CutThings is called again
                // for each frame spent in a zone.
                if (curPosition.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
                {
                    GameObject.Find("5=FruitCutting").GetComponent<FruitCutting_5>().CutThings("s1", false);
                }

                if (GameManager.Instance.SlushFlavor == "PineApple")
                {
                    if (curPosition.x > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.y)
                    {
                        GameObject.Find("5=FruitCutting").GetComponent<FruitCutting_5>().CutThings("s3", false);
                    }
                }
                else
                {
                    if (curPosition.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y)
                    {
                        GameObject.Find("5=FruitCutting").GetComponent<FruitCutting_5>().CutThings("s3", false);
                    }
                }
            }

            // Orrange and Kiwi use their own zones rect3 and rect5 and pass true instead of false
            // to CutThings.
            if (GameManager.Instance.SlushFlavor == "Orrange" || GameManager.Instance.SlushFlavor == "Kiwi")
            {
                if (curPosition.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y)
                {
                    GameObject.Find("5=FruitCutting").GetComponent<FruitCutting_5>().CutThings("s1", true);
                }

                if (curPosition.x > GameObject.Find("rect5").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect5").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect5").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect5").GetComponent<Renderer>().bounds.max.y)
                {
                    GameObject.Find("5=FruitCutting").GetComponent<FruitCutting_5>().CutThings("s3", true);
                }
            }
        }

        // The four zones map to slots 1 to 4 (rect to 1, rect1 to 2, rect2 to 3, rect3 to 4), and
        // the zone's name is passed along with its slot.
        if (Application.loadedLevel == 5)
        {
            if (curPosition.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                // The matched zone is moved to local position (25,25,0) before BottleReach is
                // called.
                GameObject.Find("rect").transform.localPosition = new Vector3(25, 25, 0);
                GameObject.Find("6=IcingTray").GetComponent<IcingTray_6>().BottleReach(1, "rect");

                GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                // Destroy takes effect at the end of the frame, so the remaining zone tests and
                // ActionMoveEvent still run in this call; once the component is gone its OnMouseUp
                // no longer snaps the object back.
                Destroy(gameObject.GetComponent<Drag>());
            }
            if (curPosition.x > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("rect1").transform.localPosition = new Vector3(25, 25, 0);
                GameObject.Find("6=IcingTray").GetComponent<IcingTray_6>().BottleReach(2, "rect1");

                GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                Destroy(gameObject.GetComponent<Drag>());
            }
            if (curPosition.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("rect2").transform.localPosition = new Vector3(25, 25, 0);
                GameObject.Find("6=IcingTray").GetComponent<IcingTray_6>().BottleReach(3, "rect2");

                GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                Destroy(gameObject.GetComponent<Drag>());
            }
            if (curPosition.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("rect3").transform.localPosition = new Vector3(25, 25, 0);
                GameObject.Find("6=IcingTray").GetComponent<IcingTray_6>().BottleReach(4, "rect3");

                GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        if (Application.loadedLevel == 6)
        {
            if (curPosition.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                // On level 6 there is a single zone; reaching it hands off to PlaceTray and ends
                // dragging for this object.
                GameObject.Find("7=FreeseWater").GetComponent<FreeseWater_7>().PlaceTray();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        if (Application.loadedLevel == 7)
        {
            if (curPosition.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                // Passes this object's name so mixingFruit_8 can tell which item entered the jug
                // zone.
                GameObject.Find("8=mixingFruit").GetComponent<mixingFruit_8>().FillJug(gameObject.name);
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        if (Application.loadedLevel == 8)
        {
            if (curPosition.x > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("rect").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("rect").GetComponent<Renderer>().bounds.max.y)
            {
                GameObject.Find("9=Grinding").GetComponent<Grinding_9>().PlaceJug();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        // Fires every drag frame, including the frame in which a zone was reached and the
        // component was queued for destruction.
        if (ActionMoveEvent != null) ActionMoveEvent();
    }

    private void OnMouseUp()
    {
        // Reverses the press-time hint swap: Indi1 is shown again and Indi2 hidden.
        if (Application.loadedLevel == 5 || Application.loadedLevel == 4 || Application.loadedLevel == 7 || Application.loadedLevel == 8)
        {
            GameObject.Find("Indi1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        }

        if (Application.loadedLevel == 6)
        {
            GameObject.Find("Indi3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        }

        if (Application.loadedLevel == 6)
        {
            GameObject.Find("Indi3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("Indi2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        }

        Cursor.visible = true;
        // Returns the object to the shared setPosOnUP value, which is the position recorded at
        // press time unless another Drag was pressed since.
        gameObject.transform.position = setPosOnUP;

        if (ActionUpEvent != null) ActionUpEvent();
    }
}
