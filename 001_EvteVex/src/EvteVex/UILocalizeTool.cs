/*
 * Loads localized UI text from tab-separated text files and pushes it into UILabel and UIPopupList
 * components found under a GameObject. mLblFileInfo maps a UI name to its entries.
 * ReadUIStringLablInfo fills this map from one combined file made of [UIName] sections, and
 * ResetUILabelInfoByFile fills it lazily from a per-UI file before applying it. ResetUILabelInfo
 * applies entries that are already loaded, so a reader must run before it. PrintUILabelInfo writes
 * the map back in the same section format.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 手动生成UI本地化数据
    /// </summary>
    public sealed class UILocalizeTool : Bean<UILocalizeTool>
    {
        #region Fields

        public static string FILE_PATH_MARK = "{0}{1}.txt";
        /// <summary>
        /// Section header written by PrintUILabelInfo; ReadUIStringLablInfo treats any line wrapped
        /// in brackets as a header.
        /// </summary>
        public static string FILE_MARK = "[{0}]";
        private string _PRINT_FILE;


        private static string _DIR_PATH = null;
        private static string _UISTRING_FILE = "uistring";
        private static string _UIWARNNINGSTRING_FILE = "uistring_warning";

        public static string UISTRING_FILE
        {
            get { return _UISTRING_FILE; }
        }

        public static string UIWARNNINGSTRING_FILE
        {
            get { return _UIWARNNINGSTRING_FILE; }
        }

        /// <summary>
        /// Keyed by GameObject.name at apply time, so a UI finds its text only when its object name
        /// matches the section name.
        /// </summary>
        public Dictionary<string, List<LabelInfo>> mLblFileInfo = new Dictionary<string, List<LabelInfo>>();

        public static char LINE_SPERATOR = '\t';

        /// <summary>
        /// Replaced by a newline when reading, so multi-line text fits on one file line; for popup
        /// entries each newline separates list items.
        /// </summary>
        public static string CX_HH = "/#";

        /// <summary>
        /// A path ending with this suffix marks a popup list entry instead of a label.
        /// </summary>
        public static string CH_POP = "[POPLIST]";

        #endregion // Fields

        #region Properties

        public static string DIR_PATH
        {
            get
            {
                // Resolved once and kept while non-empty: the configured folder when playing,
                // otherwise an editor path built with backslashes.
                if (_DIR_PATH == null || _DIR_PATH.Length <= 0)
                {
                    if (Application.isPlaying)
                    {
                        _DIR_PATH = AppConfig.path.ExternalUILocaleFolders;
                    }
                    else
                    {
                        _DIR_PATH = AppPathInit.ExternalFolder + "\\locale\\CH\\uilocale\\";
                    }
                }
                return _DIR_PATH;
            }
        }

        private string PRINT_FILE
        {
            get
            {
                // Gives "__uistring", so the printed dump never shares a name with the uistring
                // source file.
                if (_PRINT_FILE == null)
                    _PRINT_FILE = string.Format("__{0}", UISTRING_FILE);

                return _PRINT_FILE;
            }
        }

        #endregion // Properties

        #region Method

        public void Clear()
        {
            mLblFileInfo.Clear();
        }

        public override void Init()
        {
        }


        /// <summary>
        /// Reads DIR_PATH + "&lt;object name&gt;.txt", but only parses it when the name is not yet
        /// in the map; later calls, or names already loaded by ReadUIStringLablInfo, reuse the
        /// cached entries. The file must still exist, or nothing is applied.
        /// </summary>
        public void ResetUILabelInfoByFile(GameObject _GO)
        {
            string uiName = _GO.name;
            string savefilePath = GenerateSaveFilePath(uiName);
            if (!File.Exists(savefilePath))
            {
                LogMan.Logout(LogMan.Tag.Error, string.Format("{0}.data do not exists!", uiName));
                return;
            }

            List<LabelInfo> lblInfoList = null;
            int lblInfolength = 0;
            if (!mLblFileInfo.TryGetValue(uiName, out lblInfoList))
            {
                lblInfoList = new List<LabelInfo>();
                mLblFileInfo.Add(uiName, lblInfoList);

                StreamReader mSR = new StreamReader(savefilePath);
                // Splitting only on '\r' leaves a leading '\n' on later lines of CRLF files; the
                // Trim calls on each field remove it.
                string[] SPL = mSR.ReadToEnd().Split('\r');

                lblInfolength = SPL.Length - 1;

                char[] spls = new char[] { LINE_SPERATOR };
                for (int i = 1; i < lblInfolength; i++)
                {
                    string[] spl2 = SPL[i].Split(spls);
                    // Lines with fewer than two tab fields are dropped, and fields after the
                    // second are ignored.
                    if (spl2.Length >= 2)
                    {
                        LabelInfo lblInfo = new LabelInfo();
                        // Strips the "UIName/" prefix so the path is relative: "Login/Panel/Title"
                        // becomes "Panel/Title".
                        lblInfo.label_path = spl2[0].Replace(string.Format("{0}/", uiName), "").Trim();
                        lblInfo.label_value = spl2[1].Trim();
                        lblInfoList.Add(lblInfo);
                    }
                }
            }

            lblInfolength = lblInfoList.Count;
            // Paths resolve under the first child, so the object needs at least one child.
            Transform trsf = _GO.transform.GetChild(0);
            for (int i = 0; i < lblInfolength; i++)
            {
                LabelInfo lblInfo = lblInfoList[i];
                Transform label = trsf.Find(lblInfo.label_path);
                if (label)
                {
                    UILabel uiLabel = label.GetComponent<UILabel>();
                    if (null != uiLabel)
                    {
                        uiLabel.text = lblInfo.label_value;
                    }
                    else
                    {
                        LogMan.Logout(LogMan.Tag.Error, string.Format("{0} (UILabel) not exists!", label.name));
                    }

                }
                else
                {
                    LogMan.Logout(LogMan.Tag.Error, string.Format("{0} not exists!", lblInfo.label_path));
                }
            }
        }


        /// <summary>
        /// Returns silently on an empty map, so one of the readers must have loaded text first.
        /// </summary>
        public void ResetUILabelInfo(GameObject _GO)
        {
            if (mLblFileInfo.Count <= 0)
                return;

            string uiName = _GO.name;
            List<LabelInfo> lblInfoList = null;
            mLblFileInfo.TryGetValue(uiName, out lblInfoList);

            if (lblInfoList != null)
            {
                int length = lblInfoList.Count;
                Transform trsf = null;
                // When playing, paths resolve under the first child as in ResetUILabelInfoByFile;
                // outside play mode they resolve under the root itself.
                if (Application.isPlaying)
                {
                    trsf = _GO.transform.GetChild(0);
                }
                else
                {
                    trsf = _GO.transform;
                }
                for (int i = 0; i < length; i++)
                {
                    LabelInfo lblInfo = lblInfoList[i];

                    // Popup entry: the suffix is stripped, the value is split on newlines with
                    // empty parts dropped, and the first item is selected; "Easy\nHard" gives
                    // items Easy and Hard with Easy chosen.
                    if (lblInfo.label_path.EndsWith(CH_POP))
                    {
                        string label_path = lblInfo.label_path.Replace(CH_POP, "");
                        Transform label = trsf.Find(label_path);
                        if (label)
                        {
                            UIPopupList uiLabel = label.GetComponent<UIPopupList>();
                            if (uiLabel)
                            {
                                string[] ses = lblInfo.label_value.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                // Cleared first so applying twice does not duplicate items.
                                uiLabel.items.Clear();
                                foreach (string ss in ses)
                                {
                                    uiLabel.items.Add(ss);
                                }
                                if (uiLabel.items.Count > 0)
                                {
                                    uiLabel.value = uiLabel.items[0];
                                }
                            }
                            else
                            {
                                LogMan.Logout(LogMan.Tag.Warning, string.Format("{0} not exists UIPopulist Component!", label.name));
                            }
                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Warning, string.Format("{0} {1} not exists!", uiName, label_path));
                        }
                    }
                    else
                    {
                        Transform label = trsf.Find(lblInfo.label_path);
                        if (label)
                        {
                            UILabel uiLabel = label.GetComponent<UILabel>();
                            if (null != uiLabel)
                            {
                                uiLabel.text = lblInfo.label_value;
                            }
                            else
                            {
                                LogMan.Logout(LogMan.Tag.Warning, string.Format("{0} not exists UILabel Component!", label.name));
                            }

                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Warning, string.Format("{0} {1} not exists!", uiName, lblInfo.label_path));
                        }
                    }


                }
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, string.Format("{0} not exists {1} ui label text!", UISTRING_FILE, uiName));
            }

        }

        /// <summary>
        /// Clears and refills the map only when the file exists; a missing file leaves the
        /// previously loaded text in place without logging.
        /// </summary>
        public void ReadUIStringLablInfo()
        {
            string UI_STRING_FILE_PATH = Util.ExternalUILocaleFolders(string.Format("{0}.txt", UISTRING_FILE));
            if (File.Exists(UI_STRING_FILE_PATH))
            {
                List<LabelInfo> lblInfoList = null;
                int length = 0;

                mLblFileInfo.Clear();
                StreamReader mSR = File.OpenText(UI_STRING_FILE_PATH);
                string[] SPL = mSR.ReadToEnd().Split('\r');
                length = SPL.Length;
                string lineContent = null;
                char[] spls = new char[] { LINE_SPERATOR };
                string UINAME_MARK = null;
                LabelInfo label_info = null;

                for (int i = 0; i < length; i++)
                {
                    lineContent = SPL[i].Trim();
                    // Done before the header test, and each line was trimmed first, which removes
                    // the '\n' left over from CRLF endings.
                    lineContent = lineContent.Replace(CX_HH, "\n");
                    if (lineContent.StartsWith("[") && lineContent.EndsWith("]"))
                    {
                        // All brackets are removed: "[Login]" gives "Login". A header repeated in
                        // the file makes Dictionary.Add throw.
                        UINAME_MARK = lineContent.Replace("[", "").Replace("]", "").Trim();
                        lblInfoList = new List<LabelInfo>();
                        mLblFileInfo.Add(UINAME_MARK, lblInfoList);
                    }
                    else
                    {
                        // Lines before the first header have no section and are ignored.
                        if (lblInfoList != null)
                        {
                            // A line starts a new entry only if it contains the UI name anywhere.
                            // Any other line is appended to the previous entry's value with no
                            // separator, so "Login/Tip\tHello" followed by "world" gives
                            // "Helloworld".
                            if (lineContent.Contains(UINAME_MARK))
                            {
                                string[] spl2 = lineContent.Split(spls);
                                if (spl2.Length >= 2)
                                {
                                    label_info = new LabelInfo();
                                    label_info.label_path = spl2[0].Replace(string.Format("{0}/", UINAME_MARK), "").Trim();
                                    label_info.label_value = spl2[1].Trim();
                                    lblInfoList.Add(label_info);
                                }
                            }
                            else
                            {
                                // label_info is not reset at a header, so a continuation line that
                                // comes right after a header extends the last entry of the
                                // previous section.
                                if (label_info != null)
                                {
                                    label_info.label_value = string.Format("{0}{1}", label_info.label_value, lineContent);
                                }
                                else
                                {
                                   LogMan.Logout(LogMan.Tag.Warning, string.Format("UILabel LineContent No Save: {0}", lineContent));
                                }
                                
                            }
                        }
                    }
                }
                mSR.Close();
                mSR.Dispose();
            }
        }

        /// <summary>
        /// Writes each section as its header line followed by "UIName/path\tvalue" lines, which are
        /// the formats the readers parse.
        /// </summary>
        private void PrintUILabelInfo()
        {
            string saveString = GenerateSaveFilePath(PRINT_FILE);
            if (File.Exists(saveString))
            {
                // File.OpenWrite does not truncate an existing file, so deleting first prevents
                // leftover bytes from an older, longer dump.
                File.Delete(saveString);
            }
            FileStream filer = File.OpenWrite(saveString);
            StreamWriter wr = new StreamWriter(filer);
            StringBuilder console = new StringBuilder();
            int tmpIndex = 0;
            foreach (KeyValuePair<string, List<LabelInfo>> kv in mLblFileInfo)
            {
                tmpIndex++;
                // One builder is reused and emptied for each section.
                console.Remove(0, console.Length);
                console.AppendLine(string.Format(FILE_MARK, kv.Key));
                foreach (LabelInfo lbl in kv.Value)
                {
                    console.AppendLine(string.Format("{0}/{1}\t{2}", kv.Key, lbl.label_path, lbl.label_value));
                }
                // Only the final section is trimmed, so the file does not end with a trailing
                // newline.
                if (tmpIndex == mLblFileInfo.Count)
                    wr.Write(console.ToString().TrimEnd()); 
                else
                    wr.Write(console.ToString());
            }
            wr.Flush();
            filer.Close();

            wr.Close();
            filer.Dispose();
            wr.Dispose();
        }

        /// <summary>
        /// Creates the directory as a side effect, even when the caller only checks whether a file
        /// exists.
        /// </summary>
        public static string GenerateSaveFilePath(string fileName)
        {
            if (!Directory.Exists(DIR_PATH))
            {
                Directory.CreateDirectory(DIR_PATH);
            }
            return string.Format(FILE_PATH_MARK, DIR_PATH, fileName);
        }
        #endregion // Method

    }
}
