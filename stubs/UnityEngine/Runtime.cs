// Unity engine stand-in: Time, Application (folders set by the host), Debug to the console,
// PlayerPrefs, Screen, SystemInfo, scenes and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static partial class Time
    {
        static float s_time, s_unscaled;
        public static float time => s_time;
        public static float deltaTime { get; private set; }
        public static float unscaledTime => s_unscaled;
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unlike Unity, which smooths this over recent frames, the stub returns the raw deltaTime
        /// of the last Advance.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Unlike Unity, which steps fixedTime in fixedDeltaTime increments, the stub returns the
        /// same scaled time as time.
        /// </summary>
        public static float fixedTime => s_time;
        public static float timeScale { get; set; } = 1f;
        public static float maximumDeltaTime { get; set; } = 0.333f;
        public static int frameCount { get; private set; }
        public static int renderedFrameCount => frameCount;
        /// <summary>
        /// Unlike Unity, which restarts this count on each scene load, the stub returns scaled time
        /// since Reset because LoadScene never resets it.
        /// </summary>
        public static float timeSinceLevelLoad => s_time;
        public static float realtimeSinceStartup => FrameLoop.RealTime;
        public static int captureFramerate { get; set; }
        /// <summary>
        /// Unlike Unity, Advance takes dt as given, with no cap at maximumDeltaTime and no use of
        /// captureFramerate. Example: dt 0.5 with timeScale 2 adds 0.5 to unscaledTime and 1.0 to
        /// time.
        /// </summary>
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            s_unscaled += dt;
            deltaTime = dt * timeScale;
            s_time += deltaTime;
        }
        internal static void Reset() { s_time = 0; s_unscaled = 0; frameCount = 0; deltaTime = 0; timeScale = 1f; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, LinuxPlayer = 13, LinuxEditor = 16,
        WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20, PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32
    }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum ApplicationSandboxType { Unknown, NotSandboxed, Sandboxed, SandboxBroken }

    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();
        static LogCallback s_logHandler;
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event LowMemoryCallback lowMemory;
        public static event Action quitting;

        static string Folder(string name) => Path.Combine(Environment.CurrentDirectory, name);
        /// <summary>The stand-in's folders: the host sets them from its settings.</summary>
        public static string dataPath { get; set; } = Folder("Data");
        public static string persistentDataPath { get; set; } = Folder("Persistent");
        public static string streamingAssetsPath { get; set; } = Folder("StreamingAssets");
        public static string temporaryCachePath { get; set; } = Folder("Cache");
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static bool isEditor { get; set; }
        public static bool isPlaying => true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isConsolePlatform => false;
        public static bool isFocused => true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion => "5.6.0f3";
        public static string identifier { get; set; } = "com.client.game";
        public static string bundleIdentifier { get => identifier; set => identifier = value; }
        public static string productName { get; set; } = "Client";
        public static string companyName { get; set; } = "";
        public static string cloudProjectId => "";
        public static string absoluteURL => "";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static ApplicationSandboxType sandboxType => ApplicationSandboxType.NotSandboxed;
        public static bool genuine => true;
        public static bool genuineCheckAvailable => false;
        public static int levelCount => 1;
        public static int loadedLevel => 0;
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static bool isLoadingLevel => false;
        public static void Quit() { FrameLoop.QuitRequested = true; quitting?.Invoke(); }
        public static void Quit(int exitCode) => Quit();
        /// <summary>
        /// Unity opens the URL; the stub only writes it to the log.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        public static AsyncOperation LoadLevelAdditiveAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name, SceneManagement.LoadSceneMode.Additive);
        /// <summary>
        /// Both registration calls fill the single s_logHandler slot, so each replaces the other's
        /// handler, whereas Unity keeps a threaded and an unthreaded handler apart.
        /// </summary>
        public static void RegisterLogCallback(LogCallback handler) => s_logHandler = handler;
        public static void RegisterLogCallbackThreaded(LogCallback handler) => s_logHandler = handler;
        /// <summary>
        /// Unity writes an image file; the stub writes nothing.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
        public static void CaptureScreenshot(string filename, int superSize) { }
        public static bool HasUserAuthorization(UserAuthorization mode) => true;
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => new AsyncOperation();
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            s_logHandler?.Invoke(condition, stackTrace, type);
        }
        public static void SendLowMemory() => lowMemory?.Invoke();
    }
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static partial class Debug
    {
        [ThreadStatic] static bool t_inLog;
        public static bool isDebugBuild { get; set; } = true;
        public static bool developerConsoleVisible { get; set; }
        public static ILogger unityLogger { get; } = new Logger();
        public static ILogger logger => unityLogger;
        /// <summary>
        /// The context is ignored, and Log entries get an empty stack trace. t_inLog stops a log
        /// handler that logs again from re-raising on the same thread, though that message still
        /// reaches the console.
        /// </summary>
        static void Write(LogType type, object message, Object context = null)
        {
            string text = message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine((type == LogType.Log ? "" : type + ": ") + text);
            if (t_inLog) return;
            t_inLog = true;
            try { Application.RaiseLog(text, type == LogType.Log ? "" : Environment.StackTrace, type); }
            finally { t_inLog = false; }
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message, context);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogFormat(Object context, string format, params object[] args) => Write(LogType.Log, string.Format(format, args), context);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message, context);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message, context);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogErrorFormat(Object context, string format, params object[] args) => Write(LogType.Error, string.Format(format, args), context);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception, context);
        public static void LogAssertion(object message) => Write(LogType.Assert, message);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message); }
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
    public partial interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }
    public partial interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(object message);
    }
    public partial class Logger : ILogger
    {
        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        public void Log(object message) { if (logEnabled) Debug.Log(message); }
        /// <summary>
        /// Unlike Unity's Logger, which filters by filterLogType and passes messages through
        /// logHandler, this one ignores logType, context, filterLogType and logHandler and sends
        /// every formatted message as a plain Log.
        /// </summary>
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { if (logEnabled) Debug.Log(string.Format(format, args)); }
        public void LogException(Exception exception, Object context) { if (logEnabled) Debug.LogException(exception); }
    }

    /// <summary>PlayerPrefs kept in the file "playerprefs" beside persistentDataPath (the host's run folder): read at
    /// their first use in a run, written by Save and when the application quits; FrameLoop.Reset forgets what was not saved.</summary>
    public static partial class PlayerPrefs
    {
        static Dictionary<string, object> s_loaded;
        static Dictionary<string, object> s_values => s_loaded ??= Load();
        static string FilePath => Path.Combine(Path.GetDirectoryName(Application.persistentDataPath), "playerprefs");
        public static void SetInt(string key, int value) => s_values[key] = value;
        public static void SetFloat(string key, float value) => s_values[key] = value;
        public static void SetString(string key, string value) => s_values[key] = value ?? "";
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => s_values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => s_values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => s_values.ContainsKey(key);
        public static void DeleteKey(string key) => s_values.Remove(key);
        public static void DeleteAll() => s_values.Clear();

        /// <summary>One line a key: its type (i, f or s), the key and the value, the key and a string escaped.</summary>
        public static void Save()
        {
            if (s_loaded == null) return;
            var lines = new List<string>();
            foreach (var kv in s_loaded)
            {
                // Uri.EscapeDataString turns spaces into %20 in keys and strings, so each saved
                // line splits back into exactly three words in Load, and Load skips any line that
                // does not.
                string value = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value is int i ? i.ToString() : Uri.EscapeDataString((string)kv.Value);
                lines.Add((kv.Value is float ? "f" : kv.Value is int ? "i" : "s") + " " + Uri.EscapeDataString(kv.Key) + " " + value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, lines);
        }

        static Dictionary<string, object> Load()
        {
            var values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return values;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] p = line.Split(' ');
                if (p.Length != 3) continue;
                values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(p[2]);
            }
            return values;
        }

        internal static void Forget() => s_loaded = null;
    }

    public static partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }
    public partial struct Resolution { public int width { get; set; } public int height { get; set; } public int refreshRate { get; set; } }

    public static partial class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        public static bool showCursor { get; set; } = true;
        public static Rect safeArea => new Rect(0, 0, width, height);
        /// <summary>
        /// Unity's width and height are read-only and follow the real window; here SetResolution
        /// just sets these fields.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) => SetResolution(w, h, full);
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum OperatingSystemFamily { Other, MacOSX, Windows, Linux }
    namespace Rendering { public enum GraphicsDeviceType { OpenGL2 = 0, Direct3D9 = 1, Direct3D11 = 2, Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, Metal = 16, OpenGLCore = 17, Vulkan = 21 } }
    public sealed partial class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceName => Environment.MachineName;
        public static string deviceModel => "PC";
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => Environment.OSVersion.ToString();
        /// <summary>
        /// This value is fixed at Linux whatever operatingSystem reports for the real machine.
        /// </summary>
        public static OperatingSystemFamily operatingSystemFamily => OperatingSystemFamily.Linux;
        public static int systemMemorySize => 8192;
        public static int graphicsMemorySize => 1024;
        public static string graphicsDeviceName => "Null";
        public static string graphicsDeviceVendor => "Null";
        public static int graphicsDeviceID => 0;
        public static int graphicsDeviceVendorID => 0;
        public static string graphicsDeviceVersion => "Null";
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
        public static int graphicsShaderLevel => 50;
        public static bool graphicsMultiThreaded => false;
        public static string processorType => "CPU";
        public static int processorCount => Environment.ProcessorCount;
        public static int processorFrequency => 2000;
        public static int maxTextureSize => 8192;
        public static bool supportsImageEffects => true;
        public static bool supportsRenderTextures => true;
        public static bool supportsShadows => true;
        public static bool supportsInstancing => true;
        public static bool supportsComputeShaders => false;
        public static bool supportsVibration => false;
        public static bool supportsGyroscope => false;
        public static bool supportsAccelerometer => false;
        public static bool supportsLocationService => false;
        public static int supportedRenderTargetCount => 8;
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) => true;
        public static bool SupportsTextureFormat(TextureFormat format) => true;
        public static float batteryLevel => 1f;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed partial class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
        public string componentMenu { get; }
        public int componentOrder { get; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct)] public sealed partial class NonSerializedAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed partial class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed partial class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { menuItem = itemName; }
        public ContextMenu(string itemName, bool isValidateFunction) { menuItem = itemName; }
        public readonly string menuItem;
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class ContextMenuItemAttribute : Attribute { public ContextMenuItemAttribute(string name, string function) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public partial class PropertyAttribute : Attribute { }
    public partial class UnityException : Exception { public UnityException() { } public UnityException(string message) : base(message) { } }
    public sealed partial class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed partial class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed partial class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed partial class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed partial class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    public sealed partial class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed partial class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed partial class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed partial class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All)] public partial class PreserveAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public partial struct Scene
    {
        internal string m_name;
        public string name => m_name ?? "";
        public string path => m_name ?? "";
        public bool isLoaded => m_name != null;
        public int buildIndex => 0;
        public bool IsValid() => m_name != null;
        /// <summary>
        /// This lists every root object, DontDestroyOnLoad ones included, and gives the same answer
        /// for any Scene value, whereas Unity lists only that scene's roots.
        /// </summary>
        public GameObject[] GetRootGameObjects() => GameObject.s_all.FindAll(g => g.transform.parent == null).ToArray();
    }
    public static partial class SceneManager
    {
        static Scene s_active = new Scene { m_name = "Main" };
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;
        public static int sceneCount => 1;
        public static Scene GetActiveScene() => s_active;
        public static bool SetActiveScene(Scene scene) { s_active = scene; return true; }
        /// <summary>
        /// Unity returns an invalid scene when none by that name is loaded; here any name gives a
        /// valid Scene.
        /// </summary>
        public static Scene GetSceneByName(string name) => new Scene { m_name = name };
        /// <summary>A single load removes every root object that was not kept with DontDestroyOnLoad.</summary>
        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);
        /// <summary>
        /// Unity finishes LoadScene in the next frame; here the load runs to completion within the
        /// call, raising its events before it returns.
        /// </summary>
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            Scene old = s_active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in GameObject.s_all.ToArray())
                    if (go.transform.parent == null && !go.m_dontDestroy) go.DestroyNow();
                sceneUnloaded?.Invoke(old);
                s_active = new Scene { m_name = name };
                activeSceneChanged?.Invoke(old, s_active);
            }
            AssetBundle.LayScene(name);
            sceneLoaded?.Invoke(new Scene { m_name = name }, mode);
        }
        public static void LoadScene(int index) => LoadScene("Scene" + index);
        public static AsyncOperation LoadSceneAsync(string name) => LoadSceneAsync(name, LoadSceneMode.Single);
        /// <summary>
        /// Unity loads over later frames; here the load has already finished when the operation is
        /// returned.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            LoadScene(name, mode);
            return new AsyncOperation();
        }
        /// <summary>
        /// Unity destroys the scene's objects; both unload calls here do nothing and remove no
        /// objects.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string name) => new AsyncOperation();
        public static bool UnloadScene(string name) => true;
    }
}
