/*
 * Draws an in-game debug panel with buttons for debug flags and a filtered view of log lines, and
 * uploads the log folder's files to a server. The log view is filled lazily: the first OnGUI call
 * builds a MemoryLog from the current log file and subscribes to LogMan.EventReceiveLog, so later
 * lines are appended as they arrive. OnHide unsubscribes and drops the buffer, so the next OnGUI
 * rereads the file. Uploads run as a coroutine through Co.Start, sending a temporary copy of each
 * file and then deleting it. All state is static and shared by every caller.
 */
using UnityEngine;
using LuaInterface;
using System.Collections;
using System;
using System.Collections.Generic;


namespace EvteVex
{
    public class ConsoleLog
    {
        private static readonly GUIStyle contentStyle = new GUIStyle
        {
            fontSize = OConsole.FONT_20,
            normal =
            {
                textColor = Color.white
            },
            wordWrap = true
        };

        private static bool logAll = false;
        /// <summary>
        /// Bit flags of the tags shown. Until the toggles change it, only Warning and Error lines
        /// pass, so Protocol and Exception lines stay hidden.
        /// </summary>
        private static LogMan.Tag filter = LogMan.Tag.Warning | LogMan.Tag.Error; // default filter

        /// <summary>
        /// Prints the hour without a leading zero and the seconds to seven decimal places, then the
        /// message, for example "9:05:03.1234567 text".
        /// </summary>
        private const string logFormat = "{0:H:mm:ss.fffffff} {1}";
        private const int MAX_LINE = 200;

        /// <summary>
        /// Null means the panel is not listening. Non-null means the handler is subscribed and this
        /// buffer receives new lines.
        /// </summary>
        private static MemoryLog memoryLog = null;

        private static Vector2 scrollLog = Vector2.zero;

        /// <summary>
        /// The null check keeps the handler from being removed twice. Clearing the buffer makes
        /// SyncLog reload it from the file next time.
        /// </summary>
        private static void HideLog()
        {
            if (memoryLog != null)
            {
                LogMan.EventReceiveLog -= LogManOnEventReceiveLog;
                memoryLog = null;
            }
        }

            /// <summary>
            /// Appends each line raised while the panel is open. The check skips lines that arrive
            /// after HideLog has cleared the buffer.
            /// </summary>
            private static void LogManOnEventReceiveLog(LogLine log)
            {
                if (memoryLog != null)
                {
                    memoryLog.Add(log);
                }
            }

        /// <summary>
        /// Uses the configured log server path. The breaker returned by Co.Start is not used
        /// afterwards.
        /// </summary>
        public static void UploadLogFileToServer()
        {
            string uploadurl = AppConfig.debug.log_server_path;
            Co.Breaker breaker;
            Co.Start(UploadLogFiles(uploadurl), out breaker, Co.Reason.NONE, "");
        }

        public static void UploadLogFileToServer(string url)
        {
            Co.Start(UploadLogFiles(url), null, Co.Reason.NONE, "");
        }

        /// <summary>
        /// Set for the whole upload loop, so a second call made while files are still being sent
        /// logs a notice and returns at once.
        /// </summary>
        static bool bInUploading=false;
        static IEnumerator UploadLogFiles(string screenShotURL)
        {
            if (bInUploading)
            {
                LogMan.Logout(LogMan.Tag.Log,"Now,be in uploading log.");
                yield break;
            }
            bInUploading = true;
            LogMan.Logout(LogMan.Tag.Log,"<color=yellow>UploadLogFiles Begin______________________________________{0}   {1}</color>",
                Bean<UIManager>.Instance.CurUIDlgMan!=null,screenShotURL);
            string dirPath = Util.GetExternalLogFolder();
            string[] files = System.IO.Directory.GetFiles(dirPath);

            bool bSuccess = false;

            string deviceInfo;

            // 获取设备名称、所属账号
            string _deviceName = SystemInfo.deviceModel;
            // Stays "0" when there is no host player, which gives deviceInfo the form "0_<device
            // model>".
            string playercid = "0";
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                playercid = Singleton<Game>.Instance.GetHostPlayer().CID.ToString();
            }
            deviceInfo = string.Format("{0}_{1}", playercid,
                _deviceName);

            foreach (string file in files)
            {
                // The test is a substring match on the full path. Matching files are deleted, not
                // uploaded, and a failed delete is only logged before the loop moves on.
                if (file.Contains("tmp_"))
                {
                    //删掉app启动的时候，遗留下来的文件
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch (System.Exception ex)
                    {
                        LogMan.Logout(LogMan.Tag.Error,ex.Message.ToString());
                    }
                }
                else
                {
                    // The copy is named from the current tick count, so each copy gets its own
                    // file name. The upload reads this copy rather than the source file.
                    string tmpfile = string.Format("{0}/tmp_{1}.txt", dirPath, DateTime.Now.Ticks.ToString());
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                    System.IO.File.Copy(file, tmpfile);
                    System.IO.FileStream fs = System.IO.File.OpenRead(tmpfile);
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                    WWWForm form = new WWWForm();
                    form.AddField("frameCount", Time.frameCount.ToString());
                    // The file name sent with the data is the source file's full path, not the
                    // temporary copy's.
                    form.AddBinaryData("fileUpload", bytes, fileInfo.FullName);

                    form.AddField("deviceInfo", deviceInfo);

                    WWW w = new WWW(screenShotURL, form);
                    // Waits for this request to finish, so files are sent one after another.
                    yield return w;
                    if (!System.String.IsNullOrEmpty(w.error))
                    {
                        LogMan.Logout(LogMan.Tag.Error,w.error);
                    }
                    else
                    {
                        // One successful file is enough to report success, even if other files
                        // failed.
                        bSuccess = true;
                        LogMan.Logout(LogMan.Tag.Log,"<color=yellow>upload log ({0}) Successful  </color>", file);
                    }
                    fs.Close();
                    fs.Dispose();
                    System.IO.File.Delete(tmpfile);
                }
            }
            bInUploading = false;
            // The result is shown in a message box only when a dialog manager exists. Otherwise it
            // is only logged.
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
            {
                string toastText = "";
                if (bSuccess)
                {
                    toastText = string.Format("上传成功!\r\n 路径:deviceInfo: {0}", deviceInfo);
                }
                else
                {
                    toastText = string.Format("上传失败!");
                }
                LogMan.Logout(LogMan.Tag.Log,toastText);
                Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(toastText);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Log,"Bean<UIManager>.Instance.CurUIDlgMan Is Null!");
            }

            LogMan.Logout(LogMan.Tag.Log,"<color=yellow>UploadLogFiles End-------------------------------------</color>");
            yield return null;
        }

        public static void OnGUI()
        {
            // Must run first, because the loop below reads memoryLog without checking for null.
            SyncLog();

            GUILayout.BeginVertical(GUI.skin.box);
            GUILayout.Label(string.Format("isDebug-{0}, DbgBugly-{1}, DgbMove-{2}", LogMan.IS_SHOW_DEBUG, Bean<BuglyManager>.Instance.EnableDebug, CharacterMotorController.DebugMove));
            GUILayout.BeginHorizontal(GUI.skin.box);
            if (GUILayout.Button("isDebug"))
            {
                LogMan.IS_SHOW_DEBUG = !LogMan.IS_SHOW_DEBUG;
                // Also passes the new flag to the SDK. The Lua table is changed only if it already
                // has an isDebug entry.
                Bean<SDKMan>.Instance.enableDebug(LogMan.IS_SHOW_DEBUG);

                // 通知lua也设置下调试模式
                LuaState lua = Bean<LuaScriptMgr>.Instance.lua;
                if (lua != null)
                {
                    LuaTable luaGM = lua["GameManager"] as LuaTable;
                    if (luaGM != null && luaGM["isDebug"] != null)
                    {
                        luaGM["isDebug"] = LogMan.IS_SHOW_DEBUG;
                        luaGM.Release();
                    }
                }
            }

            // 切换bugly调试
            if (GUILayout.Button("DbgBugly"))
            {
                Bean<BuglyManager>.Instance.EnableDebug = !Bean<BuglyManager>.Instance.EnableDebug;
                // Flips the flag, then applies the new value.
                Bean<BuglyManager>.Instance.ConfigDebugMode(Bean<BuglyManager>.Instance.EnableDebug);
            }

            // 移动调试
            if (GUILayout.Button("DgbMove"))
            {
                CharacterMotorController.DebugMove = !CharacterMotorController.DebugMove;
            }

            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal(GUI.skin.box);
            logAll = GUILayout.Toggle(logAll, "All");
            // Each toggle starts from the current filter. An unchecked toggle gives None, so the
            // OR below drops that tag.
            var filterProtocol = GUILayout.Toggle((filter & LogMan.Tag.Protocol) != 0, "prtcl") ? LogMan.Tag.Protocol : LogMan.Tag.None;
            var filterWarning = GUILayout.Toggle((filter & LogMan.Tag.Warning) != 0, "warning") ? LogMan.Tag.Warning : LogMan.Tag.None;
            var filterError = GUILayout.Toggle((filter & LogMan.Tag.Error) != 0, "error") ? LogMan.Tag.Error : LogMan.Tag.None;
            var filterException = GUILayout.Toggle((filter & LogMan.Tag.Exception) != 0, "except") ? LogMan.Tag.Exception : LogMan.Tag.None;
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            // "All" overrides the single toggles. While it is on, filter is All, so each toggle
            // draws as checked. Turning "All" off therefore keeps all four tags until they are
            // unchecked one by one.
            if (logAll)
            {
                filter = LogMan.Tag.All;
            }
            else
            {
                filter = filterProtocol
                    | filterWarning
                    | filterError
                    | filterException
                    ;
            }

            scrollLog = GUILayout.BeginScrollView(scrollLog, GUI.skin.box);

            int i = 0;
            // Shows only lines whose tags match the filter, in the order ReverseFilterLogs returns
            // them.
            foreach (var line in memoryLog.ReverseFilterLogs(filter))
            {
                GUILayout.Label(string.Format(logFormat, line.time, line.msg), contentStyle, GUILayout.MaxWidth(420.0f));

                // The count is taken after each label is drawn, so at most 200 lines are drawn per
                // frame.
                if(++i >= MAX_LINE)
                {
                    break;
                }
            }

            GUILayout.EndScrollView();
        }

        public static void OnHide()
        {
            HideLog();
        }


        /// <summary>
        /// Does work only when no buffer exists: on the first draw, or on the first draw after
        /// OnHide.
        /// </summary>
        static void SyncLog()
        {
            if (memoryLog == null)
            {
                memoryLog = new MemoryLog();
                // 存储已有的日志
                List<LogLine> list = LogToFile.ReadLogFile(Singleton<GameLogMan>.Instance.GetLogFile()) ;
                // A null result is skipped, and the panel then shows only lines logged from now
                // on.
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        memoryLog.Add(list[i]);
                    }
                }

                // 监听之后的日志
                LogMan.EventReceiveLog += LogManOnEventReceiveLog;
            } 
        }

        
    }
}
