using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using EvteVex;

namespace Client.Tests.Resources
{
    /// <summary>Makes the update server's files from given contents: MD5s, file lists with
    /// base64 names and element files, and patches (zip with pid, version, inc, element/).</summary>
    static class UpdateData
    {
        public static string Md5(byte[] data) => System.Convert.ToHexStringLower(MD5.HashData(data));

        public static string Encode(string path) =>
            string.Join("/", path.Split('/').Select(p => new string(Base64Code.instance.Encode(Encoding.UTF8.GetBytes(p)))));

        public static void Write(string file, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data);
        }

        public static void Write(string file, string text) => Write(file, Encoding.UTF8.GetBytes(text));

        /// <summary>A file list: "# version", then "md5 name" lines (md5 after marker; null data:
        /// "-" deletes); each file is also written to elementDir under its encoded name.</summary>
        public static void WriteList(string listFile, string version, IDictionary<string, byte[]> files, string elementDir, string marker = "")
        {
            var sb = new StringBuilder("# " + version + "\n");
            foreach (var f in files)
            {
                string name = Encode(f.Key);
                sb.Append(f.Value == null ? "-" : marker + Md5(f.Value)).Append(" /").Append(name).Append('\n');
                if (f.Value != null) Write(Path.Combine(elementDir, name), f.Value);
            }
            Write(listFile, sb.ToString());
        }

        /// <summary>patches/df_from-to.hb, its .MD5 (bad when md5 given) and version.txt.</summary>
        public static void MakePatch(string root, string from, string to, int pid, IDictionary<string, byte[]> files, string md5 = null)
        {
            string work = Path.Combine(root, "work");
            Write(Path.Combine(work, "pid"), pid.ToString());
            Write(Path.Combine(work, "version"), to);
            WriteList(Path.Combine(work, "inc"), to, files, Path.Combine(work, "element"), "+");
            string zipName = "df_" + from + "-" + to + ".hb";
            string zipFile = Path.Combine(root, "patches", zipName);
            Directory.CreateDirectory(Path.GetDirectoryName(zipFile));
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddDirectory(work);
                zip.Save(zipFile);
            }
            Directory.Delete(work, true);
            byte[] data = File.ReadAllBytes(zipFile);
            Write(zipFile + ".MD5", (md5 ?? Md5(data)) + " " + zipName);
            Write(Path.Combine(root, "patches", "version.txt"), to + " " + pid + " " + from + "\n" + from + " " + to + " " + data.Length + "\n");
        }
    }
}
