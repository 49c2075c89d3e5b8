/*
 * Drives the program's WinForms screens the way a user would, reaching their private fields,
 * handlers and protected grid methods by reflection. Each test opens a PanoProcessLab for its
 * files, and where a screen may show message boxes the work runs inside CloseDialogsDuring, which
 * closes them and returns their text for the asserts. The wizard and add-source tests start a
 * WinForms timer before a modal loop begins, so every step happens between ticks on the UI thread:
 * filling a page, moving to the next one, or answering a dialog.
 */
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
        /// <summary>
        /// Every private member reached below is an instance field or method, so this one flag set
        /// serves all the lookups; a static or public member would not be found with it, and
        /// GetField would return null.
        /// </summary>
        private const BindingFlags NonPublic = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void UserFormOpensWithItsTaskListAndTheLicenceWarning()
        {
            // The lab stays open around the whole test, so whatever it sets up holds while the
            // form is built and shown.
            using (new PanoProcessLab())
            {
                // The form runs inside CloseDialogsDuring so a message box it opens does not block
                // the test; the strings handed back are what those boxes said.
                var said = PanoProcessLab.CloseDialogsDuring(() =>
                {
                    using (var form = new PANOProcessUserForm())
                    {
                        form.Show();
                        // Lets the form's pending messages be handled before the checks are made.
                        Application.DoEvents();
                        Assert.True(form.Visible);
                        // A non-null DataSource on the private task grid shows that the form bound
                        // its task list while opening.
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
                // One point 700 km off: the pre-parsing warns that the data spans more than 500 km.
                var points = PanoProcessLab.GridPoints(20);
                // Appended after the grid points, so the file's extent stretches from the grid out
                // to this single point.
                points.Add(new[] { 1200000.0, 6100000.0, 100.0 });
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), points);
                // These locals are filled inside the timer callback and read after ShowDialog
                // returns; cardText and cardHeights keep the pre-parsing card as it was last
                // measured.
                DialogResult result = DialogResult.None;
                NewTaskWizardForm wizard = null;
                var pagesSeen = new System.Collections.Generic.List<string>();
                object cardText = null;
                int[] cardHeights = null;
                var said = PanoProcessLab.CloseDialogsDuring(() =>
                {
                    using (wizard = new NewTaskWizardForm())
                    {
                        // _wizProcessing is the wizard control; its SelectedPage is the page each
                        // tick acts on.
                        var control = (WizardControl)typeof(NewTaskWizardForm).GetField("_wizProcessing", NonPublic).GetValue(wizard);
                        // A Windows Forms timer raises Tick on the UI thread, so it can drive the
                        // modal wizard from inside ShowDialog's message loop; each 100 ms tick
                        // makes at most one page step.
                        var timer = new System.Windows.Forms.Timer { Interval = 100 };
                        // Deadline: after 60 s the wizard is closed, so a stuck page fails the
                        // result assert instead of hanging the run.
                        var until = DateTime.Now.AddSeconds(60);
                        timer.Tick += (s, e) =>
                        {
                            if (DateTime.Now > until) { timer.Stop(); wizard.Close(); return; }
                            // The pre-parsing thread keeps the wizard on its page until it is done.
                            if (typeof(NewTaskWizardForm).GetField("_threadPreparsing", NonPublic).GetValue(wizard) != null)
                                return;
                            var page = control.SelectedPage;
                            // A page is recorded only when it differs from the last one, so
                            // waiting ticks on one page add nothing, while a page revisited after
                            // another is recorded again.
                            if (pagesSeen.LastOrDefault() != page.Name) pagesSeen.Add(page.Name);
                            if (page.Name == "_pagePreparsing")
                            {
                                // Reads the first card's value in the result column of the private
                                // card view.
                                cardText = ((DevExpress.XtraGrid.Views.Card.CardView)typeof(NewTaskWizardForm).GetField("_cvPreparsingResults", NonPublic).GetValue(wizard))
                                    .GetRowCellValue(0, (DevExpress.XtraGrid.Columns.GridColumn)typeof(NewTaskWizardForm).GetField("_colParsingResult", NonPublic).GetValue(wizard));
                                // the result reaches the card once the pre-parsing thread has handed it on
                                if (string.IsNullOrEmpty(cardText as string)) return;
                                // The card's row against the heights of its wrapped text and caption.
                                var table = ((Control)typeof(NewTaskWizardForm).GetField("_gridPreparsingResults", NonPublic).GetValue(wizard)).Controls.OfType<DataGridView>().Single();
                                // Height the text needs when word-wrapped in the grid's font into
                                // a cell of the given width, less 6.
                                Func<string, int, int> wrapped = (text, width) => TextRenderer.MeasureText(text, table.Font, new System.Drawing.Size(width - 6, 0), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl).Height;
                                // Four heights: the row, the warning wrapped to the first column,
                                // the caption wrapped to the row-header width, and a single line
                                // of the font; the last assert compares them.
                                cardHeights = new[] { table.Rows[0].Height, wrapped((string)cardText, table.Columns[0].Width), wrapped("Coordinates do not match", table.RowHeadersWidth), table.Font.Height };
                                // The first card shown, the page is entered again (< Back, Next >) and reads the input anew.
                                if (pagesSeen.Count(x => x == page.Name) == 1) { control.SelectPrevPage(); return; }
                            }
                            // The source is added only while the sources grid is empty, so coming
                            // back to the input page does not add it twice.
                            if (page.Name == "_pageInput" && ((DataGridView)typeof(NewTaskWizardForm).GetField("_gvSources", NonPublic).GetValue(wizard)).RowCount == 0)
                                typeof(NewTaskWizardForm).GetMethod("AddPointInputSource", NonPublic).Invoke(wizard, new object[] { lab.File("cloud.las") });
                            // The output goes into the lab's out folder.
                            if (page.Name == "_pageOutput")
                                ((DevExpress.XtraEditors.TextEdit)typeof(NewTaskWizardForm).GetField("_textOutput", NonPublic).GetValue(wizard)).Text = lab.File("out");
                            // Both SRID combos get the lab's SRID on every visit, so the second
                            // pass over the page leaves them as they were.
                            if (page.Name == "_pageSrid")
                            {
                                ((DevExpress.XtraEditors.ComboBoxEdit)typeof(NewTaskWizardForm).GetField("_comboInputSrid", NonPublic).GetValue(wizard)).EditValue = PanoProcessLab.Srid.ToString();
                                ((DevExpress.XtraEditors.ComboBoxEdit)typeof(NewTaskWizardForm).GetField("_comboOutputSrid", NonPublic).GetValue(wizard)).EditValue = PanoProcessLab.Srid.ToString();
                            }
                            // On the last page the timer is stopped first, so no later tick acts
                            // on a closing form; PerformFinish is private on WizardControl, hence
                            // the reflection.
                            if (page == control.Pages[control.Pages.Count - 1])
                            {
                                timer.Stop();
                                typeof(WizardControl).GetMethod("PerformFinish", NonPublic).Invoke(control, null);
                            }
                            else
                                control.SelectNextPage();
                        };
                        timer.Start();
                        // ShowDialog runs the message loop in which the timer ticks, and returns
                        // once the wizard closes, either through PerformFinish or at the deadline.
                        result = wizard.ShowDialog();
                        timer.Dispose();
                    }
                });

                Assert.Equal(DialogResult.OK, result);
                // Srid and pre-parsing appear twice: the first card sends the wizard back one
                // page, and the next tick's Next re-enters pre-parsing.
                Assert.Equal(new[] { "_pageWelcome", "_pageInput", "_pageOutput", "_pageSrid", "_pagePreparsing", "_pageSrid", "_pagePreparsing", "_pageRegion", "_pageOptions", "_pageFinish" }, pagesSeen);
                // The only question on the way, once a pre-parsing: it asks to confirm the input's extent.
                Assert.True(said.Count == 2 && said.All(x => x.StartsWith("Input Boundaries")), string.Join(" | ", said));
                // Finish built exactly one task from the single source.
                Assert.Single(wizard.Conversion.Tasks);
                // The pre-parsing result card shows its whole warning and caption, each longer than a line.
                Assert.StartsWith("The data spans more than 500 km.", cardText as string);
                // The warning wraps to more than one line of the font, and the row is at least as
                // tall as both the wrapped warning and the wrapped caption.
                Assert.True(cardHeights[1] > cardHeights[3] && cardHeights[0] >= cardHeights[1] && cardHeights[0] >= cardHeights[2], string.Join(" ", cardHeights));
            }
        }

        [Fact]
        public void RegionAddressSearchFindsAPlaceOfTheGeocoder()
        {
            // The geocoding server runs locally, and the form's search URL setting is pointed at
            // it below.
            using (var server = new MapServers.GeocodingServer())
            using (var form = new AddressSearchForm())
            {
                server.Start();
                // The Settings class belongs to the program assembly, so its Default instance is
                // fetched by reflection and changed through its string indexer.
                var settings = (System.Configuration.ApplicationSettingsBase)typeof(AddressSearchForm).Assembly
                    .GetType("AlvoZo.PANOProcess.Properties.Settings").GetProperty("Default").GetValue(null);
                // The search appends the address query after address=, so the URL ends there.
                settings["AddressSearchGoogleUrl"] = server.BaseUrl + "maps/api/geocode/json?address=";
                form.Show();
                ((TextBox)typeof(AddressSearchForm).GetField("_textAddress", NonPublic).GetValue(form)).Text = "Marienplatz 1";
                ((TextBox)typeof(AddressSearchForm).GetField("_textCity", NonPublic).GetValue(form)).Text = "München";
                var search = (Button)typeof(AddressSearchForm).GetField("_btnSearch", NonPublic).GetValue(form);
                var results = (DataGridView)typeof(AddressSearchForm).GetField("_gvResults", NonPublic).GetValue(form);
                // The search does not block; the button stays disabled until the answer is in, so
                // the loop pumps messages until it is enabled again or 20 s have passed.
                search.PerformClick();
                // The button is enabled again when the answer is in.
                for (DateTime end = DateTime.Now.AddSeconds(20); !search.Enabled && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();

                Assert.Equal(1, results.RowCount);
                Assert.Equal("Marienplatz 1, 80331 München, Deutschland", results.Rows[0].Cells[0].Value);
                // The navigate button acts on the selected row; Target then holds the result's
                // coordinates, latitude as X and longitude as Y, to six decimals.
                results.Rows[0].Selected = true;
                ((Button)typeof(AddressSearchForm).GetField("_btnNavigateToResult", NonPublic).GetValue(form)).PerformClick();
                Assert.Equal(48.137154, (double)form.Target.X, 6);
                Assert.Equal(11.575382, (double)form.Target.Y, 6);
            }
        }

        [Fact]
        public void MeshAndTerrainButtonsAddTheirKindOfSourceWithTheirFilterFileOrFolderAndItsOffset()
        {
            using (var lab = new PanoProcessLab())
            using (var wizard = new NewTaskWizardForm())
            {
                var t = typeof(NewTaskWizardForm);
                var popup = (DevExpress.XtraBars.PopupMenu)t.GetField("_pmAddSource", NonPublic).GetValue(wizard);
                var addFile = (DevExpress.XtraBars.BarItem)t.GetField("_barBtnAddFile", NonPublic).GetValue(wizard);
                var addFolder = (DevExpress.XtraBars.BarItem)t.GetField("_barBtnAddDirectory", NonPublic).GetValue(wizard);
                var grid = (DataGridView)t.GetField("_gvSources", NonPublic).GetValue(wizard);
                var rows = grid.Rows;
                // Files the file dialogs type in, in the order the clicks open them: mesh first,
                // then terrain.
                var files = new System.Collections.Generic.Queue<string>(new[] { lab.File("house.obj"), lab.File("ground.xyz") });
                // Each file gets one line of content so that it exists when the dialog opens it.
                foreach (var file in files) System.IO.File.WriteAllText(file, "0 0 0\n");
                var filters = new System.Collections.Generic.List<string>();
                // Mono's file dialog opens in the desktop folder where it has no last folder of its own, and on a new
                // machine that folder is missing (it then stops on a message)
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                // Mono's folder dialog finds a folder given to it under its Desktop root only.
                var folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), System.IO.Path.GetFileName(lab.Folder))).FullName;
                // The file dialog: its filter is noted, the next file typed in and opened; the folder dialog: the folder made
                // above chosen; the offset dialog: X typed in.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                // Each tick looks for a modal, visible form other than the wizard and answers it
                // by kind: the offset form, a folder dialog known by its tree, or else a file
                // dialog. It then presses that form's Open or OK button; ticks with no dialog open
                // do nothing.
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f != wizard);
                    if (dialog == null) return;
                    var tree = Descendants(dialog).OfType<TreeView>().FirstOrDefault();
                    // Only exact ComboBox instances count, not subclasses; the filter list
                    // (DropDownList) and the editable file name box (DropDown) are then told apart
                    // by style.
                    var boxes = Descendants(dialog).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToList();
                    if (dialog is SourceOffsetForm)
                        ((TextBox)typeof(SourceOffsetForm).GetField("_textX", NonPublic).GetValue(dialog)).Text = "12.5";
                    else if (tree != null)
                        tree.GetType().GetProperty("SelectedPath").SetValue(tree, folder);
                    else
                    {
                        // Each file dialog's filter is recorded, so the test can check that each
                        // button sets its own filter.
                        filters.Add(boxes.Single(b => b.DropDownStyle == ComboBoxStyle.DropDownList).Text);
                        boxes.Single(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = files.Dequeue();
                    }
                    // The first Open or OK button found is pressed, which closes the dialog and
                    // lets the waiting click continue.
                    Descendants(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "OK").PerformClick();
                };
                // The wizard is shown modeless; the dialogs opened by the clicks below run modal
                // loops on this thread, and the timer ticks inside them.
                wizard.Show();
                timer.Start();
                // Four sources in order: file for mesh and terrain, then folder for mesh and
                // terrain. Each handler is invoked, the popup hidden, and the item clicked through
                // its own link in _pmAddSource.
                foreach (var item in new[] { addFile, addFolder })
                    foreach (var button in new[] { "OnAddMeshBtnClick", "OnAddTerrainBtnClick" })
                    {
                        t.GetMethod(button, NonPublic).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                        popup.HidePopup();
                        item.PerformClick(popup.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().First(l => l.Item == item));
                    }
                // A double click on the Type cell of the mesh and of the terrain source edits its offset.
                foreach (int r in new[] { 0, 1 })
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, r) });
                // The timer is disposed only after every dialog has been answered, and before the
                // folder is deleted.
                timer.Dispose();
                System.IO.Directory.Delete(folder);

                // Rows keep click order: mesh file, terrain file, mesh folder, terrain folder.
                Assert.Equal(new[] { "Object Mesh", "Terrain Surface Mesh", "Object Mesh", "Terrain Surface Mesh" }, rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                Assert.Equal(new[] { "Object", "Terrain", "Object", "Terrain" }, rows.Cast<DataGridViewRow>().Select(r => ((global::AlvoZo.PANOProcess.Mesh.MeshInputSourceDescriptor)r.Tag).Type.ToString()));
                // Folder rows show the chosen folder as their source.
                Assert.Equal(new[] { folder, folder }, rows.Cast<DataGridViewRow>().Skip(2).Select(r => r.Cells[0].Value));
                Assert.True(filters.Count == 2 && filters[0].StartsWith("Meshes (*.obj") && filters[1].StartsWith("Terrain (*.las"), string.Join(" | ", filters));
                // Only rows 0 and 1 were double-clicked and given X = 12.5; row 2 keeps an offset
                // of 0.
                Assert.Equal(new[] { 12.5m, 12.5m, 0m }, rows.Cast<DataGridViewRow>().Take(3).Select(r => ((global::AlvoZo.PANOProcess.Mesh.MeshInputSourceDescriptor)r.Tag).CoordinateTranslationOffset.X));
                // Row 1's third cell shows the offset, beginning with its X.
                Assert.StartsWith("12.5", (string)rows[1].Cells[2].Value);
            }
        }

        /// <summary>
        /// Depth-first, each control before its own children; the control passed in is not itself
        /// included.
        /// </summary>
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
                        // The wrapper is added under a lock on the list itself, and
                        // UpdateTasksGrid is called by hand so that it reaches the grid at once.
                        var tasks = (System.Collections.IList)typeof(PANOProcessUserForm).GetField("_listTasks", NonPublic).GetValue(form);
                        lock (tasks) tasks.Add(new PANOProcessUserForm.ConversionWrapper(new global::AlvoZo.PANOProcess.Conversion()));
                        typeof(PANOProcessUserForm).GetMethod("UpdateTasksGrid", NonPublic).Invoke(form, null);
                        Application.DoEvents();
                        var grid = (DevExpress.XtraGrid.GridControl)typeof(PANOProcessUserForm).GetField("_gridTasks", NonPublic).GetValue(form);
                        var table = grid.Controls.OfType<DataGridView>().Single();
                        // The DataGridView column that belongs to _colAbort carries that column in
                        // its Tag.
                        var column = table.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == typeof(PANOProcessUserForm).GetField("_colAbort", NonPublic).GetValue(form));
                        // A click on the row's "..." button.
                        var cell = table.GetCellDisplayRectangle(column.Index, 0, false);
                        // Clicks 5 px inside the cell's right edge at half its height, through the
                        // protected OnCellMouseClick.
                        typeof(DataGridView).GetMethod("OnCellMouseClick", NonPublic).Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(column.Index, 0, cell.Width - 5, cell.Height / 2, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                        form.Close();
                    }
                });
                // The click asks for confirmation; CloseDialogsDuring answered it, and its text
                // starts with Abort task.
                Assert.Contains(said, x => x.StartsWith("Abort task"));
            }
        }
    }
}
