/*
 * Raises the class's static notification events and wraps calls that take point lists or return
 * arrays through unmanaged memory. Each On… raiser copies its event to a local and calls every
 * subscriber separately, swallowing exceptions so one failing handler does not stop the rest. The
 * point wrappers parse a delimited number string into doubles, copy their bytes into the shared
 * ptrTransferBuffer, and call the overload that takes the pointer. They hold objLock for the whole
 * sequence so no other wrapper overwrites the buffer in between. LoadModelAsync turns the
 * ModelLoaded and ModelLoadingFailed events into a Task.
 */
using AlvoZo.NET.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace AlvoZo.NET
{
    public static partial class AlvoZoNET
    {
        #region Event Handling

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnStreamingStarted()
        {
            // Copying to a local means a subscriber removed on another thread after the null check
            // cannot make the invocation see null.
            SimpleVoidCallback eventHandler = streamingStarted;

            if (eventHandler != null)
            {
                try
                {
                    // Calling each delegate from GetInvocationList on its own, rather than the
                    // multicast delegate as a whole, keeps an exception in one handler from
                    // skipping the handlers after it.
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            // A failing handler's exception is swallowed; with a debugger
                            // attached, execution stops here so the exception can still be
                            // inspected.
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event SimpleVoidCallback StreamingStopped;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnStreamingStopped()
        {
            SimpleVoidCallback eventHandler = StreamingStopped;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event SimpleVoidCallback InitializationComplete;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnInitializationComplete()
        {
            // Set before subscribers run, so a handler that reads IsInitialized already sees true.
            IsInitialized = true;

            SimpleVoidCallback eventHandler = InitializationComplete;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event SimpleVoidCallback InitializationFailed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnInitializationFailed()
        {
            // Cleared before subscribers run, so handlers already see the failed state.
            IsInitialized = false;

            SimpleVoidCallback eventHandler = InitializationFailed;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event SimpleVoidCallback SettingsChanged;

        /// <summary>
        /// Public entry point so code outside this class can raise SettingsChanged, with the same
        /// per-handler isolation as the other raisers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireSettingsChangedEvent()
        {
            OnSettingsChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnSettingsChanged()
        {
            SimpleVoidCallback eventHandler = SettingsChanged;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event SimpleBoolCallback ScreenshotSaved;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnScreenshotSaved(int iState)
        {
            SimpleBoolCallback eventHandler = ScreenshotSaved;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleBoolCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback(iState);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event ObjectContextMenuRequestedCallback ObjectContextMenuRequested;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnObjectContextMenuRequested(int iType, int iLayer)
        {
            ObjectContextMenuRequestedCallback eventHandler = ObjectContextMenuRequested;

            if (eventHandler != null)
            {
                try
                {
                    // Both builders are filled once by GetRequestedObjectContextMenuProperties
                    // before any handler runs. If that call throws, the outer catch swallows it
                    // and no handler is called.
                    StringBuilder sbCategory = new StringBuilder(256);
                    StringBuilder sbProperties = new StringBuilder(256);
                    GetRequestedObjectContextMenuProperties(sbCategory, sbProperties);

                    foreach (ObjectContextMenuRequestedCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            // Every subscriber gets the same category and properties text, turned
                            // into strings per call.
                            callback(iType, sbCategory.ToString(), iLayer, sbProperties.ToString());
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        public static event SimpleVoidCallback ApplicationContextMenuRequested;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnApplicationContextMenuRequested()
        {
            SimpleVoidCallback eventHandler = ApplicationContextMenuRequested;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        public static event SimpleVoidCallback ActiveVariantsChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnActiveVariantsChanged()
        {
            SimpleVoidCallback eventHandler = ActiveVariantsChanged;

            if (eventHandler != null)
            {
                try
                {
                    foreach (SimpleVoidCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback();
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        public static event ProfileParametersChangedCallback ProfileParametersChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnProfileParametersChanged(int bActive, float fPosition, float fHeightOffset, float fMinHeight, float fMaxHeight, int iOrientation, float fDepth)
        {
            // All seven values pass to each subscriber unchanged, in the order received.
            ProfileParametersChangedCallback eventHandler = ProfileParametersChanged;

            if (eventHandler != null)
            {
                try
                {
                    foreach (ProfileParametersChangedCallback callback in eventHandler.GetInvocationList())
                    {
                        try
                        {
                            callback(bActive, fPosition, fHeightOffset, fMinHeight, fMaxHeight, iOrientation, fDepth);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
        #endregion

        #region WrapperMethods

        /// <summary>
        /// A null or empty override is passed on as string.Empty, so the private overload never
        /// receives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RestoreApplicationState(string strState, int bLoadModel, string strOverrideModel = null)
        {
            return RestoreApplicationState_private(strState, bLoadModel, !string.IsNullOrEmpty(strOverrideModel) ? strOverrideModel : string.Empty);
        }

        /// <summary>
        /// Completes the returned Task with a null result when ModelLoaded fires. It cancels the
        /// Task when ModelLoadingFailed fires or LoadModel does not return 1; awaiting a cancelled
        /// Task throws TaskCanceledException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Task LoadModelAsync(string strUrl)
        {
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

            // Declared as null first so the delegates below can refer to each other through the
            // captured variables.
            SimpleVoidCallback onModelLoaded = null;
            SimpleVoidCallback onModelLoadingFailed = null;

            // Each handler removes both, so whichever event fires first detaches this call from
            // both and later model loads cannot touch the finished Task.
            Action unsubscribe = delegate
            {
                // Unsubscribe from both events
                ModelLoaded -= onModelLoaded;
                ModelLoadingFailed -= onModelLoadingFailed;
            };

            onModelLoaded = delegate
            {
                unsubscribe();
                tcs.TrySetResult(null);
            };

            onModelLoadingFailed = delegate
            {
                unsubscribe();
                tcs.TrySetCanceled();
            };

            // Subscribed before LoadModel runs, so an event raised while LoadModel is still
            // executing is not missed.
            ModelLoaded += onModelLoaded;
            ModelLoadingFailed += onModelLoadingFailed;

            // ModelLoading subscribers are invoked directly, so an exception from one of them
            // leaves LoadModelAsync, unlike with the isolated raisers above.
            ModelLoading?.Invoke();

            if (LoadModel(strUrl, 1) != 1)
            {
                // Unsubscribing before OnModelLoadingFailed keeps this call's own handler out of
                // the failure event it raises; other subscribers still receive it.
                unsubscribe();

                tcs.TrySetCanceled();

                OnModelLoadingFailed();
            }
            
            return tcs.Task;
        }

        /// <summary>
        /// Returns -1 without calling the pointer overload when objLock cannot be taken within 3000
        /// ms. The lock is held from parsing through the call, and the finally releases it even
        /// when parsing throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RestoreMeasurement(int iType, string strCategory, string strPoints, float fYaw, float fPitch, float fOffset)
        {
            int iReturnValue = -1;

            if (Monitor.TryEnter(objLock, 3000))
            {
                try
                {
                    // RemoveEmptyEntries drops runs of delimiters, so "0;0;;1" gives three values.
                    // An empty or delimiter-only string gives iPoints 0 and copies no bytes.
                    string[] strPointsArray = strPoints.Split(new[] { ' ', ';', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    int iPoints = strPointsArray.Length;
                    // Each value is one 8-byte double, so for example "1.5 2 3" (or "1.5;2;3;", as the
                    // tools write their point lists, "1.5,2,3", or "1.5\t2\t3", as the measuring tool stores them) gives 3 values and 24 bytes.
                    // iPoints counts values, not coordinate triples.
                    byte[] byData = new byte[iPoints * 8];
                    // Byte offset of the next double in byData; it advances by 8 per value.
                    int iIndex = 0;

                    foreach (string strPoint in strPointsArray)
                    {
                        // The invariant culture reads "." as the decimal point whatever the thread
                        // culture. A non-numeric token throws FormatException, which passes out
                        // through the finally. BitConverter writes the bytes in the machine's own
                        // byte order.
                        byte[] byCoordinate = BitConverter.GetBytes(Convert.ToDouble(strPoint, CultureInfo.InvariantCulture));
                        Array.Copy(byCoordinate, 0, byData, iIndex, byCoordinate.Length);
                        iIndex += byCoordinate.Length;
                    }

                    // Marshal.Copy does not know the size of the unmanaged block, so
                    // ptrTransferBuffer must hold at least iPoints * 8 bytes.
                    Marshal.Copy(byData, 0, ptrTransferBuffer, byData.Length);
                    iReturnValue = RestoreMeasurement(iType, strCategory, ptrTransferBuffer, iPoints, fYaw, fPitch, fOffset);
                }
                finally
                {
                    Monitor.Exit(objLock);
                }
            }

            return iReturnValue;
        }  

        /// <summary>
        /// Same parsing, locking and -1 timeout result as RestoreMeasurement, passing the value
        /// count and category to the pointer overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CreateExtrudedPolygonBox(string strPoints, string strCategory)
        {
            int iReturnValue = -1;

            if (Monitor.TryEnter(objLock, 3000))
            {
                try
                {
                    string[] strPointsArray = strPoints.Split(new[] { ' ', ';', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    int iPoints = strPointsArray.Length;
                    byte[] byData = new byte[iPoints * 8];
                    int iIndex = 0;

                    foreach (string strPoint in strPointsArray)
                    {
                        byte[] byCoordinate = BitConverter.GetBytes(Convert.ToDouble(strPoint, CultureInfo.InvariantCulture));
                        Array.Copy(byCoordinate, 0, byData, iIndex, byCoordinate.Length);
                        iIndex += byCoordinate.Length;
                    }

                    Marshal.Copy(byData, 0, ptrTransferBuffer, byData.Length);
                    iReturnValue = CreateExtrudedPolygonBox(ptrTransferBuffer, iPoints, strCategory);
                }
                finally
                {
                    Monitor.Exit(objLock);
                }
            }

            return iReturnValue;
        }

        /// <summary>
        /// Joins the ids into one string and hands it to the string overload, using the separator
        /// returned by e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(0). A null argument or an
        /// empty sequence returns 0 without that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int UpdateFeatures(int iLayer, string strCategory, IEnumerable<string> arrIds)
        {
            if (arrIds == null)
                return 0;

            StringBuilder sbData = new StringBuilder();

            foreach (string strId in arrIds)
            {
                // No separator goes before the first id: ids "a", "b", "c" give a, separator, b,
                // separator, c.
                if (sbData.Length == 0)
                {
                    sbData.Append(strId);
                }
                else
                {
                    sbData.Append(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(0) + strId);
                }

                // Checked after every append. Once the joined text passes 10240 characters, the
                // ids are dropped and the result of UpdateFeatureLayer with 0 is returned instead.
                if (sbData.Length > 10240)
                    return UpdateFeatureLayer(iLayer, strCategory, 0);
            }

            // no data provided
            if (sbData.Length == 0)
                return 0;

            return UpdateFeatures(iLayer, strCategory, sbData.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int FindCylinder(double dX, double dY, double dZ, float fMinRadius, float fMaxRadius, float fThreshold, double[] arrCoefficients)
        {
            // Stays 0, and arrCoefficients stays unchanged, if the lock is not obtained within
            // 3000 ms.
            int iReturnValue = 0;

            if (Monitor.TryEnter(objLock, 3000))
            {
                try
                {
                    // The pointer overload writes its output into ptrTransferBuffer, and ten
                    // doubles are then copied out whatever it returned. arrCoefficients must be
                    // non-null with at least 10 elements, or Marshal.Copy throws.
                    iReturnValue = FindCylinder(dX, dY, dZ, fMinRadius, fMaxRadius, fThreshold, ptrTransferBuffer);

                    // copy arrCoefficients back from the transfer buffer
                    Marshal.Copy(ptrTransferBuffer, arrCoefficients, 0, 10);
                }
                finally
                {
                    Monitor.Exit(objLock);
                }
            }

            return iReturnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] GetProfileBounds()
        {
            // Returns null when the pointer overload returns 0 or less, otherwise a new array of
            // the eight doubles read from the block.
            double[] pArray = null;
            // Temporary unmanaged block of CS_PANORAMA_ALPHA bytes, freed after the copy; it is
            // separate from ptrTransferBuffer, so no lock is taken here.
            IntPtr ptrArray = Marshal.AllocHGlobal(CS_PANORAMA_ALPHA);

            if (GetProfileBounds(ptrArray) > 0)
            {
                pArray = new double[8];
                Marshal.Copy(ptrArray, pArray, 0, 8);
            }

            Marshal.FreeHGlobal(ptrArray);

            return pArray;
        }

        /// <summary>
        /// Parses strPoints exactly like RestoreMeasurement and passes the buffer and value count
        /// to the pointer overload, returning -1 on lock timeout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int EnterProfileMode(string strPoints)
        {
            int iReturnValue = -1;

            if (Monitor.TryEnter(objLock, 3000))
            {
                try
                {
                    string[] strPointsArray = strPoints.Split(new[] { ' ', ';', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    int iPoints = strPointsArray.Length;
                    byte[] byData = new byte[iPoints * 8];
                    int iIndex = 0;

                    foreach (string strPoint in strPointsArray)
                    {
                        byte[] byCoordinate = BitConverter.GetBytes(Convert.ToDouble(strPoint, CultureInfo.InvariantCulture));
                        Array.Copy(byCoordinate, 0, byData, iIndex, byCoordinate.Length);
                        iIndex += byCoordinate.Length;
                    }

                    Marshal.Copy(byData, 0, ptrTransferBuffer, byData.Length);
                    iReturnValue = EnterProfileMode(ptrTransferBuffer, iPoints);
                }
                finally
                {
                    Monitor.Exit(objLock);
                }
            }

            return iReturnValue;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AlvoZoNET()
        {
            // Runs eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.BIMEFHazAD3vf before the fields are set.
            eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.BIMEFHazAD3vf();
            // Both start empty. Monitor.TryEnter throws ArgumentNullException on a null object, so
            // objLock must be assigned, and ptrTransferBuffer must point at a large enough block,
            // before the locking wrappers are used.
            objLock = null;
            ptrTransferBuffer = IntPtr.Zero;
        }
    }
}
