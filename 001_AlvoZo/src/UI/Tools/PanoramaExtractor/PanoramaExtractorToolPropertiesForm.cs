/*
 * Edits a PanoramaExtractorSettings object in place. OnLoad copies its marker color and size into
 * the two editors, and each editor's change handler writes the new value straight back to the
 * settings and marks the form dirty. A guard flag stops OnLoad's own assignments from counting as
 * edits. On closing, the dialog result reports only whether any edit happened, because the values
 * already live in the settings object.
 */
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;

namespace AlvoZo.UI.Tools.PanoramaExtractor
{
    public partial class PanoramaExtractorToolPropertiesForm : TemplateDialogForm
    {
        private bool                     _bDirty;
        private readonly PanoramaExtractorSettings _settings;
        /// <summary>
        /// True only while OnLoad fills the editors, so the change handlers skip those programmatic
        /// updates and leave _bDirty false.
        /// </summary>
        private          bool            _bUpdating;

        public PanoramaExtractorToolPropertiesForm(PanoramaExtractorSettings settings)
        {
            InitializeComponent();
            Text = Resources.strPanoramaToolNodeProperties;

            _settings = settings;
            _bDirty   = false;
        }

        private void OnDefaultColorValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                var color = _cpeColor.Color;
                _settings.MarkerColor  = color;
                _bDirty                = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnMarkerSizeChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The spin editor holds a decimal, limited by the designer to 0.01–10 in 0.01
                // steps. It is converted to the float the settings expect.
                var dSize              = Convert.ToSingle(_udMarkerSize.Value);
                _settings.MarkerSize   = dSize;
                _bDirty                = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Set before assigning the editors, because each assignment raises its change event.
            // It is reset in finally so that a failed load still lets later user edits through.
            _bUpdating = true;
            try
            {
                _cpeColor.Color = _settings.MarkerColor;
                _udMarkerSize.Value = Convert.ToDecimal(_settings.MarkerSize);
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

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // This overrides whatever result the closing button set. The caller sees OK exactly
            // when at least one handler recorded a change, and Cancel otherwise.
            DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
