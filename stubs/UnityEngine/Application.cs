// Stand-in for UnityEngine.Application (paths, platform, level loading by name, log callbacks,
// Quit), AsyncOperation and UnityEngine.Debug (printed with its level and passed to the log callback).
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11
    }

    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, Thai = 36, Vietnamese = 39 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public class AsyncOperation : YieldInstruction
    {
        bool done;
        internal AsyncOperation(bool done = false) { this.done = done; }
        internal void Finish() { done = true; }
        public bool isDone { get { return done; } }
    }

    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback logCallback;

        // The player is a desktop (OS X) build: the code takes its desktop branches and keeps its
        // error files in persistentDataPath.
        public static RuntimePlatform platform { get { return RuntimePlatform.OSXPlayer; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// A fixed value in this stub, where Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }
        /// <summary>
        /// Always reports a local network link in this stub; Unity reports the device's actual
        /// connection state, including NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        public static int loadedLevel { get; internal set; }

        public static string dataPath
        {
            get
            {
                if (!string.IsNullOrEmpty(EngineHost.DataPath)) return EngineHost.DataPath;
                string env = Environment.GetEnvironmentVariable("SANGUO_DATA_PATH");
                if (!string.IsNullOrEmpty(env)) return env;
                return RepoAssets();
            }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string persistentDataPath
        {
            get
            {
                string path = EngineHost.PersistentDataPath;
                if (string.IsNullOrEmpty(path)) path = Environment.GetEnvironmentVariable("SANGUO_PERSISTENT_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "SanGuo", "persistent");
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/');
            }
        }

        static string repoAssets;

        // The repo's src/Assets, looked for upward from the program and the working folder.
        static string RepoAssets()
        {
            if (repoAssets != null) return repoAssets;
            string rel = Path.Combine("src", "Assets");
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string candidate = Path.Combine(d.FullName, rel);
                    if (Directory.Exists(candidate)) return repoAssets = candidate.Replace('\\', '/');
                }
            }
            return repoAssets = Path.GetFullPath(rel).Replace('\\', '/');
        }

        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

        public static void LoadLevel(string name) { Engine.QueueLevel(name, false); }

        public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.QueueLevel(levelName, false); }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Engine.QueueLevel(levelName, true); }

        /// <summary>
        /// Only writes a log line in this stub; Unity opens the URL in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit() { Engine.Quit(); }

        internal static void ResetState()
        {
            logCallback = null;
            loadedLevel = 0;
            targetFrameRate = -1;
        }
    }

    public sealed class Debug
    {
        static bool inCallback;

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        public static void LogException(Exception exception)
        {
            string condition = exception.GetType().Name + ": " + exception.Message;
            Emit(LogType.Exception, condition, exception.StackTrace ?? "");
        }

        static void Write(LogType type, object message)
        {
            Emit(type, message == null ? "Null" : message.ToString(), new StackTrace(2, false).ToString());
        }

        static void Emit(LogType type, string condition, string stackTrace)
        {
            if (EngineHost.PrintLog)
                Console.WriteLine("[" + type + "] " + condition + (type == LogType.Exception ? "\n" + stackTrace : ""));
            Application.LogCallback cb = Application.logCallback;
            if (cb == null || inCallback) return;
            if (Engine.mainThread != null && Engine.mainThread != System.Threading.Thread.CurrentThread) return;
            inCallback = true;
            try { cb(condition, stackTrace, type); }
            catch (Exception e) { Console.WriteLine("[Exception] in log callback: " + e); }
            finally { inCallback = false; }
        }
    }
}
