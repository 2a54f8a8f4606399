// A plain stand-in for the Unity engine, which is not on these machines: not Unity, only the few
// types and members this project's scripts use, plus the engine's frame loop (PlayerLoop) so the
// scripts can run outside the editor. The example in example/ plays the engine's and the scene's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        /// <summary>Marks the object destroyed at once; a GameObject takes its components along.</summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
                foreach (Component component in go.components)
                    component.destroyed = true;
        }

        // a destroyed object compares equal to null and tests false, while its fields stay readable
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj ? this == obj : base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        /// <summary>Adds the component to the scene and calls its Awake at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            PlayerLoop.components.Add(component);
            PlayerLoop.Call(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (routine.MoveNext())
                PlayerLoop.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            forward = (target.position - position).normalized;
        }
    }

    public class Camera : MonoBehaviour
    {
        /// <summary>The first live camera in the scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (Component component in PlayerLoop.components)
                    if (component is Camera camera && camera)
                        return camera;
                return null;
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public float sqrMagnitude => x * x + y * y + z * z;

        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(sqrMagnitude);
                return length > 1e-5f ? new Vector3(x / length, y / length, z / length) : new Vector3();
            }
        }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    /// <summary>The engine's part: runs the frames of the scene.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// One frame: Start once on each live component not yet started, then Update on each live
        /// component, then one step of every coroutine whose owner is still live.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour && behaviour && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (Component component in components.ToArray())
                if (component)
                    Call(component, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (!coroutine.owner || !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            components.RemoveAll(component => !component);
        }

        /// <summary>Destroys every object, leaving an empty scene.</summary>
        public static void DestroyAll()
        {
            foreach (Component component in components)
                Object.Destroy(component.gameObject);
            components.Clear();
            coroutines.Clear();
        }

        // the engine finds Awake, Start and Update by name, as the scripts declare them as plain methods
        internal static void Call(Component component, string method)
        {
            component.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?.Invoke(component, null);
        }
    }
}
