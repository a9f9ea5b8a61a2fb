/*
 * Clicks OConsole's IMGUI buttons through a GUIConsole component, one button per frame, and checks
 * the game speed and the closing.
 */
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>The other console: OConsole's IMGUI buttons, drawn by the App's GUIConsole each frame.</summary>
    public class OConsoleTests
    {
        [Fact]
        public void ButtonsOpenTheTimeTabSetTheGameSpeedAndCloseTheConsole()
        {
            FrameLoop.Reset();
            DFSystemInfo.Init();
            OConsole console = Bean<OConsole>.Instance;
            new GameObject("App").AddComponent<GUIConsole>().SetConsole(console);
            // Toggle flips visibility, so it is called only when the console is hidden.
            if (!console.IsConsoleShow) console.Toggle();
            foreach (string button in new[] { "Console", "Time", "Slow" })
            {
                GUI.Press(button);
                FrameLoop.RunFrame(0.05f);
            }
            // The Slow button leaves the "OConsole" controller's scale at 0.4, compared to three
            // decimals.
            Assert.Equal(0.4f, Bean<TimeScaleMan>.Instance.GetController("OConsole").TimeScale, 3);

            GUI.Press("Close");
            FrameLoop.RunFrame(0.05f);
            Assert.False(console.IsConsoleShow);
        }
    }
}
