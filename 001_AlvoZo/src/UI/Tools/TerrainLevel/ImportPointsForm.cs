/*
 * Runs a point import in a modal dialog: when it is shown, a worker thread empties the TERRAIN
 * table, reads points from a shapefile or a .txt/.xyz text file, and inserts one row per point.
 * Each row holds a name built from X, Y and Z and a geometry blob that carries the model SRID.
 * ImportedCount and SkippedCount are updated as the file is read. Results go back to the UI thread
 * through BeginInvoke. The form cannot be closed while the worker thread field is set. On success
 * the dialog ends with OK; on failure it stays open and shows the error.
 */
#region

using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.Core;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using ParameterizedThreadStart = System.Threading.ParameterizedThreadStart;

#endregion

namespace AlvoZo.UI.Tools.TerrainLevel {
    /// <summary>
    /// Callers pass a connection that must already be open, since nothing here opens it. After
    /// showing the dialog they read the two counters; DialogResult becomes OK only when the import
    /// raised no exception.
    /// </summary>
    public class ImportPointsForm : TemplateDialogForm {
        #region private Fields

        /// <summary>
        /// The extension picks the reader (.shp, .txt or .xyz, case-insensitive). With any other
        /// extension nothing is inserted, but the table is still cleared, the index is still
        /// created, and the dialog still ends with OK.
        /// </summary>
        private readonly string _strFilePath;
        private readonly DbConnection _connLevelDb;
        /// <summary>
        /// Set on the UI thread in OnFormShown and cleared by the worker's finally block;
        /// OnFormClosing uses it to refuse closing while the import runs.
        /// </summary>
        private Thread _threadImport;

        #endregion

        #region Public properties

        /// <summary>
        /// Both counters are reset in OnFormShown and incremented on the worker thread, so read
        /// them only after the dialog has returned.
        /// </summary>
        public int SkippedCount { get; private set; }

        public int ImportedCount { get; private set; }

        #endregion

        #region Constructors

        public ImportPointsForm(DbConnection connLevelDb, string strFilePath) {
            InitializeComponent();

            _strFilePath = strFilePath;
            _connLevelDb = connLevelDb;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Re-posts itself to the UI thread when called from another thread, then appends a
        /// timestamped line to the read-only log memo; null or empty messages are ignored.
        /// </summary>
        private void OnImportMessage(string strMessage) {
            if (InvokeRequired) {
                BeginInvoke(new MethodInvoker(() => OnImportMessage(strMessage)));
                return;
            }

            try {
                if (string.IsNullOrEmpty(strMessage)) {
                    return;
                }

                strMessage = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "] " + strMessage;
                _memoLog.Text += strMessage + Environment.NewLine;
                // Selecting the last character moves the caret to the end, so ScrollToCaret brings
                // the newest line into view.
                _memoLog.Select(_memoLog.Text.Length - 1, 1);
                _memoLog.ScrollToCaret();
            } catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// On the UI thread, an exception writes its message and stack trace to the log memo and
        /// shows an error box, leaving the dialog open. Without one, setting DialogResult closes
        /// the modal dialog.
        /// </summary>
        private void OnImportFinished(Exception ex) {
            if (InvokeRequired) {
                BeginInvoke(new MethodInvoker(() => OnImportFinished(ex)));
                return;
            }

            try {
                if (ex != null) {
                    OnImportMessage(ex.Message + Environment.NewLine + ex.StackTrace);
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                } else {
                    DialogResult = DialogResult.OK;
                }
            } catch (Exception exception) {
                LogManager.GetLogger(GetType()).Error(ex.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            try {
                e.Cancel = _threadImport != null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            } catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnFormShown(object sender, EventArgs e) {
            try {
                SkippedCount = ImportedCount = 0;

                // Started from Shown so that the window handle exists before any BeginInvoke
                // callback from the worker.
                _threadImport = new Thread(new ParameterizedThreadStart(ImportingMethod));
                _threadImport.Start();
            } catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Worker body: clears the table, imports the file, then creates the geometry index. Every
        /// outcome is collected in ex and passed once to OnImportFinished.
        /// </summary>
        private void ImportingMethod(object objParams) {
            Exception ex = null;

            try {
                var bGeometry = false;

                // Writing XYZ ordinates and the SRID keeps each point's elevation and reference
                // system inside the stored blob.
                var gaiaGeoWriter = new GaiaGeoWriter();
                gaiaGeoWriter.HandleOrdinates = Ordinates.XYZ;
                gaiaGeoWriter.HandleSRID = true;

                // The table is emptied before the file is opened, so after a failed or empty
                // import none of the earlier points remain.
                using (var cmd = _connLevelDb.CreateCommand()) {
                    cmd.CommandText = "DELETE FROM TERRAIN";
                    cmd.ExecuteNonQuery();
                }

                try {
                    if (_strFilePath.EndsWith(".shp", StringComparison.InvariantCultureIgnoreCase)) {
                        ShapefileReader shpReader = new ShapefileReader(_strFilePath);
                        IGeometryCollection geomCol = shpReader.ReadAll();

                        // GetGeometryN visits each part of a multi-part geometry separately, so a
                        // multipoint with three members adds three rows.
                        foreach (IGeometry geom in geomCol.Geometries) {
                            for (var i = 0; i < geom.NumGeometries; i++) {
                                IGeometry g = geom.GetGeometryN(i);
                                if (g.OgcGeometryType == OgcGeometryType.Point) {
                                    bGeometry = true;
                                }

                                if (!bGeometry) {
                                    SkippedCount++;
                                    continue;
                                }

                                ImportedCount++;

                                // The name joins the coordinates in invariant culture; X=1.5, Y=2,
                                // Z=3.25 gives "1.5_2_3.25" in any locale.
                                var strEntry = g.Coordinate.X.ToString(CultureInfo.InvariantCulture) + "_" +
                                               g.Coordinate.Y.ToString(CultureInfo.InvariantCulture) +
                                               "_" + g.Coordinate.Z.ToString(CultureInfo.InvariantCulture);

                                Point pt = (Point) g;
                                pt.SRID = AlvoZoNET.GetModelSrid();
                                var arrGeomBytes = gaiaGeoWriter.Write(pt);

                                using (var cmd = _connLevelDb.CreateCommand()) {
                                    cmd.CommandText = "INSERT INTO TERRAIN (TE_NAME, TE_GEOM) VALUES (@TE_NAME, @TE_GEOM)";
                                    SqliteHelper.AddParameter(cmd, "@TE_NAME", strEntry);
                                    SqliteHelper.AddParameter(cmd, "@TE_GEOM", arrGeomBytes);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    } else if (_strFilePath.EndsWith(".txt", StringComparison.InvariantCultureIgnoreCase) || _strFilePath.EndsWith(".xyz", StringComparison.InvariantCultureIgnoreCase)) {
                        using (var fileStream = new FileStream(_strFilePath, FileMode.Open, FileAccess.Read)) {
                            using (var streamReader = new StreamReader(fileStream)) {
                                while (true) {
                                    var strLine = streamReader.ReadLine();
                                    // Reading ends at the first empty line or at end of file, so
                                    // lines after a blank line are not read.
                                    if (string.IsNullOrEmpty(strLine)) {
                                        break;
                                    }

                                    decimal[] arrDecValues = null;
                                    CoreTools.GetDecimals(strLine, ref arrDecValues);
                                    // A line counts as skipped when GetDecimals yields fewer than
                                    // three numbers. Otherwise the first three are taken as X, Y
                                    // and Z, and any further numbers are ignored.
                                    if (arrDecValues == null || arrDecValues.Length < 3) {
                                        SkippedCount++;
                                        continue;
                                    }

                                    ImportedCount++;
                                    var dX = Convert.ToDouble(arrDecValues[0]);
                                    var dY = Convert.ToDouble(arrDecValues[1]);
                                    var dZ = Convert.ToDouble(arrDecValues[2]);
                                    var pt = new Point(dX, dY, dZ);
                                    pt.SRID = AlvoZoNET.GetModelSrid();

                                    var strEntry = pt.Coordinate.X.ToString(CultureInfo.InvariantCulture) + "_" +
                                                   pt.Coordinate.Y.ToString(CultureInfo.InvariantCulture) +
                                                   "_" + pt.Coordinate.Z.ToString(CultureInfo.InvariantCulture);
                                    var arrGeomBytes = gaiaGeoWriter.Write(pt);

                                    using (var cmd = _connLevelDb.CreateCommand()) {
                                        cmd.CommandText = "INSERT INTO TERRAIN (TE_NAME, TE_GEOM) VALUES (@TE_NAME, @TE_GEOM)";
                                        SqliteHelper.AddParameter(cmd, "@TE_NAME", strEntry);
                                        SqliteHelper.AddParameter(cmd, "@TE_GEOM", arrGeomBytes);
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception exceptionImport) {
                    LogManager.GetLogger(GetType()).Error(exceptionImport.Message, exceptionImport);
                    ex = exceptionImport;
                }

                // IF NOT EXISTS lets a repeated import reuse the index instead of failing on the
                // second run.
                using (DbCommand cmd = _connLevelDb.CreateCommand()) {
                    cmd.CommandText =
                        "CREATE INDEX IF NOT EXISTS 'gi_TERRAIN_TE_GEOM' ON TERRAIN (TE_GEOM)";
                    cmd.ExecuteNonQuery();
                }
            } catch (Exception exception) {
                ex = exception;
            } finally {
                // Cleared before OnImportFinished runs, so the close that setting DialogResult
                // triggers is no longer cancelled.
                _threadImport = null;
            }

            // Called after the try block so that both success and failure reach the UI thread
            // through one path.
            OnImportFinished(ex);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPointsForm));
            this._memoLog = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _memoLog
            // 
            resources.ApplyResources(this._memoLog, "_memoLog");
            this._hlpProvider.SetHelpKeyword(this._memoLog, resources.GetString("_memoLog.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._memoLog, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoLog.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._memoLog, resources.GetString("_memoLog.HelpString"));
            this._memoLog.Name = "_memoLog";
            this._memoLog.Properties.AccessibleDescription = resources.GetString("_memoLog.Properties.AccessibleDescription");
            this._memoLog.Properties.AccessibleName = resources.GetString("_memoLog.Properties.AccessibleName");
            this._memoLog.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._memoLog.Properties.NullValuePrompt = resources.GetString("_memoLog.Properties.NullValuePrompt");
            this._memoLog.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoLog.Properties.NullValuePromptShowForEmptyValue")));
            this._memoLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // ImportPointsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._memoLog);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ImportPointsForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Controls.SetChildIndex(this._memoLog, 0);
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.MemoEdit _memoLog;
    }
}
