// Stand-in for the iTween add-on (not the library): MoveTo, RotateTo and ScaleTo change an object over
// frames as a component on it, interpolating linearly whatever the ease; keys are case-insensitive.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
    public enum EaseType { linear, easeOutSine, easeOutBack, easeInBack, easeOutBounce, easeOutElastic, easeInOutElastic }

    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float time, elapsed;
    bool backwards;

    public static Hashtable Hash(params object[] args) {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "position", args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotation", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void Stop(GameObject target) => target.components.OfType<iTween>().ToList().ForEach(t => t.End());

    // A new tween of the same kind replaces the running one; an axis not named keeps its value.
    static void Launch(GameObject target, string kind, Hashtable args) {
        target.components.OfType<iTween>().Where(t => t.kind == kind).ToList().ForEach(t => t.End());
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.from = tween.Value;
        Vector3 to = args[kind] is Vector3 vector ? vector : tween.from;
        to = new Vector3(Axis(args, "x", to.x), Axis(args, "y", to.y), Axis(args, "z", to.z));
        tween.to = to;
        // The delay and oncompleteparams keys are ignored here, unlike iTween, which waits out the
        // delay before starting and passes oncompleteparams with the oncomplete message.
        tween.time = args.Contains("speed") ? (to - tween.from).magnitude / Axis(args, "speed", 0) : Axis(args, "time", 1);
    }

    static float Axis(Hashtable args, string key, float otherwise) => args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;

    Vector3 Value {
        get => kind == "scale" ? transform.localScale : kind == "rotation" ? transform.eulerAngles
            : args["islocal"] is true ? transform.localPosition : transform.position;
        set {
            if (kind == "scale") {
                transform.localScale = value;
            } else if (kind == "rotation") {
                transform.eulerAngles = value;
            } else if (args["islocal"] is true) {
                transform.localPosition = value;
            } else {
                transform.position = value;
            }
        }
    }

    void Update() {
        elapsed += Time.deltaTime;
        float t = elapsed >= time - 1e-4f ? 1 : elapsed / time;
        Value = backwards ? to + (from - to) * t : from + (to - from) * t;
        if (t < 1) {
            return;
        }
        elapsed = 0;
        var loop = args["looptype"] is LoopType type ? type : LoopType.none;
        if (loop == LoopType.pingPong) {
            backwards = !backwards;
        } else if (loop == LoopType.none) {
            End();
            if (args["oncomplete"] is string method) {
                ((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage(method);
            }
        }
    }

    void End() {
        enabled = false;
        Destroy(this);
    }
}
