// Stand-in for the 2D Toolkit add-on's button (not the add-on): a click while it is enabled sends
// messageName to targetObject. The level sets both.
using UnityEngine;

public class tk2dButton : MonoBehaviour {
    public GameObject targetObject;
    public string messageName;

    void OnMouseUp() => targetObject.SendMessage(messageName);
}
