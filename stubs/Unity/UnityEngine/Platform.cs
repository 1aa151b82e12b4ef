// Stand-in for Unity's platform services (UnityEngine): Time, Input (fed by the host), Application,
// Screen, Debug, PlayerPrefs (kept in a JSON file), Social.localUser (sign-in with setting PLAYER_ID),
// yield instructions and WWW (POST with HttpClient to GAME_SERVER).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// This equals deltaTime here, with none of the smoothing over frames that Unity applies.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
        }

        internal static void Reset()
        {
            time = 0;
            deltaTime = 0;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum KeyCode { None, Escape }

    /// <summary>Input that the host queues: a tap is a touch that begins in one frame and ends in the next.</summary>
    public static class Input
    {
        private static readonly Queue<bool> taps = new Queue<bool>();
        private static readonly Queue<KeyCode> keys = new Queue<KeyCode>();
        private static Touch? current;
        private static bool ending;
        private static KeyCode keyUp;

        public static void Tap() { taps.Enqueue(true); }
        public static void PressKey(KeyCode key) { keys.Enqueue(key); }

        public static int touchCount { get { Prepare(); return current.HasValue ? 1 : 0; } }
        /// <summary>
        /// index is ignored, since the stub has at most one touch.
        /// </summary>
        public static Touch GetTouch(int index) { Prepare(); return current.Value; }
        public static bool GetKeyUp(KeyCode key) { Prepare(); return keyUp == key && key != KeyCode.None; }

        private static bool prepared;

        private static void Prepare()
        {
            if (prepared)
            {
                return;
            }
            prepared = true;
            if (ending)
            {
                current = new Touch { phase = TouchPhase.Ended };
            }
            else if (taps.Count > 0)
            {
                taps.Dequeue();
                current = new Touch { phase = TouchPhase.Began };
            }
            keyUp = keys.Count > 0 ? keys.Dequeue() : KeyCode.None;
        }

        internal static void EndFrame()
        {
            Prepare();
            ending = current.HasValue && current.Value.phase == TouchPhase.Began;
            current = null;
            keyUp = KeyCode.None;
            prepared = false;
        }

        internal static void Clear()
        {
            taps.Clear();
            keys.Clear();
            current = null;
            ending = false;
            prepared = false;
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public enum SystemLanguage { Korean, English }

    public static class Application
    {
        public static string version { get { return "1.0.0"; } }
        /// <summary>
        /// platform and systemLanguage are fixed values here, whereas Unity reports the device it
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.Quit(); }
        /// <summary>
        /// This only logs the URL and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the host prints it, tests may read it.</summary>
        public static Action<string> Output = Console.WriteLine;

        public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Output("Error: " + message); }
    }

    /// <summary>Kept in the JSON file named by setting PLAYERPREFS (default playerprefs.json), written by Save and when the game closes.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.json"; }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        LitJson.JsonData data = LitJson.JsonMapper.ToObject(File.ReadAllText(FilePath));
                        foreach (string key in data.Keys)
                        {
                            values[key] = data[key].ToString();
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>Drops what was read, so the next call reads the file again (a restart of the game).</summary>
        public static void Reload() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// A stored value that is not an integer makes int.Parse throw here, where Unity returns
        /// the default for a key of another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key]) : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return HasKey(key) ? float.Parse(Values[key], System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void Save()
        {
            LitJson.JsonData data = new LitJson.JsonData();
            data.SetJsonType(LitJson.JsonType.Object);
            foreach (var pair in Values)
            {
                data[pair.Key] = pair.Value;
            }
            File.WriteAllText(FilePath, data.ToJson());
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
        }
    }

    public class LocalUser
    {
        public string id { get; private set; }

        /// <summary>Sign-in stand-in: always succeeds, with the id from setting PLAYER_ID (default player1).</summary>
        public void Authenticate(Action<bool, string> callback)
        {
            id = Environment.GetEnvironmentVariable("PLAYER_ID") ?? "player1";
            callback(true, null);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Posts the body with HttpClient. The scheme, host and port of the URL are replaced with setting
    /// GAME_SERVER (default http://127.0.0.1:8843), so no host named in the scripts is ever called.
    /// </summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task task;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = Redirect(url);
            Debug.Log("POST " + this.url + " " + Encoding.UTF8.GetString(postData));
            task = Send(postData, headers);
        }

        public string url { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }

        public static string Redirect(string url)
        {
            string server = (Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8843").TrimEnd('/');
            Uri uri = new Uri(url);
            return server + uri.PathAndQuery;
        }

        private async Task Send(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                ByteArrayContent content = new ByteArrayContent(postData);
                string type;
                if (headers != null && headers.TryGetValue("Content-Type", out type))
                {
                    content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(type);
                }
                HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false);
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                else
                {
                    text = body;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        /// <summary>
        /// This is empty here, while Unity's Dispose aborts a request that is still running.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
