// Stand-in for the Unity engine: the player loop, trigger physics, coroutines, time, input and
// scene loading. The host (example/) registers the build's scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// One frame is one physics step of this many seconds.
        /// </summary>
        public const float FixedDelta = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static double now;
        internal static int activeScene = -1;
        internal static int pendingScene = -1;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Behaviour, Behaviour)> touching = new HashSet<(Behaviour, Behaviour)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        /// <summary>
        /// The objects of the loaded scene, active or not, prefabs left out.
        /// </summary>
        public static IEnumerable<GameObject> Objects => objects;

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>
        /// Keeps an object and its children out of the scene, to be copied by Instantiate.
        /// </summary>
        public static void Prefab(GameObject original)
        {
            original.inScene = false;
            foreach (var t in Tree(original)) objects.Remove(t.gameObject);
        }

        static IEnumerable<Transform> Tree(GameObject root) =>
            new[] { root.transform }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        public static void Run(float seconds)
        {
            // Each frame here is exactly one fixed step, so FixedUpdate and Update run once per
            // frame; Unity's frames vary in length and may run FixedUpdate zero or several times.
            for (int i = 0; i < Math.Round(seconds / FixedDelta); i++) Step();
        }

        public static void Step()
        {
            now += FixedDelta;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in live)
            {
                if (!m.started && Live(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (var m in live) if (Live(m)) Call(m, "FixedUpdate");
            Physics();
            foreach (var m in live) if (Live(m)) Call(m, "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.due <= now + 1e-6 && routines.Contains(r) && !Advance(r)) routines.Remove(r);
            }
            Input.mouseButtonDown = false;
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        static bool Live(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy;

        /// <summary>
        /// Destroys the current scene's objects and builds the scene with that build index now; the
        /// player does this for scene 0 at launch, SceneManager at the end of a frame.
        /// </summary>
        public static void LoadScene(int index)
        {
            pendingScene = -1;
            if (!scenes.TryGetValue(index, out var build))
            {
                Debug.LogError("Scene with build index " + index + " is not in the build");
                return;
            }
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            activeScene = index;
            build();
            foreach (var root in objects.Where(o => o.transform.parent == null).ToArray()) Awaken(root);
        }

        /// <summary>
        /// Awake (the first time) and OnEnable for every object of the tree now active.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
                if (m.enabled && go.activeInHierarchy) Call(m, "OnEnable");
            }
            foreach (var child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        internal static void Call(MonoBehaviour m, string name, object arg = null)
        {
            var key = (m.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.LogError(e.InnerException);
            }
        }

        internal static GameObject Instantiate(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, parent, map);
            copy.name = original.name + "(Clone)";
            // References to objects inside the copied tree point at their copies, as in Unity.
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var t = component.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(component) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(component, mapped);
                    }
                }
            }
            Awaken(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, active = original.active };
            go.transform.Attach(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localEulerAngles = original.transform.localEulerAngles;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones too, and
                // shares lists and other references with the original; Unity's Instantiate copies
                // serialized data only and gives the copy its own lists.
                var copy = component.Copy();
                copy.gameObject = go;
                if (copy is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (var child in original.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Destruction takes effect at once and calls no OnDisable or OnDestroy, whereas Unity
        /// destroys at the end of the frame and sends both.
        /// </summary>
        internal static void Destroy(GameObject go)
        {
            if (go.destroyed) return;
            go.transform.Attach(null);
            foreach (var t in Tree(go).ToArray())
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            StopDeadCoroutines();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits on the
        /// engine's clock.
        /// </summary>
        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            // Any yielded value other than WaitForSeconds waits one frame; Unity instead runs a
            // yielded IEnumerator or Coroutine as a nested coroutine.
            r.due = now + Math.Max(r.body.Current is WaitForSeconds wait ? wait.seconds : 0, 0.001);
            return true;
        }

        internal static void StopDeadCoroutines() => routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);

        /// <summary>
        /// Sends OnTriggerEnter2D/OnTriggerEnter to both objects when two enabled box colliders
        /// begin to overlap, and OnTriggerExit when two 3D ones stop.
        /// </summary>
        static void Physics()
        {
            // Any two enabled boxes trigger here, with no Rigidbody or isTrigger needed as in
            // Unity.
            var colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Behaviour>().Where(c => c.enabled && (c is BoxCollider2D || c is BoxCollider))).ToList();
            var overlapping = new HashSet<(Behaviour, Behaviour)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Overlap(colliders[i], colliders[j])) overlapping.Add((colliders[i], colliders[j]));
                }
            }
            var entered = overlapping.Where(p => !touching.Contains(p)).ToList();
            var exited = touching.Where(p => !overlapping.Contains(p)).ToList();
            touching = overlapping;
            foreach (var (a, b) in entered) Trigger(a, b, a is BoxCollider2D ? "OnTriggerEnter2D" : "OnTriggerEnter");
            // Pairs of 2D boxes that stop overlapping send nothing, whereas Unity sends
            // OnTriggerExit2D.
            foreach (var (a, b) in exited) if (a is BoxCollider) Trigger(a, b, "OnTriggerExit");
        }

        static void Trigger(Behaviour a, Behaviour b, string message)
        {
            if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
            a.gameObject.SendMessage(message, b);
            if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) b.gameObject.SendMessage(message, a);
        }

        static bool Overlap(Behaviour a, Behaviour b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            if (a is BoxCollider2D a2 && b is BoxCollider2D b2)
                return Math.Abs(pa.x - pb.x) * 2 < a2.size.x + b2.size.x && Math.Abs(pa.y - pb.y) * 2 < a2.size.y + b2.size.y;
            if (a is BoxCollider a3 && b is BoxCollider b3)
                return Math.Abs(pa.x - pb.x) * 2 < a3.size.x + b3.size.x && Math.Abs(pa.y - pb.y) * 2 < a3.size.y + b3.size.y
                    && Math.Abs(pa.z - pb.z) * 2 < a3.size.z + b3.size.z;
            return false;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always the fixed step, whereas Unity's deltaTime is the length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FixedDelta;
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host; mouseButtonDown lasts one frame.
        /// </summary>
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;

        /// <summary>
        /// Buttons other than 0 always read false here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };

        /// <summary>
        /// The scene is swapped at the end of the current frame.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}
