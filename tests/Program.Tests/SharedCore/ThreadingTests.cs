/*
 * Runs a shell command through ProcessLauncher and checks its output and exit code, and checks
 * that Worker runs every queued action. BatchingWorker subclasses Worker with its own loop that
 * batches work until an idle timer fires, and the last test checks that such a worker finishes
 * exactly one batch and that Dispose returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Shared.Core.Common;
using Xunit;

namespace Program.Tests.SharedCore
{
    public class ThreadingTests
    {
        [Fact]
        public void ProcessLauncherRunsACommandAndReportsItsExit()
        {
            var lines = new List<string>();
            int iFinished = -1;
            using (var launcher = new ProcessLauncher(null))
            {
                // Output lines may arrive on another thread, hence the lock.
                launcher.MessageReceived += (s, e) => { lock (lines) lines.Add(e.Value); };
                launcher.Finished += (s, e) => iFinished = e.Value;
                // The shell prints one line and exits with 3, which both the return value and the
                // Finished event must report.
                int iExit = launcher.LaunchSync("/bin/sh", "-c \"echo hello; exit 3\"", null, null, 100);
                Assert.Equal(3, iExit);
            }
            Assert.Equal(3, iFinished);
            Assert.Equal(new[] { "hello" }, lines);
        }

        [Fact]
        public void WorkerRunsEveryQueuedActionWithABoundedQueue()
        {
            int iDone = 0;
            int iFinishedEvents = 0;
            var worker = new Worker(3, true, 0, 5);
            // The event can fire more than once as threads go idle, so the test only requires at
            // least one.
            worker.AllThreadsFinished += () => Interlocked.Increment(ref iFinishedEvents);
            foreach (int i in Enumerable.Range(0, 50))
                worker.Enqueue(() => { Thread.Sleep(1); Interlocked.Increment(ref iDone); });
            worker.WaitForAllWorkersFinished();
            Assert.Equal(50, iDone);
            Assert.True(iFinishedEvents >= 1);
            worker.Dispose();
        }

        /// <summary>
        /// The shape of Shared.Sqlite's TransactionWorker: one thread that waits in its own ProcessAsync until an
        /// idle timer wakes it, then commits. Dispose must not hang on it.
        /// </summary>
        private class BatchingWorker : Worker
        {
            private readonly ExecuteDelayedOnce _timerIdle;
            private volatile bool _bTimerTriggered;
            public int Commits;

            public BatchingWorker() : base(minThreads: 1, timeOutMs: 20)
            {
                // When the timer fires, it sets the flag and wakes the wait in ProcessAsync, which
                // ends the loop.
                _timerIdle = new ExecuteDelayedOnce(() => { _bTimerTriggered = true; _enqueueEvent.Set(); }, System.TimeSpan.FromMilliseconds(20));
            }

            public void Add(System.Action action)
            {
                // Each Add pushes the 20 ms deadline back, so the batch ends only after 20 ms
                // without new work.
                _timerIdle.Retrigger();
                Enqueue(action);
            }

            protected override void ProcessAsync(WorkerType workerType)
            {
                // The flag is cleared at the start so each batch waits for its own timer.
                _bTimerTriggered = false;
                do
                {
                    // The base processes whatever is queued, then the loop waits up to 1 s for new
                    // items or the timer.
                    base.ProcessAsync(workerType);
                    _enqueueEvent.WaitOne(1000);
                }
                while (!_bTimerTriggered);
                // One commit per finished batch.
                Interlocked.Increment(ref Commits);
            }
        }

        [Fact]
        public void WorkerWithItsOwnLoopEndsItsBatchAndDisposes()
        {
            int iDone = 0;
            var worker = new BatchingWorker();
            for (int i = 0; i < 3; i++)
                worker.Add(() => Interlocked.Increment(ref iDone));
            worker.WaitForAllWorkersFinished();
            // Gives the 20 ms idle timer time to fire and the batch loop time to end.
            Thread.Sleep(300);
            // Dispose runs on a task so a hang fails the 5 s wait instead of blocking the test.
            var disposing = System.Threading.Tasks.Task.Run(() => worker.Dispose());
            Assert.True(disposing.Wait(5000));
            Assert.Equal(3, iDone);
            // Three quick Adds form a single batch, so exactly one commit.
            Assert.Equal(1, worker.Commits);
        }
    }
}
