/*
 * Lets Lua-side code emit game messages into the client's own protocol pipeline, and holds the
 * server-to-client decoding helpers, an equipment record codec and two protocol handlers. Each
 * GNetDataFromLua method takes a pooled message object from ResourceMan, fills it from its
 * arguments, sends it through ProtocolHandle.SendGameDataFromLua under a fixed numeric id, and
 * then returns the object to the pool. S2C splits a raw server packet into a two-byte command id,
 * read as big-endian, and a protobuf body. It also offers fixed-layout readers that report how
 * many bytes they consumed so they can be chained. EquipData reads and writes one packed binary
 * equipment record, and PrtclHost binds two protocol ids to handlers that update game state.
 */
using System;
using System.IO;
using ProtoBuf;
using EvteVex;
using UnityEngine;
using proto;
namespace GNET
{
    /// <summary>
    /// Every method here follows one sequence: get from the pool by type-name key, construct only
    /// if the pool returns null, assign fields, send, recycle under the same key. A pooled object
    /// keeps whatever it held from its last use, so any field a method does not assign is sent with
    /// its previous value.
    /// </summary>
    public class GNetDataFromLua
    {

        /// <summary>
        /// Passes a message the caller has already built. The caller chooses the id, and nothing is
        /// pooled or recycled here.
        /// </summary>
        public static void SendGameData(int msg, BaseGNetData data)
        {
            ProtocolHandle.SendGameDataFromLua(msg, data);
        }

        public static void OnCmdSelfBriefInfoLua(int level, long hp, long maxhp, int fightState, int fightValue, float tiredValue)
        {
            // The key string must match the one passed to RecycleDisposable below, so the object
            // goes back to the pool it came from.
            SelfBriefInfo data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<SelfBriefInfo>("SelfBriefInfo");
            if (data == null) data = new SelfBriefInfo();

            data.level = level;
            data.hp = hp;
            data.maxhp = maxhp;
            data.fightState = fightState;
            data.fightValue = fightValue;
            data.tiredValue = tiredValue;

            // The send comes before the recycle. Recycling first would return the object to the
            // pool before this message had been passed on.
            ProtocolHandle.SendGameDataFromLua(11, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("SelfBriefInfo", data);
        }

        public static void OnCmdSelfShowInfo(ulong playerid, float posX, float posY, float posZ, byte dir, byte gender, byte occupation, byte country, short level, ulong exp, ulong camp, ulong enemy_camp, ulong state, short pkLevel, ulong equipShowInfo, ulong gfx_state, int guildid, byte guildDuty, int transid, int captureid, byte taskParam1, byte taskParam2, int protectEndTime, ulong marragePartener)
        {
            SelfShowInfo data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<SelfShowInfo>("SelfShowInfo");
            if (data == null) data = new SelfShowInfo();

            // base_info and ext_info are written without a null check, so both fresh and pooled
            // SelfShowInfo objects must already carry these sub-objects, or this line throws.
            data.base_info.playerid = playerid;
            data.base_info.posX = posX;
            data.base_info.posY = posY;
            data.base_info.posZ = posZ;
            data.base_info.dir = dir;
            data.base_info.gender = gender;
            data.base_info.occupation = occupation;
            data.base_info.country = country;
            data.base_info.level = level;
            data.base_info.exp = exp;
            data.base_info.camp = camp;
            data.base_info.enemy_camp = enemy_camp;
            data.base_info.state = state;
            data.base_info.pkLevel = pkLevel;
            data.base_info.equipShowInfo = equipShowInfo;
            data.ext_info.gfx_state = gfx_state;
            data.ext_info.guildid = guildid;
            data.ext_info.guildDuty = guildDuty;
            data.ext_info.transid = transid;
            data.ext_info.captureid = captureid;
            data.ext_info.taskParam1 = taskParam1;
            data.ext_info.taskParam2 = taskParam2;
            data.ext_info.protectEndTime = protectEndTime;
            data.ext_info.marragePartener = marragePartener;


            ProtocolHandle.SendGameDataFromLua(10, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("SelfShowInfo", data);
        }

        public static void OnCmdSelfDeathLua(long killer)
        {
            SelfDeath data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<SelfDeath>("SelfDeath");
            if (data == null) data = new SelfDeath();

            data.killer = killer;

            ProtocolHandle.SendGameDataFromLua(105, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("SelfDeath", data);
        }

        public static void OnCmdSetCoolDownLua(uint index, int cooldown)
        {
            SetCoolDown data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<SetCoolDown>("SetCoolDown");
            if (data == null) data = new SetCoolDown();

            data.index = index;
            data.cooldown = cooldown;

            ProtocolHandle.SendGameDataFromLua(411, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("SetCoolDown", data);
        }

        public static void OnCmdClientAttr(ulong maxhp, float speed)
        {
            ClientAttr data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<ClientAttr>("ClientAttr");
            if (data == null) data = new ClientAttr();

            data.maxhp = maxhp;
            data.speed = speed;

            ProtocolHandle.SendGameDataFromLua(150, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("ClientAttr", data);
        }

        public static void OnCmdSelfIncAttribute(byte index, int intValue, float floatValue)
        {
            SelfIncAttribute data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<SelfIncAttribute>("SelfIncAttribute");
            // The one-element datas array is built only for a new object. A pooled instance is
            // expected to still hold the array and element 0 created here on its first use.
            if (data == null)
            {
                data = new SelfIncAttribute();
                data.size = 1;
                data.datas = new SelfIncAttribute._data[1];
                data.datas[0] = new SelfIncAttribute._data();
            }

            // Only element 0 is ever written, so size stays 1 and each call carries exactly one
            // attribute change.
            data.datas[0].index = index;
            // Both the integer and float forms of the value are filled, leaving it to the receiver
            // to read the one that fits the attribute index.
            data.datas[0].value.int_val = intValue;
            data.datas[0].value.float_val = floatValue;

            ProtocolHandle.SendGameDataFromLua(151, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("SelfIncAttribute", data);
        }

        public static void OnNotifyPlayerSpouse(long playerId, long spouseId)
        {
            // Bean here resolves to the same EvteVex.Bean singleton used elsewhere, through the
            // using directive at the top.
            var data = Bean<ResourceMan>.Instance.GetDisposable<NotifyPlayerSpouse>("NotifyPlayerSpouse");
            if (data == null) data = new NotifyPlayerSpouse();

            data.playerid = playerId;
            data.spouseid = spouseId;
            ProtocolHandle.SendGameDataFromLua(930, data);
            Bean<ResourceMan>.Instance.RecycleDisposable("NotifyPlayerSpouse", data);
        }

        public static void OnCmdMatterShowInfo(ulong matterid, int templid, float posX, float posY, float posZ, byte dir, byte matterType, ulong camp, ulong enemy_camp, byte battleCamp)
        {
            MatterShowInfo data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<MatterShowInfo>("MatterShowInfo");
            if (data == null) data = new MatterShowInfo();

            data.base_info.matterid = matterid;
            data.base_info.templid = templid;
            data.base_info.posX = posX;
            data.base_info.posY = posY;
            data.base_info.posZ = posZ;
            data.base_info.dir = dir;
            data.base_info.matterType = matterType;
            data.ext_info.camp = camp;
            data.ext_info.enemy_camp = enemy_camp;
            data.ext_info.battleCamp = battleCamp;


            ProtocolHandle.SendGameDataFromLua(371, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("MatterShowInfo", data);
        }


        public static void OnCmdMatterBePickupLua(long matterid, long id)
        {
            MatterBePickup data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<MatterBePickup>("MatterBePickup");
            if (data == null) data = new MatterBePickup();

            data.matterid = matterid;
            data.id = id;

            ProtocolHandle.SendGameDataFromLua(372, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("MatterBePickup", data);
        }

        public static void OnCmdNotifyStartCollectLua(long playerid, long mineid, uint duration)
        {
            NotifyStartCollect data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NotifyStartCollect>("NotifyStartCollect");
            if (data == null) data = new NotifyStartCollect();

            data.playerid = playerid;
            data.mineid = mineid;
            data.duration = duration;

            ProtocolHandle.SendGameDataFromLua(373, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NotifyStartCollect", data);
        }

        public static void OnCmdNotifyEndCollectLua(long playerid, int isNormalEnd)
        {
            NotifyEndCollect data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NotifyEndCollect>("NotifyEndCollect");
            if (data == null) data = new NotifyEndCollect();

            data.playerid = playerid;
            data.isNormalEnd = isNormalEnd;

            ProtocolHandle.SendGameDataFromLua(374, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NotifyEndCollect", data);
        }

        public static void OnCmdBattleFlagChangeCampForAroundLua(long objectid, int oldCamp, int newCamp)
        {
            BattleFlagChangeCampForAround data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<BattleFlagChangeCampForAround>("BattleFlagChangeCampForAround");
            if (data == null) data = new BattleFlagChangeCampForAround();

            data.objectid = objectid;
            data.oldCamp = oldCamp;
            data.newCamp = newCamp;

            ProtocolHandle.SendGameDataFromLua(560, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("BattleFlagChangeCampForAround", data);
        }

        public static void OnCmdNotifySelfInstGateInfoLua(int instMapId, int instEndTime, int instCheckMapId, float posX, float posY, float posZ)
        {
            NotifySelfInstGateInfo data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NotifySelfInstGateInfo>("NotifySelfInstGateInfo");
            if (data == null) data = new NotifySelfInstGateInfo();

            data.instMapId = instMapId;
            data.instEndTime = instEndTime;
            data.instCheckMapId = instCheckMapId;
            data.instCheckPos.x = posX;
            data.instCheckPos.y = posY;
            data.instCheckPos.z = posZ;

            ProtocolHandle.SendGameDataFromLua(583, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NotifySelfInstGateInfo", data);
        }

        public static void OnCmdSelfGainMoneyWithPos(float x, float y, float z)
        {
            NotifySelfGainMoneyWithPos data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NotifySelfGainMoneyWithPos>("NotifySelfGainMoneyWithPos");
            if (data == null) data = new NotifySelfGainMoneyWithPos();

            // pos is replaced with a whole new Vector3, whereas NotifySelfInstGateInfo above sets
            // x, y and z one at a time.
            data.pos = new Vector3(x, y, z);

            ProtocolHandle.SendGameDataFromLua(306, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NotifySelfGainMoneyWithPos", data);
        }

        public static void OnCmdNpcEnterCell(ulong npcid, int templid, float posX, float posY, float posZ, byte dir, byte country, short level, ulong camp, ulong enemy_camp, ulong state, short hpRatio, ulong gfx_state, byte occupation, ulong ownerId, byte gender)
        {
            NpcEnterCell data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NpcEnterCell>("NpcEnterCell");
            if (data == null) data = new NpcEnterCell();

            // The nested info.base_info and info.ext_info objects are dereferenced directly, so
            // they must exist on every NpcEnterCell, whether new or pooled.
            data.info.base_info.npcid = npcid;
            data.info.base_info.templid = templid;
            data.info.base_info.posX = posX;
            data.info.base_info.posY = posY;
            data.info.base_info.posZ = posZ;
            data.info.base_info.dir = dir;
            data.info.base_info.country = country;
            data.info.base_info.level = level;
            data.info.base_info.camp = camp;
            data.info.base_info.enemy_camp = enemy_camp;
            data.info.base_info.state = state;
            data.info.base_info.hpRatio = hpRatio;
            data.info.ext_info.gfx_state = gfx_state;
            data.info.ext_info.occupation = occupation;
            data.info.ext_info.ownerId = ownerId;
            data.info.ext_info.gender = gender;

            ProtocolHandle.SendGameDataFromLua(351, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NpcEnterCell", data);
        }

        public static void OnCmdNpcBriefMsgLua(long npcid, long hp, long maxhp)
        {
            NpcBriefMsg data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NpcBriefMsg>("NpcBriefMsg");
            if (data == null) data = new NpcBriefMsg();

            data.info.npcid = npcid;
            data.info.hp = hp;
            data.info.maxhp = maxhp;

            ProtocolHandle.SendGameDataFromLua(350, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NpcBriefMsg", data);
        }

        public static void OnCmdPlayerEnterCell(long playerid, float posX, float posY, float posZ, byte dir, byte gender, byte occupation, byte country, short level, ulong camp, ulong enemy_camp, ulong state, short pkLevel, ulong equipShowInfo, short hpRatio, int fightValue, ulong gfx_state, int guildid, byte guildDuty, short titleid1, short titleid2, int mountid, int transid, int captureid, byte taskParam1, byte taskParam2, string name, int protectEndTime, ulong marragePartener)
        {
            PlayerEnterCell data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<PlayerEnterCell>("PlayerEnterCell");
            if (data == null) data = new PlayerEnterCell();

            // playerid arrives as long and is reinterpreted as ulong. In the default unchecked
            // context a negative id wraps, e.g. -1 becomes 18446744073709551615.
            data.info.base_info.playerid = (ulong)playerid;
            data.info.base_info.posX = posX;
            data.info.base_info.posY = posY;
            data.info.base_info.posZ = posZ;
            data.info.base_info.dir = dir;
            data.info.base_info.gender = gender;
            data.info.base_info.occupation = occupation;
            data.info.base_info.country = country;
            data.info.base_info.level = level;
            data.info.base_info.camp = camp;
            data.info.base_info.enemy_camp = enemy_camp;
            data.info.base_info.state = state;
            data.info.base_info.pkLevel = pkLevel;
            data.info.base_info.equipShowInfo = equipShowInfo;
            data.info.base_info.hpRatio = hpRatio;
            data.info.base_info.fightValue = fightValue;
            data.info.ext_info.gfx_state = gfx_state;
            data.info.ext_info.guildid = guildid;
            data.info.ext_info.guildDuty = guildDuty;
            data.info.ext_info.titleid1 = titleid1;
            data.info.ext_info.titleid2 = titleid2;
            data.info.ext_info.mountid = mountid;
            data.info.ext_info.transid = transid;
            data.info.ext_info.captureid = captureid;
            data.info.ext_info.taskParam1 = taskParam1;
            data.info.ext_info.taskParam2 = taskParam2;
            // name is a reference field, so a pooled object keeps the previous player's name until
            // this line overwrites it.
            data.info.base_info.name = name;
            data.info.ext_info.protectEndTime = protectEndTime;
            data.info.ext_info.marragePartener = marragePartener;

            ProtocolHandle.SendGameDataFromLua(20, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("PlayerEnterCell", data);
        }


        public static void OnCmdPlayerBriefMsgLua(long playerid, int level, long hp, long maxhp, int fightState)
        {
            PlayerBriefMsg data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<PlayerBriefMsg>("PlayerBriefMsg");
            if (data == null) data = new PlayerBriefMsg();

            data.info.playerid = playerid;
            data.info.level = level;
            data.info.hp = hp;
            data.info.maxhp = maxhp;
            data.info.fightState = fightState;

            ProtocolHandle.SendGameDataFromLua(13, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("PlayerBriefMsg", data);
        }

        public static void OnCmdPlayerEquipShowInfoLua(long id, long info)
        {
            PlayerEquipShowInfo data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<PlayerEquipShowInfo>("PlayerEquipShowInfo");
            if (data == null) data = new PlayerEquipShowInfo();

            data.id = id;
            data.info = info;

            ProtocolHandle.SendGameDataFromLua(257, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("PlayerEquipShowInfo", data);
        }

        public static void OnCmdNotifyDoTransformLua(long id, int transId)
        {
            NotifyDoTransform data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NotifyDoTransform>("NotifyDoTransform");
            if (data == null) data = new NotifyDoTransform();

            data.id = id;
            data.transId = transId;

            ProtocolHandle.SendGameDataFromLua(820, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NotifyDoTransform", data);
        }

        public static void OnCmdErrorMsgLua(int type)
        {
            ErrorMsg data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<ErrorMsg>("ErrorMsg");
            if (data == null) data = new ErrorMsg();

            data.type = type;

            ProtocolHandle.SendGameDataFromLua(1, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("ErrorMsg", data);
        }

        public static void OnCmdSkillErrorMsgLua(int type)
        {
            SkillErrorMsg data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<SkillErrorMsg>("SkillErrorMsg");
            if (data == null) data = new SkillErrorMsg();

            data.type = type;

            ProtocolHandle.SendGameDataFromLua(3, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("SkillErrorMsg", data);
        }

        public static void OnCmdNoSightListLua(ulong[] ids)
        {
            NoSightList data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NoSightList>("NoSightList");
            if (data == null) data = new NoSightList();

            // Only the array reference is stored, not a copy. The recycled object goes on
            // referencing the caller's array until the next call replaces it.
            data.ids = ids;

            ProtocolHandle.SendGameDataFromLua(22, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NoSightList", data);
        }

        public static void OnCmdNotifyDummyPlayerInfoLua(long id, string name, long equipShowInfo, int titleid1, int titleid2, uint countryId)
        {
            NotifyDummyPlayerInfo data = EvteVex.Bean<ResourceMan>.Instance.GetDisposable<NotifyDummyPlayerInfo>("NotifyDummyPlayerInfo");
            if (data == null) data = new NotifyDummyPlayerInfo();

            data.id = id;
            // Like ids above, name is stored by reference. A null name is passed straight through.
            data.name = name;
            data.equipShowInfo = equipShowInfo;
            data.titleid1 = titleid1;
            data.titleid2 = titleid2;
            data.countryId = countryId;

            ProtocolHandle.SendGameDataFromLua(357, data);
            EvteVex.Bean<ResourceMan>.Instance.RecycleDisposable("NotifyDummyPlayerInfo", data);
        }
    }

    public static partial class S2C    //GS服务协议
    {
        /// <summary>
        /// Skips the first two bytes, which hold the command id that GetGSCmdId reads, and
        /// deserializes the rest with protobuf-net. For a 10-byte packet the stream covers bytes 2
        /// to 9. Any exception is caught, including a null array or one shorter than two bytes,
        /// which make the MemoryStream arguments invalid. In that case the type, message and stack
        /// trace are logged and a default new T is returned. Callers therefore never get null, but
        /// cannot tell a failed decode from an empty message.
        /// </summary>
        public static T GetGSCmdProtoBuf<T>(byte[] data) where T : class, new()
        {
            try
            {
                return Serializer.Deserialize<T>(new MemoryStream(data, 2, data.Length - 2));
            }

            catch (Exception ex)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "GetGSCmdProtoBuf Failed : {0}, {1}\n{2}", typeof(T).ToString(), ex.Message, ex.StackTrace);
                return new T();
            }
        }

        /// <summary>
        /// Reads the first two bytes as a big-endian unsigned 16-bit id, giving a result from 0 to
        /// 65535. On a little-endian host it swaps data[0] and data[1] in the caller's array, then
        /// reads in host order. For example, bytes 0x01 0x0B become 0x0B 0x01, which reads as
        /// 0x010B = 267. Because the swap is in place, a second call on the same array undoes it
        /// and returns a different id. GetGSCmdProtoBuf skips both bytes, so it is unaffected by
        /// the swap.
        /// </summary>
        public static int GetGSCmdId(byte[] data)
        {
            if (BitConverter.IsLittleEndian)
            {
                byte tmp = data[1];
                data[1] = data[0];
                data[0] = tmp;
            }

            return BitConverter.ToUInt16(data, 0);
        }

        /// <summary>
        /// Contract for the fixed-layout readers: FromBytes decodes from offset start and returns
        /// the number of bytes consumed, so a containing reader can add that count to its own
        /// offset.
        /// </summary>
        public abstract class GSCmdBase
        {
            public abstract int FromBytes(byte[] data, int start);
        }


        #region S2C Structs
        /// <summary>
        /// Packed layout with no padding: three ulongs (24), an int (4), three floats for pos (12),
        /// one byte dir (1), speed, radius and angle (12), three floats for center (12), then
        /// delayTime and moveDistance (8), for 73 bytes in all.
        /// </summary>
        public class _BulletShowInfo : GSCmdBase
        {
            public ulong bulletid;
            public ulong ownerid;
            public ulong targetid;
            public int templid;
            public Vector3 pos;
            public byte dir;
            public float speed;
            public float radius;
            public float angle;
            public Vector3 center;
            public float delayTime;
            public float moveDistance;

            /// <summary>
            /// Every value after dir starts at an odd offset relative to start, which BitConverter
            /// accepts. Values are read in the host's byte order with no swapping. No length check
            /// is made, so fewer than 73 bytes after start make BitConverter throw partway through,
            /// leaving the fields read so far already set.
            /// </summary>
            public override int FromBytes(byte[] data, int start)
            {
                int index = start;

                bulletid = BitConverter.ToUInt64(data, index);
                index += sizeof(ulong);

                ownerid = BitConverter.ToUInt64(data, index);
                index += sizeof(ulong);

                targetid = BitConverter.ToUInt64(data, index);
                index += sizeof(ulong);

                templid = BitConverter.ToInt32(data, index);
                index += sizeof(int);

                // pos is a Vector3 field, not a property, so assigning its components writes
                // directly into the stored struct.
                pos.x = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                pos.y = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                pos.z = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                dir = data[index];
                index++;

                speed = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                radius = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                angle = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                center.x = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                center.y = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                center.z = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                delayTime = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                moveDistance = BitConverter.ToSingle(data, index);
                index += sizeof(float);

                // Returns the byte count consumed, which is always 73 for this layout.
                return (index - start);
            }
        }

        /// <summary>
        /// Sequential layout with Pack = 1 removes padding, so this struct marshals as 10 bytes: 8
        /// for gfx_state plus one byte each for occupation and battle_camp.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct NpcExtendInfo
        {
            public ulong gfx_state;
            public byte occupation;
            public byte battle_camp;           
        }

        public class BulletShowInfo : GSCmdBase
        {
            public _BulletShowInfo base_info;
            public BulletExtendInfo ext_info;

            /// <summary>
            /// Only base_info is decoded from the bytes. ext_info is replaced with a fresh
            /// BulletExtendInfo on each call, so the count returned is just the 73 bytes base_info
            /// consumed.
            /// </summary>
            public override int FromBytes(byte[] data, int start)
            {
                ext_info = new BulletExtendInfo();
                int index = start;

                base_info = new _BulletShowInfo();
                // The nested reader's return value advances index, which is how GSCmdBase readers
                // are meant to be chained.
                index += base_info.FromBytes(data, index);

                return (index - start);
            }
        }

        public class _skill : GSCmdBase
        {
            public uint skillid;
            public byte skillLevel;

            /// <summary>
            /// Five-byte layout: a 4-byte skill id followed by a 1-byte level. It returns 5.
            /// </summary>
            public override int FromBytes(byte[] data, int start)
            {
                int index = start;

                skillid = BitConverter.ToUInt32(data, index);
                index += sizeof(uint);

                skillLevel = data[index];
                index++;

                return (index - start);
            }
        }
      
        #endregion
    }


    /// <summary>
    /// One equipment record in a packed binary form of 90 bytes when the arrays have their default
    /// lengths. FromBytes, ToBytes and WriteToStream must keep the same field order, and GetSize
    /// hard-codes the total.
    /// </summary>
    public class EquipData
    {
        public byte isInit;
        public byte enhanceLev;
        /// <summary>
        /// The array lengths of 4, 5 and 3 must match the fixed loop counts in FromBytes and the
        /// constants in GetSize. ToBytes and WriteToStream loop over the actual Length, so resizing
        /// an array changes their output but not what FromBytes reads.
        /// </summary>
        public int[] gemItemId = new int[4];
        public RandAttr[] randAttr = new RandAttr[5];
        public ushort enhanceFailedCount;
        public int brandLvl;
        public int brandExp;

        public struct BrandSkill
        {
            public short skillType;
            public uint skillId;
            public uint skillLvl;
        }
        public BrandSkill[] brandSkill = new BrandSkill[3];
        public short enchantSuitId;

        public struct RandAttr
        {
            public Int16 attrType;
            public UInt32 attrValue;
        }

        /// <summary>
        /// A null or empty buffer returns at once and leaves every field as it was. The first 48
        /// bytes are mandatory: 2 single bytes, 16 for the gems and 30 for the five attributes. Any
        /// non-empty buffer shorter than that throws from BitConverter. The later sections are read
        /// only when bytes remain, so a 48-byte buffer stops after randAttr and a 50-byte one after
        /// enhanceFailedCount. Sections that are not present keep their previous values instead of
        /// being cleared.
        /// </summary>
        public void FromBytes(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }

            int dataLen = data.Length;
            int pos = 0;
            isInit = data[pos];
            pos += sizeof(byte);
            enhanceLev = data[pos];
            pos += sizeof(byte);
            for (int idx = 0; idx < 4; ++idx)
            {
                gemItemId[idx] = BitConverter.ToInt32(data, pos);
                pos += sizeof(int);
            }
            for (int idx = 0; idx < 5; ++idx)
            {
                // Resetting the array element first clears both fields, and the two assignments
                // below then write into the element in place.
                randAttr[idx] = new RandAttr();
                randAttr[idx].attrType = BitConverter.ToInt16(data, pos);
                pos += sizeof(short);
                randAttr[idx].attrValue = BitConverter.ToUInt32(data, pos);
                // attrValue is a UInt32, and sizeof(int) is the same 4 bytes, so the offset stays
                // correct.
                pos += sizeof(int);
            }
            // Reaching here means pos is 48. Any remaining byte is taken as the start of the
            // 2-byte enhanceFailedCount, so a 49-byte buffer throws.
            if (pos < dataLen)
            {
                enhanceFailedCount = BitConverter.ToUInt16(data, pos);
                pos += sizeof(short);
            }
            // Once this block starts it needs all 40 remaining bytes (4 + 4 + 3 × 10 + 2), ending
            // at offset 90. A buffer of 51 to 89 bytes throws inside it.
            if (pos < dataLen)
            {
                brandLvl = BitConverter.ToInt32(data, pos);
                pos += sizeof(int);
                brandExp = BitConverter.ToInt32(data, pos);
                pos += sizeof(int);
                for (int idx = 0; idx < 3; ++idx)
                {
                    brandSkill[idx] = new BrandSkill();
                    brandSkill[idx].skillType = BitConverter.ToInt16(data, pos);
                    pos += sizeof(short);
                    brandSkill[idx].skillId = BitConverter.ToUInt32(data, pos);
                    pos += sizeof(uint);
                    brandSkill[idx].skillLvl = BitConverter.ToUInt32(data, pos);
                    pos += sizeof(uint);
                }
                enchantSuitId = BitConverter.ToInt16(data, pos);
                pos += sizeof(short);
            }
        }

        /// <summary>
        /// Writes every section unconditionally, so with the default arrays the output is always
        /// the full 90-byte form that GetSize reports. A null array adds no bytes. BinaryWriter
        /// always writes little-endian, while FromBytes reads in host order, so the round trip
        /// matches only on little-endian hosts.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(isInit);
            writer.Write(enhanceLev);
            if (gemItemId != null)
            {
                for (int idx = 0; idx < gemItemId.Length; ++idx)
                {
                    writer.Write((int)gemItemId[idx]);
                }
            }

            if (randAttr != null)
            {
                for (int idx = 0; idx < randAttr.Length; ++idx)
                {
                    writer.Write((Int16)randAttr[idx].attrType);
                    writer.Write((UInt32)randAttr[idx].attrValue);
                }
            }
            // The casts fix the width of each value so that the written sizes match the reads in
            // FromBytes: 2 bytes here, then 4 and 4.
            writer.Write((UInt16)enhanceFailedCount);
            writer.Write((int)brandLvl);
            writer.Write((int)brandExp);
            if (brandSkill != null)
            {
                for (int idx = 0; idx < brandSkill.Length; ++idx)
                {
                    writer.Write((Int16)brandSkill[idx].skillType);
                    writer.Write((UInt32)brandSkill[idx].skillId);
                    writer.Write((UInt32)brandSkill[idx].skillLvl);
                }
            }
            writer.Write((Int16)enchantSuitId);
            // ToArray copies only the bytes written, not the stream's spare capacity.
            return stream.ToArray();
        }

        /// <summary>
        /// Writes the same byte sequence as ToBytes into a writer the caller owns. It neither
        /// flushes nor disposes the writer, and a null writer is ignored without writing anything.
        /// </summary>
        public void WriteToStream(BinaryWriter writer)
        {
            if (writer == null)
                return;

            writer.Write(isInit);
            writer.Write(enhanceLev);
            if (gemItemId != null)
            {
                for (int idx = 0; idx < gemItemId.Length; ++idx)
                {
                    writer.Write((int)gemItemId[idx]);
                }
            }

            if (randAttr != null)
            {
                for (int idx = 0; idx < randAttr.Length; ++idx)
                {
                    writer.Write((Int16)randAttr[idx].attrType);
                    writer.Write((UInt32)randAttr[idx].attrValue);
                }
            }
            writer.Write((UInt16)enhanceFailedCount);
            writer.Write((int)brandLvl);
            writer.Write((int)brandExp);
            if (brandSkill != null)
            {
                for (int idx = 0; idx < brandSkill.Length; ++idx)
                {

                    writer.Write((Int16)brandSkill[idx].skillType);
                    writer.Write((UInt32)brandSkill[idx].skillId);
                    writer.Write((UInt32)brandSkill[idx].skillLvl);
                }
            }
            writer.Write((Int16)enchantSuitId);
        }

        /// <summary>
        /// A constant 1 + 1 + 16 + 30 + 2 + 4 + 4 + 30 + 2 = 90. It is based on the default array
        /// lengths, not on the arrays the instance currently holds.
        /// </summary>
        public Int32 GetSize()
        {
            return 1 + 1 + 4 * 4 + 5 * (2 + 4) + 2 + 4 + 4 + 3 * (2 + 4 + 4) + 2;
        }
    }

    /// <summary>
    /// Binds protocol ids to handlers that receive an already-decoded object. Each handler returns
    /// 0 when the object is not the type it expects and 1 when it has handled it.
    /// </summary>
    class PrtclHost
    {
        public static void RegisterPrtHandler()
        {
            // Each registration pairs a protocol enum value, cast to int, with a handler of
            // signature int(object).
            ProtocolHandle.RegisterHandler((int)GNET.PROTOCOL.GS_MSG_REGIONINFO, NotifyRegionInfoHandler);
            ProtocolHandle.RegisterHandler((int)GNET.PROTOCOL.MSG_COUNTRYWARCHAT_RSP, NotifyCountryWarChatRsp);
        }

        public static int NotifyRegionInfoHandler(object dlMsg)
        {
            // The as cast yields null for any other type or a null argument, and the handler then
            // returns 0 without side effects.
            NotifyRegionInfo notifyRegionInfo = dlMsg as NotifyRegionInfo;

            if (notifyRegionInfo == null)
                return 0;

            // The region index is stored only while a host player exists. With no host player the
            // value is dropped, yet the handler still returns 1.
            if (EvteVex.Singleton<EvteVex.Game>.Instance.GetHostPlayer() != null)
                EvteVex.Singleton<EvteVex.Game>.Instance.mLocalCountryID = notifyRegionInfo.region_index;

            return 1;
        }

        public static int NotifyCountryWarChatRsp(object data)
        {
            CountryWarChatRsp rsp = data as CountryWarChatRsp;

            if (rsp == null)
                return 0;

            // content is raw bytes decoded as UTF-8, so invalid sequences turn into replacement
            // characters and a null array throws. playerid is reinterpreted as ulong, and a
            // negative id wraps the same way as in OnCmdPlayerEnterCell.
            Singleton<Game>.Instance.CountryWarChatMan.AddChatString(rsp.selfCountry, rsp.enemyCountry, (ulong)rsp.playerid, System.Text.Encoding.UTF8.GetString(rsp.content));
            return 1;
        }
    }
}
