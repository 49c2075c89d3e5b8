/*
 * Drives real WinForms dialogs from tests. Later queues an action on a Forms timer so that it runs
 * inside the modal loop of ShowDialog. There it finds the open form and clicks a button or closes
 * it. Worker threads close a ProgressForm from outside the UI thread. Reflection reaches
 * TemplateMessageBox's private feedback handling.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Shared.UI.Forms;
using Xunit;

namespace Program.Tests.SharedUI
{
    /// <summary>
    /// xUnit runs tests in the same named collection one after another, which keeps
    /// Application.OpenForms and the static FireFoxMode from being shared by parallel tests.
    /// </summary>
    [Collection("WinForms")]
    public class DialogTests
    {
        /// <summary>Runs the action once, on the UI thread, as soon as the modal loop runs.</summary>
        private static void Later(Action action)
        {
            // A Forms timer ticks through the message loop, and ShowDialog blocks the test while
            // still pumping messages, so the tick runs inside the dialog. Stopping and disposing
            // first makes it fire once.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => { timer.Stop(); timer.Dispose(); action(); };
            timer.Start();
        }

        private static Control Find(Control parent, string strName)
        {
            // Searches all nested controls, not just direct children, and yields null when no
            // control has that name.
            return parent.Controls.Find(strName, true).FirstOrDefault();
        }

        [Fact]
        public void MessageBoxReturnsTheAnswerClickedAndReportsItToTheCallback()
        {
            DialogResult? fromCallback = null;
            Later(() =>
            {
                // Single fails if no message box or more than one is open.
                Form box = Application.OpenForms.OfType<TemplateMessageBox>().Single();
                Assert.Equal("Question", box.Text);
                // For YesNo this is the No button, as the asserts on the result expect.
                var btnNo = (Button)Find(box, "_btnRight");
                Assert.True(btnNo.Visible);
                btnNo.PerformClick();
            });

            // Both the return value and the callback's e.Result must report the No click.
            DialogResult? result = TemplateMessageBox.ShowDialog(null, "Question", "Go on?", SystemIcons.Question,
                MessageBoxButtons.YesNo, (s, e) => fromCallback = e.Result, new[] { "Go", "Stop" });

            Assert.Equal(DialogResult.No, result);
            Assert.Equal(DialogResult.No, fromCallback);
        }

        [Fact]
        public void ProgressDialogClosedByItsWorkerReturnsOkAndByTheUserAbort()
        {
            using (var form = new ProgressForm("Working", ProgressBarStyle.Continuous, 0, 10))
            {
                // SetProgress and CloseFromThread are called from this non-UI thread.
                var worker = new Thread(() =>
                {
                    form.SetProgress(5);
                    Thread.Sleep(300);
                    form.CloseFromThread();
                });
                // Starting on Shown ensures the form is on screen before the worker closes it.
                form.Shown += (s, e) => worker.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog(null));
                Assert.Equal(5, form.ProgressValue);
                Assert.True(form.IsClosed);
            }

            using (var form = new ProgressForm("Working", ProgressBarStyle.Marquee, true))
            {
                // the user closes it (the form's own close, not the worker's)
                Later(() => ((Form)form).Close());
                // A close by the user, not CloseFromThread, yields Abort.
                Assert.Equal(DialogResult.Abort, form.ShowDialog(null));
            }
        }

        [Fact]
        public void ProgressDialogClosedByItsWorkerLetsTheWorkerFinish()
        {
            bool bFinished = false;
            using (var form = new ProgressForm("Working", ProgressBarStyle.Continuous, 0, 10))
            {
                // The thread closes the form first and then keeps running for 500 ms, so
                // ShowDialog returns while it is still busy.
                form.ClosingThread = new Thread(() =>
                {
                    form.CloseFromThread();
                    Thread.Sleep(500);
                    bFinished = true;
                });
                form.Shown += (s, e) => form.ClosingThread.Start();
                Thread worker = form.ClosingThread;
                Assert.Equal(DialogResult.OK, form.ShowDialog(null));
                // Waits up to 5 seconds so that bFinished is read only after the 500 ms sleep has
                // ended.
                worker.Join(5000);
            }
            Assert.True(bFinished);
        }
    

        [Fact]
        public void ToastShowsWithoutWaitingAndClosesItselfAfterItsTime()
        {
            // ShowToast returns without blocking, so the form is already open and visible on the
            // next lines.
            TemplateMessageBox.ShowToast(null, TimeSpan.FromMilliseconds(300), "Screenshot", "Saved");
            Form toast = Application.OpenForms.OfType<TemplateMessageBox>().Single();
            Assert.True(toast.Visible);
            DateTime end = DateTime.Now.AddSeconds(10);
            // No modal loop runs here, so DoEvents pumps messages until the toast disposes itself
            // after 300 ms, or until 10 seconds pass.
            while (!toast.IsDisposed && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(toast.IsDisposed);
        }

        [Fact]
        public void FeedbackFormClosedInFireFoxModeOpensAgainFromTheSameBox()
        {
            // Passing true lets Activator use a non-public parameterless constructor.
            var box = (TemplateMessageBox)Activator.CreateInstance(typeof(TemplateMessageBox), true);
            var feedback = new Form();
            typeof(TemplateMessageBox).GetField("_FeedBackForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(box, feedback);
            MethodInfo open = typeof(TemplateMessageBox).GetMethod("OpenFeedbackForm", BindingFlags.NonPublic | BindingFlags.Instance);
            // FireFoxMode is static, so the finally block resets it for the tests that follow.
            TemplateMessageBox.FireFoxMode = true;
            try
            {
                open.Invoke(box, new object[] { null, EventArgs.Empty });
                // After the form is closed, the second call must show the same Form instance
                // again, which Visible confirms.
                feedback.Close();
                open.Invoke(box, new object[] { null, EventArgs.Empty });
                Assert.True(feedback.Visible);
            }
            finally
            {
                TemplateMessageBox.FireFoxMode = false;
                feedback.Dispose();
                box.Dispose();
            }
        }
    }
}
