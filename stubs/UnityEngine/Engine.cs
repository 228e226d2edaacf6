// Stand-in for the Unity engine's player loop, written for this project: Unity can't run here.
// Not a Unity API: example/ and the tests call it to start a fresh scene, to run Awake and
// Start, and to step the frames (Awake, Start, then Update on active objects only, in a stable
// order; then Invoke calls that are due, coroutines, and Destroy calls that are due).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due;

            public Call(MonoBehaviour target, string method, float due)
            {
                this.target = target;
                this.method = method;
                this.due = due;
            }
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int startFrame;

            public Routine(MonoBehaviour owner, IEnumerator routine, int startFrame)
            {
                this.owner = owner;
                this.routine = routine;
                this.startFrame = startFrame;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Routine> coroutines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static int frame;

        /// <summary>
        /// Every object of the scene that is not destroyed, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> sceneObjects
        {
            get { return objects; }
        }

        /// <summary>
        /// Destroys the whole scene and forgets its timers, coroutines and event handlers.
        /// </summary>
        public static void NewScene()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            FPSPlayer.ClearHandlers();
        }

        /// <summary>
        /// The scene's load: Awake on every active object, then Start.
        /// </summary>
        public static void Start()
        {
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        /// <summary>
        /// One frame of deltaTime seconds.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Start();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.isActiveAndEnabled && !b.destroyed))
            {
                Send(b, "Update");
            }
            foreach (Call call in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.target.destroyed)
                {
                    FindMethod(call.target.GetType(), call.method).Invoke(call.target, null);
                }
            }
            foreach (Routine r in coroutines.Where(r => r.startFrame < frame).ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.routine.MoveNext())
                {
                    coroutines.Remove(r);
                }
            }
            foreach (KeyValuePair<Object, float> pair in destroys.Where(p => p.Value <= Time.time).ToList())
            {
                destroys.Remove(pair);
                DestroyNow(pair.Key);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ForEach(child => DestroyNow(child.gameObject));
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), methodName);
            if (method != null)
            {
                method.Invoke(behaviour, null);
            }
        }

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }
    }
}
