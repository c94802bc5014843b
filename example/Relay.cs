using UnityEngine;

/// <summary>
/// The wiring that a scene makes without code (a UI button's click, an event trigger's press, drag
/// and release): passes the pointer's messages on to the level's script, with the choice's value.
/// </summary>
public class Relay : MonoBehaviour {

    public GameObject target;
    public string press, drag, release, value;

    void OnMouseDown() => Send(press);

    void OnMouseDrag() => Send(drag);

    void OnMouseUp() => Send(release);

    void Send(string message) {
        if (message != null) {
            target.SendMessage(message, value);
        }
    }
}
