// Stand-in of the game engine (not the engine itself): the host's side. The host registers the
// scenes in build order and runs frames; this sends the scripts their lifecycle messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public double next;
            public float rate;
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wake;
            public int frame;
        }

        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;
        internal static int pending = -1;
        internal static double time;
        private static double levelTime;
        private static int frame;

        /// <summary>Adds a scene at the next build index, or replaces the one of that name.</summary>
        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            KeyValuePair<string, Action> scene = new KeyValuePair<string, Action>(name, build);
            if (index < 0)
            {
                scenes.Add(scene);
            }
            else
            {
                scenes[index] = scene;
            }
        }

        /// <summary>Loads a scene at once; false when no scene has that name.</summary>
        public static bool Load(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index >= 0)
            {
                LoadNow(index);
            }
            return index >= 0;
        }

        /// <summary>The first object of the scene with that name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>The key reads as pressed until the next frame ends.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        public static void RunFrame(float seconds)
        {
            if (pending >= 0)
            {
                LoadNow(pending);
            }
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            levelTime += Time.deltaTime;
            time += Time.deltaTime;
            Time.timeSinceLevelLoad = (float)levelTime;
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "Update");
                }
            }
            foreach (Routine r in routines.ToList())
            {
                // In this stub a routine on an inactive object simply waits and resumes once the
                // object is active again, whereas Unity stops an object's coroutines when the
                // object is deactivated.
                if (r.owner.gameObject.activeInHierarchy && frame > r.frame && time >= r.wake)
                {
                    Step(r);
                }
            }
            foreach (Invoke i in invokes.ToList())
            {
                while (i.target.gameObject.activeInHierarchy && invokes.Contains(i) && time >= i.next)
                {
                    i.next += i.rate;
                    Call(i.target, i.method);
                }
            }
            Input.pressed.Clear();
            if (pending >= 0)
            {
                LoadNow(pending);
            }
        }

        private static void LoadNow(int index)
        {
            pending = -1;
            // Unloading here sends only OnDisable, whereas Unity also sends OnDestroy to a scene's
            // behaviours when the scene unloads.
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.awoken && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "OnDisable");
                }
            }
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            invokes.Clear();
            levelTime = 0;
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = index;
            loading = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                loading = false;
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    Wake(b);
                }
            }
        }

        internal static void Attach(Component component, GameObject owner)
        {
            component.gameObject = owner;
            owner.components.Add(component);
            if (component is MonoBehaviour)
            {
                behaviours.Add((MonoBehaviour)component);
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component c in original.components.Skip(1))
            {
                c.CloneTo(copy);
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }

        internal static IEnumerable<MonoBehaviour> BehavioursUnder(GameObject root)
        {
            return behaviours.Where(b =>
            {
                Transform t = b.transform;
                while (t != null && t != root.transform)
                {
                    t = t.parent;
                }
                return t != null;
            });
        }

        /// <summary>Awake the first time, then OnEnable, for each behaviour now active under root.</summary>
        internal static void WakeUnder(GameObject root)
        {
            if (loading)
            {
                return;
            }
            foreach (MonoBehaviour b in BehavioursUnder(root).ToList())
            {
                if (b.gameObject.activeInHierarchy)
                {
                    Wake(b);
                }
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Call(b, "OnEnable");
            }
        }

        /// <summary>The method that a message of that name reaches on the behaviour, or null.</summary>
        public static MethodInfo Method(MonoBehaviour b, string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((b.GetType(), name), out method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(b.GetType(), name)] = method;
            }
            return method;
        }

        /// <summary>Calls the method if the behaviour has it; a script's exception goes to standard error.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo method = Method(b, name);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        private static void Step(Routine r)
        {
            bool more = false;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            // Here any yielded value other than WaitForSeconds resumes on a later frame, whereas
            // in Unity, yielding another coroutine waits until that coroutine has finished.
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.wake = time + (wait == null ? 0 : wait.seconds);
            r.frame = frame;
        }
    }
}
