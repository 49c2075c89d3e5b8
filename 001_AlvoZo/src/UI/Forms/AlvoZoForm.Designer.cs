using System;

using AlvoZo.UI.Controls;

using DevExpress.Utils;
using DevExpress.Utils.Taskbar;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraWaitForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;

namespace AlvoZo.UI.Forms
{
	public partial class AlvoZoForm : XtraForm, global::Shared.UpdateClient.IUpdateListener
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZoForm));
            this._mgrSplash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(DefaultWaitForm), true, true);
            this._hlpProvider = new System.Windows.Forms.HelpProvider();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this._ctrlMain = new DevExpress.XtraEditors.XtraUserControl();
            this._ctrlCalleTo = new CalleToControl();
            this._ctrlStart = new global::AlvoZo.UI.Controls.StartControl();
            this._mgrBarAndDock = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this._mgrBar = new DevExpress.XtraBars.BarManager(this.components);
            this._barTools = new DevExpress.XtraBars.Bar();
            this._barBtnFavoritesTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnObjectsTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRegionsTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnGeoImagerTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnVectorDataTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSurfaceProfilesTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMeasuringTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnVolumeTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRoadConditionTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnTerrainLevelTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnAddressTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMapTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnObjectPropertiesTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSecondaryViewTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCameraTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnHeightColorLegendTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnXrayTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointcloudTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRaster = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanoramaTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnModelExplorer = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnProfileTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMeshTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanoramaExtractorTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanoramaCorrectionTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSingleImagesTool = new DevExpress.XtraBars.BarButtonItem();
            this._barMainMenu = new DevExpress.XtraBars.Bar();
            this._barMenuFile = new DevExpress.XtraBars.BarSubItem();
            this._barBtnLoadModel = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnModelProperties = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCloseModel = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuRecentModels = new DevExpress.XtraBars.BarSubItem();
            this._barLblNoModel = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnLoadProject = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSaveProject = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnImportProject = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnProjectProperties = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCloseProject = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuRecentProjects = new DevExpress.XtraBars.BarSubItem();
            this._barLblNoProject = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnNewSolution = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSolutionOverview = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCloseSolution = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuExport = new DevExpress.XtraBars.BarSubItem();
            this._barBtnScreenshot = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLittlePlanet = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPdf = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointcloudExportTool = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPreprocessCloud = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnExit = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuDisplay = new DevExpress.XtraBars.BarSubItem();
            this._barBtnIncreasePointSize = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnDecreasePointSize = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanoramaOcclusion = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCloud = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanorama = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMesh = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnTimestamp = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCompass = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnAddress = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnTopmost = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuCamera = new DevExpress.XtraBars.BarSubItem();
            this._barBtnCameraPerspective = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCameraBird = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCameraOrtho = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnControls = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFrustum = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuTools = new DevExpress.XtraBars.BarSubItem();
            this._barMenuToolbars = new DevExpress.XtraBars.BarSubItem();
            this._barListToolbars = new DevExpress.XtraBars.BarToolbarsListItem();
            this._barMenuCreationPlacement = new DevExpress.XtraBars.BarSubItem();
            this._barMenuMeasuringMapping = new DevExpress.XtraBars.BarSubItem();
            this._barMenuNavigation = new DevExpress.XtraBars.BarSubItem();
            this._barMenuVisualization = new DevExpress.XtraBars.BarSubItem();
            this._barMenuBatch = new DevExpress.XtraBars.BarSubItem();
            this._barBtnLocalMapDatabase = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLocalVectorDatabase = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnModelExtractor = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSaveDockStates = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRestoreDockStates = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnResetDockStates = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuSettings = new DevExpress.XtraBars.BarSubItem();
            this._barBtnCache = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnProxy = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuHelp = new DevExpress.XtraBars.BarSubItem();
            this._barBtnHelp = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnUpdates = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeedback = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnDebugMode = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnDebugInfo = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnChangelog = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLicense = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnInfo = new DevExpress.XtraBars.BarButtonItem();
            this._barStatus = new DevExpress.XtraBars.Bar();
            this._barLblProjectName = new DevExpress.XtraBars.BarStaticItem();
            this._barLblModelName = new DevExpress.XtraBars.BarStaticItem();
            this._barLblProjectPath = new DevExpress.XtraBars.BarStaticItem();
            this._barLblStreaming = new DevExpress.XtraBars.BarStaticItem();
            this._barLblOnline = new DevExpress.XtraBars.BarStaticItem();
            this._barLocation = new DevExpress.XtraBars.Bar();
            this._barLblEasting = new DevExpress.XtraBars.BarStaticItem();
            this._barTextEasting = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._barLblNorthing = new DevExpress.XtraBars.BarStaticItem();
            this._barTextNorthing = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._barLblHeight = new DevExpress.XtraBars.BarStaticItem();
            this._barTextHeight = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._barBtnJump = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCopyLocation = new DevExpress.XtraBars.BarButtonItem();
            this._barDisplay = new DevExpress.XtraBars.Bar();
            this._barLblTextSize = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackTextSize = new DevExpress.XtraBars.BarEditItem();
            this._trackTextSize = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barCamera = new DevExpress.XtraBars.Bar();
            this._barLblCameraRange = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackCameraRange = new DevExpress.XtraBars.BarEditItem();
            this._trackCameraRange = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barLblCameraZoom = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackCameraZoom = new DevExpress.XtraBars.BarEditItem();
            this._trackCameraZoom = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barBtnResetCamera = new DevExpress.XtraBars.BarButtonItem();
            this._barPanorama = new DevExpress.XtraBars.Bar();
            this._barLblContrast = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackContrast = new DevExpress.XtraBars.BarEditItem();
            this._trackContrast = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barLblBrightness = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackBrightness = new DevExpress.XtraBars.BarEditItem();
            this._trackBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barLblSharpness = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackSharpness = new DevExpress.XtraBars.BarEditItem();
            this._trackSharpness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barBtnResetPanorama = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanoramaPrevious = new DevExpress.XtraBars.BarButtonItem();
            this._pmImageStep = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barCheckPanoramaStepOne = new DevExpress.XtraBars.BarCheckItem();
            this._barCheckPanoramaStepTwo = new DevExpress.XtraBars.BarCheckItem();
            this._barCheckPanoramaStepThree = new DevExpress.XtraBars.BarCheckItem();
            this._barCheckPanoramaStepFive = new DevExpress.XtraBars.BarCheckItem();
            this._barCheckPanoramaStepTen = new DevExpress.XtraBars.BarCheckItem();
            this._barBtnPanoramaExit = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPanoramaNext = new DevExpress.XtraBars.BarButtonItem();
            this._barTransparency = new DevExpress.XtraBars.Bar();
            this._barLblCloudTransparency = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackCloudTransparency = new DevExpress.XtraBars.BarEditItem();
            this._trackCloudTransparency = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barLblPanoramaTransparency = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackPanoramaTransparency = new DevExpress.XtraBars.BarEditItem();
            this._trackPanoramaTransparency = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._barLblRasterTransparency = new DevExpress.XtraBars.BarStaticItem();
            this._barTrackRasterTransparency = new DevExpress.XtraBars.BarEditItem();
            this._trackRasterTransparency = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this._mgrDock = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this._mgrTooltip = new DevExpress.Utils.DefaultToolTipController(this.components);
            this._barBtnLoadSolution = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnCloudMapExport = new DevExpress.XtraBars.BarButtonItem();
            this._barLblApplication = new DevExpress.XtraBars.BarStaticItem();
            this._mgrTaskbar = new DevExpress.Utils.Taskbar.TaskbarAssistant();
            this._ctrlFormAssistant = new DevExpress.XtraBars.FormAssistant();
            this._pmApplication = new DevExpress.XtraBars.PopupMenu(this.components);
            this._ctrlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBarAndDock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackTextSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackCameraRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackCameraZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmImageStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackCloudTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackPanoramaTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackRasterTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mgrDock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmApplication)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlTop.Appearance.FontSizeDelta")));
            this.barDockControlTop.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("barDockControlTop.Appearance.FontStyleDelta")));
            this.barDockControlTop.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlTop, resources.GetString("barDockControlTop.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlTop, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlTop.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlTop, resources.GetString("barDockControlTop.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlBottom.Appearance.FontSizeDelta")));
            this.barDockControlBottom.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("barDockControlBottom.Appearance.FontStyleDelta")));
            this.barDockControlBottom.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlBottom, resources.GetString("barDockControlBottom.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlBottom, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlBottom.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlBottom, resources.GetString("barDockControlBottom.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlLeft.Appearance.FontSizeDelta")));
            this.barDockControlLeft.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("barDockControlLeft.Appearance.FontStyleDelta")));
            this.barDockControlLeft.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlLeft, resources.GetString("barDockControlLeft.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlLeft, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlLeft.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlLeft, resources.GetString("barDockControlLeft.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlRight.Appearance.FontSizeDelta")));
            this.barDockControlRight.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("barDockControlRight.Appearance.FontStyleDelta")));
            this.barDockControlRight.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlRight, resources.GetString("barDockControlRight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlRight, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlRight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlRight, resources.GetString("barDockControlRight.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // _ctrlMain
            // 
            resources.ApplyResources(this._ctrlMain, "_ctrlMain");
            this._mgrTooltip.SetAllowHtmlText(this._ctrlMain, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_ctrlMain.AllowHtmlText"))));
            this._ctrlMain.Controls.Add(this._ctrlCalleTo);
            this._hlpProvider.SetHelpKeyword(this._ctrlMain, resources.GetString("_ctrlMain.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ctrlMain, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlMain.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ctrlMain, resources.GetString("_ctrlMain.HelpString"));
            this._ctrlMain.Name = "_ctrlMain";
            this._hlpProvider.SetShowHelp(this._ctrlMain, ((bool)(resources.GetObject("_ctrlMain.ShowHelp"))));
            this._mgrTooltip.SetSuperTip(this._ctrlMain, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("_ctrlMain.SuperTip"))));
            this._mgrTooltip.SetTitle(this._ctrlMain, resources.GetString("_ctrlMain.Title"));
            this._mgrTooltip.SetToolTip(this._ctrlMain, resources.GetString("_ctrlMain.ToolTip"));
            this._mgrTooltip.SetToolTipIconType(this._ctrlMain, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_ctrlMain.ToolTipIconType"))));
            // 
            // _ctrlCalleTo
            // 
            resources.ApplyResources(this._ctrlCalleTo, "_ctrlCalleTo");
            this._mgrTooltip.SetAllowHtmlText(this._ctrlCalleTo, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_ctrlCalleTo.AllowHtmlText"))));
            this._ctrlCalleTo.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("_ctrlCalleTo.Appearance.Font")));
            this._ctrlCalleTo.Appearance.FontSizeDelta = ((int)(resources.GetObject("_ctrlCalleTo.Appearance.FontSizeDelta")));
            this._ctrlCalleTo.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("_ctrlCalleTo.Appearance.FontStyleDelta")));
            this._ctrlCalleTo.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_ctrlCalleTo.Appearance.GradientMode")));
            this._ctrlCalleTo.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("_ctrlCalleTo.Appearance.Image")));
            this._ctrlCalleTo.Appearance.Options.UseFont = true;
            this._ctrlCalleTo.CameraControlsVisible = false;
            this._hlpProvider.SetHelpKeyword(this._ctrlCalleTo, resources.GetString("_ctrlCalleTo.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ctrlCalleTo, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlCalleTo.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ctrlCalleTo, resources.GetString("_ctrlCalleTo.HelpString"));
            this._ctrlCalleTo.ImmediateNotificationBar = null;
            this._ctrlCalleTo.Name = "_ctrlCalleTo";
            this._ctrlCalleTo.NotificationBar = null;
            this._ctrlCalleTo.Project = null;
            this._hlpProvider.SetShowHelp(this._ctrlCalleTo, ((bool)(resources.GetObject("_ctrlCalleTo.ShowHelp"))));
            this._mgrTooltip.SetSuperTip(this._ctrlCalleTo, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("_ctrlCalleTo.SuperTip"))));
            this._mgrTooltip.SetTitle(this._ctrlCalleTo, resources.GetString("_ctrlCalleTo.Title"));
            this._mgrTooltip.SetToolTip(this._ctrlCalleTo, resources.GetString("_ctrlCalleTo.ToolTip"));
            this._mgrTooltip.SetToolTipIconType(this._ctrlCalleTo, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_ctrlCalleTo.ToolTipIconType"))));
            // 
            // _ctrlStart
            // 
            resources.ApplyResources(this._ctrlStart, "_ctrlStart");
            this._mgrTooltip.SetAllowHtmlText(this._ctrlStart, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_ctrlStart.AllowHtmlText"))));
            this._hlpProvider.SetHelpKeyword(this._ctrlStart, resources.GetString("_ctrlStart.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ctrlStart, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlStart.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ctrlStart, resources.GetString("_ctrlStart.HelpString"));
            this._ctrlStart.Name = "_ctrlStart";
            this._hlpProvider.SetShowHelp(this._ctrlStart, ((bool)(resources.GetObject("_ctrlStart.ShowHelp"))));
            this._mgrTooltip.SetSuperTip(this._ctrlStart, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("_ctrlStart.SuperTip"))));
            this._mgrTooltip.SetTitle(this._ctrlStart, resources.GetString("_ctrlStart.Title"));
            this._mgrTooltip.SetToolTip(this._ctrlStart, resources.GetString("_ctrlStart.ToolTip"));
            this._mgrTooltip.SetToolTipIconType(this._ctrlStart, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_ctrlStart.ToolTipIconType"))));
            // 
            // _mgrBarAndDock
            // 
            this._mgrBarAndDock.PropertiesBar.AllowLinkLighting = false;
            this._mgrBarAndDock.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this._mgrBarAndDock.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            this._mgrBarAndDock.PropertiesBar.ScaleEditors = true;
            // 
            // _mgrBar
            // 
            this._mgrBar.AllowCustomization = false;
            this._mgrBar.AllowQuickCustomization = false;
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barTools,
            this._barMainMenu,
            this._barStatus,
            this._barLocation,
            this._barDisplay,
            this._barCamera,
            this._barPanorama,
            this._barTransparency});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories4"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories5"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories6"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories7"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories8"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories9"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories10"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories11"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories12"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories13"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories14"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories15"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories16"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories17"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories18")))});
            this._mgrBar.Controller = this._mgrBarAndDock;
            this._mgrBar.DockControls.Add(this.barDockControlTop);
            this._mgrBar.DockControls.Add(this.barDockControlBottom);
            this._mgrBar.DockControls.Add(this.barDockControlLeft);
            this._mgrBar.DockControls.Add(this.barDockControlRight);
            this._mgrBar.DockManager = this._mgrDock;
            this._mgrBar.Form = this;
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barMenuFile,
            this._barMenuDisplay,
            this._barMenuCamera,
            this._barMenuTools,
            this._barMenuSettings,
            this._barMenuHelp,
            this._barLblProjectName,
            this._barLblModelName,
            this._barLblProjectPath,
            this._barLblStreaming,
            this._barLblOnline,
            this._barLblEasting,
            this._barTextEasting,
            this._barLblNorthing,
            this._barTextNorthing,
            this._barLblHeight,
            this._barTextHeight,
            this._barBtnJump,
            this._barBtnCopyLocation,
            this._barBtnIncreasePointSize,
            this._barBtnDecreasePointSize,
            this._barBtnPanoramaOcclusion,
            this._barBtnCloud,
            this._barBtnPanorama,
            this._barBtnMesh,
            this._barBtnTimestamp,
            this._barBtnCompass,
            this._barBtnAddress,
            this._barBtnTopmost,
            this._barTrackTextSize,
            this._barLblTextSize,
            this._barBtnCameraPerspective,
            this._barBtnCameraBird,
            this._barBtnCameraOrtho,
            this._barBtnControls,
            this._barBtnFrustum,
            this._barBtnHelp,
            this._barBtnUpdates,
            this._barBtnFeedback,
            this._barBtnChangelog,
            this._barBtnLicense,
            this._barBtnInfo,
            this._barBtnCache,
            this._barBtnProxy,
            this._barBtnConfiguration,
            this._barListToolbars,
            this._barMenuToolbars,
            this._barBtnLoadModel,
            this._barBtnModelProperties,
            this._barBtnCloseModel,
            this._barMenuRecentModels,
            this._barBtnLoadProject,
            this._barBtnSaveProject,
            this._barBtnImportProject,
            this._barBtnProjectProperties,
            this._barBtnCloseProject,
            this._barMenuRecentProjects,
            this._barBtnNewSolution,
            this._barBtnLoadSolution,
            this._barBtnSolutionOverview,
            this._barBtnCloseSolution,
            this._barBtnScreenshot,
            this._barBtnPrint,
            this._barMenuExport,
            this._barBtnLittlePlanet,
            this._barBtnPdf,
            this._barBtnExit,
            this._barMenuCreationPlacement,
            this._barMenuMeasuringMapping,
            this._barMenuVisualization,
            this._barMenuBatch,
            this._barBtnLocalMapDatabase,
            this._barBtnFavoritesTool,
            this._barBtnObjectsTool,
            this._barBtnRegionsTool,
            this._barBtnPointcloudExportTool,
            this._barBtnVectorDataTool,
            this._barBtnSurfaceProfilesTool,
            this._barBtnMeasuringTool,
            this._barBtnAddressTool,
            this._barBtnMapTool,
            this._barBtnObjectPropertiesTool,
            this._barBtnSecondaryViewTool,
            this._barBtnCameraTool,
            this._barBtnHeightColorLegendTool,
            this._barBtnXrayTool,
            this._barBtnPointcloudTool,
            this._barBtnPanoramaTool,
            this._barMenuNavigation,
            this._barLblNoModel,
            this._barLblNoProject,
            this._barBtnPanoramaCorrectionTool,
            this._barBtnSingleImagesTool,
            this._barBtnVolumeTool,
            this._barBtnRoadConditionTool,
            this._barBtnSaveDockStates,
            this._barBtnRestoreDockStates,
            this._barBtnResetDockStates,
            this._barBtnPreprocessCloud,
            this.barStaticItem1,
            this._barBtnRaster,
            this._barBtnCloudMapExport,
            this._barBtnGeoImagerTool,
            this._barLblContrast,
            this._barTrackContrast,
            this._barLblBrightness,
            this._barTrackBrightness,
            this._barLblSharpness,
            this._barTrackSharpness,
            this._barBtnResetPanorama,
            this._barBtnPanoramaPrevious,
            this._barBtnPanoramaExit,
            this._barBtnPanoramaNext,
            this._barCheckPanoramaStepOne,
            this._barCheckPanoramaStepTwo,
            this._barCheckPanoramaStepThree,
            this._barCheckPanoramaStepFive,
            this._barCheckPanoramaStepTen,
            this._barBtnModelExplorer,
            this._barLblCloudTransparency,
            this._barTrackCloudTransparency,
            this._barLblPanoramaTransparency,
            this._barTrackPanoramaTransparency,
            this._barLblRasterTransparency,
            this._barTrackRasterTransparency,
            this._barBtnDebugMode,
            this._barBtnDebugInfo,
            this._barBtnProfileTool,
            this._barBtnTerrainLevelTool,
            this._barBtnLocalVectorDatabase,
            this._barLblCameraRange,
            this._barTrackCameraRange,
            this._barLblCameraZoom,
            this._barTrackCameraZoom,
            this._barBtnResetCamera,
            this._barBtnModelExtractor,
            this._barLblApplication,
            this._barBtnMeshTool,
            this._barBtnPanoramaExtractorTool});
            this._mgrBar.LayoutVersion = "15.1.9.0";
            this._mgrBar.MainMenu = this._barMainMenu;
            this._mgrBar.MaxItemId = 176;
            ((DevExpress.XtraEditors.Container.ComponentEditorContainer)(this._mgrBar)).RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this._trackTextSize,
            this._trackContrast,
            this._trackBrightness,
            this._trackSharpness,
            this._trackCloudTransparency,
            this._trackPanoramaTransparency,
            this._trackRasterTransparency,
            this._trackCameraRange,
            this._trackCameraZoom});
            this._mgrBar.ShowFullMenus = true;
            this._mgrBar.StatusBar = this._barStatus;
            ((DevExpress.XtraEditors.Container.ComponentEditorContainer)(this._mgrBar)).ToolTipController = this._mgrTooltip.DefaultController;
            this._mgrBar.LayoutUpgrade += new DevExpress.Utils.LayoutUpgradeEventHandler(this.OnBarManagerLayoutUpgrade);
            // 
            // _barTools
            // 
            this._barTools.BarName = "Tools";
            this._barTools.DockCol = 0;
            this._barTools.DockRow = 2;
            this._barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._barTools.FloatLocation = new System.Drawing.Point(470, 249);
            this._barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFavoritesTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnObjectsTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRegionsTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnGeoImagerTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVectorDataTool, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSurfaceProfilesTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMeasuringTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVolumeTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRoadConditionTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnTerrainLevelTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddressTool, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMapTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnObjectPropertiesTool, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSecondaryViewTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCameraTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHeightColorLegendTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnXrayTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointcloudTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRaster),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPanoramaTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnModelExplorer),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnProfileTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMeshTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPanoramaExtractorTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPanoramaCorrectionTool),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSingleImagesTool)});
            this._barTools.OptionsBar.AllowDelete = true;
            resources.ApplyResources(this._barTools, "_barTools");
            // 
            // _barBtnFavoritesTool
            // 
            resources.ApplyResources(this._barBtnFavoritesTool, "_barBtnFavoritesTool");
            this._barBtnFavoritesTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnFavoritesTool.CategoryGuid = new System.Guid("fef3eeae-fe9b-404a-852b-26e838e8383c");
            this._barBtnFavoritesTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnFavoritesTool.Glyph")));
            this._barBtnFavoritesTool.Id = 98;
            this._barBtnFavoritesTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnFavoritesTool.LargeGlyph")));
            this._barBtnFavoritesTool.Name = "_barBtnFavoritesTool";
            this._barBtnFavoritesTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnObjectsTool
            // 
            resources.ApplyResources(this._barBtnObjectsTool, "_barBtnObjectsTool");
            this._barBtnObjectsTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnObjectsTool.CategoryGuid = new System.Guid("fef3eeae-fe9b-404a-852b-26e838e8383c");
            this._barBtnObjectsTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnObjectsTool.Glyph1")));
            this._barBtnObjectsTool.Id = 99;
            this._barBtnObjectsTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnObjectsTool.LargeGlyph1")));
            this._barBtnObjectsTool.Name = "_barBtnObjectsTool";
            this._barBtnObjectsTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnRegionsTool
            // 
            resources.ApplyResources(this._barBtnRegionsTool, "_barBtnRegionsTool");
            this._barBtnRegionsTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnRegionsTool.CategoryGuid = new System.Guid("fef3eeae-fe9b-404a-852b-26e838e8383c");
            this._barBtnRegionsTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnRegionsTool.Glyph")));
            this._barBtnRegionsTool.Id = 100;
            this._barBtnRegionsTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnRegionsTool.LargeGlyph")));
            this._barBtnRegionsTool.Name = "_barBtnRegionsTool";
            this._barBtnRegionsTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnGeoImagerTool
            // 
            resources.ApplyResources(this._barBtnGeoImagerTool, "_barBtnGeoImagerTool");
            this._barBtnGeoImagerTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnGeoImagerTool.CategoryGuid = new System.Guid("fef3eeae-fe9b-404a-852b-26e838e8383c");
            this._barBtnGeoImagerTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnGeoImagerTool.Glyph")));
            this._barBtnGeoImagerTool.Id = 130;
            this._barBtnGeoImagerTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnGeoImagerTool.LargeGlyph")));
            this._barBtnGeoImagerTool.Name = "_barBtnGeoImagerTool";
            this._barBtnGeoImagerTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnVectorDataTool
            // 
            resources.ApplyResources(this._barBtnVectorDataTool, "_barBtnVectorDataTool");
            this._barBtnVectorDataTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnVectorDataTool.CategoryGuid = new System.Guid("8cd455ea-202e-4d2b-9d66-358abb296883");
            this._barBtnVectorDataTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnVectorDataTool.Glyph")));
            this._barBtnVectorDataTool.Id = 102;
            this._barBtnVectorDataTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnVectorDataTool.LargeGlyph")));
            this._barBtnVectorDataTool.Name = "_barBtnVectorDataTool";
            this._barBtnVectorDataTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnSurfaceProfilesTool
            // 
            resources.ApplyResources(this._barBtnSurfaceProfilesTool, "_barBtnSurfaceProfilesTool");
            this._barBtnSurfaceProfilesTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnSurfaceProfilesTool.CategoryGuid = new System.Guid("8cd455ea-202e-4d2b-9d66-358abb296883");
            this._barBtnSurfaceProfilesTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnSurfaceProfilesTool.Glyph")));
            this._barBtnSurfaceProfilesTool.Id = 103;
            this._barBtnSurfaceProfilesTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnSurfaceProfilesTool.LargeGlyph")));
            this._barBtnSurfaceProfilesTool.Name = "_barBtnSurfaceProfilesTool";
            this._barBtnSurfaceProfilesTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnMeasuringTool
            // 
            resources.ApplyResources(this._barBtnMeasuringTool, "_barBtnMeasuringTool");
            this._barBtnMeasuringTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnMeasuringTool.CategoryGuid = new System.Guid("8cd455ea-202e-4d2b-9d66-358abb296883");
            this._barBtnMeasuringTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnMeasuringTool.Glyph")));
            this._barBtnMeasuringTool.Id = 104;
            this._barBtnMeasuringTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnMeasuringTool.LargeGlyph")));
            this._barBtnMeasuringTool.Name = "_barBtnMeasuringTool";
            this._barBtnMeasuringTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnVolumeTool
            // 
            resources.ApplyResources(this._barBtnVolumeTool, "_barBtnVolumeTool");
            this._barBtnVolumeTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnVolumeTool.CategoryGuid = new System.Guid("8cd455ea-202e-4d2b-9d66-358abb296883");
            this._barBtnVolumeTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnVolumeTool.Glyph")));
            this._barBtnVolumeTool.Id = 131;
            this._barBtnVolumeTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnVolumeTool.LargeGlyph")));
            this._barBtnVolumeTool.Name = "_barBtnVolumeTool";
            this._barBtnVolumeTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnRoadConditionTool
            // 
            resources.ApplyResources(this._barBtnRoadConditionTool, "_barBtnRoadConditionTool");
            this._barBtnRoadConditionTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnRoadConditionTool.CategoryGuid = new System.Guid("8cd455ea-202e-4d2b-9d66-358abb296883");
            this._barBtnRoadConditionTool.Glyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnRoadConditionTool.Glyph")));
            this._barBtnRoadConditionTool.Id = 118;
            this._barBtnRoadConditionTool.LargeGlyph = ((global::System.Drawing.Image)(resources.GetObject("_barBtnRoadConditionTool.LargeGlyph")));
            this._barBtnRoadConditionTool.Name = "_barBtnRoadConditionTool";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
	}
}
