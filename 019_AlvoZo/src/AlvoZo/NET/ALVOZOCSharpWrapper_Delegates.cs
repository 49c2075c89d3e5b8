using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;

namespace AlvoZo.NET
{   
    /// <summary>Notify about a change of the camera position in a view.</summary>
    /// <remarks><para>This callback notifies your application about a change of the camera position in a view.
    /// <para>The callback always returns the global model coordinates X, Y, Z and the direction for yaw rotation in <c>fAngle</c> (equals the Heading value of the compass).</para>
    /// <para>A usage example for this callback can be seen in the Heading example.</para></remarks>
    /// <param name="iView">View ID on that the changes happened.</param>
    /// <param name="dX">Global X coordinate of the new position.</param>
    /// <param name="dY">Global Y coordinate of the new position.</param>
    /// <param name="dZ">Global Z coordinate of the new position.</param>
    /// <param name="fAngle">Current direction of the camera.</param>
    public delegate void CameraModifiedCallback(int iView, double dX, double dY, double dZ, float fAngle);

    /// <summary>Notify about a change of the camera position in a view.</summary>
    /// <remarks><para>This callback notifies your application about a change of the camera position in a view.
    /// <para>The callback always returns the global model coordinates X, Y, Z and the direction for yaw rotation in <c>fAngle</c> (equals the Heading value of the compass).</para>
    /// <para>A usage example for this callback can be seen in the Heading example.</para></remarks>
    /// <param name="iView">View ID on that the changes happened.</param>
    /// <param name="dX">Global X coordinate of the new position.</param>
    /// <param name="dY">Global Y coordinate of the new position.</param>
    /// <param name="dZ">Global Z coordinate of the new position.</param>
    /// <param name="fAngle">Current direction of the camera.</param>
    public delegate void CameraModified2Callback(int iView, double dX, double dY, double dZ, float fAngle);

    /// <summary>Generic callback that passes two Unicode strings as arguments.</summary>
    /// <remarks>Generic callback that passes two Unicode strings as arguments.</remarks>
    /// <param name="strOne">First string (UNICODE)</param>
    /// <param name="strTwo">second string (UNICODE)</param>
    public delegate void DoubleStringCallback(string strOne, string strTwo);
    
    /// <summary>Generic callback that passes two integer values as arguments.</summary>
    /// <remarks>Generic callback that passes two integer values.</remarks>
    /// <param name="iOne">First integer value</param>
    /// <param name="iTwo">second integer value</param>
    public delegate void DoubleIntCallback(int iOne, int iTwo);

    /// <summary>Callback delegate that indicates that an entity (model)  has been selected or deselected. </summary>
    /// <remarks><para>With this callback you get notified in your API based application when the user selects or deselects an object in a view window by clicking on the associated icon.
    /// <para>The callback will NOT be generated when you make an object selection in code (with the <c>SelectEntityByID</c> function). Such kind of selections are to avoid callback cycles.</para>
    /// <para>Depending on the settings for the <see cref="P:AlvoZo.NET.FrameworkDLL.EntititySelected">EntititySelected</see> property, only one model object at a time can be selected.</para></remarks>
    /// <param name="iIndex">The Index property of the model object that has been selected or deselected by the user.</param>
    /// <param name="strCategory">".categroyname*[Offline]" Category of the entity.</param>
    /// <param name="bSelected">Indicates if model has been selected or deselected.</param>
    public delegate void EntititySelectedCallback(int iIndex, string strCategory, int bSelected);

    /// <summary>Notify about a finished export.</summary>
    /// <remarks>This callback is called when an export has finished.</remarks>
    /// <param name="iDone">Number of items exported successfully.</param>
    /// <param name="iFailed">Number of items that failed to export.</param>
    /// <param name="iTotal">Total number of items.</param>
    /// <param name="dOffsetX">X offset of the exported data.</param>
    /// <param name="dOffsetY">Y offset of the exported data.</param>
    /// <param name="dOffsetZ">Z offset of the exported data.</param>
    public delegate void ExportDoneCallback(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ);

    /// <summary>Notify about the progress of an export.</summary>
    /// <remarks>This callback is called while an export is running.</remarks>
    /// <param name="iDone">Number of items exported successfully.</param>
    /// <param name="iFailed">Number of items that failed to export.</param>
    /// <param name="iTotal">Total number of items.</param>
    /// <param name="iStage">Current export stage.</param>
    public delegate void ExportProgressCallback(int iDone, int iFailed, int iTotal, int iStage);

    /// <summary>This callback gets called when the user double-clicks on a model point or the whole model.</summary>
    /// <remarks>This callback gets called when the user double-clicks on a model point or the whole model. If this event is associated with a POI, the function will pass the actual POI ID to iFeature else -1.</remarks>
    /// <param name="strFeature">categoryname*Feature ID</param>
    /// <param name="iLayerIndex">Layer index</param>
    /// <param name="strCategory">Category of this feature</param>
    /// <param name="strAction">Optional action string assigned to this feature.</param>
    public delegate void FeatureDoubleClickCallback(string strFeature, int iLayerIndex, string strCategory, string strAction);

    /// <summary>This callback gets called when the user clicks on a feature or the map outside features with the left mouse button.</summary>
    /// <remarks>This callback gets called when the user clicks on a feature or the map outside features with the left mouse button. 
    /// If the second string is not empty, it contains data from a GeoREF JSON file.</remarks>
    /// <param name="strFeature">categoryname*Feature ID</param>
    /// <param name="iLayerIndex">Layer index</param>
    /// <param name="strCategory">Category of this feature</param>
    /// <param name="bSelected">Is the feature currently selected or unselected</param>
    /// <param name="strAction">Optional action string assigned to this feature.</param>
    public delegate void FeatureSelectedCallback(string strFeature, int iLayerIndex, string strCategory, int bSelected, string strAction);

    /// <summary>Notify about a new feature layer creation.</summary>
    /// <remarks>Notify about a new feature layer creation.</remarks>
    /// <param name="strLayer">New layer name</param>
    /// <param name="strCategory">Category name</param>
    /// <param name="strSource">Source name for display</param>
    /// <param name="iId">Layer Id</param>
    public delegate void FeatureLayerCreatedCallback(string strLayer, string strCategory, string strSource, int iId);

    /// <summary>Notify about a new feature layer creation failure.</summary>
    /// <remarks>Notify about a new feature layer creation failure.</remarks>
    /// <param name="strLayer">Failed new layer name.</param>
    /// <param name="strCategory">Category name.</param>
    /// <param name="strSource">Source name.</param>
    public delegate void FeatureLayerCreationFailedCallback(string strLayer, string strCategory, string strSource);

    /// <summary>Generic callback that is used for progress and model caching using an integer and a string as parameters.</summary>
    /// <remarks><para>Generic callback that is used for progress and model caching using an integer and a string as parameters.</para>
    /// <para><c>-1: Downloading, 0+: Reading already cached model (percentage), -2: Verifying cached data, -3: RSA key creation.</c></para></remarks>
    /// <param name="iOne">-1: Downloading, 0+: Reading already cached model (percentage), -2: Verifying cached data, -3: RSA key creation.</param>
    /// <param name="strTwo">File name.</param>
    public delegate void IntStringCallback(int iOne, string strTwo);

    /// <summary>Get the model extent for a specific zoom level.</summary>
    /// <remarks>Get the model extent for a specific zoom level. See also <see cref="M:AlvoZo.NET.FrameworkDLL.ExportForOnlineMap()">ExportForOnlineMap()</see>.</remarks>
    /// <param name="iLevel">Quad level</param>
    /// <param name="dModelMinX">Model extent min. x</param>
    /// <param name="dModelMinY">Model extent min. y</param>
    /// <param name="dModelMaxX">Model extent max. x</param>
    /// <param name="dModelMaxY">Model extent max. y</param>
    public delegate void MbTilesRasterExtentCallback(int iLevel, double dModelMinX, double dModelMinY, double dModelMaxX, double dModelMaxY);

    /// <summary>Notify about new measurement dragging stared.</summary>
    /// <remarks>This callback is called when measurement dragging has started.</remarks>
    /// <param name="iIndex">Measurement or marker index.</param>
    /// <param name="strCategory">Category string (may contain "Multipoint" if created by a polygon).</param>
    /// <param name="iMode">Measurement mode.</param>
    /// <param name="iOrientationMode">Orientation mode.</param>
    public delegate void MeasurementDraggingStartedCallback(int iIndex, string strCategory, int iMode, int iOrientationMode);

    /// <summary>Notify about new measurement dragging stared.</summary>
    /// <remarks>This callback is called when measurement dragging has started.</remarks>
    /// <param name="iIndex">Measurement or marker index</param>
    /// <param name="iMode">Measurement mode</param>
    /// <param name="iOrientationMode">Orientation mode</param>
    internal delegate void MeasurementDraggingStartedCallbackInternal(int iIndex, int iMode, int iOrientationMode);

    /// <summary>Notify about a changed measurement.</summary>
    /// <remarks><para>This callback is called when a new measurement has been created or deleted.</para>
    /// <para>The callback contains the index of the changed measurement and the new measurement type.</para>
    /// <para>Unlike <see cref="T:AlvoZo.NET.MeasurementUpdatedCallback">MeasurementUpdatedCallback</see>, which is throttled to prevent it from flooding the application during fast updates, this callback is called every time a measurement is changed. This way you can rely on every value even in the case of fast updates.</para></remarks>
    /// <param name="iIndex">Measurement index.</param>
    /// <param name="strCategory">Category string (may contain "Multipoint" if created by a polygon).</param>
    /// <param name="iType">Type of change (0=new measurement, -1=measurement removed)</param>
    public delegate void MeasurementNotificationCallback(int iIndex, string strCategory, int iType);

    /// <summary>Notify about a changed measurement.</summary>
    /// <remarks><para>This callback is called when a new measurement has been created or deleted.</para>
    /// <para>The callback contains the index of the changed measurement and the new measurement type.</para></remarks>
    /// <param name="iIndex">Measurement index</param>
    /// <param name="iType">Type of change (0=new measurement, -1=measurement removed)</param>
    internal delegate void MeasurementNotificationCallbackInternal(int iIndex, int iType);

    /// <summary>Notify about the update of the measurement values.</summary>
    /// <remarks>This callback is called if measurements are added or changed. Distance and/or slope and/or area and/or time are returned, depending on the measurement type. Please note that the callback is throttled to prevent it from flooding the application. If an updated value arrives <see cref="F:AlvoZo.NET.FrameworkDLL.UPDATE_INTERVAL">UPDATE_INTERVAL</see> ms after the last update, it is shown as a tooltip until the next update notification arrives.</remarks>
    /// <param name="iIndex">Measurement index.</param>
    /// <param name="strCategory">Category string (may contain "Multipoint" if created by a polygon).</param>
    /// <param name="iType">Measurement type.</param>
    /// <param name="fDistance">Distance or maximum distance between points of the measurement.</param>
    /// <param name="fHeightDifference">Height difference of the measurement.</param>
    /// <param name="fArea">Area of the measurement.</param>
    /// <param name="fTimestamp">Timestamp of the image that contains the last changed measurement point in case of "Profile" mode. float.MinValue if time is not available.</param>
    public delegate void MeasurementUpdatedCallback(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp);

    /// <summary>Notify about the update of the measurement values.</summary>
    /// <remarks>This callback is called if measurements are added or changed. Distance and/or slope and/or area and/or time are returned, depending on the measurement type. Please note that the callback is throttled to prevent it from flooding the application. If an updated value arrives <see cref="F:AlvoZo.NET.FrameworkDLL.UPDATE_INTERVAL">UPDATE_INTERVAL</see> ms after the last update, it is shown as a tooltip until the next update notification arrives.</remarks>
    /// <param name="iIndex">Measurement index</param>
    /// <param name="iType">Measurement type.</param>
    /// <param name="fDistance">Distance or maximum distance between points of the measurement.</param>
    /// <param name="fHeightDifference">Height difference of the measurement.</param>
    /// <param name="fArea">Area of the measurement.</param>
    /// <param name="fTimestamp">Timestamp of the image that contains the last changed measurement point in case of angular measurement. float.MinValue if timestamp is not available.</param>
    internal delegate void MeasurementUpdatedCallbackInternal(int iIndex, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp);

    /// <summary>Notify about error.</summary>
    /// <remarks>This callback gets called when an error occurs.</remarks>
    /// <param name="strError">Error description.</param>
    /// <param name="bFatal">Is the error fatal? True/false.</param>
    public delegate void ModelErrorCallback(string strError, int bFatal);

    /// <summary>This callback gets called when the user opens the context menu with the right mouse button on a model point, image or a POI.</summary>
    /// <remarks>This callback gets called when the user opens the context menu with the right mouse button on a model point, image or a POI.</remarks>
    /// <param name="iType">Type of the context menu: 0 = image, 1 = ground, 2 = feature, 3 = none (you may add a custom menu).</param>
    /// <param name="strId">Feature ID if a feature has been selected.</param>
    /// <param name="iLayer">Layer index</param>
    /// <param name="strCategory">Feature category</param>
    public delegate void ObjectContextMenuRequestedCallback(int iType, string strId, int iLayer, string strCategory);

    /// <summary>Profile parameters changedo.</summary>
    /// <remarks>Profile parameters changedo.</remarks>
    /// <param name="bActive">Profile update active</param>
    /// <param name="fPosition">Current profile position in meters starting from the first profile point</param>
    /// <param name="fHeightOffset">Current profile height offset in meters above ground from the last profile point</param>
    /// <param name="fMinHeight">Profile update ranges from the last profile point between</param>
    /// <param name="fMaxHeight">Profile update ranges from the last profile point between</param>
    /// <param name="iOrientation">0 = side, 1 = oblique and 2 = vertical</param>
    /// <param name="fDepth">Oblique angle offset from main orientation</param>
    public delegate void ProfileParametersChangedCallback(int bActive, float fPosition, float fHeightOffset, float fMinHeight, float fMaxHeight, int iOrientation, float fDepth);

    /// <summary>Callback delegate that asks the application to open its export options.</summary>
    /// <remarks>Callback delegate that asks the application to open its export options; it has no parameters.</remarks>
    public delegate void OpenExportOptionsCallback();

    /// <summary>Generic callback delegate that has no return value and no parameters.</summary>
    /// <remarks>Generic callback delegate that has no return value and no parameters.</remarks>
    public delegate void SimpleVoidCallback();

    /// <summary>Generic callback delegate that has a boolean value as an argument.</summary>
    /// <remarks>Generic callback delegate that has a boolean value as an argument.</remarks>
    /// <param name="bParam">Boolean value</param> 
    public delegate void SimpleBoolCallback(int bParam);

    /// <summary>Generic callback delegate that has a float value as an argument.</summary>
    /// <remarks>Generic callback delegate that has a float value as an argument.</remarks>
    /// <param name="fParam">Float value</param>
    public delegate void SimpleFloatCallback(float fParam);

    /// <summary>Generic callback delegate that has a integer value as an argument.</summary>
    /// <remarks>Generic callback delegate that has a integer value as an argument.</remarks>
    /// <param name="iParam">Integer value</param>
    public delegate void SimpleIntCallback(int iParam);

    /// <summary>Generic callback delegate that has a Unicode string as an argument.</summary>
    /// <remarks>Generic callback delegate that has a Unicode string as an argument.</remarks>
    /// <param name="strMessage">Unicode string</param>
    public delegate void SimpleStringCallback(string strMessage);
}
