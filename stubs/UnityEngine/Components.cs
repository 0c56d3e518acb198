// Stand-in for the Unity engine's rendering, physics, audio, UI, player prefs, resources, device
// info and log: a plain replacement written from this project's calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color c; colors.TryGetValue(name, out c); return c; }
    }

    public class Renderer : Component
    {
        Material instance;
        // An instance of its own for each renderer.
        public Material material { get { return instance ?? (instance = new Material()); } }
    }

    public class Sprite : Object { }
    public class Projector : Behaviour { public Material material; }
    public class Rigidbody : Component { }
    public class Collider : Component { }

    public class Camera : Behaviour
    {
        // Plays the engine's render: the camera's behaviours get OnRenderImage.
        public void Render(RenderTexture source, RenderTexture destination) { gameObject.Send("OnRenderImage", source, destination); }
    }

    public enum FilterMode { Point, Bilinear }

    public class RenderTexture : Object
    {
        public int width, height;
        public FilterMode filterMode = FilterMode.Bilinear;
        public Color[] pixels;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// A new texture on each call, and ReleaseTemporary destroys it; Unity instead reuses
        /// released temporary textures from a pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { Destroy(temp); }
    }

    public static class Graphics
    {
        // Copies source to dest, scaled with nearest sampling.
        public static void Blit(RenderTexture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.pixels[y * dest.width + x] = source.pixels[y * source.height / dest.height * source.width + x * source.width / dest.width];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 and writable, unlike Unity, where these are read-only and give the
        /// current screen or window size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets isPlaying, which never turns false again; in Unity it does once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Resources
    {
        // An object named after a placeholder file under the program's Resources folder.
        public static T Load<T>(string path) where T : Object
        {
            bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"));
            return found ? new GameObject(Path.GetFileName(path)) as T : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour { public Sprite sprite; }
    public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
