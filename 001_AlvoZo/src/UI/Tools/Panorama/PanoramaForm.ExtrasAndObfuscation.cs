/*
 * Runs an external helper program on the open model and the current panorama image, and restores
 * the view afterwards. The button handler first checks a license feature. It then reads the camera
 * direction, the panorama image index and the image filename from the native layer. It closes the
 * model, launches the helper from a wait dialog, and reloads the model from the same path when it
 * finishes. A loader for extra panoramas and a small id wrapper sit alongside.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using AlvoZo.Properties;
using AlvoZo.NET;
using Shared.Assembly;
using Shared.Core.Common;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Panorama
{
    internal partial class PanoramaForm : TemplateToolControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadExtraPanoramas()
        {
            LoadPanoramaPositions(false);
        }

        class ExtraPanoramaWrapper
        {
            internal int Id { get; private set; }
            internal string Caption { get; private set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ExtraPanoramaWrapper(SQLiteConnection conn, int iId)
            {
                Id = iId;

                using (var command = conn.CreateCommand())
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void buttonObfuscate_Click(object sender, EventArgs e)
        {
            // When the feature check fails the handler simply does nothing, with no message shown
            // here.
            if (Program.LicenseClient.CheckFeature("Form.AlvoZo.Tools.Panorama.btnObfuscate", true))
            {
                string strModel = Project.ModelPath;

                // The view state is read before the model is closed, because it is needed to
                // restore the camera and image after the reload.
                int iImageIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
                double cx = AlvoZoNET.GetCameraDirectionX(0);
                double cy = AlvoZoNET.GetCameraDirectionY(0);
                double cz = AlvoZoNET.GetCameraDirectionZ(0);

                StringBuilder sb = new StringBuilder(1024);

                // A negative result means no filename was obtained, so an error is shown and
                // nothing is launched.
                if (AlvoZoNET.GetCurrentPanoramaImageFilename(sb) < 0)
                {
                    TemplateMessageBox.ShowDialog(this, "Fehler beim Ermitteln des aktuellen Panoramabildes.", "Fehler", SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                    return;
                }

                string strPanoramaImage = sb.ToString();

                Assembly entryAssembly = Assembly.GetEntryAssembly();

                // The helper must sit in the entry assembly's directory; if it is missing, the
                // error dialog uses its full path as the caption.
                string strCommand = Path.Combine(Path.GetDirectoryName(entryAssembly.Location), "AlvoZoObfuscationHelper.exe");

                if (!File.Exists(strCommand))
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strToolNotFound, strCommand, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                    return;
                }

                // Both paths are wrapped in double quotes so that paths containing spaces stay
                // single arguments.
                string strArguments = "model=\"" + strModel + "\" panorama=\"" + strPanoramaImage + "\"";

                TemplateMessageBox.ShowDialog(this, Resources.strPleaseWait, Resources.strObfuscationInProgress, SystemIcons.Information, MessageBoxButtons.OK, null, new string[] { Resources.strObfuscationAbortWaiting }, true, async delegate (TemplateMessageBox dlg)
                {
                    AlvoZoNET.CloseModel();

                    using (ProcessLauncher procLauch = new ProcessLauncher(null))
                    {
                        int iReturnCode = await procLauch.LaunchAsync(strCommand, strArguments, null, null);

                        // The model is reloaded only if none is loaded yet and the wait dialog is
                        // still visible.
                        if ((AlvoZoNET.IsModelLoaded() == 0) && dlg.Visible)
                        {
                            await AlvoZoNET.LoadModelAsync(strModel);

                            // The camera direction and image index can only be applied after the
                            // model has loaded.
                            AlvoZoNET.SetCameraDirection(0, cx, cy, cz);
                            AlvoZoNET.SetCurrentPanoramaImageIndex(iImageIndex, 0);
                        }

                        // The dialog is closed whether or not a reload happened.
                        dlg.Close();
                    }
                });
            }
        }
    }
}
