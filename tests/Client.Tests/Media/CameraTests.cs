using System.Reflection;
using Client.Tests.Control;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 1: the game camera follows the host player, zooms and turns by the mouse, and shakes.</summary>
    public class CameraTests
    {
        [Fact]
        public void TheCameraFollowsTheHostAsItMoves()
        {
            InWorld((world, cam) =>
            {
                float away = Vector3.Distance(cam.position, world.Host.GetPos());
                Vector3 before = cam.position;

                Assert.True(world.JoystickMoves());

                Assert.True(Vector3.Distance(cam.position, before) > 0.2f);
                Assert.Equal(away, Vector3.Distance(cam.position, world.Host.GetPos()), 1);
                // The host stays in the middle of the picture, left to right.
                Assert.True(Mathf.Abs(Vector3.Dot(world.Host.GetPos() - cam.position, cam.right)) < 0.05f);
            });
        }

        [Fact]
        public void TheWheelZoomsADragTurnsAndAShakeMovesTheCamera()
        {
            InWorld((world, cam) =>
            {
                float away = Vector3.Distance(cam.position, world.Host.GetPos());
                Input.mousePosition = new Vector3(100f, 100f, 0f);
                Input.mouseScrollDelta = new Vector2(0f, 1f);
                Frame(world);
                Input.mouseScrollDelta = Vector2.zero;
                Frame(world);
                Assert.True(Vector3.Distance(cam.position, world.Host.GetPos()) < away - 0.3f);

                float yaw = cam.eulerAngles.y;
                Input.SetKey(KeyCode.Mouse0, true);
                Frame(world);
                Input.mousePosition = new Vector3(160f, 100f, 0f);
                Frame(world);
                Frame(world);
                Input.SetKey(KeyCode.Mouse0, false);
                Frame(world);
                Assert.True(Mathf.Abs(Mathf.DeltaAngle(yaw, cam.eulerAngles.y)) > 10f);

                Vector3 still = cam.position;
                Bean<CameraShakeHandler>.Instance.Shake(0.05f, 0.3f, 0.5f, false, 1f, (int)EShakeType.EST_TOP_BOTTOM, false, 0.05f);
                float most = 0f;
                for (int i = 0; i < 10; i++)
                {
                    Frame(world);
                    most = Mathf.Max(most, Vector3.Distance(cam.position, still));
                }
                Assert.True(most > 0.2f);
            });
        }

        // The settings are read and the camera started as at login; then the host enters the world
        // as Game.StartGameImpl takes it there, and leaves it after the job as a scene change does
        // (its sky load stops, the game is out of the world).
        static void InWorld(System.Action<HostWorld, Transform> job)
        {
            using HostWorld world = new HostWorld();
            DataContainer.Instance.InitCameraFollowArameter(1, 1.5f, 6.5f, 15f, 2.2f, 200f, 200f, 60f, 60f, 20f, 20f, -40f, 80f, 5f,
                0f, 30f, 0f, 8f, 30f, false, 0f, 30f, 0, 40f);
            Bean<Config>.Instance.DefaultGameSetting();
            world.Game.GameCamera.enabled = true;
            world.Tick(1);
            typeof(Game).GetMethod("OnEnterGameWorld", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(world.Game, new object[] { 1 });
            world.Tick(2);
            try
            {
                job(world, world.Game.GameCamera.transform);
            }
            finally
            {
                typeof(Game).GetMethod("ReleaseWorld", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(world.Game, null);
            }
        }

        // A frame as Game runs it: the world's updates, then the input of this frame read in LateUpdate.
        static void Frame(HostWorld world)
        {
            world.Tick(1);
            Bean<ProcessingInputInterface>.Instance.LateUpdate();
        }
    }
}
