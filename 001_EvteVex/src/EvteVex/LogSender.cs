/*
 * Uploads log bytes over HTTP with Unity's WWW and reports each result asynchronously. SendLog
 * starts a form post and queues it. Update must be called repeatedly to poll the queue, fire each
 * finished request's callback and drop it. Clear abandons everything still queued.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public class LogSender : Bean<LogSender>
    {
        private class LogState
        {
            public WWW www;
            public Action<bool> onFinish;
        }

        readonly List<LogState> pendingWWWs = new List<LogState>();

        public void Clear()
        {
            for (int i = 0; i < pendingWWWs.Count; ++i )
            {
                // Cleared requests are disposed without their callbacks being invoked.
                if(pendingWWWs[i] != null && pendingWWWs[i].www != null)
                    pendingWWWs[i].www.Dispose();
            }

            pendingWWWs.Clear();
        }

        private void AddPending(WWW www, Action<bool> onFinish)
        {
            LogState ls = new LogState()
            {
                www = www,
                onFinish = onFinish,
            };

            pendingWWWs.Add(ls);
        }

        private void RemoveFinishedLogs()
        {
            if(pendingWWWs.Count > 0)
            {
                for (int i = 0; i < pendingWWWs.Count; ++i)
                {
                    LogState ls = pendingWWWs[i];
                    // Requests still running stay queued and are checked again on the next Update.
                    if(ls.www.isDone)
                    {
                        // A non-null error means failure and the callback gets false; otherwise it
                        // gets true, and in both cases the result is also logged.
                        if(ls.www.error != null)
                        {
                            LogMan.Logout(LogMan.Tag.Warning, "Send log failed: {0}", ls.www.error);
                            if(ls.onFinish != null)
                            {
                                ls.onFinish(false);
                            }
                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Log, "Send log successed");
                            if(ls.onFinish != null)
                            {
                                ls.onFinish(true);
                            }
                        }
                    }
                }

                pendingWWWs.RemoveAll(o => { return o.www.isDone; });
            }

        }

        public void SendLog(byte[] log, string url, Action<bool> onFinish)
        {
            WWWForm form = new WWWForm();
            // The body is a multipart form with one file field named fileUpload that carries the
            // bytes under the file name log.txt.
            form.AddBinaryData("fileUpload", log, "log.txt");
            WWW www = new WWW(url, form);
            AddPending(www, onFinish);
        }

        public void Update()
        {
            RemoveFinishedLogs();
        }
    }
}
