using Client.Tests.Control;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.MediaWorld
{
    /// <summary>From the start: the game camera (util_main_cam) follows the host player, zooms and turns by the mouse, and shakes.</summary>
    public class CameraTests : IClassFixture<HostWorld>
    {
        readonly HostWorld world;
        readonly Transform cam;

        public CameraTests(HostWorld world)
        {
            this.world = world;
            cam = world.Game.GameCamera.transform;
        }

        [Fact]
        public void TheCameraFollowsTheHostAsItMovesWithNoExceptionInAFrame()
        {
            int exceptions = 0;
            Application.LogCallback count = (text, stack, type) => { if (type == LogType.Exception) exceptions++; };
            Application.logMessageReceived += count;
            try
            {
                world.Tick(10);
                float away = Vector3.Distance(cam.position, world.Host.GetPos());
                Vector3 before = cam.position;

                Assert.True(world.JoystickMoves());

                Assert.True(Vector3.Distance(cam.position, before) > 0.2f);
                Assert.True(Mathf.Abs(away - Vector3.Distance(cam.position, world.Host.GetPos())) < 0.3f);
                // The host stays in the middle of the picture, left to right.
                Assert.True(Mathf.Abs(Vector3.Dot(world.Host.GetPos() - cam.position, cam.right)) < 0.05f);
                Assert.Equal(0, exceptions);
            }
            finally
            {
                Application.logMessageReceived -= count;
            }
        }

        [Fact]
        public void TheWheelZoomsADragTurnsAndTheSkillsSlashShakesTheCamera()
        {
            float away = Vector3.Distance(cam.position, world.Host.GetPos());
            Input.mousePosition = new Vector3(900f, 600f, 0f);
            Input.mouseScrollDelta = new Vector2(0f, 1f);
            world.Tick(1);
            Input.mouseScrollDelta = Vector2.zero;
            world.Tick(1);
            Assert.True(Vector3.Distance(cam.position, world.Host.GetPos()) < away - 0.3f);

            float yaw = cam.eulerAngles.y;
            world.Mouse(new Vector3(900f, 600f, 0f), new Vector3(960f, 600f, 0f), 2);
            // 60 px of the mouse turn it a few tens of degrees.
            Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(yaw, cam.eulerAngles.y)), 10f, 60f);

            // The skill's button clicked where the UI camera draws it: its cast (20) on the monster in sight
            // spawns the slash, whose CameraShakeController shakes the camera (its ShakerActions) for a while.
            world.Mouse(world.Game.uiCamera.cachedCamera.WorldToScreenPoint(Util.FindChild(GameObject.Find("ui_gamemain"), "Btn_Skill1").transform.position));
            world.TickUntilSent(proto.C2SPROTO.C2SID.ID_DOSKILL, 300);
            GameObject slash = null;
            Assert.True(world.Frames(() => (slash = GameObject.Find("fx_slash(Clone)")) != null), "no slash");
            Assert.NotNull(slash.GetComponent<CameraShakeController>());
            var shaker = (ShakerActions)typeof(ThirdPersonViewCamera).GetField("mSaInst", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(world.Game.GameCamera);
            Assert.True(world.Frames(() => shaker.IsShake(), 10), "no shake");
            Assert.True(world.Frames(() => !shaker.IsShake(), 100), "no end");
        }
    }
}
