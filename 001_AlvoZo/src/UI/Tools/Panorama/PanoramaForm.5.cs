using DevExpress.XtraEditors;
using DotSpatial.Data;
using Emgu.CV.Ocl;
using AlvoZo.Core;
using AlvoZo.Shared.Panorama;
using AlvoZo.UI.Panorama;
using AlvoZo.UI.Ribbon;
using Shared.UI.Extensions;
using SharpMap.Rendering.Panorama;
using System;
using System.IO;
using System.Threading.Tasks;

namespace AlvoZo.UI.Tools.Panorama
{
    internal partial class PanoramaForm : TemplateToolControl
    {
        /// <summary>
        /// Anonymises the first map layer's panorama recordings into a folder; async void, so an
        /// exception thrown here is not returned to any caller.
        /// </summary>
        private async void _btnObfuscate_Click(object sender, EventArgs e)
        {
            if (_viewer.MapBox.Map.Layers.Count == 0)
            {
                XtraMessageBox.Show(Strings.NoRecordingLayerLoaded);
                return;
            }

            // The Count check above already ensures index 0 exists.
            var layer = _viewer.MapBox.Map?.Layers[0];
            if (layer == null)
            {
                ((VisibleLayerInformation)_viewer.GetVisibleLayerInformationSpecificForLayerRenderer()).BoxVisible = false;
                return;
            }

            var context = layer.DataSource;
            // Only a RecordPointTileProvider source is handled; any other source hides the
            // visible-layer box and redraws the map.
            if (context == null || !(context is RecordPointTileProvider))
            {
                ((VisibleLayerInformation)_viewer.GetVisibleLayerInformationSpecificForLayerRenderer()).BoxVisible = false;
                _viewer.MapBox.Refresh();
                return;
            }

            var provider = (RecordPointTileProvider)context;
            // Quick mode skips the dialog and is treated as if OK was chosen.
            var dialogResult = (_inQuickMode ? System.Windows.Forms.DialogResult.OK : dialogSave.ShowDialog());
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            string savePath = (_inQuickMode ? _quickModeOutputFolder : dialogSave.FileName);
            // Creates the folder if it is absent and does nothing if it already exists.
            Directory.CreateDirectory(savePath);
            MainForm.ShowProgress("Obfuscating", true);

            // Runs on a worker thread so the form stays responsive; progress callbacks arrive from
            // that thread.
            await Task.Run(() => ObfuscationService.GetInstance().Obfuscate(provider, context.Settings, savePath, p => MainForm.UpdateProgress("Obfuscating...", p)));

            if (_inQuickMode)
            {
                // Quick mode closes the panel instead of showing a confirmation.
                Close();
            }
            else
            {
                Application.AlvoZoForm.ShowMessage("Obfuscation saved succesfully.");
            }

            MainForm.HideProgress();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
