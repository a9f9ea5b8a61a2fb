/*
 * Downloads a URL to a file on a background thread, continuing from any bytes already on disk and
 * reporting through two events. BeginDowload starts one worker per instance. The worker asks for
 * the remaining range, appends each chunk to the file, fires OnProgressChange after every chunk
 * and sleeps while Paused is set. Pause and Resume only flip the lock-guarded flag, while Stop
 * clears the worker reference and interrupts it, and the worker turns that into an exception. Both
 * events are raised on the worker thread, and OnDownloadCompleted gets null on success or when the
 * file is already complete.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

/// <summary>
/// 下载 代码
/// </summary>
public class Downloader : IDisposable
{
    /// <summary>
    /// Guards only mPaused, which the caller's thread writes and the worker reads.
    /// </summary>
    private object mLock = new object();

    // 完成回调
    public delegate void DownloadCompletedDelegate(Exception ex);
    public event DownloadCompletedDelegate OnDownloadCompleted;

    // 下载进度
    public delegate void DownloadProgressChangeDelegate(int progress, long bytesReceived, long totalBytes);
    public event DownloadProgressChangeDelegate OnProgressChange;

    // 工作线程
    private Thread mWorkThread = null;

    // 暂停
    private bool mPaused = false;
    public bool Paused
    {
        get
        {
            bool pause = false;
            lock (mLock)
            {
                pause = mPaused;
            }
            return pause;
        }
        set
        {
            lock (mLock)
            {
                mPaused = value;
            }
        }
    }

    public void Dispose()
    {
        Stop();
    }

    // 暂停
    public void Pause()
    {
        Paused = true;
    }

    // 恢复下载 
    public void Resume()
    {
        Paused = false;
    }

    // 强制停止 
    public void Stop()
    {
        if (mWorkThread == null) {
            return;
        }
        // Thread.Abort is gone: a paused worker is woken, and a running one stops at its next chunk.
        mWorkThread.Interrupt();
        // The worker compares this reference with itself after every chunk, so clearing it ends a
        // running download. Interrupt wakes a paused worker out of Thread.Sleep with
        // ThreadInterruptedException. Either way the exception reaches OnDownloadCompleted, and
        // BeginDowload can then start a new worker.
        mWorkThread = null;
    }

    // 开始下载
    // url，下载的地址
    // destFile，希望将文件保存到哪个磁盘哪个目录下并且取一个什么样的名字。
    // chunkSize，指定每次收取的字节数
    public bool BeginDowload(string url, string destFile, int _chunkSize, long fileSize)
    {
        // The reference is not cleared when a download finishes, so after one completes, Stop must
        // be called before this instance can download again.
        if (mWorkThread != null) {
            return false;
        }

        mWorkThread = new Thread(delegate() {
            Exception ex = null;
            try {
                long totalBytes = 0;
                long bytesReceived = 0;
                long completeBytes = 0;

                // 初始化一个WebRequest。    
                WebRequest request = WebRequest.Create(url);
                request.Timeout = 10000;
                request.Method = "GET";
                request.ContentType = "application/octet-stream";
                HttpWebRequest hwRequest = request as HttpWebRequest;
                hwRequest.KeepAlive = true;

                // 文件已经被下载了多少
                if (File.Exists(destFile)) {
                    FileInfo fileInfo = new FileInfo(destFile);
                    completeBytes = fileInfo.Length;
                    // Returning inside the try still runs the finally block, so
                    // OnDownloadCompleted fires with null and no request is sent.
                    if (completeBytes >= fileSize){ 
                        return;
                    }
                    if (hwRequest != null) {
                        hwRequest.AddRange((int)completeBytes, int.MaxValue);
                    }
                }

                // 从Internet获取响应    
                using (WebResponse response = request.GetResponse()) {
                    // ContentLength covers only the requested range. Example: 400 bytes already on
                    // disk and a response of 600 give totalBytes 1000, and after 100 more bytes
                    // the progress is 500 * 100 / 1000 = 50.
                    totalBytes = response.ContentLength + completeBytes;
                    bytesReceived = completeBytes;
                    using (FileStream fs = new FileStream(destFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite)) {
                        // The new bytes are written after the part already on disk instead of
                        // overwriting it.
                        fs.Seek(completeBytes, SeekOrigin.Begin);
                        using (Stream ns = response.GetResponseStream()) {
                            byte[] _buf = new byte[_chunkSize];
                            // Starting at 1 lets the loop run. The final Read returns 0, writes
                            // nothing and reports progress once more before the loop ends.
                            int length = 1;
                            while (length > 0) {
                                length = ns.Read(_buf, 0, _buf.Length);
                                fs.Write(_buf, 0, length);
                                // Flushing each chunk keeps the file length on disk equal to the
                                // bytes received, and that length is where the next call resumes.
                                fs.Flush();
                                bytesReceived += length;
                                if (mWorkThread != Thread.CurrentThread) throw new ThreadInterruptedException();
                                if (OnProgressChange != null) {
                                    OnProgressChange((int)((bytesReceived * 100) / totalBytes), bytesReceived, totalBytes);
                                }

                                // 暂停下载
                                while (Paused) {
                                    Thread.Sleep(100);
                                }
                            }
                        }
                    }
                }
            } catch (Exception e) {
                ex = e;
            } finally {
                if (OnDownloadCompleted != null) {
                    OnDownloadCompleted(ex);
                }
            }
        });
        mWorkThread.Start();
        return true;
    }
}
