/*
 * Draws an in-game debug console with Unity's immediate-mode GUI: a top bar with frame rate,
 * connection and object counts, and an optional tabbed panel of read-outs plus buttons that change
 * runtime settings, run checks or send debug commands. OnGUI sets up a screen area and exception
 * logging, then DrawGUI draws the top bar, reads the tab grid and dispatches to one OnGUI_ method
 * per tab. Buttons are Cmd label/callback pairs laid out by DrawBtnGrids or DrawBtnWithInput, and
 * a callback runs inside the same GUI pass in which its button is clicked. State that lasts across
 * frames lives in fields: visibility flags, the selected tab, scroll positions, the speed
 * percentage turned into a time scale on every OnGUI, and cached scene objects for the toggle
 * buttons. Update feeds the FPS counter and reloads dynamic fonts, and Toggle and OnInit pass
 * visibility on to the container registered with SetAppCon.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LuaInterface;

namespace EvteVex
{
    /// <summary>
    /// Keeps all console state in instance fields because the immediate-mode GUI is rebuilt from
    /// scratch on every OnGUI call, so nothing drawn persists between frames except what these
    /// fields hold.
    /// </summary>
    public class OConsole : Bean<OConsole>
    {
        /// <summary>
        /// DrawGUI casts the tab grid's selected index straight to Tab, so the order and count of
        /// these members must match TabNames entry for entry; both currently hold twelve entries.
        /// </summary>
        public enum Tab
        {
            Context,
            Logs,
            Stats,
            Items,
            Time,
            Resource,
            Performance,
            UI_LUA,
            Effect,
            ArtRes,
            AddOn,
            GameTest,
        }
 
        /// <summary>
        /// Pairs a button caption with the callback that DrawBtn invokes when that button is
        /// clicked; the tab methods build arrays of these inline each frame.
        /// </summary>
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
        /// Integer arithmetic scales a 20-pixel font from a 1280-wide reference and truncates: at
        /// 1920 wide it gives 30, at 800 wide 16000 / 1280 = 12.5 becomes 12.
        /// </summary>
        public static int FONT_20
        {
            get { return 20 * Screen.width / 1280;}
        }
        /// <summary>
        /// Fed one frame at a time by Update while the console is shown; ShowFps reads its CurFps
        /// for the top bar.
        /// </summary>
        private readonly Fps fps = new Fps();
        /// <summary>
        /// Captions for the tab selection grid, indexed the same way as the Tab enum; some differ
        /// from the enum names, such as "Perform" for Performance and "UI&amp;LUA" for UI_LUA.
        /// </summary>
        public static readonly string[] TabNames = new string[] { "Context", "Logs", "Stats", "Items", "Time", "Resource", "Perform", "UI&LUA", "Effect", "ArtRes", "AddOn", "GameTest" };

        /// <summary>
        /// True while anything of the console is drawn; OnGUI returns without drawing or touching
        /// the time scale when it is false.
        /// </summary>
        private bool showConsole = false;
        /// <summary>
        /// Bound to the "Console" toggle in the top bar; when false only the top bar is drawn and
        /// no tab content is built.
        /// </summary>
        private bool showContent = false;

        /// <summary>
        /// Scroll position of the tab content area, kept across frames so the view does not jump
        /// back to the top on every repaint.
        /// </summary>
        private Vector2 scrollCommands = Vector2.zero;

        /// <summary>
        /// Width constants are float fractions of a 1280-wide reference, so layout scales with the
        /// screen: at 1920 wide this gives 75 pixels.
        /// </summary>
        private static float WIDTH_50
        {
            get { return 50.0f / 1280.0f * Screen.width; }
        }
        /// <summary>
        /// At 1920 wide this yields 90 pixels; it also serves as the fixed height of buttons,
        /// toggles and text fields in SetStyle.
        /// </summary>
        private static float WIDTH_60
        {
            get { return 60.0f / 1280.0f * Screen.width; }
        }
        /// <summary>
        /// At 1920 wide this yields 150 pixels; used for the FPS label, the Console toggle and the
        /// text field in DrawBtnWithInput.
        /// </summary>
        private static float WIDTH_100
        {
            get { return 100.0f / 1280.0f * Screen.width; }
        }
        /// <summary>
        /// Width of the tab panel column, half the current screen width.
        /// </summary>
        private static float WIDTH_HALF_SCREEN
        {
            get { return Screen.width * 0.5f; }
        }

        /// <summary>
        /// One scroll position shared by every DrawSelectConfig call, so if several selectors were
        /// drawn in one frame they would scroll together.
        /// </summary>
        private Vector2 scrollSelectConfig = Vector2.zero;

        /// <summary>
        /// Builds a multi-line device and graphics report from SystemInfo and Screen, shown at the
        /// bottom of the Stats tab.
        /// </summary>
        private string AbountSystem
        {
            get
            {
                // The report is built once on first read and then cached, so values that can
                // change at runtime, such as fullScreen, show what they were at that first read.
                if (string.IsNullOrEmpty(mAbountSystem))
                {
                    mAbountSystem = "AboutSystem：" +
                        "\n设备模型：" + SystemInfo.deviceModel +
                        "\n设备名称：" + SystemInfo.deviceName +
                        "\n设备类型：" + SystemInfo.deviceType +
                        "\n内存大小：" + SystemInfo.systemMemorySize +
                        "\n显卡标识符：" + SystemInfo.graphicsDeviceID +
                        "\n显卡设备名称：" + SystemInfo.graphicsDeviceName +
                        "\n显卡设备类型：" + SystemInfo.graphicsDeviceType +
                        "\n显卡厂商：" + SystemInfo.graphicsDeviceVendor +
                        "\n显卡厂商ID: " + SystemInfo.graphicsDeviceVendorID +
                        "\n显卡支持版本: " + SystemInfo.graphicsDeviceVersion +
                        "\n显卡DPI: " + Screen.dpi +
                        "\nfullScreen: " + Screen.fullScreen.ToString() +
                        "\nDevScreenWidth: " + ConfigResolution.DeviceScreenWidth +
                        "\nDevScreenHeight: " + ConfigResolution.DeviceScreenHeight +
                        "\n显存（M）：" + SystemInfo.graphicsMemorySize +
                         "\n显卡支持Shader层级：" + SystemInfo.graphicsShaderLevel +
                         "\n支持最大图片尺寸：" + SystemInfo.maxTextureSize +
                         "\nnpotSupport：" + SystemInfo.npotSupport +
                         "\n操作系统：" + SystemInfo.operatingSystem +
                         "\nCPU处理核数：" + SystemInfo.processorCount +
                         "\nCPU主频：" + SystemInfo.processorFrequency +
                         "\nCPU类型：" + SystemInfo.processorType +
                         "\nsupportedRenderTargetCount：" + SystemInfo.supportedRenderTargetCount +
                         "\nsupports3DTextures：" + SystemInfo.supports3DTextures.ToString() +
                         "\nsupportsAccelerometer：" + SystemInfo.supportsAccelerometer.ToString() +
                         "\nsupportsComputeShaders：" + SystemInfo.supportsComputeShaders.ToString() +
                         "\nsupportsGyroscope：" + SystemInfo.supportsGyroscope.ToString() +
                         "\nsupportsImageEffects：" + SystemInfo.supportsImageEffects.ToString() +
                         "\nsupportsInstancing：" + SystemInfo.supportsInstancing.ToString() +
                         "\nsupportsLocationService：" + SystemInfo.supportsLocationService.ToString() +
                         "\nsupportsRenderTextures：" + SystemInfo.supportsRenderTextures.ToString() +
                         "\nsupportsRenderToCubemap：" + SystemInfo.supportsRenderToCubemap.ToString() +
                         "\nsupportsShadows：" + SystemInfo.supportsShadows.ToString() +
                         "\nsupportsSparseTextures：" + SystemInfo.supportsSparseTextures.ToString() +
                         "\nsupportsStencil：" + SystemInfo.supportsStencil +
                         "\nsupportsVibration：" + SystemInfo.supportsVibration.ToString();
                }
                return mAbountSystem;
            }
        }

        /// <summary>
        /// Read-only view of showConsole for callers outside the class.
        /// </summary>
        public bool IsConsoleShow { get { return showConsole; } }

        /// <summary>
        /// Which tab's content is drawn; updated from the selection grid each frame while the panel
        /// is open.
        /// </summary>
        private Tab curTab = Tab.Context;
        private string mAbountSystem;
        /// <summary>
        /// Cache for the configuration part of AbountContext; the version block is appended fresh
        /// on every read.
        /// </summary>
        private string mAbountContext;

        /// <summary>
        /// 调整速度
        /// </summary>
        private int speed = 100;

        /// <summary>
        ///道具数量
        /// </summary>
        private string strItemcount = "1";

        /// <summary>
        /// Key into the equipment table chosen in the Items tab; 0 stands for no selection, which
        /// DrawSelectConfig also falls back to when the key is missing.
        /// </summary>
        private int idItemSelect = 0;

        /// <summary>
        /// Time.time of the last dynamic-font reload, compared in Update against FontUpdateDuration
        /// to throttle reloads to about once per second.
        /// </summary>
        private float lastFontUpdate = 0f;
        private const float FontUpdateDuration = 1f;
        /// <summary>
        /// Returns boot, path and update configuration followed by version information, for the
        /// Context tab.
        /// </summary>
        private string AbountContext
        {
            get
            {
                // Only the configuration block is cached; changes made later to AppConfig fields,
                // such as the AddOn tab flipping auto_update_res_addon, will not show here once
                // built.
                if ( string.IsNullOrEmpty(mAbountContext) )
                {
                    mAbountContext = "Context：" +
                    "\n ConfBoot：" +
                    "\n    update_res_query：" + AppConfig.boot.update_res_query.ToString() +
                    "\n    auto_update_res：" + AppConfig.boot.auto_update_res.ToString() +
                    "\n    auto_update_res_addon：" + AppConfig.boot.auto_update_res_addon.ToString() +
                    "\n    AddonSplit：" + ResourceAddonMan.AddonSplit.ToString() +
                    "\n    force_update_res：" + AppConfig.boot.force_update_res.ToString() +
                    "\n    update_serverlist：" + AppConfig.boot.update_serverlist.ToString() +
                    "\n    update_notice：" + AppConfig.boot.update_notice.ToString() +
                    "\n    update_appconfig：" + AppConfig.boot.update_appconfig.ToString() +
                    "\n    update_channel：" + AppConfig.boot.update_channel +
                    "\n ConfPathContext：" +
                    "\n    os：" + AppConfig.path_context.os +
                    "\n    external_folder：" + AppConfig.path_context.external_folder +
                    "\n    external_addon_folder：" + AppConfig.path_context.external_addon_folder +
                    "\n    init_data_folder：" + AppConfig.path_context.init_data_folder +
                    "\n    music_extension：" + AppConfig.path_context.music_extension +
                    "\n    music_file_extension：" + AppConfig.path_context.music_file_extension +
                    "\n    sound_extension：" + AppConfig.path_context.sound_extension +
                    "\n    sound_file_extension：" + AppConfig.path_context.sound_file_extension +
                    "\n ConfUpdate：" +
                    "\n    ResourceServerUrl：" + AppConfig.update.ResourceServerUrl +
                    "\n    ResourceServerDownloadUrl：" + AppConfig.update.ResourceServerDownloadUrl +
                    "\n    ResourceAddonServerUrl：" + AppConfig.update.ResourceAddonServerUrl;
                }
                // AppVersion is concatenated on each read, so version names are always current
                // even though the rest is cached.
                return mAbountContext + AppVersion;
            }
        }
        /// <summary>
        /// Assembled on every access from the app, core build, resource, addon resource and client
        /// names.
        /// </summary>
        private string AppVersion
        {
            get
            {
                return "\n\n Version：" +
                    "\n    App："+Application.version+
                    "\n    Build：" + ClientCoreVersion.CoreVersion+
                    "\n    AppVersion：" + Bean<AppMananger>.Instance.AppVersion.VersionName +
                    "\n    ResVersion：" + Bean<AppMananger>.Instance.ResVersion.VersionName +
                    "\n    ResAddonVersion：" + Bean<AppMananger>.Instance.ResAddonVersion.VersionName +
                    "\n    ClientName：" + Bean<SDKMan>.Instance.ClientName;
            }
        }


        public void Clear()
        {
        }

        /// <summary>
        /// Container told about visibility changes by Toggle and OnInit; the UI_LUA tab's UIStat
        /// button also reads its two NGUI root containers.
        /// </summary>
        GardaTra.App appcon = null;
        /// <summary>
        /// Must be called before Toggle or OnInit for the container to learn about visibility;
        /// until then both skip it.
        /// </summary>
        public void SetAppCon(GardaTra.App con)
        {
            appcon = con;
        }

        /// <summary>
        /// Fills two parallel arrays from one pass over the dictionary: list[i] is a caption and
        /// ids[i] the key it stands for, so an index chosen in a grid of captions maps back to its
        /// key.
        /// </summary>
        void DictToList<T>(Dictionary<int, T> dict, out string[] list, out int[] ids)
        {
            list = new string[dict.Count];
            ids = new int[dict.Count];
            int i = 0;
            // The enumerator is walked by hand and disposed after the loop; both arrays were sized
            // to dict.Count, so every slot is filled exactly once.
            Dictionary<int, T>.Enumerator itor = dict.GetEnumerator();
            while (itor.MoveNext())
            {
                string content = null;
                if (itor.Current.Value != null)
                {
                    // Looks up a field called "name" by reflection; GetField with no binding flags
                    // finds only public fields, and string is sealed, so content is set only for a
                    // public string field.
                    System.Reflection.FieldInfo fs = itor.Current.Value.GetType().GetField("name");
                    if (fs != null && typeof(string).IsAssignableFrom(fs.FieldType))
                    {
                        content = fs.GetValue(itor.Current.Value) as string;
                    }
                }

                // Caption form is key[name]; for key 5 with name "Sword" this gives "5[Sword]",
                // and a null value or a type without the field gives "5[]".
                list[i] = string.Format("{0}[{1}]", itor.Current.Key, content);
                ids[i] = itor.Current.Key;
                ++i;
            }
            itor.Dispose();
        }

        /// <summary>
        /// GUILayout.Button returns true only in the event pass where the click completes, so
        /// onClick runs at most once per click, synchronously within the current OnGUI call.
        /// </summary>
        void DrawBtn(string captin, Action onClick)
        {
            if (GUILayout.Button(captin))
            {
                onClick();
            }
        }

        /// <summary>
        /// Lays commands out row by row in a boxed column, col per row, with the last row holding
        /// the remainder: 20 commands at col 5 give four full rows, 8 commands give rows of 5 and
        /// 3.
        /// </summary>
        void DrawBtnGrids(int col, params Cmd[] commands)
        {
            GUILayout.BeginVertical("box");
            // i advances by a whole row, and the inner bound (i+j) < Length stops the last row
            // early.
            for(int i=0;i<commands.Length;i+=col)
            {
                GUILayout.BeginHorizontal();
                for(int j=0;j< col && (i+j)<commands.Length;j++)
                {
                    DrawBtn(commands[i + j].Label, commands[i + j].OnClick);
                }
                GUILayout.EndHorizontal();
            }
            GUILayout.EndVertical();
        }

        /// <summary>
        /// Draws a label, a text field and extra buttons in a box and returns the field's possibly
        /// edited text; the caller must store the result, since the field shows only the input
        /// passed in.
        /// </summary>
        string DrawBtnWithInput(string input,string label, params Cmd[] additionalCmds)
        {
            // Counts cells already placed in the current row, starting at 1 once the text field is
            // drawn; a new row opens whenever it reaches a multiple of 3.
            int gress = 0;
            GUILayout.BeginVertical("box");
            GUILayout.BeginHorizontal();
            GUILayout.Label(label, GUILayout.Width(WIDTH_60));
            input = GUILayout.TextField(input, GUILayout.Width(WIDTH_100));
            gress += 1;
            for (var i = 0; i < additionalCmds.Length; i++)
            {
                // With five buttons: gress goes 1, 2 for the first two buttons, so row one holds
                // the field plus two buttons, then at 3 a new row holds three more; later rows
                // hold three buttons each.
                if (gress % 3 == 0)
                {
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal();
                }
                DrawBtn(additionalCmds[i].Label, additionalCmds[i].OnClick);
                gress += 1;
            }
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            return input;
        }

        /// <summary>
        /// Draws the top bar, reads the tab grid, fires leave hooks for the previous tab, then
        /// draws the chosen tab inside a scroll view; called by OnGUI inside the layout area.
        /// </summary>
        void DrawGUI()
        {
            // SetStyle runs first so every control below is sized from the current screen width.
            SetStyle();

            GUILayout.BeginHorizontal("box");
            // Remembers the panel state before the Console toggle is read so the leave hook below
            // can tell that the panel was just closed this frame.
            bool wasContentShow = showContent;
            ShowFps();
            ShowConnection();
            ShowObjCount();
            // Reading the toggle here, before both showContent checks below, keeps BeginVertical
            // and EndVertical paired in the same frame.
            showContent = GUILayout.Toggle(showContent, "Console", GUILayout.Width(WIDTH_100), GUILayout.Height(WIDTH_60));

            ShowMainButton();
            GUILayout.EndHorizontal();
            // Tabs selection
            Tab curTabPrved = curTab;
            if (showContent)
            {
                // Opens the tab column; the matching EndVertical is in the second showContent
                // block, which is reached under the same value because showContent does not change
                // in between.
                GUILayout.BeginVertical("box", GUILayout.Width(WIDTH_HALF_SCREEN));
                // The grid returns the clicked index, cast to Tab; with 12 captions at 5 per row
                // it lays out in three rows.
                curTab = (Tab)GUILayout.SelectionGrid((int)curTab, TabNames, 5);
            }

            // Leave hooks run when the tab changed this frame, or when the panel was just closed;
            // curTabPrved is the tab shown before this frame's selection.
            if (curTabPrved != curTab || (wasContentShow != showContent && !showContent)) 
            {
                // Leaving Context recounts scene meshes through OnGUI_Context_Show, so the totals
                // it shows are those taken the last time that tab was left or closed, and zero
                // before that.
                if (curTabPrved == Tab.Context)
                {
                    OnGUI_Context_Show();
                }
                else if (curTabPrved == Tab.Logs)
                {
                    // Leaving the Logs tab lets ConsoleLog react to being hidden.
                    OnGUI_Log_Hide();
                }
            }

            // Tab content is drawn only while the panel is open; other tabs receive no calls while
            // unselected.
            if (showContent)
            {
                // One scroll view wraps whichever tab is selected and keeps its position in
                // scrollCommands across tab changes.
                scrollCommands = GUILayout.BeginScrollView(scrollCommands);
                switch (curTab)
                {
                    case Tab.Context: OnGUI_Context(); break;
                    case Tab.Logs: OnGUI_Logs(); break;
                    case Tab.Stats: OnGUI_Stats(); break;
                    case Tab.Items: OnGUI_Items(); break;
                    case Tab.Time: OnGUI_Time(); break;
                    case Tab.Resource:OnGUI_Resource(); break;
                    case Tab.Performance: OnGUI_Performance(); break;
                    case Tab.UI_LUA:OnGUI_UI_LUA(); break;
                    case Tab.Effect: OnGUI_Effect(); break;
                    case Tab.ArtRes:
                        {
                            // InitArtCheck is called on every GUI pass while the ArtRes tab is
                            // open, not once when the tab is entered.
                            Bean<ArtCheckMan>.Instance.InitArtCheck();
                            OnGUI_ArtRes();
                        }
                        break;
                    case Tab.AddOn:
                        OnGUI_AddOn();
                        break;
                    case Tab.GameTest:
                        OnGUI_GameTest();
                        break;

                }
                // Closes the scroll view opened above before the tab column is ended, keeping
                // GUILayout groups nested in order.
                GUILayout.EndScrollView();
                // End of tab container
                GUILayout.EndVertical();
            }
        }

        /// <summary>
        /// Draws a header for the selected entry and a grid of every entry, and returns the key of
        /// the grid's selection, or 0 if none is valid; the caller feeds the result back in on the
        /// next frame.
        /// </summary>
        int DrawSelectConfig<T>( int id, Dictionary<int, T> dict, String title) where T : class
        {
            string[] list;
            int[] ids;
            DictToList(dict, out list, out ids);
            // An unknown key is reset to 0 so the header and grid below treat it as no selection.
            if (dict.ContainsKey(id) == false) id = 0;
            if (id == 0)
                GUILayout.Label(title + " id :" + id);
            else
            {
                string content = null;
                if (dict[id] != null)
                {
                    // The header reads a public string field "item_name", while grid captions from
                    // DictToList read "name"; each is left empty when its field is absent.
                    System.Reflection.FieldInfo fs = dict[id].GetType().GetField("item_name");
                    if (fs != null && typeof(string).IsAssignableFrom(fs.FieldType))
                    {
                        content = fs.GetValue(dict[id]) as string;
                    }
                }

                GUILayout.Label(title + " id :" + id + " name:" + content + " [" + dict[id] + "]");
            }


            // The grid sits in its own scroll view so a long table does not push the rest of the
            // tab off screen.
            scrollSelectConfig = GUILayout.BeginScrollView(scrollSelectConfig);
            int i = 0;
            // Finds the grid index of the current key; if it is absent, as for 0 with no such key,
            // i ends at ids.Length and no cell is highlighted.
            for (int n = ids.Length; i < n; ++i)
            {
                if (ids[i].Equals(id)) break;
            }
            // Five captions per row; the returned value is the clicked index or the index passed
            // in when nothing was clicked.
            int select = GUILayout.SelectionGrid(i, list, 5);
            // Maps the grid index back to its key; an out-of-range index, such as the ids.Length
            // from an unselected grid, becomes 0.
            id = (select < 0 || select >= ids.Length) ? 0 : ids[select];
            GUILayout.EndScrollView();

            return id;
        }

        /// <summary>
        /// Maps the session's connection flag to "on" or "off" for the top bar.
        /// </summary>
        static string NetStatus()
        {
            if (Bean<GameSession>.Instance.IsConnected())
            {
                return "on";
            }
            return "off";
        }
        /// <summary>
        /// Shows the connection state and a number read from the Lua global table GameManager as
        /// "state:value", for example "on:1024"; the value is 0 when Lua or the table or the field
        /// is missing.
        /// </summary>
        void ShowConnection()
        {
            int hellaid = 0;
            LuaState l = Bean<LuaScriptMgr>.Instance.lua;
            if (l != null)
            {
                LuaTable manager = l["GameManager"] as LuaTable;
                if (manager != null)
                {
                    if (manager["mHellaid"] != null)
                    {
                        // The field is unboxed as double and truncated to int; if the field holds
                        // some other type the cast throws, and OnGUI's catch logs it.
                        hellaid = (int)((double)manager["mHellaid"]);
                        manager.Release();
                    }
                }

            }
            GUILayout.Label(string.Format("{0}:{1}", NetStatus(), hellaid), GUILayout.Width(WIDTH_60));
        }

        /// <summary>
        /// Both buttons act immediately within the GUI pass; Close hides the whole console through
        /// Toggle.
        /// </summary>
        void ShowMainButton()
        {
            if (GUILayout.Button("上传log"))
            {
                ConsoleLog.UploadLogFileToServer();
            }

            if (GUILayout.Button("Close"))
            {
                Toggle();
            }
        }

        /// <summary>
        /// Shows the console's own frame rate and, only in the MAIN app state with a game camera,
        /// the camera's frame rate; otherwise the second number is 0.
        /// </summary>
        void ShowFps() 
        {
            GUILayoutOption[] options = new GUILayoutOption[] { GUILayout.Width(WIDTH_100) };

            int sceneCam = 0;
            // Outside the MAIN state the game camera is not queried at all.
            if (Bean<AppMananger>.Instance.StateMachine.StateType == APP_STATE.MAIN)
            {
                sceneCam = Singleton<Game>.Instance.GameCamera != null ? (int)Singleton<Game>.Instance.GameCamera.CurrentFps : 0;
            }
            GUILayout.Label(String.Format("fps{0}-{1}", fps.CurFps, sceneCam), options);
        }

        /// <summary>
        /// Shows player and NPC counts as "P{players} N{npcs}" only while in the world; otherwise
        /// nothing is drawn and the top bar is narrower.
        /// </summary>
        void ShowObjCount() 
        {
            if (Singleton<Game>.Instance.IsInWorld)
            {
                GUILayoutOption[] options = new GUILayoutOption[] { GUILayout.Width(WIDTH_60) };
                GUILayout.Label(string.Format("P{0} N{1}",
                    Singleton<Game>.Instance.PlayerMan.PlayerCount,
                    Singleton<Game>.Instance.NPCMan.NPCCount
                    ), options);
            }
        }

        public OConsole()
        {
        }

        /// <summary>
        /// Entry point for drawing; does nothing unless the console is shown, and otherwise lays
        /// the console out and applies the speed setting as a time scale.
        /// </summary>
        public void OnGUI()
        {
            if (showConsole)
            {
                // Sets drawing order relative to other OnGUI scripts; in Unity, lower depth values
                // are drawn on top.
                GUI.depth = 200;
                // Any exception from drawing or from a button callback is logged with its stack
                // trace instead of leaving this method.
                try
                {
                    float left_pos = 0;
                    // On the device that DFSystemInfo.IsIPhoneX reports, the area is shifted right
                    // by 5.42% of screen width; at 2436 wide that is about 132 pixels.
                    if (DFSystemInfo.IsIPhoneX())
                    {
                        left_pos = 0.0542f * Screen.width;
                    }

                    // Everything is laid out inside an area 70% of the screen wide and the full
                    // height.
                    GUILayout.BeginArea(new Rect(left_pos, 0f, 0.7f * Screen.width, Screen.height));
                    DrawGUI();
                    GUILayout.EndArea();
                }
                catch (Exception ex)
                {
                    // The message and stack are formatted into the log; drawing for this frame
                    // stops at the failing point.
                    LogMan.Logout(LogMan.Tag.Exception, "OConsole.OnGUI {0}\n{1}", ex.Message, ex.StackTrace);
                }
                // Runs after the try block so the speed is applied even when drawing failed: speed
                // 40 gives a time scale of 0.4, and 0 pauses. While the console is hidden it is
                // not re-applied.
                Bean<TimeScaleMan>.Instance.GetController("OConsole").TimeScale = speed / 100f;
            }
        }

        /// <summary>
        /// Lets a debug user pick an equipment entry and a count and request it through the debug
        /// dialog; shown only in the INGAME state.
        /// </summary>
        void OnGUI_Items()
        {
            // Outside INGAME the tab body stays empty.
            if (Singleton<Game>.Instance.GameState != GAME_STATE.INGAME) return;
            Dictionary<int, item_equip> dictEquip = null;
            dictEquip = DataContainer.Instance.Get_item_equipMap();
            idItemSelect = DrawSelectConfig(idItemSelect, dictEquip, "item");
            // The dialog is looked up on every frame and captured by the Add Item callback, which
            // does nothing if it is not open.
            DlgDbgConsole dlg = Bean<UIManager>.Instance.CurUIDlgMan.GetDialog("ui_dbgconsole") as DlgDbgConsole;
            strItemcount = DrawBtnWithInput(strItemcount, "Count", new Cmd("Add Item", () =>
            {
                if (dlg != null)
                {
                    // int.Parse throws on a non-numeric count such as "abc"; the callback runs
                    // inside OnGUI, so the exception is caught and logged there and no command is
                    // sent.
                    int[] param = new int[]
                    {
                        idItemSelect,
                        int.Parse(strItemcount)
                    };
                    dlg.C2SCmd(DlgDbgConsole.DEBUG_CMD_C2SCMD.GET_ITEM, param);
                }
            }));
        }

        /// <summary>
        /// Called from DrawGUI's leave hook when the Logs tab is left or the panel is closed on it.
        /// </summary>
        void OnGUI_Log_Hide()
        {
            ConsoleLog.OnHide();
        }

        /// <summary>
        /// The Logs tab is drawn entirely by ConsoleLog.
        /// </summary>
        void OnGUI_Logs()
        {
            ConsoleLog.OnGUI();
        }

        /// <summary>
        /// Shows bundle-loading and cache counters in one label, then buttons that change the
        /// loaders at runtime, then formatted dumps of requests and pooled objects.
        /// </summary>
        void OnGUI_Resource()
        {
            // Placeholders map in argument order, from {0} to {13}; adding a value means extending
            // both the format string and the list.
            GUILayout.Label(string.Format("loading: BundleLoader {0}-{1}-{2}-{3}, LoadingCo {4}-{5}-{6}, RunningCo-{7}, CoRe-{8}, Cache-{9}, CacheTime-{10}, MemoryWarning-{11}, LoadType-{12}, WaitCaching-{13}", 
                Bean<BundleLoader>.Instance.CoCount, 
                Bean<BundleLoader>.Instance.WorkingCoCount, 
                Bean<BundleLoader>.Instance.LoadingQueueCount,
                Bean<BundleLoader>.Instance.NoneLoadedRequestCount,
                LoadingCoroutine.CoCount,
                LoadingCoroutine.WorkingCoCount,
                LoadingCoroutine.LoadingQueueCount,
                Singleton<AppCoroutineHost>.Instance.TaskCount,
                Co.RunningCoroutine,
                Bean<ResourceMan>.Instance.Cache,
                Bean<ResourceMan>.Instance.CacheTime,
                DFSystemInfo.ReceiveMemoryWarning,
                Bean<BundleLoader>.Instance.ForceLoadType.ToString(),
                BundleLoader.WaitCaching));
            // Each AddLoader or AddWorkCo press raises its count by one; no button here lowers
            // them again.
            DrawBtnGrids(5,new Cmd("AddLoader", ()=> 
            {
                Bean<BundleLoader>.Instance.CoCount++;
            }), new Cmd("AddWorkCo", () =>
            {
                LoadingCoroutine.CoCount++;
            }), new Cmd("CleanCach", () =>
            {
                Util.CleanCache();
            }), new Cmd("KillRes", () =>
            {
                Singleton<Game>.Instance.ReceiveMemoryWarning(false);
            }), new Cmd("LoadType", () =>
            {
                // Each press moves the forced load type one step through NONE, WWWW, LOADFROMFILE
                // and back to NONE, then logs the new value.
                if (Bean<BundleLoader>.Instance.ForceLoadType == BundleLoader.LOAD_TYPE.NONE)
                {
                    Bean<BundleLoader>.Instance.ForceLoadType = BundleLoader.LOAD_TYPE.WWWW;
                }
                else if (Bean<BundleLoader>.Instance.ForceLoadType == BundleLoader.LOAD_TYPE.WWWW)
                {
                    Bean<BundleLoader>.Instance.ForceLoadType = BundleLoader.LOAD_TYPE.LOADFROMFILE;
                }
                else if (Bean<BundleLoader>.Instance.ForceLoadType == BundleLoader.LOAD_TYPE.LOADFROMFILE)
                {
                    Bean<BundleLoader>.Instance.ForceLoadType = BundleLoader.LOAD_TYPE.NONE;
                }
                LogMan.Logout(LogMan.Tag.Log, "ForceLoadType : {0}", Bean<BundleLoader>.Instance.ForceLoadType.ToString());
            }), new Cmd("debugLoad", () =>
            {
                Bean<BundleLoader>.Instance.debugLoadTime = !Bean<BundleLoader>.Instance.debugLoadTime;
            }), new Cmd("logLoad", () =>
            {
                Bean<BundleLoader>.Instance.LogoutLoadInfo();
                Bean<ResourceMan>.Instance.LogoutCachInfo();
            }), new Cmd("Cache", () =>
            {
                // Turning the cache off also runs the game's memory-warning handling; the new flag
                // is copied into GameManager.Cache in Lua only when that key already exists there.
                Bean<ResourceMan>.Instance.Cache = !Bean<ResourceMan>.Instance.Cache;
                if (!Bean<ResourceMan>.Instance.Cache)
                {
                    Singleton<Game>.Instance.ReceiveMemoryWarning(false);
                }
                LuaState lua = Bean<LuaScriptMgr>.Instance.lua;
                if (lua != null)
                {
                    LuaTable manager = lua["GameManager"] as LuaTable;
                    if (manager != null && manager["Cache"] != null)
                    {
                        manager["Cache"] = Bean<ResourceMan>.Instance.Cache;
                        manager.Release();
                    }
                }
            }), new Cmd("DeletePref", () =>
            {
                // Deletes every PlayerPrefs key of the app, not just ones set by this console.
                PlayerPrefs.DeleteAll();
            }), new Cmd("WaitCach",()=>
            {
                BundleLoader.WaitCaching = !BundleLoader.WaitCaching;
            }));
            GUILayout.Label(Bean<BundleLoader>.Instance.GetFormatRequestAB());
            GUILayout.Label(Bean<ResourceMan>.Instance.GetFormatCachedGameObjs());
            GUILayout.Label(Bean<ResourceMan>.Instance.mCachedPool.GetFormatPoolGameObj());
            GUILayout.Label(Bean<ResourceMan>.Instance.mCachedPool.GetFormatPoolClass());
        }

        /// <summary>
        /// Shows resolution, quality and throttle read-outs, then twenty-two buttons, each cycling
        /// or flipping one rendering or runtime setting; DrawBtnGrids at 5 per row lays them in
        /// five rows.
        /// </summary>
        void OnGUI_Performance()
        {
            int showCount = 0;
            int showHeadCount = 0;
            if (Singleton<Game>.Instance.PlayerMan != null)
            {
                showCount = Singleton<Game>.Instance.PlayerMan.ShowCount;
                showHeadCount = Singleton<Game>.Instance.PlayerMan.ShowHeadCount;
            }
            
            // Reads the constant config once per value; the HUD capacity and delta tick shown here
            // are the ones the HeadCount and OptUpdate buttons cycle.
            GUILayout.Label(string.Format("Rel#{0}-{1},OptMDt#{2},HudCap#{3},PShow#{4}-{5}", ConfigResolution.scaledWidth,
                ConfigResolution.scaledHeight, DataContainer.Instance.getConstCfg().OptMaxDeltaTick, DataContainer.Instance.getConstCfg().HudContainerCapacity, showCount, showHeadCount));

            GUILayout.Label(string.Format("Qual#{0},vSync#{1},tFPS#{2},Lod#{3},PLod#{4},MMsg#{5}", 
                QualitySettings.GetQualityLevel(), QualitySettings.vSyncCount, Application.targetFrameRate, QualitySettings.lodBias,
                Bean<Config>.Instance.GameSetting.PlayerLOD, DataContainer.Instance.getConstCfg().MaxMsgPerFrame));

            GUILayout.Label(string.Format("MMsg#{0},MPool#{1}, MGFX#{2}, Alias#{3}", DataContainer.Instance.getConstCfg().MaxMsgPerFrame, DFObjectsPool.MAX_QUEUE_COUNT, Bean<Config>.Instance.GameSetting.OtherGFXCount, QualitySettings.antiAliasing));

            // SetPosCam sends a GOTO_POS debug command with the map and position from
            // AppConfig.debug, then faces the host player forward and resets the camera, all only
            // when the debug dialog is open.
            DrawBtnGrids(5, new Cmd("SetPosCam", () =>
            {
                DlgDbgConsole dlg = Bean<UIManager>.Instance.CurUIDlgMan.GetDialog("ui_dbgconsole") as DlgDbgConsole;
                if (dlg)
                {
                    // Parameter order is map id, x, z, as GOTO_POS receives them.
                    int[] param = new int[3] { AppConfig.debug.trans_mapid, AppConfig.debug.trans_posx, AppConfig.debug.trans_posz };
                    dlg.C2SCmd(DlgDbgConsole.DEBUG_CMD_C2SCMD.GOTO_POS, param);

                    if (Singleton<Game>.Instance.GetHostPlayer() != null)
                    {
                        Singleton<Game>.Instance.GetHostPlayer().SetDirection(Vector3.forward);
                    }

                    if (Singleton<Game>.Instance.GameCamera)
                    {
                        Singleton<Game>.Instance.GameCamera.RetCameraDebug();
                    }
                }
            }), new Cmd("Quality", () =>
            {
                // Steps through quality levels 0, 1 and 2 only, wrapping 2 back to 0; false skips
                // applying the expensive settings changes.
                QualitySettings.SetQualityLevel((QualitySettings.GetQualityLevel() + 1) % 3, false);
            }), new Cmd("vSync", () =>
            {
                // Flips vSyncCount between 0 and 1; any other starting value goes through (value +
                // 1) % 2 as well, for example 2 becomes 1.
                QualitySettings.vSyncCount = (QualitySettings.vSyncCount + 1) % 2;
            }), new Cmd("tFPS", () =>
            {
                // Cycles uncapped (-1), the configured TargetFPS, then 200; any other current
                // value falls to -1.
                if (Application.targetFrameRate == -1)
                {
                    Application.targetFrameRate = DataContainer.Instance.getConstCfg().TargetFPS;
                }
                else if (Application.targetFrameRate == DataContainer.Instance.getConstCfg().TargetFPS)
                {
                    Application.targetFrameRate = 200;
                }
                else
                {
                    Application.targetFrameRate = -1;
                }
            }), new Cmd("Terrain", () => {
                // Derives the terrain object name from the current scene: "scene_city" becomes
                // "city_terrain". The object and its material are looked up again only when the
                // cached one is gone or has a different name.
                string scene = Bean<DFSceneManager>.Instance.CurScene;
                if (!string.IsNullOrEmpty(scene))
                {
                    scene = scene.Substring("scene_".Length);
                    scene += "_terrain";
                    // A destroyed or missing terrain compares false through Unity's object test,
                    // so a scene change or reload triggers a new lookup.
                    if (!terrain || terrain.name != scene)
                    {
                        terrain = GameObject.Find(scene);
                        // GameObject.Find returns null when nothing matches, and GetComponent is
                        // then skipped.
                        MeshRenderer mr = terrain ? terrain.GetComponent<MeshRenderer>() : null;
                        if (mr)
                        {
                            terrainMat = mr.sharedMaterial;
                            // Assigning the shared material back through material makes the
                            // renderer use that same instance, and its render queue is saved so it
                            // can be restored later.
                            mr.material = terrainMat;
                            terrainQueue = terrainMat.renderQueue;
                        }
                    }
                }
                // Each press moves through three states: queue lowered to 1000, then terrain
                // deactivated, then terrain reactivated with the saved queue.
                if (terrain)
                {
                    if (terrain.activeSelf)
                    {
                        // A queue equal to the saved one means the terrain is in its normal state,
                        // so this press only changes the queue.
                        if (terrainMat.renderQueue == terrainQueue)
                        {
                            terrainMat.renderQueue = 1000;
                        }
                        else
                        {
                            terrain.SetActive(false);
                        }
                    }
                    else
                    {
                        terrain.SetActive(true);
                        terrainMat.renderQueue = terrainQueue;
                    }
                }
            }), new Cmd("LodBias", () => {
                // Steps the LOD bias down by 0.3 from 1.5 and wraps back to 1.5 once it is below
                // 0.3.
                if (QualitySettings.lodBias < 0.3f)
                {
                    QualitySettings.lodBias = 1.5f;
                }
                else
                {
                    QualitySettings.lodBias -= 0.3f;
                }
            }), new Cmd("ScaleScreen", setDesignContentScale), new Cmd("Resolution", () =>
            {
                // debugQuality cycles 0, 1, 2, so UpdateResolution receives the QUALITY values 1,
                // 2 and 3 in turn, starting again from 1.
                ConfigResolution.UpdateResolution((QUALITY)(debugQuality + 1));
                debugQuality = (debugQuality + 1) % 3;
            }), new Cmd("AntiAlias", () => {
                // Cycles antialiasing 0, 2, 4, 8 and back to 0, since 8 doubled to 16 wraps to 0
                // under % 16.
                if (QualitySettings.antiAliasing == 0)
                {
                    QualitySettings.antiAliasing = 2;
                }
                else
                {
                    QualitySettings.antiAliasing = (QualitySettings.antiAliasing * 2) % 16;
                }
            }), new Cmd("OptUpdate", () => {
                // Cycles the max delta tick 200, 125, 100, 10, 1000 and back to 200; a value
                // outside this list is left as it is.
                if (DataContainer.Instance.getConstCfg().OptMaxDeltaTick == 200)
                {
                    DataContainer.Instance.getConstCfg().OptMaxDeltaTick = 125;
                }
                else if (DataContainer.Instance.getConstCfg().OptMaxDeltaTick == 125)
                {
                    DataContainer.Instance.getConstCfg().OptMaxDeltaTick = 100;
                }
                else if (DataContainer.Instance.getConstCfg().OptMaxDeltaTick == 100)
                {
                    DataContainer.Instance.getConstCfg().OptMaxDeltaTick = 10;
                }
                else if (DataContainer.Instance.getConstCfg().OptMaxDeltaTick == 10)
                {
                    DataContainer.Instance.getConstCfg().OptMaxDeltaTick = 1000;
                }
                else if (DataContainer.Instance.getConstCfg().OptMaxDeltaTick == 1000)
                {
                    DataContainer.Instance.getConstCfg().OptMaxDeltaTick = 200;
                }
            }), new Cmd("HeadCount", () => {
                // Cycles the HUD capacity 100, 50, 10, 1000 and back to 100; other values are left
                // unchanged.
                if (DataContainer.Instance.getConstCfg().HudContainerCapacity == 100)
                {
                    DataContainer.Instance.getConstCfg().HudContainerCapacity = 50;
                }
                else if (DataContainer.Instance.getConstCfg().HudContainerCapacity == 50)
                {
                    DataContainer.Instance.getConstCfg().HudContainerCapacity = 10;
                }
                else if (DataContainer.Instance.getConstCfg().HudContainerCapacity == 10)
                {
                    DataContainer.Instance.getConstCfg().HudContainerCapacity = 1000;
                }
                else if (DataContainer.Instance.getConstCfg().HudContainerCapacity == 1000)
                {
                    DataContainer.Instance.getConstCfg().HudContainerCapacity = 100;
                }
            }), new Cmd("Decal", () => {
                Bean<Config>.Instance.GameSetting.EnableDecal = !Bean<Config>.Instance.GameSetting.EnableDecal;
            }), new Cmd("PlayerLOD", () => {
                // Steps the player LOD through 0, 1 and 2, stored back as a byte.
                Bean<Config>.Instance.GameSetting.PlayerLOD = (byte)((Bean<Config>.Instance.GameSetting.PlayerLOD + 1) % 3);
            }), new Cmd("UICamera", () => {
                UICamera cam = Singleton<Game>.Instance.uiCamera;
                if (cam)
                {
                    cam.gameObject.SetActive(!cam.gameObject.activeSelf);
                }
            }), new Cmd("Cull", () => {
                if (CullManager.Instance != null)
                {
                    CullManager.Instance.Enable = !CullManager.Instance.Enable;
                }
            }), new Cmd("MaxMsg", () => {
                // Cycles the message limit per frame 10, 30, 60, 100 and back to 10; other values
                // are left unchanged.
                if (DataContainer.Instance.getConstCfg().MaxMsgPerFrame == 10)
                {
                    DataContainer.Instance.getConstCfg().MaxMsgPerFrame = 30;
                }
                else if (DataContainer.Instance.getConstCfg().MaxMsgPerFrame == 30)
                {
                    DataContainer.Instance.getConstCfg().MaxMsgPerFrame = 60;
                }
                else if (DataContainer.Instance.getConstCfg().MaxMsgPerFrame == 60)
                {
                    DataContainer.Instance.getConstCfg().MaxMsgPerFrame = 100;
                }
                else if (DataContainer.Instance.getConstCfg().MaxMsgPerFrame == 100)
                {
                    DataContainer.Instance.getConstCfg().MaxMsgPerFrame = 10;
                }
            }), new Cmd("PoolCount", () => {
                // Cycles the static pool limit 20, 60, 100, 500 and back to 20; other values are
                // left unchanged.
                if (DFObjectsPool.MAX_QUEUE_COUNT == 20)
                {
                    DFObjectsPool.MAX_QUEUE_COUNT = 60;
                }
                else if (DFObjectsPool.MAX_QUEUE_COUNT == 60)
                {
                    DFObjectsPool.MAX_QUEUE_COUNT = 100;
                }
                else if (DFObjectsPool.MAX_QUEUE_COUNT == 100)
                {
                    DFObjectsPool.MAX_QUEUE_COUNT = 500;
                }
                else if (DFObjectsPool.MAX_QUEUE_COUNT == 500)
                {
                    DFObjectsPool.MAX_QUEUE_COUNT = 20;
                }
            }), new Cmd("StopParticle", () => {
                DisableParticles();
            }), new Cmd("DefaultSet", () => {
                Bean<Config>.Instance.DefaultGameSetting();
            }), new Cmd("Scene", () => {
                // Finds the scene root by the scene name without its "scene_" prefix, "scene_city"
                // giving "city", and toggles it active; the root is cached between presses like
                // the terrain.
                string scene = Bean<DFSceneManager>.Instance.CurScene;
                if (!string.IsNullOrEmpty(scene))
                {
                    scene = scene.Substring("scene_".Length);
                    if (!sceneRoot || sceneRoot.name != scene)
                    {
                        sceneRoot = GameObject.Find(scene);
                    }
                }
                if (sceneRoot)
                {
                    sceneRoot.SetActive(!sceneRoot.activeSelf);
                }
            }), new Cmd("HostPlayer", () => {
                if (Singleton<Game>.Instance.GetHostPlayer() != null)
                {
                    Singleton<Game>.Instance.GetHostPlayer().ForceHide = !Singleton<Game>.Instance.GetHostPlayer().ForceHide;
                }
            }),new Cmd("MainCamera", () => {
                if (Singleton<Game>.Instance.GameCamera != null)
                {
                    Singleton<Game>.Instance.GameCamera.TurnCamera(!Singleton<Game>.Instance.GameCamera.enabled);
                }
            }));

        }

        /// <summary>
        /// State kept between Performance button presses: the next resolution step, and the terrain
        /// and scene objects with the terrain's material and saved render queue.
        /// </summary>
        int debugQuality = 0;
        GameObject terrain = null;
        Material terrainMat = null;
        int terrainQueue = 0;
        GameObject sceneRoot = null;

        /// <summary>
        /// Stops every active particle system in loaded scenes found at the moment of the press;
        /// systems created later are not affected.
        /// </summary>
        void DisableParticles()
        {
            ParticleSystem[] pss = GameObject.FindObjectsOfType<ParticleSystem>();
            for (int i = 0; i < pss.Length; i++)
            {
                if (pss[i])
                {
                    pss[i].Stop();
                }
            }
        }

        /// <summary>
        /// Shows Lua object-translator counts, UI camera state and the load and show state of the
        /// main UI dialog, then buttons for Lua profiling, GC, logging and a dialog-by-dialog
        /// loading run.
        /// </summary>
        void OnGUI_UI_LUA()
        {
            // These Lua queries run on every frame this tab is shown.
            int dlgGameMainLoadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, null, "ui_gamemain");
            object[] isShow = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetDlgShowState", null, "ui_gamemain");
            // The show-state call is read as two values, shown and hidden, each parsed from its
            // string form; fewer returned values or non-integer text would throw, and OnGUI logs
            // it.
            int isGameMainShow = int.Parse(isShow[0].ToString());
            int isGameMainHide = int.Parse(isShow[1].ToString());
            GameObject uiGameMainObj = GameObject.Find("ui_gamemain");
            // FindObjectsOfTypeAll also returns inactive and non-scene objects, so the camera
            // count can exceed what is active in the scene.
            UICamera[] cameras = Resources.FindObjectsOfTypeAll<UICamera>();
            string cameraName = string.Empty;
            for (int i = 0; i < cameras.Length; i++)
            {
                if (cameras[i])
                {
                    cameraName += cameras[i].name + "\t";
                }
            }

            // Translator counts fall back to 0 when no translator is found for the current Lua
            // state.
            var translator = LuaInterface.ObjectTranslator.FromState(Bean<LuaScriptMgr>.Instance.lua.L);

            // Placeholders are not in argument order: {14} and {15} are the last two arguments,
            // and {13} is the dialog-debug flag.
            GUILayout.Label(string.Format("luaObjs: #{0} objectsBackMap:#{14} delayCollect:#{15}  DebugLuaPush:{1}, Camera:{2}-{3}, UICamera:{4}-{5}, UIGameMain:{6}-{7}-{8}, gameMainObj:{9}-{10}, UICameras:{11}-{12}，DlgDebug:{13}",
                translator!=null? translator.objects.Count:0, 
                LuaInterface.ObjectTranslator.bDebugLuaPush, 
                Singleton<Game>.Instance.IsNguiCamera(),
                Singleton<Game>.Instance.IsNgui2Camera(),
                Singleton<Game>.Instance.uiCamera.enabled,
                Singleton<Game>.Instance.uiCameraNgui2.enabled,
                dlgGameMainLoadState,
                isGameMainShow,
                isGameMainHide,
                uiGameMainObj!=null, 
                uiGameMainObj ? uiGameMainObj.activeSelf:false,
                cameras !=null?cameras.Length:0,
                cameraName,
                LuaInterface.ObjectTranslator.bDlgDebug,
                translator!=null? translator.objectsBackMap.Count : 0,
                translator!=null? translator.delayRemoveObejcts.Count : 0));
            // Flips GameManager.isDebugProfiler in Lua, only when that field already exists, by
            // reading it as bool.
            DrawBtnGrids(5, new Cmd("LuaProf", () => {
                LuaState l = Bean<LuaScriptMgr>.Instance.lua;
                if (l != null)
                {
                    LuaTable manager = l["GameManager"] as LuaTable;
                    if (manager != null)
                    {
                        if (manager["isDebugProfiler"] != null)
                        {
                            // The cast requires the field to hold a boolean; otherwise it throws
                            // and OnGUI logs it.
                            bool val = (bool)manager["isDebugProfiler"];
                            manager["isDebugProfiler"] = !val;
                            manager.Release();
                        }
                    }
                }
            }), new Cmd("GCAsync", () => {
                Bean<ResourceReleaseMan>.Instance.GCAsync();
            }), new Cmd("GCSync", () => {
                Bean<ResourceReleaseMan>.Instance.GCSync();
            }), new Cmd("Snapshot", () => {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("dump");
            }), new Cmd("DebugLuaPush", () => {
                LuaInterface.ObjectTranslator.bDebugLuaPush = !LuaInterface.ObjectTranslator.bDebugLuaPush;
            }), new Cmd("LogLuaPush", () => {
                LuaScriptMgr.LogoutPushObjects();
            }), new Cmd("UIStat", () => {
                LogMan.Logout(LogMan.Tag.Info, "--------------------------------------------------------");
                LogMan.Logout(LogMan.Tag.Info, "--------------------------------------------------------");
                // Logs the same summary the label shows, using the values captured when this tab
                // was drawn, then one line per UI camera with its culling mask, hierarchy path,
                // depth and enabled flags.
                LogMan.Logout(LogMan.Tag.Info, "Camera:{0}-{1}, UICamera:{2}-{3}, UIGameMain:{4}-{5}-{6}, gameMainObj:{7}-{8}, UICameras:{9}-{10}",
                Singleton<Game>.Instance.IsNguiCamera(),
                Singleton<Game>.Instance.IsNgui2Camera(),
                Singleton<Game>.Instance.uiCamera.enabled,
                Singleton<Game>.Instance.uiCameraNgui2.enabled,
                dlgGameMainLoadState,
                isGameMainShow,
                isGameMainHide,
                uiGameMainObj != null,
                uiGameMainObj ? uiGameMainObj.activeSelf : false,
                cameras != null ? cameras.Length : 0,
                cameraName);
                for (int i = 0; i < cameras.Length; i++)
                {
                    if (cameras[i])
                    {
                        UICamera cam = cameras[i];
                        Camera cc = cam.cachedCamera;
                        string path = GetFullHierarchyPath(cam.transform);
                        // The path gets the camera's first child's name appended directly after
                        // its own segment, with no separator.
                        if (cam.transform.childCount > 0)
                            path += cam.transform.GetChild(0).name;
                        LogMan.Logout(LogMan.Tag.Info,
                        "Camera: {0}, name {1}, cull {2}, path {3}, depth {4}, active {5}, uiCamEnable {6}, camEnable {7}",
                        i,
                        cam.name,
                        cc.cullingMask, path, cc.depth,
                        cc.gameObject.activeSelf, cam.enabled, cc.enabled);
                    }
                }
                // Lists child names of both NGUI root containers from the object registered with
                // SetAppCon.
                LogMan.Logout(LogMan.Tag.Info, "NGUIRootContainer child {0}, NGUI2RootContainer child {1}", appcon.NGUIRootContainer.transform.childCount, appcon.NGUI2RootContainer.transform.childCount);
                for (int i = 0; i < appcon.NGUIRootContainer.transform.childCount; i++)
                {
                    Transform commonUI = appcon.NGUIRootContainer.transform.GetChild(i);
                    if (commonUI)
                    {
                        LogMan.Logout(LogMan.Tag.Info, "NGUIRootContainer child {0} {1}", i, commonUI.name);
                    }
                }
                for (int i = 0; i < appcon.NGUI2RootContainer.transform.childCount; i++)
                {
                    Transform commonUI = appcon.NGUI2RootContainer.transform.GetChild(i);
                    if (commonUI)
                    {
                        LogMan.Logout(LogMan.Tag.Info, "NGUI2RootContainer child {0} {1}", i, commonUI.name);
                    }
                }
                LogMan.Logout(LogMan.Tag.Info, "========================================================");
                LogMan.Logout(LogMan.Tag.Info, "========================================================");

                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.LogDlg");
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("DebugUIProfiler.DlgStatistics");

                LuaBehaviour.LogoutLoadTime();
            }), new Cmd("DlgDebug", () =>
            {
                // Turns the dialog debug flag on or off in LuaBehaviour, the object translator and
                // Lua together; turning it on also enables load-time debugging, while turning it
                // off leaves that flag as it is.
                bool cur = !LuaBehaviour.bDlgDebug;
                LuaBehaviour.bDlgDebug = cur;
                LuaInterface.ObjectTranslator.bDlgDebug = cur;
                if (cur)
                {
                    Bean<BundleLoader>.Instance.debugLoadTime = cur;
                }
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.SetDlgDebug", cur);
            }), new Cmd("LoopShowDlg", () =>
            {
                // Hands every first-level UI dialog key to the LoopShowDlg coroutine after
                // switching the Lua profiler into debug state 1.
                Dictionary<string, string> uiDic = Bean<Locale>.Instance.UIFirstLevelDic;
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("DebugUIProfiler.SetUIDebugState", 1);
                Co.Start(LoopShowDlg(uiDic.Keys.ToArray()), null, Co.Reason.LoopShowDlg);
            }));

        }

        /// <summary>
        /// Coroutine that shows each named dialog in turn, waits until it is loaded, logs when a
        /// different dialog ends up on top, and finally logs totals and runs a full GC.
        /// </summary>
        IEnumerator LoopShowDlg(string[] dlgs)
        {
            // Null or empty input ends at once, without the final logging or GC.
            if (dlgs == null || dlgs.Length == 0)
            {
                yield break;
            }

            System.DateTime beginTime = System.DateTime.Now;

            for (int i = 0; i < dlgs.Length; i++)
            {
                if (!String.IsNullOrEmpty(dlgs[i]))
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowDialog", null, dlgs[i], true);

                    // Load states 0 and 1 are treated as still loading and polled once per frame;
                    // any other value ends the wait.
                    while (true)
                    {
                        int loadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, null, dlgs[i]);
                        if (loadState == 0 || loadState == 1)
                        {
                            yield return null;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // After loading, the current first-level dialog should be the one just
                    // requested; a mismatch logs its load and show states as a warning.
                    object[] objCurShow = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetCurShowDlg_FirstLevel", null, null);
                    if (objCurShow != null && objCurShow.Length > 0)
                    {
                        string curShowDlg = (string)objCurShow[0];
                        if (curShowDlg != dlgs[i])
                        {
                            int loadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, null, dlgs[i]);
                            object[] isShow = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetDlgShowState", null, dlgs[i]);
                            int isDlgShow = int.Parse(isShow[0].ToString());
                            int isDlgHide = int.Parse(isShow[1].ToString());
                            LogMan.Logout(LogMan.Tag.Warning, "LoopShowDlg i = {0}, dlg = {1}, load = {2}, isShow = {3}, isHide = {4}, CurShowDlg_FirstLevel = {5}", i, dlgs[i], loadState, isDlgShow, isDlgHide, curShowDlg);
                        }
                    }

                    // A 0.1 second pause between dialogs; empty names get no pause at all.
                    yield return new WaitForSeconds(0.1f);
                }
            }
            // Elapsed wall-clock time covers all dialogs and pauses, logged in milliseconds.
            System.DateTime endTime = System.DateTime.Now;
            LogMan.Logout(LogMan.Tag.Info, "LoopShowDlg Finish total : {0}", (endTime - beginTime).TotalMilliseconds);
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("DebugUIProfiler.DlgStatistics");
            Bean<BundleLoader>.Instance.LogoutLoadInfo();
            LuaBehaviour.LogoutLoadTime();

            // Forces a full collection after the run.
            System.GC.Collect();
        }

        /// <summary>
        /// Shows which image effects are active and offers buttons to switch each on or off;
        /// nothing is drawn when the game has no image effect object.
        /// </summary>
        void OnGUI_Effect()
        {
            DFImageEffect eff = Singleton<Game>.Instance.ImageEffect;
            if (eff == null)
            {
                return;
            }
         
            GUILayout.Label(string.Format("DFImageEffect {10}: BadHurt-{0} QTE-{1} BlackFade-{2} DeadGray-{3} GlobalDark-{4} FlashLighting-{5} DOF-{6} MotionBlur-{7} Bloom-{8} WatterRipple-{9}",
                eff.IsBadHurt,
                eff.IsQTE,
                eff.IsBlackFade,
                eff.IsDeadGray,
                eff.IsGlobalDark,
                eff.IsFlashLighting,
                eff.IsDOF,
                eff.IsMotionBlur,
                eff.IsBloom, 
                eff.IsWatterRipple,
                Bean<Config>.Instance.GameSetting.EnableImageEffect
                ));
            HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
            // The host root is captured when the tab is drawn, so DOF and MotionBlur presses use
            // the host as it was in that frame, or null.
            GameObject hostRoot = host != null?host.RootObject:null;
            DrawBtnGrids(5,new Cmd("Enable", () => {
                Bean<Config>.Instance.GameSetting.EnableImageEffect = !Bean<Config>.Instance.GameSetting.EnableImageEffect;
            }), new Cmd("FlashLight", () =>
            {
                eff.SetFlashLighting(!eff.IsFlashLighting, 0.7f);
            }), new Cmd("DOF", () => {
                // DOF is set twice: once through the game's image-effect reference with the host
                // root and 1f, then again on eff with the flag read afresh.
                Singleton<Game>.Instance.ImageEffect.SetDOFEffect(!eff.IsDOF, hostRoot, 1f);
                eff.SetDOFEffect(!eff.IsDOF);
            }), new Cmd("MotionBlur", () => {
                eff.SetMotionBlurEffect(!eff.IsMotionBlur, 0.1f, hostRoot);
            }), new Cmd("Bloom", () => {
                // Bloom colour is (1, 218/255, 120/255) with 0.2 and 0.4 as the last two
                // arguments.
                eff.SetBloomEffect(!eff.IsBloom, new Color(1f,218f/255,120f/255),0.2f,0.4f);
            }), new Cmd("Water", () => {
                eff.SetChangeScenceImagEff(CHANGESCENCEEFF.EFF_WATERRIPPLE);
            }),new Cmd("DeadGray", () => {
                eff.SetDeadEffect(!eff.IsDeadGray);
            }));
        }

        /// <summary>
        /// Scroll position shared by the ArtRes and GameTest tabs, so switching between them keeps
        /// the same offset.
        /// </summary>
        Vector2 vpos;

        /// <summary>
        /// Buttons start each art check; the check log lines are listed below in their own scroll
        /// view.
        /// </summary>
        void OnGUI_ArtRes()
        {
            DrawBtnGrids(5, new Cmd("UICheck", () =>
            {
                Bean<ArtCheckMan>.Instance.UICheck();
            }), new Cmd("PerfabCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.PerfabCheck();
            }), new Cmd("SkinCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.SkinCheck();
            }), new Cmd("MeshCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.MeshCheck();
            }), new Cmd("ShaderCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.ShaderCheck();
            }), new Cmd("TextureCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.TextureCheck();
            }), new Cmd("EffCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.EffCheck();
            }), new Cmd("CutSceneCheck", () =>
            {
                Bean<ArtCheckMan>.Instance.CutSceneCheck();
            }));
          
            vpos = GUILayout.BeginScrollView(vpos);
            GUILayout.BeginHorizontal();
            GUILayout.Label("CutSceneCheck running in game");
            GUILayout.EndHorizontal();
            // Reads the log list's count on every loop pass, so a list growing during drawing is
            // listed in full.
            for (int i = 0; i < Bean<ArtCheckMan>.Instance.logout.Count; i++)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label(Bean<ArtCheckMan>.Instance.logout[i]);
                GUILayout.EndHorizontal();
            }
            GUILayout.EndScrollView();
        }

        /// <summary>
        /// Buttons change addon update settings or reset the addon manager; labels show its state,
        /// progress and loading dialog.
        /// </summary>
        void OnGUI_AddOn()
        {
            DrawBtnGrids(5, new Cmd("DgbConfirm", () =>
            {
                Bean<ResourceAddonMan>.Instance.DebugConfirmAddonUpdateWithUser();
            }), new Cmd("AddonSplit", () =>
            {
                ResourceAddonMan.AddonSplit = !ResourceAddonMan.AddonSplit;
            }), new Cmd("update_addon", () =>
            {
                AppConfig.boot.auto_update_res_addon = !AppConfig.boot.auto_update_res_addon;
            }), new Cmd("Reset", () =>
            {
                Bean<ResourceAddonMan>.Instance.Reset();
            }));

            // Reads the addon manager once and uses the local copy for every label that follows.
            ResourceAddonMan ram = Bean<ResourceAddonMan>.Instance;
            GUILayout.Label(string.Format("AddonSplit={0}, auto_update_res_addon={1},UpdateType={2}",
                ResourceAddonMan.AddonSplit,
                AppConfig.boot.auto_update_res_addon,
                ram.UpdateType));
            GUILayout.Label(string.Format("State={0}, IsFinished={1} Result={2}",
                ram.State, ram.IsFinished, ram.Result));
            GUILayout.Label(string.Format("DownloadReqCnt={0}, WaitForWifi={1}", ram.DownloadReqCounter, ram.WaitForWifi));
            DlgLoadingAddon dlg = ram.mDlgLoading;
            GUILayout.Label(string.Format("DlgLoadingAddon={0}, isShow={1}", dlg != null, dlg!=null? dlg.IsShow():false));
            GUILayout.Label(string.Format("--CurrentLoadingMsg={0}", ram.CurrentLoadingMsg));
            GUILayout.Label(string.Format("--DownLoadMsg={0}", ram.DownLoadMsg));
            GUILayout.Label(string.Format("--CurrentProgress={0}", ram.CurrentProgress));
            GUILayout.Label(string.Format("--UpdateProgress={0}", ram.UpdateProgress));
        }

        /// <summary>
        /// One button raises an integer divide-by-zero on click, which OnGUI catches and logs; the
        /// art-check log list is shown below it.
        /// </summary>
        void OnGUI_GameTest()
        {
            DrawBtnGrids(5, new Cmd("BuglyTest", () =>
            {
                int devByZeroInt = 0;
                // The divisor is a variable rather than a constant, so the division compiles and
                // throws DivideByZeroException at runtime.
                int err = 9 / devByZeroInt;
            }));
            vpos = GUILayout.BeginScrollView(vpos);
            GUILayout.BeginHorizontal();
            GUILayout.EndHorizontal();
            for (int i = 0; i < Bean<ArtCheckMan>.Instance.logout.Count; i++)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label(Bean<ArtCheckMan>.Instance.logout[i]);
                GUILayout.EndHorizontal();
            }
            GUILayout.EndScrollView();
        }

        /// <summary>
        /// Language value saved when Language switched to language 1; 0 means no switch is active
        /// and the next press will switch.
        /// </summary>
        int showLanguage = 0;

        /// <summary>
        /// Shows server address, a Lua-side number, load debugging, Mono memory and the device
        /// report, with buttons to switch the language and to log the selected target's material.
        /// </summary>
        void OnGUI_Stats()
        {
            int hellaid = 0;
            LuaState l = Bean<LuaScriptMgr>.Instance.lua;
            if (l != null)
            {
                LuaTable manager = l["GameManager"] as LuaTable;
                if (manager != null)
                {
                    if (manager["mHellaid"] != null)
                    {
                        hellaid = (int)((double)manager["mHellaid"]);
                        manager.Release();
                    }
                }
            }
            // The current server data is dereferenced without a fallback, so it must exist
            // whenever this tab is drawn.
            ServerData data = ServerSettingManager.GetCurrentServer();
            GUILayout.Label(string.Format("server: #{0} {1}, hella: #{2}, debugLoad:{3}", data.mIp, data.mPort, hellaid, Bean<BundleLoader>.Instance.debugLoadTime));
            // Both values are bytes divided by 1024 with integer division, so 1536 bytes shows as
            // 1KB.
            GUILayout.Label(string.Format("mono mem: {0}KB/{1}KB", Profiler.GetMonoUsedSize() / 1024, Profiler.GetMonoHeapSize() / 1024));
            DrawBtnGrids(5, new Cmd("Language", () => {
                // First press saves the current language and switches to 1; second press restores
                // it. Either way paths, locale and the Lua UI locale are reinitialized in the same
                // order.
                if (showLanguage == 0)
                {
                    showLanguage = AppContext.LANGUAGE;
                    AppContext.LANGUAGE = 1;
                    AppConfig.path_context.language = ((ELanguageVersion)AppContext.LANGUAGE).ToString();
                    AppConfig.path.ResetConfPath();
                    AppConfig.path.InitFolderPath();
                    Bean<Locale>.Instance.InitLocal();
                    Bean<Locale>.Instance.InitBoot();
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.InitLocale");
                }
                else
                {
                    AppContext.LANGUAGE = showLanguage;
                    showLanguage = 0;
                    AppConfig.path_context.language = ((ELanguageVersion)AppContext.LANGUAGE).ToString();
                    AppConfig.path.ResetConfPath();
                    AppConfig.path.InitFolderPath();
                    Bean<Locale>.Instance.InitLocal();
                    Bean<Locale>.Instance.InitBoot();
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.InitLocale");
                }
            }), new Cmd("TargetMat", () => {
                // Logs material name, shader and other details of the first skinned mesh under the
                // host's current target, searching inactive children too; NPC and player ids take
                // separate branches.
                HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
                if (host != null)
                {
                    ulong targetId = host.SelTargetID;
                    if (Global.ISNPCID(targetId))
                    {
                        NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(targetId);
                        if (npc != null)
                        {
                            SkinnedMeshRenderer smr = npc.RootObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
                            if (smr && smr.sharedMaterial)
                            {
                                LogMan.Logout(LogMan.Tag.Warning, "Target NPC Mat:{0}-{1} shader:{2} color:{3}", smr.sharedMaterial.GetInstanceID(), smr.sharedMaterial.name, smr.sharedMaterial.shader.name, smr.sharedMaterial.color.ToString());
                            }
                        }
                    }
                    else if (Global.ISPLAYERID(targetId))
                    {
                        Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(targetId);
                        if (player != null)
                        {
                            SkinnedMeshRenderer smr = player.RootObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
                            if (smr && smr.sharedMaterial)
                            {
                                LogMan.Logout(LogMan.Tag.Warning, "Target Player Mat:{0} shader:{1}", smr.sharedMaterial.name, smr.sharedMaterial.shader.name);
                            }
                        }
                    }
                }
                
            }));
            GUILayout.Label(AbountSystem);
        }

        /// <summary>
        /// Builds the path from the transform up to the root, prepending each name: a camera under
        /// UIRoot/Cameras gives "/UIRoot/Cameras/UICamera".
        /// </summary>
        public string GetFullHierarchyPath(Transform transform)
        {
            string hierarchy = "/" + transform.name;
            while (transform.parent != null)
            {
                transform = transform.parent;
                hierarchy = "/" + transform.name + hierarchy;
            }
            return hierarchy;
        }

        /// <summary>
        /// Scene mesh totals shown by the Context tab, filled by OnGUI_Context_Show.
        /// </summary>
        int totalVertexes=0;
        int totalTriangles=0;
        int totalMeshs=0;

        /// <summary>
        /// Resets and recounts vertices, triangles and distinct meshes across all active
        /// MeshFilters in loaded scenes.
        /// </summary>
        void OnGUI_Context_Show()
        {
            totalVertexes = 0;
            totalTriangles = 0;
            totalMeshs = 0;
            
            // Used as a set of mesh instance IDs so a mesh shared by many filters is counted once.
            Dictionary<int, bool> countedMeshMap = new Dictionary<int, bool>();
            foreach (MeshFilter mf in GameObject.FindObjectsOfType(typeof(MeshFilter)))
            {
                if (mf && mf.sharedMesh)
                {
                    bool b = countedMeshMap.ContainsKey(mf.sharedMesh.GetInstanceID());
                    if (!b)
                    {
                        totalVertexes += mf.sharedMesh.vertexCount;
                        // Triangle indices can only be read from readable meshes, so non-readable
                        // ones add vertices and a mesh count but no triangles.
                        if (mf.sharedMesh.isReadable)
                        {
                            totalTriangles += mf.sharedMesh.triangles.Length / 3;
                        }
                        countedMeshMap[mf.sharedMesh.GetInstanceID()] = true;
                        totalMeshs++;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the platform, the last recorded scene mesh totals and the cached configuration
        /// plus live version text.
        /// </summary>
        void OnGUI_Context()
        {
            GUILayout.Label(string.Format("platform = {0}", PlatformInfo.Platform));
            GUILayout.Label(string.Format("CurScene totalVert : {0}, totalTri : {1}, totalMesh : {2}", totalVertexes, totalTriangles, totalMeshs));
            GUILayout.Label(AbountContext);
        }

        /// <summary>
        /// Shows local and game time and edits the speed percentage that OnGUI turns into a time
        /// scale, from a typed value or a preset button.
        /// </summary>
        void OnGUI_Time()
        {
            GUILayout.Label("Local Time " + System.DateTime.Now.ToLongTimeString());
            GUILayout.Label("Game Time " + Time.time.ToString("F3"));

            // force stays -1 unless a preset button is clicked this pass; the click handler sets
            // it during DrawBtnWithInput, before the checks below run.
            int selCd = -1;
            int force = -1;
            // The field is fed speed.ToString() each frame, so text that does not parse is not
            // kept and the field shows the current speed again on the next frame.
            string newCd = DrawBtnWithInput(speed.ToString(), "Speed",
                new Cmd("Fast", () =>
                {
                    force = 200;
                }),
                new Cmd("Normal", () =>
                {
                    force = 100;
                }),
                new Cmd("Slow", () =>
                {
                    force = 40;
                }),
                new Cmd("VerySlow", () =>
                {
                    force = 10;
                }),
                new Cmd("Stop", () =>
                {
                    force = 0;
                }));
            // A preset wins over typed text; a typed "50" gives speed 50 and time scale 0.5, while
            // a negative number leaves speed unchanged.
            if (int.TryParse(newCd, out selCd))
            {
                if (force >= 0)
                {
                    speed = force;
                }
                else if (selCd >= 0)
                {
                    speed = selCd;
                }
            }
            else if (force >= 0)
            {
                speed = force;
            }
        }

        /// <summary>
        /// Starts with the panel closed and takes console visibility from AppConfig.debug, passing
        /// it on to the container when one has been registered.
        /// </summary>
        public void OnInit()
        {
            showContent = false;
            showConsole = AppConfig.debug.showConsole;
            if (appcon != null)
            {
                appcon.SetConsoleVisible(showConsole);
            }
        }

        /// <summary>
        /// Writes sizes into the shared GUI.skin, so every IMGUI control using that skin afterwards
        /// is affected, not only this console.
        /// </summary>
        void SetStyle()
        {
            GUI.skin.toggle.fontSize =FONT_20;
            GUI.skin.toggle.fixedHeight = WIDTH_60;

            GUI.skin.button.fontSize = FONT_20;
            GUI.skin.button.fixedHeight = WIDTH_60;
            // Buttons get a fixed width of twice WIDTH_60, so every button is the same width
            // whatever its caption length.
            GUI.skin.button.fixedWidth = WIDTH_60*2;

            GUI.skin.verticalScrollbar.fixedWidth = WIDTH_50;
            GUI.skin.verticalScrollbarThumb.fixedWidth = WIDTH_50;

            GUI.skin.textField.fontSize = FONT_20;
            GUI.skin.textField.fixedHeight = WIDTH_60;
            // The skin fixes text fields at WIDTH_50 wide, while DrawBtnWithInput passes WIDTH_100
            // as a layout option for its field.
            GUI.skin.textField.fixedWidth = WIDTH_50;

            GUI.skin.label.fontSize = FONT_20;
        }

        /// <summary>
        /// Flips console visibility and passes the new state to the registered container, if any.
        /// </summary>
        public void Toggle()
        {
            showConsole = !showConsole;
            if (appcon != null)
            {
                appcon.SetConsoleVisible(showConsole);
            }
        }

        /// <summary>
        /// Does no work while the console is hidden; FPS sampling and font reloads happen only
        /// while it is shown.
        /// </summary>
        public void Update()
        {
            if (showConsole)
            {
                fps.OnFrame();

                if (showContent)
                {
                    // Dynamic fonts are reloaded at most about once per second while the content
                    // panel is open, and only when a dialog manager exists.
                    if (Time.time > FontUpdateDuration + lastFontUpdate)
                    {
                        if (Bean<UIManager>.Instance.CurUIDlgMan != null)
                        {
                            Bean<UIManager>.Instance.CurUIDlgMan.ReloadDynamicFonts();
                        }
                        lastFontUpdate = Time.time;
                    }
                }
            }
        }
       
		#region setDesignContentScale
		/// <summary>
		/// Next scale the ScaleScreen button will apply.
		/// </summary>
		float scaleFactor = 1.0f;
		/// <summary>
		/// Scale last applied by ScaleScreen; 0 until the first press, which is the value
		/// OnApplicationPause checks for.
		/// </summary>
		float chosenScale = 0f;
		/// <summary>
		/// Applies the current scale and keeps it as the chosen one, then steps it down for the next
		/// press: 1.0, 0.9, 0.8, and so on. Once the value drops below 0.3, the next press starts
		/// again from 1.0.
		/// </summary>
		public void setDesignContentScale()
		{
            chosenScale = scaleFactor;
            ConfigResolution.UpdateResolution(scaleFactor, 480, 320);

            if (scaleFactor < 0.3f)
                scaleFactor = 1.0f;
            else
                scaleFactor -= 0.1f;
		}
        #endregion

        /// <summary>
        /// Resuming from pause applies again the scale last chosen with ScaleScreen, without
        /// stepping it. If ScaleScreen was never used, nothing is changed.
        /// </summary>
        void OnApplicationPause(bool paused)
        {
            // Resuming passes false; pausing does nothing here.
            if (!paused && chosenScale > 0f)
			{
                ConfigResolution.UpdateResolution(chosenScale, 480, 320);
			}
        }
    }

}
