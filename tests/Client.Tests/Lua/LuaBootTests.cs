using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Lua
{
    /// <summary>The Lua side of the boot: the state, the 58 libraries and the boot's scripts from the data folder.</summary>
    public class LuaBootTests : IDisposable
    {
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly string oldDataPath = Application.dataPath;
        readonly LuaScriptMgr mgr = Bean<LuaScriptMgr>.Instance;

        public LuaBootTests()
        {
            // As the host does: the player folder is data/bin and the paths are relative to it.
            DirectoryInfo dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Client.csproj")))
            {
                dir = dir.Parent;
            }
            string player = Directory.CreateDirectory(Path.Combine(dir.FullName, "data", "bin")).FullName;
            Application.dataPath = player;
            Environment.CurrentDirectory = player;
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
            MethodInfo[] registers = typeof(LuaBinder).Assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Wrap"))
                .Select(t => t.GetMethod("Register", new[] { typeof(IntPtr) }))
                .Where(m => m != null).ToArray();
            Assert.Equal(58, registers.Length);

            // The boot's order (AppStateBootUp.LoadLuaFiles).
            mgr.Start();
            mgr.DoFile("Manager/GameManager");
            mgr.CallLuaFunction("GameManager.OnInitOK", null, false);
            mgr.CallLuaFunction("GameManager.ChangeDlgManager", null, 1);

            foreach (string lib in new[] { "EvteVex.Game", "EvteVex.LuaUtil", "EvteVex.PanelManager", "DelegateFactory", "gcloud_voice.GCloudVoiceErr", "UnityEngine.SystemInfo" })
            {
                Assert.NotNull(mgr.lua[lib]);
            }
            Assert.Equal(true, mgr.lua["GameManager.inited"]);
            Assert.Equal(1.0, mgr.lua["GameManager.dlgManagerType"]);
            Assert.IsType<PanelManager>(mgr.lua["UIManager.panelManager"]);
        }

        [Fact]
        public void AMissingScriptIsReportedAndRequireReadsTheLuaFolder()
        {
            mgr.Start();
            Assert.Throws<LuaInterface.LuaScriptException>(() => mgr.DoFile("Manager/NoSuchManager"));
            mgr.lua.DoString("require 'Data/ConstConfig'");
            Assert.Equal(30.0, mgr.lua.DoString("return ConstConfig.const[11]")[0]);
        }
    }
}
