/*
 * Tests the licence client against its Licence.dat under a random product id. The tests cover a
 * missing licence, both with the client object and with the /validate command-line run. They send
 * licence and trial requests to a local licence server running in a separate process, read a file
 * whose signature does not match, and load a licence bound to fingerprints this machine only
 * partly has. A WinForms test checks that the offline activation dialog opens on the owner's
 * screen. Data passes into and out of the second AppDomain only through SetData and GetData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NodaTime;
using Shared.License.Model;
using Shared.LicenseClient;
using Shared.LicenseClient.Client;
using Xunit;

namespace Program.Tests.SharedLicenseClient
{
    /// <summary>
    /// The licence check of 012 under a product id of its own: its Licence.dat lies in the common
    /// application data folder, which each test clears before and after.
    /// </summary>
    public class LicenseClientNewTests : IDisposable
    {
        /// <summary>
        /// Eight hex digits of a GUID make the product id, and with it the licence folder, unique
        /// to this test instance.
        /// </summary>
        private readonly string _strProduct = "LicenceTest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The folder is not created here; Dispose deletes it only if a test created it.
        /// </summary>
        private string LicenceFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _strProduct);

        public void Dispose()
        {
            if (Directory.Exists(LicenceFolder)) { Directory.Delete(LicenceFolder, true); }
        }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // The search climbs from the test binaries until it finds the folder that holds
            // Program.sln.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Program.sln"))) { dir = dir.Parent; }
            return dir.FullName;
        }

        [Fact]
        public void WithoutLicenceTheCheckFailsAndValidateExitsZero()
        {
            var client = new LicenseClientNew();
            // No licence file exists, so the state settles on Invalid.
            client.Init(null, _strProduct);
            Assert.False(client.CheckLicenseStatus());
            Assert.Equal(LicenseState.Invalid, client.State);
            client.ShutDown();

            // The client program runs under mono with /validate and the same product id, and an
            // exit code of 0 is expected even without a licence.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(RepoRoot(), "bin", "Shared.LicenseClient.exe") + "\" /validate " + _strProduct) { UseShellExecute = false };
            using (var process = Process.Start(psi))
            {
                // WaitForExit gives up after 60000 ms and returns false, which fails the test
                // instead of letting it hang.
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void LicenceAndTrialRequestsReachTheStandInAndAreRefused()
        {
            // Port 0 lets the licence server pick a free port, and its first stdout line announces
            // "listening on" followed by its URL.
            var psi = new ProcessStartInfo("python3", "\"" + Path.Combine(RepoRoot(), "stubs", "servers", "licence", "licence_server.py") + "\" --port 0")
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (var server = Process.Start(psi))
            {
                // The requests name the entry assembly's version, so they run in a domain whose
                // entry assembly is the licence program (after a /validate run of it).
                var domain = AppDomain.CreateDomain(_strProduct, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                try
                {
                    // The "listening on " prefix is removed, leaving the base URL, and the API
                    // path is appended to it.
                    domain.SetData("url", server.StandardOutput.ReadLine().Replace("listening on ", "") + "/Prod/api/license/%2FprepareLicense");
                    domain.SetData("product", _strProduct);
                    // ExecuteAssembly returns the program's exit code, and the run must finish
                    // first so that it becomes the domain's entry assembly.
                    Assert.Equal(0, domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shared.LicenseClient.exe"), new[] { "/validate", _strProduct }));
                    domain.DoCallBack(RequestLicenceAndTrial);

                    // The server prints one line per request, giving the method, the path, whether
                    // it was a licence or trial request, and the product.
                    Assert.Equal("POST /Prod/api/license/%2FprepareLicense code " + _strProduct, server.StandardOutput.ReadLine());
                    Assert.Equal("POST /Prod/api/license/%2FprepareLicense trial " + _strProduct, server.StandardOutput.ReadLine());
                    // The five values are: the licence request result, the trial request result,
                    // the not-reached flag, whether a licence was set, and the status check.
                    Assert.Equal("True True False False False", domain.GetData("result"));
                    Assert.False(File.Exists(Path.Combine(LicenceFolder, "Licence.dat")));
                }
                finally
                {
                    // Unloading the domain and killing the server happen even when an assertion
                    // fails.
                    AppDomain.Unload(domain);
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// In the test's domain: a licence request and a trial request to the service at "url";
        /// "result" gets both answers, whether the service counted as not reached, whether a
        /// licence came and the licence status.
        /// </summary>
        private static void RequestLicenceAndTrial()
        {
            var domain = AppDomain.CurrentDomain;
            // The settings object is the Default singleton of the client's Settings type, reached
            // by reflection through its full type name. Both service URLs are then pointed at the
            // local server.
            var settings = (System.Configuration.SettingsBase)typeof(LicenseClientNew).Assembly.GetType("Shared.LicenseClient.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["LicenceServiceUrl"] = domain.GetData("url");
            settings["TrialLicenceServiceUrl"] = domain.GetData("url");

            var bServerNotReached = false;
            var client = new LicenseClientNew();
            // The third argument is a callback; if it runs, bServerNotReached becomes true.
            client.Init(null, (string)domain.GetData("product"), () => bServerNotReached = true);
            var bCode = client.RequestLicence("CODE-1");
            var bTrial = client.RequestTrialLicence();
            // Bools format as True or False, and the parent domain compares this string as a
            // whole.
            domain.SetData("result", $"{bCode} {bTrial} {bServerNotReached} {client.Licence != null} {client.CheckLicenseStatus()}");
            client.ShutDown();
        }

        [Fact]
        public void BrokenLicenceFileGivesBrokenFile()
        {
            Directory.CreateDirectory(LicenceFolder);
            // The lines follow the file's layout: a warning line, the hash name, a signature and
            // the JSON body. The signature does not verify the body.
            File.WriteAllLines(Path.Combine(LicenceFolder, "Licence.dat"), new[]
            {
                "DON'T EDIT THIS FILE OR IT WILL BECOME INVALID!", "SHA256", "bm8gc2lnbmF0dXJl",
                "{\"Id\":\"L-42\",\"Product\":\"" + _strProduct + "\",\"IsActivated\":true}"
            });

            var client = new LicenseClientNew();
            client.Init(null, _strProduct);
            Assert.Equal(LicenseState.BrokenFile, client.State);
            // The Id is still read from the JSON even though the file failed verification.
            Assert.Equal("L-42", client.GetLicenceId());
            Assert.False(client.CheckLicenseStatus());
            client.ShutDown();
        }

        [Fact]
        public void LicenceForOtherFingerprintsIsNotValid()
        {
            var client = new LicenseClientNew();
            client.Init(null, _strProduct);
            var now = SystemClock.Instance.GetCurrentInstant();
            // The licence's dates span yesterday to tomorrow, so time is not what makes it
            // invalid. Only the first of this machine's fingerprints is kept, and an unrelated MAC
            // entry is added.
            var licence = new BaseLicence
            {
                Id = "L-7", Product = _strProduct, IsActivated = true,
                Fingerprints = client.GenerateFingerprints().Take(1).Concat(new[] { "MAC-ID 9: 00:11:22:33:44:55" }).ToList(),
                LicenceStartDate = now - Duration.FromDays(1), LicenceEndDate = now + Duration.FromDays(1),
            };
            // The licence is set by reflection instead of being loaded from a file.
            typeof(LicenseClientNew).GetProperty(nameof(LicenseClientNew.Licence)).SetValue(client, licence);

            Assert.False(client.CheckLicenseStatus());
            // The state is RenewRequired, not Invalid, because only part of the licence's
            // fingerprints match this machine.
            Assert.Equal(LicenseState.RenewRequired, client.State);
            client.ShutDown();
        }
    }

    /// <summary>012's dialogs on the screen.</summary>
    [Collection("WinForms")]
    public class LicenceDialogTests
    {
        [Fact]
        public void OfflineActivationOpensOnTheScreenOverASmallOwner()
        {
            // The owner is small and pinned to the screen's top-left corner, so a dialog centred
            // on it could end up partly off-screen.
            using (var owner = new System.Windows.Forms.Form { StartPosition = System.Windows.Forms.FormStartPosition.Manual, Location = new System.Drawing.Point(0, 0), Size = new System.Drawing.Size(300, 150) })
            using (var form = new Shared.LicenseClient.FormsNew.OfflineActivationLicence(new LicenseClientNew(), null))
            {
                owner.Show();
                var bounds = System.Drawing.Rectangle.Empty;
                // Shown fires after the dialog is laid out, so its final bounds are recorded and
                // the modal loop is closed at once.
                form.Shown += (s, e) => { bounds = form.Bounds; form.Close(); };
                form.ShowDialog(owner);
                // The dialog's top-left corner must lie in the working area of the screen that
                // shows the owner; the bounds become the failure message.
                Assert.True(System.Windows.Forms.Screen.FromControl(owner).WorkingArea.Contains(bounds.Location), bounds.ToString());
            }
        }
    }
}
