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
                launcher.MessageReceived += (s, e) => { lock (lines) lines.Add(e.Value); };
                launcher.Finished += (s, e) => iFinished = e.Value;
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
            worker.AllThreadsFinished += () => Interlocked.Increment(ref iFinishedEvents);
            foreach (int i in Enumerable.Range(0, 50))
                worker.Enqueue(() => { Thread.Sleep(1); Interlocked.Increment(ref iDone); });
            worker.WaitForAllWorkersFinished();
            Assert.Equal(50, iDone);
            Assert.True(iFinishedEvents >= 1);
            worker.Dispose();
        }
    }
}
