using System;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using proto.C2SPROTO;
using UnityEngine;

namespace Client.Tests.Control
{
    /// <summary>
    /// The world a host player lives in, from the program's start (the login part's StartWorld: the
    /// App booted from data/, logged in as alice, host 42 in scene_town, the game-server stand-in
    /// logging each command). Game.Update runs the session, the host with its tree, the NPCs and the
    /// matters each frame.
    /// </summary>
    public sealed class HostWorld : IDisposable
    {
        readonly StartWorld mStart;

        public Server Server => mStart.Server;
        public Game Game => mStart.Game;
        public HostPlayer Host => mStart.Host;

        public HostWorld()
        {
            mStart = new StartWorld(new ServerSettings { User = "alice", Password = "secret", RoleId = 42 }, true);
            // The server's attributes (its speed) have come with the host.
            Xunit.Assert.True(mStart.Frames(() => Host.Speed > 0f), "no speed");
        }

        /// <summary>Runs frames of dt seconds, each lasting dt, as the host program does.</summary>
        public void Tick(int frames, float dt = 0.02f) => mStart.Tick(frames, dt);

        /// <summary>Runs frames until done or max frames; tells whether it is done.</summary>
        public bool Frames(Func<bool> done, int max = 600) => mStart.Frames(done, max);

        /// <summary>The user's mouse: pressed at a point of the screen, moved to another (or kept there) for frames more, released.</summary>
        public void Mouse(Vector3 at, Vector3? to = null, int frames = 0) => mStart.Mouse(at, to, frames);

        /// <summary>What the game server sends: its command with a message body.</summary>
        public void Send<T>(ushort cmd, T msg) => mStart.Send(cmd, msg);

        /// <summary>Whether the Vertical axis (the key or stick that ui_gamemain's joystick reads) held for a few frames moves the host; it is let go after.</summary>
        public bool JoystickMoves()
        {
            Vector3 start = Host.GetPos();
            Input.SetAxis("Vertical", 1f);
            Tick(8);
            Input.SetAxis("Vertical", 0f);
            Vector3 end = Host.GetPos();
            Tick(2);
            return new Vector2(end.x - start.x, end.z - start.z).magnitude > 0.2f;
        }

        /// <summary>Ticks until the command is sent or frames run out.</summary>
        public void TickUntilSent(C2SID id, int frames)
        {
            for (int i = 0; i < frames && !Server.Log.Contains("recv 433 cmd " + (int)id); ++i)
            {
                Tick(1);
            }
            AssertSent(id);
        }

        /// <summary>Fails unless the stand-in server got the command with this id.</summary>
        public void AssertSent(C2SID id)
        {
            Xunit.Assert.True(Server.WaitFor("recv 433 cmd " + (int)id, 2000), id + " not among: " + string.Join(", ", Server.Log));
        }

        public void Dispose() => mStart.Dispose();
    }
}
