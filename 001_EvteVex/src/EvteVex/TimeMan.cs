/*
 * Keeps a static per-frame clock in milliseconds and runs repeating millisecond timers on it.
 * Start seeds the clock and creates the timer tables, so it must run before timers are added,
 * changed or Reset. Update is called once per frame: it shifts the current tick to the previous
 * one and reads the machine clock plus the server offset. From these it derives real and
 * time-scaled deltas, then fires every due timer. RecvTimeSync stores the server offset in seconds
 * and a zone offset in minutes; the current tick and the server-date conversions use them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 时间管理器，用于处理时间相关
    /// </summary>
    public class TimeMan
    {
        /// <summary>
        /// 记录上一帧的时间
        /// </summary>
        protected static long mLastFrameTick = 0L;

        /// <summary>
        /// 记录当前帧的时间
        /// </summary>
        protected static long mCurrentFrameTick = 0L;

        /// <summary>
        /// 上一帧到当前帧经过的时间 毫秒
        /// </summary>
        protected static UInt32 mRealDeltaTick = 0;

        /// <summary>
        /// 上一帧到当前帧经过时间 秒
        /// </summary>
        protected static float mRealDeltaTime = 0f;

        /// <summary>
        /// 当前帧时间戳
        /// </summary>
        protected static int mCurrentFrameTime = 0;

        /// <summary>
        /// 计算缩放后的每帧经过时间
        /// </summary>
        protected static float mDeltaTime = 0f;

        /// <summary>
        /// 计算缩放后的每帧经过时间
        /// </summary>
        protected static long mDeltaTick = 0L;

        /// <summary>
        /// Seconds to add to the local clock, set by RecvTimeSync. Update scales it by 1000 to
        /// match the millisecond tick.
        /// </summary>
        private static long server_time_offset;

        /// <summary>
        /// 当前缩放后的每帧经过时间
        /// </summary>
        public static float DeltaTime
        {
            get
            {
                return mDeltaTime;
            }
        }

        /// <summary>
        /// 当前缩放后的每帧经过时间 毫秒
        /// </summary>
        public static long DeltaTick
        {
            get
            {
                return mDeltaTick;
            }
        }

        /// <summary>
        /// 上一帧记录的时间 返回毫秒数
        /// </summary>
        public static long LastFrameTick
        {
            get
            {
                return mLastFrameTick;
            }
        }

        /// <summary>
        /// 当前帧记录的时间 返回毫秒数
        /// </summary>
        public static long CurrentTick
        {
            get
            {
                return mCurrentFrameTick;
            }
        }

        /// <summary>
        /// 是否需要优化帧率
        /// </summary>
        public static bool NeedOptFrameTick
        {
            get
            {
                // Reads the threshold from the constant configuration on each access and compares
                // it with the unscaled real frame delta.
                return mRealDeltaTick >= DataContainer.Instance.getConstCfg().NeedOptFrameTick;
            }
        }

        /// <summary>
        /// 真实的两帧差值时间 返回毫秒
        /// </summary>
        public static UInt32 RealDeltaTick
        {
            get
            {
                return mRealDeltaTick;
            }
        }

        /// <summary>
        /// 真实的两帧差值时间 返回秒
        /// </summary>
        public static float RealDeltaTime
        {
            get
            {
                return mRealDeltaTime;
            }
        }

        /// <summary>
        /// 当前帧处理的系统时间戳
        /// </summary>
        public static int CurrentTime
        {
            get
            {
                return mCurrentFrameTime;
            }
        }

        public static DateTime CurTimeDat
        {
            get
            {
                return TimeUtil.TickToDate(CurrentTick);
            }
        }
        /// <summary>
        /// Reads the current tick as milliseconds after the Unix epoch (10000 .NET ticks per
        /// millisecond), then subtracts the zone offset in minutes. With an offset of 480, the
        /// result is eight hours earlier than the plain epoch date.
        /// </summary>
        public static DateTime CurServerDat
        {
            get
            {
                DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                origin = origin + new TimeSpan(CurrentTick * 10000);
                return origin - TimeSpan.FromMinutes(server_zong_off);
            }
        }
        /// <summary>
        /// Same conversion as CurServerDat, but for any millisecond value, not only the current
        /// frame tick.
        /// </summary>
        public static DateTime toSecServerDate(long tickets)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            origin = origin + new TimeSpan(tickets * 10000);
            return origin - TimeSpan.FromMinutes(server_zong_off);
        }

		/// <summary>
		/// 机器本地时间戳，此时间由机器自己管理
		/// </summary>
        public static long LocalMachineTick
        {
            get
            {
                return TimeUtil.DateToTick(DateTime.Now);
            }
        }

        /// <summary>
        /// 启动计时器
        /// </summary>
        public static void Start()
        {
            // Seeds both frame ticks from the raw machine clock without the server offset, so the
            // first Update measures its delta from this value.
            mLastFrameTick = LocalMachineTick;
            mCurrentFrameTick = mLastFrameTick;

            mRealDeltaTick = 0;
            mRealDeltaTime = 0f;

            mCurrentFrameTime = (int)(mCurrentFrameTick / 1000);

            mDeltaTick = 0;
            mDeltaTime = 0f;

            // Resetting the counter means ids restart at 1 after each Start, so ids issued before
            // a restart can match new timers.
            mCurrentTimerCount = 0;
            mTimerDic = new Dictionary<ulong, Timer>();
            mTimerKeyList = new List<ulong>();
        }

        /// <summary>
        /// 添加一个计时器
        /// </summary>
        /// <param name="iMilliscond">间隔多久 毫秒</param>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static ulong StartTimer(int iMilliscond, TimerCallBack callback)
        {
            // The timer is measured from the current frame tick, not the machine clock. It repeats
            // every interval until RemoveTimer is called.
            Timer t = new Timer();
            t.mStartTick = CurrentTick;
            t.mElapseTime = iMilliscond;
            // Pre-increment makes the first id 1, so 0 is never handed out.
            t.id = ++mCurrentTimerCount;
            t.mCallback = callback;

            // The key list keeps insertion order, which is the order UpdateTimer checks and fires
            // timers in.
            mTimerDic.Add(t.id, t);
            mTimerKeyList.Add(t.id);

            return t.id;
        }
        /// <summary>
        /// 重置计时器
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isFull">值为false从当前时间重置计时器(默认),值为true直接在下一个逻辑帧立即执行同一事件并从此重置</param>
        /// <returns></returns>
        public static bool ResetTimer(ulong id, bool isFull = false)
        {
            if (mTimerDic.ContainsKey(id))
            {
                if (isFull)
                {
                    // Moving the start back past the interval makes the timer fire on the next
                    // frame once, then resume its normal period.
                    mTimerDic[id].mStartTick = CurrentTick - mTimerDic[id].mElapseTime - 1;
                }
                else
                {
                    mTimerDic[id].mStartTick = CurrentTick;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 设置计时间隔时间，下一帧生效
        /// </summary>
        /// <param name="id"></param>
        /// <param name="iMilliscond"></param>
        /// <returns></returns>
        public static bool SetTimerPeriod(ulong id, int iMilliscond)
        {
            // The new period is compared against the existing start tick. A timer already 80 ms
            // into its run that gets a 50 ms period fires on the next Update.
            if (mTimerDic.ContainsKey(id))
            {
                mTimerDic[id].mElapseTime = iMilliscond;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除计时器
        /// </summary>
        /// <param name="id">计时器ID</param>
        /// <returns></returns>
        public static bool RemoveTimer(ulong id)
        {
            // Clears the id from both tables. The result reports only whether the dictionary held
            // it.
            if (mTimerKeyList.Contains(id))
            {
                mTimerKeyList.Remove(id);
            }
            return mTimerDic.ContainsKey(id) && mTimerDic.Remove(id);
        }

        /// <summary>
        /// 每帧刷新时间
        /// </summary>
        public static void Update()
        {
            mLastFrameTick = mCurrentFrameTick;
            // Adding the server offset every frame makes CurrentTick follow server time in
            // milliseconds, not the machine clock.
            mCurrentFrameTick = LocalMachineTick + server_time_offset * 1000;

            // A clock that goes backwards makes a negative delta, which is clamped to zero here.
            // mDeltaTick below stays signed.
            mRealDeltaTick = (UInt32)Math.Max(0L, mCurrentFrameTick - mLastFrameTick);
            mRealDeltaTime = mRealDeltaTick * 0.001f;
            mCurrentFrameTime = (int)(mCurrentFrameTick / 1000);

            // Unlike the real delta, this one keeps its sign and is scaled by Unity's
            // Time.timeScale. A 20 ms frame at timeScale 0.5 gives 10 ms and a DeltaTime of 0.01.
            mDeltaTick = mCurrentFrameTick - mLastFrameTick;

            mDeltaTick = (Int64)(mDeltaTick * Time.timeScale);

            mDeltaTime = mDeltaTick * 0.001f;

            UpdateTimer();
        }

        #region Timer

        /// <summary>
        /// Reused on every call and cleared at the start, holding the timers that are due in this
        /// frame.
        /// </summary>
        protected static List<Timer> temp = new List<Timer>();
        /// <summary>
        /// Due timers are collected first and fired in a second pass, so callbacks that add or
        /// remove timers do not change the list being scanned.
        /// </summary>
        protected static void UpdateTimer()
        {
            temp.Clear();
            if (mTimerDic != null)
            {
                for (int i = 0; i < mTimerKeyList.Count; i++)
                {
                    if (mTimerDic.ContainsKey(mTimerKeyList[i]))
                    {
                        Timer timer = mTimerDic[mTimerKeyList[i]];

                        // Strictly greater than: with a 100 ms interval started at tick 0, the
                        // timer fires on the first frame whose tick is 101 or later.
                        if (mCurrentFrameTick - timer.mStartTick > timer.mElapseTime)
                        {
                            temp.Add(timer);
                        }
                    }
                }


                for (int i = 0; i < temp.Count; i++)
                {
                    if (temp[i].mCallback != null)
                    {
                        temp[i].mCallback(temp[i].id);
                    }
                    // Restarting from the frame tick, not from start plus interval, drops any
                    // lateness. Each period is measured from the frame the timer actually fired
                    // in.
                    temp[i].mStartTick = mCurrentFrameTick;
                }
            }
        }

        /// <summary>
        /// Mutable state of one repeating timer; ResetTimer, SetTimerPeriod and UpdateTimer change
        /// its fields in place.
        /// </summary>
        public class Timer
        {
            public ulong id;
            /// <summary>
            /// 开始时间
            /// </summary>
            public long mStartTick;

            /// <summary>
            /// 间隔 毫秒
            /// </summary>
            public int mElapseTime;

            /// <summary>
            /// 到达时间间隔的回调
            /// </summary>
            public TimerCallBack mCallback;
        }

        /// <summary>
        /// Receives the id returned by StartTimer, so one handler can serve several timers.
        /// </summary>
        public delegate void TimerCallBack(ulong id);

        protected static ulong mCurrentTimerCount = 0;
        protected static Dictionary<ulong, Timer> mTimerDic = null;
        private static List<ulong> mTimerKeyList;
        #endregion Timer

        protected static int server_zong_off = 0;
        /// <summary>
        /// Both sides are compared in whole seconds. If the server reports 1000100 while the
        /// machine clock reads 1000000500 ms, the offset is 100 s, and later frame ticks are 100000
        /// ms ahead of the machine clock.
        /// </summary>
        public static void RecvTimeSync(int sysTime, int zong_off)
        {
            var client_tick = LocalMachineTick;
            server_time_offset = sysTime - (int)(client_tick / 1000);
            server_zong_off = zong_off;
            LogMan.Logout(LogMan.Tag.Protocol, "Time sync: client mechine time {0}, server time {1}, offset:{2} seconds, zone_off {3}",
                TimeUtil.TickToDate(client_tick), TimeUtil.TickToDate(sysTime * 1000L), server_time_offset, zong_off);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public static void Reset()
        {
            // Clears the server offset and all timers. The zone offset and id counter are left as
            // they are, and the timer tables must already exist from Start.
            server_time_offset = 0;
            mTimerDic.Clear();
            mTimerKeyList.Clear();
        }
    }
}
