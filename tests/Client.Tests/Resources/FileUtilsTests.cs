/*
 * Checks FileUtils and UnZipper on files in a per-test temporary folder. The MD5 list holds a
 * space-separated line, a tab-separated line and a line with no separator, which LoadMd5 must
 * skip. Missing files give an empty MD5 and false. UnZip must replace the destination folder's
 * contents and return false for a file that is not a zip.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>File utilities: MD5 of a file and the MD5 list the boot checks read;
    /// UnZipper on a zip.</summary>
    public class FileUtilsTests : System.IDisposable
    {
        readonly string mDir = Directory.CreateTempSubdirectory("fu").FullName;

        public void Dispose() { Directory.Delete(mDir, true); }

        [Fact]
        public void Md5OfAFileMatchesTheServerList()
        {
            byte[] notice = Encoding.UTF8.GetBytes("notice text");
            string file = Path.Combine(mDir, "gamenotice.txt");
            File.WriteAllBytes(file, notice);
            string list = Path.Combine(mDir, "download_filelist.md5");
            File.WriteAllText(list, "gamenotice.txt " + UpdateData.Md5(notice) + "\ncommander.xml\t0123\nbroken\n");

            var dic = new Dictionary<string, string>();
            Assert.True(FileUtils.LoadMd5(list, ref dic));
            // Two entries: the line "broken" has no MD5 and is left out.
            Assert.Equal(2, dic.Count);
            // The list's MD5 comes from UpdateData.Md5 in lowercase hex, so CaculateFileMd5 must
            // give the same form.
            Assert.Equal(dic["gamenotice.txt"], FileUtils.CaculateFileMd5(file));
            Assert.Equal("0123", dic["commander.xml"]);
            Assert.Equal(string.Empty, FileUtils.CaculateFileMd5(Path.Combine(mDir, "missing")));
            Assert.False(FileUtils.LoadMd5(Path.Combine(mDir, "missing"), ref dic));
        }
    
        [Fact]
        public void UnZipReplacesTheFolderWithTheZipsFiles()
        {
            string zipFile = Path.Combine(mDir, "pack.zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("pid", "1");
                zip.AddEntry("element/a.bin", new byte[] { 1, 2, 3 });
                zip.Save(zipFile);
            }
            string dst = Path.Combine(mDir, "unzip");
            // A stale file is put there first, and its absence after the unzip shows the folder is
            // replaced, not merged.
            UpdateData.Write(Path.Combine(dst, "stale"), "old");

            Assert.True(UnZipper.UnZip(zipFile, dst));
            Assert.Equal("1", File.ReadAllText(Path.Combine(dst, "pid")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(dst, "element", "a.bin")));
            Assert.False(File.Exists(Path.Combine(dst, "stale")));

            File.WriteAllText(zipFile, "not a zip");
            // A text file in place of the zip makes UnZip return false rather than throw.
            Assert.False(UnZipper.UnZip(zipFile, dst));
        }
    }
}
