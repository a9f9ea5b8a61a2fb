using System;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>
    /// Job 5 and the asking half of job 6: the debug console dialog and the message box of the
    /// boot-up dialog manager, their prefabs read from the data folder.
    /// </summary>
    public class ConsoleTests : IDisposable
    {
        readonly BootFolders mBoot;

        public ConsoleTests()
        {
            FrameLoop.Reset();
            mBoot = new BootFolders();
            TimeMan.Start();
            Assert.NotNull(AppCoroutineHost.Instance);
            BundleLoader loader = Bean<BundleLoader>.Instance;
            loader.CoCount = loader.WorkingCoCount + 1;
            Bean<LuaScriptMgr>.Instance.Start();
            Assert.True(Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.BOOTUP));
        }

        public void Dispose()
        {
            Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            Bean<LuaScriptMgr>.Instance.Clear();
            mBoot.Dispose();
            FrameLoop.Reset();
        }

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
            while (DateTime.Now < until && dlg.DlgStatus != Status.Loaded) { System.Threading.Thread.Sleep(5); Frames(1); }
            Assert.Equal(Status.Loaded, dlg.DlgStatus);
            Frames(2);
            return dlg;
        }

        static GameObject Part(DlgBase dlg, string path) => dlg.transform.GetChild(0).Find(path).gameObject;

        [Fact]
        public void TheDebugConsoleTakesItsCommandWordsFromDbgconsoleTxt()
        {
            UIDlgManager man = Bean<UIManager>.Instance.CurUIDlgMan;
            man.ShowDialog("ui_dbgconsole");
            DlgDbgConsole dlg = Loaded(man.GetDialog("ui_dbgconsole") as DlgDbgConsole);
            Assert.Equal("d_c2scmd", DlgDbgConsole.DbgCMD[(int)DlgDbgConsole.DEBUG_CMD.C2SCMD]);
            Assert.Equal("d_showppos", DlgDbgConsole.DbgCMD[(int)DlgDbgConsole.DEBUG_CMD.SHOWPPOS]);
            Assert.Equal("d_showcamp", DlgDbgConsole.DbgCMD[(int)DlgDbgConsole.DEBUG_CMD.SHOW_CAMP]);
            string help = Part(dlg, "Label_cmd").GetComponent<UILabel>().text;
            Assert.Contains("d_setambient\n", help);
            Assert.DoesNotContain("//", help);

            // Sent without a host player, a command is echoed and cleared but runs nothing.
            bool showPos = Bean<Config>.Instance.ShowPos;
            Part(dlg, "Input").GetComponent<UIInput>().value = "d_showppos";
            UICamera.Notify(Part(dlg, "BtnSend"), "OnClick", null);
            Assert.EndsWith("\nd_showppos", Part(dlg, "TextList/Label").GetComponent<UILabel>().text);
            Assert.True(string.IsNullOrEmpty(Part(dlg, "Input").GetComponent<UIInput>().value));
            Assert.Equal(showPos, Bean<Config>.Instance.ShowPos);
        }

        [Fact]
        public void UserConfirmAndShowMessageFailWaitForTheAnswer()
        {
            AppMananger app = Bean<AppMananger>.Instance;
            WaitResult<bool> confirm = app.UserConfirm("Go on?");
            DlgConfirm box = Loaded(Bean<UIManager>.Instance.CurUIDlgMan.GetDialog(DlgConfirm.NAME) as DlgConfirm);
            Assert.False(confirm.IsFinished);
            UICamera.Notify(Part(box, "Select/Close_Btn"), "OnClick", null);
            Assert.True(confirm.IsFinished);
            Assert.False(confirm.Result);

            WaitResult failed = app.ShowMessageFail(Result.UpdateFail_UnZip);
            Frames(2);
            Assert.False(failed.IsFinished);
            Assert.Equal("Update failed: the package could not be unpacked.", Part(box, "Select/Info_Label1").GetComponent<UILabel>().text);
            UICamera.Notify(Part(box, "Select/OK_Btn"), "OnClick", null);
            Assert.True(failed.IsFinished);
        }
    }
}
