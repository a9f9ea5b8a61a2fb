/*
 * Runs every coroutine started through Co. Awake registers this component as Co's host. Run wraps
 * each task in CoroutineMonitor, so the task is listed in Tasks while it runs and is removed when
 * it finishes or throws. OnApplicationQuit invokes the registered callbacks, then unregisters the
 * host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{

    /// <summary>
    /// 主程序协程任务分配器
    /// </summary>
    public class AppCoroutineHost : Singleton<AppCoroutineHost>, Co.ICoroutineHost
    {
        /// <summary>
        /// One entry per running task, holding the reason and info passed to Run so they can be
        /// inspected through Tasks.
        /// </summary>
        public class CoroutineAtWork
        {
            public Co.Reason reason;
            public string info;
        }
        private readonly List<CoroutineAtWork> tasks = new List<CoroutineAtWork>();
        /// <summary>
        /// Callbacks invoked once at quit; being a set, adding the same delegate twice keeps a
        /// single entry.
        /// </summary>
        private readonly HashSet<Action> onDestroyCoroutines = new HashSet<Action>();

        void Awake()
        {
            Co.SetCoroutineHost(this);
        }

        /// <summary>
        /// Steps the task by hand instead of giving it straight to Unity, so its entry can be
        /// listed and removed; a null task ends at once without being listed.
        /// </summary>
        private IEnumerator CoroutineMonitor(IEnumerator task, Co.Reason reason, string info)
        {
            if (null == task)
            {
                yield break;
            }
             
            var work = new CoroutineAtWork{ reason = reason, info = info };
            this.tasks.Add(work);
            while (this.MoveNext(task, work)) yield return task.Current;
            this.tasks.Remove(work);

            yield break;
        }

        /// <summary>
        /// On an exception the entry is dropped before rethrowing, because the rethrow ends
        /// CoroutineMonitor before its own Remove is reached.
        /// </summary>
        private bool MoveNext(IEnumerator task, CoroutineAtWork item)
        {
            try
            {
                return task.MoveNext();
            }
            catch (Exception e)
            {
                this.tasks.Remove(item);
                LogMan.Logout(LogMan.Tag.Error, e.Message);
                throw;
            }
        }

        public Coroutine Run(IEnumerator task, Co.Reason reason, string info)
        {
            return StartCoroutine(this.CoroutineMonitor(task, reason, info));
        }
        public int TaskCount { get { return this.tasks.Count; } }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see it change as tasks start and
        /// finish.
        /// </summary>
        public List<CoroutineAtWork> Tasks { get { return this.tasks; } }

        public void AddOnDestroyCallback(Action a)
        {
            if (null != a) this.onDestroyCoroutines.Add(a);
        }

        protected override void OnApplicationQuit()
        {
            // The callbacks are copied to an array first, so a callback that calls
            // RemoveOnDestroyCallback does not modify the set while it is being walked.
            var arr = new Action[this.onDestroyCoroutines.Count];
            this.onDestroyCoroutines.CopyTo(arr);
            for (int i = 0; i < arr.Length; i++)
            {
                if (null != arr[i]) arr[i]();
            }

            this.onDestroyCoroutines.Clear();
            // Co's host is cleared only if it is still this instance.
            Co.ClearCoroutineHost(this);
            base.OnApplicationQuit();
        }


        /// <summary>
        /// Explicit interface member forwarding to MonoBehaviour.StartCoroutine, so Co can start a
        /// routine without the monitor wrapper.
        /// </summary>
        UnityEngine.Coroutine Co.ICoroutineHost.StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        public void RemoveOnDestroyCallback(Action a)
        {
            if (null != a) this.onDestroyCoroutines.Remove(a);
        }
    }

}
