// Stand-in for the Unity engine: the world the host runs. It keeps the scene's objects, calls the
// scripts' messages by reflection (Awake, Start, FixedUpdate, Update, LateUpdate and the physics
// and mouse messages), runs coroutines and Invoke, destroys objects at the end of the frame and
// loads scenes through the builders the host registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal const double Epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double at, Object target)> destroys = new List<(double, Object)>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<Exception> errors = new List<Exception>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static int frame;
        internal static double time;
        internal static double realTime;
        internal static float frameTime;
        internal static bool inFixedStep;
        private static double fixedPending;
        private static bool building;
        internal static string sceneName = "";
        internal static bool sceneLoaded;
        internal static string pendingScene;

        internal static void RunFrame(float seconds)
        {
            frame++;
            frameTime = seconds;
            realTime += seconds;
            time += seconds * Time.timeScale;
            fixedPending += seconds * Time.timeScale;
            RunStarts();
            // Runs as many fixed steps as the scaled time allows, with no limit per frame. Unity
            // caps this catch-up with Time.maximumDeltaTime.
            while (fixedPending >= Time.fixedDeltaTime - Epsilon)
            {
                fixedPending -= Time.fixedDeltaTime;
                inFixedStep = true;
                try
                {
                    Call("FixedUpdate");
                    Physics2D.Step();
                }
                finally
                {
                    inFixedStep = false;
                }
            }
            RunStarts();
            Call("Update");
            StepRoutines();
            Call("LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        private static IEnumerable<MonoBehaviour> Scripts()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour script && !c.destroyed && go.activeInHierarchy) yield return script;
                }
            }
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.awoken || script.started || !script.enabled) continue;
                script.started = true;
                Call(script, "Start");
            }
        }

        private static void Call(string message)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && script.enabled) Call(script, message);
            }
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            // A method is matched by its exact parameter count, so a physics message declared
            // without its parameter is never called here, though Unity calls it.
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            }
            return methods[(type, name, parameters)] = found;
        }

        internal static void Call(Component target, string name, params object[] arguments)
        {
            MethodInfo m = Method(target.GetType(), name, arguments.Length);
            if (m == null) return;
            try
            {
                m.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        /// <summary>A script's exception is logged and play goes on, as in Unity.</summary>
        internal static void Report(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }

        /// <summary>Sends a message to every script on the object, enabled or not.</summary>
        internal static void Send(GameObject go, string name, params object[] arguments)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour) Call(c, name, arguments);
            }
        }

        /// <summary>Calls Awake on the components of an active scene object and its active children.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken) continue;
                c.awoken = true;
                // Only Awake is sent. Unity follows it with OnEnable for an enabled script, which
                // is never called here.
                if (c is MonoBehaviour) Call(c, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, bool keepsOnInactive)
        {
            Coroutine routine = new Coroutine { owner = owner, body = body, keepsOnInactive = keepsOnInactive };
            routines.Add(routine);
            Advance(routine);
            return routine;
        }

        internal static IEnumerator InvokeLater(MonoBehaviour owner, string name, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Call(owner, name);
        }

        private static void Advance(Coroutine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                routine.done = true;
                return;
            }
            object wait = routine.body.Current;
            routine.readyFrame = frame + 1;
            routine.realtime = wait is WaitForSecondsRealtime;
            // Any other yielded value, such as a nested coroutine or WaitForEndOfFrame, waits only
            // one frame here. Unity waits for the nested coroutine to finish or for the end of the
            // frame.
            routine.until = wait is WaitForSeconds w ? time + w.seconds
                : wait is WaitForSecondsRealtime r ? realTime + r.seconds : 0;
        }

        private static bool OwnerGone(Coroutine routine)
        {
            GameObject go = routine.owner.gameObject;
            return routine.owner.destroyed || go.destroyed || (!routine.keepsOnInactive && !go.activeInHierarchy);
        }

        internal static void StopRoutinesOfInactive()
        {
            foreach (Coroutine routine in routines)
            {
                if (OwnerGone(routine)) routine.done = true;
            }
        }

        private static void StepRoutines()
        {
            foreach (Coroutine routine in routines.ToArray())
            {
                if (routine.done || OwnerGone(routine))
                {
                    routine.done = true;
                    continue;
                }
                if (frame < routine.readyFrame || (routine.realtime ? realTime : time) + Epsilon < routine.until) continue;
                Advance(routine);
            }
            routines.RemoveAll(r => r.done);
        }

        private static void EndOfFrame()
        {
            var due = destroys.Where(d => time + Epsilon >= d.at).ToList();
            destroys.RemoveAll(due.Contains);
            foreach (var d in due) DestroyNow(d.target);
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>
        /// Marks objects destroyed without sending OnDisable or OnDestroy, which Unity calls on the
        /// scripts of a destroyed object.
        /// </summary>
        internal static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                go.transform.Detach();
                DestroyTree(go);
            }
            else if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else target.destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) DestroyTree(child.gameObject);
        }

        internal static void Load(string scene)
        {
            if (!builders.TryGetValue(scene, out Action build))
            {
                Report(new InvalidOperationException($"Scene '{scene}' couldn't be loaded: no builder is registered for it."));
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            }
            Physics2D.contacts.RemoveAll(c => c.a.destroyed || c.b.destroyed);
            sceneName = scene;
            sceneLoaded = false;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            sceneLoaded = true;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) Awaken(go);
            }
        }

        internal static T Clone<T>(T original, Transform parent, bool placed, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, parent, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            copy.objectName = source.objectName + "(Clone)";
            if (placed)
            {
                copy.transform.position = position;
                copy.transform.localRotation = parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation;
            }
            else if (parent == null)
            {
                copy.transform.position = source.transform.position;
            }
            Awaken(copy);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.objectName, parent, source.transform is RectTransform, false)
            {
                tag = source.tag,
                layer = source.layer
            };
            copy.CopyActive(source);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component added = (Component)Activator.CreateInstance(c.GetType(), true);
                added.gameObject = copy;
                copy.components.Add(added);
                map[c] = added;
            }
            foreach (Transform child in source.transform.children)
            {
                if (!child.destroyed) CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied, private and non-serialized ones and dictionaries
                // too. Unity's Instantiate copies only serialized fields and leaves the rest at
                // their initial values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Transform) && (f.Name == "children" || f.Name == "parentTransform")) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// A copied field keeps its value, except that references into the copied hierarchy point
        /// at the copies and collections are copied too.
        /// </summary>
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Events.UnityEvent e:
                    Events.UnityEvent copy = (Events.UnityEvent)Activator.CreateInstance(e.GetType());
                    copy.listeners.AddRange(e.listeners);
                    return copy;
                case Array a:
                    Array array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                    return array;
                case IList list:
                    IList newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) newList.Add(Remap(item, map));
                    return newList;
                case IDictionary dictionary:
                    return Activator.CreateInstance(dictionary.GetType(), dictionary);
                default:
                    return value;
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            builders.Clear();
            errors.Clear();
            Physics2D.contacts.Clear();
            Physics2D.ignoredPairs.Clear();
            Physics2D.ignoredLayers.Clear();
            Input.held.Clear();
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
            Cursor.visible = true;
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            Application.quitRequested = false;
            Time.timeScale = 1;
            frame = 0;
            time = realTime = fixedPending = 0;
            sceneName = "";
            sceneLoaded = false;
            pendingScene = null;
        }
    }
}
