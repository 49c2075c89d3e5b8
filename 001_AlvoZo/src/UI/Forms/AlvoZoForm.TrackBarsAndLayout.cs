/*
 * Handles the main form's display toolbar buttons and sliders by pushing their values into the
 * AlvoZoNET engine or into the panorama tool control, and restores saved bar layouts after
 * checking their version. All slider handlers share the _bUpdating flag: a handler returns at once
 * while it is set, which lets the reset button write slider values without those writes being
 * applied a second time. Tool controls are taken from _dictTools or built once from
 * _dictToolFactories, whose entry is removed after use. Handler errors are logged through log4net
 * and shown in a message box rather than propagated to the caller.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Panorama;
using global::Shared.UI.Forms;

namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : XtraForm, global::Shared.UpdateClient.IUpdateListener
    {
        /// <summary>
        /// Text size slider: the slider value is read as a percentage, so 150 gives a factor of
        /// 1.5; this setting asks for a render instead of firing the settings-changed event.
        /// </summary>
        private void OnTextSizeTrackBarChanging(object sender, ChangingEventArgs e)
        {
            // Returns without applying anything while another handler or the panorama reset is
            // already writing values.
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                var factor = Convert.ToSingle(e.NewValue) / 100f;

                AlvoZoNET.SetFactor((int)EFactor.FONT_SIZE, factor);
                AlvoZoNET.RequestRender();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                // Cleared in finally so an exception does not leave every slider handler ignoring
                // input from then on.
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Finds the pressed button by comparing e.Item with each toolbar field; the toggles read
        /// the current engine value and write back its opposite as 0 or 1.
        /// </summary>
        private void OnDisplayToolbarBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (_barBtnIncreasePointSize == e.Item)
                {
                    // Increase steps: below 1 the size doubles (0.25 → 0.5 → 1), from 1 upward it
                    // grows by one (1 → 2 → 3).
                    var fCurrentFactor = Convert.ToSingle(AlvoZoNET.GetFactor((int)EFactor.SCALE_FACTOR_POINT));

                    if (fCurrentFactor < 1)
                    {
                        fCurrentFactor *= 2;
                    }
                    else
                    {
                        fCurrentFactor += 1;
                    }

                    // The new size is stored only when strictly below the engine maximum, so a
                    // step that would reach or pass the maximum leaves the size unchanged.
                    if (fCurrentFactor < AlvoZoNET.GetMaxPointSize())
                    {
                        AlvoZoNET.SetFactor((int) EFactor.SCALE_FACTOR_POINT, fCurrentFactor);
                        AlvoZoNET.FireSettingsChangedEvent();
                    }
                }
                else if (_barBtnDecreasePointSize == e.Item)
                {
                    // Decrease steps mirror the increase: above 1 it drops by one (3 → 2 → 1), at
                    // exactly 1 it halves to 0.5, and below 1 it is left as it is, so 0.5 is the
                    // smallest size this button reaches.
                    var fCurrentFactor = Convert.ToSingle(AlvoZoNET.GetFactor((int)EFactor.SCALE_FACTOR_POINT));

                    if (fCurrentFactor > 1)
                    {
                        fCurrentFactor -= 1;
                    }
                    else if (fCurrentFactor == 1)
                    {
                        fCurrentFactor /= 2;
                    }

                    // Only positive sizes are written; the value here is positive unless the
                    // engine already held zero or less.
                    if (fCurrentFactor > 0)
                    {
                        AlvoZoNET.SetFactor((int)EFactor.SCALE_FACTOR_POINT, fCurrentFactor);
                        AlvoZoNET.FireSettingsChangedEvent();
                    }
                }
                else if (_barBtnPanoramaOcclusion == e.Item)
                {
                    // Occlusion mode counts only 1 as on; 1 becomes 0 and any other value becomes
                    // 1.
                    AlvoZoNET.SetMode((int)EMode.PANORAMA_OCCLUSION, AlvoZoNET.GetMode((int)EMode.PANORAMA_OCCLUSION) == 1 ? 0 : 1);
                    AlvoZoNET.FireSettingsChangedEvent();
                }
                else if (_barBtnCompass == e.Item)
                {
                    // Visibility counts any positive value as shown; a positive value becomes 0
                    // and zero or a negative value becomes 1. The same rule holds for the
                    // panorama, mesh, timestamp and cloud buttons below.
                    AlvoZoNET.SetVisible((int)EActor.COMPASS, AlvoZoNET.IsVisible((int)EActor.COMPASS) > 0 ? 0 : 1);
                    AlvoZoNET.FireSettingsChangedEvent();
                }
                else if (_barBtnPanorama == e.Item)
                {
                    AlvoZoNET.SetVisible((int)EActor.PANORAMA, AlvoZoNET.IsVisible((int)EActor.PANORAMA) > 0 ? 0 : 1);
                    AlvoZoNET.FireSettingsChangedEvent();
                }
                else if (_barBtnMesh == e.Item)
                {
                    AlvoZoNET.SetVisible((int)EActor.MESH, AlvoZoNET.IsVisible((int)EActor.MESH) > 0 ? 0 : 1);
                    AlvoZoNET.FireSettingsChangedEvent();
                }
                else if (_barBtnTimestamp == e.Item)
                {
                    AlvoZoNET.SetVisible((int)EActor.TIMESTAMP, AlvoZoNET.IsVisible((int)EActor.TIMESTAMP) > 0 ? 0 : 1);
                    AlvoZoNET.FireSettingsChangedEvent();
                }
                else if (_barBtnAddress == e.Item)
                {
                    // Address info and topmost change only the form and its control, so no engine
                    // event is fired for them.
                    _ctrlCalleTo.AddressInfo.Visible = !_ctrlCalleTo.AddressInfo.Visible;
                }
                else if (_barBtnTopmost == e.Item)
                {
                    TopMost = !TopMost;
                }
                else if (_barBtnCloud == e.Item)
                {
                    AlvoZoNET.SetVisible((int)EActor.CLOUD, AlvoZoNET.IsVisible((int)EActor.CLOUD) > 0 ? 0 : 1);
                    AlvoZoNET.FireSettingsChangedEvent();
                }

                // Runs after every branch, including a click that matched no button, so the
                // toolbar reflects the new state.
                UpdateUi(true, false);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>
        /// Resets brightness, contrast and sharpness to zero. The flag is set first so that the
        /// slider Changing handlers triggered by the EditValue writes return early; the zeros are
        /// then sent to the panorama tool directly.
        /// </summary>
        private void OnResetPanoramaBtnClick(object sender, ItemClickEventArgs e)
        {
            _bUpdating = true;
            try
            {
                _barTrackBrightness.EditValue = 0;
                _barTrackContrast.EditValue = 0;
                _barTrackSharpness.EditValue = 0;

                // With the default arguments the panorama tool is created from its factory if it
                // does not exist yet.
                var toolCtrl = GetToolControl<PanoramaForm>(ETool.Panorama);
                toolCtrl?.SetBrightness(0);
                toolCtrl?.SetContrast(0);
                toolCtrl?.SetSharpness(false, 0);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnBrightnessTrackBarChanging(object sender, ChangingEventArgs e)
        {
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                // Brightness percent to factor, e.g. 25 → 0.25.
                var factor = Convert.ToSingle(e.NewValue) / 100f;

                var toolCtrl = GetToolControl<PanoramaForm>(ETool.Panorama);
                toolCtrl?.SetBrightness(factor);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnContrastTrackBarChanging(object sender, ChangingEventArgs e)
        {
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                // Contrast uses the same percent scale, e.g. -40 → -0.4.
                var factor = Convert.ToSingle(e.NewValue) / 100f;

                var toolCtrl = GetToolControl<PanoramaForm>(ETool.Panorama);
                toolCtrl?.SetContrast(factor);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnSharpnessTrackBarChanging(object sender, ChangingEventArgs e)
        {
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                // Sharpness uses a finer scale, e.g. 50 → 0.005.
                var factor = Convert.ToSingle(e.NewValue) / 10000f;
                // A slider value of 0 or below turns sharpening off.
                var enable = Convert.ToSingle(e.NewValue) > 0;

                var toolCtrl = GetToolControl<PanoramaForm>(ETool.Panorama);
                toolCtrl?.SetSharpness(enable, factor);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnCloudTransparencyTrackBarChanging(object sender, ChangingEventArgs e)
        {
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                var factor = Convert.ToSingle(e.NewValue) / 100f;

                // Unlike text size, transparency changes are announced through the
                // settings-changed event; the panorama and raster sliders below follow the same
                // pattern.
                AlvoZoNET.SetFactor((int)EFactor.SCALE_FACTOR_TRANSPARENCY_CLOUD, factor);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnPanoramaTransparencyTrackBarChanging(object sender, ChangingEventArgs e)
        {
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                var factor = Convert.ToSingle(e.NewValue) / 100f;

                AlvoZoNET.SetFactor((int)EFactor.SCALE_FACTOR_TRANSPARENCY_PANORAMA, factor);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnRasterTransparencyTrackBarChanging(object sender, ChangingEventArgs e)
        {
            if (_bUpdating) { return; }
            _bUpdating = true;

            try
            {
                var factor = Convert.ToSingle(e.NewValue) / 100f;

                AlvoZoNET.SetFactor((int)EFactor.SCALE_FACTOR_TRANSPARENCY_RASTER, factor);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Retrieve a tool control
        /// </summary>
        /// <typeparam name="TControl">The tool control type</typeparam>
        /// <param name="key">The tool key</param>
        /// <param name="createIfNotExists">Determine whether the control should be created if not exists</param>
        /// <param name="bThrowEx">Determine whether an exception should be thrown on failure</param>
        private TControl GetToolControl<TControl>(ETool key, bool createIfNotExists = true, bool bThrowEx = true) where TControl : TemplateToolControl
        {
            // Typed wrapper: fetches or creates the control through the untyped overload, which
            // may itself throw, then casts it.
            TemplateToolControl ctrlO = GetToolControl(key, createIfNotExists, bThrowEx);

            if (ctrlO is TControl ctrlT)
            {
                return ctrlT;
            }

            // A missing control is only treated as normal when creation was not requested; a wrong
            // type, or a null after a requested creation, is an error.
            if (null == ctrlO && !createIfNotExists)
            {
                return null;
            }

            if (bThrowEx)
            {
                // Breaks into an attached debugger before throwing so the failing lookup can be
                // inspected.
                if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }

                throw new InvalidDataException(string.Format("Invalid type of object for tool {0}", key));
            }

            // Reached for a wrong type or a null result when bThrowEx is false.
            return null;
        }

        /// <summary>
        /// Instantiate and return a tool control
        /// </summary>
        /// <param name="key">The tool key</param>
        /// <param name="createIfNotExists">Determine whether the control should be created if not exists</param>
        /// <param name="bThrowEx">Determine whether an exception should be thrown on failure</param>
        private TemplateToolControl GetToolControl(ETool key, bool createIfNotExists = true, bool bThrowEx = true)
        {
            // Already created controls are returned from the cache.
            if (_dictTools.TryGetValue(key, out var ctrl))
            {
                return ctrl;
            }

            if (!createIfNotExists)
            {
                return null;
            }

            // A factory entry pairs a factory delegate with an optional initializer.
            var found = _dictToolFactories.TryGetValue(key, out var action);

            if (found)
            {
                // The control is cached and its factory removed before the initializer runs, so it
                // is built at most once and an initializer that asks for the same key gets this
                // instance. If the factory throws, nothing is cached and the factory entry stays.
                ctrl = _dictTools[key] = action.factory();
                _dictToolFactories.Remove(key);

                action.initializer?.Invoke(ctrl);

                return ctrl;
            }

            if (bThrowEx)
            {
                if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }

                // No cached control and no factory means the key was never registered or its
                // factory was already used and its control is missing from the cache.
                throw new ArgumentException(string.Format($"Can't find a tool factory for tool {key}"));
            }

            return null;
        }

        /// <summary>
        /// Check the specified stream whether it's layout version is equal to the
        /// manager's current version. When versions differ, a version conflict dialog
        /// will be displayed and load the layout only when the user wants it.
        /// </summary>
        /// <param name="stream">The stream to load from</param>
        /// <param name="bAskIfDifferentVersion">Determine whether the user should be asked when versions differ</param>
        private void CheckLayoutCompabilityAndApply(Stream stream, bool bAskIfDifferentVersion)
        {
            // The version check reads the whole stream, so the position is reset to 0 before the
            // restore reads it again; the stream must therefore be seekable.
            if (CheckLayoutCompability(stream, _mgrBar.LayoutVersion))
            {
                stream.Position = 0;
                _mgrBar.RestoreLayoutFromStream(stream);
            }
            else
            {
                // When versions differ and asking is off, the layout is not applied and no message
                // is shown.
                if (bAskIfDifferentVersion)
                {
                    // If the layout versions are different, ask the user whether the layout should actually be loaded
                    if (DialogResult.Yes == TemplateMessageBox.ShowDialog(this, Resources.strLayoutVersionConflictT, Resources.strLayoutVersionConflictQ, SystemIcons.Question, MessageBoxButtons.YesNo))
                    {
                        stream.Position = 0;
                        _mgrBar.RestoreLayoutFromStream(stream);
                    }
                }
            }
        }

        /// <summary>
        /// Check a stream whether it's layout version is equal to the specified one
        /// </summary>
        /// <param name="stream">The stream containing the data to load</param>
        /// <param name="strLayoutVersion">The layout version to compare with</param>
        /// <returns>true if the layout in stream has matching version; false otherwise</returns>
        private bool CheckLayoutCompability(Stream stream, string strLayoutVersion)
        {
            try
            {
                var doc = new XmlDocument();
                // No resolver, so external DTDs and entities referenced by the layout file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(stream);

                // Searches any indexes element at any depth for a Property named LayoutVersion;
                // the first value text that equals the given version exactly (ordinal string
                // comparison) counts as a match.
                var versionTexts = doc.SelectNodes("//indexes/Property[@Name='LayoutVersion']/Value/text()");

                foreach (XmlText versionText in versionTexts)
                {
                    if (versionText.Value == strLayoutVersion)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unreadable XML is reported with the exception type as the title and then treated
                // as a version mismatch, so the caller may still offer to load it.
                TemplateMessageBox.ShowDialog(this, ex.GetType().ToString(), ex);
            }

            return false;
        }
    }
}
