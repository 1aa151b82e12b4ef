// Stand-in for the Unity engine's runtime: the object registry, component lifecycle (Awake, OnEnable,
// Start, Update, OnDisable, OnDestroy, OnApplicationPause), coroutines, deferred Destroy, Instantiate's
// deep copy, the blank-field rule and scene loading through builders that the host registers.
// The host (examples/Host) and the tests drive it with Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
        private static List<Component> building;
        private static string pendingScene;

        /// <summary>Runs at the end of each frame's updates (plug-in stand-ins hook tweens and timers here).</summary>
        public static event Action FrameUpdate;

        /// <summary>Raised when a scene starts loading, after the old scene's objects are gone.</summary>
        public static event Action<string> SceneLoading;

        /// <summary>Raised by Application.Quit.</summary>
        public static event Action QuitRequested;

        public static string CurrentScene { get; private set; }
        public static bool HasQuit { get; private set; }

        /// <summary>Requests whose reply no script has taken yet: coroutines waiting on a WWW.</summary>
        public static int RequestsInFlight { get { return coroutines.Count(c => !c.done && c.waitingOn is WWW); } }

        /// <summary>Forgets every object, scene builder and hook (tests start each run from here).</summary>
        public static void Reset()
        {
            objects.Clear();
            builders.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            building = null;
            pendingScene = null;
            CurrentScene = null;
            HasQuit = false;
            FrameUpdate = null;
            SceneLoading = null;
            QuitRequested = null;
            Time.Reset();
            Input.Clear();
            Resources.ClearCache();
        }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Loads at the start of the next frame, as Unity does.</summary>
        public static void LoadScene(string name)
        {
            // A name with no registered builder throws at once, whereas Unity's
            // SceneManager.LoadScene only logs an error for a scene that is not in the build and
            // loads nothing.
            if (!builders.ContainsKey(name))
            {
                throw new ArgumentException("No builder registered for scene " + name);
            }
            pendingScene = name;
        }

        public static void Quit()
        {
            HasQuit = true;
            QuitRequested?.Invoke();
        }

        /// <summary>One frame of dt seconds: scene load, Start, Update, coroutines, hooks, then destroys.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            if (pendingScene != null)
            {
                DoLoadScene();
            }
            foreach (MonoBehaviour mb in LiveBehaviours().ToList())
            {
                if (!mb.startCalled && mb.awakeCalled && IsRunning(mb))
                {
                    mb.startCalled = true;
                    object r = Send(mb, "Start");
                    if (r is IEnumerator)
                    {
                        StartCoroutine(mb, (IEnumerator)r);
                    }
                }
            }
            // FixedUpdate and LateUpdate are never sent: a frame here gives scripts only Start and
            // Update, where Unity also runs FixedUpdate on its fixed timestep and LateUpdate after
            // the coroutines.
            foreach (MonoBehaviour mb in LiveBehaviours().ToList())
            {
                if (mb.startCalled && IsRunning(mb))
                {
                    Send(mb, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!co.done && IsRunning(co.owner) && Ready(co))
                {
                    Advance(co);
                }
            }
            coroutines.RemoveAll(c => c.done);
            FrameUpdate?.Invoke();
            Input.EndFrame();
            foreach (var d in destroyQueue.Where(d => d.Key <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.Value);
            }
        }

        /// <summary>The game closes: every live object is disabled and destroyed, as Unity does on quit.</summary>
        public static void Shutdown()
        {
            // No OnApplicationQuit is sent here, whereas Unity sends it to scripts before the
            // objects are disabled and destroyed.
            foreach (GameObject root in LiveObjects().Where(g => g.transform.parentValue == null).ToList())
            {
                DestroyNow(root);
            }
            PlayerPrefs.Save();
        }

        /// <summary>Calls OnApplicationPause(paused) on every live script.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in LiveBehaviours().ToList())
            {
                Send(mb, "OnApplicationPause", paused);
            }
        }

        public static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(g => !g.destroyed && !g.asset && !g.blank).ToList();
        }

        internal static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return LiveObjects().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(c => !c.destroyed);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building != null)
            {
                building.Add(go.transform);
            }
        }

        /// <summary>Takes an asset out of the scene's build list (Resources builds prefabs outside any scene).</summary>
        internal static void Unregister(GameObject go)
        {
            if (building != null)
            {
                building.Remove(go.transform);
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
            {
                foreach (GameObject g in Tree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        internal static Transform TransformOf(Object o)
        {
            return o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
        }

        private static bool IsRunning(MonoBehaviour mb)
        {
            return mb != null && !mb.gameObject.blank && !mb.gameObject.asset && mb.gameObject.activeInHierarchy;
        }

        private static bool Live(GameObject go) { return !go.blank && !go.asset && building == null; }

        // ---- lifecycle ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectValue = go;
            go.components.Add(c);
            if (building != null)
            {
                building.Add(c);
            }
            else if (Live(go) && go.activeInHierarchy)
            {
                Wake(c);
            }
            return c;
        }

        private static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.destroyed)
            {
                return;
            }
            if (!mb.awakeCalled)
            {
                mb.awakeCalled = true;
                Send(mb, "Awake");
            }
            if (!c.destroyed)
            {
                Send(mb, "OnEnable");
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfValue == value)
            {
                return;
            }
            bool was = go.activeInHierarchy;
            List<GameObject> tree = Tree(go).ToList();
            List<GameObject> before = tree.Where(g => g.activeInHierarchy).ToList();
            go.activeSelfValue = value;
            if (!Live(go) || was == go.activeInHierarchy)
            {
                return;
            }
            if (value)
            {
                foreach (GameObject g in tree.Where(g => g.activeInHierarchy && !g.blank))
                {
                    foreach (Component c in g.components.ToList())
                    {
                        Wake(c);
                    }
                }
            }
            else
            {
                foreach (GameObject g in before.Where(g => !g.blank))
                {
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (mb.awakeCalled)
                        {
                            Send(mb, "OnDisable");
                        }
                    }
                }
                coroutines.RemoveAll(co => before.Contains(co.owner.gameObject));
            }
        }

        /// <summary>Calls a script's message method (any access level) if it has one; exceptions are logged.</summary>
        public static object Send(Component target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Members).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    object result = null;
                    Guard(() => result = m.Invoke(target, args));
                    return result;
                }
            }
            return null;
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.LogError(inner.ToString());
            }
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null)
            {
                return;
            }
            destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        internal static void KeepOnLoad(Object target)
        {
            // Marking the root keeps the whole tree even when the target is a child, whereas
            // Unity's DontDestroyOnLoad only warns for an object that is not a root and keeps
            // nothing.
            TransformOf(target).root.gameObject.keepOnLoad = true;
        }

        private static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                // A Transform is retired and removed like any other component, whereas Unity
                // refuses to destroy a Transform and logs an error.
                Component c = obj as Component;
                if (c != null)
                {
                    Retire(c);
                    c.gameObject.components.Remove(c);
                }
                else
                {
                    // An object that is neither a GameObject nor a Component, such as a
                    // ScriptableObject, is only flagged here, whereas Unity would also send it
                    // OnDisable and OnDestroy.
                    obj.destroyed = true;
                }
                return;
            }
            List<GameObject> tree = Tree(go).ToList();
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components.ToList())
                {
                    Retire(c);
                }
                g.destroyed = true;
            }
            if (go.transform.parentValue != null)
            {
                go.transform.parentValue.children.Remove(go.transform);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        private static void Retire(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awakeCalled && Live(c.gameObject))
            {
                if (c.gameObject.activeInHierarchy)
                {
                    Send(mb, "OnDisable");
                }
                Send(mb, "OnDestroy");
            }
            c.destroyed = true;
            coroutines.RemoveAll(co => co.owner == c);
        }

        private static void DoLoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in LiveObjects().Where(g => g.transform.parentValue == null && !g.keepOnLoad).ToList())
            {
                DestroyNow(root);
            }
            foreach (GameObject blank in objects.Where(g => g.blank && g.transform.root.gameObject.destroyed).ToList())
            {
                blank.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);
            CurrentScene = name;
            SceneLoading?.Invoke(name);
            Build(builders[name]);
        }

        /// <summary>
        /// Runs a builder with lifecycle held back, as a scene's objects exist before any Awake: then fills
        /// the blanks the builder left and wakes every new component in creation order.
        /// </summary>
        public static void Build(Action builder)
        {
            List<Component> created = new List<Component>();
            building = created;
            try
            {
                builder();
            }
            finally
            {
                building = null;
            }
            foreach (Component c in created.ToList())
            {
                FillBlanks(c, 0);
            }
            foreach (Component c in created)
            {
                if (!c.destroyed && Live(c.gameObject) && c.gameObject.activeInHierarchy)
                {
                    Wake(c);
                }
            }
        }

        // ---- blanks ----

        /// <summary>Every public or [SerializeField] field (not [HideInInspector]) of the object's type.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                list.AddRange(t.GetFields(Members).Where(f => !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized
                    && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))));
            }
            return list;
        }

        /// <summary>The blank-field rule: an empty Object field gets a blank, an inactive child named after it.</summary>
        internal static void FillBlanks(Object owner, int depth)
        {
            // Unity leaves an unassigned Object field null, so using it throws. Here such a field
            // gets a blank instead, so the script sees a real object that never wakes, because
            // blanks are inactive and are left out of LiveObjects and IsRunning.
            GameObject ownerGo = owner is Component ? ((Component)owner).gameObject : null;
            foreach (FieldInfo f in SerializedFields(owner.GetType()))
            {
                if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.IsDefined(typeof(HideInInspector), true) || (Object)f.GetValue(owner) != null)
                {
                    continue;
                }
                Object blank = MakeBlank(f.FieldType, f.Name, ownerGo, depth);
                if (blank != null)
                {
                    f.SetValue(owner, blank);
                }
            }
        }

        private static Object MakeBlank(Type type, string name, GameObject owner, int depth)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return type.IsAbstract ? null : ScriptableObject.CreateInstance(type);
            }
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    return null;
                }
                Object o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            if (type.IsAbstract || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
            {
                return null;
            }
            List<Component> saved = building;
            building = null;
            GameObject go = new GameObject(name);
            go.blank = true;
            go.activeSelfValue = false;
            if (owner != null)
            {
                go.transform.SetParent(owner.transform);
            }
            building = saved;
            if (type == typeof(GameObject))
            {
                return go;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return go.transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectValue = go;
            go.components.Add(c);
            // Blanks nest: a blank script's own empty fields are filled only while depth is below
            // 2. Below a script there are at most three levels of blanks (made at depth 0, 1 and
            // 2), and the fields of the third level stay null.
            if (depth < 2)
            {
                FillBlanks(c, depth + 1);
            }
            return c;
        }

        internal static void MarkAsset(GameObject root, bool asset)
        {
            foreach (GameObject g in Tree(root))
            {
                g.asset = asset;
            }
        }

        // ---- instantiate ----

        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                CopyFields(original, copy, new Dictionary<Object, Object>());
                return copy;
            }
            GameObject srcRoot = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> created = new List<Component>();
            List<Component> saved = building;
            building = null;
            GameObject root = CloneTree(srcRoot, parent, map, created);
            building = saved;
            root.name = srcRoot.name + "(Clone)";
            if (srcRoot.blank || srcRoot.asset)
            {
                // A clone of an asset or blank root starts active whatever the source's flag,
                // whereas Unity's Instantiate keeps the source root's activeSelf.
                root.activeSelfValue = true;
            }
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            if (saved != null)
            {
                saved.AddRange(created);
            }
            else
            {
                foreach (Component c in created)
                {
                    if (!c.destroyed && c.gameObject.activeInHierarchy)
                    {
                        Wake(c);
                    }
                }
            }
            return map[original];
        }

        private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> created)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.activeSelfValue = src.activeSelfValue;
            go.blank = false;
            map[src] = go;
            Transform st = src.transform;
            Transform t = go.transform;
            map[st] = t;
            t.SetParent(parent);
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            ((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
            foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObjectValue = go;
                go.components.Add(n);
                created.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.children.Where(c => !c.gameObject.destroyed).ToList())
            {
                CloneTree(child.gameObject, t, map, created);
            }
            return go;
        }

        private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                if (IsSerializable(f.FieldType))
                {
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                }
            }
        }

        private static bool IsSerializable(Type t)
        {
            // Any struct counts as serializable here, whereas Unity copies a custom struct field
            // only when the struct is marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return IsSerializable(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(t.GetGenericArguments()[0]);
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 10)
            {
                return null;
            }
            Object o = v as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType)
            {
                return v;
            }
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (v is IList)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    copy.Add(CopyValue(e, map, depth + 1));
                }
                return copy;
            }
            object obj = Activator.CreateInstance(t, true);
            foreach (FieldInfo f in SerializedFields(t))
            {
                if (IsSerializable(f.FieldType))
                {
                    f.SetValue(obj, CopyValue(f.GetValue(v), map, depth + 1));
                }
            }
            return obj;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // There is no check that the owner is active, so the routine runs to its first yield
            // even on an inactive object, where Unity logs an error and starts nothing. Step then
            // resumes it only once the owner is active.
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner))
            {
                if (which == co || co.stack.Contains(which as IEnumerator)
                    || (which is string && co.stack.Any(e => e.GetType().Name.Contains("<" + which + ">"))))
                {
                    co.done = true;
                }
            }
        }

        private static bool Ready(Coroutine co)
        {
            object w = co.waitingOn;
            if (w is WaitForSeconds)
            {
                return Time.time >= co.waitUntil;
            }
            if (w is WWW)
            {
                return ((WWW)w).isDone;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).done;
            }
            return true;
        }

        private static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more = false;
                Guard(() => more = top.MoveNext());
                if (co.done)
                {
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                co.waitingOn = y;
                if (y is IEnumerator)
                {
                    co.stack.Push((IEnumerator)y);
                    continue;
                }
                if (y is WaitForSeconds)
                {
                    co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                }
                return;
            }
            co.done = true;
        }
    }
}
