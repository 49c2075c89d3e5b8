/*
 * Captures the screen through the native AlvoZoNET wrapper, either blocking for the raw image
 * bytes or asynchronously saving to a file or the clipboard. The native call writes an image to a
 * path and later fires ScreenshotSaved. Each entry point attaches its own handler first and
 * detaches it once the callback or a failure has been handled. The asynchronous path keeps its
 * settings in static fields between SaveScreenshot and OnScreenshotSaved, so only one save can be
 * in flight. Its outcome reaches callers only through OperationFinished, whose argument is null on
 * success and the exception otherwise.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Shared.Core;
using Shared.Core.Common;

using AlvoZo.NET;

#endregion

namespace AlvoZo.Utils
{
    public static class ScreenshotHelper
    {
        #region Fields

        /// <summary>
        /// Backing delegate for OperationFinished; handlers are invoked with a null sender because
        /// the class is static.
        /// </summary>
        private static EventHandler<EventArgs<Exception>> OperationFinishedEvent;
        /// <summary>
        /// True from just before the native save starts until OnScreenshotSaved finishes; while it
        /// is set, further SaveScreenshot calls return at once without raising any event.
        /// </summary>
        private static Boolean _bActive;
        /// <summary>
        /// Path the native code writes to: a temp .png, or the caller's file itself when it is a
        /// quality-90 .jpg.
        /// </summary>
        private static String _strTempFile;
        /// <summary>
        /// Final target that the temp image is re-encoded into; null when the native code writes
        /// the target directly or no filename was given.
        /// </summary>
        private static String _strFilename;
        private static Int32 _iQuality;
        private static ImageFormat _format;
        private static ScreenshotSaveMode _mode;

        /// <summary>
        /// Signalled by OnSyncScreenshotSaved to release the wait in GetScreenshot.
        /// </summary>
        private static ManualResetEventSlim _evtScreenshot;

        #endregion

        #region Events

        public static event EventHandler<EventArgs<Exception>> OperationFinished
        {
            add { OperationFinishedEvent += value; }
            remove { OperationFinishedEvent -= value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Blocks until the native callback arrives or 8 seconds pass. The wait's result is not
        /// checked, so after a timeout it still tries the temp file, and it returns null when
        /// TestFileAccess(false) rejects that file. Width, height and the last argument are passed
        /// to the native save as 0.
        /// </summary>
        public static Byte[] GetScreenshot()
        {
            Byte[] returnValue = null;

            try
            {
                // Attached before the save starts so that a callback raised during SaveScreenshot
                // itself is not missed.
                AlvoZoNET.ScreenshotSaved += OnSyncScreenshotSaved;

                _evtScreenshot = new ManualResetEventSlim(false);

                _strTempFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());

                AlvoZoNET.SaveScreenshot(_strTempFile, 0, 0, 0);

                _evtScreenshot.Wait(8000);

                if (_strTempFile.TestFileAccess(false)) returnValue = File.ReadAllBytes(_strTempFile);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Detached on every path, including when the save throws, which the catch rethrows
                // unchanged.
                AlvoZoNET.ScreenshotSaved -= OnSyncScreenshotSaved;
            }

            return returnValue;
        }

        /// <summary>
        /// Starts an asynchronous capture and returns before anything is written; the result
        /// arrives through OperationFinished.
        /// </summary>
        public static void SaveScreenshot(ScreenshotSaveMode mode, String strFilename, ImageFormat format, Int32 iWidth, Int32 iHeight, Int32 iQuality)
        {
            if (_bActive) return;

            _mode = mode;
            _format = format;
            _iQuality = iQuality;
            _strFilename = strFilename;

            // A .jpg at quality 90 needs no re-encoding, so the native code writes it in place.
            // The check lowercases first: "Shot.JPG" with 90 goes direct, while "shot.jpg" with
            // 80, or any .png, goes through a temp PNG.
            if (!String.IsNullOrEmpty(strFilename))
            {
                String strExt = Path.GetExtension(strFilename.ToLower());

                if (strExt == ".jpg" && iQuality == 90)
                {
                    _strTempFile = _strFilename;
                    _strFilename = null;
                }
                else
                {
                    _strTempFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
                    // GetTempFileName creates a .tmp file; the native code is given the same name
                    // with a .png extension instead.
                    _strTempFile = Path.ChangeExtension(_strTempFile, "png");
                }
            }
            else
            {
                _strTempFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
                _strTempFile = Path.ChangeExtension(_strTempFile, "png");
            }

            // The handler is attached and the flag set before the native call, because the
            // callback depends on both.
            AlvoZoNET.ScreenshotSaved += OnScreenshotSaved;

            _bActive = true;

            try
            {
                // The native save gets 0 when CheckLicenseStatus(false) returns true and 1
                // otherwise.
                Int32 iLicenseStatus = Program.LicenseClient.CheckLicenseStatus(false) ? 0 : 1;
                AlvoZoNET.SaveScreenshot(_strTempFile, iWidth, iHeight, iLicenseStatus);
            }
            catch (Exception ex)
            {
                // A failed start undoes the handler and the flag so that later saves can run, and
                // reports the exception as the operation's result.
                _bActive = false;
                AlvoZoNET.ScreenshotSaved -= OnScreenshotSaved;
                OperationFinishedEvent?.Invoke(null, new EventArgs<Exception>(ex));
            }
        }

        /// <summary>
        /// Returns the first codec whose FormatID equals the format's Guid, or null when none
        /// matches; it supplies the JPEG codec that the quality parameter is passed to.
        /// </summary>
        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                    return codec;
            }

            return null;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Only releases the waiting GetScreenshot; the callback's argument is ignored.
        /// </summary>
        private static void OnSyncScreenshotSaved(Int32 iParam)
        {
            if (null != _evtScreenshot) _evtScreenshot.Set();
        }

        /// <summary>
        /// Finishes an asynchronous save: a positive iParam is taken as success, and anything else
        /// is reported as strScreenshotFailed.
        /// </summary>
        private static void OnScreenshotSaved(Int32 iParam)
        {
            try
            {

                if (iParam > 0)
                {
                    if (_mode == ScreenshotSaveMode.ToFile)
                    {
                        if (!String.IsNullOrEmpty(_strFilename))
                        {
                            using (Bitmap bm = new Bitmap(_strTempFile))
                            {
                                // Fixes the output at 96 dpi, whatever resolution the native image
                                // carries.
                                bm.SetResolution(96.0f, 96.0f);

                                if (_format == ImageFormat.Jpeg)
                                {
                                    ImageCodecInfo ici = GetEncoder(ImageFormat.Jpeg);
                                    System.Drawing.Imaging.Encoder enc = System.Drawing.Imaging.Encoder.Quality;
                                    EncoderParameters ep = new EncoderParameters(1);
                                    // _iQuality goes in as the JPEG encoder's quality value, an
                                    // Int64 on the 0 to 100 scale.
                                    EncoderParameter epQuality = new EncoderParameter(enc, System.Convert.ToInt64(_iQuality));
                                    ep.Param[0] = epQuality;

                                    bm.Save(_strFilename, ici, ep);
                                }
                                else if (_format == ImageFormat.Png)
                                {
                                    bm.Save(_strFilename, ImageFormat.Png);
                                }
                                else if (_format == ImageFormat.Bmp)
                                {
                                    bm.Save(_strFilename, ImageFormat.Bmp);
                                }
                            }

                            // Success is judged by whether the target exists afterwards. A format
                            // other than JPEG, PNG or BMP saves nothing, so it is reported as a
                            // failure unless the target file already existed.
                            if (null != OperationFinishedEvent)
                            {
                                Boolean bAvailable = File.Exists(_strFilename);

                                if (bAvailable)
                                {
                                    OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(null));
                                }
                                else
                                {
                                    OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(new Exception(Properties.Resources.strScreenshotFailed)));
                                }
                            }
                        }
                        else
                        {
                            // Covers a quality-90 .jpg written in place and a save with no
                            // filename, where the image stays at the temp .png path.
                            if (null != OperationFinishedEvent)
                            {
                                Boolean bAvailable = File.Exists(_strTempFile);

                                if (bAvailable)
                                {
                                    OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(null));
                                }
                                else
                                {
                                    OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(new Exception(Properties.Resources.strScreenshotFailed)));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Clipboard.SetImage needs an STA thread; if the callback arrives on
                        // another thread, the resulting exception reaches subscribers through the
                        // catch.
                        using (Bitmap bm = new Bitmap(_strTempFile))
                        {
                            Clipboard.SetImage(bm);
                        }

                        if (null != OperationFinishedEvent) OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(null));
                    }
                }
                else
                {
                    if (null != OperationFinishedEvent) OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(new Exception(Properties.Resources.strScreenshotFailed)));
                }
            }
            catch (Exception exp)
            {
                if (null != OperationFinishedEvent) OperationFinishedEvent.Invoke(null, new EventArgs<Exception>(exp));
            }
            finally
            {
                // Detached here so that the next SaveScreenshot again attaches a single handler.
                AlvoZoNET.ScreenshotSaved -= OnScreenshotSaved;
            }

            // Cleared only after the handler is detached, which allows the next save to start.
            _bActive = false;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Any value other than ToFile takes the clipboard branch in OnScreenshotSaved.
        /// </summary>
        public enum ScreenshotSaveMode
        {
            ToFile = 0,
            ToClipboard = 1,
        }

        #endregion
    }
}
