// Stand-in for the Bugly crash-report agent, written from BuglyManager's calls. It keeps what it
// is told (app id, user, scene, channel, scene data) and, instead of sending reports to a service,
// appends each report to a file: {Application.persistentDataPath}/bugly/reports.log. Once the
// exception handler is enabled, logged exceptions and errors at or above the auto-report level
// are reported too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class BuglyAgent
{
    public delegate void LogCallbackDelegate(string condition, string stackTrace, LogType type);

    public static string AppId { get; private set; }
    public static string UserId { get; private set; }
    public static int SceneId { get; private set; }
    public static string Channel { get; private set; }
    public static string Version { get; private set; }
    public static bool DebugMode { get; private set; }
    public static bool AutoQuitApplication { get; private set; }
    public static LogSeverity AutoReportLogLevel { get; private set; } = LogSeverity.LogError;
    public static readonly Dictionary<string, string> SceneData = new Dictionary<string, string>();

    static LogCallbackDelegate sLogCallback;
    static Func<Dictionary<string, string>> sExtrasHandler;
    static bool sHandlerEnabled;

    public static string ReportFile => Path.Combine(Application.persistentDataPath, "bugly", "reports.log");

    public static void InitWithAppId(string appId) { AppId = appId; }

    /// <summary>
    /// Only Unity's log messages are hooked here, and only once, whereas Bugly's agent also catches
    /// the AppDomain's unhandled exceptions.
    /// </summary>
    public static void EnableExceptionHandler()
    {
        if (sHandlerEnabled) return;
        sHandlerEnabled = true;
        Application.logMessageReceived += OnLogMessage;
    }

    static void OnLogMessage(string condition, string stackTrace, LogType type)
    {
        sLogCallback?.Invoke(condition, stackTrace, type);
        LogSeverity level = type == LogType.Exception ? LogSeverity.LogException
            : type == LogType.Error ? LogSeverity.LogError : type == LogType.Assert ? LogSeverity.LogAssert : LogSeverity.LogInfo;
        if (level >= AutoReportLogLevel && level >= LogSeverity.LogAssert)
            Write(type.ToString(), condition, stackTrace);
    }

    public static void RegisterLogCallback(LogCallbackDelegate handler) { sLogCallback += handler; }
    public static void UnregisterLogCallback(LogCallbackDelegate handler) { sLogCallback -= handler; }

    public static void ReportException(Exception e, string message)
    {
        if (e == null) return;
        Write(e.GetType().Name, message + " " + e.Message, e.StackTrace);
    }

    public static void ReportException(string name, string message, string stackTrace) { Write(name, message, stackTrace); }

    public static void SetLogCallbackExtrasHandler(Func<Dictionary<string, string>> handler) { sExtrasHandler = handler; }
    public static void SetUserId(string userId) { UserId = userId; }
    public static void SetScene(int sceneId) { SceneId = sceneId; }
    public static void ConfigDebugMode(bool enable) { DebugMode = enable; }
    /// <summary>
    /// The flag is only stored here; in Bugly's agent, turning it on makes the app quit after an
    /// uncaught exception is reported.
    /// </summary>
    public static void ConfigAutoQuitApplication(bool autoQuit) { AutoQuitApplication = autoQuit; }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { AutoReportLogLevel = level; }
    /// <summary>
    /// The delay is ignored here, whereas Bugly's agent uses it to put off starting its SDK.
    /// </summary>
    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
        UserId = user;
    }

    public static void DebugLog(string tag, string format, params object[] args)
    {
        if (DebugMode) Debug.Log("[" + tag + "] " + (args != null && args.Length > 0 ? string.Format(format, args) : format));
    }

    public static void PrintLog(LogSeverity level, string format, params object[] args)
    {
        string text = args != null && args.Length > 0 ? string.Format(format, args) : format;
        if (level >= LogSeverity.LogError) Debug.LogError(text); else if (DebugMode) Debug.Log(text);
    }

    public static void AddSceneData(string key, string value) { SceneData[key] = value; }

    static void Write(string name, string message, string stackTrace)
    {
        var sb = new StringBuilder();
        sb.AppendFormat("[{0:u}] app={1} user={2} scene={3} channel={4} version={5}\n", DateTime.UtcNow, AppId, UserId, SceneId, Channel, Version);
        sb.Append(name).Append(": ").Append(message).Append('\n');
        if (!string.IsNullOrEmpty(stackTrace)) sb.Append(stackTrace).Append('\n');
        foreach (var kv in SceneData) sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
        Dictionary<string, string> extras = sExtrasHandler?.Invoke();
        if (extras != null) foreach (var kv in extras) sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ReportFile));
            File.AppendAllText(ReportFile, sb.ToString());
        }
        catch (IOException) { }
    }
}
