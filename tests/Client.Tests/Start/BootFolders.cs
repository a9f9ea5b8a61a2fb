/*
 * Gives a test the player's folder layout in a fresh temporary Root. The repository's data folder
 * is copied in, bin becomes the working folder and Application.dataPath, and persistent and cache
 * folders are made. A new ConfPath is then built so that the client's paths come from these
 * folders. Field initializers record the old values before the constructor changes them, and
 * Dispose puts each one back and deletes Root.
 */
using System;
using System.IO;
using EvteVex;
using UnityEngine;

namespace Client.Tests.Start
{
    /// <summary>
    /// A copy of the repository's data folder in a temporary folder, laid out as the host lays it
    /// out (the working folder is its bin/), with the client's paths worked out from it.
    /// </summary>
    sealed class BootFolders : IDisposable
    {
        public readonly string Root;
        readonly string mOldDirectory;
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// this object changed them.
        /// </summary>
        readonly string[] mOldFolders = { Application.dataPath, Application.persistentDataPath, Application.temporaryCachePath };
        readonly ConfPath mOldPath = AppConfig.path;
        readonly ConfPathContext mOldContext = AppConfig.path_context;

        public BootFolders(bool initContext = true)
        {
            // A GUID in the name keeps each instance's Root apart from the others.
            Root = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Repository(), "data"), Root);
            string player = Directory.CreateDirectory(Path.Combine(Root, "bin")).FullName;
            mOldDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = player;
            Application.dataPath = player;
            Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Root, "persistent")).FullName;
            Application.temporaryCachePath = Directory.CreateDirectory(Path.Combine(Root, "cache")).FullName;
            // Built only after the folders above are set, so ConfPath sees the new locations.
            AppConfig.path = new ConfPath();
            // Passing false skips InitAppConfigContext, and Dispose still restores path_context
            // either way.
            if (initContext)
            {
                Bean<EvteVex.AppContext>.Instance.InitAppConfigContext();
            }
        }

        public string Packaged(string name) => Path.Combine(Root, "gameClient", "assets", name);
        public string External(string name) => Path.Combine(Root, "www.hobbits.dratatec.abtest", name);

        public void Dispose()
        {
            Environment.CurrentDirectory = mOldDirectory;
            Application.dataPath = mOldFolders[0];
            Application.persistentDataPath = mOldFolders[1];
            Application.temporaryCachePath = mOldFolders[2];
            AppConfig.path = mOldPath;
            AppConfig.path_context = mOldContext;
            // A file still held open can make the delete throw IOException, which is ignored so
            // that cleanup does not fail the test.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        public static string Repository()
        {
            // Walks up from the test binary's folder to the first folder holding Client.csproj,
            // and throws on passing the file system's root.
            for (var dir = new DirectoryInfo(System.AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "Client.csproj"))) return dir.FullName;
            }
            throw new DirectoryNotFoundException("Client.csproj");
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            // File.Copy without overwrite throws on an existing file, which the fresh Root does
            // not have.
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
