// Stand-in for Unity's engine services: Time, Application, PlayerPrefs (in memory), QualitySettings,
// Input, Screen, Debug (to the console), Camera, a silent audio device, Animator (keeps its
// parameters, moves nothing), Social, and the attributes the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1.0f, deltaTime, time, fixedDeltaTime = 0.02f, realtimeSinceStartup;
        internal static float levelLoad;
        /// <summary>
        /// Returns deltaTime with no smoothing, whereas Unity's smoothDeltaTime is a smoothed
        /// average over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoad; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Loads the scene at the end of the frame; the old scene's objects are gone.</summary>
        public static void LoadLevel(string name) { Player.pending = name; }

        /// <summary>
        /// Only logs the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit() { Player.quit = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// The values are lost when the process ends, whereas Unity keeps PlayerPrefs between runs.
        /// </summary>
        private static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return s_Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { s_Ints[key] = value; }

        public static void DeleteAll() { s_Ints.Clear(); }
    }

    public static class QualitySettings
    {
        private static int s_Level;
        public static int GetQualityLevel() { return s_Level; }
        /// <summary>Four levels, 0 to 3.</summary>
        public static void SetQualityLevel(int index) { s_Level = Math.Max(0, Math.Min(3, index)); }
    }

    public enum KeyCode { None, Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, whereas Unity reports the size of the actual display or window.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60.0f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Array.Find(FindObjectsOfType<Camera>(), c => c.tag == "MainCamera"); }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A blank clip of lengthSamples / frequency seconds.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays nothing: a sound only lasts its clip's length, in real time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float pitch = 1.0f, spatialBlend, minDistance = 1.0f;
        private float m_End;
        private bool m_Looping;

        public bool isPlaying { get { return m_Looping || Time.realtimeSinceStartup < m_End; } }

        public void Play()
        {
            if (!clip) return;
            m_Looping = loop;
            m_End = Time.realtimeSinceStartup + clip.length;
        }

        public void Stop()
        {
            m_Looping = false;
            m_End = 0;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            m_End = Math.Max(m_End, Time.realtimeSinceStartup + oneShot.length);
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { m_Ints[name] = value; }

        public int GetInteger(string name)
        {
            int value;
            m_Ints.TryGetValue(name, out value);
            return value;
        }

        /// <summary>
        /// The state, layer and time are ignored, whereas Unity switches the Animator to that
        /// state.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { }
    }

    /// <summary>Missing art: a blank picture.</summary>
    public class Sprite : Object { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped, whereas Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}
