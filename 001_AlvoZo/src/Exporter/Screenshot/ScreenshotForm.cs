using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using log4net;
using AlvoZo.Exporter.Obfuscator;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using Shared.UI.Forms;
using Shared.Core.Common;
using EventArgs = System.EventArgs;

namespace AlvoZo.Exporter.Screenshot;

/// <summary>
/// Definition of dialog used to display the dialog to save screenshots.
/// </summary>
internal class ScreenshotForm : TemplateDialogForm
{
    #region Public properties

    public string Filename { get; protected set; }

    public int ScreenshotWidth { get; protected set; }

    public int ScreenshotHeight {
        get;
        protected set;
    }

    #endregion

    #region Private class FilterItem

    /// <summary>
    /// Combo box entry that pairs a display name with a file extension; the combo shows only the
    /// name, through ToString.
    /// </summary>
    internal class FilterItem
    {
        #region Public properties

        /// <summary>
        /// Joined as name, separator and extension, then assigned to SaveFileDialog.Filter in
        /// OnBrowseBtnClick, so the dialog lists only the selected format.
        /// </summary>
        public string FilterString => _strName + Resources.strFilterNameSeperator + _strExtension;

        /// <summary>
        /// Appended as-is to the bare file name in UpdateFilename, so it has to carry any leading
        /// dot itself.
        /// </summary>
        public string Extension => _strExtension;

        #endregion

        #region Constructors and destructor

        internal FilterItem(string strName, string strExtension)
        {
            _strName = strName;
            _strExtension = strExtension;
        }

        #endregion

        /// <summary>
        /// If the combo box is filled with the <see cref="FilterItem"/>, the items is shown as
        /// filter name only.
        /// </summary>
        /// <returns>Name of the filter.</returns>
        public override string ToString()
        {
            return _strName;
        }

        #region Private fields

        private readonly string _strExtension;
        private readonly string _strName;

        #endregion
    }

    #endregion

    #region Constructors and destructor

    /// <summary>
    /// Constructor setting needed render dimension for default values.
    /// </summary>
    /// <param name="size">Displayed size.</param>
    public ScreenshotForm(Size size)
    {
        InitializeComponent();
        // Kept for OnFormLoad and OnCurrentDisplaySizeBtnClick, which both reset the pixel fields
        // to this size.
        _sizeRender = size;
        // Designer caption, cached so OnScreenshotSaved can restore it after OnSaveBtnClick swaps
        // in the wait text.
        _strSaveBtnText = _btnSave.Text;
    }

    #endregion

    #region Event handling

    /// <summary>
    /// Called when the dialog is shown. Sets initial UI.
    /// </summary>
    /// <param name="sender">Event arguments.</param>
    /// <param name="e">Event data.</param>
    private void OnFormLoad(object sender, EventArgs e)
    {
        try {
            // Held true while the fields are filled, so the value, radio and ratio handlers, which
            // return early on this flag, do not recalculate from half-set values.
            _bUpdating = true;

            #region Fill items

            var sizeRender = _sizeRender;
            _udWidthPixels.Value = Convert.ToDecimal(sizeRender.Width);
            _udHeightPixels.Value = Convert.ToDecimal(sizeRender.Height);
            // Pixels to centimetres at 96 pixels per inch: 960 px / 96 * 2.54 = 25.4 cm.
            _udWidthCm.Value = _udWidthPixels.Value / 96.0M * 2.54M;
            _udHeightCm.Value = _udHeightPixels.Value / 96.0M * 2.54M;

            // The order matters. Index 0 is JPEG, 1 is PNG and 2 is BMP, which matches the switch
            // in OnSaveBtnClick and the check that enables quality only for index 0.
            _comboFormat.Properties.Items.Add(new FilterItem(Resources.strJpegFile, Resources.strJpegExtension));
            _comboFormat.Properties.Items.Add(new FilterItem(Resources.strPngFile, Resources.strPngExtension));
            _comboFormat.Properties.Items.Add(new FilterItem(Resources.strBitmapFile, Resources.strBitmapExtension));

            #endregion

            #region Load settings

            var settings = AlvoZoSettings.GetInstance();
            _checkOpenObfuscator.Checked = settings.ShowObfuscatorAfterScreenshot;
            _textFilename.Text = settings.LastScreenshotFilename;
            // Assigning the index can raise OnSelectedFormatIndexChanged, which stores the index
            // again and rewrites the extension of the filename loaded just above.
            _comboFormat.SelectedIndex = settings.ScreenshotExportFormatIndex;
            _udQuality.Value = settings.ScreenshotQuality;
            _udQuality.Enabled = _comboFormat.SelectedIndex == 0;
            _radioSizePixels.Checked = settings.ScreenshotSizeMode == ScreenshotSizeMode.Pixels;
            _radioSizeCm.Checked = settings.ScreenshotSizeMode == ScreenshotSizeMode.Centimeter;
            _checkMaintainRatio.Checked = settings.ScreenshotMaintainRatio;

            // Saved centimetre sizes replace the ones derived from the render size only when both
            // are positive, so a missing or zeroed setting keeps the render size.
            if (settings.ScreenshotWidthCm > 0 && settings.ScreenshotHeightCm > 0) {
                _udWidthCm.Value = Convert.ToDecimal(settings.ScreenshotWidthCm);
                _udHeightCm.Value = Convert.ToDecimal(settings.ScreenshotHeightCm);
            }

            if (settings.ScreenshotToClipboard) {
                _radioClipboard.Checked = true;
            }
            else {
                _radioFile.Checked = true;
            }

            // The ratio is taken in the unit the user edits, so later width and height derivations
            // in that unit keep the same proportion.
            if (_radioSizePixels.Checked) {
                _fAspectRatio = Convert.ToSingle(_udWidthPixels.Value) / Convert.ToSingle(_udHeightPixels.Value);
            }
            else {
                _fAspectRatio = Convert.ToSingle(_udWidthCm.Value) / Convert.ToSingle(_udHeightCm.Value);
            }

            // Pixels are rebuilt from the centimetre fields at this point. A stored size of 10 x 5
            // cm gives 10 * 0.393700787 * 96 ≈ 378 by ≈ 189 pixels, instead of the render size.
            _udWidthPixels.Value = _udWidthCm.Value * CentimerToInchFactor * 96.0M;
            _udHeightPixels.Value = _udHeightCm.Value * CentimerToInchFactor * 96.0M;

            _bUpdating = false;

            #endregion

            // Runs after _bUpdating is cleared. It enables the panel for the chosen unit, stores
            // the mode and, through OnWidthValueChanged, syncs the inactive unit from the active
            // one.
            OnSizeRadioCheckedChanged(this, EventArgs.Empty);
        }
        catch (Exception) {
            // Load errors are not shown to the user; with a debugger attached, execution stops
            // here.
            if (Debugger.IsAttached) {
                Debugger.Break();
            }
        }

        // Runs even after a load error; the caret is placed after the last character of the
        // filename.
        UpdateUi();
        _textFilename.Focus();
        _textFilename.Select(_textFilename.Text.Length, 0);
    }

    /// <summary>
    /// When the checked changed event is fired, the aspect ratio is updated, if needed.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnMaintainRatioCheckedChanged(object sender, EventArgs e)
    {
        if (_bUpdating) {
            return;
        }

        // Only checking the box captures a new ratio from the active-unit fields. Unchecking keeps
        // the old value, which the width and height handlers ignore while the box is clear. The
        // pixel minimum of 10 keeps the divisor above zero.
        if (_checkMaintainRatio.Checked) {
            if (_radioSizePixels.Checked) {
                _fAspectRatio = Convert.ToSingle(_udWidthPixels.Value) / Convert.ToSingle(_udHeightPixels.Value);
            }
            else {
                _fAspectRatio = Convert.ToSingle(_udWidthCm.Value) / Convert.ToSingle(_udHeightCm.Value);
            }
        }
    }

    /// <summary>
    /// The button to 'use current display size' is pressed. Apply the render size of the
    /// application to the resolution fields.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnCurrentDisplaySizeBtnClick(object sender, EventArgs e)
    {
        // Stop updating
        _bUpdating = true;
        // The button sits in _tloPixelSize, which OnSizeRadioCheckedChanged disables in centimetre
        // mode, so this runs with the pixel fields active.
        var sizeRender = _sizeRender;
        _udWidthPixels.Value = sizeRender.Width;
        _udHeightPixels.Value = sizeRender.Height;
        _bUpdating = false;

        // But make sure the spin edits have the new value applied
        _fAspectRatio = Convert.ToSingle(_udWidthPixels.Value) / Convert.ToSingle(_udHeightPixels.Value);
        // Unchecking first makes OnWidthValueChanged only convert the new pixel size to
        // centimetres, instead of deriving the height from a ratio. Unchecking does nothing in
        // OnMaintainRatioCheckedChanged, and checking again recomputes the ratio from the new
        // fields.
        var bMaintainRatio = _checkMaintainRatio.Checked;
        _checkMaintainRatio.Checked = false;
        OnWidthValueChanged(this, EventArgs.Empty);
        _checkMaintainRatio.Checked = bMaintainRatio;
    }

    /// <summary>
    /// When the resolution mode selection is changed, the UI is updated to only render the
    /// active fields. Also the setting is stored.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnSizeRadioCheckedChanged(object sender, EventArgs e)
    {
        if (_bUpdating) {
            return;
        }

        // Only one size panel is enabled at a time, which also disables the current-size button in
        // centimetre mode.
        _tloPixelSize.Enabled = _radioSizePixels.Checked;
        _tloCmSize.Enabled = _radioSizeCm.Checked;
        AlvoZoSettings.GetInstance().ScreenshotSizeMode = _radioSizePixels.Checked ? ScreenshotSizeMode.Pixels : ScreenshotSizeMode.Centimeter;
        // Both size radios use this handler, so one switch can run it for the radio being cleared
        // and for the one being set. It reads the radios' Checked state rather than the sender.
        OnWidthValueChanged(sender, EventArgs.Empty);
    }

    /// <summary>
    /// Handle the target checkbox radio buttons.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnTargetRadioCheckedChanged(object sender, EventArgs e)
    {
        if (_bUpdating) {
            return;
        }

        // Only the clipboard flag is stored; OnFormLoad treats file mode as its negation.
        AlvoZoSettings.GetInstance().ScreenshotToClipboard = _radioClipboard.Checked;
        UpdateUi();
    }

    /// <summary>
    /// When the browse button is pressed, open the file save dialog.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnBrowseBtnClick(object sender, EventArgs e)
    {
        // OverwritePrompt is off because OnSaveBtnClick asks before replacing an existing file.
        // The filter shows only the selected format.
        var dlg = new SaveFileDialog {
                                         OverwritePrompt = false,
                                         Filter = ((FilterItem)_comboFormat.SelectedItem).FilterString,
                                     };
        if (dlg.ShowDialog() == DialogResult.OK) {
            _textFilename.Text = dlg.FileName;
        }

        // Focus moves to the save button whether or not a file was picked.
        _btnSave.Focus();
    }

    /// <summary>
    /// When the selected format index is changed update the filename; the extension has
    /// to be the one corresponding with the index.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnSelectedFormatIndexChanged(object sender, EventArgs e)
    {
        AlvoZoSettings.GetInstance().ScreenshotExportFormatIndex = _comboFormat.SelectedIndex;
        // Replaces the extension of the current filename with the new format's, or clears a name
        // that has no directory part.
        UpdateFilename();
        // Index 0 is the JPEG entry, the only format whose quality field is enabled.
        _udQuality.Enabled = _comboFormat.SelectedIndex == 0;
    }

    /// <summary>
    /// Button to start screenshot is pressed. Check settings and start screenshot.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnSaveBtnClick(object sender, EventArgs e)
    {
        try {
            // The extension is forced to match the selected format before the name is checked and
            // passed on.
            UpdateFilename();

            // An empty name stops a file save without a message; clipboard mode continues even
            // with an empty name.
            if (string.IsNullOrEmpty(_textFilename.Text) && _radioFile.Checked) {
                return;
            }

            // The check runs on the name after UpdateFilename has set the extension; answering No
            // returns without saving.
            if (File.Exists(_textFilename.Text)) {
                if (TemplateMessageBox.ShowDialog(this, Resources.strReplaceFileTitle,
                                                  Resources.strReplaceFileQuestion, SystemIcons.Question,
                                                  MessageBoxButtons.YesNo) == DialogResult.No) {
                    return;
                }
            }

            // Choices are stored before the save starts, so they are kept even if the save fails
            // later.
            var settings = AlvoZoSettings.GetInstance();
            settings.ShowObfuscatorAfterScreenshot = _checkOpenObfuscator.Checked;
            settings.ScreenshotQuality = Convert.ToInt32(_udQuality.Value);
            settings.ScreenshotWidthCm = Convert.ToSingle(_udWidthCm.Value);
            settings.ScreenshotHeightCm = Convert.ToSingle(_udHeightCm.Value);
            settings.LastScreenshotFilename = _textFilename.Text;
            settings.ScreenshotMaintainRatio = _checkMaintainRatio.Checked;

            var eMode = _radioFile.Checked ? ScreenshotHelper.ScreenshotSaveMode.ToFile : ScreenshotHelper.ScreenshotSaveMode.ToClipboard;
            // PNG is the fallback for any index outside 0 to 2.
            var eFormat = ImageFormat.Png;
            switch (_comboFormat.SelectedIndex) {
                case 0:
                    eFormat = ImageFormat.Jpeg;
                    break;
                case 1:
                    eFormat = ImageFormat.Png;
                    break;
                case 2:
                    eFormat = ImageFormat.Bmp;
                    break;
            }

            try {
                // Subscribed before starting, so a completion raised during or right after
                // SaveScreenshot is not missed; OnScreenshotSaved removes the handler again.
                ScreenshotHelper.OperationFinished += OnScreenshotSaved;
                ScreenshotHelper.SaveScreenshot(eMode, _textFilename.Text, eFormat, Convert.ToInt32(_udWidthPixels.Value), Convert.ToInt32(_udHeightPixels.Value), Convert.ToInt32(_udQuality.Value));
                // The button stays disabled with the wait text until OnScreenshotSaved restores
                // the cached caption.
                _btnSave.Text = Resources.strPleaseWait;
                _btnSave.Enabled = false;
            }
            catch (Exception) {
                // If starting fails, the handler is removed so a later operation does not reach
                // this form. The exception goes on to the outer catch, which shows it.
                ScreenshotHelper.OperationFinished -= OnScreenshotSaved;
                throw;
            }
        }
        catch (Exception ex) {
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
        }
    }

    /// <summary>
    /// When the value of the control represeniting the width in pixels, the height portition has
    /// to be changed, if the image ratio has to be maintained.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnWidthValueChanged(object sender, EventArgs e)
    {
        if (_bUpdating) {
            return;
        }

        // This change is the echo of OnHeightValueChanged setting the width; clearing the flag and
        // returning stops the two handlers from triggering each other.
        if (_bHeightChanged) {
            _bHeightChanged = false;
            return;
        }

        // Marks the height write below as coming from here, so OnHeightValueChanged clears the
        // flag and returns early.
        _bWidthChanged = true;
        try {
            //Everything is done on a side
            if (_checkMaintainRatio.Checked) {
                if (_radioSizePixels.Checked) {
                    //Pixel --> grow height by ratio
                    var newValue = Convert.ToDecimal(Convert.ToSingle(_udWidthPixels.Value) / _fAspectRatio);
                    // A height outside its range is clamped, and the width is recomputed from the
                    // clamped height so the pair keeps the ratio. With ratio 2 and width 10, the
                    // height would be 5, below the minimum of 10, so the height becomes 10 and the
                    // width 20.
                    if (newValue <= _udHeightPixels.Properties.MaxValue && newValue >= _udHeightPixels.Properties.MinValue) {
                        _udHeightPixels.Value = newValue;
                    }
                    else {
                        if (newValue < _udHeightPixels.Properties.MinValue) {
                            _udHeightPixels.Value = _udHeightPixels.Properties.MinValue;
                        }
                        else {
                            _udHeightPixels.Value = _udHeightPixels.Properties.MaxValue;
                        }

                        _udWidthPixels.Value = Convert.ToDecimal(Convert.ToSingle(_udHeightPixels.Value) * _fAspectRatio);
                    }
                }
                else {
                    //Centimeter
                    var newValue = Convert.ToDecimal(Convert.ToSingle(_udWidthCm.Value) / _fAspectRatio);
                    // Same clamping for the centimetre fields, bounded by their designer minimum
                    // and maximum.
                    if (newValue <= _udHeightCm.Properties.MaxValue && newValue >= _udHeightCm.Properties.MinValue) {
                        _udHeightCm.Value = newValue;
                    }
                    else {
                        if (newValue < _udHeightCm.Properties.MinValue) {
                            _udHeightCm.Value = _udHeightCm.Properties.MinValue;
                        }
                        else {
                            _udHeightCm.Value = _udHeightCm.Properties.MaxValue;
                        }

                        _udWidthCm.Value = Convert.ToDecimal(Convert.ToSingle(_udHeightCm.Value) * _fAspectRatio);
                    }
                }
            }

            //If the width was grown only the width in pixel can be the base,
            //because the factor is exakt. The height in centimeter not.
            _bUpdating = true;
            // The active unit is the source. The other unit is recalculated from it under
            // _bUpdating, so these writes do not start another round.
            if (_radioSizePixels.Checked) {
            _udWidthCm.Value = _udWidthPixels.Value / 96.0M * 2.54M;
                _udHeightCm.Value = _udHeightPixels.Value / 96.0M * 2.54M;
            }
            else {
                _udWidthPixels.Value = _udWidthCm.Value * CentimerToInchFactor * 96.0M;
                _udHeightPixels.Value = _udHeightCm.Value * CentimerToInchFactor * 96.0M;
            }
            _bUpdating = false;
            // Reset here as well because, when the ratio box is clear, no height write takes place
            // to consume the flag.
            _bWidthChanged = false;
        }
        catch (Exception ex) {
            // Errors from setting the spin edits are logged through log4net and shown to the user.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
        }
    }

    /// <summary>
    /// When the value of the control represeniting the height in pixels, the width portition has
    /// to be changed, if the image ratio has to be maintained.
    /// </summary>
    /// <param name="sender">Event parameters.</param>
    /// <param name="e">Event data.</param>
    private void OnHeightValueChanged(object sender, EventArgs e)
    {
        if (_bUpdating) {
            return;
        }

        // Mirror of OnWidthValueChanged: skips the echo of the width handler setting the height.
        if (_bWidthChanged) {
            _bWidthChanged = false;
            return;
        }

        _bHeightChanged = true;
        try {
            //Everything is done on a side
            if (_checkMaintainRatio.Checked) {
                if (_radioSizePixels.Checked) {
                    //Pixel --> grow width by ratio
                    var newValue = Convert.ToDecimal(Convert.ToSingle(_udHeightPixels.Value) * _fAspectRatio);
                    // Width = height * ratio; a result outside the width range is clamped, and the
                    // height is recomputed from it.
                    if (newValue <= _udWidthPixels.Properties.MaxValue && newValue >= _udWidthPixels.Properties.MinValue) {
                        _udWidthPixels.Value = newValue;
                    }
                    else {
                        if (newValue < _udWidthPixels.Properties.MinValue) {
                            _udWidthPixels.Value = _udWidthPixels.Properties.MinValue;
                        }
                        else {
                            _udWidthPixels.Value = _udWidthPixels.Properties.MaxValue;
                        }

                        _udHeightPixels.Value = Convert.ToDecimal(Convert.ToSingle(_udWidthPixels.Value) / _fAspectRatio);
                    }
                }
                else {
                    //Centimeter
                    var newValue = Convert.ToDecimal(Convert.ToSingle(_udHeightCm.Value) * _fAspectRatio);
                    if (newValue <= _udWidthCm.Properties.MaxValue && newValue >= _udWidthCm.Properties.MinValue) {
                        _udWidthCm.Value = newValue;
                    }
                    else {
                        if (newValue < _udWidthCm.Properties.MinValue) {
                            _udWidthCm.Value = _udWidthCm.Properties.MinValue;
                        }
                        else {
                            _udWidthCm.Value = _udWidthCm.Properties.MaxValue;
                        }

                        _udHeightCm.Value = Convert.ToDecimal(Convert.ToSingle(_udWidthCm.Value) / _fAspectRatio);
                    }
                }
            }

            //If the height was grown only the height in pixel can be the base,
            //because the factor is exakt. The width in centimeter not.
            _bUpdating = true;
            if (_radioSizePixels.Checked) {
                _udWidthCm.Value = _udWidthPixels.Value / 96.0M * 2.54M;
                _udHeightCm.Value = _udHeightPixels.Value / 96.0M * 2.54M;
            }
            else {
                _udWidthPixels.Value = _udWidthCm.Value * CentimerToInchFactor * 96.0M;
                _udHeightPixels.Value = _udHeightCm.Value * CentimerToInchFactor * 96.0M;
            }
            _bUpdating = false;
            // Cleared here too, since no width write may have consumed it.
            _bHeightChanged = false;
        }
        catch (Exception ex) {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
        }
    }

    /// <summary>
    /// When the scrrenshot saving operation is finished, the result is passed as asynchronous method. 
    /// Handle this event. If the result was successfull, the user can decide to edit
    /// the screenshot further or read a success text, otherwise the error is presented.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="eventArgs">Operation result.</param>
    private void OnScreenshotSaved(object sender, EventArgs<Exception> eventArgs)
    {
        // The operation may finish on another thread, so the call is queued again on the UI thread
        // with BeginInvoke before any control is touched.
        if (InvokeRequired) {
            BeginInvoke(new MethodInvoker(() => OnScreenshotSaved(sender, eventArgs)));
            return;
        }

        _btnSave.Text = _strSaveBtnText;
        _btnSave.Enabled = true;
        // The event belongs to the ScreenshotHelper type, so the handler is removed to keep later
        // operations from reaching this dialog after it closes.
        ScreenshotHelper.OperationFinished -= OnScreenshotSaved;

        // A null exception means success.
        if (eventArgs.Value == null) {
            var settings = AlvoZoSettings.GetInstance();
            if (_checkOpenObfuscator.Checked) {
                var form = new ObfuscatorForm(_textFilename.Text, Convert.ToInt32(_udQuality.Value), null);
                form.ShowDialog(this);
            }
            else {
                // The success message depends on the ShowScreenshotDoneConfirmation setting, which
                // this dialog does not change.
                if (settings.ShowScreenshotDoneConfirmation) {
                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strScreenshotFinished, SystemIcons.Information);
                }
            }
        }
        else {
            TemplateMessageBox.ShowDialog(this, Resources.strError, eventArgs.Value);
        }

        // The dialog closes after success and after failure alike.
        Close();
    }

    #endregion

    #region Utility methods

    /// <summary>
    /// The selcted format was changed. Update the filename extensiuon to fit to the
    /// selected format.
    /// </summary>
    private void UpdateFilename()
    {
        if (!string.IsNullOrEmpty(_textFilename.Text)) {
            var strPath = Path.GetDirectoryName(_textFilename.Text);
            // A name without a directory part, such as a bare "shot", is cleared instead of
            // getting an extension.
            if (string.IsNullOrEmpty(strPath)) {
                _textFilename.Text = "";
            }
            else {
                var strFilename = Path.GetFileNameWithoutExtension(_textFilename.Text);
                // With the PNG entry selected, C:\img\shot.jpg becomes C:\img\shot followed by the
                // PNG extension.
                strFilename += ((FilterItem)_comboFormat.SelectedItem).Extension;
                _textFilename.Text = Path.Combine(strPath, strFilename);
            }
        }
    }

    /// <summary>
    /// Set controls to behave correcly to state of checkboxes.
    /// </summary>
    private void UpdateUi()
    {
        // Returns while the guard is held, and sets the guard itself while changing the panel.
        if (_bUpdating) {
            return;
        }

        _bUpdating = true;
        // The file panel holds the name, browse, format and quality controls, so clipboard mode
        // disables all of them.
        _tloFile.Enabled = _radioFile.Checked;
        _bUpdating = false;
    }

    #endregion

    #region Dispose handling

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if a managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Component designer code

    /// <summary>
    /// Method to init the UI components.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenshotForm));
        this._grpSize = new DevExpress.XtraEditors.GroupControl();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this._tloCmSize = new System.Windows.Forms.TableLayoutPanel();
        this.label8 = new DevExpress.XtraEditors.LabelControl();
        this._udHeightCm = new DevExpress.XtraEditors.SpinEdit();
        this.label11 = new DevExpress.XtraEditors.LabelControl();
        this._udWidthCm = new DevExpress.XtraEditors.SpinEdit();
        this.label10 = new DevExpress.XtraEditors.LabelControl();
        this.label9 = new DevExpress.XtraEditors.LabelControl();
        this._tloPixelSize = new System.Windows.Forms.TableLayoutPanel();
        this._btnCurrentScreenSize = new DevExpress.XtraEditors.SimpleButton();
        this._udHeightPixels = new DevExpress.XtraEditors.SpinEdit();
        this.label4 = new DevExpress.XtraEditors.LabelControl();
        this.label1 = new DevExpress.XtraEditors.LabelControl();
        this._udWidthPixels = new DevExpress.XtraEditors.SpinEdit();
        this.label3 = new DevExpress.XtraEditors.LabelControl();
        this.label2 = new DevExpress.XtraEditors.LabelControl();
        this._checkMaintainRatio = new DevExpress.XtraEditors.CheckEdit();
        this._radioSizePixels = new DevExpress.XtraEditors.CheckEdit();
        this._radioSizeCm = new DevExpress.XtraEditors.CheckEdit();
        this._btnSave = new DevExpress.XtraEditors.SimpleButton();
        this._grpOutput = new DevExpress.XtraEditors.GroupControl();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this._radioClipboard = new DevExpress.XtraEditors.CheckEdit();
        this._tloFile = new System.Windows.Forms.TableLayoutPanel();
        this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
        this._textFilename = new DevExpress.XtraEditors.TextEdit();
        this._udQuality = new DevExpress.XtraEditors.SpinEdit();
        this.label6 = new DevExpress.XtraEditors.LabelControl();
        this.label5 = new DevExpress.XtraEditors.LabelControl();
        this._comboFormat = new DevExpress.XtraEditors.ComboBoxEdit();
        this.label7 = new DevExpress.XtraEditors.LabelControl();
        this._radioFile = new DevExpress.XtraEditors.CheckEdit();
        this._checkOpenObfuscator = new DevExpress.XtraEditors.CheckEdit();
        ((System.ComponentModel.ISupportInitialize)(this._grpSize)).BeginInit();
        this._grpSize.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this._tloCmSize.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._udHeightCm.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._udWidthCm.Properties)).BeginInit();
        this._tloPixelSize.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._udHeightPixels.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._udWidthPixels.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._checkMaintainRatio.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._radioSizePixels.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._radioSizeCm.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._grpOutput)).BeginInit();
        this._grpOutput.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._radioClipboard.Properties)).BeginInit();
        this._tloFile.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._textFilename.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._udQuality.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._comboFormat.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._radioFile.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._checkOpenObfuscator.Properties)).BeginInit();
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
        // _grpSize
        // 
        resources.ApplyResources(this._grpSize, "_grpSize");
        this._grpSize.Controls.Add(this.tableLayoutPanel1);
        this._hlpProvider.SetHelpKeyword(this._grpSize, resources.GetString("_grpSize.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._grpSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpSize.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._grpSize, resources.GetString("_grpSize.HelpString"));
        this._grpSize.Name = "_grpSize";
        this._hlpProvider.SetShowHelp(this._grpSize, ((bool)(resources.GetObject("_grpSize.ShowHelp"))));
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this._tloCmSize, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this._tloPixelSize, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this._checkMaintainRatio, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this._radioSizePixels, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this._radioSizeCm, 0, 1);
        this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
        // 
        // _tloCmSize
        // 
        resources.ApplyResources(this._tloCmSize, "_tloCmSize");
        this._tloCmSize.Controls.Add(this.label8, 6, 0);
        this._tloCmSize.Controls.Add(this._udHeightCm, 5, 0);
        this._tloCmSize.Controls.Add(this.label11, 0, 0);
        this._tloCmSize.Controls.Add(this._udWidthCm, 1, 0);
        this._tloCmSize.Controls.Add(this.label10, 4, 0);
        this._tloCmSize.Controls.Add(this.label9, 2, 0);
        this._hlpProvider.SetHelpKeyword(this._tloCmSize, resources.GetString("_tloCmSize.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._tloCmSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tloCmSize.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._tloCmSize, resources.GetString("_tloCmSize.HelpString"));
        this._tloCmSize.Name = "_tloCmSize";
        this._hlpProvider.SetShowHelp(this._tloCmSize, ((bool)(resources.GetObject("_tloCmSize.ShowHelp"))));
        // 
        // label8
        // 
        resources.ApplyResources(this.label8, "label8");
        this._hlpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
        this.label8.Name = "label8";
        this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
        // 
        // _udHeightCm
        // 
        resources.ApplyResources(this._udHeightCm, "_udHeightCm");
        this._hlpProvider.SetHelpKeyword(this._udHeightCm, resources.GetString("_udHeightCm.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._udHeightCm, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udHeightCm.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._udHeightCm, resources.GetString("_udHeightCm.HelpString"));
        this._udHeightCm.Name = "_udHeightCm";
        this._udHeightCm.Properties.AccessibleDescription = resources.GetString("_udHeightCm.Properties.AccessibleDescription");
        this._udHeightCm.Properties.AccessibleName = resources.GetString("_udHeightCm.Properties.AccessibleName");
        this._udHeightCm.Properties.AutoHeight = (bool)(resources.GetObject("_udHeightCm.Properties.AutoHeight"));
        this._udHeightCm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udHeightCm.Properties.Buttons")))});
        this._udHeightCm.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        this._udHeightCm.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        this._udHeightCm.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udHeightCm.Properties.Mask.AutoComplete")));
        this._udHeightCm.Properties.Mask.BeepOnError = (bool)(resources.GetObject("_udHeightCm.Properties.Mask.BeepOnError"));
        this._udHeightCm.Properties.Mask.EditMask = resources.GetString("_udHeightCm.Properties.Mask.EditMask");
        this._udHeightCm.Properties.Mask.IgnoreMaskBlank = (bool)(resources.GetObject("_udHeightCm.Properties.Mask.IgnoreMaskBlank"));
        this._udHeightCm.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udHeightCm.Properties.Mask.MaskType")));
        this._udHeightCm.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udHeightCm.Properties.Mask.PlaceHolder")));
        this._udHeightCm.Properties.Mask.SaveLiteral = (bool)(resources.GetObject("_udHeightCm.Properties.Mask.SaveLiteral"));
        this._udHeightCm.Properties.Mask.ShowPlaceHolders = (bool)(resources.GetObject("_udHeightCm.Properties.Mask.ShowPlaceHolders"));
        this._udHeightCm.Properties.Mask.UseMaskAsDisplayFormat = (bool)(resources.GetObject("_udHeightCm.Properties.Mask.UseMaskAsDisplayFormat"));
        this._udHeightCm.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this._udHeightCm.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
        this._udHeightCm.Properties.NullValuePrompt = resources.GetString("_udHeightCm.Properties.NullValuePrompt");
        this._udHeightCm.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_udHeightCm.Properties.NullValuePromptShowForEmptyValue"));
        this._hlpProvider.SetShowHelp(this._udHeightCm, ((bool)(resources.GetObject("_udHeightCm.ShowHelp"))));
        this._udHeightCm.ValueChanged += new System.EventHandler(this.OnHeightValueChanged);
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
        this._hlpProvider.SetHelpKeyword(this.label11, resources.GetString("label11.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label11, resources.GetString("label11.HelpString"));
        this.label11.Name = "label11";
        this._hlpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
        // 
        // _udWidthCm
        // 
        resources.ApplyResources(this._udWidthCm, "_udWidthCm");
        this._hlpProvider.SetHelpKeyword(this._udWidthCm, resources.GetString("_udWidthCm.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._udWidthCm, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udWidthCm.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._udWidthCm, resources.GetString("_udWidthCm.HelpString"));
        this._udWidthCm.Name = "_udWidthCm";
        this._udWidthCm.Properties.AccessibleDescription = resources.GetString("_udWidthCm.Properties.AccessibleDescription");
        this._udWidthCm.Properties.AccessibleName = resources.GetString("_udWidthCm.Properties.AccessibleName");
        this._udWidthCm.Properties.AutoHeight = (bool)(resources.GetObject("_udWidthCm.Properties.AutoHeight"));
        this._udWidthCm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udWidthCm.Properties.Buttons")))});
        this._udWidthCm.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        this._udWidthCm.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        this._udWidthCm.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udWidthCm.Properties.Mask.AutoComplete")));
        this._udWidthCm.Properties.Mask.BeepOnError = (bool)(resources.GetObject("_udWidthCm.Properties.Mask.BeepOnError"));
        this._udWidthCm.Properties.Mask.EditMask = resources.GetString("_udWidthCm.Properties.Mask.EditMask");
        this._udWidthCm.Properties.Mask.IgnoreMaskBlank = (bool)(resources.GetObject("_udWidthCm.Properties.Mask.IgnoreMaskBlank"));
        this._udWidthCm.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udWidthCm.Properties.Mask.MaskType")));
        this._udWidthCm.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udWidthCm.Properties.Mask.PlaceHolder")));
        this._udWidthCm.Properties.Mask.SaveLiteral = (bool)(resources.GetObject("_udWidthCm.Properties.Mask.SaveLiteral"));
        this._udWidthCm.Properties.Mask.ShowPlaceHolders = (bool)(resources.GetObject("_udWidthCm.Properties.Mask.ShowPlaceHolders"));
        this._udWidthCm.Properties.Mask.UseMaskAsDisplayFormat = (bool)(resources.GetObject("_udWidthCm.Properties.Mask.UseMaskAsDisplayFormat"));
        this._udWidthCm.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this._udWidthCm.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
        this._udWidthCm.Properties.NullValuePrompt = resources.GetString("_udWidthCm.Properties.NullValuePrompt");
        this._udWidthCm.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_udWidthCm.Properties.NullValuePromptShowForEmptyValue"));
        this._hlpProvider.SetShowHelp(this._udWidthCm, ((bool)(resources.GetObject("_udWidthCm.ShowHelp"))));
        this._udWidthCm.ValueChanged += new System.EventHandler(this.OnWidthValueChanged);
        // 
        // label10
        // 
        resources.ApplyResources(this.label10, "label10");
        this.label10.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label10.Appearance.DisabledImage")));
        this.label10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label10.Appearance.Font")));
        this.label10.Appearance.FontSizeDelta = ((int)(resources.GetObject("label10.Appearance.FontSizeDelta")));
        this.label10.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label10.Appearance.FontStyleDelta")));
        this.label10.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label10.Appearance.GradientMode")));
        this.label10.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label10.Appearance.HoverImage")));
        this.label10.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label10.Appearance.Image")));
        this.label10.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label10.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.label10, resources.GetString("label10.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label10.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label10, resources.GetString("label10.HelpString"));
        this.label10.Name = "label10";
        this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
        // 
        // label9
        // 
        resources.ApplyResources(this.label9, "label9");
        this._hlpProvider.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
        this.label9.Name = "label9";
        this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
        // 
        // _tloPixelSize
        // 
        resources.ApplyResources(this._tloPixelSize, "_tloPixelSize");
        this._tloPixelSize.Controls.Add(this._btnCurrentScreenSize, 7, 0);
        this._tloPixelSize.Controls.Add(this._udHeightPixels, 5, 0);
        this._tloPixelSize.Controls.Add(this.label4, 6, 0);
        this._tloPixelSize.Controls.Add(this.label1, 0, 0);
        this._tloPixelSize.Controls.Add(this._udWidthPixels, 1, 0);
        this._tloPixelSize.Controls.Add(this.label3, 2, 0);
        this._tloPixelSize.Controls.Add(this.label2, 4, 0);
        this._hlpProvider.SetHelpKeyword(this._tloPixelSize, resources.GetString("_tloPixelSize.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._tloPixelSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tloPixelSize.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._tloPixelSize, resources.GetString("_tloPixelSize.HelpString"));
        this._tloPixelSize.Name = "_tloPixelSize";
        this._hlpProvider.SetShowHelp(this._tloPixelSize, ((bool)(resources.GetObject("_tloPixelSize.ShowHelp"))));
        // 
        // _btnCurrentScreenSize
        // 
        resources.ApplyResources(this._btnCurrentScreenSize, "_btnCurrentScreenSize");
        this._hlpProvider.SetHelpKeyword(this._btnCurrentScreenSize, resources.GetString("_btnCurrentScreenSize.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._btnCurrentScreenSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnCurrentScreenSize.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._btnCurrentScreenSize, resources.GetString("_btnCurrentScreenSize.HelpString"));
        this._btnCurrentScreenSize.Image = ((System.Drawing.Image)(resources.GetObject("_btnCurrentScreenSize.Image")));
        this._btnCurrentScreenSize.Name = "_btnCurrentScreenSize";
        this._hlpProvider.SetShowHelp(this._btnCurrentScreenSize, ((bool)(resources.GetObject("_btnCurrentScreenSize.ShowHelp"))));
        this._btnCurrentScreenSize.Click += new System.EventHandler(this.OnCurrentDisplaySizeBtnClick);
        // 
        // _udHeightPixels
        // 
        resources.ApplyResources(this._udHeightPixels, "_udHeightPixels");
        this._hlpProvider.SetHelpKeyword(this._udHeightPixels, resources.GetString("_udHeightPixels.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._udHeightPixels, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udHeightPixels.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._udHeightPixels, resources.GetString("_udHeightPixels.HelpString"));
        this._udHeightPixels.Name = "_udHeightPixels";
        this._udHeightPixels.Properties.AccessibleDescription = resources.GetString("_udHeightPixels.Properties.AccessibleDescription");
        this._udHeightPixels.Properties.AccessibleName = resources.GetString("_udHeightPixels.Properties.AccessibleName");
        this._udHeightPixels.Properties.AutoHeight = (bool)(resources.GetObject("_udHeightPixels.Properties.AutoHeight"));
        this._udHeightPixels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udHeightPixels.Properties.Buttons")))});
        this._udHeightPixels.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        this._udHeightPixels.Properties.IsFloatValue = false;
        this._udHeightPixels.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        this._udHeightPixels.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udHeightPixels.Properties.Mask.AutoComplete")));
        this._udHeightPixels.Properties.Mask.BeepOnError = (bool)(resources.GetObject("_udHeightPixels.Properties.Mask.BeepOnError"));
        this._udHeightPixels.Properties.Mask.EditMask = resources.GetString("_udHeightPixels.Properties.Mask.EditMask");
        this._udHeightPixels.Properties.Mask.IgnoreMaskBlank = (bool)(resources.GetObject("_udHeightPixels.Properties.Mask.IgnoreMaskBlank"));
        this._udHeightPixels.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udHeightPixels.Properties.Mask.MaskType")));
        this._udHeightPixels.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udHeightPixels.Properties.Mask.PlaceHolder")));
        this._udHeightPixels.Properties.Mask.SaveLiteral = (bool)(resources.GetObject("_udHeightPixels.Properties.Mask.SaveLiteral"));
        this._udHeightPixels.Properties.Mask.ShowPlaceHolders = (bool)(resources.GetObject("_udHeightPixels.Properties.Mask.ShowPlaceHolders"));
        this._udHeightPixels.Properties.Mask.UseMaskAsDisplayFormat = (bool)(resources.GetObject("_udHeightPixels.Properties.Mask.UseMaskAsDisplayFormat"));
        this._udHeightPixels.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this._udHeightPixels.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this._udHeightPixels.Properties.NullValuePrompt = resources.GetString("_udHeightPixels.Properties.NullValuePrompt");
        this._udHeightPixels.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_udHeightPixels.Properties.NullValuePromptShowForEmptyValue"));
        this._hlpProvider.SetShowHelp(this._udHeightPixels, ((bool)(resources.GetObject("_udHeightPixels.ShowHelp"))));
        this._udHeightPixels.ValueChanged += new System.EventHandler(this.OnHeightValueChanged);
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, "label4");
        this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
        this.label4.Name = "label4";
        this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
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
        this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
        this.label1.Name = "label1";
        this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
        // 
        // _udWidthPixels
        // 
        resources.ApplyResources(this._udWidthPixels, "_udWidthPixels");
        this._hlpProvider.SetHelpKeyword(this._udWidthPixels, resources.GetString("_udWidthPixels.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._udWidthPixels, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udWidthPixels.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._udWidthPixels, resources.GetString("_udWidthPixels.HelpString"));
        this._udWidthPixels.Name = "_udWidthPixels";
        this._udWidthPixels.Properties.AccessibleDescription = resources.GetString("_udWidthPixels.Properties.AccessibleDescription");
        this._udWidthPixels.Properties.AccessibleName = resources.GetString("_udWidthPixels.Properties.AccessibleName");
        this._udWidthPixels.Properties.AutoHeight = (bool)(resources.GetObject("_udWidthPixels.Properties.AutoHeight"));
        this._udWidthPixels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udWidthPixels.Properties.Buttons")))});
        this._udWidthPixels.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        this._udWidthPixels.Properties.IsFloatValue = false;
        this._udWidthPixels.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        this._udWidthPixels.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udWidthPixels.Properties.Mask.AutoComplete")));
        this._udWidthPixels.Properties.Mask.BeepOnError = (bool)(resources.GetObject("_udWidthPixels.Properties.Mask.BeepOnError"));
        this._udWidthPixels.Properties.Mask.EditMask = resources.GetString("_udWidthPixels.Properties.Mask.EditMask");
        this._udWidthPixels.Properties.Mask.IgnoreMaskBlank = (bool)(resources.GetObject("_udWidthPixels.Properties.Mask.IgnoreMaskBlank"));
        this._udWidthPixels.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udWidthPixels.Properties.Mask.MaskType")));
        this._udWidthPixels.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udWidthPixels.Properties.Mask.PlaceHolder")));
        this._udWidthPixels.Properties.Mask.SaveLiteral = (bool)(resources.GetObject("_udWidthPixels.Properties.Mask.SaveLiteral"));
        this._udWidthPixels.Properties.Mask.ShowPlaceHolders = (bool)(resources.GetObject("_udWidthPixels.Properties.Mask.ShowPlaceHolders"));
        this._udWidthPixels.Properties.Mask.UseMaskAsDisplayFormat = (bool)(resources.GetObject("_udWidthPixels.Properties.Mask.UseMaskAsDisplayFormat"));
        this._udWidthPixels.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this._udWidthPixels.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this._udWidthPixels.Properties.NullValuePrompt = resources.GetString("_udWidthPixels.Properties.NullValuePrompt");
        this._udWidthPixels.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_udWidthPixels.Properties.NullValuePromptShowForEmptyValue"));
        this._hlpProvider.SetShowHelp(this._udWidthPixels, ((bool)(resources.GetObject("_udWidthPixels.ShowHelp"))));
        this._udWidthPixels.ValueChanged += new System.EventHandler(this.OnWidthValueChanged);
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, "label3");
        this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
        this.label3.Name = "label3";
        this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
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
        this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
        this.label2.Name = "label2";
        this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
        // 
        // _checkMaintainRatio
        // 
        resources.ApplyResources(this._checkMaintainRatio, "_checkMaintainRatio");
        this.tableLayoutPanel1.SetColumnSpan(this._checkMaintainRatio, 2);
        this._hlpProvider.SetHelpKeyword(this._checkMaintainRatio, resources.GetString("_checkMaintainRatio.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._checkMaintainRatio, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkMaintainRatio.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._checkMaintainRatio, resources.GetString("_checkMaintainRatio.HelpString"));
        this._checkMaintainRatio.Name = "_checkMaintainRatio";
        this._checkMaintainRatio.Properties.AccessibleDescription = resources.GetString("_checkMaintainRatio.Properties.AccessibleDescription");
        this._checkMaintainRatio.Properties.AccessibleName = resources.GetString("_checkMaintainRatio.Properties.AccessibleName");
        this._checkMaintainRatio.Properties.AutoHeight = (bool)(resources.GetObject("_checkMaintainRatio.Properties.AutoHeight"));
        this._checkMaintainRatio.Properties.Caption = resources.GetString("_checkMaintainRatio.Properties.Caption");
        this._checkMaintainRatio.Properties.DisplayValueChecked = resources.GetString("_checkMaintainRatio.Properties.DisplayValueChecked");
        this._checkMaintainRatio.Properties.DisplayValueGrayed = resources.GetString("_checkMaintainRatio.Properties.DisplayValueGrayed");
        this._checkMaintainRatio.Properties.DisplayValueUnchecked = resources.GetString("_checkMaintainRatio.Properties.DisplayValueUnchecked");
        this._hlpProvider.SetShowHelp(this._checkMaintainRatio, ((bool)(resources.GetObject("_checkMaintainRatio.ShowHelp"))));
        this._checkMaintainRatio.CheckedChanged += new System.EventHandler(this.OnMaintainRatioCheckedChanged);
        // 
        // _radioSizePixels
        // 
        resources.ApplyResources(this._radioSizePixels, "_radioSizePixels");
        this._hlpProvider.SetHelpKeyword(this._radioSizePixels, resources.GetString("_radioSizePixels.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._radioSizePixels, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSizePixels.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._radioSizePixels, resources.GetString("_radioSizePixels.HelpString"));
        this._radioSizePixels.Name = "_radioSizePixels";
        this._radioSizePixels.Properties.AccessibleDescription = resources.GetString("_radioSizePixels.Properties.AccessibleDescription");
        this._radioSizePixels.Properties.AccessibleName = resources.GetString("_radioSizePixels.Properties.AccessibleName");
        this._radioSizePixels.Properties.AutoHeight = (bool)(resources.GetObject("_radioSizePixels.Properties.AutoHeight"));
        this._radioSizePixels.Properties.AutoWidth = true;
        this._radioSizePixels.Properties.Caption = resources.GetString("_radioSizePixels.Properties.Caption");
        this._radioSizePixels.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this._radioSizePixels.Properties.DisplayValueChecked = resources.GetString("_radioSizePixels.Properties.DisplayValueChecked");
        this._radioSizePixels.Properties.DisplayValueGrayed = resources.GetString("_radioSizePixels.Properties.DisplayValueGrayed");
        this._radioSizePixels.Properties.DisplayValueUnchecked = resources.GetString("_radioSizePixels.Properties.DisplayValueUnchecked");
        this._radioSizePixels.Properties.RadioGroupIndex = 0;
        this._hlpProvider.SetShowHelp(this._radioSizePixels, ((bool)(resources.GetObject("_radioSizePixels.ShowHelp"))));
        this._radioSizePixels.CheckedChanged += new System.EventHandler(this.OnSizeRadioCheckedChanged);
        // 
        // _radioSizeCm
        // 
        resources.ApplyResources(this._radioSizeCm, "_radioSizeCm");
        this._hlpProvider.SetHelpKeyword(this._radioSizeCm, resources.GetString("_radioSizeCm.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._radioSizeCm, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSizeCm.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._radioSizeCm, resources.GetString("_radioSizeCm.HelpString"));
        this._radioSizeCm.Name = "_radioSizeCm";
        this._radioSizeCm.Properties.AccessibleDescription = resources.GetString("_radioSizeCm.Properties.AccessibleDescription");
        this._radioSizeCm.Properties.AccessibleName = resources.GetString("_radioSizeCm.Properties.AccessibleName");
        this._radioSizeCm.Properties.AutoHeight = (bool)(resources.GetObject("_radioSizeCm.Properties.AutoHeight"));
        this._radioSizeCm.Properties.AutoWidth = true;
        this._radioSizeCm.Properties.Caption = resources.GetString("_radioSizeCm.Properties.Caption");
        this._radioSizeCm.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this._radioSizeCm.Properties.DisplayValueChecked = resources.GetString("_radioSizeCm.Properties.DisplayValueChecked");
        this._radioSizeCm.Properties.DisplayValueGrayed = resources.GetString("_radioSizeCm.Properties.DisplayValueGrayed");
        this._radioSizeCm.Properties.DisplayValueUnchecked = resources.GetString("_radioSizeCm.Properties.DisplayValueUnchecked");
        this._radioSizeCm.Properties.RadioGroupIndex = 0;
        this._hlpProvider.SetShowHelp(this._radioSizeCm, ((bool)(resources.GetObject("_radioSizeCm.ShowHelp"))));
        this._radioSizeCm.TabStop = false;
        this._radioSizeCm.CheckedChanged += new System.EventHandler(this.OnSizeRadioCheckedChanged);
        // 
        // _btnSave
        // 
        resources.ApplyResources(this._btnSave, "_btnSave");
        this._hlpProvider.SetHelpKeyword(this._btnSave, resources.GetString("_btnSave.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._btnSave, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnSave.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._btnSave, resources.GetString("_btnSave.HelpString"));
        this._btnSave.Name = "_btnSave";
        this._hlpProvider.SetShowHelp(this._btnSave, ((bool)(resources.GetObject("_btnSave.ShowHelp"))));
        this._btnSave.Click += new System.EventHandler(this.OnSaveBtnClick);
        // 
        // _grpOutput
        // 
        resources.ApplyResources(this._grpOutput, "_grpOutput");
        this._grpOutput.Controls.Add(this.tableLayoutPanel2);
        this._hlpProvider.SetHelpKeyword(this._grpOutput, resources.GetString("_grpOutput.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._grpOutput, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpOutput.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._grpOutput, resources.GetString("_grpOutput.HelpString"));
        this._grpOutput.Name = "_grpOutput";
        this._hlpProvider.SetShowHelp(this._grpOutput, ((bool)(resources.GetObject("_grpOutput.ShowHelp"))));
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
        this.tableLayoutPanel2.Controls.Add(this._radioClipboard, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this._tloFile, 0, 2);
        this.tableLayoutPanel2.Controls.Add(this._radioFile, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this._checkOpenObfuscator, 1, 0);
        this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
        // 
        // _radioClipboard
        // 
        resources.ApplyResources(this._radioClipboard, "_radioClipboard");
        this._hlpProvider.SetHelpKeyword(this._radioClipboard, resources.GetString("_radioClipboard.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._radioClipboard, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioClipboard.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._radioClipboard, resources.GetString("_radioClipboard.HelpString"));
        this._radioClipboard.Name = "_radioClipboard";
        this._radioClipboard.Properties.AccessibleDescription = resources.GetString("_radioClipboard.Properties.AccessibleDescription");
        this._radioClipboard.Properties.AccessibleName = resources.GetString("_radioClipboard.Properties.AccessibleName");
        this._radioClipboard.Properties.AutoHeight = (bool)(resources.GetObject("_radioClipboard.Properties.AutoHeight"));
        this._radioClipboard.Properties.AutoWidth = true;
        this._radioClipboard.Properties.Caption = resources.GetString("_radioClipboard.Properties.Caption");
        this._radioClipboard.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this._radioClipboard.Properties.DisplayValueChecked = resources.GetString("_radioClipboard.Properties.DisplayValueChecked");
        this._radioClipboard.Properties.DisplayValueGrayed = resources.GetString("_radioClipboard.Properties.DisplayValueGrayed");
        this._radioClipboard.Properties.DisplayValueUnchecked = resources.GetString("_radioClipboard.Properties.DisplayValueUnchecked");
        this._radioClipboard.Properties.RadioGroupIndex = 1;
        this._hlpProvider.SetShowHelp(this._radioClipboard, ((bool)(resources.GetObject("_radioClipboard.ShowHelp"))));
        this._radioClipboard.TabStop = false;
        this._radioClipboard.CheckedChanged += new System.EventHandler(this.OnTargetRadioCheckedChanged);
        // 
        // _tloFile
        // 
        resources.ApplyResources(this._tloFile, "_tloFile");
        this.tableLayoutPanel2.SetColumnSpan(this._tloFile, 2);
        this._tloFile.Controls.Add(this._btnBrowse, 4, 0);
        this._tloFile.Controls.Add(this._textFilename, 1, 0);
        this._tloFile.Controls.Add(this._udQuality, 4, 1);
        this._tloFile.Controls.Add(this.label6, 0, 1);
        this._tloFile.Controls.Add(this.label5, 0, 0);
        this._tloFile.Controls.Add(this._comboFormat, 1, 1);
        this._tloFile.Controls.Add(this.label7, 3, 1);
        this._hlpProvider.SetHelpKeyword(this._tloFile, resources.GetString("_tloFile.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._tloFile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tloFile.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._tloFile, resources.GetString("_tloFile.HelpString"));
        this._tloFile.Name = "_tloFile";
        this._hlpProvider.SetShowHelp(this._tloFile, ((bool)(resources.GetObject("_tloFile.ShowHelp"))));
        // 
        // _btnBrowse
        // 
        resources.ApplyResources(this._btnBrowse, "_btnBrowse");
        this._hlpProvider.SetHelpKeyword(this._btnBrowse, resources.GetString("_btnBrowse.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._btnBrowse, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowse.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._btnBrowse, resources.GetString("_btnBrowse.HelpString"));
        this._btnBrowse.Name = "_btnBrowse";
        this._hlpProvider.SetShowHelp(this._btnBrowse, ((bool)(resources.GetObject("_btnBrowse.ShowHelp"))));
        this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
        // 
        // _textFilename
        // 
        resources.ApplyResources(this._textFilename, "_textFilename");
        this._tloFile.SetColumnSpan(this._textFilename, 3);
        this._hlpProvider.SetHelpKeyword(this._textFilename, resources.GetString("_textFilename.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._textFilename, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textFilename.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._textFilename, resources.GetString("_textFilename.HelpString"));
        this._textFilename.Name = "_textFilename";
        this._textFilename.Properties.AccessibleDescription = resources.GetString("_textFilename.Properties.AccessibleDescription");
        this._textFilename.Properties.AccessibleName = resources.GetString("_textFilename.Properties.AccessibleName");
        this._textFilename.Properties.AutoHeight = (bool)(resources.GetObject("_textFilename.Properties.AutoHeight"));
        this._textFilename.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textFilename.Properties.Mask.AutoComplete")));
        this._textFilename.Properties.Mask.BeepOnError = (bool)(resources.GetObject("_textFilename.Properties.Mask.BeepOnError"));
        this._textFilename.Properties.Mask.EditMask = resources.GetString("_textFilename.Properties.Mask.EditMask");
        this._textFilename.Properties.Mask.IgnoreMaskBlank = (bool)(resources.GetObject("_textFilename.Properties.Mask.IgnoreMaskBlank"));
        this._textFilename.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textFilename.Properties.Mask.MaskType")));
        this._textFilename.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textFilename.Properties.Mask.PlaceHolder")));
        this._textFilename.Properties.Mask.SaveLiteral = (bool)(resources.GetObject("_textFilename.Properties.Mask.SaveLiteral"));
        this._textFilename.Properties.Mask.ShowPlaceHolders = (bool)(resources.GetObject("_textFilename.Properties.Mask.ShowPlaceHolders"));
        this._textFilename.Properties.Mask.UseMaskAsDisplayFormat = (bool)(resources.GetObject("_textFilename.Properties.Mask.UseMaskAsDisplayFormat"));
        this._textFilename.Properties.NullValuePrompt = resources.GetString("_textFilename.Properties.NullValuePrompt");
        this._textFilename.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_textFilename.Properties.NullValuePromptShowForEmptyValue"));
        this._hlpProvider.SetShowHelp(this._textFilename, ((bool)(resources.GetObject("_textFilename.ShowHelp"))));
        // 
        // _udQuality
        // 
        resources.ApplyResources(this._udQuality, "_udQuality");
        this._hlpProvider.SetHelpKeyword(this._udQuality, resources.GetString("_udQuality.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._udQuality, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udQuality.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._udQuality, resources.GetString("_udQuality.HelpString"));
        this._udQuality.Name = "_udQuality";
        this._udQuality.Properties.AccessibleDescription = resources.GetString("_udQuality.Properties.AccessibleDescription");
        this._udQuality.Properties.AccessibleName = resources.GetString("_udQuality.Properties.AccessibleName");
        this._udQuality.Properties.AutoHeight = (bool)(resources.GetObject("_udQuality.Properties.AutoHeight"));
        this._udQuality.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udQuality.Properties.Buttons")))});
        this._udQuality.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        this._udQuality.Properties.IsFloatValue = false;
        this._udQuality.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        this._udQuality.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udQuality.Properties.Mask.AutoComplete")));
        this._udQuality.Properties.Mask.BeepOnError = (bool)(resources.GetObject("_udQuality.Properties.Mask.BeepOnError"));
        this._udQuality.Properties.Mask.EditMask = resources.GetString("_udQuality.Properties.Mask.EditMask");
        this._udQuality.Properties.Mask.IgnoreMaskBlank = (bool)(resources.GetObject("_udQuality.Properties.Mask.IgnoreMaskBlank"));
        this._udQuality.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udQuality.Properties.Mask.MaskType")));
        this._udQuality.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udQuality.Properties.Mask.PlaceHolder")));
        this._udQuality.Properties.Mask.SaveLiteral = (bool)(resources.GetObject("_udQuality.Properties.Mask.SaveLiteral"));
        this._udQuality.Properties.Mask.ShowPlaceHolders = (bool)(resources.GetObject("_udQuality.Properties.Mask.ShowPlaceHolders"));
        this._udQuality.Properties.Mask.UseMaskAsDisplayFormat = (bool)(resources.GetObject("_udQuality.Properties.Mask.UseMaskAsDisplayFormat"));
        this._udQuality.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
        this._udQuality.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this._udQuality.Properties.NullValuePrompt = resources.GetString("_udQuality.Properties.NullValuePrompt");
        this._udQuality.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_udQuality.Properties.NullValuePromptShowForEmptyValue"));
        this._hlpProvider.SetShowHelp(this._udQuality, ((bool)(resources.GetObject("_udQuality.ShowHelp"))));
        // 
        // label6
        // 
        resources.ApplyResources(this.label6, "label6");
        this.label6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.DisabledImage")));
        this.label6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label6.Appearance.Font")));
        this.label6.Appearance.FontSizeDelta = ((int)(resources.GetObject("label6.Appearance.FontSizeDelta")));
        this.label6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label6.Appearance.FontStyleDelta")));
        this.label6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label6.Appearance.GradientMode")));
        this.label6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.HoverImage")));
        this.label6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.Image")));
        this.label6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
        this.label6.Name = "label6";
        this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
        // 
        // label5
        // 
        resources.ApplyResources(this.label5, "label5");
        this.label5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.DisabledImage")));
        this.label5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label5.Appearance.Font")));
        this.label5.Appearance.FontSizeDelta = ((int)(resources.GetObject("label5.Appearance.FontSizeDelta")));
        this.label5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label5.Appearance.FontStyleDelta")));
        this.label5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label5.Appearance.GradientMode")));
        this.label5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.HoverImage")));
        this.label5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.Image")));
        this.label5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
        this.label5.Name = "label5";
        this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
        // 
        // _comboFormat
        // 
        resources.ApplyResources(this._comboFormat, "_comboFormat");
        this._hlpProvider.SetHelpKeyword(this._comboFormat, resources.GetString("_comboFormat.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._comboFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboFormat.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._comboFormat, resources.GetString("_comboFormat.HelpString"));
        this._comboFormat.Name = "_comboFormat";
        this._comboFormat.Properties.AccessibleDescription = resources.GetString("_comboFormat.Properties.AccessibleDescription");
        this._comboFormat.Properties.AccessibleName = resources.GetString("_comboFormat.Properties.AccessibleName");
        this._comboFormat.Properties.AutoHeight = (bool)(resources.GetObject("_comboFormat.Properties.AutoHeight"));
        this._comboFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboFormat.Properties.Buttons")))});
        this._comboFormat.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        this._comboFormat.Properties.NullValuePrompt = resources.GetString("_comboFormat.Properties.NullValuePrompt");
        this._comboFormat.Properties.NullValuePromptShowForEmptyValue = (bool)(resources.GetObject("_comboFormat.Properties.NullValuePromptShowForEmptyValue"));
        this._comboFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this._hlpProvider.SetShowHelp(this._comboFormat, ((bool)(resources.GetObject("_comboFormat.ShowHelp"))));
        this._comboFormat.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFormatIndexChanged);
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
        this._hlpProvider.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
        this.label7.Name = "label7";
        this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
        // 
        // _radioFile
        // 
        resources.ApplyResources(this._radioFile, "_radioFile");
        this._hlpProvider.SetHelpKeyword(this._radioFile, resources.GetString("_radioFile.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._radioFile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioFile.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._radioFile, resources.GetString("_radioFile.HelpString"));
        this._radioFile.Name = "_radioFile";
        this._radioFile.Properties.AccessibleDescription = resources.GetString("_radioFile.Properties.AccessibleDescription");
        this._radioFile.Properties.AccessibleName = resources.GetString("_radioFile.Properties.AccessibleName");
        this._radioFile.Properties.AutoHeight = (bool)(resources.GetObject("_radioFile.Properties.AutoHeight"));
        this._radioFile.Properties.AutoWidth = true;
        this._radioFile.Properties.Caption = resources.GetString("_radioFile.Properties.Caption");
        this._radioFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this._radioFile.Properties.DisplayValueChecked = resources.GetString("_radioFile.Properties.DisplayValueChecked");
        this._radioFile.Properties.DisplayValueGrayed = resources.GetString("_radioFile.Properties.DisplayValueGrayed");
        this._radioFile.Properties.DisplayValueUnchecked = resources.GetString("_radioFile.Properties.DisplayValueUnchecked");
        this._radioFile.Properties.RadioGroupIndex = 1;
        this._hlpProvider.SetShowHelp(this._radioFile, ((bool)(resources.GetObject("_radioFile.ShowHelp"))));
        this._radioFile.CheckedChanged += new System.EventHandler(this.OnTargetRadioCheckedChanged);
        // 
        // _checkOpenObfuscator
        // 
        resources.ApplyResources(this._checkOpenObfuscator, "_checkOpenObfuscator");
        this._hlpProvider.SetHelpKeyword(this._checkOpenObfuscator, resources.GetString("_checkOpenObfuscator.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._checkOpenObfuscator, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkOpenObfuscator.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._checkOpenObfuscator, resources.GetString("_checkOpenObfuscator.HelpString"));
        this._checkOpenObfuscator.Name = "_checkOpenObfuscator";
        this._checkOpenObfuscator.Properties.AccessibleDescription = resources.GetString("_checkOpenObfuscator.Properties.AccessibleDescription");
        this._checkOpenObfuscator.Properties.AccessibleName = resources.GetString("_checkOpenObfuscator.Properties.AccessibleName");
        this._checkOpenObfuscator.Properties.AutoHeight = (bool)(resources.GetObject("_checkOpenObfuscator.Properties.AutoHeight"));
        this._checkOpenObfuscator.Properties.Caption = resources.GetString("_checkOpenObfuscator.Properties.Caption");
        this._checkOpenObfuscator.Properties.DisplayValueChecked = resources.GetString("_checkOpenObfuscator.Properties.DisplayValueChecked");
        this._checkOpenObfuscator.Properties.DisplayValueGrayed = resources.GetString("_checkOpenObfuscator.Properties.DisplayValueGrayed");
        this._checkOpenObfuscator.Properties.DisplayValueUnchecked = resources.GetString("_checkOpenObfuscator.Properties.DisplayValueUnchecked");
        this._hlpProvider.SetShowHelp(this._checkOpenObfuscator, ((bool)(resources.GetObject("_checkOpenObfuscator.ShowHelp"))));
        // 
        // ScreenshotForm
        // 
        this.AcceptButton = this._btnSave;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this._grpOutput);
        this.Controls.Add(this._btnSave);
        this.Controls.Add(this._grpSize);
        this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
        this.Name = "ScreenshotForm";
        this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.Controls.SetChildIndex(this._grpSize, 0);
        this.Controls.SetChildIndex(this._btnSave, 0);
        this.Controls.SetChildIndex(this._grpOutput, 0);
        ((System.ComponentModel.ISupportInitialize)(this._grpSize)).EndInit();
        this._grpSize.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this._tloCmSize.ResumeLayout(false);
        this._tloCmSize.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._udHeightCm.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._udWidthCm.Properties)).EndInit();
        this._tloPixelSize.ResumeLayout(false);
        this._tloPixelSize.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._udHeightPixels.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._udWidthPixels.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._checkMaintainRatio.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._radioSizePixels.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._radioSizeCm.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._grpOutput)).EndInit();
        this._grpOutput.ResumeLayout(false);
        this.tableLayoutPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._radioClipboard.Properties)).EndInit();
        this._tloFile.ResumeLayout(false);
        this._tloFile.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._textFilename.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._udQuality.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._comboFormat.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._radioFile.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._checkOpenObfuscator.Properties)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    #region Private fields

    /// <summary>
    /// Width divided by height in the active unit. It is set in OnFormLoad, by the current-size
    /// button and when the ratio box is checked.
    /// </summary>
    private float _fAspectRatio;
    /// <summary>
    /// Set by OnHeightValueChanged before it writes the width, so the width handler skips that one
    /// echo.
    /// </summary>
    private bool _bHeightChanged;
    /// <summary>
    /// Set by OnWidthValueChanged before it writes the height, so the height handler skips that one
    /// echo.
    /// </summary>
    private bool _bWidthChanged;
    /// <summary>
    /// Checked by the size, ratio, target and value handlers and by UpdateUi; while it is true,
    /// value changes made in code are not processed.
    /// </summary>
    private bool _bUpdating;
    private readonly string _strSaveBtnText;
    /// <summary>
    /// Render size from the constructor, fixed for the life of the dialog.
    /// </summary>
    private readonly Size _sizeRender;
    
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.GroupControl _grpSize;
    private DevExpress.XtraEditors.LabelControl label1;
    private DevExpress.XtraEditors.LabelControl label2;
    private DevExpress.XtraEditors.SimpleButton _btnSave;
    private DevExpress.XtraEditors.CheckEdit _checkMaintainRatio;
    private DevExpress.XtraEditors.LabelControl label4;
    private DevExpress.XtraEditors.LabelControl label3;
    private DevExpress.XtraEditors.GroupControl _grpOutput;
    private DevExpress.XtraEditors.ComboBoxEdit _comboFormat;
    private DevExpress.XtraEditors.LabelControl label7;
    private DevExpress.XtraEditors.LabelControl label6;
    private DevExpress.XtraEditors.TextEdit _textFilename;
    private DevExpress.XtraEditors.SimpleButton _btnBrowse;
    private DevExpress.XtraEditors.LabelControl label5;
    private DevExpress.XtraEditors.CheckEdit _radioFile;
    private DevExpress.XtraEditors.CheckEdit _radioClipboard;
    private DevExpress.XtraEditors.CheckEdit _radioSizeCm;
    private DevExpress.XtraEditors.LabelControl label8;
    private DevExpress.XtraEditors.LabelControl label9;
    private DevExpress.XtraEditors.LabelControl label10;
    private DevExpress.XtraEditors.LabelControl label11;
    private DevExpress.XtraEditors.CheckEdit _radioSizePixels;
    private DevExpress.XtraEditors.SimpleButton _btnCurrentScreenSize;
    private DevExpress.XtraEditors.CheckEdit _checkOpenObfuscator;
    private DevExpress.XtraEditors.SpinEdit _udHeightCm;
    private DevExpress.XtraEditors.SpinEdit _udWidthCm;
    /// <summary>
    /// The pixel fields take whole values from 10 to 4096, the bounds used for clamping in the
    /// ratio handlers.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit _udHeightPixels;
    private DevExpress.XtraEditors.SpinEdit _udWidthPixels;
    private DevExpress.XtraEditors.SpinEdit _udQuality;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel _tloCmSize;
    private System.Windows.Forms.TableLayoutPanel _tloPixelSize;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel _tloFile;

    #endregion

    #region Private constants

    #region Convertion factors

    /// <summary>
    /// Inverse of 2.54 cm per inch, so cm * 0.393700787 * 96 gives pixels; 2.54 cm becomes 96
    /// pixels.
    /// </summary>
    private const decimal CentimerToInchFactor = 0.393700787M;
    /// <summary>
    /// Centimetres per inch; the pixel-to-centimetre conversions in this class write the same value
    /// as the 2.54M literal.
    /// </summary>
    private const decimal InchToCentimerFactor = 2.54M;

    #endregion

    #endregion
}
