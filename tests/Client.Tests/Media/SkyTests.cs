using System.IO;
using Client.Tests.Resources;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 4: SkyManager loads the weather sky and sets its day and night.</summary>
    public class SkyTests
    {
        [Fact]
        public void TheWeatherSkyLoadsFollowsThePlayerAndTakesItsHours()
        {
            using var env = new ResourceEnv();
            Assert.NotNull(AppCoroutineHost.Instance);
            // The app starts the loading workers; one fresh worker on this frame loop.
            LoadingCoroutine.Start();
            LoadingCoroutine.CoCount = LoadingCoroutine.WorkingCoCount + 1;
            string prefabs = Path.Combine(env.Packaged, "StandaloneWindows", "prefab");
            UpdateData.Write(Path.Combine(prefabs, "unistormmobileprefab_c_basic.unity3d"), "#prefab\nweather UniStormMobileWeatherSystem_C\nweather/Player\n");
            ResourceMan rm = Bean<ResourceMan>.Instance;
            rm.Init();
            rm.InitDependFile();
            Bean<BundleLoader>.Instance.CoCount = 4;

            var sky = new SkyManager();
            sky.Init(SkyManager.ESkyType.EST_UNISTORM);
            UniStormMobileWeatherSystem_C weather = null;
            ResourceEnv.Frames(() => (weather = Object.FindObjectOfType<UniStormMobileWeatherSystem_C>()) != null && weather.Initialized);
            Assert.NotNull(weather);
            Assert.True(weather.Initialized);
            Assert.Equal("Player", weather.mFollowObject.name);

            sky.SetDayBeginHour(6);
            sky.SetNightBeginHour(20);
            sky.SetDayLength(12f);
            Assert.Equal(6f, weather.dayLengthHour);
            Assert.Equal(20f, weather.nightLengthHour);
            Assert.Equal(12f, weather.dayLength);
            sky.Dispose();
        }
    }
}
