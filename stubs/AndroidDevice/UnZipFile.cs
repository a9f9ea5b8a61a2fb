// Android device stand-in, the native unzip: the answer to the Java call "UnZipFile"(zip, folder).
// It unzips for real with DotNetZip (Ionic.Zip) and reports, through the device's messages (next
// frame, to GardaTra.App), to UnZipCallback with the JSON the client parses:
// {"title":"progress","parameter":[done,total]} after each entry, then
// {"title":"completion","parameter":[zip,error]} (error empty on success).
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace AndroidDevice
{
    public static class UnZipFile
    {
        [ModuleInitializer]
        internal static void Register()
        {
            Device.Answers["UnZipFile"] = (obj, args) => Answer(args);
        }

        /// <summary>The device's answer to UnZipFile(zipFile, dstPath).</summary>
        public static object Answer(object[] args)
        {
            string zipFile = args.Length > 0 ? args[0] as string : null;
            string dstPath = args.Length > 1 ? args[1] as string : null;
            string error = string.Empty;
            try
            {
                if (Directory.Exists(dstPath))
                {
                    Directory.Delete(dstPath, true);
                }
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipFile))
                {
                    int total = zip.Count;
                    int done = 0;
                    foreach (Ionic.Zip.ZipEntry entry in zip)
                    {
                        entry.Extract(dstPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                        Send("progress", (++done).ToString(), total.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                error = string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message;
            }
            Send("completion", zipFile, error);
            return null;
        }

        private static void Send(string title, string first, string second)
        {
            Device.Send("UnZipCallback", JsonSerializer.Serialize(new { title = title, parameter = new[] { first, second } }));
        }
    }
}
