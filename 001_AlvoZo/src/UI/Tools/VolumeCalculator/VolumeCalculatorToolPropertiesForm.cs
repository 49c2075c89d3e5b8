using System;
using System.Windows.Forms;
using log4net;

using AlvoZo.NET;
using AlvoZo.XML.Tools;
using AlvoZo.Properties;

using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VolumeCalculator
{
    public partial class VolumeCalculatorToolPropertiesForm : TemplateDialogForm
    {
        private bool                                        _bDirty;
        private readonly VolumeCalculatorSettings           _settings;
        private bool                                        _bUpdating;

        /// <summary>
        /// The settings object is changed in place by the handlers, so the caller sees edits even
        /// when the result is Cancel.
        /// </summary>
        public VolumeCalculatorToolPropertiesForm(VolumeCalculatorSettings settings)
        {
            InitializeComponent();

            _settings = settings;
            _bDirty = false;
        }

        /// <summary>
        /// Called when [caption switch toggled].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCaptionSwitchToggled(Object sender, EventArgs e)
        {
            if(_bUpdating)
            {
                return;
            }

            try
            {
                _settings.ObjectCategoryProperties.LabelsVisible = _switchCaption.IsOn;
                // The label flag is kept in the settings object and also applied at once through
                // the native call, keyed by the category name, with 1 for on and 0 for off.
                AlvoZoNET.SetObjectCategoryProperties( _settings.ObjectCategoryProperties.Name, _switchCaption.IsOn ? 1 : 0 );

                _bDirty = true;
            }
            catch(Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true); 
            }
        }

        /// <summary>
        /// Called when [tooltip switch toggled].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnTooltipSwitchToggled(Object sender, EventArgs e)
        {
            if(_bUpdating)
            {
                return;
            }

            try
            {
                // Tooltip state is not kept in the settings; it lives only on the native side and
                // is read back from there on load.
                AlvoZoNET.SetVisible( 86, _switchTooltip.IsOn ? 1 : 0 );

                _bDirty = true;
            }
            catch(Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true); 
            }
        }

        /// <summary>
        /// Called when [marker size value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnMarkerSizeValueChanged(Object sender, EventArgs e)
        {
            if(_bUpdating)
            {
                return;
            }

            try
            {
                // The decimal from the spin edit is narrowed to float, so e.g. 2.5 is stored as
                // 2.5f.
                _settings.MapMarkerSize = Convert.ToSingle(_spinSize.Value);

                _bDirty = true;
            }
            catch(Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true); 
            }
        }

        /// <summary>
        /// Loads the values into the form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnLoad(object sender, EventArgs e)
        {
            // Setting the controls below raises their Toggled and ValueChanged handlers; this flag
            // makes them return early, so loading neither pushes values back nor marks the form
            // dirty.
            _bUpdating = true;

            try
            {
                _switchCaption.IsOn = _settings.ObjectCategoryProperties.LabelsVisible;
                _switchTooltip.IsOn = (AlvoZoNET.IsVisible( 86 ) > 0);
                // The spin edit is limited to 0.1 to 100, so a stored size outside that range is
                // clamped or rejected by the control here.
                _spinSize.Value = Convert.ToDecimal(_settings.MapMarkerSize);
            }
            catch(Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true); 
            }
            finally
            {
                // Cleared in finally so a failed load does not leave every handler muted for the
                // rest of the dialog's life.
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Called when the window gets closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Any toggle or size change makes the dialog report OK, even if the user later set the
            // value back; with no change it reports Cancel, whatever button closed it.
            DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
