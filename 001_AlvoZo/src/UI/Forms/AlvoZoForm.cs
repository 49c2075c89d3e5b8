/*
 * Implements the application's main window: construction builds empty tool registries, runs the
 * designer setup, hides a fixed set of bar links, then restores the window geometry from saved
 * settings after checking it against the primary screen. The public constructor chains to the
 * protected one and registers the form globally in Program.appForm before storing the start
 * solution, project, model, camera vectors, image index and flag dictionary. An internet probe
 * sets the static TemplateToolControl.InternetAvailable flag that tool controls share. Solution
 * handling runs in sequence: LoadSolution deserializes a file into _solution, ShowSolutionForm
 * opens a dialog on it and passes the chosen project to LoadProject, and CloseSolution drops the
 * reference.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using log4net;

using System.ComponentModel;
using System;
using System.Drawing;
using System.Net;
using System.Diagnostics;

using Yaowi.Common.Serialization;

using Shared.Core;
using Shared.ProxyClient.XML;
using Shared.UpdateClient;
using Shared.LicenseClient.Forms;

using Shared.UI.Forms;

using Shared.Geo.Common;

using AlvoZo.Properties;

using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools;

using AlvoZo.XML.Projects;
using AlvoZo.XML.Applications;

using AlvoZo;
using DevExpress.Utils.Taskbar;

namespace AlvoZo.UI.Forms
{
    #pragma warning disable CA1001

    public partial class AlvoZoForm : XtraForm, IUpdateListener
    {
        /// <summary>
        /// Flag dictionary handed in by the public constructor; being readonly and assigned only
        /// there, it stays null when only the protected constructor runs.
        /// </summary>
        internal readonly Dictionary<string, bool> _dicArgs;
        private LicenseFormNew                     _formLicense;
        /// <summary>
        /// Created only in the public constructor, so it is null for an instance built through the
        /// protected constructor alone.
        /// </summary>
        private readonly IList<TemplateToolControl> _listTools;
        /// <summary>
        /// Reset to an empty string in both constructors, so it is never null after construction.
        /// </summary>
        private string                             _strLoadingModel;
        /// <summary>
        /// Start values stored unchanged by the public constructor; nothing shown here reads them.
        /// </summary>
        private string                             _strStartSolution;
        private string                             _strStartProject;
        private string                             _strStartModel;
        private GeoVector3                         _vecStartPosition;
        private GeoVector3                         _vecStartTarget;
        private int                                _iStartImage;
        private bool                               _bCalleToInitialized;
        private bool                               _bDockStatesReset;
        /// <summary>
        /// Holds the window text as set by the designer, captured in the protected constructor
        /// right after InitializeComponent.
        /// </summary>
        private readonly string                    _strTitle;
        private System.Windows.Forms.Timer         _timerAutoSave;
        /// <summary>
        /// The currently loaded solution; LoadSolution sets it, CloseSolution clears it, and
        /// ShowSolutionForm does nothing while it is null.
        /// </summary>
        private AlvoZoSolution               _solution;
        /// <summary>
        /// Starts false at construction.
        /// </summary>
        private bool                               _bUpdating;
        /// <summary>
        /// Set to true in the protected constructor before InitializeComponent runs.
        /// </summary>
        private bool                               _bUserLocationTextInput;
        private Dictionary<Keys, int>              _dicFeatureLayerSelectors;
        private Dictionary<Keys, int>              _dicFeatureCreationSelectors;
        /// <summary>
        /// Per-tool pair of a factory that creates the control and an initializer applied to it;
        /// created empty in the protected constructor.
        /// </summary>
        private readonly Dictionary<ETool, (Func<TemplateToolControl> factory, Action<TemplateToolControl> initializer)> _dictToolFactories;
        /// <summary>
        /// Tool controls keyed by ETool, created empty in the protected constructor.
        /// </summary>
        private readonly Dictionary<ETool, TemplateToolControl> _dictTools;

        private IContainer             components;
        private HelpProvider           _hlpProvider;
        private BarAndDockingController _mgrBarAndDock;
        private BarDockControl         barDockControlLeft;
        private BarDockControl         barDockControlRight;
        private BarDockControl         barDockControlBottom;
        private BarDockControl         barDockControlTop;
        /// <summary>
        /// Bar manager that owns every Bar; the protected constructor walks its Bars to hide
        /// selected links.
        /// </summary>
        private BarManager             _mgrBar;
        private Bar                    _barTools;
        private Bar                    _barMainMenu;
        private Bar                    _barStatus;
        private BarSubItem             _barMenuFile;
        private BarSubItem             _barMenuDisplay;
        private BarSubItem             _barMenuCamera;
        private BarSubItem             _barMenuTools;
        private BarSubItem             _barMenuSettings;
        private BarSubItem             _barMenuHelp;
        private Bar                    _barLocation;
        private Bar                    _barDisplay;
        private BarStaticItem          _barLblProjectName;
        private BarStaticItem          _barLblModelName;
        private BarStaticItem          _barLblProjectPath;
        private BarStaticItem          _barLblStreaming;
        private BarStaticItem          _barLblOnline;
        private BarStaticItem          _barLblEasting;
        private BarEditItem            _barTextEasting;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarStaticItem          _barLblNorthing;
        private BarEditItem            _barTextNorthing;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private BarStaticItem          _barLblHeight;
        private BarEditItem            _barTextHeight;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private BarButtonItem          _barBtnJump;
        private BarButtonItem          _barBtnCopyLocation;
        private BarButtonItem          _barBtnIncreasePointSize;
        private BarButtonItem          _barBtnDecreasePointSize;
        private BarButtonItem          _barBtnCloud;
        private BarButtonItem          _barBtnPanorama;
        private BarButtonItem          _barBtnTimestamp;
        private BarButtonItem          _barBtnCompass;
        private BarButtonItem          _barBtnAddress;
        private BarButtonItem          _barBtnTopmost;
        private BarStaticItem          _barLblTextSize;
        private BarEditItem            _barTrackTextSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackTextSize;
        private Bar                    _barCamera;
        private BarButtonItem          _barBtnCameraPerspective;
        private BarButtonItem          _barBtnCameraBird;
        private BarButtonItem          _barBtnControls;
        private BarButtonItem          _barBtnFrustum;
        private BarButtonItem          _barBtnHelp;
        private BarButtonItem          _barBtnUpdates;
        private BarButtonItem          _barBtnFeedback;
        private BarButtonItem          _barBtnChangelog;
        private BarButtonItem          _barBtnLicense;
        private BarButtonItem          _barBtnInfo;
        private BarButtonItem          _barBtnCache;
        private BarButtonItem          _barBtnProxy;
        private BarButtonItem          _barBtnConfiguration;
        private BarToolbarsListItem    _barListToolbars;
        private BarSubItem             _barMenuToolbars;
        private BarButtonItem          _barBtnLoadModel;
        private BarButtonItem          _barBtnModelProperties;
        private BarButtonItem          _barBtnCloseModel;
        private BarSubItem             _barMenuRecentModels;
        private BarButtonItem          _barBtnLoadProject;
        private BarButtonItem          _barBtnSaveProject;
        private BarButtonItem          _barBtnProjectProperties;
        private BarButtonItem          _barBtnCloseProject;
        private BarSubItem             _barMenuRecentProjects;
        private BarButtonItem          _barBtnNewSolution;
        private BarButtonItem          _barBtnLoadSolution;
        private BarButtonItem          _barBtnSolutionOverview;
        private BarButtonItem          _barBtnCloseSolution;
        private BarButtonItem          _barBtnScreenshot;
        private BarButtonItem          _barBtnPrint;
        private BarButtonItem          _barBtnPdf;
        private BarButtonItem          _barBtnExit;
        private BarSubItem             _barMenuCreationPlacement;
        private BarSubItem             _barMenuExport;
        private BarSubItem             _barMenuMeasuringMapping;
        private BarSubItem             _barMenuVisualization;
        private BarSubItem             _barMenuBatch;
        private BarButtonItem          _barBtnLocalMapDatabase;
        private BarButtonItem          _barBtnFavoritesTool;
        private BarButtonItem          _barBtnObjectsTool;
        private BarButtonItem          _barBtnRegionsTool;
        private BarButtonItem          _barBtnPointcloudExportTool;
        private BarButtonItem          _barBtnVectorDataTool;
        private BarButtonItem          _barBtnSurfaceProfilesTool;
        private BarButtonItem          _barBtnMeasuringTool;
        private BarButtonItem          _barBtnAddressTool;
        private BarButtonItem          _barBtnMapTool;
        private BarButtonItem          _barBtnObjectPropertiesTool;
        private BarButtonItem          _barBtnSecondaryViewTool;
        private BarButtonItem          _barBtnCameraTool;
        private BarButtonItem          _barBtnHeightColorLegendTool;
        private BarButtonItem          _barBtnXrayTool;
        private BarButtonItem          _barBtnPointcloudTool;
        private BarButtonItem          _barBtnPanoramaTool;
        private BarSubItem             _barMenuNavigation;
        private BarStaticItem          _barLblNoModel;
        private BarStaticItem          _barLblNoProject;
        private CalleToControl      _ctrlCalleTo;
        /// <summary>
        /// Dock manager handed out read-only through the DockManager property.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockManager _mgrDock;
        private XtraUserControl        _ctrlMain;
        private DevExpress.Utils.DefaultToolTipController _mgrTooltip;
        private BarButtonItem          _barBtnPanoramaCorrectionTool;
        private BarButtonItem          _barBtnSingleImagesTool;
        private BarButtonItem          _barBtnRoadConditionTool;
        private TaskbarAssistant       _mgrTaskbar;
        private BarButtonItem          _barBtnResetDockStates;
        private BarButtonItem          _barBtnLittlePlanet;
        private BarButtonItem          _barBtnPreprocessCloud;
        private BarStaticItem          barStaticItem1;
        private BarButtonItem          _barBtnRaster;
        private BarButtonItem          _barBtnCloudMapExport;
        private BarButtonItem          _barBtnPanoramaExtractorTool;
        private BarButtonItem          _barBtnGeoImagerTool;
        private BarButtonItem          _barBtnVolumeTool;
        private Bar                    _barPanorama;
        private BarStaticItem          _barLblContrast;
        private BarEditItem            _barTrackContrast;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackContrast;
        private BarStaticItem          _barLblBrightness;
        private BarEditItem            _barTrackBrightness;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackBrightness;
        private BarStaticItem          _barLblSharpness;
        private BarEditItem            _barTrackSharpness;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackSharpness;
        private BarButtonItem          _barBtnResetPanorama;
        private BarButtonItem          _barBtnPanoramaPrevious;
        private BarButtonItem          _barBtnPanoramaExit;
        private BarButtonItem          _barBtnPanoramaNext;
        private PopupMenu              _pmImageStep;
        private BarCheckItem           _barCheckPanoramaStepOne;
        private BarCheckItem           _barCheckPanoramaStepTwo;
        private BarCheckItem           _barCheckPanoramaStepThree;
        private BarCheckItem           _barCheckPanoramaStepFive;
        private BarCheckItem           _barCheckPanoramaStepTen;
        private BarButtonItem          _barBtnModelExplorer;
        private StartControl           _ctrlStart;
        private Bar                    _barTransparency;
        private BarStaticItem          _barLblCloudTransparency;
        private BarEditItem            _barTrackCloudTransparency;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackCloudTransparency;
        private BarStaticItem          _barLblPanoramaTransparency;
        private BarEditItem            _barTrackPanoramaTransparency;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackPanoramaTransparency;
        private BarStaticItem          _barLblRasterTransparency;
        private BarEditItem            _barTrackRasterTransparency;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackRasterTransparency;
        private BarButtonItem          _barBtnImportProject;
        private BarButtonItem          _barBtnDebugInfo;
        private BarButtonItem          _barBtnMesh;
        private BarButtonItem          _barBtnProfileTool;
        private BarButtonItem          _barBtnTerrainLevelTool;
        private BarButtonItem          _barBtnLocalVectorDatabase;
        private BarButtonItem          _barBtnDebugMode;
        private BarStaticItem          _barLblCameraRange;
        private BarStaticItem          _barLblCameraZoom;
        private BarEditItem            _barTrackCameraRange;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackCameraRange;
        private BarEditItem            _barTrackCameraZoom;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar _trackCameraZoom;
        private BarButtonItem          _barBtnResetCamera;
        private BarButtonItem          _barBtnCameraOrtho;
        private FormAssistant          _ctrlFormAssistant;
        private BarButtonItem          _barBtnModelExtractor;
        private BarButtonItem          _barBtnPanoramaOcclusion;
        private BarStaticItem          _barLblApplication;
        private PopupMenu              _pmApplication;
        private BarButtonItem _barBtnMeshTool;
        private BarButtonItem _barBtnSaveDockStates;
        private BarButtonItem _barBtnRestoreDockStates;
        private DevExpress.XtraSplashScreen.SplashScreenManager _mgrSplash;
        #pragma warning restore CA1001

        #region Contructors und Destructors

        /// <summary>
        /// Creates the tool dictionaries, builds the designer controls, hides the listed bar items
        /// and records the designer title; the public constructor runs this first through this().
        /// </summary>
        protected AlvoZoForm()
        {
            _dictToolFactories = new Dictionary<ETool, (Func<TemplateToolControl> factory, Action<TemplateToolControl> initializer)>();
            _dictTools         = new Dictionary<ETool, TemplateToolControl>();

            _bUserLocationTextInput = true;

            // Must run before the list below is built, because the bar items are created here;
            // before this call those fields are null.
            InitializeComponent();

            // Hide toolbars not tied to a tool
            List<BarItem> listElements = new List<BarItem>
            {
                _barBtnMesh,
                _barBtnTimestamp,
                _barBtnCompass,
                _barBtnAddress,
                _barBtnTopmost,
                _barBtnControls,
                _barBtnFrustum,
                _barLblCameraZoom,
                _barTrackCameraZoom,
                _barBtnResetCamera,
                _barBtnFavoritesTool,
                _barBtnRegionsTool,
                _barBtnGeoImagerTool,
                _barBtnSurfaceProfilesTool,
                _barBtnVolumeTool,
                _barBtnTerrainLevelTool,
                _barBtnSecondaryViewTool,
                _barBtnCameraTool,
                _barBtnHeightColorLegendTool,
                _barBtnXrayTool,
                _barBtnRaster,
                _barBtnProfileTool,               
                _barBtnMeshTool,
                _barBtnPanoramaExtractorTool,
                _barLblContrast,
                _barTrackContrast,
                _barLblBrightness,
                _barTrackBrightness,
                _barLblSharpness,
                _barTrackSharpness,
                _barBtnResetPanorama,               
                _barLblCloudTransparency,
                _barTrackCloudTransparency,
                _barLblRasterTransparency,
                _barTrackRasterTransparency,
                _barBtnPanoramaCorrectionTool
            };

            // BeginUpdate and EndUpdate bracket the loop so the bar manager applies all visibility
            // changes as one batch instead of relayouting after each link.
            _mgrBar.BeginUpdate();
            // For each listed item the bars are searched in order, and only the first bar holding
            // a link to that item has the link hidden; if the item is linked in a second bar, that
            // link keeps its current visibility.
            foreach (var element in listElements)
            {
                foreach (var item in _mgrBar.Bars)
                {
                    // Entries in Bars that are not of type Bar are skipped.
                    var bar = item as Bar;
                    if (bar != null)
                    {
                        // Becomes true once the current element's link is found, so the outer scan
                        // can stop at this bar.
                        bool bHasLink = false;
                        // Prüfe auf existenz des Menüeintrags in der Bar
                        foreach (var link in bar.LinksPersistInfo)
                        {
                            // Entries in LinksPersistInfo that are not LinkPersistInfo are passed
                            // over.
                            var persistInfo = link as LinkPersistInfo;
                            if (persistInfo != null)
                            {
                                // Matches by reference, so only the link bound to this exact item
                                // instance is hidden.
                                if (persistInfo.Item == element)
                                {
                                    // Verstecke das Menu Item
                                    persistInfo.Visible = false;
                                    // Setting the flag plus break ends the link scan, and the
                                    // check below then ends the bar scan.
                                    bHasLink = true;
                                    break;
                                }
                            }
                        }
                        // Next Element in List
                        if (bHasLink) break;
                    }
                }
            }
            _mgrBar.EndUpdate();

            // Read after InitializeComponent, so it holds the designer-assigned window text rather
            // than the form's default.
            _strTitle               = this.Text;

            _bUpdating              = false;
            // Both flags are set after the bar work, so they hold these values whatever
            // InitializeComponent did to them.
            _strLoadingModel        = string.Empty;
        }

        /// <summary>
        /// Main constructor: chains to the protected one, then registers the instance, stores the
        /// start arguments and restores window placement from Settings.Default.
        /// </summary>
        public AlvoZoForm(string strStartSolution, string strStartProject, string strStartModel, GeoVector3 vecStartPosition, GeoVector3 vecStartTarget, int iStartImage, Dictionary<string, bool> dicArgs)
            : this()
        {


            // Any exception here is logged and, with a debugger attached, triggers a break; the
            // constructor still returns, so the form exists even if setup stopped partway.
            try
            {
                // Globale Registrierung der Instanz der Anwendung
                Program.appForm = this;

                // Assignments come before the settings block so they are in place even if reading
                // window settings throws.
                _strLoadingModel        = string.Empty;

                _strStartSolution       = strStartSolution;
                _strStartProject        = strStartProject;
                _strStartModel          = strStartModel;
                _vecStartPosition       = vecStartPosition;
                _vecStartTarget         = vecStartTarget;
                _iStartImage            = iStartImage;
                _dicArgs                = dicArgs;

                // Fresh empty list per instance, filled elsewhere.
                _listTools              = new List<TemplateToolControl>();

                // Inner guard keeps a settings failure from reaching the outer handler; on failure
                // the designer's start position, size and window state stay in effect.
                try
                {
                    // Setze die Fenster- und Toolstate Informationen
                    if (Settings.Default.WindowState == FormWindowState.Normal)
                    {
                        // Überprüfe auf gültige Fenstersettings
                        var isLocationValid = GeometryIsValidLocation(Settings.Default.WindowLocation, Settings.Default.WindowSize);
                        // Both checks must pass; for example a saved size of 2000x900 on a
                        // 1920x1040 working area fails the size check, and the designer geometry
                        // is kept.
                        var isSizeValid = GeometryIsValidSize(Settings.Default.WindowSize);
                        // Only when location and size are both valid does the form switch to a
                        // manual start position using the saved values.
                        if (isLocationValid && isSizeValid)
                        {
                            this.Location = Settings.Default.WindowLocation;
                            this.Size = Settings.Default.WindowSize;
                            this.StartPosition = FormStartPosition.Manual;
                            this.WindowState = FormWindowState.Normal;
                        }
                    }
                    else if (Settings.Default.WindowState == FormWindowState.Maximized)
                    {
                        // For a maximized start the saved size is not used; a fixed location of
                        // 100,100 with manual start position is set before maximizing. A saved
                        // Minimized state matches neither branch and leaves the designer defaults.
                        this.Location = new System.Drawing.Point(100, 100);
                        this.StartPosition = FormStartPosition.Manual;
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                catch (Exception ex)
                {                   
                    // Logs through log4net with the form's type as logger name; with a debugger
                    // attached it also breaks here.
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }
            catch (Exception ex)
            {              
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        #endregion

        #region Helpers

        // Prüft, ob ein Fenster an der angegebenen Position auf dem (Standard-)Bildschirm platziert
        // werden kann.
        //
        // Dabei derwartet die Funktion eine Bildschirmposition (Point), ohne die so genannten
        // Nicht-Client-Bereiche (wie zum Beispiel Titelleiste, Statusleiste oder Toolbar).
        public static bool GeometryIsValidLocation(Point loc, Size size)
        {
            // Negative coordinates are rejected outright, so a location left of or above the
            // primary screen's origin fails.
            if (loc.X < 0 || loc.Y < 0)
                return false;

            // Right edge check, e.g. X 1500 plus width 500 gives 2000, which exceeds a 1920-wide
            // working area and fails.
            if (loc.X + size.Width > Screen.PrimaryScreen.WorkingArea.Width)
                return false;

            // Bottom edge check in the same way, using Y plus height against the working area
            // height.
            if (loc.Y + size.Height > Screen.PrimaryScreen.WorkingArea.Height)
                return false;

            // Reached only when the rectangle starts at or right of and below the origin and ends
            // within the working area's width and height.
            return true;
        }

        /// <summary>
        /// True when both dimensions fit the primary screen's working area; a size exactly equal to
        /// it still counts as valid.
        /// </summary>
        private static bool GeometryIsValidSize(Size size) // Größenkriterium geändert (Überprüfung der Überschreitungen)
        {
            return size.Height <= Screen.PrimaryScreen.WorkingArea.Height && size.Width <= Screen.PrimaryScreen.WorkingArea.Width;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes the form's dock manager to other code; it is the designer-created instance.
        /// </summary>
        public DevExpress.XtraBars.Docking.DockManager DockManager
        {
            get
            {
                return _mgrDock;
            }
        }

        #endregion

        #region Private Methods

        //======================================================================
        // Analyzes whether we have internet connection or not, but for the sake
        // of diversity we access one of several servers only randomly.
        //======================================================================
        private void TestInternetConnection()
        {
            // Cleared first so every early return or failed request leaves the flag false; the
            // only ways to set it true are the offline-test switch or an accepted response.
            TemplateToolControl.InternetAvailable = false;
            try
            {
                AlvoZoSettings settings = AlvoZoSettings.GetInstance();

                // With all internet access disabled the method returns with the flag still false.
                if (settings.DisableAllInternetAccess)
                    return;

                // When the online test is disabled, connectivity is assumed and no request is
                // made.
                if (settings.DisableOnlineTest)
                {
                    TemplateToolControl.InternetAvailable = true;
                    return;
                }

                // Wir möchten zwischen verschiedenen Servern wählen, damit die einzelnen Kunden nicht auf einen Server buchen
                string[] strUrls = new string[] { "http://maps.google.com", "http://www.google.com", "http://www.ping-host.example/ping/ping.txt", "http://www.vendor-one.example", "http://www.vendor-two.example"};

                // A new Random is created per call, so each probe may target a different server
                // from the array.
                Random random = new Random();

                int iIndex = random.Next(0, 4);

                try
                {
                    // Request comes from the ProxySettings singleton so the configured proxy
                    // applies; both connect and read/write timeouts are 5000 ms.
                    var request = ProxySettings.GetInstance().GetWebRequest(strUrls[iIndex]);
                    request.Timeout = 5000;
                    request.ReadWriteTimeout = 5000;

                    // Any exception from sending or reading, including a timeout, jumps to the
                    // catch block, which makes one more attempt.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    // Only OK or ProxyAuthenticationRequired set the flag; any other returned
                    // status leaves it false.
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.OK:
                        case HttpStatusCode.ProxyAuthenticationRequired:
                            TemplateToolControl.InternetAvailable = true;
                            break;
                    }
                    // Returns after the first successful exchange whether or not the status was
                    // accepted, so no retry follows a non-matching status.
                    return;
                }
                catch (Exception)
                {                 
                    try
                    {
                        // A second random index is drawn for the retry; it can match the one that
                        // just failed.
                        iIndex = random.Next(0, 4);

                        var request = ProxySettings.GetInstance().GetWebRequest(strUrls[iIndex]);
                        request.Timeout = 5000;
                        request.ReadWriteTimeout = 5000;

                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        switch (response.StatusCode)
                        {
                            case HttpStatusCode.OK:
                            case HttpStatusCode.ProxyAuthenticationRequired:
                                TemplateToolControl.InternetAvailable = true;
                                break;
                        }
                    }
                    catch (Exception)
                    {                    
                        // If the second attempt also throws, the flag stays false; with a debugger
                        // attached execution breaks here.
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                    // At most two requests are made per call.
                    return;
                }
            }
            finally
            {
                CoreTools.Safely(this,
                new System.Action(
                    delegate ()
                    {
                    }), (Action<Exception>)null, ErrorHandling.Silent);
            }
        }

        // Laden der angegebenen Solution Datei
        private void LoadSolution(string strSolution)
        {
            // Any failure in reading, casting or showing the dialog is logged and reported to the
            // user in an error box, and the form stays usable.
            try
            {
                // Deserialisieren der Konfiguration
                using (XmlDeserializer serializer = new XmlDeserializer())
                {
                    // The option is set before Deserialize is called, so it governs this read.
                    serializer.IgnoreCreationErrors = true;
                    // The cast throws if the file's root object is not an AlvoZoSolution; the
                    // catch below then handles it and _solution keeps its previous value.
                    AlvoZoSolution solution =
                        (AlvoZoSolution)serializer.Deserialize(strSolution);
                    // Records the source path on the solution object before it becomes the current
                    // solution.
                    solution.Filename = strSolution;
                    _solution = solution;

                    // The dialog runs inside the using block, so the serializer is disposed only
                    // after the dialog closes.
                    ShowSolutionForm();
                }
            }
            catch (Exception exp)
            {               
                // The error is logged first, then shown modally with this form as owner.
                LogManager.GetLogger(GetType()).Error(exp.Message, exp);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exp, true);
            }
        }

        // Anzeigen des Solutionformulars
        private void ShowSolutionForm()
        {
            // Returns silently with no solution loaded, e.g. after CloseSolution.
            if (_solution == null)
                return;

            // Anzeigen der Solution Form
            SolutionForm solutionForm = new SolutionForm(_solution);
            // Only an OK result loads the selected project; cancelling leaves the solution loaded
            // and no project change happens.
            if (solutionForm.ShowDialog(this) == DialogResult.OK)
            {
                // Lade die Selektierte Solution
                LoadProject(solutionForm.SelectedProject);
            }
        }

        // Eine geladene Solution wieder entladen
        private void CloseSolution()
        {
            // Clears only the reference; nothing else is reset here, and ShowSolutionForm returns
            // immediately afterwards.
            _solution = null;
        }

        #endregion

    }
}
