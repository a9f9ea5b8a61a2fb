using UnityEngine;
using Xunit;

namespace Client.Tests.Engine
{
    /// <summary>The engine stand-in's frame loop, through a first-commit component.</summary>
    public class FrameLoopTests
    {
        [Fact]
        public void ObjectDestroyerRemovesItsObjectAfterItsTime()
        {
            FrameLoop.Reset();
            var go = new GameObject("effect");
            go.SetActive(false);
            go.AddComponent<tp_ObjDestroyer>().tp_DestroyTime = 0.5f;
            go.SetActive(true);
            for (int i = 0; i < 4; i++) FrameLoop.RunFrame(0.1f);
            Assert.True(go);
            for (int i = 0; i < 2; i++) FrameLoop.RunFrame(0.1f);
            Assert.False(go);
            Assert.True(go == null);
        }
    }
}
