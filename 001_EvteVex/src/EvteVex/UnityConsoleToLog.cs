/*
 * Feeds messages from Unity's logMessageReceived into LogMan, tagging each with UnityLogCallback
 * so LogToUnityConsole does not print them again.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    public static class UnityConsoleToLog
    {
        private const string FormatString = "{0}\n{1}";
        public const string UnityLogHead = "UnityLogCallback";
        public static void RedirectUnityLogs()
        {
            Application.logMessageReceived += LogCallback;
        }

        public static void StopRedirectUnityLogs()
        {
            Application.logMessageReceived -= LogCallback;
        }

        public static void LogCallback(string log, string trace, LogType type)
        {
            // Messages starting with DFLog were printed by LogToUnityConsole and are dropped to
            // break the loop.
            if (string.IsNullOrEmpty(log) || log.StartsWith(LogToUnityConsole.InnerLogHead))
            {
                return;
            }

            if (type == LogType.Warning)
            {
                LogMan.Logout(LogMan.Tag.Warning, "{0} : {1}\n[trace]{2}", UnityLogHead, log, trace);
            }
            else if (type == LogType.Log)
            {
                // Plain logs omit the stack trace; warnings and exceptions keep it.
                LogMan.Logout(LogMan.Tag.Log, "{0} : {1}", UnityLogHead, log);
            }
            else if (type == LogType.Exception)
            {
                LogMan.Logout(LogMan.Tag.Exception, "{0} Exception : {1}\n[trace]{2}", UnityLogHead, log, trace);
            } 
            else
            {
                // Any other type, such as Error or Assert, becomes an Error line with the Unity
                // type name in brackets.
                LogMan.Logout(LogMan.Tag.Error, "{0}[{1}] : {2}\n[trace]{3}", UnityLogHead, type.ToString(), log, trace);
            }
        }
    }
}
