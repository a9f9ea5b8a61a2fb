using Client.Tests.Login;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 1, from the start: an area warning in the world shows its marker (sectorrender) where it is put, and the world's frames end it at its time.</summary>
    public class WarningTests : IClassFixture<StartWorld>
    {
        readonly StartWorld mStart;
        public WarningTests(StartWorld start) { mStart = start; }

        [Fact]
        public void AnAreaWarningShowsWhereItIsPutAndEndsAtItsTime()
        {
            WarningRenderBase warning = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_RECT);
            Assert.True(warning.SetParams(1.5f, 4f));
            warning.SetPosition(new Vector3(5f, 0f, 2f));
            warning.DisappearTime = Time.realtimeSinceStartup + 0.5f;
            GlobalWarningRenderManager.Instance.AddWarningRender(warning);
            GameObject shown = null;
            Assert.True(mStart.Frames(() => (shown = GameObject.Find("sectorrender(Clone)")) != null));
            Assert.Equal(new Vector3(5f, 0f, 2f), shown.transform.position);
            Assert.True(mStart.Frames(() => !shown, 100));
        }
    }
}
