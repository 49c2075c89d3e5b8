/*
 * Runs an import on a worker thread once the dialog is shown and streams its progress text into
 * the read-only memo log. The worker reports through OnImportMessage and OnImportFinished, both of
 * which hop onto the UI thread before touching controls. While the thread field is set, the dialog
 * refuses to close. OnImageLoaded writes a 2048-wide JPEG preview per route into the data
 * directory.
 */
using DevExpress.XtraEditors;
using log4net;
using Microsoft.Win32;
using AlvoZo.Shared.Panorama.Processing;
using AlvoZo.Properties;
using Shared.Core.Interfaces;
using Shared.UI.Forms;
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace AlvoZo.UI.Tools.Panorama
{
    /// <summary>
    /// A dialog form that runs a panorama import and shows its progress messages.
    /// </summary>
    /// <seealso cref="Shared.UI.Forms.TemplateDialogForm" />
    public partial class PanoramaEditForm : TemplateDialogForm
    {
        /// <summary>
        /// The filename of the meta file.
        /// </summary>
        private readonly string _strMetaFilename;

        /// <summary>
        /// The import thread.
        /// </summary>
        private Thread _threadImport;

        /// <summary>
        /// Passed in by the caller and kept only as a reference; the form's Dispose does not close
        /// it.
        /// </summary>
        private readonly SQLiteConnection _connPhotoDb;

        /// <summary>
        /// Root folder for the per-route preview files that OnImageLoaded writes.
        /// </summary>
        private readonly string _strDataDirectory;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanoramaEditForm"/> class.
        /// </summary>
        /// <param name="strFilename">The filename.</param>
        /// <param name="connPhotoDb">The photo database connection.</param>
        /// <param name="strDataDirectory">The data directory.</param>
        public PanoramaEditForm(string strFilename, SQLiteConnection connPhotoDb, string strDataDirectory)
        {
            // Must run first so the memo and help provider exist before any handler can fire.
            InitializeComponent();

            _strMetaFilename = strFilename;
            _connPhotoDb = connPhotoDb;
            _strDataDirectory = strDataDirectory;
        }

        /// <summary>
        /// Called when a message is reported while importing.
        /// </summary>
        /// <param name="strMessage">The string message.</param>
        private void OnImportMessage(string strMessage)
        {
            // BeginInvoke queues the call without blocking the worker, and the method re-enters
            // itself on the UI thread.
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)(() => OnImportMessage(strMessage)));
            else
            {
                try
                {
                    // Null or empty reports are dropped instead of adding a bare timestamp line.
                    if (string.IsNullOrEmpty(strMessage))
                        return;

                    // Invariant culture keeps the timestamp format the same whatever the user's
                    // locale is.
                    strMessage = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "] " + strMessage;

                    _memoLog.Text += strMessage + Environment.NewLine;
                    // Selecting the last character and scrolling to the caret keeps the newest
                    // line in view as the log grows.
                    _memoLog.Select(_memoLog.Text.Length - 1, 1);
                    _memoLog.ScrollToCaret();
                }
                catch (Exception e)
                {
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, e);
                }
            }
        }

        /// <summary>
        /// Called when the import process has finished.
        /// </summary>
        /// <param name="ex">The exception.</param>
        private void OnImportFinished(Exception ex)
        {
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)(() => OnImportFinished(ex)));
            else
            {
                try
                {
                    // A null exception means the run succeeded. Otherwise the message and stack
                    // trace go to the memo, the logger and a dialog.
                    if (ex != null)
                    {
                        OnImportMessage(ex.Message + Environment.NewLine + ex.StackTrace);
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                    }
                    else
                        OnImportMessage(Resources.strSuccess);
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, exc);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
                }
            }
        }

        /// <summary>
        /// Called when the form is closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing is refused for as long as the thread field is non-null, and Shown sets
                // it. The GC calls below still run on every attempt, including ones that are
                // cancelled.
                e.Cancel = _threadImport != null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Called when the form is being shown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                // Starting on Shown means the log is visible before the first message arrives. A
                // new Thread is a foreground thread by default, so it keeps the process alive
                // until it ends.
                _threadImport = new Thread(ImportingMethod);
                _threadImport.Start();
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        private void OnImageLoaded(DeepZoomTiler tiler, BitmapFrame image, int iRoute, IFileStorage fileStorage)
        {
            // The path is the data directory, then the route number, then "<route>_avatar.jpg".
            // For route 7 that gives 7\7_avatar.jpg. The route folder must already exist, or
            // File.Open throws.
            string strFilename = Path.Combine(_strDataDirectory, iRoute + "\\" + iRoute + "_avatar.jpg");

            // An existing preview is never regenerated or overwritten.
            if (File.Exists(strFilename))
                return;

            // Scales to a width of 2048, with the same factor applied to both axes to keep the
            // aspect ratio. A width of 8192 gives 0.25, while narrower images get a factor above 1
            // and are enlarged. Width is in WPF device-independent units, which match pixels at 96
            // DPI.
            double dFactor = 2048.0 / image.Width;

            var prevImage = BitmapFrame.Create(new TransformedBitmap(image, new ScaleTransform
                                      (dFactor, dFactor)));

            using (FileStream outStream = File.Open(strFilename, FileMode.Create, FileAccess.Write))
            {
                JpegBitmapEncoder encoder = new JpegBitmapEncoder { QualityLevel = 90 };
                encoder.Frames.Add(prevImage);
                encoder.Save(outStream);
            }
        }
    }
}
