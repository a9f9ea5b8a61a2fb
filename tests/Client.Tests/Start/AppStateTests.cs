/*
 * Checks AppMananger's state machine and its questions under UI_TYPE.NONE, where questions answer
 * at once. FrameLoop.Reset runs around the tests so that frame work from one test doesn't reach
 * another.
 */
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>The app's states, reboot, and the questions it asks the user.</summary>
    public class AppStateTests
    {
        [Fact]
        public void AnUnknownStateRebootsIntoBootUpAndRebootTellsItsListener()
        {
            FrameLoop.Reset();
            using (var boot = new BootFolders())
            {
                Assert.NotNull(AppCoroutineHost.Instance);
                AppMananger app = Bean<AppMananger>.Instance;
                Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
                int reboots = 0;
                app.OnReboot = () => reboots++;

                // A value cast to APP_STATE that must land in BOOT_UP, with the AppStateBootUp
                // state and one call to OnReboot.
                app.SwitchTo((APP_STATE)7);
                Assert.Equal(APP_STATE.BOOT_UP, app.StateMachine.StateType);
                Assert.IsType<AppStateBootUp>(app.StateMachine.State);
                Assert.Equal(1, reboots);

                app.Reboot();
                Assert.Equal(APP_STATE.BOOT_UP, app.StateMachine.StateType);
                // Reboot while already in BOOT_UP leaves the count at 1, so OnReboot is not called
                // again.
                Assert.Equal(1, reboots);
                // Closes the boot-up state inside the using, before BootFolders restores and
                // deletes the folders.
                app.StateMachine.CloseCurStateIfNeed();
            }
            FrameLoop.Reset();
        }

        [Fact]
        public void WithoutADialogTheQuestionsAnswerAtOnce()
        {
            FrameLoop.Reset();
            AppMananger app = Bean<AppMananger>.Instance;
            Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            WaitResult<bool> confirm = app.UserConfirm("Go on?");
            // With no dialog manager, the confirm finishes right away and answers true, as if OK
            // was pressed.
            Assert.True(confirm.IsFinished);
            Assert.True(confirm.Result);
            Assert.True(app.ShowMessageFail(Result.UpdateFail_UnZip).IsFinished);
        }
    }
}
