namespace AlvoZo.Properties {
    public partial class Resources {

        public static string strLabelFavorites {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18048), resourceCulture);
            }
        }
        
        public static string strLabelMap {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18086), resourceCulture);
            }
        }
        
        public static string strLabelMeasuring {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18112), resourceCulture);
            }
        }
        
        public static string strLabelMultiScreen {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18150), resourceCulture);
            }
        }
        
        public static string strLabelObjectProperties {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18192), resourceCulture);
            }
        }
        
        public static string strLabelObjects {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18244), resourceCulture);
            }
        }
        
        public static string strLabelPanorama {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18278), resourceCulture);
            }
        }
        
        public static string strLabelPanoramaCorrection {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18314), resourceCulture);
            }
        }
        
        public static string strLabelPointcloud {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18370), resourceCulture);
            }
        }
        
        public static string strLabelProfiler {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18410), resourceCulture);
            }
        }
        
        public static string strLabelRegions {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18446), resourceCulture);
            }
        }
        
        public static string strLabels {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18480), resourceCulture);
            }
        }
        
        public static string strLabelTerrain {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18502), resourceCulture);
            }
        }
        
        public static string strLabelVectorData {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18536), resourceCulture);
            }
        }
        
        public static string strLabelVolumeCalculation {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18576), resourceCulture);
            }
        }
        
        public static string strLabelXray {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18630), resourceCulture);
            }
        }
        
        public static string strLandscapeFormat {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18658), resourceCulture);
            }
        }
        
        public static string strLargeBackupWarning {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18698), resourceCulture);
            }
        }
        
        public static string strLasFileFilter {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18744), resourceCulture);
            }
        }
        
        public static string strLayer {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18780), resourceCulture);
            }
        }
        
        public static string strLayoutVersionConflictQ {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18800), resourceCulture);
            }
        }
        
        public static string strLayoutVersionConflictT {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18854), resourceCulture);
            }
        }
        
        public static string strLength {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18908), resourceCulture);
            }
        }
        
        public static string strLengthInKm {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18930), resourceCulture);
            }
        }
        
        public static string strLicenseFileFilter {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(18960), resourceCulture);
            }
        }
        
        public static string strLoading {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19004), resourceCulture);
            }
        }
        
        public static string strLocationCopied {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19028), resourceCulture);
            }
        }
        
        public static string strMandatoryAttributeMissing {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19066), resourceCulture);
            }
        }
        
        public static string strMappingAlreadyExists {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19126), resourceCulture);
            }
        }
        
        public static string strMappVersionHint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19176), resourceCulture);
            }
        }
        
        public static string strMapScreenshotRegionHint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19216), resourceCulture);
            }
        }
        
        public static string strMeasure {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19272), resourceCulture);
            }
        }
        
        public static string strMeasurementArea {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19296), resourceCulture);
            }
        }
        
        public static string strMeasurementCircle {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19336), resourceCulture);
            }
        }
        
        public static string strMeasurementClosedLine {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19380), resourceCulture);
            }
        }
        
        public static string strMeasurementDistance {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19432), resourceCulture);
            }
        }
        
        public static string strMeasurementHeight {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19480), resourceCulture);
            }
        }
        
        public static string strMeasurementOffsetPoint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19524), resourceCulture);
            }
        }
        
        public static string strMeasurementOrientedPoint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19578), resourceCulture);
            }
        }
        
        public static string strMeasurementOrthogonalDistance {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19636), resourceCulture);
            }
        }
        
        public static string strMeasurementOrthogonalMinMax {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19704), resourceCulture);
            }
        }
        
        public static string strMeasurementPath {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19768), resourceCulture);
            }
        }
        
        public static string strMeasurementPlumbedDistance {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19808), resourceCulture);
            }
        }
        
        public static string strMeasurementPlumbedPoint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19870), resourceCulture);
            }
        }
        
        public static string strMeasurementPoint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19926), resourceCulture);
            }
        }
        
        public static string strMeasurementPoints {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(19968), resourceCulture);
            }
        }
        
        public static string strMeasurementRadialPoint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20012), resourceCulture);
            }
        }
        
        public static string strMeasurementRectangle {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20066), resourceCulture);
            }
        }
        
        public static string strMeasurements {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20116), resourceCulture);
            }
        }
        
        public static string strMeshFileFilter {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20150), resourceCulture);
            }
        }
        
        public static string strMetadataSaved {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20188), resourceCulture);
            }
        }
        
        public static string strMetadataSavingError {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20224), resourceCulture);
            }
        }
        
        public static string strMissingInput {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20272), resourceCulture);
            }
        }
        
        public static string strModelFileFilter {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20306), resourceCulture);
            }
        }
        
        public static string strModelLoadingFailed {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20346), resourceCulture);
            }
        }
        
        public static string strNameAlreadyInUse {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20392), resourceCulture);
            }
        }
        
        public static string strNamePathMissing {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20434), resourceCulture);
            }
        }
        
        public static string strNavigationTargetNotFound {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20474), resourceCulture);
            }
        }
        
        public static string strNewMapRegionCaption {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20532), resourceCulture);
            }
        }
        
        public static string strNo {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20580), resourceCulture);
            }
        }
        
        public static string strNoActiveVectorLayer {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20594), resourceCulture);
            }
        }
        
        public static string strNoNameWaypoint {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20642), resourceCulture);
            }
        }
        
        public static string strNone {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20680), resourceCulture);
            }
        }
        
        public static string strNoSearchResults {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20698), resourceCulture);
            }
        }
        
        public static string strNoSelection {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20738), resourceCulture);
            }
        }
        
        public static string strNoSymbolSelected {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20770), resourceCulture);
            }
        }
        
        public static string strNotAssociated {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20812), resourceCulture);
            }
        }
        
        public static string strNotFound {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20848), resourceCulture);
            }
        }
        
        public static string strNotificationExportRegionSelection {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20874), resourceCulture);
            }
        }
        
        public static string strNotificationMeasurementOrientationDragStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(20950), resourceCulture);
            }
        }
        
        public static string strNotificationMeasurementOrientationEditStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21050), resourceCulture);
            }
        }
        
        public static string strNotificationMeasurementPositionDragStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21150), resourceCulture);
            }
        }
        
        public static string strNotificationMeasurementPositionEditStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21244), resourceCulture);
            }
        }
        
        public static string strNotificationMeasurementSegmentEditStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21338), resourceCulture);
            }
        }
        
        public static string strNotificationMeasurementSplitEditStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21430), resourceCulture);
            }
        }
        
        public static string strNotificationMeasuringStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21518), resourceCulture);
            }
        }
        
        public static string strNotificationModelSegmentConcealmentStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21584), resourceCulture);
            }
        }
        
        public static string strNotificationObjectLinePlacement {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21678), resourceCulture);
            }
        }
        
        public static string strNotificationObjectManualPlacement {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21750), resourceCulture);
            }
        }
        
        public static string strNotificationObjectPointPlacement {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21826), resourceCulture);
            }
        }
        
        public static string strNotificationPanoramaExtractionStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21900), resourceCulture);
            }
        }
        
        public static string strNotificationRegionBoxEditingStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(21984), resourceCulture);
            }
        }
        
        public static string strNotificationVectorConnectionStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(22064), resourceCulture);
            }
        }
        
        public static string strNotificationVectorLayerSelected {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(22144), resourceCulture);
            }
        }
        
        public static string strNotificationVectorLineMergeStarted {
            get {
                return ResourceManager.GetString(StringProtection.StringTable.Get(22216), resourceCulture);
            }
        }
    }
}
