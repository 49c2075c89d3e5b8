/*
 * Imports one or more selected text files as vector layers. Each file is converted by
 * DatenartImporter into a new file in the data directory, registered as a feature layer through
 * AlvoZoNET, and read over a SQLite connection to build its field list. The browse button writes
 * semicolon-joined paths into the text box, and the import handler splits them again. The import
 * handler runs the per-file loop inside RunAsync and queues every UI change back with BeginInvoke.
 * The layout group's Enabled flag is the shared state: it is false while an import runs, and
 * FormClosing refuses to close the dialog until it is true again. The dialog ends with OK only
 * when NewLayers holds at least one layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using AlvoZo.Importer.Axes;
using AlvoZo.NET;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Core;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Callers construct it with a data directory, show it, and read NewLayers once the dialog
    /// result is OK.
    /// </summary>
    public class ImportDatenartForm : TemplateDialogForm
    {
        #region Felder

        /// <summary>
        /// Filled by the import loop, one entry per layer that AlvoZoNET accepted. It is emptied
        /// completely on any failure, and whether it is empty decides if the dialog closes with OK.
        /// </summary>
        private readonly IList<LayerWrapper> _lstNewLayers;
        /// <summary>
        /// Target folder for the converted files. Each import writes a new file here under a
        /// hash-derived name.
        /// </summary>
        private readonly string _strDataDirectory;

        #endregion 

        #region Properties

        /// <summary>
        /// Exposes the field's own list instance. Because the loop either adds a layer or throws,
        /// the list is non-empty only when every selected file was imported.
        /// </summary>
        public IList<LayerWrapper> NewLayers => _lstNewLayers;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Construction fails with InvalidOperationException when the license client rejects the
        /// DataArithmetic feature, so callers must expect that exception before the dialog is
        /// shown.
        /// </summary>
        public ImportDatenartForm (string strDataDirectory)
        {
            InitializeComponent();
            if (!Program.LicenseClient.CheckFeature(LicenseFeatures.DataArithmetic, true))
                throw new InvalidOperationException();
            _lstNewLayers = new List<LayerWrapper>();
            _strDataDirectory = strDataDirectory;
        }

        #endregion

        #region Events

        /// <summary>
        /// The dialog allows multiple .txt files. Picking two files writes their full paths joined
        /// by a single semicolon, which is the separator _btnImport_Click splits on. Cancelling
        /// leaves the text box unchanged.
        /// </summary>
        private void _btnBrowseInput_Click (object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                AutoUpgradeEnabled = true,
                Multiselect = true,
                CheckFileExists = true,
                Filter = "Datenart Dateien (*.txt)|*.txt"
            };
            if (ofd.ShowDialog(this) == DialogResult.OK)
                _txtInput.Text = ofd.FileNames.IsEmpty() ? "" : string.Join(";", ofd.FileNames);
        }

        /// <summary>
        /// Validates the SRIDs, then imports every listed file in order. A failure at any file
        /// discards all layers from the run.
        /// </summary>
        private void _btnImport_Click (object sender, EventArgs e)
        {
            // Kept so the finally block can restore the caption after the progress text has
            // replaced it.
            string strOldText = _btnImport.Text;
            // An empty text box splits into one empty entry. File.ReadAllLines then throws on it,
            // and the run ends in the error box.
            string[] lstInput = _txtInput.Text.Split(';');
            int iSourceSrid = Convert.ToInt32(_spinSrid.EditValue);
            int iTargetSrid = AlvoZoNET.GetModelSrid();
            // Both SRIDs must be positive. Otherwise a warning is shown and the handler returns
            // before any UI is disabled.
            if (iSourceSrid <= 0 || iTargetSrid <= 0)
            {
                TemplateMessageBox.ShowDialog(this, "Es wurde kein gültiges Quell- oder Ziel-KBS ausgewählt.",
                    "Warnung");
                return;
            }
            // Because this group is the layout root, disabling it locks every input. It also
            // serves as the flag that makes FormClosing cancel a close while the import runs.
            layoutControlGroup1.Enabled = false;
            ((Control)this).RunAsync(() =>
            {
                // One try covers the whole loop, so the first failing file stops every file after
                // it.
                try
                {
                    int iCnt = 0;
                    foreach (string strInput in lstInput)
                    {
                        // The counter is incremented inside the queued delegate, not in the loop.
                        // With three files the captions therefore read path(1/3), path(2/3),
                        // path(3/3) as long as the delegates run in queue order.
                        BeginInvoke(new MethodInvoker(() => _btnImport.Text = $"{strInput}({++iCnt}/{lstInput.Length})"));
                        DatenartImporter importer = new DatenartImporter();
                        // The name is the MD5 hash string of a fresh GUID with no extension, so
                        // each input gets its own file even when two inputs share a name.
                        string strTmpFile = Path.Combine(_strDataDirectory, CoreTools.GetMD5HashAsString(Guid.NewGuid().ToString()));
                        // The lines are converted from the source SRID to the model SRID and
                        // written to the new file.
                        importer.Save(File.ReadAllLines(strInput), strTmpFile, iSourceSrid, iTargetSrid, 1);
                        // The title is the input name without extension, so roads.txt becomes
                        // "roads". Source holds only the hashed file name, while SourceAbs holds
                        // the full path passed to the layer engine.
                        LayerWrapper layerNew = new LayerWrapper("Geometric")
                        {
                            SourceAbs = strTmpFile,
                            Source = Path.GetFileName(strTmpFile),
                            Title = Path.GetFileNameWithoutExtension(strInput),
                            IdAttribute = "id",
                            ShowMeasureAttribute = false,
                            ShowTimestampAttribute = false,
                        };
                        // Registers the converted file as a feature layer in the VectorDataForm
                        // category, using the wrapper's attribute names and the geodatabase column
                        // constants. A negative return means failure and leads to the throw below.
                        int iNet = AlvoZoNET.CreateFeatureLayer(
                            layerNew.Name,
                            VectorDataForm.CategoryName,
                            layerNew.SourceAbs,
                            layerNew.IdAttribute,
                            layerNew.LabelAttribute,
                            layerNew.HeightAttribute,
                            layerNew.ScaleAttribute,
                            layerNew.ColorAttribute,
                            layerNew.ActionAttribute,
                            layerNew.SymbolAttribute,
                            Constants.sGEODATABASE_VISIBLE_COLUMN,
                            Constants.sGEODATABASE_COLOR_COLUMN,
                            Constants.sGEODATABASE_TIMESTAMP_COLUMN,
                            Constants.sGEODATABASE_TYPE_COLUMN,
                            0,
                            string.Empty,
                            0);
                        // Every follow-up call uses iNet together with the same category name as
                        // the creation call.
                        if (iNet >= 0)
                        {
                            // Labels are switched off, the title is set, and the offset relative
                            // to terrain is switched on, all before the properties are read into
                            // layerNew.
                            AlvoZoNET.SetFeatureLayerLabelsVisible(iNet, VectorDataForm.CategoryName, 0);
                            AlvoZoNET.SetFeatureLayerTitle(iNet, VectorDataForm.CategoryName, layerNew.Title);
                            AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(iNet, VectorDataForm.CategoryName, 1);
                            VectorLayerTools.GetLayerProperties(iNet, VectorDataForm.CategoryName, layerNew);
                            // The schema form is created only so its GetFields can be used on the
                            // connection below. It is never shown.
                            LayerSchemaForm formLayer = new LayerSchemaForm(layerNew);
                            // The converted file itself is opened as the SQLite database.
                            SqliteConnectionStringBuilder connStringBuilder = new SqliteConnectionStringBuilder
                                {DataSource = layerNew.SourceAbs};
                            string strConnString = connStringBuilder.ConnectionString;
                            // The using block disposes the connection as soon as the field list
                            // has been read.
                            using (var conn = SqliteHelper.GetSqliteConnection(strConnString, true))
                            {
                                List<FieldWrapper> lstFields = formLayer.GetFields(conn);
                                // Replaced with a fresh dictionary keyed by field name. A
                                // duplicate name makes Add throw, which aborts the whole import
                                // through the catch block.
                                layerNew.Fields = new Dictionary<string, FieldWrapper>();
                                for (int ifv = 0; ifv < lstFields.Count; ifv++)
                                {
                                    FieldWrapper fld = lstFields[ifv];
                                    // Index records the position in the order GetFields returned.
                                    fld.Index = ifv;
                                    // The comparison is ordinal and case-sensitive, so only the
                                    // exact names "Class" and "Subclass" become read-only.
                                    if (string.Equals(fld.Name, "Class") || string.Equals(fld.Name, "Subclass"))
                                        fld.ReadOnly = true;
                                    layerNew.Fields.Add(fld.Name, fld);
                                }
                            }
                            // Added only after its fields are complete, so the list never holds a
                            // half-built layer.
                            _lstNewLayers.Add(layerNew);
                        }
                        else
                            throw new Exception("Fehler beim Erstellen des Layers.");
                    }
                }
                catch (Exception ex)
                {
                    // The exception is reported through the ExceptionBox handler. Layers from
                    // earlier files in this run are then dropped as well, so the dialog stays
                    // open. Their converted files are not deleted here.
                    ex.Handle(this, ErrorHandling.ExceptionBox);
                    _lstNewLayers.Clear();
                }
                finally
                {
                    // The finally block runs after both success and failure, and queues the UI
                    // restore onto the form's thread.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        _btnImport.Text = strOldText;
                        // Re-enabled before Close below, because FormClosing would otherwise
                        // cancel that close.
                        layoutControlGroup1.Enabled = true;
                        // An empty list means the run failed, so the user stays in the dialog to
                        // retry.
                        if (!_lstNewLayers.IsEmpty())
                        {
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                    }));
                }
            }, null);
        }

        /// <summary>
        /// Blocks every kind of close, including the title-bar button, while the layout group is
        /// disabled, which is exactly while an import is running.
        /// </summary>
        private void ImportDatenartForm_FormClosing (object sender, FormClosingEventArgs e)
        {
            e.Cancel = !layoutControlGroup1.Enabled;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Owns _ttController, so disposing the form releases it.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton _btnBrowseInput;
        private DevExpress.XtraEditors.TextEdit _txtInput;
        private DevExpress.XtraLayout.LayoutControlItem _layTxtInput;
        private DevExpress.XtraLayout.LayoutControlItem _layBtnBrowseInput;
        private DevExpress.XtraEditors.SimpleButton _btnImport;
        private DevExpress.XtraEditors.SpinEdit _spinSrid;
        private DevExpress.XtraLayout.LayoutControlItem _laySpinSrid;
        private DevExpress.XtraLayout.LayoutControlGroup _layGrpInput;
        private DevExpress.XtraLayout.LayoutControlItem _layBtnImport;
        private DevExpress.Utils.DefaultToolTipController _ttController;

        /// <summary>
        /// Disposes the components container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Generated layout code. Captions, fonts and sizes come from the form's resources, and the
        /// BeginInit/EndInit pairs bracket all property changes.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDatenartForm));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this._btnImport = new DevExpress.XtraEditors.SimpleButton();
            this._spinSrid = new DevExpress.XtraEditors.SpinEdit();
            this._btnBrowseInput = new DevExpress.XtraEditors.SimpleButton();
            this._txtInput = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this._laySpinSrid = new DevExpress.XtraLayout.LayoutControlItem();
            this._layGrpInput = new DevExpress.XtraLayout.LayoutControlGroup();
            this._layBtnBrowseInput = new DevExpress.XtraLayout.LayoutControlItem();
            this._layTxtInput = new DevExpress.XtraLayout.LayoutControlItem();
            this._layBtnImport = new DevExpress.XtraLayout.LayoutControlItem();
            this._ttController = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            // Layout is suspended here and resumed at the end with false, so it is recalculated
            // only once after every item is configured.
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._laySpinSrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layGrpInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layBtnBrowseInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layTxtInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layBtnImport)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            // _hlpProvider and _lblDescription are inherited from TemplateDialogForm.
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this._btnImport);
            this.layoutControl1.Controls.Add(this._spinSrid);
            this.layoutControl1.Controls.Add(this._btnBrowseInput);
            this.layoutControl1.Controls.Add(this._txtInput);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            // Making layoutControlGroup1 the root is what lets disabling that single group lock
            // every control during an import.
            this.layoutControl1.Root = this.layoutControlGroup1;
            this._hlpProvider.SetShowHelp(this.layoutControl1, ((bool)(resources.GetObject("layoutControl1.ShowHelp"))));
            // 
            // _btnImport
            // 
            resources.ApplyResources(this._btnImport, "_btnImport");
            this._btnImport.Name = "_btnImport";
            this._hlpProvider.SetShowHelp(this._btnImport, ((bool)(resources.GetObject("_btnImport.ShowHelp"))));
            this._btnImport.StyleController = this.layoutControl1;
            // The only wiring for the import action.
            this._btnImport.Click += new System.EventHandler(this._btnImport_Click);
            // 
            // _spinSrid
            // 
            resources.ApplyResources(this._spinSrid, "_spinSrid");
            this._spinSrid.Name = "_spinSrid";
            this._spinSrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinSrid.Properties.Buttons"))))});
            // The input mask for the SRID spinner comes from resources.
            this._spinSrid.Properties.Mask.EditMask = resources.GetString("_spinSrid.Properties.Mask.EditMask");
            this._hlpProvider.SetShowHelp(this._spinSrid, ((bool)(resources.GetObject("_spinSrid.ShowHelp"))));
            this._spinSrid.StyleController = this.layoutControl1;
            // 
            // _btnBrowseInput
            // 
            resources.ApplyResources(this._btnBrowseInput, "_btnBrowseInput");
            this._btnBrowseInput.Name = "_btnBrowseInput";
            this._hlpProvider.SetShowHelp(this._btnBrowseInput, ((bool)(resources.GetObject("_btnBrowseInput.ShowHelp"))));
            this._btnBrowseInput.StyleController = this.layoutControl1;
            // Wires the file picker.
            this._btnBrowseInput.Click += new System.EventHandler(this._btnBrowseInput_Click);
            // 
            // _txtInput
            // 
            resources.ApplyResources(this._txtInput, "_txtInput");
            this._txtInput.Name = "_txtInput";
            this._hlpProvider.SetShowHelp(this._txtInput, ((bool)(resources.GetObject("_txtInput.ShowHelp"))));
            this._txtInput.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlGroup1.AppearanceItemCaption.Font")));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            // The input row, the SRID spinner and the import button are stacked at y = 0, 26 and
            // 50.
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._laySpinSrid,
            this._layGrpInput,
            this._layBtnImport});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            // Each item below is 490 wide, which is this width of 510 minus the group's indents.
            this.layoutControlGroup1.Size = new System.Drawing.Size(510, 108);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // _laySpinSrid
            // 
            this._laySpinSrid.Control = this._spinSrid;
            resources.ApplyResources(this._laySpinSrid, "_laySpinSrid");
            this._laySpinSrid.Location = new System.Drawing.Point(0, 26);
            this._laySpinSrid.Name = "_laySpinSrid";
            this._laySpinSrid.Size = new System.Drawing.Size(490, 24);
            this._laySpinSrid.TextSize = new System.Drawing.Size(31, 13);
            // 
            // _layGrpInput
            // 
            resources.ApplyResources(this._layGrpInput, "_layGrpInput");
            this._layGrpInput.GroupBordersVisible = false;
            this._layGrpInput.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layBtnBrowseInput,
            this._layTxtInput});
            this._layGrpInput.Location = new System.Drawing.Point(0, 0);
            this._layGrpInput.Name = "_layGrpInput";
            this._layGrpInput.Size = new System.Drawing.Size(490, 26);
            this._layGrpInput.TextVisible = false;
            // 
            // _layBtnBrowseInput
            // 
            this._layBtnBrowseInput.Control = this._btnBrowseInput;
            resources.ApplyResources(this._layBtnBrowseInput, "_layBtnBrowseInput");
            // Placed at x = 462, right after the 462-wide text box, so the row totals 462 + 28 =
            // 490.
            this._layBtnBrowseInput.Location = new System.Drawing.Point(462, 0);
            this._layBtnBrowseInput.MaxSize = new System.Drawing.Size(28, 26);
            this._layBtnBrowseInput.MinSize = new System.Drawing.Size(28, 26);
            this._layBtnBrowseInput.Name = "_layBtnBrowseInput";
            this._layBtnBrowseInput.Size = new System.Drawing.Size(28, 26);
            this._layBtnBrowseInput.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._layBtnBrowseInput.TextSize = new System.Drawing.Size(0, 0);
            this._layBtnBrowseInput.TextToControlDistance = 0;
            this._layBtnBrowseInput.TextVisible = false;
            // 
            // _layTxtInput
            // 
            this._layTxtInput.Control = this._txtInput;
            resources.ApplyResources(this._layTxtInput, "_layTxtInput");
            this._layTxtInput.Location = new System.Drawing.Point(0, 0);
            this._layTxtInput.Name = "_layTxtInput";
            this._layTxtInput.Size = new System.Drawing.Size(462, 26);
            this._layTxtInput.TextSize = new System.Drawing.Size(31, 13);
            // 
            // _layBtnImport
            // 
            this._layBtnImport.Control = this._btnImport;
            resources.ApplyResources(this._layBtnImport, "_layBtnImport");
            this._layBtnImport.Location = new System.Drawing.Point(0, 50);
            // A MaxSize width of 0 leaves the width free, while the height is fixed at 38 by the
            // matching MinSize height.
            this._layBtnImport.MaxSize = new System.Drawing.Size(0, 38);
            this._layBtnImport.MinSize = new System.Drawing.Size(47, 38);
            this._layBtnImport.Name = "_layBtnImport";
            this._layBtnImport.Size = new System.Drawing.Size(490, 38);
            this._layBtnImport.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._layBtnImport.TextSize = new System.Drawing.Size(0, 0);
            this._layBtnImport.TextToControlDistance = 0;
            this._layBtnImport.TextVisible = false;
            // 
            // ImportDatenartForm
            // 
            this._ttController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ImportDatenartForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            // Hooks up the guard that keeps the dialog open during an import.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportDatenartForm_FormClosing);
            // Index 0 puts the layout control at the front of the z-order among the inherited
            // controls.
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinSrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._laySpinSrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layGrpInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layBtnBrowseInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layTxtInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layBtnImport)).EndInit();
            // Resumes layout once after all items and resources have been applied.
            this.ResumeLayout(false);
        }

        #endregion
    }
}
