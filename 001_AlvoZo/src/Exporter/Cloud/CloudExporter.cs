/*
 * Exports a region of a point cloud to a file through the AlvoZoNET library and turns its
 * asynchronous completion into a blocking call. Run resets the shared fields, turns the region
 * into a coordinate string with GetRegionString, subscribes OnCalleToExportDone and starts the
 * export, then waits on _evtReady. The handler stores the done and failed counts and sets the
 * event, which releases Run to check the result. The fields are per instance and are reset on each
 * call, so one instance should not run two exports at the same time.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using AlvoZo.NET;
using Shared.Geo.Common;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using ExifUtils;
using netDxf;
using netDxf.Header;
using AlvoZo.Properties;
using Shared.Core.Common;
using Shared.Assembly;
using Shared.FeedbackClient;

namespace AlvoZo.Exporter.Cloud
{
    public class CloudExporter
    {
        /// <summary>
        /// Each coordinate is rounded to two decimals and written with invariant culture, so the
        /// decimal separator is always '.', and each value ends with ';'. For example, (1.234,
        /// 5.678) in 2D gives "1.23;5.68;". Trim removes only whitespace, so the last ';' stays. An
        /// empty list gives "".
        /// </summary>
        internal static string GetRegionString(IList<GeoVector3> listPoints, bool b3d)
        {
            string strPoints = "";
            foreach (GeoVector3 pt in listPoints)
            {
                strPoints += Math.Round(pt.X, 2).ToString(CultureInfo.InvariantCulture) + ";" +
                             Math.Round(pt.Y, 2).ToString(CultureInfo.InvariantCulture) + ";";

                if (b3d)
                    strPoints += Math.Round(pt.Z, 2).ToString(CultureInfo.InvariantCulture) + ";";

            }
            strPoints = strPoints.Trim();
            return strPoints;
        }

        /// <summary>
        /// These fields are written by the export callback and read by Run once the event is set.
        /// </summary>
        private Exception _exError;
        private ManualResetEvent _evtReady;
        private int _iDone;
        private int _iFailed;
        public enum ExportFileFormat
        {
            /// <summary>
            /// Because Xyz is -1, the implicit values that follow start at Txt = 0.
            /// </summary>
            Xyz = -1,
            Txt,
            Dxf,
            Las,
            Ply,
            Pcd,
        }
        public enum CloudPointFormat
        {
            Xyz,
            XyzRgb,
            XyzI,
            XyzT,
            XyzIRgbT,
            XyzIRgb,
            XyzIT,
        }

        public bool Run(IList<GeoVector3> listRegion, string strDestinationFile, string strShapeFile, CloudPointFormat outputPointFormat, float fVoxelSize, bool bLocalCoordinates)
        {
            try
            {
                _exError = null;
                _iDone = 0;
                _iFailed = 0;
                _evtReady = new ManualResetEvent(false);

                // The region is always sent as 2D X;Y pairs here, whatever Z values the points
                // hold.
                var strRegionData = GetRegionString(listRegion, false);
                int iFormat;
                // Only Xyz (0) and XyzRgb (1) are passed through as their enum values. Every other
                // point format throws before any directory is created or export is started.
                switch (outputPointFormat)
                {
                    case CloudPointFormat.Xyz:
                        iFormat = (int)CloudPointFormat.Xyz;
                        break;
                    case CloudPointFormat.XyzRgb:
                        iFormat = (int)CloudPointFormat.XyzRgb;
                        break;
                    default:
                        throw new Exception(Resources.strUnsupportExportFormat);
                }

                var strDir = Path.GetDirectoryName(strDestinationFile);
                if (!string.IsNullOrEmpty(strDir) && !Directory.Exists(strDir))
                    Directory.CreateDirectory(strDir);

                // The handler is subscribed before the export starts, so a completion raised at
                // once is not missed.
                AlvoZoNET.ExportDone += OnCalleToExportDone;
                int iSucc = AlvoZoNET.StartCloudExport(strDestinationFile, iFormat, strRegionData, fVoxelSize, bLocalCoordinates ? 1 : 0);
                if (iSucc == 0)
                {
                    throw new Exception(Resources.strExportInitializationFailed);
                }
                // There is no timeout, so this blocks until the library raises ExportDone.
                _evtReady.WaitOne();
            }
            catch (Exception exCaught)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                _exError = exCaught;
            }
            finally
            {
                // The handler is removed on both success and failure. A caught error is then
                // rethrown to the caller instead of returning false.
                AlvoZoNET.ExportDone -= OnCalleToExportDone;
                if (_exError != null)
                    throw _exError;
            }

            // Success requires the output file to exist and not every point to have failed.
            return File.Exists(strDestinationFile) && (_iDone > 0 || _iFailed == 0);
        }

        /// <summary>
        /// The total and the offsets are ignored. Setting the event after storing the counts lets
        /// Run read them.
        /// </summary>
        private void OnCalleToExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            _iDone = iDone;
            _iFailed = iFailed;
            _evtReady.Set();
        }
    }
}
