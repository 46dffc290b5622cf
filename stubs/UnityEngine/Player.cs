// Stand-in for the Unity player's loop, driven by the host: it registers a builder for each scene,
// loads a scene, steps frames of a fixed length and presses keys for one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        public const float frameLength = 0.02f;
        private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static readonly List<Job> jobs = new List<Job>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string pending;
        internal static bool loading;
        private static double s_Time, s_FixedTime;
        /// <summary>Float times drift; a job due within this is due.</summary>
        private const float Epsilon = 0.0001f;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        public static void Register(string scene, Action build) { s_Scenes[scene] = build; }

        /// <summary>The old scene's objects are gone; the new one's wake once all are made and wired.</summary>
        public static void Load(string scene)
        {
            foreach (GameObject go in GameObject.scene.ToArray()) go.Mark();
            jobs.Clear();
            pending = null;
            Application.loadedLevelName = scene;
            Time.levelLoad = Time.time;
            loading = true;
            s_Scenes[scene]();
            loading = false;
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                if (go.transform.parent == null && go.activeSelf) go.Wake(true);
            }
        }

        public static void Press(KeyCode key) { keys.Add(key); }

        private static void Each(string message)
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!b.isActiveAndEnabled || b.destroyed) continue;
                if (!b.m_Started)
                {
                    b.m_Started = true;
                    b.Send("Start");
                }
                b.Send(message);
            }
        }

        /// <summary>
        /// One frame: fixed steps on scaled time (FixedUpdate, then physics), Start and Update,
        /// the due Invokes, coroutines and Destroys, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            Time.realtimeSinceStartup += frameLength;
            Time.deltaTime = frameLength * Time.timeScale;
            s_Time += Time.deltaTime;
            Time.time = (float)s_Time;
            while (s_FixedTime + Time.fixedDeltaTime <= s_Time + Epsilon)
            {
                s_FixedTime += Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step();
            }
            Each("Update");
            foreach (Job job in jobs.Where(j => j.due <= Time.time + Epsilon).OrderBy(j => j.due).ToArray())
            {
                if (!jobs.Remove(job) || (job.owner != null && !job.owner)) continue;
                if (!(job.key is IEnumerator) || job.owner.gameObject.activeInHierarchy) job.run();
            }
            keys.Clear();
            if (pending != null) Load(pending);
        }
    }
}
