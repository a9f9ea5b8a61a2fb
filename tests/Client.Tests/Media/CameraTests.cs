using System.Linq;
using Client.Tests.Control;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.MediaWorld
{
    /// <summary>Job 1 from the start: the game camera (util_main_cam) follows the host player, zooms and turns by the mouse, and shakes.</summary>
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
            Input.SetKey(KeyCode.Mouse0, true);
            world.Tick(1);
            Input.mousePosition = new Vector3(960f, 600f, 0f);
            world.Tick(2);
            Input.SetKey(KeyCode.Mouse0, false);
            world.Tick(1);
            // 60 px of the mouse turn it a few tens of degrees.
            Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(yaw, cam.eulerAngles.y)), 10f, 60f);

            // The skill's button clicked where the UI camera draws it: the cast on the monster in sight
            // spawns the slash, whose CameraShakeController shakes the camera about where it follows the host.
            Transform button = Util.FindChild(GameObject.Find("ui_gamemain"), "Btn_Skill1").transform;
            Input.mousePosition = world.Game.uiCamera.cachedCamera.WorldToScreenPoint(button.position);
            Input.SetKey(KeyCode.Mouse0, true);
            world.Tick(1);
            Input.SetKey(KeyCode.Mouse0, false);
            Assert.True(world.Frames(() => GameObject.Find("fx_slash(Clone)") != null), "no slash");
            Vector3[] offsets = new Vector3[10];
            for (int i = 0; i < offsets.Length; i++)
            {
                world.Tick(1);
                offsets[i] = cam.position - world.Host.GetPos();
            }
            world.Tick(50);
            Vector3 rest = cam.position - world.Host.GetPos();
            Assert.True(offsets.Max(o => Vector3.Distance(o, rest)) > 0.05f);
        }
    }
}
