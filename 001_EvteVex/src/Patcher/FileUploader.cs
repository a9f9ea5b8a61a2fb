/*
 * Queues string payloads and posts each one as a file form upload, one at a time, inside a
 * coroutine. Upload adds to the queue, and it starts a coroutine only when the status is not
 * marked as uploading. The coroutine sets that mark and drains the queue, including items added
 * while it waits. It then marks the end state.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Security;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Patcher
{
    public class FileUploader : IDisposable
    {
        enum EUploadStatus
        {
            EUS_NONE,
            EUS_UPLOADING,
            EUS_END
        }
        
        private EvteVex.Co.Breaker mBreaker = null;
        /// <summary>
        /// Starting at EUS_END means the first Upload call starts a coroutine.
        /// </summary>
        private EUploadStatus mStatus = EUploadStatus.EUS_END;

        private Queue<string> mUploadFiles = new Queue<string>();

        public void Dispose()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            mUploadFiles.Clear();
        }

        public void Upload(string data)
        {
            // While a drain is running, its loop will pick this item up, so the item only needs
            // queuing.
            if (mStatus == EUploadStatus.EUS_UPLOADING)
            {
                mUploadFiles.Enqueue(data);
            }
            else
            {
                mUploadFiles.Enqueue(data);
                EvteVex.Co.Start(this.StartUpload());
            }
        }

        IEnumerator StartUpload()
        {
            #region 开始上传
            mStatus = EUploadStatus.EUS_UPLOADING;
            // Count is checked again on each pass, so items queued during a yield are sent in the
            // same run.
            while (mUploadFiles.Count > 0)
            {
                string data = mUploadFiles.Dequeue();

                
                //作为form类型
                WWWForm wwwForm = new WWWForm();
                // The payload is UTF-8 encoded and attached under form field "file" with a fixed
                // file name and content type.
                wwwForm.AddBinaryData("file", Encoding.UTF8.GetBytes(data), "crash_report.plcrash", "text/plcrash");

                var www = new WWW("",wwwForm);
                yield return www;
            
                // A failed request is only logged. The item has already been dequeued, so it is
                // not retried.
                if (www.error != null)
                {
                    Debug.Log("Upload File Failed");
                }
                www.Dispose();
            }
            mStatus = EUploadStatus.EUS_END;
            #endregion
        }
    }
}
