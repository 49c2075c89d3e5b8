namespace AlvoZo.Properties {
    public partial class Resources {
        
        public static string strProjectLoadingFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strProjectLoadingFailed", resourceCulture);
            }
        }
        public static string strProjectModelLoadingFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strProjectModelLoadingFailed", resourceCulture);
            }
        }
        public static string strProjectProperties {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strProjectProperties", resourceCulture);
            }
        }
        public static string strProjectSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strProjectSaved", resourceCulture);
            }
        }
        public static string strProjectSaveRequired {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strProjectSaveRequired", resourceCulture);
            }
        }
        public static string strProjectSaveRequiredSaveNow {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strProjectSaveRequiredSaveNow", resourceCulture);
            }
        }
        public static string strRadiusComputationFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRadiusComputationFailed", resourceCulture);
            }
        }
        public static string strRegion {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRegion", resourceCulture);
            }
        }
        public static string strRegionArea {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRegionArea", resourceCulture);
            }
        }
        public static string strRegionBox {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRegionBox", resourceCulture);
            }
        }
        public static string strRegionImportDone {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRegionImportDone", resourceCulture);
            }
        }
        public static string strRegionImportFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRegionImportFailed", resourceCulture);
            }
        }
        public static string strRegions {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRegions", resourceCulture);
            }
        }
        public static string strReplaceFileQuestion {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strReplaceFileQuestion", resourceCulture);
            }
        }
        public static string strReplaceFileTitle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strReplaceFileTitle", resourceCulture);
            }
        }
        public static string strReplaceProfilePathQuestion {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strReplaceProfilePathQuestion", resourceCulture);
            }
        }
        public static string strRestartRequired {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strRestartRequired", resourceCulture);
            }
        }
        public static string strSaveChangesQuestion {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSaveChangesQuestion", resourceCulture);
            }
        }
        public static string strScreenshotFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strScreenshotFailed", resourceCulture);
            }
        }
        public static string strScreenshotFinished {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strScreenshotFinished", resourceCulture);
            }
        }
        public static string strSearch {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSearch", resourceCulture);
            }
        }
        public static string strSegment {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSegment", resourceCulture);
            }
        }
        public static string strSelected {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSelected", resourceCulture);
            }
        }
        public static string strSelectedMeasurementsSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSelectedMeasurementsSaved", resourceCulture);
            }
        }
        public static string strSet {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSet", resourceCulture);
            }
        }
        public static string strShapeExportRestrictionHint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strShapeExportRestrictionHint", resourceCulture);
            }
        }
        public static string strShapeFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strShapeFileFilter", resourceCulture);
            }
        }
        public static string strSkpApplicationMissingHint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSkpApplicationMissingHint", resourceCulture);
            }
        }
        public static string strSkpExporterInitializationFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSkpExporterInitializationFailed", resourceCulture);
            }
        }
        public static string strSkpFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSkpFileFilter", resourceCulture);
            }
        }
        public static string strSlope {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSlope", resourceCulture);
            }
        }
        public static string strSolutionFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSolutionFileFilter", resourceCulture);
            }
        }
        public static string strSpatialDataImportFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSpatialDataImportFailed", resourceCulture);
            }
        }
        public static string strSridNotSupported {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSridNotSupported", resourceCulture);
            }
        }
        public static string strStart {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strStart", resourceCulture);
            }
        }
        public static string strStitchingFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strStitchingFileFilter", resourceCulture);
            }
        }
        public static string strStitchingNotSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strStitchingNotSaved", resourceCulture);
            }
        }
        public static string strStitchingSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strStitchingSaved", resourceCulture);
            }
        }
        public static string strStop {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strStop", resourceCulture);
            }
        }
        public static string strSuccess {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSuccess", resourceCulture);
            }
        }
        public static string strSurfaceProfile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSurfaceProfile", resourceCulture);
            }
        }
        public static string strSurfaceProfileDiagram {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSurfaceProfileDiagram", resourceCulture);
            }
        }
        public static string strSurfaceProfileReference {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strSurfaceProfileReference", resourceCulture);
            }
        }
        public static string strTextFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strTextFileFilter", resourceCulture);
            }
        }
        public static string strTextVectorImportFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strTextVectorImportFileFilter", resourceCulture);
            }
        }
        public static string strTileDatabaseFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strTileDatabaseFilter", resourceCulture);
            }
        }
        public static string strTimestamp {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strTimestamp", resourceCulture);
            }
        }
        public static string strToolNotFound {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strToolNotFound", resourceCulture);
            }
        }
        public static string strToolPositionRestorationError {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strToolPositionRestorationError", resourceCulture);
            }
        }
        public static string strTooltipRange {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strTooltipRange", resourceCulture);
            }
        }
        public static string strTooltipZoom {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strTooltipZoom", resourceCulture);
            }
        }
        public static string strType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strType", resourceCulture);
            }
        }
        public static string strUndo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUndo", resourceCulture);
            }
        }
        public static string strUnlicensed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnlicensed", resourceCulture);
            }
        }
        public static string strUnlicensedHint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnlicensedHint", resourceCulture);
            }
        }
        public static string strUnlicensedPdfHint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnlicensedPdfHint", resourceCulture);
            }
        }
        public static string strUnlicensedRestrictionfHint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnlicensedRestrictionfHint", resourceCulture);
            }
        }
        public static string strUnlicensedUsage {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnlicensedUsage", resourceCulture);
            }
        }
        public static string strUnlimited {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnlimited", resourceCulture);
            }
        }
        public static string strUnnamed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnnamed", resourceCulture);
            }
        }
        public static string strUnsavedChanges {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnsavedChanges", resourceCulture);
            }
        }
        public static string strUnsupportExportFormat {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUnsupportExportFormat", resourceCulture);
            }
        }
        public static string strUpdating {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUpdating", resourceCulture);
            }
        }
        public static string strUsageHints {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strUsageHints", resourceCulture);
            }
        }
        public static string strVectorDataParsedSucessfully {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVectorDataParsedSucessfully", resourceCulture);
            }
        }
        public static string strVectorDataSplitFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVectorDataSplitFailed", resourceCulture);
            }
        }
        public static string strVectorImportFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVectorImportFileFilter", resourceCulture);
            }
        }
        public static string strVectorJoinMultiResult {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVectorJoinMultiResult", resourceCulture);
            }
        }
        public static string strVectorLayerModificationFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVectorLayerModificationFailed", resourceCulture);
            }
        }
        public static string strVectorLayerNoAddressField {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVectorLayerNoAddressField", resourceCulture);
            }
        }
        public static string strVersionHints {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVersionHints", resourceCulture);
            }
        }
        public static string strViewSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strViewSaved", resourceCulture);
            }
        }
        public static string strVisible {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVisible", resourceCulture);
            }
        }
        public static string strVmEnvironmentHint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVmEnvironmentHint", resourceCulture);
            }
        }
        public static string strVolume {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strVolume", resourceCulture);
            }
        }
        public static string strWarning {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }
        public static string strWfs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strWfs", resourceCulture);
            }
        }
        public static string strWmsAddressRequired {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strWmsAddressRequired", resourceCulture);
            }
        }
        public static string strXlsFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strXlsFileFilter", resourceCulture);
            }
        }
        public static string strXmlFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strXmlFileFilter", resourceCulture);
            }
        }
        public static string strXyzFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strXyzFileFilter", resourceCulture);
            }
        }
        public static string strYaw {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strYaw", resourceCulture);
            }
        }
        public static string strYes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strYes", resourceCulture);
            }
        }
        public static string strZipFileFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strZipFileFilter", resourceCulture);
            }
        }
    }
}
