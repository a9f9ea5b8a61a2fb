using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 3: DFImageEffect turns its effects on and off as the image-effect setting says.</summary>
    public class ImageEffectTests
    {
        [Fact]
        public void BloomRendersOnlyWhileTheSettingAllowsIt()
        {
            Folders.NewFrameLoop();
            TimeMan.Start();
            DFSystemInfo.Init();
            GAME_SETTING settings = Bean<Config>.Instance.GameSetting;
            settings.Default();
            settings.EnableImageEffect = false;
            // The shaders the boot takes from the global shader bundle.
            Bean<ResourceMan>.Instance.DicShaders["Hidden/DFBloom"] = Shader.Find("Hidden/DFBloom");

            var camera = new GameObject("MainCamera");
            camera.AddComponent<Camera>();
            DFImageEffect effect = camera.AddComponent<DFImageEffect>();
            FrameLoop.RunFrame(0.1f);

            settings.EnableImageEffect = true;
            Assert.True(effect.SetBloomEffect(true, Color.white, 0.6f, 1.2f));
            FrameLoop.RunFrame(0.1f);
            Assert.True(effect.enabled);

            settings.EnableImageEffect = false;
            FrameLoop.RunFrame(0.1f);
            Assert.False(effect.enabled);
            Assert.True(effect.IsBloom);

            settings.EnableImageEffect = true;
            Assert.True(effect.enabled);
            Assert.False(effect.SetBloomEffect(true, Color.white, 0.6f, 1.2f));
            Assert.True(effect.SetBloomEffect(false, Color.white, 0.6f, 1.2f));
            FrameLoop.RunFrame(0.1f);
            Assert.False(effect.enabled);
        }
    }
}
