/*
 * Runs the tp_ art scripts on plain GameObjects, driving time with FrameLoop.Reset and then
 * RunFrame in 0.1 s steps. The checks read the material's texture offset, the emitter's child
 * count and the clone's active flag.
 */
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>002_part's tp_ scripts do what their fields say.</summary>
    public class ArtScriptTests
    {
        [Fact]
        public void UvAnimatorScrollsTheTextureAfterItsDelay()
        {
            FrameLoop.Reset();
            var go = new GameObject("water");
            var material = new Material(Shader.Find("Diffuse"));
            go.AddComponent<MeshRenderer>().sharedMaterial = material;
            var anim = go.AddComponent<tp_UVanimatior>();
            anim.firstinterval = 0.2f;
            anim.uvOffsetAnimation.useXAnimation = true;
            anim.uvOffsetAnimation.xScrollSpeed = 0.5f;
            // After 0.1 s the 0.2 s firstinterval has not passed, so the offset is still zero.
            FrameLoop.RunFrame(0.1f);
            Assert.Equal(Vector2.zero, material.mainTextureOffset);
            for (int i = 0; i < 4; i++) FrameLoop.RunFrame(0.1f);
            // Four more frames bring the time to 0.5 s. About 0.3 s of scrolling at 0.5 per second
            // gives roughly 0.15, hence the 0.09 to 0.16 range.
            Assert.InRange(material.mainTextureOffset.x, 0.09f, 0.16f);
            Assert.Equal(0f, material.mainTextureOffset.y);
        }

        [Fact]
        public void CreaterMakesItsChildLaterAndDisablerTurnsItOff()
        {
            FrameLoop.Reset();
            var spark = new GameObject("spark");
            spark.AddComponent<tp_OBJDisable>().m_Time = 0.3f;
            // The spark is kept inactive as a template, so its own disable timer does not run on
            // it.
            spark.SetActive(false);
            var go = new GameObject("emitter");
            go.SetActive(false);
            var creater = go.AddComponent<tp_OBJCreaterX>();
            creater.createOBJ = spark;
            creater.firstInterval = 0.2f;
            go.SetActive(true);
            FrameLoop.RunFrame(0.1f);
            Assert.Equal(0, go.transform.childCount);
            for (int i = 0; i < 2; i++) FrameLoop.RunFrame(0.1f);
            // By 0.3 s the 0.2 s firstInterval has passed and exactly one clone is a child of the
            // emitter.
            Assert.Equal(1, go.transform.childCount);
            GameObject clone = go.transform.GetChild(0).gameObject;
            clone.SetActive(true);
            // Four frames add 0.4 s, which is past the clone's 0.3 s m_Time.
            for (int i = 0; i < 4; i++) FrameLoop.RunFrame(0.1f);
            Assert.False(clone.activeSelf);
        }
    }
}
