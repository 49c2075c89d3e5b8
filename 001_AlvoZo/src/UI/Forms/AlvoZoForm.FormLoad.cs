/*
 * Sets up the main window when it loads. It shows entry-assembly details in the status bar and
 * picks a seasonal icon. It subscribes the form to the application core's events and registers the
 * dockable tools while the bar and dock managers are suspended. A saved bar layout is then applied
 * over the registered tools, and the shared view control and default project are handed to the
 * tool controls. Update checking, key-combination tables and an optional debug window follow, and
 * further tool setup waits for the application's idle event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools.Address;
using AlvoZo.UI.Tools.Camera;
using AlvoZo.UI.Tools.Favorites;
using AlvoZo.UI.Tools.GeoImager;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Mesh;
using AlvoZo.UI.Tools.ModelExplorer;
using AlvoZo.UI.Tools.MultiScreen;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.UI.Tools.ObjectProperties;
using AlvoZo.UI.Tools.OrthoRaster;
using AlvoZo.UI.Tools.Panorama;
using AlvoZo.UI.Tools.PanoramaCorrection;
using AlvoZo.UI.Tools.PanoramaExtractor;
using AlvoZo.UI.Tools.Pointcloud;
using AlvoZo.UI.Tools.Profiles;
using AlvoZo.UI.Tools.RoadCondition;
using AlvoZo.UI.Tools.SingleImages;
using AlvoZo.UI.Tools.Xray;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.UI.Tools.TerrainLevel;
using AlvoZo.UI.Tools.VolumeCalculator;
using Shared.Classes;
using Shared.UpdateClient;
using Shared.UpdateClient.Client;
using Shared.UI.Forms;
using Shared.UI;
using Shared.Assembly;

namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : XtraForm, IUpdateListener
    {
        #region PRIVATE METHODS

        /// <summary>
        /// Does nothing in the designer. Otherwise all work runs inside one outer try, so an
        /// unexpected exception is logged and shown in a dialog rather than ending the load. The
        /// inner try blocks let the icon choice, window activation, the debug window and the
        /// correction-panel lookup fail without stopping the steps after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Form is in designer mode
            if (this.IsDesignMode()) return;

            // These three captions are filled from the entry assembly's company, product, and
            // version plus revision, whatever their field names suggest; the third reads as the
            // version text, then " - Revision ", then the revision number.
            _barLblProjectName.Caption = Paths.GetAssemblyCompany(Assembly.GetEntryAssembly());
            _barLblModelName.Caption = Paths.GetAssemblyProduct(Assembly.GetEntryAssembly());
            _barLblProjectPath.Caption = Paths.GetAssemblyVersion(Assembly.GetEntryAssembly(), true) + " - " + "Revision " + Paths.GetAssemblyRevision(Assembly.GetEntryAssembly());
            try
            {
                try
                {

                    // The first matching check sets the icon. For example, a day that counts as
                    // both Christmas and New Year gets the Christmas icon. If none matches, the
                    // icon from the designer stays.
                    if (FancyCalendar.IsChristmas())
                    {
                        Icon = Resources.icoAppXmas;
                    }
                    else if (FancyCalendar.IsEaster())
                    {
                        Icon = Resources.icoAppEaster;
                    }
                    else if (FancyCalendar.IsNewYear())
                    {
                        Icon = Resources.icoAppNewYear;
                    }
                    else if (FancyCalendar.IsValentine())
                    {
                        Icon = Resources.icoAppValentine;
                    }
                }
                catch (Exception exc)
                {
                    // A failure here is only logged, so the rest of the loading goes on with the
                    // default icon.
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                }

                // Connect to the most basic application interface
                AlvoZoNET.CameraModified += OnCameraModified;
                // The handlers are attached before any tool is built, so any of these events
                // raised from this point on reaches the form.
                AlvoZoNET.SettingsChanged += OnSettingsChanged;
                AlvoZoNET.InitializationComplete += OnInitializationComplete;
                AlvoZoNET.InitializationFailed += OnInitializationFailed;
                AlvoZoNET.Error += OnError;
                AlvoZoNET.ModelLoadedNotificationDone += OnModelLoadedNotificationDone;
                AlvoZoNET.ModelLoading += OnModelLoading;
                AlvoZoNET.ModelLoaded += OnModelLoaded;
                AlvoZoNET.ModelClosed += OnModelClosed;
                AlvoZoNET.StreamingStarted += OnStreamingStarted;
                AlvoZoNET.StreamingStopped += OnStreamingStopped;
                AlvoZoNET.ModelLoadingFailed += OnModelLoadingFailed;
                AlvoZoNET.PanoramaModeEntered += OnPanoramaModeEntered;
                AlvoZoNET.PanoramaModeLeft += OnPanoramaModeLeft;
                AlvoZoNET.ApplicationContextMenuRequested += OnApplicationContextMenuRequested;

                try
                {
                    // Both managers stay in update mode until the finally block, so the many
                    // panels and buttons are added as one batch. The finally calls EndUpdate even
                    // when registration or layout loading throws, so neither manager is left
                    // suspended.
                    this._mgrBar.BeginUpdate();
                    this._mgrDock.BeginUpdate();

                    // Association of actions to buttons
                    AddDockTool(ETool.Map, () => new MapForm(), RegisterMapTools, DockingStyle.Left, _barBtnMapTool);
                    // Every tool is registered here, before the saved layout is applied, so that
                    // the layout can find its panels and buttons. A tool is made by its factory with
                    // the tools it takes; those with a Register action are then linked to the tools
                    // they work with.
                    AddDockTool(ETool.Regions, CreateRegionsForm, RegisterRegionsTools, DockingStyle.Left, _barBtnRegionsTool);
                    AddDockTool(ETool.Address, () => new AddressForm(), null, DockingStyle.Left, _barBtnAddressTool);
                    AddDockTool(ETool.Measurement, CreateMeasurementForm, RegisterMeasurementTools, DockingStyle.Left, _barBtnMeasuringTool);
                    AddDockTool(ETool.ModelExplorer, CreateModelExplorerForm, RegisterModelExplorerTools, DockingStyle.Left, _barBtnModelExplorer);
                    AddDockTool(ETool.Panorama, CreatePanoramaForm, null, DockingStyle.Left, _barBtnPanoramaTool);
                    AddDockTool(ETool.Pointcloud, () => new PointcloudForm(), RegisterPointcloudTools, DockingStyle.Left, _barBtnPointcloudTool);
                    AddDockTool(ETool.Xray, () => new XrayForm(), null, DockingStyle.Left, _barBtnXrayTool);
                    AddDockTool(ETool.Objects, CreateObjectsForm, null, DockingStyle.Left, _barBtnObjectsTool);
                    AddDockTool(ETool.HeightColorLegend, () => new HeightColorLegendForm(), null, DockingStyle.Right, _barBtnHeightColorLegendTool);
                    AddDockTool(ETool.Camera, () => new CameraForm(), null, DockingStyle.Right, _barBtnCameraTool);
                    AddDockTool(ETool.OrthoRaster, () => new OrthoRasterForm(), RegisterRasterTools, DockingStyle.Right, _barBtnRaster);
                    AddDockTool(ETool.Favorites, CreateFavoritesForm, null, DockingStyle.Left, _barBtnFavoritesTool);
                    AddDockTool(ETool.Profiler, CreateSurfaceProfilerForm, null, DockingStyle.Left, _barBtnSurfaceProfilesTool);
                    AddDockTool(ETool.MultiScreen, () => new MultiScreenForm(), null, DockingStyle.Right, _barBtnSecondaryViewTool);
                    AddDockTool(ETool.Vector, CreateVectorDataForm, null, DockingStyle.Left, _barBtnVectorDataTool);
                    AddDockTool(ETool.GeoImager, CreateGeoImagerForm, null, DockingStyle.Right, _barBtnGeoImagerTool);
                    AddDockTool(ETool.TerrainLevels, CreateTerrainLevelForm, null, DockingStyle.Right, _barBtnTerrainLevelTool);
                    AddDockTool(ETool.RoadCondition, CreateRoadConditionForm, null, DockingStyle.Right, _barBtnRoadConditionTool);
                    // The bottom-docked parts panel of the road-condition tool exists only with
                    // the expert license feature and gets no toolbar button.
                    if (Program.LicenseClient.CheckFeature(Constants.FEATURE_EXPERT,false))
                    {
                        AddDockTool(ETool.RoadConditionFormParts, CreateRoadConditionParts, null, DockingStyle.Bottom, null, false);
                    }

                    AddDockTool(ETool.Volume, CreateVolumeCalculatorForm, null, DockingStyle.Right, _barBtnVolumeTool);
                    AddDockTool(ETool.Profiles, CreateProfilesForm, null, DockingStyle.Right, _barBtnProfileTool);
                    AddDockTool(ETool.Mesh, () => new MeshForm(), null, DockingStyle.Left, _barBtnMeshTool);
                    AddDockTool(ETool.ObjectProperties, CreateObjectPropertiesForm, null, DockingStyle.Right, _barBtnObjectPropertiesTool);
                    AddDockTool(ETool.PanoramaExtractor, () => new PanoramaExtractorForm(), null, DockingStyle.Right, _barBtnPanoramaExtractorTool);
                    // The panorama-correction tool is registered only when the debug argument was
                    // given on start.
                    if (_dicArgs.ContainsKey(Constants.STR_DEBUG))
                    {
                        AddDockTool(ETool.PanoramaCorrection, () => new PanoramaCorrectionForm(), null, DockingStyle.Right, _barBtnPanoramaCorrectionTool);
                    }
                    AddDockTool(ETool.SingleImages, () => new SingleImagesFormNew(), null, DockingStyle.Right, _barBtnSingleImagesTool);

                    // Without a saved layout file, the panels keep the positions given at
                    // registration.
                    if (File.Exists(PathHelper.BarLayoutFilename))
                    {
                        // The file is read whole and applied from a memory stream, so the file is
                        // already closed when the layout is checked and applied.
                        var bytAllBytes = File.ReadAllBytes(PathHelper.BarLayoutFilename);

                        using (var objMemoryStream = new MemoryStream(bytAllBytes))
                        {
                            CheckLayoutCompabilityAndApply(objMemoryStream, false);
                        }
                    }
                    // Special debug mode
                    if (_dicArgs.ContainsKey(Constants.STR_DEBUG))
                    {
                        // In debug mode every link of the correction button is made visible, so
                        // the tool can be reached from each bar that holds it.
                        foreach (BarItemLink objBarItemLink in _barBtnPanoramaCorrectionTool.Links)
                            objBarItemLink.Visible = true;
                    }
                    else
                    {

                        try
                        {
                            // Outside debug mode the correction tool was not registered above, so
                            // the lookup may give null. When it does give a control, its panel is
                            // hidden.
                            var ctrl =
                                GetToolControl<PanoramaCorrectionForm>(ETool.PanoramaCorrection, true,
                                    false);
                            if (ctrl!= null)
                            {
                                ctrl.DockPanel.Visibility = DockVisibility.Hidden;
                            }


                        }
                        catch (Exception)
                        {


                        }
                    }
                }
                finally
                {
                    this._mgrBar.EndUpdate();
                    this._mgrDock.EndUpdate();
                }

                // Add a listener, if the DockTool visibility is changed
                this._mgrDock.VisibilityChanged += OnDockToolVisibilityChanged;

                // Definition of shared objects
                TemplateToolControl.CalleToControl = this._ctrlCalleTo;
                // RestoreDefault gets this form and the tool list. Its project is set both on the
                // view control and as the static project of all tool controls, so both refer to
                // the same object.
                TemplateToolControl.Project = this._ctrlCalleTo.Project = ProjectHelper.RestoreDefault(this, _listTools);
                // As after opening a project: the default project's saved context loads its model without
                // LoadModelAsync, which tests the connection otherwise.
                TestInternetConnection();
                // The address tool is found by type in the tool list. If there are several, the
                // last one wins; if there is none, the address display keeps its current form.
                foreach (TemplateToolControl ctrlTool in this._listTools)
                {
                    if (ctrlTool is AddressForm)
                    {
                        TemplateToolControl.CalleToControl.AddressInfo.AddressForm =
                            (AddressForm) ctrlTool;
                    }
                }

                var assembly = Assembly.GetEntryAssembly();
                var strProduct = Paths.GetAssemblyProduct(assembly);
                var strVersion = Paths.GetAssemblyVersion(assembly, true);
                var intRevision = Paths.GetAssemblyRevision(assembly);

                // Both visibilities come from the settings singleton, so they match the last saved
                // user choice at start.
                this._ctrlCalleTo.AddressInfo.Visible = AlvoZoSettings.GetInstance().ShowAddressInformation;
                this._ctrlCalleTo.CameraControlsVisible = AlvoZoSettings.GetInstance().ShowCameraControls;

                // The disabled flag is read per product name and passed both as it is and negated
                // in two separate arguments.
                var blnDisabled = RegistryHelper.IsUpdateDisabled(strProduct);

                UpdateClient.Initialize(strProduct, strVersion, intRevision, this, blnDisabled, false, !blnDisabled, true, false, this);
                _dicFeatureLayerSelectors = new Dictionary<Keys, int>();
                // Each selector gets the dictionary count from before its own Add, so the nine
                // entries get the indices 0 to 8 in the order written. A key that appears twice
                // would make Add throw, and the outer catch would report it.
                _dicFeatureLayerSelectors.Add((Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.LButton | Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.LButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.RButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.LButton | Keys.RButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.Back | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                _dicFeatureLayerSelectors.Add((Keys.LButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.Control), _dicFeatureLayerSelectors.Count);
                // Unlike the layer selectors, these nine combinations carry fixed values that are
                // neither ordered nor consecutive. Each key is a bitwise OR of Keys flags, so only
                // the exact combined value matches.
                _dicFeatureCreationSelectors = new Dictionary<Keys, int>
                {
                    {(Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 8}
                    , {(Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 9}
                    , {(Keys.LButton | Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 10}
                    , {(Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 12}
                    , {(Keys.LButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 6}
                    , {(Keys.RButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 5}
                    , {(Keys.LButton | Keys.RButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Alt), 2}
                    , {(Keys.Back | Keys.ShiftKey | Keys.Space | Keys.Alt), 14}
                    , {(Keys.LButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.Alt), 13}
                };

                try
                {
                    // If activation fails, the code breaks into an attached debugger and otherwise
                    // goes on loading.
                    Activate();
                    Focus();
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached) Debugger.Break();
                }


                try
                {
                    if (_dicArgs.ContainsKey(Constants.STR_DEBUG))
                    {
                        // The debug window is owned by this form, so it stays above the main
                        // window and closes along with it.
                        var frmDebug = new DebugForm();
                        frmDebug.Show(this);
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached) Debugger.Break();
                }

                // InitializeToolsOnIdle runs only once the message loop goes idle, which is after
                // this method has returned and the window can be drawn.
                Application.Idle += InitializeToolsOnIdle;



                UpdateUi(true, true);
            }
            catch (Exception exc)
            {
                // Whatever was set up before the failure stays in place. The user sees the error
                // in a modal dialog owned by this form.
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }
        #endregion
    }
}
