// Stand-in for the Unity engine's player loop. Host is not Unity API: it holds the few
// host-facing members in one place (Open, Step, the key, mouse and axis feeds, LastDrawn), through
// which the example and the tests play the engine's part, and the loop's own bookkeeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Routine
        {
            public IEnumerator body;
            public int frame;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame;
        internal static string pendingLevel;

        /// <summary>What GUI.DrawTexture drew last: there is no renderer.</summary>
        public static (Rect position, Texture image, Color color) LastDrawn { get; internal set; }

        /// <summary>Removes every object, kept ones too, and opens the named scene, empty.</summary>
        public static void Open(string scene)
        {
            foreach (GameObject obj in objects.ToList()) Remove(obj);
            doomed.Clear();
            pendingLevel = null;
            Input.Clear();
            Application.Enter(scene);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Press(KeyCode key) => Input.down.Add(key);
        public static void Release(KeyCode key) => Input.up.Add(key);
        public static void PressMouse(int button) => Input.mouseDown.Add(button);
        public static void ReleaseMouse(int button) => Input.mouseUp.Add(button);
        public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;

        /// <summary>
        /// Unity runs FixedUpdate zero or more times per frame, before Update, and may call OnGUI
        /// several times per frame. This loop calls each of them exactly once per frame, with
        /// FixedUpdate after OnGUI.
        /// </summary>
        static void Frame()
        {
            ForEachScript(s => { if (!s.started) { s.started = true; Call(s, "Start", null); } });
            ForEachScript(s => Call(s, "Update", null));
            // Because Advance goes through ForEachScript, a disabled script's coroutines pause
            // here. Unity keeps running a coroutine after its MonoBehaviour is disabled.
            ForEachScript(Advance);
            ForEachScript(s => Call(s, "OnGUI", null));
            // One physics step a frame: FixedUpdate, then the bodies move.
            ForEachScript(s => Call(s, "FixedUpdate", null));
            foreach (Rigidbody body in Live().SelectMany(o => o.components.OfType<Rigidbody>()))
                body.Move(Time.deltaTime);
            foreach (var entry in doomed.Where(d => d.due <= Time.time).ToList())
            {
                doomed.Remove(entry);
                if (entry.target is GameObject obj) Remove(obj);
                else if (entry.target is Component component) component.gameObject.components.Remove(component);
            }
            Input.Clear();
            frame++;
            if (pendingLevel == null) return;
            foreach (GameObject obj in objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Remove(obj);
            Application.Enter(pendingLevel);
            pendingLevel = null;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToList();

        static void ForEachScript(Action<MonoBehaviour> action)
        {
            foreach (GameObject obj in Live())
                foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList())
                    if (obj.alive && obj.activeInHierarchy && script.enabled) action(script);
        }

        internal static void Call(MonoBehaviour script, string name, object argument)
        {
            Type type = script.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                method = type.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                messages[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a script callback and carries on. Here the
                // exception is rethrown with its original stack trace, which ends the run.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Wake(MonoBehaviour script)
        {
            if (script.awoken) return;
            script.awoken = true;
            Call(script, "Awake", null);
        }

        internal static void WakeAll(GameObject root)
        {
            if (!root.activeInHierarchy) return;
            foreach (MonoBehaviour script in root.components.OfType<MonoBehaviour>().ToList()) Wake(script);
            foreach (Transform child in root.transform.children.ToList()) WakeAll(child.gameObject);
        }

        internal static void Run(MonoBehaviour script, IEnumerator body)
        {
            var routine = new Routine { body = body };
            script.routines.Add(routine);
            Resume(script, routine);
        }

        static void Advance(MonoBehaviour script)
        {
            foreach (Routine routine in script.routines.ToList())
            {
                if (routine.frame == frame) continue;
                object waiting = routine.body.Current;
                if (waiting is WaitForSeconds && Time.time < routine.due) continue;
                if (waiting is WWW request && !request.isDone) continue;
                Resume(script, routine);
            }
        }

        static void Resume(MonoBehaviour script, Routine routine)
        {
            routine.frame = frame;
            if (!routine.body.MoveNext()) { script.routines.Remove(routine); return; }
            if (routine.body.Current is WaitForSeconds wait) routine.due = Time.time + wait.seconds;
        }

        internal static void Doom(Object target, float delay) => doomed.Add((target, Time.time + delay));

        internal static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

        /// <summary>
        /// Unlike Unity's destruction, this calls neither OnDisable nor OnDestroy on the removed
        /// objects' scripts.
        /// </summary>
        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            obj.transform.parent?.children.Remove(obj.transform);
            foreach (Transform child in obj.transform.children.ToList()) Remove(child.gameObject);
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            source.transform.CopyTo(copy);
            foreach (Component component in source.components.Skip(1)) component.CopyTo(copy);
            if (parent != null)
            {
                copy.transform.parent = parent;
                copy.transform.localPosition = source.transform.localPosition;
                copy.transform.localRotation = source.transform.localRotation;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static GameObject Prefab(string path)
        {
            var prefab = new GameObject(path, typeof(ParticleSystem), typeof(Rigidbody));
            objects.Remove(prefab);
            return prefab;
        }
    }
}
