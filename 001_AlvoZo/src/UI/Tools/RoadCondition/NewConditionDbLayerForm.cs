/*
 * Browsing picks a vector file and imports it at once, and the four combo boxes then offer the
 * imported table's columns. OK turns the chosen columns into one layer description and has the
 * owning road-condition form's data manager build the workspace. _strTarget is the state these
 * handlers share: it holds the imported file until a workspace takes it over, and closing the
 * dialog deletes it while it is still set. A second browse replaces the earlier import, so at most
 * one pending file exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Creates a road-condition workspace: the street parts of a vector file are imported with
    /// ogr2ogr into a new SpatiaLite file of the data directory, the user names the columns that
    /// hold the street key, street name, section and colour, and the data manager builds the
    /// workspace tables from them. ImportedLayers stays empty unless every step succeeds.
    /// </summary>
    public class NewConditionDbLayerForm : TemplateDialogForm
    {
        #region Properties

        /// <summary>
        /// The layers of the new workspace, filled when the dialog closes with OK.
        /// </summary>
        public IList<RoadConditionSettings.LayerWrapper> ImportedLayers
        {
            // Returns the field itself, so a caller holding it after the dialog closes with OK
            // sees the layer added in OnOkBtnClick.
            get { return _listImportedLayers; }
        }

        /// <summary>
        /// The file type last chosen in the open dialog (its filter index), -1 for none.
        /// </summary>
        public int SelectedDBLayerFormatIdx { get; set; } = -1;

        #endregion

        /// <summary>
        /// strDataDirectory receives the imported files; form supplies _tab1, _dataManager and
        /// SettingsRoadCondition, which OnOkBtnClick uses.
        /// </summary>
        public NewConditionDbLayerForm(string strDataDirectory, RoadConditionForm form)
        {
            InitializeComponent();

            _strDataDirectory = strDataDirectory;
            _form = form;
        }

        #region Backend

        private void OnBrowseBtnClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "ESRI Shapefile (*.shp)|*.shp|GeoPackage (*.gpkg)|*.gpkg|SpatiaLite (*.sqlite)|*.sqlite|GeoJSON (*.geojson)|*.geojson";
                // FilterIndex is 1-based, so a stored index reopens the dialog on the last chosen
                // type; -1 leaves the dialog's default.
                if (SelectedDBLayerFormatIdx != -1)
                    dialog.FilterIndex = SelectedDBLayerFormatIdx;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                SelectedDBLayerFormatIdx = dialog.FilterIndex;
                _textSource.Text = dialog.FileName;
                // A name the user already typed is kept; the name also becomes the table name
                // through -nln and is used again to read the columns.
                if (string.IsNullOrEmpty(_textName.Text))
                    _textName.Text = CoreTools.MakeValidFilenameWithoutUmlauts(Path.GetFileNameWithoutExtension(dialog.FileName));
            }

            // A failed import is logged and shown, and the dialog stays open for another try.
            try
            {
                ImportSource();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Imports the source into a new database file (named by the MD5 hash of the current time,
        /// as NewDbLayerForm does) and offers its columns for the street attributes.
        /// </summary>
        private void ImportSource()
        {
            // The previous import is deleted before its path is overwritten, otherwise it would be
            // left behind in the data directory.
            if (_strTarget != null)
                CoreTools.DeleteFileQuietly(_strTarget);
            // The file name is the hash of the current time's text plus ".sqlite".
            _strTarget = Path.Combine(_strDataDirectory, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()) + ".sqlite");
            // The directory must exist before ogr2ogr writes the target into it.
            if (!Directory.Exists(_strDataDirectory)) Directory.CreateDirectory(_strDataDirectory);

            // ogr2ogr (gdal-bin) is looked up on PATH. LAUNDER=NO keeps the column names as they
            // are, so the id column stays OGC_FID, the name the data manager looks it up by.
            ProcessStartInfo psi = new ProcessStartInfo("ogr2ogr",
                "-f SQLite -dsco SPATIALITE=YES -lco LAUNDER=NO \"" + _strTarget + "\" \"" + _textSource.Text + "\" -nln \"" + _textName.Text + "\" -nlt PROMOTE_TO_MULTI")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true
            };
            // Standard error is read to its end before WaitForExit, so a full error pipe cannot
            // stall the child while this thread waits.
            using (Process process = Process.Start(psi))
            {
                string strError = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Both a non-zero exit code and a missing output file count as failure; the
                // message carries ogr2ogr's error text.
                if (process.ExitCode != 0 || !File.Exists(_strTarget))
                    throw new Exception("ogr2ogr could not import \"" + _textSource.Text + "\": " + strError);
            }

            List<(string, string)> listColumns;
            using (var conn = SqliteHelper.GetSqliteConnection(new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = _strTarget }.ConnectionString, true))
                listColumns = SqliteHelper.GetTableColumns(conn, _textName.Text);
            // Only the column names are offered; the types from GetTableColumns are dropped.
            string[] arrColumns = listColumns.Select(c => c.Item1).ToArray();
            // Each combo is cleared first, so a second browse does not mix in columns of the
            // earlier source.
            foreach (var combo in new[] { _comboStreetKey, _comboStreetName, _comboSection, _comboColor })
            {
                combo.Properties.Items.Clear();
                combo.Properties.Items.AddRange(arrColumns);
            }
        }

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            // Street key, street name and colour columns are required by the data manager; the
            // section column is optional.
            if (_strTarget == null || string.IsNullOrEmpty(_comboStreetKey.Text) || string.IsNullOrEmpty(_comboStreetName.Text) || string.IsNullOrEmpty(_comboColor.Text))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strMissingInput, SystemIcons.Warning);
                return;
            }

            try
            {
                // Name and Title both take the layer name; Source is the bare file name and
                // SourceAbs the full path of the imported file.
                var w = new RoadConditionSettings.LayerWrapper();
                w.Name = w.Title = _textName.Text;
                w.Source = Path.GetFileName(_strTarget);
                w.SourceAbs = _strTarget;
                w.Type = (int)RoadConditionSettings.LayerWrapper.eType.Database;
                w.IdAttribute = "OGC_FID";
                w.StreetKeyAttribute = _comboStreetKey.Text;
                w.StreetNameAttribute = _comboStreetName.Text;
                w.StreetSectionAttribute = _comboSection.Text;
                w.ColorAttribute = _comboColor.Text;
                w.Visible3D = w.Visible2D = w.GeometryVisible = true;
                w.Scale = 0.5f;
                w.MapScale = 1;

                // The column indices are read the way LoadWorkspace reads them.
                List<string> colNames = _form._tab1.GetColumnNamesAndTypes(w, out bool[] arrInternals, out bool[] arrGeom).Select(c => c.Item1).ToList();
                // IndexOf yields -1 for a name not in the list, so an unmatched column is stored
                // as -1.
                w.IdAttributeColumnIndex = colNames.IndexOf(w.IdAttribute);
                w.StreetKeyAttributeColumnIndex = colNames.IndexOf(w.StreetKeyAttribute);
                w.StreetNameAttributeColumnIndex = colNames.IndexOf(w.StreetNameAttribute);
                w.StreetSectionAttributeColumnIndex = colNames.IndexOf(w.StreetSectionAttribute);
                w.ColorAttributeColumnIndex = colNames.IndexOf(w.ColorAttribute);

                var listLayers = new List<RoadConditionSettings.LayerWrapper> { w };
                // The marquee progress form is shown modeless while CreateNewWorkspace runs on
                // this thread, and is disposed when it returns.
                using (ProgressForm progress = new ProgressForm(Text, ProgressBarStyle.Marquee))
                {
                    progress.Show(this);
                    _form._dataManager.CreateNewWorkspace(listLayers, _form.SettingsRoadCondition, progress);
                }

                // ImportedLayers is filled only on this path, before the dialog closes.
                _listImportedLayers.AddRange(listLayers);
                // Clearing the path hands the file over to the workspace, so OnFormClosed no
                // longer deletes it.
                _strTarget = null;
                // Setting DialogResult on a modal dialog closes it.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Runs on every close, whether cancelled, closed after a failed OK, or closed after
        /// success.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // An imported file that did not become a workspace is removed again.
            if (_strTarget != null)
                CoreTools.DeleteFileQuietly(_strTarget);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column table with one row per label and editor, and puts the browse
        /// button in the third column beside the read-only source field.
        /// </summary>
        private void InitializeComponent()
        {
            this._textName = new DevExpress.XtraEditors.TextEdit();
            this._textSource = new DevExpress.XtraEditors.TextEdit();
            this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this._comboStreetKey = new DevExpress.XtraEditors.ComboBoxEdit();
            this._comboStreetName = new DevExpress.XtraEditors.ComboBoxEdit();
            this._comboSection = new DevExpress.XtraEditors.ComboBoxEdit();
            this._comboColor = new DevExpress.XtraEditors.ComboBoxEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            string[] arrLabels = { "Name", "Street parts", "Street key", "Street name", "Section", "Colour" };
            Control[] arrControls = { _textName, _textSource, _comboStreetKey, _comboStreetName, _comboSection, _comboColor };
            for (int i = 0; i < arrLabels.Length; i++)
            {
                this.tableLayoutPanel1.Controls.Add(new DevExpress.XtraEditors.LabelControl { Text = arrLabels[i], AutoSize = true }, 0, i);
                arrControls[i].Dock = System.Windows.Forms.DockStyle.Fill;
                this.tableLayoutPanel1.Controls.Add(arrControls[i], 1, i);
            }
            this._textSource.ReadOnly = true;
            this.tableLayoutPanel1.Controls.Add(this._btnBrowse, 2, 1);
            // 
            // _btnBrowse
            // 
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Text = "...";
            this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
            // 
            // _btnOk
            // 
            this._btnOk.Name = "_btnOk";
            this._btnOk.Text = "OK";
            this._btnOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // NewConditionDbLayerForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 230);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._btnOk);
            this.Name = "NewConditionDbLayerForm";
            this.Text = "New road-condition workspace";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Attributes

        private readonly List<RoadConditionSettings.LayerWrapper> _listImportedLayers = new List<RoadConditionSettings.LayerWrapper>();
        private readonly string _strDataDirectory;
        private readonly RoadConditionForm _form;
        /// <summary>
        /// Path of the imported file that has not yet become a workspace; null before the first
        /// browse and after a successful OK.
        /// </summary>
        private string _strTarget;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit _textName;
        private DevExpress.XtraEditors.TextEdit _textSource;
        private DevExpress.XtraEditors.SimpleButton _btnBrowse;
        private DevExpress.XtraEditors.ComboBoxEdit _comboStreetKey;
        private DevExpress.XtraEditors.ComboBoxEdit _comboStreetName;
        private DevExpress.XtraEditors.ComboBoxEdit _comboSection;
        private DevExpress.XtraEditors.ComboBoxEdit _comboColor;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion
    }
}
