/*
 * Wraps the static BuglyAgent crash-reporting calls in a manager reached through
 * Bean<BuglyManager>. Init turns on exception capture and logs it, but passes no app id.
 * InitBuglyIOS does the full start-up: it sets channel, version and user defaults, then
 * initializes with the id from GetBuglyAppID. The remaining methods pass their arguments straight
 * to BuglyAgent, so callers share one agent state whether they call the instance or static
 * members.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace EvteVex
{
    public class BuglyManager : Bean<BuglyManager>
    {
        public bool EnableDebug = false;
  

        /// <summary>
        /// Runs base.Init first, then enables exception capture through InitBuglySDK. No app id is
        /// supplied on this path.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitBuglySDK();
        }

        private void InitBuglySDK()
        {
            EnableExceptionHandler();
            LogMan.Logout(LogMan.Tag.Log, "Init the bugly sdk");
        }

        public void InitWithAppId(string appId)
        {
            BuglyAgent.InitWithAppId(appId);
        }

        public void EnableExceptionHandler()
        {
            BuglyAgent.EnableExceptionHandler();
        }

        /// <summary>
        /// Static, unlike most members, so log callbacks can be added or removed without going
        /// through the Bean instance.
        /// </summary>
        public static void RegisterLogCallback(BuglyAgent.LogCallbackDelegate handler)
        {
            BuglyAgent.RegisterLogCallback(handler);
        }

        public static void UnregisterLogCallback(BuglyAgent.LogCallbackDelegate handler)
        {
            BuglyAgent.UnregisterLogCallback(handler);
        }

        /// <summary>
        /// Static, so exceptions can be reported from anywhere without the Bean instance; the
        /// second overload takes a name and stack trace as plain strings.
        /// </summary>
        public static void ReportException(Exception e, string message)
        {
            BuglyAgent.ReportException(e, message);
        }

        public static void ReportException(string name, string message, string stackTrace)
        {
            BuglyAgent.ReportException(name, message, stackTrace);
        }

        public void SetLogCallbackExtrasHandler(Func<Dictionary<string, string>> handler)
        {
            BuglyAgent.SetLogCallbackExtrasHandler(handler);
        }

        public void SetUserId(string userId)
        {
            BuglyAgent.SetUserId(userId);
        }

        public void SetScene(int sceneId)
        {
            BuglyAgent.SetScene(sceneId);
        }


        public void ConfigDebugMode(bool enable)
        {
            BuglyAgent.ConfigDebugMode(enable);
        }

        public void ConfigAutoQuitApplication(bool autoQuit)
        {
            BuglyAgent.ConfigAutoQuitApplication(autoQuit);
        }

        public void ConfigAutoReportLogLevel(LogSeverity level)
        {
            BuglyAgent.ConfigAutoReportLogLevel(level);
        }

        public void ConfigDefault(string channel, string version, string user, long delay)
        {
            BuglyAgent.ConfigDefault(channel, version, user, delay);
        }

        public void DebugLog(string tag, string format, params object[] args)
        {
            BuglyAgent.DebugLog(tag, format, args);
        }

        public void PrintLog(LogSeverity level, string format, params object[] args)
        {
            BuglyAgent.PrintLog(level, format, args);
        }

        public void AddSceneData(string key, string value)
        {
            BuglyAgent.AddSceneData(key, value);
        }

      

        /// <summary>
        /// Reads the id first and returns without touching the SDK when it is null or empty.
        /// Defaults are applied before InitWithAppId. The channel comes from SDKMan for the current
        /// game server and the version from AppMananger.ResVersion.VersionName, with an empty user
        /// and a delay of 0.
        /// </summary>
        public void InitBuglyIOS()
        {
            string AppID = GetBuglyAppID();
            if (string.IsNullOrEmpty(AppID))
            {
                return;
            }
            
            ConfigDefault(Bean<SDKMan>.Instance.getChannelByGameServer(), Bean<AppMananger>.Instance.ResVersion.VersionName, "", 0);
            InitWithAppId(AppID);
        }

        /// <summary>
        /// Returns a fixed string held in the code, so every call yields the same id.
        /// </summary>
        public string GetBuglyAppID()
        {
            return "YOUR_BUGLY_APP_ID";
        }
    }
}
