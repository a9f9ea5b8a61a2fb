using EvteVex;
using GNET;
using proto.C2SPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.Control
{
    /// <summary>Job 2 by the mouse: a click on the ground, read by ProcessingInputInterface, moves the host there.</summary>
    public class ClickMoveTests
    {
        [Fact]
        public void AClickOnTheGroundMovesTheHostToThePointAndSendsDoMove()
        {
            using (HostWorld world = new HostWorld())
            {
                Vector3 start = world.Host.GetPos();
                Vector3 target = start + new Vector3(0f, 0f, 6f);
                // The game's main camera, looking down on the ground ahead of the host.
                Camera cam = world.Game.GameCamera.MainCamera;
                cam.transform.position = start + new Vector3(0f, 12f, -8f);
                cam.transform.LookAt(target);
                Input.mousePosition = cam.WorldToScreenPoint(target);

                Input.SetKey(KeyCode.Mouse0, true);
                Frame(world);
                Input.SetKey(KeyCode.Mouse0, false);
                Frame(world);
                for (int i = 0; i < 150 && Vector3.Distance(world.Host.GetPos(), target) > 0.5f; i++) Frame(world);

                Assert.True(Vector3.Distance(world.Host.GetPos(), target) <= 0.5f);
                world.AssertSent(C2SID.ID_DOMOVE);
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
