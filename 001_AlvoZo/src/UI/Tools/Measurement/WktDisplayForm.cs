/*
 * Reads a measurement's points through AlvoZoNET once and shows them as WKT text that the user can
 * switch between several geometry types. The constructor fills two parallel coordinate lists, one
 * without and one with Z. The radio options all call one handler, which rebuilds a
 * NetTopologySuite geometry from one of those lists and writes its text into the read-only memo.
 * Any exception while building the geometry is shown in the memo in place of the WKT.
 */
namespace AlvoZo.UI.Tools.Measurement
{
    using GeoAPI.Geometries;
    using NET;
    using NetTopologySuite.Geometries;
    using global::Shared.UI.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class WktDisplayForm : TemplateDialogForm
    {
        #region Fields

        /// <summary>
        /// One entry per measurement point, in index order; it always has the same length and order
        /// as _listCoords3D.
        /// </summary>
        private readonly List<Coordinate> _listCoords2D;

        private readonly List<Coordinate> _listCoords3D;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl _grpType;
        private DevExpress.XtraEditors.CheckEdit _rbPoints3D;
        private DevExpress.XtraEditors.CheckEdit _rbPoints2D;
        private DevExpress.XtraEditors.CheckEdit _rbPolygon;
        private DevExpress.XtraEditors.CheckEdit _rbLineString3D;
        private DevExpress.XtraEditors.CheckEdit _rbLineString2D;
        private DevExpress.XtraEditors.GroupControl _grpOutput;
        private DevExpress.XtraEditors.MemoEdit _memoWkt;
        private TableLayoutPanel tableLayoutPanel1;
        #endregion

        #region Constructors

        public WktDisplayForm(Int32 iMeasurement, String strCategory)
        {
            // This must run before the handler call at the end of the constructor, because that
            // call reads the radio controls and the memo.
            InitializeComponent();

            this._listCoords2D = new List<Coordinate>();
            this._listCoords3D = new List<Coordinate>();

            int iPointCount = AlvoZoNET.GetMeasurementPointCount(iMeasurement, strCategory);
            for (int i = 0; i < iPointCount; i++)
            {
                Coordinate coord2D = new Coordinate(
                    AlvoZoNET.GetMeasurementPointX(iMeasurement, strCategory, i),
                    AlvoZoNET.GetMeasurementPointY(iMeasurement, strCategory, i));

                this._listCoords2D.Add(coord2D);

                // X and Y are queried again rather than copied from coord2D, so the two lists hold
                // separate Coordinate objects.
                Coordinate coord3D = new CoordinateZ(
                    AlvoZoNET.GetMeasurementPointX(iMeasurement, strCategory, i),
                    AlvoZoNET.GetMeasurementPointY(iMeasurement, strCategory, i),
                    AlvoZoNET.GetMeasurementPointZ(iMeasurement, strCategory, i));

                this._listCoords3D.Add(coord3D);
            }

            // This fills the memo for whichever option starts out checked. If none is checked, the
            // memo is left untouched.
            this.OnOutputTypeCheckedChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Events

        /// <summary>
        /// Both CheckedChanged and Click run this, so one user action can trigger it twice. Each
        /// run rebuilds the text from scratch, so the result is the same either way. The first
        /// checked option in the chain wins.
        /// </summary>
        private void OnOutputTypeCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                IGeometry geometry = null;

                if (this._rbPoints2D.Checked)
                {
                    geometry = GeometryFactory.Default.CreateMultiPointFromCoords(this._listCoords2D.ToArray());

                }
                else if (this._rbPoints3D.Checked)
                {
                    geometry = GeometryFactory.Default.CreateMultiPointFromCoords(this._listCoords3D.ToArray());

                }
                else if (this._rbLineString2D.Checked)
                {
                    geometry = GeometryFactory.Default.CreateLineString(this._listCoords2D.ToArray());

                }
                else if (this._rbLineString3D.Checked)
                {
                    geometry = GeometryFactory.Default.CreateLineString(this._listCoords3D.ToArray());

                }
                else if (this._rbPolygon.Checked)
                {
                    // Close polygon
                    List<Coordinate> lstCoords = new List<Coordinate>(this._listCoords2D);
                    // Repeating the first point closes the ring, so A,B,C becomes A,B,C,A. With no
                    // points, indexing [0] throws. Too few points make ring creation throw. Both
                    // exceptions end in the catch below.
                    lstCoords.Add(lstCoords[0]);

                    // Shell
                    ILinearRing shell = GeometryFactory.Default.CreateLinearRing(lstCoords.ToArray());

                    // Polygon
                    geometry = GeometryFactory.Default.CreatePolygon(shell, null);
                }

                // The geometry is null only when no option is checked, and the previous text then
                // stays.
                if (geometry != null)
                {
                    this._memoWkt.Text = geometry.AsText();
                }
            }
            catch (Exception ex)
            {
                this._memoWkt.Text = ex.Message;
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check is what keeps
            // Dispose from failing.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose

        /// <summary>
        /// All five options share RadioGroupIndex 0, so checking one unchecks the others.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WktDisplayForm));
            this._grpType = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._rbPoints3D = new DevExpress.XtraEditors.CheckEdit();
            this._rbLineString2D = new DevExpress.XtraEditors.CheckEdit();
            this._rbLineString3D = new DevExpress.XtraEditors.CheckEdit();
            this._rbPolygon = new DevExpress.XtraEditors.CheckEdit();
            this._rbPoints2D = new DevExpress.XtraEditors.CheckEdit();
            this._grpOutput = new DevExpress.XtraEditors.GroupControl();
            this._memoWkt = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this._grpType)).BeginInit();
            this._grpType.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rbPoints3D.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbLineString2D.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbLineString3D.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbPolygon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbPoints2D.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpOutput)).BeginInit();
            this._grpOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._memoWkt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("resource.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("resource.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("resource.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("resource.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("resource.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("resource.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("resource.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("resource.DisabledImage1")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta1")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta1")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode1")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("resource.HoverImage1")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("resource.PressedImage1")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("resource.HelpKeyword1"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("resource.HelpNavigator1"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("resource.HelpString1"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("resource.ShowHelp1"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _grpType
            // 
            resources.ApplyResources(this._grpType, "_grpType");
            this._grpType.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._grpType, resources.GetString("_grpType.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpType.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpType, resources.GetString("_grpType.HelpString"));
            this._grpType.Name = "_grpType";
            this._hlpProvider.SetShowHelp(this._grpType, ((bool)(resources.GetObject("_grpType.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._rbPoints3D, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this._rbLineString2D, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._rbLineString3D, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this._rbPolygon, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._rbPoints2D, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _rbPoints3D
            // 
            resources.ApplyResources(this._rbPoints3D, "_rbPoints3D");
            this._hlpProvider.SetHelpKeyword(this._rbPoints3D, resources.GetString("_rbPoints3D.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._rbPoints3D, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_rbPoints3D.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._rbPoints3D, resources.GetString("_rbPoints3D.HelpString"));
            this._rbPoints3D.Name = "_rbPoints3D";
            this._rbPoints3D.Properties.AccessibleDescription = resources.GetString("_rbPoints3D.Properties.AccessibleDescription");
            this._rbPoints3D.Properties.AccessibleName = resources.GetString("_rbPoints3D.Properties.AccessibleName");
            this._rbPoints3D.Properties.AutoHeight = ((bool)(resources.GetObject("_rbPoints3D.Properties.AutoHeight")));
            this._rbPoints3D.Properties.AutoWidth = true;
            this._rbPoints3D.Properties.Caption = resources.GetString("_rbPoints3D.Properties.Caption");
            this._rbPoints3D.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._rbPoints3D.Properties.DisplayValueChecked = resources.GetString("_rbPoints3D.Properties.DisplayValueChecked");
            this._rbPoints3D.Properties.DisplayValueGrayed = resources.GetString("_rbPoints3D.Properties.DisplayValueGrayed");
            this._rbPoints3D.Properties.DisplayValueUnchecked = resources.GetString("_rbPoints3D.Properties.DisplayValueUnchecked");
            this._rbPoints3D.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._rbPoints3D, ((bool)(resources.GetObject("_rbPoints3D.ShowHelp"))));
            this._rbPoints3D.TabStop = false;
            this._rbPoints3D.CheckedChanged += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            this._rbPoints3D.Click += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            // 
            // _rbLineString2D
            // 
            resources.ApplyResources(this._rbLineString2D, "_rbLineString2D");
            this._hlpProvider.SetHelpKeyword(this._rbLineString2D, resources.GetString("_rbLineString2D.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._rbLineString2D, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_rbLineString2D.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._rbLineString2D, resources.GetString("_rbLineString2D.HelpString"));
            this._rbLineString2D.Name = "_rbLineString2D";
            this._rbLineString2D.Properties.AccessibleDescription = resources.GetString("_rbLineString2D.Properties.AccessibleDescription");
            this._rbLineString2D.Properties.AccessibleName = resources.GetString("_rbLineString2D.Properties.AccessibleName");
            this._rbLineString2D.Properties.AutoHeight = ((bool)(resources.GetObject("_rbLineString2D.Properties.AutoHeight")));
            this._rbLineString2D.Properties.AutoWidth = true;
            this._rbLineString2D.Properties.Caption = resources.GetString("_rbLineString2D.Properties.Caption");
            this._rbLineString2D.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._rbLineString2D.Properties.DisplayValueChecked = resources.GetString("_rbLineString2D.Properties.DisplayValueChecked");
            this._rbLineString2D.Properties.DisplayValueGrayed = resources.GetString("_rbLineString2D.Properties.DisplayValueGrayed");
            this._rbLineString2D.Properties.DisplayValueUnchecked = resources.GetString("_rbLineString2D.Properties.DisplayValueUnchecked");
            this._rbLineString2D.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._rbLineString2D, ((bool)(resources.GetObject("_rbLineString2D.ShowHelp"))));
            this._rbLineString2D.CheckedChanged += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            this._rbLineString2D.Click += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            // 
            // _rbLineString3D
            // 
            resources.ApplyResources(this._rbLineString3D, "_rbLineString3D");
            this._hlpProvider.SetHelpKeyword(this._rbLineString3D, resources.GetString("_rbLineString3D.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._rbLineString3D, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_rbLineString3D.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._rbLineString3D, resources.GetString("_rbLineString3D.HelpString"));
            this._rbLineString3D.Name = "_rbLineString3D";
            this._rbLineString3D.Properties.AccessibleDescription = resources.GetString("_rbLineString3D.Properties.AccessibleDescription");
            this._rbLineString3D.Properties.AccessibleName = resources.GetString("_rbLineString3D.Properties.AccessibleName");
            this._rbLineString3D.Properties.AutoHeight = ((bool)(resources.GetObject("_rbLineString3D.Properties.AutoHeight")));
            this._rbLineString3D.Properties.AutoWidth = true;
            this._rbLineString3D.Properties.Caption = resources.GetString("_rbLineString3D.Properties.Caption");
            this._rbLineString3D.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._rbLineString3D.Properties.DisplayValueChecked = resources.GetString("_rbLineString3D.Properties.DisplayValueChecked");
            this._rbLineString3D.Properties.DisplayValueGrayed = resources.GetString("_rbLineString3D.Properties.DisplayValueGrayed");
            this._rbLineString3D.Properties.DisplayValueUnchecked = resources.GetString("_rbLineString3D.Properties.DisplayValueUnchecked");
            this._rbLineString3D.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._rbLineString3D, ((bool)(resources.GetObject("_rbLineString3D.ShowHelp"))));
            this._rbLineString3D.TabStop = false;
            this._rbLineString3D.CheckedChanged += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            this._rbLineString3D.Click += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            // 
            // _rbPolygon
            // 
            resources.ApplyResources(this._rbPolygon, "_rbPolygon");
            this._hlpProvider.SetHelpKeyword(this._rbPolygon, resources.GetString("_rbPolygon.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._rbPolygon, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_rbPolygon.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._rbPolygon, resources.GetString("_rbPolygon.HelpString"));
            this._rbPolygon.Name = "_rbPolygon";
            this._rbPolygon.Properties.AccessibleDescription = resources.GetString("_rbPolygon.Properties.AccessibleDescription");
            this._rbPolygon.Properties.AccessibleName = resources.GetString("_rbPolygon.Properties.AccessibleName");
            this._rbPolygon.Properties.AutoHeight = ((bool)(resources.GetObject("_rbPolygon.Properties.AutoHeight")));
            this._rbPolygon.Properties.AutoWidth = true;
            this._rbPolygon.Properties.Caption = resources.GetString("_rbPolygon.Properties.Caption");
            this._rbPolygon.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._rbPolygon.Properties.DisplayValueChecked = resources.GetString("_rbPolygon.Properties.DisplayValueChecked");
            this._rbPolygon.Properties.DisplayValueGrayed = resources.GetString("_rbPolygon.Properties.DisplayValueGrayed");
            this._rbPolygon.Properties.DisplayValueUnchecked = resources.GetString("_rbPolygon.Properties.DisplayValueUnchecked");
            this._rbPolygon.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._rbPolygon, ((bool)(resources.GetObject("_rbPolygon.ShowHelp"))));
            this._rbPolygon.TabStop = false;
            this._rbPolygon.CheckedChanged += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            this._rbPolygon.Click += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            // 
            // _rbPoints2D
            // 
            resources.ApplyResources(this._rbPoints2D, "_rbPoints2D");
            this._hlpProvider.SetHelpKeyword(this._rbPoints2D, resources.GetString("_rbPoints2D.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._rbPoints2D, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_rbPoints2D.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._rbPoints2D, resources.GetString("_rbPoints2D.HelpString"));
            this._rbPoints2D.Name = "_rbPoints2D";
            this._rbPoints2D.Properties.AccessibleDescription = resources.GetString("_rbPoints2D.Properties.AccessibleDescription");
            this._rbPoints2D.Properties.AccessibleName = resources.GetString("_rbPoints2D.Properties.AccessibleName");
            this._rbPoints2D.Properties.AutoHeight = ((bool)(resources.GetObject("_rbPoints2D.Properties.AutoHeight")));
            this._rbPoints2D.Properties.AutoWidth = true;
            this._rbPoints2D.Properties.Caption = resources.GetString("_rbPoints2D.Properties.Caption");
            this._rbPoints2D.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._rbPoints2D.Properties.DisplayValueChecked = resources.GetString("_rbPoints2D.Properties.DisplayValueChecked");
            this._rbPoints2D.Properties.DisplayValueGrayed = resources.GetString("_rbPoints2D.Properties.DisplayValueGrayed");
            this._rbPoints2D.Properties.DisplayValueUnchecked = resources.GetString("_rbPoints2D.Properties.DisplayValueUnchecked");
            this._rbPoints2D.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._rbPoints2D, ((bool)(resources.GetObject("_rbPoints2D.ShowHelp"))));
            this._rbPoints2D.TabStop = false;
            this._rbPoints2D.CheckedChanged += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            this._rbPoints2D.Click += new System.EventHandler(this.OnOutputTypeCheckedChanged);
            // 
            // _grpOutput
            // 
            resources.ApplyResources(this._grpOutput, "_grpOutput");
            this._grpOutput.Controls.Add(this._memoWkt);
            this._hlpProvider.SetHelpKeyword(this._grpOutput, resources.GetString("_grpOutput.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpOutput, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpOutput.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpOutput, resources.GetString("_grpOutput.HelpString"));
            this._grpOutput.Name = "_grpOutput";
            this._hlpProvider.SetShowHelp(this._grpOutput, ((bool)(resources.GetObject("_grpOutput.ShowHelp"))));
            // 
            // _memoWkt
            // 
            resources.ApplyResources(this._memoWkt, "_memoWkt");
            this._hlpProvider.SetHelpKeyword(this._memoWkt, resources.GetString("_memoWkt.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._memoWkt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoWkt.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._memoWkt, resources.GetString("_memoWkt.HelpString"));
            this._memoWkt.Name = "_memoWkt";
            this._memoWkt.Properties.AccessibleDescription = resources.GetString("_memoWkt.Properties.AccessibleDescription");
            this._memoWkt.Properties.AccessibleName = resources.GetString("_memoWkt.Properties.AccessibleName");
            this._memoWkt.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._memoWkt.Properties.NullValuePrompt = resources.GetString("_memoWkt.Properties.NullValuePrompt");
            this._memoWkt.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoWkt.Properties.NullValuePromptShowForEmptyValue")));
            this._memoWkt.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoWkt, ((bool)(resources.GetObject("_memoWkt.ShowHelp"))));
            // 
            // WktDisplayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._grpType);
            this.Controls.Add(this._grpOutput);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "WktDisplayForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._grpOutput, 0);
            this.Controls.SetChildIndex(this._grpType, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpType)).EndInit();
            this._grpType.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._rbPoints3D.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbLineString2D.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbLineString3D.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbPolygon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbPoints2D.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpOutput)).EndInit();
            this._grpOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._memoWkt.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
