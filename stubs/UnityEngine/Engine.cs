// Stand-in for the Unity engine's player loop, scene loading and physics (the engine is not
// rebuilt): the part that makes the game's scripts run. The host (example/) registers a builder
// for each scene, loads the first one and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static double time;
        internal static int frameCount;
        internal static string levelAsked;
        const float gravity = 9.81f;

        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Register(string level, Action build)
        {
            builders[level] = build;
        }

        /// <summary>Every object of the scene goes, with its coroutines, and the level's builder
        /// builds the new scene.</summary>
        public static void Load(string level)
        {
            foreach (MonoBehaviour behaviour in behaviours) behaviour.routines.Clear();
            objects.Clear();
            behaviours.Clear();
            contacts.Clear();
            levelAsked = null;
            Application.loadedLevelName = level;
            builders[level]();
        }

        /// <summary>One frame of dt real seconds: Start, physics, Update, coroutines, then a level
        /// that was asked for.</summary>
        public static void Frame(float dt)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.gameObject.activeSelf && behaviour.awoken && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            Physics(Time.deltaTime);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.gameObject.activeSelf && behaviour.started) behaviour.Call("Update");
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.gameObject.activeSelf) behaviour.RunRoutines();
            Input.Clear();
            if (levelAsked != null) Load(levelAsked);
        }

        /// <summary>Bodies fall and move; a body that starts to touch another enabled box tells
        /// both, once, and a solid box holds up a falling body.</summary>
        static void Physics(float dt)
        {
            List<GameObject> bodies = objects.FindAll(o => o.activeSelf && o.rigidbody != null);
            foreach (GameObject body in bodies)
            {
                Rigidbody rb = body.rigidbody;
                if (rb.useGravity) rb.velocity.y -= gravity * dt;
                body.transform.position += rb.velocity * dt;
            }
            for (int i = 0; i < bodies.Count; i++)
            {
                GameObject body = bodies[i];
                Collider a = body.collider;
                if (a == null) continue;
                foreach (GameObject other in objects.ToArray())
                {
                    Collider b = other.collider;
                    if (other == body || b == null || bodies.IndexOf(other, 0, i) >= 0) continue;
                    var pair = (a, b);
                    if (!(body.activeSelf && other.activeSelf && a.enabled && b.enabled && Overlap(a, b)))
                    {
                        contacts.Remove(pair);
                        continue;
                    }
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger) Settle(body, b);
                    if (!contacts.Add(pair)) continue;
                    if (trigger)
                    {
                        body.SendMessage("OnTriggerEnter", b);
                        other.SendMessage("OnTriggerEnter", a);
                    }
                    else
                    {
                        body.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
                        other.SendMessage("OnCollisionEnter", new Collision { gameObject = body });
                    }
                }
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            const float touch = 1e-4f;
            return Math.Abs(d.x) <= (a.size.x + b.size.x) / 2 + touch
                && Math.Abs(d.y) <= (a.size.y + b.size.y) / 2 + touch
                && Math.Abs(d.z) <= (a.size.z + b.size.z) / 2 + touch;
        }

        /// <summary>Sets a falling body back on top of the box below it, with no downward speed.</summary>
        static void Settle(GameObject body, Collider below)
        {
            Rigidbody rb = body.rigidbody;
            if (rb.velocity.y > 0 || body.transform.position.y < below.transform.position.y) return;
            body.transform.position.y = below.transform.position.y + (below.size.y + body.collider.size.y) / 2;
            rb.velocity.y = 0;
        }

        internal static void EndContacts(GameObject gone)
        {
            contacts.RemoveWhere(pair => pair.Item1.gameObject == gone || pair.Item2.gameObject == gone);
        }
    }
}
