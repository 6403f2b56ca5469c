// Stand-in for the Unity engine (not Unity itself): platform, URLs, saved settings, resources, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        // A desktop player unless the host sets another.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        // There is no browser here: the address is printed.
        public static void OpenURL(string url) { Host.Print("open " + url); }
    }

    // Kept in a file that the host names: read at first use, written by Save.
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";
        static Dictionary<string, int> data;
        static string readFrom;

        static Dictionary<string, int> Data()
        {
            if (data == null || readFrom != file)
            {
                data = new Dictionary<string, int>();
                readFrom = file;
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0) data[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
            }
            return data;
        }

        public static int GetInt(string key, int defaultValue) { return Data().TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Data()[key] = value; }
        public static bool HasKey(string key) { return Data().ContainsKey(key); }
        public static void DeleteKey(string key) { Data().Remove(key); }
        public static void Save() { File.WriteAllLines(file, Data().Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        // The prefab that the host registered under that path, or a TextAsset of <path>.csv or .txt.
        public static Object Load(string path)
        {
            if (Host.prefabs.TryGetValue(path, out GameObject go)) return go;
            foreach (string ext in new[] { ".csv", ".txt" })
            {
                string f = Path.Combine(Root, path + ext);
                if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileNameWithoutExtension(f) };
            }
            return null;
        }

        // One blank Sprite per image file in the folder, named by its file name.
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            string dir = Path.Combine(Root, folder);
            if (typeof(T) != typeof(Sprite) || !Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*.png").OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (T)(Object)new Sprite(Path.GetFileNameWithoutExtension(f))).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loaded at the end of the frame, by the builder that the host registered for it.
        public static void LoadScene(string sceneName) { Host.LoadLater(sceneName); }
    }
}
