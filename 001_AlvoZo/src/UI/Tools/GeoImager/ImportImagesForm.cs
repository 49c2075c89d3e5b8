/*
 * Imports photos from one file or a folder tree into a SQLite photo database on a worker thread
 * started once the dialog is shown, logging progress to a read-only memo. The worker collects jpg,
 * png and tiff files and imports each one. For each photo it reads the EXIF GPS position,
 * transforms it, and inserts a photo row plus a Files row holding the image bytes. It then vacuums
 * the database and removes its temp folder. Messages and the final result reach the UI thread
 * through BeginInvoke. While the thread field is set the form refuses to close, and a successful
 * run sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using AlvoZo.Properties;
using AlvoZo.Utils;
using Shared.Geo.Common;
using Shared.Sqlite.Utils;
using ExifUtils.Exif;
using ExifUtils.Exif.IO;
using Shared.UI.Forms;
using log4net;

namespace AlvoZo.UI.Tools.GeoImager
{
    /// <summary>
    /// Form for importing new images into the PAN database.
    /// </summary>
    public partial class ImportImagesForm : TemplateDialogForm
    {
        /// <summary>
        /// A file or a folder; the worker checks the file attributes to decide which.
        /// </summary>
        private readonly string _strPath;
        /// <summary>
        /// Used from the worker thread for every insert and for the final vacuum.
        /// </summary>
        private readonly DbConnection _connPhotoDb;
        /// <summary>
        /// Turns EXIF longitude, latitude and altitude into the coordinates stored in the photo
        /// geometry.
        /// </summary>
        private readonly CoordinateTransformation _converter;
        /// <summary>
        /// Set in OnFormShown and cleared in the worker's finally block; while it is non-null,
        /// OnFormClosing cancels every close.
        /// </summary>
        private Thread _threadImport;

        #region Constructor, Destructor

        /// <summary>
        /// Create a new import images dialog
        /// </summary>
        public ImportImagesForm(DbConnection connPhotoDb, CoordinateTransformation converter, string strPath)
        {
            InitializeComponent();

            this._strPath = strPath;
            this._connPhotoDb = connPhotoDb;
            this._converter = converter;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Write a message to the memo edit control.
        /// </summary>
        private void OnImportMessage(string strMessage)
        {
            // Called from the worker; BeginInvoke queues the call on the UI thread without
            // blocking the import.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnImportMessage(strMessage)));
                return;
            }

            try
            {
                if (string.IsNullOrEmpty(strMessage)) return;
                // Invariant culture keeps the timestamp format the same on every machine.
                strMessage = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "] " + strMessage;
                _memoLog.Text += strMessage + Environment.NewLine;
                // Selecting the last character and scrolling to it keeps the newest line in view.
                _memoLog.Select(_memoLog.Text.Length - 1, 1);
                _memoLog.ScrollToCaret();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Invokes an import finished event.
        /// </summary>
        private void OnImportFinished(Exception ex)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnImportFinished(ex)));
                return;
            }

            try
            {
                // On failure the error goes to the log, the memo and a message box, and the dialog
                // stays open with DialogResult unchanged.
                if (ex != null)
                {
                    OnImportMessage(ex.Message + Environment.NewLine + ex.StackTrace);
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    return;
                }
                // Setting DialogResult closes the modal form; the worker cleared _threadImport
                // before calling here, so OnFormClosing lets the close through.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex2)
            {
                LogManager.GetLogger(GetType()).Error(ex2.Message, ex2);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex2, true);
            }
        }

        /// <summary>
        /// Event handler for the 'closing' event.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // cancel the closing if thread is running
                e.Cancel = _threadImport != null;
                // This runs on every close attempt, including the ones cancelled above.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Event handler for the 'shown' event.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                // create working thread
                _threadImport = new Thread(ImportingMethod);

                // start the thread
                _threadImport.Start();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Processing the import of photos.
        /// </summary>
        private void ImportingMethod(object objParams)
        {
            // The exception is held here so it can be reported after the finally cleanup has run.
            Exception exception = null;
            var strTransferFolder = PathHelper.GetTempFolder("Import");

            try
            {
                // Deleting and recreating the folder clears anything left by an earlier run.
                if (Directory.Exists(strTransferFolder))
                    Directory.Delete(strTransferFolder, true);
                Directory.CreateDirectory(strTransferFolder);

                // Throws if the path does not exist; the outer catch turns that into the reported
                // exception.
                var attr = File.GetAttributes(_strPath);
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    var listFiles = new List<string>();
                    // Each pattern searches all subfolders, so the list is grouped by pattern with
                    // jpg files first.
                    foreach (var strCurrentSearchPattern in new[] { "*.jpg", "*.png", "*.tiff" })
                    {
                        var strFilesInDir = Directory.GetFiles(_strPath, strCurrentSearchPattern, SearchOption.AllDirectories);
                        listFiles.AddRange(strFilesInDir);
                    }

                    var iFileIndex = 0;
                    foreach (var file in listFiles)
                    {
                        // An exception here stops the remaining files, and the rows already
                        // inserted stay in the database.
                        ImportImage(file, strTransferFolder, iFileIndex, listFiles.Count);
                        iFileIndex++;
                    }
                }
                else
                {
                    // A single file is imported whatever its extension and is counted as 1/1.
                    ImportImage(_strPath, strTransferFolder, 0, 1);
                }

                OnImportMessage(@"Optimizing database...");
                // A failed vacuum is only logged and does not mark the import as failed.
                try
                {
                    using (var cmd = _connPhotoDb.CreateCommand())
                    {
                        cmd.CommandText = @"vacuum";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                // Cleared before OnImportFinished is called, so the close that follows a success
                // is not cancelled.
                _threadImport = null;
                try
                {
                    // A failed cleanup is only logged, so it cannot hide the import result.
                    if (Directory.Exists(strTransferFolder))
                        Directory.Delete(strTransferFolder, true);
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
            }

            OnImportFinished(exception);
        }

        /// <summary>
        /// Imports one photo: its GPS position (EXIF) into the model's SRID, its caption, file
        /// name, time taken and image into the photo layer, the image also into the file store.
        /// A photo without a GPS position is left out, with a message.
        /// </summary>
        private void ImportImage(string strFile, string strTransferFolder, int iFileIndex, int iFileCount)
        {
            OnImportMessage("Importing " + Path.GetFileName(strFile) + " (" + (iFileIndex + 1) + "/" + iFileCount + ")...");

            // The bytes are read once and written twice: into the photo row and into Files.
            byte[] abImage = File.ReadAllBytes(strFile);
            ExifPropertyCollection properties;
            // From the file: Mono's libgdiplus keeps no EXIF of an image read from a stream.
            using (Image image = Image.FromFile(strFile))
            {
                properties = ExifReader.GetExifData(image, ImageMetaData.StandardTags);
            }

            // Each coordinate must be a double[] of degrees, minutes and seconds; a missing or
            // shorter array skips the photo.
            double[] adLat = properties[ExifTag.GpsLatitude] != null ? properties[ExifTag.GpsLatitude].Value as double[] : null;
            double[] adLon = properties[ExifTag.GpsLongitude] != null ? properties[ExifTag.GpsLongitude].Value as double[] : null;
            if (adLat == null || adLon == null || adLat.Length < 3 || adLon.Length < 3)
            {
                OnImportMessage(Path.GetFileName(strFile) + ": no GPS position, not imported.");
                return;
            }

            // Degrees, minutes, seconds; south and west are negative, as is an altitude below sea level.
            double dLat = (adLat[0] + adLat[1] / 60.0 + adLat[2] / 3600.0) * (Convert.ToString(properties[ExifTag.GpsLatitudeRef]?.Value) == "S" ? -1 : 1);
            // Example: 11°, 34', 12" with ref "W" gives 11 + 34/60 + 12/3600 = 11.57, stored as
            // -11.57; the latitude above works the same way with "S".
            double dLon = (adLon[0] + adLon[1] / 60.0 + adLon[2] / 3600.0) * (Convert.ToString(properties[ExifTag.GpsLongitudeRef]?.Value) == "W" ? -1 : 1);
            // Only the first element is used; a value that is not a double[] throws and aborts the
            // whole import.
            double dAlt = properties[ExifTag.GpsAltitude] != null ? ((double[])properties[ExifTag.GpsAltitude].Value)[0] : 0.0;
            // An altitude ref of 1 means below sea level, so the height becomes negative.
            if (properties[ExifTag.GpsAltitudeRef] != null && Convert.ToDouble(properties[ExifTag.GpsAltitudeRef].Value) == 1.0)
            {
                dAlt = -dAlt;
            }
            // Longitude is passed first as x and latitude second as y.
            var position = _converter.Transform(dLon, dLat, dAlt);

            DateTime dtTaken;
            string strTaken = properties[ExifTag.DateTimeOriginal] != null ? Convert.ToString(properties[ExifTag.DateTimeOriginal].Value) : null;
            // EXIF stores the time as "yyyy:MM:dd HH:mm:ss"; a missing or unparsable value falls
            // back to the file's last write time.
            if (!DateTime.TryParseExact(strTaken, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtTaken))
            {
                dtTaken = File.GetLastWriteTime(strFile);
            }

            using (DbCommand command = _connPhotoDb.CreateCommand())
            {
                // Table and column names come from PhotoLayer constants and all values are
                // parameters; the SRID is looked up in geometry_columns, so the point takes the
                // layer's SRID, and every row starts visible.
                command.CommandText = "INSERT INTO " + PhotoLayer.TablePhotos + " (" + PhotoLayer.F_CAPTION + ", filename, timestamp, " + PhotoLayer.F_VISIBLE + ", bin, geometry) "
                                      + "VALUES (@caption, @filename, @timestamp, 1, @bin, MakePointZ(@x, @y, @z, (SELECT srid FROM geometry_columns WHERE f_table_name = '" + PhotoLayer.LayerName + "')))";
                SqliteHelper.AddParameter(command, "@caption", Path.GetFileNameWithoutExtension(strFile));
                SqliteHelper.AddParameter(command, "@filename", Path.GetFileName(strFile));
                SqliteHelper.AddParameter(command, "@timestamp", dtTaken.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                SqliteHelper.AddParameter(command, "@bin", abImage);
                SqliteHelper.AddParameter(command, "@x", position.X);
                SqliteHelper.AddParameter(command, "@y", position.Y);
                // When the converter returns NaN for Z, the altitude from the EXIF data is stored
                // instead.
                SqliteHelper.AddParameter(command, "@z", double.IsNaN(position.Z) ? dAlt : position.Z);
                command.ExecuteNonQuery();
            }

            using (DbCommand command = _connPhotoDb.CreateCommand())
            {
                // last_insert_rowid() is the rowid of the photo row just inserted on this
                // connection, so Files.Id matches it only while no other insert runs in between.
                command.CommandText = "INSERT INTO Files (Id, Filedata) VALUES (last_insert_rowid(), @bin)";
                SqliteHelper.AddParameter(command, "@bin", abImage);
                command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only when disposing is true, then lets the base
            // form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportImagesForm));
            this._memoLog = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _memoLog
            // 
            resources.ApplyResources(this._memoLog, "_memoLog");
            this._memoLog.Name = "_memoLog";
            this._memoLog.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._memoLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // ImportImagesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._memoLog);
            this.Name = "ImportImagesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Controls.SetChildIndex(this._memoLog, 0);
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The read-only log target; only OnImportMessage writes to it, always on the UI thread.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit _memoLog;
        #endregion
    }
}
