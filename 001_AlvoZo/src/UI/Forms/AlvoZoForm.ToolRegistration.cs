#region Using

using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using AlvoZo.Shared;
using Shared.FeedbackClient;
using Shared.FeedbackClient.Forms;
using Shared.Geo;
using Shared.Geo.Common;
using Shared.LicenseClient;
using Shared.LicenseClient.Forms;
using Shared.Sqlite;
using Shared.UpdateClient;
using SharpMap.Data.Providers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Address;
using AlvoZo.UI.Tools.Camera;
using AlvoZo.UI.Tools.Favorites;
using AlvoZo.UI.Tools.Favorites;
using AlvoZo.UI.Tools.GeoImager;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Mesh;
using AlvoZo.UI.Tools.ModelExplorer;
using AlvoZo.UI.Tools.MultiScreen;
using AlvoZo.UI.Tools.ObjectProperties;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.UI.Tools.OrthoRaster;
using AlvoZo.UI.Tools.Panorama;
using AlvoZo.UI.Tools.PanoramaCorrection;
using AlvoZo.UI.Tools.PanoramaExtractor;
using AlvoZo.UI.Tools.Pointcloud;
using AlvoZo.UI.Tools.Profiles;
using AlvoZo.UI.Tools.RoadCondition;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.SingleImages;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.TerrainLevel;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.UI.Tools.VolumeCalculator;
using AlvoZo.UI.Tools.Xray;

#endregion

namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : DevExpress.XtraEditors.XtraForm, IUpdateListener
    {
        #region StaticData 

        /// <summary>
        /// localal wrapper for the TemplateToolControl frontend to present connection status to frontend visualization layer 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateOnlineStatus()
        {
            // aggregated map display for toolstripmenu item / with icon
            _barLblOnline.Glyph = TemplateToolControl.InternetAvailable
                ? Properties.Resources.imgOnline16
                : Properties.Resources.imgOffline16;

            // toolstripmenu item / hint update
            _barLblOnline.Hint = TemplateToolControl.InternetAvailable
                ? Properties.Resources.strInternetAvailable
                : Properties.Resources.strInternetNotAvailable;
        }

        /// <summary>
        /// Start async Workflow to check Internet Status (Detach into seperate Task)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task MonitorInternetAsync()
        {
            // LongRunning gives this loop its own thread, so the blocking web request and the
            // one-second sleep do not hold a thread-pool worker for the life of the form. The
            // returned task completes only when the loop exits.
            await Task.Factory.StartNew(() =>
            {
                // Disposing is checked once per pass. After disposal starts, one more probe and
                // one more sleep can still run before the loop ends.
                while (!Disposing)
                {
                    // Only a successful open of the remote address counts as online directly. Any
                    // exception falls through to the local interface check below.
                    try
                    {
                        // test live connection
                        using (var client = new WebClient())
                        using (client.OpenRead("https://licenses.example/licenseserver/"))
                        {
                            // do nothing
                        }

                        // positive
                        TemplateToolControl.InternetAvailable = true;

                    }
                    catch
                    {
                        // sure?
                        NetworkInterface[] configuredInterfaces = NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.OperationalStatus == OperationalStatus.Up).ToArray();
                        // This is the fallback when the remote probe fails. If at least one
                        // interface is up and Windows reports a network, the status is still set
                        // to true. So InternetAvailable means "remote reachable or a local network
                        // is up", not strictly internet. With no interface up, it is always false.
                        if (configuredInterfaces.Length > 0)
                        {
                            // really?
                            if (!NetworkInterface.GetIsNetworkAvailable())
                            {
                                // negative
                                TemplateToolControl.InternetAvailable = false;
                            }
                            else
                            {
                                // local postive
                                TemplateToolControl.InternetAvailable = true;
                            }
                        }
                        else
                        {
                            // negative
                            TemplateToolControl.InternetAvailable = false;
                        }
                    }
                    finally
                    {
                        // update status
                        if (IsHandleCreated)
                            BeginInvoke((MethodInvoker)UpdateOnlineStatus);
                    }
                    
                    // in case of no remote connection we could burn local reource usage, so prevent in case (!)
                    System.Threading.Thread.Sleep(1000);
                }
            }, TaskCreationOptions.LongRunning);
        }
        #endregion
        #region Instance/Frontend

        /// <summary>
        /// Forms license client and display license based on parameter
        /// </summary>
        /// <param name="lic"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowLicenseForm(global::Shared.License.Model.BaseLicence lic)
        {
            // A null licence opens the dialog even when the client state is Valid. A non-null
            // licence opens it only when the state is anything other than Valid.
            if (lic == null || Program.LicenseClient.State != LicenseState.Valid)
            {
                // BeginInvoke queues the work on the UI thread and returns at once, so the caller
                // does not wait for the dialog.
                BeginInvoke((MethodInvoker)delegate
                {
                    // the license form shall not be blocking but a new one might be occur
                    if (_formLicense == null)
                    {
                        // The field is set before ShowDialog runs. Calls that arrive while the
                        // modal loop is running therefore take the else branch and bring the open
                        // dialog forward instead of stacking a second one.
                        _formLicense = new LicenseFormNew(Program.LicenseClient, false, true);
                        // ShowDialog blocks until the user closes the dialog. Only then is the
                        // field cleared, so the next call can create a fresh dialog.
                        var res = _formLicense.ShowDialog();
                        // reset content
                        _formLicense = null;
                    }
                    else
                    {
                        // the the current instance to the user before opening a new one
                        _formLicense.BringToFront();
                    }
                });
            }
        }

        #endregion
        #region Service

        /// <summary>
        /// Handles Map management (register tools at new instance)
        /// </summary>
        /// <param name="ctrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterMapTools(TemplateToolControl ctrl)
        {
            // handle map form
            MapForm formMap = ctrl as MapForm;
            // The cast yields null for any other tool type, so this method does nothing for
            // non-map controls. The same pattern is used by every Register...Tools method here.
            if (formMap != null)
            {
                // Each GetToolControl call here may build the requested tool through its factory.
                // Several of those factories ask for ETool.Map themselves, so this method runs
                // while the map tool is already known to the caller.
                formMap.RegisterMeasurementTool(GetToolControl<MeasurementForm>(ETool.Measurement, true, true));
                formMap.RegisterVectorDataTool(GetToolControl<VectorDataForm>(ETool.Vector, true, true));
                formMap.RegisterRegionTool(GetToolControl<RegionsForm>(ETool.Regions, true, true));
                formMap.RegisterRoadConditionTool(GetToolControl<RoadConditionForm>(ETool.RoadCondition, true, true));
                formMap.RegisterRasterTool(GetToolControl<OrthoRasterForm>(ETool.OrthoRaster, true, true));
                formMap.RegisterProfilesTool(GetToolControl<ProfilesForm>(ETool.Profiles, true, true));
                formMap.RegisterModelExplorerTool(GetToolControl<ModelExplorerForm>(ETool.ModelExplorer, true, true));
            }
        }
        #endregion
        #region Backend

        /// <summary>
        /// Factory extension for Regions
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RegionsForm CreateRegionsForm()
        {
            // Regions and Map refer to each other. This factory asks for the map, and
            // RegisterMapTools asks for the regions tool. Changing either side changes which of
            // the two is built first.
            return new RegionsForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Handles Regions management (register tools at new instance)
        /// </summary>
        /// <param name="ctrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterRegionsTools(TemplateToolControl ctrl)
        {
            // handle regions form
            RegionsForm formRegion = ctrl as RegionsForm;
            if (formRegion != null)
            {
                // enter measurement form into region
                formRegion.RegisterMeasurementTool(GetToolControl<MeasurementForm>(ETool.Measurement, true, true));
            }
        }

        /// <summary>
        /// Factory extension for Measurement ( measure length, angel, surface and volume, result is shown in a datagrid, results are available via interface )
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementForm CreateMeasurementForm()
        {
            // Measurement is built against the map tool. RegisterMapTools and RegisterRegionsTools
            // then request it back, so the three tools end up cross-linked.
            return new MeasurementForm(GetToolControl<MapForm>(ETool.Map, true, true)); ;
        }

        /// <summary>
        /// Handles Measurement management (register tools at new instance)
        /// </summary>
        /// <param name="ctrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterMeasurementTools(TemplateToolControl ctrl)
        {
            // handle measurement form
            MeasurementForm formMeasurement = ctrl as MeasurementForm;
            if (formMeasurement != null)
            {
                // enter related tools into measurement
                formMeasurement.RegisterTool(GetToolControl<VectorDataForm>(ETool.Vector, true, true));
                formMeasurement.RegisterProfilesTool(GetToolControl<ProfilesForm>(ETool.Profiles, true, true));
                formMeasurement.RegisterRegionTool(GetToolControl<RegionsForm>(ETool.Regions, true, true));
                formMeasurement.RegisterSurfaceProfilerTool(GetToolControl<SurfaceProfilerForm>(ETool.Profiler, true, true));
            }
        }

        /// <summary>
        /// Factory extension for ModelExplorerForm
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ModelExplorerForm CreateModelExplorerForm()
        {   
            // The model explorer gets the map at construction, and the panorama tool is added
            // later in RegisterModelExplorerTools.
            return new ModelExplorerForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Handles ModelExplorerForm management (register tools at new instance)
        /// </summary>
        /// <param name="ctrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterModelExplorerTools(TemplateToolControl ctrl)
        {
            // handle model explorer form
            ModelExplorerForm formModelExplorer = ctrl as ModelExplorerForm;
            if (formModelExplorer != null)
            {
                // enter panorama form into model explorer
                formModelExplorer.RegisterPanoramaTool(GetToolControl<PanoramaForm>(ETool.Panorama, true, true));
            }
        }

        /// <summary>
        /// Factory extension for PanoramaForm
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PanoramaForm CreatePanoramaForm()
        {
            return new PanoramaForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Handles Pointcloud management (register tools at new instance)
        /// </summary>
        /// <param name="ctrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterPointcloudTools(TemplateToolControl ctrl)
        {
            // handle pointcloud form
            PointcloudForm formPointcloud = ctrl as PointcloudForm;
            if (formPointcloud != null)
            {
                // enter
                formPointcloud.RegisterRasterTool(GetToolControl<OrthoRasterForm>(ETool.OrthoRaster, true, true));
            }
        }

        /// <summary>
        /// Factory extension for Objects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectsForm CreateObjectsForm()
        {
            return new ObjectsForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Handles Raster control (register tools at new instance)
        /// </summary>
        /// <param name="ctrl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterRasterTools(TemplateToolControl ctrl)
        {
            // handle ortho raster form
            OrthoRasterForm formRaster = ctrl as OrthoRasterForm;
            if (formRaster != null)
            {
                // register region
                formRaster.RegisterRegionTool(GetToolControl<RegionsForm>(ETool.Regions, true, true));
            }
        }

        /// <summary>
        /// Factory extension for Favorites
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FavoritesForm CreateFavoritesForm()
        {
            return new FavoritesForm(GetToolControl<MapForm>(ETool.Map, true, true)); 
        }

        /// <summary>
        /// Factory extension for Profiles
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SurfaceProfilerForm CreateSurfaceProfilerForm()
        {
            return new SurfaceProfilerForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Factory extension for Vectordata
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private VectorDataForm CreateVectorDataForm()
        {
            // Vector data needs both the map and the address tool at construction, so both are
            // resolved before it exists.
            return new VectorDataForm(GetToolControl<MapForm>(ETool.Map, true, true), GetToolControl<AddressForm>(ETool.Address, true, true));
        }

        /// <summary>
        /// Factory extension for GeoImager
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private GeoImagerForm CreateGeoImagerForm()
        {
            return new GeoImagerForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Factory extension for TerrainLevelForm
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TerrainLevelForm CreateTerrainLevelForm()
        {
            return new TerrainLevelForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Factory extension for RoadConditionForm
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RoadConditionForm CreateRoadConditionForm()
        {
            // This form is passed in as well, so the road condition tool can reach the main window
            // directly.
            return new RoadConditionForm(GetToolControl<MapForm>(ETool.Map, true, true), GetToolControl<VectorDataForm>(ETool.Vector, true, true), this);
        }

        /// <summary>
        /// Factory extension for RoadConditionParts
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RoadConditionParts CreateRoadConditionParts()
        {
            // This returns the parts object already held by the road condition tool rather than
            // creating a new one. Requesting it therefore also brings the road condition tool, and
            // with it Map and Vector, into existence.
            return GetToolControl<RoadConditionForm>(ETool.RoadCondition, true, true)._formParts;
        }

        /// <summary>
        /// Factory extension for VolumeCalculatorForm
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private VolumeCalculatorForm CreateVolumeCalculatorForm()
        {
            // The volume calculator needs the regions tool, which in turn needs the map.
            return new VolumeCalculatorForm(GetToolControl<MapForm>(ETool.Map, true, true), GetToolControl<RegionsForm>(ETool.Regions, true, true));
        }

        /// <summary>
        /// Factory extension for ProfilesForm
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProfilesForm CreateProfilesForm()
        {
            return new ProfilesForm(GetToolControl<MapForm>(ETool.Map, true, true));
        }

        /// <summary>
        /// Factory extension for ObjectProperties
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectPropertiesForm CreateObjectPropertiesForm()
        {
            // The object properties tool depends on ten other tools, all resolved before the
            // constructor runs. The first request for it can therefore build most of the tool set.
            return new ObjectPropertiesForm(
                        GetToolControl<MeasurementForm>(ETool.Measurement, true, true), GetToolControl<ObjectsForm>(ETool.Objects, true, true), GetToolControl<VectorDataForm>(ETool.Vector, true, true),
                        GetToolControl<RegionsForm>(ETool.Regions, true, true), GetToolControl<FavoritesForm>(ETool.Favorites, true, true), GetToolControl<SurfaceProfilerForm>(ETool.Profiler, true, true),
                        GetToolControl<GeoImagerForm>(ETool.GeoImager, true, true), GetToolControl<VolumeCalculatorForm>(ETool.Volume, true, true), GetToolControl<ProfilesForm>(ETool.Profiles, true, true),
                        GetToolControl<TerrainLevelForm>(ETool.TerrainLevels, true, true)
                    );
        }

        /// <summary>
        /// One-Time full enforcement of form initialization and with this all given controls to execute internal logic on startup
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeToolsOnIdle(object sender, EventArgs eventArgs)
        {
            // hole index (better than for loop)
            ETool? toolIndex = _dictToolFactories.Keys.Select(key => (ETool?)key).FirstOrDefault();
            // The keys are cast to nullable so that an empty dictionary gives null rather than the
            // enum's default value. Each idle tick handles only the first remaining key. The
            // handler unsubscribes only once the dictionary is empty, so it keeps running on every
            // idle as long as any factory entry is left.
            if (toolIndex != null)
            {
                // instFancy
                GetToolControl(toolIndex.Value, true, true);
            }
            else
            {
                // not needed anymore
                System.Windows.Forms.Application.Idle -= InitializeToolsOnIdle;
            }
        }

        #endregion
    }
}
