/*
 * Plain data holders for messages the server sends to the client: the client's own state, other
 * players, NPCs, matter, cooldowns, errors and sight changes. Message classes derive from
 * BaseGNetData, which gives them empty dispose and recycle hooks and cache timing. The records
 * they carry, such as NpcShowInfo and PlayerShowInfo, do not derive from it. Show-info records
 * split into a base_info part and an ext_info part, and the list and enter-cell messages wrap
 * those records. Apart from BaseGNetData, the classes hold fields only and do no checking.
 */
using UnityEngine;
using System;
using EvteVex;
using proto;

namespace GNET
{
    // Common========================================================================================================
    public class BaseGNetData : IDisposable, IRecycleable
    {
        /// <summary>
        /// The three hooks do nothing here. Subclasses may override them for disposal and for the
        /// recycle and reuse steps of IRecycleable.
        /// </summary>
        public virtual void Dispose()
        {

        }
        public virtual void OnRecycle()
        {

        }
        public virtual void OnReuse()
        {

        }
        /// <summary>
        /// Twice the ResourceMan CacheTime, read on each access, so it follows any change to that
        /// value.
        /// </summary>
        public float CacheTime
        {
            get { return EvteVex.Bean<EvteVex.ResourceMan>.Instance.CacheTime * 2; }
        }

        /// <summary>
        /// Set from outside; nothing in this class reads it.
        /// </summary>
        public float RecycleTime
        {
            get;
            set;
        }
    }
    // 简要发送给客户端自己信息
    public class SelfBriefInfo : BaseGNetData
    {
        public int level;           // 等级
        public long hp;             // 生命
        public long maxhp;          // 最大生命

        // 扩展属性
        public int fightState;		// 战斗状态
        public int fightValue;      // 战斗力
        public float tiredValue;      //疲劳度
    }

    /// <summary>
    /// Base part of the own character's show info, paired with PlayerExtendInfo inside
    /// SelfShowInfo.
    /// </summary>
    public class _SelfShowInfo
    {
        public UInt64 playerid;      // ID
        public float posX;          // 坐标点
        public float posY;          // 坐标点
        public float posZ;          // 坐标点
        public byte dir;            // 重力方向(8方向)
        public byte gender;         // 性别
        public byte occupation;     // 职业
        public byte country;        // 国籍
        public Int16 level;         // 等级
        public UInt64 exp;           // 经验值
        public UInt64 camp;          // 阵营
        public UInt64 enemy_camp;    // battleCamp中动态设置的敌对对象阵营
        public UInt64 state;         // 活动状态 
        public Int16 pkLevel;       // PK等级
        public UInt64 equipShowInfo; // 配置表Item ID
    }

    // 当前发送自己信息的扩展类
    public class PlayerExtendInfo
    {
        public UInt64 gfx_state = 0;   // 特效状态
        public int guildid = 0;      // 帮派ID
        public byte guildDuty; 		// 帮内职务
        public Int16 titleid1 = 0;     // 称号1索引
        public Int16 titleid2 = 0;     // 称号2索引
        public int mountid = 0;       // 坐骑ID
        public int transid = 0;       // 变身ID
        public int captureid = 0;     // 被抓获召唤兽ID
        public int entrustid = 0;     // 挑战活动中托管外形id
        public byte taskParam1 = 0;     // 任务标记参数1
        public byte taskParam2 = 0;     // 任务标记参数2
        public UInt64 teamid = 0;       // 组队ID
        public UInt64 groupid = 0;	    // 团队ID
        public int protectEndTime = 0; // 进入安全区前的保护时间结束点
        public UInt64 marragePartener = 0; // 配偶ID
    }

    // 告诉客户端自己的显示信息
    public class SelfShowInfo : BaseGNetData
    {
        /// <summary>
        /// Both parts are created with the message, so a reader can fill fields without null
        /// checks.
        /// </summary>
        public _SelfShowInfo base_info = new _SelfShowInfo();
        public PlayerExtendInfo ext_info = new PlayerExtendInfo();
    }

    public class SelfDeath : BaseGNetData
    {
        public Int64 killer;
    }

    public class CDInfo
    {
        public int index;
        public int ms;
        public int interval;
    }
    /// <summary>
    /// index is unsigned here, while CDInfo.index is a signed int.
    /// </summary>
    public class SetCoolDown : BaseGNetData
    {
        public UInt32 index;
        public int cooldown;
    }

    // 客户端属性
    public class ClientAttr : BaseGNetData
    {
        public UInt64 maxhp;          // 最大生命      
        public float speed;        // 速度 
    }

    /// <summary>
    /// Batch of attribute changes. size sits next to datas, but nothing here ties it to
    /// datas.Length, and datas starts as null.
    /// </summary>
    public class SelfIncAttribute : BaseGNetData
    {
        /// <summary>
        /// Not a true union: as a class, both fields have their own storage, and nothing records
        /// which one carries the value for a given index.
        /// </summary>
        public class AttrUnion
        {
            public int int_val;
            public float float_val;
        };

        public class _data
        {
            public byte index;
            /// <summary>
            /// Created with each entry, so value can be written straight away.
            /// </summary>
            public AttrUnion value = new AttrUnion();
        }

        public UInt16 size;
        public _data[] datas;
    };

    // 道具显示信息
    public class _MatterShowInfo
    {
        public UInt64 matterid;    // ID
        public int templid;       // 摸板ID
        public float posX;        // 坐标点
        public float posY;        // 坐标点
        public float posZ;        // 坐标点
        public byte dir;          // 重力方向(8方向)
        public byte matterType;   // 道具类型
    }

    public class MatterExtendInfo
    {
        public UInt64   camp;
        public UInt64   enemy_camp;
        public byte		battleCamp;     // 阵营，用于世界Boss战
    }

    /// <summary>
    /// Pairs the matter record with its camp data; MatterShowInfoAll carries an array of these.
    /// </summary>
    public class MatterShowInfo : BaseGNetData
    {
        public _MatterShowInfo base_info = new _MatterShowInfo();
        public MatterExtendInfo ext_info = new MatterExtendInfo();
    }

    public class MatterShowInfoAll : BaseGNetData
    {
        /// <summary>
        /// Null until filled; its length is the number of matter records.
        /// </summary>
        public MatterShowInfo[] infos;
    }

    /// <summary>
    /// Both ids are signed Int64 here, while _MatterShowInfo.matterid is UInt64.
    /// </summary>
    public class MatterBePickup : BaseGNetData
    {
        public Int64 matterid;
        public Int64 id;
    }

    public class NotifyStartCollect : BaseGNetData
    {
        public Int64 playerid;
        public Int64 mineid;
        public UInt32 duration;
    }

    public class NotifyEndCollect : BaseGNetData
    {
        public Int64 playerid;
        public int isNormalEnd;
    }

    // 战旗的附近的改变了阵营
    public class BattleFlagChangeCampForAround : BaseGNetData
    {
        public int oldCamp;
        public int newCamp;
        public long objectid;
    }
    /// <summary>
    /// instCheckPos is a UnityEngine Vector3, so this message depends on UnityEngine types.
    /// </summary>
    public class NotifySelfInstGateInfo : BaseGNetData
    {
        public int instMapId;
        public Vector3 instCheckPos;
        public int instCheckMapId;
        public int instEndTime;
    }
    public class NotifySelfGainMoneyWithPos : BaseGNetData
    {
        public Vector3 pos;
    }

    public class NotifyPlayerSpouse : BaseGNetData
    {
        public Int64 playerid;
        public Int64 spouseid;
    }
    // NPC显示信息

    public class _NpcShowInfo
    {
        public UInt64 npcid;			  // ID
        public int templid;       // 模板ID
        public float posX;           // 坐标点
        public float posY;           // 坐标点
        public float posZ;           // 坐标点
        public byte dir;            // 重力方向(8方向)
        public byte country;        // 国家
        public Int16 level;          // 等级

        public UInt64 camp;				// 阵营
        public UInt64 enemy_camp;		// battleCamp中动态设置的敌对对象阵营
        public UInt64 state;          // 活动状态  bit[0-4]

        public Int16 hpRatio;
    }

    public class NpcExtendInfo
    {
        //扩展信息
        public UInt64 gfx_state = 0;      // 扩展gfx_state
        public byte occupation;    // 职业
        public UInt64 ownerId;     // 拥有者的Id  主要是神兽
        public byte gender;       //性别
    }

    /// <summary>
    /// The extended part of a bullet record; the wire carries none, so it stays empty.
    /// </summary>
    public class BulletExtendInfo
    {
    }

    /// <summary>
    /// A record, not a message: NpcEnterCell carries one and NpcShowInfoList carries an array of
    /// them.
    /// </summary>
    public class NpcShowInfo
    {
        public _NpcShowInfo base_info = new _NpcShowInfo();
        // 扩展信息
        public NpcExtendInfo ext_info = new NpcExtendInfo();
    }
    public class NpcEnterCell : BaseGNetData
    {
        public NpcShowInfo info = new NpcShowInfo();
    }

    public class NpcShowInfoList : BaseGNetData
    {
        /// <summary>
        /// count stands beside the info array, and nothing keeps the two in step.
        /// </summary>
        public int count;              // 视野其他NPC数
        public NpcShowInfo[] info;    // 视野内其他NPC信息
    }

    /// <summary>
    /// Brief hp data for one NPC, wrapped by NpcBriefMsg.
    /// </summary>
    public class NpcBriefInfo
    {
        public Int64 npcid;
        public Int64 hp;
        public Int64 maxhp;
    }
    public class NpcBriefMsg : BaseGNetData
    {
        public NpcBriefInfo info = new NpcBriefInfo();
    }

    // 角色其他玩家显示信息

    public class _PlayerShowInfo
    {
        public UInt64 playerid;		// ID
        public float posX;			// 坐标点
        public float posY;			// 坐标点
        public float posZ;			// 坐标点
        public byte dir;			// 重力方向(8方向)
        public byte gender;			// 性别
        public byte occupation;		// 职业
        public byte country;		// 国籍
        public Int16 level;			// 等级
        public UInt64 camp;			// 阵营
        public UInt64 enemy_camp;	// battleCamp中动态设置的敌对对象阵营
        public UInt64 state;			// 活动状态  bit[0]:战斗/死亡
        public Int16 pkLevel;		// PK等级
        public UInt64 equipShowInfo;	// 配置表Item ID

        // 下面属性发送给客户端的是 1 - 200之间的数，也就是数据带客户端的百分比数
        public Int16 hpRatio;		// 生命比率
        /// <summary>
        /// The only string in the record; it starts as null.
        /// </summary>
        public string name;		// 角色名字
        public int fightValue;
    }

    /// <summary>
    /// Shares PlayerExtendInfo with SelfShowInfo, so the same extended fields describe both the own
    /// player and other players.
    /// </summary>
    public class PlayerShowInfo
    {
        public _PlayerShowInfo base_info = new _PlayerShowInfo();
        // 扩展信息
        public PlayerExtendInfo ext_info = new PlayerExtendInfo();
    }

    public class PlayerEnterCell : BaseGNetData
    {
        public PlayerShowInfo info = new PlayerShowInfo();  // 其他角色信息
    }

    /// <summary>
    /// Unlike NpcShowInfoList, this carries no count field; the array length is the count.
    /// </summary>
    public class PlayerShowInfoList : BaseGNetData
    {
        public PlayerShowInfo[] info;   // 视野内其他角色
    }

    public class PlayerBriefInfo
    {
        public Int64 playerid;
        public int level;           // 等级
        public Int64 hp;            // 生命
        public Int64 maxhp;         // 最大生命
        // 扩展属性
        public int fightState;		// 战斗状态
    }

    public class PlayerBriefMsg : BaseGNetData
    {
        public PlayerBriefInfo info = new PlayerBriefInfo();
    }


    public class PlayerEquipShowInfo : BaseGNetData
    {
        public Int64 id;
        public Int64 info;
    }

    public class ErrorMsg : BaseGNetData
    {
        public int type;	// 错误类型
    }

    public class SkillErrorMsg : BaseGNetData
    {
        public int type;
    }

    // World------------------------
    public class NoSightList : BaseGNetData
    {
        /// <summary>
        /// Ids arrive here as unsigned 64-bit values, while several other messages use signed Int64
        /// ids, so comparing them needs a cast.
        /// </summary>
        public UInt64[] ids;
    }




    // 功能------------------------------
    public class NotifyDummyPlayerInfo : BaseGNetData
    {
        public Int64 id;
        public string name;
        public Int64 equipShowInfo;	//配置表Item ID
        public Int32 titleid1;     // 称号1索引
        public Int32 titleid2;     // 称号2索引
        public UInt32 countryId;
    }

    public class NotifyDoTransform : BaseGNetData
    {
        public long id;
        public int transId;
    }
}
