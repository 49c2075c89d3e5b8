/*
 * Exercises CoreTools helpers: Unix and GPS time conversion, CopyDirectory on a missing source,
 * number extraction from strings, value equality of Pair and Triple as hash keys, and the
 * exception-handling modes of Handle and Safely. The last test temporarily hooks a memory appender
 * into log4net and a handler into the static HandleException event, and undoes both in finally so
 * later tests see neither.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Shared.Core;
using Shared.Core.Common;
using Xunit;

namespace Program.Tests.SharedCore
{
    public class CoreToolsTests
    {
        [Fact]
        public void UnixTimeConvertsBothWays()
        {
            var dt = new DateTime(2020, 1, 1, 12, 30, 15, DateTimeKind.Utc);
            int iSeconds = CoreTools.UnixTime32FromDateTime(dt);
            // 2020-01-01 is 18262 days after 1970-01-01, which is 1577836800 s. Adding 12:30:15
            // (45015 s) gives 1577881815.
            Assert.Equal(1577881815, iSeconds);
            Assert.Equal(dt, CoreTools.DateTimeFromUnixTime(iSeconds));
            // The 64-bit variant returns a double, so the 500 ms survive as .5.
            Assert.Equal(1577881815.5, CoreTools.UnixTime64FromDateTime(dt.AddMilliseconds(500)));
        }

        [Fact]
        public void GpsTimeConvertsBothWaysWithLeapSeconds()
        {
            // 2017-01-01 UTC lies 1167264000 s after the GPS epoch; GPS ran 18 leap seconds ahead then.
            var dt = new DateTime(2017, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            Assert.Equal(1167264018.0, CoreTools.GPSTimeFromDateTime(dt));
            // With true, the 18 leap seconds are removed and the original UTC time comes back.
            // With false, the result lands 18 s later.
            Assert.Equal(dt, CoreTools.DateTimeFromGPSTime(1167264018.0, true));
            Assert.Equal(dt.AddSeconds(18), CoreTools.DateTimeFromGPSTime(1167264018.0, false));
            // week and seconds of week give the same time scale
            Assert.Equal(1912 * 604800.0, CoreTools.GPSTimeFromDateTime(CoreTools.DateTimeFromGPSTime(1912, 0)));
        }

        /// <summary>The project import copies a model folder that its working copy may not have.</summary>
        [Fact]
        public void CopyDirectoryOfAMissingFolderCopiesNothing()
        {
            string strDir = CoreTools.CreateTempDirectory();
            try
            {
                // A missing source folder must not cause an exception or create the target folder.
                CoreTools.CopyDirectory(Path.Combine(strDir, "Model"), Path.Combine(strDir, "Copy"), null, true);
                Assert.False(Directory.Exists(Path.Combine(strDir, "Copy")));
            }
            finally
            {
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void GetDecimalsReadsTheNumbersOfAFileName()
        {
            decimal[] values = null;
            // The extension is stripped first, and the underscores separate the numbers, so 42.5
            // is read as one decimal.
            CoreTools.GetDecimals(Path.GetFileNameWithoutExtension("pano_3_17_42.5.jpg"), ref values);
            Assert.Equal(new[] { 3m, 17m, 42.5m }, values);

            // The ref array is replaced, not kept, so a string without numbers leaves it empty.
            CoreTools.GetDecimals("no numbers", ref values);
            Assert.Empty(values);
        }

        [Fact]
        public void GetDecimalsTakesExponentsOnlyWhenAsked()
        {
            decimal[] values = null;
            // By default exponents are parsed: 2.5E-06 becomes 0.0000025 and 1e3 becomes 1000.
            CoreTools.GetDecimals("2.5E-06 1e3", ref values);
            Assert.Equal(new[] { 0.0000025m, 1000m }, values);
            // With false, the exponent form is not accepted and parsing throws.
            Assert.Throws<FormatException>(() => CoreTools.GetDecimals("2.5E-06", ref values, false));

            decimal x = 0, y = 0, z = 0;
            // The three-value overload throws when the string holds fewer than three numbers.
            Assert.Throws<FormatException>(() => CoreTools.GetDecimals("1 2", ref x, ref y, ref z));
        }

        [Fact]
        public void PairsAndTriplesWorkAsDictionaryKeys()
        {
            var dict = new Dictionary<Pair<int>, string> { { new Pair<int>(3, 4), "a" } };
            Assert.Equal("a", dict[new Pair<int>(3, 4)]);
            // Equality is ordered, so (4, 3) does not match the key (3, 4).
            Assert.False(dict.ContainsKey(new Pair<int>(4, 3)));

            var dict2 = new Dictionary<Pair<string, int>, int> { { new Pair<string, int>("x", 1), 7 } };
            Assert.True(dict2.ContainsKey(new Pair<string, int>("x", 1)));

            var set = new HashSet<Triple<int, string, double>> { new Triple<int, string, double>(1, null, 2.5) };
            Assert.Contains(new Triple<int, string, double>(1, null, 2.5), set);
            // A null component hashes and compares without error, and null is distinct from the
            // empty string.
            Assert.DoesNotContain(new Triple<int, string, double>(1, "", 2.5), set);
        }

        [Fact]
        public void HandleLogsSwallowsOrRaisesByMode()
        {
            var appender = new MemoryAppender();
            // Routes log4net output for the repository of CoreTools' assembly into an in-memory
            // appender the test can inspect.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(CoreTools).Assembly), appender);
            var raised = new List<Exception>();
            Action<Exception> handler = raised.Add;
            CoreTools.HandleException += handler;
            try
            {
                // LogError must log at Error level under the logger named after the sender's type,
                // which is this test class.
                new InvalidOperationException("logged").Handle(this, ErrorHandling.LogError);
                new InvalidOperationException("swallowed").Handle(this, ErrorHandling.Ignore);
                var exBox = new InvalidOperationException("shown");
                exBox.Handle(this, ErrorHandling.ExceptionBox);

                LoggingEvent[] events = appender.GetEvents();
                Assert.Contains(events, e => e.RenderedMessage == "logged" && e.Level == Level.Error && e.LoggerName == typeof(CoreToolsTests).FullName);
                Assert.DoesNotContain(events, e => e.RenderedMessage == "swallowed");
                // Only the ExceptionBox mode raised HandleException. LogError and Ignore did not.
                Assert.Equal(new Exception[] { exBox }, raised);

                // Safely hands the exception to onError and then to Handle
                Exception seen = null;
                this.Safely(() => { throw new ArgumentException("safe"); }, ex => seen = ex, ErrorHandling.Silent);
                // The thrown exception reaches onError.
                Assert.Equal("safe", seen.Message);
            }
            finally
            {
                // HandleException is static, so it must be unhooked for the handler to stop
                // collecting exceptions from other tests.
                CoreTools.HandleException -= handler;
                // Resetting the repository removes the memory appender again.
                LogManager.GetRepository(typeof(CoreTools).Assembly).ResetConfiguration();
            }
        }
    }
}
