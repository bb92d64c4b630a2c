// Stand-in for the Unity engine: time, saved settings, the log, input, the camera, sound and the other
// engine services that the scripts call. What a person would hear or see, and no Text shows, is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // Kept while the program runs.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }

    // Unity's player log: standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    // The camera sees the world as the screen: a screen point is the world point.
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Canvas : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject gameObject) => this.gameObject = gameObject;
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text) => this.text = text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        bool playing;

        public void Play()
        {
            playing = true;
            Console.WriteLine("play: " + clip?.name);
        }

        public void Stop()
        {
            if (playing)
                Console.WriteLine("stop: " + clip?.name);
            playing = false;
        }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
    }
}

namespace UnityEngine.SceneManagement
{
    // The player builds the scene of that index at the next frame.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        float value;

        public float intensity
        {
            get => value;
            set
            {
                this.value = value;
                if (value > 0)
                    Console.WriteLine("light: " + name);
            }
        }
    }
}
