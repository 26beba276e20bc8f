// Stand-in for the part of the engine's editor and player that runs the scripts: the scene, prefabs,
// levels, the frame with its life-cycle calls, invokes, coroutines and triggers, and the input
// buttons a player would hold. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public float due; public int after; }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly HashSet<string> heldBefore = new HashSet<string>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float time;
        static int frame;
        static bool inFrame;
        static int? levelToLoad;

        // Registers what builds level index, for Application.LoadLevel.
        public static void Level(int index, Action build) => levels[index] = build;

        // Takes an object and its children out of the scene: nothing runs on it and the Find calls do
        // not see it, and Instantiate copies it into the scene.
        public static GameObject Prefab(GameObject original)
        {
            foreach (GameObject g in original.Tree(false))
            {
                g.inScene = false;
                scene.Remove(g);
            }
            return original;
        }

        public static void Hold(string buttonName, bool held = true)
        {
            if (held)
                Input.held.Add(buttonName);
            else
                Input.held.Remove(buttonName);
        }

        public static void Axis(string axisName, float value) => Input.axes[axisName] = value;

        // The platform the player runs on, for Application.platform; it holds until the host changes it.
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

        // How the player ends each ad shown; watched to the end unless the host chooses otherwise.
        public static Advertisements.ShowResult AdResult = Advertisements.ShowResult.Finished;

        public static void Clear()
        {
            foreach (GameObject g in scene)
                g.destroyed = true;
            scene.Clear();
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            Input.held.Clear();
            Input.axes.Clear();
            levelToLoad = null;
            Time.timeScale = 1;
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step / 2; t += step)
                Frame(step);
        }

        public static void Frame(float seconds = 0.02f)
        {
            inFrame = true;
            frame++;
            // Every frame lasts exactly the given seconds, scaled by timeScale, rather than a
            // measured frame time as in the engine.
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Input.down.Clear();
            Input.down.UnionWith(Input.held.Except(heldBefore));
            heldBefore.Clear();
            heldBefore.UnionWith(Input.held);

            Starts();
            Triggers();
            Starts();
            foreach (Behaviour b in Live().SelectMany(g => g.components).OfType<Behaviour>().ToArray())
            {
                if (!b.enabled || !b.gameObject.activeInHierarchy)
                    continue;
                if (b is NavMeshAgent agent)
                    agent.Walk();
                else if (b is MonoBehaviour m && m.started)
                    Call(m, "Update");
            }
            foreach (Timer t in invokes.Where(t => t.due <= time).ToArray())
            {
                if (!invokes.Contains(t))
                    continue;
                if (t.repeat < 0)
                    invokes.Remove(t);
                else
                    t.due += t.repeat;
                Call(t.owner, t.method);
            }
            foreach (Routine r in routines.Where(r => r.after < frame && r.due <= time).ToArray())
                if (routines.Contains(r))
                    Step(r);
            foreach (MonoBehaviour m in Scripts().Where(m => m.started))
                Call(m, "LateUpdate");

            foreach (GameObject g in doomed.ToArray())
                Kill(g);
            doomed.Clear();
            inFrame = false;
            if (levelToLoad != null)
                Load(levelToLoad.Value);
        }

        // Start once, before the script's first Update: those a trigger switched on start in that frame.
        static void Starts()
        {
            foreach (MonoBehaviour m in Scripts().Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
        }

        internal static GameObject[] Live() => scene.Where(g => !g.destroyed && g.activeInHierarchy).ToArray();

        static MonoBehaviour[] Scripts() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToArray();

        internal static void Enter(GameObject g)
        {
            g.inScene = true;
            scene.Add(g);
        }

        internal static void Load(int index)
        {
            if (inFrame)
            {
                levelToLoad = index;
                return;
            }
            Action build = levels[index];
            // Clear marks every object destroyed without calling OnDestroy, which the engine does
            // call when a scene unloads; time and the frame count keep running across loads.
            Clear();
            build();
        }

        internal static void Destroy(GameObject g) => doomed.Add(g);

        static void Kill(GameObject g)
        {
            if (g.destroyed)
                return;
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().Where(m => m.awoken))
                Call(m, "OnDestroy");
            g.destroyed = true;
            scene.Remove(g);
            invokes.RemoveAll(t => ReferenceEquals(t.owner.gameObject, g));
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, g));
            g.transform.parent?.children.Remove(g.transform);
            foreach (Transform child in g.transform.children.ToArray())
                Kill(child.gameObject);
        }

        // Awake once, then OnEnable if the component is enabled.
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour m))
                return;
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            if (m.enabled)
                Call(m, "OnEnable");
        }

        internal static void Activate(GameObject g, bool on)
        {
            foreach (GameObject below in g.Tree().ToArray())
                foreach (Component c in below.components.ToArray())
                {
                    if (on)
                        Wake(c);
                    else if (c is Behaviour b && b.enabled)
                        Call(c, "OnDisable");
                }
        }

        // Calls a script's method by name, public or not; what it throws is logged and the frame goes on.
        internal static bool Call(Component c, string name, params object[] args)
        {
            if (!(c is MonoBehaviour))
                return false;
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                methods[(type, name)] = method;
            }
            if (method == null)
                return false;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static bool Send(GameObject g, string name)
        {
            bool received = false;
            foreach (Component c in g.components.ToArray())
                received |= Call(c, name);
            return received;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new Timer { owner = owner, method = method, due = time + delay, repeat = repeat });

        // Runs to the first yield at once.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            if (r.owner.gameObject.activeInHierarchy)
            {
                try
                {
                    more = r.steps.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.after = frame;
            r.due = r.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        // Each pair of overlapping colliders gets OnTriggerEnter the first frame and OnTriggerStay after.
        static void Triggers()
        {
            Collider[] colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        continue;
                    string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    now.Add((a, b));
                    foreach (Component c in a.gameObject.components.ToArray())
                        Call(c, message, b);
                    foreach (Component c in b.gameObject.components.ToArray())
                        Call(c, message, a);
                }
            touching = now;
        }

        // Instantiate: copies the object and its children into the scene with fresh scripts, their
        // public fields copied and references inside the copy pointed at the copy.
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(root, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
            {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                if (pair.Key is Behaviour b)
                    ((Behaviour)pair.Value).on = b.on;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject g in copy.Tree(false))
                Enter(g);
            if (copy.active)
                Activate(copy, true);
            return map[original];
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name, false) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Skip(1))
            {
                Component component = (Component)Activator.CreateInstance(c.GetType());
                component.owner = copy;
                copy.components.Add(component);
                map[c] = component;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(list.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
