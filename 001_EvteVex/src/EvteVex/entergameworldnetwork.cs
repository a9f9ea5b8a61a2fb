/*
 * Defines three small NPC subclasses that set their type and defer to NPC, plus the manager that
 * owns every live NPC. NPCManager keeps NPCs in a dictionary keyed by id and in a parallel key
 * list that fixes the iteration order; every bulk pass walks the list and looks each id up in the
 * dictionary. NPCEnter picks a subclass from the state flag and the monster type, initializes it
 * and adds it to both collections. NPCLeave removes it and either returns a monster to the pool or
 * disposes any other type. The constructor subscribes to setting changes, and Dispose removes that
 * subscription.
 */
using System;
using GNET;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Altar NPC. Apart from its type, it differs from NPC only in how it handles the guild line on
    /// its header.
    /// </summary>
    public class NPCAltar: NPC
    {
        public NPCAltar()
        {
            mNPCType = NPC_TYPE.ALTAR;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override bool Init(ref NpcShowInfo info)
        {
            if (!base.Init(ref info))
                return false;

            return true;
        }

        protected override void SetModelName()
        {
            base.SetModelName();
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();
            // Small altars make no header change in this branch. Other altars set the guild line
            // to an empty string when a header exists.
            if (mNPCCfg != null && mNPCCfg.monster_type == (int)SYS_MONSTER_TYPE.SAMLL_ALTAR)
            {
                HostPlayer host = Game.Instance.GetHostPlayer();
                Bean<Locale>.Instance.GetBaseString("NONE");
            }
            else if (mHeaderPanel != null)
                mHeaderPanel.SetGuild("", true);
        }

        public override bool IsPlayerHeaderVisiable()
        {
            // The header is hidden while the NPC is sneak-hidden, on top of the base rule; the two
            // country-war classes below use the same rule.
            return base.IsPlayerHeaderVisiable() && !IsSneakHide;
        }
    };
    //==========================================================================================
    public class NPCCountryAttack : NPC
    {
        public NPCCountryAttack()
        {
            mNPCType = NPC_TYPE.COUNTRY_WAR_ATTACK;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override bool Init(ref NpcShowInfo info)
        {
            if (!base.Init(ref info))
                return false;

            return true;
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();
        }

        public override bool IsPlayerHeaderVisiable()
        {
            return base.IsPlayerHeaderVisiable() && !IsSneakHide;
        }
    };
    //==========================================================================================
    public class NPCCountryDefend : NPC
    {
        public NPCCountryDefend()
        {
            mNPCType = NPC_TYPE.COUNTRY_WAR_DEFEND;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override bool Init(ref NpcShowInfo info)
        {
            if (!base.Init(ref info))
                return false;

            return true;
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();
        }

        public override bool IsPlayerHeaderVisiable()
        {
            return base.IsPlayerHeaderVisiable() && !IsSneakHide;
        }
    };
    /// <summary>
    /// Owns all client NPCs, keyed by their network id.
    /// </summary>
    public class NPCManager: IDisposable
    {
        /// <summary>
        /// Gives lookup by id. mNPCKeyList holds the same ids in insertion order for iteration, and
        /// every add and remove must update both.
        /// </summary>
        protected Dictionary<UInt64, NPC> mDicNPC;
        List<UInt64> mNPCKeyList;
        /// <summary>
        /// Created lazily by GetNpcContainer and destroyed in Dispose.
        /// </summary>
        protected GameObject mNpcContainer = null;

        /// <summary>
        /// Id of the last NPC whose talk sound played, and the time it played; PlayNpcSound uses
        /// these to throttle repeats.
        /// </summary>
        private UInt64 mLastSpeakNpcID = 0;
        private int mLastSpeakTime = 0;

        public int NPCCount
        {
            get
            {
                if (mDicNPC == null)
                    return 0;

                return mDicNPC.Count;
            }
        }

        public NPCManager()
        {
            mDicNPC = new Dictionary<UInt64, NPC>();
            mNPCKeyList = new List<UInt64>();

            GAME_SETTING data = Bean<Config>.Instance.GameSetting;
            // Must be undone in Dispose; otherwise the setting object's event keeps a reference to
            // this manager and keeps calling it.
            data.OnSettingChanged += OnSettingsChange;
        }

        public void Dispose()
        {
            GAME_SETTING data = Bean<Config>.Instance.GameSetting;
            data.OnSettingChanged -= OnSettingsChange;

            // Every NPC is disposed directly here, monsters included, instead of being returned to
            // the pool as NPCLeave does.
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null)
                        val.Dispose();
                }
            }
            mDicNPC.Clear();
            mNPCKeyList.Clear();

            if (mNpcContainer != null)
            {
                GameObject.Destroy(mNpcContainer);
                mNpcContainer = null;
            }
        }

        public bool OnEnterGameWorld()
        {
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null)
                        val.OnEnterGameWorld();
                }
            }

            return true;
        }

        public bool OnLeaveGameWorld()
        {
            return true;
        }

        protected void OnSettingsChange()
        {
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null)
                        val.OnSettingsChange();
                }
            }
        }

        public NPC GetNPC(UInt64 id)
        {
            NPC npc = null;
            mDicNPC.TryGetValue(id, out npc);
            return npc;
        }

        /// <summary>
        /// Returns null when there is no host. With isNearst false, it returns the first match in
        /// key-list order. Otherwise the smallest DistToHost wins, and the strict comparison keeps
        /// the earlier NPC on ties. For example, two NPCs with the same tid at distances 50 and 30
        /// return the one at 30.
        /// </summary>
        public NPC GetNpcByTID(int tid, bool isNearst = true, bool attackable = false)
        {
            HostPlayer host = Game.Instance.GetHostPlayer();
            if (host == null)
                return null;

            // NPCs at a distance of 10000 or more are never chosen in nearest mode.
            float minDist = 10000.0f;
            NPC retNPC = null;
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val == null || val.TID != tid)
                        continue;

                    if (attackable && !host.AttackableJudge(val.NpcID, false))
                        continue;

                    if (!isNearst)
                        return val;

                    if (val.DistToHost < minDist)
                    {
                        retNPC = val;
                        minDist = val.DistToHost;
                    }
                }
            }
            return retNPC;
        }

        /// <summary>
        /// These are the live collections, not copies. Any change made through them must keep the
        /// dictionary and the list in step.
        /// </summary>
        public Dictionary<UInt64, NPC> AllNPC { get { return mDicNPC; } }
        public List<UInt64> npcKeyList { get { return mNPCKeyList; } }

        protected NPC CreateNPC(ref NpcShowInfo info)
        {
            NPC npc = null;
            // The dummy-player state bit takes precedence over the config. Otherwise the monster
            // type picks the subclass, and an unknown template id returns null.
            if ((info.base_info.state & (uint)AO_STATE.AO_STATE_NPC_DUMMY_PLAYER) != 0)
            {
                npc = new NPCPlayer();
            }
            else
            {
                Int32 tid = info.base_info.templid;
                sys_monster monster = DataContainer.Instance.getsys_monsterById(tid);
                if (monster == null)
                    return null;

                if (monster.monster_type == (int)SYS_MONSTER_TYPE.NPC)
                {
                    npc = new NPCServer();
                }
                else if (monster.monster_type == (int)SYS_MONSTER_TYPE.SAMLL_ALTAR 
                         || monster.monster_type == (int)SYS_MONSTER_TYPE.BIG_ALTAR)
                {
                    npc = new NPCAltar();
                }
                else if (monster.monster_type == (int)SYS_MONSTER_TYPE.COUNTRY_WAR_DEFEND)
                {
                    npc = new NPCCountryDefend();
                }
                else if (monster.monster_type == (int)SYS_MONSTER_TYPE.COUNTRY_WAR_ATTACK)
                {
                    npc = new NPCCountryAttack();
                }
                else
                {
                    // Every other monster type is taken from the pool first, and a new instance is
                    // created only if the pool returns nothing.
                    npc = Bean<ResourceMan>.Instance.GetDisposable<NPCMonster>("NpcMonster_Class");
                    if (npc == null)
                        npc = new NPCMonster();
                }
            }

            if (npc == null)
                return null;

            // When Init fails, the object is disposed and never added, even if it came from the
            // pool.
            if (!npc.Init(ref info))
            {
                npc.Dispose();
                return null;
            }

            return npc;
        }

        protected NPC CreateNpcFromGameObject(GameObject gameObject)
        {
            return null;
        }

        float lastCheckedTime = 0;
        float lastCheckedTime1 = 0;

        /// <summary>
        /// Ticks each NPC once per frame with TimeMan's delta, in key-list order.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null)
                    {
                        val.Update(TimeMan.DeltaTime);
                    }
                }
            }

            // The HUD refresh runs only when IsNeedUpdate allows it.
            if (IsNeedUpdate())
                UpdateNPCHud();
        }

        public void LateUpdate()
        {
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null)
                    {
                        val.LateUpdate();
                    }
                }
            }
        }

        public bool IsNeedUpdate()
        {
            float now = Time.realtimeSinceStartup;
            // The check is rate-limited: it returns early if less than one second of real time has
            // passed since the last accepted check.
            if (now - lastCheckedTime < 1) return false;
            lastCheckedTime = now;

            HostPlayer host = Game.Instance.GetHostPlayer();
            return false;
        }

        public bool NPCEnter(ref NpcShowInfo info)
        {
            if (LogMan.IS_SHOW_DEBUG)
                LogMan.Logout(LogMan.Tag.Debug, "NpcEnter, id: {0} templid: {1} pos: {2} {3} {4}", info.base_info.npcid, info.base_info.templid, info.base_info.posX, info.base_info.posY, info.base_info.posZ);

            // A duplicate id first goes through NPCLeave, so the old object is recycled or
            // disposed. Without this step, Dictionary.Add would throw on the existing key.
            if (null != GetNPC(info.base_info.npcid))
            {
                LogMan.Logout(LogMan.Tag.Debug, "Npc Already Exist: " + info.base_info.npcid);
                NPCLeave(info.base_info.npcid);
            }

            NPC npc = CreateNPC(ref info);
            if (npc == null)
            {
                return false;
            }

            mDicNPC.Add(info.base_info.npcid, npc);
            mNPCKeyList.Add(info.base_info.npcid);
            // Bosses also pass their template id to the Lua side.
            if (npc.IsBoss) 
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.NpcEnterGameWorldCheck_CS", npc.TID);
            }

            return true;
        }

        /// <summary>
        /// Any existing entry for this id is removed from both collections without being disposed
        /// or recycled.
        /// </summary>
        public bool NPCGameObjectEnter(GameObject gameObject, UInt64 nid)
        {
            if (GetNPC(nid) != null)
            {
                mDicNPC.Remove(nid);
                if (mNPCKeyList.Contains(nid))
                    mNPCKeyList.Remove(nid);
            }

            NPC npc = CreateNpcFromGameObject(gameObject);
            if (npc == null)
                return false;

            mDicNPC.Add(nid, npc);
            mNPCKeyList.Add(nid);

            return true;
        }

        public bool NPCLeave(UInt64 idNPC)
        {
            NPC npc = GetNPC(idNPC);
            if (npc != null)
            {
                if (LogMan.IS_SHOW_DEBUG)
                {
                    Vector3 pos = npc.GetPos();
                    LogMan.Logout(LogMan.Tag.Debug, "NpcLeave, id: {0} templid: {1} pos: {2} {3} {4}", npc.NpcID, npc.TID, pos.x, pos.y, pos.z);
                }

                // Monsters go back to the pool under the same key that CreateNPC takes them from;
                // all other types are disposed.
                mDicNPC.Remove(idNPC);
                if (npc.NPCType == NPC_TYPE.MONSTER)
                    Bean<ResourceMan>.Instance.RecycleDisposable<NPCMonster>("NpcMonster_Class", (NPCMonster)npc);
                else
                    npc.Dispose();                

                if (mNPCKeyList.Contains(idNPC))
                    mNPCKeyList.Remove(idNPC);
            }
            // Returns true even when the id is unknown.
            return true;
        }

        public GameObject GetNpcContainer()
        {
            // Created on the first request. NPCMonster.Init calls this to parent every monster's
            // root object.
            if (mNpcContainer == null)
            {
                mNpcContainer = Util.CreateGameObject("NpcContainer", 0, (int)Const.Layer.npc, true);
            }
            return mNpcContainer;
        }

        /// <summary>
        /// The argument is compared with each NPC's template id, not its instance id, so every NPC
        /// of that template refreshes its quest HUD.
        /// </summary>
        public void UpdateNPCHud(int _npcID)
        {
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null && val.TID == _npcID)
                        val.UpdateHudQuest();
                }
            }
        }

        public void UpdateNPCHud()
        {
            for (int i = 0; i < mNPCKeyList.Count; ++i)
            {
                if (mDicNPC.ContainsKey(mNPCKeyList[i]))
                {
                    NPC val = mDicNPC[mNPCKeyList[i]];
                    if (val != null)
                        val.UpdateHudQuest();
                }
            }
        }

        public void PlayNpcSound(NPC npc)
        {
            // Nothing plays when no sound name is configured.
            if (string.IsNullOrEmpty(npc.TalkSoundName))
                return;

            AudioSource ausrc = NGUITools.mListener != null ?  NGUITools.mListener.GetComponent<AudioSource>() : null;
            // A repeat from the same NPC is skipped while less than 30 has passed on
            // TimeMan.CurrentTime, or while the listener's audio source is still playing. For
            // example, if NPC A played at 100, A is skipped at 120, but a different NPC plays
            // right away.
            bool isSameNpcIn30Sec = (mLastSpeakNpcID == npc.NpcID) && ((TimeMan.CurrentTime - mLastSpeakTime) < 30);
            if ((ausrc != null && ausrc.isPlaying && mLastSpeakNpcID == npc.NpcID) || isSameNpcIn30Sec) 
            {
                return;
            }
            npc.PlayTalkSound();
            // Updated only when a sound was actually requested, so skipped calls do not extend the
            // 30 window.
            mLastSpeakNpcID = npc.NpcID;
            mLastSpeakTime = TimeMan.CurrentTime;
        }
    }
}
