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

        [Fact]
        public void StartTargetAndViewArgumentsAreReadIntoTheirVectorsAndImage()
        {
            var app = new AlvoZoApplication();
            Assert.True(Process(app, "file:///data/city.p3dp?start=1.5,2,3&target=4,5,6.25"));
            Assert.Equal("/data/city.p3dp", new Uri(app._strProject).AbsolutePath);
            Assert.Equal(new GeoVector3(1.5, 2, 3), app._vecStart);
            Assert.Equal(new GeoVector3(4, 5, 6.25), app._vecTarget);

            // a file with its arguments after it
            Assert.True(Process(app, "file:///data/model.ccf", "view=12", "target=7,8,9"));
            Assert.Equal("file:///data/model.ccf", app._strModel);
            Assert.Equal(12, app._iImage);
            Assert.Equal(new GeoVector3(7, 8, 9), app._vecTarget);
            Assert.Equal(GeoVector3.Empty, app._vecStart);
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
