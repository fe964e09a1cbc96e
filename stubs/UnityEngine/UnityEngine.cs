// A plain stand-in for the Unity engine, which is not on these machines and is not rebuilt here:
// only the members that the scripts in src/ call, under the engine's names, and what the host
// (example/ or a test) needs to play the engine's part: AddComponent, a click for the next OnGUI
// frame, letting time pass for coroutines, and a plain record of what was drawn, played, loaded,
// started and instantiated. It is not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public record struct Rect(float x, float y, float width, float height);

    public struct Matrix4x4
    {
        public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z, xy = q.x * q.y, xz = q.x * q.z;
            float yz = q.y * q.z, wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
            return new Matrix4x4
            {
                m00 = (1 - 2 * (yy + zz)) * s.x, m01 = 2 * (xy - wz) * s.y, m02 = 2 * (xz + wy) * s.z, m03 = pos.x,
                m10 = 2 * (xy + wz) * s.x, m11 = (1 - 2 * (xx + zz)) * s.y, m12 = 2 * (yz - wx) * s.z, m13 = pos.y,
                m20 = 2 * (xz - wy) * s.x, m21 = 2 * (yz + wx) * s.y, m22 = (1 - 2 * (xx + yy)) * s.z, m23 = pos.z
            };
        }

        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03,
                m10 * p.x + m11 * p.y + m12 * p.z + m13,
                m20 * p.x + m21 * p.y + m22 * p.z + m23);
        }
    }

    public class Object
    {
        // Host: every clone that Instantiate made, in order.
        public static readonly List<Transform> instantiated = new List<Transform>();

        public virtual string name { get; set; }

        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            Transform clone = new GameObject(original.name + "(Clone)").transform;
            clone.position = position;
            instantiated.Add(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name => gameObject.name;

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return gameObject.components.Find(type.IsInstanceOfType);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Time.Resume(routine);
        }
    }

    public class AudioSource : Behaviour
    {
        // Host: the clips played so far.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUIStyle
    {
        public string name { get; set; }
    }

    // Host: one thing that OnGUI drew, where it stands on the screen, and its style name, texture
    // name or text.
    public record GUIDrawing(string kind, Rect screenRect, string content);

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        // Host: this frame's click in screen pixels, or null; the button it hits uses it up.
        public static Vector3? click;

        // Host: what was drawn, in order.
        public static readonly List<GUIDrawing> drawn = new List<GUIDrawing>();

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("texture", position, image.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label", position, text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Draw("button", position, style.name);
            if (click is Vector3 point && point.x >= onScreen.x && point.x < onScreen.x + onScreen.width
                && point.y >= onScreen.y && point.y < onScreen.y + onScreen.height)
            {
                click = null;
                return true;
            }
            return false;
        }

        static Rect Draw(string kind, Rect position, string content)
        {
            Vector3 min = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
            Vector3 max = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
            Rect onScreen = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
            drawn.Add(new GUIDrawing(kind, onScreen, content));
            return onScreen;
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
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

    public static class Time
    {
        static float time;
        static readonly List<(IEnumerator routine, float until)> waiting = new List<(IEnumerator, float)>();

        // Host: lets the seconds pass and resumes each coroutine whose wait is over.
        public static void Pass(float seconds)
        {
            time += seconds;
            var due = waiting.FindAll(wait => wait.until <= time);
            waiting.RemoveAll(due.Contains);
            due.ForEach(wait => Resume(wait.routine));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }
    }

    public static class Application
    {
        // Host: the scene that LoadLevel loaded last, or null.
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;

        // Host: the style of the activity indicator once started, or null.
        public static AndroidActivityIndicatorStyle? activityIndicator;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Handheld.style = style;
        }

        public static void StartActivityIndicator()
        {
            activityIndicator = style;
        }
    }
}
