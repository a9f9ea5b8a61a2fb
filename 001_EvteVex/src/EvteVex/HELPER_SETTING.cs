/*
 * Holds the helper options and serializes them into the compressed user data: several on/off
 * switches, byte levels and percentages, an 11-slot skill cast order and two long notice ids. Most
 * property setters write only on a real change and then call Game.SaveConfigsToServer; Isverify
 * saves locally instead. Cast-order changes are copied into the host player's behavior agent when
 * a host player exists. Save packs several booleans into flag bytes and Load unpacks them in the
 * same order, so the two must be edited together.
 */
using UnityEngine;
using System.IO;
using EvteVex;

namespace EvteVex
{
    public class HELPER_SETTING
    {
        /// <summary>
        /// Derived from AutoPickupQuality bits 0x01..0x08. It is refreshed only when that
        /// property's setter sees a new value.
        /// </summary>
        public bool[] autoPickupArray = new bool[4];
        private const short VERSION         = 1;
        private bool autoAcceptTeam;        //自动接受组队邀请
        private byte autoAcceptTeamState;   //自动接受组队状态
        private byte autoAcceptFriend;      //自动接受好友 0:全部不接受 1:接受好友 2:全部接受
        private bool autoPickup;            //开启自动拾取
        private byte autoPickupQuality;     //自动拾取的品质
        private bool autoArtifactSkill;     //开启神器技能
        private byte autoDecomposeQuality;  //自动分解掉落的装备品质
        private bool autoRevive;			//开启自动复活
        private bool autoInFB;				//开启自动进副本
        private bool autoUseMedicine;       //开启自动使用药品
        /// <summary>
        /// reserv3..reserv5 are stored in the high bits of the flag byte; Save does not write
        /// reserv0..reserv2.
        /// </summary>
        public bool reserv0;
        public bool reserv1;
        public bool reserv2;
        public bool reserv3;
        public bool reserv4;
        public bool reserv5;                //5号预留
        private byte autoHPPercent;         //自动使用药品hp小于本值
        private byte autoMPPercent;         //自动使用药品mp小于本值
        private byte autoEquipSmelt;        //自动分解(熔炼)等级
        private bool autoAcceptGroup;		//自动同意组队申请
        private bool autoInviteTeam;		//自动邀请组队
        private bool autoAcceptApplyTeam;	//自动同意加入战队申请
        // 挂机技能释放顺序
        private short[] hangCastSkillSequence = new short[11];

        // 挂机提示编号
        private long[] informs  = new long[2];

        private bool mIsverify = false; //防沉迷通知

        /// <summary>
        /// Every setter below compares first, so assigning the current value sends no server save.
        /// </summary>
        public bool AutoAcceptTeam
        {
            get { return autoAcceptTeam; }
            set 
            {
                if (autoAcceptTeam != value)
                {
                    autoAcceptTeam = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public byte AutoAcceptTeamState
        {
            get { return autoAcceptTeamState; }
            set
            {
                if (autoAcceptTeamState != value)
                {
                    autoAcceptTeamState = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public byte AutoAcceptFriend
        {
            get { return autoAcceptFriend; }
            set
            {
                if (autoAcceptFriend != value)
                {
                    autoAcceptFriend = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoPickup
        {
            get { return autoPickup; }
            set 
            {
                if (autoPickup != value)
                {
                    autoPickup = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        /// <summary>
        /// Also rebuilds autoPickupArray from the low four bits: 15 makes all four true, and 5
        /// gives true, false, true, false. Bits above 0x08 stay in the byte but do not affect the
        /// array.
        /// </summary>
        public byte AutoPickupQuality
        {
            get { return autoPickupQuality; }
            set 
            {
                if (autoPickupQuality != value)
                {
                    autoPickupQuality = value;
                    Game.Instance.SaveConfigsToServer(false, false);

                    autoPickupArray[0] = (autoPickupQuality & 0x01) != 0;
                    autoPickupArray[1] = (autoPickupQuality & 0x02) != 0;
                    autoPickupArray[2] = (autoPickupQuality & 0x04) != 0;
                    autoPickupArray[3] = (autoPickupQuality & 0x08) != 0;
                }
            }
        }

        /// <summary>
        /// Turning it on writes 6 into cast slot 0, and turning it off writes -1 there, before the
        /// server save.
        /// </summary>
        public bool AutoArtifactSkill
        {
            get { return autoArtifactSkill; }
            set 
            {
                if (autoArtifactSkill != value)
                {
                    autoArtifactSkill = value;
                    if (autoArtifactSkill)
                    {
                        // 神器技能自动放
                        SetCastSkillSequenc(0, 6);
                    }
                    else
                    {
                        SetCastSkillSequenc(0, -1);
                    }
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        /// <summary>
        /// index is not range-checked and must be 0..10. A skillIndex of 11 or more is ignored
        /// silently, while negatives such as -1 are stored. The host player's HangCastSkillSequence
        /// gets the same value only when a host player exists. No server save happens here.
        /// </summary>
        public void SetCastSkillSequenc(int index, short skillIndex)
        {
            if (skillIndex >= hangCastSkillSequence.Length)
            {
                return;
            }
            hangCastSkillSequence[index] = skillIndex;
            // 修改实际挂机释放技能顺序
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                hostPlayer.BehaviorAgent.HangCastSkillSequence[index] = skillIndex;
            }
        }

        //1~6 技能1~6       如果不释放技能，需要调用SetCastSkillSequenc(int index, -1)来设定
        public short[] GetCastSkillSequence()
        {
            // Returns the live array, so writes made through it skip the host-player copy.
            return hangCastSkillSequence;
        }

		//修改为使用技能index来获取顺序
		public int GetCastSkillSequenceBySkillIndex(int skillIndex)
		{
			// Indexes of 11 or more return -1, the same value used for empty slots; negative
			// indexes throw.
			if (skillIndex >= hangCastSkillSequence.Length) {
				return -1;
			}
			return hangCastSkillSequence [skillIndex];
		}
        public byte AutoDecomposeQuality
        {
            get { return autoDecomposeQuality; }
            set 
            {
                if (autoDecomposeQuality != value)
                {
                    autoDecomposeQuality = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoRevive
        {
            get { return autoRevive; }
            set
            {
                if (autoRevive != value)
                {
                    autoRevive = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoInFB
        {
            get { return autoInFB; }
            set
            {
                if (autoInFB != value)
                {
                    autoInFB = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoUseMedicine
        {
            get { return autoUseMedicine; }
            set
            {
                if (autoUseMedicine != value)
                {
                    autoUseMedicine = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public byte AutoHPPercent
        {
            get { return autoHPPercent; }
            set
            {
                if (autoHPPercent != value)
                {
                    autoHPPercent = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public byte AutoMPPercent
        {
            get { return autoMPPercent; }
            set
            {
                if (autoMPPercent != value)
                {
                    autoMPPercent = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public byte AutoEquipSmelt
        {
            get { return autoEquipSmelt; }
            set
            {
                if (autoEquipSmelt != value)
                {
                    autoEquipSmelt = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoAcceptGroup
        {
            get { return autoAcceptGroup; }
            set
            {
                if (autoAcceptGroup != value)
                {
                    autoAcceptGroup = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoInviteTeam
        {
            get { return autoInviteTeam; }
            set
            {
                if (autoInviteTeam != value)
                {
                    autoInviteTeam = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public bool AutoAcceptApplyTeam
        {
            get { return autoAcceptApplyTeam; }
            set
            {
                if (autoAcceptApplyTeam != value)
                {
                    autoAcceptApplyTeam = value;
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        /// <summary>
        /// Indexes of 2 or more are ignored, and no save is triggered.
        /// </summary>
        public void SetInforms(int index, long mIndex)
        {
            if (index >= informs.Length)
            {
                return;
            }
            informs[index] = mIndex;
        }

        //1~2 挂机提示
        public long[] GetInforms()
        {
            return informs;
        }

        /// <summary>
        /// Persists through Game.SaveGameSettingToLocal rather than the server save, although Save
        /// and Load also carry it in the user data.
        /// </summary>
        public bool Isverify
        {
            get { return mIsverify; }
            set
            {
                if (mIsverify != value)
                {
                    mIsverify = value;
                    Game.Instance.SaveGameSettingToLocal();
                }
            }
        }

        /// <summary>
        /// Assigns most fields directly, so no save is made, except AutoPickupQuality and
        /// AutoDecomposeQuality. Those go through their setters and call SaveConfigsToServer when
        /// the value changes; setting 15 also makes all four pickup flags true. Cast order becomes
        /// slot 0 = -1, slots 1..5 = 4, 3, 2, 1, 0 and slots 6..10 = -1, each copied to the host
        /// player if one exists.
        /// </summary>
        public void Default()
        {
            autoAcceptTeam  = false;
            autoPickup      = false;
            autoRevive      = true;
            autoUseMedicine = true;
            autoInFB        = false;
            AutoPickupQuality   = 15;
            AutoDecomposeQuality= 0;
            autoAcceptFriend    = 0;
            autoAcceptTeamState = 0;
            autoAcceptGroup         = false;
            autoInviteTeam          = false;
            autoAcceptApplyTeam     = false;
            reserv0     = false;
            reserv1     = false;
            reserv2     = false;
            reserv3     = false;
            reserv4     = false;
            reserv5     = false;
            autoHPPercent = 75;
            autoMPPercent = 75;
            autoEquipSmelt = 0;
            autoArtifactSkill = false;
            SetCastSkillSequenc(0, -1);
            SetCastSkillSequenc(1, 4);
            SetCastSkillSequenc(2, 3);
            SetCastSkillSequenc(3, 2);
            SetCastSkillSequenc(4, 1);
            SetCastSkillSequenc(5, 0);
            SetCastSkillSequenc(6, -1);
            SetCastSkillSequenc(7, -1);
            SetCastSkillSequenc(8, -1);
            SetCastSkillSequenc(9, -1);
            SetCastSkillSequenc(10, -1);
            SetInforms(0, 0);
            SetInforms(1, 0);
            mIsverify       = false;
        }

        /// <summary>
        /// Layout: version short, flag byte, seven single bytes (HP, MP, smelt, team state, pickup,
        /// decompose, friend), team flag byte, artifact boolean, 11 shorts, 2 longs and the verify
        /// boolean, 51 bytes in all.
        /// </summary>
        public bool Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return false;
            }

            writer.Write(VERSION);

            // Bits 0x01..0x80 hold autoAcceptTeam, autoPickup, autoUseMedicine, autoInFB,
            // autoRevive, reserv3, reserv4 and reserv5. Defaults, with only revive and medicine
            // on, give 0x14.
            byte tmpA   = 0;
            if (autoAcceptTeam)
            {
                tmpA    |= 0x01;
            }
            if (autoPickup)
            {
                tmpA    |= 0x02;
            }
            if (autoUseMedicine)
            {
                tmpA    |= 0x04;
            }
            if (autoInFB)
            {
                tmpA    |= 0x08;
            }
            if (autoRevive)
            {
                tmpA    |= 0x10;
            }
            if (reserv3)
            {
                tmpA    |= 0x20;
            }
            if (reserv4)
            {
                tmpA    |= 0x40;
            }
            if (reserv5)
            {
                tmpA    |= 0x80;
            }
            writer.Write(tmpA);

            writer.Write(autoHPPercent);
            writer.Write(autoMPPercent);
            writer.Write(autoEquipSmelt);
            writer.Write(autoAcceptTeamState);
            writer.Write(autoPickupQuality);
            writer.Write(autoDecomposeQuality);
            writer.Write(autoAcceptFriend);

            // Only the low three bits are used; all three options off writes 0.
            byte team = 0;
            if (autoAcceptApplyTeam)
            {
                team |= 0x01;   //申请合队
            }
            if (autoAcceptGroup)
            {
                team |= 0x02;   //接受组队
            }
            if (autoInviteTeam)
            {
                team |= 0x04;   //邀请组队
            }
            writer.Write(team);


            writer.Write(autoArtifactSkill);
            for (int i = 0; i < hangCastSkillSequence.Length; i++)
            {
                writer.Write(hangCastSkillSequence[i]);
            }

            for (int i = 0; i < informs.Length; i++)
            {
                writer.Write(informs[i]);
            }
            writer.Write(mIsverify);
            return true;
        }

        /// <summary>
        /// Reads fields in Save's order. Pickup and decompose quality go through their setters, so
        /// a changed value rebuilds the pickup flags and triggers a server save during load. Cast
        /// slots go through SetCastSkillSequenc, which skips values of 11 or more and copies the
        /// rest to the host player.
        /// </summary>
        public bool Load(BinaryReader reader)
        {
            // Only newer versions are refused; older or equal versions are read with the current
            // layout.
            if (reader.ReadInt16() > VERSION)
            {
                return false;
            }
            // Example: 0x14 decodes to medicine and revive on and every other flag off.
            byte autoFlag   = reader.ReadByte();
            autoAcceptTeam  = (autoFlag & 0x01) != 0;
            autoPickup      = (autoFlag & 0x02) != 0;
            autoUseMedicine = (autoFlag & 0x04) != 0;
            autoInFB        = (autoFlag & 0x08) != 0;
            autoRevive      = (autoFlag & 0x10) != 0;
            reserv3         = (autoFlag & 0x20) != 0;
            reserv4         = (autoFlag & 0x40) != 0;
            reserv5         = (autoFlag & 0x80) != 0;

            autoHPPercent       = reader.ReadByte();
            autoMPPercent       = reader.ReadByte();
            autoEquipSmelt      = reader.ReadByte();
            autoAcceptTeamState = reader.ReadByte();
            AutoPickupQuality   = reader.ReadByte();
            AutoDecomposeQuality= reader.ReadByte();
            autoAcceptFriend    = reader.ReadByte();

            byte team      = reader.ReadByte();
            autoAcceptApplyTeam = (team & 0x01) != 0;   //申请合队
            autoAcceptGroup     = (team & 0x02) != 0;   //接受组队
            autoInviteTeam      = (team & 0x04) != 0;   //邀请组队

            autoArtifactSkill = reader.ReadBoolean();
            for (int i = 0; i < hangCastSkillSequence.Length; i++)
            {
                SetCastSkillSequenc(i, reader.ReadInt16());
            }

            for (int i = 0; i < informs.Length; i++)
            {
                SetInforms(i, reader.ReadInt64());
            }
            // Assigned directly, so loading does not call SaveGameSettingToLocal.
            mIsverify  = reader.ReadBoolean();
            return true;
        }

	}
}
