namespace AlvoZo.Properties {
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to FolderScreenshots.
        /// </summary>
        public static string FolderScreenshots {
            get {
                return ResourceManager.GetString("FolderScreenshots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgFunnel16 {
            get {
                object obj = ResourceManager.GetObject("imgFunnel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgHq16 {
            get {
                object obj = ResourceManager.GetObject("imgHq16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgImageLocation32 {
            get {
                object obj = ResourceManager.GetObject("imgImageLocation32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgImport16 {
            get {
                object obj = ResourceManager.GetObject("imgImport16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgImport2_16 {
            get {
                object obj = ResourceManager.GetObject("imgImport2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgImport2_32 {
            get {
                object obj = ResourceManager.GetObject("imgImport2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLayerDatabase16 {
            get {
                object obj = ResourceManager.GetObject("imgLayerDatabase16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLayerWeb16 {
            get {
                object obj = ResourceManager.GetObject("imgLayerWeb16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLayers16 {
            get {
                object obj = ResourceManager.GetObject("imgLayers16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLayers64 {
            get {
                object obj = ResourceManager.GetObject("imgLayers64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLine16 {
            get {
                object obj = ResourceManager.GetObject("imgLine16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLineChart16 {
            get {
                object obj = ResourceManager.GetObject("imgLineChart16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLineChart32 {
            get {
                object obj = ResourceManager.GetObject("imgLineChart32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLocation16 {
            get {
                object obj = ResourceManager.GetObject("imgLocation16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLocation28 {
            get {
                object obj = ResourceManager.GetObject("imgLocation28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLock16 {
            get {
                object obj = ResourceManager.GetObject("imgLock16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgLockOpen16 {
            get {
                object obj = ResourceManager.GetObject("imgLockOpen16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMap16 {
            get {
                object obj = ResourceManager.GetObject("imgMap16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMap32 {
            get {
                object obj = ResourceManager.GetObject("imgMap32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementAdd16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementAdd16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementArea16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementArea16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementCircle16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementCircle16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementMinMax16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementMinMax16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementOrthogonal16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementOrthogonal16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementPath16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementPath16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMeasurementRadialPointAuto16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementRadialPointAuto16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMesh16 {
            get {
                object obj = ResourceManager.GetObject("imgMesh16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap imgMesh32 {
            get {
                object obj = ResourceManager.GetObject("imgMesh32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strAllSupportedTypes.
        /// </summary>
        public static string strAllSupportedTypes {
            get {
                return ResourceManager.GetString("strAllSupportedTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strAutodetect.
        /// </summary>
        public static string strAutodetect {
            get {
                return ResourceManager.GetString("strAutodetect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBitmapExtension.
        /// </summary>
        public static string strBitmapExtension {
            get {
                return ResourceManager.GetString("strBitmapExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBitmapFile.
        /// </summary>
        public static string strBitmapFile {
            get {
                return ResourceManager.GetString("strBitmapFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBlank.
        /// </summary>
        public static string strBlank {
            get {
                return ResourceManager.GetString("strBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strBox.
        /// </summary>
        public static string strBox {
            get {
                return ResourceManager.GetString("strBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCalletoInformation.
        /// </summary>
        public static string strCalletoInformation {
            get {
                return ResourceManager.GetString("strCalletoInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCameraPositions.
        /// </summary>
        public static string strCameraPositions {
            get {
                return ResourceManager.GetString("strCameraPositions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCanceling.
        /// </summary>
        public static string strCanceling {
            get {
                return ResourceManager.GetString("strCanceling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strClickForDetailView.
        /// </summary>
        public static string strClickForDetailView {
            get {
                return ResourceManager.GetString("strClickForDetailView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCloudExportFailed.
        /// </summary>
        public static string strCloudExportFailed {
            get {
                return ResourceManager.GetString("strCloudExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCloudExporting.
        /// </summary>
        public static string strCloudExporting {
            get {
                return ResourceManager.GetString("strCloudExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCollisionDone.
        /// </summary>
        public static string strCollisionDone {
            get {
                return ResourceManager.GetString("strCollisionDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCollisionFailed.
        /// </summary>
        public static string strCollisionFailed {
            get {
                return ResourceManager.GetString("strCollisionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCollisionStart.
        /// </summary>
        public static string strCollisionStart {
            get {
                return ResourceManager.GetString("strCollisionStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strCollisionSuccess.
        /// </summary>
        public static string strCollisionSuccess {
            get {
                return ResourceManager.GetString("strCollisionSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strColumnCenterMeta.
        /// </summary>
        public static string strColumnCenterMeta {
            get {
                return ResourceManager.GetString("strColumnCenterMeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strColumnFeatureType.
        /// </summary>
        public static string strColumnFeatureType {
            get {
                return ResourceManager.GetString("strColumnFeatureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strColumnFeatureTypeMeta.
        /// </summary>
        public static string strColumnFeatureTypeMeta {
            get {
                return ResourceManager.GetString("strColumnFeatureTypeMeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strColumnId.
        /// </summary>
        public static string strColumnId {
            get {
                return ResourceManager.GetString("strColumnId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strColumnIdMeta.
        /// </summary>
        public static string strColumnIdMeta {
            get {
                return ResourceManager.GetString("strColumnIdMeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strControlInitializationError.
        /// </summary>
        public static string strControlInitializationError {
            get {
                return ResourceManager.GetString("strControlInitializationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strDescription.
        /// </summary>
        public static string strDescription {
            get {
                return ResourceManager.GetString("strDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strEmptyLoginFields.
        /// </summary>
        public static string strEmptyLoginFields {
            get {
                return ResourceManager.GetString("strEmptyLoginFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strErrorLoadingDockingState.
        /// </summary>
        public static string strErrorLoadingDockingState {
            get {
                return ResourceManager.GetString("strErrorLoadingDockingState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportExported.
        /// </summary>
        public static string strExportExported {
            get {
                return ResourceManager.GetString("strExportExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportFailed.
        /// </summary>
        public static string strExportFailed {
            get {
                return ResourceManager.GetString("strExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportOffset.
        /// </summary>
        public static string strExportOffset {
            get {
                return ResourceManager.GetString("strExportOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportProcessCancelled.
        /// </summary>
        public static string strExportProcessCancelled {
            get {
                return ResourceManager.GetString("strExportProcessCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportProcessDone.
        /// </summary>
        public static string strExportProcessDone {
            get {
                return ResourceManager.GetString("strExportProcessDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportProcessStarted.
        /// </summary>
        public static string strExportProcessStarted {
            get {
                return ResourceManager.GetString("strExportProcessStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportStarting.
        /// </summary>
        public static string strExportStarting {
            get {
                return ResourceManager.GetString("strExportStarting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportStopping.
        /// </summary>
        public static string strExportStopping {
            get {
                return ResourceManager.GetString("strExportStopping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strExportSummary.
        /// </summary>
        public static string strExportSummary {
            get {
                return ResourceManager.GetString("strExportSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFeature_Calculations.
        /// </summary>
        public static string strFeature_Calculations {
            get {
                return ResourceManager.GetString("strFeature_Calculations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFeature_Measure3d.
        /// </summary>
        public static string strFeature_Measure3d {
            get {
                return ResourceManager.GetString("strFeature_Measure3d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFeature_Ultimate.
        /// </summary>
        public static string strFeature_Ultimate {
            get {
                return ResourceManager.GetString("strFeature_Ultimate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFeaturesLayerTitle.
        /// </summary>
        public static string strFeaturesLayerTitle {
            get {
                return ResourceManager.GetString("strFeaturesLayerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFilename.
        /// </summary>
        public static string strFilename {
            get {
                return ResourceManager.GetString("strFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFilesystem.
        /// </summary>
        public static string strFilesystem {
            get {
                return ResourceManager.GetString("strFilesystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFilterNameSeperator.
        /// </summary>
        public static string strFilterNameSeperator {
            get {
                return ResourceManager.GetString("strFilterNameSeperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFolderNameModel.
        /// </summary>
        public static string strFolderNameModel {
            get {
                return ResourceManager.GetString("strFolderNameModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strForum.
        /// </summary>
        public static string strForum {
            get {
                return ResourceManager.GetString("strForum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strFreehand.
        /// </summary>
        public static string strFreehand {
            get {
                return ResourceManager.GetString("strFreehand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strGenerate.
        /// </summary>
        public static string strGenerate {
            get {
                return ResourceManager.GetString("strGenerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strGenericLayerProcessingError.
        /// </summary>
        public static string strGenericLayerProcessingError {
            get {
                return ResourceManager.GetString("strGenericLayerProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strGeoImager_prefix.
        /// </summary>
        public static string strGeoImager_prefix {
            get {
                return ResourceManager.GetString("strGeoImager_prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strGeometry.
        /// </summary>
        public static string strGeometry {
            get {
                return ResourceManager.GetString("strGeometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strGridNavigatorSeparator.
        /// </summary>
        public static string strGridNavigatorSeparator {
            get {
                return ResourceManager.GetString("strGridNavigatorSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strHeight.
        /// </summary>
        public static string strHeight {
            get {
                return ResourceManager.GetString("strHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strHelp.
        /// </summary>
        public static string strHelp {
            get {
                return ResourceManager.GetString("strHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strIdAttribute.
        /// </summary>
        public static string strIdAttribute {
            get {
                return ResourceManager.GetString("strIdAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strInitializationError.
        /// </summary>
        public static string strInitializationError {
            get {
                return ResourceManager.GetString("strInitializationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strInternalSeparator.
        /// </summary>
        public static string strInternalSeparator {
            get {
                return ResourceManager.GetString("strInternalSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strItemDetails.
        /// </summary>
        public static string strItemDetails {
            get {
                return ResourceManager.GetString("strItemDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strJpegExtension.
        /// </summary>
        public static string strJpegExtension {
            get {
                return ResourceManager.GetString("strJpegExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strJpegFile.
        /// </summary>
        public static string strJpegFile {
            get {
                return ResourceManager.GetString("strJpegFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strLayerWord.
        /// </summary>
        public static string strLayerWord {
            get {
                return ResourceManager.GetString("strLayerWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strLinesSuffix.
        /// </summary>
        public static string strLinesSuffix {
            get {
                return ResourceManager.GetString("strLinesSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strListSizeMismatch.
        /// </summary>
        public static string strListSizeMismatch {
            get {
                return ResourceManager.GetString("strListSizeMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strLogOutBefore.
        /// </summary>
        public static string strLogOutBefore {
            get {
                return ResourceManager.GetString("strLogOutBefore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strMeasurementMove.
        /// </summary>
        public static string strMeasurementMove {
            get {
                return ResourceManager.GetString("strMeasurementMove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strMeasurementNameFormat3.
        /// </summary>
        public static string strMeasurementNameFormat3 {
            get {
                return ResourceManager.GetString("strMeasurementNameFormat3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strModelNotFoundX.
        /// </summary>
        public static string strModelNotFoundX {
            get {
                return ResourceManager.GetString("strModelNotFoundX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNoCategory.
        /// </summary>
        public static string strNoCategory {
            get {
                return ResourceManager.GetString("strNoCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strNotAvailable.
        /// </summary>
        public static string strNotAvailable {
            get {
                return ResourceManager.GetString("strNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoId.
        /// </summary>
        public static string strPanoId {
            get {
                return ResourceManager.GetString("strPanoId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaExportFailed.
        /// </summary>
        public static string strPanoramaExportFailed {
            get {
                return ResourceManager.GetString("strPanoramaExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaImageMarkerLayerName.
        /// </summary>
        public static string strPanoramaImageMarkerLayerName {
            get {
                return ResourceManager.GetString("strPanoramaImageMarkerLayerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaModelConcealmentConfigurationFormClosed.
        /// </summary>
        public static string strPanoramaModelConcealmentConfigurationFormClosed {
            get {
                return ResourceManager.GetString("strPanoramaModelConcealmentConfigurationFormClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaModelConcealmentConfigurationFormPictures.
        /// </summary>
        public static string strPanoramaModelConcealmentConfigurationFormPictures {
            get {
                return ResourceManager.GetString("strPanoramaModelConcealmentConfigurationFormPictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaModelConcealmentConfigurationFormTo.
        /// </summary>
        public static string strPanoramaModelConcealmentConfigurationFormTo {
            get {
                return ResourceManager.GetString("strPanoramaModelConcealmentConfigurationFormTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaToolNodeProperties.
        /// </summary>
        public static string strPanoramaToolNodeProperties {
            get {
                return ResourceManager.GetString("strPanoramaToolNodeProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPanoramaTypeExtra.
        /// </summary>
        public static string strPanoramaTypeExtra {
            get {
                return ResourceManager.GetString("strPanoramaTypeExtra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPleaseEnterLogin.
        /// </summary>
        public static string strPleaseEnterLogin {
            get {
                return ResourceManager.GetString("strPleaseEnterLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPngExtension.
        /// </summary>
        public static string strPngExtension {
            get {
                return ResourceManager.GetString("strPngExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPngFile.
        /// </summary>
        public static string strPngFile {
            get {
                return ResourceManager.GetString("strPngFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPointsSuffix.
        /// </summary>
        public static string strPointsSuffix {
            get {
                return ResourceManager.GetString("strPointsSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPolygon.
        /// </summary>
        public static string strPolygon {
            get {
                return ResourceManager.GetString("strPolygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPolygonsSuffix.
        /// </summary>
        public static string strPolygonsSuffix {
            get {
                return ResourceManager.GetString("strPolygonsSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPrecachingFailed.
        /// </summary>
        public static string strPrecachingFailed {
            get {
                return ResourceManager.GetString("strPrecachingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPrintTempFilename.
        /// </summary>
        public static string strPrintTempFilename {
            get {
                return ResourceManager.GetString("strPrintTempFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strPrintTempSubdir.
        /// </summary>
        public static string strPrintTempSubdir {
            get {
                return ResourceManager.GetString("strPrintTempSubdir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strProblemInitializingMap.
        /// </summary>
        public static string strProblemInitializingMap {
            get {
                return ResourceManager.GetString("strProblemInitializingMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strProjectLoadFailed.
        /// </summary>
        public static string strProjectLoadFailed {
            get {
                return ResourceManager.GetString("strProjectLoadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strProjectNotFoundX.
        /// </summary>
        public static string strProjectNotFoundX {
            get {
                return ResourceManager.GetString("strProjectNotFoundX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strRow.
        /// </summary>
        public static string strRow {
            get {
                return ResourceManager.GetString("strRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strScreenshotOperationCompleted.
        /// </summary>
        public static string strScreenshotOperationCompleted {
            get {
                return ResourceManager.GetString("strScreenshotOperationCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strScreenshotOperationCompletedAutoSave.
        /// </summary>
        public static string strScreenshotOperationCompletedAutoSave {
            get {
                return ResourceManager.GetString("strScreenshotOperationCompletedAutoSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strShapes.
        /// </summary>
        public static string strShapes {
            get {
                return ResourceManager.GetString("strShapes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSingleImages.
        /// </summary>
        public static string strSingleImages {
            get {
                return ResourceManager.GetString("strSingleImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strStartExport.
        /// </summary>
        public static string strStartExport {
            get {
                return ResourceManager.GetString("strStartExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strStartTyping.
        /// </summary>
        public static string strStartTyping {
            get {
                return ResourceManager.GetString("strStartTyping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strSurfaceProfilerCategory.
        /// </summary>
        public static string strSurfaceProfilerCategory {
            get {
                return ResourceManager.GetString("strSurfaceProfilerCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strTooltip.
        /// </summary>
        public static string strTooltip {
            get {
                return ResourceManager.GetString("strTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strUcs2le.
        /// </summary>
        public static string strUcs2le {
            get {
                return ResourceManager.GetString("strUcs2le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strUnsupportedOrCorruptedFile.
        /// </summary>
        public static string strUnsupportedOrCorruptedFile {
            get {
                return ResourceManager.GetString("strUnsupportedOrCorruptedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strUtf8.
        /// </summary>
        public static string strUtf8 {
            get {
                return ResourceManager.GetString("strUtf8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strVectorPointOgrCommand_x.
        /// </summary>
        public static string strVectorPointOgrCommand_x {
            get {
                return ResourceManager.GetString("strVectorPointOgrCommand_x", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWin1250.
        /// </summary>
        public static string strWin1250 {
            get {
                return ResourceManager.GetString("strWin1250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWin1251.
        /// </summary>
        public static string strWin1251 {
            get {
                return ResourceManager.GetString("strWin1251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWin1252.
        /// </summary>
        public static string strWin1252 {
            get {
                return ResourceManager.GetString("strWin1252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWmsDataError.
        /// </summary>
        public static string strWmsDataError {
            get {
                return ResourceManager.GetString("strWmsDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWmsDataError2.
        /// </summary>
        public static string strWmsDataError2 {
            get {
                return ResourceManager.GetString("strWmsDataError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWmsDataErrorBadCrs.
        /// </summary>
        public static string strWmsDataErrorBadCrs {
            get {
                return ResourceManager.GetString("strWmsDataErrorBadCrs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWmsNotAccessible.
        /// </summary>
        public static string strWmsNotAccessible {
            get {
                return ResourceManager.GetString("strWmsNotAccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strWrongRecordsCount.
        /// </summary>
        public static string strWrongRecordsCount {
            get {
                return ResourceManager.GetString("strWrongRecordsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strAddressToolCaption.
        /// </summary>
        public static string strAddressToolCaption {
            get {
                return ResourceManager.GetString("strAddressToolCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strAddressToolDescription.
        /// </summary>
        public static string strAddressToolDescription {
            get {
                return ResourceManager.GetString("strAddressToolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to strImageLocationCaption.
        /// </summary>
        public static string strImageLocationCaption {
            get {
                return ResourceManager.GetString("strImageLocationCaption", resourceCulture);
            }
        }
    }
}
