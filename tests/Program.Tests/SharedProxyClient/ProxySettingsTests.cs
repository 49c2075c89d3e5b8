/*
 * Tests the proxy settings: saving to and loading from XML, routing requests directly or through a
 * proxy, the system-default mode, and the proxy dialog. The settings are a singleton whose file
 * comes from the static SettingsFilename. Setting that name and then calling GetInstance yields a
 * fresh instance loaded from the file. Each test points it at its own temp file, and the WinForms
 * collection keeps these tests from running in parallel. Loopback listeners on ports the system
 * picks serve as the target server and as the proxy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Linq;
using System.Windows.Forms;
using Shared.ProxyClient.Forms;
using Shared.ProxyClient.XML;
using Xunit;

namespace Program.Tests.SharedProxyClient
{
    [Collection("WinForms")]
    public class ProxySettingsTests : IDisposable
    {
        /// <summary>
        /// Every test instance gets its own settings file, so saves from different tests never mix.
        /// </summary>
        private readonly string _strFile = Path.Combine(Path.GetTempPath(), "ProxySettings-" + Guid.NewGuid().ToString("N") + ".xml");

        public ProxySettingsTests()
        {
            // This must happen before any GetInstance call so that the singleton reads and writes
            // this test's file.
            ProxySettings.SettingsFilename = _strFile;
        }

        public void Dispose()
        {
            // File.Delete does not throw when a test never saved, so a missing file is fine.
            File.Delete(_strFile);
        }

        [Fact]
        public void SavedSettingsAreReadBackInTheYaowiFormat()
        {
            ProxySettings settings = ProxySettings.GetInstance();
            settings.SettingsType = ProxySettings.ProxySettingsType.Custom;
            settings.AuthenticationType = ProxySettings.ProxyAuthenticationType.Custom;
            settings.Host = "proxy.local";
            settings.Port = 3128;
            settings.User = "user";
            settings.Password = "secret";
            settings.BypassLocal = true;
            settings.ExcludeList = new List<string> { "*.intra", "printer" };
            settings.Save();

            var doc = new XmlDocument();
            doc.Load(_strFile);
            // The root element is "object" and it has a "typedictionary" child.
            Assert.Equal("object", doc.DocumentElement.Name);
            Assert.NotNull(doc.DocumentElement.SelectSingleNode("typedictionary"));

            // Setting the filename again makes GetInstance reload from disk instead of returning
            // the cached object.
            ProxySettings.SettingsFilename = _strFile;
            ProxySettings read = ProxySettings.GetInstance();
            // NotSame shows that the values below come from the file, not from the object that
            // saved them.
            Assert.NotSame(settings, read);
            Assert.Equal(ProxySettings.ProxySettingsType.Custom, read.SettingsType);
            Assert.Equal(ProxySettings.ProxyAuthenticationType.Custom, read.AuthenticationType);
            Assert.Equal("proxy.local", read.Host);
            Assert.Equal(3128, read.Port);
            Assert.Equal("secret", read.Password);
            Assert.True(read.BypassLocal);
            Assert.Equal(new[] { "*.intra", "printer" }, read.ExcludeList);
        }

        /// <summary>Answers one HTTP request with 200 and returns its request line.</summary>
        private static async Task<string> ServeOnce(TcpListener listener)
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string strRequestLine = await reader.ReadLineAsync();
                // Header lines are skipped up to the blank line that ends the request head, and
                // the body is ignored.
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                // Content-Length 2 matches the "ok" body, and Connection: close makes the client
                // end after this one response.
                byte[] response = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                await stream.WriteAsync(response, 0, response.Length);
                return strRequestLine;
            }
        }

        private static HttpStatusCode Send(HttpWebRequest request)
        {
            // The 10000 ms timeout makes a failed route fail the test instead of blocking it.
            request.Timeout = 10000;
            using (var response = (HttpWebResponse)request.GetResponse())
                return response.StatusCode;
        }

        [Fact]
        public void RequestsGoDirectUnderNoneAndThroughTheProxyUnderCustom()
        {
            // Port 0 lets the system choose a free port for each listener, and LocalEndpoint
            // reports the port it chose.
            var server = new TcpListener(IPAddress.Loopback, 0);
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            proxy.Start();
            try
            {
                ProxySettings settings = ProxySettings.GetInstance();
                settings.Host = "127.0.0.1";
                // The proxy address is set up front, but it is used only once the type switches to
                // Custom.
                settings.Port = ((IPEndPoint)proxy.LocalEndpoint).Port;
                settings.AuthenticationType = ProxySettings.ProxyAuthenticationType.None;

                string strDirectUrl = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/direct";
                settings.SettingsType = ProxySettings.ProxySettingsType.None;
                // The listener starts accepting before the request is sent. Result then waits for
                // the request line.
                Task<string> served = ServeOnce(server);
                Assert.Equal(HttpStatusCode.OK, Send(settings.GetWebRequest(strDirectUrl)));
                // A direct request carries only the path in its request line.
                Assert.Equal("GET /direct HTTP/1.1", served.Result);

                // The host is never resolved: the proxy gets the whole URL.
                settings.SettingsType = ProxySettings.ProxySettingsType.Custom;
                // The settings are marked dirty after the type changes and before the next request
                // is built.
                settings.Dirty = true;
                Task<string> proxied = ServeOnce(proxy);
                Assert.Equal(HttpStatusCode.OK, Send(settings.GetWebRequest("http://updates.example/check")));
                // Sent to a proxy, the request line carries the absolute URL.
                Assert.Equal("GET http://updates.example/check HTTP/1.1", proxied.Result);
            }
            finally
            {
                // Both listeners are stopped even when an assertion fails, which frees their
                // ports.
                server.Stop();
                proxy.Stop();
            }
        }

        [Fact]
        public void SystemDefaultEndsInTheSystemProxyWithTheChosenCredentials()
        {
            // Without WinHTTP (Mono) the desktop configuration reads as empty: no exception path.
            ProxySettings settings = ProxySettings.GetInstance();
            settings.SettingsType = ProxySettings.ProxySettingsType.SystemDefault;
            settings.AuthenticationType = ProxySettings.ProxyAuthenticationType.None;
            HttpWebRequest request = settings.GetWebRequest("http://updates.example/check");
            // With SystemDefault the request still has a proxy object set.
            Assert.NotNull(request.Proxy);
            // With authentication None, no credentials are attached and default credentials stay
            // off.
            Assert.Null(request.Proxy.Credentials);
            Assert.False(request.UseDefaultCredentials);
        }
    

        [Fact]
        public void ProxyDialogShowsTheSavedSettingsAndSavesTheEditedOnesOnClose()
        {
            ProxySettings settings = ProxySettings.GetInstance();
            settings.SettingsType = ProxySettings.ProxySettingsType.Custom;
            settings.AuthenticationType = ProxySettings.ProxyAuthenticationType.None;
            // The host is saved with its scheme, and the dialog shows it unchanged.
            settings.Host = "http://proxy.local";
            settings.Port = 3128;
            settings.Save();
            // Setting the filename again makes the dialog load the saved file instead of the
            // in-memory instance.
            ProxySettings.SettingsFilename = _strFile;

            using (var form = new ProxyForm())
            {
                Control Find(string strName) => form.Controls.Find(strName, true).Single();
                Assert.Equal("http://proxy.local", Find("_textHost").Text);
                Assert.Equal("3128", Find("_textPort").Text);
                // A WinForms timer ticks on the UI thread inside ShowDialog's message loop. That
                // lets the edits and the Close call run while the dialog is open.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    Find("_textHost").Text = "cache.local";
                    Find("_textPort").Text = "8080";
                    // Closing the dialog saves the edited values to the settings file.
                    form.Close();
                };
                timer.Start();
                form.ShowDialog();
            }

            ProxySettings.SettingsFilename = _strFile;
            ProxySettings read = ProxySettings.GetInstance();
            Assert.Equal(ProxySettings.ProxySettingsType.Custom, read.SettingsType);
            Assert.Equal("http://cache.local", read.Host);
            Assert.Equal(8080, read.Port);
        }
    }
}
