/*
 * Sets up and tears down a native rendering library and forwards its notifications to .NET events.
 * Initialize and InitializeListenerOnly store the two initialization delegates and pass them to
 * the native init call. They then pair each On... handler with a static delegate field and hand
 * that field to the matching Set...Callback, create a lock object and allocate one unmanaged
 * transfer buffer shared by all uses. Destroy frees that buffer and then calls DestroyInternal.
 * The On... handlers are the targets the native side invokes; each one shown passes its
 * notification to the subscribers of the matching public event, one at a time, so that an
 * exception in one subscriber does not reach the others.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Text;

namespace AlvoZo.NET
{
    public static partial class AlvoZoNET
    {
        /// <summary>
        /// Only code inside this class can change this value, and it starts as false.
        /// </summary>
        public static Boolean IsInitialized { get; private set; } = false;

        #region INITIALIZERS
        /// <summary>
        /// Do the initialization of the library.
        /// The order of the initialization calls is crucial to have all the namespaces mapped in the right order. 
        /// It MUST be done just ONE time.
        /// </summary>
        /// <param name="hWndRender">The rendering Window handle</param>
        /// <param name="hWndFocus">The focus Window handle</param>
        /// <returns>Zero if successfull</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 Initialize(IntPtr hWndRender, IntPtr hWndFocus)
        {
            // first initialize all
            // BEATTENTION: the delegates need to be initialized BEFORE calling the initialization because after the initialization complete the delegate is called!!!
            delInitilizationComplete = OnInitializationComplete;
            // The delegate is stored in a static field before it is passed on. The object the
            // native side holds is then the same one this class references, so the garbage
            // collector does not reclaim it while the native library may still call it.
            delInitilizationFailed = OnInitializationFailed;

            // The native result is kept and returned at the end. Listener registration below runs
            // whatever value it holds, so callers must check the returned code themselves.
            Int32 iError = Initialize_private(hWndRender, hWndFocus, delInitilizationComplete, delInitilizationFailed);

            // then "register" all the listeners
            delCameraModified = OnCameraModified;
            // Every pair from here down follows one pattern: assign the handler to its static
            // field, then pass that field to the native setter. Reversing the steps would pass the
            // previous or a null delegate. Passing a temporary delegate instead of the field would
            // leave nothing managed referencing it once this method returns.
            SetCameraModifiedCallback(delCameraModified);

            // This second camera notification has the same argument list as the first, but it is
            // wired to a separate handler and event, so subscribers to one do not receive the
            // other.
            delCameraModified2 = OnCameraModified2;
            SetCameraModified2Callback(delCameraModified2);

            delModelLoaded = OnModelLoaded;
            SetModelLoadedCallback(delModelLoaded);

            delModelLoadingFailed = OnModelLoadingFailed;
            SetModelLoadingFailedCallback(delModelLoadingFailed);

            delModelClosed = OnModelClosed;
            SetModelClosedCallback(delModelClosed);

            // The panorama mode callbacks use the same DoubleIntCallback delegate type as the
            // measurement and object selection callbacks further down.
            delPanoramaModePreparing = OnPanoramaModePreparing;
            SetPanoramaModePreparingCallback(delPanoramaModePreparing);

            delPanoramaModeEntered = OnPanoramaModeEntered;
            SetPanoramaModeEnteredCallback(delPanoramaModeEntered);

            delPanoramaModeLeft = OnPanoramaModeLeft;
            SetPanoramaModeLeftCallback(delPanoramaModeLeft);

            delPanoramaImageLoaded = OnPanoramaImageLoaded;
            SetPanoramaImageLoadedCallback(delPanoramaImageLoaded);

            delPanoramaImageLoadingFailed = OnPanoramaImageLoadingFailed;
            SetPanoramaImageLoadingFailedCallback(delPanoramaImageLoadingFailed);

            delMeasurementStarted = OnMeasurementStarted;
            SetMeasurementStartedCallback(delMeasurementStarted);

            delMeasurementStopped = OnMeasurementStopped;
            SetMeasurementStoppedCallback(delMeasurementStopped);

            delMeasurementSegmentAdded = OnMeasurementSegmentAdded;
            SetMeasurementSegmentAddedCallback(delMeasurementSegmentAdded);

            delMeasurementUpdated = OnMeasurementUpdated;
            SetMeasurementUpdatedCallback(delMeasurementUpdated);

            delMeasurementSelected = OnMeasurementSelected;
            SetMeasurementSelectedCallback(delMeasurementSelected);

            delMeasurementSaved = OnMeasurementSaved;
            SetMeasurementSavedCallback(delMeasurementSaved);

            delMeasurementDraggingStarted = OnMeasurementDraggingStarted;
            SetMeasurementDraggingStartedCallback(delMeasurementDraggingStarted);

            delMeasurementDraggingStopped = OnMeasurementDraggingStopped;
            SetMeasurementDraggingStoppedCallback(delMeasurementDraggingStopped);

            delObjectEditStarted = OnObjectEditStarted;
            SetObjectEditStartedCallback(delObjectEditStarted);

            delObjectEditStopped = OnObjectEditStopped;
            SetObjectEditStoppedCallback(delObjectEditStopped);

            delObjectUpdated = OnObjectUpdated;
            SetObjectUpdatedCallback(delObjectUpdated);

            delObjectSelected = OnObjectSelected;
            SetObjectSelectedCallback(delObjectSelected);

            delFeatureSelected = OnFeatureSelected;
            SetFeatureSelectedCallback(delFeatureSelected);

            delFeatureDoubleClick = OnFeatureDoubleClick;
            SetFeatureDoubleClickCallback(delFeatureDoubleClick);

            delFeatureLayersUpdated = OnFeatureLayersUpdated;
            SetFeatureLayersUpdatedCallback(delFeatureLayersUpdated);

            delFeatureLayerCreated = OnFeatureLayerCreated;
            SetFeatureLayerCreatedCallback(delFeatureLayerCreated);

            delFeatureLayerCreationFailed = OnFeatureLayerCreationFailed;
            SetFeatureLayerCreationFailedCallback(delFeatureLayerCreationFailed);

            delFeatureLayerRetrievalDone = OnFeatureLayerRetrievalDone;
            SetFeatureLayerRetrievalDoneCallback(delFeatureLayerRetrievalDone);

            delExportDone = OnExportDone;
            SetExportDoneCallback(delExportDone);

            delExportProgress = OnExportProgress;
            SetExportProgressCallback(delExportProgress);

            delStreamingStarted = OnStreamingStarted;
            SetStreamingStartedCallback(delStreamingStarted);

            delStreamingStopped = OnStreamingStopped;
            SetStreamingStoppedCallback(delStreamingStopped);

            delCollisionProgress = OnCollisionProgress;
            SetCollisionProgressCallback(delCollisionProgress);

            delCollisionDone = OnCollisionDone;
            SetCollisionDoneCallback(delCollisionDone);

            delSettingsChanged = OnSettingsChanged;
            SetSettingsChangedCallback(delSettingsChanged);

            delScreenshotSaved = OnScreenshotSaved;
            SetScreenshotSavedCallback(delScreenshotSaved);

            delObjectContextMenuRequested = OnObjectContextMenuRequested;
            SetObjectContextMenuRequestedCallback(delObjectContextMenuRequested);

            delApplicationContextMenuRequested = OnApplicationContextMenuRequested;
            SetApplicationContextMenuRequestedCallback(delApplicationContextMenuRequested);

            // The native side calls the error handlers with no arguments. The message text is
            // fetched on demand inside OnError and OnModelError.
            delError = OnError;
            SetErrorCallback(delError);

            delModelError = OnModelError;
            SetModelErrorCallback(delModelError);

            delPanoramaMetadataLoaded = OnPanoramaMetadataLoaded;
            SetPanoramaMetadataLoadedCallback(delPanoramaMetadataLoaded);

            delMeshMetadataLoaded = OnMeshMetadataLoaded;
            SetMeshMetadataLoadedCallback(delMeshMetadataLoaded);

            delActiveVariantsChanged = OnActiveVariantsChanged;
            SetActiveVariantsChangedCallback(delActiveVariantsChanged);

            delProfileParametersChanged = OnProfileParametersChanged;
            // This is the last setter registered in the sequence. The lock object and the shared
            // transfer buffer are created only after all the listeners above are in place.
            SetProfileParametersChangedCallback(delProfileParametersChanged);

            // Set a lock, to be used for synchronization of delegates accessing the shared buffer
            objLock = new object();

            // Allocate memory to be used for transfer of data on demand. This memory is shared for all use cases
            ptrTransferBuffer = Marshal.AllocHGlobal(12582912);

            // Before this point AllocHGlobal has requested 12,582,912 bytes (12 × 1024 × 1024) of
            // unmanaged memory. If that request fails, AllocHGlobal throws OutOfMemoryException,
            // and these KeepAlive calls and the return are never reached.
            System.GC.KeepAlive(delInitilizationComplete);
            // Each KeepAlive call references one stored delegate at this point, after all native
            // registrations have finished. Between calls, the delegates stay reachable through
            // their static fields.
            System.GC.KeepAlive(delInitilizationFailed);
            System.GC.KeepAlive(delCameraModified);
            System.GC.KeepAlive(delCameraModified2);
            System.GC.KeepAlive(delModelLoaded);
            System.GC.KeepAlive(delModelLoadingFailed);
            System.GC.KeepAlive(delModelClosed);
            System.GC.KeepAlive(delPanoramaModePreparing);
            System.GC.KeepAlive(delPanoramaModeEntered);
            System.GC.KeepAlive(delPanoramaModeLeft);
            System.GC.KeepAlive(delPanoramaImageLoaded);
            System.GC.KeepAlive(delPanoramaImageLoadingFailed);
            System.GC.KeepAlive(delMeasurementStarted);
            System.GC.KeepAlive(delMeasurementStopped);
            System.GC.KeepAlive(delMeasurementSegmentAdded);
            System.GC.KeepAlive(delMeasurementUpdated);
            System.GC.KeepAlive(delMeasurementSelected);
            System.GC.KeepAlive(delMeasurementSaved);
            System.GC.KeepAlive(delMeasurementDraggingStarted);
            System.GC.KeepAlive(delMeasurementDraggingStopped);
            System.GC.KeepAlive(delObjectEditStarted);
            System.GC.KeepAlive(delObjectEditStopped);
            System.GC.KeepAlive(delObjectUpdated);
            System.GC.KeepAlive(delObjectSelected);
            System.GC.KeepAlive(delFeatureSelected);
            System.GC.KeepAlive(delFeatureDoubleClick);
            System.GC.KeepAlive(delFeatureLayersUpdated);
            System.GC.KeepAlive(delFeatureLayerCreated);
            System.GC.KeepAlive(delFeatureLayerCreationFailed);
            System.GC.KeepAlive(delFeatureLayerRetrievalDone);
            System.GC.KeepAlive(delExportDone);
            System.GC.KeepAlive(delExportProgress);
            System.GC.KeepAlive(delStreamingStarted);
            System.GC.KeepAlive(delStreamingStopped);
            System.GC.KeepAlive(delCollisionProgress);
            System.GC.KeepAlive(delCollisionDone);
            System.GC.KeepAlive(delSettingsChanged);
            System.GC.KeepAlive(delScreenshotSaved);
            System.GC.KeepAlive(delObjectContextMenuRequested);
            System.GC.KeepAlive(delApplicationContextMenuRequested);
            System.GC.KeepAlive(delError);
            System.GC.KeepAlive(delModelError);
            System.GC.KeepAlive(delPanoramaMetadataLoaded);
            System.GC.KeepAlive(delMeshMetadataLoaded);
            System.GC.KeepAlive(delActiveVariantsChanged);
            System.GC.KeepAlive(delProfileParametersChanged);
            // The code comes back from Initialize_private unchanged; nothing in this method
            // inspects it.
            return iError;
        }

        /// <summary>
        /// This is the alternative start-up that passes no window handles. It calls
        /// InitializeListenerOnly_private and then runs the same callback setters in the same order
        /// as Initialize. It also creates the lock and allocates a buffer of the same size. It
        /// makes no KeepAlive calls and relies only on the static fields to keep the delegates
        /// reachable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 InitializeListenerOnly()
        {
            // first initialize all
            // BEATTENTION: the delegates need to be initialized BEFORE calling the InitializeListenerOnly because after the initialization complete the delegate is called!!!
            delInitilizationComplete = OnInitializationComplete;
            // As in Initialize, both initialization delegates must be in their fields before the
            // native call, because the completion or failure notification can arrive through them.
            delInitilizationFailed = OnInitializationFailed;
            // The native result is kept and returned at the end, and the listener setup below runs
            // regardless of its value.
            Int32 iError = InitializeListenerOnly_private(delInitilizationComplete, delInitilizationFailed);

            // then "register" all the listeners
            delCameraModified = OnCameraModified;
            // The registration order and fields match Initialize exactly. A callback added to one
            // initializer needs the same assignment-then-setter pair here, or it will only work in
            // one start-up mode.
            SetCameraModifiedCallback(delCameraModified);

            delCameraModified2 = OnCameraModified2;
            SetCameraModified2Callback(delCameraModified2);

            delModelLoaded = OnModelLoaded;
            SetModelLoadedCallback(delModelLoaded);

            delModelLoadingFailed = OnModelLoadingFailed;
            SetModelLoadingFailedCallback(delModelLoadingFailed);

            delModelClosed = OnModelClosed;
            SetModelClosedCallback(delModelClosed);

            delPanoramaModePreparing = OnPanoramaModePreparing;
            SetPanoramaModePreparingCallback(delPanoramaModePreparing);

            delPanoramaModeEntered = OnPanoramaModeEntered;
            SetPanoramaModeEnteredCallback(delPanoramaModeEntered);

            delPanoramaModeLeft = OnPanoramaModeLeft;
            SetPanoramaModeLeftCallback(delPanoramaModeLeft);

            delPanoramaImageLoaded = OnPanoramaImageLoaded;
            SetPanoramaImageLoadedCallback(delPanoramaImageLoaded);

            delPanoramaImageLoadingFailed = OnPanoramaImageLoadingFailed;
            SetPanoramaImageLoadingFailedCallback(delPanoramaImageLoadingFailed);

            delMeasurementStarted = OnMeasurementStarted;
            SetMeasurementStartedCallback(delMeasurementStarted);

            delMeasurementStopped = OnMeasurementStopped;
            SetMeasurementStoppedCallback(delMeasurementStopped);

            delMeasurementSegmentAdded = OnMeasurementSegmentAdded;
            SetMeasurementSegmentAddedCallback(delMeasurementSegmentAdded);

            delMeasurementUpdated = OnMeasurementUpdated;
            SetMeasurementUpdatedCallback(delMeasurementUpdated);

            delMeasurementSelected = OnMeasurementSelected;
            SetMeasurementSelectedCallback(delMeasurementSelected);

            delMeasurementSaved = OnMeasurementSaved;
            SetMeasurementSavedCallback(delMeasurementSaved);

            delMeasurementDraggingStarted = OnMeasurementDraggingStarted;
            SetMeasurementDraggingStartedCallback(delMeasurementDraggingStarted);

            delMeasurementDraggingStopped = OnMeasurementDraggingStopped;
            SetMeasurementDraggingStoppedCallback(delMeasurementDraggingStopped);

            delObjectEditStarted = OnObjectEditStarted;
            SetObjectEditStartedCallback(delObjectEditStarted);

            delObjectEditStopped = OnObjectEditStopped;
            SetObjectEditStoppedCallback(delObjectEditStopped);

            delObjectUpdated = OnObjectUpdated;
            SetObjectUpdatedCallback(delObjectUpdated);

            delObjectSelected = OnObjectSelected;
            SetObjectSelectedCallback(delObjectSelected);

            delFeatureSelected = OnFeatureSelected;
            SetFeatureSelectedCallback(delFeatureSelected);

            delFeatureDoubleClick = OnFeatureDoubleClick;
            SetFeatureDoubleClickCallback(delFeatureDoubleClick);

            delFeatureLayersUpdated = OnFeatureLayersUpdated;
            SetFeatureLayersUpdatedCallback(delFeatureLayersUpdated);

            delFeatureLayerCreated = OnFeatureLayerCreated;
            SetFeatureLayerCreatedCallback(delFeatureLayerCreated);

            delFeatureLayerCreationFailed = OnFeatureLayerCreationFailed;
            SetFeatureLayerCreationFailedCallback(delFeatureLayerCreationFailed);

            delFeatureLayerRetrievalDone = OnFeatureLayerRetrievalDone;
            SetFeatureLayerRetrievalDoneCallback(delFeatureLayerRetrievalDone);

            delExportDone = OnExportDone;
            SetExportDoneCallback(delExportDone);

            delExportProgress = OnExportProgress;
            SetExportProgressCallback(delExportProgress);

            delStreamingStarted = OnStreamingStarted;
            SetStreamingStartedCallback(delStreamingStarted);

            delStreamingStopped = OnStreamingStopped;
            SetStreamingStoppedCallback(delStreamingStopped);

            delCollisionProgress = OnCollisionProgress;
            SetCollisionProgressCallback(delCollisionProgress);

            delCollisionDone = OnCollisionDone;
            SetCollisionDoneCallback(delCollisionDone);

            delSettingsChanged = OnSettingsChanged;
            SetSettingsChangedCallback(delSettingsChanged);

            delScreenshotSaved = OnScreenshotSaved;
            SetScreenshotSavedCallback(delScreenshotSaved);

            delObjectContextMenuRequested = OnObjectContextMenuRequested;
            SetObjectContextMenuRequestedCallback(delObjectContextMenuRequested);

            delApplicationContextMenuRequested = OnApplicationContextMenuRequested;
            SetApplicationContextMenuRequestedCallback(delApplicationContextMenuRequested);

            delError = OnError;
            SetErrorCallback(delError);

            delModelError = OnModelError;
            SetModelErrorCallback(delModelError);

            delPanoramaMetadataLoaded = OnPanoramaMetadataLoaded;
            SetPanoramaMetadataLoadedCallback(delPanoramaMetadataLoaded);

            delMeshMetadataLoaded = OnMeshMetadataLoaded;
            SetMeshMetadataLoadedCallback(delMeshMetadataLoaded);

            delActiveVariantsChanged = OnActiveVariantsChanged;
            SetActiveVariantsChangedCallback(delActiveVariantsChanged);

            delProfileParametersChanged = OnProfileParametersChanged;
            SetProfileParametersChangedCallback(delProfileParametersChanged);

            // Set a lock, to be used for synchronization of delegates accessing the shared buffer
            objLock = new object();

            // Allocate memory to be used for transfer of data on demand. This memory is shared for all use cases
            ptrTransferBuffer = Marshal.AllocHGlobal(12582912);

            // This is the native listener-only result, passed through unchanged.
            return iError;
        }

        /// <summary>
        /// Destroy the library.
        /// It MUST be done just ONE time.
        /// </summary>
        /// <returns>Zero if successfull</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 Destroy()
        {
            // Free any allocated memory
            if (ptrTransferBuffer != IntPtr.Zero)
            {
                // The buffer is freed only when the pointer is non-zero, and the pointer is then
                // reset to IntPtr.Zero. A second call to Destroy therefore skips the free instead
                // of releasing the same block twice.
                Marshal.FreeHGlobal(ptrTransferBuffer);
                ptrTransferBuffer = IntPtr.Zero;
            }

            // The buffer is released before DestroyInternal runs, so the returned code reflects
            // DestroyInternal alone. If that call fails, the buffer stays freed.
            return DestroyInternal();
        }
        #endregion

        /// <summary>
        /// The camera modified callback
        /// </summary>
        public static event CameraModifiedCallback CameraModified;
        /// <summary>
        /// OnCameraModified2 raises this event with the same five values it receives from the
        /// native side.
        /// </summary>
        public static event CameraModified2Callback CameraModified2;

        /// <summary>
        /// This is the native-facing target registered through SetCameraModifiedCallback. It passes
        /// the view number, the three coordinates and the angle unchanged to each subscriber of
        /// CameraModified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnCameraModified(Int32 iView, Double dX, Double dY, Double dZ, Single fAngle)
        {
            // When there are no subscribers, the method does nothing and returns straight back to
            // the native caller.
            if (CameraModified != null)
            {
                // The outer try catches anything thrown outside a subscriber call, such as while
                // reading the event or building its invocation list. It discards the exception, so
                // nothing escapes back into the native caller.
                try
                {
                    // GetInvocationList returns a snapshot array, so subscribers added or removed
                    // during dispatch do not change this pass. Calling each entry separately,
                    // rather than invoking the multicast delegate once, keeps one failing
                    // subscriber from skipping the ones after it.
                    foreach (CameraModifiedCallback sub in CameraModified.GetInvocationList())
                    {
                        try
                        {
                            // All subscribers receive the same argument values, in invocation-list
                            // order.
                            sub(iView, dX, dY, dZ, fAngle);
                        }
                        catch (Exception)
                        {
                            // The subscriber's exception is swallowed. With a debugger attached,
                            // execution stops here so the failing handler can be inspected;
                            // without one, the failure leaves no trace.
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// This uses the same two-level dispatch as OnCameraModified, applied to the
        /// CameraModified2 event and its own subscriber list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnCameraModified2(Int32 iView, Double dX, Double dY, Double dZ, Single fAngle)
        {
            if (CameraModified2 != null)
            {
                try
                {
                    // The snapshot is taken from CameraModified2, so subscribers of CameraModified
                    // are not called from here.
                    foreach (CameraModified2Callback sub in CameraModified2.GetInvocationList())
                    {
                        try
                        {
                            sub(iView, dX, dY, dZ, fAngle);
                        }
                        catch (Exception)
                        {
                            // As in the first camera handler, the exception is dropped after an
                            // optional debugger break, and the loop moves on to the next
                            // subscriber.
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }


        /// <summary>
        /// The error callback. This one will fired when an error occurs.
        /// The error text is retrieved from the library and passed to the subscribers.
        /// </summary>
        public static event SimpleStringCallback Error;

        /// <summary>
        /// This is the native-facing target registered through SetErrorCallback. The error text is
        /// read from the library only when there is at least one subscriber, so with none the
        /// message is never retrieved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnError()
        {
            if (Error != null)
            {
                // Get the error from the library
                StringBuilder sbError = new StringBuilder(512);
                // GetLastSimpleError writes into the StringBuilder, which is created with an
                // initial capacity of 512 characters. The filled text is then turned into a string
                // for each subscriber.
                GetLastSimpleError(sbError);

                // Unlike the camera handlers, there is no outer try here, so only exceptions
                // thrown by the subscribers themselves are caught.
                foreach (SimpleStringCallback sub in Error.GetInvocationList())
                {
                    try
                    {
                        // Each subscriber receives the same message text, produced by a fresh
                        // ToString call on each pass of the loop.
                        sub(sbError.ToString());
                    }
                    catch (Exception)
                    {
                        // A subscriber's failure is swallowed, with a break only when a debugger
                        // is attached, and the remaining subscribers still run.
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// The model error callback. This one will fired when an error occurs in a specific Model
        /// The error text and the id of the model that caused it are retrieved from the library and passed to the subscribers.
        /// </summary>
        public static event ModelErrorCallback ModelError;

        /// <summary>
        /// This is the native-facing target registered through SetModelErrorCallback. Like OnError,
        /// it fetches data only when there are subscribers, but it also receives the number of the
        /// model the error belongs to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnModelError()
        {
            if (ModelError != null)
            {
                // Get the error from the library
                StringBuilder sbError = new StringBuilder(512);
                // GetLastModelError fills the StringBuilder with the message and returns an
                // integer. That integer is passed to subscribers as the model id.
                int modelId = GetLastModelError(sbError);

                foreach (ModelErrorCallback sub in ModelError.GetInvocationList())
                {
                    try
                    {
                        // Subscribers get the text first and the model id second, both the same
                        // for every subscriber in this call.
                        sub(sbError.ToString(), modelId);
                    }
                    catch (Exception)
                    {
                        // Subscriber exceptions are isolated and swallowed in the same way as in
                        // OnError.
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// The panorama metadata loaded
        /// </summary>
        public static event SimpleVoidCallback PanoramaMetadataLoaded;

        /// <summary>
        /// This notification carries no data; subscribers are only told that it occurred. It uses
        /// the same null check and per-subscriber isolation as the other handlers, without an outer
        /// try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnPanoramaMetadataLoaded()
        {
            if (PanoramaMetadataLoaded != null)
                foreach (SimpleVoidCallback sub in PanoramaMetadataLoaded.GetInvocationList())
                {
                    try
                    {
                        // The call takes no arguments, so subscribers see nothing beyond the fact
                        // that the notification fired.
                        sub();
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
        }

        /// <summary>
        /// The mesh metadata loaded
        /// </summary>
        public static event SimpleVoidCallback MeshMetadataLoaded;

        /// <summary>
        /// This matches OnPanoramaMetadataLoaded but raises MeshMetadataLoaded. The two
        /// notifications have separate events and separate native registrations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnMeshMetadataLoaded()
        {
            if (MeshMetadataLoaded != null)
                foreach (SimpleVoidCallback sub in MeshMetadataLoaded.GetInvocationList())
                {
                    try
                    {
                        // An exception here affects only this subscriber; the loop continues with
                        // the next entry in the snapshot.
                        sub();
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
        }

        /// <summary>
        /// Fired when an model is about to be loaded.
        /// This one can be used by a user app to do whatever he wants before the model load
        /// </summary>
        public static event Action ModelLoading;

        #region DELEGATES
        // The delegates handed to the native library are kept in static fields so they are not garbage collected
        static OpenExportOptionsCallback delOpenExportOptionsCallback;
        /// <summary>
        /// Both initializers assign this field and the others below that they register. Calling
        /// either initializer again replaces the stored delegates with new instances.
        /// </summary>
        static CameraModifiedCallback delCameraModified;
        static CameraModified2Callback delCameraModified2;
        /// <summary>
        /// This field and the next are the only delegates passed into the native init call itself;
        /// the rest are handed over afterwards through their Set...Callback methods.
        /// </summary>
        static SimpleVoidCallback delInitilizationComplete;
        static SimpleVoidCallback delInitilizationFailed;
        static SimpleStringCallback delActionButtonNotification;
        static SimpleVoidCallback delModelLoaded;
        static SimpleVoidCallback delModelLoadingFailed;
        static SimpleVoidCallback delModelClosed;
        /// <summary>
        /// DoubleIntCallback is shared by the panorama mode, measurement selection, object
        /// selection and object context-menu fields.
        /// </summary>
        static DoubleIntCallback delPanoramaModePreparing;
        static DoubleIntCallback delPanoramaModeEntered;
        static SimpleVoidCallback delPanoramaModeLeft;
        static SimpleIntCallback delPanoramaImageLoaded;
        static SimpleIntCallback delPanoramaImageLoadingFailed;
        static SimpleVoidCallback delError;
        static SimpleVoidCallback delModelError;
        static SimpleVoidCallback delPanoramaMetadataLoaded;
        static SimpleVoidCallback delMeshMetadataLoaded;
        static SimpleVoidCallback delActiveVariantsChanged;
        /// <summary>
        /// The measurement start, update and dragging-start fields use their own delegate types,
        /// unlike the shared simple delegate types used by most other fields.
        /// </summary>
        static MeasurementNotificationCallbackInternal delMeasurementStarted;
        static MeasurementUpdatedCallbackInternal delMeasurementStopped;
        static MeasurementUpdatedCallbackInternal delMeasurementSegmentAdded;
        static MeasurementUpdatedCallbackInternal delMeasurementUpdated;
        static DoubleIntCallback delMeasurementSelected;
        static SimpleBoolCallback delMeasurementSaved;
        static MeasurementDraggingStartedCallbackInternal delMeasurementDraggingStarted;
        static SimpleIntCallback delMeasurementDraggingStopped;
        static SimpleIntCallback delObjectEditStarted;
        static SimpleIntCallback delObjectEditStopped;
        static SimpleIntCallback delObjectUpdated;
        static DoubleIntCallback delObjectSelected;
        static DoubleIntCallback delObjectContextMenuRequested;
        static SimpleVoidCallback delApplicationContextMenuRequested;
        static SimpleIntCallback delFeatureSelected;
        static SimpleIntCallback delFeatureDoubleClick;
        static SimpleVoidCallback delFeatureLayersUpdated;
        static SimpleIntCallback delFeatureLayerCreated;
        static SimpleVoidCallback delFeatureLayerCreationFailed;
        static SimpleVoidCallback delFeatureLayerRetrievalDone;
        static ExportDoneCallback delExportDone;
        static ExportProgressCallback delExportProgress;
        static SimpleVoidCallback delStreamingStarted;
        static SimpleVoidCallback delStreamingStopped;
        /// <summary>
        /// The collision progress delegate takes a float, while collision completion, like
        /// measurement saving and screenshot saving, uses SimpleBoolCallback.
        /// </summary>
        static SimpleFloatCallback delCollisionProgress;
        static SimpleBoolCallback delCollisionDone;
        static SimpleVoidCallback delSettingsChanged;
        static SimpleBoolCallback delScreenshotSaved;
        /// <summary>
        /// This is the delegate registered last in both initializers, just before the lock and the
        /// transfer buffer are created.
        /// </summary>
        static ProfileParametersChangedCallback delProfileParametersChanged;


        #endregion
    }
}
