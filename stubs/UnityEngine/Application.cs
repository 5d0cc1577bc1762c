// Stand-in for the Unity engine's Application, PlayerPrefs (kept in a file) and WWW (real file:// and http(s):// reads).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The player this game ships for.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string productName = "Game";
        public static string bundleIdentifier = "com.example.game";
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// The address is only recorded and printed; Unity hands it to the system to open in a
        /// browser or app.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>
        /// This only clears Engine.Running so the host loop stops; Unity shuts the player down.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Running = false;
        }
    }

    /// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath, written at every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        /// <summary>
        /// Every change is written to disk at once, whereas Unity keeps changes in memory until
        /// Save or a normal quit.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        readonly Task task;
        byte[] data;
        string failure;
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            task = Task.CompletedTask;
            try
            {
                // A local file is read at once, as the player does, so it is ready by the coroutine's next frame.
                if (url.StartsWith("file://")) data = File.ReadAllBytes(new Uri(url).LocalPath);
                else if (url.StartsWith("http://") || url.StartsWith("https://")) task = Fetch();
                else failure = "Unsupported URL";
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        async Task Fetch()
        {
            try { data = await http.GetByteArrayAsync(url); }
            catch (Exception e) { failure = e.Message; }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone ? data : null; } }
        public string text { get { return bytes == null ? string.Empty : new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }

        /// <summary>Sized from the PNG header; other data gives Unity's 8x8 placeholder.</summary>
        public Texture2D texture
        {
            get
            {
                var d = bytes;
                if (d == null) return null;
                bool png = d.Length >= 24 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G';
                // Only the width and height are read, from the big-endian IHDR fields at bytes 16
                // and 20, and no pixels are decoded; Unity loads the image data itself.
                return png ? new Texture2D(Be(d, 16), Be(d, 20)) { name = url } : new Texture2D(8, 8) { name = url };
            }
        }

        static int Be(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }
}
