/*
 * Opens the persistent log file once at startup and serves its contents back as bytes. Init walks
 * numbered external log paths until LogToFile accepts one, records the outcome in a one-way state,
 * then closes LogMan's in-memory buffer. ReadCurrentLogFile returns data only after a successful
 * attach.
 */
using System;
using System.IO;
using UnityEngine;

namespace EvteVex
{
    public class GameLogMan : Singleton<GameLogMan>
    {
        private enum State
        {
            NOT_INIT,
            SUCCESS,
            FAIL
        }

        const int MaxLogFailIndex = 10;

        private State state = State.NOT_INIT;
        private string currentLogFile;

        protected override void OnApplicationQuit()
        {
            LogMan.CloseMemoryLog();
            base.OnApplicationQuit();
        }

        //从外部存储尝试打开日志文件
        private bool AttachLogFile()
        {
            var fileIter = 0;

            // Tries indexes 0 to 9; Attach returns false when the file cannot be opened, so an
            // unusable path falls through to the next index.
            while (fileIter < MaxLogFailIndex)
            {
                var fileName = AppConfig.path.GetExternalLogFile(fileIter);

                if (LogToFile.Attach(fileName))
                {
                    currentLogFile = fileName;
                    return true;
                }

                ++fileIter;
            }


            return false;
        }

        public string GetLogFile()
        {
            return currentLogFile;
        }

        public void Init()
        {
            // Only the first call does anything; a failed attach is not retried.
            if (state != State.NOT_INIT)
            {
                return;
            }
            // Attach copies the buffered memory log into the file before the buffer is closed
            // below, so lines logged before Init are kept.
            if (AttachLogFile())
            {
                state = State.SUCCESS;
            }
            else
            {
                state = State.FAIL;
            }
            //关闭内存日志记录
            LogMan.CloseMemoryLog();
        }

        public byte[] ReadCurrentLogFile()
        {
            if(state == State.SUCCESS)
            {
                try
                {
                    // FileShare.ReadWrite is needed because LogToFile keeps the same file open for
                    // writing.
                    using (FileStream fileStream = File.Open(currentLogFile, FileMode.Open, FileAccess.Read,FileShare.ReadWrite))
                    {
                        long length = fileStream.Length;
                        byte[] array = new byte[length];
                        fileStream.Read(array, 0, (int)length);
                        return array;
                    }

                }
                catch (Exception ex)
                {
                    LogMan.Logout(LogMan.Tag.Error, "GameLogMan ReadLog Fail: {0}", ex.Message);
                }
            }

            return null;
        }
    }
}
