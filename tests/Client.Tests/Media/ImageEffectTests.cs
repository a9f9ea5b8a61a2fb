using Client.Tests.Control;
using EvteVex;
using GNET;
using UnityEngine;
using Xunit;

namespace Client.Tests.MediaWorld
{
    /// <summary>From the start: the main camera's effects (DFImageEffect) follow the image-effect setting; combat numbers rise over a character and expire.</summary>
    public class ImageEffectTests : IClassFixture<HostWorld>
    {
        readonly HostWorld world;

        public ImageEffectTests(HostWorld world) { this.world = world; }

        [Fact]
        public void BloomRendersOnlyWhileTheSettingAllowsIt()
        {
            GAME_SETTING settings = Bean<Config>.Instance.GameSetting;
            DFImageEffect effect = world.Game.ImageEffect;
            Assert.Same(Camera.main.gameObject, effect.gameObject);
            // Once started, the effect has loaded the blood texture (Texutrue_BadHurt) into the hurt
            // material and the control texture (Texture_QTE) into the QTE material. Those materials are
            // protected properties of the effect, read here as its renderer reads them.
            Material Mat(string name) => (Material)typeof(DFImageEffect).GetProperty(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(effect);
            Assert.True(world.Frames(() => Mat("badHurtMaterial").GetTexture("_BloodTex") != null && Mat("qteMaterial").GetTexture("_ControlTex") != null),
                "hurt _BloodTex: " + Mat("badHurtMaterial").GetTexture("_BloodTex") + ", QTE _ControlTex: " + Mat("qteMaterial").GetTexture("_ControlTex") + ", QTE _BloodTex: " + Mat("qteMaterial").GetTexture("_BloodTex"));
            settings.EnableImageEffect = false;
            world.Tick(1);

            settings.EnableImageEffect = true;
            Assert.True(effect.SetBloomEffect(true, Color.white, 0.6f, 1.2f));
            world.Tick(1);
            Assert.True(effect.enabled);

            settings.EnableImageEffect = false;
            world.Tick(1);
            Assert.False(effect.enabled);
            Assert.True(effect.IsBloom);

            settings.EnableImageEffect = true;
            Assert.True(effect.enabled);
            Assert.False(effect.SetBloomEffect(true, Color.white, 0.6f, 1.2f));
            Assert.True(effect.SetBloomEffect(false, Color.white, 0.6f, 1.2f));
            world.Tick(1);
            Assert.False(effect.enabled);
        }

        [Fact]
        public void TheHostsDamageRisesOverTheMonsterFacingTheCameraAndExpires()
        {
            // The monster of the stand-in's small world.
            ulong wolf = (ulong)GameServer.Server.MonsterId;
            NPC npc = null;
            Assert.True(world.Frames(() => (npc = world.Game.NPCMan.GetNPC(wolf)) != null));
            // The server's result of the host's hit (command 104, ObjHurtResult).
            world.Send(104, new proto.S2CPROTO.ObjHurtResult { targetid = (long)wolf, damage = 1234 });
            UILabel label = null;
            for (int i = 0; i < 100 && label == null; i++)
            {
                world.Tick(1);
                label = System.Array.Find(GUIHudObject.HudContainer.GetComponentsInChildren<UILabel>(), l => l.text == "-1234");
            }
            Assert.NotNull(label);
            Transform number = label.transform.parent;
            Assert.True(Vector3.Distance(new Vector3(number.position.x, 0f, number.position.z), new Vector3(npc.GetPos().x, 0f, npc.GetPos().z)) < 0.5f);
            Assert.True(number.position.y > npc.GetPos().y);
            Assert.Equal(world.Game.GameCamera.MainCamera.transform.rotation, number.rotation);

            // Its 1.3 s over, the number goes back to the pool: the next hit's number is the same one.
            world.Tick(100);
            world.Send(104, new proto.S2CPROTO.ObjHurtResult { targetid = (long)wolf, damage = 99 });
            Assert.True(world.Frames(() => label.text == "-99"));
        }
    }
}
