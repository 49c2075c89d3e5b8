/*
 * Collects georeferenced raster files from a directory tree and routes status text from several
 * sources into the form's import log. FindTextures searches by extension and drops duplicate
 * paths. It then keeps each image only if a sibling world file with the matching extension exists,
 * and reports every rejection through OnImportMessage; tile databases skip that check. The four
 * message handlers each pass their string straight to OnImportMessage, and InvokeOnUiThread lets
 * callers on other threads run work on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Core.Common;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.OrthoRaster
{
    public partial class ImportRasterForm : TemplateDialogForm
    {
        #region Methods

        /// <summary>
        /// Runs the action on the form's thread (for the process launcher's output).
        /// </summary>
        private void InvokeOnUiThread(Action action)
        {
            // InvokeRequired is true off the form's thread; Invoke then blocks the caller until
            // the action has run on the form's thread.
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                // The caller is already on the form's thread, so the action runs synchronously
                // without marshalling.
                action();
            }
        }

        private List<string> FindTextures(string strDirectory)
        {
            List<string> found = new List<string>();
            // One search runs per extension handled by the switch below, and duplicates are
            // dropped.
            List<string> rasters = new List<string>();
            foreach (string pattern in new string[] { "*.tif", "*.tiff", "*.jpg", "*.jpeg", "*.jfif", "*.png", "*.pgn", "*.bmp", "*.mbtiles", "*.sqlite" })
            {
                // AllDirectories makes each search recurse, so rasters in nested folders are
                // collected too.
                foreach (string file in GetFiles(strDirectory, pattern, System.IO.SearchOption.AllDirectories))
                {
                    if (!rasters.Contains(file))
                    {
                        rasters.Add(file);
                    }
                }
            }
            foreach (string raster in rasters)
            {
                bool allow = true;
                bool wld = true;
                string extension = Path.GetExtension(raster);
                // A path with no extension skips this whole block and is never added to found.
                if (!string.IsNullOrEmpty(extension))
                {
                    // Lowercasing makes ".TIF" and ".tif" map to the same world-file extension.
                    extension = extension.ToLower();
                    // The switch swaps the image extension for its world-file extension. For
                    // example, C:\maps\a.JPG becomes ".jgw", and C:\maps\a.jgw is then checked.
                    switch (extension)
                    {
                        case ".tiff":
                            extension = ".tfw";
                            break;
                        case ".tif":
                            extension = ".tfw";
                            break;
                        case ".jpg":
                            extension = ".jgw";
                            break;
                        case ".jpeg":
                            extension = ".jgw";
                            break;
                        case ".jfif":
                            extension = ".jgw";
                            break;
                        case ".png":
                            extension = ".pgw";
                            break;
                        case ".pgn":
                            extension = ".pgw";
                            break;
                        case ".bmp":
                            extension = ".bpw";
                            break;
                        // Clearing wld exempts these tile databases from the world-file check, so
                        // they are kept whenever they are found.
                        case ".mbtiles":
                            wld = false;
                            break;
                        case ".sqlite":
                            wld = false;
                            break;
                    }

                    string worldfile = Path.Combine(Path.GetDirectoryName(raster), Path.GetFileNameWithoutExtension(raster) + extension);
                    // For tile databases the combined path is still built but ignored, because wld
                    // is false.
                    if (!File.Exists(worldfile) && wld)
                    {
                        OnImportMessage("Error missing world file: " + raster + " was not added!");
                        allow = false;
                    }

                    if (allow)
                    {
                        found.Add(raster);
                    }
                }
            }

            return found;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Each handler below forwards the event's text unchanged to OnImportMessage.
        /// </summary>
        private void OnWmsReaderMessage(object sender, EventArgs<string> e)
        {
            this.OnImportMessage(e.Value);
        }

        private void OnTilerMessage(object sender, EventArgs<string> e)
        {
            this.OnImportMessage(e.Value);
        }

        private void OnProcessMessageReceived(object sender, EventArgs<string> e)
        {
            this.OnImportMessage(e.Value);
        }

        private void OnProcessErrorReceived(object sender, EventArgs<string> e)
        {
            this.OnImportMessage(e.Value);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, hence the check before
            // disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
