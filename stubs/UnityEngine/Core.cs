// Stand-in for the Unity engine (not the engine itself): objects, components, messages by name,
// coroutines, delayed Destroy, the serializer's filling of fields and the host's frame loop, only
// as far as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.doomed.Add((obj, Engine.time + t));
        }

        // Effect prefabs are blank art: the clone copies the object, it has no components to copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Serialize(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.Call("Awake");
                behaviour.Call("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // This only flips the flag. Unlike Unity, no OnDisable or OnEnable is sent and running
            // coroutines keep going.
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // A message that no component defines is skipped silently, while Unity's default
                // SendMessage logs an error when nothing receives it.
                behaviour.Call(methodName, value);
            }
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

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled sends no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Resume())
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Calls a message by name, private ones too, with the value where the method takes one.
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = Method(methodName);
            // DoNotWrapExceptions lets a script's exception escape and abort the whole RunFrame,
            // whereas Unity logs it and goes on with the other scripts.
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double resumeAt;

        // Runs the routine up to its next yield; false once it has ended.
        internal bool Resume()
        {
            frame = Engine.frame;
            if (!routine.MoveNext())
            {
                return false;
            }
            // Any yield other than WaitForSeconds resumes next frame, so a yielded Coroutine or
            // nested IEnumerator is not waited for, unlike Unity.
            resumeAt = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's part: the scene's objects, a frame a call, and the scene file's setting of fields.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double when)> doomed = new List<(Object, double)>();
        internal static int frame;
        internal static double time;

        public static void RunFrame(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            List<Component> live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
            List<MonoBehaviour> behaviours = live.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (SphereCollider sphere in live.OfType<SphereCollider>())
            {
                // OnTriggerEnter goes only to the trigger's own object and needs no Rigidbody.
                // Unity also tells the other collider's object and needs a Rigidbody on one side.
                sphere.Sense();
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Update");
            }
            // A coroutine resumes at most once a frame, never in the frame it last ran.
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && coroutine.frame < frame && Due(coroutine.resumeAt)
                    && (!coroutine.owner || !coroutine.Resume()))
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (AI.NavMeshAgent agent in live.OfType<AI.NavMeshAgent>())
            {
                agent.Move(deltaTime);
            }
            foreach (Animator animator in live.OfType<Animator>())
            {
                animator.Advance(deltaTime);
            }
            foreach ((Object obj, double when) in doomed.Where(d => Due(d.when)).ToList())
            {
                doomed.Remove((obj, when));
                obj.destroyed = true;
                if (obj is GameObject gameObject && objects.Remove(gameObject))
                {
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
            }
        }

        // Unloads the scene: the next one starts empty at time 0.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            frame = 0;
            time = 0;
        }

        // What a scene file does: sets a serialized field, private ones too, by name.
        public static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        // Plays the serializer: serialized fields left null get what Unity gives them.
        internal static void Serialize(object target)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type type = field.FieldType;
                if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || field.GetValue(target) != null || typeof(Object).IsAssignableFrom(type))
                {
                    continue;
                }
                object value = type == typeof(string) ? ""
                    : type.IsArray ? Array.CreateInstance(type.GetElementType(), 0)
                    : type.IsDefined(typeof(SerializableAttribute), false) ? Activator.CreateInstance(type)
                    : null;
                field.SetValue(target, value);
                if (value != null && !(value is string) && !type.IsArray)
                {
                    Serialize(value);
                }
            }
        }

        static bool Due(double when)
        {
            return time + 1e-4 >= when;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Leaves out the upper bound, as Unity's int Range does.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}
