/*
 * Extracts zip archives into a destination folder in several ways. There is a native Android call,
 * a background thread that raises progress and completion events, a native iOS call, a blocking
 * one-shot extract, and a coroutine that extracts one entry per step and updates a progress
 * display. Every local-file path except the Android call deletes any existing destination folder
 * before extracting, so the result holds only the archive's entries. The two public callback
 * methods re-raise progress and completion reports from an outside caller as events.
 */
using EvteVex;

public class UnZipper : System.IDisposable
{
    public delegate void UnZipCompletedDelegate(System.Exception ex);
    public delegate void UnZipProgressChangeDelegate(int totalFiles, int unzippedFiles);
    public delegate void UnZipCompletedCallbakDelegate(string ex);

    /// <summary>
    /// Raised on the worker thread by UnZip_StandAlone when it ends, with the first error or null.
    /// </summary>
    public event UnZipCompletedDelegate OnUnZipCompleted;
    public event UnZipProgressChangeDelegate OnProgressChange;
    /// <summary>
    /// Raised only through UnZipCompletedCallback, carrying an error message string.
    /// </summary>
    public event UnZipCompletedCallbakDelegate OnUnZipCompletedCallback;

    System.Threading.Thread mWorkThread = null;
    object mLock = new object();
    
    public void Dispose()
    {
        Stop();
    }

    /// <summary>
    /// Aborts the thread started by UnZip_StandAlone, the only method that sets mWorkThread.
    /// </summary>
    public void Stop()
    {
        if (mWorkThread != null)
        {
            mWorkThread.Abort();
            mWorkThread = null;
        }
    }

    /// <summary>
    /// Returns true as soon as the native call is made; completion is reported later through the
    /// callback methods, not through a return value.
    /// </summary>
    public bool UnZipAsync(string zipFile, string dstPath)
    {
        return UnZip_Android(zipFile, dstPath);
    }

    bool UnZip_Android(string zipFile, string dstPath)
    {
        AndroidCaller.Call("UnZipFile", zipFile, dstPath);
        return true;
    }

    /// <summary>
    /// Refuses to start while a worker is recorded, and the worker never clears the field, so Stop
    /// must run between calls.
    /// </summary>
    bool UnZip_StandAlone(string zipFile, string dstPath)
    {
        if (mWorkThread != null)
        {
            return false;
        }
        mWorkThread = new System.Threading.Thread(
            () =>
            {
                System.Exception retExcetpion = null;
                try
                {
                    if (!System.IO.File.Exists(zipFile))
                    {
                        // A missing archive returns here, but the finally block still raises
                        // OnUnZipCompleted, with a null exception.
                        return;
                    }
                    if (System.IO.Directory.Exists(dstPath))
                    {
                        System.IO.Directory.Delete(dstPath, true);
                    }
                    Ionic.Zip.ZipFile zfile = null;
                    // Read failures are caught separately so they can be logged with both paths
                    // before the run ends.
                    try
                    {
                        zfile = Ionic.Zip.ZipFile.Read(zipFile);
                    }
                    catch (System.Exception e)
                    {
                        retExcetpion = e;
                        LogMan.Logout(LogMan.Tag.Error, "UnZip ZipFile.Read Exception {0} : {1}, {2}", e.Message, zipFile, dstPath);
                        return;
                    }
                    using (zfile)
                    {
                        using (var iterator = zfile.GetEnumerator())
                        {
                            int unzippedFiles = 0;
                            int totalFiles = zfile.Count;
                            while (iterator.MoveNext())
                            {
                                try
                                {
                                    // The first failing entry ends the run; entries already
                                    // extracted stay on disk.
                                    iterator.Current.Extract(dstPath);
                                }
                                catch (System.Exception e)
                                {
                                    retExcetpion = e;
                                    LogMan.Logout(LogMan.Tag.Error, "UnZip Exception {0} : {1}, {2}, {3}", e.Message, zipFile, dstPath, iterator.Current.FileName);
                                    return;
                                }
                                ++unzippedFiles;
                                if (OnProgressChange != null)
                                {
                                    OnProgressChange(totalFiles, unzippedFiles);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    retExcetpion = ex;
                }
                finally
                {
                    if (OnUnZipCompleted != null)
                    {
                        OnUnZipCompleted(retExcetpion);
                    }
                }
            });
        mWorkThread.Start();
        return true;
    }

    /// <summary>
    /// Checks for the archive and clears the destination in C#, then hands extraction to the native
    /// iOS call; true only means the call was made.
    /// </summary>
    bool UnZip_IOS(string zipFile, string dstPath)
    {
        if (!System.IO.File.Exists(zipFile))
        {
            return false;
        }
        if (System.IO.Directory.Exists(dstPath))
        {
            System.IO.Directory.Delete(dstPath, true);
        }
        IOSCaller.UnZipCSharp(zipFile, dstPath, "");
        return true;
    }

    /// <summary>
    /// Blocking variant: false on a missing archive or on any exception, which is logged; true
    /// after every entry is extracted.
    /// </summary>
    public static bool UnZip(string zipFile, string dstPath)
    {
        try
        {
            if (!System.IO.File.Exists(zipFile))
            {
                return false;
            }
            if (System.IO.Directory.Exists(dstPath))
            {
                System.IO.Directory.Delete(dstPath, true);
            }
            using (Ionic.Zip.ZipFile zfile = Ionic.Zip.ZipFile.Read(zipFile))
            {
                zfile.ExtractAll(dstPath);
            }
        }
        catch (System.Exception e)
        {
            LogMan.Logout(LogMan.Tag.Error, "UnZip Exception {0} : {1}, {2}", e.Message, zipFile, dstPath);
            return false;
        }
        return true;
    }

    /// <summary>
    /// A coroutine that extracts one entry per step. Progress advances from the updater's current
    /// value by factor times the fraction of entries done. On a missing file, a read error or an
    /// entry error it stops and calls onSuccess with false.
    /// </summary>
    public static System.Collections.IEnumerator UnZipStepBy(string zipFile, string dstPath,
       System.Action<bool> onSuccess,UIMotorUpdater uiUpdater = null, float factor = 1.0f, float waitFramePerFile = 0.1f)
    {
        if (!System.IO.File.Exists(zipFile))
        {
            if (onSuccess != null)
            {
                onSuccess(false);
            }
            yield break;
        }
        if (System.IO.Directory.Exists(dstPath))
        {
            System.IO.Directory.Delete(dstPath, true);
        }
        Ionic.Zip.ZipFile zfile = null;
        try
        {
            zfile = Ionic.Zip.ZipFile.Read(zipFile);
        }
        catch (System.Exception e)
        {
            LogMan.Logout(LogMan.Tag.Error, "UnZip ZipFile.Read Exception {0} : {1}, {2}", e.Message, zipFile, dstPath);
            if (onSuccess != null)
            {
                onSuccess(false);
            }
            yield break;
        }
        using(zfile){
            // Progress starts from the display's current value, e.g. 0.4 when earlier steps have
            // already filled that much.
            float baseFactor = (uiUpdater != null) ? uiUpdater.Progress : 0.0f;
            var iterator = zfile.GetEnumerator();
            int fileCounter = 0;
            float waitFrame = 0.0f;
            int fileNum = zfile.Count;
            while(iterator.MoveNext()){
                try
                {
                    iterator.Current.Extract(dstPath);
                }
                catch (System.Exception e)
                {
                    LogMan.Logout(LogMan.Tag.Error, "UnZip Exception {0} : {1}, {2}, {3}", e.Message, zipFile, dstPath, iterator.Current.FileName);
                    if (onSuccess != null)
                    {
                        onSuccess(false);
                    }
                    yield break;
                }
                ++fileCounter;
                if (uiUpdater != null)
                {
                    // With base 0.4 and factor 0.5, 30 of 60 entries gives 0.5 * 0.5 + 0.4 = 0.65;
                    // an empty archive never enters the loop, so no division by zero happens.
                    uiUpdater.Progress = ((float)fileCounter / (float)fileNum) * factor + baseFactor;
                    uiUpdater.Info = string.Format(Bean<Locale>.Instance.GetBootString("UNZIP_RES"), fileCounter, fileNum);
                }
                // Fractional waits add up across entries. 0.1 per file yields one step after every
                // tenth file, while 2.5 yields two steps then three, alternately.
                waitFrame += waitFramePerFile;
                while (waitFrame >= 1.0f)
                {
                    waitFrame -= 1.0f;
                    yield return null;
                }
            }
            iterator.Dispose();
            if (onSuccess != null)
            {
                onSuccess(true);
            }
        }
    }

    /// <summary>
    /// Raises OnProgressChange for a report that arrives from outside this class.
    /// </summary>
    public void ProgressChangeCallback(int totalFiles, int unzippedFiles)
    {
        if (OnProgressChange != null)
        {
            OnProgressChange(totalFiles, unzippedFiles);
        }
    }

    /// <summary>
    /// Raises OnUnZipCompletedCallback with the message supplied by the outside caller.
    /// </summary>
    public void UnZipCompletedCallback(string errormsg)
    {
        if (OnUnZipCompletedCallback != null)
        {
            OnUnZipCompletedCallback(errormsg);
        }
    }
}
