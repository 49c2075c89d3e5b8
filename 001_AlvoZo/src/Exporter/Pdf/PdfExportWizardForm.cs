/*
 * Drives a multi-page wizard dialog that collects options for a PDF export and writes them back
 * into the application's stored PDF export settings. The constructor takes the settings object,
 * OnFormLoad copies its values into the controls, and OnFormClosing copies them back only when the
 * dialog was not cancelled. Page-change handlers reroute the wizard depending on whether the
 * chosen output file already exists: an existing file leads to the integration page, where an
 * insert position is picked. A licence check decides whether the export content options can be
 * used at all.
 */
namespace AlvoZo.Exporter.Pdf
{
    using AlvoZo.NET;
    using AlvoZo.Properties;
    using AlvoZo.XML.Applications;
    using AlvoZo.XML.Tools;
    using global::Shared.UI.Forms;
    using global::Shared.UI.Wizard;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ThreeDeePdfWriter;

    [ComVisible(false)]
    public partial class PdfExportWizardForm : TemplateDialogForm
    {
        /// <summary>
        /// Backing store for Settings; set once in the constructor and read by both the load and
        /// closing handlers.
        /// </summary>
        private PdfExportSettings _pdfSettings;
        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel10;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private DevExpress.XtraEditors.CheckEdit _checkObfuscate;
        private DevExpress.XtraEditors.CheckEdit _checkVectorData;
        private Wizard _wizExport;
        private WizardPage _pageDestinationFile;
        private DevExpress.XtraEditors.LabelControl label1;
        private WizardPage _pageLayout;
        private WizardPage _pageIntegration;
        /// <summary>
        /// Insert position in an existing PDF; its range is set from that file's page count when
        /// the wizard moves to the integration page.
        /// </summary>
        private NumericUpDown _udPosition;
        private DevExpress.XtraEditors.LabelControl label9;
        private WizardPage _pageFinish;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.SimpleButton _btnBrowseOutput;
        private DevExpress.XtraEditors.TextEdit _textOutputFilename;
        private DevExpress.XtraEditors.LabelControl label13;
        private WizardPage _pageObjects;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.LabelControl label18;
        private PictureBox _pbPreview;
        private DevExpress.XtraEditors.TextEdit _textDescription;
        private DevExpress.XtraEditors.TextEdit _textSubtitle;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit _textTitle;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.CheckEdit _checkObjects;
        private DevExpress.XtraEditors.CheckEdit _checkMeasurements;
        private WizardPage _pageMeta;
        private DevExpress.XtraEditors.TextEdit _textPdfAuthor;
        private DevExpress.XtraEditors.TextEdit _textPdfTitle;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.SimpleButton _btnLogo;
        private DevExpress.XtraEditors.LabelControl label19;
        private DevExpress.XtraEditors.TextEdit _textLogo;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.ColorPickEdit _ceBackground;
        private DevExpress.XtraEditors.PictureEdit _peBackground;
        private DevExpress.XtraEditors.ComboBoxEdit _comboBackground;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ColorPickEdit _ceSceneColor;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Radius for the cloud export; OnFormLoad raises the stored value to this control's
        /// MinValue if it is lower.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit _udPointcloudRadius;
        private DevExpress.XtraEditors.CheckEdit _checkPointcloud;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit _textPdfKeywords;
        private DevExpress.XtraEditors.TextEdit _textPdfSubject;
        private DevExpress.XtraEditors.LabelControl labelControl5;

        public PdfExportWizardForm()
        {
            InitializeComponent();
            // Settings must be assigned before the form loads, because OnFormLoad reads every
            // control value from it.
            this.Settings = AlvoZoSettings.GetInstance().PdfExportSettings;
        }

        /// <summary>
        /// Fills the controls from Settings, then applies the visibility and licence rules; later
        /// steps overwrite some of the values loaded first.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                _textTitle.Text = Settings.Title;
                _textSubtitle.Text = Settings.Subtitle;
                _textDescription.Text = Settings.Subtext;
                _textLogo.Text = Settings.LogoPath;
                _ceBackground.Color = Settings.BackgroundColor;
                _ceSceneColor.Color = Settings.SceneBackgroundColor;
                _comboBackground.SelectedIndex = Settings.SkyBoxId;
                _textPdfTitle.Text = Settings.PdfTitle;
                _textPdfAuthor.Text = Settings.PdfAuthor;
                _textPdfSubject.Text = Settings.PdfSubject;
                _textPdfKeywords.Text = Settings.PdfKeywords;
                _checkPointcloud.Checked = Settings.ExportCloud;
                // Math.Max keeps the spin edit from receiving a value below its minimum; with a
                // stored radius of 0 and a MinValue of 0.5, the control shows 0.5.
                _udPointcloudRadius.Value = Math.Max(Convert.ToDecimal(Settings.CloudExportRadius), _udPointcloudRadius.Properties.MinValue);
                _checkMeasurements.Checked = Settings.ExportMeasurements;
                _checkObjects.Checked = Settings.ExportObjects;
                _checkVectorData.Checked = Settings.ExportVectorData;
                _checkObfuscate.Checked = Settings.ObfuscateImage;
                // The chained assignment hides the cloud check box, its label, the radius edit and
                // its label in one statement. The check box is then cleared, so ExportCloud is
                // saved as false whatever was stored.
                _checkPointcloud.Visible = labelControl1.Visible = (_udPointcloudRadius.Visible = labelControl2.Visible = false);
                _checkPointcloud.Checked = false;
                // Any one of the three licensed features is enough; CheckFeature is called in
                // order and stops at the first that returns true.
                bool isValid = Program.LicenseClient.CheckFeature(Resources.strFeature_Calculations, false) || Program.LicenseClient.CheckFeature(Resources.strFeature_Ultimate, false) || Program.LicenseClient.CheckFeature(Resources.strFeature_Measure3d, false);
                if (!isValid)
                {
                    // Without a licence the content options are disabled and also cleared, so
                    // OnFormClosing saves them as false rather than keeping earlier stored values.
                    _checkPointcloud.Enabled = (labelControl1.Enabled = (_udPointcloudRadius.Enabled = false));
                    _checkPointcloud.Checked = false;
                    _checkObjects.Enabled = (_checkMeasurements.Enabled = (_checkObfuscate.Enabled = (_checkVectorData.Enabled = false)));
                    _checkObjects.Checked = (_checkMeasurements.Checked = (_checkObfuscate.Checked = (_checkVectorData.Checked = false)));
                }
                else
                {
                    _checkObfuscate.Enabled = (_checkVectorData.Enabled = (_checkObjects.Enabled = (_checkMeasurements.Enabled = (_checkPointcloud.Enabled = true))));
                    // The radius edit and its label are enabled only while the cloud box is
                    // checked, the same rule OnPointcloudCheckedChanged applies later.
                    labelControl1.Enabled = (_udPointcloudRadius.Enabled = _checkPointcloud.Checked);
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Copies the control values back into Settings when the dialog closes by any route other
        /// than Cancel.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A cancelled wizard returns early, leaving every field of Settings as it was when
                // the form opened.
                if (base.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                Settings.DestinationFile = _textOutputFilename.Text;
                Settings.Title = _textTitle.Text;
                Settings.Subtitle = _textSubtitle.Text;
                Settings.Subtext = _textDescription.Text;
                Settings.LogoPath = _textLogo.Text;
                Settings.BackgroundColor = _ceBackground.Color;
                Settings.SceneBackgroundColor = _ceSceneColor.Color;
                Settings.SkyBoxId = _comboBackground.SelectedIndex;
                Settings.PdfTitle = _textPdfTitle.Text;
                Settings.PdfAuthor = _textPdfAuthor.Text;
                Settings.PdfSubject = _textPdfSubject.Text;
                Settings.PdfKeywords = _textPdfKeywords.Text;
                Settings.ExportCloud = _checkPointcloud.Checked;
                Settings.CloudExportRadius = Convert.ToSingle(_udPointcloudRadius.Value);
                Settings.ExportMeasurements = _checkMeasurements.Checked;
                Settings.ExportObjects = _checkObjects.Checked;
                Settings.ExportVectorData = _checkVectorData.Checked;
                Settings.ObfuscateImage = _checkObfuscate.Checked;
                // PanoramaId is taken from the panorama current at closing time, not from any
                // control in the wizard.
                Settings.PanoramaId = AlvoZoNET.GetCurrentPanoramaImageIndex();
                // The decimal position is converted to an int; its range was set from the target
                // file's page count during navigation.
                Settings.InsertPosition = Convert.ToInt32(_udPosition.Value);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Lets the user choose a logo image; the chosen path only fills the text box, and
        /// OnFormClosing stores it.
        /// </summary>
        private void OnLogoBtnClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog
                {
                    Filter = Resources.strImageFilefilter
                };
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    _textLogo.Text = ofd.FileName;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Chooses the output PDF path. DefaultExt comes from the factory's PDF extension, so a
        /// name typed without an extension receives it.
        /// </summary>
        private void OnBrowseOutputBtnClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog
                {
                    Filter = Resources.strPdfFileFilter,
                    DefaultExt = Program.Factory.FileExtension(FactoryTypeEnum.PDF)
                };
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    _textOutputFilename.Text = sfd.FileName;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Keeps the radius edit and its label enabled only while the cloud check box is ticked.
        /// </summary>
        private void OnPointcloudCheckedChanged(object sender, EventArgs e)
        {
            labelControl1.Enabled = (_udPointcloudRadius.Enabled = _checkPointcloud.Checked);
        }

        /// <summary>
        /// Shows a preview for the chosen background. Index 0 clears the preview; any other index n
        /// loads the embedded resource "PreviewPDF" + n + ".jpg", so index 2 loads PreviewPDF2.jpg.
        /// </summary>
        private void OnSelectedBackgroundIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_comboBackground.SelectedIndex > 0)
                {
                    string resource = "PreviewPDF" + _comboBackground.SelectedIndex.ToString() + ".jpg";
                    using (Stream s = global::AlvoZo.Resources.ResourceManager.GetBinaryResourceStream(resource))
                    {
                        // The image is copied into a new Bitmap so the preview stays valid after
                        // both the decoded image and the resource stream are disposed.
                        using (Image img = Image.FromStream(s))
                            _peBackground.Image = new Bitmap(img);
                    }
                }
                else
                {
                    _peBackground.Image = null;
                }
                // Zoom scaling is applied on both branches, including when the image is cleared.
                _peBackground.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Setting DialogResult to Cancel here makes OnFormClosing skip saving any values.
        /// </summary>
        private void OnWizardCancelBtnClick(object sender, CancelEventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// When moving back, an integration-page target is replaced by the destination page if the
        /// output file does not exist. A metadata-page target is replaced by the layout page if the
        /// file does exist, so the metadata page is passed over.
        /// </summary>
        private void OnWizardPageCloseFromBack(object sender, PageEventArgs e)
        {
            try
            {
                if (e.Page == _pageIntegration)
                {
                    e.Page = ((!System.IO.File.Exists(_textOutputFilename.Text)) ? _pageDestinationFile : _pageIntegration);
                }
                if (e.Page == _pageMeta)
                {
                    e.Page = ((!System.IO.File.Exists(_textOutputFilename.Text)) ? _pageMeta : _pageLayout);
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// When moving forward, the target page is rewritten by the state of the output path. An
        /// empty path returns to the destination page. An existing file leads to the integration
        /// page, and any other path goes to the objects page.
        /// </summary>
        private void OnWizardPageCloseFromNext(object sender, PageEventArgs e)
        {
            try
            {
                if (e.Page == _pageIntegration)
                {
                    if (string.IsNullOrEmpty(_textOutputFilename.Text))
                    {
                        e.Page = _pageDestinationFile;
                        return;
                    }
                    if (System.IO.File.Exists(_textOutputFilename.Text))
                    {
                        // The existing PDF is opened only to read its page count and is disposed
                        // at once, so it is not held open while the wizard continues.
                        using (U3DPdf file = new U3DPdf(_textOutputFilename.Text))
                        {
                            _udPosition.Minimum = decimal.One;
                            // Positions run from 1 to page count plus one; a 5-page file allows 1
                            // through 6.
                            _udPosition.Maximum = (decimal)(file.NumberOfPages + 1);
                        }
                    }
                    e.Page = ((!System.IO.File.Exists(_textOutputFilename.Text)) ? _pageObjects : _pageIntegration);
                }
                // With an existing output file the metadata page is skipped and the wizard moves
                // straight to the finish page.
                if (e.Page == _pageMeta)
                {
                    e.Page = ((!System.IO.File.Exists(_textOutputFilename.Text)) ? _pageMeta : _pageFinish);
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// The settings object passed in at construction; the private setter means only the
        /// constructor supplies it.
        /// </summary>
        public PdfExportSettings Settings
        {
            get { return _pdfSettings; }
            private set { _pdfSettings = value; }
        }

        /// <summary>
        /// Releases the designer components when the form is disposed explicitly, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
