/*
 * Passes the same exception to LastChanceExceptionHandler twice while a UI-thread timer handles
 * the dialogs. It presses Send on the first error dialog, inspects and closes the feedback form
 * that Send opens, and counts any further error dialog. This checks that the repeat is not shown
 * and that the report is prefilled and its type locked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Shared.FeedbackClient;
using Shared.FeedbackClient.Forms;
using Xunit;

namespace Program.Tests.SharedFeedbackClient
{
    public class CrashHandlerTests
    {
        [Fact]
        public void ErrorShowsTheErrorDialogWhoseSendOpensTheReportAndARepeatIsNotShownAgain()
        {
            Exception ex;
            // Thrown and caught so the exception has a real stack trace.
            try { throw new InvalidOperationException("Layer list broken"); }
            catch (Exception e) { ex = e; }

            string strErrorText = null, strDescription = null;
            int iType = -2, iShown = 0;
            bool bTypeEnabled = true, bSent = false;
            // A Forms timer ticks on the UI thread, so it keeps running inside the modal dialogs'
            // message loops.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last opened form is the one currently on top.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (form is ExceptionForm && !bSent)
                {
                    bSent = true;
                    iShown++;
                    strErrorText = form.Controls.Find("m_textError", true).Single().Text;
                    var btnSend = (Button)form.Controls.Find("m_btnSend", true).Single();
                    // The click is posted, so this tick returns before the modal feedback form
                    // opens.
                    form.BeginInvoke(new MethodInvoker(btnSend.PerformClick));
                }
                else if (form is FeedbackForm)
                {
                    strDescription = form.Controls.Find("m_txtDescription", true).Single().Text;
                    var cmbType = (ComboBox)form.Controls.Find("m_cmbType", true).Single();
                    iType = cmbType.SelectedIndex;
                    bTypeEnabled = cmbType.Enabled;
                    form.Close();
                }
                else if (form is ExceptionForm)
                {
                    iShown++;
                    form.Close();
                }
            };
            timer.Start();

            // The same message and exception twice. The second call must not bring up the dialog
            // again.
            LastChanceExceptionHandler.ProcessException("Drawing failed", ex);
            LastChanceExceptionHandler.ProcessException("Drawing failed", ex);
            timer.Dispose();

            Assert.Equal(1, iShown);
            Assert.Contains("Drawing failed", strErrorText);
            Assert.Contains("System.InvalidOperationException: Layer list broken", strErrorText);
            Assert.StartsWith("Drawing failed", strDescription);
            Assert.Contains("Layer list broken", strDescription);
            // The report comes with the first type selected and the selector disabled.
            Assert.Equal(0, iType);
            Assert.False(bTypeEnabled);
        }
    }
}
