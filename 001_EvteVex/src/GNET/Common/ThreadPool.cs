using System;
using System.Collections.Generic;
using System.Threading;

namespace GNET.Common
{
    /// <summary>
    /// Worker threads that run queued Runnables in the order they were added. With one thread, as
    /// PollIO.Init makes, the tasks never run at the same time.
    /// </summary>
    public static class ThreadPool
    {
        private static readonly Queue<Runnable> tasks = new Queue<Runnable>();
        private static readonly List<Thread> threads = new List<Thread>();
        private static int generation = 0;

        public static void AddTask(Runnable r)
        {
            lock (tasks)
            {
                tasks.Enqueue(r);
                Monitor.Pulse(tasks);
            }
        }

        public static void AddThread()
        {
            lock (tasks)
            {
                int gen = generation;
                Thread t = new Thread(() => Work(gen));
                t.IsBackground = true;
                t.Name = "GNET.ThreadPool";
                threads.Add(t);
                t.Start();
            }
        }

        /// <summary>
        /// Drops the queued tasks and ends every thread after its current task.
        /// </summary>
        public static void ShutDown()
        {
            List<Thread> old;
            lock (tasks)
            {
                generation++;
                Monitor.PulseAll(tasks);
                old = new List<Thread>(threads);
                threads.Clear();
            }
            foreach (Thread t in old)
            {
                if (t != Thread.CurrentThread)
                    t.Join(1000);
            }
            // Cleared after the threads end, since a task that requeues itself (the poller) may
            // have added itself back on its way out.
            lock (tasks)
                tasks.Clear();
        }

        private static void Work(int gen)
        {
            while (true)
            {
                Runnable r;
                lock (tasks)
                {
                    while (tasks.Count == 0 && gen == generation)
                        Monitor.Wait(tasks);
                    if (gen != generation)
                        return;
                    r = tasks.Dequeue();
                }
                try
                {
                    r.run();
                }
                catch (Exception e)
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "ThreadPool task error : {0}\n{1}", e.Message, e.StackTrace);
                }
            }
        }
    }
}
