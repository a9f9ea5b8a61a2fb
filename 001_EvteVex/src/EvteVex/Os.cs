/*
 * Central quit paths for the app. SDKQuit, UserQuit and VersErrQuit each log, ask Game to save
 * configs to the server when a Game instance exists, then call Application.Quit. CrashAndQuit logs
 * the reason as an error and quits without saving.
 */
using System;
using UnityEngine;
namespace EvteVex
{
    public class Os
    {
        /////////////////////////////////////////////////////
        //应用程序退出事件，Os.CrashAndQuit 和 Os.UserQuit 会引发此事件
        public static event System.Action OnQuit;

        public static void CrashAndQuit(string reason)
        {
            LogMan.Logout(LogMan.Tag.Error, "App Crashed : {0}", reason);
            Application.Quit();
        }

        /// <summary>
        /// Called from App.OnApplicationQuit, so any quit that reaches Unity's OnApplicationQuit on
        /// App notifies the OnQuit listeners.
        /// </summary>
        public static void NotifyAppQuit()
        {
            // C#编译器会自动加入一系列so/dylib，这个so库在删除d.a库后有bss段的值依赖
            // 这个问题会导致OnQuit event delegate里面的的list乱掉
            // 为了规避这个问题，在调用事件delegate前做一个对OnQuit的非null判定
            if (OnQuit != null) { OnQuit(); }
        }
     
        public static void SDKQuit()
        {
            LogMan.Logout(LogMan.Tag.Log, "App SDK Quited");
            if (Game.Instance)
            {
                Game.Instance.SaveConfigsToServer(true);
            }
            Application.Quit();
        }

        public static void UserQuit()
        {
            LogMan.Logout(LogMan.Tag.Log, "App UserQuit");
            if (Game.Instance)
            {
                Game.Instance.SaveConfigsToServer(true);
            }
            Application.Quit();
        }

        public static void VersErrQuit()
        {
            LogMan.Logout(LogMan.Tag.Log, "App VersErrQuit");
            if (Game.Instance)
            {
                Game.Instance.SaveConfigsToServer(true);
            }
            Application.Quit();
        }
    }
}
