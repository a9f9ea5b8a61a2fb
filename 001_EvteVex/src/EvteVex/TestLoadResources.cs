/*
 * An on-screen test bench for Unity asset bundles. Awake picks per-platform bundle folders, and
 * OnGUI draws two tabs of buttons; each button starts a coroutine that loads bundles and logs
 * timings. The Load tab scans folders into ResData lists through BeginScan, and LoadAllRes later
 * walks those lists, so Scan must be pressed before LoadAll or there is nothing to load. The Test
 * tab loads single bundles through LoadBundleImpl using the method chosen in curLoadType. Loaded
 * bundles collect in mDicAssetBundle and spawned objects in mAllGameObjs, shared state that
 * UnloadAll and ClearAll tear down between runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using System.IO;

namespace EvteVex
{
    public class TestLoadResources : MonoBehaviour
    {
        /// <summary>
        /// Root bundle folder for the current platform, set in Awake. If no platform branch
        /// matches, it stays null, and string concatenation with it then yields only the appended
        /// suffix.
        /// </summary>
        private string RES_PATH;
        /// <summary>
        /// Folder whose bundles are treated as prefabs: their first asset is instantiated after
        /// loading.
        /// </summary>
        private string PREFAB_RES_PATH;
        /// <summary>
        /// Shared bootscene folder; LoadAllRes loads its bundles first and keeps them loaded while
        /// the prefab bundles are tested.
        /// </summary>
        private string GLOBAL_PATH;

        /// <summary>
        /// Runs once before any GUI call. In each branch PREFAB_RES_PATH and RES_PATH come from the
        /// same root, and GLOBAL_PATH is built from RES_PATH, so RES_PATH must be assigned before
        /// GLOBAL_PATH.
        /// </summary>
        void Awake()
        {
            if (PlatformInfo.Platform == Platform.StandaloneWindow)
            {
                PREFAB_RES_PATH = AppPathInit.externalEditorTrunk + "/StandaloneWindows/prefab/";
                RES_PATH = AppPathInit.externalEditorTrunk +  "/StandaloneWindows/";
                GLOBAL_PATH = RES_PATH + "bootscene/";
            }
            else if (PlatformInfo.Platform == Platform.iOS)
            {
                // GetFullPath turns the dataPath-based path into an absolute, normalized one.
                PREFAB_RES_PATH = Path.GetFullPath(Application.dataPath + "/Raw/www.samplestudio.dfplay.abtest/iOS/prefab/");

                RES_PATH = Path.GetFullPath(Application.dataPath + "/Raw/www.samplestudio.dfplay.abtest/iOS/");
                GLOBAL_PATH = RES_PATH + "bootscene/";
            }
            else if (PlatformInfo.Platform == Platform.Android)
            {
                PREFAB_RES_PATH = Application.streamingAssetsPath + "/Android/prefab/";

                RES_PATH = Application.streamingAssetsPath + "/Android/";
                GLOBAL_PATH = RES_PATH + "bootscene/";
            }

            LogOut("TestLoadResources PREFAB_RES_PATH : " + PREFAB_RES_PATH + "\nRES_PATH : " + RES_PATH + "\nGLOBAL_PATH : " + GLOBAL_PATH);
        }

        /// <summary>
        /// Ignores the message, stack trace and type, and records only the name of the bundle
        /// currently being processed; the Contains check keeps each name once in mErrorRes.
        /// </summary>
        void OnLog(string message, string stacktrace, LogType type)
        {
            if (!mErrorRes.Contains(mCurrentRes))
                mErrorRes.Add(mCurrentRes);
        }

        private void Update()
        {
        }

        /// <summary>
        /// GUILayout.Button returns true only for the event in which the click completes, so
        /// onClick runs once per click, inside OnGUI.
        /// </summary>
        private void DrawBtn(string captin, Action onClick)
        {
            if (GUILayout.Button(captin))
            {
                onClick();
            }
        }

        /// <summary>
        /// Index order matches the switch in OnGUI: 0 draws OnGUI_Load and 1 draws OnGUI_ABLoad.
        /// </summary>
        public static readonly string[] TabNames = new[]
        {
            "Load",
            "Test",
        };

        private struct Cmd
        {
            public readonly string Label;
            public readonly Action OnClick;

            public Cmd(string label, Action onClick)
            {
                Label = label;
                OnClick = onClick;
            }
        }

        /// <summary>
        /// Lays out commands row by row, col per row. The outer loop steps by col, and the inner
        /// loop stops at the end of the array. For example, 10 commands with col 4 give rows at
        /// i=0, 4 and 8, and the last row holds two buttons because i + j &lt; 10 stops at j=2.
        /// </summary>
        private void DrawBtnGrids(int col, params Cmd[] commands)
        {
            GUILayout.BeginVertical("box");
            for (int i = 0; i < commands.Length; i += col)
            {
                GUILayout.BeginHorizontal();
                for (int j = 0; j < col && i + j < commands.Length; j++)
                {
                    DrawBtn(commands[i + j].Label, commands[i + j].OnClick);
                }
                GUILayout.EndHorizontal();
            }

            GUILayout.EndVertical();
        }

        /// <summary>
        /// Edits the shared GUI.skin styles. It is called at the start of every OnGUI, so every
        /// control drawn afterwards uses these sizes.
        /// </summary>
        void SetStyle()
        {
            GUI.skin.toggle.fontSize = 20;
            GUI.skin.toggle.fixedHeight = 80;
            GUI.skin.button.fontSize = 20;
            GUI.skin.button.fixedHeight = 60;
            GUI.skin.button.fixedWidth = 120;
            GUI.skin.verticalScrollbar.fixedWidth = 50;
            GUI.skin.verticalScrollbarThumb.fixedWidth = 50;
            GUI.skin.textField.fontSize = 20;
            GUI.skin.textField.fixedHeight = 60;
            GUI.skin.textField.fixedWidth = 50;
            GUI.skin.label.fontSize = 20;
        }

        /// <summary>
        /// Selected tab, kept across OnGUI calls; SelectionGrid returns the newly clicked index or
        /// the old one.
        /// </summary>
        int curTab = 0;
        /// <summary>
        /// Unity calls OnGUI several times per frame, for layout and for repaint events, so the
        /// button lists below are rebuilt on each call. Every Begin call here needs its matching
        /// End in the same call, or GUILayout reports mismatched groups.
        /// </summary>
        private void OnGUI()
        {
            SetStyle();
            var layouts = new GUILayoutOption[]
            {
                GUILayout.Width(1024)
            };

            GUILayout.BeginVertical("box", layouts);
            // Five columns, so both tab names fit in a single row.
            curTab = GUILayout.SelectionGrid(curTab, TabNames, 5);
            // Vector2.zero is passed on every call and the returned position is discarded, so this
            // view always redraws at its top.
            GUILayout.BeginScrollView(Vector2.zero);
            switch (curTab)
            {
                case 0:
                    OnGUI_Load();
                    break;
                case 1:
                    OnGUI_ABLoad();
                    break;
            }
            GUILayout.EndScrollView();
            GUILayout.EndVertical();
        }

        /// <summary>
        /// Each button starts its own coroutine, so pressing several buttons quickly runs their
        /// loads at the same time. The three item-icon file names are one bundle saved
        /// uncompressed, LZMA-compressed and LZ4-compressed.
        /// </summary>
        private void OnGUI_ABLoad()
        {
            string ab_unComp = "ui_itemiconsetatlas_unco.unity3d";
            string ab_lzma = "ui_itemiconsetatlas_lzma.unity3d";
            string ab_lz4 = "ui_itemiconsetatlas_lz4a.unity3d";

            GUILayout.Label(string.Format("LOAD_TYPE : {0}", curLoadType.ToString()));
            if (GUILayout.Button("LoadType"))
            {
                // Steps to the next load type and wraps with modulo NUM. For example, LoadFromFile
                // (2) + 1 = 3, and 3 % 3 = 0 gives WWWWWWW, so NUM itself is never selected.
                curLoadType = (LOAD_TYPE)(((int)curLoadType + 1) % (int)LOAD_TYPE.NUM);
            }
            Cmd[] commands =
            {
                new Cmd("CleanCach", delegate
                                    {
                                        Caching.CleanCache();
                                    }),
                new Cmd("Unload1", delegate
                                    {
                                        // false unloads only the bundle data and leaves objects
                                        // already loaded from it alive; the next button passes
                                        // true, which also destroys those objects.
                                        UnloadAll(false);
                                    }),
                new Cmd("Unload2", delegate
                                    {
                                        UnloadAll(true);
                                    }),
                new Cmd("ClearAll", delegate
                                    {
                                        ClearAll();
                                    }),
                 new Cmd("UnComp", delegate
                                    {
                                        StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + ab_unComp, true, curLoadType));
                                    }),
                new Cmd("LZMA", delegate
                                    {
                                        StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + ab_lzma, true, curLoadType));
                                    }),
                new Cmd("LZ4", delegate
                                    {
                                        StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + ab_lz4, true, curLoadType));
                                    }),
                 new Cmd("TestABLoad", delegate
                                    {
                                        StartCoroutine(TestABLoad());
                                    }),
                 new Cmd("SceneRes", delegate
                                    {
                                        // isPrefab is false for these shared bundles, so nothing
                                        // is instantiated and only the names of contained shaders
                                        // are logged.
                                        StartCoroutine(LoadBundleImpl(GLOBAL_PATH + "global_sceneres.unity3d", false, curLoadType));
                                    }),
                 new Cmd("SceneRes2", delegate
                                    {
                                        StartCoroutine(LoadBundleImpl(GLOBAL_PATH + "global_sceneres2.unity3d", false, curLoadType));
                                    }),
                 new Cmd("UIRes", delegate
                                    {
                                        StartCoroutine(LoadBundleImpl(GLOBAL_PATH + "global_uires.unity3d", false, curLoadType));
                                    }),
                 new Cmd("UIRes2", delegate
                                    {
                                        StartCoroutine(LoadBundleImpl(GLOBAL_PATH + "global_uires2.unity3d", false, curLoadType));
                                    }),
            };

            // Twelve commands at four per row draw three rows.
            DrawBtnGrids(4, commands);
        }

        /// <summary>
        /// Benchmarks every load type against the three compressions of one bundle, nine loads in
        /// all. Each load is preceded by ClearAll and a two-second wait so objects left from the
        /// previous load do not affect its timing. Yielding the nested StartCoroutine waits until
        /// each load finishes before the next begins, and the colour prefix tells the three
        /// compressions apart in the log.
        /// </summary>
        IEnumerator TestABLoad()
        {
            var name = "ui_gem";
            string ab_unComp = name + "_unco.unity3d";
            string ab_lzma = name + "_lzma.unity3d";
            string ab_lz4 = name + "_lz4a.unity3d";
            // Incrementing the enum relies on its values being consecutive from 0; the loop stops
            // at the NUM sentinel.
            for (LOAD_TYPE type = LOAD_TYPE.WWWWWWW; type < LOAD_TYPE.NUM; type++)
            {
                ClearAll();
                yield return new WaitForSeconds(2);
                yield return StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + ab_unComp, true, type, "<color=#FF00FF>"));

                ClearAll();
                yield return new WaitForSeconds(2);
                yield return StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + ab_lzma, true, type, "<color=#00FF00>"));

                ClearAll();
                yield return new WaitForSeconds(2);
                yield return StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + ab_lz4, true, type, "<color=#FF0000>"));
            }

        }

        /// <summary>
        /// Scroll position of the scanned-file list; it is kept here because
        /// GUILayout.BeginScrollView returns the user's new position each call.
        /// </summary>
        Vector2 SCROLL_POS = new Vector2(50, 120);
        /// <summary>
        /// Mixes absolute GUI.Button and GUI.TextField rects with GUILayout groups. The absolute
        /// controls sit at fixed screen positions regardless of the surrounding horizontal and
        /// vertical groups.
        /// </summary>
        private void OnGUI_Load()
        {

            GUILayout.BeginHorizontal();

            GUILayout.BeginVertical();

            if (GUI.Button(new Rect(50, 10, 100, 20), "Scan"))
            {
                BeginScan();
            }
            if (GUI.Button(new Rect(200, 10, 100, 20), "LoadAll"))
            {
                BeginLoad();
            }
            SCROLL_POS = GUILayout.BeginScrollView(SCROLL_POS, GUILayout.Width(500), GUILayout.Height(400));
            // Shows only the prefab bundles from the last Scan; the list is empty until Scan has
            // been pressed.
            for (int i = 0; i < mTestRes.Count; i++)
            {
                GUILayout.Label(mTestRes[i].mPath);
            }
            GUILayout.EndScrollView();
            GUILayout.EndVertical();

            GUI.Button(new Rect(200, 150, 100, 100), "Download HTTPS");
            // TextField returns the edited text on each call, and assigning it back is what keeps
            // the user's typing between frames.
            mInputPrefabRes = GUI.TextField(new Rect(400, 20, 100, 100), mInputPrefabRes);
            if (GUI.Button(new Rect(400, 150, 100, 100), "LoadPrefab"))
            {
                if (!string.IsNullOrEmpty(mInputPrefabRes))
                {
                    var file = mInputPrefabRes;
                    // Adds the extension when it is missing, so entering "ui_gem" or
                    // "ui_gem.unity3d" loads the same file.
                    if (!file.EndsWith(".unity3d"))
                    {
                        file += ".unity3d";
                    }
                    LogOut("TestLoadResources LoadPrefab : " + PREFAB_RES_PATH + file);
                    StartCoroutine(LoadBundleImpl(PREFAB_RES_PATH + file, true, curLoadType));
                }
            }

            mInputRes = GUI.TextField(new Rect(600, 20, 100, 100), mInputRes);
            if (GUI.Button(new Rect(600, 150, 100, 100), "LoadRes"))
            {
                if (!string.IsNullOrEmpty(mInputRes))
                {
                    var file = mInputRes;
                    if (!file.EndsWith(".unity3d"))
                    {
                        file += ".unity3d";
                    }
                    LogOut("TestLoadResources LoadRes : " + RES_PATH + file);
                    // Loads from RES_PATH with isPrefab false, so only shader names are logged and
                    // nothing is instantiated.
                    StartCoroutine(LoadBundleImpl(RES_PATH + file, false, curLoadType));
                }
            }

            mInputSkeleton = GUI.TextField(new Rect(800, 20, 100, 50), mInputSkeleton);
            mInputSkin = GUI.TextField(new Rect(800, 70, 100, 50), mInputSkin);
            if (GUI.Button(new Rect(800, 150, 100, 100), "LoadCharacter"))
            {
                if (!string.IsNullOrEmpty(mInputSkin) && !string.IsNullOrEmpty(mInputSkeleton))
                {
                    // The suffix is appended to the stored field itself, so after the first click
                    // the text box shows it and later clicks do not append it again.
                    if (!mInputSkeleton.EndsWith(".unity3d"))
                        mInputSkeleton += ".unity3d";

                    if (!mInputSkin.EndsWith(".unity3d"))
                        mInputSkin += ".unity3d";

                    LogOut("TestLoadResources LoadCharacter : " + PREFAB_RES_PATH + mInputSkeleton + "----" + mInputSkin);
                    StartCoroutine(LoadCharacterBundleImpl(PREFAB_RES_PATH + mInputSkeleton, PREFAB_RES_PATH + mInputSkin));
                }
            }

            // Shows the name that LoadAllRes last set, which is the bundle currently being
            // processed.
            GUILayout.Label(mCurrentRes);

            GUILayout.EndHorizontal();
        }


        /// <summary>
        /// Deletes the previous cachFile first, so a failed download leaves no file behind. The
        /// random query value makes each request URL different, so a cached response is not reused;
        /// the int overload of Random.Range never returns int.MaxValue.
        /// </summary>
        IEnumerator DownloadHTTPS(string url)
        {
            var SavePath = Application.temporaryCachePath + "/cachFile";
            FileUtils.DeleteFile(SavePath);
            url = string.Format("{0}?rand={1}", url, UnityEngine.Random.Range(0, int.MaxValue));
            using (WWW www = new WWW(url))
            {
                yield return www;
                if (www.error != null)
                {
                    UnityEngine.Debug.LogError(string.Format("DownloadHTTPS : www error. {0} {1}", url, www.error));
                    yield break;
                }

                byte[] contents = www.bytes;
                if (contents == null)
                    yield break;

                UnityEngine.Debug.LogError(string.Format("DownloadHTTPS : contents {0} {1}", contents.Length, contents.ToString()));
                using (FileStream fs = FileUtils.CreateFile(SavePath))
                {
                    // A zero-length download still creates an empty file, because CreateFile runs
                    // before this check.
                    if (contents.Length > 0)
                        fs.Write(contents, 0, contents.Length);
                }
            }
        }

        /// <summary>
        /// mFullPath is the location that gets loaded; mPath is only the file name, used for
        /// display and for the error list.
        /// </summary>
        public class ResData
        {
            public string mFullPath;
            public string mPath;
        }

        /// <summary>
        /// Filled by BeginScan from GLOBAL_PATH. LoadAllRes loads these first and stores them in
        /// mDicAssetBundle.
        /// </summary>
        List<ResData> mGlobalRes = new List<ResData>();
        /// <summary>
        /// Filled by BeginScan from PREFAB_RES_PATH. LoadAllRes instantiates each one, checks it,
        /// then unloads it.
        /// </summary>
        List<ResData> mTestRes = new List<ResData>();
        string mInputPrefabRes = "";
        string mInputRes = "";
        string mInputSkeleton = "";
        string mInputSkin = "";
        string mCurrentRes = "";

        /// <summary>
        /// Names of prefab bundles whose instance carries a DestroyThis component. LoadAllRes
        /// clears it before its test pass and writes it out at the end.
        /// </summary>
        List<string> mErrorRes = new List<string>();

        /// <summary>
        /// Keyed by the path string that was loaded. Loading the same path again replaces the
        /// entry, so UnloadAll reaches only the latest bundle for each path, and entries are never
        /// removed.
        /// </summary>
        Dictionary<string, AssetBundle> mDicAssetBundle = new Dictionary<string, AssetBundle>();

        /// <summary>
        /// Instances created by LoadBundleImpl and LoadCharacterBundleImpl; ClearAll destroys them.
        /// </summary>
        List<GameObject> mAllGameObjs = new List<GameObject>();

        /// <summary>
        /// Clears each list before refilling it, so pressing Scan twice does not duplicate entries.
        /// </summary>
        public void BeginScan()
        {
            mGlobalRes.Clear();
            CollectPrefabFile(GLOBAL_PATH, mGlobalRes);
            mTestRes.Clear();
            CollectPrefabFile(PREFAB_RES_PATH, mTestRes);
        }


        private void BeginLoad()
        {
            StartCoroutine(LoadAllRes());
        }

        /// <summary>
        /// Appends to files and does not clear it, and recurses into subfolders depth-first. The
        /// regex needs at least one non-dot character right before a trailing ".unity3d", matched
        /// in any case. For example, "a/b.UNITY3D" matches, while "b.unity3d.meta" does not.
        /// </summary>
        private void CollectPrefabFile(string dirPath, List<ResData> files)
        {
            var bundleRegex = new Regex(@"(?<name>[^.]+)\.unity3d$", RegexOptions.IgnoreCase);
            // Inside the package (Android's streaming assets) there is no folder to list: the
            // package's file list "content" names every packaged file, one "/<path>" a line.
            if (dirPath.StartsWith("jar:file://"))
            {
                using (WWW www = new WWW(Application.streamingAssetsPath + "/content"))
                {
                    // CollectPrefabFile is not a coroutine and cannot yield, so it waits here,
                    // inside the call, until the list has been read.
                    while (!www.isDone)
                    {
                    }
                    StringReader reader = new StringReader(www.text);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Each line starts with "/", so concatenating gives a full URL in the same
                        // form as dirPath, and StartsWith keeps only entries below the requested
                        // folder.
                        string fullPath = Application.streamingAssetsPath + line;
                        if (fullPath.StartsWith(dirPath) && bundleRegex.Match(fullPath).Success)
                        {
                            ResData data = new ResData();
                            data.mFullPath = fullPath;
                            data.mPath = Path.GetFileName(line);
                            files.Add(data);
                        }
                    }
                }
                // The content list is flat and already covers subfolders, so this branch never
                // recurses.
                return;
            }
            DirectoryInfo direction = new DirectoryInfo(dirPath);
            FileInfo[] fileinfo = direction.GetFiles();

            foreach (FileInfo file in fileinfo)
            {
                if (bundleRegex.Match(file.FullName).Success)
                {
                    ResData data = new ResData();
                    data.mFullPath = file.FullName;
                    data.mPath = file.Name;
                    files.Add(data);
                }
            }

            // Subfolders are scanned after the current folder's files, so files from the parent
            // come first in the list.
            var dirs = direction.GetDirectories();

            foreach (var dir in dirs)
            {
                CollectPrefabFile(dir.FullName, files);
            }
        }

        /// <summary>
        /// Runs two passes. Global bundles are loaded and kept in mDicAssetBundle. Then each prefab
        /// bundle is loaded, its main asset is instantiated and checked for DestroyThis, the
        /// instance is destroyed, and the bundle is unloaded. mErrorRes is written to a text file
        /// after both passes.
        /// </summary>
        IEnumerator LoadAllRes()
        {
            string url = "";
            for (int i = 0; i < mGlobalRes.Count; ++i)
            {
                url = mGlobalRes[i].mFullPath;
                mCurrentRes = mGlobalRes[i].mPath;
                using (WWW www = new WWW(Util.FormatAssetbundleFullPath(url)))
                {
                    // A request that is already done needs no frame wait, so the coroutine skips
                    // the yield.
                    if (!www.isDone)
                    {
                        yield return www;
                    }
                    if (www.error != null)
                    {
                        LogOut(string.Format("TestLoadResources Bundle LoadBundleImpl: LoadAssetBundle fail. {0} {1}", url, www.error));
                        // break ends the whole global pass at the first failure, skipping the
                        // remaining global bundles; the test pass below still runs.
                        break;
                    }

                    mDicAssetBundle[url] = www.assetBundle;
                }

                url = null;
            }

            mErrorRes.Clear();

            for (int i = 0; i < mTestRes.Count; ++i)
            {
                url = mTestRes[i].mFullPath;
                mCurrentRes = mTestRes[i].mPath;
             
                using (WWW www = new WWW(Util.FormatAssetbundleFullPath(url)))
                {
                    if (!www.isDone)
                    {
                        yield return www;
                    }
                    if (www.error != null)
                    {
                        LogOut(string.Format("TestLoadResources Bundle LoadBundleImpl: LoadAssetBundle fail. {0} {1}", url, www.error));
                        // break here skips every remaining prefab bundle and goes straight to
                        // writing the result file.
                        break;
                    }

                    try
                    {
                        {
                            // If the main asset is missing or is not a GameObject, an exception is
                            // thrown here or on the next line. The catch logs it, and the Unload
                            // below is then skipped for that bundle.
                            GameObject inst = Instantiate(www.assetBundle.mainAsset) as GameObject;
                            if (inst.GetComponent<DestroyThis>() != null)
                            {
                                if (!mErrorRes.Contains(mCurrentRes))
                                    mErrorRes.Add(mCurrentRes);
                            }
                            Destroy(inst);
                        }

                        // The instance is already destroyed; Unload(false) releases the bundle
                        // before the next one loads.
                        www.assetBundle.Unload(false);
                    }
                    catch (Exception e)
                    {
                        LogOut(string.Format("TestLoadResources Instantiate Object {0} Error: {1}", url, e.Message));
                    }
                }

                url = null;
            }

            // Writes one bundle name per line; StreamWriter opened with a path replaces any
            // earlier file.
            StreamWriter sw = new StreamWriter(@"C:\out.txt");
            for (int i = 0; i < mErrorRes.Count; ++i)
            {
                sw.WriteLine(mErrorRes[i]);
            }
            sw.Close();
        }
        /// <summary>
        /// Unity's bool conversion skips bundles that were already unloaded or destroyed, so
        /// calling this twice only unloads what is still alive.
        /// </summary>
        void UnloadAll(bool unloadAllLoadedAssets)
        {
            foreach (var temp in mDicAssetBundle)
            {
                if (temp.Value)
                    temp.Value.Unload(unloadAllLoadedAssets);
            }
        }

        /// <summary>
        /// Destroys instances with DestroyImmediate so they are gone before the bundles unload in
        /// the same call. It then unloads bundles together with their assets, collects garbage,
        /// asks Unity to drop unused assets, and collects again.
        /// </summary>
        private void ClearAll()
        {
            for (int i = 0; i < mAllGameObjs.Count; ++i)
            {
                if (mAllGameObjs[i])
                    DestroyImmediate(mAllGameObjs[i]);
            }
            mAllGameObjs.Clear();

            UnloadAll(true);

            System.GC.Collect();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        /// <summary>
        /// Prefixes a local time with seven fractional second digits, for example "9:19:31.1234567
        /// msg", so the time between nearby log lines can be compared.
        /// </summary>
        void LogOut(string msg)
        {
            DateTime dtNow = DateTime.Now; // 例如：{8/13/2008 9:19:31 AM}
            Debug.Log(string.Format("{0:H:mm:ss.fffffff} {1}", dtNow, msg));
        }

        /// <summary>
        /// NUM is not a load method; it counts the three real values and bounds the cycling and the
        /// loop that use this enum.
        /// </summary>
        enum LOAD_TYPE
        {
            WWWWWWW,
            LoadFromCache,
            LoadFromFile,
            NUM
        }
        LOAD_TYPE curLoadType = LOAD_TYPE.WWWWWWW;

        /// <summary>
        /// Loads one bundle with the chosen method, then loads all of its assets asynchronously and
        /// either instantiates the first asset or logs its shaders. On success the bundle is stored
        /// in mDicAssetBundle under file. Timestamps mark the end of each phase so the log can
        /// report file, bundle, asset and instantiate times separately.
        /// </summary>
        IEnumerator LoadBundleImpl(string file, bool isPrefab, LOAD_TYPE loadType = LOAD_TYPE.WWWWWWW, string color = "")
        {
            DateTime beginTime = DateTime.Now; // 例如：{8/13/2008 9:19:31 AM}

            DateTime fileTime = DateTime.Now; // 例如：{8/13/2008 9:19:31 AM}
            AssetBundle bundle = null;

            if (loadType == LOAD_TYPE.WWWWWWW)
            {
                using (WWW www = new WWW(Util.FormatAssetbundleFullPath(file)))
                {
                    if (!www.isDone)
                    {
                        yield return www;
                    }

                    {
                        if (www.error != null)
                        {
                            LogOut(string.Format("TestLoadResources Bundle LoadBundleImpl: LoadAssetBundle fail. {0} {1}", file, www.error));
                            yield break;
                        }
                        fileTime = DateTime.Now;
                        ProfilerUtil.BeginSample("www.assetBundle");
                        bundle = www.assetBundle;
                        ProfilerUtil.EndSample();
                    }
                }
            }
            else if (loadType == LOAD_TYPE.LoadFromCache)
            {
                // Version 0 is always passed, so once a bundle is cached the same copy is reused
                // until Caching.CleanCache runs from the CleanCach button.
                using (WWW www = WWW.LoadFromCacheOrDownload(Util.FormatAssetbundleFullPath(file), 0))
                {
                    if (!www.isDone)
                    {
                        yield return www;
                    }
                    if (www.error != null)
                    {
                        LogOut(string.Format("TestLoadResources Bundle LoadBundleImpl: LoadAssetBundle fail. {0} {1}", file, www.error));
                        yield break;
                    }
                    fileTime = DateTime.Now;
                    ProfilerUtil.BeginSample("LoadFromCacheOrDownload.assetBundle");
                    bundle = www.assetBundle;
                    ProfilerUtil.EndSample();
                }

            }
            else if (loadType == LOAD_TYPE.LoadFromFile)
            {
                // Takes file directly, without passing it through Util.FormatAssetbundleFullPath
                // as the two WWW branches do. If the load fails, bundle stays null and the check
                // below ends the coroutine.
                AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromFileAsync(file);
                yield return bundleLoadRequest;
                fileTime = DateTime.Now;
                ProfilerUtil.BeginSample("LoadFromFileAsync.assetBundle");
                bundle = bundleLoadRequest.assetBundle;
                ProfilerUtil.EndSample();
            }

            // Covers every failed load, and also loadType NUM, where no branch runs; nothing is
            // stored or logged in that case.
            if (bundle == null)
            {
                yield break;
            }

            // 内部预加载 AssetBundle
            DateTime assetBundleTime = DateTime.Now;
            mDicAssetBundle[file] = bundle;

            ProfilerUtil.BeginSample("LoadAllAssets");
            AssetBundleRequest loadReq = bundle.LoadAllAssetsAsync();
            ProfilerUtil.EndSample();
            yield return loadReq;

            UnityEngine.Object[] objs = loadReq.allAssets;
            DateTime loadTime = DateTime.Now;

            if (isPrefab)
            {
                ProfilerUtil.BeginSample("Instantiate");
                // Only the first loaded asset is instantiated; the others stay loaded as part of
                // the bundle.
                GameObject inst = Instantiate(objs[0]) as GameObject;
                ProfilerUtil.EndSample();
                mAllGameObjs.Add(inst);
                DateTime endTime = DateTime.Now;

                var name = Path.GetFileNameWithoutExtension(file);
                // f0 rounds milliseconds to whole numbers. For example, with begin 0, file 120,
                // bundle 121, assets 151 and end 171, the line reads file=120 ab=1 loadAsset=30
                // inst=20 all=171, and all is the sum of the four phases.
                LogOut(color + string.Format("AB_Load {0}\t loadType={1}\t file={2:f0}\t ab={3:f0}\t loadAsset={4:f0}\t inst={5:f0}\t all={6:f0}", name, loadType.ToString()
                    , new TimeSpan(fileTime.Ticks - beginTime.Ticks).TotalMilliseconds
                    , new TimeSpan(assetBundleTime.Ticks - fileTime.Ticks).TotalMilliseconds
                    , new TimeSpan(loadTime.Ticks - assetBundleTime.Ticks).TotalMilliseconds
                    , new TimeSpan(endTime.Ticks - loadTime.Ticks).TotalMilliseconds
                    , new TimeSpan(endTime.Ticks - beginTime.Ticks).TotalMilliseconds) + "</color>");

            }
            else
            {
                // For non-prefab bundles, only assets that are shaders are reported; everything
                // else is loaded silently.
                for (int i = 0; i < objs.Length; i++)
                {
                    Shader shader = objs[i] as Shader;
                    if (shader)
                    {
                        LogOut("TestLoadResources LoadBundleImpl shader : " + shader.name);
                    }
                }

            }
        }

        /// <summary>
        /// Loads the skeleton bundle and then the skin bundle, instantiating from each and
        /// unloading each with false so the instances keep their assets. The pieces are combined
        /// only when the skeleton, the skin and the bone names are all present. Otherwise any
        /// instance already created stays in the scene without being added to mAllGameObjs, so
        /// ClearAll does not destroy it.
        /// </summary>
        IEnumerator LoadCharacterBundleImpl(string skeleton, string skin)
        {
            string[] bones = null;
            GameObject gameObjSkeleton = null;
            GameObject gameObjSkin = null;


            using (WWW www = new WWW(Util.FormatAssetbundleFullPath(skeleton)))
            {
                if (!www.isDone)
                {
                    yield return www;
                }
                if (www.error != null)
                {
                    LogOut(string.Format("TestLoadResources Bundle LoadCharacterBundleImpl: LoadAssetBundle fail. {0} {1}", skeleton, www.error));
                    // A skeleton failure ends the coroutine before the skin bundle is requested.
                    yield break;
                }

                AssetBundleRequest loadReq = www.assetBundle.LoadAllAssetsAsync();
                yield return loadReq;

                UnityEngine.Object[] objs = loadReq.allAssets;
                if (objs != null && objs.Length > 0)
                {
                    gameObjSkeleton = Instantiate(objs[0]) as GameObject;
                }

                www.assetBundle.Unload(false);
            }


            using (WWW www = new WWW(Util.FormatAssetbundleFullPath(skin)))
            {
                if (!www.isDone)
                {
                    yield return www;
                }
                if (www.error != null)
                {
                    LogOut(string.Format("TestLoadResources Bundle LoadCharacterBundleImpl: LoadAssetBundle fail. {0} {1}", skin, www.error));
                    yield break;
                }

                AssetBundleRequest loadReq = www.assetBundle.LoadAllAssetsAsync();
                yield return loadReq;

                UnityEngine.Object[] objs = loadReq.allAssets;
                // The skin bundle must hold exactly two assets: index 0 is read as a StringHolder
                // of bone names and index 1 is instantiated. Any other count leaves both null, so
                // nothing is combined.
                if (objs != null && objs.Length == 2)
                {
                    if (objs[1] != null)
                        gameObjSkin = Instantiate(objs[1]) as GameObject;
                    StringHolder sh = objs[0] as StringHolder;
                    bones = sh == null ? null : sh.content;
                }

                www.assetBundle.Unload(false);
            }


            if (gameObjSkeleton && gameObjSkin && bones != null)
            {
                mAllGameObjs.Add(Generate(gameObjSkeleton, gameObjSkin, bones));
            }
        }

        /// <summary>
        /// Parents the skin under the skeleton root, raised by half a unit, and fills the
        /// renderer's bones by looking up each name in bonesHolder among the root's transforms,
        /// inactive ones included. The first transform with a matching name wins, and unmatched
        /// names are dropped, so srd.bones can be shorter than bonesHolder. Returns root, or null
        /// when the skin has no SkinnedMeshRenderer.
        /// </summary>
        GameObject Generate(GameObject root, GameObject skin, string[] bonesHolder)
        {
            if (root == null || skin == null)
                return root;

            List<Transform> bones = new List<Transform>();
            // Collected before the skin is reparented, so the skin's own transforms can never be
            // matched as bones.
            Transform[] all = root.GetComponentsInChildren<Transform>(true);

            Vector3 posShift = Vector3.up * 0.5f;

            //生成运行时的骨架
            SkinnedMeshRenderer srd = null;
            Transform rootTrans = root.transform;

            // The as cast gives null for a non-skinned renderer such as a MeshRenderer, which
            // takes the null return below.
            srd = skin.GetComponent<Renderer>() as SkinnedMeshRenderer;

            if (srd == null)
            {
                return null;
            }


            //取消阴影
            srd.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

            //接受阴影
            srd.receiveShadows = false;

            //不显示在屏幕上局部模型不刷新
            srd.updateWhenOffscreen = false;
            srd.useLightProbes = false;
            srd.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            Transform t = srd.transform;

            //绑定骨架
            t.parent = rootTrans;
            t.localPosition = posShift;
            // Copies the root's layer to the skin's object only; the skin's children keep their
            // own layers.
            srd.gameObject.layer = root.layer;

            if (bonesHolder != null)
            {
                for (int index = 0, imax = bonesHolder.Length; index < imax; ++index)
                {
                    string bone = bonesHolder[index];
                    // A linear search for each bone name, so the cost is bone names times
                    // transforms.
                    for (int i = 0; i < all.Length; ++i)
                    {

                        if (all[i].name == bone)
                        {
                            bones.Add(all[i]);
                            break;
                        }
                    }
                }
            }

            srd.bones = bones.ToArray();
            bones.Clear();

            return root;
        }
    }
}
