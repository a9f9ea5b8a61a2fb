/*
 * Rate-limits two deliveries to the server: saving configuration data, with a period of 60000, and
 * the HellaList request, with 30000. Update advances both counters and flushes a pending config
 * save when its counter is full. The HellaList request has no pending state and goes out only from
 * DlvHellaListData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteVex;

namespace GNET
{
    public class C2sDlvCache
    {
        public bool Init()
        {
            {
                Counter cntr = new Counter();
                cntr.Period = 60000;
                cntr.Reset(true);
                mDicCounters[(UInt16)DELIVER_TYPE.SAVA_CONFIG_DATA] = cntr;
                mCountersKeyList.Add((UInt16)DELIVER_TYPE.SAVA_CONFIG_DATA);
            }

            {
                Counter cntr = new Counter();
                cntr.Period = 30000;
                cntr.Reset(true);
                mDicCounters[(UInt16)DELIVER_TYPE.HELLALIST_DATA] = cntr;
                mCountersKeyList.Add((UInt16)DELIVER_TYPE.HELLALIST_DATA);
            }

            return true;
        }
        /// <summary>
        /// Drops any pending save and resets both counters. Init must have run first, or the
        /// indexing throws.
        /// </summary>
        public void RemoveAllDlvs()
        {
            mCacheUserDatas = null;
            mDicCounters[(UInt16)DELIVER_TYPE.SAVA_CONFIG_DATA].Reset(true);
            mDicCounters[(UInt16)DELIVER_TYPE.HELLALIST_DATA].Reset(true);
        }

        public void Update()
        {
            UInt32 delTick = TimeMan.RealDeltaTick;
            for (int i = 0; i < mCountersKeyList.Count; ++i)
            {
                if (mDicCounters.ContainsKey(mCountersKeyList[i]))
                {
                    Counter cntr = mDicCounters[mCountersKeyList[i]];
                    if (cntr != null)
                    {
                        cntr.IncCounter(delTick);
                    }
                }
            }
            DlvSaveConfigDataCached();
        }

        private Counter GetCounter(DELIVER_TYPE type)
        {
            if (mDicCounters.ContainsKey((UInt16)type))
                return mDicCounters[(UInt16)type];
            return null;
        }

        /// <summary>
        /// Sends the pending bytes when the counter is full or isImmediate is set, then clears
        /// them. At most one save is outstanding, and later calls replace it.
        /// </summary>
        private void DlvSaveConfigDataCached(bool isImmediate = false)
        {
            if (mCacheUserDatas == null)
                return;

            Counter cntr = GetCounter(DELIVER_TYPE.SAVA_CONFIG_DATA);

            if (!isImmediate && cntr != null && !cntr.IsFull())
                return;

            if (cntr != null)
            {
                cntr.Reset();
            }
            if (mCacheUserDatas != null)
            {
                C2S.c2s_SaveConfigsData(mCacheUserDatas);
                mCacheUserDatas = null;
            }
        }

        public void DlvSaveConfigData(byte[] saveDatas, bool isImmediate)
        {
            if (saveDatas == null)
            {
                return;
            }
            // Only the pending buffer is compared, by content; once it has been sent and cleared,
            // the same bytes are queued again.
            if (!isImmediate && mCacheUserDatas != null && mCacheUserDatas.SequenceEqual(saveDatas))
            {
                return;
            }
            // The array is kept by reference, so changes the caller makes before the flush are
            // what gets sent.
            mCacheUserDatas = saveDatas;
            DlvSaveConfigDataCached(isImmediate);
        }

        /// <summary>
        /// A request inside the 30000 period is dropped, not deferred.
        /// </summary>
        private void DlvHellaListCached()
        {
            Counter cntr = GetCounter(DELIVER_TYPE.HELLALIST_DATA);

            if (cntr != null && !cntr.IsFull())
                return;

            if (cntr != null)
            {
                cntr.Reset();
            }

            C2S.c2s_HellaList();
        }

        public void DlvHellaListData()
        {
            DlvHellaListCached();
        }
        private Dictionary<UInt16, Counter> mDicCounters = new Dictionary<UInt16, Counter>();
        private List<UInt16> mCountersKeyList = new List<UInt16>();
        private byte[] mCacheUserDatas;
    }
}
