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
                object cardText = null;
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
                            if (page.Name == "_pagePreparsing")
                            {
                                cardText = ((DevExpress.XtraGrid.Views.Card.CardView)typeof(NewTaskWizardForm).GetField("_cvPreparsingResults", NonPublic).GetValue(wizard))
                                    .GetRowCellValue(0, (DevExpress.XtraGrid.Columns.GridColumn)typeof(NewTaskWizardForm).GetField("_colParsingResult", NonPublic).GetValue(wizard));
                                // the result reaches the card once the pre-parsing thread has handed it on
                                if (string.IsNullOrEmpty(cardText as string)) return;
                            }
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
                // The pre-parsing result card shows its text.
                Assert.False(string.IsNullOrEmpty(cardText as string));
            }
        }

        [Fact]
        public void RegionAddressSearchFindsAPlaceOfTheGeocoder()
        {
            using (var server = new MapServers.GeocodingServer())
            using (var form = new AddressSearchForm())
            {
                server.Start();
                var settings = (System.Configuration.ApplicationSettingsBase)typeof(AddressSearchForm).Assembly
                    .GetType("AlvoZo.PANOProcess.Properties.Settings").GetProperty("Default").GetValue(null);
                settings["AddressSearchGoogleUrl"] = server.BaseUrl + "maps/api/geocode/json?address=";
                form.Show();
                ((TextBox)typeof(AddressSearchForm).GetField("_textAddress", NonPublic).GetValue(form)).Text = "Marienplatz 1";
                ((TextBox)typeof(AddressSearchForm).GetField("_textCity", NonPublic).GetValue(form)).Text = "München";
                var search = (Button)typeof(AddressSearchForm).GetField("_btnSearch", NonPublic).GetValue(form);
                var results = (DataGridView)typeof(AddressSearchForm).GetField("_gvResults", NonPublic).GetValue(form);
                search.PerformClick();
                // The button is enabled again when the answer is in.
                for (DateTime end = DateTime.Now.AddSeconds(20); !search.Enabled && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();

                Assert.Equal(1, results.RowCount);
                Assert.Equal("Marienplatz 1, 80331 München, Deutschland", results.Rows[0].Cells[0].Value);
                results.Rows[0].Selected = true;
                ((Button)typeof(AddressSearchForm).GetField("_btnNavigateToResult", NonPublic).GetValue(form)).PerformClick();
                Assert.Equal(48.137154, (double)form.Target.X, 6);
                Assert.Equal(11.575382, (double)form.Target.Y, 6);
            }
        }

        [Fact]
        public void MeshAndTerrainButtonsAddTheirKindOfSourceWithTheirFilter()
        {
            using (var lab = new PanoProcessLab())
            using (var wizard = new NewTaskWizardForm())
            {
                var t = typeof(NewTaskWizardForm);
                var popup = (DevExpress.XtraBars.PopupMenu)t.GetField("_pmAddSource", NonPublic).GetValue(wizard);
                var addFile = (DevExpress.XtraBars.BarItem)t.GetField("_barBtnAddFile", NonPublic).GetValue(wizard);
                var rows = ((DataGridView)t.GetField("_gvSources", NonPublic).GetValue(wizard)).Rows;
                var files = new System.Collections.Generic.Queue<string>(new[] { lab.File("house.obj"), lab.File("ground.xyz") });
                foreach (var file in files) System.IO.File.WriteAllText(file, "0 0 0\n");
                var filters = new System.Collections.Generic.List<string>();
                // Mono's file dialog opens in the desktop folder where it has no last folder of its own, and on a new
                // machine that folder is missing (it then stops on a message)
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                // The file dialog: its filter is noted, the next file typed in and opened.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f != wizard);
                    if (dialog == null) return;
                    var boxes = Descendants(dialog).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToList();
                    filters.Add(boxes.Single(b => b.DropDownStyle == ComboBoxStyle.DropDownList).Text);
                    boxes.Single(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = files.Dequeue();
                    Descendants(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                };
                wizard.Show();
                timer.Start();
                foreach (var button in new[] { "OnAddMeshBtnClick", "OnAddTerrainBtnClick" })
                {
                    t.GetMethod(button, NonPublic).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                    popup.HidePopup();
                    addFile.PerformClick(popup.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().First(l => l.Item == addFile));
                }
                timer.Dispose();

                Assert.Equal(new[] { "Object Mesh", "Terrain Surface Mesh" }, rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                Assert.Equal(new[] { "Object", "Terrain" }, rows.Cast<DataGridViewRow>().Select(r => ((global::AlvoZo.PANOProcess.Mesh.MeshInputSourceDescriptor)r.Tag).Type.ToString()));
                Assert.True(filters.Count == 2 && filters[0].StartsWith("Meshes (*.obj") && filters[1].StartsWith("Terrain (*.las"), string.Join(" | ", filters));
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
            => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void TaskRowAbortButtonAsksToAbortTheTask()
        {
            using (new PanoProcessLab())
            {
                var said = PanoProcessLab.CloseDialogsDuring(() =>
                {
                    using (var form = new PANOProcessUserForm())
                    {
                        form.Show();
                        var tasks = (System.Collections.IList)typeof(PANOProcessUserForm).GetField("_listTasks", NonPublic).GetValue(form);
                        lock (tasks) tasks.Add(new PANOProcessUserForm.ConversionWrapper(new global::AlvoZo.PANOProcess.Conversion()));
                        typeof(PANOProcessUserForm).GetMethod("UpdateTasksGrid", NonPublic).Invoke(form, null);
                        Application.DoEvents();
                        var grid = (DevExpress.XtraGrid.GridControl)typeof(PANOProcessUserForm).GetField("_gridTasks", NonPublic).GetValue(form);
                        var table = grid.Controls.OfType<DataGridView>().Single();
                        var column = table.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == typeof(PANOProcessUserForm).GetField("_colAbort", NonPublic).GetValue(form));
                        // A click on the row's "..." button.
                        var cell = table.GetCellDisplayRectangle(column.Index, 0, false);
                        typeof(DataGridView).GetMethod("OnCellMouseClick", NonPublic).Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(column.Index, 0, cell.Width - 5, cell.Height / 2, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                        form.Close();
                    }
                });
                Assert.Contains(said, x => x.StartsWith("Abort task"));
            }
        }
    }
}
