/*
 * Imports panoramic images listed in a text metadata file into the photo database, while a dialog
 * shows progress. When the form is first shown, it starts a worker thread that reads the file line
 * by line and inserts one table row per image. The thread then tiles each image into a folder
 * named after that row's id, and a callback writes a scaled JPEG preview. Progress lines and the
 * final result are posted to the UI thread with BeginInvoke and appended to a read-only log box.
 * The shared _threadImport field is set when the thread starts and cleared when it ends.
 */
using DevExpress.XtraEditors.Repository;
using AlvoZo.Shared.Panorama.Processing;
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using Shared.UI.Forms;
using AlvoZo.Properties;
using DevExpress.XtraEditors;
using log4net;

namespace AlvoZo.UI.Tools.Panorama
{
    public partial class ImportPanoramaForm : TemplateDialogForm
    {
        private readonly string _strMetaFilename;
        private readonly DbConnection _connPhotoDb;
        private readonly string _strDataDirectory;
        /// <summary>
        /// Set on the UI thread in OnFormShown and set back to null on the import thread;
        /// OnFormClosing reads it to decide whether the dialog may close.
        /// </summary>
        private Thread _threadImport = null;
        private IContainer components = null;
        private MemoEdit _memoLog;

        /// <summary>
        /// Only stores the arguments; nothing is read or written until the Shown event starts the
        /// import thread.
        /// </summary>
        public ImportPanoramaForm(string strFilename, DbConnection connPhotoDb, string strDataDirectory)
        {
            InitializeComponent();
            _strMetaFilename = strFilename;
            _connPhotoDb = connPhotoDb;
            _strDataDirectory = strDataDirectory;
        }

        private void OnImportMessage(string strMessage)
        {
            // The import thread calls this directly, so the call is re-posted to the UI thread
            // without waiting; posted messages still arrive in the order they were sent.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnImportMessage(strMessage)));
                return;
            }

            try
            {
                // Checked after marshalling, so null or empty messages are dropped on the UI
                // thread.
                if (string.IsNullOrEmpty(strMessage))
                    return;

                strMessage = @"[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + @"]: " + strMessage;

                _memoLog.Text += strMessage + Environment.NewLine;
                // Selecting the last character and scrolling to the caret keeps the newest line
                // visible as the log grows.
                _memoLog.Select(_memoLog.Text.Length - 1, 1);
                _memoLog.ScrollToCaret();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnImportFinished(Exception ex)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnImportFinished(ex)));
                return;
            }

            try
            {
                // On failure the message and stack trace go into the log box before the error
                // dialog opens, so they stay visible after the dialog is dismissed.
                if (ex != null)
                {
                    OnImportMessage(ex.Message + Environment.NewLine + ex.StackTrace);
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    return;
                }

                OnImportMessage(Resources.strSuccess);
            }
            catch (Exception ex2)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex2);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex2, true);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing is refused while _threadImport is set; ImportingMethod clears it when done.
                e.Cancel = (_threadImport != null);

                // This runs on every close attempt, including attempts refused while the import is
                // still running.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                // The thread is started without an argument, so objParam in ImportingMethod is
                // null; the thread is not marked as background.
                _threadImport = new Thread(new ParameterizedThreadStart(ImportingMethod));
                _threadImport.Start();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Runs on the import thread. Each line of the metadata file names one's own 360° image and where it was
        /// taken, "filename;x;y;z" (model coordinates; the filename relative to the metadata file). Each image
        /// becomes a row of the extra panoramas' table and is tiled into its row's folder ("..._id", the folder
        /// the remove button deletes); OnImageLoaded writes its preview. Clears _threadImport when done, so the
        /// dialog can close.
        /// </summary>
        private void ImportingMethod(object objParam)
        {
            Exception exResult = null;
            try
            {
                var strMetaFolder = Path.GetDirectoryName(Path.GetFullPath(_strMetaFilename));
                var iSrid = AlvoZo.NET.AlvoZoNET.GetModelSrid();
                foreach (var strLine in File.ReadAllLines(_strMetaFilename))
                {
                    // Either separator is accepted, so "a.jpg;1.5;2;3" and the same fields
                    // separated by tabs both give four parts. Fields after the fourth are ignored,
                    // and blank or shorter lines are skipped.
                    var arrParts = strLine.Split(';', '\t');
                    if (string.IsNullOrWhiteSpace(strLine) || arrParts.Length < 4)
                        continue;

                    var strImage = Path.Combine(strMetaFolder, arrParts[0].Trim());
                    // A missing image ends the whole import; rows already inserted for earlier
                    // lines are kept.
                    if (!File.Exists(strImage))
                        throw new FileNotFoundException(strImage, strImage);

                    int iId;
                    using (var comm = _connPhotoDb.CreateCommand())
                    {
                        comm.CommandText = "insert into " + Constants.cstrExtraPanoramaTable + " (caption, filename, " + Constants.cstrGeometry +
                                           ") values (@caption, @filename, MakePointZ(@x, @y, @z, @srid)); select last_insert_rowid();";
                        global::Shared.Sqlite.Utils.SqliteHelper.AddParameter(comm, "@caption", Path.GetFileNameWithoutExtension(strImage));
                        global::Shared.Sqlite.Utils.SqliteHelper.AddParameter(comm, "@filename", strImage);
                        // Invariant parsing means "1,5" throws a FormatException, which also stops
                        // the import at this line.
                        global::Shared.Sqlite.Utils.SqliteHelper.AddParameter(comm, "@x", double.Parse(arrParts[1], CultureInfo.InvariantCulture));
                        global::Shared.Sqlite.Utils.SqliteHelper.AddParameter(comm, "@y", double.Parse(arrParts[2], CultureInfo.InvariantCulture));
                        global::Shared.Sqlite.Utils.SqliteHelper.AddParameter(comm, "@z", double.Parse(arrParts[3], CultureInfo.InvariantCulture));
                        global::Shared.Sqlite.Utils.SqliteHelper.AddParameter(comm, "@srid", iSrid);
                        // The id read back by the trailing select names both the tile folder and
                        // the tiler call for this image.
                        iId = Convert.ToInt32(comm.ExecuteScalar());
                    }

                    OnImportMessage(strImage);
                    // With data directory "C:\data\pano" and id 7, the tiles go into
                    // "C:\data\pano_7", a sibling folder and not a subfolder.
                    var strFolder = _strDataDirectory + "_" + iId;
                    Directory.CreateDirectory(strFolder);
                    if (!Directory.Exists(_strDataDirectory))
                        Directory.CreateDirectory(_strDataDirectory);
                    using (var storage = new global::Shared.Core.Common.DirectoryFileStorage(strFolder, null, false))
                        new DeepZoomTiler().processImageFile(strImage, strFolder, true, 512, iId, storage, OnImageLoaded);
                }
            }
            catch (Exception ex)
            {
                exResult = ex;
            }
            finally
            {
                // Cleared before the result is posted, so the dialog can already close by the time
                // the success or error message appears.
                _threadImport = null;
            }

            OnImportFinished(exResult);
        }

        private void OnImageLoaded(DeepZoomTiler tiler, System.Windows.Media.Imaging.BitmapFrame image, int iRoute, global::Shared.Core.Interfaces.IFileStorage fileStorage)
        {
            // The preview goes into the data directory itself; an iRoute of 7 gives "7_7.jpg". An
            // existing file is kept, so a second call for the same route writes nothing.
            var filename = Path.Combine(_strDataDirectory, iRoute.ToString() + @"_" + iRoute + ".jpg");
            if (File.Exists(filename))
                return;

            var iW = 2048;
            // The preview is always 2048 pixels wide. A 8192-pixel-wide image gets scale 0.25, so
            // 8192x4096 becomes 2048x1024, and narrower images are scaled up.
            var scale = iW / (double)image.Width;
            var img2 = System.Windows.Media.Imaging.BitmapFrame.Create(new System.Windows.Media.Imaging.TransformedBitmap(image, new System.Windows.Media.ScaleTransform(scale, scale)));

            using (var fileStream = File.Open(filename, FileMode.Create, FileAccess.Write))
            {
                var encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder() { QualityLevel = 90 };
                encoder.Frames.Add(img2);
                encoder.Save(fileStream);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the log box from resources, this attaches the Shown and FormClosing
        /// handlers that start the import and block closing while it runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportPanoramaForm));
            _memoLog = new MemoEdit();
            ((ISupportInitialize)(_memoLog.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _lblDescription.Appearance.DisabledImage = ((Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            _lblDescription.Appearance.Font = ((Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            _lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            _lblDescription.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            _lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            _lblDescription.Appearance.HoverImage = ((Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            _lblDescription.Appearance.Image = ((Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            _lblDescription.Appearance.PressedImage = ((Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            _hlpProvider.SetHelpKeyword(_lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblDescription, ((HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            _hlpProvider.SetHelpString(_lblDescription, resources.GetString("_lblDescription.HelpString"));
            _hlpProvider.SetShowHelp(_lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(_lblTitle, "_lblTitle");
            _lblTitle.Appearance.DisabledImage = ((Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            _lblTitle.Appearance.Font = ((Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            _lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            _lblTitle.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            _lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            _lblTitle.Appearance.HoverImage = ((Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            _lblTitle.Appearance.Image = ((Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            _lblTitle.Appearance.PressedImage = ((Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            _hlpProvider.SetHelpKeyword(_lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblTitle, ((HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            _hlpProvider.SetHelpString(_lblTitle, resources.GetString("_lblTitle.HelpString"));
            _hlpProvider.SetShowHelp(_lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _memoLog
            // 
            resources.ApplyResources(_memoLog, "_memoLog");
            _hlpProvider.SetHelpKeyword(_memoLog, resources.GetString("_memoLog.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_memoLog, ((HelpNavigator)(resources.GetObject("_memoLog.HelpNavigator"))));
            _hlpProvider.SetHelpString(_memoLog, resources.GetString("_memoLog.HelpString"));
            _memoLog.Name = "_memoLog";
            _memoLog.Properties.AccessibleDescription = resources.GetString("_memoLog.Properties.AccessibleDescription");
            _memoLog.Properties.AccessibleName = resources.GetString("_memoLog.Properties.AccessibleName");
            _memoLog.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _memoLog.Properties.NullValuePrompt = resources.GetString("_memoLog.Properties.NullValuePrompt");
            _memoLog.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoLog.Properties.NullValuePromptShowForEmptyValue")));
            _memoLog.Properties.ReadOnly = true;
            _hlpProvider.SetShowHelp(_memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // ImportPanoramaForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(_memoLog);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            _hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            Name = "ImportPanoramaForm";
            _hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Shown += new EventHandler(OnFormShown);
            Controls.SetChildIndex(_memoLog, 0);
            ((ISupportInitialize)(_memoLog.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
