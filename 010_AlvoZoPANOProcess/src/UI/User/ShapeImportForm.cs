/*
 * Lets the user pick a shapefile, keeps its first polygon as Region, and works out a Projection
 * for it. Browse reads the file and takes the projection from a .prj file next to it when one
 * exists, disabling the SRID editor. Otherwise Projection is left null and the editor stays
 * enabled. Import needs a loaded Region, resolves a still-null Projection from the SRID value, and
 * closes the dialog with OK. Callers read Region and Projection after that result, and errors in
 * either handler are shown in a message box instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using GeoAPI.Geometries;

using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

using AlvoZo.PANOProcess.Properties;

using Shared.Geo.Common;
using Shared.UI.Forms;

using DotSpatial.Projections;

namespace AlvoZo.PANOProcess.UI.User
{
    /// <summary>
    /// Shape import form.
    /// </summary>
    public class ShapeImportForm : TemplateDialogForm
    {
        /* fields */
        private System.ComponentModel.IContainer components;

        private GroupControl _grpInput;
        private LabelControl label2;
        private LabelControl label1;
        private SimpleButton _btnBrowse;
        private SimpleButton _btnImport;
        private SpinEdit _udSrid;
        private TextEdit _textInput;

        /* properties */
        public IGeometry Region { get; private set; }

        /// <summary>
        /// Null after a browse that found no .prj file; set from the SRID value once Import runs.
        /// </summary>
        public ProjectionInfo Projection { get; private set; }

        /* constructors */
        public ShapeImportForm()
        {
            components = null;

            InitializeComponent();
        }

        /* events */
        private void OnImportBtnClick(object sender,
                                      EventArgs e)
        {
            try
            {
                // Without a loaded polygon Import does nothing and the dialog stays open.
                if (Region == null)
                {
                    /* shape is not loaded */
                    return;
                }

                // A null Projection means no .prj was found, so the SRID editor decides: 3857 maps
                // to the library's Web Mercator definition, and any other value goes through the
                // shared resolver.
                if (Projection == null)
                {
                    int srid = Convert.ToInt32(_udSrid.Value);
                    if (srid == 3857)
                    {
                        Projection = KnownCoordinateSystems.Projected.World.WebMercator;
                    }
                    else
                    {
                        Projection = CoordinateConverter.ResolveProjectionInfo(Convert.ToInt32(srid));
                    }
                }

                // Setting DialogResult on a modal form closes it with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Failures, including from projection resolving, are reported and the dialog stays
                // open.
                TemplateMessageBox.ShowDialog(this,
                    Resources.strError,
                    ex);
            }
        }

        private void OnBrowseBtnClick(object sender,
                                      EventArgs e)
        {
            try
            {
                var dlg = new OpenFileDialog();
                dlg.Filter = Resources.strShapeFileFilter;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Cleared first so a file with no polygon leaves Region null and reaches the
                    // warning below.
                    Region = null;
                    using (var shapeReader = new ShapefileDataReader(dlg.FileName,
                        GeometryFactory.Default))
                    {
                        while (shapeReader.Read())
                        {
                            // Every non-polygon record, multipolygons included, is skipped.
                            if (shapeReader.Geometry.OgcGeometryType !=
                                OgcGeometryType.Polygon)
                            {
                                /* only polygons are supported atm */

                                continue;
                            }

                            // The first polygon found wins and ends the loop.
                            Region = shapeReader.Geometry;

                            if (Region != null)
                            {
                                break;
                            }
                        }
                        
                    }

                    // With no polygon found, Projection and the SRID editor keep their earlier
                    // state.
                    if (Region == null)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strImportRegionWarning,
                            SystemIcons.Warning, MessageBoxButtons.OK);
                    }
                    else
                    {
                        // A .prj file with the shapefile's base name supplies the projection.
                        var prjFileName = Path.ChangeExtension(dlg.FileName, ".prj");

                        if (File.Exists(prjFileName))
                        {
                            Projection = ProjectionInfo.Open(prjFileName);

                            // The file's projection takes precedence, so manual SRID entry is
                            // turned off.
                            _udSrid.Enabled = false;
                        }
                        else
                        {
                            // Reset so Import falls back to the SRID editor instead of a previous
                            // file's projection.
                            Projection = null;

                            _udSrid.Enabled = true;
                        }
                    }

                    // The path is shown even when no polygon was found.
                    _textInput.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this,
                    Resources.strError,
                    ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeImportForm));
            this._grpInput = new DevExpress.XtraEditors.GroupControl();
            this._udSrid = new DevExpress.XtraEditors.SpinEdit();
            this._textInput = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this._btnImport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._grpInput)).BeginInit();
            this._grpInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textInput.Properties)).BeginInit();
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
            // _grpInput
            // 
            resources.ApplyResources(this._grpInput, "_grpInput");
            this._grpInput.Controls.Add(this._udSrid);
            this._grpInput.Controls.Add(this._textInput);
            this._grpInput.Controls.Add(this.label2);
            this._grpInput.Controls.Add(this.label1);
            this._grpInput.Controls.Add(this._btnBrowse);
            this._grpInput.Name = "_grpInput";
            this._hlpProvider.SetShowHelp(this._grpInput, ((bool)(resources.GetObject("_grpInput.ShowHelp"))));
            // 
            // _udSrid
            // 
            resources.ApplyResources(this._udSrid, "_udSrid");
            this._udSrid.Name = "_udSrid";
            this._udSrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udSrid.Properties.Buttons"))))});
            this._udSrid.Properties.IsFloatValue = false;
            this._udSrid.Properties.Mask.EditMask = resources.GetString("_udSrid.Properties.Mask.EditMask");
            this._udSrid.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udSrid.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udSrid.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._udSrid.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._hlpProvider.SetShowHelp(this._udSrid, ((bool)(resources.GetObject("_udSrid.ShowHelp"))));
            // 
            // _textInput
            // 
            resources.ApplyResources(this._textInput, "_textInput");
            this._textInput.Name = "_textInput";
            this._textInput.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textInput, ((bool)(resources.GetObject("_textInput.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _btnBrowse
            // 
            resources.ApplyResources(this._btnBrowse, "_btnBrowse");
            this._btnBrowse.Name = "_btnBrowse";
            this._hlpProvider.SetShowHelp(this._btnBrowse, ((bool)(resources.GetObject("_btnBrowse.ShowHelp"))));
            this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
            // 
            // _btnImport
            // 
            resources.ApplyResources(this._btnImport, "_btnImport");
            this._btnImport.Name = "_btnImport";
            this._hlpProvider.SetShowHelp(this._btnImport, ((bool)(resources.GetObject("_btnImport.ShowHelp"))));
            this._btnImport.Click += new System.EventHandler(this.OnImportBtnClick);
            // 
            // ShapeImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnImport);
            this.Controls.Add(this._grpInput);
            this.Name = "ShapeImportForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._grpInput, 0);
            this.Controls.SetChildIndex(this._btnImport, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpInput)).EndInit();
            this._grpInput.ResumeLayout(false);
            this._grpInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textInput.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
