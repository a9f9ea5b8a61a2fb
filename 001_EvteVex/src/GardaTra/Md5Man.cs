using System.Collections.Generic;

namespace GardaTra
{
    /// <summary>
    /// The server's MD5 list of single files (download_filelist.md5): file name to MD5, filled by
    /// FileUtils.LoadMd5 and asked by the boot checks.
    /// </summary>
    public class Md5Man
    {
        private static Md5Man instance;

        public Dictionary<string, string> dicMd5 = new Dictionary<string, string>();

        public static Md5Man getInstance()
        {
            if (instance == null)
            {
                instance = new Md5Man();
            }
            return instance;
        }

        /// <summary>
        /// True once a list has been loaded.
        /// </summary>
        public bool IsLoadMd5
        {
            get { return dicMd5.Count > 0; }
        }

        /// <summary>
        /// The server's MD5 of a file, or null when the list does not name it.
        /// </summary>
        public string getMd5(string name)
        {
            string md5;
            if (name != null && dicMd5.TryGetValue(name, out md5))
            {
                return md5;
            }
            return null;
        }
    }
}
