/*
 * Runs queued loading enumerators on a small pool of long-lived worker coroutines. Start, or a
 * change to CoCount, spawns workers until their number reaches CoCount. Each worker loops forever,
 * takes one job at a time and steps it until it ends, waiting a frame whenever the queue is empty.
 * A job whose Co.Breaker is paused leaves its worker and waits in the paused list; Resume on that
 * breaker puts it back in the queue, flagged so it continues rather than being wrapped again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public struct CoroutinueStruct
    {
        public IEnumerator mEnumerator;
		public Co.Breaker mBreaker;
        /// <summary>
        /// Set only for jobs re-queued by Resume. It tells the worker that mEnumerator is already
        /// the wrapped enumerator.
        /// </summary>
        public bool mFromPause;
        public CoroutinueStruct(IEnumerator itor, Co.Breaker bk)
        {
            mEnumerator = itor;
            mBreaker = bk;
            mFromPause = false;
        }
    }
    public class LoadingCoroutine
    {
        private static int mCoCount = 1;
        private static Queue<CoroutinueStruct> mCoroutineQueue = new Queue<CoroutinueStruct>();
        private static List<CoroutinueStruct> mPausedList = new List<CoroutinueStruct>();
        private static List<Coroutine> mWorkingCoroutineLst = new List<Coroutine>();
        public static int CoCount
        {
            get { return mCoCount; }
            set
            {
                if (mCoCount != value)
                {
                    mCoCount = value;
                    // 更新驱动线程数
                    UpdateWorkingCoCount(); 
                }
            }
        }
        public static int WorkingCoCount
        {
            get { return mWorkingCoroutineLst.Count; }
        }
        public static int LoadingQueueCount
        {
            get { return mCoroutineQueue.Count; }
        }
        public static void Start()
        {
            // 启动工作线程
            UpdateWorkingCoCount();
        }

        private static void UpdateWorkingCoCount()
        {
            // Only adds workers. Lowering CoCount below the current worker count leaves the
            // existing workers running.
            while (mWorkingCoroutineLst.Count < mCoCount)
            {
				Coroutine worker = Co.Start(SelfEnumeratorFunc(), null, Co.Reason.LoadCoroutine, "");
                mWorkingCoroutineLst.Add(worker);
            }
        }
		public static void PushCoroutine(IEnumerator itor, Co.Breaker breaker)
        {
            CoroutinueStruct cs = new CoroutinueStruct();
            cs.mEnumerator = itor;
            cs.mBreaker = breaker;
            cs.mFromPause = false;
            mCoroutineQueue.Enqueue(cs);
        }
		public static void PushCoroutine(IEnumerator itor, out Co.Breaker breaker)
        {
            // 创建Breaker
            breaker = new Co.Breaker();
            // 重载接口
            PushCoroutine(itor, breaker);
        }
		public static void Resume(Co.Breaker breaker)
        {
            if(breaker != null)
            {
                breaker.Resume();

                // remove if exists
                for(int i = mPausedList.Count - 1; i >= 0; i--)
                {
                    CoroutinueStruct cos = mPausedList[i];
                    if(cos.mBreaker == breaker)
                    {
                        mPausedList.RemoveAt(i);
                        cos.mFromPause = true;
                        mCoroutineQueue.Enqueue(cos);
                    }
                }
            }
        }
        // 工作线程体
        private static IEnumerator SelfEnumeratorFunc()
        {
            try
            {
				Co.InnerException except = new Co.InnerException();
                while (true)
                {
                    if (mCoroutineQueue.Count > 0)
                    {
						// Cleared for each job so that a previous job's exception is not logged
						// again.
						except.exception = null;
						// 取出队头结构体
                        CoroutinueStruct cur = mCoroutineQueue.Dequeue();                        
                        IEnumerator recitor;
                        if(cur.mFromPause)
                        {
                            recitor = cur.mEnumerator;
                        }
                        else
						{ 
							// New jobs are wrapped together with their breaker and the exception
							// holder. The wrapper is what gets parked later, which is why resumed
							// jobs skip this step.
							recitor = Co.RecersivePerformTask(cur.mEnumerator, cur.mBreaker, except);
						}
                        // 执行协程
                        while (cur.mBreaker == null || !cur.mBreaker.isPaused)
                        {
                            if (recitor.MoveNext())
                            { 
								yield return recitor.Current;
							}
                            else
                            {
                                break;
                            }
                        }

                        // A job left paused but not broken is parked until Resume; a broken one is
                        // dropped here.
                        if(cur.mBreaker != null && cur.mBreaker.isPaused && !cur.mBreaker.isBroken)
                        {
                            // re-push
                            mPausedList.Add(new CoroutinueStruct(recitor, cur.mBreaker));
                        }

						if (except.exception != null)
                        {
							LogMan.Logout(LogMan.Tag.Error, "LoadingCoroutine exception : {0}, Cur Queue count {1}", except.exception.ToString(), mCoroutineQueue.Count);
						}
                    }
                    else
                    {
                        // The queue is empty, so wait one frame before checking again.
                        yield return null;
                    }
                }
            }
            finally
            {
                // The loop never exits by itself, so this finally block runs only when the
                // worker's enumerator is disposed or an exception escapes the loop.
                if (!PlatformInfo.IsEditor)
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadingCoroutine Finished: queue count {0}", mCoroutineQueue.Count);
                }
            }
        }
    }
}
