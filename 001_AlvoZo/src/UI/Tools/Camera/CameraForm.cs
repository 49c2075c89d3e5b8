/*
 * Mirrors the camera factors and movement mode held by AlvoZoNET into the track bars and radio
 * buttons, and writes user edits back. UpdateSettings pulls values in while _bUpdating is set, so
 * the ValueChanged and CheckedChanged handlers triggered by those assignments return early instead
 * of writing the same values back. The handlers write through SetFactor or SetMode; the range and
 * zoom handlers also raise the settings event, which returns through OnSettingsChanged into
 * UpdateSettings. InitializeUi unlocks the panel only when a model is loaded, and ResetUi locks it
 * again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Camera
{
    internal partial class CameraForm : TemplateToolControl
    {
        /// <summary>
        /// Identifiers passed to AlvoZoNET's factor and mode calls; range is shown unscaled, while
        /// zoom, speed and wheel are shown multiplied by 100 on their track bars.
        /// </summary>
        private const int CAMFACT_RANGE = 44;
        private const int CAMFACT_ZOOM = 45;
        private const int CAMMODE_MOVEMENT = 49;
        private const int CAMFACT_SPEED = 50;
        private const int CAMFACT_WHEEL = 101;

        private readonly BarStaticItem _barItemCamera;
        /// <summary>
        /// True while this form writes into its own controls or pushes a change, so the control
        /// handlers return early rather than echo the value back.
        /// </summary>
        private bool _bUpdating;

        public CameraForm()
        {
            InitializeComponent();

            _bUpdating = false;

            // OnSettingsChanged moves to the UI thread when needed before refreshing the controls.
            AlvoZoNET.SettingsChanged += OnSettingsChanged;

            // Add a status item that indicates whether the feature is locked
            _barItemCamera = new BarStaticItem
            {
                Hint = Resources.strFeatureLocked,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Glyph = Resources.imgLock16,
                Border = global::DevExpress.XtraEditors.Controls.BorderStyles.Default
            };
            // The item starts in the locked state; InitializeUi switches it to the open lock and
            // ResetUi restores this state.
            _barStatus.ItemLinks.Add(_barItemCamera);
        }

        /// <summary>
        /// Copies the current factors and mode into the controls. It does nothing until
        /// AlvoZoNET is initialized and the handle exists.
        /// </summary>
        private void UpdateSettings()
        {
            // Before initialization or handle creation this returns silently and leaves the
            // controls at their designer values.
            if (!AlvoZoNET.IsInitialized || !IsHandleCreated) return;

            _bUpdating = true;
            try
            {
                _trackRange.Value = Convert.ToInt32(AlvoZoNET.GetFactor(CAMFACT_RANGE));
                // Factors are scaled by 100 and rounded, e.g. a zoom of 0.7854 becomes 78.54 and
                // shows as 79.
                _trackZoom.Value = Convert.ToInt32(AlvoZoNET.GetFactor(CAMFACT_ZOOM) * 100);
                _trackSpeed.Value = Convert.ToInt32(AlvoZoNET.GetFactor(CAMFACT_SPEED) * 100);
                _trackWheelSpeed.Value = Convert.ToInt32(AlvoZoNET.GetFactor(CAMFACT_WHEEL) * 100);
                // A mode other than 0 or 1 leaves both radios unchecked.
                _radioModeFree.Checked = AlvoZoNET.GetMode(CAMMODE_MOVEMENT) == 0;
                _radioModeRotate.Checked = AlvoZoNET.GetMode(CAMMODE_MOVEMENT) == 1;                
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // Cleared in finally so a failed read does not leave every handler disabled.
                _bUpdating = false;
            }
        }

        protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
            var tp = new CameraToolPropertiesForm();
            tp.ShowDialog(this);
        }

        protected override void InitializeUi()
        {
            try
            {
                UpdateSettings();

                // The model check returns an int, and only 1 unlocks the form.
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    Enabled = _pnlContent.Enabled = true;
                    _barItemCamera.Glyph = Resources.imgLockOpen16;
                    _barItemCamera.Hint = Resources.strFeatureUnlocked;                    
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        protected override void ResetUi()
        {
            try
            {
            }
            finally
            {
                // Runs even if the empty try block is changed to throw, so the form always ends
                // locked with Dirty cleared.
                _barItemCamera.Glyph = Resources.imgLock16;
                _barItemCamera.Hint = Resources.strFeatureLocked;
                _pnlContent.Enabled = Enabled = false;
                Dirty = false;
            }
        }
                
        private void OnSettingsChanged()
        {
            // Without a handle neither BeginInvoke nor UpdateSettings can act, so the event is
            // dropped.
            if (!IsHandleCreated) return;
            if (InvokeRequired)
            {
                // Queues the same method on the UI thread without blocking the caller.
                BeginInvoke((MethodInvoker)OnSettingsChanged);
                return;
            }
            UpdateSettings();
        }

        private void OnResetBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Only zoom is reset, to 45 degrees in radians (about 0.785), and no settings
                // event is raised; UpdateSettings then refreshes this form's controls.
                AlvoZoNET.SetFactor(CAMFACT_ZOOM, Convert.ToSingle(45.0*Math.PI/180.0));
                UpdateSettings();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
        
        private void OnRangeTrackScroll(object sender, EventArgs e)
        {
            if (_bUpdating) return;

            // Held true across FireSettingsChangedEvent, so a synchronous return into
            // UpdateSettings cannot re-enter this handler.
            _bUpdating = true;
            try
            {
                // Stored unscaled, so a track value of 30 becomes 30.0.
                AlvoZoNET.SetFactor(CAMFACT_RANGE, Convert.ToSingle(_trackRange.Value));
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);                
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnZoomTrackScroll(object sender, EventArgs e)
        {
            if (_bUpdating) return;

            _bUpdating = true;
            try
            {                
                // Track 1 to 1000 maps to 0.01 to 10.0, e.g. 10 becomes 0.1.
                float val = _trackZoom.Value / 100f;
                AlvoZoNET.SetFactor(CAMFACT_ZOOM, val);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnSpeedTrackScroll(object sender, EventArgs e)
        {
            if (_bUpdating) return;

            // Unlike range and zoom, this writes without setting _bUpdating or raising the
            // settings event.
            try
            {
                // Track 10 to 200 maps to 0.1 to 2.0.
                AlvoZoNET.SetFactor(CAMFACT_SPEED, Convert.ToSingle(_trackSpeed.Value) / 100f);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnWheelTrackScroll(object sender, EventArgs e)
        {
            if (_bUpdating) return;

            try
            {
                // Track 10 to 1000 maps to 0.1 to 10.0.
                float val = _trackWheelSpeed.Value / 100f;
                AlvoZoNET.SetFactor(CAMFACT_WHEEL, val);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
        
        /// <summary>
        /// Wired only to the rotate radio's CheckedChanged event.
        /// </summary>
        private void OnMovementModeRadioClick(object sender, EventArgs e)
        {
            if (_bUpdating) return;

            try
            {
                // The mode comes from the free radio: 0 when it is checked, otherwise 1;
                // UpdateSettings then reloads both radios from the stored mode.
                AlvoZoNET.SetMode(CAMMODE_MOVEMENT, _radioModeFree.Checked ? 0 : 1);
                UpdateSettings();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
    }
}
