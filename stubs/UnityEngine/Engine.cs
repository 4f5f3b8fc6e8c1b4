// Stand-in for the Unity engine (not Unity itself): its player loop, scenes, prefabs, messages,
// invokes, coroutines and deferred destroys (shared/engine.md), and the calls a host makes to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;

            public Invocation(MonoBehaviour owner, string method, double due, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.due = due;
                this.repeat = repeat;
            }
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            IEnumerator body;
            object waitingFor;
            double resumeAt;
            int yieldFrame;

            public Routine(MonoBehaviour owner, string name, IEnumerator body)
            {
                this.owner = owner;
                this.name = name;
                this.body = body;
            }

            public bool Due
            {
                get
                {
                    if (waitingFor is WaitForSeconds) return time >= resumeAt - 1e-6;
                    if (waitingFor is AsyncOperation) return ((AsyncOperation)waitingFor).isDone;
                    return FrameCount > yieldFrame;
                }
            }

            public bool Step()
            {
                try
                {
                    if (!body.MoveNext()) return false;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in coroutine " + name + ": " + e);
                    return false;
                }
                waitingFor = body.Current;
                yieldFrame = FrameCount;
                if (waitingFor is WaitForSeconds) resumeAt = time + ((WaitForSeconds)waitingFor).seconds;
                return true;
            }
        }

        /// <summary>
        /// Every frame advances the clock by this same step, scaled by Time.timeScale, so
        /// Time.deltaTime is constant here, unlike Unity, where it is measured from real frame
        /// times.
        /// </summary>
        const float frameTime = 1f / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> pendingStarts = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static bool building;
        internal static double time, realTime;
        internal static System.Random random = new System.Random(1);

        public static string SceneName { get; private set; }
        public static int FrameCount { get; private set; }
        public static bool HasQuit { get; internal set; }

        /// <summary>Registers the builder that makes a scene's objects when the scene loads.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Makes a prefab: an object outside every scene, whose clones alone live.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        /// <summary>Clears every object, scene, queue and the clock, as a fresh start of the engine.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            pendingStarts.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            loads.Clear();
            nextFrame.Clear();
            scenes.Clear();
            time = realTime = 0;
            FrameCount = 0;
            Time.timeScale = 1f;
            SceneName = null;
            HasQuit = false;
            random = new System.Random(1);
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.live).ToList(); }

        static List<Behaviour> Behaviours() { return Live().SelectMany(g => g.components).OfType<Behaviour>().ToList(); }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = new KeyValuePair<Type, string>(type, name + args);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[key] = found;
        }

        /// <summary>Calls a message by name on one component, if it has it; an exception is printed, as Unity logs it.</summary>
        internal static void Message(Component c, string name, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        static bool Enabled(Component c) { return c is Behaviour && ((Behaviour)c).enabled; }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Message(c, "Awake");
            }
            if (!Enabled(c) || c.destroyed || !c.gameObject.live) return;
            Message(c, "OnEnable");
            if (!c.started) pendingStarts.Add(c);
        }

        static List<GameObject> Tree(GameObject go)
        {
            var list = new List<GameObject> { go };
            foreach (Transform child in go.transform.children.ToList()) list.AddRange(Tree(child.gameObject));
            return list;
        }

        static IEnumerable<GameObject> ActiveTree(GameObject go, bool root)
        {
            if (!root && !go.activeSelf) return Enumerable.Empty<GameObject>();
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => ActiveTree(c.gameObject, false)));
        }

        /// <summary>Sends Awake/OnEnable or OnDisable to what became active or inactive under go.</summary>
        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (!go.inScene || building || was == go.activeInHierarchy) return;
            foreach (GameObject g in ActiveTree(go, true).ToList())
            {
                foreach (Component c in g.components.ToList())
                {
                    if (was)
                    {
                        routines.RemoveAll(r => r.owner == c);
                        if (c.awoken && Enabled(c)) Message(c, "OnDisable");
                    }
                    else if (g.live) Wake(c);
                }
            }
        }

        internal static void SerializerDefaults(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null || f.IsInitOnly) continue;
                if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static GameObject Clone(GameObject original, Vector3? position = null, Quaternion? rotation = null)
        {
            var map = new Dictionary<Object, Object>();
            List<GameObject> tree = Tree(original);
            bool wasBuilding = building;
            building = true;
            foreach (GameObject g in tree)
            {
                var copy = new GameObject(g == original ? g.name + "(Clone)" : g.name) { tag = g.tag };
                copy.SetActive(g.activeSelf);
                map[g] = copy;
                foreach (Component c in g.components)
                    map[c] = c is Transform ? copy.AddComponent(c.GetType()) : (Component)Activator.CreateInstance(c.GetType());
                if (g != original) copy.transform.parent = (Transform)map[g.transform.parent];
            }
            foreach (GameObject g in tree)
            {
                var copy = (GameObject)map[g];
                foreach (Component c in g.components)
                {
                    var cc = (Component)map[c];
                    if (!(c is Transform))
                    {
                        cc.gameObject = copy;
                        copy.components.Add(cc);
                    }
                    // Only public fields of script types are copied, plus every field of types in
                    // the UnityEngine and UnityEngine.UI namespaces; a private field marked
                    // SerializeField keeps its initial value on the clone here, while Unity's
                    // Instantiate copies it.
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.IsPublic || t.Namespace == "UnityEngine" || t.Namespace == "UnityEngine.UI")
                                if (f.Name != "children" && f.Name != "parentTransform") f.SetValue(cc, CopyValue(f.GetValue(c), map));
                }
            }
            building = wasBuilding;
            GameObject clone = (GameObject)map[original];
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            if (!building) WakeAll(tree.Select(g => (GameObject)map[g]).ToList());
            return clone;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }

        static void WakeAll(List<GameObject> gos)
        {
            foreach (GameObject g in gos)
                foreach (Component c in g.components.ToList())
                    if (g.live) Wake(c);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            var go = obj as GameObject;
            List<Component> doomed = go != null ? Tree(go).SelectMany(g => g.components).ToList() : new List<Component> { (Component)obj };
            foreach (Component c in doomed)
                if (c.awoken && Enabled(c) && c.gameObject.live) Message(c, "OnDisable");
            foreach (Component c in doomed)
                if (c.awoken) Message(c, "OnDestroy");
            foreach (Component c in doomed) c.destroyed = true;
            if (go == null) ((Component)obj).gameObject.components.Remove((Component)obj);
            else
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in Tree(go))
                {
                    g.destroyed = true;
                    objects.Remove(g);
                }
            }
            invokes.RemoveAll(i => i.owner.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>Loads a scene at once: every root not kept on load goes, the new scene is built, then woken.</summary>
        internal static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Console.WriteLine("Error: scene '" + name + "' is not registered");
                return;
            }
            // Unlike Unity, whose LoadScene takes effect at the next frame, the old roots are
            // destroyed and the new scene is built and woken within this call.
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad && !g.prefab).ToList()) DestroyNow(g);
            int first = objects.Count;
            SceneName = name;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            WakeAll(objects.Skip(first).ToList());
        }

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            realTime += frameTime;
            List<Action> due = nextFrame.ToList();
            nextFrame.Clear();
            foreach (Action a in due) a();
            for (bool any = true; any;)
            {
                any = false;
                foreach (Component c in pendingStarts.ToList())
                {
                    if (c.destroyed || c.started) pendingStarts.Remove(c);
                    if (c.destroyed || c.started || !Enabled(c) || !c.gameObject.live) continue;
                    pendingStarts.Remove(c);
                    c.started = any = true;
                    Message(c, "Start");
                }
            }
            // FixedUpdate is sent exactly once per frame with the frame's deltaTime, whereas Unity
            // runs it zero or more times per frame on its own fixed timestep.
            Each("FixedUpdate");
            Each("Update");
            foreach (Invocation i in invokes.ToList())
            {
                if (i.due > time + 1e-6 || i.owner.destroyed || !invokes.Contains(i)) continue;
                if (i.repeat < 0) invokes.Remove(i);
                else i.due += i.repeat;
                // If the owner has no method of that name, Message returns silently, whereas Unity
                // logs an error that the invoked method couldn't be called.
                Message(i.owner, i.method);
            }
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.Due && !r.Step()) routines.Remove(r);
            Each("LateUpdate");
            foreach (AsyncOperation op in loads.ToList())
            {
                // Progress rises by 0.3 per frame and is capped at 0.9, and the following frame
                // loads the scene and sets isDone, so a load starting from 0 completes on its
                // fourth frame; in Unity, progress follows the actual loading work.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else
                {
                    loads.Remove(op);
                    LoadScene(op.scene);
                    op.isDone = true;
                }
            }
            foreach (var d in destroys.ToList())
                if (d.Value <= time + 1e-6)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
        }

        static void Each(string message)
        {
            foreach (Behaviour b in Behaviours())
                if (b.enabled && b.started && b.gameObject.live && !b.destroyed) Message(b, message);
        }

        /// <summary>Runs frames for the given real seconds.</summary>
        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameTime) && !HasQuit; i++) Frame();
        }

        /// <summary>Sends a message with one argument to every behaviour of one active object, as the physics does.</summary>
        public static void Send(GameObject target, string message, object arg)
        {
            if (!target.live) return;
            foreach (Behaviour b in target.components.OfType<Behaviour>().ToList()) Message(b, message, arg);
        }

        /// <summary>Sends a message to every behaviour of every active object.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (Behaviour b in Behaviours()) Message(b, message, args);
        }

        /// <summary>Delivers a message from the Android side to the named object's behaviours on the next frame.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            nextFrame.Add(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target) Send(target, methodName, message);
                else Console.WriteLine("UnitySendMessage: no object named " + objectName);
            });
        }

        internal static void Quit()
        {
            Broadcast("OnApplicationQuit");
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.prefab).ToList()) DestroyNow(g);
            HasQuit = true;
        }
    }
}
