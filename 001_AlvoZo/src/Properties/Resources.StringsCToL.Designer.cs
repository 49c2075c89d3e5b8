namespace AlvoZo.Properties {
    public partial class Resources {
        
        public static string strConditionCracks {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionCracks", resourceCulture);
            }
        }
        
        public static string strConditionLaneGrooves {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionLaneGrooves", resourceCulture);
            }
        }
        
        public static string strConditionMends {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionMends", resourceCulture);
            }
        }
        
        public static string strConditionNoteNew1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionNoteNew1", resourceCulture);
            }
        }
        
        public static string strConditionNoteNew2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionNoteNew2", resourceCulture);
            }
        }
        
        public static string strConditionNoteOld1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionNoteOld1", resourceCulture);
            }
        }
        
        public static string strConditionNoteOld2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionNoteOld2", resourceCulture);
            }
        }
        
        public static string strConditionOriginal {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionOriginal", resourceCulture);
            }
        }
        
        public static string strConditionRenovated {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionRenovated", resourceCulture);
            }
        }
        
        public static string strConditionScreenshots {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionScreenshots", resourceCulture);
            }
        }
        
        public static string strConditionStatus {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionStatus", resourceCulture);
            }
        }
        
        public static string strConditionSurface {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionSurface", resourceCulture);
            }
        }
        
        public static string strConditionSurfaceDamage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strConditionSurfaceDamage", resourceCulture);
            }
        }
        
        public static string strContext {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strContext", resourceCulture);
            }
        }
        
        public static string strCoordinateAttributeMappingMissing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strCoordinateAttributeMappingMissing", resourceCulture);
            }
        }
        
        public static string strCoordinateOffset {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strCoordinateOffset", resourceCulture);
            }
        }
        
        public static string strCoordinates {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strCoordinates", resourceCulture);
            }
        }
        
        public static string strCpcFileFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strCpcFileFilter", resourceCulture);
            }
        }
        
        public static string strCsvFileFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strCsvFileFilter", resourceCulture);
            }
        }
        
        public static string strDatabase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDatabase", resourceCulture);
            }
        }
        
        public static string strDatabaseFileFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDatabaseFileFilter", resourceCulture);
            }
        }
        
        public static string strDebugInfoCollected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDebugInfoCollected", resourceCulture);
            }
        }
        
        public static string strDeleteAllObjects {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteAllObjects", resourceCulture);
            }
        }
        
        public static string strDeleteAllObjectsQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteAllObjectsQuestion", resourceCulture);
            }
        }
        
        public static string strDeleteCategory {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteCategory", resourceCulture);
            }
        }
        
        public static string strDeleteCategoryQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteCategoryQuestion", resourceCulture);
            }
        }
        
        public static string strDeleteFieldQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteFieldQuestion", resourceCulture);
            }
        }
        
        public static string strDeleteFieldTitle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteFieldTitle", resourceCulture);
            }
        }
        
        public static string strDeleteLayerQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteLayerQuestion", resourceCulture);
            }
        }
        
        public static string strDeleteLayerTitle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteLayerTitle", resourceCulture);
            }
        }
        
        public static string strDeleteObjectQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteObjectQuestion", resourceCulture);
            }
        }
        
        public static string strDeleteObjectTitle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDeleteObjectTitle", resourceCulture);
            }
        }
        
        public static string strDiagramSaved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDiagramSaved", resourceCulture);
            }
        }
        
        public static string strDimensions {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDimensions", resourceCulture);
            }
        }
        
        public static string strDisabled {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDisabled", resourceCulture);
            }
        }
        
        public static string strDockStatesReset {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDockStatesReset", resourceCulture);
            }
        }
        
        public static string strDxfFileFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strDxfFileFilter", resourceCulture);
            }
        }
        
        public static string strEditFormImageHint {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strEditFormImageHint", resourceCulture);
            }
        }
        
        public static string strEntityConnectionLayerNotFound {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strEntityConnectionLayerNotFound", resourceCulture);
            }
        }
        
        public static string strError {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        public static string strExpiration {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strExpiration", resourceCulture);
            }
        }
        
        public static string strExportFinishedWithWarnings {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strExportFinishedWithWarnings", resourceCulture);
            }
        }
        
        public static string strExporting {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strExporting", resourceCulture);
            }
        }
        
        public static string strExportInitializationFailed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strExportInitializationFailed", resourceCulture);
            }
        }
        
        public static string strExportProcessFinished {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strExportProcessFinished", resourceCulture);
            }
        }
        
        public static string strExtractionFinished {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strExtractionFinished", resourceCulture);
            }
        }
        
        public static string strFailed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFailed", resourceCulture);
            }
        }
        
        public static string strFavorites {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFavorites", resourceCulture);
            }
        }
        
        public static string strFeatureLayerCreationFailed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFeatureLayerCreationFailed", resourceCulture);
            }
        }
        
        public static string strFeatureLocked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFeatureLocked", resourceCulture);
            }
        }
        
        public static string strFeatureNotEditable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFeatureNotEditable", resourceCulture);
            }
        }
        
        public static string strFeatures {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFeatures", resourceCulture);
            }
        }
        
        public static string strFeatureUnlocked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFeatureUnlocked", resourceCulture);
            }
        }
        
        public static string strFieldFormAutomaticFill {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFieldFormAutomaticFill", resourceCulture);
            }
        }
        
        public static string strFieldFormAutomaticFillQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFieldFormAutomaticFillQuestion", resourceCulture);
            }
        }
        
        public static string strFilePath {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFilePath", resourceCulture);
            }
        }
        
        public static string strFilterFactor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFilterFactor", resourceCulture);
            }
        }
        
        public static string strFilterFactorTitle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFilterFactorTitle", resourceCulture);
            }
        }
        
        public static string strFinished {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strFinished", resourceCulture);
            }
        }
        
        public static string strGeoImageFileFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strGeoImageFileFilter", resourceCulture);
            }
        }
        
        public static string strGeometryOutOfBoundsWarning {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strGeometryOutOfBoundsWarning", resourceCulture);
            }
        }
        
        public static string strGeometryTypeNotAllowed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strGeometryTypeNotAllowed", resourceCulture);
            }
        }
        
        public static string strHeightDifference {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strHeightDifference", resourceCulture);
            }
        }
        
        public static string strHeightInMeters {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strHeightInMeters", resourceCulture);
            }
        }
        
        public static string strId {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strId", resourceCulture);
            }
        }
        
        public static string strIdAttributeNotFound {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strIdAttributeNotFound", resourceCulture);
            }
        }
        
        public static string strImageFilefilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strImageFilefilter", resourceCulture);
            }
        }
        
        public static string strIncompatiblePathWarning {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strIncompatiblePathWarning", resourceCulture);
            }
        }
        
        public static string strInputError {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInputError", resourceCulture);
            }
        }
        
        public static string strInternetAvailable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInternetAvailable", resourceCulture);
            }
        }
        
        public static string strInternetNotAvailable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInternetNotAvailable", resourceCulture);
            }
        }
        
        public static string strInvalid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalid", resourceCulture);
            }
        }
        
        public static string strInvalidImageIndex {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalidImageIndex", resourceCulture);
            }
        }
        
        public static string strInvalidModelPath {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalidModelPath", resourceCulture);
            }
        }
        
        public static string strInvalidModelPathEx {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalidModelPathEx", resourceCulture);
            }
        }
        
        public static string strInvalidName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalidName", resourceCulture);
            }
        }
        
        public static string strInvalidTileDatabase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalidTileDatabase", resourceCulture);
            }
        }
        
        public static string strInvalidUri {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvalidUri", resourceCulture);
            }
        }
        
        public static string strInvisibleLayerMappingWarning {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strInvisibleLayerMappingWarning", resourceCulture);
            }
        }
        
        public static string strJpegFileFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strJpegFileFilter", resourceCulture);
            }
        }
        
        public static string strLabel3dPdfExport {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strLabel3dPdfExport", resourceCulture);
            }
        }
        
        public static string strLabelAddressServices {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strLabelAddressServices", resourceCulture);
            }
        }
        
        public static string strLabelCamera {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strLabelCamera", resourceCulture);
            }
        }
        
        public static string strLabelCloudExport {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strLabelCloudExport", resourceCulture);
            }
        }
        
        public static string strLabelColorLegend {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strLabelColorLegend", resourceCulture);
            }
        }
        
        public static string strLabelExtraction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("strLabelExtraction", resourceCulture);
            }
        }
    }
}
