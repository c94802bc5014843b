/*
 * Parses one line as click NAME, hold NAME SECONDS, drag NAME ONTO, wait SECONDS or show NAME. It
 * plays the action by pressing, moving and releasing the engine's pointer and stepping frames.
 * Names go through GameObject.Find, so only active objects can be used; a missing one is reported
 * and no frame is stepped.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays one typed action with the engine's pointer and frames: click, hold, drag, wait, show.
/// </summary>
public static class Player {

    public static void Do(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        // Only wait with two words and hold with three carry a number. It is parsed with the
        // invariant culture, so 0.5 reads the same under any system locale.
        bool timed = words.Length == 2 && words[0] == "wait" || words.Length == 3 && words[0] == "hold";
        if (words.Length < 2 || words.Length > 3 || words.Length == 2 && (words[0] == "hold" || words[0] == "drag")
            || timed && !float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
            Console.WriteLine("unknown action " + line);
            return;
        }
        if (timed && words[0] == "wait") {
            Frames(Seconds(seconds));
            return;
        }
        GameObject target = Find(words[1]);
        if (target == null) {
            return;
        }
        switch (words[0]) {
            case "click":
                Engine.Press(target);
                // One frame while pressed, in which Engine.Step also sends OnMouseDrag, then one
                // more frame after release.
                Frames(1);
                Engine.Release();
                Frames(1);
                break;
            case "hold":
                Engine.Press(target);
                Frames(Seconds(seconds));
                Engine.Release();
                Frames(1);
                break;
            case "drag":
                GameObject onto = Find(words[2]);
                if (onto == null) {
                    return;
                }
                Engine.Press(target);
                Vector3 from = Input.mousePosition, to = onto.transform.position;
                // Press has put the pointer on the target. The 30 steps move it in equal parts,
                // with i = 30 landing exactly on onto's position, and each frame sends
                // OnMouseDrag.
                for (int i = 1; i <= 30; i++) {
                    Engine.MovePointer(from + (to - from) * (i / 30f));
                    Frames(1);
                }
                Engine.Release();
                Frames(1);
                break;
            case "show":
                Console.WriteLine(Show(target));
                break;
            default:
                Console.WriteLine("unknown action " + line);
                break;
        }
    }

    static string Show(GameObject target) {
        Transform t = target.transform;
        tk2dSprite sprite = target.GetComponent<tk2dSprite>();
        tk2dButton button = target.GetComponent<tk2dButton>();
        return string.Format(CultureInfo.InvariantCulture, "{0}: active {1}, position {2}, scale {3}, rotation {4:0.0}, sprite {5}, alpha {6:0.00}, button {7}",
            target.name, target.activeSelf, t.position, t.localScale, t.eulerAngles.z, sprite?.spriteName ?? "-",
            sprite == null ? 1 : sprite.color.a, button == null ? "-" : button.enabled ? "on" : "off");
    }

    static GameObject Find(string name) {
        GameObject found = GameObject.Find(name);
        if (found == null) {
            Console.WriteLine("no active object " + name);
        }
        return found;
    }

    /// <summary>
    /// Rounds to whole frames at 60 a second: 0.5 s gives 30 frames and 0.01 s gives 1. A negative
    /// time gives a negative count, so no frame runs.
    /// </summary>
    static int Seconds(float seconds) => (int)Math.Round(seconds / Engine.FrameTime);

    static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.Step();
        }
    }
}
