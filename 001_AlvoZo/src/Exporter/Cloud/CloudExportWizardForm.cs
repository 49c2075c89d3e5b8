/*
 * Shows a seven-page wizard that collects settings for exporting a point cloud, and exposes the
 * choices as read-only properties that read the controls each time they are called. On load it
 * fills the region list and fixes the initial enabled states. While the user works, handlers keep
 * the output file extension and browse filters in line with the chosen format. The CloseFromNext
 * and CloseFromBack handlers redirect navigation: they keep the user on a page until its required
 * input exists, and they skip the shape page when the whole view is exported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.XtraEditors;
using AlvoZo.Properties;
using static AlvoZo.XML.Tools.RegionsSettings;
using Shared.UI.Forms;
using Shared.UI.Wizard;

namespace AlvoZo.Exporter.Cloud {
    /// <summary>
    /// Dialog built on TemplateDialogForm; controls and the base form's title, description and help
    /// provider are set up in InitializeComponent.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CloudExportWizardForm : TemplateDialogForm {
        #region Private Fields

        /// <summary>
        /// Region choices supplied by the caller; they are only copied into the region combo during
        /// load.
        /// </summary>
        private readonly List<RegionWrapper> _listRegions;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Properties

        /// <summary>
        /// Null means export the view rather than a region. It is also null when the region radio
        /// is checked but the combo has no selection, because SelectedItem is then null.
        /// </summary>
        public RegionWrapper ExportRegion {
            get {
                if (_checkExportView.Checked) return null;
                return (RegionWrapper) _comboExportRegion.SelectedItem;
            }
        }

        public string DestinationFile {
            get { return _textOutputFilename.Text; }
        }

        /// <summary>
        /// Indexes 0 to 5 must match the order of the six combo items loaded from resources in
        /// InitializeComponent. Any other index, such as -1 with nothing selected, falls back to
        /// Xyz.
        /// </summary>
        public CloudExporter.ExportFileFormat ExportFileFormat {
            get {
                var exportFileFormat = CloudExporter.ExportFileFormat.Xyz;

                switch (_comboFileFormat.SelectedIndex) {
                    case 0:
                        exportFileFormat = CloudExporter.ExportFileFormat.Txt;
                        break;
                    case 1:
                        exportFileFormat = CloudExporter.ExportFileFormat.Dxf;
                        break;
                    case 2:
                        exportFileFormat = CloudExporter.ExportFileFormat.Las;
                        break;
                    case 3:
                        exportFileFormat = CloudExporter.ExportFileFormat.Xyz;
                        break;
                    case 4:
                        exportFileFormat = CloudExporter.ExportFileFormat.Pcd;
                        break;
                    case 5:
                        exportFileFormat = CloudExporter.ExportFileFormat.Ply;
                        break;
                }
                return exportFileFormat;
            }
        }

        /// <summary>
        /// The spin value is divided by 100; for example 5 becomes 0.05, and the spin's maximum of
        /// 100 becomes 1.0.
        /// </summary>
        public float VoxelSize {
            get { return Convert.ToSingle(_udVoxelSize.Value) / 100f; }
        }

        /// <summary>
        /// Anything other than the no-color radio being checked yields XyzRgb, including the case
        /// where neither radio is checked.
        /// </summary>
        public CloudExporter.CloudPointFormat ExportPointFormat {
            get {
                if (_radioNoColorExport.Checked) return CloudExporter.CloudPointFormat.Xyz;
                return CloudExporter.CloudPointFormat.XyzRgb;
            }
        }

        public string ShapeFilename {
            get { return _textShapeFile.Text; }
        }

        /// <summary>
        /// False whenever the local radio is unchecked, which covers the geographic choice.
        /// </summary>
        public bool ExportLocalCoordinates {
            get { return _radioLocalCoordinates.Checked; }
        }

        /// <summary>
        /// Passed on unchanged; the spin steps in increments of 0.5.
        /// </summary>
        public double BufferSize {
            get { return Convert.ToDouble(_udBufferSize.Value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The list is stored before the controls exist; OnFormLoad reads it later.
        /// </summary>
        public CloudExportWizardForm(List<RegionWrapper> listRegions) {
            _listRegions = listRegions;

            InitializeComponent();
        }

        #endregion
        
        #region Event handling Methods

        private void OnFormLoad(object sender, EventArgs e) {
            try {
                // Setting the index raises SelectedIndexChanged. OnSelectedFormatIndexChanged then
                // only rewrites the filename if the box already holds text.
                _comboFileFormat.SelectedIndex = 0;
                
                foreach (var region in _listRegions) {
                    _comboExportRegion.Properties.Items.Add(region);
                }

                // With no regions the combo stays at -1. OnWizardPageCloseFromNext then blocks
                // leaving the region page while the region radio is checked.
                if (_comboExportRegion.Properties.Items.Count > 0) {
                    _comboExportRegion.SelectedIndex = 0;
                }
                // Applies the enabled rule once for the initial radio state, which may not raise
                // CheckedChanged on its own.
                OnExportRegionCheckedChanged(this, EventArgs.Empty);
            } catch (Exception ex) {
                // The error is logged and shown; the wizard stays open with whatever was set
                // before the failure.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Both region-page radios route here, so the combo is enabled only while the region radio
        /// is checked.
        /// </summary>
        private void OnExportRegionCheckedChanged(object sender, EventArgs e) {
            _comboExportRegion.Enabled = _checkExportRegion.Checked;
        }

        /// <summary>
        /// Swaps only the extension of an existing name, so "scan.txt" with index 2 becomes
        /// "scan.las". Index -1 hits the default case and changes nothing.
        /// </summary>
        private void OnSelectedFormatIndexChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(_textOutputFilename.Text)) return;

            switch (_comboFileFormat.SelectedIndex) {
                default:
                    return;
                case 0:
                    _textOutputFilename.Text = Path.ChangeExtension(_textOutputFilename.Text, ".txt");
                    break;
                case 1:
                    _textOutputFilename.Text = Path.ChangeExtension(_textOutputFilename.Text, ".dxf");
                    break;
                case 2:
                    _textOutputFilename.Text = Path.ChangeExtension(_textOutputFilename.Text, ".las");
                    break;
                case 3:
                    _textOutputFilename.Text = Path.ChangeExtension(_textOutputFilename.Text, ".xyz");
                    break;
                case 4:
                    _textOutputFilename.Text = Path.ChangeExtension(_textOutputFilename.Text, ".pcd");
                    break;
                case 5:
                    _textOutputFilename.Text = Path.ChangeExtension(_textOutputFilename.Text, ".ply");
                    break;
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves the current shape path untouched.
        /// </summary>
        private void OnBrowseShapeBtnClick(object sender, EventArgs e) {
            var sfd = new SaveFileDialog {
                Filter = Resources.strShapeFileFilter
            };

            if (sfd.ShowDialog(this) == DialogResult.OK) {
                _textShapeFile.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// Filter and default extension follow the current format index; with an index outside 0 to
        /// 5 the dialog opens with neither set.
        /// </summary>
        private void OnBrowseOutputBtnClick(object sender, EventArgs e) {
            var sfd = new SaveFileDialog();

            switch (_comboFileFormat.SelectedIndex) {
                case 0:
                    sfd.Filter = Resources.strTextFileFilter;
                    sfd.DefaultExt = ".txt";
                    break;
                case 1:
                    sfd.Filter = Resources.strDxfFileFilter;
                    sfd.DefaultExt = ".dxf";
                    break;
                case 2:
                    sfd.Filter = Resources.strLasFileFilter;
                    sfd.DefaultExt = ".las";
                    break;
                case 3:
                    sfd.Filter = Resources.strXyzFileFilter;
                    sfd.DefaultExt = ".xyz";
                    break;
                case 4:
                    sfd.Filter = Resources.strPcdFileFilter;
                    sfd.DefaultExt = ".pcd";
                    break;
                case 5:
                    sfd.Filter = Resources.strPlyFileFilter;
                    sfd.DefaultExt = ".ply";
                    break;
            }

            if (sfd.ShowDialog(this) == DialogResult.OK) {
                _textOutputFilename.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, and the caller sees Cancel.
        /// </summary>
        private void OnWizardCancelBtnClick(object sender, CancelEventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// e.Page holds the page about to be shown, and reassigning it redirects. Going back from
        /// the reduction page while exporting the view skips the shape page and lands on the region
        /// page.
        /// </summary>
        private void OnWizardPageCloseFromBack(object sender, PageEventArgs e) {
            if (e.Page == _pageRegionAsShape && _checkExportView.Checked) {
                e.Page = _pageRegion;
            }
        }

        /// <summary>
        /// If the region page is next while no output file is named, the user stays on the format
        /// page. Leaving the region page keeps the user there if region mode has no region chosen.
        /// It jumps straight to reduction when the view is exported.
        /// </summary>
        private void OnWizardPageCloseFromNext(object sender, PageEventArgs e) {
            if (e.Page == _pageRegion && string.IsNullOrEmpty(_textOutputFilename.Text)) {
                e.Page = _pageFileFormat;
                return;
            }

            if (e.Page == _pageRegionAsShape) {
                if (_checkExportRegion.Checked && _comboExportRegion.SelectedIndex < 0) {
                    e.Page = _pageRegion;
                    return;
                }
                if (_checkExportView.Checked) {
                    e.Page = _pageReduction;
                    return;
                }
            }
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Releases designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The order of Pages.AddRange decides the wizard sequence that the navigation handlers
        /// rely on. Format combo items come from resources, and their order must match the indexes
        /// used in the switch statements.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudExportWizardForm));
            this._wizExport = new global::Shared.UI.Wizard.Wizard();
            this._pageFileFormat = new global::Shared.UI.Wizard.WizardPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this._btnBrowseOutput = new DevExpress.XtraEditors.SimpleButton();
            this._comboFileFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this._textOutputFilename = new DevExpress.XtraEditors.TextEdit();
            this._pageRegion = new global::Shared.UI.Wizard.WizardPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._checkExportView = new DevExpress.XtraEditors.CheckEdit();
            this._checkExportRegion = new DevExpress.XtraEditors.CheckEdit();
            this._comboExportRegion = new DevExpress.XtraEditors.ComboBoxEdit();
            this._pageRegionAsShape = new global::Shared.UI.Wizard.WizardPage();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this._textShapeFile = new DevExpress.XtraEditors.TextEdit();
            this._btnBrowseShapefile = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.label22 = new DevExpress.XtraEditors.LabelControl();
            this._udBufferSize = new DevExpress.XtraEditors.SpinEdit();
            this.label23 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.label21 = new DevExpress.XtraEditors.LabelControl();
            this._pageReduction = new global::Shared.UI.Wizard.WizardPage();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this._udVoxelSize = new DevExpress.XtraEditors.SpinEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this._pageCoordinates = new global::Shared.UI.Wizard.WizardPage();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this._radioGeoCoordinates = new DevExpress.XtraEditors.CheckEdit();
            this._radioLocalCoordinates = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this._pageColor = new global::Shared.UI.Wizard.WizardPage();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this._radioNoColorExport = new DevExpress.XtraEditors.CheckEdit();
            this._radioRgbColorExport = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._pageFinish = new global::Shared.UI.Wizard.WizardPage();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this._wizExport.SuspendLayout();
            this._pageFileFormat.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboFileFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textOutputFilename.Properties)).BeginInit();
            this._pageRegion.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkExportView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkExportRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboExportRegion.Properties)).BeginInit();
            this._pageRegionAsShape.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textShapeFile.Properties)).BeginInit();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udBufferSize.Properties)).BeginInit();
            this.tableLayoutPanel11.SuspendLayout();
            this._pageReduction.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udVoxelSize.Properties)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            this._pageCoordinates.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioGeoCoordinates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioLocalCoordinates.Properties)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this._pageColor.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioNoColorExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRgbColorExport.Properties)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            this._pageFinish.SuspendLayout();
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
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _wizExport
            // 
            resources.ApplyResources(this._wizExport, "_wizExport");
            this._wizExport.Controls.Add(this._pageFileFormat);
            this._wizExport.Controls.Add(this._pageRegion);
            this._wizExport.Controls.Add(this._pageRegionAsShape);
            this._wizExport.Controls.Add(this._pageReduction);
            this._wizExport.Controls.Add(this._pageCoordinates);
            this._wizExport.Controls.Add(this._pageColor);
            this._wizExport.Controls.Add(this._pageFinish);
            this._hlpProvider.SetHelpKeyword(this._wizExport, resources.GetString("_wizExport.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._wizExport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_wizExport.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._wizExport, resources.GetString("_wizExport.HelpString"));
            this._wizExport.Name = "_wizExport";
            this._wizExport.Pages.AddRange(new global::Shared.UI.Wizard.WizardPage[] {
            this._pageFileFormat,
            this._pageRegion,
            this._pageRegionAsShape,
            this._pageReduction,
            this._pageCoordinates,
            this._pageColor,
            this._pageFinish});
            this._hlpProvider.SetShowHelp(this._wizExport, ((bool)(resources.GetObject("_wizExport.ShowHelp"))));
            this._wizExport.CloseFromCancel += new System.ComponentModel.CancelEventHandler(this.OnWizardCancelBtnClick);
            // 
            // _pageFileFormat
            // 
            resources.ApplyResources(this._pageFileFormat, "_pageFileFormat");
            this._pageFileFormat.Controls.Add(this.tableLayoutPanel3);
            this._pageFileFormat.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._pageFileFormat, resources.GetString("_pageFileFormat.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageFileFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageFileFormat.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageFileFormat, resources.GetString("_pageFileFormat.HelpString"));
            this._pageFileFormat.IsFinishPage = false;
            this._pageFileFormat.Name = "_pageFileFormat";
            this._hlpProvider.SetShowHelp(this._pageFileFormat, ((bool)(resources.GetObject("_pageFileFormat.ShowHelp"))));
            this._pageFileFormat.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromBack);
            this._pageFileFormat.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.DisabledImage")));
            this.label15.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label15.Appearance.Font")));
            this.label15.Appearance.FontSizeDelta = ((int)(resources.GetObject("label15.Appearance.FontSizeDelta")));
            this.label15.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label15.Appearance.FontStyleDelta")));
            this.label15.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label15.Appearance.GradientMode")));
            this.label15.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.HoverImage")));
            this.label15.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.Image")));
            this.label15.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.PressedImage")));
            this.label15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(this.label15, resources.GetString("label15.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label15, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label15.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label15, resources.GetString("label15.HelpString"));
            this.label15.Name = "label15";
            this._hlpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Appearance.FontSizeDelta = ((int)(resources.GetObject("label1.Appearance.FontSizeDelta")));
            this.label1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label1.Appearance.FontStyleDelta")));
            this.label1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label1.Appearance.GradientMode")));
            this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
            this.label1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
            this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._btnBrowseOutput, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this._comboFileFormat, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._textOutputFilename, 1, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.DisabledImage")));
            this.label12.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label12.Appearance.Font")));
            this.label12.Appearance.FontSizeDelta = ((int)(resources.GetObject("label12.Appearance.FontSizeDelta")));
            this.label12.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label12.Appearance.FontStyleDelta")));
            this.label12.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label12.Appearance.GradientMode")));
            this.label12.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.HoverImage")));
            this.label12.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.Image")));
            this.label12.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label12, resources.GetString("label12.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label12.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label12, resources.GetString("label12.HelpString"));
            this.label12.Name = "label12";
            this._hlpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.DisabledImage")));
            this.label13.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label13.Appearance.Font")));
            this.label13.Appearance.FontSizeDelta = ((int)(resources.GetObject("label13.Appearance.FontSizeDelta")));
            this.label13.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label13.Appearance.FontStyleDelta")));
            this.label13.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label13.Appearance.GradientMode")));
            this.label13.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.HoverImage")));
            this.label13.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.Image")));
            this.label13.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label13, resources.GetString("label13.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label13.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label13, resources.GetString("label13.HelpString"));
            this.label13.Name = "label13";
            this._hlpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            // 
            // _btnBrowseOutput
            // 
            resources.ApplyResources(this._btnBrowseOutput, "_btnBrowseOutput");
            this._hlpProvider.SetHelpKeyword(this._btnBrowseOutput, resources.GetString("_btnBrowseOutput.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnBrowseOutput, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowseOutput.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnBrowseOutput, resources.GetString("_btnBrowseOutput.HelpString"));
            this._btnBrowseOutput.Name = "_btnBrowseOutput";
            this._hlpProvider.SetShowHelp(this._btnBrowseOutput, ((bool)(resources.GetObject("_btnBrowseOutput.ShowHelp"))));
            this._btnBrowseOutput.Click += new System.EventHandler(this.OnBrowseOutputBtnClick);
            // 
            // _comboFileFormat
            // 
            resources.ApplyResources(this._comboFileFormat, "_comboFileFormat");
            this.tableLayoutPanel1.SetColumnSpan(this._comboFileFormat, 2);
            this._hlpProvider.SetHelpKeyword(this._comboFileFormat, resources.GetString("_comboFileFormat.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboFileFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboFileFormat.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboFileFormat, resources.GetString("_comboFileFormat.HelpString"));
            this._comboFileFormat.Name = "_comboFileFormat";
            this._comboFileFormat.Properties.AccessibleDescription = resources.GetString("_comboFileFormat.Properties.AccessibleDescription");
            this._comboFileFormat.Properties.AccessibleName = resources.GetString("_comboFileFormat.Properties.AccessibleName");
            this._comboFileFormat.Properties.AutoHeight = ((bool)(resources.GetObject("_comboFileFormat.Properties.AutoHeight")));
            this._comboFileFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboFileFormat.Properties.Buttons"))))});
            this._comboFileFormat.Properties.Items.AddRange(new object[] {
            resources.GetString("_comboFileFormat.Properties.Items"),
            resources.GetString("_comboFileFormat.Properties.Items1"),
            resources.GetString("_comboFileFormat.Properties.Items2"),
            resources.GetString("_comboFileFormat.Properties.Items3"),
            resources.GetString("_comboFileFormat.Properties.Items4"),
            resources.GetString("_comboFileFormat.Properties.Items5")});
            this._comboFileFormat.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboFileFormat.Properties.NullValuePrompt = resources.GetString("_comboFileFormat.Properties.NullValuePrompt");
            this._comboFileFormat.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboFileFormat.Properties.NullValuePromptShowForEmptyValue")));
            this._comboFileFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboFileFormat, ((bool)(resources.GetObject("_comboFileFormat.ShowHelp"))));
            this._comboFileFormat.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFormatIndexChanged);
            // 
            // _textOutputFilename
            // 
            resources.ApplyResources(this._textOutputFilename, "_textOutputFilename");
            this._hlpProvider.SetHelpKeyword(this._textOutputFilename, resources.GetString("_textOutputFilename.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textOutputFilename, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textOutputFilename.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textOutputFilename, resources.GetString("_textOutputFilename.HelpString"));
            this._textOutputFilename.Name = "_textOutputFilename";
            this._textOutputFilename.Properties.AccessibleDescription = resources.GetString("_textOutputFilename.Properties.AccessibleDescription");
            this._textOutputFilename.Properties.AccessibleName = resources.GetString("_textOutputFilename.Properties.AccessibleName");
            this._textOutputFilename.Properties.AutoHeight = ((bool)(resources.GetObject("_textOutputFilename.Properties.AutoHeight")));
            this._textOutputFilename.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textOutputFilename.Properties.Mask.AutoComplete")));
            this._textOutputFilename.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textOutputFilename.Properties.Mask.BeepOnError")));
            this._textOutputFilename.Properties.Mask.EditMask = resources.GetString("_textOutputFilename.Properties.Mask.EditMask");
            this._textOutputFilename.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textOutputFilename.Properties.Mask.IgnoreMaskBlank")));
            this._textOutputFilename.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textOutputFilename.Properties.Mask.MaskType")));
            this._textOutputFilename.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textOutputFilename.Properties.Mask.PlaceHolder")));
            this._textOutputFilename.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textOutputFilename.Properties.Mask.SaveLiteral")));
            this._textOutputFilename.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textOutputFilename.Properties.Mask.ShowPlaceHolders")));
            this._textOutputFilename.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textOutputFilename.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textOutputFilename.Properties.NullValuePrompt = resources.GetString("_textOutputFilename.Properties.NullValuePrompt");
            this._textOutputFilename.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textOutputFilename.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textOutputFilename, ((bool)(resources.GetObject("_textOutputFilename.ShowHelp"))));
            // 
            // _pageRegion
            // 
            resources.ApplyResources(this._pageRegion, "_pageRegion");
            this._pageRegion.Controls.Add(this.tableLayoutPanel4);
            this._pageRegion.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._pageRegion, resources.GetString("_pageRegion.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageRegion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageRegion.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageRegion, resources.GetString("_pageRegion.HelpString"));
            this._pageRegion.IsFinishPage = false;
            this._pageRegion.Name = "_pageRegion";
            this._hlpProvider.SetShowHelp(this._pageRegion, ((bool)(resources.GetObject("_pageRegion.ShowHelp"))));
            this._pageRegion.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromBack);
            this._pageRegion.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.labelControl3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelControl1, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpString"));
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
            this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
            this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
            this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._checkExportView, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._checkExportRegion, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._comboExportRegion, 1, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _checkExportView
            // 
            resources.ApplyResources(this._checkExportView, "_checkExportView");
            this.tableLayoutPanel2.SetColumnSpan(this._checkExportView, 2);
            this._hlpProvider.SetHelpKeyword(this._checkExportView, resources.GetString("_checkExportView.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkExportView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkExportView.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkExportView, resources.GetString("_checkExportView.HelpString"));
            this._checkExportView.Name = "_checkExportView";
            this._checkExportView.Properties.AccessibleDescription = resources.GetString("_checkExportView.Properties.AccessibleDescription");
            this._checkExportView.Properties.AccessibleName = resources.GetString("_checkExportView.Properties.AccessibleName");
            this._checkExportView.Properties.AutoHeight = ((bool)(resources.GetObject("_checkExportView.Properties.AutoHeight")));
            this._checkExportView.Properties.AutoWidth = true;
            this._checkExportView.Properties.Caption = resources.GetString("_checkExportView.Properties.Caption");
            this._checkExportView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._checkExportView.Properties.DisplayValueChecked = resources.GetString("_checkExportView.Properties.DisplayValueChecked");
            this._checkExportView.Properties.DisplayValueGrayed = resources.GetString("_checkExportView.Properties.DisplayValueGrayed");
            this._checkExportView.Properties.DisplayValueUnchecked = resources.GetString("_checkExportView.Properties.DisplayValueUnchecked");
            this._checkExportView.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkExportView.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._checkExportView, ((bool)(resources.GetObject("_checkExportView.ShowHelp"))));
            this._checkExportView.CheckedChanged += new System.EventHandler(this.OnExportRegionCheckedChanged);
            // 
            // _checkExportRegion
            // 
            resources.ApplyResources(this._checkExportRegion, "_checkExportRegion");
            this._hlpProvider.SetHelpKeyword(this._checkExportRegion, resources.GetString("_checkExportRegion.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkExportRegion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkExportRegion.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkExportRegion, resources.GetString("_checkExportRegion.HelpString"));
            this._checkExportRegion.Name = "_checkExportRegion";
            this._checkExportRegion.Properties.AccessibleDescription = resources.GetString("_checkExportRegion.Properties.AccessibleDescription");
            this._checkExportRegion.Properties.AccessibleName = resources.GetString("_checkExportRegion.Properties.AccessibleName");
            this._checkExportRegion.Properties.AutoHeight = ((bool)(resources.GetObject("_checkExportRegion.Properties.AutoHeight")));
            this._checkExportRegion.Properties.AutoWidth = true;
            this._checkExportRegion.Properties.Caption = resources.GetString("_checkExportRegion.Properties.Caption");
            this._checkExportRegion.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._checkExportRegion.Properties.DisplayValueChecked = resources.GetString("_checkExportRegion.Properties.DisplayValueChecked");
            this._checkExportRegion.Properties.DisplayValueGrayed = resources.GetString("_checkExportRegion.Properties.DisplayValueGrayed");
            this._checkExportRegion.Properties.DisplayValueUnchecked = resources.GetString("_checkExportRegion.Properties.DisplayValueUnchecked");
            this._checkExportRegion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkExportRegion.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._checkExportRegion, ((bool)(resources.GetObject("_checkExportRegion.ShowHelp"))));
            this._checkExportRegion.TabStop = false;
            this._checkExportRegion.CheckedChanged += new System.EventHandler(this.OnExportRegionCheckedChanged);
            // 
            // _comboExportRegion
            // 
            resources.ApplyResources(this._comboExportRegion, "_comboExportRegion");
            this._hlpProvider.SetHelpKeyword(this._comboExportRegion, resources.GetString("_comboExportRegion.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboExportRegion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboExportRegion.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboExportRegion, resources.GetString("_comboExportRegion.HelpString"));
            this._comboExportRegion.Name = "_comboExportRegion";
            this._comboExportRegion.Properties.AccessibleDescription = resources.GetString("_comboExportRegion.Properties.AccessibleDescription");
            this._comboExportRegion.Properties.AccessibleName = resources.GetString("_comboExportRegion.Properties.AccessibleName");
            this._comboExportRegion.Properties.AutoHeight = ((bool)(resources.GetObject("_comboExportRegion.Properties.AutoHeight")));
            this._comboExportRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboExportRegion.Properties.Buttons"))))});
            this._comboExportRegion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboExportRegion.Properties.NullValuePrompt = resources.GetString("_comboExportRegion.Properties.NullValuePrompt");
            this._comboExportRegion.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboExportRegion.Properties.NullValuePromptShowForEmptyValue")));
            this._comboExportRegion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboExportRegion, ((bool)(resources.GetObject("_comboExportRegion.ShowHelp"))));
            // 
            // _pageRegionAsShape
            // 
            resources.ApplyResources(this._pageRegionAsShape, "_pageRegionAsShape");
            this._pageRegionAsShape.Controls.Add(this.tableLayoutPanel14);
            this._pageRegionAsShape.Controls.Add(this.tableLayoutPanel13);
            this._pageRegionAsShape.Controls.Add(this.tableLayoutPanel12);
            this._pageRegionAsShape.Controls.Add(this.tableLayoutPanel11);
            this._hlpProvider.SetHelpKeyword(this._pageRegionAsShape, resources.GetString("_pageRegionAsShape.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageRegionAsShape, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageRegionAsShape.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageRegionAsShape, resources.GetString("_pageRegionAsShape.HelpString"));
            this._pageRegionAsShape.IsFinishPage = false;
            this._pageRegionAsShape.Name = "_pageRegionAsShape";
            this._hlpProvider.SetShowHelp(this._pageRegionAsShape, ((bool)(resources.GetObject("_pageRegionAsShape.ShowHelp"))));
            this._pageRegionAsShape.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromBack);
            this._pageRegionAsShape.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableLayoutPanel14.Controls.Add(this.label7, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel14, resources.GetString("tableLayoutPanel14.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel14.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel14, resources.GetString("tableLayoutPanel14.HelpString"));
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.DisabledImage")));
            this.label7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label7.Appearance.Font")));
            this.label7.Appearance.FontSizeDelta = ((int)(resources.GetObject("label7.Appearance.FontSizeDelta")));
            this.label7.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label7.Appearance.FontStyleDelta")));
            this.label7.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label7.Appearance.GradientMode")));
            this.label7.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.HoverImage")));
            this.label7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.Image")));
            this.label7.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.PressedImage")));
            this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
            this.label7.Name = "label7";
            this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this._textShapeFile, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this._btnBrowseShapefile, 2, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel13, resources.GetString("tableLayoutPanel13.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel13.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel13, resources.GetString("tableLayoutPanel13.HelpString"));
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.DisabledImage")));
            this.label8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label8.Appearance.Font")));
            this.label8.Appearance.FontSizeDelta = ((int)(resources.GetObject("label8.Appearance.FontSizeDelta")));
            this.label8.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label8.Appearance.FontStyleDelta")));
            this.label8.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label8.Appearance.GradientMode")));
            this.label8.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.HoverImage")));
            this.label8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.Image")));
            this.label8.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
            this.label8.Name = "label8";
            this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // _textShapeFile
            // 
            resources.ApplyResources(this._textShapeFile, "_textShapeFile");
            this._hlpProvider.SetHelpKeyword(this._textShapeFile, resources.GetString("_textShapeFile.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textShapeFile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textShapeFile.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textShapeFile, resources.GetString("_textShapeFile.HelpString"));
            this._textShapeFile.Name = "_textShapeFile";
            this._textShapeFile.Properties.AccessibleDescription = resources.GetString("_textShapeFile.Properties.AccessibleDescription");
            this._textShapeFile.Properties.AccessibleName = resources.GetString("_textShapeFile.Properties.AccessibleName");
            this._textShapeFile.Properties.AutoHeight = ((bool)(resources.GetObject("_textShapeFile.Properties.AutoHeight")));
            this._textShapeFile.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textShapeFile.Properties.Mask.AutoComplete")));
            this._textShapeFile.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textShapeFile.Properties.Mask.BeepOnError")));
            this._textShapeFile.Properties.Mask.EditMask = resources.GetString("_textShapeFile.Properties.Mask.EditMask");
            this._textShapeFile.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textShapeFile.Properties.Mask.IgnoreMaskBlank")));
            this._textShapeFile.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textShapeFile.Properties.Mask.MaskType")));
            this._textShapeFile.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textShapeFile.Properties.Mask.PlaceHolder")));
            this._textShapeFile.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textShapeFile.Properties.Mask.SaveLiteral")));
            this._textShapeFile.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textShapeFile.Properties.Mask.ShowPlaceHolders")));
            this._textShapeFile.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textShapeFile.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textShapeFile.Properties.NullValuePrompt = resources.GetString("_textShapeFile.Properties.NullValuePrompt");
            this._textShapeFile.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textShapeFile.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textShapeFile, ((bool)(resources.GetObject("_textShapeFile.ShowHelp"))));
            // 
            // _btnBrowseShapefile
            // 
            resources.ApplyResources(this._btnBrowseShapefile, "_btnBrowseShapefile");
            this._hlpProvider.SetHelpKeyword(this._btnBrowseShapefile, resources.GetString("_btnBrowseShapefile.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnBrowseShapefile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowseShapefile.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnBrowseShapefile, resources.GetString("_btnBrowseShapefile.HelpString"));
            this._btnBrowseShapefile.Name = "_btnBrowseShapefile";
            this._hlpProvider.SetShowHelp(this._btnBrowseShapefile, ((bool)(resources.GetObject("_btnBrowseShapefile.ShowHelp"))));
            this._btnBrowseShapefile.Click += new System.EventHandler(this.OnBrowseShapeBtnClick);
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.label22, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this._udBufferSize, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.label23, 2, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel12, resources.GetString("tableLayoutPanel12.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel12.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel12, resources.GetString("tableLayoutPanel12.HelpString"));
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label22.Appearance.DisabledImage")));
            this.label22.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label22.Appearance.Font")));
            this.label22.Appearance.FontSizeDelta = ((int)(resources.GetObject("label22.Appearance.FontSizeDelta")));
            this.label22.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label22.Appearance.FontStyleDelta")));
            this.label22.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label22.Appearance.GradientMode")));
            this.label22.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label22.Appearance.HoverImage")));
            this.label22.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label22.Appearance.Image")));
            this.label22.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label22.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label22, resources.GetString("label22.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label22, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label22.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label22, resources.GetString("label22.HelpString"));
            this.label22.Name = "label22";
            this._hlpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            // 
            // _udBufferSize
            // 
            resources.ApplyResources(this._udBufferSize, "_udBufferSize");
            this._hlpProvider.SetHelpKeyword(this._udBufferSize, resources.GetString("_udBufferSize.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udBufferSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udBufferSize.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udBufferSize, resources.GetString("_udBufferSize.HelpString"));
            this._udBufferSize.Name = "_udBufferSize";
            this._udBufferSize.Properties.AccessibleDescription = resources.GetString("_udBufferSize.Properties.AccessibleDescription");
            this._udBufferSize.Properties.AccessibleName = resources.GetString("_udBufferSize.Properties.AccessibleName");
            this._udBufferSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udBufferSize.Properties.AutoHeight")));
            this._udBufferSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._udBufferSize.Properties.Increment = 0.5M;
            this._udBufferSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udBufferSize.Properties.Mask.AutoComplete")));
            this._udBufferSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udBufferSize.Properties.Mask.BeepOnError")));
            this._udBufferSize.Properties.Mask.EditMask = resources.GetString("_udBufferSize.Properties.Mask.EditMask");
            this._udBufferSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udBufferSize.Properties.Mask.IgnoreMaskBlank")));
            this._udBufferSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udBufferSize.Properties.Mask.MaskType")));
            this._udBufferSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udBufferSize.Properties.Mask.PlaceHolder")));
            this._udBufferSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udBufferSize.Properties.Mask.SaveLiteral")));
            this._udBufferSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udBufferSize.Properties.Mask.ShowPlaceHolders")));
            this._udBufferSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udBufferSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udBufferSize.Properties.NullValuePrompt = resources.GetString("_udBufferSize.Properties.NullValuePrompt");
            this._udBufferSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udBufferSize.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udBufferSize, ((bool)(resources.GetObject("_udBufferSize.ShowHelp"))));
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this._hlpProvider.SetHelpKeyword(this.label23, resources.GetString("label23.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label23, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label23.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label23, resources.GetString("label23.HelpString"));
            this.label23.Name = "label23";
            this._hlpProvider.SetShowHelp(this.label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.label20, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.label21, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel11, resources.GetString("tableLayoutPanel11.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel11.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel11, resources.GetString("tableLayoutPanel11.HelpString"));
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel11, ((bool)(resources.GetObject("tableLayoutPanel11.ShowHelp"))));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label20.Appearance.DisabledImage")));
            this.label20.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label20.Appearance.Font")));
            this.label20.Appearance.FontSizeDelta = ((int)(resources.GetObject("label20.Appearance.FontSizeDelta")));
            this.label20.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label20.Appearance.FontStyleDelta")));
            this.label20.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label20.Appearance.GradientMode")));
            this.label20.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label20.Appearance.HoverImage")));
            this.label20.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label20.Appearance.Image")));
            this.label20.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label20.Appearance.PressedImage")));
            this.label20.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(this.label20, resources.GetString("label20.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label20.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label20, resources.GetString("label20.HelpString"));
            this.label20.Name = "label20";
            this._hlpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label21.Appearance.DisabledImage")));
            this.label21.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label21.Appearance.Font")));
            this.label21.Appearance.FontSizeDelta = ((int)(resources.GetObject("label21.Appearance.FontSizeDelta")));
            this.label21.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label21.Appearance.FontStyleDelta")));
            this.label21.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label21.Appearance.GradientMode")));
            this.label21.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label21.Appearance.HoverImage")));
            this.label21.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label21.Appearance.Image")));
            this.label21.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label21.Appearance.PressedImage")));
            this.label21.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label21.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label21, resources.GetString("label21.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label21, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label21.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label21, resources.GetString("label21.HelpString"));
            this.label21.Name = "label21";
            this._hlpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            // 
            // _pageReduction
            // 
            resources.ApplyResources(this._pageReduction, "_pageReduction");
            this._pageReduction.Controls.Add(this.tableLayoutPanel6);
            this._pageReduction.Controls.Add(this.tableLayoutPanel5);
            this._hlpProvider.SetHelpKeyword(this._pageReduction, resources.GetString("_pageReduction.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageReduction, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageReduction.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageReduction, resources.GetString("_pageReduction.HelpString"));
            this._pageReduction.IsFinishPage = false;
            this._pageReduction.Name = "_pageReduction";
            this._hlpProvider.SetShowHelp(this._pageReduction, ((bool)(resources.GetObject("_pageReduction.ShowHelp"))));
            this._pageReduction.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromBack);
            this._pageReduction.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this._udVoxelSize, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.label10, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpString"));
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // _udVoxelSize
            // 
            resources.ApplyResources(this._udVoxelSize, "_udVoxelSize");
            this._hlpProvider.SetHelpKeyword(this._udVoxelSize, resources.GetString("_udVoxelSize.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udVoxelSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udVoxelSize.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udVoxelSize, resources.GetString("_udVoxelSize.HelpString"));
            this._udVoxelSize.Name = "_udVoxelSize";
            this._udVoxelSize.Properties.AccessibleDescription = resources.GetString("_udVoxelSize.Properties.AccessibleDescription");
            this._udVoxelSize.Properties.AccessibleName = resources.GetString("_udVoxelSize.Properties.AccessibleName");
            this._udVoxelSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udVoxelSize.Properties.AutoHeight")));
            this._udVoxelSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._udVoxelSize.Properties.Increment = 0.01M;
            this._udVoxelSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udVoxelSize.Properties.Mask.AutoComplete")));
            this._udVoxelSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udVoxelSize.Properties.Mask.BeepOnError")));
            this._udVoxelSize.Properties.Mask.EditMask = resources.GetString("_udVoxelSize.Properties.Mask.EditMask");
            this._udVoxelSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udVoxelSize.Properties.Mask.IgnoreMaskBlank")));
            this._udVoxelSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udVoxelSize.Properties.Mask.MaskType")));
            this._udVoxelSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udVoxelSize.Properties.Mask.PlaceHolder")));
            this._udVoxelSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udVoxelSize.Properties.Mask.SaveLiteral")));
            this._udVoxelSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udVoxelSize.Properties.Mask.ShowPlaceHolders")));
            this._udVoxelSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udVoxelSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udVoxelSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._udVoxelSize.Properties.NullValuePrompt = resources.GetString("_udVoxelSize.Properties.NullValuePrompt");
            this._udVoxelSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udVoxelSize.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udVoxelSize, ((bool)(resources.GetObject("_udVoxelSize.ShowHelp"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this._hlpProvider.SetHelpKeyword(this.label10, resources.GetString("label10.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label10.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label10, resources.GetString("label10.HelpString"));
            this.label10.Name = "label10";
            this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.label16, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpString"));
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.DisabledImage")));
            this.label9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label9.Appearance.Font")));
            this.label9.Appearance.FontSizeDelta = ((int)(resources.GetObject("label9.Appearance.FontSizeDelta")));
            this.label9.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label9.Appearance.FontStyleDelta")));
            this.label9.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label9.Appearance.GradientMode")));
            this.label9.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.HoverImage")));
            this.label9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.Image")));
            this.label9.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.PressedImage")));
            this.label9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
            this.label9.Name = "label9";
            this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.DisabledImage")));
            this.label16.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label16.Appearance.Font")));
            this.label16.Appearance.FontSizeDelta = ((int)(resources.GetObject("label16.Appearance.FontSizeDelta")));
            this.label16.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label16.Appearance.FontStyleDelta")));
            this.label16.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label16.Appearance.GradientMode")));
            this.label16.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.HoverImage")));
            this.label16.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.Image")));
            this.label16.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.PressedImage")));
            this.label16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(this.label16, resources.GetString("label16.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label16, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label16.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label16, resources.GetString("label16.HelpString"));
            this.label16.Name = "label16";
            this._hlpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            // 
            // _pageCoordinates
            // 
            resources.ApplyResources(this._pageCoordinates, "_pageCoordinates");
            this._pageCoordinates.Controls.Add(this.tableLayoutPanel8);
            this._pageCoordinates.Controls.Add(this.tableLayoutPanel7);
            this._hlpProvider.SetHelpKeyword(this._pageCoordinates, resources.GetString("_pageCoordinates.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageCoordinates, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageCoordinates.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageCoordinates, resources.GetString("_pageCoordinates.HelpString"));
            this._pageCoordinates.IsFinishPage = false;
            this._pageCoordinates.Name = "_pageCoordinates";
            this._hlpProvider.SetShowHelp(this._pageCoordinates, ((bool)(resources.GetObject("_pageCoordinates.ShowHelp"))));
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this._radioGeoCoordinates, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this._radioLocalCoordinates, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel8, resources.GetString("tableLayoutPanel8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel8.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel8, resources.GetString("tableLayoutPanel8.HelpString"));
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // _radioGeoCoordinates
            // 
            resources.ApplyResources(this._radioGeoCoordinates, "_radioGeoCoordinates");
            this._hlpProvider.SetHelpKeyword(this._radioGeoCoordinates, resources.GetString("_radioGeoCoordinates.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioGeoCoordinates, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioGeoCoordinates.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioGeoCoordinates, resources.GetString("_radioGeoCoordinates.HelpString"));
            this._radioGeoCoordinates.Name = "_radioGeoCoordinates";
            this._radioGeoCoordinates.Properties.AccessibleDescription = resources.GetString("_radioGeoCoordinates.Properties.AccessibleDescription");
            this._radioGeoCoordinates.Properties.AccessibleName = resources.GetString("_radioGeoCoordinates.Properties.AccessibleName");
            this._radioGeoCoordinates.Properties.AutoHeight = ((bool)(resources.GetObject("_radioGeoCoordinates.Properties.AutoHeight")));
            this._radioGeoCoordinates.Properties.AutoWidth = true;
            this._radioGeoCoordinates.Properties.Caption = resources.GetString("_radioGeoCoordinates.Properties.Caption");
            this._radioGeoCoordinates.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioGeoCoordinates.Properties.DisplayValueChecked = resources.GetString("_radioGeoCoordinates.Properties.DisplayValueChecked");
            this._radioGeoCoordinates.Properties.DisplayValueGrayed = resources.GetString("_radioGeoCoordinates.Properties.DisplayValueGrayed");
            this._radioGeoCoordinates.Properties.DisplayValueUnchecked = resources.GetString("_radioGeoCoordinates.Properties.DisplayValueUnchecked");
            this._radioGeoCoordinates.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioGeoCoordinates, ((bool)(resources.GetObject("_radioGeoCoordinates.ShowHelp"))));
            // 
            // _radioLocalCoordinates
            // 
            resources.ApplyResources(this._radioLocalCoordinates, "_radioLocalCoordinates");
            this._hlpProvider.SetHelpKeyword(this._radioLocalCoordinates, resources.GetString("_radioLocalCoordinates.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioLocalCoordinates, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioLocalCoordinates.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioLocalCoordinates, resources.GetString("_radioLocalCoordinates.HelpString"));
            this._radioLocalCoordinates.Name = "_radioLocalCoordinates";
            this._radioLocalCoordinates.Properties.AccessibleDescription = resources.GetString("_radioLocalCoordinates.Properties.AccessibleDescription");
            this._radioLocalCoordinates.Properties.AccessibleName = resources.GetString("_radioLocalCoordinates.Properties.AccessibleName");
            this._radioLocalCoordinates.Properties.AutoHeight = ((bool)(resources.GetObject("_radioLocalCoordinates.Properties.AutoHeight")));
            this._radioLocalCoordinates.Properties.AutoWidth = true;
            this._radioLocalCoordinates.Properties.Caption = resources.GetString("_radioLocalCoordinates.Properties.Caption");
            this._radioLocalCoordinates.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioLocalCoordinates.Properties.DisplayValueChecked = resources.GetString("_radioLocalCoordinates.Properties.DisplayValueChecked");
            this._radioLocalCoordinates.Properties.DisplayValueGrayed = resources.GetString("_radioLocalCoordinates.Properties.DisplayValueGrayed");
            this._radioLocalCoordinates.Properties.DisplayValueUnchecked = resources.GetString("_radioLocalCoordinates.Properties.DisplayValueUnchecked");
            this._radioLocalCoordinates.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioLocalCoordinates, ((bool)(resources.GetObject("_radioLocalCoordinates.ShowHelp"))));
            this._radioLocalCoordinates.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.label17, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel7.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpString"));
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel7, ((bool)(resources.GetObject("tableLayoutPanel7.ShowHelp"))));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.DisabledImage")));
            this.label14.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label14.Appearance.Font")));
            this.label14.Appearance.FontSizeDelta = ((int)(resources.GetObject("label14.Appearance.FontSizeDelta")));
            this.label14.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label14.Appearance.FontStyleDelta")));
            this.label14.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label14.Appearance.GradientMode")));
            this.label14.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.HoverImage")));
            this.label14.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.Image")));
            this.label14.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.PressedImage")));
            this.label14.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label14.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label14, resources.GetString("label14.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label14.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label14, resources.GetString("label14.HelpString"));
            this.label14.Name = "label14";
            this._hlpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.DisabledImage")));
            this.label17.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label17.Appearance.Font")));
            this.label17.Appearance.FontSizeDelta = ((int)(resources.GetObject("label17.Appearance.FontSizeDelta")));
            this.label17.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label17.Appearance.FontStyleDelta")));
            this.label17.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label17.Appearance.GradientMode")));
            this.label17.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.HoverImage")));
            this.label17.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.Image")));
            this.label17.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.PressedImage")));
            this.label17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(this.label17, resources.GetString("label17.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label17, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label17.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label17, resources.GetString("label17.HelpString"));
            this.label17.Name = "label17";
            this._hlpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            // 
            // _pageColor
            // 
            resources.ApplyResources(this._pageColor, "_pageColor");
            this._pageColor.Controls.Add(this.tableLayoutPanel10);
            this._pageColor.Controls.Add(this.tableLayoutPanel9);
            this._hlpProvider.SetHelpKeyword(this._pageColor, resources.GetString("_pageColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageColor, resources.GetString("_pageColor.HelpString"));
            this._pageColor.IsFinishPage = false;
            this._pageColor.Name = "_pageColor";
            this._hlpProvider.SetShowHelp(this._pageColor, ((bool)(resources.GetObject("_pageColor.ShowHelp"))));
            this._pageColor.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromBack);
            this._pageColor.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this._radioNoColorExport, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this._radioRgbColorExport, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel10, resources.GetString("tableLayoutPanel10.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel10.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel10, resources.GetString("tableLayoutPanel10.HelpString"));
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // _radioNoColorExport
            // 
            resources.ApplyResources(this._radioNoColorExport, "_radioNoColorExport");
            this._hlpProvider.SetHelpKeyword(this._radioNoColorExport, resources.GetString("_radioNoColorExport.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioNoColorExport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioNoColorExport.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioNoColorExport, resources.GetString("_radioNoColorExport.HelpString"));
            this._radioNoColorExport.Name = "_radioNoColorExport";
            this._radioNoColorExport.Properties.AccessibleDescription = resources.GetString("_radioNoColorExport.Properties.AccessibleDescription");
            this._radioNoColorExport.Properties.AccessibleName = resources.GetString("_radioNoColorExport.Properties.AccessibleName");
            this._radioNoColorExport.Properties.AutoHeight = ((bool)(resources.GetObject("_radioNoColorExport.Properties.AutoHeight")));
            this._radioNoColorExport.Properties.AutoWidth = true;
            this._radioNoColorExport.Properties.Caption = resources.GetString("_radioNoColorExport.Properties.Caption");
            this._radioNoColorExport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioNoColorExport.Properties.DisplayValueChecked = resources.GetString("_radioNoColorExport.Properties.DisplayValueChecked");
            this._radioNoColorExport.Properties.DisplayValueGrayed = resources.GetString("_radioNoColorExport.Properties.DisplayValueGrayed");
            this._radioNoColorExport.Properties.DisplayValueUnchecked = resources.GetString("_radioNoColorExport.Properties.DisplayValueUnchecked");
            this._radioNoColorExport.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioNoColorExport, ((bool)(resources.GetObject("_radioNoColorExport.ShowHelp"))));
            // 
            // _radioRgbColorExport
            // 
            resources.ApplyResources(this._radioRgbColorExport, "_radioRgbColorExport");
            this._hlpProvider.SetHelpKeyword(this._radioRgbColorExport, resources.GetString("_radioRgbColorExport.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioRgbColorExport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioRgbColorExport.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioRgbColorExport, resources.GetString("_radioRgbColorExport.HelpString"));
            this._radioRgbColorExport.Name = "_radioRgbColorExport";
            this._radioRgbColorExport.Properties.AccessibleDescription = resources.GetString("_radioRgbColorExport.Properties.AccessibleDescription");
            this._radioRgbColorExport.Properties.AccessibleName = resources.GetString("_radioRgbColorExport.Properties.AccessibleName");
            this._radioRgbColorExport.Properties.AutoHeight = ((bool)(resources.GetObject("_radioRgbColorExport.Properties.AutoHeight")));
            this._radioRgbColorExport.Properties.AutoWidth = true;
            this._radioRgbColorExport.Properties.Caption = resources.GetString("_radioRgbColorExport.Properties.Caption");
            this._radioRgbColorExport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioRgbColorExport.Properties.DisplayValueChecked = resources.GetString("_radioRgbColorExport.Properties.DisplayValueChecked");
            this._radioRgbColorExport.Properties.DisplayValueGrayed = resources.GetString("_radioRgbColorExport.Properties.DisplayValueGrayed");
            this._radioRgbColorExport.Properties.DisplayValueUnchecked = resources.GetString("_radioRgbColorExport.Properties.DisplayValueUnchecked");
            this._radioRgbColorExport.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioRgbColorExport, ((bool)(resources.GetObject("_radioRgbColorExport.ShowHelp"))));
            this._radioRgbColorExport.TabStop = false;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.label18, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.label2, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel9, resources.GetString("tableLayoutPanel9.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel9.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel9, resources.GetString("tableLayoutPanel9.HelpString"));
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel9, ((bool)(resources.GetObject("tableLayoutPanel9.ShowHelp"))));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.DisabledImage")));
            this.label18.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label18.Appearance.Font")));
            this.label18.Appearance.FontSizeDelta = ((int)(resources.GetObject("label18.Appearance.FontSizeDelta")));
            this.label18.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label18.Appearance.FontStyleDelta")));
            this.label18.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label18.Appearance.GradientMode")));
            this.label18.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.HoverImage")));
            this.label18.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.Image")));
            this.label18.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.PressedImage")));
            this.label18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(this.label18, resources.GetString("label18.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label18, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label18.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label18, resources.GetString("label18.HelpString"));
            this.label18.Name = "label18";
            this._hlpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.DisabledImage")));
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Appearance.FontSizeDelta = ((int)(resources.GetObject("label2.Appearance.FontSizeDelta")));
            this.label2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label2.Appearance.FontStyleDelta")));
            this.label2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label2.Appearance.GradientMode")));
            this.label2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.HoverImage")));
            this.label2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.Image")));
            this.label2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.PressedImage")));
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _pageFinish
            // 
            resources.ApplyResources(this._pageFinish, "_pageFinish");
            this._pageFinish.Controls.Add(this.label11);
            this._hlpProvider.SetHelpKeyword(this._pageFinish, resources.GetString("_pageFinish.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pageFinish, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pageFinish.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pageFinish, resources.GetString("_pageFinish.HelpString"));
            this._pageFinish.IsFinishPage = true;
            this._pageFinish.Name = "_pageFinish";
            this._hlpProvider.SetShowHelp(this._pageFinish, ((bool)(resources.GetObject("_pageFinish.ShowHelp"))));
            this._pageFinish.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromBack);
            this._pageFinish.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.DisabledImage")));
            this.label11.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label11.Appearance.Font")));
            this.label11.Appearance.FontSizeDelta = ((int)(resources.GetObject("label11.Appearance.FontSizeDelta")));
            this.label11.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label11.Appearance.FontStyleDelta")));
            this.label11.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label11.Appearance.GradientMode")));
            this.label11.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.HoverImage")));
            this.label11.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.Image")));
            this.label11.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.PressedImage")));
            this.label11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label11.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._hlpProvider.SetHelpKeyword(this.label11, resources.GetString("label11.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label11, resources.GetString("label11.HelpString"));
            this.label11.Name = "label11";
            this._hlpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            // 
            // CloudExportWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ControlBox = false;
            this.Controls.Add(this._wizExport);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "CloudExportWizardForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._wizExport, 0);
            this._wizExport.ResumeLayout(false);
            this._pageFileFormat.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboFileFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textOutputFilename.Properties)).EndInit();
            this._pageRegion.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._checkExportView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkExportRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboExportRegion.Properties)).EndInit();
            this._pageRegionAsShape.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textShapeFile.Properties)).EndInit();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udBufferSize.Properties)).EndInit();
            this.tableLayoutPanel11.ResumeLayout(false);
            this._pageReduction.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udVoxelSize.Properties)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this._pageCoordinates.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioGeoCoordinates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioLocalCoordinates.Properties)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this._pageColor.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioNoColorExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRgbColorExport.Properties)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            this._pageFinish.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Wizard host. Every page except coordinates routes its CloseFromNext and CloseFromBack
        /// events to the two navigation handlers.
        /// </summary>
        private global::Shared.UI.Wizard.Wizard _wizExport;
        private global::Shared.UI.Wizard.WizardPage _pageFileFormat;
        private LabelControl label1;
        private ComboBoxEdit _comboFileFormat;
        private global::Shared.UI.Wizard.WizardPage _pageColor;
        private CheckEdit _radioRgbColorExport;
        /// <summary>
        /// Paired with _radioRgbColorExport through RadioGroupIndex 1, so at most one of the two is
        /// checked.
        /// </summary>
        private CheckEdit _radioNoColorExport;
        private LabelControl label2;
        private global::Shared.UI.Wizard.WizardPage _pageRegionAsShape;
        private global::Shared.UI.Wizard.WizardPage _pageReduction;
        private LabelControl label10;
        /// <summary>
        /// Limited to at most 100 with steps of 0.01. VoxelSize divides this value by 100.
        /// </summary>
        private SpinEdit _udVoxelSize;
        private LabelControl label9;
        private SimpleButton _btnBrowseShapefile;
        /// <summary>
        /// Shape output path typed by hand or chosen with the browse button; ShapeFilename returns
        /// it as entered.
        /// </summary>
        private TextEdit _textShapeFile;
        private LabelControl label8;
        private LabelControl label7;
        private global::Shared.UI.Wizard.WizardPage _pageFinish;
        private LabelControl label11;
        private SimpleButton _btnBrowseOutput;
        /// <summary>
        /// Output path. Its emptiness blocks moving past the format page, and its extension is
        /// rewritten when the format changes.
        /// </summary>
        private TextEdit _textOutputFilename;
        private LabelControl label13;
        private LabelControl label12;
        private global::Shared.UI.Wizard.WizardPage _pageCoordinates;
        private CheckEdit _radioLocalCoordinates;
        private CheckEdit _radioGeoCoordinates;
        private LabelControl label14;
        private LabelControl label15;
        private LabelControl label16;
        private LabelControl label17;
        private LabelControl label18;
        private LabelControl label20;
        private LabelControl label23;
        /// <summary>
        /// Read by BufferSize as a double with no scaling.
        /// </summary>
        private SpinEdit _udBufferSize;
        private LabelControl label22;
        private LabelControl label21;
        private global::Shared.UI.Wizard.WizardPage _pageRegion;
        private LabelControl labelControl1;
        /// <summary>
        /// Holds the RegionWrapper objects themselves, so SelectedItem can be cast back in
        /// ExportRegion.
        /// </summary>
        private ComboBoxEdit _comboExportRegion;
        private LabelControl labelControl3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Radio paired with _checkExportRegion in group 0. While checked, ExportRegion returns
        /// null and navigation skips the shape page.
        /// </summary>
        private CheckEdit _checkExportView;
        private CheckEdit _checkExportRegion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        #endregion
    }
}
