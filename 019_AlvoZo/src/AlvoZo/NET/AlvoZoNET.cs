/*
 * Declares .NET bindings for the native library AlvoZo.Interop.dll as one static class of P/Invoke
 * methods, each using the Cdecl calling convention, followed by integer constant groups and static
 * fields. Data goes in as scalars and ANSI strings. It comes back as return values, as
 * per-component getters such as the X, Y and Z triples, or through StringBuilder buffers that the
 * caller must size before the call. Raw IntPtr point buffers and the Set...Callback registrations
 * are kept private, so only code inside the class can reach them. Delegates handed to native code
 * must stay referenced for as long as native code may call them. The fields at the end start out
 * as null delegates, a lock object and a zero pointer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace AlvoZo.NET
{
	// ------------------------------------------------------------------------------------------------------------------------
	
	public static partial class AlvoZoNET
	{
		// ----------------------------------------------------------------------------------------------------------------------
		
		[DllImport( "AlvoZo.Interop.dll", EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl )]
		static extern int Initialize_private( IntPtr hWndRender, IntPtr hWndFocus, SimpleVoidCallback cbInitializationComplete, SimpleVoidCallback cbInitializationFailed );
		
		/// <summary>
		/// Binds the export named InitializeListenerOnly under a private managed name, so only code
		/// inside this class can call it. Unlike the Initialize binding above, it takes no window
		/// handles, only the completion and failure callbacks. The marshaler turns each delegate
		/// into a native function pointer. That pointer stays valid only while the managed delegate
		/// is reachable, so a caller must keep its own reference to both delegates for as long as
		/// the library may still call them.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", EntryPoint = "InitializeListenerOnly", CallingConvention = CallingConvention.Cdecl )]
		static extern int InitializeListenerOnly_private( SimpleVoidCallback cbInitializationComplete, SimpleVoidCallback cbInitializationFailed );
		
		/// <summary>
		/// The EntryPoint string, not the managed name, chooses the native symbol. Here the export
		/// Destroy is reached as DestroyInternal. Renaming the managed method is harmless. Changing
		/// the EntryPoint text makes the first call fail with EntryPointNotFoundException. The int
		/// result is a status code whose meaning this declaration does not fix.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", EntryPoint = "Destroy", CallingConvention = CallingConvention.Cdecl )]
		static extern int DestroyInternal();
		
		/// <summary>
		/// There is no EntryPoint, so the managed name CleanUp must match the exported symbol
		/// exactly. Renaming this method breaks binding at the first call, not at compile time. The
		/// same holds for every declaration below that has no EntryPoint.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void CleanUp();
		
		/// <summary>
		/// The flag is an int, not a bool, so callers pass 0 or 1 themselves. The marshaler does no
		/// bool conversion for this parameter.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetDebugMode( int iEnabled );
		
		/// <summary>
		/// Returns an int, not a bool, so callers test it against 0 rather than using it directly
		/// in a condition.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsInDebugMode();
		
		/// <summary>
		/// The first of two camera notification setters. They take different delegate types,
		/// CameraModifiedCallback and CameraModified2Callback, so a handler written for one cannot
		/// be passed to the other. Both setters are private.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetCameraModifiedCallback( CameraModifiedCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetCameraModified2Callback( CameraModified2Callback cb );
		
		/// <summary>
		/// No CharSet is given here or anywhere in the class, so strings and StringBuilders marshal
		/// as ANSI by default. For a StringBuilder, the marshaler passes a native buffer sized from
		/// the builder's Capacity and copies the text back up to the terminator. This call passes
		/// no length. The caller must therefore set Capacity large enough before the call, because
		/// the native side cannot learn the buffer size from these arguments.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void GetLastSimpleError( StringBuilder sb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetErrorCallback( SimpleVoidCallback cb );
		
		/// <summary>
		/// Fills a caller-sized buffer like GetLastSimpleError, but also returns an int. The two
		/// error getters cannot be swapped without handling that result.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int GetLastModelError( StringBuilder sb );
		
		/// <summary>
		/// Registers the model error notification as a SimpleVoidCallback. The delegate carries no
		/// arguments, so any error detail has to be read afterwards, for example through
		/// GetLastModelError.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetModelErrorCallback( SimpleVoidCallback cb );
		
		/// <summary>
		/// Registration setters from here on take one delegate each and return void. They report no
		/// status, so a failed registration cannot be detected from the return value.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetPanoramaMetadataLoadedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeshMetadataLoadedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetModelLoadedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetModelLoadingFailedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetModelClosedCallback( SimpleVoidCallback cb );
		
		/// <summary>
		/// The preparing and entered setters share DoubleIntCallback, while the left setter below
		/// takes SimpleVoidCallback. Handlers for the three panorama mode changes therefore have
		/// different signatures.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetPanoramaModePreparingCallback( DoubleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetPanoramaModeEnteredCallback( DoubleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetPanoramaModeLeftCallback( SimpleVoidCallback cb );
		
		/// <summary>
		/// The image loaded and loading failed setters share SimpleIntCallback, so one handler
		/// signature with a single int serves both outcomes.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetPanoramaImageLoadedCallback( SimpleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetPanoramaImageLoadingFailedCallback( SimpleIntCallback cb );
		
		/// <summary>
		/// This setter takes MeasurementNotificationCallbackInternal. The stopped, segment added
		/// and updated setters share MeasurementUpdatedCallbackInternal. The static fields at the
		/// end declare the non-Internal types, so a delegate held in those fields is not of the
		/// type these setters accept.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementStartedCallback( MeasurementNotificationCallbackInternal cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementStoppedCallback( MeasurementUpdatedCallbackInternal cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementSegmentAddedCallback( MeasurementUpdatedCallbackInternal cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementUpdatedCallback( MeasurementUpdatedCallbackInternal cb );
		
		/// <summary>
		/// The saved notification arrives as a SimpleBoolCallback. The screenshot saved and
		/// collision done setters further down use the same delegate type.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementSavedCallback( SimpleBoolCallback cb );
		
		/// <summary>
		/// Measurement selection uses DoubleIntCallback, the same delegate type as object selection
		/// and the context menu request. One handler shape can serve all three, but it cannot tell
		/// which setter it was registered with.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementSelectedCallback( DoubleIntCallback cb );
		
		/// <summary>
		/// Dragging start has its own Internal delegate type. Dragging stop, below, uses plain
		/// SimpleIntCallback, so start and stop handlers differ in signature.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementDraggingStartedCallback( MeasurementDraggingStartedCallbackInternal cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetMeasurementDraggingStoppedCallback( SimpleIntCallback cb );
		
		/// <summary>
		/// The object edit started, edit stopped and updated setters all take SimpleIntCallback.
		/// Object selection takes DoubleIntCallback.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetObjectEditStartedCallback( SimpleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetObjectEditStoppedCallback( SimpleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetObjectUpdatedCallback( SimpleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetObjectSelectedCallback( DoubleIntCallback cb );
		
		/// <summary>
		/// Fills three caller-sized buffers in one call: id, category and action. Each
		/// StringBuilder needs its own Capacity set beforehand, because one shared size is not
		/// passed. Unlike the double-click getter below, it also returns an int.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int GetSelectedFeature( StringBuilder sbId, StringBuilder sbCategory, StringBuilder sbAction );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetFeatureSelectedCallback( SimpleIntCallback cb );
		
		/// <summary>
		/// Same three-buffer shape as GetSelectedFeature, but returns void, so success cannot be
		/// read from a return value.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void GetDoubleClickedFeature( StringBuilder sbId, StringBuilder sbCategory, StringBuilder sbAction );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetFeatureDoubleClickCallback( SimpleIntCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetFeatureLayerCreatedCallback( SimpleIntCallback cb );
		
		/// <summary>
		/// Reads layer, category and source into three separate caller-sized buffers after a layer
		/// creation. All three must be allocated, since the declaration offers no way to skip one.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void GetCreatedFeatureLayer( StringBuilder sbLayer, StringBuilder sbCategory, StringBuilder sbSource );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetFeatureLayerCreationFailedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetFeatureLayerRetrievalDoneCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetFeatureLayersUpdatedCallback( SimpleVoidCallback cb );
		
		/// <summary>
		/// Export completion and progress use their own delegate types, ExportDoneCallback and
		/// ExportProgressCallback. Collision progress and done, below, use the generic
		/// SimpleFloatCallback and SimpleBoolCallback.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetExportDoneCallback( ExportDoneCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetExportProgressCallback( ExportProgressCallback cb );
		
		/// <summary>
		/// Progress arrives as a single float, through SimpleFloatCallback. The scale of that value
		/// is not fixed by this declaration.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetCollisionProgressCallback( SimpleFloatCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetCollisionDoneCallback( SimpleBoolCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetStreamingStartedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetStreamingStoppedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetInitializationCompleteCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetInitializationFailedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetSettingsChangedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetScreenshotSavedCallback( SimpleBoolCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetObjectContextMenuRequestedCallback( DoubleIntCallback cb );
		
		/// <summary>
		/// Reads the id and category of the object behind a context menu request into two
		/// caller-sized buffers. It is private and returns void.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void GetRequestedObjectContextMenuProperties( StringBuilder sbId, StringBuilder sbCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetApplicationContextMenuRequestedCallback( SimpleVoidCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetActiveVariantsChangedCallback( SimpleVoidCallback cb );
		
		/// <summary>
		/// The last registration setter. Profile parameter changes use their own
		/// ProfileParametersChangedCallback type rather than a generic one.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern void SetProfileParametersChangedCallback( ProfileParametersChangedCallback cb );
		
		/// <summary>
		/// Public and parameterless, so callers can trigger it directly without any wrapper.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RequestRender();
		
		/// <summary>
		/// The only string-returning binding in the class that also passes a length. Callers should
		/// pass the same number they gave the StringBuilder as Capacity. For example, new
		/// StringBuilder(8192) goes with iLength 8192, so the native side and the marshaled buffer
		/// agree on the bound.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetApplicationState( StringBuilder sbState, int iLength );
		
		/// <summary>
		/// Private binding to RestoreApplicationState. The state text goes in as an ANSI string,
		/// bLoadModel is an int flag, and strModelOverride is a second string. The int result is
		/// returned unchanged.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", EntryPoint = "RestoreApplicationState", CallingConvention = CallingConvention.Cdecl )]
		static extern int RestoreApplicationState_private( string strState, int bLoadModel, string strModelOverride );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SaveGeoreferencedOrthoView( string strFilename );
		
		/// <summary>
		/// Width and height are plain ints and bForceLogo is an int flag. No range check happens on
		/// the managed side, so a value of 0 or less reaches native code as is.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SaveScreenshot( string strFilename, int iWidth, int iHeight, int bForceLogo );
		
		/// <summary>
		/// These renderer capability queries each return an int flag and take no arguments.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsUsingRefDevice();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsUsingSoftwareVertexProcessing();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsUsingShaders();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMaxMultiSampling();
		
		/// <summary>
		/// Works with GetEffectName below: a count followed by index-based name reads. The same
		/// count-then-index shape recurs for categories, variants and layers throughout the class.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetEffectCount();
		
		/// <summary>
		/// Writes the name for iIndex into a caller-sized buffer and returns an int. The index is
		/// not validated before the native call.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetEffectName( int iIndex, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetActiveEffect();
		
		/// <summary>
		/// Selects an effect by the same index space as GetEffectName and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetActiveEffect( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMaxPointSize();
		
		/// <summary>
		/// Every LoadModel variant ends with the int flag bSuspendInitialLoading. The variants
		/// differ only in what comes between the URL and that flag: a position triple, a position
		/// plus target, an image index, an image plus target, or a password.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int LoadModel( string strUrl, int bSuspendInitialLoading );
		
		/// <summary>
		/// The position goes in as three separate doubles. Keeping them double matters for large
		/// coordinates: at 5,500,000 a float can only step in 0.5 units, so 5,500,000.3 would
		/// arrive as 5,500,000.5.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int LoadModelWithPosition( string strUrl, double dPosX, double dPosY, double dPosZ, int bSuspendInitialLoading );
		
		/// <summary>
		/// Seven doubles of the same type in a row. Swapping position and target compiles without
		/// complaint, so argument order, position first and target second, must be kept by hand.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int LoadModelWithPositionTarget( string strUrl, double dPosX, double dPosY, double dPosZ, double dTargetX, double dTargetY, double dTargetZ, int bSuspendInitialLoading );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int LoadModelWithImage( string strUrl, int iImage, int bSuspendInitialLoading );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int LoadModelWithImageTarget( string strUrl, int iImage, double dTargetX, double dTargetY, double dTargetZ, int bSuspendInitialLoading );
		
		/// <summary>
		/// The password travels as an ordinary marshaled ANSI string next to the URL. Nothing in
		/// this declaration treats it differently from other strings.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int LoadModelWithPassword( string strUrl, string strPassword, int bSuspendInitialLoading );
		
		/// <summary>
		/// Parameterless and public. Among the loading calls it is the only one that takes no URL.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void CommenceLoading();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void CloseModel();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsModelLoaded();
		
		/// <summary>
		/// Takes an MbTilesRasterExtentCallback delegate directly, and unlike the Set...Callback
		/// registrations it is public. If native code keeps the pointer past this call, the caller
		/// must keep the delegate reachable for that time.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int EnableRasterLayer( string strPath, int iType, MbTilesRasterExtentCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int DisableRasterLayer();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsRasterLayerEnabled();
		
		/// <summary>
		/// Same argument shape as EnableRasterLayer: path, int type and extent callback. The same
		/// delegate lifetime rule applies.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int EnableCloudRasterColoring( string strPath, int iType, MbTilesRasterExtentCallback cb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int DisableCloudRasterColoring();
		
		/// <summary>
		/// Sixteen positional values: four doubles for the map extent (min X, min Y, max X, max Y),
		/// four ints for a min and max pair, then four model corners as X,Y pairs in the order
		/// lower-left, upper-left, upper-right, lower-right. The corners are all doubles, so a
		/// swapped corner compiles and only shows up at run time.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetTransformedRasterLayerExtent( double dMapMinX, double dMapMinY, double dMapMaxX, double dMapMaxY, int iMinX, int iMinY, int iMaxX, int iMaxY, double dModelLowerLeftX, double dModelLowerLeftY, double dModelUpperLeftX, double dModelUpperLeftY, double dModelUpperRightX, double dModelUpperRightY, double dModelLowerRightX, double dModelLowerRightY );
		
		/// <summary>
		/// The model extent is read one bound per call. X and Y bounds come back as double, while
		/// the height bounds below come back as float.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelMinX();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelMaxX();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelMinY();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelMaxY();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetModelMinHeight();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetModelMaxHeight();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelArea();
		
		/// <summary>
		/// Returns a 64-bit long. Storing the result in an int would wrap for counts above
		/// 2,147,483,647.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern long GetModelPointCount();
		
		/// <summary>
		/// Tile and panorama counts come back as int, unlike the long point count above.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetModelTileCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetModelPanoramaCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelPanoramaRouteLength();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetModelTileSize();
		
		/// <summary>
		/// Returns void and writes the description into a caller-sized buffer, so a too-small
		/// Capacity gives no status code.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetModelDescription( StringBuilder sbDescription );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int HasModelTimestamps();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int HasModelIntensity();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsModelPrivate();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsModelPasswordProtected();
		
		/// <summary>
		/// GetFeatureCount and GetFeature(iIndex) follow the count-then-index shape. HasFeature
		/// takes a feature value rather than an index.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeature( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int HasFeature( int iFeature );
		
		/// <summary>
		/// The SRID is an int. The georeference offsets that follow are three separate double
		/// getters.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetModelSrid();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelGeoReferenceX();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelGeoReferenceY();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetModelGeoReferenceZ();
		
		/// <summary>
		/// The duration is an int whose unit this declaration does not state. The position is three
		/// doubles, as in the load and camera calls.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void NavigateToPosition( double dPosX, double dPosY, double dPosZ, int iDuration );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void NavigateToPositionDirection( double dPosX, double dPosY, double dPosZ, double dDirX, double dDirY, double dDirZ, int iDuration );
		
		/// <summary>
		/// Begin and End are named as a bracketing pair and take no arguments. The bindings
		/// themselves do not enforce that one follows the other.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void BeginExternalInput();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void EndExternalInput();
		
		/// <summary>
		/// Camera calls from here on are keyed by int iView. This one also takes a window handle as
		/// IntPtr and an int enable flag, and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetCameraEnabled( int iView, IntPtr hWnd, int bEnable );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsCameraEnabled( int iView );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetCameraSynchronized( int iView, int bSync );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsCameraSynchronized( int iView );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetCameraMaintainNorthAlignment( int iView, int bMaintain );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsCameraMaintainingNorthAlignment( int iView );
		
		/// <summary>
		/// Takes no iView, unlike the camera setters around it. It passes five float deltas in the
		/// order rotate left/right, rotate up/down, move forward/backward, move up/down, move
		/// left/right.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ModifyCamera( float fRotateLeftRight, float fRotateUpDown, float fMoveForwardBackward, float fMoveUpDown, float fMoveLeftRight );
		
		/// <summary>
		/// Position is set as one triple but read back through three separate getters. A full read
		/// takes three native calls.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetCameraPosition( int iView, double dX, double dY, double dZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetCameraPositionX( int iView );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetCameraPositionY( int iView );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetCameraPositionZ( int iView );
		
		/// <summary>
		/// Direction follows the same pattern as position: one setter taking three doubles, and
		/// three per-axis getters.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetCameraDirection( int iView, double dX, double dY, double dZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetCameraDirectionX( int iView );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetCameraDirectionY( int iView );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetCameraDirectionZ( int iView );
		
		/// <summary>
		/// The target is set as a triple. It is the only camera vector here that is set without a
		/// matching getter triple.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetCameraTarget( int iView, double dX, double dY, double dZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ResetCamera();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetTerrainLevel();
		
		/// <summary>
		/// Terrain level is returned as float even though the query position goes in as three
		/// doubles.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetTerrainLevelAtPosition( double dPosX, double dPosY, double dPosZ );
		
		/// <summary>
		/// This block of generic setters and getters (Factor, Vector, Color, Mode, Visible) is
		/// keyed by one int iId. Each setter returns an int status, and values of each kind travel
		/// in their own shape.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFactor( int iId, float fFactor );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetFactor( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetVector( int iId, double dX, double dY, double dZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetVectorX( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetVectorY( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetVectorZ( int iId );
		
		/// <summary>
		/// The color goes in as four separate ints, R, G, B, A. The managed side checks no range,
		/// so values outside 0 to 255 reach native code unchanged.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetColor( int iId, int iR, int iG, int iB, int iA );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetColorRed( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetColorGreen( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetColorBlue( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetColorAlpha( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetMode( int iId, int iMode );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMode( int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetVisible( int iId, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsVisible( int iId );
		
		/// <summary>
		/// The current panorama's timestamp getters return int, while
		/// GetPanoramaImageTimestamp(iIndex) further down returns float. Values from the two should
		/// not be mixed without conversion.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetCurrentPanoramaImageSpeed();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCurrentPanoramaImageRouteTimestamp();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCurrentPanoramaImageTimestamp();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCurrentPanoramaImageTimestampTrigger();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCurrentPanoramaImageIndex();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaSphereType();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaCameraNameCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaCameraName( int iIndex, StringBuilder sbFilename );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaCameraNameIndex( int iIndex );
		
		/// <summary>
		/// Neighbour lookups take an image index and return an image index as int.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaImageNeighbour1Index( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaImageNeighbour2Index( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsCurrentPanoramaImageExternal();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCurrentPanoramaImageFilename( StringBuilder sbFilename );
		
		/// <summary>
		/// Switches the current panorama by index. The int flag bExternal is passed alongside.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetCurrentPanoramaImageIndex( int iIndex, int bExternal );
		
		/// <summary>
		/// Same as SetCurrentPanoramaImageIndex, but adds a look-at target as three doubles after
		/// the flag.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetCurrentPanoramaImageIndexWithTarget( int iIndex, int bExternal, double dX, double dY, double dZ );
		
		/// <summary>
		/// Searches near a double triple within fMaxDistance, given as float, and returns an int
		/// index.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetNearestPanoramaImage( double dX, double dY, double dZ, float fMaxDistance );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GoNextPanoramaImage();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GoPreviousPanoramaImage();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ReloadCurrentPanoramaImage();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ExitPanoramaMode();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaImageWidth();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaImageHeight();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaImageRoute( int iIndex );
		
		/// <summary>
		/// Six floats in fixed order: yaw, pitch, roll, then position offsets X, Y, Z. The six
		/// getters below read them back one at a time, each keyed by the same route number.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetPanoramaRouteOffsets( int iRoute, float fYawOffset, float fPitchOffset, float fRollOffset, float fPosOffsetX, float fPosOffsetY, float fPosOffsetZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaRouteOffsetYaw( int iRoute );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaRouteOffsetPitch( int iRoute );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaRouteOffsetRoll( int iRoute );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaRouteOffsetX( int iRoute );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaRouteOffsetY( int iRoute );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaRouteOffsetZ( int iRoute );
		
		/// <summary>
		/// Orientation per image index as three float getters, one call per angle.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaOrientationYaw( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaOrientationPitch( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaOrientationRoll( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaImageFilename( int iIndex, StringBuilder sbFilename );
		
		/// <summary>
		/// Per-image timestamp as float, keyed by image index. The current-image getters above
		/// return int instead.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetPanoramaImageTimestamp( int iIndex );
		
		/// <summary>
		/// Per-image position as three double getters, in line with other positions in this class.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetPanoramaImagePositionX( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetPanoramaImagePositionY( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetPanoramaImagePositionZ( int iIndex );
		
		/// <summary>
		/// Route start and end image indices are looked up from a route index.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaRouteStartImageIndex( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaRouteEndImageIndex( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SavePanoramaMetadata( string strNewFilename );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SavePanoramaMetadataToText( string strFilename );
		
		/// <summary>
		/// Writes panorama metadata to a spatial database file. bMergeDuorama is an int flag.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SavePanoramaMetadataToSpatialDb( string strDbFilename, int bMergeDuorama );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SavePanoramaImage( string strFilename );
		
		/// <summary>
		/// Starts an interactive measurement with an int type, a category string and a float
		/// offset, and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartMeasurement( int iType, string strCategory, float fOffset );
		
		/// <summary>
		/// bCancel is an int flag; 0 and non-zero select the two stop behaviours.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StopMeasurement( int bCancel );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsMeasuring();
		
		/// <summary>
		/// Measurements, objects and boxes are each addressed by an (index, category) pair
		/// throughout this class. Counts and indices are always per category, not global.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementCount( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementCategoryCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementCategoryName( int iIndex, StringBuilder sbCategory );
		
		/// <summary>
		/// Moves a measurement between categories. The index is given relative to the old category,
		/// so after the call the same measurement is found under strNewCategory at an index this
		/// call does not return.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetMeasurementCategory( int iOldIndex, string strOldCategory, string strNewCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetMeasurementSelected( int iIndex, string strCategory, int bSelected );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsMeasurementSelected( int iIndex, string strCategory );
		
		/// <summary>
		/// Clears the selection. The int flag bSilent is passed through to native code.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ClearMeasurementSelection( int bSilent );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetMeasurementVisible( int iIndex, string strCategory, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsMeasurementVisible( int iIndex, string strSelected );
		
		/// <summary>
		/// Per-measurement color goes in as four ints and comes back through four separate getters,
		/// each keyed by index and category.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetMeasurementColor( int iIndex, string strCategory, int iR, int iG, int iB, int iA );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementColorRed( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementColorGreen( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementColorBlue( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementColorAlpha( int iIndex, string strCategory );
		
		/// <summary>
		/// Sets properties for a whole category at once: three int flags for labels and 2D/3D
		/// measures, plus a float scale.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetMeasurementCategoryProperties( string strCategory, int bLabelsVisible, int bMeasure2dVisible, int bMeasure3dVisible, float fScale );
		
		/// <summary>
		/// Takes an int mode and a float height, and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CorrectMeasurementHeight( int iIndex, string strCategory, int iMode, float fHeight );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetMeasurementCaption( int iIndex, string strCategory, string strCaption );
		
		/// <summary>
		/// Returns void and fills a caller-sized buffer with the caption, so a short buffer cannot
		/// be detected from a return value.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetMeasurementCaption( int iIndex, string strCategory, StringBuilder sbCaption );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementType( int iIndex, string strCategory );
		
		/// <summary>
		/// Point coordinates are read by point count, then per-point X, Y and Z getters that add
		/// iPtIndex to the (index, category) key. Reading n points costs 3n native calls after the
		/// count.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementPointCount( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetMeasurementPointX( int iIndex, string strCategory, int iPtIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetMeasurementPointY( int iIndex, string strCategory, int iPtIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetMeasurementPointZ( int iIndex, string strCategory, int iPtIndex );
		
		/// <summary>
		/// The derived measures, distances, height difference, areas, slope, yaw and pitch, all
		/// come back as float, while point coordinates come back as double.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementDistance2d( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementDistance3d( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementHeightDifference( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementArea2d( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementArea3d( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementSlope( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementYaw( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetMeasurementPitch( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SaveMeasurement( int iIndex, string strCategory, string strFilename );
		
		/// <summary>
		/// Removal by (index, category) returns an int status. The category-wide and global
		/// removals below return void.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveMeasurement( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveMeasurementCategory( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveLastMeasurement( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveAllMeasurements();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveSelectedMeasurements();
		
		/// <summary>
		/// Private, and takes a raw IntPtr and a count. For an IntPtr the marshaler neither copies
		/// nor pins anything, so the caller must fill unmanaged memory before the call and keep it
		/// valid until it returns. The point layout is not fixed by this declaration.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int RestoreMeasurement( int iType, string strCategory, IntPtr ptrPoints, int iPoints, float fYaw, float fPitch, float fOffset );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void NavigateToMeasurement( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SerializeMeasurement( int iIndex, string strCategory, string strFilename );
		
		/// <summary>
		/// Addressed by a single iKey plus name, unlike the Double, Bool and String adders, which
		/// take index and category. The four adders cannot share one argument shape.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int AddMeasurementIntAttribute( int iKey, string strName, int iValue );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int AddMeasurementDoubleAttribute( int iIndex, string strCategory, string strName, double dValue );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int AddMeasurementBoolAttribute( int iIndex, string strCategory, string strName, int bValue );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int AddMeasurementStringAttribute( int iIndex, string strCategory, string strName, string strAttribute );
		
		/// <summary>
		/// Attribute values are read by attribute index. GetMeasurementAttributeIndex maps a name
		/// to that index for a given measurement.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementIntAttribute( int iIndex, string strCategory, int iAttrIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetMeasurementDoubleAttribute( int iIndex, string strCategory, int iAttrIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementBoolAttribute( int iIndex, string strCategory, int iAttrIndex );
		
		/// <summary>
		/// Addressed by iKey and attribute index, unlike the int, double and bool getters, which
		/// use index and category. Returns void and fills a caller-sized buffer.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetMeasurementStringAttribute( int iKey, int iAttrIndex, StringBuilder sbValue );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeasurementAttributeIndex( int iIndex, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveMeasurementAttribute( int iIndex, string strCategory, int iAttrIndex );
		
		/// <summary>
		/// Starts editing an existing measurement with an int edit mode, and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int EditMeasurement( int iIndex, string strCategory, int iMode );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ContinueMeasurement( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetLastMeasurementCategory( StringBuilder sbCategory );
		
		/// <summary>
		/// Takes a category, a float scale and four color ints, and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartStitching( string strCategory, float fScale, int iR, int iG, int iB, int iA );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StopStitching();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsStitching();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveStitching();
		
		/// <summary>
		/// Stitching coordinates come back as int per component, keyed by point index: viewport X/Y
		/// and stitching point X/Y, one call each.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetStitchingViewportPointX( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetStitchingViewportPointY( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetStitchingPointX( int iIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetStitchingPointY( int iIndex );
		
		/// <summary>
		/// Creates an object of an int type in a category and returns an int.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CreateObject( int iType, string strCategory );
		
		/// <summary>
		/// Mesh and hull objects are created from a file path and a category rather than an int
		/// type.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CreateMeshObject( string strCategory, string strFilename );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CreateHullObject( string strCategory, string strFilename );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsObjectEditing();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectCount( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectCategoryCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectCategoryName( int iIndex, StringBuilder sbCategory );
		
		/// <summary>
		/// The object section mirrors measurements: (index, category) keys, per-category counts and
		/// names, caption buffers, and four-int colors.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectCategoryProperties( string strCategory, int bLabelsVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartObjectEdit( int iIndex, string strCategory );
		
		/// <summary>
		/// Stops the current object edit. bCancel is an int flag, and no object key is passed.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void StopObjectEdit( int bCancel );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveObject( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveObjectCategory( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveAllObjects();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SerializeObject( int iIndex, string strCategory, string strFilename );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectGeometryType( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectGeometryType( int iIndex, string strCategory, int iType );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsObjectSelected( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectSelected( int iIndex, string strCategory, int bState );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ClearObjectSelection( int bSilent );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsObjectVisible( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectVisible( int iIndex, string strCategory, int bState );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectCaption( int iIndex, string strCategory, StringBuilder sbCaption );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectCaption( int iIndex, string strCategory, string strCaption );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectCategory( int iIndex, string strOldCategory, string strNewCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectColorRed( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectColorGreen( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectColorBlue( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectColorAlpha( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectTexture( int iIndex, string strCategory, string strTexture );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetObjectTexture( int iIndex, string strCategory, StringBuilder sbTexture );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectColor( int iIndex, string strCategory, int iRed, int iGreen, int iBlue, int iAlpha );
		
		/// <summary>
		/// Scale and dimension values travel as float triples, position as double triples, and
		/// orientation as float yaw/pitch/roll. Setters take the full triple; getters read one axis
		/// per call.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectScaleX( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectScaleY( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectScaleZ( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectScale( int iIndex, string strCategory, float fScaleX, float fScaleY, float fScaleZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectDimensionX( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectDimensionY( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectDimensionZ( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectDimensions( int iIndex, string strCategory, float fDimX, float fDimY, float fDimZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetObjectPositionX( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetObjectPositionY( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetObjectPositionZ( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectPosition( int iIndex, string strCategory, double dX, double dY, double dZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectOrientationYaw( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectOrientationPitch( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetObjectOrientationRoll( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectOrientationYawPitchRoll( int iIndex, string strCategory, float fYaw, float fPitch, float fRoll );
		
		/// <summary>
		/// Places an object on the terrain. bUseCollision is an int flag, and the result is an int
		/// status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetObjectOnTerrain( int iIndex, string strCategory, int bUseCollision );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetLastObjectCategory( StringBuilder sbCategory );
		
		/// <summary>
		/// Input and output are file paths, with an int mode. No category or index is involved.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ComputeHull( string strInput, string strOutput, int iMode );
		
		/// <summary>
		/// The box section repeats the object pattern, but creation takes only a category.
		/// StopBoxEdit below takes no bCancel, unlike StopObjectEdit.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CreateBox( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsBoxEditing();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxCount( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxCategoryCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxCategoryName( int iIndex, StringBuilder sbCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxCategoryProperties( string strCategory, int bLabelsVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartBoxEdit( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void StopBoxEdit();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxActive( int iIndex, string strCategory, int bState );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsBoxActive( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveBox( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveBoxCategory( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void RemoveAllBoxes();
		
		/// <summary>
		/// Private, and takes raw unmanaged point memory plus a count, like RestoreMeasurement. The
		/// caller owns and fills that buffer for the duration of the call.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int CreateExtrudedPolygonBox( IntPtr ptrPoints, int iPoints, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsBoxSelected( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxSelected( int iIndex, string strCategory, int bState );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ClearBoxSelection( int bSilent );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsBoxVisible( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxVisible( int iIndex, string strCategory, int bState );
		
		/// <summary>
		/// Returns an int box type per (index, category).
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxType( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxCaption( int iIndex, string strCategory, StringBuilder sbCaption );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxCaption( int iIndex, string strCategory, string strCaption );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxCategory( int iIndex, string strOldCategory, string strNewCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxColorRed( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxColorGreen( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxColorBlue( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetBoxColorAlpha( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxColor( int iIndex, string strCategory, int iRed, int iGreen, int iBlue, int iAlpha );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxScaleX( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxScaleY( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxScaleZ( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxScale( int iIndex, string strCategory, float fScaleX, float fScaleY, float fScaleZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxDimensionX( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxDimensionY( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxDimensionZ( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxDimensions( int iIndex, string strCategory, float fDimX, float fDimY, float fDimZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetBoxPositionX( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetBoxPositionY( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetBoxPositionZ( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxPosition( int iIndex, string strCategory, double dX, double dY, double dZ );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxOrientationYaw( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxOrientationPitch( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetBoxOrientationRoll( int iIndex, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetBoxOrientationYawPitchRoll( int iIndex, string strCategory, float fYaw, float fPitch, float fRoll );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetLastBoxCategory( StringBuilder sbCategory );
		
		/// <summary>
		/// Reads the last WFS retrieval error into a caller-sized buffer and returns void.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void GetWfsLayerRetrievalError( StringBuilder sbError );
		
		/// <summary>
		/// Service address and credentials go in as two ANSI strings, with user and password in one
		/// argument.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RetrieveWfsLayers( string strService, string strUserPwd );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetWfsLayerCount();
		
		/// <summary>
		/// Fills two caller-sized buffers per layer index: the name and a second text named sbWkt.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetWfsLayerName( int iLayerIndex, StringBuilder sbName, StringBuilder sbWkt );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetWfsLayerAttributeCount( int iLayerIndex );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetWfsLayerAttributeName( int iLayerIndex, int iAttributeIndex, StringBuilder sbName );
		
		/// <summary>
		/// Seventeen positional parameters, fourteen of them consecutive strings naming attributes.
		/// A swapped pair compiles silently, so argument order must be checked by hand. iSourceType
		/// and bHideInitially are ints.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CreateFeatureLayer( 
			string strName, 
			string strCategory, 
			string strSource, 
			string strIdAttribute,
			string strLabelAttribute,
			string strHeightAttribute,
			string strScaleAttribute,
			string strColorAttribute,
			string strActionAttribute,
			string strSymbolAttribute,
			string strInternalVisibleAttribute,
			string strInternalColorAttribute,
			string strInternalTimestampAttribute,
			string strInternalTypeAttribute,
			int iSourceType,
			string strUserPwd,
			int bHideInitially
		);
		
		/// <summary>
		/// Has exactly the same parameter list as CreateFeatureLayer. Any change to one declaration
		/// has to be made to the other, or the two will bind different native signatures.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CreateFeatureLayerAsync( 
			string strName, 
			string strCategory, 
			string strSource, 
			string strIdAttribute,
			string strLabelAttribute,
			string strHeightAttribute,
			string strScaleAttribute,
			string strColorAttribute,
			string strActionAttribute,
			string strSymbolAttribute,
			string strInternalVisibleAttribute,
			string strInternalColorAttribute,
			string strInternalTimestampAttribute,
			string strInternalTypeAttribute,
			int iSourceType,
			string strUserPwd,
			int bHideInitially
		);
		
		/// <summary>
		/// Selects features around a double position within a float radius, and writes them to a
		/// file for one (layer, category).
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SerializeFeatures( int iLayer, string strCategory, string strFilename, double dPosX, double dPosY, double dPosZ, float fRadius );
		
		/// <summary>
		/// Feature layers are keyed by (iLayer, category), with per-category counts, in the same
		/// count-then-index shape as the other entity kinds.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerCategoryCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerCategoryName( int iIndex, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveFeatureLayerCategory( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerCount( string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerAttributeCount( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerAttributeName( int iLayer, string strCategory, int iIndex, StringBuilder sbName );
		
		/// <summary>
		/// Only this call names the feature, by layer, category and id. The two getters below take
		/// no layer, category or id at all and read by attribute index only.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RequestFeatureAttributes( int iLayer, string strCategory, string strId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetRequestedFeatureAttributeCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetRequestedFeatureAttributeNameValue( int iIndex, StringBuilder sbName, StringBuilder sbValue );
		
		/// <summary>
		/// Begin and End both take the same (layer, category) pair and return an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int BeginFeatureLayerTransaction( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int EndFeatureLayerTransaction( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveFeatureLayer( int iLayer, string strCategory );
		
		/// <summary>
		/// Private. The ids go in as one string, strIdList; its format is not fixed by this
		/// declaration.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int UpdateFeatures( int iLayer, string strCategory, string strIdList );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int UpdateFeatureLayer( int iLayer, string strCategory, int bInPlace );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int UpdateFeatureLayers();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerName( int iLayer, string strCategory, StringBuilder sb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerSource( int iLayer, string strCategory, StringBuilder sb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerTitle( int iLayer, string strCategory, StringBuilder sb );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerTitle( int iLayer, string strCategory, string strTitle );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerSymbol( int iLayer, string strCategory, StringBuilder sbSymbol );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerSymbol( int iLayer, string strCategory, string strSymbol );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerSelectable( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerSelectable( int iLayer, string strCategory, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerToolTipVisible( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerToolTipVisible( int iLayer, string strCategory, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerVisible( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerVisible( int iLayer, string strCategory, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern double GetFeatureLayerHeightOffset( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerHeightOffset( int iLayer, string strCategory, double dOffset );
		
		/// <summary>
		/// Sets the layer color as four ints. The getters read the channels back one call each.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerColor( int iLayer, string strCategory, int iR, int iG, int iB, int iA );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerColorRed( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerColorGreen( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerColorBlue( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerColorAlpha( int iLayer, string strCategory );
		
		/// <summary>
		/// Colors are keyed by a string attribute value within a (layer, category). The matching
		/// remove call takes the same value string.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerManualAttributeColor( int iLayer, string strCategory, string strValue, int iR, int iG, int iB, int iA );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveFeatureLayerManualAttributeColor( int iLayer, string strCategory, string strValue );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerScale( int iLayer, string strCategory, float fScale );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetFeatureLayerScale( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerGeometryVisible( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerGeometryVisible( int iLayer, string strCategory, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int AreFeatureLayerLabelsVisible( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerLabelsVisible( int iLayer, string strCategory, int bVisible );
		
		/// <summary>
		/// Reads one style per call, chosen by iType. The setter below writes point, line and
		/// polygon styles together, as three ints in that order.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerStyle( int iLayer, string strCategory, int iType );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerStyle( int iLayer, string strCategory, int iPointStyle, int iLineStyle, int iPolygonStyle );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerMeasureVisible( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerMeasureVisible( int iLayer, string strCategory, int bVisible );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerOffsetRelativeToTerrain( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerOffsetRelativeToTerrain( int iLayer, string strCategory, int bOffset );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayerOffsetRelativeToPanoramaOnly( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerOffsetRelativeToPanoramaOnly( int iLayer, string strCategory, int bOffset );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerCreatePlanarFeatures( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerCreatePlanarFeatures( int iLayer, string strCategory, int bPlanar );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerType( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerSourceType( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int HasFeatureLayerUsableId( int iLayer, string strCategory );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureLayer3d( int iLayer, string strCategory );
		
		/// <summary>
		/// Each attribute role name is read into a caller-sized buffer and written from a plain
		/// string, all per (layer, category).
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerIdAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerIdAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerLabelAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerLabelAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerHeightAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerHeightAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerScaleAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerScaleAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerColorAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerColorAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerActionAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerActionAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerSymbolAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureLayerSymbolAttributeName( int iLayer, string strCategory, string strName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerInternalVisibleAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerInternalColorAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureLayerInternalTimestampAttributeName( int iLayer, string strCategory, StringBuilder sbName );
		
		/// <summary>
		/// Selection is by string id within (layer, category), with an int flag.
		/// ClearFeatureSelection below takes only bSilent.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetFeatureSelected( int iLayer, string strCategory, string strId, int bSelected );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsFeatureSelected( int iLayer, string strCategory, string strId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ClearFeatureSelection( int bSilent );
		
		/// <summary>
		/// Counts entities for one feature id. The int iRepresentationType chooses which kind is
		/// counted.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetFeatureEntityCount( int iLayer, string strCategory, string strId, int iRepresentationType );
		
		/// <summary>
		/// Length and area of a single feature come back as float.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetFeatureLength( int iLayer, string strCategory, string strId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetFeatureArea( int iLayer, string strCategory, string strId );
		
		/// <summary>
		/// Nine parameters: the feature key (layer, category, id), a measurement category, two
		/// ints, then yaw, pitch and offset as floats.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int EditFeature( int iLayer, string strCategory, string strId, string strMeasurementCategory, int iType, int iMode, float fYaw, float fPitch, float fOffset );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ContinueFeature( int iLayer, string strCategory, string strId, string strMeasurementCategory, int iType );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsExporting();
		
		/// <summary>
		/// The export and region descriptions go in as strings, with float height and resolution,
		/// and the result is an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartOrthoMapExport( string strExport, string strRegion, float fHeight, float fResolution );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartCloudExport( string strExport, int iFormat, string strRegion, float fVoxelSize, int bLocalCoordinates );
		
		/// <summary>
		/// Thirteen positional values: the box centre as three doubles, dimensions as three floats,
		/// yaw/pitch/roll, voxel size, then the int flag. Same-typed neighbours can be swapped
		/// without a compile error.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartCloudExportBox( string strExport, int iFormat, double dX, double dY, double dZ, float fDimX, float fDimY, float fDimZ, float fYaw, float fPitch, float fRoll, float fVoxelSize, int bLocalCoordinates );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartCloudPrecaching( string strPath );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartPanoramaExport( string strExport, int iPanorama );
		
		/// <summary>
		/// Precaching takes only a panorama index. StartPanoramaExport also takes an export string.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartPanoramaPrecaching( int iPanorama );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void CancelExport();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsColliding();
		
		/// <summary>
		/// Takes a path string, a float step size and an output file path, and returns an int
		/// status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int StartCollision( string strPath, float fStepSize, string strOutFile );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void CancelCollision();
		
		/// <summary>
		/// Private, and passes an IntPtr for the coefficients output. The caller must supply
		/// unmanaged memory large enough for whatever native code writes there.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int FindCylinder( double dX, double dY, double dZ, float fMinRadius, float fMaxRadius, float fThreshold, IntPtr ptrCoefficients );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetTerrainLevelDatabasePath( string strFilename );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ReloadTerrainLevelPoints();
		
		/// <summary>
		/// Takes a double position triple and returns an int status.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int UpdateTerrainLevelPoints( double dX, double dY, double dZ );
		
		/// <summary>
		/// Panorama, cloud and mesh variants share one color shape: a variant index, four channel
		/// ints and an int bUpdate flag. Each channel is read back by its own getter.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetPanoramaVariantColor( int iVariant, int iR, int iG, int iB, int iA, int bUpdate );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaVariantColorRed( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaVariantColorGreen( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaVariantColorBlue( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaVariantColorAlpha( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetCloudVariantColor( int iVariant, int iR, int iG, int iB, int iA, int bUpdate );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCloudVariantColorRed( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCloudVariantColorGreen( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCloudVariantColorBlue( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCloudVariantColorAlpha( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetMeshVariantColor( int iVariant, int iR, int iG, int iB, int iA, int bUpdate );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeshVariantColorRed( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeshVariantColorGreen( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeshVariantColorBlue( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeshVariantColorAlpha( int iVariant );
		
		/// <summary>
		/// Variant enumeration uses the same count, active flag and name-buffer pattern for cloud,
		/// panorama and mesh variants.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCloudVariantCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsCloudVariantActive( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetCloudVariantActive( int iVariant, int bActive );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetCloudVariantName( int iVariant, StringBuilder sbName );
		
		/// <summary>
		/// Returns a point count for one variant as int, while GetModelPointCount returns long. A
		/// very large variant count would not fit this return type.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetVariantPointCount( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaVariantCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsPanoramaVariantActive( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetPanoramaVariantActive( int iVariant, int bActive );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetPanoramaVariantName( int iVariant, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetVariantPanoramaCount( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeshVariantCount();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsMeshVariantActive( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetMeshVariantActive( int iVariant, int bActive );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetMeshVariantName( int iVariant, StringBuilder sbName );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int NavigateToPanoramaVariant( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int NavigateToCloudVariant( int iVariant );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int NavigateToMeshVariant( int iVariant );
		
		/// <summary>
		/// Profile parameters are plain float getter/setter pairs, plus an int orientation.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetProfilePosition();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetProfilePosition( float fPosition );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetProfileHeightOffset();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetProfileHeightOffset( float fHeightOffset );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern float GetProfileDepth();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetProfileDepth( float fDepth );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int GetProfileOrientation();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void SetProfileOrientation( int iMode );
		
		/// <summary>
		/// Private. Fills a caller-provided unmanaged buffer through an IntPtr; the size and layout
		/// needed are not stated by this declaration.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int GetProfileBounds( IntPtr ptrBounds );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int IsInProfileMode();
		
		/// <summary>
		/// Private. Takes raw point memory plus iNumPoints, under the same caller-owns-buffer rule
		/// as the other IntPtr bindings.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		static extern int EnterProfileMode( IntPtr ptrPoints, int iNumPoints );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ExitProfileMode();
		
		/// <summary>
		/// Adds a concealment for one variant between float start and stop values, and returns an
		/// int. RemoveConcealment takes a separate int id.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int AddConcealment( int iVariant, float fStart, float fStop );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int RemoveConcealment( int iVariant, int iId );
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ClearAllConcealments();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int ClearVariantConcealments( int iVariant );
		
		/// <summary>
		/// Begin and End concealment calls are a parameterless pair returning void.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void BeginConcealmentTransaction();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void EndConcealmentTransaction();
		
		/// <summary>
		/// Nine positional values: proxy type, config-script flag and text, address, port, auth
		/// type, user, password, and bypass list. Credentials pass as plain ANSI strings.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int SetProxySettings( 
			int iProxyType, int bUseConfigScript, string strConfigScript, string strProxy, int iPort, int iAuthType, string strAuthUser, string strAuthPassword, string strBypassList 
		);
		
		/// <summary>
		/// The dialog calls are parameterless, public and return void.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ShowProxyDialog();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ShowCacheDialog();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ShowModelInfoDialog();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ShowInfoDialog();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ShowSettingsDialog();
		
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern void ShowFeatureSourceDialog();
		
		/// <summary>
		/// Seven values: source file, input format, export format, destination file, output format,
		/// SRID and a line string. The int result is returned unchanged.
		/// </summary>
		[DllImport( "AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl )]
		public static extern int CloudConvertFile( string strSourceFile, int iCloudPointInputFormat, int iExportFormat, string strDestFile, int iCloudPointOutputFormat, int iSrid, string strLine );
		
		// ----------------------------------------------------------------------------------------------------------------------
		
		public const int BOT_UNKNOWN = -1;
		/// <summary>
		/// BOT_UNKNOWN is -1, below the valid codes 0 and 1, so a check for values of 0 or more
		/// separates known from unknown.
		/// </summary>
		public const int BOT_CUBOID = 0;
		public const int BOT_MESH = 1;
		
		/// <summary>
		/// CF_ codes run without gaps from 0 to 8.
		/// </summary>
		public const int CF_CLOUD = 0;
		public const int CF_PANORAMA = 1;
		public const int CF_MEASURING = 2;
		public const int CF_FILE_DB = 3;
		public const int CF_STITCHING = 4;
		public const int CF_EXPORT = 5;
		public const int CF_OBJECT = 6;
		public const int CF_COLLISION = 7;
		public const int CF_MESH = 8;
		
		/// <summary>
		/// FM_ fill modes: 0, 1 and 2.
		/// </summary>
		public const int FM_SOLID = 0;
		public const int FM_WIREFRAME = 1;
		public const int FM_POINT = 2;
		
		/// <summary>
		/// CM_DEACTIVATED is 0; the two active modes are 1 and 2.
		/// </summary>
		public const int CM_DEACTIVATED = 0;
		public const int CM_CW = 1;
		public const int CM_CCW = 2;
		
		/// <summary>
		/// CCM_ codes run without gaps from 0 to 5.
		/// </summary>
		public const int CCM_NATURAL = 0;
		public const int CCM_FLAT = 1;
		public const int CCM_HEIGHT = 2;
		public const int CCM_NATURAL_HEIGHT = 3;
		public const int CCM_INTENSITY = 4;
		public const int CCM_RASTER = 5;
		
		/// <summary>
		/// CHF_NONE is 0, ahead of the two active variants 1 and 2.
		/// </summary>
		public const int CHF_NONE = 0;
		public const int CHF_ABSOLUTE = 1;
		public const int CHF_RELATIVE = 2;
		
		/// <summary>
		/// PM_ codes 0 to 2; the two ortho variants are 1 and 2.
		/// </summary>
		public const int PM_PERSPECTIVE = 0;
		public const int PM_ORTHO_BIRD = 1;
		public const int PM_ORTHO_CAD = 2;
		
		// Hardcoded object types
		public const int OT_BOX = 0;
		/// <summary>
		/// Values 6, 7 and 8 have no OT_ name. OT_MESH is 9, and named codes resume from 10.
		/// </summary>
		public const int OT_CYLINDER = 1;
		public const int OT_SPHERE = 2;
		public const int OT_TEAPOT = 3;
		public const int OT_STAR = 4;
		public const int OT_TEXTURED_BOX = 5;
		/// <summary>
		/// OT_MESH (9) is the only code between OT_TEXTURED_BOX (5) and the block starting at 10.
		/// </summary>
		public const int OT_MESH = 9;
		public const int OT_TALLAVEL_MFG18 = 10;
		public const int OT_TALLAVEL_MFG18_ETOWER_LEFT = 11;
		public const int OT_TALLAVEL_MFG18_ETOWER_RIGHT = 12;
		public const int OT_TALLAVEL_MFG15_OLD = 13;
		public const int OT_TALLAVEL_MFG15_ETOWER_LEFT_OLD = 14;
		public const int OT_TALLAVEL_MFG15_ETOWER_RIGHT_OLD = 15;
		public const int OT_TALLAVEL_MFG15 = 16;
		public const int OT_TALLAVEL_MFG15_ETOWER_LEFT = 17;
		public const int OT_TALLAVEL_MFG15_ETOWER_RIGHT = 18;
		public const int OT_TALLAVEL_MFG15_V2 = 19;
		public const int OT_TALLAVEL_MFG15_ETOWER_LEFT_V2 = 20;
		public const int OT_TALLAVEL_MFG15_ETOWER_RIGHT_V2 = 21;
		public const int OT_TALLAVEL_MFG15_160 = 22;
		public const int OT_TALLAVEL_MFG15_160_ETOWER_LEFT = 23;
		public const int OT_TALLAVEL_MFG15_160_ETOWER_RIGHT = 24;
		public const int OT_TALLAVEL_MFG12 = 25;
		public const int OT_TALLAVEL_MFG12_ETOWER_LEFT = 26;
		public const int OT_TALLAVEL_MFG12_ETOWER_RIGHT = 27;
		public const int OT_TALLAVEL_MFG_NVT_10 = 28;
		public const int OT_TALLAVEL_MFG_NVT_10_ETOWER_LEFT = 29;
		public const int OT_TALLAVEL_MFG_NVT_10_ETOWER_RIGHT = 30;
		public const int OT_TALLAVEL_ETOWER = 31;
		public const int OT_TALLAVEL_MFG8_Huawei = 32;
		public const int OT_TALLAVEL_MFG8_Huawei_ETOWER_LEFT = 33;
		public const int OT_TALLAVEL_MFG8_Huawei_ETOWER_RIGHT = 34;
		public const int OT_TALLAVEL_MFG15_NOKIA = 35;
		public const int OT_TALLAVEL_MFG15_NOKIA_ETOWER_LEFT = 36;
		public const int OT_TALLAVEL_MFG15_NOKIA_ETOWER_RIGHT = 37;
		public const int OT_TALLAVEL_MFG12_NOKIA = 38;
		public const int OT_TALLAVEL_MFG12_NOKIA_ETOWER_LEFT = 39;
		public const int OT_TALLAVEL_MFG12_NOKIA_ETOWER_RIGHT = 40;
		public const int OT_TALLAVEL_MINI_NVT = 41;
		/// <summary>
		/// OT_LAST_INDEX equals the highest code, 41, not a count. A loop from 0 to 41 visits 42
		/// values, 39 named and three (6 to 8) unnamed. Adding a type numbered 42 means raising
		/// this constant as well.
		/// </summary>
		public const int OT_LAST_INDEX = 41;
		
		/// <summary>
		/// OPT_ codes 0 to 3.
		/// </summary>
		public const int OPT_MEASUREMENT = 0;
		public const int OPT_FEATURE = 1;
		public const int OPT_OBJECT = 2;
		public const int OPT_PANORAMA = 3;
		
		/// <summary>
		/// PMT_ codes 0 to 3; the merged variants are 2 and 3.
		/// </summary>
		public const int PMT_CIRCLE = 0;
		public const int PMT_SPHERE = 1;
		public const int PMT_CIRCLE_MERGED = 2;
		public const int PMT_SPHERE_MERGED = 3;
		
		// Measurement types
		public const int MT_DISTANCE = 0;
		/// <summary>
		/// MT_ codes run without gaps from 0 to 15. MT_UNKNOWN sits apart at 100, so a range check
		/// of 0 to 15 treats it as out of range.
		/// </summary>
		public const int MT_HEIGHT = 1;
		public const int MT_POLYGON = 2;
		public const int MT_POINTS = 3;
		public const int MT_ORTHOGONAL_DISTANCE = 4;
		public const int MT_POLYLINE = 5;
		public const int MT_ORIENTED_POINT = 6;
		public const int MT_CLOSED_POLYLINE = 7;
		public const int MT_SINGLE_POINT = 8;
		public const int MT_OFFSET_POINT = 9;
		public const int MT_PLUMBED_SINGLE_POINT = 10;
		public const int MT_PLUMBED_DISTANCE = 11;
		public const int MT_RADIAL_POINT = 12;
		public const int MT_ORTHOGONAL_MIN_MAX = 13;
		public const int MT_CIRCLE = 14;
		public const int MT_RECTANGLE = 15;
		/// <summary>
		/// 100 lies outside the 0 to 15 block, so MT_UNKNOWN can never collide with a real type as
		/// codes are added after 15.
		/// </summary>
		public const int MT_UNKNOWN = 100;
		
		// Panorama rendering modes
		public const int PRM_NORMAL = 0;
		/// <summary>
		/// PRM_ uses the same 0 and 1 values as the RRM_ group below. They are separate constants
		/// even though their values match.
		/// </summary>
		public const int PRM_SHARPEN = 1;
		
		// Measurement edit modes
		public const int MEM_POSITION = 0;
		/// <summary>
		/// MEM_ codes run from 0 to 4.
		/// </summary>
		public const int MEM_ORIENTATION = 1;
		public const int MEM_SEGMENTS = 2;
		public const int MEM_SPLIT = 3;
		public const int MEM_POSITION_FREE = 4;
		
		// Object edit modes
		public const int OEM_YAW = 0;
		/// <summary>
		/// OEM_ has two codes, 0 and 1.
		/// </summary>
		public const int OEM_PITCH = 1;
		
		/// <summary>
		/// PT_ and PAT_ below share the values 0, 1 and 2, but they are separate groups.
		/// </summary>
		public const int PT_NONE = 0;
		public const int PT_SYSTEM = 1;
		public const int PT_CUSTOM = 2;
		
		public const int PAT_NONE = 0;
		public const int PAT_SYSTEM = 1;
		public const int PAT_CUSTOM = 2;
		
		/// <summary>
		/// FST_ has two codes, 0 and 1.
		/// </summary>
		public const int FST_SPATIALITE = 0;
		public const int FST_WFS = 1;
		
		/// <summary>
		/// FSM_ codes 0, 1 and 2.
		/// </summary>
		public const int FSM_SINGLE = 0;
		public const int FSM_MULTI = 1;
		public const int FSM_MANUAL = 2;
		
		/// <summary>
		/// FRT_ codes 0 to 2, ordered point, line, polygon.
		/// </summary>
		public const int FRT_POINT = 0;
		public const int FRT_LINE = 1;
		public const int FRT_POLYGON = 2;
		
		/// <summary>
		/// PTRS_ codes 0 to 2.
		/// </summary>
		public const int PTRS_SPHERE = 0;
		public const int PTRS_CIRCLE = 1;
		public const int PTRS_SYMBOL = 2;
		
		/// <summary>
		/// LRS_ alternates simple and segmented. Even codes 0, 2 and 4 are simple and odd codes 1,
		/// 3 and 5 are segmented, so for example 5 is the segmented wall.
		/// </summary>
		public const int LRS_QUAD_SIMPLE = 0;
		public const int LRS_QUAD_SEGMENTED = 1;
		public const int LRS_PLANE_SIMPLE = 2;
		public const int LRS_PLANE_SEGMENTED = 3;
		public const int LRS_WALL_SIMPLE = 4;
		public const int LRS_WALL_SEGMENTED = 5;

		/// <summary>
		/// PORS_ codes 0 to 2.
		/// </summary>
		public const int PORS_SIMPLE = 0;
		public const int PORS_BORDERED = 1;
		public const int PORS_FRAME = 2;
		
		/// <summary>
		/// RO_ has two codes for the two orderings.
		/// </summary>
		public const int RO_POINTS_PANORAMA = 0;
		public const int RO_PANORAMA_POINTS = 1;

		/// <summary>
		/// CNM_ has two codes, 0 and 1.
		/// </summary>
		public const int CNM_FREE = 0;
		public const int CNM_ROTATE_ONLY = 1;
		
		/// <summary>
		/// CPF_ codes run without gaps from 0 to 7. CPF_CPC is the only one not spelled as an XYZ
		/// combination.
		/// </summary>
		public const int CPF_XYZ = 0;
		public const int CPF_XYZ_RGB = 1;
		public const int CPF_XYZ_I = 2;
		public const int CPF_XYZ_T = 3;
		public const int CPF_XYZ_IRGBT = 4;
		public const int CPF_XYZ_IRGB = 5;
		public const int CPF_XYZ_IT = 6;
		public const int CPF_CPC = 7;

		/// <summary>
		/// ES_ has two codes, 0 and 1.
		/// </summary>
		public const int ES_FETCHING = 0;
		public const int ES_EXPORTING = 1;
		
		/// <summary>
		/// HCM_ codes 0 to 2; the two relative variants are 1 and 2.
		/// </summary>
		public const int HCM_ABSOLUTE = 0;
		public const int HCM_RELATIVE_AVERAGE = 1;
		public const int HCM_RELATIVE_INDIVIDUAL = 2;
		
		/// <summary>
		/// LM_ has two codes, 0 and 1.
		/// </summary>
		public const int LM_REALISTIC = 0;
		public const int LM_CAD = 1;
		
		/// <summary>
		/// LSM_ has two codes, 0 and 1.
		/// </summary>
		public const int LSM_NONE = 0;
		public const int LSM_CENTER = 1;
		
		/// <summary>
		/// OVT_ codes run without gaps from 0 to 4.
		/// </summary>
		public const int OVT_COLORED = 0;
		public const int OVT_TEXTURED = 1;
		public const int OVT_POSITION = 2;
		public const int OVT_NORMAL_COLORED = 3;
		public const int OVT_NORMAL_TEXTURED = 4;
		
		/// <summary>
		/// RRO_ has two codes, 0 and 1.
		/// </summary>
		public const int RRO_ABOVE = 0;
		public const int RRO_BELOW = 1;
		
		/// <summary>
		/// Same values as PRM_, 0 and 1.
		/// </summary>
		public const int RRM_NORMAL = 0;
		public const int RRM_SHARPEN = 1;
		
		/// <summary>
		/// PDM_ has two codes, 0 and 1.
		/// </summary>
		public const int PDM_FLAT = 0;
		public const int PDM_3D = 1;
		
		/// <summary>
		/// POM_ codes 0 to 3 for the four directions.
		/// </summary>
		public const int POM_FORWARD = 0;
		public const int POM_BACKWARD = 1;
		public const int POM_LEFT = 2;
		public const int POM_RIGHT = 3;
		
		/// <summary>
		/// HPM_ has two codes, 0 and 1.
		/// </summary>
		public const int HPM_CONVEX = 0;
		public const int HPM_CONCAVE = 1;
		
		/// <summary>
		/// PCP_ codes 0 to 2.
		/// </summary>
		public const int PCP_POINT_CLOSEST_TO_RAY = 0;
		public const int PCP_POINT_CLOSEST_TO_CAMERA = 1;
		public const int PCP_POINT_INTERPOLATED = 2;
		
		/// <summary>
		/// RLT_ has two codes, 0 and 1.
		/// </summary>
		public const int RLT_RASTERLITE = 0;
		public const int RLT_MBTILES = 1;
		
		/// <summary>
		/// MCM_ codes 0 to 2.
		/// </summary>
		public const int MCM_COLOR = 0;
		public const int MCM_TEXTURE = 1;
		public const int MCM_FLAT = 2;
		
		/// <summary>
		/// The CS_ ids start at 0 and run without gaps to 104, apart from two ids numbered in the
		/// thousands. That makes 107 ids in all.
		/// </summary>
		public const int CS_PROXY_TYPE = 0;
		public const int CS_PROXY_ADDRESS = 1;
		public const int CS_PROXY_PORT = 2;
		public const int CS_PROXY_CONFIG_SCRIPT = 3;
		public const int CS_PROXY_USE_CONFIG_SCRIPT = 4;
		public const int CS_PROXY_AUTH_TYPE = 5;
		public const int CS_PROXY_AUTH_USER = 6;
		public const int CS_PROXY_AUTH_PASSWORD = 7;
		public const int CS_PROXY_TEST_ADDRESS = 8;
		public const int CS_PROXY_BYPASS_LIST = 9;
		
		/// <summary>
		/// The cache ids continue the CS_ sequence at 10 and 11.
		/// </summary>
		public const int CS_CACHE_USE_STANDARD_LOCATION = 10;
		public const int CS_CACHE_CUSTOM_LOCATION = 11;
		
		/// <summary>
		/// The text ids continue at 12 to 14.
		/// </summary>
		public const int CS_TEXT_SCALE = 12;
		public const int CS_TEXT_FOREGROUND_COLOR = 13;
		public const int CS_TEXT_BACKGROUND_COLOR = 14;
		
		/// <summary>
		/// The cloud ids begin at 15, and CS_CLOUD_POINT_SIZE is 18.
		/// </summary>
		public const int CS_CLOUD_COLOR_MODE = 15;
		public const int CS_CLOUD_CUSTOM_COLOR = 16;
		public const int CS_CLOUD_COLOR_HEIGHT_INTERVAL = 17;
		public const int CS_CLOUD_POINT_SIZE = 18;
		/// <summary>
		/// Numbered 18001 and 18002, not 19 and 20, so the CS_ ids are not dense. Code that walks 0
		/// to 104 never reaches these two. Anything indexing an array by CS_ id would need 18003
		/// slots rather than 105.
		/// </summary>
		public const int CS_CLOUD_POINT_SIZE_SCALE_ENABLED = 18001;
		public const int CS_CLOUD_POINT_SIZE_SCALE_FACTOR = 18002;
		/// <summary>
		/// The sequence resumes at 19 right after 18.
		/// </summary>
		public const int CS_CLOUD_VISIBLE = 19;
		public const int CS_CLOUD_ALPHA = 20;
		public const int CS_CLOUD_THINNING_FACTOR = 21;
		public const int CS_CLOUD_MOVEMENT_THINNING = 22;
		public const int CS_CLOUD_DISTANCE_THINNING = 23;
		public const int CS_CLOUD_TIMESTAMP_FILTER_RANGE = 24;
		public const int CS_CLOUD_HEIGHT_FILTER_MODE = 25;
		public const int CS_CLOUD_HEIGHT_FILTER_START = 26;
		public const int CS_CLOUD_HEIGHT_FILTER_END = 27;
		public const int CS_CLOUD_ORTHO_POINT_SIZE = 28;
		public const int CS_CLOUD_ORTHO_VISIBLE = 29;
		public const int CS_CLOUD_COLOR_BY_VARIANT = 30;
		
		/// <summary>
		/// The rendering ids run from 31 to 37.
		/// </summary>
		public const int CS_RENDERING_FILL_MODE = 31;
		public const int CS_RENDERING_CULL_MODE = 32;
		public const int CS_RENDERING_MULTI_SAMPLING_MODE = 33;
		public const int CS_RENDERING_SKY_VISIBLE = 34;
		public const int CS_RENDERING_SKY_INDEX = 35;
		public const int CS_RENDERING_BACKGROUND_COLOR = 36;
		public const int CS_RENDERING_ORDER = 37;

		/// <summary>
		/// The HUD ids run from 38 to 42.
		/// </summary>
		public const int CS_HUD_LOGO_VISIBLE = 38;
		public const int CS_HUD_COMPASS_VISIBLE = 39;
		public const int CS_HUD_COMPASS_SCALE_FACTOR = 40;
		public const int CS_HUD_TIMESTAMP_VISIBLE = 41;
		public const int CS_HUD_FRUSTUM_VISIBLE = 42;
		
		/// <summary>
		/// The camera ids run from 43 to 51.
		/// </summary>
		public const int CS_CAMERA_NEAR_PLANE = 43;
		public const int CS_CAMERA_RANGE_OF_SIGHT = 44;
		public const int CS_CAMERA_ZOOM = 45;
		public const int CS_CAMERA_PROJECTION_MODE = 46;
		public const int CS_CAMERA_MODIFIED_DISTANCE_THRESHOLD = 47;
		public const int CS_CAMERA_MODIFIED_DIRECTION_THRESHOLD = 48;
		public const int CS_CAMERA_NAVIGATION_MODE = 49;
		public const int CS_CAMERA_SPEED = 50;
		public const int CS_CAMERA_VIEW_RESYNC_DISTANCE = 51;
		
		/// <summary>
		/// The point capture ids run from 52 to 56.
		/// </summary>
		public const int CS_POINT_CAPTURE_SENSITIVITY = 52;
		public const int CS_POINT_CAPTURE_MAXIMUM_DISTANCE = 53;
		public const int CS_POINT_CAPUTRE_MARKER_PLANE_VISIBLE = 54;
		public const int CS_POINT_CAPTURE_PRECEDENCE = 55;
		public const int CS_POINT_CAPTURE_HIT_PLANE_RADIUS = 56;
		
		/// <summary>
		/// The measurement ids run from 57 to 62.
		/// </summary>
		public const int CS_MEASUREMENT_COLOR = 57;
		public const int CS_MEASUREMENT_LABELS_VISIBLE = 58;
		public const int CS_MEASUREMENT_TOOLTIP_VISIBLE = 59;
		public const int CS_MEASUREMENT_2D_MEASURES_VISIBLE = 60;
		public const int CS_MEASUREMENT_3D_MEASURES_VISIBLE = 61;
		public const int CS_MEASUREMENT_CIRCLE_SEGMENTS = 62;
		
		/// <summary>
		/// The panorama ids run from 63 to 80, the longest run in the CS_ sequence.
		/// </summary>
		public const int CS_PANORAMA_MARKERS_VISIBLE = 63;
		public const int CS_PANORAMA_ALPHA = 64;
		public const int CS_PANORAMA_GAMMA = 65;
		public const int CS_PANORAMA_CONTRAST = 66;
		public const int CS_PANORAMA_BRIGHTNESS = 67;
		public const int CS_PANORAMA_MARKER_RADIUS = 68;
		public const int CS_PANORAMA_MARKER_COLOR = 69;
		public const int CS_PANORAMA_MARKER_INACTIVE_COLOR = 70;
		public const int CS_PANORAMA_MARKER_OFFSET = 71;
		public const int CS_PANORAMA_MARKER_TYPE = 72;
		public const int CS_PANORAMA_TOOLTIP_VISIBLE = 73;
		public const int CS_PANORAMA_RENDERING_MODE = 74;
		public const int CS_PANORAMA_SHARPEN_FACTOR = 75;
		public const int CS_PANORAMA_USE_TRANSITION = 76;
		public const int CS_PANORAMA_TRANSITION_BLUR = 77;
		public const int CS_PANORAMA_DEPTH_MODE = 78;
		public const int CS_PANORAMA_MARKER_COLOR_BY_VARIANT = 79;
		public const int CS_PANORAMA_USE_PROGRESSIVE_LOADING = 80;
		
		/// <summary>
		/// The stitching ids are 81 and 82.
		/// </summary>
		public const int CS_STITCHING_TEXT_VISIBLE = 81;
		public const int CS_STITCHING_COLOR = 82;
		
		/// <summary>
		/// The feature ids run from 83 to 85.
		/// </summary>
		public const int CS_FEATURE_SELECTION_MODE = 83;
		public const int CS_FEATURE_TOOLTIP_VISIBLE = 84;
		public const int CS_FEATURE_CAPTURE_LINE_SNAP_MODE = 85;
		
		public const int CS_OBJECT_TOOLTIP_VISIBLE = 86;
		
		/// <summary>
		/// The lighting ids are 87 and 88.
		/// </summary>
		public const int CS_LIGHTING_MODE = 87;
		public const int CS_LIGHTING_DIRECTION = 88;
		
		/// <summary>
		/// The raster ids run from 89 to 94.
		/// </summary>
		public const int CS_RASTER_RENDERING_ORDER = 89;
		public const int CS_RASTER_RENDERING_MODE = 90;
		public const int CS_RASTER_ALPHA = 91;
		public const int CS_RASTER_BRIGHTNESS = 92;
		public const int CS_RASTER_CONTRAST = 93;
		public const int CS_RASTER_SHARPEN_FACTOR = 94;
		
		public const int CS_VARIANTS_AUTO_ACTIVATE = 95;
		
		/// <summary>
		/// The mesh ids run from 96 to 99.
		/// </summary>
		public const int CS_MESH_VISIBLE = 96;
		public const int CS_MESH_COLOR_MODE = 97;
		public const int CS_MESH_COLOR_BY_VARIANT = 98;
		public const int CS_MESH_CUSTOM_COLOR = 99;
		
		/// <summary>
		/// The mouse ids are 100 and 101.
		/// </summary>
		public const int CS_MOUSE_FOCUS_ON_MOUSE_OVER = 100;
		public const int CS_MOUSE_WHEEL_FACTOR = 101;
		
		public const int CS_BOX_TOOLTIP_VISIBLE = 102;
		
		public const int CS_FILEDATABASE_USE_EXCLUSIVE_LOCKING = 103;
		
		/// <summary>
		/// 104 is the highest sequential CS_ id; a new setting added after it would take 105.
		/// </summary>
		public const int CS_DUORAMA_POSITION_AS_MERGED = 104;
		
		// ----------------------------------------------------------------------------------------------------------------------
		
		private static bool k = false;
		
		/// <summary>
		/// Created once during static initialization. Being private, it cannot be locked by code
		/// outside this class.
		/// </summary>
		private static object objLock = new object();
		/// <summary>
		/// new IntPtr(0) equals IntPtr.Zero, and nothing in this declaration allocates memory.
		/// Anything reading the field must allow for the zero value.
		/// </summary>
		private static IntPtr ptrTransferBuffer = new IntPtr( 0 );
		
		private static CameraModifiedCallback l = default(CameraModifiedCallback);
		private static CameraModified2Callback m = default(CameraModified2Callback);
		
		private static SimpleStringCallback n = default(SimpleStringCallback);
		private static ModelErrorCallback p = default(ModelErrorCallback);
		private static SimpleVoidCallback q = default(SimpleVoidCallback);
		private static SimpleVoidCallback r = default(SimpleVoidCallback);
		
		private static System.Action s = default(System.Action);
		private static SimpleVoidCallback t = default(SimpleVoidCallback);
		private static SimpleVoidCallback u = default(SimpleVoidCallback);
		private static SimpleVoidCallback v = default(SimpleVoidCallback);
		private static SimpleVoidCallback w = default(SimpleVoidCallback);
		private static DoubleIntCallback x = default(DoubleIntCallback);
		private static DoubleIntCallback y = default(DoubleIntCallback);
		private static SimpleVoidCallback z = default(SimpleVoidCallback);
		private static SimpleIntCallback aa = default(SimpleIntCallback);
		private static SimpleIntCallback ab = default(SimpleIntCallback);
		
		private static MeasurementNotificationCallback ac = default(MeasurementNotificationCallback);
		private static MeasurementUpdatedCallback ad = default(MeasurementUpdatedCallback);
		private static MeasurementUpdatedCallback ae = default(MeasurementUpdatedCallback);
		private static MeasurementUpdatedCallback af = default(MeasurementUpdatedCallback);
		private static SimpleBoolCallback ag = default(SimpleBoolCallback);
		private static EntititySelectedCallback ah = default(EntititySelectedCallback);
		private static MeasurementDraggingStartedCallback ai = default(MeasurementDraggingStartedCallback);
		
		/// <summary>
		/// These four fields hold IntStringCallback delegates. The matching native setters above
		/// take SimpleIntCallback, so the field types are not the types those setters accept.
		/// </summary>
		private static IntStringCallback measurementDraggingStopped = default(IntStringCallback);
		private static IntStringCallback objectEditStarted = default(IntStringCallback);
		private static IntStringCallback objectEditStopped = default(IntStringCallback);
		private static IntStringCallback objectUpdated = default(IntStringCallback);
		
		/// <summary>
		/// Declared as EntititySelectedCallback, while SetObjectSelectedCallback takes
		/// DoubleIntCallback. Like every delegate field here it starts as null through
		/// default(...), so invoking it without a null check throws NullReferenceException.
		/// </summary>
		private static EntititySelectedCallback objectSelected = default(EntititySelectedCallback);
		/// <summary>
		/// Declared as FeatureSelectedCallback, while SetFeatureSelectedCallback takes
		/// SimpleIntCallback. The two types are distinct.
		/// </summary>
		private static FeatureSelectedCallback featureSelected = default(FeatureSelectedCallback);
		private static FeatureDoubleClickCallback featureDoubleClick = default(FeatureDoubleClickCallback);
		/// <summary>
		/// Layer creation success and failure are held as two separate delegates of distinct types.
		/// </summary>
		private static FeatureLayerCreatedCallback featureLayerCreated = default(FeatureLayerCreatedCallback);
		private static FeatureLayerCreationFailedCallback featureLayerCreationFailed = default(FeatureLayerCreationFailedCallback);
		/// <summary>
		/// The retrieval done and layers updated fields are SimpleVoidCallback, the same type their
		/// native setters take.
		/// </summary>
		private static SimpleVoidCallback featureLayerRetrievalDone = default(SimpleVoidCallback);
		private static SimpleVoidCallback featureLayersUpdated = default(SimpleVoidCallback);
		
		/// <summary>
		/// The export fields share their delegate types with SetExportDoneCallback and
		/// SetExportProgressCallback above.
		/// </summary>
		private static ExportDoneCallback exportDone = default(ExportDoneCallback);
		private static ExportProgressCallback exportProgress = default(ExportProgressCallback);
		
		/// <summary>
		/// The collision fields use SimpleFloatCallback and SimpleBoolCallback, the same types as
		/// the collision setters.
		/// </summary>
		private static SimpleFloatCallback collisionProgress = default(SimpleFloatCallback);
		private static SimpleBoolCallback collisionDone = default(SimpleBoolCallback);
		
		/// <summary>
		/// SimpleVoidCallback, the type SetStreamingStartedCallback takes, and null until assigned.
		/// </summary>
		private static SimpleVoidCallback streamingStarted = default(SimpleVoidCallback);
		private static SimpleVoidCallback ba = default(SimpleVoidCallback);
		
		private static SimpleVoidCallback bb = default(SimpleVoidCallback);
		
		private static SimpleVoidCallback bc = default(SimpleVoidCallback);
		private static SimpleVoidCallback bd = default(SimpleVoidCallback);
		
		private static SimpleBoolCallback be = default(SimpleBoolCallback);
		
		private static ObjectContextMenuRequestedCallback bf = default(ObjectContextMenuRequestedCallback);
		
		private static SimpleVoidCallback bg = default(SimpleVoidCallback);
		
		private static SimpleVoidCallback bh = default(SimpleVoidCallback);
		
		private static ProfileParametersChangedCallback bi = default(ProfileParametersChangedCallback);

		// ----------------------------------------------------------------------------------------------------------------------
	}
	
	// ------------------------------------------------------------------------------------------------------------------------
}
