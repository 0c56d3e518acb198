// Stand-in for the Unity engine's player loop, time, coroutines, input, cursor and scenes: a plain
// replacement; the start and the tests call Engine.Frame and Input.PressKey to play the engine's part.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        static List<Coroutine> coroutines = new List<Coroutine>();
        static int frame;

        // One frame: Start once and Update on each active behaviour in the order they were added,
        // then each coroutine moves on.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            frame++;
            // No time scale here: deltaTime always equals unscaledDeltaTime, while in Unity
            // deltaTime is scaled by Time.timeScale.
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
            {
                if (!b || !b.gameObject.activeInHierarchy) continue;
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame < frame && Time.time >= c.until) Step(c);
            }
            Input.down.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.frame = frame;
            if (!c.routine.MoveNext()) coroutines.Remove(c);
            else c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Mouse0 = 323 }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        // The device's side: the key is down in the next frame only.
        public static void PressKey(KeyCode key) { down.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        /// <summary>
        /// Loads at once: root objects not kept are destroyed and sceneLoaded fires before this
        /// returns, while Unity applies LoadScene only in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject g in GameObject.all.ToArray())
                if (!g.kept && g.transform.parent == null) Object.Destroy(g);
            active = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void RemoveListener(UnityAction<T0> call) { calls -= call; }
        public void RemoveAllListeners() { calls = null; }
        public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
    }
}
