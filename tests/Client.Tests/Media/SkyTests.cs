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
            Folders.WritePrefab(env, "unistormmobileprefab_c_basic", "weather UniStormMobileWeatherSystem_C\nweather/Player\n");
            Folders.StartLoaders();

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
