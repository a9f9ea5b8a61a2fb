// The game-server stand-in: a small loopback server for runs and tests, not the real game server.
// It listens on 127.0.0.1 only and speaks the client's wire format: a 6-byte header (big-endian
// ushort type, big-endian int body length) and a protobuf body. It plays the exchange the
// client's login and enter-world code expects:
//   on connect      810 NotifyServerConfig{version, dynVersion} from the settings
//   811 TryUserLoginReq -> 812 TryUserLoginRsp{retcode, userid, cid, nonce}; with retcode 0 then
//                   256 NotifyOnline, and the transforms go on as GNET.IO.NetSession's do:
//                   input RC4, output raw deflate (sync-flushed per frame) then RC4, keyed with
//                   MD5(account + token + (gameChannelStr or "null") + version + nonce). Output
//                   switches when the first encrypted client frame comes, as the client expects.
//                   An unknown account gets 1514 (ERR_AUTH_ACCOUNT_NOT_EXIST), a wrong password
//                   1515 (ERR_AUTH_TOKEN); with isRegister an unknown account is registered first.
//                   A phone's login (with a platform) is the channel SDK's: any account with a
//                   session key is taken (no sign-in service to ask), one with none gets 1515; its
//                   key has "" for no channel code, as the client's phone path keys it.
//   With LinkError set, the game server behind the link is unreachable: on connect the link sends
//                   3 ConnError{errnum=LinkError} in place of 810 (the client then disconnects).
//   200 -> 201      {retcode=3, roles=4 {roleid=1, name=2, occupation=3, gender=4, level=5}}
//   230 -> 231      {retcode=3, roleid=4}
//   270             PlayerSaveConfDataReq: its data (the client's settings blob) is kept
//   402             433 SendData{[0, 10] + SelfShow} and 272 PlayerConfDataNtf{cid, data=the kept blob}; the SelfShow
//                   body holds the arguments of GNetDataFromLua.OnCmdSelfShowInfo as fields 2..25
//                   in their order (playerid=2, posX..posZ=3..5 as floats, level=10, ...); the
//                   host's id is the role id with the player type bits (4 << 48); then 150
//                   (SelfAttribute: maxhp=2, speed=3 as a float), 11 (SelfBriefInfo: level=2, hp=3,
//                   maxhp=4, the arguments of OnCmdSelfBriefInfoLua from field 2) and 50 its skills.
//                   Then its own small world near the host (at 0, 0, 0), each enter command's body
//                   holding the arguments of its GNetDataFromLua function as fields 2.. in order:
//                   20 PlayerEnterCell  another player, OtherPlayerId "bob", profession 1, at (3, 0, 3)
//                   351 NpcEnterCell    a monster MonsterId (template 1, camp 2) at (6, 0, 0), a
//                                       service NPC ServiceNpcId (template 2, camp 1) at (-4, 0, 2)
//                                       and a wolf cub to catch CatchNpcId (template 5, camp 1) at (5, 0, 9)
//                   371 MatterShowInfo  a mine MineId (mine 1) at (0, 0, 6), a drop item DropId at
//                                       (1, 0, 1), a portal PortalId (transmit box 1) at (0, 0, -8)
//                   The templates are the client's data rows (Lua Data/ConstConfig.lua). What they do
//                   next (moves, casts, deaths, leaving) a test sends with SendGSCmd, as a server would.
//                   A message of its own type (251 PlayerLogout ...) a test sends with Send.
//   5               echoed; the host's jobs' commands are answered (AnswerJob)
//   433             the 2-byte big-endian command id is decoded and logged
// Every received frame is logged ("recv <type>", "recv 433 cmd <id>") in Log and on the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GNET.Common;
using GNET.Common.Security;
using ProtoBuf;

namespace GameServer
{
    public class ServerSettings
    {
        /// <summary>0 takes a free port; Server.Port tells which.</summary>
        public int Port;
        public string User = "test";
        public string Password = "test";
        public string Version = "1-1-1";
        /// <summary>The app versions (iOS-Android-Android yueyu) of the client in data/ (its version file).</summary>
        public string DynVersion = "0.1.0-0.1.0-0.1.0";
        public int UserId = 1001;
        public int ZeusId = 1;
        public long RoleId = 10001;
        public string RoleName = "tester";
        /// <summary>The host's id in the world: the role id with the player type bits.</summary>
        public long HostId { get { return (4L << 48) | RoleId; } }
        /// <summary>How long the answer to a login (811) is held, as a busy server's is.</summary>
        public int LoginDelayMs;
        /// <summary>Not 0: the game server is unreachable, and the link answers each connect with this error.</summary>
        public int LinkError;
    }

    public sealed class Server : IDisposable
    {
        public const int ERR_AUTH_ACCOUNT_NOT_EXIST = 1514;
        public const int ERR_AUTH_TOKEN = 1515;
        // The small world's objects (type bits of their ids: player 4, NPC 8, matter 12, << 48).
        public const long OtherPlayerId = (4L << 48) | 2;
        public const long MonsterId = (8L << 48) | 1;
        public const long ServiceNpcId = (8L << 48) | 2;
        public const long CatchNpcId = (8L << 48) | 7;
        public const long MineId = (12L << 48) | 1;
        public const long DropId = (12L << 48) | 2;
        public const long PortalId = (12L << 48) | 3;

        public readonly ServerSettings Settings;
        private readonly List<string> log = new List<string>();
        private readonly List<Connection> connections = new List<Connection>();
        private TcpListener listener;
        private byte[] confData;
        private readonly Dictionary<string, string> accounts = new Dictionary<string, string>();

        public Server(ServerSettings settings)
        {
            Settings = settings;
            accounts[settings.User] = settings.Password;
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Settings.Port);
            listener.Start();
            Thread t = new Thread(Accept);
            t.IsBackground = true;
            t.Start();
            Write("listening on 127.0.0.1:" + Port);
        }

        public string[] Log
        {
            get { lock (log) return log.ToArray(); }
        }

        /// <summary>
        /// Waits until a line of the log equals line, up to timeoutMs.
        /// </summary>
        public bool WaitFor(string line, int timeoutMs)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (log)
            {
                while (!log.Contains(line))
                {
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !Monitor.Wait(log, left))
                        return log.Contains(line);
                }
            }
            return true;
        }

        /// <summary>
        /// Sends a game-server command (type 433) to every client that is online.
        /// </summary>
        public void SendGSCmd(ushort cmd, byte[] body)
        {
            foreach (Connection c in Connections())
                if (c.online)
                    c.SendGSCmd(cmd, body);
        }

        /// <summary>
        /// Sends a message of its own type (not a game-server command: 251 PlayerLogout ...) to every
        /// client that is online.
        /// </summary>
        public void Send(ushort type, byte[] body)
        {
            foreach (Connection c in Connections())
                if (c.online)
                    c.Send(type, body);
        }

        /// <summary>
        /// Drops every client link, as a lost connection does.
        /// </summary>
        public void DropClients()
        {
            foreach (Connection c in Connections())
                c.Close();
        }

        public void Dispose()
        {
            try { listener.Stop(); } catch (Exception) { }
            DropClients();
        }

        private Connection[] Connections()
        {
            lock (connections) return connections.ToArray();
        }

        internal void Write(string line)
        {
            lock (log)
            {
                log.Add(line);
                Monitor.PulseAll(log);
            }
            Console.WriteLine("[GameServer] " + line);
        }

        private void Accept()
        {
            while (true)
            {
                Socket s;
                try { s = listener.AcceptSocket(); }
                catch (Exception) { return; }
                Connection c = new Connection(this, s);
                lock (connections) connections.Add(c);
                Thread t = new Thread(c.Run);
                t.IsBackground = true;
                t.Start();
            }
        }

        private sealed class Connection
        {
            private readonly Server server;
            private readonly Socket socket;
            private readonly object sendLock = new object();
            private Security isec = Security.Create("NULLSECURITY");
            private Security osec = Security.Create("NULLSECURITY");
            private Octets pendingKey;
            private MemoryStream zipped;
            private DeflateStream deflate;
            internal bool online;

            internal Connection(Server server, Socket socket)
            {
                this.server = server;
                this.socket = socket;
            }

            internal void Close()
            {
                try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
                socket.Close();
            }

            internal void Run()
            {
                ServerSettings set = server.Settings;
                if (set.LinkError != 0)
                {
                    Send(3, Serialize(new proto.ConnError { errnum = set.LinkError }));
                    server.Write("sent 3");
                }
                else
                    Send(810, Serialize(new proto.NotifyServerConfig { version = Encoding.UTF8.GetBytes(set.Version), dynVersion = Encoding.UTF8.GetBytes(set.DynVersion) }));
                OctetsStream input = new OctetsStream();
                byte[] buf = new byte[8192];
                try
                {
                    int n;
                    while ((n = socket.Receive(buf)) > 0)
                    {
                        Octets chunk = new Octets(n);
                        chunk.insert(0, buf, 0, n);
                        isec.Update(chunk);
                        input.insert(input.size(), chunk);
                        while (input.remain() >= 6)
                        {
                            input.Begin();
                            int type = input.unmarshal_ushort();
                            int len = input.unmarshal_int();
                            if (input.remain() < len)
                            {
                                input.Rollback();
                                break;
                            }
                            byte[] body = new byte[len];
                            Array.Copy(input.array(), input.position(), body, 0, len);
                            input.position(input.position() + len);
                            input.Commit();
                            OnFrame(type, body);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (!(e is SocketException || e is ObjectDisposedException))
                        server.Write("error " + e.Message);
                }
                server.Write("closed");
                Close();
            }

            private void OnFrame(int type, byte[] body)
            {
                if (pendingKey != null)
                {
                    // The client encrypts only after it has switched its input too.
                    lock (sendLock)
                    {
                        osec = Security.Create("ARCFOURSECURITY");
                        osec.SetParameter(pendingKey);
                        zipped = new MemoryStream();
                        deflate = new DeflateStream(zipped, CompressionLevel.Fastest, true);
                    }
                    pendingKey = null;
                }
                ServerSettings set = server.Settings;
                switch (type)
                {
                    case 433:
                        proto.SendData sd = Serializer.Deserialize<proto.SendData>(new MemoryStream(body));
                        server.Write("recv 433 cmd " + ((sd.data[0] << 8) | sd.data[1]));
                        AnswerJob((sd.data[0] << 8) | sd.data[1], new MemoryStream(sd.data, 2, sd.data.Length - 2));
                        return;
                    case 811:
                        server.Write("recv 811");
                        Thread.Sleep(set.LoginDelayMs);
                        Login(Serializer.Deserialize<proto.TryUserLoginReq>(new MemoryStream(body)));
                        return;
                    case 5:
                        server.Write("recv 5");
                        Send(5, new byte[0]);
                        return;
                    case 200:
                        server.Write("recv 200");
                        Pb role = new Pb().Varint(1, set.RoleId).Bytes(2, Encoding.UTF8.GetBytes(set.RoleName)).Varint(3, 1).Varint(4, 0).Varint(5, 1);
                        Send(201, new Pb().Varint(3, 0).Bytes(4, role.ToArray()).ToArray());
                        return;
                    case 230:
                        server.Write("recv 230");
                        Send(231, new Pb().Varint(3, 0).Varint(4, set.RoleId).ToArray());
                        return;
                    case 270:
                        server.Write("recv 270");
                        server.confData = Serializer.Deserialize<proto.PlayerSaveConfDataReq>(new MemoryStream(body)).data;
                        return;
                    case 402:
                        server.Write("recv 402");
                        Pb show = new Pb().Varint(2, set.HostId).Float(3, 0).Float(4, 0).Float(5, 0).Varint(7, 0).Varint(8, 1).Varint(10, 1).Varint(12, 1).Varint(13, 2);
                        SendGSCmd(10, show.ToArray());
                        // The host's attributes (150): max hit points 5000, speed 6; its brief info (11): level 1,
                        // hit points 5000 of 5000; its skills (50): the normal attack 1001 and 2001, each a 4-byte
                        // id and a level.
                        SendGSCmd(150, new Pb().Varint(2, 5000).Float(3, 6f).ToArray());
                        SendGSCmd(11, new Pb().Varint(2, 1).Varint(3, 5000).Varint(4, 5000).ToArray());
                        SendGSCmd(50, Serialize(new proto.S2CPROTO.SelfSkillData { count = 2, data = new byte[] { 0xE9, 0x03, 0, 0, 1, 0xD1, 0x07, 0, 0, 1 } }));
                        Send(272, Serialize(new proto.PlayerConfDataNtf { cid = (int)set.RoleId, data = server.confData }));
                        SendSmallWorld();
                        return;
                }
                server.Write("recv " + type);
            }

            // The host's jobs, answered from what each command carries: a target is chosen (108); a skill
            // runs (51) and hurts its targets, a simple attack (52) too (104 the damage, 350 the target's
            // hit points left of 100); a pick-up takes the matter (372); a gather starts (373) and ends
            // after its second (374), a gather of an NPC (a catch: the NPC type bits, 8 << 48) with the
            // NPC's death (353, killed by the host, no corpse left); an NPC's service starts (355); a
            // ride mounts the mount asked for, 0 dismounts (686); the entrust stops (851); a revive
            // revives (107) and ends two seconds later (107 type 2, which ends the host's revive).
            private readonly Dictionary<long, int> hitPoints = new Dictionary<long, int>();

            private void AnswerJob(int cmd, MemoryStream body)
            {
                long host = server.Settings.HostId;
                switch ((proto.C2SPROTO.C2SID)cmd)
                {
                    case proto.C2SPROTO.C2SID.ID_CHOOSETARGET:
                        SendGSCmd(108, Serialize(new proto.S2CPROTO.SelfChooseTarget { id = Serializer.Deserialize<proto.C2SPROTO.ChooseTarget>(body).id }));
                        return;
                    case proto.C2SPROTO.C2SID.ID_DOSKILL:
                        proto.C2SPROTO.DoSkill skill = Serializer.Deserialize<proto.C2SPROTO.DoSkill>(body);
                        proto.S2CPROTO.ObjRunSkill run = new proto.S2CPROTO.ObjRunSkill { id = host, skillid = skill.skillid, skillIndex = skill.index };
                        run.targetid.AddRange(skill.target);
                        SendGSCmd(51, Serialize(run));
                        foreach (long target in skill.target)
                            Hurt(target, 20);
                        return;
                    case proto.C2SPROTO.C2SID.ID_DOATTACK:
                        proto.C2SPROTO.DoAttack attack = Serializer.Deserialize<proto.C2SPROTO.DoAttack>(body);
                        SendGSCmd(52, Serialize(new proto.S2CPROTO.ObjRunNormalAttack { id = host, index = attack.index, targetid = attack.target }));
                        Hurt(attack.target, 10);
                        return;
                    case proto.C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER:
                        proto.C2SPROTO.SelfTryPickupMatter pick = Serializer.Deserialize<proto.C2SPROTO.SelfTryPickupMatter>(body);
                        SendGSCmd(372, new Pb().Varint(2, pick.matterid).Varint(3, host).ToArray());
                        return;
                    case proto.C2SPROTO.C2SID.ID_DOCOLLECT:
                        proto.C2SPROTO.DoCollect collect = Serializer.Deserialize<proto.C2SPROTO.DoCollect>(body);
                        SendGSCmd(373, new Pb().Varint(2, host).Varint(3, collect.id).Varint(4, 1000).ToArray());
                        if ((collect.id >> 48) == 8)
                            System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => SendGSCmd(353, Serialize(new proto.S2CPROTO.NpcDeath { npcid = collect.id, killer = host })));
                        else
                            System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => SendGSCmd(374, new Pb().Varint(2, host).Varint(3, 1).ToArray()));
                        return;
                    case proto.C2SPROTO.C2SID.ID_SELFSTARTNPCSERV:
                        SendGSCmd(355, new Pb().Varint(2, Serializer.Deserialize<proto.C2SPROTO.SelfStartNpcServ>(body).id).ToArray());
                        return;
                    case proto.C2SPROTO.C2SID.ID_SELFRIDEMOUNTOVERSEA:
                        int mount = Serializer.Deserialize<proto.C2SPROTO.SelfRideMountOversea>(body).mountid;
                        SendGSCmd(686, new Pb().Varint(2, host).Varint(3, mount).Varint(4, mount != 0 ? 1 : 0).Varint(5, 0).ToArray());
                        return;
                    case proto.C2SPROTO.C2SID.ID_SELFSTOPENTRUST:
                        SendGSCmd(851, Serialize(new proto.S2CPROTO.StopEntrust { id = host }));
                        return;
                    case proto.C2SPROTO.C2SID.ID_NORMALREVIVE:
                        int type = Serializer.Deserialize<proto.C2SPROTO.NormalRevive>(body).reviveType;
                        SendGSCmd(107, Serialize(new proto.S2CPROTO.PlayerRevive { playerid = host, type = type }));
                        System.Threading.Tasks.Task.Delay(2000).ContinueWith(t => SendGSCmd(107, Serialize(new proto.S2CPROTO.PlayerRevive { playerid = host, type = 2 })));
                        return;
                }
            }

            private void Hurt(long target, int damage)
            {
                int left;
                lock (hitPoints)
                {
                    hitPoints[target] = left = Math.Max((hitPoints.TryGetValue(target, out left) ? left : 100) - damage, 0);
                }
                SendGSCmd(104, Serialize(new proto.S2CPROTO.ObjHurtResult { targetid = target, damage = damage }));
                SendGSCmd(350, new Pb().Varint(2, target).Varint(3, left).Varint(4, 100).ToArray());
            }

            private void Login(proto.TryUserLoginReq req)
            {
                ServerSettings set = server.Settings;
                string account = req.account == null ? "" : Encoding.UTF8.GetString(req.account);
                string token = req.token == null ? "" : Encoding.UTF8.GetString(req.token);
                string password;
                lock (server.accounts)
                {
                    if (req.isRegister && !server.accounts.ContainsKey(account))
                    {
                        server.accounts[account] = token;
                        server.Write("registered " + account);
                    }
                    server.accounts.TryGetValue(account, out password);
                }
                // A phone's login (c2s_Login_MobileDevice names its platform) carries the channel SDK's
                // session as its token: taken as the SDK's word for the account, refused when empty.
                bool phone = req.platform != null;
                int retcode = phone ? (token == "" ? ERR_AUTH_TOKEN : 0) : password == null ? ERR_AUTH_ACCOUNT_NOT_EXIST : token != password ? ERR_AUTH_TOKEN : 0;
                proto.TryUserLoginRsp rsp = new proto.TryUserLoginRsp { retcode = retcode };
                if (retcode != 0)
                {
                    Send(812, Serialize(rsp));
                    return;
                }
                byte[] nonce = new byte[16];
                RandomNumberGenerator.Fill(nonce);
                rsp.userid = set.UserId;
                rsp.cid = (int)set.RoleId;
                rsp.nonce = nonce;
                Send(812, Serialize(rsp));
                Send(256, Serialize(new proto.NotifyOnline { userid = set.UserId, zeusid = set.ZeusId, cid = (int)set.RoleId }));

                string channel = req.gameChannelStr == null ? (phone ? "" : "null") : Encoding.UTF8.GetString(req.gameChannelStr);
                string text = account + token + channel + set.Version;
                byte[] all = new byte[text.Length + nonce.Length];
                for (int i = 0; i < text.Length; i++)
                    all[i] = (byte)text[i];
                nonce.CopyTo(all, text.Length);
                Octets key = new Octets(MD5.HashData(all));
                isec = Security.Create("ARCFOURSECURITY");
                isec.SetParameter(key);
                pendingKey = key;
                online = true;
            }

            private void SendSmallWorld()
            {
                Pb other = new Pb().Varint(2, OtherPlayerId).Float(3, 3).Float(4, 0).Float(5, 3).Varint(8, 1).Varint(10, 1).Varint(11, 1).Varint(12, 2).Varint(16, 100);
                SendGSCmd(20, other.Bytes(28, Encoding.UTF8.GetBytes("bob")).ToArray());
                SendGSCmd(351, new Pb().Varint(2, MonsterId).Varint(3, 1).Float(4, 6).Float(5, 0).Float(6, 0).Varint(9, 1).Varint(10, 2).Varint(11, 1).Varint(13, 100).ToArray());
                SendGSCmd(351, new Pb().Varint(2, ServiceNpcId).Varint(3, 2).Float(4, -4).Float(5, 0).Float(6, 2).Varint(9, 1).Varint(10, 1).Varint(13, 100).ToArray());
                SendGSCmd(351, new Pb().Varint(2, CatchNpcId).Varint(3, 5).Float(4, 5).Float(5, 0).Float(6, 9).Varint(9, 1).Varint(10, 1).Varint(13, 100).ToArray());
                SendGSCmd(371, new Pb().Varint(2, MineId).Varint(3, 1).Float(4, 0).Float(5, 0).Float(6, 6).Varint(8, 4).ToArray());
                SendGSCmd(371, new Pb().Varint(2, DropId).Varint(3, 601).Float(4, 1).Float(5, 0).Float(6, 1).Varint(8, 1).ToArray());
                SendGSCmd(371, new Pb().Varint(2, PortalId).Varint(3, 1).Float(4, 0).Float(5, 0).Float(6, -8).Varint(8, 2).ToArray());
            }

            internal void SendGSCmd(ushort cmd, byte[] body)
            {
                byte[] data = new byte[body.Length + 2];
                data[0] = (byte)(cmd >> 8);
                data[1] = (byte)cmd;
                body.CopyTo(data, 2);
                Send(433, Serialize(new proto.SendData { data = data }));
            }

            internal void Send(int type, byte[] body)
            {
                OctetsStream frame = new OctetsStream();
                frame.marshal((ushort)type).marshal(body.Length);
                frame.insert(frame.size(), body, 0, body.Length);
                lock (sendLock)
                {
                    Octets wire = frame;
                    if (deflate != null)
                    {
                        deflate.Write(frame.array(), 0, frame.size());
                        deflate.Flush();
                        wire = new Octets(zipped);
                        zipped.SetLength(0);
                    }
                    osec.Update(wire);
                    try { socket.Send(wire.array(), wire.size(), SocketFlags.None); }
                    catch (Exception) { }
                }
            }

            private static byte[] Serialize<T>(T msg)
            {
                MemoryStream ms = new MemoryStream();
                Serializer.Serialize(ms, msg);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes protobuf fields for the messages the client's Lua decodes, which have no C# class
        /// (tests send such commands with it too).
        /// </summary>
        public sealed class Pb
        {
            private readonly MemoryStream ms = new MemoryStream();

            private void Raw(ulong v)
            {
                while (v >= 0x80)
                {
                    ms.WriteByte((byte)(v | 0x80));
                    v >>= 7;
                }
                ms.WriteByte((byte)v);
            }
            public Pb Varint(int tag, long v)
            {
                Raw((ulong)(tag << 3));
                Raw((ulong)v);
                return this;
            }
            public Pb Float(int tag, float v)
            {
                Raw((ulong)(tag << 3 | 5));
                ms.Write(BitConverter.GetBytes(v), 0, 4);
                return this;
            }
            public Pb Bytes(int tag, byte[] v)
            {
                Raw((ulong)(tag << 3 | 2));
                Raw((ulong)v.Length);
                ms.Write(v, 0, v.Length);
                return this;
            }
            public byte[] ToArray() { return ms.ToArray(); }
        }
    }
}
