/*
 * Runs a dialog where the user picks a background map source, draws an export region on the map,
 * and has an MbTiler instance write tiles for that region into a chosen database file. On load the
 * form reads the model SRID and builds the map through InitializeMap, using either a fixed tile
 * source in EPSG:3857 or the configured WMS service, then subscribes to the tiler's events. Map
 * and model SRIDs together decide whether the map toolbar is enabled, and they yield the two
 * converters used for centering and for export. The drawn region's envelope is converted to
 * EPSG:4326 at export time and passed to the tiler with source-specific address, agent and request
 * text. Progress, messages and completion come back through events that are marshalled onto the UI
 * thread.
 */
using GeoAPI.Geometries;
using log4net;
using SharpMap.Converters.WellKnownText;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Forms;
using SharpMap.Forms.Tools;
using SharpMap.Layers;
using SharpMap.Rendering.Decoration;
using SharpMap.Rendering.Decoration.ScaleBar;
using SharpMap.Web.Wms;
using SharpMap.Web.Wms.Client;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using BruTile.Cache;
using BruTile.Predefined;
using BruTile.Web;
using MbTiler;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Shared.Classes;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using Point = System.Drawing.Point;

namespace AlvoZo.UI.Batch.MbTiler
{
    /// <summary>
    /// Modal dialog built on TemplateDialogForm; the map stays empty until the Load event fires,
    /// because the map source and model SRID are only known then.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class MbTilerForm : TemplateDialogForm
    {
        #region Member variables

        /// <summary>
        /// The tile address of the built-in sources ({s}, {x}, {y}, {z}); the setting
        /// "MbTiler.Url.Tiles" replaces it, e.g. to point at a server on 127.0.0.1.
        /// </summary>
        public static string TileUrl = System.Configuration.ConfigurationManager.AppSettings["MbTiler.Url.Tiles"] ?? "http://{s}.google.com/vt/lyrs=s&x={x}&y={y}&z={z}";

        /// <summary>
        /// EPSG code of the map display; -1 means not determined. It is set by InitializeMap: 3857
        /// for tile sources, or the WMS layer's SRID.
        /// </summary>
        private int _iSridMap = -1;
        /// <summary>
        /// EPSG code of the loaded model, read in OnFormLoad; -1 keeps the map disabled, because
        /// InitializeMap requires both SRIDs to be positive.
        /// </summary>
        private int _iSridModel = -1;
        
        /// <summary>
        /// Map-to-model transformation; its inverse places the map center on _vecPosition when no
        /// region geometry was given.
        /// </summary>
        private CoordinateTransformation _converterMapToModel;
        /// <summary>
        /// Map-to-EPSG:4326 transformation applied to the export envelope corners before they reach
        /// the tiler.
        /// </summary>
        private CoordinateTransformation _converterMapToTiler;

        private readonly bool _bInternetAvailable;
        private readonly MapSettings _settings;
        private readonly GeoVector3 _vecPosition;
        /// <summary>
        /// Optional region passed in by the caller; when present and not empty it is drawn in blue
        /// and the map zooms to it instead of centering on _vecPosition.
        /// </summary>
        private readonly IGeometry _geomRegion;
        /// <summary>
        /// Bounding rectangle of the last polygon drawn on the map, in map SRID; null until the
        /// user draws one, and export refuses to start while it is null.
        /// </summary>
        private IGeometry _geomExportBounds;

        /// <summary>
        /// One tiler serves the form's whole lifetime; its Active flag decides whether the export
        /// button starts or cancels, and whether the form may close.
        /// </summary>
        private readonly global::MbTiler.MbTiler _tiler;
        /// <summary>
        /// Caption the export button had before it became a cancel button; restored on finish or on
        /// an exception.
        /// </summary>
        private string _strExportBtnText;

        /// <summary>
        /// Designer-created controls; the combo's item order (0–8) must match the index switches in
        /// OnFormLoad, InitializeMap and OnStartExportBtnClick.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MapBox _mapBox;
        private DevExpress.XtraEditors.GroupControl _grpExport;
        private DevExpress.XtraEditors.SimpleButton _btnExport;
        private DevExpress.XtraEditors.MemoEdit _textLog;
        private DevExpress.XtraEditors.SimpleButton _btnBrowseExport;
        private DevExpress.XtraEditors.TextEdit _textExport;
        private DevExpress.XtraEditors.GroupControl _grpRegion;
        private DevExpress.XtraEditors.SimpleButton _btnConfigure;
        private DevExpress.XtraEditors.ComboBoxEdit _comboMapSource;
        private DevExpress.XtraEditors.TrackBarControl _trackResolution;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit _textResolution;
        private ProgressBar _pbExport;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.ColorPickEdit _ceBackground;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarManager _mgrBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar _barMap;
        private DevExpress.XtraBars.BarButtonItem _barBtnPan;
        private DevExpress.XtraBars.BarButtonItem _barBtnHqTiles;
        private DevExpress.XtraBars.BarButtonItem _barBtnDrawRegion;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the arguments and creates the tiler; the map, SRIDs and tiler event handlers
        /// are set up later in OnFormLoad.
        /// </summary>
        public MbTilerForm(MapSettings settings, bool bInternetAvailable, GeoVector3 vecPosition, IGeometry geomRegion)
        {
            InitializeComponent();

            _tiler = new global::MbTiler.MbTiler();

            _geomRegion = geomRegion;
            _settings = settings;
            _bInternetAvailable = bInternetAvailable;
            _vecPosition = vecPosition;
        }

        #endregion

        #region Public methods
        
        /// <summary>
        /// Formats a colour as eight uppercase hex digits in A, R, G, B order; e.g.
        /// Color.FromArgb(255, 0, 128, 255) gives "FF0080FF". The export adds a "0x" prefix to this
        /// value for the bgcolor parameter.
        /// </summary>
        public static string ColorToHex(Color color)
        {
            return color.A.ToString("X2") + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }
        
        #endregion

        #region Private methods
        
        /// <summary>
        /// Ensures that every layer in the WMS layer's list supports one common CRS, and may change
        /// layer.SRID to achieve that. It first tests the current SRID, then the root layer's CRS
        /// entries in order, adopting the first one that all listed layers share. Last, it accepts
        /// the current SRID if only the root lists it. An empty layer list passes the first test,
        /// because FindSrid has nothing to reject.
        /// </summary>
        private static bool CheckSridConsistency(WmsLayer layer)
        {
            IList<WmsServerLayer> listLayers = new List<WmsServerLayer>();

            foreach (string strLayerName in layer.LayerList)
            {
                // Resolves each requested name to its server layer. A name not found yields a
                // default layer whose CRS list is then checked like the others.
                listLayers.Add(FindLayer(layer.RootLayer, strLayerName));
            }

            if (FindSrid(listLayers, "EPSG:" + layer.SRID)) return true;

            foreach (string strNewCrs in layer.RootLayer.CRS)
            {
                if (!FindSrid(listLayers, strNewCrs)) continue;
                
                // Expects a code of the form "EPSG:<number>"; a code without a numeric second part
                // makes Convert.ToInt32 throw, which the catch in InitializeMap handles.
                string[] strNewCrsParts = strNewCrs.Split(':');
                layer.SRID = Convert.ToInt32(strNewCrsParts[1]);

                return true;
            }

            // Used only when no CRS is shared by all listed layers; the current SRID is accepted
            // if the root layer advertises it.
            foreach (string strRootCrs in layer.RootLayer.CRS)
            {
                if (strRootCrs.Equals("EPSG:" + layer.SRID)) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when every layer lists the given CRS, using exact, case-sensitive
        /// string comparison; an empty list returns true. Returns false at the first layer that
        /// lacks it.
        /// </summary>
        private static bool FindSrid(IList<WmsServerLayer> listLayers, string strSelectedCrs)
        {
            foreach (WmsServerLayer layerLayer in listLayers)
            {
                bool bHasSelectedCrs = false;

                foreach (string strLayerCrs in layerLayer.CRS)
                {
                    if (!strLayerCrs.Equals(strSelectedCrs)) continue;

                    bHasSelectedCrs = true;

                    break;
                }

                if (!bHasSelectedCrs) return false;
            }

            return true;
        }
        
        /// <summary>
        /// Depth-first search that matches names only on leaf layers; a group layer with children
        /// is never returned itself, even if its name matches. When nothing matches it returns
        /// default(WmsServerLayer), which callers detect by an empty Name.
        /// </summary>
        private static WmsServerLayer FindLayer(WmsServerLayer layerRoot, string strName)
        {
            if (layerRoot.ChildLayers != null && layerRoot.ChildLayers.Length > 0)
            {
                foreach (WmsServerLayer layerChild in layerRoot.ChildLayers)
                {
                    WmsServerLayer layerFound = FindLayer(layerChild, strName);

                    // A child result with an empty name means "not found in that branch", so the
                    // search moves on to the next child.
                    if (!string.IsNullOrEmpty(layerFound.Name)) return layerFound;
                }
            }
            else
            {
                if (layerRoot.Name.Equals(strName)) return layerRoot;
            }

            return default(WmsServerLayer);
        }
        
        /// <summary>
        /// Shows the ground distance for the slider's tile level; each level up halves the
        /// distance, e.g. 17 gives "34 m" and 18 gives "17 m". A value outside the listed cases
        /// leaves the box empty. The designer limits the slider to 12–22.
        /// </summary>
        private void UpdateResolutionText()
        {
            string strText = string.Empty;

            switch (_trackResolution.Value)
            {
                case 23: strText = "0.6    m"; break;
                case 22: strText = "1.1    m"; break;
                case 21: strText = "2.2    m"; break;
                case 20: strText = "4.3    m"; break;
                case 19: strText = "8.6    m"; break;
                case 18: strText = "17      m"; break;
                case 17: strText = "34      m"; break;
                case 16: strText = "69      m"; break;
                case 15: strText = "137    m"; break;
                case 14: strText = "274    m"; break;
                case 13: strText = "549    m"; break;
                case 12: strText = "1.1    km"; break;
                case 11: strText = "2.2    km"; break;
                case 10: strText = "4.4    km"; break;
            }

            _textResolution.Text = strText;
        }

        /// <summary>
        /// Adds a timestamped line to the log box. Calls from other threads are sent to the UI
        /// thread with a blocking Invoke; null or empty text is ignored.
        /// </summary>
        private void AppendToLog(string strText)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { AppendToLog(strText); }));
            }
            else
            {
                if (string.IsNullOrEmpty(strText)) return;

                // Once the log grows past 30000 characters it is cleared before the new line is
                // added, so the box does not grow without bound.
                if (_textLog.Text.Length > 30000) _textLog.Text = "";
                
                // The invariant culture gives a fixed timestamp format no matter which regional
                // settings are active.
                strText = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture)+ "] " + strText;
                
                _textLog.Text = _textLog.Text + strText + Environment.NewLine;

                //Set cursor position
                _textLog.Select(_textLog.Text.Length - 1, 1);

                //Auto scroll to caret position
                _textLog.ScrollToCaret();
            }
        }
        
        /// <summary>
        /// Rebuilds the map from scratch for the selected source, then decides whether the toolbar
        /// can be used. Index 8 loads the configured WMS service; every other index loads a fixed
        /// tile source in EPSG:3857. On success it creates both coordinate converters, adds a scale
        /// bar, and shows the caller's region or centers on the model position. It is called again
        /// after source, quality or service settings change.
        /// </summary>
        private void InitializeMap()
        {
            // Clearing first keeps layers and decorations from an earlier source from piling up on
            // the map.
            ResetMap();

            try
            {
                bool bItemEnabled = false;
                bool bZoomToMax = false;
                
                int iSelectedSourceIndex = _comboMapSource.SelectedIndex;

                switch (iSelectedSourceIndex)
                {
                    case 8: //DEFINED SERVICE

                        //Add selected service to view
                        try
                        {
                            // A SelectedService outside the list, including the negative values
                            // that stand for built-in sources, skips the whole block. bItemEnabled
                            // then stays false, so the map stays disabled.
                            if (_settings.SelectedService >= 0 && _settings.SelectedService < _settings.Services.Count)
                            {
                                string strAddress = _settings.Services[_settings.SelectedService].Value;

                                //Create HTTP- or local request
                                HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(strAddress);

                                // Credentials stored with the service take priority; otherwise the
                                // proxy's credentials are used, if there is a proxy.
                                ICredentials credentials;
                                if (_settings.Services[_settings.SelectedService].HasCredentials)
                                {
                                    credentials = new NetworkCredential(_settings.Services[_settings.SelectedService].User, _settings.Services[_settings.SelectedService].Password);
                                }
                                else
                                {
                                    credentials = (webRequest.Proxy != null) ? webRequest.Proxy.Credentials : null;
                                }

                                // Layers are cleared and then added explicitly from
                                // SelectedStyledLayers. Failed requests let rendering continue,
                                // and requests time out after 20000 ms.
                                WmsLayer layerWms = new WmsLayer("Wms", strAddress, TimeSpan.FromHours(24), null, credentials);
                                layerWms.RemoveAllLayers();
                                layerWms.ContinueOnError = true;
                                layerWms.TimeOut = 20000;

                                // Tries the model SRID first so the map matches the model; if the
                                // service's layers do not support it, EPSG:4326 is tried instead.
                                layerWms.SRID = _iSridModel;
                                
                                layerWms.BgColor = Color.Empty;
                                layerWms.Transparent = false;

                                if (!CheckSridConsistency(layerWms)) layerWms.SRID = 4326;

                                // Takes the first format in the server's list that fits the
                                // quality setting: JPEG when HQ tiles are requested, PNG
                                // otherwise. If none fits, the layer's default format is kept.
                                foreach (string strFormat in layerWms.OutputFormats)
                                {
                                    if (_settings.RequestHqImageTiles)
                                    {
                                        if (strFormat.Equals("image/jpeg", StringComparison.InvariantCultureIgnoreCase) ||
                                            strFormat.Equals("image/jpg", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            layerWms.SetImageFormat(strFormat);

                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (strFormat.Equals("image/png", StringComparison.InvariantCultureIgnoreCase) || 
                                            strFormat.Equals("image/png8", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            layerWms.SetImageFormat(strFormat);

                                            break;
                                        }
                                    }
                                }

                                //Add styled layers to layer
                                foreach (AlvoZo.Shared.Classes.Pair<string> pair in _settings.SelectedStyledLayers)
                                {
                                    try
                                    {
                                        layerWms.AddLayer(pair.value1);

                                        if (!string.IsNullOrEmpty(pair.value2)) layerWms.AddStyle(pair.value2);
                                    }
                                    catch (Exception exception)
                                    {
                                        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                                        if (Debugger.IsAttached) Debugger.Break();
                                    }
                                }
                                
                                // Runs the consistency check again now that layers are listed; it
                                // may switch the SRID to one that all layers share. The map then
                                // takes that SRID.
                                if (layerWms.LayerList.Count > 0 && CheckSridConsistency(layerWms))
                                {
                                    _iSridMap = layerWms.SRID;

                                    _mapBox.Map.BackgroundLayer.Add(layerWms);
                                    
                                    bItemEnabled = true;
                                    bZoomToMax = true;

                                    break;
                                }
                                
                                // Thrown only to reach the catch below, which falls back to the
                                // model SRID with no background layer.
                                throw new Exception(Resources.strProblemInitializingMap);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            if (Debugger.IsAttached) Debugger.Break();
                            
                            // Even after a failure the map is enabled in model coordinates, so a
                            // region can still be drawn without the service image.
                            _iSridMap = _iSridModel;
                            bItemEnabled = true;
                            
                            break;
                        }
                        
                        break;

                    default:

                        try
                        {
                            // All fixed tile sources are drawn in EPSG:3857, whether or not a tile
                            // layer is added.
                            _iSridMap = 3857;

                            // Without internet no tile layer is added, but the map is still
                            // enabled, so regions can be drawn on an empty background.
                            if (_bInternetAvailable)
                            {
                                //Add online services to view
                                HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest("https://www.openstreetmap.org/?mlat=0&mlon=0#map=5/51.500/-0.100");
                                
                                // Index 0, or any index not handled below, uses this source.
                                KnownTileSource knownTileSource = KnownTileSource.GoogleNormal;
                                string strAgent = "MbTilerCache";

                                switch (_comboMapSource.SelectedIndex)
                                {
                                    case 0:
                                        knownTileSource = KnownTileSource.GoogleNormal;
                                        break;
                                    case 1:
                                        knownTileSource = KnownTileSource.BingNormal;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://www.bing.com/maps");
                                        break;
                                    case 2:
                                        knownTileSource = KnownTileSource.BingHybrid;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://www.bing.com/maps/aerial");
                                        break;
                                    case 3:
                                        knownTileSource = KnownTileSource.BingSat;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://www.bing.com/maps/aerial");
                                        break;
                                    case 4:
                                        knownTileSource = KnownTileSource.OpenStreetMap;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://openstreetmap.org");
                                        break;
                                    case 5:
                                        knownTileSource = KnownTileSource.OpenTopoMap;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://opentopomap.org");
                                        break;
                                    case 6:
                                        knownTileSource = KnownTileSource.HereSatelliteDayMap;
                                        strAgent = "MbTilerCache/Shader3.0";
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://opentopomap.org");
                                        break;
                                    case 7:
                                        knownTileSource = KnownTileSource.ThunderForestSpinalMap;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest("https://www.thunderforest.com/maps/trails/");
                                        break;
                                }

                                // Tiles are cached in a folder named after the source, appended to
                                // MapCachePath.
                                FileCache fileCache = new FileCache(PathHelper.MapCachePath + knownTileSource.ToString(), strAgent);

                                OsmRequest osmRequest = new OsmRequest(knownTileSource);
                                // The web request serves only to supply proxy settings and
                                // credentials for tile downloads.
                                OsmTileSource osmTileSource = new OsmTileSource(osmRequest, fileCache, null, webRequest.Proxy, webRequest.Proxy?.Credentials);

                                TileLayer tileLayer = new TileLayer(osmTileSource, "Tiles");

                                _mapBox.Map.BackgroundLayer.Add(tileLayer);
                            }

                            // After setup the zoom is set to 500 if it is below that value.
                            if (_mapBox.Map.Zoom < 500) bZoomToMax = true;
                        }
                        catch (Exception exception)
                        {
                            LogManager.GetLogger(GetType()).Error(exception.Message, exception);

                            if (Debugger.IsAttached) Debugger.Break();
                            
                            _iSridMap = _iSridModel;
                        }

                        bItemEnabled = true;
                        break;
                }

                // Both SRIDs must be known; e.g. a model SRID still at -1 disables the map
                // whichever source loaded.
                bItemEnabled = (bItemEnabled && _iSridMap > 0 && _iSridModel > 0);

                _mapBox.BackgroundImage = bItemEnabled ? null : Resources.imgForbidden48;
                
                //Enable/Disable toolbar
                TemplateToolControl.EnableBar(_barMap, bItemEnabled);

                _barBtnDrawRegion.Down = false;
                
                if (bItemEnabled)
                {
                    // The converters are rebuilt on every successful initialisation, so they
                    // always match the current map SRID.
                    _converterMapToModel = CoordinateTransformationService.GetTransformation(_iSridMap, _iSridModel);
                    _converterMapToTiler = CoordinateTransformationService.GetTransformation(_iSridMap, 4326);
                    
                    _mapBox.Map.Decorations.Add(new ScaleBar());

                    _mapBox.MapQueryMode = MapBox.MapQueryType.AllLayers;
                    _mapBox.ShowProgressUpdate = true;

                    if (bZoomToMax)
                    {
                        //Zoom to maximum zoom-level
                        _mapBox.Map.Zoom = 500;
                    }
                    
                    // The region is drawn in its own SRID and transformed to and from the map
                    // SRID. GetMapCenter is passed as a delegate, so the current center is read
                    // whenever it is called.
                    if (_geomRegion != null && !_geomRegion.IsEmpty)
                    {
                        Func<IPoint> funcMapCenter = GetMapCenter;

                        VectorLayer layerRegion = new VectorLayer("layerRegion")
                        {
                            DataSource = new GeometryProvider(_geomRegion),
                            Style = 
                            {
                                Line = new Pen(Color.FromArgb(180, Color.Blue), 4),
                                EnableOutline = true,
                                Outline = new Pen(Color.Black),
                                Fill = new SolidBrush(Color.FromArgb(180, Color.Blue))
                            },
                            SRID = _geomRegion.SRID,
                            CoordinateTransformation = CoordinateTransformationService.GetTransformation(_geomRegion.SRID, _iSridMap, funcMapCenter),
                            ReverseCoordinateTransformation = CoordinateTransformationService.GetTransformation(_iSridMap, _geomRegion.SRID, funcMapCenter)
                        };

                        _mapBox.Map.Layers.Add(layerRegion);
                        _mapBox.Map.ZoomToBox(layerRegion.Envelope);
                    }
                    else
                    {
                        // Without a region, the model position is moved into map coordinates
                        // through the inverse of map-to-model and becomes the map center.
                        IPoint point = _converterMapToModel.GetInverse().Transform(Convert.ToDouble(_vecPosition.X), Convert.ToDouble(_vecPosition.Y),
                            Convert.ToDouble(_vecPosition.Z));

                        _mapBox.Map.Center = point.Coordinate;
                    }

                    _mapBox.Refresh();
                }
            }
            catch (Exception exception)
            {
                // Any failure resets both SRIDs and disables the map and toolbar. _iSridModel is
                // only set again in OnFormLoad, so later rebuilds keep the map disabled.
                _iSridMap = _iSridModel = -1;
                
                TemplateToolControl.EnableBar(_barMap, false);

                _mapBox.Enabled = false;

                LogManager.GetLogger(GetType()).Error(exception.Message, exception);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exception);
            }
        }

        /// <summary>
        /// Returns the current map center as a point tagged with the map SRID, for the region
        /// layer's coordinate transformations.
        /// </summary>
        private IPoint GetMapCenter()
        {
            NetTopologySuite.Geometries.Point point = new NetTopologySuite.Geometries.Point(_mapBox.Map.Center);
            point.SRID = _iSridMap;

            return point;
        }
        
        /// <summary>
        /// Removes every layer and decoration and shows the disabled image; InitializeMap clears
        /// that image only when the map can be used.
        /// </summary>
        private void ResetMap()
        {
            _mapBox.Map.Decorations.Clear();
            _mapBox.Map.BackgroundLayer.Clear();
            _mapBox.Map.Layers.Clear();
            _mapBox.Map.VariableLayers.Clear();

            _mapBox.BackgroundImage = Resources.imgForbidden48;
            _mapBox.ShowProgressUpdate = false;
            _mapBox.Refresh();
            _mapBox.Invalidate();
        }

        /// <summary>
        /// Blocks closing while the tiler reports an active export, so a running job cannot lose
        /// its form.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = _tiler.Active;
        }
        
        /// <summary>
        /// Maps the stored service choice to the combo: -1 to -8 select the built-in sources 0 to
        /// 7, and any other value selects the configured service at index 8. Setting the index
        /// already triggers OnSelectedMapSourceIndexChanged while _iSridModel is still -1, so the
        /// map is built again once the model SRID is known. Tiler events are hooked up only after
        /// the map exists.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                switch (_settings.SelectedService)
                {
                    case -1:
                        _comboMapSource.SelectedIndex = 0;
                        break;
                    case -2:
                        _comboMapSource.SelectedIndex = 1;
                        break;
                    case -3:
                        _comboMapSource.SelectedIndex = 2;
                        break;
                    case -4:
                        _comboMapSource.SelectedIndex = 3;
                        break;
                    case -5:
                        _comboMapSource.SelectedIndex = 4;
                        break;
                    case -6:
                        _comboMapSource.SelectedIndex = 5;
                        break;
                    case -7:
                        _comboMapSource.SelectedIndex = 6;
                        break;
                    case -8:
                        _comboMapSource.SelectedIndex = 7;
                        break;
                    default:
                        _comboMapSource.SelectedIndex = 8;
                        break;
                }
                
                _iSridModel = NET.AlvoZoNET.GetModelSrid();
                
                InitializeMap();

                _tiler.Error += OnTilerError;
                _tiler.Message += OnTilerMessage;
                _tiler.Finished += OnTilerFinished;
                _tiler.Progress += OnTilerProgress;

                UpdateResolutionText();
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exception);
            }
        }

        /// <summary>
        /// Tiler events may be raised on another thread; BeginInvoke queues the update for the UI
        /// thread without blocking the tiler.
        /// </summary>
        private void OnTilerProgress(object sender, EventArgs<int> e)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnTilerProgress(sender, e); }));
            }
            else
            {
                _pbExport.Value = e.Value;
            }
        }
        
        /// <summary>
        /// Restores the input groups and the button caption, fills the bar, then reports success or
        /// failure according to e.Value.
        /// </summary>
        private void OnTilerFinished(object sender, EventArgs<bool> e)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnTilerFinished(sender, e); }));
            }
            else
            {
                _grpRegion.Enabled = _grpExport.Enabled = true;
                _btnExport.Text = _strExportBtnText;

                _pbExport.Value = 100;
                
                if(e.Value)
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strExportProcessFinished, SystemIcons.Information);
                }
                else
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strFailed, Resources.strExportProcessFinished, SystemIcons.Error);
                }
            }
        }

        private void OnTilerMessage(object sender, EventArgs<string> e)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnTilerMessage(sender, e); }));
            }
            else
            {
                AppendToLog(e.Value);
            }
        }

        private void OnTilerError(object sender, EventArgs<string> e)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnTilerError(sender, e); }));
            }
            else
            {
                AppendToLog(e.Value);
            }
        }

        private void OnResolutionTrackScroll(object sender, EventArgs e)
        {
            UpdateResolutionText();
        }

        /// <summary>
        /// The manager dialog can change the selected service and layers, so the map is rebuilt
        /// once the modal dialog closes.
        /// </summary>
        private void OnConfigureBtnClick(object sender, EventArgs e)
        {
            WmsManagerForm dlgWmsManager = new WmsManagerForm(_settings, 0);
            
            dlgWmsManager.ShowDialog(this);

            InitializeMap();
        }
        
        /// <summary>
        /// Only the configured-service entry can be configured. The map is rebuilt only when a
        /// model is loaded, because it needs the model SRID.
        /// </summary>
        private void OnSelectedMapSourceIndexChanged(object sender, EventArgs e)
        {
            _btnConfigure.Enabled = _comboMapSource.SelectedIndex == 8;

            if (NET.AlvoZoNET.IsModelLoaded() > 0) InitializeMap();
        }

        private void OnBrowseExportBtnClick(object sender, EventArgs e)
        {
            SaveFileDialog dlgSave = new SaveFileDialog { Filter = Resources.strTileDatabaseFilter };

            if (dlgSave.ShowDialog(this) == DialogResult.OK) _textExport.Text = dlgSave.FileName;
        }
        
        /// <summary>
        /// One button both starts and cancels. When the tiler is active it is terminated; otherwise
        /// export needs a target file and a drawn region. The envelope's minimum and maximum
        /// corners are converted to EPSG:4326. While the export is awaited the inputs are disabled
        /// and the button reads Cancel; OnTilerFinished restores them.
        /// </summary>
        private async void OnStartExportBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (_tiler.Active)
                {
                    //First, cancel current export-process...
                    await _tiler.TerminateAsync();
                }
                else
                {
                    //Check, if export file and region are defined
                    if (string.IsNullOrEmpty(_textExport.Text) || _geomExportBounds == null)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strInputError, SystemIcons.Warning);

                        return;
                    }

                    string strContentUrl, strContentAgent, strBodyTexts = string.Empty;

                    // Only the two corners of the envelope in map SRID are transformed and used as
                    // the export bounds.
                    Envelope env = _geomExportBounds.EnvelopeInternal;

                    var pt = _converterMapToTiler.Transform(env.MinX, env.MinY);
                    double dMinX = pt.X;
                    double dMinY = pt.Y;

                    pt = _converterMapToTiler.Transform(env.MaxX, env.MaxY);
                    double dMaxX = pt.X;
                    double dMaxY = pt.Y;

                    string strUserName = string.Empty, strPassword = string.Empty;

                    // Built-in sources all send TileUrl as the content address and differ only in
                    // the agent string. The configured service builds WMS parameters instead.
                    switch (_comboMapSource.SelectedIndex)
                    {
                        case 0:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://www.openstreetmap.org/?mlat=0&mlon=0#map=5/51.500/-0.100";
                            break;
                        case 1:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://www.bing.com/maps";
                            break;
                        case 2:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://www.bing.com/maps/aerial";
                            break;
                        case 3:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://www.bing.com/maps/aerial";
                            break;
                        case 4:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://openstreetmap.org";
                            break;
                        case 5:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://opentopomap.org";
                            break;
                        case 6:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://opentopomap.org";
                            break;
                        case 7:
                            strContentUrl = TileUrl;
                            strContentAgent = "https://www.thunderforest.com/maps/trails/";
                            break;
                        default:
                            // Expects the WMS layer added by InitializeMap at position 0; if the
                            // background holds no such layer, the index or cast throws and the
                            // outer catch shows the error.
                            WmsLayer layerWms = (WmsLayer) _mapBox.Map.BackgroundLayer[0];

                            strContentUrl = "http://maps.example/image/wms?" + layerWms.Version;
                            
                            try
                            {
                                // Failing to read stored credentials is not fatal; the export then
                                // runs with empty user name and password.
                                if (_settings.Services[_settings.SelectedService].HasCredentials)
                                {
                                    strUserName = _settings.Services[_settings.SelectedService].User;
                                    strPassword = _settings.Services[_settings.SelectedService].Password;
                                }
                            }
                            catch (Exception)
                            {
                                if (Debugger.IsAttached) Debugger.Break();
                            }
                            
                            strContentAgent = layerWms.BaseUrl;

                            // Joins the layer names with commas in list order; e.g. "roads" and
                            // "rivers" give "roads,rivers".
                            string strLayerNames = "";
                            foreach (string strLayer in layerWms.LayerList)
                            {
                                if (string.IsNullOrEmpty(strLayerNames))
                                {
                                    strLayerNames = strLayer;
                                }
                                else
                                {
                                    strLayerNames += "," + strLayer;
                                }
                            }

                            // The request is transparent only when the layer is transparent and
                            // the picked background colour has alpha 0.
                            bool bIsTransparent = layerWms.Transparent && _ceBackground.Color.A == 0;

                            // Example result:
                            // "layers=roads,rivers&format=image/png&transparent=False&bgcolor=0xFFFFFFFF&version="
                            // plus the layer version. The bool prints as "True" or "False".
                            strBodyTexts += "layers=" + strLayerNames + "&format=" + layerWms.ImageFormat + "&transparent=" + bIsTransparent;

                            strBodyTexts += "&bgcolor=0x" + ColorToHex(_ceBackground.Color) + "&version=" + layerWms.Version;
                            
                            break;
                    }

                    //Make start settings
                    _textLog.Text = "";
                    _pbExport.Value = 0;
                    // The caption is saved before it changes to Cancel, so both the finish handler
                    // and the catch below can restore it.
                    _strExportBtnText = _btnExport.Text;

                    _btnExport.Text = Resources.strCancel;
                    _grpExport.Enabled = _grpRegion.Enabled = false;

                    //Then, start export...
                    await _tiler.ProcessToDbAsync(_textExport.Text, strContentAgent, strContentUrl,
                        dMinX, dMinY, dMaxX, dMaxY, 0, _trackResolution.Value, strBodyTexts, 
                        4, strUserName, strPassword);
                }
            }
            catch (Exception exception)
            {
                // A start failure restores the caption only if it was saved; the input groups are
                // left as they are.
                if (_strExportBtnText != null) _btnExport.Text = _strExportBtnText;

                LogManager.GetLogger(GetType()).Error(exception.Message, exception);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exception);
            }
        }

        private void OnDrawRegionBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The drawn polygon arrives in OnMapGeometryDefined once finished.
            _mapBox.ActiveTool = MapBox.Tools.DrawPolygon;
        }

        private void OnPanBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _mapBox.ActiveTool = MapBox.Tools.Pan;
        }
        
        /// <summary>
        /// Stores the quality choice in the settings and rebuilds the map; in this form it only
        /// changes which WMS image format is picked.
        /// </summary>
        private void OnHqTilesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _settings.RequestHqImageTiles = _barBtnHqTiles.Down;

            InitializeMap();
        }
        
        /// <summary>
        /// Keeps the two toggle buttons in step with the map's tool, however the tool was changed.
        /// Starting a new drawing removes the previous export region, then calls
        /// VariableLayerCollection.TouchTimer as OnMapGeometryDefined does.
        /// </summary>
        private void OnMapActiveToolChanged(MapBox.Tools tool)
        {
            _barBtnDrawRegion.Down = (_mapBox.ActiveTool == MapBox.Tools.DrawPolygon);
            
            _barBtnPan.Down = (_mapBox.ActiveTool == MapBox.Tools.Pan);

            if (tool == MapBox.Tools.DrawPolygon)
            {
                _mapBox.Map.VariableLayers.Clear();
                VariableLayerCollection.TouchTimer();
            }
        }

        /// <summary>
        /// Keeps only the bounding rectangle of the drawn polygon, so exports are always
        /// rectangular. The rectangle is in map SRID and shown as a red variable layer until the
        /// next drawing starts.
        /// </summary>
        private void OnMapGeometryDefined(IGeometry geometry)
        {
            _geomExportBounds = geometry.Envelope;

            VectorLayer layerRegion = new VectorLayer("layerExportRegion")
            {
                DataSource = new GeometryProvider(_geomExportBounds),
                Style =
                {
                    Fill = new SolidBrush(Color.FromArgb(180, Color.Red))
                }
            };

            _mapBox.Map.VariableLayers.Add(layerRegion);

            VariableLayerCollection.TouchTimer();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container, which owns the bar manager, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The resolution slider runs from 12 to 22 and starts at 18, the
        /// source combo lists nine entries for indexes 0–8, and the map's tool and geometry events
        /// plus the form's Load and FormClosing handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MbTilerForm));
            _mapBox = new MapBox();
            _pbExport = new ProgressBar();
            _textLog = new DevExpress.XtraEditors.MemoEdit();
            _btnExport = new DevExpress.XtraEditors.SimpleButton();
            _grpExport = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel2 = new TableLayoutPanel();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            _textExport = new DevExpress.XtraEditors.TextEdit();
            _ceBackground = new DevExpress.XtraEditors.ColorPickEdit();
            label1 = new DevExpress.XtraEditors.LabelControl();
            label2 = new DevExpress.XtraEditors.LabelControl();
            label3 = new DevExpress.XtraEditors.LabelControl();
            _textResolution = new DevExpress.XtraEditors.TextEdit();
            _btnBrowseExport = new DevExpress.XtraEditors.SimpleButton();
            _trackResolution = new DevExpress.XtraEditors.TrackBarControl();
            _grpRegion = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            _btnConfigure = new DevExpress.XtraEditors.SimpleButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            _comboMapSource = new DevExpress.XtraEditors.ComboBoxEdit();
            standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            _mgrBar = new DevExpress.XtraBars.BarManager(components);
            _barMap = new DevExpress.XtraBars.Bar();
            _barBtnPan = new DevExpress.XtraBars.BarButtonItem();
            _barBtnHqTiles = new DevExpress.XtraBars.BarButtonItem();
            _barBtnDrawRegion = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(_textLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_grpExport)).BeginInit();
            _grpExport.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_textExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_ceBackground.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_textResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_trackResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_trackResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_grpRegion)).BeginInit();
            _grpRegion.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboMapSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_mgrBar)).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _mapBox
            // 
            _mapBox.ActiveTool = MapBox.Tools.None;
            resources.ApplyResources(_mapBox, "_mapBox");
            tableLayoutPanel1.SetColumnSpan(_mapBox, 3);
            _mapBox.Cursor = Cursors.Default;
            _mapBox.CustomTool = null;
            _mapBox.FineZoomFactor = 10D;
            _mapBox.MapQueryMode = MapBox.MapQueryType.LayerByIndex;
            _mapBox.Name = "_mapBox";
            _mapBox.QueryGrowFactor = 5F;
            _mapBox.QueryLayerIndex = 0;
            _mapBox.SelectionBackColor = Color.FromArgb(210, 244, 244, 244);
            _mapBox.SelectionForeColor = Color.FromArgb(244, 244, 244);
            _mapBox.ShowProgressUpdate = false;
            _mapBox.WheelZoomMagnitude = -2D;
            _mapBox.ActiveToolChanged += new MapBox.ActiveToolChangedHandler(OnMapActiveToolChanged);
            _mapBox.GeometryDefined += new MapBox.GeometryDefinedHandler(OnMapGeometryDefined);
            // 
            // _pbExport
            // 
            resources.ApplyResources(_pbExport, "_pbExport");
            _pbExport.Name = "_pbExport";
            _hlpProvider.SetShowHelp(_pbExport, (bool)resources.GetObject("_pbExport.ShowHelp"));
            _pbExport.Style = ProgressBarStyle.Continuous;
            // 
            // _textLog
            // 
            resources.ApplyResources(_textLog, "_textLog");
            _textLog.Name = "_textLog";
            _textLog.Properties.ReadOnly = true;
            _hlpProvider.SetShowHelp(_textLog, (bool)resources.GetObject("_textLog.ShowHelp"));
            // 
            // _btnExport
            // 
            resources.ApplyResources(_btnExport, "_btnExport");
            _btnExport.Name = "_btnExport";
            _hlpProvider.SetShowHelp(_btnExport, (bool)resources.GetObject("_btnExport.ShowHelp"));
            _btnExport.Click += new EventHandler(OnStartExportBtnClick);
            // 
            // _grpExport
            // 
            resources.ApplyResources(_grpExport, "_grpExport");
            _grpExport.Controls.Add(tableLayoutPanel2);
            _grpExport.Name = "_grpExport";
            _hlpProvider.SetShowHelp(_grpExport, (bool)resources.GetObject("_grpExport.ShowHelp"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(labelControl2, 0, 0);
            tableLayoutPanel2.Controls.Add(_textExport, 1, 0);
            tableLayoutPanel2.Controls.Add(_ceBackground, 1, 2);
            tableLayoutPanel2.Controls.Add(label1, 0, 1);
            tableLayoutPanel2.Controls.Add(label2, 3, 1);
            tableLayoutPanel2.Controls.Add(label3, 0, 2);
            tableLayoutPanel2.Controls.Add(_textResolution, 2, 1);
            tableLayoutPanel2.Controls.Add(_btnBrowseExport, 2, 0);
            tableLayoutPanel2.Controls.Add(_trackResolution, 1, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            _hlpProvider.SetShowHelp(tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Appearance.Font = (Font)resources.GetObject("labelControl2.Appearance.Font");
            labelControl2.Name = "labelControl2";
            _hlpProvider.SetShowHelp(labelControl2, (bool)resources.GetObject("labelControl2.ShowHelp"));
            // 
            // _textExport
            // 
            resources.ApplyResources(_textExport, "_textExport");
            _textExport.Name = "_textExport";
            _hlpProvider.SetShowHelp(_textExport, (bool)resources.GetObject("_textExport.ShowHelp"));
            // 
            // _ceBackground
            // 
            resources.ApplyResources(_ceBackground, "_ceBackground");
            _ceBackground.Name = "_ceBackground";
            _ceBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_ceBackground.Properties.Buttons"))});
            _ceBackground.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _hlpProvider.SetShowHelp(_ceBackground, (bool)resources.GetObject("_ceBackground.ShowHelp"));
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Appearance.Font = (Font)resources.GetObject("label1.Appearance.Font");
            label1.Name = "label1";
            _hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Appearance.Font = (Font)resources.GetObject("label2.Appearance.Font");
            label2.Name = "label2";
            _hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Appearance.Font = (Font)resources.GetObject("label3.Appearance.Font");
            label3.Name = "label3";
            _hlpProvider.SetShowHelp(label3, (bool)resources.GetObject("label3.ShowHelp"));
            // 
            // _textResolution
            // 
            resources.ApplyResources(_textResolution, "_textResolution");
            _textResolution.Name = "_textResolution";
            _textResolution.Properties.Appearance.Font = (Font)resources.GetObject("_textResolution.Properties.Appearance.Font");
            _textResolution.Properties.Appearance.Options.UseFont = true;
            _textResolution.Properties.Appearance.Options.UseTextOptions = true;
            _textResolution.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _textResolution.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _textResolution.Properties.ReadOnly = true;
            _hlpProvider.SetShowHelp(_textResolution, (bool)resources.GetObject("_textResolution.ShowHelp"));
            // 
            // _btnBrowseExport
            // 
            resources.ApplyResources(_btnBrowseExport, "_btnBrowseExport");
            tableLayoutPanel2.SetColumnSpan(_btnBrowseExport, 2);
            _btnBrowseExport.Name = "_btnBrowseExport";
            _hlpProvider.SetShowHelp(_btnBrowseExport, (bool)resources.GetObject("_btnBrowseExport.ShowHelp"));
            _btnBrowseExport.Click += new EventHandler(OnBrowseExportBtnClick);
            // 
            // _trackResolution
            // 
            resources.ApplyResources(_trackResolution, "_trackResolution");
            _trackResolution.Name = "_trackResolution";
            _trackResolution.Properties.LargeChange = 2;
            _trackResolution.Properties.Maximum = 22;
            _trackResolution.Properties.Minimum = 12;
            _trackResolution.Properties.TickStyle = TickStyle.Both;
            _hlpProvider.SetShowHelp(_trackResolution, (bool)resources.GetObject("_trackResolution.ShowHelp"));
            _trackResolution.Value = 18;
            _trackResolution.ValueChanged += new EventHandler(OnResolutionTrackScroll);
            // 
            // _grpRegion
            // 
            resources.ApplyResources(_grpRegion, "_grpRegion");
            _grpRegion.Controls.Add(tableLayoutPanel1);
            _grpRegion.Controls.Add(standaloneBarDockControl1);
            _grpRegion.Name = "_grpRegion";
            _hlpProvider.SetShowHelp(_grpRegion, (bool)resources.GetObject("_grpRegion.ShowHelp"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(_mapBox, 0, 0);
            tableLayoutPanel1.Controls.Add(_btnConfigure, 2, 1);
            tableLayoutPanel1.Controls.Add(labelControl1, 0, 1);
            tableLayoutPanel1.Controls.Add(_comboMapSource, 1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            // 
            // _btnConfigure
            // 
            resources.ApplyResources(_btnConfigure, "_btnConfigure");
            _btnConfigure.Name = "_btnConfigure";
            _hlpProvider.SetShowHelp(_btnConfigure, (bool)resources.GetObject("_btnConfigure.ShowHelp"));
            _btnConfigure.Click += new EventHandler(OnConfigureBtnClick);
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Appearance.Font = (Font)resources.GetObject("labelControl1.Appearance.Font");
            labelControl1.Name = "labelControl1";
            _hlpProvider.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
            // 
            // _comboMapSource
            // 
            resources.ApplyResources(_comboMapSource, "_comboMapSource");
            _comboMapSource.Name = "_comboMapSource";
            _comboMapSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboMapSource.Properties.Buttons"))});
            _comboMapSource.Properties.Items.AddRange(new object[] {
                resources.GetString("_comboMapSource.Properties.Items"),
                resources.GetString("_comboMapSource.Properties.Items1"),
                resources.GetString("_comboMapSource.Properties.Items2"),
                resources.GetString("_comboMapSource.Properties.Items3"),
                resources.GetString("_comboMapSource.Properties.Items4"),
                resources.GetString("_comboMapSource.Properties.Items5"),
                resources.GetString("_comboMapSource.Properties.Items6"),
                resources.GetString("_comboMapSource.Properties.Items7"),
                resources.GetString("_comboMapSource.Properties.Items8")});
            _comboMapSource.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _comboMapSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboMapSource, (bool)resources.GetObject("_comboMapSource.ShowHelp"));
            _comboMapSource.SelectedIndexChanged += new EventHandler(OnSelectedMapSourceIndexChanged);
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(standaloneBarDockControl1, "standaloneBarDockControl1");
            standaloneBarDockControl1.CausesValidation = false;
            standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            _hlpProvider.SetShowHelp(standaloneBarDockControl1, (bool)resources.GetObject("standaloneBarDockControl1.ShowHelp"));
            // 
            // _mgrBar
            // 
            _mgrBar.AllowCustomization = false;
            _mgrBar.AllowQuickCustomization = false;
            _mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] { _barMap });
            _mgrBar.DockControls.Add(barDockControlTop);
            _mgrBar.DockControls.Add(barDockControlBottom);
            _mgrBar.DockControls.Add(barDockControlLeft);
            _mgrBar.DockControls.Add(barDockControlRight);
            _mgrBar.DockControls.Add(standaloneBarDockControl1);
            _mgrBar.Form = this;
            _mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] { _barBtnPan, _barBtnHqTiles, _barBtnDrawRegion });
            _mgrBar.MaxItemId = 3;
            // 
            // _barMap
            // 
            _barMap.BarName = "Tools";
            _barMap.DockCol = 0;
            _barMap.DockRow = 0;
            _barMap.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            _barMap.FloatLocation = new Point(91, 258);
            _barMap.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(_barBtnPan),
                new DevExpress.XtraBars.LinkPersistInfo(_barBtnHqTiles, true),
                new DevExpress.XtraBars.LinkPersistInfo(_barBtnDrawRegion, true)});
            _barMap.OptionsBar.AllowQuickCustomization = false;
            _barMap.OptionsBar.DisableClose = true;
            _barMap.OptionsBar.DisableCustomization = true;
            _barMap.OptionsBar.DrawBorder = false;
            _barMap.OptionsBar.DrawDragBorder = false;
            _barMap.OptionsBar.UseWholeRow = true;
            _barMap.StandaloneBarDockControl = standaloneBarDockControl1;
            resources.ApplyResources(_barMap, "_barMap");
            // 
            // _barBtnPan
            // 
            _barBtnPan.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(_barBtnPan, "_barBtnPan");
            _barBtnPan.Glyph = Resources.imgMovement16;
            _barBtnPan.Id = 0;
            _barBtnPan.Name = "_barBtnPan";
            _barBtnPan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPanBtnClick);
            // 
            // _barBtnHqTiles
            // 
            _barBtnHqTiles.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(_barBtnHqTiles, "_barBtnHqTiles");
            _barBtnHqTiles.Glyph = Resources.imgHq16;
            _barBtnHqTiles.Id = 1;
            _barBtnHqTiles.Name = "_barBtnHqTiles";
            _barBtnHqTiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnHqTilesBtnClick);
            // 
            // _barBtnDrawRegion
            // 
            _barBtnDrawRegion.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(_barBtnDrawRegion, "_barBtnDrawRegion");
            _barBtnDrawRegion.Glyph = Resources.imgMeasurementArea16;
            _barBtnDrawRegion.Id = 2;
            _barBtnDrawRegion.Name = "_barBtnDrawRegion";
            _barBtnDrawRegion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnDrawRegionBtnClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            _hlpProvider.SetShowHelp(barDockControlTop, (bool)resources.GetObject("barDockControlTop.ShowHelp"));
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            _hlpProvider.SetShowHelp(barDockControlBottom, (bool)resources.GetObject("barDockControlBottom.ShowHelp"));
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            _hlpProvider.SetShowHelp(barDockControlLeft, (bool)resources.GetObject("barDockControlLeft.ShowHelp"));
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            _hlpProvider.SetShowHelp(barDockControlRight, (bool)resources.GetObject("barDockControlRight.ShowHelp"));
            // 
            // MbTilerForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(_btnExport);
            Controls.Add(_pbExport);
            Controls.Add(_textLog);
            Controls.Add(_grpRegion);
            Controls.Add(_grpExport);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.Sizable;
            Name = "MbTilerForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Load += new EventHandler(OnFormLoad);
            Controls.SetChildIndex(barDockControlTop, 0);
            Controls.SetChildIndex(barDockControlBottom, 0);
            Controls.SetChildIndex(barDockControlRight, 0);
            Controls.SetChildIndex(barDockControlLeft, 0);
            Controls.SetChildIndex(_grpExport, 0);
            Controls.SetChildIndex(_grpRegion, 0);
            Controls.SetChildIndex(_textLog, 0);
            Controls.SetChildIndex(_pbExport, 0);
            Controls.SetChildIndex(_btnExport, 0);
            ((System.ComponentModel.ISupportInitialize)(_textLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_grpExport)).EndInit();
            _grpExport.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_textExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_ceBackground.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_textResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_trackResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_trackResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_grpRegion)).EndInit();
            _grpRegion.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_comboMapSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_mgrBar)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
