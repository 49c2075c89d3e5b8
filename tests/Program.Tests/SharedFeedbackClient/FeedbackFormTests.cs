/*
 * Drives FeedbackForm through a Forms timer against a local FeedbackServer that stores each
 * submitted message as an XML file in a temporary folder. Send fills in the form, presses Send,
 * records the title of the resulting message box, and reports whether the form stayed open. The
 * tests cover a complete report with its stored fields, a report without mail that the form
 * refuses, and a server that is not listening.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using Shared.FeedbackClient.Forms;
using Shared.UI.Forms;
using Xunit;

namespace Program.Tests.SharedFeedbackClient
{
    public class FeedbackFormTests : IDisposable
    {
        /// <summary>
        /// XML namespace of the elements in a stored feedback message.
        /// </summary>
        private static readonly XNamespace Ns = "http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE";
        /// <summary>
        /// A unique folder per test instance, deleted in Dispose if the server created it.
        /// </summary>
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "feedback-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_strFolder))
                Directory.Delete(_strFolder, true);
        }

        private static string FreeUrl()
        {
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the test to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int iPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + iPort + "/";
        }

        /// <summary>
        /// Opens the form as the program does in development mode ("test"), fills it in once the
        /// system information is gathered, presses Send and answers the message box that follows.
        /// Returns the title of that message box; bFormOpenAfter tells whether the form stayed open.
        /// </summary>
        private static string Send(string strServerUrl, string strName, string strMail, out bool bFormOpenAfter)
        {
            string strAnswer = null;
            bool bClicked = false, bOpen = false;
            var form = new FeedbackForm("Viewer", "2.1", 77, true, true, null);
            // Searches nested controls by name, and Single fails if a name is missing or occurs
            // twice.
            Func<string, Control> find = strControl => form.Controls.Find(strControl, true).Single();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                TemplateMessageBox box = Application.OpenForms.OfType<TemplateMessageBox>().FirstOrDefault();
                if (box != null)
                {
                    // answered once it is shown (a close before that can be lost, and the box then waits for good)
                    if (!box.Visible) return;
                    strAnswer = box.Text;
                    box.Close();
                }
                else if (strAnswer != null)
                {
                    timer.Stop();
                    bOpen = !form.IsDisposed && form.Visible;
                    form.Close();
                }
                else if (!bClicked && find("m_btnSend").Enabled)
                {
                    bClicked = true;
                    // Points the form at the test server's submit endpoint instead of its default.
                    find("_textServer").Text = strServerUrl + "Services/FeedbackService.ashx?action=submit";
                    find("m_txtName").Text = strName;
                    find("m_txtMail").Text = strMail;
                    ((ComboBox)find("m_cmbType")).SelectedIndex = 1;
                    // The & and <b> check that markup characters survive the trip to the server.
                    find("m_txtTagline").Text = "Map & legend";
                    find("m_txtDescription").Text = "The legend <b> is cut off.";
                    // posted, so this tick ends and the timer (which Mono doesn't re-enter) can answer the message box
                    form.BeginInvoke(new MethodInvoker(((Button)find("m_btnSend")).PerformClick));
                }
            };
            timer.Start();
            // ShowDialog blocks here, and its message loop is where the timer ticks run.
            form.ShowDialog(null);
            timer.Dispose();
            bFormOpenAfter = bOpen;
            return strAnswer;
        }

        [Fact]
        public void FilledInReportReachesTheServerWithItsFields()
        {
            string strUrl = FreeUrl();
            using (var server = new FeedbackServer.FeedbackServer(strUrl, _strFolder))
            {
                server.Start();
                bool bOpen;
                Assert.Equal("Transmission complete", Send(strUrl, "Ann Example", "ann@example.org", out bOpen));
            }

            // Single also asserts that exactly one message was stored.
            XElement msg = XElement.Load(Directory.GetFiles(_strFolder).Single());
            Assert.Equal("Viewer", (string)msg.Element(Ns + "ProductId"));
            Assert.Equal("2.1", (string)msg.Element(Ns + "ProductVersion"));
            Assert.Equal("77", (string)msg.Element(Ns + "ProductBuild"));
            Assert.Equal("1", (string)msg.Element(Ns + "Type"));
            Assert.Equal("Ann Example", (string)msg.Element(Ns + "SenderName"));
            Assert.Equal("ann@example.org", (string)msg.Element(Ns + "SenderMail"));
            // The CDATA markers appear as literal text in the element value, so the stored XML
            // holds them escaped rather than as a real CDATA section.
            Assert.Equal("<![CDATA[Map & legend]]>", (string)msg.Element(Ns + "Tagline"));
            Assert.Equal("<![CDATA[The legend <b> is cut off.]]>", (string)msg.Element(Ns + "Description"));
            Assert.NotNull(msg.Element(Ns + "SystemInformation"));
        }

        [Fact]
        public void ReportWithoutMailIsRefusedByTheFormAndNotSent()
        {
            string strUrl = FreeUrl();
            using (var server = new FeedbackServer.FeedbackServer(strUrl, _strFolder))
            {
                server.Start();
                bool bOpen;
                Assert.Equal("Invalid input", Send(strUrl, "Ann Example", "", out bOpen));
                // The form stays open after refusing, and no file reaches the server.
                Assert.True(bOpen);
            }
            Assert.Empty(Directory.GetFiles(_strFolder));
        }

        [Fact]
        public void UnreachableServerGivesTheFailureAnswer()
        {
            bool bOpen;
            // Nothing listens on the freed port, so sending fails and the form closes afterwards.
            Assert.Equal("Transmission error", Send(FreeUrl(), "Ann Example", "ann@example.org", out bOpen));
            Assert.False(bOpen);
        }
    }
}
