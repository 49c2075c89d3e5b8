/*
 * Exports one panorama to a file by chaining two asynchronous steps, precaching and then export,
 * and blocks the caller until they finish. Run subscribes the precaching handler, starts
 * precaching and waits on a ManualResetEvent. That handler swaps itself for the export handler and
 * starts the export. The export handler sets the event when done, the precaching handler only on
 * failure. Errors from the handlers are kept in a shared field and rethrown by Run, and success is
 * judged by the output file appearing.
 */
#region Using directives

using AlvoZo.NET;
using AlvoZo.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

#endregion

namespace AlvoZo.Exporter.Panorama
{
    public class PanoramaExporter
    {

        private string _strFilename;
        private int _iPanorama;

        /// <summary>
        /// Created anew per Run; the calling thread waits on it until a handler sets it.
        /// </summary>
        private ManualResetEvent _evtReady;
        /// <summary>
        /// Handlers store failures here because they cannot throw into the waiting thread.
        /// </summary>
        private Exception _exError;

        //-----------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Run(int iPanorama, string strFilename)
        {
            _iPanorama = iPanorama;
            _strFilename = strFilename;

            bool bRet = false;
            _exError = null;
            _evtReady = new ManualResetEvent(false);
            try
            {
                // Both handlers hang on the same ExportDone event, and the precaching handler
                // unsubscribes itself after the first firing. The export handler is attached by the
                // precaching handler, so only a later firing reports the export result.
                AlvoZoNET.ExportDone += OnCalleToPrecachingDone;
                int iStarted = AlvoZoNET.StartPanoramaPrecaching(iPanorama);
                if (iStarted == 0)
                {
                    throw new Exception(Resources.strExportInitializationFailed);
                }
                // Waits with no timeout, returning only once a handler sets the event.
                _evtReady.WaitOne();
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached) Debugger.Break();
                _exError = ex;
            }
            finally
            {
                // Both handlers are removed whatever happened, so a later Run does not also get
                // this run's handlers.
                AlvoZoNET.ExportDone -= OnCalleToPrecachingDone;
                AlvoZoNET.ExportDone -= OnCalleToExportDone;
                // Rethrowing here raises both a start failure caught above and errors set by the
                // handlers.
                if (_exError != null) throw _exError;
            }

            // success depends on existence of the file
            for (int i = 0; i < 5 && bRet == false; i++)
            {
                // The file may appear after the event, so up to five checks 500 ms apart, about
                // 2.5 s, are made before returning false.
                Thread.Sleep(500);
                bRet = File.Exists(strFilename);
            }

            return bRet;
        }

        //-----------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCalleToPrecachingDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            AlvoZoNET.ExportDone -= OnCalleToPrecachingDone;
            // Any completed item counts as precaching success; the file name and panorama index
            // saved by Run are passed on.
            if (iDone > 0)
            {
                AlvoZoNET.ExportDone += OnCalleToExportDone;
                AlvoZoNET.StartPanoramaExport(_strFilename, _iPanorama);
            }
            else
            {
                _exError = new Exception(Resources.strPrecachingFailed);
                _evtReady.Set();
            }
        }

        //-----------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCalleToExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            // Export fails only when nothing was done; iFailed and iTotal are not looked at.
            if (iDone == 0)
            {
                _exError = new Exception(Resources.strExportFailed);
            }
            _evtReady.Set();
        }

    }
}
