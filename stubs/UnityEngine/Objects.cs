// Stand-in for the Unity engine's objects and components (the engine is not rebuilt): only the
// members that the game's scripts call, plus what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A copy of the object with its components and their field values, on or off as
        /// the original; for a component, that component of the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // The copy keeps the source's name here, unlike Unity, which adds "(Clone)" to the
            // name of an instantiated object.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(false);
            foreach (Component part in source.components)
            {
                Component clone = part is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(part.GetType()));
                for (Type t = part.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(clone, f.GetValue(part));
            }
            copy.SetActive(source.activeSelf);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        /// <summary>An active object of the loaded scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.activeSelf && o.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            var behaviour = part as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                if (activeSelf) behaviour.Enable();
            }
            return part;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component part in components)
                if (part is T) return (T)part;
            return null;
        }

        public List<T> GetComponents<T>() where T : Component
        {
            return components.FindAll(part => part is T).ConvertAll(part => (T)part);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Switching an object off only drops its scripts' coroutines in this stub, while Unity
            // also calls OnDisable on each script; OnDisable is never called here.
            foreach (Component part in components.ToArray())
            {
                var behaviour = part as MonoBehaviour;
                if (behaviour == null) continue;
                if (value) behaviour.Enable();
                else behaviour.routines.Clear();
            }
            if (!value) Engine.EndContacts(this);
        }

        /// <summary>Calls the method of that name on each script of an active object.</summary>
        public void SendMessage(string methodName, params object[] args)
        {
            // A method that no script has is skipped silently here, unlike Unity's SendMessage,
            // whose default options log an error when nothing receives the message.
            if (!activeSelf) return;
            foreach (Component part in components.ToArray())
                (part as MonoBehaviour)?.Call(methodName, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>No hierarchy: position and localPosition are one value.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 localPosition { get { return position; } set { position = value; } }

        public void Translate(Vector3 translation)
        {
            // The move is along world axes, with eulerAngles ignored, while Unity's Translate by
            // default moves along the object's own rotated axes.
            position += translation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal class Routine
        {
            public string name;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        internal readonly List<Routine> routines = new List<Routine>();
        internal bool awoken, started;

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        /// <summary>Calls a method of this script by name, whatever its access, as the engine does.</summary>
        internal object Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return null;
            try
            {
                return method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Runs the IEnumerator method of that name at once, up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            var routine = new Routine { name = methodName, body = (IEnumerator)Call(methodName) };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>Stops every coroutine of this script started under that name.</summary>
        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.until = Engine.time + (wait != null ? wait.seconds : 0);
            routine.frame = Engine.frameCount;
        }

        /// <summary>Resumes the coroutines whose wait is over; a wait counts scaled time.</summary>
        internal void RunRoutines()
        {
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && routine.frame < Engine.frameCount && Engine.time + 1e-6 >= routine.until)
                    Advance(routine);
        }
    }

    /// <summary>A box of the given size centred on its object.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Camera : Component
    {
        public int pixelWidth;
        public int pixelHeight;
    }

    public class ParticleSystem : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop or Pause in this stub, unlike Unity, where it turns
        /// false once a clip that does not loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
}
