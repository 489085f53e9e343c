// Stand-in for Unity's engine services that the game calls: time, input, random numbers, logging,
// application and device calls, PlayerPrefs, media types, WWW and scene loading.
// Settings: GAME_DATA (PlayerPrefs file and persistentDataPath), GAME_SERVER (where WWW sends every
// http and https request), GAME_OFFLINE=1 (no internet).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)now; } }
    }

    public enum KeyCode { None, Escape, Return, Space, Backspace }

    public static class Input
    {
        /// <summary>True during the one frame after the key was pressed.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability
        {
            get
            {
                // Decided only by GAME_OFFLINE, not by the device's network.
                return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1"
                    ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static string persistentDataPath { get { return PlayerPrefs.Folder; } }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        /// <summary>
        /// Only prints the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("Open URL: " + url); }

        public static void Quit()
        {
            Engine.Print("Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only prints; no device vibrates.
        /// </summary>
        public static void Vibrate() { Engine.Print("Vibrate"); }
    }

    /// <summary>Ints and strings in a plain file, one "int key=value" or "string key=value" a
    /// line, saved on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static Dictionary<string, string> strings;

        internal static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("GAME_DATA");
                folder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "GameData" : folder);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        static string FilePath { get { return Path.Combine(Folder, "PlayerPrefs.txt"); } }

        internal static void Reload()
        {
            ints = new Dictionary<string, int>();
            strings = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int space = line.IndexOf(' '), eq = line.IndexOf('=');
                if (space < 0 || eq < space) continue;
                var key = line.Substring(space + 1, eq - space - 1);
                if (line.StartsWith("int ")) ints[key] = int.Parse(line.Substring(eq + 1));
                else strings[key] = line.Substring(eq + 1);
            }
        }

        static void Save()
        {
            File.WriteAllLines(FilePath, ints.Select(p => "int " + p.Key + "=" + p.Value)
                .Concat(strings.Select(p => "string " + p.Key + "=" + p.Value)));
        }

        static void Loaded()
        {
            if (ints == null) Reload();
        }

        public static int GetInt(string key)
        {
            Loaded();
            return ints.TryGetValue(key, out var v) ? v : 0;
        }

        public static string GetString(string key)
        {
            Loaded();
            return strings.TryGetValue(key, out var v) ? v : "";
        }

        public static void SetInt(string key, int value)
        {
            Loaded();
            strings.Remove(key);
            ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Loaded();
            ints.Remove(key);
            strings[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Loaded();
            ints.Remove(key);
            strings.Remove(key);
            Save();
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    /// <summary>Holds an image's bytes; EncodeToPNG gives them back.</summary>
    public class Texture2D : Object
    {
        internal byte[] data = new byte[0];
        public Texture2D(int width, int height) { name = "picture"; }
        /// <summary>
        /// Stores the bytes without decoding them, and the size stays unset, whereas Unity decodes
        /// the image and resizes the texture.
        /// </summary>
        public bool LoadImage(byte[] bytes) { data = bytes; return true; }
        /// <summary>
        /// Gives back the stored bytes unchanged instead of encoding a PNG as Unity does.
        /// </summary>
        public byte[] EncodeToPNG() { return data; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// rect and pivot are ignored.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name, texture = texture };
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { Engine.Print("Sound: " + (clip == null ? "none" : clip.name)); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value && bools.ContainsKey(name)) return;
            // Keeps the value and reports it through Engine.Show; no state machine or transition
            // runs, unlike Unity's Animator.
            bools[name] = value;
            Engine.Show(gameObject, name + " = " + value, gameObject.activeInHierarchy);
        }

        public void SetTrigger(string name) { Engine.Show(gameObject, name + " triggered", gameObject.activeInHierarchy); }
    }

    /// <summary>A GET done at once (the routine that yields it goes on next frame). http and
    /// https requests go to GAME_SERVER with their path and query; file:// reads a file.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly byte[] bytes = new byte[0];
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public Texture2D texture { get { return new Texture2D(2, 2) { data = bytes }; } }

        public WWW(string url)
        {
            // The whole request runs here and blocks the frame, and every http or https host is
            // replaced by GAME_SERVER, whereas Unity's WWW downloads in the background from the
            // given host.
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile) bytes = File.ReadAllBytes(uri.LocalPath);
                else
                {
                    var server = Environment.GetEnvironmentVariable("GAME_SERVER");
                    if (string.IsNullOrEmpty(server)) throw new HttpRequestException("Cannot resolve destination host");
                    var response = client.Send(new HttpRequestMessage(HttpMethod.Get, server.TrimEnd('/') + uri.PathAndQuery));
                    var stream = new MemoryStream();
                    response.Content.ReadAsStream().CopyTo(stream);
                    bytes = stream.ToArray();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            text = Encoding.UTF8.GetString(bytes);
        }

        /// <summary>Nothing is held open: the reply is read whole in the constructor.</summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.nextScene = sceneBuildIndex; }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.Scene }; }
    }
}
