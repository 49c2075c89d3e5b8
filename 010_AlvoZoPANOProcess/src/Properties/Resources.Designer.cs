namespace AlvoZo.PANOProcess.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlvoZo.PANOProcess.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BuildDate {
            get {
                return ResourceManager.GetString("BuildDate", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon icoGearNew {
            get {
                object obj = ResourceManager.GetObject("icoGearNew", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon icoGears {
            get {
                object obj = ResourceManager.GetObject("icoGears", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgAbout16 {
            get {
                object obj = ResourceManager.GetObject("imgAbout16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgAddCloud16 {
            get {
                object obj = ResourceManager.GetObject("imgAddCloud16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap imgAddMesh16 {
            get {
                object obj = ResourceManager.GetObject("imgAddMesh16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgAddress16 {
            get {
                object obj = ResourceManager.GetObject("imgAddress16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgAddTerrain16 {
            get {
                object obj = ResourceManager.GetObject("imgAddTerrain16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgApplicationNew16 {
            get {
                object obj = ResourceManager.GetObject("imgApplicationNew16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgDisk16 {
            get {
                object obj = ResourceManager.GetObject("imgDisk16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgDocumentAdd16 {
            get {
                object obj = ResourceManager.GetObject("imgDocumentAdd16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgExit16 {
            get {
                object obj = ResourceManager.GetObject("imgExit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgFolderAdd16 {
            get {
                object obj = ResourceManager.GetObject("imgFolderAdd16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgForbidden16 {
            get {
                object obj = ResourceManager.GetObject("imgForbidden16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgForbidden48 {
            get {
                object obj = ResourceManager.GetObject("imgForbidden48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgGearNew16 {
            get {
                object obj = ResourceManager.GetObject("imgGearNew16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgHelp16 {
            get {
                object obj = ResourceManager.GetObject("imgHelp16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgMailForward16 {
            get {
                object obj = ResourceManager.GetObject("imgMailForward16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgMeasurementArea16 {
            get {
                object obj = ResourceManager.GetObject("imgMeasurementArea16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap imgMovement16 {
            get {
                object obj = ResourceManager.GetObject("imgMovement16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgNavigateMinus16 {
            get {
                object obj = ResourceManager.GetObject("imgNavigateMinus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgNavigatePlus16 {
            get {
                object obj = ResourceManager.GetObject("imgNavigatePlus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgNavigatePlusPlus16 {
            get {
                object obj = ResourceManager.GetObject("imgNavigatePlusPlus16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgNote16 {
            get {
                object obj = ResourceManager.GetObject("imgNote16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap imgPdf16 {
            get {
                object obj = ResourceManager.GetObject("imgPdf16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgRegion16 {
            get {
                object obj = ResourceManager.GetObject("imgRegion16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgRegionImport16 {
            get {
                object obj = ResourceManager.GetObject("imgRegionImport16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgWarning16 {
            get {
                object obj = ResourceManager.GetObject("imgWarning16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imgWarning32 {
            get {
                object obj = ResourceManager.GetObject("imgWarning32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string JsonFilsFilter {
            get {
                return ResourceManager.GetString("JsonFilsFilter", resourceCulture);
            }
        }
        
        internal static string MsgNotPossibleToCreateGlowEffect {
            get {
                return ResourceManager.GetString("MsgNotPossibleToCreateGlowEffect", resourceCulture);
            }
        }
        
        internal static string SpecifyInput {
            get {
                return ResourceManager.GetString("SpecifyInput", resourceCulture);
            }
        }
        
        internal static string XYZFileReadFrom {
            get {
                return ResourceManager.GetString("XYZFileReadFrom", resourceCulture);
            }
        }
        
        internal static string XYZFileWrittenTo {
            get {
                return ResourceManager.GetString("XYZFileWrittenTo", resourceCulture);
            }
        }
        
        internal static string XYZFilesFilter {
            get {
                return ResourceManager.GetString("XYZFilesFilter", resourceCulture);
            }
        }
        
        internal static string strButtonDelete {
            get {
                return ResourceManager.GetString("strButtonDelete", resourceCulture);
            }
        }
        
        internal static string strButtonDiscard {
            get {
                return ResourceManager.GetString("strButtonDiscard", resourceCulture);
            }
        }
        
        internal static string strButtonNo {
            get {
                return ResourceManager.GetString("strButtonNo", resourceCulture);
            }
        }
        
        internal static string strButtonRetry {
            get {
                return ResourceManager.GetString("strButtonRetry", resourceCulture);
            }
        }
        
        internal static string strButtonYes {
            get {
                return ResourceManager.GetString("strButtonYes", resourceCulture);
            }
        }
        
        internal static string strCancelled {
            get {
                return ResourceManager.GetString("strCancelled", resourceCulture);
            }
        }
        
        internal static string strClose {
            get {
                return ResourceManager.GetString("strClose", resourceCulture);
            }
        }
        
        internal static string strCubeTilerError {
            get {
                return ResourceManager.GetString("strCubeTilerError", resourceCulture);
            }
        }
        
        internal static string strDeleteDirContent {
            get {
                return ResourceManager.GetString("strDeleteDirContent", resourceCulture);
            }
        }
        
        internal static string strDeleteDirHeading {
            get {
                return ResourceManager.GetString("strDeleteDirHeading", resourceCulture);
            }
        }
        
        internal static string strDoingWork {
            get {
                return ResourceManager.GetString("strDoingWork", resourceCulture);
            }
        }
        
        internal static string strInformation {
            get {
                return ResourceManager.GetString("strInformation", resourceCulture);
            }
        }
        
        internal static string strInformationSucceeded {
            get {
                return ResourceManager.GetString("strInformationSucceeded", resourceCulture);
            }
        }
        
        internal static string strNoSridDefined {
            get {
                return ResourceManager.GetString("strNoSridDefined", resourceCulture);
            }
        }
        
        internal static string strNoTimestampInformationAvailable {
            get {
                return ResourceManager.GetString("strNoTimestampInformationAvailable", resourceCulture);
            }
        }
        
        internal static string strPcOutputFolderExists {
            get {
                return ResourceManager.GetString("strPcOutputFolderExists", resourceCulture);
            }
        }
        
        internal static string strQuestion {
            get {
                return ResourceManager.GetString("strQuestion", resourceCulture);
            }
        }
        
        internal static string strTaskRunningQuestion {
            get {
                return ResourceManager.GetString("strTaskRunningQuestion", resourceCulture);
            }
        }
        
        internal static string strWarning2 {
            get {
                return ResourceManager.GetString("strWarning2", resourceCulture);
            }
        }
        
        internal static string strXYZFileErrorOccurred {
            get {
                return ResourceManager.GetString("strXYZFileErrorOccurred", resourceCulture);
            }
        }
        
        internal static string strAbortQuestion {
            get {
                return ResourceManager.GetString("strAbortQuestion", resourceCulture);
            }
        }
        
        internal static string strAbortTitle {
            get {
                return ResourceManager.GetString("strAbortTitle", resourceCulture);
            }
        }
        
        internal static string strArea {
            get {
                return ResourceManager.GetString("strArea", resourceCulture);
            }
        }
        
        internal static string strCloudInputFileFilter {
            get {
                return ResourceManager.GetString("strCloudInputFileFilter", resourceCulture);
            }
        }
        
        internal static string strCoordinates {
            get {
                return ResourceManager.GetString("strCoordinates", resourceCulture);
            }
        }
        
        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        internal static string strEvaluationMode {
            get {
                return ResourceManager.GetString("strEvaluationMode", resourceCulture);
            }
        }
        
        internal static string strEvaluationRestrictionInfo {
            get {
                return ResourceManager.GetString("strEvaluationRestrictionInfo", resourceCulture);
            }
        }
        
        internal static string strFinished {
            get {
                return ResourceManager.GetString("strFinished", resourceCulture);
            }
        }
        
        internal static string strImportRegionWarning {
            get {
                return ResourceManager.GetString("strImportRegionWarning", resourceCulture);
            }
        }
        
        internal static string strIncompatiblePathWarning {
            get {
                return ResourceManager.GetString("strIncompatiblePathWarning", resourceCulture);
            }
        }
        
        internal static string strInputError {
            get {
                return ResourceManager.GetString("strInputError", resourceCulture);
            }
        }
        
        internal static string strInputPathMissing {
            get {
                return ResourceManager.GetString("strInputPathMissing", resourceCulture);
            }
        }
        
        internal static string strInvalidCoordinateSystem {
            get {
                return ResourceManager.GetString("strInvalidCoordinateSystem", resourceCulture);
            }
        }
        
        internal static string strMeshInputFileFilter {
            get {
                return ResourceManager.GetString("strMeshInputFileFilter", resourceCulture);
            }
        }
        
        internal static string strNoExitProcessStillActive {
            get {
                return ResourceManager.GetString("strNoExitProcessStillActive", resourceCulture);
            }
        }
        
        internal static string strOutputPathMissing {
            get {
                return ResourceManager.GetString("strOutputPathMissing", resourceCulture);
            }
        }
        
        internal static string strParsingResultCoordinateMismatchText {
            get {
                return ResourceManager.GetString("strParsingResultCoordinateMismatchText", resourceCulture);
            }
        }
        
        internal static string strParsingResultCoordinateMismatchTitle {
            get {
                return ResourceManager.GetString("strParsingResultCoordinateMismatchTitle", resourceCulture);
            }
        }
        
        internal static string strParsingResultNoErrorsDetectedText {
            get {
                return ResourceManager.GetString("strParsingResultNoErrorsDetectedText", resourceCulture);
            }
        }
        
        internal static string strParsingResultNoErrorsDetectedTitle {
            get {
                return ResourceManager.GetString("strParsingResultNoErrorsDetectedTitle", resourceCulture);
            }
        }
        
        internal static string strPreparsingInProgress {
            get {
                return ResourceManager.GetString("strPreparsingInProgress", resourceCulture);
            }
        }
        
        internal static string strShapeFileFilter {
            get {
                return ResourceManager.GetString("strShapeFileFilter", resourceCulture);
            }
        }
        
        internal static string strSridMissing {
            get {
                return ResourceManager.GetString("strSridMissing", resourceCulture);
            }
        }
        
        internal static string strTerrainInputFileFilter {
            get {
                return ResourceManager.GetString("strTerrainInputFileFilter", resourceCulture);
            }
        }
        
        internal static string strUnlicensed {
            get {
                return ResourceManager.GetString("strUnlicensed", resourceCulture);
            }
        }
        
        internal static string strUnlicensedRestrictionInfo {
            get {
                return ResourceManager.GetString("strUnlicensedRestrictionInfo", resourceCulture);
            }
        }
        
        internal static string strWarning {
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }
    }
}
