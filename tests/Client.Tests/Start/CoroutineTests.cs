/*
 * Tests of the app's coroutine layer on the shared coroutine host, each pumping FrameLoop frames
 * by hand. Steps logs one entry per frame, so the order of entries shows how tasks interleave. The
 * tests cover nesting and parallel runs, breaking a task, a mutex, the queued LoadingCoroutine
 * jobs with pause and resume, and TimeMan timers and server-time sync. Most tests reset the frame
 * loop first so no task from an earlier test runs.
 */
using System.Collections;
using System.Collections.Generic;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>The app's coroutines (Co, LoadingCoroutine) on the app coroutine host; TimeMan.</summary>
    public class CoroutineTests
    {
        static void Frames(int n)
        {
            // Each frame is a 0.1 s step.
            for (int i = 0; i < n; i++) FrameLoop.RunFrame(0.1f);
        }

        static IEnumerator Steps(List<string> log, string name, int count)
        {
            for (int i = 0; i < count; i++)
            {
                log.Add(name + i);
                yield return null;
            }
        }

        static IEnumerator Nested(List<string> log)
        {
            // Yielding an IEnumerator waits until it has finished. Co.Parallel runs both of its
            // enumerators, one step of each per frame.
            yield return Steps(log, "a", 2);
            yield return Co.Parallel(Steps(log, "p", 2), Steps(log, "q", 2));
            log.Add("end");
        }

        [Fact]
        public void StartRunsNestedAndParallelTasksAndBreakerStopsThem()
        {
            FrameLoop.Reset();
            Assert.NotNull(AppCoroutineHost.Instance);
            var log = new List<string>();
            Co.Start(Nested(log), null, Co.Reason.BootUp, "test");
            Assert.Equal(1, AppCoroutineHost.Instance.TaskCount);
            Frames(8);
            // The parallel pair interleaves p before q in each frame, and "end" comes only after
            // both have finished.
            Assert.Equal(new[] { "a0", "a1", "p0", "q0", "p1", "q1", "end" }, log);
            Assert.Equal(0, AppCoroutineHost.Instance.TaskCount);

            var broken = new List<string>();
            Co.Breaker breaker;
            Co.Start(Steps(broken, "b", 10), out breaker);
            Frames(2);
            breaker.Break();
            Frames(3);
            // Ten steps were possible, so a count of three shows the task ran no further once it
            // was broken.
            Assert.Equal(3, broken.Count);
        }

        static IEnumerator Locked(Co.Mutex mutex, List<string> log, string name)
        {
            using (var held = mutex.Lock())
            {
                // Yielding the held lock waits until this coroutine owns the mutex. The using
                // block releases it after the "-" entry.
                yield return held;
                log.Add(name + "+");
                yield return null;
                yield return null;
                log.Add(name + "-");
            }
        }

        [Fact]
        public void MutexRunsHoldersOneAfterAnother()
        {
            FrameLoop.Reset();
            Assert.NotNull(AppCoroutineHost.Instance);
            var mutex = new Co.Mutex();
            var log = new List<string>();
            Co.Start(Locked(mutex, log, "x"));
            Co.Start(Locked(mutex, log, "y"));
            Frames(10);
            // y enters only after x has logged "-" and released the lock.
            Assert.Equal(new[] { "x+", "x-", "y+", "y-" }, log);
        }

        [Fact]
        public void LoadingCoroutineRunsQueuedJobsAndPausesOnTheBreaker()
        {
            FrameLoop.Reset();
            Assert.NotNull(AppCoroutineHost.Instance);
            var log = new List<string>();
            Co.Breaker breaker;
            LoadingCoroutine.PushCoroutine(Steps(log, "j", 4), out breaker);
            // Workers of earlier tests died with their objects, some jobs of theirs may still be
            // queued: a worker for each queued job runs on this host.
            LoadingCoroutine.Start();
            LoadingCoroutine.CoCount = LoadingCoroutine.WorkingCoCount + LoadingCoroutine.LoadingQueueCount;
            Frames(2);
            // Pausing keeps the job queued but not stepped.
            breaker.Pause();
            Frames(4);
            int paused = log.Count;
            // Fewer than four entries shows the paused job stopped before it finished.
            Assert.True(paused < 4);
            LoadingCoroutine.Resume(breaker);
            Frames(6);
            Assert.Equal(new[] { "j0", "j1", "j2", "j3" }, log);
        }

        [Fact]
        public void TimersFireAfterTheirPeriodAndServerTimeFollowsTheSync()
        {
            TimeMan.Start();
            var fired = new List<ulong>();
            // Period of 30 ms, with the callback given the timer's id. The second timer is removed
            // before any frame runs, so its id must never be logged.
            ulong every30 = TimeMan.StartTimer(30, id => fired.Add(id));
            ulong removed = TimeMan.StartTimer(30, id => fired.Add(id));
            Assert.True(TimeMan.RemoveTimer(removed));
            // Frames of 10 ms, 60 ms and 10 ms, whatever the machine's clock does meanwhile.
            World.FrameClock.Step(0.01f);
            Assert.Empty(fired);
            World.FrameClock.Step(0.06f);
            World.FrameClock.Step(0.01f);
            // A 10 ms frame fires nothing. By 80 ms in all, only the kept timer has fired, and
            // only once.
            Assert.Equal(new[] { every30 }, fired);

            // The server time is set one hour ahead of the local tick in seconds.
            int server = (int)(TimeMan.LocalMachineTick / 1000) + 3600;
            TimeMan.RecvTimeSync(server, 60);
            TimeMan.Update();
            Assert.InRange(TimeMan.CurrentTime - server, 0, 1);
            // The expected date subtracts the 60 given to RecvTimeSync as minutes from the
            // server's Unix seconds.
            var expected = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(server).AddMinutes(-60);
            Assert.InRange((TimeMan.CurServerDat - expected).TotalSeconds, 0, 2);
            TimeMan.Reset();
        }
    }
}
