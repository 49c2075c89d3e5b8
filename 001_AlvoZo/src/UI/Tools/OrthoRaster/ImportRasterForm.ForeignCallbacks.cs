/*
 * Reports raster import progress and completion back to this dialog, with each callback queuing
 * its UI work through the local BeginInvoke wrapper. Progress messages replace the status label
 * text. On completion the import panel is re-enabled and an error is shown, or the success status
 * is set, a trajectory is optionally built from the project chunks, and the project is flagged as
 * changed.
 */
#region Using directives

using AlvoZo.UI.Tools.ImportNav;
using Shared.UI;
using Shared.UI.Forms;
using System;
using System.Windows.Forms;
using AlvoZo.Projects;
using AlvoZo.UI.Tools.HoleFill;
using AlvoZo.Util;
using Shared.Geo;
using Shared.Logger;
using DotSpatial.Projections;
using AlvoZo.UI.Tools.OrthoDrift;
using NetTopologySuite.Geometries;
using Shared;
using Emgu.CV;
using AlvoZo.Export.Ortho;
using Shared.Geo.Geometries;
using System.Linq;

#endregion Using directives

namespace AlvoZo.UI.Tools.OrthoRaster
{
    public partial class ImportRasterForm : TemplateDialogForm
    {
        /// <summary>
        /// Necessary because the "Shared.UI.Extensions.Invoke" method causes
        /// some troubles when called from a non-main thread.
        /// </summary>
        /// <param name="action">The action.</param>
        private void BeginInvoke(Action action)
        {
            Shared.UI.Extension.BeginInvoke(this, action);
        }

        private void OnImportMessage(string strMessage)
        {
            BeginInvoke(() =>
            {
                toolStripStatusLabel.Text = strMessage;
                // Refresh repaints the status strip immediately, so each message shows even while
                // the UI thread stays busy.
                statusStrip.Refresh();
            });
        }

        private void OnImportFinished(Exception ex)
        {
            BeginInvoke(() =>
            {
                // Re-enabled before the error check, so the panel becomes usable again after both
                // failure and success.
                pnlImport.Enabled = true;

                if (ex != null)
                {
                    FormTools.ShowOkError(AlvoZoUIResource.Strings.rasterImport, ex);
                    toolStripStatusLabel.Text = ex.Message;
                    // Returning early skips the trajectory import, the cursor reset and the
                    // changed flag after a failed import.
                    return;
                }
                toolStripStatusLabel.Text = AlvoZoUIResource.Strings.rasterImportFinished;

                if (CbImportCompleteTrajectory.Checked)
                {
                    bool computeAutoVeg = false; //Do not autoveg for non-orthophoto imported trajectories
                    ImportTrajectoryForm.ImportTrajectoryFromChunks(Project.Chunks, computeAutoVeg, true);
                }

                tabImportRaster.Cursor = Cursors.Default;
                // Locking the Project instance serializes this flag write with other code that
                // locks the same object.
                lock (Project)
                {
                    Project.IsChanged = true;
                }
            });
        }
    }
}
