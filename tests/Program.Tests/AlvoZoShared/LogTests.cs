/*
 * Points log4net at a named file through log4netConfigurator.Configure. It writes one line through
 * a plain log4net logger and one through the Microsoft.Extensions.Logging logger that the
 * configurator hands out. After shutting log4net down, it reads the file back to see both lines,
 * the exception text and the recorded physical path.
 */
using System;
using System.IO;
using System.Linq;
using AlvoZo.Shared.Log;
using log4net;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Program.Tests.AlvoZoShared
{
    public class LogTests
    {
        /// <summary>Reads a file that log4net still holds open.</summary>
        private static string ReadShared(string file)
        {
            // FileShare.ReadWrite lets the file open while log4net still has it open for writing;
            // a plain read share would refuse it.
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        [Fact]
        public void ConfigureWritesTheLinesOfLog4netAndOfTheLicenceClientLoggerBesideTheNamedFile()
        {
            // The log folder is nested under a random folder, so the whole random parent can be
            // removed at the end.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "logs");
            log4netConfigurator.Configure(Path.Combine(dir, "Test.log"), false);

            LogManager.GetLogger(typeof(LogTests)).Info("plain line 7");
            log4netConfigurator.GetLogger(typeof(LogTests)).LogError(new InvalidOperationException("boom"), "licence line {0}", 8);
            // Shutdown flushes and closes the appenders before the file is read, so the last lines
            // are in it.
            LogManager.GetRepository().Shutdown();

            // the file's name, dated as 001 gathers it ("Test.*"), with the named extension
            string file = Directory.GetFiles(dir, "Test.*").Single();
            Assert.EndsWith(".log", file);
            string text = ReadShared(file);
            // Both lines carry the level, the logger's full type name and the message, which shows
            // that the second logger writes into the same log4net output.
            Assert.Contains("INFO  Program.Tests.AlvoZoShared.LogTests - plain line 7", text);
            Assert.Contains("ERROR Program.Tests.AlvoZoShared.LogTests - licence line 8", text);
            Assert.Contains("System.InvalidOperationException: boom", text);
            Assert.Equal(Path.Combine(dir, "Test.log"), log4netConfigurator.LogFilePhysical);
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }
    }
}
