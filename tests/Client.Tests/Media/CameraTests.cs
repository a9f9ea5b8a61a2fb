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
        public void TheWheelZoomsADragTurnsAndAShakeMovesTheCamera()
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

            Vector3 still = cam.position;
            Bean<CameraShakeHandler>.Instance.Shake(0.05f, 0.3f, 0.5f, false, 1f, (int)EShakeType.EST_TOP_BOTTOM, false, 0.05f);
            float most = 0f;
            for (int i = 0; i < 10; i++)
            {
                world.Tick(1);
                most = Mathf.Max(most, Vector3.Distance(cam.position, still));
            }
            Assert.True(most > 0.2f);
        }
    }
}
