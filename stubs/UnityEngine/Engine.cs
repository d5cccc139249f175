// A stand-in for the Unity engine: the frame loop that Unity runs, for a host to drive. It loads
// the scenes that the host registers, calls the scripts' Awake, Start and Update, resumes their
// coroutines, removes what they destroy, and writes out what a player would see change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static bool quit;
        internal static int? level;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour owner, IEnumerator routine)>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly Dictionary<Object, double> doomed = new Dictionary<Object, double>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly OrderedDictionary<(Component, string), (string was, string now)> changes = new OrderedDictionary<(Component, string), (string was, string now)>();
        private static double time;

        public static void AddScene(int index, Action build)
        {
            scenes[index] = build;
        }

        // An object outside the scene, such as a prefab: it gets no calls; its clones do.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            components.Remove(prefab.transform);
            return prefab;
        }

        // Runs one frame of deltaTime seconds with the keys pressed in it.
        public static void Frame(float deltaTime, bool anyKeyDown, string inputString, params KeyCode[] keysDown)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Input.anyKeyDown = anyKeyDown;
            Input.inputString = inputString;
            Input.keysDown = keysDown;

            List<Component> living = new List<Component>(components);
            // Components created during a frame get Awake and Start together at the start of the
            // next frame, and Start is called on disabled scripts too. Unity instead calls Awake
            // as soon as a component is created and Start only once it is enabled.
            List<Component> starting = living.FindAll(c => started.Add(c));
            foreach (Component component in starting)
            {
                Call(component, "Awake");
            }
            foreach (Component component in starting)
            {
                Call(component, "Start");
            }
            foreach (Component component in living)
            {
                if (component is Rigidbody2D body)
                {
                    // Bodies move once a frame by their velocity times the frame's deltaTime,
                    // before the scripts' Update. Unity instead steps physics on a fixed timestep.
                    body.Move();
                }
                else if (component is MonoBehaviour script && script.enabled)
                {
                    Call(script, "Update");
                }
            }
            foreach ((MonoBehaviour owner, IEnumerator routine) coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && !Resume(coroutine.routine))
                {
                    coroutines.Remove(coroutine);
                }
            }

            foreach (KeyValuePair<Object, double> doom in new List<KeyValuePair<Object, double>>(doomed))
            {
                if (doom.Value <= time)
                {
                    doomed.Remove(doom.Key);
                    Remove(doom.Key);
                }
            }

            foreach (KeyValuePair<(Component, string), (string was, string now)> change in changes)
            {
                if (change.Value.was != change.Value.now)
                {
                    Console.WriteLine(change.Key.Item1.gameObject.name + ": " + change.Value.now);
                }
            }
            changes.Clear();

            if (level is int index)
            {
                level = null;
                objects.Clear();
                components.Clear();
                coroutines.Clear();
                doomed.Clear();
                started.Clear();
                Console.WriteLine("Application: loads scene " + index);
                scenes[index]();
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is GameObject target ? !objects.Contains(target) : !components.Contains(obj as Component))
            {
                return;
            }
            double due = time + t;
            doomed[obj] = doomed.TryGetValue(obj, out double earlier) ? Math.Min(earlier, due) : due;
        }

        // A change that a player would see; only the frame's last value is written, if it differs
        // from the value that the frame began with.
        internal static void Change(Component component, string aspect, string was, string now)
        {
            if (changes.TryGetValue((component, aspect), out (string was, string now) first))
            {
                was = first.was;
            }
            changes[(component, aspect)] = (was, now);
        }

        internal static bool Resume(IEnumerator routine)
        {
            try
            {
                // The value the routine yields is ignored, so every yield waits exactly one frame.
                // Unity instead honours WaitForSeconds and its other yield instructions.
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
        }

        private static void Remove(Object obj)
        {
            if (obj is GameObject target)
            {
                objects.Remove(target);
                foreach (Component component in target.components.ToArray())
                {
                    Remove(component);
                }
                return;
            }
            Component removed = (Component)obj;
            removed.gameObject.components.Remove(removed);
            components.Remove(removed);
            coroutines.RemoveAll(c => c.owner == removed);
        }

        private static void Call(Component component, string method)
        {
            MethodInfo found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                found?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
