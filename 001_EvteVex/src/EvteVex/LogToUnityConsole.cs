/*
 * Mirrors LogMan lines to the Unity console while attached, prefixing them with DFLog so
 * UnityConsoleToLog ignores them and the two redirections do not loop.
 */
using UnityEngine;

namespace EvteVex
{
    public class LogToUnityConsole
    {
        public const string InnerLogHead = "DFLog";

        /**
         * 将所有的内部日志以"DFLog"开头输出到unity的控制台日志中，用于测试环境的调试。
         */
        public static void AttachToLogMan()
        {
            LogMan.EventReceiveLog += OnLog;
            
        }

        public static void DetachLogMan()
        {
            LogMan.EventReceiveLog -= OnLog;
        }

        static void OnLog(LogLine log)
        {
            // Lines that arrived from the Unity console through UnityConsoleToLog start with
            // UnityLogCallback and are skipped so they are not echoed back.
            if (!string.IsNullOrEmpty(log.msg) && log.msg.StartsWith("UnityLogCallback"))
            {
                //不需要将UnityConsole再发送到LogToUnityConsole
                return;
            }

            var fmt = string.Format("{0} {1:H:mm:ss.fffffff}[{2}] {3}:{4}",
                InnerLogHead, log.time, log.thread, log.tag.ToString(), log.msg);
            
            if (log.tag == LogMan.Tag.Error)
            {
                // Errors logged on the main thread are printed as they are; from any other thread,
                // or when no AppMananger instance exists, the stack from frame 4 is appended.
                if (Bean<AppMananger>.Instance != null
                     && log.thread == AppMananger.Instance.MainThreadID)
                {
                    Debug.LogError(fmt);
                }
                else
                {
                    Debug.LogError(fmt + "\n" + Global.GetCallers(4) + "\n");
                }
            }
            else if (log.tag == LogMan.Tag.Exception)
            {
                Debug.LogError(fmt);
            }
            else if (log.tag == LogMan.Tag.Warning)
            {
                Debug.LogWarning(fmt);
            }
            else
            {
                Debug.Log(fmt);
            }
        }
    }
}
