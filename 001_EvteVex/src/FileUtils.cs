/*
 * Static file helpers: deleting, moving, copying and creating files with parent folders made on
 * demand, listing a folder tree lazily, and reading bytes, text and version lines. It also clears
 * attributes, formats sizes, and computes or loads MD5 lists. DeleteFile, DeleteDirectory,
 * MoveFile, CreateFile and LoadMd5 log and return false or null instead of throwing. ReadAllBytes
 * maps each exception type to a Result passed to a callback. CopyFile, ReadFile and the attribute
 * and MD5 helpers let exceptions reach the caller. ReadVersion parses the first line of a version
 * file through ParseResVersion.
 */
using System;
using System.IO;
using System.Collections.Generic;
using EvteVex;

public class FileUtils
{

    /// <summary>
    /// Returns true only when a file was actually deleted. An empty path or a missing file gives
    /// false without logging, and a failed delete logs a warning and gives false.
    /// </summary>
    public static bool DeleteFile(string file)
    {
        if (string.IsNullOrEmpty(file)) {
            return false;
        }

        try {
            if(!File.Exists(file))
            {
                return false;
            }
            File.Delete(file);
        } catch (Exception e) {
            LogMan.Logout(LogMan.Tag.Warning, "FileUtils.DeleteFile failed : {0} {1}", file, e.Message);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Deletes the folder and everything under it. Any failure, including a missing folder, is
    /// logged as a warning and returns false.
    /// </summary>
    public static bool DeleteDirectory(string path)
    {
        try
        {
            DirectoryInfo dy = new DirectoryInfo(path);
            dy.Delete(true);
        }
        catch (Exception e)
        {
            LogMan.Logout(LogMan.Tag.Warning, "FileUtils.DeleteDirectory failed : {0} {1}", path, e.Message);
            return false;
        }
        return true;
    }

    public static bool MoveFile(string srcFile, string dstFile)
    {
        if (string.IsNullOrEmpty (srcFile) || string.IsNullOrEmpty (dstFile)) {
            return false;
        }

        try {
            // File.Move throws when the destination exists, so any old destination is removed
            // first. DeleteFile's result is ignored because a missing destination is the normal
            // case.
            DeleteFile(dstFile);          
            CreateParentDirectoryIfNeed(dstFile);
            File.Move (srcFile, dstFile);
        } catch (Exception e) {
            LogMan.Logout(LogMan.Tag.Error, "FileUtils.MoveFile failed : {0} {1} {2}", srcFile, dstFile, e.Message);
            return false;
        }

        return true;
    }
    public static void CopyFile(string file, string initFolder, string targetFolder)
    {
        // file must start with initFolder, and the rest is placed under targetFolder. Example:
        // file "src/a/b.txt" with initFolder "src/" gives "a/b.txt", copied to targetFolder +
        // "/a/b.txt". A file equal to initFolder is skipped. File.Copy here does not overwrite, so
        // an existing target throws.
        string fileRela = file.Substring(initFolder.Length);
        if (!string.IsNullOrEmpty(fileRela))
        {
            CreateParentDirectoryIfNeed(targetFolder + "/" + fileRela);
            File.Copy(file, targetFolder + "/" + fileRela);
        }
    }

    public static void CreateParentDirectoryIfNeed(string file){
        string parent = Path.GetDirectoryName (file);
        if (!Directory.Exists (parent)) {
            Directory.CreateDirectory(parent);
        }
    }

    /// <summary>
    /// Creates the file, or truncates it if it exists, after making its folder. The caller owns and
    /// must dispose the returned stream. An empty path or a failure gives null.
    /// </summary>
    public static FileStream CreateFile(string file)
    {
        if (string.IsNullOrEmpty (file)) {
            return null;
        }

        try {
            CreateParentDirectoryIfNeed(file);
            return File.Create (file);
        } catch (Exception e) {
            LogMan.Logout(LogMan.Tag.Warning, "CreateFile Failed : {0} {1}", file, e.Message);
            return null;
        }
    }

    /// <summary>
    /// Walks the tree lazily, depth first: a folder's own files come before the files of its
    /// subfolders. A missing folder yields nothing, and each folder is read only when enumeration
    /// reaches it.
    /// </summary>
    public static IEnumerable<string> GetFileList(string folder) {
        if (!Directory.Exists(folder)) {
            yield break;
        }
            
        string[] dirs = Directory.GetDirectories(folder);
        string[] files = Directory.GetFiles(folder);

        foreach (var fileInFolder in files) {
            yield return fileInFolder;
        }
            
        foreach (var dir in dirs) {
            foreach (var fileInDir in GetFileList(dir)) {
                yield return fileInDir;
            }
        }
    }

    /// <summary>
    /// Reads the whole file and calls result once with the outcome. Exception types not listed
    /// below reach the caller without calling result.
    /// </summary>
    public static byte[] ReadAllBytes(string path, System.Action<Result> result)
    {
        try
        {
            byte[] bytes = File.ReadAllBytes(path);
            result(Result.Success);
            return bytes;
        }
        catch (ArgumentException)
        {
            result(Result.PathIsEmptyOrContainInvalidChar);
            return null;
        }
        catch (PathTooLongException)
        {
            result(Result.PathTooLong);
            return null;
        }
        catch (DirectoryNotFoundException)
        {
            result(Result.DirectoryNotExist);
            return null;
        }
        catch (FileNotFoundException)
        {
            result(Result.FileNotExist);
            return null;
        }
        catch(IOException)
        {
            // DirectoryNotFoundException, FileNotFoundException and PathTooLongException derive
            // from IOException, so they must be caught above this handler to keep their own codes.
            result(Result.IOErrorDuringReading);
            return null;
        }
        catch(UnauthorizedAccessException)
        {
            result(Result.Unauthorized);
            return null;
        }
        catch(NotSupportedException)
        {
            result(Result.PathFormatNotSupport);
            return null;
        }
    }

    /// <summary>
    /// Every line, the first included, gets a leading newline, so lines "a" and "b" become "\na\nb"
    /// before StringUtil.Translate is applied.
    /// </summary>
    public static string ReadFile(string file) {
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        string strFile = "";
        String line;
        while ((line = sr.ReadLine()) != null)
        {
            strFile = strFile + "\n" + line;
        }
        sr.Close();

        if(strFile != null)
        {
            return StringUtil.Translate(strFile);
        }
        else
        {
            return string.Empty;
        }
    }

    public static ClientVersion ReadVersion(string file, bool bApkVer = false)
    {
        // Only the first line is parsed. WWW is used only on Android with bApkVer; every other
        // case reads the file system and returns a default ClientVersion with a warning when the
        // file is missing.
        if (PlatformInfo.Platform == Platform.Android)
        {
            if (bApkVer)
            {
                using (var www = new UnityEngine.WWW(file))
                {
                    while (true)
                    {
                        if (www.isDone)
                            break;
                    }

                    if (www.error != null)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "ReadVersion : www error. {0} {1}", www.url, www.error);
                    }

                    using (StringReader sr = new StringReader(www.text))
                    {
                        string line = sr.ReadLine();
                        return ParseResVersion(line);
                    }
                }
            }
            else
            {
                if (!File.Exists(file))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "ReadResVersion file not exist : {0}", file);
                    return new ClientVersion();
                }
                using (StreamReader reader = new StreamReader(file))
                {
                    string line = reader.ReadLine();
                    return ParseResVersion(line);
                }
            }
        }
        else
        {
            if (!File.Exists(file))
            {
                LogMan.Logout(LogMan.Tag.Warning, "ReadResVersion file not exist : {0}", file);
                return new ClientVersion();
            }
            using (StreamReader reader = new StreamReader(file))
            {
                string line = reader.ReadLine();
                return ParseResVersion(line);
            }
        }
    }
    public static ClientVersion ParseResVersion(string content)
    {
        ClientVersion ver = new ClientVersion();
        // Needs at least three dot-separated parts. The first part is ignored, and the second and
        // third fill ver1 and ver2. Example: "1.4.27" gives ver1 4 and ver2 27, while "1.4" or a
        // non-numeric second or third part returns the version unchanged.
        if (!string.IsNullOrEmpty(content))
        {
            string[] parts = content.Split(new char[] { '.' });
            if (parts.Length < 3)
            {
                return ver;
            }

            int v = 0;
            if (!int.TryParse(parts[1], out v))
            {
                return ver;
            }
            int vr = 0;
            if (!int.TryParse(parts[2], out vr))
            {
                return ver;
            }
            ver.ver1 = v;
            ver.ver2 = vr;
        }
        return ver;
    }

    public static void RemoveAttribute(string file, FileAttributes attr)
    {
        if (File.Exists(file))
        {
            FileAttributes attrs = File.GetAttributes(file);
            // Clears only the requested bits: ReadOnly|Archive with attr ReadOnly becomes Archive.
            // Nothing is written when the bit is already clear or the file is missing.
            if ((attrs & attr) != (FileAttributes)0)
            {
                File.SetAttributes(file, attrs & ~attr);
            }
        }
    }
    public static void RemoveReadonlyAttribute(string file)
    {
        RemoveAttribute(file, FileAttributes.ReadOnly);
    }

    public static string ReplaceExtension(string file, string ext)
    {
        // ext must include its dot: "dir/a.txt" with ".bak" gives a.bak inside dir.
        return Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + ext);
    }

    // 格式化 byte
    public static string FormatByte(long bytes)
    {
        //B
        if (bytes < 512)
        {
            // Each unit takes over at 512 of the unit below. Values under 10 of a unit get two
            // decimals and larger values one, while gigabytes always get two.
            return string.Format("{0}B", bytes);
        }
        //KB
        if (bytes < 10 * 1024)
        {
            // bytes * 10 / 1024 is long division, so the value is cut to tenths before the float
            // scale. Example: 1500 bytes gives 15000 / 1024 = 14, then 1.4, shown as "1.40K".
            return string.Format("{0:F2}K", bytes * 10 / 1024 * 0.1f);
        }
        else if (bytes < 512 * 1024)
        {
            return string.Format("{0:F1}K", bytes * 10 / 1024 * 0.1f);
        }
        //MB
        if (bytes < 10 * 1024 * 1024)
        {
            // Example: 3,500,000 bytes gives 35,000,000 / 1024 / 1024 = 33, shown as "3.30M".
            return string.Format("{0:F2}M", bytes * 10 / 1024 / 1024 * 0.1f);
        }
        else if (bytes < 512 * 1024 * 1024)
        {
            return string.Format("{0:F1}M", bytes * 10 / 1024 / 1024 * 0.1f);
        }
        //GB
        return string.Format("{0:F2}G", bytes * 10 / 1024 / 1024 / 1024 * 0.1f);
    }

    public static string CaculateFileMd5(string strFile)
    {
        // A missing file gives an empty string; otherwise the MD5 is returned as 32 lowercase hex
        // characters.
        if (!File.Exists(strFile))
        {
            return string.Empty;
        }

        return CaculateFileMd5_CSharp(strFile);
    }

    public static string CaculateFileMd5_CSharp(string strFile)
    {
        System.IO.FileStream file = System.IO.File.OpenRead(strFile);
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] retVal = md5.ComputeHash(file);
        file.Close();

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < retVal.Length; i++) {
            // "x2" keeps leading zeros, so each of the 16 hash bytes gives exactly two characters.
            sb.Append(retVal[i].ToString("x2"));
        }

        return sb.ToString();
    }

    public static bool LoadMd5(string path, ref Dictionary<string, string> dic)
    {
        // Fills dic from lines holding a key and a value separated by a space or tab. dic is
        // cleared first, so after a read failure it holds only the lines read before the error.
        if (string.IsNullOrEmpty(path)){
            return false;
        }
        if (dic == null)
        {
            return false;
        }

        dic.Clear();
        try
        {
            string name = null;
            char[] delimiterChars = {' ', '\t'};
            using (System.IO.StreamReader sr = new System.IO.StreamReader(path))
            {
                while ((name = sr.ReadLine()) != null)
                {
                    // Split does not merge separators: "a  b" with two spaces becomes "a", "" and
                    // "b", giving an empty value. Lines with one field are skipped, and a repeated
                    // key keeps its last value.
                    string[] sarr = name.Split(delimiterChars);
                    if (sarr != null && sarr.Length >= 2)
                    {
                        dic[sarr[0]] = sarr[1];
                        UnityEngine.Debug.Log(string.Format("MD5 key = {0} value = {1}",sarr[0],sarr[1]));
                    }
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(string.Format("LoadMd5 Failed : {0} {1}", path, e.Message));
            return false;
        }
        return true;
    }
}
