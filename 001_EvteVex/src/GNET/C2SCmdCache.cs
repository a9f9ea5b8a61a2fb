/*
 * Throttles client-to-server game commands by command ID so that repeated input does not flood the
 * server. Init gives each throttled ID a Counter with its own period. Update advances all counters
 * by the real frame delta, then lets the pickup, gather and attribute paths each send at most one
 * deferred command. Pickup and gather requests are queued and deduplicated by matter id, and an
 * attribute request is held as a single pending flag. Target, skill, attack and NPC calls are sent
 * at once when their counter is full and dropped otherwise. Init must run before RemoveAllCmds,
 * which indexes the dictionary directly.
 */
using System;
using System.Collections.Generic;
using proto;
using C2SPROTO = proto.C2SPROTO;
using EvteVex;

namespace GNET
{
    public class C2SCmdCache
    {
        /// <summary>
        /// Registers seven throttled IDs. Each period is in the tick units Update adds, for example
        /// 50 for skills against 2000 for attribute requests. Each key goes into both the
        /// dictionary and the key list, and Update walks the list.
        /// </summary>
        public bool Init()
        {
            {
                Counter cntr = new Counter();
                cntr.Period = 500;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 500;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_DOCOLLECT] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_DOCOLLECT);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 100;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_CHOOSETARGET] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_CHOOSETARGET);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 2000;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_GETSELFATTR] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_GETSELFATTR);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 50;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_DOSKILL] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_DOSKILL);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 100;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_DOATTACK] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_DOATTACK);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 1000;
                cntr.Reset(true);
                mDicCounters[(ushort)C2SPROTO.C2SID.ID_SELFDONPCSERV] = cntr;
                mCounterKeyList.Add((ushort)C2SPROTO.C2SID.ID_SELFDONPCSERV);
            }

            return true;
        }
        /// <summary>
        /// Drops every queued and pending pickup, gather and attribute request, and resets those
        /// three counters the same way Init does. The target, skill, attack and NPC counters keep
        /// their state.
        /// </summary>
        public void RemoveAllCmds()
        {
            mLastPickUpCmd = null;
            mPickUpCmds.Clear();
            mDicCounters[(ushort)C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER].Reset(true);
            mLastGatherMineCmd = null;
            mGatherMineCmds.Clear();
            mDicCounters[(ushort)C2SPROTO.C2SID.ID_DOCOLLECT].Reset(true);
            mIsGetAttr = false;
            mDicCounters[(ushort)C2SPROTO.C2SID.ID_GETSELFATTR].Reset(true);
        }
        /// <summary>
        /// Call once per frame: the counters advance first so that the drain steps below see this
        /// frame's elapsed time.
        /// </summary>
        public void Update()
        {
            UInt32 delTick = TimeMan.RealDeltaTick;
            for (int i = 0; i < mCounterKeyList.Count; ++i)
            {
                if (mDicCounters.ContainsKey(mCounterKeyList[i]))
                {
                    Counter cntr = mDicCounters[mCounterKeyList[i]];
                    if (cntr != null)
                    {
                        cntr.IncCounter(delTick);
                    }
                }
            }
            // Each drain sends at most one command per call, so a queue of three pickups needs
            // three full periods to empty.
            CmdPickUpMatter_Cached();
            CmdGatherMine_Cached();
            CmdGetAttr_Cached();
        }
        /// <summary>
        /// Returns null for an ID that Init did not register, and callers treat a missing counter
        /// as never throttling.
        /// </summary>
        private Counter GetCounter(C2SPROTO.C2SID cmd)
        {
            if (mDicCounters.ContainsKey((ushort)cmd))
                return mDicCounters[(ushort)cmd];
            return null;
        }
        /// <summary>
        /// Sends the oldest queued pickup once the counter is full and keeps it as mLastPickUpCmd.
        /// That entry blocks repeats of the same matter id until a later full period finds the
        /// queue empty and clears it, which also resets the counter. Example with period 500: the
        /// queue holds [7] and the counter is full, so id 7 goes out and becomes last, and a new
        /// request for 7 is ignored. About 500 ticks later, with the queue empty, last is cleared
        /// and 7 may be requested again.
        /// </summary>
        private void CmdPickUpMatter_Cached()
        {
            // With nothing queued and nothing to clear, the counter is left untouched.
            if (mPickUpCmds.Count <= 0 && mLastPickUpCmd == null)
                return;

            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER);

            if (cntr != null && !cntr.IsFull())
                return;

            if (cntr != null)
            {
                cntr.Reset();
            }

            if (mPickUpCmds.Count > 0)
            {
                mLastPickUpCmd = (CachSelfTryPickupMatter)mPickUpCmds[0];
                mPickUpCmds.RemoveAt(0);
                if (mLastPickUpCmd != null)
                {
                    C2S.CmdPickUpMatter(mLastPickUpCmd.matterid, mLastPickUpCmd.matterType);
                    return;
                }
            }
            else if (mLastPickUpCmd != null)
            {
                mLastPickUpCmd = null;
            }
            return;
        }
        /// <summary>
        /// Applies the same queue, last-command and clearing steps as the pickup drain to gather
        /// requests and the collect counter.
        /// </summary>
        private void CmdGatherMine_Cached()
        {
            if (mGatherMineCmds.Count <= 0 && mLastGatherMineCmd == null)
                return;

            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_DOCOLLECT);

            if (cntr != null && !cntr.IsFull())
                return;

            if (cntr != null)
            {
                cntr.Reset();
            }

            if (mGatherMineCmds.Count > 0)
            {
                mLastGatherMineCmd = (CachTryGatherMine)mGatherMineCmds[0];
                mGatherMineCmds.RemoveAt(0);
                if (mLastGatherMineCmd != null)
                {
                    C2S.CmdGatherMine(mLastGatherMineCmd.matterid, mLastGatherMineCmd.matterType);
                    return;
                }
            }
            else if (mLastGatherMineCmd != null)
            {
                mLastGatherMineCmd = null;
            }
            return;
        }
        /// <summary>
        /// Sends the single deferred attribute request once its counter fills. The flag is cleared
        /// before sending, so a new request can be deferred again.
        /// </summary>
        private void CmdGetAttr_Cached()
        {
            if (!mIsGetAttr)
                return;

            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_GETSELFATTR);

            if (cntr != null && !cntr.IsFull())
                return;

            if (cntr != null)
            {
                cntr.Reset();
            }
            mIsGetAttr = false;
            C2S.CmdGetAttr();
        }
        /// <summary>
        /// Queues a pickup unless its matter id is the last one sent or is already waiting, then
        /// tries to drain at once. With a full counter, the request goes out in this same call. A
        /// duplicate id never changes the stored type.
        /// </summary>
        public void CmdPickUpMatter(ulong mid, int type)
        {
            if (mLastPickUpCmd != null && mLastPickUpCmd.matterid == mid)
            {
                return;
            }
            bool findInCachList = false;
            for (int i = 0; i < mPickUpCmds.Count; ++i)
            {
                CachSelfTryPickupMatter cmd = mPickUpCmds[i];
                if (cmd != null && cmd.matterid == mid)
                {
                    findInCachList = true;
                    break;
                }
            }

            if (!findInCachList)
            {
                CachSelfTryPickupMatter cmd = new CachSelfTryPickupMatter();
                cmd.matterid = mid;
                cmd.matterType = type;
                mPickUpCmds.Add(cmd);
                CmdPickUpMatter_Cached();
            }
            return;
        }
        /// <summary>
        /// Gather counterpart of CmdPickUpMatter, with the same duplicate checks by matter id.
        /// </summary>
        public void CmdGatherMine(ulong mid, int type)
        {
            if (mLastGatherMineCmd != null && mLastGatherMineCmd.matterid == mid)
            {
                return;
            }
            bool findInCachList = false;
            for (int i = 0; i < mGatherMineCmds.Count; ++i)
            {
                CachTryGatherMine cmd = mGatherMineCmds[i];
                if (cmd != null && cmd.matterid == mid)
                {
                    findInCachList = true;
                    break;
                }
            }

            if (!findInCachList)
            {
                CachTryGatherMine cmd = new CachTryGatherMine();
                cmd.matterid = mid;
                cmd.matterType = type;
                mGatherMineCmds.Add(cmd);
                CmdGatherMine_Cached();
            }
            return;
        }
        /// <summary>
        /// A new target is sent at once and restarts the period, while the same target is resent
        /// only after the period has passed. Example with period 100: selecting 5 and then 5 again
        /// 40 ticks later sends once, but selecting 6 in between sends immediately.
        /// </summary>
        public void CmdSelectTarget(ulong target)
        {
            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_CHOOSETARGET);
            if (mIDLastSelTarget != target ||
                (cntr == null || cntr.IsFull()))
            {
                if (cntr != null)
                {
                    cntr.Reset();
                }
                C2S.CmdSelectTarget(target);
                mIDLastSelTarget = target;
            }
        }
        /// <summary>
        /// Sends now when the counter allows, and otherwise sets one pending flag that Update
        /// honours later. Extra calls while a request is pending add nothing, so several calls
        /// inside one period produce a single deferred send.
        /// </summary>
        public void CmdGetAttr()
        {
            if (mIsGetAttr)
                return;

            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_GETSELFATTR);

            if (cntr == null || cntr.IsFull())
            {
                if (cntr != null)
                {
                    cntr.Reset();
                }
                C2S.CmdGetAttr();
            }
            else
            {
                mIsGetAttr = true;
            }
            return;
        }
        /// <summary>
        /// Throttled but not queued: a cast inside the period is dropped. Position casts and normal
        /// casts share the DOSKILL counter, so one type throttles the other.
        /// </summary>
        public void CmdCastSkill(int idSkill, int sectionIdx, List<ulong> idTargets, UnityEngine.Vector3 pos, bool isPosSkill)
        {
            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_DOSKILL);
            if (cntr == null || cntr.IsFull())
            {
                if (cntr != null)
                {
                    cntr.Reset();
                }
                if (isPosSkill)
                {
                    C2S.CmdCastPosSkill(idSkill, sectionIdx, idTargets, pos);
                }
                else
                {
                    C2S.CmdCastSkill(idSkill, sectionIdx, idTargets);
                }
            }
            return;
        }

        /// <summary>
        /// Resets the skill and attack counters the same way Init does and leaves the other
        /// counters alone.
        /// </summary>
        public void ClearCmdSkillAndAttack()
        {
            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_DOSKILL);
            if (cntr != null)
                cntr.Reset(true);

             cntr = GetCounter(C2SPROTO.C2SID.ID_DOATTACK);
             if (cntr != null)
                 cntr.Reset(true);
        }

        /// <summary>
        /// Sends a basic attack when its 100-tick period allows and drops it otherwise.
        /// </summary>
        public void CmdSimpleAttack(int idSkill, int sectionIdx, ulong idTarget)
        {
            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_DOATTACK);
            if (cntr == null || cntr.IsFull())
            {
                if (cntr != null)
                {
                    cntr.Reset();
                }
                C2S.CmdSimpleAttack(idSkill, sectionIdx, idTarget);
            }
            return;
        }
        /// <summary>
        /// Throttles the NPC greeting on the NPC service counter with a period of 1000. Calls
        /// inside the period are dropped, whatever the NPC id.
        /// </summary>
        public void CmdNPCHello(ulong idNPC)
        {
            Counter cntr = GetCounter(C2SPROTO.C2SID.ID_SELFDONPCSERV);
            if (cntr == null || cntr.IsFull())
            {
                if (cntr != null)
                {
                    cntr.Reset();
                }
                C2S.CmdNPCHello(idNPC);
            }
        }
        /// <summary>
        /// Counters keyed by the command ID cast to ushort.
        /// </summary>
        private Dictionary<ushort, Counter> mDicCounters = new Dictionary<ushort, Counter>();
        /// <summary>
        /// Fixed order in which Update advances the counters. It holds the same keys as
        /// mDicCounters.
        /// </summary>
        private List<ushort> mCounterKeyList = new List<ushort>();
        private List<CachSelfTryPickupMatter> mPickUpCmds = new List<CachSelfTryPickupMatter>(); // 缓存拾取道具命令
        private List<CachTryGatherMine> mGatherMineCmds = new List<CachTryGatherMine>(); // 缓存采集命令

        // 拾取通知
        private class CachSelfTryPickupMatter
        {
            public UInt64 matterid;
            public int matterType;
        }
        // 采集通知
        private class CachTryGatherMine
        {
            public UInt64 matterid;
            public int matterType;
        }

        /// <summary>
        /// True while one attribute request waits for its counter.
        /// </summary>
        private bool mIsGetAttr;
        /// <summary>
        /// The last pickup sent; while it is non-null, a repeat of its matter id is blocked until
        /// the drain clears it.
        /// </summary>
        private CachSelfTryPickupMatter mLastPickUpCmd;
        private CachTryGatherMine mLastGatherMineCmd;
        /// <summary>
        /// Target id of the last selection sent; it starts at 0.
        /// </summary>
        private UInt64 mIDLastSelTarget;
    }
}
