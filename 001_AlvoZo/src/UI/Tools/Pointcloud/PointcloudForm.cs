/*
 * Keeps a tool panel's editors in sync with the point cloud parameters held by AlvoZoNET, in both
 * directions. Engine-to-UI flow runs through UpdateSettings: it reads the parameters and writes
 * the editors while _bUpdating is set, so each editor handler returns early instead of writing the
 * value back. UpdateUi then works out enabled states and the color group caption. UI-to-engine
 * flow runs through the per-editor handlers, which write one parameter and set Dirty. Raster
 * coloring needs the raster tool passed to RegisterRasterTool, whose layers fill the combo box;
 * SetPointCloudFilter proposes a thinning factor from the model's point density.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using log4net;
using AlvoZo.NET;
using AlvoZo.XML.Tools;
using Shared.Geo;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Pointcloud
{
    /// <summary>
    /// Engine notifications (SettingsChanged, RastersChanged) can arrive off the UI thread. Their
    /// handlers do nothing until the window handle exists, then re-post themselves with BeginInvoke
    /// before touching any control.
    /// </summary>
    internal class PointcloudForm : TemplateToolControl
    {
        #region Variables

        /// <summary>
        /// Parameter id passed to AlvoZoNET.IsVisible in UpdateUi. When that call returns more than
        /// 0, the color group is disabled and its caption gets a suffix.
        /// </summary>
        private const Int32 ColorByVariantParameter = 30;

        /// <summary>
        /// Status bar item that shows the lock state of the point cloud feature. It starts locked,
        /// InitializeUi unlocks it when the feature is present, and ResetUi locks it again.
        /// </summary>
        private readonly BarStaticItem _barItemPointcloud;

        /// <summary>
        /// Raster tool set by RegisterRasterTool. It stays null until then, and UpdateRasterLayers
        /// leaves the combo box empty while it is null.
        /// </summary>
        private OrthoRaster.OrthoRasterForm _formRaster;

        /// <summary>
        /// Guard flag. While true, every editor handler returns at once, so values written from
        /// code are not echoed back to the engine or marked dirty. Code that sets it must clear it
        /// again; UpdateSettings does this in a finally block.
        /// </summary>
        private bool _bUpdating;

        /// <summary>
        /// Caption from the designer, kept so UpdateUi can add the color-by-variant suffix and
        /// later restore the plain text.
        /// </summary>
        private String _strColorGroupCaption;

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl _grpColor;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.CheckEdit _radioColorFixed;
        private DevExpress.XtraEditors.CheckEdit _radioColorByHeight;
        private DevExpress.XtraEditors.CheckEdit _radioColorNatural;
        private DevExpress.XtraEditors.GroupControl _grpFilter;
        private DevExpress.XtraEditors.ToggleSwitch _checkMovementThinning;
        private DevExpress.XtraEditors.ToggleSwitch _checkDistanceThinning;
        private LabelControl label5;
        private DevExpress.XtraEditors.ToggleSwitch _checkVisible;
        private DevExpress.XtraEditors.GroupControl _grpPoints;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.CheckEdit _radioColorByHeightNatural;
        private DevExpress.XtraEditors.ToggleSwitch _checkTimeFilter;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label2;
        /// <summary>
        /// Integer slider, range 1 to 200 in the designer. Its value is the time filter factor
        /// times 1000, so 50 stands for a factor of 0.05.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl _trackFilter;
        private DevExpress.XtraEditors.SpinEdit _udColorRepetition;
        private DevExpress.XtraEditors.SpinEdit _udSize;
        private DevExpress.XtraEditors.SpinEdit _udThinningFactor;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ColorPickEdit _ceColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel _tloTimeFilter;
        private LabelControl labelControl1;
        private ToggleSwitch _checkHeightFilter;
        private CheckEdit _radioColorIntensity;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Integer range slider in hundredths of the height unit: 1234 stands for 12.34.
        /// UpdateSettings resets its limits from the model's height span.
        /// </summary>
        private RangeTrackBarControl _rtrackHeightFilter;
        private SpinEdit _spinHeightFilterMin;
        private SpinEdit _spinHeightFilterMax;
        private System.Windows.Forms.TableLayoutPanel _tloHeightFilter;

        #endregion
        /// <summary>
        /// Radio for raster coloring. It only takes effect when _comboRasterLayers has a selection.
        /// </summary>
        private CheckEdit _radioColorByRaster;
        /// <summary>
        /// Items are RasterWrapper objects taken from the raster tool. EditValue is the selected
        /// wrapper, or null when nothing is selected.
        /// </summary>
        private ComboBoxEdit _comboRasterLayers;

        #region Construction, Destruction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointcloudForm()
        {
            InitializeComponent();
            // Settings are keyed by the full type name and later cast to PointcloudSettings
            // throughout the class.
            _settings = new PointcloudSettings(GetType().FullName);
            // The subscription lives as long as this form, so every engine settings change
            // refreshes the editors through OnSettingsChanged.
            AlvoZoNET.SettingsChanged += OnSettingsChanged;
            // Read after InitializeComponent so the caption is the one loaded from resources.
            _strColorGroupCaption = _grpColor.Text;

            // Add toolbar item "locked" for licensing
            _barItemPointcloud = new BarStaticItem
            {
                Glyph = Properties.Resources.imgLock16,
                Hint = Properties.Resources.strFeatureLocked,
                PaintStyle = BarItemPaintStyle.CaptionGlyph
            };
            // Added to the status bar already in the locked state; InitializeUi swaps the glyph
            // and hint only after the license check passes.
            _barItemPointcloud.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _barStatus.ItemLinks.Add(_barItemPointcloud);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterRasterTool(OrthoRaster.OrthoRasterForm formRaster)
        {
            // Until this is called, the raster combo box stays empty and raster coloring cannot be
            // re-enabled in OnModelLoaded.
            _formRaster = formRaster;
            // Rebuilds the combo box whenever the raster tool's layer list changes.
            _formRaster.RastersChanged += OnRasterLayersChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRasterLayers()
        {
            // Refills the raster combo box from the raster tool and keeps the previous selection
            // if that raster still exists. If it is gone, the stored raster is cleared. If raster
            // coloring was active, the form falls back to natural coloring.
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                // Re-post to the UI thread, since the combo box may only be changed there.
                BeginInvoke(new MethodInvoker(UpdateRasterLayers));
                return;
            }

            var settings = (PointcloudSettings)_settings;

            // Save and pause editing
            Object prevRaster = settings.ActiveCloudRaster;
            // Captured before the list is cleared, because clearing may drop the selection the
            // fallback test needs.
            Boolean prevRasterIsChecked = _radioColorByRaster.Checked;
            try
            {
                _comboRasterLayers.SuspendLayout();
                _comboRasterLayers.Properties.Items.Clear();
                // The early return still runs the finally block, so ResumeLayout is always paired
                // with SuspendLayout.
                if (_formRaster == null)
                    return;

                // Get current raster layers
                foreach (OrthoRasterSettings.RasterWrapper rasterLayer in _formRaster.Rasters)
                {
                    // Only layers whose RasterDataType is 0 are offered; other rasters never show
                    // up in the combo box.
                    if (rasterLayer.RasterDataType == 0)
                        _comboRasterLayers.Properties.Items.Add(rasterLayer);
                }

                // Set active raster
                Boolean bActiveRasterFound = false;
                foreach (Object item in _comboRasterLayers.Properties.Items)
                {
                    // Matches by Equals against the stored raster, so a rebuilt wrapper for the
                    // same raster is found again, and the stored object is replaced in the editor
                    // by the list item.
                    if (item.Equals(prevRaster))
                    {
                        _comboRasterLayers.EditValue = item;
                        bActiveRasterFound = true;
                        break;
                    }
                }
                if (!bActiveRasterFound)
                {
                    // The stored raster no longer exists, so it is dropped and the change is
                    // marked for saving.
                    settings.ActiveCloudRaster = null;
                    Dirty = true;
                }

                // Set new color mode natural, as there is no raster data anylonger
                if (prevRasterIsChecked && !bActiveRasterFound)
                {                    
                    // When called from OnRasterLayersChanged, _bUpdating makes the radio handler
                    // return early. For that reason the mode is also written to the engine
                    // directly on the next line.
                    _radioColorNatural.Checked = true;
                    AlvoZoNET.SetMode(
                        (Int32)PointcloudParameter.ColorMode,
                        (Int32)PointcloudColorMode.natural);
                    Dirty = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _comboRasterLayers.ResumeLayout();
            }
        }

        /// <summary>
        /// Works out enabled states from the current editor values and the engine. It assumes
        /// UpdateSettings has already filled the editors, so callers run it after UpdateSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUi()
        {
            // Update lockout on groups
            _grpPoints.Enabled = _grpFilter.Enabled = _checkVisible.IsOn;
            // When this parameter reports more than 0, the color options are locked and the
            // caption gets a bracketed notice. Otherwise the plain caption comes back. Enabled is
            // only written when it actually changes.
            if (AlvoZoNET.IsVisible(ColorByVariantParameter) > 0)
            {
                _grpColor.Text = _strColorGroupCaption + CalleToUIConstants.MONOSPACE_BRACE_OPEN +
                                 Properties.Resources.strColorByVariantActive + CalleToUIConstants.MONOSPACE_BRACE_CLOSE;
                if (_grpColor.Enabled)
                    _grpColor.Enabled = false;
            }
            else
            {
                _grpColor.Text = _strColorGroupCaption;
                if (!_grpColor.Enabled)
                    _grpColor.Enabled = true;
            }

            // Both time filter controls need model timestamps. The slider also needs the switch to
            // be on.
            _checkTimeFilter.Enabled = (AlvoZoNET.HasModelTimestamps() > 0);
            _trackFilter.Enabled = _checkTimeFilter.IsOn && (AlvoZoNET.HasModelTimestamps() > 0);

            _tloHeightFilter.Enabled = _checkHeightFilter.IsOn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSettings(Boolean bInitOnModelLoaded)
        {
            // Loads every editor from the engine. Without an initialized engine or a window handle
            // there is nothing to read or show, so it returns and leaves the editors as they are.
            if (!AlvoZoNET.IsInitialized || !IsHandleCreated)
                return;

            // Set for the whole load, so the Toggled, ValueChanged and CheckedChanged handlers
            // fired by these writes do nothing.
            _bUpdating = true;
            try
            {
                var bPrevVisible = _checkVisible.IsOn;
                _checkVisible.IsOn = AlvoZoNET.IsVisible((int) PointcloudParameter.Visible) == (int) BooleanState.t;

                // The density check runs on model load, or when visibility goes from off to on.
                // Otherwise, turning visibility off or keeping it on leaves the thinning factor
                // alone.
                if (bInitOnModelLoaded || bPrevVisible != _checkVisible.IsOn && _checkVisible.IsOn)
                    SetPointCloudFilter();

                // UpdateUi sets _grpColor from the color-by-variant state afterwards, so when both
                // run, UpdateUi's choice wins.
                _grpColor.Enabled = _grpPoints.Enabled = _checkVisible.IsOn;

                _udSize.Value = Convert.ToDecimal(AlvoZoNET.GetFactor((int) PointcloudParameter.PointSize));
                var color = Color.FromArgb(
                    AlvoZoNET.GetColorAlpha((int) PointcloudParameter.FixedColor),
                    AlvoZoNET.GetColorRed((int) PointcloudParameter.FixedColor),
                    AlvoZoNET.GetColorGreen((int) PointcloudParameter.FixedColor),
                    AlvoZoNET.GetColorBlue((int) PointcloudParameter.FixedColor));
                _ceColor.Color = color;
                _udColorRepetition.Value = Convert.ToDecimal(AlvoZoNET.GetFactor((int)PointcloudParameter.ColorRepetition));

                // An unknown mode value checks no radio, and the previous radio stays checked.
                switch (AlvoZoNET.GetMode((int) PointcloudParameter.ColorMode))
                {
                    case (int) PointcloudColorMode.natural:
                        _radioColorNatural.Checked = true;
                        break;
                    case (int) PointcloudColorMode.heightBased:
                        _radioColorByHeight.Checked = true;
                        break;
                    case (int) PointcloudColorMode.fixedColor:
                        _radioColorFixed.Checked = true;
                        break;
                    case (int) PointcloudColorMode.heightBasedNatural:
                        _radioColorByHeightNatural.Checked = true;
                        break;
                    case (int) PointcloudColorMode.intensity:
                        _radioColorIntensity.Checked = true;
                        break;
                    case (int) PointcloudColorMode.raster:
                        _radioColorByRaster.Checked = true;
                        break;
                }
                // Color repetition only applies to the two height-based modes, and the color
                // picker only to fixed color.
                _udColorRepetition.Enabled = _radioColorByHeight.Checked || _radioColorByHeightNatural.Checked;
                _ceColor.Enabled = _radioColorFixed.Checked;

                _checkDistanceThinning.IsOn = AlvoZoNET.IsVisible((int) PointcloudParameter.EnableDistanceThinning) == (int) BooleanState.t;
                _checkMovementThinning.IsOn = AlvoZoNET.IsVisible((int) PointcloudParameter.EnableMovementThinning) == (int) BooleanState.t;
                _udThinningFactor.Value = Convert.ToDecimal(AlvoZoNET.GetFactor((int) PointcloudParameter.ThinningFactor));

                if (AlvoZoNET.HasModelTimestamps() > 0)
                {
                    var factor = AlvoZoNET.GetFactor((int) PointcloudParameter.TimeFilter);
                    // A factor of 1000 or more means the filter is off. OnTimeFilterSwitchToggled
                    // writes Single.MaxValue / 2 for off, so that value reads back as off here.
                    _checkTimeFilter.IsOn = factor < 1000f;
                    if (_checkTimeFilter.IsOn)
                    {
                        // Factor to slider units, for example 0.05 gives 50. The slider's 1 to 200
                        // range in the designer limits what can be shown.
                        var msPos = Convert.ToInt32(factor * 1000f);
                        _trackFilter.Value = msPos;
                    }
                }

                var timeFilter = AlvoZoNET.GetMode((int) PointcloudParameter.HeightFilter);
                // The height filter counts as on for any mode value other than the false state.
                _checkHeightFilter.IsOn = timeFilter != (int) BooleanState.f;

                _rtrackHeightFilter.Properties.TickFrequency = 10;
                // The slider works in integer hundredths. A model height span of 12.34 to 56.78
                // gives limits of 1234 and 5678, and the filter values are scaled the same way.
                _rtrackHeightFilter.Properties.Minimum = Convert.ToInt32(AlvoZoNET.GetModelMinHeight() * 100f);
                _rtrackHeightFilter.Properties.Maximum = Convert.ToInt32(AlvoZoNET.GetModelMaxHeight() * 100f);

                var fMinHeight = AlvoZoNET.GetFactor((int)PointcloudParameter.HeightFilterMin) * 100f;
                var fMaxHeight = AlvoZoNET.GetFactor((int)PointcloudParameter.HeightFilterMax) * 100f;
                _rtrackHeightFilter.Value = new TrackBarRange(
                            Convert.ToInt32(fMinHeight), Convert.ToInt32(fMaxHeight));
                // The spin editors show the same limits back in plain units, so 1234 becomes
                // 12.34.
                _spinHeightFilterMin.Value = Convert.ToDecimal(fMinHeight / 100f);
                _spinHeightFilterMax.Value = Convert.ToDecimal(fMaxHeight / 100f);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                // Cleared in finally so that an exception does not leave every handler disabled.
                _bUpdating = false;
            }
        }

        #endregion

        #region Event handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRasterLayersChanged(object sender, EventArgs e)
        {
            // Rebuilds the raster list under _bUpdating and then reloads all editors from the
            // engine.
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                                              {
                                                  OnRasterLayersChanged(sender, e);
                                              }));
                return;
            }

            // Keeps the combo box SelectedIndexChanged and radio handlers quiet while items are
            // cleared and re-added.
            _bUpdating = true;
            try
            {
                UpdateRasterLayers();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            _bUpdating = false;
            // Called after _bUpdating is cleared; UpdateSettings sets and clears the flag on its
            // own.
            UpdateSettings(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeUi()
        {
            try
            {
                // Passing true runs the density check in SetPointCloudFilter as part of the first
                // load.
                UpdateSettings(true);
                UpdateUi();

                if (AlvoZoNET.IsModelLoaded() == (int)BooleanState.t)
                {
                    Enabled = true;

                    var isLicensed = AlvoZoNET.HasFeature((int)FeatureType.Pointcloud) > 0;
                    // Without the feature, the whole content panel stays disabled even though the
                    // form itself is enabled.
                    _pnlContent.Enabled = isLicensed;

                    // The size editor's designer maximum of 128 is replaced by the engine's limit.
                    _udSize.Properties.MaxValue = (decimal)AlvoZoNET.GetMaxPointSize();

                    // Intensity coloring only with intensity data
                    _radioColorIntensity.Enabled = AlvoZoNET.HasModelIntensity() > 0;

                    if (isLicensed)
                    {
                        _barItemPointcloud.Glyph = Properties.Resources.imgLockOpen16;
                        _barItemPointcloud.Hint = Properties.Resources.strFeatureUnlocked;
                    }

                    // Runs last, after licensing, so the raster combo box reflects the current
                    // raster tool layers.
                    UpdateRasterLayers();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ResetUi()
        {
            try
            {
            }
            finally
            {
                // Back to the locked look and a disabled, clean form. InitializeUi has to run
                // again before the editors can be used.
                _barItemPointcloud.Glyph = Properties.Resources.imgLock16;
                _barItemPointcloud.Hint = Properties.Resources.strFeatureLocked;

                _pnlContent.Enabled = Enabled = false;
                Dirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveContext(String strDirectory, Boolean bAutoSave)
        {
            // Let the base save first. Only a non-auto save then clears Dirty, so an autosave
            // keeps pending changes flagged.
            base.SaveContext(strDirectory, bAutoSave);

            try
            {
            }
            finally
            {
                if (!bAutoSave)
                    Dirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            // Resolves the stored raster's absolute path and turns raster coloring back on if the
            // loaded model uses raster mode. Failures are swallowed, with a debugger break only
            // when one is attached. The base handler runs in every case.
            try
            {
                // Set the correct raster in recent file header context
                var settings = (PointcloudSettings)_settings;
                if (settings.ActiveCloudRaster != null)
                {
                    // External rasters use Source as the absolute path. Internal ones keep an
                    // existing SourceAbs; otherwise the path is built from the project file's
                    // directory, then the raster tool's DataPath, then only the file name part of
                    // Source.
                    if (settings.ActiveCloudRaster.IsExternal)
                        settings.ActiveCloudRaster.SourceAbs = settings.ActiveCloudRaster.Source;
                    else
                        settings.ActiveCloudRaster.SourceAbs = settings.ActiveCloudRaster.SourceAbs ??
                                                         Path.Combine(
                                                             Path.Combine(Path.GetDirectoryName(Project.Filename),
                                                                          _formRaster.Settings.DataPath),
                                                             Path.GetFileName(settings.ActiveCloudRaster.Source));
                }

                // Set ground raster mode
                Int32 iPointcloudMode = AlvoZoNET.GetMode((int)PointcloudParameter.ColorMode);
                // Raster coloring is only enabled again if the stored raster is still one of the
                // raster tool's layers. Otherwise nothing is enabled here, and UpdateRasterLayers
                // below clears the stored raster.
                if (iPointcloudMode == (Int32)PointcloudColorMode.raster &&
                    settings.ActiveCloudRaster != null &&
                    _formRaster != null)
                {
                    foreach (OrthoRasterSettings.RasterWrapper rasterLayer in _formRaster.Rasters)
                    {
                        if (rasterLayer.Equals(settings.ActiveCloudRaster))
                        {
                            AlvoZoNET.EnableCloudRasterColoring(
                                settings.ActiveCloudRaster.SourceAbs,
                                settings.ActiveCloudRaster.RasterDataType,
                                _formRaster.MbTilesExtentCallback);
                            break;
                        }
                    }
                }
                // Fills the combo box after the path fix, so the stored raster can be matched and
                // selected.
                UpdateRasterLayers();
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                base.OnModelLoaded();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreferencesBtnClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The dialog edits the shared settings object directly.
                var frm = new PointcloudToolPropertiesForm((PointcloudSettings) _settings);
                var bResult = frm.ShowDialog(this) == DialogResult.OK;

                // Update point cloud setting averages
                SetPointCloudFilter();

                Dirty |= bResult;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPointCloudFilter()
        {
            // Compares the model's point density with the configured target and offers a thinning
            // factor that brings the density to or below the target. It does nothing unless a
            // model is loaded, the cloud is visible, a positive target is set, and the point count
            // and area are both positive.
            if (AlvoZoNET.IsModelLoaded() != (int) BooleanState.t ||
                AlvoZoNET.IsVisible((int)PointcloudParameter.Visible) != (int)BooleanState.t)
                return;

            // The engine's current thinning factor, rounded to an integer. A prompt only appears
            // when the computed factor differs from it.
            var iFactor = Convert.ToInt32(AlvoZoNET.GetFactor((int) PointcloudParameter.ThinningFactor));

            var settings = (PointcloudSettings) _settings;
            Boolean bAskUser = settings.AskAveragePointsPerSquareMeter;

            // No target density configured
            if (settings.AveragePointsPerSquareMeter <= 0)
                return;

            long lPointCount = AlvoZoNET.GetModelPointCount();
            double dPointCloudArea = AlvoZoNET.GetModelArea();

            // Point count and area are only considered valid if both are greater than 0
            if (lPointCount <= 0 || dPointCloudArea <= 0.0)
                return;

            // For example, with 1000 points per unit area and a target of 300, the loop computes
            // densities 1000, 500, 333.3 and 250 for factors 1 to 4. It stops with the counter at
            // 5, which the decrement brings back to 4, leaving a density of 250.
            double dOriginalPointsPerSquareMeter = lPointCount / dPointCloudArea;
            double dAveragePointsPerSquareMeter = dOriginalPointsPerSquareMeter;
            // A density already at or below the target keeps factor 1.
            Int32 iThinningFactor = 1;

            // Increase thinning factor as long as average points per square meter is higher than setting
            if (dAveragePointsPerSquareMeter > settings.AveragePointsPerSquareMeter)
            {
                while (dAveragePointsPerSquareMeter > settings.AveragePointsPerSquareMeter)
                {
                    dAveragePointsPerSquareMeter = dOriginalPointsPerSquareMeter / iThinningFactor;
                    iThinningFactor++;
                }
                iThinningFactor--;
            }

            // Update thinning factor on filter setting change
            if (iThinningFactor != iFactor)
            {
                // Rounded to the nearest 50 for the message. In the example above, 1000 and 250
                // are shown unchanged.
                var iOriginalPointCount = (Int32)(Math.Round(dOriginalPointsPerSquareMeter / 50d) * 50d);
                var iAveragePointCount = (Int32)(Math.Round(dAveragePointsPerSquareMeter / 50d) * 50d);

                // Without prompting, the result defaults to Yes and the factor is applied
                // directly. A dialog that returns null also keeps Yes.
                DialogResult result = DialogResult.Yes;
                if (bAskUser)
                {
                    DialogResult? dialogResult = TemplateMessageBox.ShowDialog
                        (
                            this,
                            Properties.Resources.strFilterFactorTitle,
                            string.Format(
                                Properties.Resources.strFilterFactor,
                                iOriginalPointCount,
                                iThinningFactor,
                                iAveragePointCount),
                            SystemIcons.Question,
                            MessageBoxButtons.YesNoCancel,
                            null,
                            new[]
                                {
                                    Properties.Resources.strYes,
                                    Properties.Resources.strNo,
                                    Properties.Resources.strChangeSettings
                                });
                    result = dialogResult ?? result;
                }

                // Open point cloud tool options on cancel
                if (DialogResult.Cancel == result)
                {
                    OnPreferencesBtnClick(this, null);
                    SetPointCloudFilter();
                    return;
                }
                // Set filter factor according to settings
                if (DialogResult.Yes == result)
                {
                    AlvoZoNET.SetFactor((Int32)PointcloudParameter.ThinningFactor, iThinningFactor);
                    UpdateSettings(false);                    
                }                
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSettingsChanged()
        {
            // Subscribed to AlvoZoNET.SettingsChanged in the constructor. Reloads all editors,
            // then recomputes enabled states.
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnSettingsChanged));
                return;
            }

            UpdateSettings(false);
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRasterLayersComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the newly selected raster to the engine, but only while raster coloring is
            // selected. In every case the change is marked dirty.
            if (_bUpdating)
                return;

            try
            {
                Boolean bIsChecked = _radioColorByRaster.Checked;
                if (bIsChecked && _comboRasterLayers.EditValue != null)
                {
                    var raster = (OrthoRasterSettings.RasterWrapper)_comboRasterLayers.EditValue;
                    // Coloring is turned off before the new raster is enabled, so only the
                    // selected source stays active.
                    AlvoZoNET.DisableCloudRasterColoring();
                    AlvoZoNET.EnableCloudRasterColoring(raster.SourceAbs, raster.RasterDataType,
                                                    _formRaster.MbTilesExtentCallback);

                    // Serialize active raster
                    var settings = (PointcloudSettings) _settings;
                    // Stored so that OnModelLoaded and UpdateRasterLayers can find and reselect it
                    // later.
                    settings.ActiveCloudRaster = raster;
                }
                
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeightFilterToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Off writes the false state. On writes the true state and then pushes the range
                // slider's current limits, because they may not have been sent yet.
                if (!_checkHeightFilter.IsOn)
                {
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.HeightFilter, (Int32)BooleanState.f);
                }
                else
                {
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.HeightFilter, (Int32)BooleanState.t);
                    OnHeightFilterLimitValueChanged(sender, EventArgs.Empty);
                }

                Dirty = true;
                // Enables or disables the min/max row to match the switch.
                UpdateUi();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeFilterSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                Single fSecond;
                // On sends the slider value divided by 1000, for example 50 gives 0.05. Off sends
                // Single.MaxValue / 2, which UpdateSettings reads back as off because it is at
                // least 1000.
                if (_checkTimeFilter.IsOn)
                    fSecond = (Single) _trackFilter.Value/1000f;
                else
                    fSecond = Single.MaxValue / 2f;

                AlvoZoNET.SetFactor((Int32)PointcloudParameter.TimeFilter, fSecond);
                UpdateUi();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeightFilterLimitValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Slider hundredths back to height units: a range of 1234 to 5678 sends 12.34 and
                // 56.78.
                Single fMinHeight = _rtrackHeightFilter.Value.Minimum / 100f;
                Single fMaxHeight = _rtrackHeightFilter.Value.Maximum / 100f;
                
                AlvoZoNET.SetFactor((Int32)PointcloudParameter.HeightFilterMin, fMinHeight);
                AlvoZoNET.SetFactor((Int32)PointcloudParameter.HeightFilterMax, fMaxHeight);

                // Guards the spin editor writes so OnHeightFilterSpinValueChanged does not push
                // the same limits back.
                _bUpdating = true;
                _spinHeightFilterMin.Value = Convert.ToDecimal(fMinHeight);
                _spinHeightFilterMax.Value = Convert.ToDecimal(fMaxHeight);
                _bUpdating = false;

                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnThinningFactorValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The designer limits this integer editor to 1 to 64. The value replaces any
                // factor set by SetPointCloudFilter.
                AlvoZoNET.SetFactor((Int32)PointcloudParameter.ThinningFactor, Convert.ToSingle(_udThinningFactor.Value));
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDistanceThinningSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                AlvoZoNET.SetVisible((Int32) PointcloudParameter.EnableDistanceThinning, _checkDistanceThinning.IsOn ? (Int32) BooleanState.t : (Int32) BooleanState.f);
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMovementThinningSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                AlvoZoNET.SetVisible((Int32) PointcloudParameter.EnableMovementThinning, _checkMovementThinning.IsOn ? (Int32) BooleanState.t : (Int32) BooleanState.f);
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColorRadioCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Raster coloring is switched off on every mode change and only switched on again
                // in the raster branch, when a layer is selected.
                AlvoZoNET.DisableCloudRasterColoring();

                // The mode is picked from the radio that raised the event, not from which radio is
                // checked.
                if (sender == _radioColorNatural)
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.ColorMode, (Int32)PointcloudColorMode.natural);
                else if (sender == _radioColorByHeight)
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.ColorMode, (Int32)PointcloudColorMode.heightBased);
                else if (sender == _radioColorFixed)
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.ColorMode, (Int32)PointcloudColorMode.fixedColor);
                else if (sender == _radioColorByHeightNatural)
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.ColorMode, (Int32)PointcloudColorMode.heightBasedNatural);
                else if (sender == _radioColorIntensity)
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.ColorMode, (Int32)PointcloudColorMode.intensity);
                else if (sender == _radioColorByRaster)
                {
                    AlvoZoNET.SetMode((Int32)PointcloudParameter.ColorMode, (Int32)PointcloudColorMode.raster);

                    var settings = (PointcloudSettings) _settings;
                    // With no layer selected, raster mode is set but no raster source is enabled
                    // until one is chosen in the combo box.
                    if (_comboRasterLayers.EditValue != null)
                    {
                        settings.ActiveCloudRaster = (OrthoRasterSettings.RasterWrapper)_comboRasterLayers.EditValue;
                        AlvoZoNET.EnableCloudRasterColoring(settings.ActiveCloudRaster.SourceAbs,
                                                        settings.ActiveCloudRaster.RasterDataType,
                                                        _formRaster.MbTilesExtentCallback);
                    }
                }

                // Reloads the editors from the engine, which also updates which of the repetition
                // and color editors are enabled.
                UpdateSettings(false);
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColorChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The engine call takes the channels as red, green, blue, then alpha, unlike
                // Color.FromArgb in UpdateSettings, which takes alpha first.
                AlvoZoNET.SetColor((Int32) PointcloudParameter.FixedColor,
                               _ceColor.Color.R, _ceColor.Color.G, _ceColor.Color.B, _ceColor.Color.A);
                AlvoZoNET.FireSettingsChangedEvent();

                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnVisibleCheckClick(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The previous state is read from the engine before the write, so the density
                // check runs only when visibility goes from off to on.
                Boolean bPrevVisible = AlvoZoNET.IsVisible((Int32)PointcloudParameter.Visible) ==
                                          (Int32) BooleanState.t;
                AlvoZoNET.SetVisible((Int32) PointcloudParameter.Visible,
                                 _checkVisible.IsOn ? (Int32) BooleanState.t : (Int32) BooleanState.f);
                if (bPrevVisible != _checkVisible.IsOn && _checkVisible.IsOn)
                    SetPointCloudFilter();

                AlvoZoNET.FireSettingsChangedEvent();
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRepetitionValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The designer range is 0.2 to 100 in steps of 0.02.
                AlvoZoNET.SetFactor((Int32)PointcloudParameter.ColorRepetition, Convert.ToSingle(_udColorRepetition.Value));
                Dirty = true;
                AlvoZoNET.FireSettingsChangedEvent();
                
            }

            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSizeValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                var value = _udSize.Value;
                // Sizes below 1 are sent as 0.5: a value of 0 sends 0.5. A fractional value is
                // rounded down in the editor itself before sending.
                if (_udSize.Value < 1)
                    value = 0.5M;

                if (Math.Floor(_udSize.Value) != Math.Ceiling(_udSize.Value))
                    _udSize.Value = value = Math.Floor(_udSize.Value);

                AlvoZoNET.SetFactor((Int32) PointcloudParameter.PointSize, Convert.ToSingle(value));
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterTrackValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Slider position to factor, for example 5 gives 0.005. This is written even while
                // the time filter switch is off.
                Single fSecond = (Single) _trackFilter.Value/1000f;
                AlvoZoNET.SetFactor((Int32) PointcloudParameter.TimeFilter, fSecond);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeightFilterSpinValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // Reverse of OnHeightFilterLimitValueChanged: 12.34 in the spin editor becomes
                // 1234 on the slider.
                Single fMinHeight = Convert.ToSingle(_spinHeightFilterMin.Value);
                Single fMaxHeight = Convert.ToSingle(_spinHeightFilterMax.Value);

                AlvoZoNET.SetFactor((Int32)PointcloudParameter.HeightFilterMin, fMinHeight);
                AlvoZoNET.SetFactor((Int32)PointcloudParameter.HeightFilterMax, fMaxHeight);

                // Guards the slider write so OnHeightFilterLimitValueChanged does not push the
                // limits back and overwrite the spin editors.
                _bUpdating = true;
                _rtrackHeightFilter.Value = new TrackBarRange(
                            Convert.ToInt32(fMinHeight * 100f), Convert.ToInt32(fMaxHeight * 100f));
                _bUpdating = false;

                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        #endregion


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only disposed on an explicit Dispose. The base class is
            // disposed either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Ändern Sie nicht den Inhalt dieser Methode mit dem Code-Editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointcloudForm));
            this._grpColor = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._radioColorByRaster = new DevExpress.XtraEditors.CheckEdit();
            this._radioColorNatural = new DevExpress.XtraEditors.CheckEdit();
            this._radioColorByHeight = new DevExpress.XtraEditors.CheckEdit();
            this._ceColor = new DevExpress.XtraEditors.ColorPickEdit();
            this._radioColorFixed = new DevExpress.XtraEditors.CheckEdit();
            this._radioColorIntensity = new DevExpress.XtraEditors.CheckEdit();
            this._radioColorByHeightNatural = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this._udColorRepetition = new DevExpress.XtraEditors.SpinEdit();
            this._comboRasterLayers = new DevExpress.XtraEditors.ComboBoxEdit();
            this._grpFilter = new DevExpress.XtraEditors.GroupControl();
            this._tloTimeFilter = new System.Windows.Forms.TableLayoutPanel();
            this._tloHeightFilter = new System.Windows.Forms.TableLayoutPanel();
            this._spinHeightFilterMin = new DevExpress.XtraEditors.SpinEdit();
            this._rtrackHeightFilter = new DevExpress.XtraEditors.RangeTrackBarControl();
            this._spinHeightFilterMax = new DevExpress.XtraEditors.SpinEdit();
            this._udThinningFactor = new DevExpress.XtraEditors.SpinEdit();
            this._checkDistanceThinning = new DevExpress.XtraEditors.ToggleSwitch();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this._trackFilter = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._checkTimeFilter = new DevExpress.XtraEditors.ToggleSwitch();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._checkHeightFilter = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._checkMovementThinning = new DevExpress.XtraEditors.ToggleSwitch();
            this._checkVisible = new DevExpress.XtraEditors.ToggleSwitch();
            this._grpPoints = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._udSize = new DevExpress.XtraEditors.SpinEdit();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpColor)).BeginInit();
            this._grpColor.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorByRaster.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorNatural.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorByHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorFixed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorIntensity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorByHeightNatural.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udColorRepetition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboRasterLayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpFilter)).BeginInit();
            this._grpFilter.SuspendLayout();
            this._tloTimeFilter.SuspendLayout();
            this._tloHeightFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeightFilterMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rtrackHeightFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rtrackHeightFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeightFilterMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udThinningFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkDistanceThinning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkTimeFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkHeightFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkMovementThinning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpPoints)).BeginInit();
            this._grpPoints.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSize.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            this._pnlContent.Controls.Add(this._grpColor);
            this._pnlContent.Controls.Add(this._grpFilter);
            this._pnlContent.Controls.Add(this._checkVisible);
            this._pnlContent.Controls.Add(this._grpPoints);
            this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
            this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barStatus, "_barStatus");
            // 
            // _barBtnPreferences
            // 
            resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
            // 
            // _grpColor
            // 
            resources.ApplyResources(this._grpColor, "_grpColor");
            this._grpColor.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpColor, resources.GetString("_grpColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpColor, resources.GetString("_grpColor.HelpString"));
            this._grpColor.Name = "_grpColor";
            this._hlpProvider.SetShowHelp(this._grpColor, ((bool)(resources.GetObject("_grpColor.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._radioColorByRaster, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this._radioColorNatural, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._radioColorByHeight, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this._ceColor, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this._radioColorFixed, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._radioColorIntensity, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._radioColorByHeightNatural, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this._comboRasterLayers, 1, 5);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _radioColorByRaster
            // 
            resources.ApplyResources(this._radioColorByRaster, "_radioColorByRaster");
            this._hlpProvider.SetHelpKeyword(this._radioColorByRaster, resources.GetString("_radioColorByRaster.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioColorByRaster, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioColorByRaster.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioColorByRaster, resources.GetString("_radioColorByRaster.HelpString"));
            this._radioColorByRaster.Name = "_radioColorByRaster";
            this._radioColorByRaster.Properties.AccessibleDescription = resources.GetString("_radioColorByRaster.Properties.AccessibleDescription");
            this._radioColorByRaster.Properties.AccessibleName = resources.GetString("_radioColorByRaster.Properties.AccessibleName");
            this._radioColorByRaster.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_radioColorByRaster.Properties.Appearance.FontSizeDelta")));
            this._radioColorByRaster.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_radioColorByRaster.Properties.Appearance.FontStyleDelta")));
            this._radioColorByRaster.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_radioColorByRaster.Properties.Appearance.GradientMode")));
            this._radioColorByRaster.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_radioColorByRaster.Properties.Appearance.Image")));
            this._radioColorByRaster.Properties.Appearance.Options.UseFont = true;
            this._radioColorByRaster.Properties.AutoHeight = ((bool)(resources.GetObject("_radioColorByRaster.Properties.AutoHeight")));
            this._radioColorByRaster.Properties.AutoWidth = true;
            this._radioColorByRaster.Properties.Caption = resources.GetString("_radioColorByRaster.Properties.Caption");
            this._radioColorByRaster.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioColorByRaster.Properties.DisplayValueChecked = resources.GetString("_radioColorByRaster.Properties.DisplayValueChecked");
            this._radioColorByRaster.Properties.DisplayValueGrayed = resources.GetString("_radioColorByRaster.Properties.DisplayValueGrayed");
            this._radioColorByRaster.Properties.DisplayValueUnchecked = resources.GetString("_radioColorByRaster.Properties.DisplayValueUnchecked");
            this._radioColorByRaster.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioColorByRaster, ((bool)(resources.GetObject("_radioColorByRaster.ShowHelp"))));
            this._radioColorByRaster.TabStop = false;
            this._radioColorByRaster.CheckedChanged += new System.EventHandler(this.OnColorRadioCheckedChanged);
            // 
            // _radioColorNatural
            // 
            resources.ApplyResources(this._radioColorNatural, "_radioColorNatural");
            this._hlpProvider.SetHelpKeyword(this._radioColorNatural, resources.GetString("_radioColorNatural.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioColorNatural, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioColorNatural.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioColorNatural, resources.GetString("_radioColorNatural.HelpString"));
            this._radioColorNatural.Name = "_radioColorNatural";
            this._radioColorNatural.Properties.AccessibleDescription = resources.GetString("_radioColorNatural.Properties.AccessibleDescription");
            this._radioColorNatural.Properties.AccessibleName = resources.GetString("_radioColorNatural.Properties.AccessibleName");
            this._radioColorNatural.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_radioColorNatural.Properties.Appearance.FontSizeDelta")));
            this._radioColorNatural.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_radioColorNatural.Properties.Appearance.FontStyleDelta")));
            this._radioColorNatural.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_radioColorNatural.Properties.Appearance.GradientMode")));
            this._radioColorNatural.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_radioColorNatural.Properties.Appearance.Image")));
            this._radioColorNatural.Properties.Appearance.Options.UseFont = true;
            this._radioColorNatural.Properties.AutoHeight = ((bool)(resources.GetObject("_radioColorNatural.Properties.AutoHeight")));
            this._radioColorNatural.Properties.AutoWidth = true;
            this._radioColorNatural.Properties.Caption = resources.GetString("_radioColorNatural.Properties.Caption");
            this._radioColorNatural.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioColorNatural.Properties.DisplayValueChecked = resources.GetString("_radioColorNatural.Properties.DisplayValueChecked");
            this._radioColorNatural.Properties.DisplayValueGrayed = resources.GetString("_radioColorNatural.Properties.DisplayValueGrayed");
            this._radioColorNatural.Properties.DisplayValueUnchecked = resources.GetString("_radioColorNatural.Properties.DisplayValueUnchecked");
            this._radioColorNatural.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioColorNatural, ((bool)(resources.GetObject("_radioColorNatural.ShowHelp"))));
            this._radioColorNatural.TabStop = false;
            this._radioColorNatural.CheckedChanged += new System.EventHandler(this.OnColorRadioCheckedChanged);
            // 
            // _radioColorByHeight
            // 
            resources.ApplyResources(this._radioColorByHeight, "_radioColorByHeight");
            this._hlpProvider.SetHelpKeyword(this._radioColorByHeight, resources.GetString("_radioColorByHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioColorByHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioColorByHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioColorByHeight, resources.GetString("_radioColorByHeight.HelpString"));
            this._radioColorByHeight.Name = "_radioColorByHeight";
            this._radioColorByHeight.Properties.AccessibleDescription = resources.GetString("_radioColorByHeight.Properties.AccessibleDescription");
            this._radioColorByHeight.Properties.AccessibleName = resources.GetString("_radioColorByHeight.Properties.AccessibleName");
            this._radioColorByHeight.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_radioColorByHeight.Properties.Appearance.FontSizeDelta")));
            this._radioColorByHeight.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_radioColorByHeight.Properties.Appearance.FontStyleDelta")));
            this._radioColorByHeight.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_radioColorByHeight.Properties.Appearance.GradientMode")));
            this._radioColorByHeight.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_radioColorByHeight.Properties.Appearance.Image")));
            this._radioColorByHeight.Properties.Appearance.Options.UseFont = true;
            this._radioColorByHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_radioColorByHeight.Properties.AutoHeight")));
            this._radioColorByHeight.Properties.AutoWidth = true;
            this._radioColorByHeight.Properties.Caption = resources.GetString("_radioColorByHeight.Properties.Caption");
            this._radioColorByHeight.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioColorByHeight.Properties.DisplayValueChecked = resources.GetString("_radioColorByHeight.Properties.DisplayValueChecked");
            this._radioColorByHeight.Properties.DisplayValueGrayed = resources.GetString("_radioColorByHeight.Properties.DisplayValueGrayed");
            this._radioColorByHeight.Properties.DisplayValueUnchecked = resources.GetString("_radioColorByHeight.Properties.DisplayValueUnchecked");
            this._radioColorByHeight.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioColorByHeight, ((bool)(resources.GetObject("_radioColorByHeight.ShowHelp"))));
            this._radioColorByHeight.TabStop = false;
            this._radioColorByHeight.CheckedChanged += new System.EventHandler(this.OnColorRadioCheckedChanged);
            // 
            // _ceColor
            // 
            resources.ApplyResources(this._ceColor, "_ceColor");
            this._hlpProvider.SetHelpKeyword(this._ceColor, resources.GetString("_ceColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ceColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ceColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ceColor, resources.GetString("_ceColor.HelpString"));
            this._ceColor.Name = "_ceColor";
            this._ceColor.Properties.AccessibleDescription = resources.GetString("_ceColor.Properties.AccessibleDescription");
            this._ceColor.Properties.AccessibleName = resources.GetString("_ceColor.Properties.AccessibleName");
            this._ceColor.Properties.AutoHeight = ((bool)(resources.GetObject("_ceColor.Properties.AutoHeight")));
            this._ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceColor.Properties.Buttons1"))))});
            this._ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._ceColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_ceColor.Properties.Mask.AutoComplete")));
            this._ceColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_ceColor.Properties.Mask.BeepOnError")));
            this._ceColor.Properties.Mask.EditMask = resources.GetString("_ceColor.Properties.Mask.EditMask");
            this._ceColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_ceColor.Properties.Mask.IgnoreMaskBlank")));
            this._ceColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_ceColor.Properties.Mask.MaskType")));
            this._ceColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_ceColor.Properties.Mask.PlaceHolder")));
            this._ceColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_ceColor.Properties.Mask.SaveLiteral")));
            this._ceColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_ceColor.Properties.Mask.ShowPlaceHolders")));
            this._ceColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_ceColor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._ceColor.Properties.NullValuePrompt = resources.GetString("_ceColor.Properties.NullValuePrompt");
            this._ceColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_ceColor.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._ceColor, ((bool)(resources.GetObject("_ceColor.ShowHelp"))));
            this._ceColor.EditValueChanged += new System.EventHandler(this.OnColorChanged);
            // 
            // _radioColorFixed
            // 
            resources.ApplyResources(this._radioColorFixed, "_radioColorFixed");
            this._hlpProvider.SetHelpKeyword(this._radioColorFixed, resources.GetString("_radioColorFixed.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioColorFixed, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioColorFixed.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioColorFixed, resources.GetString("_radioColorFixed.HelpString"));
            this._radioColorFixed.Name = "_radioColorFixed";
            this._radioColorFixed.Properties.AccessibleDescription = resources.GetString("_radioColorFixed.Properties.AccessibleDescription");
            this._radioColorFixed.Properties.AccessibleName = resources.GetString("_radioColorFixed.Properties.AccessibleName");
            this._radioColorFixed.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_radioColorFixed.Properties.Appearance.FontSizeDelta")));
            this._radioColorFixed.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_radioColorFixed.Properties.Appearance.FontStyleDelta")));
            this._radioColorFixed.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_radioColorFixed.Properties.Appearance.GradientMode")));
            this._radioColorFixed.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_radioColorFixed.Properties.Appearance.Image")));
            this._radioColorFixed.Properties.Appearance.Options.UseFont = true;
            this._radioColorFixed.Properties.AutoHeight = ((bool)(resources.GetObject("_radioColorFixed.Properties.AutoHeight")));
            this._radioColorFixed.Properties.AutoWidth = true;
            this._radioColorFixed.Properties.Caption = resources.GetString("_radioColorFixed.Properties.Caption");
            this._radioColorFixed.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioColorFixed.Properties.DisplayValueChecked = resources.GetString("_radioColorFixed.Properties.DisplayValueChecked");
            this._radioColorFixed.Properties.DisplayValueGrayed = resources.GetString("_radioColorFixed.Properties.DisplayValueGrayed");
            this._radioColorFixed.Properties.DisplayValueUnchecked = resources.GetString("_radioColorFixed.Properties.DisplayValueUnchecked");
            this._radioColorFixed.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioColorFixed, ((bool)(resources.GetObject("_radioColorFixed.ShowHelp"))));
            this._radioColorFixed.TabStop = false;
            this._radioColorFixed.CheckedChanged += new System.EventHandler(this.OnColorRadioCheckedChanged);
            // 
            // _radioColorIntensity
            // 
            resources.ApplyResources(this._radioColorIntensity, "_radioColorIntensity");
            this._hlpProvider.SetHelpKeyword(this._radioColorIntensity, resources.GetString("_radioColorIntensity.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioColorIntensity, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioColorIntensity.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioColorIntensity, resources.GetString("_radioColorIntensity.HelpString"));
            this._radioColorIntensity.Name = "_radioColorIntensity";
            this._radioColorIntensity.Properties.AccessibleDescription = resources.GetString("_radioColorIntensity.Properties.AccessibleDescription");
            this._radioColorIntensity.Properties.AccessibleName = resources.GetString("_radioColorIntensity.Properties.AccessibleName");
            this._radioColorIntensity.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_radioColorIntensity.Properties.Appearance.FontSizeDelta")));
            this._radioColorIntensity.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_radioColorIntensity.Properties.Appearance.FontStyleDelta")));
            this._radioColorIntensity.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_radioColorIntensity.Properties.Appearance.GradientMode")));
            this._radioColorIntensity.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_radioColorIntensity.Properties.Appearance.Image")));
            this._radioColorIntensity.Properties.Appearance.Options.UseFont = true;
            this._radioColorIntensity.Properties.AutoHeight = ((bool)(resources.GetObject("_radioColorIntensity.Properties.AutoHeight")));
            this._radioColorIntensity.Properties.AutoWidth = true;
            this._radioColorIntensity.Properties.Caption = resources.GetString("_radioColorIntensity.Properties.Caption");
            this._radioColorIntensity.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioColorIntensity.Properties.DisplayValueChecked = resources.GetString("_radioColorIntensity.Properties.DisplayValueChecked");
            this._radioColorIntensity.Properties.DisplayValueGrayed = resources.GetString("_radioColorIntensity.Properties.DisplayValueGrayed");
            this._radioColorIntensity.Properties.DisplayValueUnchecked = resources.GetString("_radioColorIntensity.Properties.DisplayValueUnchecked");
            this._radioColorIntensity.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioColorIntensity, ((bool)(resources.GetObject("_radioColorIntensity.ShowHelp"))));
            this._radioColorIntensity.TabStop = false;
            this._radioColorIntensity.CheckedChanged += new System.EventHandler(this.OnColorRadioCheckedChanged);
            // 
            // _radioColorByHeightNatural
            // 
            resources.ApplyResources(this._radioColorByHeightNatural, "_radioColorByHeightNatural");
            this._hlpProvider.SetHelpKeyword(this._radioColorByHeightNatural, resources.GetString("_radioColorByHeightNatural.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioColorByHeightNatural, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioColorByHeightNatural.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioColorByHeightNatural, resources.GetString("_radioColorByHeightNatural.HelpString"));
            this._radioColorByHeightNatural.Name = "_radioColorByHeightNatural";
            this._radioColorByHeightNatural.Properties.AccessibleDescription = resources.GetString("_radioColorByHeightNatural.Properties.AccessibleDescription");
            this._radioColorByHeightNatural.Properties.AccessibleName = resources.GetString("_radioColorByHeightNatural.Properties.AccessibleName");
            this._radioColorByHeightNatural.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_radioColorByHeightNatural.Properties.Appearance.FontSizeDelta")));
            this._radioColorByHeightNatural.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_radioColorByHeightNatural.Properties.Appearance.FontStyleDelta")));
            this._radioColorByHeightNatural.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_radioColorByHeightNatural.Properties.Appearance.GradientMode")));
            this._radioColorByHeightNatural.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_radioColorByHeightNatural.Properties.Appearance.Image")));
            this._radioColorByHeightNatural.Properties.Appearance.Options.UseFont = true;
            this._radioColorByHeightNatural.Properties.AutoHeight = ((bool)(resources.GetObject("_radioColorByHeightNatural.Properties.AutoHeight")));
            this._radioColorByHeightNatural.Properties.AutoWidth = true;
            this._radioColorByHeightNatural.Properties.Caption = resources.GetString("_radioColorByHeightNatural.Properties.Caption");
            this._radioColorByHeightNatural.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioColorByHeightNatural.Properties.DisplayValueChecked = resources.GetString("_radioColorByHeightNatural.Properties.DisplayValueChecked");
            this._radioColorByHeightNatural.Properties.DisplayValueGrayed = resources.GetString("_radioColorByHeightNatural.Properties.DisplayValueGrayed");
            this._radioColorByHeightNatural.Properties.DisplayValueUnchecked = resources.GetString("_radioColorByHeightNatural.Properties.DisplayValueUnchecked");
            this._radioColorByHeightNatural.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioColorByHeightNatural, ((bool)(resources.GetObject("_radioColorByHeightNatural.ShowHelp"))));
            this._radioColorByHeightNatural.TabStop = false;
            this._radioColorByHeightNatural.CheckedChanged += new System.EventHandler(this.OnColorRadioCheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this._udColorRepetition, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel2.SetRowSpan(this.tableLayoutPanel3, 2);
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // _udColorRepetition
            // 
            resources.ApplyResources(this._udColorRepetition, "_udColorRepetition");
            this._hlpProvider.SetHelpKeyword(this._udColorRepetition, resources.GetString("_udColorRepetition.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udColorRepetition, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udColorRepetition.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udColorRepetition, resources.GetString("_udColorRepetition.HelpString"));
            this._udColorRepetition.Name = "_udColorRepetition";
            this._udColorRepetition.Properties.AccessibleDescription = resources.GetString("_udColorRepetition.Properties.AccessibleDescription");
            this._udColorRepetition.Properties.AccessibleName = resources.GetString("_udColorRepetition.Properties.AccessibleName");
            this._udColorRepetition.Properties.AutoHeight = ((bool)(resources.GetObject("_udColorRepetition.Properties.AutoHeight")));
            this._udColorRepetition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udColorRepetition.Properties.Buttons1"))))});
            this._udColorRepetition.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udColorRepetition.Properties.Increment = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this._udColorRepetition.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udColorRepetition.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udColorRepetition.Properties.Mask.AutoComplete")));
            this._udColorRepetition.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udColorRepetition.Properties.Mask.BeepOnError")));
            this._udColorRepetition.Properties.Mask.EditMask = resources.GetString("_udColorRepetition.Properties.Mask.EditMask");
            this._udColorRepetition.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udColorRepetition.Properties.Mask.IgnoreMaskBlank")));
            this._udColorRepetition.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udColorRepetition.Properties.Mask.MaskType")));
            this._udColorRepetition.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udColorRepetition.Properties.Mask.PlaceHolder")));
            this._udColorRepetition.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udColorRepetition.Properties.Mask.SaveLiteral")));
            this._udColorRepetition.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udColorRepetition.Properties.Mask.ShowPlaceHolders")));
            this._udColorRepetition.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udColorRepetition.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udColorRepetition.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._udColorRepetition.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this._udColorRepetition.Properties.NullValuePrompt = resources.GetString("_udColorRepetition.Properties.NullValuePrompt");
            this._udColorRepetition.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udColorRepetition.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udColorRepetition, ((bool)(resources.GetObject("_udColorRepetition.ShowHelp"))));
            this._udColorRepetition.ValueChanged += new System.EventHandler(this.OnRepetitionValueChanged);
            // 
            // _comboRasterLayers
            // 
            resources.ApplyResources(this._comboRasterLayers, "_comboRasterLayers");
            this._hlpProvider.SetHelpKeyword(this._comboRasterLayers, resources.GetString("_comboRasterLayers.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboRasterLayers, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboRasterLayers.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboRasterLayers, resources.GetString("_comboRasterLayers.HelpString"));
            this._comboRasterLayers.MenuManager = this._mgrBar;
            this._comboRasterLayers.Name = "_comboRasterLayers";
            this._comboRasterLayers.Properties.AccessibleDescription = resources.GetString("_comboRasterLayers.Properties.AccessibleDescription");
            this._comboRasterLayers.Properties.AccessibleName = resources.GetString("_comboRasterLayers.Properties.AccessibleName");
            this._comboRasterLayers.Properties.AutoHeight = ((bool)(resources.GetObject("_comboRasterLayers.Properties.AutoHeight")));
            this._comboRasterLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboRasterLayers.Properties.Buttons"))))});
            this._comboRasterLayers.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboRasterLayers.Properties.NullValuePrompt = resources.GetString("_comboRasterLayers.Properties.NullValuePrompt");
            this._comboRasterLayers.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboRasterLayers.Properties.NullValuePromptShowForEmptyValue")));
            this._comboRasterLayers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboRasterLayers.SelectedIndexChanged += new System.EventHandler(this.OnRasterLayersComboSelectedIndexChanged);
            // 
            // _grpFilter
            // 
            resources.ApplyResources(this._grpFilter, "_grpFilter");
            this._grpFilter.Controls.Add(this._tloTimeFilter);
            this._hlpProvider.SetHelpKeyword(this._grpFilter, resources.GetString("_grpFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpFilter, resources.GetString("_grpFilter.HelpString"));
            this._grpFilter.Name = "_grpFilter";
            this._hlpProvider.SetShowHelp(this._grpFilter, ((bool)(resources.GetObject("_grpFilter.ShowHelp"))));
            // 
            // _tloTimeFilter
            // 
            resources.ApplyResources(this._tloTimeFilter, "_tloTimeFilter");
            this._tloTimeFilter.Controls.Add(this._tloHeightFilter, 1, 8);
            this._tloTimeFilter.Controls.Add(this._udThinningFactor, 1, 0);
            this._tloTimeFilter.Controls.Add(this._checkDistanceThinning, 1, 1);
            this._tloTimeFilter.Controls.Add(this.label5, 0, 0);
            this._tloTimeFilter.Controls.Add(this.label6, 3, 5);
            this._tloTimeFilter.Controls.Add(this._trackFilter, 2, 5);
            this._tloTimeFilter.Controls.Add(this.labelControl2, 0, 1);
            this._tloTimeFilter.Controls.Add(this._checkTimeFilter, 1, 4);
            this._tloTimeFilter.Controls.Add(this.label2, 1, 5);
            this._tloTimeFilter.Controls.Add(this.labelControl4, 0, 4);
            this._tloTimeFilter.Controls.Add(this.labelControl1, 0, 7);
            this._tloTimeFilter.Controls.Add(this._checkHeightFilter, 1, 7);
            this._tloTimeFilter.Controls.Add(this.labelControl3, 0, 2);
            this._tloTimeFilter.Controls.Add(this._checkMovementThinning, 1, 2);
            this._hlpProvider.SetHelpKeyword(this._tloTimeFilter, resources.GetString("_tloTimeFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tloTimeFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tloTimeFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tloTimeFilter, resources.GetString("_tloTimeFilter.HelpString"));
            this._tloTimeFilter.Name = "_tloTimeFilter";
            this._hlpProvider.SetShowHelp(this._tloTimeFilter, ((bool)(resources.GetObject("_tloTimeFilter.ShowHelp"))));
            // 
            // _tloHeightFilter
            // 
            resources.ApplyResources(this._tloHeightFilter, "_tloHeightFilter");
            this._tloTimeFilter.SetColumnSpan(this._tloHeightFilter, 3);
            this._tloHeightFilter.Controls.Add(this._spinHeightFilterMin, 0, 0);
            this._tloHeightFilter.Controls.Add(this._rtrackHeightFilter, 1, 0);
            this._tloHeightFilter.Controls.Add(this._spinHeightFilterMax, 2, 0);
            this._hlpProvider.SetHelpKeyword(this._tloHeightFilter, resources.GetString("_tloHeightFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tloHeightFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tloHeightFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tloHeightFilter, resources.GetString("_tloHeightFilter.HelpString"));
            this._tloHeightFilter.Name = "_tloHeightFilter";
            this._hlpProvider.SetShowHelp(this._tloHeightFilter, ((bool)(resources.GetObject("_tloHeightFilter.ShowHelp"))));
            // 
            // _spinHeightFilterMin
            // 
            resources.ApplyResources(this._spinHeightFilterMin, "_spinHeightFilterMin");
            this._hlpProvider.SetHelpKeyword(this._spinHeightFilterMin, resources.GetString("_spinHeightFilterMin.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._spinHeightFilterMin, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_spinHeightFilterMin.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._spinHeightFilterMin, resources.GetString("_spinHeightFilterMin.HelpString"));
            this._spinHeightFilterMin.MenuManager = this._mgrBar;
            this._spinHeightFilterMin.Name = "_spinHeightFilterMin";
            this._spinHeightFilterMin.Properties.AccessibleDescription = resources.GetString("_spinHeightFilterMin.Properties.AccessibleDescription");
            this._spinHeightFilterMin.Properties.AccessibleName = resources.GetString("_spinHeightFilterMin.Properties.AccessibleName");
            this._spinHeightFilterMin.Properties.AutoHeight = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.AutoHeight")));
            this._spinHeightFilterMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinHeightFilterMin.Properties.Buttons"))))});
            this._spinHeightFilterMin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._spinHeightFilterMin.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._spinHeightFilterMin.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinHeightFilterMin.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.AutoComplete")));
            this._spinHeightFilterMin.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.BeepOnError")));
            this._spinHeightFilterMin.Properties.Mask.EditMask = resources.GetString("_spinHeightFilterMin.Properties.Mask.EditMask");
            this._spinHeightFilterMin.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.IgnoreMaskBlank")));
            this._spinHeightFilterMin.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.MaskType")));
            this._spinHeightFilterMin.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.PlaceHolder")));
            this._spinHeightFilterMin.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.SaveLiteral")));
            this._spinHeightFilterMin.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.ShowPlaceHolders")));
            this._spinHeightFilterMin.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinHeightFilterMin.Properties.NullValuePrompt = resources.GetString("_spinHeightFilterMin.Properties.NullValuePrompt");
            this._spinHeightFilterMin.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_spinHeightFilterMin.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._spinHeightFilterMin, ((bool)(resources.GetObject("_spinHeightFilterMin.ShowHelp"))));
            this._spinHeightFilterMin.ValueChanged += new System.EventHandler(this.OnHeightFilterSpinValueChanged);
            // 
            // _rtrackHeightFilter
            // 
            resources.ApplyResources(this._rtrackHeightFilter, "_rtrackHeightFilter");
            this._hlpProvider.SetHelpKeyword(this._rtrackHeightFilter, resources.GetString("_rtrackHeightFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._rtrackHeightFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_rtrackHeightFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._rtrackHeightFilter, resources.GetString("_rtrackHeightFilter.HelpString"));
            this._rtrackHeightFilter.MenuManager = this._mgrBar;
            this._rtrackHeightFilter.Name = "_rtrackHeightFilter";
            this._rtrackHeightFilter.Properties.AccessibleDescription = resources.GetString("_rtrackHeightFilter.Properties.AccessibleDescription");
            this._rtrackHeightFilter.Properties.AccessibleName = resources.GetString("_rtrackHeightFilter.Properties.AccessibleName");
            this._rtrackHeightFilter.Properties.LabelAppearance.FontSizeDelta = ((int)(resources.GetObject("_rtrackHeightFilter.Properties.LabelAppearance.FontSizeDelta")));
            this._rtrackHeightFilter.Properties.LabelAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_rtrackHeightFilter.Properties.LabelAppearance.FontStyleDelta")));
            this._rtrackHeightFilter.Properties.LabelAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_rtrackHeightFilter.Properties.LabelAppearance.GradientMode")));
            this._rtrackHeightFilter.Properties.LabelAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_rtrackHeightFilter.Properties.LabelAppearance.Image")));
            this._rtrackHeightFilter.Properties.LabelAppearance.Options.UseTextOptions = true;
            this._rtrackHeightFilter.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._rtrackHeightFilter.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._rtrackHeightFilter.Properties.Maximum = 100;
            this._rtrackHeightFilter.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_rtrackHeightFilter.Properties.Orientation")));
            this._rtrackHeightFilter.Properties.TickFrequency = 20;
            this._rtrackHeightFilter.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._hlpProvider.SetShowHelp(this._rtrackHeightFilter, ((bool)(resources.GetObject("_rtrackHeightFilter.ShowHelp"))));
            this._rtrackHeightFilter.ValueChanged += new System.EventHandler(this.OnHeightFilterLimitValueChanged);
            // 
            // _spinHeightFilterMax
            // 
            resources.ApplyResources(this._spinHeightFilterMax, "_spinHeightFilterMax");
            this._hlpProvider.SetHelpKeyword(this._spinHeightFilterMax, resources.GetString("_spinHeightFilterMax.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._spinHeightFilterMax, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_spinHeightFilterMax.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._spinHeightFilterMax, resources.GetString("_spinHeightFilterMax.HelpString"));
            this._spinHeightFilterMax.MenuManager = this._mgrBar;
            this._spinHeightFilterMax.Name = "_spinHeightFilterMax";
            this._spinHeightFilterMax.Properties.AccessibleDescription = resources.GetString("_spinHeightFilterMax.Properties.AccessibleDescription");
            this._spinHeightFilterMax.Properties.AccessibleName = resources.GetString("_spinHeightFilterMax.Properties.AccessibleName");
            this._spinHeightFilterMax.Properties.AutoHeight = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.AutoHeight")));
            this._spinHeightFilterMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinHeightFilterMax.Properties.Buttons"))))});
            this._spinHeightFilterMax.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._spinHeightFilterMax.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._spinHeightFilterMax.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinHeightFilterMax.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.AutoComplete")));
            this._spinHeightFilterMax.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.BeepOnError")));
            this._spinHeightFilterMax.Properties.Mask.EditMask = resources.GetString("_spinHeightFilterMax.Properties.Mask.EditMask");
            this._spinHeightFilterMax.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.IgnoreMaskBlank")));
            this._spinHeightFilterMax.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.MaskType")));
            this._spinHeightFilterMax.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.PlaceHolder")));
            this._spinHeightFilterMax.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.SaveLiteral")));
            this._spinHeightFilterMax.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.ShowPlaceHolders")));
            this._spinHeightFilterMax.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinHeightFilterMax.Properties.NullValuePrompt = resources.GetString("_spinHeightFilterMax.Properties.NullValuePrompt");
            this._spinHeightFilterMax.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_spinHeightFilterMax.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._spinHeightFilterMax, ((bool)(resources.GetObject("_spinHeightFilterMax.ShowHelp"))));
            this._spinHeightFilterMax.ValueChanged += new System.EventHandler(this.OnHeightFilterSpinValueChanged);
            // 
            // _udThinningFactor
            // 
            resources.ApplyResources(this._udThinningFactor, "_udThinningFactor");
            this._tloTimeFilter.SetColumnSpan(this._udThinningFactor, 2);
            this._hlpProvider.SetHelpKeyword(this._udThinningFactor, resources.GetString("_udThinningFactor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udThinningFactor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udThinningFactor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udThinningFactor, resources.GetString("_udThinningFactor.HelpString"));
            this._udThinningFactor.Name = "_udThinningFactor";
            this._udThinningFactor.Properties.AccessibleDescription = resources.GetString("_udThinningFactor.Properties.AccessibleDescription");
            this._udThinningFactor.Properties.AccessibleName = resources.GetString("_udThinningFactor.Properties.AccessibleName");
            this._udThinningFactor.Properties.AutoHeight = ((bool)(resources.GetObject("_udThinningFactor.Properties.AutoHeight")));
            this._udThinningFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udThinningFactor.Properties.Buttons"))))});
            this._udThinningFactor.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udThinningFactor.Properties.IsFloatValue = false;
            this._udThinningFactor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udThinningFactor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udThinningFactor.Properties.Mask.AutoComplete")));
            this._udThinningFactor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udThinningFactor.Properties.Mask.BeepOnError")));
            this._udThinningFactor.Properties.Mask.EditMask = resources.GetString("_udThinningFactor.Properties.Mask.EditMask");
            this._udThinningFactor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udThinningFactor.Properties.Mask.IgnoreMaskBlank")));
            this._udThinningFactor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udThinningFactor.Properties.Mask.MaskType")));
            this._udThinningFactor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udThinningFactor.Properties.Mask.PlaceHolder")));
            this._udThinningFactor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udThinningFactor.Properties.Mask.SaveLiteral")));
            this._udThinningFactor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udThinningFactor.Properties.Mask.ShowPlaceHolders")));
            this._udThinningFactor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udThinningFactor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udThinningFactor.Properties.MaxValue = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this._udThinningFactor.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._udThinningFactor.Properties.NullValuePrompt = resources.GetString("_udThinningFactor.Properties.NullValuePrompt");
            this._udThinningFactor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udThinningFactor.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udThinningFactor, ((bool)(resources.GetObject("_udThinningFactor.ShowHelp"))));
            this._udThinningFactor.ValueChanged += new System.EventHandler(this.OnThinningFactorValueChanged);
            // 
            // _checkDistanceThinning
            // 
            resources.ApplyResources(this._checkDistanceThinning, "_checkDistanceThinning");
            this._tloTimeFilter.SetColumnSpan(this._checkDistanceThinning, 2);
            this._hlpProvider.SetHelpKeyword(this._checkDistanceThinning, resources.GetString("_checkDistanceThinning.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkDistanceThinning, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkDistanceThinning.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkDistanceThinning, resources.GetString("_checkDistanceThinning.HelpString"));
            this._checkDistanceThinning.Name = "_checkDistanceThinning";
            this._checkDistanceThinning.Properties.AccessibleDescription = resources.GetString("_checkDistanceThinning.Properties.AccessibleDescription");
            this._checkDistanceThinning.Properties.AccessibleName = resources.GetString("_checkDistanceThinning.Properties.AccessibleName");
            this._checkDistanceThinning.Properties.AutoHeight = ((bool)(resources.GetObject("_checkDistanceThinning.Properties.AutoHeight")));
            this._checkDistanceThinning.Properties.AutoWidth = true;
            this._checkDistanceThinning.Properties.OffText = resources.GetString("_checkDistanceThinning.Properties.OffText");
            this._checkDistanceThinning.Properties.OnText = resources.GetString("_checkDistanceThinning.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkDistanceThinning, ((bool)(resources.GetObject("_checkDistanceThinning.ShowHelp"))));
            this._checkDistanceThinning.Toggled += new System.EventHandler(this.OnDistanceThinningSwitchToggled);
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this._hlpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.label6.Name = "label6";
            this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // _trackFilter
            // 
            resources.ApplyResources(this._trackFilter, "_trackFilter");
            this._hlpProvider.SetHelpKeyword(this._trackFilter, resources.GetString("_trackFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackFilter, resources.GetString("_trackFilter.HelpString"));
            this._trackFilter.Name = "_trackFilter";
            this._trackFilter.Properties.AccessibleDescription = resources.GetString("_trackFilter.Properties.AccessibleDescription");
            this._trackFilter.Properties.AccessibleName = resources.GetString("_trackFilter.Properties.AccessibleName");
            this._trackFilter.Properties.LargeChange = 2;
            this._trackFilter.Properties.Maximum = 200;
            this._trackFilter.Properties.Minimum = 1;
            this._trackFilter.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackFilter.Properties.Orientation")));
            this._trackFilter.Properties.TickFrequency = 10;
            this._trackFilter.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._hlpProvider.SetShowHelp(this._trackFilter, ((bool)(resources.GetObject("_trackFilter.ShowHelp"))));
            this._trackFilter.Value = 5;
            this._trackFilter.ValueChanged += new System.EventHandler(this.OnFilterTrackValueChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
            this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
            this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
            this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
            this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
            this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _checkTimeFilter
            // 
            resources.ApplyResources(this._checkTimeFilter, "_checkTimeFilter");
            this._tloTimeFilter.SetColumnSpan(this._checkTimeFilter, 2);
            this._hlpProvider.SetHelpKeyword(this._checkTimeFilter, resources.GetString("_checkTimeFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkTimeFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkTimeFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkTimeFilter, resources.GetString("_checkTimeFilter.HelpString"));
            this._checkTimeFilter.Name = "_checkTimeFilter";
            this._checkTimeFilter.Properties.AccessibleDescription = resources.GetString("_checkTimeFilter.Properties.AccessibleDescription");
            this._checkTimeFilter.Properties.AccessibleName = resources.GetString("_checkTimeFilter.Properties.AccessibleName");
            this._checkTimeFilter.Properties.AutoHeight = ((bool)(resources.GetObject("_checkTimeFilter.Properties.AutoHeight")));
            this._checkTimeFilter.Properties.AutoWidth = true;
            this._checkTimeFilter.Properties.OffText = resources.GetString("_checkTimeFilter.Properties.OffText");
            this._checkTimeFilter.Properties.OnText = resources.GetString("_checkTimeFilter.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkTimeFilter, ((bool)(resources.GetObject("_checkTimeFilter.ShowHelp"))));
            this._checkTimeFilter.Toggled += new System.EventHandler(this.OnTimeFilterSwitchToggled);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.DisabledImage")));
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl4.Appearance.FontSizeDelta")));
            this.labelControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl4.Appearance.FontStyleDelta")));
            this.labelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl4.Appearance.GradientMode")));
            this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.HoverImage")));
            this.labelControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
            this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl4, resources.GetString("labelControl4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl4, resources.GetString("labelControl4.HelpString"));
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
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
            this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _checkHeightFilter
            // 
            resources.ApplyResources(this._checkHeightFilter, "_checkHeightFilter");
            this._tloTimeFilter.SetColumnSpan(this._checkHeightFilter, 2);
            this._hlpProvider.SetHelpKeyword(this._checkHeightFilter, resources.GetString("_checkHeightFilter.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkHeightFilter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkHeightFilter.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkHeightFilter, resources.GetString("_checkHeightFilter.HelpString"));
            this._checkHeightFilter.Name = "_checkHeightFilter";
            this._checkHeightFilter.Properties.AccessibleDescription = resources.GetString("_checkHeightFilter.Properties.AccessibleDescription");
            this._checkHeightFilter.Properties.AccessibleName = resources.GetString("_checkHeightFilter.Properties.AccessibleName");
            this._checkHeightFilter.Properties.AutoHeight = ((bool)(resources.GetObject("_checkHeightFilter.Properties.AutoHeight")));
            this._checkHeightFilter.Properties.AutoWidth = true;
            this._checkHeightFilter.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkHeightFilter.Properties.OffText = resources.GetString("_checkHeightFilter.Properties.OffText");
            this._checkHeightFilter.Properties.OnText = resources.GetString("_checkHeightFilter.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkHeightFilter, ((bool)(resources.GetObject("_checkHeightFilter.ShowHelp"))));
            this._checkHeightFilter.Toggled += new System.EventHandler(this.OnHeightFilterToggled);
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
            this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _checkMovementThinning
            // 
            resources.ApplyResources(this._checkMovementThinning, "_checkMovementThinning");
            this._tloTimeFilter.SetColumnSpan(this._checkMovementThinning, 2);
            this._hlpProvider.SetHelpKeyword(this._checkMovementThinning, resources.GetString("_checkMovementThinning.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkMovementThinning, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkMovementThinning.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkMovementThinning, resources.GetString("_checkMovementThinning.HelpString"));
            this._checkMovementThinning.Name = "_checkMovementThinning";
            this._checkMovementThinning.Properties.AccessibleDescription = resources.GetString("_checkMovementThinning.Properties.AccessibleDescription");
            this._checkMovementThinning.Properties.AccessibleName = resources.GetString("_checkMovementThinning.Properties.AccessibleName");
            this._checkMovementThinning.Properties.AutoHeight = ((bool)(resources.GetObject("_checkMovementThinning.Properties.AutoHeight")));
            this._checkMovementThinning.Properties.AutoWidth = true;
            this._checkMovementThinning.Properties.OffText = resources.GetString("_checkMovementThinning.Properties.OffText");
            this._checkMovementThinning.Properties.OnText = resources.GetString("_checkMovementThinning.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkMovementThinning, ((bool)(resources.GetObject("_checkMovementThinning.ShowHelp"))));
            this._checkMovementThinning.Toggled += new System.EventHandler(this.OnMovementThinningSwitchToggled);
            // 
            // _checkVisible
            // 
            resources.ApplyResources(this._checkVisible, "_checkVisible");
            this._hlpProvider.SetHelpKeyword(this._checkVisible, resources.GetString("_checkVisible.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkVisible, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkVisible.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkVisible, resources.GetString("_checkVisible.HelpString"));
            this._checkVisible.Name = "_checkVisible";
            this._checkVisible.Properties.AccessibleDescription = resources.GetString("_checkVisible.Properties.AccessibleDescription");
            this._checkVisible.Properties.AccessibleName = resources.GetString("_checkVisible.Properties.AccessibleName");
            this._checkVisible.Properties.AutoHeight = ((bool)(resources.GetObject("_checkVisible.Properties.AutoHeight")));
            this._checkVisible.Properties.AutoWidth = true;
            this._checkVisible.Properties.OffText = resources.GetString("_checkVisible.Properties.OffText");
            this._checkVisible.Properties.OnText = resources.GetString("_checkVisible.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkVisible, ((bool)(resources.GetObject("_checkVisible.ShowHelp"))));
            this._checkVisible.Toggled += new System.EventHandler(this.OnVisibleCheckClick);
            // 
            // _grpPoints
            // 
            resources.ApplyResources(this._grpPoints, "_grpPoints");
            this._grpPoints.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._grpPoints, resources.GetString("_grpPoints.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpPoints, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpPoints.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpPoints, resources.GetString("_grpPoints.HelpString"));
            this._grpPoints.Name = "_grpPoints";
            this._hlpProvider.SetShowHelp(this._grpPoints, ((bool)(resources.GetObject("_grpPoints.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._udSize, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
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
            // _udSize
            // 
            resources.ApplyResources(this._udSize, "_udSize");
            this._hlpProvider.SetHelpKeyword(this._udSize, resources.GetString("_udSize.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udSize.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udSize, resources.GetString("_udSize.HelpString"));
            this._udSize.Name = "_udSize";
            this._udSize.Properties.AccessibleDescription = resources.GetString("_udSize.Properties.AccessibleDescription");
            this._udSize.Properties.AccessibleName = resources.GetString("_udSize.Properties.AccessibleName");
            this._udSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udSize.Properties.AutoHeight")));
            this._udSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udSize.Properties.Buttons"))))});
            this._udSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udSize.Properties.IsFloatValue = false;
            this._udSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udSize.Properties.Mask.AutoComplete")));
            this._udSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udSize.Properties.Mask.BeepOnError")));
            this._udSize.Properties.Mask.EditMask = resources.GetString("_udSize.Properties.Mask.EditMask");
            this._udSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udSize.Properties.Mask.IgnoreMaskBlank")));
            this._udSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udSize.Properties.Mask.MaskType")));
            this._udSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udSize.Properties.Mask.PlaceHolder")));
            this._udSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udSize.Properties.Mask.SaveLiteral")));
            this._udSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udSize.Properties.Mask.ShowPlaceHolders")));
            this._udSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udSize.Properties.MaxValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this._udSize.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._udSize.Properties.NullValuePrompt = resources.GetString("_udSize.Properties.NullValuePrompt");
            this._udSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udSize.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udSize, ((bool)(resources.GetObject("_udSize.ShowHelp"))));
            this._udSize.ValueChanged += new System.EventHandler(this.OnSizeValueChanged);
            // 
            // PointcloudForm
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("PointcloudForm.Appearance.Font")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("PointcloudForm.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("PointcloudForm.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("PointcloudForm.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("PointcloudForm.Appearance.Image")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.HasProperties = true;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("$this.LargeIcon")));
            this.Name = "PointcloudForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("$this.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpColor)).EndInit();
            this._grpColor.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorByRaster.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorNatural.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorByHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorFixed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorIntensity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioColorByHeightNatural.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udColorRepetition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboRasterLayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpFilter)).EndInit();
            this._grpFilter.ResumeLayout(false);
            this._tloTimeFilter.ResumeLayout(false);
            this._tloTimeFilter.PerformLayout();
            this._tloHeightFilter.ResumeLayout(false);
            this._tloHeightFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeightFilterMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rtrackHeightFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rtrackHeightFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeightFilterMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udThinningFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkDistanceThinning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkTimeFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkHeightFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkMovementThinning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpPoints)).EndInit();
            this._grpPoints.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSize.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
}
