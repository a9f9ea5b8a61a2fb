using System.Collections.Generic;
using Client.Tests.Login;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.ConsoleStart
{
    /// <summary>The start for a class, its run's debug settings turning the console on (ConfDebug.xml's showConsole).</summary>
    public sealed class ConsoleWorld : System.IDisposable
    {
        public readonly StartWorld World = StartJobTests.WithTheConsoleOn();
        public void Dispose() { World.Dispose(); }
    }

    /// <summary>
    /// The consoles from the program's start (one App booted from data/ with the console on and logged
    /// in for the class): the debug console opened by the main dialog's console button and its commands
    /// typed by the user, and OConsole (its d_visualconsole) with its buttons; each reaches the program's Lua.
    /// </summary>
    public class ConsoleStartTests : IClassFixture<ConsoleWorld>
    {
        readonly StartWorld w;
        public ConsoleStartTests(ConsoleWorld start) { w = start.World; }

        static LuaInterface.LuaState Lua => StartWorld.Lua.lua;

        /// <summary>The debug console, opened (unless it is shown) by the user's click on the main dialog's console button.</summary>
        internal static DlgDbgConsole Open(StartWorld w)
        {
            UIDlgManager man = Bean<UIManager>.Instance.CurUIDlgMan;
            if (!man.IsDialogShow("ui_dbgconsole"))
            {
                Assert.True(w.Frames(() => Util.FindChild(GameObject.Find("ui_gamemain"), "Btn_Console")?.activeInHierarchy == true), "no console button");
                w.Click("ui_gamemain", "Btn_Console");
            }
            DlgDbgConsole dlg = null;
            Assert.True(w.Frames(() => (dlg = man.GetDialogWithoutCreate("ui_dbgconsole") as DlgDbgConsole) != null && dlg.DlgStatus == Status.Loaded), "no debug console");
            return dlg;
        }

        /// <summary>The user's line typed into the debug console and sent.</summary>
        internal static void Type(StartWorld w, string line)
        {
            Transform panel = Open(w).transform.GetChild(0);
            panel.Find("Input").GetComponent<UIInput>().value = line;
            w.Tap(panel.Find("BtnSend").gameObject);
            w.Tick(2);
        }

        /// <summary>OConsole shown (d_visualconsole, typed into the debug console, whose button also toggles OConsole), its content open on the tab.</summary>
        void Tab(string tab)
        {
            Open(w);
            if (!Bean<OConsole>.Instance.IsConsoleShow) Type(w, "d_visualconsole");
            if (!(bool)typeof(OConsole).GetField("showContent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Bean<OConsole>.Instance))
                Press("Console");
            Press(tab);
        }

        void Press(string button)
        {
            GUI.Press(button);
            w.Tick(2);
        }

        [Fact]
        public void TheDebugConsolesCommandsHideAndShowADialogAnswerTaskChecksAndTimeTheElitePk()
        {
            Type(w, "d_setdialog ui_gamemain 3");
            Assert.False(GameObject.Find("ui_gamemain"));
            Assert.Equal(new object[] { 1.0, 1.0 }, Lua.DoString("return UIManager.GetDlgShowState(nil, 'ui_gamemain')"));
            Type(w, "d_setdialog ui_gamemain 2");
            Assert.True(GameObject.Find("ui_gamemain"));

            Type(w, "d_taskiscandeliver 7");
            Assert.True(w.Frames(() => StartWorld.Message() == "task 7 can deliver: false"), StartWorld.Message());
            Type(w, "d_taskiscanfin 7");
            Assert.True(w.Frames(() => StartWorld.Message() == "task 7 can finish: false"), StartWorld.Message());

            Type(w, "d_zeuscmd 8 1");
            Assert.NotNull(Lua["ElitepkManager.debugTime"]);
            Assert.Empty(w.LuaMissing);

            // The user's mouse on its close button closes it.
            w.Tap(Open(w).transform.GetChild(0).Find("BtnClose").gameObject);
            Assert.False(Bean<UIManager>.Instance.CurUIDlgMan.IsDialogShow("ui_dbgconsole"));
        }

        /// <summary>OConsole's UI and Lua buttons and its language switch: the dialogs' states, log, snapshot and a walk through the first-level dialogs.</summary>
        [Fact]
        public void OConsolesUiLuaButtonsWalkTheFirstLevelDialogsAndCountThem()
        {
            Tab("UI&LUA");
            var lines = new List<string>();
            System.Action<LogLine> seen = l => lines.Add(l.msg);
            LogMan.EventReceiveLog += seen;
            Press("Snapshot");
            LogMan.EventReceiveLog -= seen;
            Assert.Contains(lines, l => System.Text.RegularExpressions.Regex.IsMatch(l, "^lua memory [0-9]+ KB$"));
            Press("UIStat");
            Press("LoopShowDlg");
            Assert.True(w.Frames(() => Lua["DebugUIProfiler.shown.ui_gamemain"] != null), "not walked");
            Assert.Equal(1.0, Lua["DebugUIProfiler.shown.ui_login"]);
            Assert.Equal("ui_gamemain", Lua.DoString("return UIManager.GetCurShowDlg_FirstLevel()")[0]);
            Lua.DoString("UIManager.ShowDialog(nil, 'ui_login', false)");

            Tab("Stats");
            int language = EvteVex.AppContext.LANGUAGE;
            Press("Language");
            Assert.Equal(1, EvteVex.AppContext.LANGUAGE);
            Press("Language");
            Assert.Equal(language, EvteVex.AppContext.LANGUAGE);
            Assert.Empty(w.LuaMissing);
        }

        /// <summary>The art check (OConsole's ArtRes tab) lists the models that the scripts' rows name, by their table (the illusions' too).</summary>
        [Fact]
        public void TheArtCheckListsTheModelsOfTheScriptsRows()
        {
            Tab("ArtRes");
            var names = (Dictionary<string, string>)typeof(ArtCheckMan).GetField("mGameObjet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Bean<ArtCheckMan>.Instance);
            Assert.Equal("sys_monster", names["mon_wolf"]);
            Assert.Equal("transmit_box", names["fx_chuansongmen02"]);
            Assert.Equal("mine", names["flag_blue"]);
            Assert.Equal("illusion", names["cw_hum_war005"]);
            Assert.Empty(w.LuaMissing);
        }
    }
}
