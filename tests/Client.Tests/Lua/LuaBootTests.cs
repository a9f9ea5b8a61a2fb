/*
 * Runs the boot's Lua scripts from the repository's data folder without the whole App. The
 * constructor resets the frame loop, points Application.dataPath and the working directory at
 * data/bin, and builds the app config. Dispose clears the Lua state and restores both paths. Each
 * test starts the LuaScriptMgr itself in the boot's order (Start, GameManager, OnInitOK). It then
 * checks what the scripts put into the Lua globals and into C# singletons such as GameSession,
 * DataContainer and Config. Dialog and data loading run on workers of the frame loop, so those
 * tests run frames and set the worker counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Lua
{
    /// <summary>
    /// The boot's scripts from the data folder: the 59 libraries, GameManager and UIManager, the
    /// dialogs they load and the C# helpers they call.
    /// </summary>
    public class LuaBootTests : IDisposable
    {
        /// <summary>
        /// The directory is saved at construction so Dispose can restore it for the tests that run
        /// after this one.
        /// </summary>
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly string oldDataPath = Application.dataPath;
        /// <summary>
        /// This is the process-wide singleton; Dispose clears it so the next test's Start begins
        /// again.
        /// </summary>
        readonly LuaScriptMgr mgr = Bean<LuaScriptMgr>.Instance;

        public LuaBootTests()
        {
            FrameLoop.Reset();
            // The app's coroutine host of this frame loop, which Co.Start hands tasks to.
            Assert.NotNull(AppCoroutineHost.Instance);
            // As the host does: the player folder is data/bin and the paths are relative to it.
            DirectoryInfo dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Client.csproj")))
            {
                dir = dir.Parent;
            }
            // CreateDirectory returns the folder whether it already exists or is made here, so the
            // first run on a clean checkout works too.
            string player = Directory.CreateDirectory(Path.Combine(dir.FullName, "data", "bin")).FullName;
            Application.dataPath = player;
            Environment.CurrentDirectory = player;
            // A new ConfPath is made after dataPath is set and before InitAppConfigContext, so the
            // config context is built with the player folder just set.
            AppConfig.path = new ConfPath();
            Bean<EvteVex.AppContext>.Instance.InitAppConfigContext();
        }

        public void Dispose()
        {
            mgr.Clear();
            Environment.CurrentDirectory = oldDirectory;
            Application.dataPath = oldDataPath;
        }

        [Fact]
        public void StartRegistersTheLibrariesAndTheGameManagerScriptRuns()
        {
            // Every type named ...Wrap with a static Register(IntPtr) counts as one library, and
            // the count must equal the 59 the boot registers.
            MethodInfo[] registers = typeof(LuaBinder).Assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Wrap"))
                .Select(t => t.GetMethod("Register", new[] { typeof(IntPtr) }))
                .Where(m => m != null).ToArray();
            Assert.Equal(59, registers.Length);

            // The boot's order (AppStateBootUp.LoadLuaFiles).
            mgr.Start();
            mgr.DoFile("Manager/GameManager");
            // The argument false reaches OnInitOK, and 1 reaches ChangeDlgManager; Lua numbers
            // come back as double, hence the 1.0 below.
            mgr.CallLuaFunction("GameManager.OnInitOK", null, false);
            mgr.CallLuaFunction("GameManager.ChangeDlgManager", null, 1);

            foreach (string lib in new[] { "EvteVex.Game", "EvteVex.LuaUtil", "EvteVex.PanelManager", "DelegateFactory", "gcloud_voice.GCloudVoiceErr", "UnityEngine.SystemInfo" })
            {
                Assert.NotNull(mgr.lua[lib]);
            }
            Assert.Equal(true, mgr.lua["GameManager.inited"]);
            Assert.Equal(1.0, mgr.lua["GameManager.dlgManagerType"]);
            Assert.IsType<PanelManager>(mgr.lua["UIManager.panelManager"]);

            // Game.Init asks the scripts which messages they take and which ids are RPCs.
            Bean<GameSession>.Instance.GetLuaMessage();
            Bean<GameSession>.Instance.GetRpcId();
            // The RPC table and the Lua message table are filled by the two calls above.
            // ID_DBInitUser must be marked as an RPC, while game-server command 1 is not handed to
            // Lua.
            Assert.True(Bean<GameSession>.Instance.IsRpcId((int)proto.RpcID.ID_DBInitUser));
            Assert.False(Bean<GameSession>.Instance.Is2Lua_Gs(1));
        }

        [Fact]
        public void AMissingScriptIsReportedAndRequireReadsTheLuaFolder()
        {
            mgr.Start();
            // DoFile reports a script that does not exist as a LuaScriptException rather than
            // failing silently.
            Assert.Throws<LuaInterface.LuaScriptException>(() => mgr.DoFile("Manager/NoSuchManager"));
            mgr.lua.DoString("require 'Data/ConstConfig'");
            // require resolves Data/ConstConfig inside the Lua folder; entry 11 holds 30.
            Assert.Equal(30.0, mgr.lua.DoString("return ConstConfig.const[11]")[0]);
        }

        /// <summary>
        /// This is the shared boot prefix; only the first test also calls ChangeDlgManager.
        /// </summary>
        void Boot()
        {
            mgr.Start();
            mgr.DoFile("Manager/GameManager");
            mgr.CallLuaFunction("GameManager.OnInitOK", null, false);
        }

        /// <summary>Runs frames until the condition holds; bundles are read by a worker in real time.</summary>
        static void RunUntil(Func<bool> done)
        {
            // A ten-second wall-clock limit is used instead of a frame count, because bundle reads
            // finish on a worker whatever the frame rate.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                FrameLoop.RunFrame(0.05f);
                System.Threading.Thread.Sleep(5);
            }
        }

        [Fact]
        public void ADialogLoadedFromLuaCallsTheScriptsHandlers()
        {
            Boot();
            mgr.lua.DoString(@"
                ui_hint = {}
                function ui_hint.OnLoaded(go) opened = go end
                function ui_hint.OnClick() rootClicks = (rootClicks or 0) + 1 end
                function OnOk(btn) okClicks = (okClicks or 0) + 1 end
                function OnDrag(go, delta) dragged = delta end
                function OnPress(go, down) pressed = down end");
            // The bundle workers of an earlier test's frame loop are gone: one more starts here.
            Bean<BundleLoader>.Instance.CoCount = Bean<BundleLoader>.Instance.WorkingCoCount + 1;
            // ShowDialog returns the GameObject at once. The load state reads 2 right after the
            // call and 3 once OnLoaded has run.
            GameObject dialog = (GameObject)mgr.CallLuaFunction("UIManager.ShowDialog", null, "ui_hint", true)[0];
            Assert.Equal(2.0, mgr.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, null, "ui_hint"));
            RunUntil(() => mgr.lua["opened"] != null);
            Assert.Same(dialog, mgr.lua["opened"]);
            Assert.Equal(3.0, mgr.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, null, "ui_hint"));

            // The script hooks the dialog's buttons on its LuaBehaviour.
            mgr.lua["behaviour"] = dialog.GetComponent<LuaBehaviour>();
            mgr.lua.DoString(@"
                behaviour:AddClick(EvteVex.Util.FindChild(opened, 'OK_Btn'), OnOk)
                behaviour:AddDrag(EvteVex.Util.FindChild(opened, 'Close_Btn'), OnDrag)
                behaviour:AddPress(EvteVex.Util.FindChild(opened, 'Info_Label1'), OnPress)");
            // SendMessage on each child runs the handler the script attached to it. The root's
            // OnClick reaches ui_hint.OnClick, and each counter ending at 1 shows that each
            // handler ran exactly once.
            Util.FindChild(dialog, "OK_Btn").SendMessage("OnClick");
            Util.FindChild(dialog, "Close_Btn").SendMessage("OnDrag", new Vector2(3, 4));
            Util.FindChild(dialog, "Info_Label1").SendMessage("OnPress", true);
            dialog.SendMessage("OnClick");
            Assert.Equal(1.0, mgr.lua["okClicks"]);
            Assert.Equal(new Vector2(3, 4), mgr.lua["dragged"]);
            Assert.Equal(true, mgr.lua["pressed"]);
            Assert.Equal(1.0, mgr.lua["rootClicks"]);
        }

        [Fact]
        public void ScriptsFillTheDataTablesAndSessionThroughTheHelpers()
        {
            Boot();
            // DataContainer.Init has the scripts push the constant and data tables in.
            int bundleWorkers = Bean<BundleLoader>.Instance.CoCount, loadingWorkers = LoadingCoroutine.CoCount;
            Assert.True(DataContainer.Instance.Init());
            Assert.Equal(4, LoadingCoroutine.CoCount);
            Bean<BundleLoader>.Instance.CoCount = bundleWorkers;
            LoadingCoroutine.CoCount = loadingWorkers;
            Assert.Equal(30, DataContainer.Instance.getConstCfg().TargetFPS);
            Assert.Equal(3.0f, DataContainer.Instance.getConstCfg().PickUpObjDist);
            Assert.Equal("title_novice", DataContainer.Instance.gettitleById(1).title_pic);

            GameSession session = Bean<GameSession>.Instance;
            // GameSession is a singleton shared by later tests, so its name and password are
            // restored in finally after the Lua helpers overwrite them.
            string oldName = session.UserName, oldPassword = session.Password;
            try
            {
                mgr.lua.DoString("EvteVex.LuaUtil.SetGameSessionUserName('bob') EvteVex.LuaUtil.SetGameSessionPwd('secret')");
                Assert.Equal("bob", session.UserName);
                Assert.Equal("secret", session.Password);
            }
            finally
            {
                session.UserName = oldName;
                session.Password = oldPassword;
            }
            mgr.CallLuaFunction("GameManager.GameSettingInit");
            // Assert.Same checks that GameSettingInit handed Lua the very object Config holds, not
            // an equal one.
            Assert.Same(Bean<Config>.Instance.GameSetting, mgr.lua["GameManager.gameSetting"]);
        }
    }
}
