using System.Linq;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using UnityEngine;
using Xunit;

namespace Client.Tests.Network
{
    /// <summary>
    /// The session's paths that the login from the start (Login.LoginTests) does not take, from the
    /// program's start with its own Lua: the version gate and the keep-alive probe. (A game-server
    /// command's decoding is the world tests' from the start.)
    /// </summary>
    public class SessionTests
    {
        [Fact]
        public void VersionCheck_AServerOfAnotherTemplateVersionGetsTheBoxAndNoLogin()
        {
            using (var world = new StartWorld(new ServerSettings { User = "alice", Password = "secret", Version = "other-1-1" }, false))
            {
                world.LogIn("alice", "secret");
                DlgConfirm box = null;
                Assert.True(world.Frames(() => (box = Bean<UIManager>.Instance.CurUIDlgMan.GetDialogWithoutCreate(DlgConfirm.NAME) as DlgConfirm) != null
                    && box.DlgStatus == Status.Loaded && box.IsShow()), "no box");
                Assert.True(world.Frames(() => box.transform.GetChild(0).Find("Select/Info_Label1").GetComponent<UILabel>().text == "The template version does not match the server."));
                world.Tick(30);
                Assert.DoesNotContain("recv 811", world.Server.Log);
            }
        }

        [Fact]
        public void KeepAlive_WithTheDeviceOfflineTheProbeIsAnsweredAndTheLinkStays()
        {
            using (var world = new StartWorld())
            {
                int logins = world.Server.Log.Count(l => l == "recv 811");
                Application.internetReachability = NetworkReachability.NotReachable;
                try
                {
                    Assert.True(world.Frames(() => world.Server.Log.Contains("recv 5")), "no keep-alive");
                    // Past the probe's 5 seconds: answered, the link is not dropped.
                    world.Tick(7, 1f);
                    Assert.Equal(logins, world.Server.Log.Count(l => l == "recv 811"));
                    Assert.DoesNotContain("closed", world.Server.Log);
                }
                finally
                {
                    Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                }
            }
        }
    }
}
