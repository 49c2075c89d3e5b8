using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace AlvoZo.NET
{
    public static partial class AlvoZoNET
    {
        /// <summary>
        /// Delegate to notify the host-application (if exists), that the model has been loaded successfully.
        /// </summary>
        public static event SimpleVoidCallback ModelLoaded;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the model has been loaded successfully and the notification is ready to be worked-on.
        /// </summary>
        public static event SimpleVoidCallback ModelLoadedNotificationDone;
        

        /// <summary>
        /// Delegate to notify the host-application (if exists), that the model could not be loaded.
        /// </summary>
        public static event SimpleVoidCallback ModelLoadingFailed;

        /// <summary>
        /// Delegate to notify the host-application (if exists), that the model was closed.
        /// </summary>
        public static event SimpleVoidCallback ModelClosed;

        /// <summary>
        /// Delegate to notify the host-application (if exists), that the panorama mode is preparing to be loaded.
        /// </summary>
        public static event DoubleIntCallback PanoramaModePreparing;

        /// <summary>
        /// Delegate to notify the host-application (if exists), that the panorama mode has been entered.
        /// </summary>
        public static event DoubleIntCallback PanoramaModeEntered;

        /// <summary>
        /// Delegate to notify the host-application (if exists), that the panorama mode has been left.
        /// </summary>
        public static event SimpleVoidCallback PanoramaModeLeft;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the panorama-image, represented by the iId parameter, has been loaded successfully.
        /// </summary>
        /// <param name="iId">Panorama ID of the panorama that has been loaded successfully</param>
        public static event SimpleIntCallback PanoramaImageLoaded;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the panorama-image, represented by the iId parameter, could not be loaded.
        /// </summary>
        /// <param name="iId">Panorama ID of the panorama that could not be loaded successfully</param>
        public static event SimpleIntCallback PanoramaImageLoadingFailed;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the user has just started a new measurement. If the measurement process is stopped again or if the measurement
        /// is deleted, the stopped/deletion event is called. This event is, for example, helpful if the user wants to
        /// start an update in a GUI with the progressively obtained measurement data.
        /// </summary>
        /// <param name="iId">Panorama ID on which the measurement was started</param>
        /// <param name="strIndex">Measurement index</param>
        /// <param name="iType">Type of measurement, can be any of the listed constants</param>
        public static event MeasurementNotificationCallback MeasurementStarted;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the user has stopped a new measurement. If the same measurement is started again, the started event is called
        /// with an appropriate measurement index.
        /// </summary>
        /// <param name="iId">Panorama ID on which the measurement was stopped</param>
        /// <param name="strIndex">Measurement index</param>
        /// <param name="iType">Type of measurement, can be any of the listed constants</param>
        /// <param name="fDistance">Current distance of the measurement</param>
        /// <param name="fHeightDifference">Current height difference of the measurement</param>
        /// <param name="fArea">If measurement is a polygon measurement, contains the current polygon area</param>
        /// <param name="iTimestamp">Time measurement (sinceEpoch time: number of seconds since January 1st 1970)</param>
        public static event MeasurementUpdatedCallback MeasurementStopped;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the user has added a new measurement segment after pausing a measurement. 
        /// This event is called once the user has continued the measurement.
        /// </summary>
        /// <param name="iId">Panorama ID on which the measurement was still ongoing.</param>
        /// <param name="strIndex">Measurement index</param>
        /// <param name="iType">Type of measurement, can be any of the listed constants</param>
        /// <param name="fDistance">Current distance of the measurement</param>
        /// <param name="fHeightDifference">Current height difference of the measurement</param>
        /// <param name="fArea">If measurement is a polygon measurement, contains the current polygon area</param>
        /// <param name="iTimestamp">Time measurement (sinceEpoch time: number of seconds since January 1st 1970)</param>
        public static event MeasurementUpdatedCallback MeasurementSegmentAdded;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that the user has updated the measurement values. Please note: 
        /// Due to performance reasons, the internal measurement object does not emit this event if the user performs a maximum 
        /// of 5 mouse-movements into the scene  or if less than 100 ms have passed. 
        /// </summary>
        /// <param name="iId">Panorama ID on which the measurement was updated</param>
        /// <param name="strIndex">Measurement index</param>
        /// <param name="iType">Type of measurement, can be any of the listed constants</param>
        /// <param name="fDistance">Current distance of the measurement</param>
        /// <param name="fHeightDifference">Current height difference of the measurement</param>
        /// <param name="fArea">If measurement is a polygon measurement, contains the current polygon area</param>
        /// <param name="iTimestamp">Time measurement (sinceEpoch time: number of seconds since January 1st 1970)</param>
        public static event MeasurementUpdatedCallback MeasurementUpdated;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        /// that a measurement was saved or restored from a project file in any panorama. The event contains information if the save
        /// / restore process was successful. This is good information for any auto save / auto restore processes that are 
        /// a part of the host-application.
        /// </summary>
        /// <param name="bSuccess">Contains information about the save process success / fail</param>
        public static event SimpleBoolCallback MeasurementSavedCallback;

        /// <summary>
        /// Delegate to notify the host-application (if exists), that a measurement entitity has been selected, either by clicking
        /// on it in the 3D scene or via the referring bookmark node.
        /// </summary>
        /// <param name="iId">Panorama ID on which the measurement was updated</param>
        /// <param name="strIndex">Measurement index</param>
        /// <param name="iState">State this measurement element has obtained, can be any of the listed constants.</param>
        public static event EntititySelectedCallback MeasurementSelected;

        /// <summary>
        /// Delegate to notify the host-application (if exists), 
        ///that the user is dragging a measurement point, either on a wall or moving it through
        /// space. This event is used for snapping-functionality if dragging the measurement point is used.
        /// </summary>
        /// <param name="iId">Panorama ID on which the measurement was updated</param>
        /// <param name="strIndex">Measurement index</param>
        /// <param name="iMode">Mode this measurement element has currently been dragged on, can be any of the listed constants.</param>
        /// <param name="iOrientationMode">Indicates whether the user is dragging either the start point of a line or an area (true)
        /// or the end point of a line or an area (false)</param>
        public static event MeasurementDraggingStartedCallback MeasurementDraggingStarted;

        /// <summary>
        /// The two loops below run in a fixed order. Every ModelLoaded handler finishes, or fails
        /// and is contained, before any ModelLoadedNotificationDone handler starts. Hosts can rely
        /// on that ordering to do follow-up work once all first-stage listeners have seen the load.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnModelLoaded()
        {
            if(ModelLoaded != null)
            {
                // Each subscriber is called on its own from the invocation list, not through the
                // multicast delegate. If one handler throws, the rest are still called. Invoking
                // the event directly would stop at the first exception and skip everyone after it.
                foreach (var d in ModelLoaded.GetInvocationList())
                {
                    try
                    {
                        // DynamicInvoke wraps a handler's exception in a
                        // TargetInvocationException. A mismatch between the passed arguments and
                        // the delegate signature surfaces as an ArgumentException or
                        // TargetParameterCountException. The catch below absorbs all of these
                        // alike.
                        d.DynamicInvoke();
                    }
                    catch (Exception ex)
                    {
                        // With a debugger attached, execution halts here so a failing host handler
                        // can be inspected. Without one, the exception is dropped silently and
                        // nothing is logged or rethrown.
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }

            // This runs even when every ModelLoaded handler threw, because those failures never
            // leave the loop above.
            if (ModelLoadedNotificationDone != null)
            {
                foreach (var d in ModelLoadedNotificationDone.GetInvocationList())
                {
                    try
                    {
                        d.DynamicInvoke();
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// Only the failure event is raised here. ModelLoadedNotificationDone is not raised on
        /// failure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnModelLoadingFailed()
        {
            if(ModelLoadingFailed != null)
            {
                foreach (var d in ModelLoadingFailed.GetInvocationList())
                {
                    try
                    {
                        d.DynamicInvoke();
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// Same containment pattern: each handler is invoked separately and its exceptions are
        /// absorbed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnModelClosed()
        {
            if(ModelClosed != null)
            {
                foreach (var d in ModelClosed.GetInvocationList())
                {
                    try
                    {
                        d.DynamicInvoke();
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// NoInlining keeps this raiser as its own stack frame, so it shows up by name in call
        /// stacks when the debugger breaks on a handler fault.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnPanoramaModePreparing(int iId, int bExternal)
        {
            if(PanoramaModePreparing != null)
            {
                foreach (var d in PanoramaModePreparing.GetInvocationList())
                {
                    try
                    {
                        // The two ints are forwarded unchanged and in the same order they were
                        // received.
                        d.DynamicInvoke(iId, bExternal);
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnPanoramaModeEntered(int iId, int bExternal)
        {
            if (PanoramaModeEntered != null)
            {
                foreach (var d in PanoramaModeEntered.GetInvocationList())
                {
                    try
                    {
                        // The two ints are forwarded unchanged, in the same order as for the
                        // preparing notification.
                        d.DynamicInvoke(iId, bExternal);
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void OnPanoramaModeLeft()
        {
            if(PanoramaModeLeft != null)
            {
                foreach (var d in PanoramaModeLeft.GetInvocationList())
                {
                    try
                    {
                        d.DynamicInvoke();
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnPanoramaImageLoaded(int iId)
        {
            if(PanoramaImageLoaded != null)
            {
                foreach (var d in PanoramaImageLoaded.GetInvocationList())
                {
                    try
                    {
                        // The panorama id is forwarded as received; no range check is made here.
                        d.DynamicInvoke(iId);
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnPanoramaImageLoadingFailed(int iId)
        {
            if(PanoramaImageLoadingFailed != null)
            {
                foreach(var d in PanoramaImageLoadingFailed.GetInvocationList())
                {
                    try
                    {
                        // The panorama id is forwarded as received, exactly as in the loaded
                        // notification.
                        d.DynamicInvoke(iId);
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// Raised with no subscribers, this returns at once without touching the measurement
        /// category.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnMeasurementStarted(int iIndex, int iType)
        {
            if(MeasurementStarted != null)
            {
                // The outer try covers the category query and building the argument list. If it
                // throws, no handler is called for this notification and the error is dropped
                // without a debugger break. Failures inside an individual handler are caught by
                // the inner try instead.
                try
                {
                    StringBuilder sbCat = new StringBuilder(256);
                    // The category is fetched once, before the loop, so every subscriber sees the
                    // same value for this notification. The buffer starts with a capacity of 256
                    // characters. The fetch only happens when at least one handler is attached, so
                    // with no subscribers no category query is made at all.
                    GetLastMeasurementCategory(sbCat);

                    foreach (var d in MeasurementStarted.GetInvocationList())
                    {
                        try
                        {
                            // The arguments are boxed and matched positionally against the
                            // delegate's parameters: index, category string, type. Reordering
                            // them, or changing the delegate signature without updating this call,
                            // turns every notification into a caught exception rather than a
                            // compile error.
                            d.DynamicInvoke(iIndex, sbCat.ToString(), iType);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached) Debugger.Break();
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnMeasurementStopped(int iIndex, int iType, 
            float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            if(MeasurementStopped != null)
            {
                try
                {
                    StringBuilder sbCat = new StringBuilder(256);
                    // Stopped, segment-added and updated notifications share the same shape. They
                    // differ only in which event list is walked.
                    GetLastMeasurementCategory(sbCat);

                    foreach (var d in MeasurementStopped.GetInvocationList())
                    {
                        try
                        {
                            // The argument order must match the delegate's parameter order: index,
                            // category, type, distance, height difference, area, timestamp. All
                            // three float measures are passed through unchanged.
                            d.DynamicInvoke(iIndex, sbCat.ToString(), iType, fDistance, fHeightDifference, fArea, fTimestamp);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached) Debugger.Break();
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnMeasurementSegmentAdded(int iIndex, int iType,
            float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            if (MeasurementSegmentAdded != null)
            {
                try
                {
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastMeasurementCategory(sbCat);

                    foreach (var d in MeasurementSegmentAdded.GetInvocationList())
                    {
                        try
                        {
                            d.DynamicInvoke(iIndex, sbCat.ToString(), iType, fDistance, fHeightDifference, fArea, fTimestamp);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached) Debugger.Break();
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnMeasurementUpdated(int iIndex, int iType, float fDistance,
            float fHeightDifference, float fArea, float fTimestamp)
        {
            if (MeasurementUpdated != null)
            {
                try
                {
                    StringBuilder sbCat = new StringBuilder(256);
                    // This runs on every update notification that reaches managed code, so
                    // frequent updates each pay for one category query plus one DynamicInvoke per
                    // subscriber.
                    GetLastMeasurementCategory(sbCat);

                    foreach (var d in MeasurementUpdated.GetInvocationList())
                    {
                        try
                        {
                            d.DynamicInvoke(iIndex, sbCat.ToString(), iType, fDistance, fHeightDifference, fArea, fTimestamp);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached) Debugger.Break();
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// The state value is forwarded to each handler as it was received, with no conversion in
        /// this method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void OnMeasurementSaved(int iState)
        {
            if (MeasurementSavedCallback != null)
            {
                try
                {
                    foreach(var d in MeasurementSavedCallback.GetInvocationList())
                    {
                        try
                        {
                            // Unlike the measurement notifications above, no category is fetched
                            // here. Only the single state value is forwarded.
                            d.DynamicInvoke(iState);
                        }
                        catch (Exception ex)
                        {
                            if (Debugger.IsAttached) Debugger.Break();
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void OnMeasurementSelected(int iIndex, int iState)
        {
            if(MeasurementSelected != null)
            {
                try
                {
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastMeasurementCategory(sbCat);

                    foreach(var d in MeasurementSelected.GetInvocationList())
                    {
                        try
                        {
                            // The index is passed as the first argument and the category string as
                            // the second. The state value follows as the third.
                            d.DynamicInvoke(iIndex, sbCat.ToString(), iState);

                        }
                        catch (Exception ex) { if (Debugger.IsAttached) Debugger.Break(); }
                    }
                }
                catch (Exception ex) { }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void OnMeasurementDraggingStarted(int iIndex, int iMode, int iOrientationMode)
        {
            if(MeasurementDraggingStarted != null)
            {
                try
                {
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastMeasurementCategory(sbCat);

                    foreach (var d in MeasurementDraggingStarted.GetInvocationList())
                    {
                        try
                        {
                            // The mode and orientation values are passed through as plain ints,
                            // exactly as received, after the index and category.
                            d.DynamicInvoke(iIndex, sbCat.ToString(), iMode, iOrientationMode);
                        }
                        catch (Exception ex) { if (Debugger.IsAttached) Debugger.Break(); }
                    }
                }
                catch (Exception ex) { }
            }
        }
    }
}
