/*
 * Runs nested coroutines on one host. Start wraps a task in RecersivePerformTask and hands it to
 * the registered host's Run. RecersivePerformTask steps the enumerator itself: IYieldable values
 * become enumerators, nested IEnumerators run inline, and other values such as null or
 * YieldInstruction are passed on to Unity. A Breaker shared by a task and its nested steps stops
 * or pauses them between steps. A nested exception travels up through InnerException and is
 * rethrown only at the outermost level. SetCoroutineHost must run before Start, or Start logs an
 * error and returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    #region Coroutine impp
    public static class Co
    {
        private static ICoroutineHost host;
        private static Exception lastException = null;
        /// <summary>
        /// Counts RecersivePerformTask levels in progress; nested levels count too, since each
        /// level increments it.
        /// </summary>
        private static int runningCounter = 0;

        public static int RunningCoroutine
        {
            get { return runningCounter; }
        }

        #region public interface
        public enum Reason
        {
            NONE,

            LoadBundle,
            LoadCoroutine,
            UnloadUnused,

            PlaySound,
            PlayMusic,

            LoadDlg,
            CharacterLoadRoutine,

            GC,

            Parallel,

            BootUp,
            ResAddonUpdate,

            SDKLogin,

            StartLogin,

            StartGame,
            JumpToScene,
            GhostEffect, // 残影

            WaitForSkinReady,
            WaitForSkeletonReady,

            WaitForLoading,
            LastHitSlowDown,
            LoopShowDlg,
        }

        // 停止协程类
        public sealed class Breaker
        {
            /// <summary>
            /// Read by RecersivePerformTask only between steps, so the current step finishes before
            /// a break or pause takes effect; isBroken overrides isPaused.
            /// </summary>
            public bool isBroken;
            public bool isPaused;

            public void Break()
            {
                this.isBroken = true;
            }

            public void Pause()
            {
                this.isPaused = true;
            }

            public void Resume()
            {
                this.isPaused = false;
            }

            /// <summary>
            /// Clears both flags so the breaker can be reused.
            /// </summary>
            public void Reset()
            {
                this.isBroken = false;
                this.isPaused = false;
            }
        }

        /// <summary>
        /// 协程任务分配器
        /// 提供一些方法  
        /// 目前支持4种enumerator：
        /// ---routine - IEnumerator - recursive
        /// ---yield return null
        /// ---Co.Parallel
        /// ---yield return Unity.Coroutine.... /other unity Coroutine instruction
        /// </summary>
        public interface ICoroutineHost
        {
            void AddOnDestroyCallback(Action a);
            void RemoveOnDestroyCallback(Action a);
            Coroutine Run(IEnumerator task, Reason reason, string info);

            UnityEngine.Coroutine StartCoroutine(IEnumerator routine);
        }

        /// <summary>
        /// 支持其它异步资源加载方法的接口
        /// </summary>
        public interface IYieldable
        {
            IEnumerator GetCoroutine(Breaker breaker);
        }
        #endregion

        /// <summary>
        /// Runs on first use of Co; if the host's object is inactive it is re-enabled, since Unity
        /// cannot start coroutines on an inactive object.
        /// </summary>
        static Co()
        {
            if (AppCoroutineHost.Instance && AppCoroutineHost.Instance.gameObject && !AppCoroutineHost.Instance.gameObject.activeSelf)
            {
                AppCoroutineHost.Instance.gameObject.SetActive(true);
            }
        }

        public static void ClearCoroutineHost(ICoroutineHost h)
        {
            LogMan.Logout(LogMan.Tag.Log, "ClearCoroutineHost");
            if (Co.host == h) Co.host = null;
        }

        /// <summary>
        /// Invoke runs the action immediately and then waits one frame; InvokeNextFrame waits
        /// first.
        /// </summary>
        public static IEnumerator Invoke(Action a)
        {
            a.Invoke();
            yield return null;
        }

        public static IEnumerator InvokeNextFrame(Action act)
        {
            yield return null;
            act.Invoke();
        }

        /// <summary>
        /// Converts an exception thrown by the step into a false result plus an out value, so the
        /// loop in RecersivePerformTask ends normally and its finally block handles the error.
        /// </summary>
        private static bool MoveNext(IEnumerator steps, out Exception exception)
        {
            exception = null;
            try
            {
                return steps.MoveNext();
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// The type check only logs; a rejected entry still goes into ParallelObject, which turns
        /// it into a null result.
        /// </summary>
        public static object Parallel(params object[] tasks)
        {
            for (int i = 0; i < tasks.Length; ++i)
            {
                var t = tasks[i];
                if (!(t is IEnumerator) && !(t is Coroutine) && !(t is IYieldable))
                {
                    LogMan.Logout(LogMan.Tag.Log, "Coroutine parallel cannot perform " + t + ", only IEnumerator, IYieldable or Coroutine is allowed");
                }
            }

            // Returned as object so a task can yield it; RecersivePerformTask expands it through
            // IYieldable.
            return new ParallelObject { tasks = tasks };
        }

        // 执行steps
        public static IEnumerator RecersivePerformTask(IEnumerator steps, Breaker breaker, InnerException exceptContainer)
        {
            bool debug = false;

            if (debug)
            {
                LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask begin");
            }

            Exception exceptCur = null;
            Action act = null;

            try
            {
                // Incremented inside the try, so the decrement in the finally always pairs with
                // it.
                runningCounter++;

                // Registers Dispose with the host so an enumerator still running at quit gets
                // disposed; the callback is removed again in the finally.
                if (steps is IDisposable)
                {
                    act = new Action((steps as IDisposable).Dispose);
                    host.AddOnDestroyCallback(act);
                }


                while (breaker != null && breaker.isPaused && !breaker.isBroken) yield return null;

                // The loop ends when the breaker is broken, when the enumerator finishes, or when
                // MoveNext throws, which leaves exceptCur set.
                while ((breaker == null || !breaker.isBroken) && MoveNext(steps, out exceptCur))
                {
                    object curr = steps.Current;
                    if (debug)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask waiting : {0}", curr != null ? curr.GetType().ToString() : "NULL");
                    }

                    // An IYieldable is converted using the same breaker and then handled as an
                    // IEnumerator below.
                    if (curr is IYieldable)
                        curr = (curr as IYieldable).GetCoroutine(breaker);

                    if (curr is IEnumerator)
                    {
                        if (debug)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask IEnumerator Enter : {0}", curr != null ? curr.GetType().ToString() : "NULL");
                        }

                        // The nested enumerator runs inline on the same Unity coroutine with its
                        // own container, so its failure comes back here instead of being thrown,
                        // and this level then stops with that exception.
                        InnerException resException = new InnerException();
                        IEnumerator subTask = RecersivePerformTask(curr as IEnumerator, breaker, resException);
                        while (subTask.MoveNext())
                        {
                            yield return subTask.Current;
                        }

                        if (debug)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask IEnumerator Leave : {0}", curr != null ? curr.GetType().ToString() : "NULL");
                        }
                        if (resException.exception != null)
                        {
                            exceptCur = resException.exception;
                            break;
                        }
                    }
                    else
                    {
                        // Only logs; an unknown value is still yielded to Unity.
                        if (curr != null && !(curr is int) && !(curr is YieldInstruction) && !(curr is WWW))
                        {
                            LogMan.Logout(LogMan.Tag.Log, "Unknown yield instruction (" + curr.GetType() + "): " + curr);
                        }

                        if (debug)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask yield return  : {0}", curr != null ? curr.GetType().ToString() : "NULL");
                        }
                        yield return curr;
                    }

                    while (breaker != null && breaker.isPaused && !breaker.isBroken) yield return null;
                }
            }
            finally
            {
                runningCounter--;
                if (debug)
                {
                    LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask finally breaker=null : {0}, isBroken : {1}", breaker == null, breaker == null ? true : breaker.isBroken);
                }

                // Overwritten at every level, so TakeSubCoroutineException reports the level that
                // finished most recently.
                lastException = exceptCur;
                if (act != null) host.RemoveOnDestroyCallback(act);
                // Runs on normal end, on a break and on an exception alike.
                if (steps is IDisposable) (steps as IDisposable).Dispose();
                if (lastException != null)
                {
                    // The outermost level, which Start gives a null container, rethrows and so
                    // ends the host's coroutine; nested levels store the exception for their
                    // parent.
                    if (exceptContainer == null) throw lastException;
                    else exceptContainer.exception = lastException;
                }
            }

            if (debug)
            {
                LogMan.Logout(LogMan.Tag.Log, "RecersivePerformTask end");
            }
        }

        public static void SetCoroutineHost(ICoroutineHost h)
        {
            LogMan.Logout(LogMan.Tag.Log, "SetCoroutineHost");
            Co.host = h;
        }

        /// <summary>
        /// Creates a fresh Breaker and hands it back through out, so the caller can break or pause
        /// the task.
        /// </summary>
        public static Coroutine Start(IEnumerator task, out Breaker breaker, Reason reason = Reason.NONE, string info = "")
        {
            breaker = new Breaker();
            return Start(task, breaker, reason, info);
        }

        // 开启一个协程任务
        public static Coroutine Start(IEnumerator task, Breaker breaker = null, Reason reason = Reason.NONE, string info = "")
        {
            if (host == null)
            {
                LogMan.Logout(LogMan.Tag.Error, "Cannot find coroutine host");
                return null;
            }

            // A null breaker leaves the task with no way to be stopped or paused from outside.
            return host.Run(Co.RecersivePerformTask(task, breaker, null), reason, info);
        }

        /// <summary>
        /// 返回最后一个子协程异常
        /// </summary>
        /// <returns></returns>
        public static Exception TakeSubCoroutineException()
        {
            // Reading clears it, so a second call returns null until another level finishes.
            var ret = lastException;
            lastException = null;
            return ret;
        }

        #region yieldhelpers
        // 等待一个协程执行完毕
        public static IEnumerator WaitFor(Coroutine co)
        {
            yield return co;
        }

        // 等待n时间
        // 等n秒，等比如帧的时候直接用 yield return 1
        public static IEnumerator WaitForSeconds(float time)
        {
            // Uses scaled Time.time, so a timeScale of 0 keeps it waiting. It is checked once per
            // frame: 2 seconds started at 10.0 ends on the first frame with time at or after 12.0.
            float beginTime = Time.time;
            while (Time.time < time + beginTime)
            {
                yield return null;
            }
        }

        public static IEnumerator WaitForSecondsIgnoreTimeScale(float time)
        {
            // Uses real time since startup, which timeScale does not affect.
            float beginTime = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < time + beginTime)
            {
                yield return null;
            }
        }
        #endregion

        // 互斥锁
        public sealed class Mutex
        {
            /// <summary>
            /// Lock returns one of these; a task yields it to wait for the previous holder, and
            /// disposing it releases the lock.
            /// </summary>
            private class LockObject : IDisposable, IYieldable
            {
                private readonly LockObject prevLock = null;
                private bool released = false;

                public LockObject(LockObject prevLock)
                {
                    this.prevLock = prevLock;
                }

                public void Dispose()
                {
                    this.released = true;
                }

                public IEnumerator GetCoroutine(Co.Breaker breaker)
                {
                    // Waits only on the immediate predecessor's own released flag.
                    while (this.prevLock != null && !this.prevLock.released)
                    {
                        yield return null;
                    }

                    yield break;
                }

                public bool Released
                {
                    // True only when this lock and every earlier lock in its chain have been
                    // disposed.
                    get { return null == this.prevLock ? this.released : this.released && this.prevLock.Released; }
                }
            }

            private LockObject current = null;

            public IDisposable Lock()
            {
                // Starts a new chain when no lock is held or the whole chain is released;
                // otherwise the new lock is chained behind the current one.
                if (null == this.current || this.current.Released)
                {
                    current = new LockObject(null);
                }
                else
                {
                    current = new LockObject(current);
                }

                return current;
            }
        }

        private sealed class ParallelObject : IYieldable
        {
            public object[] tasks = null;

            /// <summary>
            /// Starts each IEnumerator or IYieldable entry as its own host coroutine sharing the
            /// breaker, then returns an enumerator over the handles. RecersivePerformTask yields
            /// the handles one by one; since all are already running, the wait ends when all have
            /// finished. Those started here rethrow in their own coroutine, not in the parent.
            /// </summary>
            public IEnumerator GetCoroutine(Breaker breaker)
            {
                var results = new Coroutine[tasks.Length];

                for (int i = 0; i < tasks.Length; ++i)
                {
                    if (tasks[i] is Coroutine)
                    {
                        results[i] = tasks[i] as Coroutine;
                    }
                    else if (tasks[i] is IEnumerator)
                    {
                        results[i] = Co.Start(tasks[i] as IEnumerator, breaker, Reason.Parallel, "");
                    }
                    else if (tasks[i] is IYieldable)
                    {
                        results[i] = Co.Start((tasks[i] as IYieldable).GetCoroutine(breaker), breaker, Reason.Parallel, "");
                    }
                    else
                    {
                        LogMan.Logout(LogMan.Tag.Log, "Coroutine parallel cannot perform " + tasks[i] + ", only IEnumerator, IYieldable or Coroutine is allowed");
                        results[i] = null;
                    }
                }
                return results.GetEnumerator();
            }
        }

        /// <summary>
        /// Passed down so a nested level can hand its exception back to the parent.
        /// </summary>
        public class InnerException
        {
            public Exception exception;

            public InnerException()
            {

            }
        }
    }
    #endregion
}
