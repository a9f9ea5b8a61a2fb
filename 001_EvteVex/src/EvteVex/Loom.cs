/*
 * Hands work from any thread to the main thread: callers add an action and its argument to a
 * shared queue under a lock, and the one Loom object's Update moves the queue into its own list
 * and runs the items in the order they were added. Initialize creates that object and has to run
 * on the main thread, as Unity object creation needs it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Runs actions queued from any thread on the main thread, in its Update.
    /// </summary>
    public class Loom : MonoBehaviour
    {
        private static Loom mCurrent;
        private static readonly List<KeyValuePair<Action<object>, object>> mQueued = new List<KeyValuePair<Action<object>, object>>();
        private readonly List<KeyValuePair<Action<object>, object>> mRunning = new List<KeyValuePair<Action<object>, object>>();

        public static void Initialize()
        {
            if (mCurrent == null)
            {
                GameObject go = new GameObject("Loom");
                DontDestroyOnLoad(go);
                mCurrent = go.AddComponent<Loom>();
            }
        }

        public static void QueueOnMainThread(Action<object> action, object param)
        {
            lock (mQueued)
            {
                mQueued.Add(new KeyValuePair<Action<object>, object>(action, param));
            }
        }

        void Update()
        {
            lock (mQueued)
            {
                // Only the move happens under the lock, so actions run without holding it and may
                // queue new items, which then wait for the next frame.
                mRunning.AddRange(mQueued);
                mQueued.Clear();
            }
            foreach (var item in mRunning)
            {
                item.Key(item.Value);
            }
            mRunning.Clear();
        }
    }
}
