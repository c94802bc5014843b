// Stand-in for the Unity engine's player loop (not a rebuild), and the host's side of it: the host
// registers a builder for each level, steps frames at a fixed 1/60 s and moves one pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    // A running coroutine, as StartCoroutine hands it back for StopCoroutine.
    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal int resumeFrame;
    }

    public static class Engine {
        public const float FrameTime = 1f / 60;

        // Every line that the game and the stand-ins log, in order.
        public static readonly List<string> Log = new List<string>();

        // Builds a level's objects, as the engine loads a scene.
        public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static int? pendingLevel;
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static int frame;
        static GameObject pressed;

        // A fresh world: no objects, no level, frame 0.
        public static void Reset() {
            objects.ToList().ForEach(Kill);
            destroying.Clear();
            routines.Clear();
            Log.Clear();
            Levels.Clear();
            pendingLevel = null;
            pressed = null;
            frame = 0;
            Application.loadedLevel = 0;
        }

        // One frame: pointer drag, Start, Update, coroutines and invokes, then destroys and the level load.
        public static void Step() {
            frame++;
            if (pressed != null) {
                Mouse("OnMouseDrag");
            }
            List<MonoBehaviour> live = Live(objects).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started)) {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b != null && b.enabled)) {
                Call(behaviour, "Update");
            }
            foreach (Coroutine routine in routines.ToList()) {
                if (routine.owner == null) {
                    routines.Remove(routine);
                } else if (frame >= routine.resumeFrame) {
                    Resume(routine);
                }
            }
            destroying.ToList().ForEach(Kill);
            destroying.Clear();
            if (pendingLevel is int level) {
                pendingLevel = null;
                Load(level);
            }
        }

        public static void Press(GameObject target) {
            pressed = target;
            Input.mousePosition = target.transform.position;
            Mouse("OnMouseDown");
        }

        public static void MovePointer(Vector3 position) => Input.mousePosition = position;

        public static void Release() {
            Mouse("OnMouseUp");
            pressed = null;
        }

        // Reaches the enabled behaviours of an active pressed object that has an enabled collider.
        static void Mouse(string message) {
            if (pressed != null && pressed.activeInHierarchy && pressed.components.OfType<Collider2D>().Any(c => c.enabled)) {
                foreach (MonoBehaviour behaviour in Live(new[] { pressed }).ToList()) {
                    Call(behaviour, message);
                }
            }
        }

        static IEnumerable<MonoBehaviour> Live(IEnumerable<GameObject> from) =>
            from.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled);

        static void Load(int level) {
            List<GameObject> leaving = objects.Where(o => !o.transform.root.gameObject.survives).ToList();
            foreach (MonoBehaviour behaviour in Live(leaving).ToList()) {
                Call(behaviour, "OnDisable");
            }
            leaving.ForEach(Kill);
            Application.loadedLevel = level;
            Debug.Log("level " + level);
            Levels[level]();
        }

        static void Kill(Object target) {
            if (target is null || target.destroyed) {
                return;
            }
            target.destroyed = true;
            if (target is GameObject go) {
                objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ToList().ForEach(child => Kill(child.gameObject));
                go.transform.parent?.children.Remove(go.transform);
            } else if (target is Component component) {
                component.gameObject.components.Remove(component);
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body) {
            var routine = new Coroutine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
            return routine;
        }

        internal static void Stop(Coroutine routine) => routines.Remove(routine);

        // null resumes next frame, WaitForSeconds after that time.
        static void Resume(Coroutine routine) {
            if (!routine.body.MoveNext()) {
                routines.Remove(routine);
            } else if (routine.body.Current is WaitForSeconds wait) {
                routine.resumeFrame = frame + Math.Max(1, (int)Math.Ceiling(wait.seconds / FrameTime - 1e-3));
            } else {
                routine.resumeFrame = frame + 1;
            }
        }

        // Calls a method by name, whatever its access; a method that takes no value is called without it.
        internal static object Call(object target, string methodName, object value = null) {
            MethodInfo method = target.GetType().GetMethod(methodName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (method == null) {
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
