using System;
using System.Reflection;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.UI
{
    /// <summary>UI over the world: combat numbers and head panels, from the templates the boot reads.</summary>
    public class WorldUITests : IDisposable
    {
        readonly string cwd = Environment.CurrentDirectory;
        readonly ThirdPersonViewCamera camera;

        public WorldUITests()
        {
            UIRun.Start();
            bool read = false;
            Co.Start(ReadTemplates(() => read = true), null, Co.Reason.BootUp, "test");
            UIRun.Until(() => read);
            // The game camera looks along +z from the origin.
            var eye = new GameObject("GameCamera") { tag = "MainCamera" };
            eye.AddComponent<Camera>();
            camera = eye.AddComponent<ThirdPersonViewCamera>();
            camera.enabled = false;
            camera.CurCamForward = Vector3.forward;
            typeof(Game).GetField("mGameCamera", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Singleton<Game>.Instance, camera);
            camera.enabled = true;
        }

        static System.Collections.IEnumerator ReadTemplates(Action done)
        {
            yield return Bean<ResourceMan>.Instance.ReadGlobalAssets();
            done();
        }

        public void Dispose()
        {
            Bean<LuaScriptMgr>.Instance.Clear();
            Environment.CurrentDirectory = cwd;
        }

        [Fact]
        public void CombatNumbersRiseOverTheCharacterAndGoBackToTheirPool()
        {
            var actor = new GameObject("monster");
            actor.transform.position = new Vector3(0f, 0f, 50f);
            var hit = (GUIHudLabel)GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_CRIT, actor, 2f, true);
            hit.SetString("1234");
            UIRun.Frames(1);
            Assert.True(hit.Update());
            UILabel label = GUIHudObject.HudContainer.GetComponentInChildren<UILabel>();
            Assert.Equal("1234", label.text);
            Transform number = label.transform.parent;
            // At the character, sized for its distance from the camera: 50 ahead gives 5 * 0.03.
            Assert.Equal(50f, number.position.z, 3);
            Assert.Equal(0.15f, number.localScale.x, 3);

            for (int i = 0; i < 60 && !hit.IsFinished(); i++) { UIRun.Frames(1); hit.Update(); }
            Assert.True(hit.IsFinished());
            // The next crit comes back out of the pool.
            Assert.Same(hit, GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_CRIT, actor, 2f, true));
        }

        [Fact]
        public void HeadPanelShowsNameHpAndSpeechAndFollowsTheCharacter()
        {
            PlayerHeadPanel panel = PlayerHeadPanel.CreateHeaderPanel();
            Assert.NotNull(panel);
            var actor = new GameObject("player");
            actor.transform.position = new Vector3(3f, 0f, 20f);
            panel.TargetActor = actor;
            panel.TargetHeight = 2f;
            panel.Show(true);
            panel.SetName("Aria");
            panel.SetHp(750, (int)HeadPanel.ENUM_HEADPANEL_HP_TYPE.HEADPANEL_HP_TYPE_FRIEND);
            panel.SetSpeechText("Follow me!");
            UIRun.Frames(2);

            Transform t = panel.transform;
            Assert.Equal("Aria", t.Find("Root/Main/Name/Label").GetComponent<UILabel>().text);
            Assert.Equal(0.75f, t.Find("Root/Main/Hp/Me").GetComponent<UISlider>().value);
            Assert.False(t.Find("Root/Main/Hp/Enemy").gameObject.activeSelf);
            Assert.Equal("Follow me!", t.Find("Speech/Text").GetComponent<UILabel>().text);
            Assert.True(t.Find("Speech").gameObject.activeSelf);

            panel.UpdateRotationAndScale();
            Assert.Equal(3f, t.position.x, 3);
            Assert.Equal(2f, t.position.y, 3);
            Assert.Equal(0.03f, t.localScale.x, 4);
            actor.transform.position = new Vector3(-4f, 0f, 20f);
            panel.UpdateRotationAndScale();
            Assert.Equal(-4f, t.position.x, 3);
        }
    }
}
