using System.IO;
using EvteVex;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>Job 7: the console's art check (ArtRes tab, "UICheck") loads every UI screen and
    /// reports the ones that fail.</summary>
    public class ArtCheckTests
    {
        [Fact]
        public void UiCheckReportsScreensThatDoNotLoad()
        {
            using var env = new ResourceEnv();
            string prefabs = Path.Combine(env.Packaged, "StandaloneWindows", "prefab");
            foreach (string file in Directory.GetFiles(prefabs, "*.unity3d")) File.Delete(file);
            UpdateData.Write(Path.Combine(prefabs, "pate_top.unity3d"), "ui bundle");
            UpdateData.Write(Path.Combine(prefabs, "ui_resurgence.unity3d"), "ui bundle");
            Bean<ResourceMan>.Instance.Init();
            Bean<BundleLoader>.Instance.CoCount = 4;
            ArtCheckMan check = Bean<ArtCheckMan>.Instance;

            check.UICheck();
            ResourceEnv.Frames(() => check.logout.Contains("检查结束"), 2000);

            Assert.Contains("检查结束", check.logout);
            Assert.Contains("UI文件 ui_login 加载失败", check.logout);
            Assert.DoesNotContain("UI文件 pate_top 加载失败", check.logout);
            Assert.DoesNotContain("UI文件 ui_resurgence 加载失败", check.logout);
        }
    }
}
