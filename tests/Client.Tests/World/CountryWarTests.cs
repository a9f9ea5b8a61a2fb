using System.Linq;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using proto.S2CPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.CountryWarStart
{
    /// <summary>
    /// The country war's notices from the program's start (a start of its
    /// own in a process of its own: the host goes to the border fort, instance type 15).
    /// </summary>
    public class CountryWarTests : IClassFixture<StartWorld>
    {
        readonly StartWorld w;
        public CountryWarTests(StartWorld start) { w = start; }

        /// <summary>In the fort (an instance) the head panels show hit points; the deaths the server tells bring the notices: a crystal taken, a guard killed (a kill in a row), the host's fall.</summary>
        [Fact]
        public void InTheCountryWarsInstanceHitPointsShowAndDeathsBringItsNotices()
        {
            w.Send(27, new SelfTransmitPos { mapid = 3, pos = new S2CVector3 { x = 0, y = 0, z = 0 } });
            Assert.True(w.Frames(() => Bean<DFSceneManager>.Instance.CurrentSceneId == 3 && w.Game.GameState == GAME_STATE.INGAME && w.Host != null, 1000), "not in the fort");
            Assert.True(w.Host.IsFBCountryWar());

            // A crystal (monster row 3) and a guard (row 4) enter, of the other camp; the host kills them.
            long crystal = (8L << 48) | 31, guard = (8L << 48) | 41;
            w.Server.SendGSCmd(351, new Server.Pb().Varint(2, crystal).Varint(3, 3).Float(4, 3).Float(5, 0).Float(6, 0).Varint(9, 1).Varint(10, 2).Varint(11, 1).Varint(13, 100).ToArray());
            w.Server.SendGSCmd(351, new Server.Pb().Varint(2, guard).Varint(3, 4).Float(4, -3).Float(5, 0).Float(6, 0).Varint(9, 1).Varint(10, 2).Varint(11, 1).Varint(13, 100).ToArray());
            Assert.True(w.Frames(() => w.Game.NPCMan.GetNPC((ulong)crystal) != null && w.Game.NPCMan.GetNPC((ulong)guard) != null), "not entered");
            // The server's 350: the guard at 40 of 100, its bar at that ratio.
            w.Server.SendGSCmd(350, new Server.Pb().Varint(2, guard).Varint(3, 40).Varint(4, 100).ToArray());
            NPC guardNpc = w.Game.NPCMan.GetNPC((ulong)guard);
            UISlider bar = null;
            Assert.True(w.Frames(() => guardNpc.HeaderPanel != null && (bar = Util.FindChildComponent<UISlider>(guardNpc.HeaderPanel.gameObject, "Enemy")).gameObject.activeInHierarchy), "no bar");
            Assert.Equal(0.4f, bar.value, 3);
            w.Send(353, new NpcDeath { npcid = crystal, killer = (long)w.Host.CID, corpseRemain = true });
            Assert.True(w.Frames(() => StartWorld.Message() == "War crystal has been taken!"), StartWorld.Message());
            w.Send(353, new NpcDeath { npcid = guard, killer = (long)w.Host.CID, corpseRemain = true });
            Assert.True(w.Frames(() => StartWorld.Message() == "1 kills in a row! You defeated an enemy of the country."), StartWorld.Message());

            // Another player kills the host.
            w.Server.SendGSCmd(105, new Server.Pb().Varint(2, Server.OtherPlayerId).ToArray());
            Assert.True(w.Frames(() => StartWorld.Message() == "You fell in the country war."), StartWorld.Message());
            Assert.Empty(w.LuaMissing);
        }
    }
}
