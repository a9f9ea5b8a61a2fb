/*
 * Checks that SceneLoader enters a scene from its bundle file. A disposable ResourceEnv holds the
 * written field.unity3d, a coroutine runs Load with a callback that stores the Result, and frames
 * run until that Result leaves None. The test then expects Success and field as the active scene.
 */
using Client.Tests.Resources;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>SceneLoader enters a scene from its bundle (the sky is in SkyTests).</summary>
    public class SceneTests
    {
        [Fact]
        public void ASceneIsEnteredFromItsBundle()
        {
            using var env = new ResourceEnv();
            UpdateData.Write(System.IO.Path.Combine(env.Packaged, "StandaloneWindows", "scene", "field.unity3d"), "scene bundle");
            Folders.StartLoaders();
            Result result = Result.None;
            Co.Start(Bean<SceneLoader>.Instance.Load("field", r => result = r));
            ResourceEnv.Frames(() => result != Result.None);
            Assert.Equal(Result.Success, result);
            Assert.Equal("field", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }
}
