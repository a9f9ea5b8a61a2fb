/*
 * Static lookup tables and helpers for how players are shown. The tables cover default skins,
 * weapons, skeleton names, weapon attach points, name colors, animator parameter names with
 * precomputed hashes, and animator layer names. All of them are indexed by enum values cast to
 * int. The helpers map profession, gender and skin to table entries, strip a skill-action prefix
 * to get a skill id, and unpack a packed 64-bit equipment-show value into three ids.
 * CountryWarChatManager keeps a FIFO of country-war chat entries and recycles the entry objects
 * through a pool.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;




/// <summary>
/// 玩家表现层的一些接口，屏蔽实现细节
/// </summary>
namespace EvteVex
{
    public static class PlayerUtil
    {

        /// <summary>
        /// Three-entry table whose index 0 maps to CHARACTER_SKIN.NONE.
        /// </summary>
        public  static CHARACTER_SKIN[] EquipShowSkinMap = new CHARACTER_SKIN[]
        {
            CHARACTER_SKIN.NONE,
            CHARACTER_SKIN.BODY,
            CHARACTER_SKIN.CLOAK,
        };

        /// <summary>
        /// 获取默认皮肤
        /// </summary>
        /// <param name="profession"></param>
        /// <param name="gender"></param>
        /// <param name="skin"></param>
        /// <returns></returns>
        public static string GetDefaultSkin(PROFESSION profession, PLAYER_GENDER gender, CHARACTER_SKIN skin)
        {
            // Four entries per profession: gender selects a pair and skin selects within it. With
            // int values profession 1, gender 1 and skin 0, the index is 4 + 2 + 0 = 6, which
            // holds "ce_hum_war_f004". Values outside the table throw IndexOutOfRangeException.
            int index = (int)profession * 2 * 2 + (int)gender * 2 + (int)skin;
            return DefaultSkin[index];
        }



        public static string GetDefaultWeapon(PROFESSION profession, PLAYER_GENDER gender)
        {
            // Indexed first by profession, then by gender. Some entries hold two comma-separated
            // model names in a single string.
            return DefaultWeapon[(int)profession][(int)gender];
        }

        const string skillActionNamePrefix = "combat_skill";
        public static bool IsFashion(EQUIP equip)
        {
            // An inclusive range check, so it only works while the fashion slots are contiguous in
            // EQUIP between EQUIP_FASHION1 and EQUIP_FASHION2.
            if ((int)equip >= (int)EQUIP.EQUIP_FASHION1 && (int)equip <= (int)EQUIP.EQUIP_FASHION2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Every second entry is empty, so each odd skin index of each gender resolves to an empty
        /// string.
        /// </summary>
        private static String[] DefaultSkin = new String[]
			{
                "ce_dwa_com_m001",
                 "",//dwarf_m_gender

                "ce_dwa_com_m001",
                 "",//dwarf_feminine_gender

                "ce_hum_war_m004",
                "",
				"ce_hum_war_f004",
                "",//warrior


				"ce_elf_ass_m004",
                "",
				"ce_elf_ass_f004",
                "",//assassin

				"ce_elf_arc_m004",
                "",
				"ce_elf_arc_f004",
                "",//archer
				
				"ce_hum_mag_m001",
                "",
				"ce_hum_mag_f001",
                "",//mage

				"ce_hob_bar_m002",
                "",
				"ce_hob_bar_f004",
                ""//barman
			};

        private static String[][] DefaultWeapon = new String[][]
            {
                new String[]{"cw_dwa_com004","cw_dwa_com004"},//dummy

                new String[]{"cw_hum_war004_01,cw_hum_war004_02","cw_hum_war004_01,cw_hum_war004_02"},//war

                new String[]{"cw_elf_ass004_01,cw_elf_ass004_02","cw_elf_ass004_01,cw_elf_ass004_02"},//assassin

                new String[]{"cw_elf_arc004","cw_elf_arc004"},//archer
                
                new String[]{"cw_hum_mag004","cw_hum_mag004"},//mage

                new String[]{"cw_hob_bar004","cw_hob_bar004"},//barman
            };

        //骨骼名规则: xxx_m 为男，xxx_f 为女
        public static String[][] SkeletonFiles = new String[][]
			{
                //矮人
                new String[]{"dwarf_m", "dwarf_m"},
				//骑士（男)，骑士（女)
                new String[]{"hum_war_m", "hum_war_f"},
				//刺客（男)，刺客（女)
                new String[]{"elf_ass_m", "elf_ass_f"},
				//精弓（男），精弓（女）
                new String[]{"elf_arc_m", "elf_arc_f"},
				//法师（男），法师（女）
                new String[]{"hum_mag_m", "hum_mag_f"},
				//奶牛（男），奶牛（女）
                new String[]{"hob_bar_m", "hob_bar_f"},
			};

        //挂载点的名字 _L是左手 _R是右手

        /// <summary>
        /// 武器挂载点1
        /// </summary>
        public static String[][] WeaponAttachPoint_01 = new String[][]
			{
                //矮人
                new String[]{"HH_w_R",  "HH_w_R"},
				//骑士 男,女
                new String[]{"HH_w_R",  "HH_w_R"},
				//刺客 男,女
                new String[]{"HH_w_R",  "HH_w_R"},
				//弓箭手 男,女
                new String[]{"HH_w_R",  "HH_w_R"},
				//法师 男,女
                new String[]{"HH_w_R",  "HH_w_R"},
				//奶牛 男,女
                new String[]{"HH_w_R",  "HH_w_R"}
			};

        /// <summary>
        /// 武器挂载点2
        /// </summary>
        public static String[][] WeaponAttachPoint_02 = new String[][]
			{
                //矮人
                new String[]{"HH_w_L",      "HH_w_L"},
				//骑士
                new String[]{"HH_w_L",      "HH_w_L"},
				//刺客
                new String[]{"HH_w_L",      "HH_w_L"},
				//弓箭手
                new String[]{"HH_w_L",      "HH_w_L"},
				//法师
                new String[]{"HH_w_L",      "HH_w_L"},
				//奶牛
                new String[]{"HH_w_L",      "HH_w_L"},
			};

        /// <summary>
        /// Picked by position, so reordering entries changes the colors callers get.
        /// </summary>
        public static Color[] NAMECOLS = new Color[]
		{
			new Color32(0xFF, 0xC0, 0x00, 0xFF),	// 黄色
			new Color32(0xFF, 0x00, 0x00, 0xFF),	// 红色
			new Color32(0xFF, 0xFF, 0xFF, 0xFF),	// 白色
			new Color32(0x00, 0x64, 0xFF, 0xFF),	// 蓝色
			new Color32(0x1C, 0xFA, 0x06, 0xFF),	// 绿色
			new Color32(0xFF, 0xA2, 0x00, 0xFF),	// 橙色
			new Color32(0xF6, 0x00, 0x75, 0xFF),    // 粉
			new Color32(0x28, 0xD5, 0xFF, 0xFF),	// 淡蓝
            new Color(1, 0.84313726f, 0),
            Color.green,
            new Color32(0xFF, 0xD2, 0x0F, 0xFF),
		};

        /// <summary>
        /// Must stay in the same order and length as ID_HASH_ParamName, because entry i of that
        /// array is the hash of name i.
        /// </summary>
        public static String[] ParamName = new String[]
		{
			"isDebuging",
			"speed",
			"xSpeed",
			"ySpeed",
			"zSpeed",
			"skill_id",
			"newSkillTrigger",
			"skillInterruptTrigger",
			"isDead",
			"dyingTrigger",
			"reviveTrigger",
			"autoType",
            "isGathering",
            "isRooting",
            "isRiding",
			// add CD action
 			"simpleAction",
         	"simpleActionTrigger",
            "isWeaponReady",
			"isLockingTarget",
            "isOnGround",
            "isHitDown",
            "hitDownTrigger",
            "rideTrigger",
            "isHitFly",
            "hitFlyTrigger",
            "profession",
            "isFlying",
            "flyTrigger",
		};

        /// <summary>
        /// Hashes are computed once at static initialization with Animator.StringToHash, so
        /// per-frame Animator calls can pass int ids.
        /// </summary>
        public static int[] ID_HASH_ParamName = new int[]
        {
             Animator.StringToHash("isDebuging"),
			Animator.StringToHash("speed"),
			Animator.StringToHash("xSpeed"),
			Animator.StringToHash("ySpeed"),
			Animator.StringToHash("zSpeed"),
			Animator.StringToHash("skill_id"),
			Animator.StringToHash("newSkillTrigger"),
			Animator.StringToHash("skillInterruptTrigger"),
			Animator.StringToHash("isDead"),
			Animator.StringToHash("dyingTrigger"),
			Animator.StringToHash("reviveTrigger"),
			Animator.StringToHash("autoType"),
            Animator.StringToHash("isGathering"),
            Animator.StringToHash("isRooting"),
            Animator.StringToHash("isRiding"),
        // add CD action
			Animator.StringToHash("simpleAction"),
			Animator.StringToHash("simpleActionTrigger"),
            Animator.StringToHash("isWeaponReady"),
            Animator.StringToHash("isLockingTarget"),
            Animator.StringToHash("isOnGround"),
            Animator.StringToHash("isHitDown"),
            Animator.StringToHash("hitDownTrigger"),
            Animator.StringToHash("rideTrigger"),
            Animator.StringToHash("isHitFly"),
            Animator.StringToHash("hitFlyTrigger"),
            Animator.StringToHash("profession"),
            Animator.StringToHash("isFlying"),
            Animator.StringToHash("flyTrigger"),
        };

        //动画层名字
        private static string[] playerAnimLayerName = new string[]
        {
            "StandLayer",
            "MoveLayer",
            "SimpleActionLayer",
            "MixableSkillLayer0",
            "MixableSkillLayer1",
            "MixableSkillLayer2",
            "MixableSkillLayer3",
            "MixableSkillLayer4",
            "MixableSkillLayer5",
            "MixableSkillLayer6",
            "DownMoveLayer",
            "RidingLayer",
            "SkillLayer0",                      //主动技能
            "SkillLayer1",                      //主动技能
            "SkillLayer2",                      //主动技能
            "SkillLayer3",                      //主动技能
            "SkillLayer4",                      //主动技能
            "SkillLayer5",                      //主动技能
            "SkillLayer6",                      //主动技能
            "ContinuedActionLayer",
            "AutoLayer",                        //自动循环的动作层
            "DeadLayer",                        //死亡附加动作
            "DebugLayer"                        //调试专用层
        };

        #region 动画相关

        /// <summary>
        /// 获取动画层名字
        /// </summary>
        public static string GetAnimLayerName(ANIMATOR_LAYER layer)
        {
            // Indexed by the ANIMATOR_LAYER value, so that enum's order must match this array.
            return playerAnimLayerName[(int)layer];
        }

        /// <summary>
        /// 获取动作名对应的技能id(技能动作专用，非技能动作返回0)
        /// </summary>
        public static int GetAnimParamSkillID(string skillAction)
        {
            // TrimStart removes any leading characters from the set in "combat_skill", not the
            // exact prefix. For example, "combat_skill1203" becomes "1203", which parses to 1203.
            // A text that fails to parse leaves result at 0.
            skillAction = skillAction.TrimStart(skillActionNamePrefix.ToCharArray());
            int result = 0;
            Int32.TryParse(skillAction, out result);
            return result;
        }
        /// <summary>
        /// 解析服务器下发struct_player_assistant::smal_equip_show_info_t的结果(选出装备显示类型，装备服饰id，装备服饰+幻化武器id)
        /// </summary>
        /// <param name="equipShowInfo"></param>
        /// <param name="result"></param>
        public static bool AnalysisIllusionServerData(UInt64 equipShowInfo, int[] result)
        {
            // result must be a caller-allocated array of exactly three ints; anything else logs an
            // error and returns false.
            if (result == null || result.Length != 3)
            {
                LogMan.Logout(LogMan.Tag.Error, "AnalysisIllusionServerData result's length is not matched");
                return false;
            }
            // Bits 34 to 39 hold a 6-bit part. Bits 4 to 33 hold three 10-bit ids, and bits 0 to 3
            // are ignored.
            int illusionWeaponPart = (int)(0x3FUL & (equipShowInfo >> 34));
            UInt64 normalPart = equipShowInfo >> 4;
            for (int i = 0; i < 3; ++i)
            {
                result[i] = (int)(0x3FFL & (normalPart >> i * 10));
            }
            // The 6-bit part is packed above result[0]'s 10 bits. For example, an id of 5 with a
            // part of 2 gives 5 | (2 << 10) = 2053.
            result[0] |= (illusionWeaponPart << 10);
            return true;
        }
        #endregion

    }

    public class CountryWarChatManager:IDisposable
    {
        public class CountryWarChat
        {
            public int    selfCountry ;
            public int    enemyCountry ;
            public UInt64 playerId;
            public string content;
        }
        /// <summary>
        /// Spare entry objects; entries return here after GetChat reads them.
        /// </summary>
        private Queue<CountryWarChat> _mChatPool ;
        /// <summary>
        /// Pending chats in arrival order, held to at most 100 entries by AddChatQueue.
        /// </summary>
        private Queue<CountryWarChat> _mChatQueue ;
        private const int chatStrQueueDefaultLen = 100;
        public CountryWarChatManager()
        {
            _mChatPool  = new Queue<CountryWarChat>(chatStrQueueDefaultLen);
            _mChatQueue = new Queue<CountryWarChat>();
        }
        public void AddChatString( int slefCountryId , int enemyCountryId , UInt64 playerId , string str ) 
        {
            // Refills the pool whenever it is empty, so the Dequeue below always has an entry.
            ResizePoolNum();
            CountryWarChat temp = _mChatPool.Dequeue();
            temp.selfCountry = slefCountryId;
            temp.enemyCountry = enemyCountryId;
            temp.playerId = playerId;
            temp.content = str;
            AddChatQueue(temp);
        }
        private void AddChatQueue( CountryWarChat temp)
        {
            if (_mChatQueue.Count >= chatStrQueueDefaultLen)
            {
                // At 100 pending entries, the whole backlog is dropped before the new one is
                // added. The dropped entries do not go back to the pool.
                _mChatQueue.Clear();
            }

            _mChatQueue.Enqueue(temp);
        }
        private void ResizePoolNum()
        {
            // Adds 100 fresh entries only when the pool is completely empty.
            if (_mChatPool.Count == 0)
            {
                for(int i = 0 ; i < chatStrQueueDefaultLen ; ++i )
                {
                    _mChatPool.Enqueue(new CountryWarChat());
                }
            }
        }

        /// <summary>
        /// 获取聊天消息，搜索得出阵营和玩家信息
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="selfCountryId"></param>
        /// <param name="enemyCountryId"></param>
        /// <param name="content"></param>
        public void GetChat(out UInt64 playerId ,out int selfCountryId,out int enemyCountryId ,out string content)
        {
            // With nothing queued, every output is zero and content is null; IsQueueEmpty tells
            // this case apart from a real message.
            if (_mChatQueue.Count == 0)
            {
                playerId = 0;
                selfCountryId = 0;
                enemyCountryId = 0;
                content = null;

                return ;
            }
            CountryWarChat tempChat = _mChatQueue.Dequeue();
            selfCountryId = tempChat.selfCountry;
            enemyCountryId = tempChat.enemyCountry;
            playerId = tempChat.playerId;
            content = tempChat.content;
            // The entry is recycled after its fields are copied out, and its content reference
            // stays until the entry is reused.
            _mChatPool.Enqueue(tempChat);
        }
        public void Clear ()
        {
            // The next AddChatString refills the pool, so the manager stays usable after Clear and
            // Dispose.
            _mChatPool.Clear();
            _mChatQueue.Clear();
        }

        public bool IsQueueEmpty()
        {
            return _mChatQueue.Count == 0 ;
        }

        public void ClearQueue()
        {
            _mChatQueue.Clear();
        }
        public void Dispose()
        {
            Clear();
        }
    }
}
