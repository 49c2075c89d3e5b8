/*
 * Lets the user set the map export size as either centimetres or pixels, keeping the two pairs of
 * spin editors in step at a fixed 96 pixels per inch. On load, the width and height in centimetres
 * come from the shared settings object, and the pixel values are derived from them. Each spin
 * editor change runs OnSizeValueChanged, which converts from the unit marked by the checked radio
 * into the other unit. The _bUpdating flag stops its own writes from triggering the conversion
 * again. Save stores only the centimetre values and the mode, while callers read the pixel size
 * through ExportWidth and ExportHeight.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using log4net;
using AlvoZo.Properties;
using Shared.UI.Forms;
using AlvoZo.XML.Tools;


namespace AlvoZo.UI.Tools.Map
{
    internal class MapExportSizeForm : TemplateDialogForm
    {
        #region Members

        /// <summary>
        /// Equals 1 / 2.54, so 10 cm × 0.393700787 × 96 ≈ 377.95 pixels.
        /// </summary>
        static readonly decimal CentimerToInchFactor = 0.393700787m;
        static readonly decimal InchToCentimerFactor = 2.54m;
        const decimal MonitorDpi = 96.0m;
        /// <summary>
        /// True while code writes editor values, so the ValueChanged handlers skip converting back
        /// in the other direction.
        /// </summary>
        bool _bUpdating;
        readonly MapSettings  _settings;

        private IContainer components = null;
        private GroupControl _grpSize;
        private LabelControl label1;
        private LabelControl label2;
        private SimpleButton _btnSave;
        private LabelControl label4;
        private LabelControl label3;
        private CheckEdit _radioSizeCm;
        private LabelControl label8;
        private LabelControl label9;
        private LabelControl label10;
        private LabelControl label11;
        private CheckEdit _radioSizePixels;
        private SpinEdit _udWidthCm;
        private SpinEdit _udHeightCm;
        private SpinEdit _udHeightPixels;
        private SpinEdit _udWidthPixels;
        private TableLayoutPanel tableLayoutPanel1;

        #endregion Members


        #region Properties

        /// <summary>
        /// Convert.ToInt32 rounds the decimal editor value to the nearest integer, with ties going
        /// to even, so 377.95 becomes 378.
        /// </summary>
        public int ExportWidth => Convert.ToInt32(_udWidthPixels.Value);

        public int ExportHeight => Convert.ToInt32(_udHeightPixels.Value);

        #endregion Properties


        #region Construction

        public MapExportSizeForm(MapSettings settings)
        {
            InitializeComponent();
            _settings = settings;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Set before the assignments below so their ValueChanged events don't convert against
            // half-loaded values.
            _bUpdating = true;
            try
            {
                _udWidthCm.Value = Convert.ToDecimal(_settings.ExportWidthCm);
                _udHeightCm.Value = Convert.ToDecimal(_settings.ExportHeightCm);
                // Pixel sizes are not read from the settings but always derived from the
                // centimetre values.
                _udWidthPixels.Value = _udWidthCm.Value * CentimerToInchFactor * MonitorDpi;
                _udHeightPixels.Value = _udHeightCm.Value * CentimerToInchFactor * MonitorDpi;
                _radioSizePixels.Checked = _settings.ExportSizeMode == XML.Applications.ScreenshotSizeMode.Pixels;
                _radioSizeCm.Checked = _settings.ExportSizeMode == XML.Applications.ScreenshotSizeMode.Centimeters;
            }
            catch (Exception)
            {
                // A caught exception leaves the editors as far as they got; with a debugger
                // attached, execution stops here.
                if (Debugger.IsAttached)
                    Debugger.Break();

            }

            // Reset after the try, so the flag is cleared even when loading failed.
            _bUpdating = false;
            OnSizeRadioValueChanged(this, EventArgs.Empty);
        }

        private void OnSizeRadioValueChanged(object sender, EventArgs e)
        {
        }

        private void OnSaveBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Only the centimetre sizes are persisted; the pixel size is re-derived from them
                // on the next load.
                _settings.ExportWidthCm = Convert.ToSingle(_udWidthCm.Value);
                _settings.ExportHeightCm = Convert.ToSingle(_udHeightCm.Value);
                _settings.ExportSizeMode = _radioSizePixels.Checked ? XML.Applications.ScreenshotSizeMode.Pixels : XML.Applications.ScreenshotSizeMode.Centimeters;
                // On an exception this line is not reached, so the dialog stays open and the error
                // is shown instead.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnSizeValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;
            try
            {
                // With the pixels radio checked, the pixel editors are the source, e.g. 800 px /
                // 96 × 2.54 ≈ 21.17 cm.
                if (_radioSizePixels.Checked)
                {  // pixels to cm

                    decimal dNewValue = _udWidthPixels.Value / MonitorDpi * InchToCentimerFactor;
                    // An out-of-range result is skipped, not clamped, so the target keeps its old
                    // value; e.g. 10 px gives about 0.26 cm, below the 0.5 cm minimum.
                    if (dNewValue >= _udWidthCm.Properties.MinValue && dNewValue <= _udWidthCm.Properties.MaxValue)
                        _udWidthCm.Value = dNewValue;
                    dNewValue = _udHeightPixels.Value / MonitorDpi * InchToCentimerFactor;
                    if (dNewValue >= _udHeightCm.Properties.MinValue && dNewValue <= _udHeightCm.Properties.MaxValue)
                        _udHeightCm.Value = dNewValue;

                }
                else
                { // cm to pixels
                    // Here the centimetre editors are the source; e.g. 1000 cm gives about 37795
                    // px, above the 2048 maximum, so that pixel editor is left unchanged.
                    decimal dNewValue = _udWidthCm.Value * CentimerToInchFactor * MonitorDpi;
                    if (dNewValue >= _udWidthPixels.Properties.MinValue && dNewValue <= _udWidthPixels.Properties.MaxValue)
                        _udWidthPixels.Value = dNewValue;

                    dNewValue = _udHeightCm.Value * CentimerToInchFactor * MonitorDpi;
                    if (dNewValue >= _udHeightPixels.Properties.MinValue && dNewValue <= _udHeightPixels.Properties.MaxValue)
                        _udHeightPixels.Value = dNewValue;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }

            _bUpdating = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the ranges to 0.5–1000 cm and 10–2048 pixels. All four spin editors go to
        /// OnSizeValueChanged, and both radios go to OnSizeRadioValueChanged. The radios share
        /// RadioGroupIndex 0, so they are mutually exclusive.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MapExportSizeForm));
            _grpSize = new GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            label8 = new LabelControl();
            label4 = new LabelControl();
            _udHeightCm = new SpinEdit();
            _udHeightPixels = new SpinEdit();
            _udWidthCm = new SpinEdit();
            label2 = new LabelControl();
            label10 = new LabelControl();
            _radioSizePixels = new CheckEdit();
            label9 = new LabelControl();
            label3 = new LabelControl();
            _udWidthPixels = new SpinEdit();
            _radioSizeCm = new CheckEdit();
            label1 = new LabelControl();
            label11 = new LabelControl();
            _btnSave = new SimpleButton();
            ((ISupportInitialize)_grpSize).BeginInit();
            _grpSize.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)_udHeightCm.Properties).BeginInit();
            ((ISupportInitialize)_udHeightPixels.Properties).BeginInit();
            ((ISupportInitialize)_udWidthCm.Properties).BeginInit();
            ((ISupportInitialize)_radioSizePixels.Properties).BeginInit();
            ((ISupportInitialize)_udWidthPixels.Properties).BeginInit();
            ((ISupportInitialize)_radioSizeCm.Properties).BeginInit();
            SuspendLayout();
            //
            // _lblDescription
            //
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            //
            // _lblTitle
            //
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            //
            // _hlpProvider
            //
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            //
            // _grpSize
            //
            resources.ApplyResources(_grpSize, "_grpSize");
            _grpSize.Controls.Add(tableLayoutPanel1);
            _grpSize.Name = "_grpSize";
            _hlpProvider.SetShowHelp(_grpSize, (bool)resources.GetObject("_grpSize.ShowHelp"));
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label8, 6, 1);
            tableLayoutPanel1.Controls.Add(label4, 6, 0);
            tableLayoutPanel1.Controls.Add(_udHeightCm, 5, 1);
            tableLayoutPanel1.Controls.Add(_udHeightPixels, 5, 0);
            tableLayoutPanel1.Controls.Add(_udWidthCm, 2, 1);
            tableLayoutPanel1.Controls.Add(label2, 4, 0);
            tableLayoutPanel1.Controls.Add(label10, 4, 1);
            tableLayoutPanel1.Controls.Add(_radioSizePixels, 0, 0);
            tableLayoutPanel1.Controls.Add(label9, 3, 1);
            tableLayoutPanel1.Controls.Add(label3, 3, 0);
            tableLayoutPanel1.Controls.Add(_udWidthPixels, 2, 0);
            tableLayoutPanel1.Controls.Add(_radioSizeCm, 0, 1);
            tableLayoutPanel1.Controls.Add(label1, 1, 0);
            tableLayoutPanel1.Controls.Add(label11, 1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            //
            // label8
            //
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            _hlpProvider.SetShowHelp(label8, (bool)resources.GetObject("label8.ShowHelp"));
            //
            // label4
            //
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            _hlpProvider.SetShowHelp(label4, (bool)resources.GetObject("label4.ShowHelp"));
            //
            // _udHeightCm
            //
            resources.ApplyResources(_udHeightCm, "_udHeightCm");
            _udHeightCm.Name = "_udHeightCm";
            _udHeightCm.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("_udHeightCm.Properties.Buttons"))});
            _udHeightCm.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            _udHeightCm.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
            _udHeightCm.Properties.Mask.EditMask = resources.GetString("_udHeightCm.Properties.Mask.EditMask");
            _udHeightCm.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udHeightCm.Properties.Mask.UseMaskAsDisplayFormat");
            _udHeightCm.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            _udHeightCm.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 65536 });
            _hlpProvider.SetShowHelp(_udHeightCm, (bool)resources.GetObject("_udHeightCm.ShowHelp"));
            _udHeightCm.ValueChanged += new EventHandler(OnSizeValueChanged);
            //
            // _udHeightPixels
            //
            resources.ApplyResources(_udHeightPixels, "_udHeightPixels");
            _udHeightPixels.Name = "_udHeightPixels";
            _udHeightPixels.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("_udHeightPixels.Properties.Buttons"))});
            _udHeightPixels.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            _udHeightPixels.Properties.IsFloatValue = false;
            _udHeightPixels.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
            _udHeightPixels.Properties.Mask.EditMask = resources.GetString("_udHeightPixels.Properties.Mask.EditMask");
            _udHeightPixels.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udHeightPixels.Properties.Mask.UseMaskAsDisplayFormat");
            _udHeightPixels.Properties.MaxValue = new decimal(new int[] { 2048, 0, 0, 0 });
            _udHeightPixels.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            _hlpProvider.SetShowHelp(_udHeightPixels, (bool)resources.GetObject("_udHeightPixels.ShowHelp"));
            _udHeightPixels.ValueChanged += new EventHandler(OnSizeValueChanged);
            //
            // _udWidthCm
            //
            resources.ApplyResources(_udWidthCm, "_udWidthCm");
            _udWidthCm.Name = "_udWidthCm";
            _udWidthCm.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("_udWidthCm.Properties.Buttons"))});
            _udWidthCm.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            _udWidthCm.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
            _udWidthCm.Properties.Mask.EditMask = resources.GetString("_udWidthCm.Properties.Mask.EditMask");
            _udWidthCm.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udWidthCm.Properties.Mask.UseMaskAsDisplayFormat");
            _udWidthCm.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            _udWidthCm.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 65536 });
            _hlpProvider.SetShowHelp(_udWidthCm, (bool)resources.GetObject("_udWidthCm.ShowHelp"));
            _udWidthCm.ValueChanged += new EventHandler(OnSizeValueChanged);
            //
            // label2
            //
            resources.ApplyResources(label2, "label2");
            label2.Appearance.Font = (Font)resources.GetObject("label2.Appearance.Font");
            label2.Name = "label2";
            _hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
            //
            // label10
            //
            resources.ApplyResources(label10, "label10");
            label10.Appearance.Font = (Font)resources.GetObject("label10.Appearance.Font");
            label10.Name = "label10";
            _hlpProvider.SetShowHelp(label10, (bool)resources.GetObject("label10.ShowHelp"));
            //
            // _radioSizePixels
            //
            resources.ApplyResources(_radioSizePixels, "_radioSizePixels");
            _radioSizePixels.Name = "_radioSizePixels";
            _radioSizePixels.Properties.AutoWidth = true;
            _radioSizePixels.Properties.Caption = resources.GetString("_radioSizePixels.Properties.Caption");
            _radioSizePixels.Properties.CheckStyle = CheckStyles.Radio;
            _radioSizePixels.Properties.RadioGroupIndex = 0;
            _hlpProvider.SetShowHelp(_radioSizePixels, (bool)resources.GetObject("_radioSizePixels.ShowHelp"));
            _radioSizePixels.CheckedChanged += new EventHandler(OnSizeRadioValueChanged);
            //
            // label9
            //
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            _hlpProvider.SetShowHelp(label9, (bool)resources.GetObject("label9.ShowHelp"));
            //
            // label3
            //
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            _hlpProvider.SetShowHelp(label3, (bool)resources.GetObject("label3.ShowHelp"));
            //
            // _udWidthPixels
            //
            resources.ApplyResources(_udWidthPixels, "_udWidthPixels");
            _udWidthPixels.Name = "_udWidthPixels";
            _udWidthPixels.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("_udWidthPixels.Properties.Buttons"))});
            _udWidthPixels.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            _udWidthPixels.Properties.IsFloatValue = false;
            _udWidthPixels.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
            _udWidthPixels.Properties.Mask.EditMask = resources.GetString("_udWidthPixels.Properties.Mask.EditMask");
            _udWidthPixels.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udWidthPixels.Properties.Mask.UseMaskAsDisplayFormat");
            _udWidthPixels.Properties.MaxValue = new decimal(new int[] { 2048, 0, 0, 0 });
            _udWidthPixels.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            _hlpProvider.SetShowHelp(_udWidthPixels, (bool)resources.GetObject("_udWidthPixels.ShowHelp"));
            _udWidthPixels.ValueChanged += new EventHandler(OnSizeValueChanged);
            //
            // _radioSizeCm
            //
            resources.ApplyResources(_radioSizeCm, "_radioSizeCm");
            _radioSizeCm.Name = "_radioSizeCm";
            _radioSizeCm.Properties.AutoWidth = true;
            _radioSizeCm.Properties.Caption = resources.GetString("_radioSizeCm.Properties.Caption");
            _radioSizeCm.Properties.CheckStyle = CheckStyles.Radio;
            _radioSizeCm.Properties.RadioGroupIndex = 0;
            _hlpProvider.SetShowHelp(_radioSizeCm, (bool)resources.GetObject("_radioSizeCm.ShowHelp"));
            _radioSizeCm.CheckedChanged += new EventHandler(OnSizeRadioValueChanged);
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Appearance.Font = (Font)resources.GetObject("label1.Appearance.Font");
            label1.Name = "label1";
            _hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
            //
            // label11
            //
            resources.ApplyResources(label11, "label11");
            label11.Appearance.Font = (Font)resources.GetObject("label11.Appearance.Font");
            label11.Name = "label11";
            _hlpProvider.SetShowHelp(label11, (bool)resources.GetObject("label11.ShowHelp"));
            //
            // _btnSave
            //
            resources.ApplyResources(_btnSave, "_btnSave");
            _btnSave.Name = "_btnSave";
            _hlpProvider.SetShowHelp(_btnSave, (bool)resources.GetObject("_btnSave.ShowHelp"));
            _btnSave.Click += new EventHandler(OnSaveBtnClick);
            //
            // MapExportSizeForm
            //
            AcceptButton = _btnSave;
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(_grpSize);
            Controls.Add(_btnSave);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            Name = "MapExportSizeForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            Load += new EventHandler(OnFormLoad);
            Controls.SetChildIndex(_btnSave, 0);
            Controls.SetChildIndex(_grpSize, 0);
            ((ISupportInitialize)_grpSize).EndInit();
            _grpSize.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)_udHeightCm.Properties).EndInit();
            ((ISupportInitialize)_udHeightPixels.Properties).EndInit();
            ((ISupportInitialize)_udWidthCm.Properties).EndInit();
            ((ISupportInitialize)_radioSizePixels.Properties).EndInit();
            ((ISupportInitialize)_udWidthPixels.Properties).EndInit();
            ((ISupportInitialize)_radioSizeCm.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Construction
    }
}
