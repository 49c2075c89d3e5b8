using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using AlvoZo;
using Shared.Geo.Common;
using Xunit;

namespace Program.Tests.AlvoZo
{
    /// <summary>The viewer's start: its command line (AlvoZoApplication.ProcessCommandlineArgs) and the program itself.</summary>
    [Collection("WinForms")]
    public class StartTests
    {
        private static bool Process(AlvoZoApplication app, params string[] args)
        {
            return (bool)typeof(AlvoZoApplication).GetMethod("ProcessCommandlineArgs", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(app, new object[] { new ReadOnlyCollection<string>(args), false });
        }

        private static T Field<T>(AlvoZoApplication app, string strName)
        {
            return (T)typeof(AlvoZoApplication).GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app);
        }

        [Fact]
        public void StartTargetAndViewArgumentsAreReadIntoTheirVectorsAndImage()
        {
            var app = new AlvoZoApplication();
            Assert.True(Process(app, "file:///data/city.p3dp?start=1.5,2,3&target=4,5,6.25"));
            Assert.Equal("/data/city.p3dp", new Uri(Field<string>(app, "_strProject")).AbsolutePath);
            Assert.Equal(new GeoVector3(1.5, 2.0, 3.0), Field<GeoVector3>(app, "_vecStart"));
            Assert.Equal(new GeoVector3(4.0, 5.0, 6.25), Field<GeoVector3>(app, "_vecTarget"));

            // a file with its arguments after it
            Assert.True(Process(app, "file:///data/model.ccf", "view=12", "target=7,8,9"));
            Assert.Equal("file:///data/model.ccf", Field<string>(app, "_strModel"));
            Assert.Equal(12, Field<int>(app, "_iImage"));
            Assert.Equal(new GeoVector3(7.0, 8.0, 9.0), Field<GeoVector3>(app, "_vecTarget"));
            Assert.Equal(GeoVector3.Empty, Field<GeoVector3>(app, "_vecStart"));
        }

        [Fact]
        public void AnArgumentThatIsNoUriStopsTheStart()
        {
            Assert.False(Process(new AlvoZoApplication(), "no uri at all"));
        }

        [Fact]
        public void TheViewerStartsUnlicensedAndStaysUp()
        {
            string strExe = Path.Combine(Path.GetDirectoryName(typeof(AlvoZoApplication).Assembly.Location), "AlvoZo.exe");
            var info = new ProcessStartInfo("mono", "\"" + strExe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(info))
            {
                string strError = null;
                process.ErrorDataReceived += (s, e) => strError += e.Data + Environment.NewLine;
                process.BeginErrorReadLine();
                bool bExited = process.WaitForExit(20000);
                if (!bExited)
                {
                    process.Kill();
                }
                Assert.False(bExited, "exit code " + (bExited ? process.ExitCode : 0) + Environment.NewLine + strError);
            }
        }
    }
}
