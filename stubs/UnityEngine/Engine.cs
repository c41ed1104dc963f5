// Stand-in for the engine's player loop (not Unity API; for the host and the tests): scenes built
// by registered builders, prefabs, frames with Start/Update, coroutines, Invoke by name, tweens,
// the end-of-frame destroy and scene load, and a reset of everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float at; }
        private sealed class Call { public MonoBehaviour owner; public string method; public float at; }

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Call> calls = new List<Call>();
        internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();
        private static readonly List<Action> answers = new List<Action>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        private static string pendingScene;
        private static bool building, buildingAsset;
        private static int frame;
        private static float now;

        public static string SceneName { get; private set; }

        /// <summary>A coroutine, Invoke, tween, server answer, scene load or Start is still pending.</summary>
        public static bool Waiting => routines.Count > 0 || calls.Count > 0 || tweens.Count > 0 || answers.Count > 0 || pendingScene != null
            || objects.Any(o => o.activeInHierarchy && o.components.OfType<MonoBehaviour>().Any(b => b.enabled && !b.started));

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabBuilders[path] = build;
        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        /// <summary>Runs the call on the next frame, as a server's answer arrives; it counts as waiting.</summary>
        internal static void NextFrame(Action call) => answers.Add(call);

        /// <summary>The scene's root objects in creation order.</summary>
        public static List<GameObject> Roots() => objects.Where(o => o.transform.parent == null).ToList();

        public static void Reset()
        {
            foreach (var root in Roots()) DestroyNow(root);
            objects.Clear(); toDestroy.Clear(); routines.Clear(); calls.Clear(); tweens.Clear(); answers.Clear();
            keysDown.Clear(); keysPressed.Clear();
            pendingScene = SceneName = null;
            frame = 0; now = 0; Time.timeScale = 1;
            PlayerPrefs.Unload();
        }

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            var due = answers.ToList();
            answers.Clear();

            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => Alive(b) && b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in live.Where(b => Alive(b) && b.enabled && b.started)) Send(b, "Update");

            foreach (var r in routines.ToList())
            {
                if (!Alive(r.owner)) routines.Remove(r);
                else if (frame >= r.frame && now >= r.at) Advance(r);
            }
            foreach (var c in calls.ToList())
            {
                if (!Alive(c.owner)) calls.Remove(c);
                else if (now >= c.at)
                {
                    calls.Remove(c);
                    Send(c.owner, c.method);
                }
            }
            foreach (var answer in due)
            {
                try { answer(); }
                catch (Exception e) { Debug.LogError(e); }
            }
            foreach (var t in tweens.ToList())
            {
                if (!t()) tweens.Remove(t);
            }

            foreach (var o in toDestroy.ToList()) DestroyNow(o as GameObject ?? ((Component)o).gameObject);
            toDestroy.Clear();
            keysDown.Clear();
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                foreach (var root in Roots().Where(r => !r.kept)) DestroyNow(root);
                SceneName = name;
                Build(scenes[name]);
            }
        }

        internal static void LoadScene(string name)
        {
            if (scenes.ContainsKey(name)) pendingScene = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        private static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var root in Roots()) Activate(root);
        }

        internal static GameObject Prefab(string path)
        {
            if (!prefabs.ContainsKey(path) && prefabBuilders.TryGetValue(path, out var build))
            {
                building = buildingAsset = true;
                try { prefabs[path] = build(); }
                finally { building = buildingAsset = false; }
            }
            return prefabs.TryGetValue(path, out var prefab) ? prefab : null;
        }

        internal static void Register(GameObject go)
        {
            if (!buildingAsset) objects.Add(go);
        }

        private static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Awake (the first time) and OnEnable for an object that became active, and its children.</summary>
        internal static void Activate(GameObject go)
        {
            if (building || go.destroyed || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (var child in go.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (building) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, "OnEnable");
        }

        /// <summary>Calls a message method by name, whatever its access; an exception is logged, as Unity does.</summary>
        internal static void Send(MonoBehaviour b, string method)
        {
            MethodInfo m = null;
            for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
            // The Coroutine handed back is an empty object with no link to the routine, whereas
            // Unity's handle can be passed to StopCoroutine or yielded to wait until that routine
            // ends.
            return new Coroutine();
        }

        private static void Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                routines.Remove(r);
                return;
            }
            r.frame = frame + 1;
            // Only WaitForSeconds delays by time; any other yielded value, a nested IEnumerator or
            // Coroutine included, just resumes the routine on the next frame without being run or
            // waited for, unlike Unity, which runs a yielded IEnumerator as a nested coroutine and
            // waits on a yielded Coroutine until it finishes.
            r.at = r.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            calls.Add(new Call { owner = owner, method = method, at = now + delay });

        internal static void Destroy(Object obj) => toDestroy.Add(obj);

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) Send(b, "OnDestroy");
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }

        internal static void Keep(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            go.kept = true;
        }

        internal static T Find<T>() where T : Object =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault(c => !c.destroyed);

        /// <summary>Clones a GameObject with its children and components; references and button
        /// listeners that point inside the original point at the clone's counterparts.</summary>
        internal static T Clone<T>(T original) where T : Object
        {
            // A Component original becomes null in the GameObject cast below, so only GameObjects
            // can be cloned here, while Unity's Instantiate also accepts a Component and returns
            // the matching component on the cloned object.
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            building = true;
            try
            {
                copy = CopyTree(original as GameObject, map);
                foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                    CopyFields(pair.Key, pair.Value, map);
            }
            finally { building = false; }
            Activate(copy);
            return copy as T;
        }

        private static GameObject CopyTree(GameObject go, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(go.name) { activeSelf = go.activeSelf };
            map[go] = copy;
            map[go.transform] = copy.transform;
            copy.transform.position = go.transform.position;
            copy.transform.localScale = go.transform.localScale;
            copy.transform.eulerAngles = go.transform.eulerAngles;
            foreach (var c in go.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType());
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in go.transform.children) CopyTree(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // Every instance field is copied, private and non-serialized ones included,
                // whereas Unity's Instantiate copies only serialized fields.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    else if (value is Button.ButtonClickedEvent clicked)
                    {
                        var copy = new Button.ButtonClickedEvent();
                        foreach (var l in clicked.listeners)
                            copy.AddListener(l.Target is Object target && map.TryGetValue(target, out var m) ? (Action)Delegate.CreateDelegate(typeof(Action), m, l.Method) : l);
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }
}
