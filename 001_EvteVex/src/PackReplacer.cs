/*
 * Applies an unpacked update folder to a local folder on a background thread. It reads a version
 * file and an entry list from the update folder. Each entry either deletes a local file or moves a
 * replacement from the "element/" subfolder into place, optionally after MD5 checks on both sides.
 * Progress is reported per entry, and a single completion event carries the first error and
 * whether any file needed replacing. Stop clears the recorded thread, which the worker compares
 * against itself before each entry.
 */
using System;
using System.IO;
using System.Threading;
using EvteVex;

public class PackReplacer : IDisposable
{
    /// <summary>
    /// Raised on the worker thread at the end of every run; ex is null on success, and fileChanged
    /// is true once any entry needed replacing, even if that replacement then failed.
    /// </summary>
    public delegate void CompletedDelegate(Exception ex, bool fileChanged);
    /// <summary>
    /// Raised on the worker thread after each processed non-delete entry, with the total entry
    /// count and how many have been done.
    /// </summary>
    public delegate void PackReplaceProgressChangeDelegate(int totalFiles, int PackReplacedFiles);
    public event CompletedDelegate OnCompleted;
    public event PackReplaceProgressChangeDelegate OnProgressChange;

    Thread mWorkThread = null;
    object mLock = new object();

    public void Dispose()
    {
        Stop();
    }

    /// <summary>
    /// Clearing mWorkThread is also what lets ReplaceFilesAsync start a new run.
    /// </summary>
    public void Stop()
    {
        if (mWorkThread != null)
        {
            // Thread.Abort is gone: the worker stops at its next file.
            mWorkThread.Interrupt();
            mWorkThread = null;
        }
    }

    /// <summary>
    /// Returns false while a worker is recorded. The worker never clears the field itself, so Stop
    /// must be called between runs. zipPath is joined by plain concatenation, so it needs a
    /// trailing separator for "element/", "version" and "inc" to land inside it.
    /// </summary>
    public bool ReplaceFilesAsync(string zipPath, string localRootFolder, bool md5Check)
    {
        if (mWorkThread != null)
        {
            return false;
        }
        mWorkThread = new Thread(
            () =>
            {
                Exception retExcetpion = null;
                bool fileChanged = false;
                try
                {
                    string zipElementPath = zipPath + "element/";
                    ClientVersion zipInfo = FileUtils.ReadVersion(zipPath + "version", false);
                    var fileList = ResourceUpdater.ReadFullList(zipPath + "inc");
                    // A missing or zero version skips all work, and the run completes with no
                    // error and no change.
                    if (zipInfo != null && !zipInfo.IsZero() && fileList.Count >= 0)
                    {
                        int totalFiles = fileList.Count;
                        int replacedFiles = 0;
                        foreach (var p in fileList)
                        {
                            // Stop has nulled or replaced the field, so this run ends here; the
                            // catch turns the interrupt into the reported error.
                            if (mWorkThread != Thread.CurrentThread) throw new ThreadInterruptedException();
                            var fileInfo = p.Value;
                            var file = p.Key;
                            if (!string.IsNullOrEmpty(file) && fileInfo != null && !string.IsNullOrEmpty(fileInfo.md5))
                            {
                                string localFile = localRootFolder + file;
                                // Rejects list entries whose joined path resolves outside
                                // localRootFolder, e.g. one containing "../", and ends the run
                                // with that error.
                                if (!IsInsideFolder(localRootFolder, localFile))
                                {
                                    retExcetpion = new Exception(string.Format("ReplaceFilesAsync----Invalid file path {0}", file));
                                    return;
                                }
                                // A leading '-' in the hash field marks a deletion. Deletions skip
                                // the progress count, so with deletions present the reported count
                                // stays below the total.
                                if (fileInfo.md5[0] == '-')
                                {
                                    if (FileUtils.DeleteFile(localFile))
                                    {
                                        LogMan.Logout(LogMan.Tag.Debug, "ReplaceFilesAsync----Delete file {0}", file);
                                    }
                                    continue;
                                }
                                else
                                {
                                    // With md5Check off the local hash is not computed, so every
                                    // entry with a non-empty listed hash counts as changed and is
                                    // replaced.
                                    string lmd5 = (md5Check ? FileUtils.CaculateFileMd5(localFile) : string.Empty);
                                    // Drops the one-character prefix; the rest is the expected MD5
                                    // of the new file.
                                    string smd5 = fileInfo.md5.Substring(1);
                                    if (lmd5 != smd5)
                                    {
                                        // The source file inside "element/" must also resolve
                                        // within that folder.
                                        if (string.IsNullOrEmpty(fileInfo.base64Path) || !IsInsideFolder(zipElementPath, zipElementPath + fileInfo.base64Path))
                                        {
                                            retExcetpion = new Exception(string.Format("ReplaceFilesAsync----Invalid element path {0} : {1}", file, fileInfo.base64Path));
                                            return;
                                        }
                                        fileChanged = true;
                                        if (!File.Exists(zipElementPath + fileInfo.base64Path))
                                        {
                                            retExcetpion = new Exception(string.Format("ReplaceFilesAsync----No exist file {0} :  local  {1} zip {2} ", file, lmd5, fileInfo.md5));
                                            return;
                                        }
                                        else
                                        {
                                            // Without md5Check the expected hash is reused, so
                                            // this comparison passes.
                                            string zmd5 = md5Check ? FileUtils.CaculateFileMd5(zipElementPath + fileInfo.base64Path) : smd5;
                                            if (zmd5 != smd5)
                                            {
                                                retExcetpion = new Exception(string.Format("ReplaceFilesAsync----File check failed {0} :  zipFile  {1} check {2} ", file, zmd5, fileInfo.md5));
                                                return;
                                            }
                                            // A failed move ends the run, so entries after it are
                                            // not applied.
                                            if (FileUtils.MoveFile(zipElementPath + fileInfo.base64Path, localFile))
                                            {
                                                LogMan.Logout(LogMan.Tag.Debug, "ReplaceFilesAsync----Update file {0} :  local  {1} zipFile {2} ", file, lmd5, fileInfo.md5);
                                            }
                                            else
                                            {
                                                retExcetpion = new Exception(string.Format("ReplaceFilesAsync----MoveFile failed file {0} :  local  {1} zipFile {2} ", file, lmd5, fileInfo.md5));
                                                return;
                                            }
                                        }
                                    }
                                }
                                ++replacedFiles;
                                if (OnProgressChange != null)
                                {
                                    OnProgressChange(totalFiles, replacedFiles);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    retExcetpion = ex;
                }
                finally
                {
                    // The finally block also runs after the early returns inside the try block, so
                    // OnCompleted fires once per run with whatever error was recorded.
                    if (OnCompleted != null)
                    {
                        OnCompleted(retExcetpion, fileChanged);
                    }
                }
            });
        mWorkThread.Start();
        return true;
    }

    /// <summary>
    /// Resolves both paths to full form and requires path to be strictly longer than root and to
    /// start with it. For root "/data/res/": "/data/res/a/b.txt" passes, while "/data/res/../x"
    /// resolves to "/data/x" and fails, as does root itself. An empty root means the current
    /// directory with a trailing separator.
    /// </summary>
    private static bool IsInsideFolder(string rootFolder, string path)
    {
        string root = string.IsNullOrEmpty(rootFolder)
            ? Path.GetFullPath(".").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar
            : Path.GetFullPath(rootFolder);
        string full = Path.GetFullPath(path);
        return full.Length > root.Length && full.StartsWith(root, StringComparison.Ordinal);
    }
}
