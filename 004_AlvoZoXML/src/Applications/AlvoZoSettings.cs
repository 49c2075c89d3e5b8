/*
 * Holds the application-wide user preferences (keyboard shortcuts, screenshot and export options,
 * startup hints, opt-out flags and recently used model and project lists) as one shared object
 * kept as XML in a per-user file. GetInstance reads that file on its first call and falls back to
 * the constructor defaults if reading fails in any way; every later call returns the same object.
 * Callers change properties directly and record recent files through AddModelMruEntry and
 * AddProjectMruEntry, which remove duplicates, cap each list at five entries and raise
 * MruListModified. Save drops entries with empty paths, writes the whole object back to the same
 * file and then adjusts the file's permissions, swallowing every error. The older plain-string
 * recent lists are folded into the named lists the first time those are read, so Save always
 * writes migrated lists.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using AlvoZo.Shared.Classes;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Properties;
using AlvoZo.XML.Tools;
using Shared.Assembly;
using Shared.Core;
using Yaowi.Common.Serialization;
using System.Diagnostics;
using System.Windows.Forms;

namespace AlvoZo.XML.Applications
{
    /// <summary>
    ///  Summary description for AlvoZoSettings.
    /// </summary>
    [Serializable]
    public class AlvoZoSettings
    {
        /// <summary>
        ///  Singleton
        /// </summary>
        private static AlvoZoSettings _instance;
        /// <summary>
        /// Built once, when the type is initialised, from the roaming AppData folder plus two
        /// folder names that Paths derives from the entry assembly. For example, values "A" and "B"
        /// give AppData\A\B\Config.dat. GetInstance and Save both use this path, so the file is
        /// always read from and written to the same place.
        /// </summary>
        private static readonly string SettingsPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Paths.GetAssemblyCompany(Assembly.GetEntryAssembly()), Paths.GetAssemblyProduct(Assembly.GetEntryAssembly()), "Config.dat");
        
        /// <summary>
        /// Creates the instance on the first call only. Any exception during reading is caught,
        /// including a missing file, malformed XML or an object of another type that makes the cast
        /// fail, and a default instance is built instead. After that _instance is non-null, so a
        /// bad file is not read again during this run, and the next Save overwrites it with the
        /// current values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AlvoZoSettings GetInstance()
        {
            if (_instance == null)
            {
                try
                {
                    using (XmlDeserializer xmlDeserializer = new XmlDeserializer())
                    {
                        _instance = (AlvoZoSettings)xmlDeserializer.Deserialize(SettingsPath);
                    }
                }
                catch (Exception)
                {
                    // Only this path guarantees that the constructor defaults apply; a successful
                    // read returns whatever values the file held.
                    _instance = new AlvoZoSettings();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Raised only by AddModelMruEntry and AddProjectMruEntry, after the list has been
        /// deduplicated and trimmed. Changes made directly through the list properties, the
        /// migration of legacy lists and the cleanup in Save do not raise it.
        /// </summary>
        public event EventHandler MruListModified;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlvoZoSettings()
        {                       
            AllowMultipleInstances = false;
            NextPanoramicImageShortcut = Keys.Right;
            PreviousPanoramicImageShortcut = Keys.Left;
            ExitPanoramicImageModeShortcut = Keys.X;
            StartMeasurementShortcut = Keys.M;
            StartFlashMeasurementShortcut = Keys.F;
            RepeatMeasurementShortcut = Keys.N;
            // The measurement types are stored as plain ints, so the enum value is cast here and
            // must be cast back wherever it is read.
            StartMeasurementType = (int)AlvoZo.Shared.Definitions.VRClient.MeasurementPositions.MeasureAlongLine;
            StartFlashMeasurementType = (int)AlvoZo.Shared.Definitions.VRClient.MeasurementPositions.MeasureAlongLine;
            CreateObjectShortcut = Keys.O;
            RepeatObjectShortcut = Keys.R;
            CreateObjectPosition = AlvoZoProject.ObjectInsertMode.AlongLine;
            // The object and feature types are int ids looked up by a name string, not enum
            // values.
            CreateObjectType = AlvoZoObject.GetStandardStructureId("Marker");
            CreateFeatureShortcut = Keys.K;
            RepeatFeatureShortcut = Keys.L;
            CreateFeatureType = AlvoZoFeature.GetStandardStructureId("twoPointLine");
            RefreshVectorDataShortcut = Keys.A;
            ScreenshotShortcut = Keys.B;
            AutoSaveProject = true;
            ObfuscationRadius = 20;
            BackupProjectsOnLoading = true;
            ScreenshotQuality = 90;
            // The chained assignment sets both sides to 2.
            ScreenshotWidthCm = ScreenshotHeightCm = 2;
            // The enum is qualified by its namespace so that the name binds to the
            // ScreenshotSizeMode type rather than to the property of the same name.
            ScreenshotSizeMode = Applications.ScreenshotSizeMode.Pixel;
            LastScreenshotFilename = string.Empty;
            ShowTipsOnStartup = true;
            ShowVersionHintsOnStartup = true;
            // A fresh PdfExportSettings object is created per instance, so it is never null after
            // construction, although the setter still accepts null.
            PdfExportSettings = new PdfExportSettings();
            ShowScreenshotDoneConfirmation = true;
            ShowMapExportDoneConfirmation = true;
            ObfuscationMode = ObfuscationType.Pixelize;
            ObfuscationColor = Color.Red;
            DisableAllInternetAccess = false;
            // The two opt-out flags start with different defaults: internet access is allowed,
            // while the online test is disabled.
            DisableOnlineTest = true;
        }

        private bool _blAllowMultipleInstances;
        public bool AllowMultipleInstances
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blAllowMultipleInstances; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blAllowMultipleInstances = value; }
        }

        private bool _blShowTipsOnStartup;
        public bool ShowTipsOnStartup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowTipsOnStartup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowTipsOnStartup = value; }
        }

        private bool _blShowVersionHintsOnStartup;
        public bool ShowVersionHintsOnStartup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowVersionHintsOnStartup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowVersionHintsOnStartup = value; }
        }

        /// <summary>
        /// Not assigned in the constructor, so a new instance starts with false.
        /// </summary>
        private bool _blShowAddressInformation;
        public bool ShowAddressInformation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowAddressInformation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowAddressInformation = value; }
        }

        private bool _blShowCameraControls;
        public bool ShowCameraControls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowCameraControls; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowCameraControls = value; }
        }

        /// <summary>
        /// Not assigned in the constructor, so a new instance starts at index 0; the setter
        /// performs no range check against any list of formats.
        /// </summary>
        private int _iScreenshotExportFormatIndex;
        public int ScreenshotExportFormatIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iScreenshotExportFormatIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _iScreenshotExportFormatIndex = value; }
        }

        private bool _blScreenshotToClipboard;
        public bool ScreenshotToClipboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blScreenshotToClipboard; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blScreenshotToClipboard = value; }
        }        

        /// <summary>
        /// Defaults to 90 in the constructor; the setter accepts any int without clamping.
        /// </summary>
        private int _iScreenshotQuality;
        public int ScreenshotQuality
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iScreenshotQuality; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _iScreenshotQuality = value; }
        }

        private ScreenshotSizeMode _screenshotSizeMode;
        public ScreenshotSizeMode ScreenshotSizeMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _screenshotSizeMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _screenshotSizeMode = value; }
        }

        private bool _blScreenshotMaintainRatio;
        public bool ScreenshotMaintainRatio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blScreenshotMaintainRatio; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blScreenshotMaintainRatio = value; }
        }

        /// <summary>
        /// Used together with ScreenshotHeightCm; both default to 2, and neither setter rejects
        /// zero or negative values.
        /// </summary>
        private float _fScreenshotWidthCm;
        public float ScreenshotWidthCm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fScreenshotWidthCm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fScreenshotWidthCm = value; }
        }

        private float _fScreenshotHeightCm;
        public float ScreenshotHeightCm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fScreenshotHeightCm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fScreenshotHeightCm = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers of a fresh instance never get
        /// null from this property.
        /// </summary>
        private string _strLastScreenshotFilename;
        public string LastScreenshotFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strLastScreenshotFilename; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _strLastScreenshotFilename = value; }
        }

        /// <summary>
        /// Each shortcut holds a Windows Forms Keys value, which can combine a key code with
        /// modifier flags such as Keys.Control, so one value can describe a full key chord.
        /// </summary>
        private Keys _eRefreshVectorDataShortcut;
        public Keys RefreshVectorDataShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eRefreshVectorDataShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eRefreshVectorDataShortcut = value; }
        }

        private Keys _eNextPanoramicImageShortcut;
        public Keys NextPanoramicImageShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eNextPanoramicImageShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eNextPanoramicImageShortcut = value; }
        }

        private Keys _ePreviousPanoramicImageShortcut;
        public Keys PreviousPanoramicImageShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ePreviousPanoramicImageShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ePreviousPanoramicImageShortcut = value; }
        }

        private Keys _eExitPanoramicImageModeShortcut;
        public Keys ExitPanoramicImageModeShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eExitPanoramicImageModeShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eExitPanoramicImageModeShortcut = value; }
        }

        private Keys _eStartMeasurementShortcut;
        public Keys StartMeasurementShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eStartMeasurementShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eStartMeasurementShortcut = value; }
        }

        /// <summary>
        /// Holds a MeasurementPositions value cast to int; the constructor default is
        /// MeasureAlongLine.
        /// </summary>
        private int _iStartMeasurementType;
        public int StartMeasurementType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iStartMeasurementType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _iStartMeasurementType = value; }
        }

        private Keys _eStartFlashMeasurementShortcut;
        public Keys StartFlashMeasurementShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eStartFlashMeasurementShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eStartFlashMeasurementShortcut = value; }
        }

        private int _iStartFlashMeasurementType;
        public int StartFlashMeasurementType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iStartFlashMeasurementType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _iStartFlashMeasurementType = value; }
        }

        private Keys _eRepeatMeasurementShortcut;
        public Keys RepeatMeasurementShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eRepeatMeasurementShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eRepeatMeasurementShortcut = value; }
        }

        private Keys _eCreateObjectShortcut;
        public Keys CreateObjectShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eCreateObjectShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eCreateObjectShortcut = value; }
        }

        private Keys _eRepeatObjectShortcut;
        public Keys RepeatObjectShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eRepeatObjectShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eRepeatObjectShortcut = value; }
        }

        /// <summary>
        /// An int structure id; the constructor sets it to the id returned for "Marker".
        /// </summary>
        private int _iCreateObjectType;
        public int CreateObjectType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iCreateObjectType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _iCreateObjectType = value; }
        }

        /// <summary>
        /// The field initializer and the constructor both set AlongLine, so an instance has this
        /// value whichever path creates it.
        /// </summary>
        private AlvoZoProject.ObjectInsertMode _createObjectPosition = AlvoZoProject.ObjectInsertMode.AlongLine;
        public AlvoZoProject.ObjectInsertMode CreateObjectPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _createObjectPosition; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _createObjectPosition = value; }
        }

        private Keys _eCreateFeatureShortcut;
        public Keys CreateFeatureShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eCreateFeatureShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eCreateFeatureShortcut = value; }
        }

        private Keys _eRepeatFeatureShortcut;
        public Keys RepeatFeatureShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eRepeatFeatureShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eRepeatFeatureShortcut = value; }
        }

        private int _iCreateFeatureType;
        public int CreateFeatureType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iCreateFeatureType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _iCreateFeatureType = value; }
        }

        private Keys _eScreenshotShortcut;
        public Keys ScreenshotShortcut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _eScreenshotShortcut; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _eScreenshotShortcut = value; }
        }

        private bool _blAutoSaveProject;
        public bool AutoSaveProject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blAutoSaveProject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blAutoSaveProject = value; }
        }

        private bool _blShowScreenshotDoneConfirmation;
        public bool ShowScreenshotDoneConfirmation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowScreenshotDoneConfirmation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowScreenshotDoneConfirmation = value; }
        }

        private bool _blShowProjectToolHints;
        public bool ShowProjectToolHints
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowProjectToolHints; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowProjectToolHints = value; }
        }

        private bool _blShowMapExportDoneConfirmation;
        public bool ShowMapExportDoneConfirmation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowMapExportDoneConfirmation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowMapExportDoneConfirmation = value; }
        }

        private bool _blShowObfuscatorAfterScreenshot;
        public bool ShowObfuscatorAfterScreenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _blShowObfuscatorAfterScreenshot; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _blShowObfuscatorAfterScreenshot = value; }
        }

        /// <summary>
        /// Defaults to 20 in the constructor; the setter does not check the range.
        /// </summary>
        private int _obfuscationRadius;
        public int ObfuscationRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _obfuscationRadius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _obfuscationRadius = value; }
        }

        private bool _backupProjectsOnLoading;
        public bool BackupProjectsOnLoading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _backupProjectsOnLoading; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _backupProjectsOnLoading = value; }
        }

        /// <summary>
        /// Stays null until it is set, because the constructor does not assign it.
        /// </summary>
        private string _strSkinName;
        public string SkinName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strSkinName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _strSkinName = value; }
        }

        //  Obsolete - this is migrated to _listMruModels
        private System.Collections.Generic.List<string> _listModelMru;
        /// <summary>
        /// Read by the NamedModelMruList getter, which copies its entries and then sets it to null.
        /// </summary>
        public System.Collections.Generic.List<string> ModelMruList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _listModelMru; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _listModelMru = value; }
        }

        //  Obsolete - this is migrated to _listMruProjects
        private System.Collections.Generic.List<string> _listProjectMru;
        /// <summary>
        /// Read by the NamedProjectMruList getter, which copies its entries and then sets it to
        /// null.
        /// </summary>
        public System.Collections.Generic.List<string> ProjectMruList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _listProjectMru; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _listProjectMru = value; }
        }

        /// <summary>
        /// Each Pair holds a display name first and a file path second; deduplication and Save look
        /// only at the path in value2.
        /// </summary>
        private System.Collections.Generic.List<Pair<string, string>> _listMruModels;
        public System.Collections.Generic.List<Pair<string, string>> NamedModelMruList
        {
            // This getter never returns null: it creates an empty list whenever the field is null,
            // including after the setter has assigned null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_listMruModels == null)
                {
                    _listMruModels = new System.Collections.Generic.List<Pair<string, string>>();
                }
                // Legacy paths are appended after any existing named entries, each with
                // Resources.strUnnamed as its name. For example, a legacy list of "a.xml" and
                // "b.xml" adds (strUnnamed, "a.xml") and (strUnnamed, "b.xml") at the end. No
                // deduplication or five-entry cap is applied here.
                if (ModelMruList != null)
                {
                    foreach (string _strModel in ModelMruList)
                    {
                        _listMruModels.Add(new Pair<string, string>(Resources.strUnnamed, _strModel));
                    }
                    // Clearing the legacy list makes the copy happen only once; without this step,
                    // every read would append the same paths again.
                    ModelMruList = null;
                }
                return _listMruModels;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _listMruModels = value; }
        }

        private System.Collections.Generic.List<Pair<string, string>> _listMruProjects;
        public System.Collections.Generic.List<Pair<string, string>> NamedProjectMruList
        {
            // Works like NamedModelMruList: it creates the list lazily and appends any legacy
            // project paths under Resources.strUnnamed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_listMruProjects == null)
                {
                    _listMruProjects = new System.Collections.Generic.List<Pair<string, string>>();
                }
                if (ProjectMruList != null)
                {
                    foreach (string _strProject in ProjectMruList)
                    {
                        _listMruProjects.Add(new Pair<string, string>(Resources.strUnnamed, _strProject));
                    }
                    // Clearing the legacy list prevents the project paths from being appended
                    // again on the next read.
                    ProjectMruList = null;
                }
                return _listMruProjects;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _listMruProjects = value; }
        }

        /// <summary>
        /// Holds a nested settings object that is saved and loaded together with this one.
        /// </summary>
        private PdfExportSettings _pdfExportSettings;
        public PdfExportSettings PdfExportSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pdfExportSettings; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pdfExportSettings = value; }
        }

        // - Opt-out options

        private bool _disableAllInternetAccess;
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool DisableAllInternetAccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _disableAllInternetAccess; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _disableAllInternetAccess = value; }
        }

        private bool _disableOnlineTest;
        /// <summary>
        /// Defaults to true in the constructor, unlike DisableAllInternetAccess.
        /// </summary>
        public bool DisableOnlineTest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _disableOnlineTest; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _disableOnlineTest = value; }
        }

        private ObfuscationType _obfuscationMode;
        public ObfuscationType ObfuscationMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _obfuscationMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _obfuscationMode = value; }
        }

        private Color _obfuscationColor;
        public Color ObfuscationColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _obfuscationColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _obfuscationColor = value; }
        }

        public enum ObfuscationType
        {
            Pixelize,
            Colorize
        }

        //  Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddModelMruEntry(string strName, string strModel)
        {
            // Removes every entry whose path matches strModel, ignoring case under the invariant
            // culture. The index advances only when nothing is removed, so adjacent matches are
            // not skipped. For example, with paths "A", "b", "a" and a new path "a", the entries
            // at indexes 0 and 2 are removed and only "b" remains. A null strModel throws
            // NullReferenceException once the list has any entry.
            int _iIndex = 0;
            while (_iIndex < NamedModelMruList.Count)
            {
                if (strModel.Equals(NamedModelMruList[_iIndex].value2, StringComparison.InvariantCultureIgnoreCase))
                {
                    NamedModelMruList.RemoveAt(_iIndex);
                } else
                {
                    _iIndex += 1;
                }
            }
            // The newest entry always goes to index 0, so the list is ordered from most to least
            // recently used.
            NamedModelMruList.Insert(0, new Pair<string, string>(strName, strModel));

            // Keeps at most five entries. With six entries, RemoveRange(5, 1) drops the oldest one
            // at the end.
            if (NamedModelMruList.Count > 5)
            {
                NamedModelMruList.RemoveRange(5, NamedModelMruList.Count - 5);
            }
            // The null check skips raising the event when there are no subscribers.
            if (MruListModified != null)
            {
                MruListModified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Follows the same steps as AddModelMruEntry for the project list: remove every
        /// case-insensitive path match, insert at the front, trim to five entries, then raise
        /// MruListModified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddProjectMruEntry(string strName, string strProject)
        {
            int _iIndex = 0;
            while (_iIndex < NamedProjectMruList.Count)
            {
                if (strProject.Equals(NamedProjectMruList[_iIndex].value2, StringComparison.InvariantCultureIgnoreCase))
                {
                    NamedProjectMruList.RemoveAt(_iIndex);
                } else
                {
                    _iIndex += 1;
                }
            }
            NamedProjectMruList.Insert(0, new Pair<string, string>(strName, strProject));

            if (NamedProjectMruList.Count > 5)
            {
                NamedProjectMruList.RemoveRange(5, NamedProjectMruList.Count - 5);
            }
            if (MruListModified != null)
            {
                MruListModified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes the whole object to SettingsPath. Any exception is caught, so callers receive no
        /// signal that saving failed; with a debugger attached, execution breaks at the failure
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            try
            {
                //  Remove bad items from MRU lists...
                int _iMruIndex = 0;
                // Drops entries whose path is null or empty, using the same index walk as the Add
                // methods. Reading NamedModelMruList here also migrates any legacy entries before
                // they are written.
                while (_iMruIndex < NamedModelMruList.Count)
                {
                    if (String.IsNullOrEmpty(NamedModelMruList[_iMruIndex].value2))
                    {
                        NamedModelMruList.RemoveAt(_iMruIndex);
                    } else
                    {
                        _iMruIndex += 1;
                    }
                }
                _iMruIndex = 0;
                // Performs the same cleanup on the project list; the index is reset first because
                // it still holds the final value from the model loop.
                while (_iMruIndex < NamedProjectMruList.Count)
                {
                    if (String.IsNullOrEmpty(NamedProjectMruList[_iMruIndex].value2))
                    {
                        NamedProjectMruList.RemoveAt(_iMruIndex);
                    } else
                    {
                        _iMruIndex += 1;
                    }
                }

                // A first run has no settings folder yet.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(SettingsPath));
                // The serializer is disposed by the using block even if Serialize throws, and the
                // outer catch then handles that exception.
                using (Yaowi.Common.Serialization.XmlSerializer xmlSerializer = new Yaowi.Common.Serialization.XmlSerializer())
                {
                    // Members marked with XmlIgnoreAttribute are left out of the written file.
                    xmlSerializer.SerializationIgnoredAttributeType = typeof(XmlIgnoreAttribute);
                    xmlSerializer.Serialize(this, SettingsPath);
                }
                // Runs only after a successful write. Its own catch means a permission or access
                // failure is handled here and does not reach the outer handler, and the written
                // file stays in place.
                try
                {
                    CoreTools.TestFileAccess(SettingsPath, false);
                    CoreTools.SetFullFilePermissions(SettingsPath);
                }
                catch (Exception)
                {
                    // Breaks only when a debugger is attached; otherwise the error is silently
                    // ignored.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
            catch (Exception)
            {
                // Catches failures in the cleanup, the directory creation or the write itself; the
                // settings in memory stay as they are.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }
    }
}
