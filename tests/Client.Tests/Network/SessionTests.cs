using System;
using System.IO;
using System.Threading;
using EvteVex;
using GameServer;
using GNET;
using GNET.IO;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Client.Tests.Network
{
    /// <summary>
    /// The session's paths that the login from the start (Login.LoginTests) does not take, as
    /// GameSession drives them against the game-server stand-in: the version gate, keep-alive, and
    /// the decoding of game-server commands. The Lua side is a few functions that record what the
    /// client hands them.
    /// </summary>
    public class SessionTests : IDisposable
    {
        readonly Server server;
        readonly GameSession gs;
        readonly short maxMsgPerFrame = DataContainer.Instance.getConstCfg().MaxMsgPerFrame;
        readonly int overTimeLogin = DataContainer.Instance.getConstCfg().OverTimeLogin;

        public SessionTests()
        {
            FrameLoop.Reset();
            server = new Server(new ServerSettings { User = "alice", Password = "secret" });
            server.Start();
            Bean<LuaScriptMgr>.Instance.Start();
            Bean<LuaScriptMgr>.Instance.lua.DoString(@"
                calls = {}
                local function rec(s) table.insert(calls, s) end
                UIManager = { LoginExternalCall = function(a) rec('login ' .. a) end,
                              ShowModalMessage = function() end, HideModalMessage = function() end,
                              AddDeliverError = function(_, code) rec('error ' .. code) end }
                GameManager = { GetIsOpenAutoEnterGame = function() return autoEnter end }
                Network = { OnDlvMsg = function(_, id, buf) rec('dlv ' .. id) end,
                            OnGSCmd = function(_, id, buf)
                                rec('gs ' .. id .. (type(buf) == 'string' and #buf > 0 and ' data' or ''))
                                if id == 10 then GNET.GNetDataFromLua.OnCmdSelfShowInfo(10001, 0, 0, 0, 0, 0, 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0) end
                            end,
                            OnRpcMsg = function(_, id, rpc, buf) rec('rpc ' .. id) end }
                autoEnter = true
                function GetGsMsg() return 10 end
                function getDlvMsg() return 201, 231 end
                function getRpcMsg() return 0 end
                function GetAllRpcID() return 0 end");
            Loom.Initialize();
            Bean<SDKMan>.Instance.Init();
            DataContainer.Instance.getConstCfg().MaxMsgPerFrame = 50;
            DataContainer.Instance.getConstCfg().OverTimeLogin = 10000;
            Singleton<Game>.Instance.mGameState = GAME_STATE.LOGIN;
            ServerData data = new ServerData { mIp = "127.0.0.1" };
            data.mPorts.Add(server.Port.ToString());
            ServerSettingManager.SetCurrentServer(data);
            gs = Bean<GameSession>.Instance;
            gs.GetLuaMessage();
            PollIO.Init();
        }

        public void Dispose()
        {
            // The link's close event is awaited, so it cannot reach the next test's session.
            gs.Close();
            for (int i = 0; i < 200 && GNET.GLinkClient.GetInstance().GetSession() != null; i++)
                Thread.Sleep(10);
            gs.Update();
            PollIO.CloseIO();
            server.Dispose();
            Singleton<Game>.Instance.mGameState = GAME_STATE.LOGIN;
            DataContainer.Instance.getConstCfg().MaxMsgPerFrame = maxMsgPerFrame;
            DataContainer.Instance.getConstCfg().OverTimeLogin = overTimeLogin;
            Bean<LuaScriptMgr>.Instance.Clear();
            FrameLoop.Reset();
        }

        bool Pump(Func<bool> done, int frames = 300)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                FrameLoop.RunFrame(0.02f);
                gs.Update();
                Thread.Sleep(10);
            }
            return done();
        }

        void LogIn(string password)
        {
            gs.UserName = "alice";
            gs.Password = password;
            Assert.True(gs.Open());
        }

        [Fact]
        public void VersionCheck_StopsLoginWhenTheServersTemplateVersionDiffers()
        {
            Bean<LuaScriptMgr>.Instance.lua.DoString("autoEnter = false");
            bool check = AppConfig.debug.versionCheck;
            AppConfig.debug.versionCheck = true;
            try
            {
                server.Settings.Version = "other-1-1";
                LogIn("secret");
                Assert.True(Pump(() => Singleton<Game>.Instance.TmplVersion == "other"));
                Pump(() => false, 30);
                Assert.DoesNotContain("recv 811", server.Log);
            }
            finally
            {
                AppConfig.debug.versionCheck = check;
            }
        }

        [Fact]
        public void KeepAlive_IsAnswered()
        {
            LogIn("secret");
            Assert.True(Pump(() => gs.HasEncryptProtocol));
            Singleton<Game>.Instance.mGameState = GAME_STATE.INGAME;
            gs.HasSentEnterGame = true;
            gs.CheckAliveSignal = true;
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, new proto.KeepAlive());
            gs.SendNetData(5, ms);
            Assert.True(Pump(() => !gs.CheckAliveSignal));
        }

        [Fact]
        public void GameServerCommand_DecodesAsTheClassItsHandlerReads()
        {
            // A game-server command comes out of the decoder as the class its handler casts to.
            MemoryStream body = new MemoryStream();
            body.Write(new byte[] { 0, 29 }, 0, 2);
            Serializer.Serialize(body, new proto.S2CPROTO.NormalMove { id = 7, pos = new proto.S2CPROTO.S2CVector3 { x = 1.5f, y = 2f, z = -3f }, dir = 64, speed = 5, duration = 200 });
            MemoryStream frame = new MemoryStream();
            Serializer.Serialize(frame, new proto.SendData { data = body.ToArray() });
            int idGS, idRpc;
            object msg;
            byte[] luaData;
            Assert.True(ProtocolDecoder.Deserialize(433, frame.ToArray(), out idGS, out idRpc, out msg, out luaData));
            Assert.Equal((int)proto.S2CPROTO.NormalMove.Code, idGS);
            proto.S2CPROTO.NormalMove move = Assert.IsType<proto.S2CPROTO.NormalMove>(msg);
            def.VECTOR3 pos = move.pos;
            Assert.Equal(-3f, pos.z);
            Assert.Equal(200u, move.duration);
            Assert.Null(luaData);
        }
    }
}
