/*
 * Resolves the root folders the app reads and writes, per run environment. Each property checks
 * the Unity editor first, then PlatformInfo.Platform, and returns null (or "unknown" for Os) on
 * any other platform. ExternalFolder and ExternalAddonFolder point at writable data outside the
 * build, while InitDataFolder points at data shipped with it. Relative paths go through
 * Path.GetFullPath, which resolves them against the process's current working directory, so editor
 * and Windows results depend on where the app was started.
 */
using UnityEngine;
using System.IO;
using System.Security.Principal;

namespace EvteVex
{
    public class AppPathInit
    {
        //NOTE:外部目录不能指向源码树以外 data/data/日流 不是一个好的ANDROID持久化地方

        public static string externalEditorTrunk = "../../HBClient/www.hobbits.dratatec.abtest";
        public static string externalEditorTrunk_Addon = "../../HBClient/www.hobbits.dratatec.abtest.addon"; // eg. video data


        private static string externalIOS = "/www.hobbits.dratatec.abtest";
        private static string externalIOS_Addon = "/www.hobbits.dratatec.abtest.addon";

        private static string externalAndroid = "/www.hobbits.dratatec.abtest";
        private static string externalAndroid_Addon = "/www.hobbits.dratatec.abtest.addon";

        /// <summary>
        /// Standalone Windows paths climb one level above the working directory.
        /// </summary>
        private static string externalStandaloneWindows = "../www.hobbits.dratatec.abtest";
        private static string externalStandaloneWindows_Addon = "../www.hobbits.dratatec.abtest.addon";



        private static string internalEditorTrunk = "../../HBClient/gameClient/assets";
        private static string internalStandaloneWindows = "../gameClient/assets";


        #region PublicAPI
        /// <summary> 外部目录设置 </summary>
        public static string ExternalFolder
        {
            // The editor check comes before the platform switch, so editor runs use the trunk
            // paths whatever PlatformInfo reports.
            get
            {
                if (Application.isEditor)
                {
                    return Path.GetFullPath(externalEditorTrunk);
                }
                switch (PlatformInfo.Platform)
                {
                    case Platform.WINDOWS:
                        {
                            return Path.GetFullPath(externalStandaloneWindows);
                        }
                    case Platform.IOS:
                        {
                            //OUT OF UNITY SPACE
                            //SPECIAL SAVE FIELD FOR IOS
                            return Path.GetFullPath(Application.temporaryCachePath + externalIOS);
                        }
                    case Platform.ANDROID:
                        {
                            // Android keeps external data under Unity's persistent data path,
                            // again joined by the field's leading slash.
                            return Path.GetFullPath(Application.persistentDataPath + externalAndroid);
                        }
                    default:
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// Same branch structure as ExternalFolder, but with the addon folder names, so addon data
        /// sits beside the main external folder.
        /// </summary>
        public static string ExternalAddonFolder // eg. video data
        {
            get
            {
                if (Application.isEditor)
                {
                    return Path.GetFullPath(externalEditorTrunk_Addon);
                }
                switch (PlatformInfo.Platform)
                {
                    case Platform.WINDOWS:
                        {
                            return Path.GetFullPath(externalStandaloneWindows_Addon);
                        }
                    case Platform.IOS:
                        {
                            //OUT OF UNITY SPACE
                            //SPECIAL SAVE FIELD FOR IOS
                            return Path.GetFullPath(Application.temporaryCachePath + externalIOS_Addon);
                        }
                    case Platform.ANDROID:
                        {
                            return Path.GetFullPath(Application.persistentDataPath + externalAndroid_Addon);
                        }
                    default:
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary> 初始资源设置 </summary>
        public static string InitDataFolder
        {
            get
            {
                if (Application.isEditor)
                {
                    return Path.GetFullPath(internalEditorTrunk);
                }
                if (PlatformInfo.Platform == Platform.IOS)
                {
                    //INSIDE OF UNITY SPACE
                    //CANNOT USE DIRECTLY RESOURCES.LOAD OR WWW
                    return Path.GetFullPath(Application.dataPath + "/Raw/" + externalIOS);
                }
                if (PlatformInfo.Platform == Platform.ANDROID)
                {
                    //INSIDE OF APK PACKAGE
                    return "jar:file://" + Application.dataPath + "!/assets";
                }
                if (PlatformInfo.Platform == Platform.WINDOWS)
                {
                    //INSIDE OF TRUNK
                    return Path.GetFullPath(internalStandaloneWindows);
                }
                return null;
            }
        }

        /// <summary>
        /// Platform name string passed into the path context; for example, Android gives "Android".
        /// </summary>
        public static string Os
        {
            get
            {
                switch (PlatformInfo.Platform)
                {
                    case Platform.WINDOWS: { return "StandaloneWindows"; }
                    case Platform.IOS: { return "iOS"; }
                    case Platform.ANDROID: { return "Android"; }
                    default: { return "unknown"; }
                }
            }
        }

        #endregion //PulicAPI
    }
}
