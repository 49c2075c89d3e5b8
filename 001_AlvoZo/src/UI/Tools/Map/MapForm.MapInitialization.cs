/*
 * Builds the map view's background and overlay layers from the source selected in the combo box
 * and the stored MapSettings. The first switch picks a tile service, a local MBTiles or RasterLite
 * file, a plain colour, or a set of WMS services, and sets the map SRID (_iSridMap) to match.
 * Local flags gather whether the bars, the legend button and an initial zoom are needed. Only when
 * both the map and model SRIDs are positive is the rest set up: the map-to-model transformation,
 * the camera and selection layers and the measurement settings. Then MapReady subscribers are
 * notified.
 */
using System;
using System.Linq;
using System.Net;
using System.Resources;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.Shared.Classes;
using AlvoZo.XML.Tools;
using Shared;
using Shared.UI.Forms;
using DevExpress.XtraBars.Controls;
using SharpMap.Web.Wms.Client;
using SharpMap.Styles;
using Shared.ProxyClient.XML;
using NetTopologySuite.Geometries;
using BruTile;
using GeoAPI.CoordinateSystems.Transformations;
using SharpMap.Rendering;
using SharpMap.Rendering.Symbolizer;
using BruTile.Predefined;
using BruTile.Web;
using GeoAPI.Geometries;
using AlvoZo.NET;

namespace AlvoZo.UI.Tools.Map
{
    /// <summary>
    /// A TemplateToolControl that shows a Map in the PAN window.
    /// </summary>
    public partial class MapForm : TemplateToolControl
    {
        /// <summary>
        /// NoInlining keeps InitializeMap as its own frame in stack traces and logs instead of
        /// letting the JIT merge it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeMap()
        {
            // Runs first so the rebuild starts from the state ResetMap leaves, before any
            // background layer is added below.
            ResetMap();
            // The cast is outside the try, so an InvalidCastException here reaches the caller
            // instead of the error dialog.
            MapSettings set = (MapSettings)_settings;

            try
            {
                // Set only by the WMS branch, when some root style of a service has a legend URL.
                bool bAddLegendButton = false;
                bool bEnableBars = false;
                bool bNeedZoom = false;

                // IndexOf returns -1 when the edit value is not in the list, and -1 falls into the
                // default branch below.
                int iSource = repositoryItemComboBox1.Items.IndexOf(_barComboSource.EditValue);
                switch (iSource)
                {
                    // Handles indices 0–7 and anything unmatched. For example, -1 matches no inner
                    // case, so tileSourceType stays OpenStreetMap with the png extension.
                    default: // Predefined tile sources
                        try
                        {
                            // The SRID is set before the internet check, so an offline machine
                            // still gets an enabled map in Web Mercator with no tiles.
                            _iSridMap = MapLayerTools.GoogleMercatorSrid;

                            if (TemplateToolControl.InternetAvailable)
                            {
                                // Requested only to get the configured proxy; the inner cases
                                // replace it with a request for their own service URL.
                                System.Net.HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.OpenStreetMapUrl);
                                KnownTileSource tileSourceType = KnownTileSource.OpenStreetMap;
                                string strExtension = "png";
                                switch (iSource)
                                {
                                    case 0:
                                        tileSourceType = KnownTileSource.OpenStreetMap;
                                        break;
                                    case 1:
                                        tileSourceType = KnownTileSource.OpenCycleMap;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.OpenCycleMapUrl);
                                        break;
                                    case 2:
                                        tileSourceType = KnownTileSource.OpenCycleMapTransport;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.OpenCycleMapTransportUrl);
                                        break;
                                    case 3:
                                        tileSourceType = KnownTileSource.OpenCycleMapLandscape;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.OpenCycleMapLandscapeUrl);
                                        break;
                                    case 4:
                                        tileSourceType = KnownTileSource.StamenToner;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.StamenTonerUrl);
                                        break;
                                    case 5:
                                        tileSourceType = KnownTileSource.EsriWorldTopo;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.EsriUrl);
                                        break;
                                    case 6:
                                        tileSourceType = KnownTileSource.EsriWorldShadedRelief;
                                        // Shaded relief is the only predefined source cached as
                                        // jpg; the rest keep png.
                                        strExtension = "jpg";
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.EsriUrl);
                                        break;
                                    case 7:
                                        tileSourceType = KnownTileSource.MapQuest;
                                        webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.MapQuestUrl);
                                        break;
                                }
                                // Each tile source gets its own cache folder named after the enum
                                // value, e.g. MapCachePath + "OpenCycleMap", so tiles from
                                // different services never mix.
                                BruTile.Cache.FileCache fileCache = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + tileSourceType.ToString(), strExtension);
                                OsmRequest req = new OsmRequest(tileSourceType);
                                // Proxy credentials are passed only when a proxy exists; with no
                                // proxy both arguments are null.
                                OsmTileSource tileSource = new OsmTileSource(req, fileCache, null, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer = new SharpMap.Layers.TileLayer(tileSource, "OpenStreetMap");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer);
                            }

                            // Zoom is the map width in map units, so a value under 500 means the
                            // view is narrower than 500 units.
                            if (_mapBox.Map.Zoom < 500d) bNeedZoom = true;
                        }
                        catch (Exception eX)
                        {
                            // On failure the error is logged and the map SRID falls back to the
                            // model SRID, but bars are still enabled after the catch.
                            LogManager.GetLogger(GetType()).Error(eX.Message, eX);
                            if (Debugger.IsAttached) Debugger.Break();
                            _iSridMap = _iSridModel;
                        }
                        bEnableBars = true;
                        break;

                    // Terrain tiles are the base, and a Hybrid overlay is added on top of them.
                    case 8: // Google Maps Terrain
                        try
                        {
                            _iSridMap = MapLayerTools.GoogleMercatorSrid;

                            //Add a TileLayer to the _mapBox.Map
                            if (TemplateToolControl.InternetAvailable)
                            {
                                System.Net.HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.GoogleMapsUrl);
                                // Cached in the "Terrain" folder; the Hybrid overlay uses the
                                // "Hybrid" folder, which cases 9 and 10 share.
                                BruTile.Cache.FileCache fileCache = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + "Terrain", "png");
                                GoogleRequest req = new GoogleRequest(BruTile.Web.GoogleMapType.GoogleTerrain);
                                GoogleTileSource tileSource = new GoogleTileSource(req, fileCache, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer = new SharpMap.Layers.TileLayer(tileSource, "Satellite");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer);

                                // The overlay is added after the base layer, so it draws above it
                                // in BackgroundLayer order.
                                BruTile.Cache.FileCache fileCache2 = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + "Hybrid", "png");
                                // The overlay's labels are requested with LanguageType.Hungarian.
                                GoogleRequest req2 = new GoogleRequest(BruTile.Web.GoogleMapType.GoogleHybrid, BruTile.Web.GoogleRequest.LanguageType.Hungarian);
                                GoogleTileSource tileSource2 = new GoogleTileSource(req2, fileCache2, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer2 = new SharpMap.Layers.TileLayer(tileSource2, "Hybrid");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer2);
                            }

                            if (_mapBox.Map.Zoom < 500d) bNeedZoom = true;
                        }
                        catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); _iSridMap = _iSridModel; }
                        bEnableBars = true;
                        break;

                    // Same two-layer pattern as case 8, but the base is satellite imagery cached
                    // as jpg in "SatelliteOnly".
                    case 9: // Google Maps Satellite
                        try
                        {
                            _iSridMap = MapLayerTools.GoogleMercatorSrid;

                            //Add a TileLayer to the _mapBox.Map
                            if (TemplateToolControl.InternetAvailable)
                            {
                                System.Net.HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.GoogleMapsUrl);
                                // Satellite base tiles are cached as jpg; the Hybrid overlay stays
                                // png.
                                BruTile.Cache.FileCache fileCache = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + "SatelliteOnly", "jpg");
                                GoogleRequest req = new GoogleRequest(BruTile.Web.GoogleMapType.GoogleSatellite);
                                GoogleTileSource tileSource = new GoogleTileSource(req, fileCache, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer = new SharpMap.Layers.TileLayer(tileSource, "Satellite");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer);

                                BruTile.Cache.FileCache fileCache2 = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + "Hybrid", "png");
                                GoogleRequest req2 = new GoogleRequest(BruTile.Web.GoogleMapType.GoogleHybrid, BruTile.Web.GoogleRequest.LanguageType.Hungarian);
                                GoogleTileSource tileSource2 = new GoogleTileSource(req2, fileCache2, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer2 = new SharpMap.Layers.TileLayer(tileSource2, "Hybrid");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer2);
                            }

                            if (_mapBox.Map.Zoom < 500d) bNeedZoom = true;
                        }
                        catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); _iSridMap = _iSridModel; }
                        bEnableBars = true;
                        break;

                    // Same pattern again, with a satellite-with-streets base cached in
                    // "SatelliteStreets".
                    case 10: // Google Maps Satellite with streets
                        try
                        {
                            _iSridMap = MapLayerTools.GoogleMercatorSrid;

                            //Add a TileLayer to the _mapBox.Map
                            if (TemplateToolControl.InternetAvailable)
                            {
                                System.Net.HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(MapLayerTools.GoogleMapsUrl);
                                BruTile.Cache.FileCache fileCache = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + "SatelliteStreets", "jpg");
                                GoogleRequest req = new GoogleRequest(BruTile.Web.GoogleMapType.GoogleSatelliteStreets);
                                GoogleTileSource tileSource = new GoogleTileSource(req, fileCache, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer = new SharpMap.Layers.TileLayer(tileSource, "Satellite");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer);

                                BruTile.Cache.FileCache fileCache2 = new BruTile.Cache.FileCache(Utils.PathHelper.MapCachePath + "Hybrid", "png");
                                GoogleRequest req2 = new GoogleRequest(BruTile.Web.GoogleMapType.GoogleHybrid, BruTile.Web.GoogleRequest.LanguageType.Hungarian);
                                GoogleTileSource tileSource2 = new GoogleTileSource(req2, fileCache2, webRequest.Proxy, webRequest.Proxy == null ? null : webRequest.Proxy.Credentials);
                                SharpMap.Layers.TileLayer tileLayer2 = new SharpMap.Layers.TileLayer(tileSource2, "Hybrid");
                                _mapBox.Map.BackgroundLayer.Add(tileLayer2);
                            }

                            if (_mapBox.Map.Zoom < 500d) bNeedZoom = true;
                        }
                        catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); _iSridMap = _iSridModel; }
                        bEnableBars = true;
                        break;

                    // Reads tiles from the local file in settings, in TMS row order, and assumes
                    // Web Mercator.
                    case 11: // Local MBTiles file, MBTilesType.Tms
                        try
                        {
                            _iSridMap = MapLayerTools.GoogleMercatorSrid;

                            // A null, empty or missing path adds no layer, but the branch still
                            // enables bars in Web Mercator.
                            string strFile = set.LocalMapFile;
                            if (!string.IsNullOrEmpty(strFile) && File.Exists(strFile))
                            {
                                // The database is opened read-only through System.Data.SQLite, so
                                // the tile file is never changed.
                                System.Data.SQLite.SQLiteConnectionStringBuilder builder = new System.Data.SQLite.SQLiteConnectionStringBuilder();
                                builder.DataSource = strFile;
                                builder.ReadOnly = true;
                                var connection = new System.Data.SQLite.SQLiteConnection(builder.ConnectionString);
                                MbTilesTileSource tileSource = new MbTilesTileSource(connection, null, MbTilesType.Tms);

                                SharpMap.Layers.TileLayer tileLayer = new SharpMap.Layers.TileLayer(tileSource, "MB Tiles");

                                _mapBox.Map.BackgroundLayer.Add(tileLayer);
                            }
                            if (_mapBox.Map.Zoom < 500d) bNeedZoom = true;
                        }
                        catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); _iSridMap = _iSridModel; }
                        bEnableBars = true;
                        break;

                    case 12: // Local RasterLite2 file, MBTilesType.Raster
                        if (!string.IsNullOrEmpty(set.LocalMapFile) && File.Exists(set.LocalMapFile))
                        {
                            try
                            {
                                // Only formats 0 and 1 are handled; any other value adds nothing
                                // and leaves the bars disabled.
                                switch (set.LocalMapFormat)
                                {
                                    case 0:
                                        {
                                            // This branch opens the file through
                                            // Microsoft.Data.Sqlite, unlike the System.Data.SQLite
                                            // provider in case 11.
                                            Microsoft.Data.Sqlite.SqliteConnectionStringBuilder builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();
                                            builder.DataSource = set.LocalMapFile;
                                            builder.Mode = Microsoft.Data.Sqlite.SqliteOpenMode.ReadOnly;
                                            string strConnection = builder.ConnectionString;
                                            // The layer gets a factory instead of a connection, so
                                            // it opens a new read-only connection from the
                                            // captured string whenever it calls it.
                                            SharpMap.Layers.RasterLiteLayer rasterLite = new SharpMap.Layers.RasterLiteLayer("Local GPKG Raster", () => new Microsoft.Data.Sqlite.SqliteConnection(strConnection));
                                            _mapBox.Map.BackgroundLayer.Add(rasterLite);
                                            // This raster is drawn in the model SRID, so map and
                                            // model coordinates match.
                                            _iSridMap = _iSridModel;
                                            bEnableBars = true;
                                        }
                                        break;
                                    // This branch loads the file as MBTiles raster tiles in Web
                                    // Mercator.
                                    case 1:
                                        {
                                            // Here the tile source opens the file by path in
                                            // Raster mode, instead of taking a prepared
                                            // connection.
                                            MbTilesTileSource tileSource = new MbTilesTileSource(set.LocalMapFile, null, MbTilesType.Raster);

                                            SharpMap.Layers.TileLayer tileLayer = new SharpMap.Layers.TileLayer(tileSource, "MB Tiles");

                                            _mapBox.Map.BackgroundLayer.Add(tileLayer);

                                            // This branch does not set bNeedZoom, so the current
                                            // zoom is kept.
                                            _iSridMap = MapLayerTools.GoogleMercatorSrid;
                                            bEnableBars = true;
                                        }
                                        break;
                                }
                            }
                            catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); _iSridMap = _iSridModel; }
                        }
                        break;

                    // No layers are added; the map shows only the configured back colour but still
                    // works in Web Mercator.
                    case 13: // Blank background
                        _mapBox.Map.BackColor = set.BackColor;
                        _iSridMap = MapLayerTools.GoogleMercatorSrid;
                        if (_mapBox.Map.Zoom < 500d) bNeedZoom = true;
                        bEnableBars = true;
                        break;

                    // WMS branch: settings hold parallel lists of (layer, style) pairs and the
                    // service index of each pair, and one WmsLayer is built per distinct service.
                    case 14:
                        // Records the first layer pair of the service whose SRID became the map
                        // SRID.
                        string strSridMapService = "";
                        try
                        {
                            // Both lists are indexed together below, so lengths that differ abort
                            // the branch through the catch at its end.
                            if (set.SelectedStyledLayers.Count != set.SelectedStyledLayersServices.Count) throw new Exception(Properties.Resources.strListSizeMismatch);

                            // Groups pairs by service. For example, layers [a,b,c] with services
                            // [2,0,2] give {2:[a,c], 0:[b]}.
                            Dictionary<int, List<Pair<string>>> dicStyledLayers = new Dictionary<int, List<Pair<string>>>();
                            for (int i = 0; i < set.SelectedStyledLayers.Count; ++i)
                            {
                                if (!dicStyledLayers.TryGetValue(set.SelectedStyledLayersServices[i], out List<Pair<string>> lstSS))
                                    dicStyledLayers[set.SelectedStyledLayersServices[i]] = lstSS = new List<Pair<string>>();

                                lstSS.Add(set.SelectedStyledLayers[i]);
                            }

                            // -1 means no service has fixed the map SRID yet; the first service
                            // that passes the SRID check sets it.
                            _iSridMap = -1;
                            foreach (KeyValuePair<int, List<Pair<string>>> kvpSSL in dicStyledLayers)
                            {
                                int iIndex = kvpSSL.Key;
                                List<Pair<string>> lstLayerStyle = kvpSSL.Value;
                                MapSettings.ServiceListItem item = null;
                                // A service index outside the Services list leaves item null, and
                                // that group is skipped without an error.
                                if (iIndex >= 0 && iIndex < ((MapSettings)_settings).Services.Count) item = ((MapSettings)_settings).Services[iIndex];
                                    if (item != null)
                                {
                                    // The stored service value is used directly as the WMS URL.
                                    string strUrl = item.Value;

                                    // Requested only to get the configured proxy for the service
                                    // URL.
                                    System.Net.HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(strUrl);
                                    System.Net.ICredentials credentials = null;

                                    // Credentials stored with the service win over proxy
                                    // credentials; otherwise the proxy's are used, or null when
                                    // there is no proxy.
                                    if (item.HasCredentials) credentials = new System.Net.NetworkCredential(item.User, item.Password);
                                    else credentials = webRequest.Proxy == null ? null : webRequest.Proxy.Credentials;

                                    //create the SharpMap.Layers.WmsLayer(DxfMap service)
                                    SharpMap.Layers.WmsLayer WmsLayer = new SharpMap.Layers.WmsLayer(Validation.MapServerLayer, strUrl, TimeSpan.FromHours(24), webRequest.Proxy, credentials);
                                    // The layer is emptied first so that only the selected pairs
                                    // are requested, in the order they are added below.
                                    WmsLayer.RemoveAllLayers();
                                    // With ContinueOnError the layer keeps going after a failed
                                    // request instead of throwing; each request times out after
                                    // 10000 ms.
                                    WmsLayer.ContinueOnError = true;
                                    WmsLayer.TimeOut = 10000;
                                    WmsLayer.SRID = _iSridModel;
                                    WmsLayer.BgColor = Color.Empty;
                                    // Only the service of the first selected pair is opaque, so it
                                    // acts as the base; every other service draws transparently
                                    // over it.
                                    WmsLayer.Transparent = !(set.SelectedStyledLayersServices[0] == iIndex);
                                    // Opacity is stored as a percentage, e.g. 75 gives 0.75.
                                    WmsLayer.Opacity = item.Opacity / 100.0f;

                                    // When the check against -1 fails, the layer falls back to
                                    // MapLayerTools.LatitudeLongitudeSrid before layers are
                                    // chosen.
                                    if (!MapLayerTools.CheckSridConsistency(WmsLayer, -1)) WmsLayer.SRID = MapLayerTools.LatitudeLongitudeSrid;

                                    // Any root style with a non-empty legend URL turns the legend
                                    // button on, provided the bars end up enabled.
                                    foreach (WmsLayerStyle style in WmsLayer.RootLayer.Style)
                                    {
                                        WmsLayerStyle stylex = style;
                                        // Assumes LegendUrl and its OnlineResource are not null
                                        // for every style.
                                        if (!string.IsNullOrEmpty(stylex.LegendUrl.OnlineResource.OnlineResource)) bAddLegendButton = true;
                                    }

                                    //DxfMap service support listed output formats
                                    bool bDxfMap = true;
                                    // Transparent layers need PNG. If the service does not offer
                                    // it, bDxfMap stays true and the general choice below runs.
                                    if (WmsLayer.Transparent)
                                    {
                                        foreach (string strFormat in WmsLayer.OutputFormats)
                                        {
                                            //set image format
                                            if (strFormat.Equals(Validation.PngImageFormat, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                WmsLayer.SetImageFormat(strFormat);

                                                bDxfMap = false;
                                                break;
                                            }
                                        }
                                    }

                                    // Reached for the opaque base layer, or a transparent one with
                                    // no PNG. The first match in the service's format order wins,
                                    // and with no match the default format stays.
                                    if (bDxfMap)
                                    {
                                        foreach (string strFormat in WmsLayer.OutputFormats)
                                        {
                                            // High-quality mode takes only PNG; otherwise JPEG or
                                            // JPG is taken.
                                            if (set.RequestHqImageTiles)
                                            {
                                                if (strFormat.Equals(Validation.PngImageFormat, StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    WmsLayer.SetImageFormat(strFormat);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                //prefer jpeg over png
                                                if (strFormat.Equals(Validation.JpegImageFormat, StringComparison.InvariantCultureIgnoreCase) || strFormat.Equals(Validation.JpgImageFormat, StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    WmsLayer.SetImageFormat(strFormat);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    //Add each chosen layer with its style
                                    foreach (Pair<string> pair in lstLayerStyle)
                                    {
                                        // Each pair is added on its own, so one bad layer or style
                                        // name is skipped and the others are still added.
                                        try
                                        {
                                            WmsLayer.AddLayer(pair.value1);
                                            // A style is added only when one was chosen; empty
                                            // styles leave that layer without an explicit style.
                                            if (!string.IsNullOrEmpty(pair.value2)) WmsLayer.AddStyle(pair.value2);
                                        }
                                        catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); }
                                    }

                                    // Until a service fixes the map SRID, the model SRID is used
                                    // to check consistency.
                                    int iWorkingSrid = _iSridMap == -1 ? _iSridModel : _iSridMap;

                                    // An explicit SRID on the service item (not -1) overrides the
                                    // check and becomes the map SRID.
                                    int iSrid = item.SRID;
                                    // A service whose layers could all not be added, or that fails
                                    // the SRID check, falls through to the bad-CRS exception.
                                    if (WmsLayer.LayerList.Count > 0)
                                    {
                                        if (iSrid != -1 || MapLayerTools.CheckSridConsistency(WmsLayer, iWorkingSrid))
                                        {
                                            if (iSrid != -1)
                                            {
                                                _iSridMap = iSrid;
                                                WmsLayer.SRID = iSrid;
                                            }
                                            else if (_iSridMap == -1)
                                            {
                                                // The first service without an explicit SRID sets
                                                // the map SRID to its own.
                                                _iSridMap = WmsLayer.SRID;
                                                strSridMapService = kvpSSL.Value[0].ToString();
                                            }
                                            else if (WmsLayer.SRID != _iSridMap) throw new Exception(Properties.Resources.strWmsDataError + WmsLayer.LayerList[0] + Properties.Resources.strWmsDataError2 + _iSridMap.ToString());

                                            _mapBox.Map.BackgroundLayer.Add(WmsLayer);

                                            bEnableBars = true;
                                            bNeedZoom = true;
                                            // continue skips the bad-CRS throw below, which is
                                            // reached only when the checks above fail.
                                            continue;
                                        }
                                    }
                                    // Any exception here ends the loop: the catch logs it,
                                    // restores the model SRID, disables the bars and shows the
                                    // error.
                                    throw new Exception(Properties.Resources.strWmsDataErrorBadCrs);
                                }
                            }
                        }
                        catch (Exception eX) { LogManager.GetLogger(GetType()).Error(eX.Message, eX); if (Debugger.IsAttached) Debugger.Break(); _iSridMap = _iSridModel; bEnableBars = false; TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, eX, true); }
                        // The catch above clears bEnableBars, so a failing WMS setup leaves the
                        // map disabled even if earlier services added layers.
                        break;
                }

                // Non-positive SRIDs disable everything. For example, a branch that fell back to a
                // model SRID of -1 leaves the map off.
                bEnableBars = bEnableBars && _iSridMap > 0 && _iSridModel > 0;

                // The bar controls, the map box and the legend button all follow the same flag.
                TemplateToolControl.EnableBar(_barControls, bEnableBars);
                _mapBox.Enabled = bEnableBars;
                _barBtnLegend.Enabled = bEnableBars && bAddLegendButton;

                // A disabled map shows the forbidden image instead of a blank box.
                _mapBox.BackgroundImage = bEnableBars ? null : Properties.Resources.imgForbidden48;

                // Everything below runs only when a usable source and positive SRIDs exist.
                if (bEnableBars)
                {
                    // Converts map coordinates to model coordinates. The map box uses it to show
                    // measurements in model units.
                    _converterMapToModel = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation(_iSridMap, _iSridModel);
                    _mapBox.MeasurementTransformation = _converterMapToModel;

                    // SizeOfString is static on VectorRenderer, so GetSizeOfLabel sizes labels for
                    // every SharpMap vector renderer in the process.
                    SharpMap.Rendering.VectorRenderer.SizeOfString = GetSizeOfLabel;
                    // Camera and panorama events from AlvoZoNET drive later updates of this map.
                    AlvoZoNET.CameraModified += OnCameraModified;
                    AlvoZoNET.PanoramaModeEntered += OnPanoramaModeEntered;

                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.Pan;
                    // The scale bar is added only for map SRIDs other than Web Mercator and
                    // latitude/longitude.
                    if (_iSridMap != MapLayerTools.GoogleMercatorSrid && _iSridMap != MapLayerTools.LatitudeLongitudeSrid)
                        _mapBox.Map.Decorations.Add(new SharpMap.Rendering.Decoration.ScaleBar.ScaleBar());
                    _mapBox.MapQueryMode = SharpMap.Forms.MapBox.MapQueryType.Both;
                    _mapBox.ShowProgressUpdate = true;

                    // The camera marker lives in VariableLayers, so it is redrawn on the
                    // variable-layer timer instead of with the background.
                    SharpMap.Layers.VectorLayer lyCameraPos = new SharpMap.Layers.VectorLayer("CameraPosition");
                    lyCameraPos.Style.Symbol = Properties.Resources.imgFrustum;
                    // The style is kept in a field before UpdateCameraSymbol runs, so that call
                    // and later ones can change the symbol.
                    _styleCamera = lyCameraPos.Style;

                    UpdateCameraSymbol();

                    // Camera 0's position is read once here; Z is kept aside for
                    // UpdateCameraPosition and not used in the point.
                    double dCamPosX = AlvoZoNET.GetCameraPositionX(0);
                    double dCamPosY = AlvoZoNET.GetCameraPositionY(0);
                    double dCamPosZ = AlvoZoNET.GetCameraPositionZ(0);
                    // The point is made with Z = 0 and shared through _ptCameraPosition with the
                    // geometry provider below.
                    _ptCameraPosition = GeometryFactory.Default.CreatePoint(new CoordinateZ(dCamPosX, dCamPosY, 0));
                    lyCameraPos.DataSource = new SharpMap.Data.Providers.GeometryProvider(_ptCameraPosition);

                    _mapBox.Map.VariableLayers.Add(lyCameraPos);

                    #region Selection

                    // Selected geometries are kept in this dictionary by string key; the layer's
                    // provider reads from it.
                    _dicSelection = new Dictionary<string, IGeometry>();
                    // The selection layer reads _dicSelection through the provider and is drawn by
                    // name as Validation.NameOfSelectionLyr.
                    _layerSelection = new SharpMap.Layers.VectorLayer(Validation.NameOfSelectionLyr, new Utils.OptimizedHashedGeometryProvider<IGeometry>(_dicSelection, Validation.NameOfSelectionLyr));
                    // Selection geometries are stored in model coordinates and moved into map
                    // coordinates for drawing.
                    _layerSelection.SRID = _iSridModel;
                    // The same position callback goes to both transformations, so map-to-model and
                    // model-to-map conversions use the current position.
                    Func<IPoint> funcPosition = GetCurrentPositionPoint;
                    _layerSelection.CoordinateTransformation = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation(_iSridModel, _iSridMap, funcPosition);
                    _layerSelection.ReverseCoordinateTransformation = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation(_iSridMap, _iSridModel, funcPosition);
                    // Added after the camera layer, so it draws above it.
                    _mapBox.Map.VariableLayers.Add(_layerSelection);

                    // Render selected points as magenta circles of size 10
                    _layerSelection.Style = new SharpMap.Styles.VectorStyle();
                    _layerSelection.Style.PointSymbolizer = PathPointSymbolizer.CreateCircle(new Pen(Color.Black, 1), new SolidBrush(Color.Magenta), 10);
                    // Lines are drawn black, 4 pixels wide; the outline below is 2 pixels.
                    BasicLineSymbolizer myLineSymbolizer = new BasicLineSymbolizer(); 
                    myLineSymbolizer.Line = new Pen(Color.Black, 4);
                    _layerSelection.Style.LineSymbolizer = myLineSymbolizer;
                    _layerSelection.Style.EnableOutline = true;
                    // Clipping limits drawing to the visible extent.
                    _layerSelection.ClippingEnabled = true;
                    _layerSelection.Style.Enabled = true;
                    _layerSelection.Style.Line.Color = Color.Black;
                    ((SolidBrush)_layerSelection.Style.PointColor).Color = Color.Black;
                    ((SolidBrush)_layerSelection.Style.Fill).Color = Color.Empty;
                    _layerSelection.Style.Outline.Width = 2;
                    #endregion

                    // Interval is static, so this 1000 ms redraw period for variable layers
                    // applies to every SharpMap map in the process.
                    SharpMap.Layers.VariableLayerCollection.Interval = 1000;

                    // Measurement display, colour and width come from the settings.
                    _mapBox.DisplayDrawingMeasurements = set.ShowMeasurementValues;
                    _mapBox.SelectionForeColor = set.MeasurementColor;
                    _mapBox.SelectionLineWidth = set.MeasurementLineSize;

                    // Panning and zooming may go beyond the map's data extents.
                    _mapBox.Map.EnforceMaximumExtents = false;

                    // Applies the 500-unit minimum that the source branches asked for.
                    if(bNeedZoom)
                    {
                        _mapBox.Map.Zoom = 500d;
                    }

                    // Places the camera marker with the full 3D position read above.
                    UpdateCameraPosition(dCamPosX, dCamPosY, dCamPosZ, true);

                    // The map is marked ready before the first refresh, so OnMapRefreshing runs
                    // with IsMapReady set.
                    IsMapReady = true;
                    // Reset before the forced refresh so it sees no previous zoom.
                    _dLastMapZoom = 0d;

                    OnMapRefreshing(this, EventArgs.Empty);

                    // Reset again after the refresh in case the handler changed it, so the next
                    // refresh again starts from 0.
                    _dLastMapZoom = 0d;

                    // "r" with the invariant culture gives round-trip text without locale
                    // separators, e.g. a zoom of 500 shows "500".
                    _barTextResolution.EditValue = _mapBox.Map.Zoom.ToString("r", System.Globalization.CultureInfo.InvariantCulture);

                    try
                    {
                        // Each subscriber is called on its own, so one that throws does not stop
                        // the rest from being notified.
                        if (MapReady != null)
                        {
                            foreach (Delegate d in MapReady.GetInvocationList())
                            {
                                try
                                {
                                    // DynamicInvoke wraps a subscriber's exception; the catch
                                    // below swallows it either way.
                                    d.DynamicInvoke(this, EventArgs.Empty);
                                }
                                catch (System.Exception)
                                {
                                    if (Debugger.IsAttached) Debugger.Break();
                                }
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // Errors reading the invocation list are also swallowed, so notification
                        // never breaks initialization.
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
            catch (Exception eX)
            {
                // Any error outside the branch catches marks both SRIDs as -1, disables the map
                // and controls, then logs and reports it.
                _iSridMap = _iSridModel = -1;
                TemplateToolControl.EnableBar(_barControls, false);
                _mapBox.Enabled = false;
                LogManager.GetLogger(GetType()).Error(eX.Message, eX);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, eX, true);
            }
        }
    }
}
