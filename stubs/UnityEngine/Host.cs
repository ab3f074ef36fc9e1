// Stand-in for the Unity player itself (no Unity API of this name): the frame loop, scene loading and taps that the start program and the tests drive.
/*
 * Host: the engine loop of the stand-in.
 *
 * - RegisterScene(name, build): the builder creates the scene's objects and sets their fields, as a scene
 *   file would. LoadScene(name) destroys the loaded objects, runs the builder, then gives every active
 *   behaviour Awake and OnEnable (hierarchy order, DefaultExecutionOrder first). SceneManager.LoadScene and
 *   LoadSceneAsync ask for a load that happens at the end of the current frame or tap.
 * - Step(dt): one frame: Start (for behaviours not started yet), Update, coroutines (null, WaitForSeconds,
 *   another Coroutine), LateUpdate, WaitForEndOfFrame coroutines, the asked scene load, then the Destroys.
 *   Run(seconds) steps frames of FrameTime until that much time has passed or Application.Quit was called.
 * - PressKey(key): Input.GetKeyDown(key) is true during the next frame. Click(name): taps the first active
 *   object of that name: its EventTriggers' PointerDown then PointerUp entries, then its Button's onClick;
 *   an asked scene load and the Destroys happen when the tap is over, as at the end of a frame.
 * - A component added outside a builder gets Awake/OnEnable at once when its object is active; Start comes
 *   before its next Update. SetActive and enabled call OnEnable/OnDisable; deactivating stops coroutines.
 * - Instantiate copies a GameObject tree with its components' public fields; references into the copied tree
 *   point at the copies. Of a UnityEvent only the listeners that are methods of engine objects are copied
 *   (as a scene file's listeners would be), redirected to the copies; lambdas are runtime listeners and stay behind.
 * - Exceptions thrown by the scripts' engine-called methods are printed and kept in Errors; the loop goes on.
 * - Everything printed goes through Log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Run moves the clock by this fixed step each frame, unlike Unity, where frame time
        /// varies.
        /// </summary>
        public const float FrameTime = 0.05f;

        public static Action<string> Log = Console.WriteLine;
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested;

        public static string ActiveScene { get; private set; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static double time;
        internal static float deltaTime;

        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
        private static string pendingScene;
        private static AsyncOperation pendingOperation;
        private static int suspended;
        private static int frame;

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        // Every loaded GameObject, in hierarchy order (roots in creation order, children after their parent).
        public static List<GameObject> AllObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                Collect(root, list);
            }
            return list;
        }

        public static GameObject Find(string name)
        {
            return AllObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                throw new ArgumentException("No scene registered as " + name);
            }
            pendingScene = null;
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            coroutines.Clear();
            toDestroy.Clear();
            ActiveScene = name;
            suspended++;
            try
            {
                build();
            }
            finally
            {
                suspended--;
            }
            WakeAll(roots.ToArray());
            if (pendingOperation != null)
            {
                // An async load counts as done as soon as it has run at the end of the frame it
                // was asked in, where Unity would spread it over frames.
                pendingOperation.isDone = true;
                pendingOperation = null;
            }
        }

        public static void Step(float dt)
        {
            frame++;
            deltaTime = dt;
            time += dt;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();

            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.onEnabled && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine)
                    {
                        StartCoroutine(mb, routine);
                    }
                }
            }
            CallStarted("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && !(c.wait is WaitForEndOfFrame) && frame > c.yieldFrame && Ready(c))
                {
                    Advance(c);
                }
            }
            CallStarted("LateUpdate");
            foreach (Coroutine c in coroutines.Where(c => !c.done && c.wait is WaitForEndOfFrame).ToList())
            {
                if (!c.done)
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            EndOfFrame();
            keysDown.Clear();
        }

        public static void Run(float seconds)
        {
            // Time passes only in whole frames, not in real time: Run(0.12) gives 0.12 / 0.05 =
            // 2.4, rounded up to 3 steps. The small offset keeps Run(0.1) at 2 steps despite float
            // rounding.
            int steps = (int)Math.Ceiling(seconds / FrameTime - 1e-6);
            for (int i = 0; i < steps && !QuitRequested; i++)
            {
                Step(FrameTime);
            }
        }

        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        public static bool Click(string name)
        {
            GameObject go = Find(name);
            if (go == null)
            {
                return false;
            }
            BaseEventData data = new BaseEventData();
            foreach (EventTriggerType type in new[] { EventTriggerType.PointerDown, EventTriggerType.PointerUp })
            {
                // Triggers fire here even when the EventTrigger component is disabled; Unity sends
                // pointer events only to active, enabled ones.
                foreach (EventTrigger trigger in go.components.OfType<EventTrigger>().ToArray())
                {
                    foreach (EventTrigger.Entry entry in trigger.triggers.ToArray())
                    {
                        if (entry.eventID == type)
                        {
                            Guard(() => entry.callback.Invoke(data));
                        }
                    }
                }
            }
            Button button = go.GetComponent<Button>();
            if (button != null && button.isActiveAndEnabled && button.interactable)
            {
                Guard(() => button.onClick.Invoke());
            }
            EndOfFrame();
            return true;
        }

        // Drops every loaded object (with OnDisable/OnDestroy), coroutine, pressed key, error and the clock.
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            Errors.Clear();
            time = 0;
            deltaTime = 0;
            frame = 0;
            suspended = 0;
            pendingScene = null;
            pendingOperation = null;
            QuitRequested = false;
            ActiveScene = null;
        }

        internal static void RequestLoad(string name, AsyncOperation operation)
        {
            pendingScene = name;
            pendingOperation = operation;
        }

        private static void EndOfFrame()
        {
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
            foreach (Object obj in toDestroy.ToArray())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
        }

        private static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        private static void CallStarted(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && mb.onEnabled && !mb.destroyed)
                {
                    Call(mb, method);
                }
            }
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        private static void Report(Exception e)
        {
            Errors.Add(e);
            Log(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        // The most derived declaration of a parameterless method of that name, any access level.
        private static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        private static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo method = Method(mb.GetType(), name);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        private static int Order(MonoBehaviour mb)
        {
            Type type = mb.GetType();
            if (!orders.TryGetValue(type, out int order))
            {
                DefaultExecutionOrder attribute = type.GetCustomAttribute<DefaultExecutionOrder>(true);
                order = attribute == null ? 0 : attribute.order;
                orders[type] = order;
            }
            return order;
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable in line with its object's active state and its enabled flag.
        internal static void Wake(MonoBehaviour mb)
        {
            if (suspended > 0 || mb.destroyed)
            {
                return;
            }
            if (mb.gameObject.activeInHierarchy && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            bool on = mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed;
            if (on && !mb.onEnabled)
            {
                mb.onEnabled = true;
                Call(mb, "OnEnable");
            }
            else if (!on && mb.onEnabled)
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable");
            }
            if (!mb.gameObject.activeInHierarchy)
            {
                StopCoroutines(mb);
            }
        }

        internal static void Refresh(GameObject go)
        {
            WakeAll(new[] { go });
        }

        private static void WakeAll(IEnumerable<GameObject> tops)
        {
            if (suspended > 0)
            {
                return;
            }
            List<GameObject> objects = new List<GameObject>();
            foreach (GameObject top in tops)
            {
                Collect(top, objects);
            }
            foreach (MonoBehaviour mb in objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).OrderBy(Order).ToList())
            {
                Wake(mb);
            }
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = go;
            go.components.Add(component);
            if (component is MonoBehaviour mb)
            {
                int order = Order(mb);
                // Behaviours with equal execution order keep the order they were added in, which
                // Unity leaves undefined. With orders [-10, 0, 0], a new 0 finds no order above 0,
                // gets index -1 and goes at the end.
                int index = behaviours.FindIndex(other => Order(other) > order);
                behaviours.Insert(index < 0 ? behaviours.Count : index, mb);
                Wake(mb);
            }
            return component;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, owner))
                {
                    c.done = true;
                }
            }
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _:
                    // WaitForSeconds counts Host.time, which moves in fixed steps. A wait of 0.12
                    // yielded at time 0.05 has resumeAt 0.17, so it resumes at 0.2, the first
                    // frame at or past it. The 1e-6 absorbs float rounding.
                    return time + 1e-6 >= c.resumeAt;
                case Coroutine inner:
                    return inner.done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return true;
            }
        }

        private static void Advance(Coroutine c)
        {
            object current;
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
                current = c.routine.Current;
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e);
                return;
            }
            if (c.done)
            {
                return;
            }
            c.yieldFrame = frame;
            c.wait = current;
            if (current is WaitForSeconds wait)
            {
                c.resumeAt = time + wait.seconds;
            }
            else if (current is IEnumerator nested)
            {
                c.wait = StartCoroutine(c.owner, nested);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed || obj is Transform)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it with an error.
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> objects = new List<GameObject>();
                Collect(go, objects);
                List<MonoBehaviour> list = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour mb in list)
                {
                    Disable(mb);
                }
                foreach (MonoBehaviour mb in list)
                {
                    if (mb.awoken)
                    {
                        Call(mb, "OnDestroy");
                    }
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                else
                {
                    roots.Remove(go);
                }
                foreach (GameObject o in objects)
                {
                    o.destroyed = true;
                    foreach (Component c in o.components)
                    {
                        c.destroyed = true;
                    }
                }
                behaviours.RemoveAll(mb => mb.destroyed);
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken)
                    {
                        Call(mb, "OnDestroy");
                    }
                    behaviours.Remove(mb);
                }
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (mb.onEnabled)
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable");
            }
            StopCoroutines(mb);
        }

        internal static Object Instantiate(Object original)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            suspended++;
            try
            {
                copy = CopyTree(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                {
                    if (pair.Key is Component from && !(from is Transform))
                    {
                        // Only public fields are copied; Unity's Instantiate also copies private
                        // fields marked SerializeField.
                        foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        {
                            field.SetValue(pair.Value, CopyValue(field.GetValue(from), map));
                        }
                    }
                }
            }
            finally
            {
                suspended--;
            }
            Refresh(copy);
            return original is Component ? map[original] : copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // Each copy keeps its source's name; Unity appends "(Clone)" to the name of the top
            // copy.
            GameObject go = new GameObject(source.name);
            go.active = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.eulerAngles = source.transform.eulerAngles;
            go.transform.localScale = source.transform.localScale;
            ((RectTransform)go.transform).anchoredPosition = ((RectTransform)source.transform).anchoredPosition;
            if (parent != null)
            {
                go.transform.Attach(parent);
            }
            foreach (Component c in source.components.ToArray())
            {
                if (!(c is Transform))
                {
                    Component made = AddComponent(go, c.GetType());
                    if (c is Behaviour b)
                    {
                        ((Behaviour)made).enabled = b.enabled;
                    }
                    map[c] = made;
                }
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                case UnityEventBase unityEvent:
                    UnityEventBase newEvent = (UnityEventBase)Activator.CreateInstance(unityEvent.GetType(), true);
                    foreach (Delegate listener in unityEvent.listeners)
                    {
                        if (listener.Target is Object target && !listener.Method.Name.StartsWith("<"))
                        {
                            newEvent.listeners.Add(map.TryGetValue(target, out Object to) ? Delegate.CreateDelegate(listener.GetType(), to, listener.Method) : listener);
                        }
                    }
                    return newEvent;
                case Array array:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    }
                    return newArray;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList newList = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    newList.Add(CopyValue(item, map));
                }
                return newList;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System"))
            {
                object newValue = Activator.CreateInstance(type, true);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(newValue, CopyValue(field.GetValue(value), map));
                }
                return newValue;
            }
            // Any other class value, such as a Dictionary or a class without [Serializable], is
            // returned as it is, so the copy and the original share it; Unity would leave such a
            // field at its initializer value.
            return value;
        }
    }
}
