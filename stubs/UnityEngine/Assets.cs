// Stand-in for the Unity engine (UnityEngine): assets read from the Resources folder beside the
// program, JSON, saved preferences, the console and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Material : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class Resources
    {
        /// <summary>
        /// The asset of the file at that path under Resources, with any extension; null where there
        /// is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            if (asset is TextAsset textAsset)
            {
                textAsset.text = File.ReadAllText(file);
            }
            return asset;
        }

        /// <summary>
        /// Nothing is unloaded in this stub, and the operation comes back already done, whereas
        /// Unity unloads unused assets over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Where Save writes and a fresh start reads, outside the project; a host may point it
        /// elsewhere.
        /// </summary>
        public static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");

        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        /// <summary>
        /// Values reach the file only through this call here, whereas Unity also writes them when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
        }

        internal static void Reset() => values = null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
    }

    public static class Application
    {
        /// <summary>
        /// This only sets the flag that the host's loop checks. Nothing stops at once, and no quit
        /// message is sent to behaviours.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
