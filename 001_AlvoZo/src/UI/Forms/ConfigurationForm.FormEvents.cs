/*
 * Fills the configuration dialog's controls when it loads and copies part of their values back
 * into the application settings when it closes. On load, OnFormLoad reads the settings object
 * returned by GetInstance for shortcut texts, checkbox states and stored types. It fills each type
 * combo with wrapped enum values and selects the item whose type matches the stored one. It also
 * queries the native NET.AlvoZoNET layer for view colour, sky, antialiasing and point capture
 * state. The _bUpdating flag stays raised for the whole load, and OnFormClosing later writes the
 * combo selections and settings checkboxes back to the same kind of settings object.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;

namespace AlvoZo.UI.Forms
{
    public partial class ConfigurationForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        /// <summary>
        /// Runs once when the form loads. Every step sits in one try block, so the first exception
        /// skips all later steps: the controls after the failing line keep whatever state the
        /// designer gave them, and the dialog still opens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormLoad(System.Object sender, System.EventArgs e)
        {
            XML.Applications.AlvoZoSettings pSettings;

            // The same GetInstance call is made again in OnFormClosing, so load and close both
            // work against the settings object it returns.
            pSettings = XML.Applications.AlvoZoSettings.GetInstance();
            // Raised before any control is touched and lowered only in the finally block, so it
            // stays set while every value below is assigned programmatically and is reset even
            // when loading fails.
            this._bUpdating = true;

            try
            {
                // Runs first under the raised flag; if it throws, none of the shortcut, combo or
                // checkbox values below are loaded.
                UpdateAssociationStatus();
                // Each stored shortcut value goes through the shared _converter to become display
                // text; OnFormClosing never converts these texts back.
                _textNextPanoramaShortcut.Text = _converter.ConvertToString(pSettings.NextPanoramicImageShortcut);
                _textPreviousPanoramaShortcut.Text = _converter.ConvertToString(pSettings.PreviousPanoramicImageShortcut);
                _textExitPanoramaShortcut.Text = _converter.ConvertToString(pSettings.ExitPanoramicImageModeShortcut);
                _textStartMeasurementShortcut.Text = _converter.ConvertToString(pSettings.StartMeasurementShortcut);
                _textStartFlashMeasurementShortcut.Text = _converter.ConvertToString(pSettings.StartFlashMeasurementShortcut);
                _textRepeatMeasurementShortcut.Text = _converter.ConvertToString(pSettings.RepeatMeasurementShortcut);
                _textCreateObjectShortcut.Text = _converter.ConvertToString(pSettings.CreateObjectShortcut);
                _textRepeatObjectShortcut.Text = _converter.ConvertToString(pSettings.RepeatObjectShortcut); ;
                _textCreateFeatureShortcut.Text = _converter.ConvertToString(pSettings.CreateFeatureShortcut);
                _textRepeatFeatureShortcut.Text = _converter.ConvertToString(pSettings.RepeatFeatureShortcut);
                _textRefreshVectorDataShortcut.Text = _converter.ConvertToString(pSettings.RefreshVectorDataShortcut);
                _textScreenshotShortcut.Text = _converter.ConvertToString(pSettings.ScreenshotShortcut);

                // Eleven measurement types are offered as start types, each wrapped so the combo
                // can show it while the raw enum stays reachable through the wrapper's Type
                // property.
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Tacheometry));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.MinimumDistanceLocation3D));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.AngularMeasurement));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Distance));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.MinimumDistance));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Multitemporal));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.OrientationBox));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Polygon));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Circle));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.ThreeDPolygon));
                _comboMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Prism));

                // Picks the first wrapper whose Type equals the stored start type and stops. If no
                // item matches, this loop selects nothing, and OnFormClosing then leaves the
                // stored value unchanged.
                foreach (Utils.MeasurementTypeWrapper pWrapper in _comboMeasurementType.Properties.Items)
                {
                    if (pWrapper.Type == pSettings.StartMeasurementType)
                    {
                        _comboMeasurementType.SelectedItem = pWrapper;
                        break;
                    }
                }

                // The flash measurement combo offers a narrower list of five types, all of which
                // also appear in the start measurement list above.
                _comboFlashMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Distance));
                _comboFlashMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.MinimumDistance));
                _comboFlashMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Multitemporal));
                _comboFlashMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.OrientationBox));
                _comboFlashMeasurementType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.ThreeDPolygon));

                // Uses the same matching rule as the start measurement combo, but compares against
                // StartFlashMeasurementType.
                foreach (Utils.MeasurementTypeWrapper pWrapper in _comboFlashMeasurementType.Properties.Items)
                {
                    if (pWrapper.Type == pSettings.StartFlashMeasurementType)
                    {
                        _comboFlashMeasurementType.SelectedItem = pWrapper;
                        break;
                    }
                }

                // These six object types are always offered, whatever the license state.
                _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.StandardText));
                _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.Circle));
                _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.Rectangle));
                _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.Line));
                _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.CircleSegment));
                _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.Polygon));

                // Another 28 coloured text, cross, circle, rectangle and line types are appended
                // only when this license check returns true. Without that feature the combo holds
                // just the six basic types.
                if (Program.LicenseClient.CheckFeature(global::Global.Constants.FunctionalityID.ID_Interpreter_PointCloud, false))
                {
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.PointCloudText));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenText));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedText));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.YellowText));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueText));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedSolidCross));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenSolidCross));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueSolidCross));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.YellowSolidCross));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedSolidCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenSolidCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueSolidCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.YellowSolidCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedOutlineCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenOutlineCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueOutlineCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.YellowOutlineCircle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedSolidRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenSolidRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueSolidRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.YellowSolidRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedOutlineRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenOutlineRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueOutlineRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.YellowOutlineRectangle));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.RedLine));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.GreenLine));
                    _comboObjectType.Properties.Items.Add(new Utils.ObjectTypeWrapper(global::Global.Types.Object.ObjectType.BlueLine));
                }

                // The selection is made after the optional items have been added, so a stored
                // coloured type can only be matched when the license check above passed.
                foreach (Utils.ObjectTypeWrapper pWrapper in _comboObjectType.Properties.Items)
                {
                    if (pWrapper.Type == pSettings.CreateObjectType)
                    {
                        _comboObjectType.SelectedItem = pWrapper;
                        break;
                    }
                }

                // Unlike the other combos, this one holds the ObjectInsertMode enum values
                // themselves, not wrapper objects, so the combo shows each value's own text.
                _comboObjectPosition.Properties.Items.Add(XML.Projects.AlvoZoProject.ObjectInsertMode.CameraView);
                _comboObjectPosition.Properties.Items.Add(XML.Projects.AlvoZoProject.ObjectInsertMode.LastMeasurement);
                _comboObjectPosition.Properties.Items.Add(XML.Projects.AlvoZoProject.ObjectInsertMode.TwoMeasurements);
                _comboObjectPosition.Properties.Items.Add(XML.Projects.AlvoZoProject.ObjectInsertMode.ThreeMeasurements);

                // The loop variable unboxes each item back to the enum, and == compares the enum
                // values, so the stored mode selects its matching item.
                foreach (XML.Projects.AlvoZoProject.ObjectInsertMode eValue in _comboObjectPosition.Properties.Items)
                {
                    if (eValue == pSettings.CreateObjectPosition)
                    {
                        _comboObjectPosition.SelectedItem = eValue;
                        break;
                    }
                }

                // The feature type list has nine entries. It mixes types shared with the
                // measurement list, such as Tacheometry and Polygon, with types that appear only
                // here, such as Polyline, ThreeDPolyline and GotoPosition3D.
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Tacheometry));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.MinimumDistanceLocation3D));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Polyline));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.ThreeDPolyline));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.GotoPosition3D));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.ThreeDPolygon));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Polygon));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Circle));
                _comboFeatureType.Properties.Items.Add(new Utils.MeasurementTypeWrapper(Global.Types.Measurement.MeasurementType.Prism));

                // Matches against CreateFeatureType, using the same first-match-and-stop rule as
                // the other type combos.
                foreach (Utils.MeasurementTypeWrapper pWrapper in _comboFeatureType.Properties.Items)
                {
                    if (pWrapper.Type == pSettings.CreateFeatureType)
                    {
                        _comboFeatureType.SelectedItem = pWrapper;
                        break;
                    }
                }

                // Each of these five checkboxes mirrors one boolean setting, and OnFormClosing
                // writes each of them back.
                _checkShowScreenshotConfirmation.Checked = pSettings.ShowScreenshotDoneConfirmation;
                _checkShowTipsOnStartup.Checked = pSettings.ShowTipsOnStartup;
                _checkShowVersionHintsOnStartup.Checked = pSettings.ShowVersionHintsOnStartup;
                _checkShowProjectHints.Checked = pSettings.ShowProjectToolHints;
                _checkShowMapExportConfirmation.Checked = pSettings.ShowMapExportDoneConfirmation;

                // Without a bar manager, the two toolbar checkboxes are disabled and left at their
                // designer state instead of being loaded.
                if (_mgrBar != null)
                {
                    _checkLargeMenuesAndToolbars.Checked = _mgrBar.Controller.PropertiesBar.LargeIcons;
                    _checkAllowToolbarCustomization.Checked = _mgrBar.AllowQuickCustomization;
                }
                else
                {
                    _checkLargeMenuesAndToolbars.Enabled = false;
                    _checkAllowToolbarCustomization.Enabled = false;
                }

                // Hands the skin gallery to the DevExpress skin helper, which fills it with the
                // available skins.
                SkinHelper.InitSkinGallery(_gallerySkins);

                // The native IsVisible call returns an int, and any value above zero counts as
                // checked, so 1 gives true and 0 or a negative value gives false.
                _checkShowSky.Checked = NET.AlvoZoNET.IsVisible((int)global::Global.Constants.ObjectIdentifier.SKYDOME) > 0;
                // Builds the background colour from four separate native reads of the same
                // identifier, in alpha, red, green, blue order. Color.FromArgb throws if any
                // component lies outside 0 to 255, and the catch below would then end the load at
                // this point.
                _cpeBackground.Color = System.Drawing.Color.FromArgb(NET.AlvoZoNET.GetColorAlpha((int)global::Global.Constants.ObjectIdentifier.STANDARD_VIEW_COLOR), NET.AlvoZoNET.GetColorRed((int)global::Global.Constants.ObjectIdentifier.STANDARD_VIEW_COLOR), NET.AlvoZoNET.GetColorGreen((int)global::Global.Constants.ObjectIdentifier.STANDARD_VIEW_COLOR), NET.AlvoZoNET.GetColorBlue((int)global::Global.Constants.ObjectIdentifier.STANDARD_VIEW_COLOR));
                // The slider runs from 0 up to the highest multisampling value the native layer
                // reports, and its position is the current multisampling mode. For example, a
                // maximum of 8 and a mode of 4 put the slider at 4 on a 0 to 8 scale.
                _trackAntialiasing.Properties.Minimum = 0;
                _trackAntialiasing.Properties.Maximum = NET.AlvoZoNET.GetMaxMultiSampling();
                _trackAntialiasing.Value = NET.AlvoZoNET.GetMode((int)global::Global.Constants.ObjectIdentifier.STANDARD_VIEW_MULTISAMPLING);

                // Adds the integers 0, 1 and 2 as the sky items, so an item's position equals its
                // value.
                int nSkyTypes = 3;
                for (int nSkyIndex = 0; nSkyIndex < nSkyTypes; nSkyIndex++)
                    _comboSky.Properties.Items.Add(nSkyIndex);

                // The native sky mode is used directly as the selected index. Mode 2 selects the
                // third item, the integer 2, which works only while the mode stays within the
                // three items added above.
                int nSkyBackground = NET.AlvoZoNET.GetMode((int)global::Global.Constants.ObjectIdentifier.VECTOR_LAYER_SKY);
                _comboSky.SelectedIndex = nSkyBackground;
                // These four checkboxes mirror boolean settings; each is also written back on
                // close.
                _checkMultipleInstances.Checked = pSettings.AllowMultipleInstances;
                _checkBackupProjects.Checked = pSettings.BackupProjectsOnLoading;
                _checkDisableOnlineTest.Checked = pSettings.DisableOnlineTest;
                _checkInternetAccess.Checked = pSettings.DisableAllInternetAccess;
                // Uses the same rule as the sky check: any native value above zero turns the
                // checkbox on.
                _checkFocus3dOnMouseOver.Checked = (NET.AlvoZoNET.IsVisible((int)global::Global.Constants.ObjectIdentifier.KEYBOARD_MOUSE_MOTION) > 0);
                // The single native mode drives three checkboxes: 0 checks the first, 1 the second
                // and 2 the third. Any other value leaves all three unchecked.
                int nPointCaptureMode = NET.AlvoZoNET.GetMode((int)global::Global.Constants.ObjectIdentifier.MEASUREMENT_POINTCLOUD_CAPTURE_METHOD);
                _checkPointCaptureNearCursor.Checked = nPointCaptureMode == 0;
                _checkPointCaptureNearCamera.Checked = nPointCaptureMode == 1;
                _checkPointCaptureInterpolated.Checked = nPointCaptureMode == 2;
                // Read with the same IsVisible rule, above zero meaning checked.
                _checkExclusiveDatabaseAccess.Checked = (NET.AlvoZoNET.IsVisible((int)global::Global.Constants.ObjectIdentifier.EXCLUSIVE_DATABASE) > 0);

            }
            catch (System.Exception oException)
            {
                // The exception is logged under this form's type and then swallowed, so the dialog
                // opens with whatever was loaded up to the failing step.
                log4net.LogManager.GetLogger(this.GetType()).Error(oException.Message, oException);
                // Breaks only under an attached debugger; in a normal run execution continues
                // straight to finally.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // Lowered here so that even a failed load doesn't leave the flag raised once the
                // form is showing.
                this._bUpdating = false;
            }
        }

        /// <summary>
        /// Copies the dialog's values into the settings object on every close. It never reads e, so
        /// it writes the values whatever the close reason or dialog result, and it never cancels
        /// the close. Only settings-object properties are assigned here; the shortcut texts, native
        /// view options and toolbar checkboxes are not written by this handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            XML.Applications.AlvoZoSettings pSettings = XML.Applications.AlvoZoSettings.GetInstance();
            // The cast relies on the load step having filled this combo only with
            // MeasurementTypeWrapper items.
            if (_comboMeasurementType.SelectedItem != null)
                pSettings.StartMeasurementType = ((Utils.MeasurementTypeWrapper)_comboMeasurementType.SelectedItem).Type;
            // Checked separately from the start type, so a missing selection in one combo doesn't
            // affect the other.
            if (_comboFlashMeasurementType.SelectedItem != null)
                pSettings.StartFlashMeasurementType = ((Utils.MeasurementTypeWrapper)_comboFlashMeasurementType.SelectedItem).Type;
            // The point cloud object types are only listed under that license, so a stored point
            // cloud type leaves this combo without a selection when the feature is unlicensed; the
            // defaults (Marker, AlongLine, twoPointLine) are none of these three combos' items
            // either. A combo without a selection keeps its stored setting.
            if (_comboObjectType.SelectedItem != null)
                pSettings.CreateObjectType = ((Utils.ObjectTypeWrapper)_comboObjectType.SelectedItem).Type;
            // Unboxes the enum that was added directly as an item.
            if (_comboObjectPosition.SelectedItem != null)
                pSettings.CreateObjectPosition = (XML.Projects.AlvoZoProject.ObjectInsertMode)_comboObjectPosition.SelectedItem;
            // Like the other wrapper combos, this combo's setting is replaced only when an item is
            // selected.
            if (_comboFeatureType.SelectedItem != null)
                pSettings.CreateFeatureType = ((Utils.MeasurementTypeWrapper)_comboFeatureType.SelectedItem).Type;
            // Checkbox values are always written, because a checkbox always has a state. A
            // checkbox left unloaded after a failed load therefore writes its designer state into
            // the setting.
            pSettings.ShowScreenshotDoneConfirmation = _checkShowScreenshotConfirmation.Checked;
            pSettings.ShowTipsOnStartup = _checkShowTipsOnStartup.Checked;
            pSettings.ShowVersionHintsOnStartup = _checkShowVersionHintsOnStartup.Checked;
            pSettings.ShowProjectToolHints = _checkShowProjectHints.Checked;
            pSettings.ShowMapExportDoneConfirmation = _checkShowMapExportConfirmation.Checked;
            pSettings.AllowMultipleInstances = _checkMultipleInstances.Checked;
            pSettings.BackupProjectsOnLoading = _checkBackupProjects.Checked;
            pSettings.DisableOnlineTest = _checkDisableOnlineTest.Checked;
            pSettings.DisableAllInternetAccess = _checkInternetAccess.Checked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tableLayoutPanel5_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Follows the designer dispose pattern: when called with disposing true, it releases the
        /// components container if one was created, and it then always calls the base dispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // With disposing false, only the base class runs, and the managed components container
            // is left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
