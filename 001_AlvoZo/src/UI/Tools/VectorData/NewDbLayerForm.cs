/*
 * Creates a new, empty vector layer backed by a fresh SQLite file in the given data directory. On
 * OK, the entered name becomes a table with an integer key and a geometry blob. That table is
 * registered in the file's GeoPackage metadata tables, and the native library is asked to open it
 * as a feature layer. Only a non-negative result builds a LayerWrapper with default styling and
 * sets DialogResult to OK, so NewLayer is meaningful only after the dialog returns OK. Failures
 * are logged and shown, and the dialog stays open.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using log4net;
using Microsoft.Data.Sqlite;
using AlvoZo.NET;
using AlvoZo.Properties;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Core;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public class NewDbLayerForm : TemplateDialogForm
    {
        public LayerWrapper NewLayer
        {
            get { return _wrapper; }
        }

        public NewDbLayerForm(string strDataDirectory)
        {
            InitializeComponent();
            
            _strDataDirectory = strDataDirectory;
        }

        #region Backend

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_textName.Text))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strMissingInput, SystemIcons.Warning);
                return;
            }

            try
            {
                // The file name is the MD5 hash text of the current local time as a string, with
                // no extension; strDir is simply the data directory, created on demand.
                var strTarget = Path.Combine(_strDataDirectory, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));
                var strDir = Path.GetDirectoryName(strTarget);
                if (!Directory.Exists(strDir)) Directory.CreateDirectory(strDir);

                var sqliteConnectionString = new SqliteConnectionStringBuilder();
                sqliteConnectionString.DataSource = strTarget;

                var strConnectionString = sqliteConnectionString.ConnectionString;

                using (DbConnection conn = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        // The name is embedded as a single-quoted identifier, so each quote is
                        // doubled: O'Hara becomes 'O''Hara'. KEY is an INTEGER PRIMARY KEY, which
                        // SQLite treats as an alias of the rowid.
                        cmd.CommandText = "CREATE TABLE '" + _textName.Text.Replace("'", "''") + "' " +
                                          "(KEY INTEGER PRIMARY KEY, " +
                                          "GEOMETRY BLOB);";
                        cmd.ExecuteNonQuery();
                    }

                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        int iModelSRID = AlvoZoNET.GetModelSrid();

                        // Values follow the gpkg_geometry_columns column order: table name,
                        // geometry column name, geometry type, the model's SRS id, then z and m
                        // flags of 0. This metadata table must already exist in the file;
                        // otherwise ExecuteNonQuery throws and the catch below reports it.
                        cmd.CommandText = "INSERT INTO 'gpkg_geometry_columns' VALUES " +
                                          "(@tableName, " +
                                          "'GEOMETRY', " +
                                          "'GEOMETRY', " +
                                          iModelSRID + ", 0, 0);";
                        AddNameParameter(cmd, _textName.Text);
                        cmd.ExecuteNonQuery();
                    }

                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        // Values follow the gpkg_contents column order. The name serves as both
                        // table name and identifier, the description and all four bounding-box
                        // values stay NULL, and last_change is SQLite's current UTC time.
                        cmd.CommandText =
                            "INSERT INTO 'gpkg_contents' VALUES (@tableName, 'feature', " +
                            "@tableName" +
                            ", NULL, DATETIME('now'), NULL, NULL, NULL, NULL, 3857); ";
                        AddNameParameter(cmd, _textName.Text);
                        cmd.ExecuteNonQuery();
                    }
                }

                // A non-negative return is a layer code that is passed on to
                // UpdateLayerProperties; a negative one means the native call failed.
                int iCode = AlvoZoNET.CreateFeatureLayer(_textName.Text, Constants.SQLITE_DBMS_TYPE, strTarget, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                    "ID", "GEOMETRY", Constants.SQLITE_DRIVER, "SQLITE",0, string.Empty, 0);

                if (iCode >= 0)
                {
                    _wrapper = new LayerWrapper(_textName.Text);
                    _wrapper.Source = Path.GetFileName(strTarget);
                    _wrapper.SourceAbs = strTarget;
                    _wrapper.Title = _textName.Text;
                    var bufferColor = Color.Yellow;
                    _wrapper.ColorRed = bufferColor.R;
                    _wrapper.ColorGreen = bufferColor.G;
                    _wrapper.ColorBlue = bufferColor.B;
                    _wrapper.ColorAlpha = bufferColor.A;
                    _wrapper.Scale = 0.5f;
                    _wrapper.MapScale = 1;
                    _wrapper.Visible3D = _wrapper.Visible2D = _wrapper.GeometryVisible = true;
                    _wrapper.Selectable = true;
                    
                    VectorLayerTools.UpdateLayerProperties(iCode, Constants.SQLITE_DBMS_TYPE, _wrapper);

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // The half-built file is removed first, and the thrown exception is then
                    // logged and shown by the catch below.
                    CoreTools.DeleteFileQuietly(strTarget);
                    throw new Exception("Native layer creation function failed.");
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private static void AddNameParameter(DbCommand cmd, string strName)
        {
            var param = cmd.CreateParameter();
            param.ParameterName = "@tableName";
            param.Value = strName;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Pressing Enter in the name box takes the same path as the OK button, but only once a
        /// name has been typed.
        /// </summary>
        private void OnNameTextKeyDown(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(_textName.Text) && e.KeyCode == Keys.Return)
                OnOkBtnClick(this, EventArgs.Empty);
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDbLayerForm));
            this._lblName = new DevExpress.XtraEditors.LabelControl();
            this._textName = new DevExpress.XtraEditors.TextEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._textName.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _lblName
            // 
            resources.ApplyResources(this._lblName, "_lblName");
            this._lblName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblName.Appearance.Font")));
            this._lblName.Name = "_lblName";
            this._hlpProvider.SetShowHelp(this._lblName, ((bool)(resources.GetObject("_lblName.ShowHelp"))));
            // 
            // _textName
            // 
            resources.ApplyResources(this._textName, "_textName");
            this._textName.Name = "_textName";
            this._textName.Properties.Mask.EditMask = resources.GetString("_textName.Properties.Mask.EditMask");
            this._textName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textName.Properties.Mask.MaskType")));
            this._textName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textName.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._textName, ((bool)(resources.GetObject("_textName.ShowHelp"))));
            this._textName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnNameTextKeyDown);
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._textName, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // NewDbLayerForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._btnOk);
            this.Name = "NewDbLayerForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textName.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Attributes

        /// <summary>
        /// Stays null until a layer has been created; it is set on each successful OK.
        /// </summary>
        private LayerWrapper _wrapper;
        private readonly string _strDataDirectory;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit _textName;
        private DevExpress.XtraEditors.LabelControl _lblName;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion
    }
}
