/*
 * Tests of the boot-up dialogs against prefabs read from data/. xUnit builds a new instance for
 * each test, so the constructor starts UIRun and switches to the boot-up manager before every
 * test, and Dispose undoes both after it. The tests cover message-box answers and countdowns,
 * dialog depth order and freeing on memory warning, the modal message, the progress and loading
 * screens with stacked steps, and show requests made while the UI is hidden.
 */
using System;
using System.IO;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.UI
{
    /// <summary>The dialogs of the boot-up UI, their prefabs read from data/ as the program does.</summary>
    public class DialogTests : IDisposable
    {

        /// <summary>
        /// Runs before each test; the assert stops the test if the boot-up manager cannot be set.
        /// </summary>
        public DialogTests()
        {
            UIRun.Start();
            Assert.True(Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.BOOTUP));
        }

        public void Dispose()
        {
            Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            UIRun.Stop();
        }

        static void Frames(int n) => UIRun.Frames(n);

        /// <summary>
        /// UIRun.Until pumps frames until the dialog reports Loaded, then two more frames run.
        /// </summary>
        static T Loaded<T>(T dlg) where T : DlgBase
        {
            Assert.NotNull(dlg);
            UIRun.Until(() => dlg.DlgStatus == Status.Loaded);
            Frames(2);
            return dlg;
        }

        static GameObject Part(DlgBase dlg, string path) => dlg.transform.GetChild(0).Find(path).gameObject;

        [Fact]
        public void ConfirmAsksOkOrCancelAndCountsDown()
        {
            UIDlgManager man = Bean<UIManager>.Instance.CurUIDlgMan;
            string answer = null;
            // The first callback is OK's and the second is Close's.
            man.MessageBox("Retry?", () => answer = "ok", () => answer = "cancel");
            DlgConfirm dlg = Loaded(man.GetDialog(DlgConfirm.NAME) as DlgConfirm);
            Assert.True(dlg.IsShow());
            Assert.Equal("Retry?", Part(dlg, "Select/Info_Label1").GetComponent<UILabel>().text);
            UICamera.Notify(Part(dlg, "Select/OK_Btn"), "OnClick", null);
            Assert.Equal("ok", answer);
            Assert.False(dlg.IsShow());

            // The same confirm instance is reused for the next question, so the old dlg reference
            // still points at it.
            man.MessageBox("Retry?", () => answer = "ok", () => answer = "cancel");
            Frames(2);
            UICamera.Notify(Part(dlg, "Select/Close_Btn"), "OnClick", null);
            Assert.Equal("cancel", answer);

            // A one-second countdown shows the seconds left, then calls back and closes: its one answer.
            bool timedOut = false;
            answer = null;
            // The countdown is 1 second and has its own timeout callback. Neither the OK nor the
            // Close callback runs on timeout.
            man.MessageBox("Wait", null, () => answer = "cancel", 1, () => timedOut = true);
            Frames(2);
            Assert.True(dlg.IsShow());
            // While counting down, the label shows the text, a colon and the seconds left.
            Assert.Equal("Wait:1", Part(dlg, "Select/Info_Label1").GetComponent<UILabel>().text);
            // Waits for at most 3 seconds.
            UIRun.Until(() => timedOut, 3);
            Assert.False(dlg.IsShow());
            Assert.Null(answer);
        }

        [Fact]
        public void ManagerOrdersShownDialogsAndFreesHiddenOnes()
        {
            UIDlgManager man = Bean<UIManager>.Instance.CurUIDlgMan;
            DlgBase hint = Loaded(man.ShowDialog(DlgConfirm.NAME));
            DlgBase console = Loaded(man.ShowDialog("ui_dbgconsole"));
            Frames(1);
            // The one shown last draws on top.
            Assert.True(console.UI_Panel.depth > hint.UI_Panel.depth);
            man.ShowDialog(DlgConfirm.NAME);
            Frames(1);
            Assert.True(hint.UI_Panel.depth > console.UI_Panel.depth);

            // Passing false hides the dialog.
            man.ShowDialog("ui_dbgconsole", false);
            Assert.False(console.IsShow());
            Assert.True(man.IsDialogShow(DlgConfirm.NAME));
            // A memory warning frees the hidden dialogs at once; shown ones stay.
            man.ReceiveMemoryWarning();
            Frames(1);
            // Unity's bool conversion is false for a destroyed object, so this checks that the
            // hidden console was freed.
            Assert.False(console);
            Assert.Same(hint, man.GetDialogWithoutCreate(DlgConfirm.NAME));
            Assert.Null(man.GetDialogWithoutCreate("ui_dbgconsole"));
        }

        [Fact]
        public void ModalMessageShowsAndHidesByItself()
        {
            var go = new GameObject(DlgModalMessage.NAME);
            DlgModalMessage msg = Loaded(go.AddComponent<DlgModalMessage>());
            // The message is shown for 0.2 s. The 250 ms sleep below passes that in real time, so
            // the next frame hides it.
            msg.ShowMessage("Server restarts soon", 0.2f);
            Frames(2);
            Assert.True(msg.IsShow());
            Assert.Equal("Server restarts soon", Part(msg, "Content").GetComponent<UILabel>().text);
            System.Threading.Thread.Sleep(250);
            Frames(1);
            Assert.False(msg.IsShow());
        }

        [Fact]
        public void ProgressShowsBootAndDownloadProgress()
        {
            // The boot scene holds the progress screen; DlgProgress finds it by name.
            AppConfig.path.GetPrefabFile("ui_loadinitialize", out string scene);
            // The screen is instantiated from its bundle and named so DlgProgress can find it.
            var screen = (GameObject)UnityEngine.Object.Instantiate(AssetBundle.LoadFromFile(scene).LoadAsset<GameObject>("ui_loadinitialize"));
            screen.name = "ui_loadinitialize";
            AppMananger app = Bean<AppMananger>.Instance;
            app.BeginLoading();
            var step = new UIProgressItem(1f) { Message = "Checking", DownLoadMessage = "2/4 MB" };
            app.PushLoadingProgress(step);
            step.Progress = 0.5f;
            Frames(100);
            Transform panel = screen.transform.GetChild(0);
            // Compared to one decimal place; the percent label shows the same half as "50%".
            Assert.Equal(0.5f, panel.Find("Load_Slider").GetComponent<UISlider>().value, 1);
            Assert.Equal("50%", panel.Find("Label").GetComponent<UILabel>().text);
            // The prompt label's name ends with the resource language, and its text begins with
            // the step's message and a dot.
            Assert.StartsWith("Checking.", panel.Find("Prompt_" + EvteVex.AppContext.RES_LANGUAGE).GetComponent<UILabel>().text);

            app.mDlgProgress.ShowDownLoadObj(true);
            Frames(1);
            // The download label and slider take the step's DownLoadMessage and progress.
            Assert.Equal("2/4 MB", panel.Find("Download/DownloadLabel").GetComponent<UILabel>().text);
            Assert.Equal(0.5f, panel.Find("Download/DownloadSlider").GetComponent<UISlider>().value);

            // Popping the last step hides the screen.
            app.PopLoadingProgress();
            app.PopLoadingProgress();
            // After two pops the screen object is inactive.
            Assert.False(screen.activeSelf);
        }

        [Fact]
        public void LoadingStacksProgressAndShowsATip()
        {
            // The program's Lua and its loading tip row (ConstConfig.loadingTips).
            Bean<LuaScriptMgr>.Instance.DoFile("Manager/GameManager");
            // As Game.BeginLoading makes it: hidden until a step is pushed.
            var go = new GameObject("DlgLoading");
            DlgLoading loading = go.AddComponent<DlgLoading>();
            go.SetActive(false);
            // The prefab is instantiated under go some frames later, so the test waits for the
            // first child.
            UIRun.Until(() => go.transform.childCount > 0);
            Transform ui = go.transform.GetChild(0);

            var scene = new UIProgressItem(1f);
            loading.PushLoadingProgress(scene);
            Assert.True(go.activeSelf);
            Assert.StartsWith(Bean<Locale>.Instance.GetBaseString("loading_hint"), ui.Find("Prompt").GetComponent<UILabel>().text);
            Assert.True(ui.Find("Content1").gameObject.activeSelf);
            Assert.False(ui.Find("Content2").gameObject.activeSelf);
            // Content1 shows and Content2 stays hidden, and OpenLevel reads "1".
            Assert.Equal("1", ui.Find("Content1/OpenLevel").GetComponent<UILabel>().text);

            // A step pushed on top covers the rest of its parent: half of it done is half the bar.
            var models = new UIProgressItem(1f) { Progress = 0.5f };
            loading.PushLoadingProgress(models);
            Frames(100);
            Assert.Equal(0.5f, ui.Find("Load_Slider").GetComponent<UISlider>().value, 1);
            loading.PopLoadingProgress();
            // Popping the nested step completes its parent, so scene's progress becomes 1.
            Assert.Equal(1f, scene.Progress);
            loading.PopLoadingProgress();
            Assert.False(go.activeSelf);
        }

        [Fact]
        public void HiddenUIKeepsShowRequestsAndAReplacedMessageBoxCountsAsCancel()
        {
            UIDlgManager man = Bean<UIManager>.Instance.CurUIDlgMan;
            string first = null;
            man.MessageBox("Sell it?", () => first = "ok", () => first = "cancel");
            DlgConfirm dlg = Loaded(man.GetDialog(DlgConfirm.NAME) as DlgConfirm);
            // A second question before the first is answered cancels the first.
            man.MessageBox("Buy it?", null, null);
            Assert.Equal("cancel", first);

            // While the whole UI is hidden (e.g. during a cutscene) a show request waits.
            man.HideAllDialog();
            Assert.False(dlg.IsShow());
            man.ShowDialog("ui_dbgconsole");
            // The request is not dropped: ReShowAllDialog below shows both the hidden confirm box
            // and the waiting console.
            Assert.False(man.IsDialogShow("ui_dbgconsole"));
            man.ReShowAllDialog();
            Assert.True(dlg.IsShow());
            Assert.True(man.IsDialogShow("ui_dbgconsole"));
        }
    }
}
