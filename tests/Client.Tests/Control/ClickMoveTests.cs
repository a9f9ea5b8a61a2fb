using proto.C2SPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.Control
{
    /// <summary>From the start: the keys' axes (ui_gamemain's joystick) and a click on the ground walk the host; a click outside the settings dialog closes it.</summary>
    public class ClickMoveTests
    {
        [Fact]
        public void HoldingADirectionWalksTheHostAndSendsDoMove()
        {
            using (HostWorld world = new HostWorld())
            {
                Assert.True(world.JoystickMoves());
                world.AssertSent(C2SID.ID_DOMOVE);
                // The host stays on the ground.
                Assert.Equal(0f, world.Host.GetPos().y, 1);
            }
        }

        [Fact]
        public void AClickOnTheGroundMovesTheHostToThePointAndSendsDoMove()
        {
            using (HostWorld world = new HostWorld())
            {
                // The main dialog is up: its joystick and buttons are drawn around the world's middle.
                Assert.True(world.Frames(() => EvteVex.Util.FindChild(GameObject.Find("ui_gamemain"), "Joystick") != null));
                Vector3 start = world.Host.GetPos();
                // The ground just ahead, drawn above the host's head, where the UI camera would see the host's
                // capsule (at the UI's world origin, screen y 360 up): the host is on no layer a UI camera takes.
                Vector3 target = start + new Vector3(0f, 0f, 5f);
                // The point under the pointer, as the game camera shows it.
                world.Mouse(world.Game.GameCamera.MainCamera.WorldToScreenPoint(target));
                for (int i = 0; i < 150 && Vector3.Distance(world.Host.GetPos(), target) > 0.5f; i++) world.Tick(1);

                Assert.True(Vector3.Distance(world.Host.GetPos(), target) <= 0.5f, world.Host.GetPos() + " is not " + target);
                world.AssertSent(C2SID.ID_DOMOVE);
            }
        }

        /// <summary>A click outside the settings dialog (a corner of the screen) closes it (its PanelRayCast, Lua's DlgBase.CloseCastGameObject).</summary>
        [Fact]
        public void AClickOutsideTheSettingsDialogClosesIt()
        {
            using (HostWorld world = new HostWorld())
            {
                GameObject install = null;
                Assert.True(world.Frames(() => (install = EvteVex.Util.FindChild(GameObject.Find("ui_gamemain"), "Btn_Install")) != null), "no main dialog");
                UICamera.Notify(install, "OnClick", null);
                Assert.True(world.Frames(() => GameObject.Find("ui_install")), "no settings");
                world.Tick(10);
                Assert.True(GameObject.Find("ui_install"));
                world.Mouse(new Vector3(10f, 10f, 0f));
                Assert.True(world.Frames(() => !GameObject.Find("ui_install"), 10), "not closed");
            }
        }
    }
}
