/*
 * Colour dialog whose seven spin fields (alpha, red, green, blue, hue, saturation, value) all
 * mirror one stored colour. An edit in any field reaches SetColor, which stores the colour, writes
 * it back into every other field, repaints the preview and raises ColorChanged. The fields' change
 * handlers and SetColor share the _bUpdating flag, so the writes SetColor makes do not run back
 * into it.
 */
namespace Shared.UI.Controls.ColorChooser
{
    using DevExpress.XtraEditors;
    using Shared.UI.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Colour dialog: the colour is set by its red, green and blue or its hue, saturation and
    /// value (each 0..255; alpha too when it is offered) and shown over a transparency
    /// background. Each change raises ColorChanged.
    /// </summary>
    public class ColorChooser : XtraForm
    {
        #region Private Data
        private readonly bool _bShowAlpha;
        private Color _color = Color.Black;
        /// <summary>
        /// True only while SetColor writes the spin fields; both change handlers return at once
        /// then, since each write raises EditValueChanged and would otherwise call SetColor again.
        /// </summary>
        private bool _bUpdating;
        private PanelControl _pnlPreview;
        private TableLayoutPanel _tblValues;
        private SpinEdit _spinAlpha;
        private SpinEdit _spinRed;
        private SpinEdit _spinGreen;
        private SpinEdit _spinBlue;
        private SpinEdit _spinHue;
        private SpinEdit _spinSaturation;
        private SpinEdit _spinValue;
        private SimpleButton _btnOK;
        private SimpleButton _btnCancel;
        #endregion

        #region Public Data
        /// <summary>
        /// Raised for each change of the colour in the dialog.
        /// </summary>
        public event EventHandler<ColorChangedEventArgs> ColorChanged;

        /// <summary>
        /// The colour chosen; without alpha offered it is always opaque.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { SetColor(value, null); }
        }
        #endregion

        #region Constructors
        /// <param name="bShowAlpha">offer the alpha value too</param>
        /// <param name="delColorChanged">handler of ColorChanged, or null</param>
        public ColorChooser(bool bShowAlpha, EventHandler<ColorChangedEventArgs> delColorChanged)
        {
            _bShowAlpha = bShowAlpha;
            InitializeComponent();
            if (delColorChanged != null)
                ColorChanged += delColorChanged;
            SetColor(_color, null);
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Takes the colour and shows it in every field but the one being edited.
        /// </summary>
        private void SetColor(Color color, SpinEdit spinSource)
        {
            // Any alpha given while alpha is not offered, say 128 through the Color setter, is
            // replaced by 255, so the stored colour stays opaque.
            if (!_bShowAlpha)
                color = Color.FromArgb(255, color);
            Color oldColor = _color;
            _color = color;
            ColorHandler.ARGB argb = ColorHandler.ColorToARGB(color);
            ColorHandler.HSV hsv = ColorHandler.RGBtoHSV(argb);

            _bUpdating = true;
            try
            {
                if (spinSource != _spinAlpha) _spinAlpha.Value = argb.Alpha;
                // Editing hue, saturation or value keeps the others as typed; RGB follows.
                if (spinSource != _spinHue && spinSource != _spinSaturation && spinSource != _spinValue)
                {
                    _spinHue.Value = hsv.Hue;
                    _spinSaturation.Value = hsv.Saturation;
                    _spinValue.Value = hsv.Value;
                }
                else
                {
                    // The event then reports hue, saturation and value as typed, not as recomputed
                    // from the RGB colour.
                    hsv = new ColorHandler.HSV(argb.Alpha, (int)_spinHue.Value, (int)_spinSaturation.Value, (int)_spinValue.Value);
                }
                if (spinSource != _spinRed) _spinRed.Value = argb.Red;
                if (spinSource != _spinGreen) _spinGreen.Value = argb.Green;
                if (spinSource != _spinBlue) _spinBlue.Value = argb.Blue;
            }
            finally
            {
                _bUpdating = false;
            }
            // Redraws the preview with the new colour.
            _pnlPreview.Invalidate();

            // Raised only after every field holds the new values, carrying the old colour and the
            // new components.
            if (oldColor != color && ColorChanged != null)
                ColorChanged(this, new ColorChangedEventArgs(oldColor, argb, hsv));
        }

        private void OnRgbValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating) return;
            // The sender is the edited spin; SetColor leaves that one field untouched so the
            // user's typing is not overwritten. The alpha spin is read even when disabled;
            // SetColor forces 255 in that case.
            SetColor(Color.FromArgb((int)_spinAlpha.Value, (int)_spinRed.Value, (int)_spinGreen.Value, (int)_spinBlue.Value), (SpinEdit)sender);
        }

        private void OnHsvValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating) return;
            ColorHandler.HSV hsv = new ColorHandler.HSV((int)_spinAlpha.Value, (int)_spinHue.Value, (int)_spinSaturation.Value, (int)_spinValue.Value);
            // Editing hue, for example, converts all four HSV fields to a colour, after which
            // SetColor updates only red, green, blue and alpha.
            SetColor(ColorHandler.HSVToColor(hsv), (SpinEdit)sender);
        }

        private void OnPreviewPaint(object sender, PaintEventArgs e)
        {
            // The brush uses the colour's alpha, so a translucent colour lets the panel's
            // transparency background image show through.
            using (SolidBrush brush = new SolidBrush(_color))
            {
                e.Graphics.FillRectangle(brush, _pnlPreview.ClientRectangle);
            }
        }

        private SpinEdit AddValue(string strLabel, int iRow, EventHandler delChanged)
        {
            SpinEdit spin = new SpinEdit();
            // Integer values from 0 to 255 only, matching the byte range of every component.
            spin.Properties.IsFloatValue = false;
            spin.Properties.MinValue = 0;
            spin.Properties.MaxValue = 255;
            spin.Dock = DockStyle.Fill;
            // The handler fires for SetColor's own writes as well, which is why it checks
            // _bUpdating.
            spin.EditValueChanged += delChanged;
            LabelControl lbl = new LabelControl();
            lbl.Text = strLabel;
            lbl.Anchor = AnchorStyles.Left;
            _tblValues.Controls.Add(lbl, 0, iRow);
            _tblValues.Controls.Add(spin, 1, iRow);
            return spin;
        }
        #endregion

        #region Component designer generated code
        private void InitializeComponent()
        {
            this._pnlPreview = new PanelControl();
            this._tblValues = new TableLayoutPanel();
            this._btnOK = new SimpleButton();
            this._btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // _pnlPreview
            // 
            this._pnlPreview.BackgroundImage = Resources.imgTransparentBackground;
            this._pnlPreview.Location = new Point(12, 12);
            this._pnlPreview.Name = "_pnlPreview";
            this._pnlPreview.Size = new Size(100, 196);
            this._pnlPreview.Paint += new PaintEventHandler(this.OnPreviewPaint);
            // 
            // _tblValues
            // 
            this._tblValues.ColumnCount = 2;
            this._tblValues.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this._tblValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tblValues.Location = new Point(124, 12);
            this._tblValues.Name = "_tblValues";
            this._tblValues.RowCount = 7;
            this._tblValues.Size = new Size(180, 196);
            this._spinAlpha = AddValue("Alpha", 0, this.OnRgbValueChanged);
            this._spinRed = AddValue("Red", 1, this.OnRgbValueChanged);
            this._spinGreen = AddValue("Green", 2, this.OnRgbValueChanged);
            this._spinBlue = AddValue("Blue", 3, this.OnRgbValueChanged);
            this._spinHue = AddValue("Hue", 4, this.OnHsvValueChanged);
            this._spinSaturation = AddValue("Saturation", 5, this.OnHsvValueChanged);
            this._spinValue = AddValue("Value", 6, this.OnHsvValueChanged);
            this._spinAlpha.Enabled = _bShowAlpha;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = DialogResult.OK;
            this._btnOK.Location = new Point(148, 220);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new Size(75, 23);
            this._btnOK.Text = Resources.strOk;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(229, 220);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.Text = Resources.strCancel;
            // 
            // ColorChooser
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(316, 255);
            this.Controls.Add(this._pnlPreview);
            this.Controls.Add(this._tblValues);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorChooser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
