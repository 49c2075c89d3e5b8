/*
 * Applies each setting to the running program as soon as its control changes, rather than on
 * closing the form. Render options such as antialiasing, sky, background colour, point capture,
 * focus and database access go to AlvoZoNET. Toolbar options go to the BarManager handed in by the
 * caller. Shortcut keys and the theme name go into the AlvoZoSettings instance, and file and URL
 * associations go through RegistryHelper. Most AlvoZoNET handlers return early while _bUpdating is
 * true, and they log and show any exception instead of letting it escape the event.
 */
using System;
using System.Windows.Forms;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML;
using AlvoZo.XML.Applications;
using log4net;
using Shared.UI;
using Shared.UI.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace AlvoZo.UI.Forms
{
    /// <summary>
    /// The main configuration where most application settings can be set.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ConfigurationForm : TemplateDialogForm
    {
        #region Members

        /// <summary>
        /// Created once and reused by OnShortcutKeyDown to turn a stored Keys value into the text
        /// shown in a shortcut box.
        /// </summary>
        private readonly KeysConverter _converter;
        /// <summary>
        /// When true, the handlers that check it return at once, so control values set by code are
        /// not sent to AlvoZoNET or the BarManager. The association, shortcut and theme handlers do
        /// not check it.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// May be null; the two toolbar handlers test for null before use, so a form built without
        /// a bar manager ignores those options.
        /// </summary>
        private readonly BarManager _mgrBar;

        #endregion

        #region Constructors

        /// <summary> 
        /// Constructor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ConfigurationForm(BarManager mgrBar)
        {
            // Designer controls must exist before the fields below are set, because the handlers
            // they raise read those fields.
            InitializeComponent();
            _converter = new KeysConverter();
            _mgrBar = mgrBar;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the status of the associations labels and buttons.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateAssociationStatus()
        {
            // Each button is enabled only when the association is missing and the process has
            // admin rights. For example, unassociated models with no admin rights give a disabled
            // button and the "not associated" label. RegistryHelper is queried again for each
            // pair, so the buttons and labels show the state at the time of the call.
            _btnAssociateModels.Enabled = !RegistryHelper.AreModelsAssociated() && RegistryHelper.HasAdminRights();
            _lblModelsStatus.Text = RegistryHelper.AreModelsAssociated() ? Resources.strAssociated : Resources.strNotAssociated;

            _btnAssociateProjects.Enabled = !RegistryHelper.IsProjectAssociated() && RegistryHelper.HasAdminRights();
            _lblProjectsStatus.Text = RegistryHelper.IsProjectAssociated() ? Resources.strAssociated : Resources.strNotAssociated;

            _btnAssociationUrl.Enabled = !RegistryHelper.IsUrlAssociated() && RegistryHelper.HasAdminRights();
            _lblUrlStatus.Text = RegistryHelper.IsUrlAssociated() ? Resources.strAssociated : Resources.strNotAssociated;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Event handler. Called on the antialiasing value change
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnAntialiasingValueChanged(object sender, EventArgs e)
        {
            // Skips the engine call while controls are being filled by code, so loading values
            // does not write them back.
            if (_bUpdating)
                return;

            try
            {
                // The track bar position is passed through unchanged as the level; any range limit
                // comes from the control's Minimum and Maximum.
                int nLevel = _trackAntialiasing.Value;
                AlvoZoNET.SetMode((int)AlvoZoNET.ModeType.Antialiasing, nLevel);
            }
            catch (Exception ex)
            {
                // The logger is looked up per failure for the runtime type. The dialog is owned by
                // this form, so it stays on top of the configuration window.
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler. Called on the show sky check box checked change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnShowSkyCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The flag is sent as an integer, 1 for checked and 0 for cleared.
                AlvoZoNET.SetVisible((int)AlvoZoNET.ObjectType.Sky, _checkShowSky.Checked ? 1 : 0);
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler. Called on the selected sky index change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnSelectedSkyIndexChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Sends the zero-based list position, so the combo items must stay in the order
                // the sky mode values expect. The first entry sends 0, and no selection sends -1.
                AlvoZoNET.SetMode((int)AlvoZoNET.ModeType.Sky, _comboSky.SelectedIndex);
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler. Called on the background color edit value change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnBackgroundColorEditValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Only the RGB channels of the picked colour are used. A pick of (10, 20, 30)
                // becomes SetColor(Background, 10, 20, 30, 255), always fully opaque.
                System.Drawing.Color color = _cpeBackground.Color;
                AlvoZoNET.SetColor((int)AlvoZoNET.ColorType.Background, color.R, color.G, color.B, 255);
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler. Called on the large menus and toolbars check box checked change.
        /// </summary>
        private void OnLargeMenusAndToolbarsCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating || _mgrBar == null)
                return;

            // Changes the icon size for every bar the manager controls, not only the bars on this
            // form.
            _mgrBar.Controller.PropertiesBar.LargeIcons = _checkLargeMenuesAndToolbars.Checked;
        }

        /// <summary>
        /// Event handler. Called on the allow toolbar customization check box changed.
        /// </summary>
        private void OnAllowToolbarCustomizationCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating || _mgrBar == null)
                return;

            // Takes effect at once on the shared BarManager; no exception handling, because no
            // AlvoZoNET call is made.
            _mgrBar.AllowQuickCustomization = _checkAllowToolbarCustomization.Checked;
        }

        /// <summary>
        /// Event handler. Called on the focus cursor in 3D on mouse over check box checked change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnFocus3dViewOnMouseOverCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Sends 1 or 0, using the mode value as the object id for SetVisible.
                AlvoZoNET.SetVisible((int)AlvoZoNET.ModeType.FocusOnMouseOver, _checkFocus3dOnMouseOver.Checked ? 1 : 0);
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// On click handler. Called when associate project button is pressed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnAssociateProjectBtnClick(object sender, EventArgs e)
        {
            // Associating changes what RegistryHelper reports, so the status refresh must follow
            // it to disable the button and relabel the status.
            RegistryHelper.AssociateProject();
            UpdateAssociationStatus();
        }

        /// <summary>
        /// On click handler. Called when associate URL button is pressed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnAssociateUrlBtnClick(object sender, EventArgs e)
        {
            // Same pattern as the project association: write first, then refresh the buttons and
            // labels.
            RegistryHelper.AssociateUrl();
            UpdateAssociationStatus();
        }

        /// <summary>
        /// On click handler. Called when associate models button is pressed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnAssociateModelsBtnClick(object sender, EventArgs e)
        {
            // Refreshing afterwards also covers a failed attempt, because the labels reflect
            // whatever the registry then reports.
            RegistryHelper.AssociateModels();
            UpdateAssociationStatus();
        }

        /// <summary>
        /// On key down handler. Called when a key is pressed in a shortcut text edit.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void OnShortcutKeyDown(object sender, KeyEventArgs e)
        {
            // Both flags are set so the pressed key is not typed into the edit box. The box text
            // then comes only from the converter output at the end.
            e.Handled = true;
            e.SuppressKeyPress = true;

            // The same handler serves every shortcut box, and the sender tells which setting to
            // change; a non-TextEdit sender throws on this cast.
            TextEdit tbCtrl = (TextEdit) sender;
            AlvoZoSettings instance = AlvoZoSettings.GetInstance();

            // KeyCode carries no modifier bits, so only single keys are stored, and Ctrl+S is
            // treated like S.
            Keys vkCode = e.KeyCode;
            if (e.KeyValue >= 65 && e.KeyValue <= 90) // 'a' - 'z'
                vkCode = (Keys) (65 + (e.KeyValue - 65));

            // A key is refused when it already belongs to any shortcut, including this box's own,
            // or when it is not a letter, digit or numpad digit. The final tests then make +, -,
            // *, / and the four arrows count as free in every case, so they are stored even if
            // another shortcut already holds them. For example, F5 is refused, and so is a letter
            // already used elsewhere.
            bool bAssigned = (vkCode == instance.NextPanoramicImageShortcut || vkCode == instance.PreviousPanoramicImageShortcut ||
                vkCode == instance.ExitPanoramicImageModeShortcut || vkCode == instance.StartMeasurementShortcut ||
                vkCode == instance.CreateObjectShortcut || vkCode == instance.RepeatMeasurementShortcut ||
                vkCode == instance.RepeatObjectShortcut || vkCode == instance.CreateFeatureShortcut ||
                vkCode == instance.RepeatFeatureShortcut || vkCode == instance.RefreshVectorDataShortcut ||
                vkCode == instance.ScreenshotShortcut || vkCode == instance.StartFlashMeasurementShortcut ||
                (vkCode < Keys.A || vkCode > Keys.Z) && // 'a' - 'z'
                (vkCode < Keys.D0 || e.KeyCode > Keys.D9) && // 0 - 9
                (vkCode < Keys.NumPad0 || vkCode > Keys.NumPad9)) && // numpad 0 - numpad 9
                vkCode != Keys.Add && vkCode != Keys.Subtract && vkCode != Keys.Multiply && vkCode != Keys.Divide &&
                vkCode != Keys.Left && vkCode != Keys.Right && vkCode != Keys.Up && vkCode != Keys.Down;

            // On refusal the setting is left as it was and its current key is shown again;
            // otherwise the new key is stored and shown. The assignment inside the conditional
            // both updates the setting and yields the value for vkCode.
            if (tbCtrl == _textNextPanoramaShortcut)
                vkCode = bAssigned ? instance.NextPanoramicImageShortcut : instance.NextPanoramicImageShortcut = e.KeyCode;
            else if (tbCtrl == _textPreviousPanoramaShortcut)
                vkCode = bAssigned ? instance.PreviousPanoramicImageShortcut : instance.PreviousPanoramicImageShortcut = e.KeyCode;
            else if (tbCtrl == _textExitPanoramaShortcut)
                vkCode = bAssigned ? instance.ExitPanoramicImageModeShortcut : instance.ExitPanoramicImageModeShortcut = e.KeyCode;
            else if (tbCtrl == _textStartMeasurementShortcut)
                vkCode = bAssigned ? instance.StartMeasurementShortcut : instance.StartMeasurementShortcut = e.KeyCode;
            else if (tbCtrl == _textStartFlashMeasurementShortcut)
                vkCode = bAssigned ? instance.StartFlashMeasurementShortcut : instance.StartFlashMeasurementShortcut = e.KeyCode;
            else if (tbCtrl == _textCreateObjectShortcut)
                vkCode = bAssigned ? instance.CreateObjectShortcut : instance.CreateObjectShortcut = e.KeyCode;
            else if (tbCtrl == _textRepeatMeasurementShortcut)
                vkCode = bAssigned ? instance.RepeatMeasurementShortcut : instance.RepeatMeasurementShortcut = e.KeyCode;
            else if (tbCtrl == _textRepeatObjectShortcut)
                vkCode = bAssigned ? instance.RepeatObjectShortcut : instance.RepeatObjectShortcut = e.KeyCode;
            else if (tbCtrl == _textCreateFeatureShortcut)
                vkCode = bAssigned ? instance.CreateFeatureShortcut : instance.CreateFeatureShortcut = e.KeyCode;
            else if (tbCtrl == _textRepeatFeatureShortcut)
                vkCode = bAssigned ? instance.RepeatFeatureShortcut : instance.RepeatFeatureShortcut = e.KeyCode;
            else if (tbCtrl == _textRefreshVectorDataShortcut)
                vkCode = bAssigned ? instance.RefreshVectorDataShortcut : instance.RefreshVectorDataShortcut = e.KeyCode;
            else 
                vkCode = bAssigned ? instance.ScreenshotShortcut : instance.ScreenshotShortcut = e.KeyCode;

            // Shows the converter's name for the key, such as "F5", rather than the typed
            // character.
            tbCtrl.Text = _converter.ConvertToString(vkCode);
        }

        /// <summary>
        /// Event handler. Called on the point capture check box checked change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnPointCaptureModeCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The first checked option wins, in the order near cursor, near camera,
                // interpolated. If none is checked, no mode is sent and the engine keeps its
                // previous mode.
                if (_checkPointCaptureNearCursor.Checked)
                    AlvoZoNET.SetMode((int) AlvoZoNET.ModeType.PointCapture,
                        (int) AlvoZoNET.PointCaptureMode.NearCursor);
                else if (_checkPointCaptureNearCamera.Checked)
                    AlvoZoNET.SetMode((int) AlvoZoNET.ModeType.PointCapture,
                        (int) AlvoZoNET.PointCaptureMode.NearCamera);
                else if (_checkPointCaptureInterpolated.Checked)
                    AlvoZoNET.SetMode((int) AlvoZoNET.ModeType.PointCapture,
                        (int) AlvoZoNET.PointCaptureMode.Interpolated);
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler. Called on the exclusive database access check box checked change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnExclusiveDatabaseAccessCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Like the focus option, the setting goes through SetVisible with a mode value and
                // 1 or 0.
                AlvoZoNET.SetVisible((int) AlvoZoNET.ModeType.ExclusiveAccessToDatabase,
                    _checkExclusiveDatabaseAccess.Checked ? 1 : 0);
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler. Called when a theme gallery item got checked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        private void OnThemeGalleryItemCheckedChanged(object sender, DevExpress.XtraBars.Ribbon.GalleryItemEventArgs e)
        {
            // Stores the gallery item's caption as the skin name, so captions must match skin
            // names. There is no _bUpdating guard here, so checking an item from code also writes
            // the setting.
            AlvoZoSettings.GetInstance().SkinName = e.Item.Caption;
        }

        #endregion
    }
}
