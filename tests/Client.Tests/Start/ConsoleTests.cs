/*
 * Tests of the debug console and the confirm box, driven by pumping frames by hand. OpenBootUI
 * readies the boot locale, the coroutine host and the bundle loader, then switches UIManager to
 * the boot-up dialog manager. Loaded pumps frames until a dialog finishes loading. Part reaches
 * into the dialog's first child by path, and Send types a line and clicks send. Each test sets the
 * UI back to NONE at its end, so the next test starts with no dialog manager.
 */
using System;
using Client.Tests.Control;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>
    /// The debug console dialog and the message box of the
    /// boot-up dialog manager, their prefabs and words read from the data folder.
    /// </summary>
    public class ConsoleTests
    {
        // The boot-up dialog manager as the boot opens it, its bundles loaded by a worker of this frame loop.
        static UIDlgManager OpenBootUI()
        {
            Assert.True(Bean<Locale>.Instance.InitBoot());
            Assert.NotNull(AppCoroutineHost.Instance);
            BundleLoader loader = Bean<BundleLoader>.Instance;
            // WorkingCoCount counts the workers still running, so setting CoCount one above it
            // asks for one new worker to load the bundles the dialog manager queues.
            loader.CoCount = loader.WorkingCoCount + 1;
            Assert.True(Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.BOOTUP));
            return Bean<UIManager>.Instance.CurUIDlgMan;
        }

        /// <summary>
        /// Each frame steps TimeMan, then runs the frame loop with a 0.05 s step, then updates
        /// UIManager. Coroutine and timer work done in a frame is therefore already in place when
        /// the UI updates.
        /// </summary>
        static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                TimeMan.Update();
                FrameLoop.RunFrame(0.05f);
                Bean<UIManager>.Instance.Update();
            }
        }

        static T Loaded<T>(T dlg) where T : DlgBase
        {
            Assert.NotNull(dlg);
            DateTime until = DateTime.Now.AddSeconds(5);
            // Polls every 5 ms of wall time and pumps one frame per poll, for at most 5 seconds.
            // The assert below fails the test if the dialog never reaches Loaded.
            while (DateTime.Now < until && dlg.DlgStatus != Status.Loaded) { System.Threading.Thread.Sleep(5); Frames(1); }
            Assert.Equal(Status.Loaded, dlg.DlgStatus);
            // Two extra frames run after loading before the dialog is handed back to the test.
            Frames(2);
            return dlg;
        }

        /// <summary>
        /// Paths are relative to the dialog's first child. A path that is not found makes Find
        /// return null, and reading .gameObject on it then throws.
        /// </summary>
        static GameObject Part(DlgBase dlg, string path) => dlg.transform.GetChild(0).Find(path).gameObject;

        static void Send(DlgDbgConsole dlg, string line)
        {
            Part(dlg, "Input").GetComponent<UIInput>().value = line;
            UICamera.Notify(Part(dlg, "BtnSend"), "OnClick", null);
            // The text list's label must end with a newline and the sent line, and the input must
            // be emptied afterwards.
            Assert.EndsWith("\n" + line, Part(dlg, "TextList/Label").GetComponent<UILabel>().text);
            Assert.True(string.IsNullOrEmpty(Part(dlg, "Input").GetComponent<UIInput>().value));
        }

        [Fact]
        public void TheDebugConsoleRunsTypedCommandsByTheWordsOfDbgconsoleTxt()
        {
            using (var world = new HostWorld())
            using (var boot = new BootFolders())
            {
                UIDlgManager man = OpenBootUI();
                man.ShowDialog("ui_dbgconsole");
                DlgDbgConsole dlg = Loaded(man.GetDialog("ui_dbgconsole") as DlgDbgConsole);
                Assert.Equal("d_c2scmd", DlgDbgConsole.DbgCMD[(int)DlgDbgConsole.DEBUG_CMD.C2SCMD]);
                Assert.Equal("d_showcamp", DlgDbgConsole.DbgCMD[(int)DlgDbgConsole.DEBUG_CMD.SHOW_CAMP]);
                string help = Part(dlg, "Label_cmd").GetComponent<UILabel>().text;
                // The help label lists the command words one per line and keeps no "//" lines from
                // the words file.
                Assert.Contains("d_setambient\n", help);
                Assert.DoesNotContain("//", help);

                Config config = Bean<Config>.Instance;
                // The flags are recorded before toggling, so the checks hold whatever values the
                // flags start with.
                bool showPos = config.ShowPos, showId = config.ShowId;
                Send(dlg, "d_showppos");
                Send(dlg, "d_showmonsterid");
                Assert.NotEqual(showPos, config.ShowPos);
                Assert.NotEqual(showId, config.ShowId);
                Send(dlg, "d_c2scmd 5004 100 1");
                // The typed arguments must arrive at the test server as the expected log entry
                // within 2 s. If not, the server's log goes into the failure message.
                Assert.True(world.Server.WaitFor("recv 433 cmd 5004", 2000), string.Join(", ", world.Server.Log));
                // An unknown word still passes Send's checks: it is echoed to the text list and
                // the input is cleared.
                Send(dlg, "no_such_word");

                Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            }
        }

        [Fact]
        public void UserConfirmAndShowMessageFailWaitForTheAnswer()
        {
            // The frame loop is reset before and after the test, so no coroutine leaks into other
            // tests.
            FrameLoop.Reset();
            using (var boot = new BootFolders())
            {
                TimeMan.Start();
                Bean<LuaScriptMgr>.Instance.Start();
                OpenBootUI();
                AppMananger app = Bean<AppMananger>.Instance;
                WaitResult<bool> confirm = app.UserConfirm("Go on?");
                DlgConfirm box = Loaded(Bean<UIManager>.Instance.CurUIDlgMan.GetDialog(DlgConfirm.NAME) as DlgConfirm);
                // UserConfirm returns at once with a pending result that only a click settles.
                Assert.False(confirm.IsFinished);
                UICamera.Notify(Part(box, "Select/Close_Btn"), "OnClick", null);
                Assert.True(confirm.IsFinished);
                // Clicking Close answers the question with false.
                Assert.False(confirm.Result);

                WaitResult failed = app.ShowMessageFail(Result.UpdateFail_UnZip);
                // The failure message reuses the same confirm box, so Part(box, ...) still finds
                // its label. Two frames alone do not finish it.
                Frames(2);
                Assert.False(failed.IsFinished);
                Assert.Equal("Update failed: the package could not be unpacked.", Part(box, "Select/Info_Label1").GetComponent<UILabel>().text);
                UICamera.Notify(Part(box, "Select/OK_Btn"), "OnClick", null);
                Assert.True(failed.IsFinished);

                Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
                Bean<LuaScriptMgr>.Instance.Clear();
            }
            FrameLoop.Reset();
        }
    }
}
