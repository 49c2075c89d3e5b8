using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvoZo.PANOProcess.UI.User;
using DevExpress.XtraWizard;
using Xunit;

namespace Program.Tests.PANOProcess
{
    /// <summary>
    /// The program's screens as Main starts them: the task list form, and the new task wizard
    /// walked page by page to its finish.
    /// </summary>
    [Collection("WinForms")]
    public class PanoProcessStartTests
    {
        private const BindingFlags NonPublic = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void UserFormOpensWithItsTaskListAndTheLicenceWarning()
        {
            using (new PanoProcessLab())
            {
                var said = PanoProcessLab.CloseDialogsDuring(() =>
                {
                    using (var form = new PANOProcessUserForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        Assert.True(form.Visible);
                        Assert.NotNull(((DevExpress.XtraGrid.GridControl)typeof(PANOProcessUserForm).GetField("_gridTasks", NonPublic).GetValue(form)).DataSource);
                        form.Close();
                    }
                });
                // Without a licence the licence client counts the product as evaluating, and the form says so.
                Assert.True(said.Any(x => x.Contains("evaluation")), string.Join(" | ", said));
            }
        }

        [Fact]
        public void WizardWalksToItsFinishOnASmallInput()
        {
            using (var lab = new PanoProcessLab())
            {
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), PanoProcessLab.GridPoints(20));
                DialogResult result = DialogResult.None;
                NewTaskWizardForm wizard = null;
                var pagesSeen = new System.Collections.Generic.List<string>();
                var said = PanoProcessLab.CloseDialogsDuring(() =>
                {
                    using (wizard = new NewTaskWizardForm())
                    {
                        var control = (WizardControl)typeof(NewTaskWizardForm).GetField("_wizProcessing", NonPublic).GetValue(wizard);
                        var timer = new System.Windows.Forms.Timer { Interval = 100 };
                        var until = DateTime.Now.AddSeconds(60);
                        timer.Tick += (s, e) =>
                        {
                            if (DateTime.Now > until) { timer.Stop(); wizard.Close(); return; }
                            // The pre-parsing thread keeps the wizard on its page until it is done.
                            if (typeof(NewTaskWizardForm).GetField("_threadPreparsing", NonPublic).GetValue(wizard) != null)
                                return;
                            var page = control.SelectedPage;
                            if (pagesSeen.LastOrDefault() != page.Name) pagesSeen.Add(page.Name);
                            if (page.Name == "_pageInput" && ((DataGridView)typeof(NewTaskWizardForm).GetField("_gvSources", NonPublic).GetValue(wizard)).RowCount == 0)
                                typeof(NewTaskWizardForm).GetMethod("AddPointInputSource", NonPublic).Invoke(wizard, new object[] { lab.File("cloud.las") });
                            if (page.Name == "_pageOutput")
                                ((DevExpress.XtraEditors.TextEdit)typeof(NewTaskWizardForm).GetField("_textOutput", NonPublic).GetValue(wizard)).Text = lab.File("out");
                            if (page.Name == "_pageSrid")
                            {
                                ((DevExpress.XtraEditors.ComboBoxEdit)typeof(NewTaskWizardForm).GetField("_comboInputSrid", NonPublic).GetValue(wizard)).EditValue = PanoProcessLab.Srid.ToString();
                                ((DevExpress.XtraEditors.ComboBoxEdit)typeof(NewTaskWizardForm).GetField("_comboOutputSrid", NonPublic).GetValue(wizard)).EditValue = PanoProcessLab.Srid.ToString();
                            }
                            if (page == control.Pages[control.Pages.Count - 1])
                            {
                                timer.Stop();
                                typeof(WizardControl).GetMethod("PerformFinish", NonPublic).Invoke(control, null);
                            }
                            else
                                control.SelectNextPage();
                        };
                        timer.Start();
                        result = wizard.ShowDialog();
                        timer.Dispose();
                    }
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new[] { "_pageWelcome", "_pageInput", "_pageOutput", "_pageSrid", "_pagePreparsing", "_pageRegion", "_pageOptions", "_pageFinish" }, pagesSeen);
                // The only question on the way: the pre-parsing asks to confirm the input's extent.
                Assert.True(said.Count == 1 && said[0].StartsWith("Input Boundaries"), string.Join(" | ", said));
                Assert.Single(wizard.Conversion.Tasks);
            }
        }
    }
}
