/*
 * Runs a two-stage point-cloud export through the native AlvoZoNET wrapper and shows its progress
 * in a log. The constructor stores every argument by position in `_arrParams`. `OnFormShown`
 * empties a temp directory, subscribes to `ExportDone`, and starts a polygon, box or unbounded
 * native export into a temp file. When `ExportDone` arrives, `OnCalleToExportDone` may write the
 * region to a shapefile. For the Xyz export format it then moves the temp file to the destination;
 * for other formats it starts a worker thread that runs `CloudConvertFile`. Cancel stops the
 * native stage or aborts the worker, and both `OnProcessFinished` overloads restore the buttons.
 */
namespace AlvoZo.Exporter.Cloud
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using global::Shared.Core.Common;
    using global::Shared.Geo.Common;
    using global::Shared.Geo.Interfaces;
    using global::Shared.UI.Forms;
    using log4net;
    using GeoAPI.Geometries;
    using NetTopologySuite.Geometries;
    using NetTopologySuite.IO;
    using AlvoZo.Utils;
    using AlvoZo.XML.Tools;

    /// <summary>
    /// Cloud export progress form.
    /// </summary>
    public class CloudExportProgressForm : TemplateDialogForm
    {
        #region variables

        /// <summary>
        /// Параметры.
        /// </summary>
        private readonly object[] _arrParams;
        /// <summary>
        /// Идёт экспорт.
        /// </summary>
        private bool _bExporting;
        /// <summary>
        /// Поток экспорта
        /// </summary>
        private Thread _threadExport;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudExportProgressForm"/> class.
        /// </summary>
        /// <param name="wrapperRegion">Регион.</param>
        /// <param name="strDestinationFile">Export destination.</param>
        /// <param name="strShapeFile">ShapeFile.</param>
        /// <param name="exportFormat">Export file format.</param>
        /// <param name="pointOutputFormat">Point format for *.xyz/*.pts/*.laz.</param>
        /// <param name="iSrid">Экспортируемая СК.</param>
        /// <param name="fVoxelSize">Voxel size.</param>
        /// <param name="bLocalCoordinates">Экспорт в локалтных координатах.</param>
        /// <param name="dBufferSize">Размер бувера у полигона.</param>
        public CloudExportProgressForm(RegionsSettings.RegionWrapper wrapperRegion, string strDestinationFile, string strShapeFile, CloudExporter.ExportFileFormat exportFormat, CloudExporter.CloudPointFormat pointOutputFormat, int iSrid, float fVoxelSize, bool bLocalCoordinates, double dBufferSize)
        {
            // InitializeComponent must run first, because it creates the controls and wires Shown
            // to OnFormShown and the button clicks to their handlers.
            InitializeComponent();
            // The native export writes to a temp path of its own; the parent directory of this
            // path is wiped and recreated when the form is shown.
            string strDest = PathHelper.GetTempFilename("CloudExport", "exportdata");
            // Only Xyz and XyzRgb are accepted; any other point format throws here, before the
            // form is shown. outFormat always equals pointOutputFormat, and both are stored, at
            // indexes 3 and 6.
            CloudExporter.CloudPointFormat outFormat;
            switch (pointOutputFormat)
            {
                case CloudExporter.CloudPointFormat.Xyz:
                    outFormat = CloudExporter.CloudPointFormat.Xyz;
                    break;
                case CloudExporter.CloudPointFormat.XyzRgb:
                    outFormat = CloudExporter.CloudPointFormat.XyzRgb;
                    break;
                default:
                    throw new Exception(Properties.Resources.strUnsupportExportFormat);
            }

            // Index layout used by OnFormShown, OnCalleToExportDone and ProcessingMethod: 0
            // region, 1 temp file, 2 shapefile path, 3 outFormat, 4 export file format, 5 final
            // destination, 6 point format, 7 SRID, 8 voxel size, 9 local-coordinates flag, 10
            // buffer size. Readers unbox by exact type (float at 8, double at 10), so changing an
            // order or type breaks every cast.
            _arrParams = new object[] { wrapperRegion, strDest, strShapeFile, outFormat, exportFormat, strDestinationFile, pointOutputFormat, iSrid, fVoxelSize, bLocalCoordinates, dBufferSize };
        }

        #region utilits

        /// <summary>
        /// Add text to log.
        /// </summary>
        /// <param name="strText">Text string.</param>
        private void AppendToLog(string strText)
        {
            // Called from both the UI thread and the worker thread; Invoke blocks the worker until
            // the line has been appended.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.AppendToLog(strText)));
                return;
            }

            // Keeps the memo bounded: once it passes 30000 characters the whole log is cleared,
            // not trimmed, so earlier entries are lost.
            if (_memoLog.Text.Length > 30000)
            {
                _memoLog.Text = "";
            }

            strText = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "] " + strText;
            _memoLog.Text += strText + Environment.NewLine;
            // The text always ends with the newline just added, so Length - 1 is never negative;
            // selecting it and scrolling keeps the newest entry in view.
            _memoLog.Select(_memoLog.Text.Length - 1, 1);
            _memoLog.ScrollToCaret();
        }

        /// <summary>
        /// Get points from region.
        /// </summary>
        /// <param name="wrapperRegion">Region wrapper.</param>
        /// <returns>Points.</returns>
        private List<GeoVector3> GetRegionList(RegionsSettings.RegionWrapper wrapperRegion)
        {
            // Points is a flat, space-separated list of X Y Z triples parsed with the invariant
            // culture; "0 0 0 10 0 0 10 10 0" yields three points plus a closing copy of the
            // first, four in all.
            List<GeoVector3> lstPoint = new List<GeoVector3>();
            string[] strArray = wrapperRegion.Points.Split(' ');
            // A token count that is not a multiple of three returns null, which callers treat as
            // having no region; an empty Points string splits into one empty token and so also
            // returns null.
            if ((strArray.Length % 3) > 0)
            {
                return null;
            }

            int iCount = strArray.Length / 3;
            for (int i = 0; i < iCount; i++)
            {
                GeoVector3 vPoint = new GeoVector3(Convert.ToDouble(strArray[i * 3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[(i * 3) + 1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[(i * 3) + 2], CultureInfo.InvariantCulture));
                lstPoint.Add(vPoint);
            }

            // Repeating the first point closes the ring, which the NetTopologySuite LinearRing
            // built from this list requires; iCount is at least one here, so index 0 exists.
            lstPoint.Add(new GeoVector3(lstPoint[0]));
            return lstPoint;
        }
        #endregion

        #region Events

        /// <summary>Cancel.</summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Args.</param>
        private void OnCancelBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The thread object exists from the moment the form is shown, even before it is
                // started, until the worker's finally block or this handler clears it.
                if (_threadExport != null)
                {
                    this.AppendToLog(Properties.Resources.strCanceling);

                    // _bExporting is true only between a successful native start and ExportDone,
                    // so CancelExport is called only while the native stage runs.
                    if (_bExporting)
                    {
                        try
                        {
                            AlvoZo.NET.AlvoZoNET.CancelExport();
                        }
                        catch (Exception)
                        {
                            // A failing CancelExport is swallowed (breaking only under a
                            // debugger), so cancellation still goes on to abort the thread and
                            // reset the buttons.
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                        }

                        _bExporting = false;
                    }

                    try
                    {
                        // Stops the conversion worker if it is running; any exception from Abort
                        // is swallowed as above.
                        _threadExport.Abort();
                        _threadExport = null;
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }
                }

                // Runs even when nothing was exporting, so Cancel always re-enables Close and
                // disables itself.
                this.OnProcessFinished();
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(this.GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exc, true);
            }
        }

        /// <summary>Закрытие формы.</summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Args.</param>
        private void OnCloseBtnClick(object sender, EventArgs e)
        {
            // The designer sets ControlBox to false, so the window has no caption close button and
            // this button closes the dialog.
            this.Close();
        }

        /// <summary>Форма загрузилась.</summary>
        /// <param name="sender">Форма.</param>
        /// <param name="e">Аргументы.</param>
        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                AlvoZo.XML.Tools.RegionsSettings.RegionWrapper wrapperRegion = (AlvoZo.XML.Tools.RegionsSettings.RegionWrapper)_arrParams[0];
                string strDestination = (string)_arrParams[1];
                CloudExporter.ExportFileFormat exportFormat = (CloudExporter.ExportFileFormat)_arrParams[4];
                float fVoxelSize = (float)_arrParams[8];
                bool bLocalCoordinates = (bool)_arrParams[9];
                double dBufferSize = (double)_arrParams[10];

                // Created but not started here; OnCalleToExportDone starts it with the region
                // points when the export format needs conversion.
                _threadExport = new Thread(this.ProcessingMethod);

                CloudExporter.CloudPointFormat pointFormat = (CloudExporter.CloudPointFormat)_arrParams[6];
                // Repeats the constructor's format check to get the integer code the native start
                // functions expect.
                int iOutputFormat;
                switch (pointFormat)
                {
                    case CloudExporter.CloudPointFormat.Xyz:
                        iOutputFormat = (int)CloudExporter.CloudPointFormat.Xyz;
                        break;
                    case CloudExporter.CloudPointFormat.XyzRgb:
                        iOutputFormat = (int)CloudExporter.CloudPointFormat.XyzRgb;
                        break;
                    default:
                        throw new Exception(Properties.Resources.strUnsupportExportFormat);
                }

                // The temp directory is deleted recursively and recreated, so no output from an
                // earlier run remains; anything else stored there is lost as well.
                string strTmpDir = Path.GetDirectoryName(strDestination);
                if (Directory.Exists(strTmpDir))
                {
                    Directory.Delete(strTmpDir, true);
                }

                Directory.CreateDirectory(strTmpDir);

                this.AppendToLog(Properties.Resources.strStartExport);

                // Subscribing before the native start means a completion raised right after the
                // start is not missed; every failure path below unsubscribes again.
                AlvoZo.NET.AlvoZoNET.ExportDone += this.OnCalleToExportDone;
                int iRes = 0;
                // Stays empty when the polygon cannot be parsed, and the empty string is then
                // passed to StartCloudExport.
                string strPol = string.Empty;
                if (wrapperRegion != null)
                {
                    switch (wrapperRegion.Type)
                    {
                        case RegionsSettings.RegionWrapper.RegionType.Polygon:
                            List<GeoVector3> region = this.GetRegionList(wrapperRegion);
                            if ((region != null) && (region.Count > 0))
                            {
                                // With a positive buffer, the ring is rebuilt in NetTopologySuite
                                // and grown by dBufferSize; the buffered outline is written as
                                // "X|Y|" pairs rounded to two decimals with Z dropped, so
                                // (12.3456, 7.1) becomes "12.35|7.1|".
                                if (dBufferSize > 0d)
                                {
                                    List<Coordinate> lstCoordinates = new List<Coordinate>();
                                    foreach (GeoVector3 v in region)
                                    {
                                        lstCoordinates.Add(new CoordinateZ(Convert.ToDouble(v.X), Convert.ToDouble(v.Y), Convert.ToDouble(v.Z)));
                                    }

                                    // LinearRing needs at least four closed points, so a region
                                    // with fewer than three vertices throws here and ends in the
                                    // catch block below.
                                    Polygon polygon = new Polygon(new LinearRing(lstCoordinates.ToArray()));
                                    var polygonBuffer = polygon.Buffer(dBufferSize);
                                    foreach (var coord in polygonBuffer.Coordinates)
                                    {
                                        strPol += Math.Round(coord.X, 2).ToString(CultureInfo.InvariantCulture) + "|" + Math.Round(coord.Y, 2).ToString(CultureInfo.InvariantCulture) + "|";
                                    }
                                }
                                else
                                {
                                    // Without a buffer the native export receives the region
                                    // string built with the false flag; ProcessingMethod later
                                    // builds it with true.
                                    strPol = CloudExporter.GetRegionString(region, false);
                                }
                            }

                            // The polygon case and the no-region branch both use StartCloudExport;
                            // the local-coordinates flag is passed as 1 or 0.
                            iRes = AlvoZo.NET.AlvoZoNET.StartCloudExport(strDestination, iOutputFormat, strPol, fVoxelSize, bLocalCoordinates ? 1 : 0);
                            break;
                        // The box's position, dimensions and yaw/pitch/roll go straight to the
                        // native call; any other region type leaves iRes at 0 and takes the
                        // failure path.
                        case RegionsSettings.RegionWrapper.RegionType.Box:
                            iRes = AlvoZo.NET.AlvoZoNET.StartCloudExportBox(strDestination, iOutputFormat, wrapperRegion.PositionX, wrapperRegion.PositionY, wrapperRegion.PositionZ, wrapperRegion.DimensionX, wrapperRegion.DimensionY, wrapperRegion.DimensionZ, wrapperRegion.OrientationYaw, wrapperRegion.OrientationPitch, wrapperRegion.OrientationRoll, fVoxelSize, bLocalCoordinates ? 1 : 0);
                            break;
                    }
                }
                else
                {
                    iRes = AlvoZo.NET.AlvoZoNET.StartCloudExport(strDestination, iOutputFormat, strPol, fVoxelSize, bLocalCoordinates ? 1 : 0);
                }

                // A positive result means the native export started and will report through
                // ExportDone; from then on only Cancel is usable.
                if (iRes > 0)
                {
                    _bExporting = true;
                    _btnClose.Enabled = false;
                    _btnCancel.Enabled = true;
                    _pbExport.Enabled = true;
                }
                else
                {
                    this.AppendToLog(Properties.Resources.strExportInitializationFailed);
                    AlvoZo.NET.AlvoZoNET.ExportDone -= this.OnCalleToExportDone;
                    return;
                }
            }
            catch (Exception exc)
            {
                // Unsubscribing here keeps a later ExportDone from reaching a form whose export
                // never started; the buttons are left unchanged.
                AlvoZo.NET.AlvoZoNET.ExportDone -= this.OnCalleToExportDone;
                LogManager.GetLogger(this.GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exc, true);
            }
        }

        /// <summary>Процесс закончился.</summary>
        private void OnProcessFinished()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke does not block, so the worker thread can finish without waiting for
                // the UI.
                this.BeginInvoke((MethodInvoker)(() => this.OnProcessFinished()));
                return;
            }

            this.AppendToLog(Properties.Resources.strExportProcessFinished);

            _btnClose.Enabled = true;
            _btnCancel.Enabled = false;
            _pbExport.Enabled = false;
        }

        /// <summary>Экспорт закончен.</summary>
        /// <param name="iDone">Кол-во сохранённых сцен.</param>
        /// <param name="iFailed">Кол-во несохранённых сцен.</param>
        /// <param name="iTotal">Всего.</param>
        /// <param name="dOffsetX">X обратного преобразования.</param>
        /// <param name="dOffsetY">Y обратного преобразования.</param>
        /// <param name="dOffsetZ">Z обратного преобразования.</param>
        private void OnCalleToExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            if (this.InvokeRequired)
            {
                // ExportDone can be raised off the UI thread; the call is re-posted so that
                // controls and _arrParams are only touched on the UI thread.
                this.BeginInvoke((MethodInvoker)(() => this.OnCalleToExportDone(iDone, iFailed, iTotal, dOffsetX, dOffsetY, dOffsetZ)));
                return;
            }

            try
            {
                // Clearing the flag first means a later Cancel no longer calls CancelExport for a
                // stage that has already ended.
                _bExporting = false;
                // Logs done/total; iFailed is received but not reported.
                this.AppendToLog(Properties.Resources.strExportProcessDone + iDone.ToString() + "/" + iTotal.ToString() + ")");
                this.AppendToLog(Properties.Resources.strExportOffset + Math.Round(dOffsetX, 3).ToString(CultureInfo.InvariantCulture) + "|" + Math.Round(dOffsetY, 3).ToString(CultureInfo.InvariantCulture) + "|" + Math.Round(dOffsetZ, 3).ToString(CultureInfo.InvariantCulture));
                // Unsubscribed on the first completion, so each form handles one ExportDone.
                AlvoZo.NET.AlvoZoNET.ExportDone -= this.OnCalleToExportDone;

                // When nothing was exported, the form finishes without writing a shapefile, moving
                // files or starting the worker.
                if (iDone > 0)
                {
                    AlvoZo.XML.Tools.RegionsSettings.RegionWrapper wrapperRegion = (AlvoZo.XML.Tools.RegionsSettings.RegionWrapper)_arrParams[0];

                    // Stays null for a box or with no region, so no shapefile is written and the
                    // worker gets a null list, which leaves its polygon string empty.
                    IList<GeoVector3> lstPoints = null;

                    if (wrapperRegion != null)
                    {
                        switch (wrapperRegion.Type)
                        {
                            case RegionsSettings.RegionWrapper.RegionType.Polygon:
                                lstPoints = this.GetRegionList(wrapperRegion);
                                break;
                        }
                    }

                    // A shapefile is written only when a path was given and the region is a parsed
                    // polygon; it stores the unbuffered ring in 2D, with Z dropped.
                    if (!string.IsNullOrEmpty((string)_arrParams[2]) && (lstPoints != null))
                    {
                        using (ShapefileWriter sw = new ShapefileWriter(NetTopologySuite.Geometries.GeometryFactory.Default, (string)_arrParams[2], NetTopologySuite.IO.ShapeGeometryType.Polygon))
                        {
                            List<Coordinate> lstCoordinates = new List<Coordinate>();
                            foreach (GeoVector3 v in lstPoints)
                            {
                                lstCoordinates.Add(new Coordinate(Convert.ToDouble(v.X), Convert.ToDouble(v.Y)));
                            }

                            Polygon polygon = new Polygon(new LinearRing(lstCoordinates.ToArray()));
                            sw.Write(polygon);
                        }
                    }

                    string strPattern = (string)_arrParams[1];

                    CloudExporter.ExportFileFormat exportFormat = (CloudExporter.ExportFileFormat)_arrParams[4];
                    string strDestinationFile = (string)_arrParams[5];

                    // For the Xyz export format the native temp file is already the final output;
                    // an existing destination is deleted first because File.Move fails when the
                    // target exists.
                    if (exportFormat == CloudExporter.ExportFileFormat.Xyz)
                    {
                        if (File.Exists(strDestinationFile))
                        {
                            File.Delete(strDestinationFile);
                        }

                        File.Move(strPattern, strDestinationFile);

                        try
                        {
                            string strTmpDir = Path.GetDirectoryName(strPattern);
                            // Removing the temp directory is best effort; a failure is swallowed
                            // and the export still counts as finished.
                            Directory.Delete(strTmpDir, true);
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                        }

                        this.OnProcessFinished();
                    }
                    else
                    {
                        // Other formats are converted on the worker thread; the region list, which
                        // may be null, is handed over as the thread argument.
                        _threadExport.Start(lstPoints);
                    }
                }
                else
                {
                    this.OnProcessFinished();
                }
            }
            catch (Exception exc)
            {
                // The buttons are reset before the error dialog, so Close is already usable when
                // the dialog is dismissed.
                this.OnProcessFinished();
                LogManager.GetLogger(this.GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exc, true);
            }
        }

        #region ProcessingMethod

        /// <summary>
        /// Конвертировать экспортированное облако в выходной файл.
        /// </summary>
        /// <param name="objParam">Параметр.</param>
        private void ProcessingMethod(object objParam)
        {
            // Stays 0 if any step throws, which makes the finish handler log an error.
            int iRes = 0;
            try
            {
                // The list passed to Thread.Start in OnCalleToExportDone; it is null when no
                // polygon region was parsed.
                IList<GeoVector3> lstPoints = (IList<GeoVector3>)objParam;

                string strPatternFile = (string)_arrParams[1];
                string strShapeFile = (string)_arrParams[2];
                CloudExporter.CloudPointFormat outFormat = (CloudExporter.CloudPointFormat)_arrParams[3];
                CloudExporter.ExportFileFormat exportFormat = (CloudExporter.ExportFileFormat)_arrParams[4];
                string strDestinationFile = (string)_arrParams[5];
                CloudExporter.CloudPointFormat pointOutputFormat = (CloudExporter.CloudPointFormat)_arrParams[6];
                int iSrid = (int)_arrParams[7];

                this.AppendToLog(Properties.Resources.strCloudExporting);

                // Test file access.
                global::Shared.Core.CoreTools.TestFileAccess(strPatternFile, false);

                string strPolygon = string.Empty;
                if (lstPoints != null)
                {
                    // The worker builds the polygon string with the true flag, unlike the false
                    // flag used when starting the native export.
                    strPolygon = CloudExporter.GetRegionString(lstPoints, true);
                }

                // Конвертируем в файл.
                iRes = AlvoZo.NET.AlvoZoNET.CloudConvertFile(strPatternFile, (int)outFormat, (int)exportFormat, strDestinationFile, (int)pointOutputFormat, iSrid, strPolygon);
            }
            catch (Exception ex)
            {
                // The message and stack trace go to the memo through AppendToLog, which marshals
                // to the UI thread.
                this.AppendToLog(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // Clearing the field in finally means a Cancel pressed after the worker ends skips
                // Abort.
                _threadExport = null;
            }

            // Wraps the native result so the overload can tell success (positive) from failure.
            this.OnProcessFinished(this, new EventArgs<int>(iRes));
        }

        /// <summary>
        /// Процесс конвертации закончен.
        /// </summary>
        /// <param name="sender">Клиент.</param>
        /// <param name="args">Аргументы.</param>
        private void OnProcessFinished(object sender, EventArgs<int> args)
        {
            if (this.InvokeRequired)
            {
                // Re-posted to the UI thread because this is called from the worker thread.
                this.BeginInvoke((MethodInvoker)(() => this.OnProcessFinished(sender, args)));
                return;
            }

            // A positive CloudConvertFile result logs completion; zero, a negative result or an
            // exception logs the error text instead.
            if (args.Value > 0)
            {
                this.AppendToLog(Properties.Resources.strExportProcessFinished);
            }
            else
            {
                this.AppendToLog(Properties.Resources.strError);
            }

            // Same final button state as the parameterless overload: Close enabled, Cancel and the
            // progress bar disabled.
            _btnClose.Enabled = true;
            _btnCancel.Enabled = false;
            _pbExport.Enabled = false;
        }
        #endregion
        #endregion

        /// <summary>
        /// Disposes the designer container when it exists, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudExportProgressForm));
            this._memoLog = new DevExpress.XtraEditors.MemoEdit();
            this._btnClose = new DevExpress.XtraEditors.SimpleButton();
            this._pbExport = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbExport.Properties)).BeginInit();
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
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _memoLog
            // 
            resources.ApplyResources(this._memoLog, "_memoLog");
            this._memoLog.Name = "_memoLog";
            this._memoLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // _btnClose
            // 
            resources.ApplyResources(this._btnClose, "_btnClose");
            this._btnClose.Name = "_btnClose";
            this._hlpProvider.SetShowHelp(this._btnClose, ((bool)(resources.GetObject("_btnClose.ShowHelp"))));
            this._btnClose.Click += new System.EventHandler(this.OnCloseBtnClick);
            // 
            // _pbExport
            // 
            resources.ApplyResources(this._pbExport, "_pbExport");
            this._pbExport.Name = "_pbExport";
            this._hlpProvider.SetShowHelp(this._pbExport, ((bool)(resources.GetObject("_pbExport.ShowHelp"))));
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._hlpProvider.SetShowHelp(this._btnCancel, ((bool)(resources.GetObject("_btnCancel.ShowHelp"))));
            this._btnCancel.Click += new System.EventHandler(this.OnCancelBtnClick);
            // 
            // CloudExportProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._pbExport);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._memoLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "CloudExportProgressForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Controls.SetChildIndex(this._memoLog, 0);
            this.Controls.SetChildIndex(this._btnClose, 0);
            this.Controls.SetChildIndex(this._pbExport, 0);
            this.Controls.SetChildIndex(this._btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbExport.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer component container; InitializeComponent does not assign it, which is why
        /// Dispose checks it for null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Read-only log memo written only through AppendToLog.
        /// </summary>
        private MemoEdit _memoLog;
        private SimpleButton _btnClose;
        /// <summary>
        /// Marquee bar that is enabled while an export stage is running.
        /// </summary>
        private MarqueeProgressBarControl _pbExport;
        /// <summary>
        /// Enabled only after a successful native start, and disabled again by either
        /// OnProcessFinished overload.
        /// </summary>
        private SimpleButton _btnCancel;
        #endregion

    }
}
