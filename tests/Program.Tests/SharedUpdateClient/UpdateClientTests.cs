/*
 * Runs UpdateClient and DownloadProgressForm against local HTTP servers. The constructor writes a
 * 300000-byte random installer and a release description into a temporary folder, starts an
 * UpdateServer.UpdateServer on a free port, and points the static UpdateBaseUrl and the proxy
 * settings file there. Downloads invoke the form's private download procedure directly, and update
 * checks go through Check, which waits for the listener's callback. Two tests swap in an
 * HttpListener that answers with chunked bytes or with non-update text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Shared.ProxyClient.XML;
using Shared.UpdateClient;
using Shared.UpdateClient.Forms;
using Shared.UpdateClient.XML;
using Xunit;
using UpdateClient = Shared.UpdateClient.Client.UpdateClient;

namespace Program.Tests.SharedUpdateClient
{
    /// <summary>
    /// The collection keeps these tests from running in parallel with other WinForms tests. They
    /// also share the static UpdateClient settings that the constructor resets.
    /// </summary>
    [Collection("WinForms")]
    public class UpdateClientTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "UpdateClient-" + Guid.NewGuid().ToString("N"));
        private readonly byte[] _arrInstaller = new byte[300000];
        private readonly UpdateServer.UpdateServer _server;

        public UpdateClientTests()
        {
            Directory.CreateDirectory(_strDir);
            // A fixed seed makes the installer bytes the same on every run.
            new Random(16).NextBytes(_arrInstaller);
            File.WriteAllBytes(Path.Combine(_strDir, "setup.exe"), _arrInstaller);
            File.WriteAllText(Path.Combine(_strDir, "release.txt"), "ProductVersion=2.1\nProductBuild=7100\nReleaseDate=2026-11-30\nInstaller=setup.exe\n");
            _server = new UpdateServer.UpdateServer(Path.Combine(_strDir, "release.txt"), FreePort());
            // UpdateBaseUrl is static, so each test's constructor points it back at its own
            // server.
            UpdateClient.UpdateBaseUrl = _server.UpdateUrl;
            ProxySettings.SettingsFilename = Path.Combine(_strDir, "proxy.xml");
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_strDir, true);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused port. The listener is stopped so that a server
            // can bind the port again.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int iPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return iPort;
        }

        private class Listener : IUpdateListener
        {
            /// <summary>
            /// Set by either callback, so the waiting thread wakes on success and failure alike.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public Exception Error;
            public CompactUpdateResponse Response;
            public bool Succeeded;

            public void OnUpdateRequestFailed(Exception e) { Error = e; Done.Set(); }

            public void OnUpdateRequestSucceeded(CompactUpdateResponse response) { Response = response; Succeeded = true; Done.Set(); }
        }

        private static Listener Check(string strVersion, int iBuild)
        {
            UpdateClient.Initialize("TestProduct", strVersion, iBuild, null, true, false);
            var listener = new Listener();
            UpdateClient.CheckUpdates(true, listener);
            // Fails the test if neither callback arrives within 15 s.
            Assert.True(listener.Done.WaitOne(15000));
            return listener;
        }

        [Fact]
        public void TheInstallerArrivesWhole()
        {
            // The dialog's download, once the file name is chosen (the save dialog is the user's).
            string strFile = Path.Combine(_strDir, "downloaded.exe");
            using (var dlg = new DownloadProgressForm(_server.DownloadLink))
            {
                // Setting Filename and invoking the private procedure runs the download on the
                // test thread, without the save dialog or a separate thread.
                typeof(DownloadProgressForm).GetProperty("Filename").SetValue(dlg, strFile);
                typeof(DownloadProgressForm).GetMethod("DownloadingThreadProcedure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Assert.Equal(_arrInstaller, File.ReadAllBytes(strFile));
        }

        [Fact]
        public void AnInstallerSentWithoutLengthArrivesWhole()
        {
            // The fallback download from a server that sends no Content-Length (chunked).
            int iPort = FreePort();
            var chunked = new HttpListener();
            chunked.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            chunked.Start();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    HttpListenerContext context = chunked.GetContext();
                    // SendChunked sends the body without a Content-Length header.
                    context.Response.SendChunked = true;
                    context.Response.OutputStream.Write(_arrInstaller, 0, _arrInstaller.Length);
                    context.Response.Close();
                }
                catch (Exception) { } // closed unasked
            });
            string strFile = Path.Combine(_strDir, "chunked.exe");
            using (var dlg = new DownloadProgressForm("http://127.0.0.1:" + iPort + "/download/setup.exe"))
            {
                typeof(DownloadProgressForm).GetProperty("Filename").SetValue(dlg, strFile);
                typeof(DownloadProgressForm).GetMethod("DownloadingThreadProcedure", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            chunked.Close();
            Assert.Equal(_arrInstaller, File.ReadAllBytes(strFile));
        }

        [Fact]
        public void AServerAnsweringGarbageIsReportedAsAnError()
        {
            int iPort = FreePort();
            var garbage = new HttpListener();
            garbage.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            garbage.Start();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    HttpListenerContext context = garbage.GetContext();
                    byte[] arrBody = Encoding.ASCII.GetBytes("<html>no update service here");
                    context.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
                    context.Response.Close();
                }
                catch (Exception) { } // closed unasked
            });
            // Overrides the URL the constructor set, so the check talks to the listener that
            // answers with HTML.
            UpdateClient.UpdateBaseUrl = "http://127.0.0.1:" + iPort + "/Services/UpdateService.ashx?action=update";

            Listener listener = Check("2.1", 7000);
            garbage.Close();

            // Only the failure callback must have run.
            Assert.False(listener.Succeeded);
            Assert.NotNull(listener.Error);
        }
    }
}
