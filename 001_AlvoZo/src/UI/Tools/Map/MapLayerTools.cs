using System;
using System.Collections.Generic;
using SharpMap.Layers;
using SharpMap.Web.Wms.Client;

namespace AlvoZo.UI.Tools.Map
{
    internal static class MapLayerTools
    {
        #region Constants

        /// <summary>
        /// SRID of the tile services' spherical (Web) Mercator.
        /// </summary>
        internal const int GoogleMercatorSrid = 3857;

        /// <summary>
        /// SRID of geographic WGS 84 latitude and longitude.
        /// </summary>
        internal const int LatitudeLongitudeSrid = 4326;

        /// <summary>
        /// The tile services' addresses, which the map asks the proxy settings about. Each can be
        /// set in the application settings (MapLayerTools.Url.&lt;name&gt;), e.g. to the tile
        /// stand-in on 127.0.0.1, beside BruTile.Url.&lt;name&gt; for the tiles themselves.
        /// </summary>
        internal static readonly string OpenStreetMapUrl = Url("OpenStreetMap", "https://tile.openstreetmap.org/");
        internal static readonly string OpenCycleMapUrl = Url("OpenCycleMap", "https://tile.thunderforest.com/cycle/");
        internal static readonly string OpenCycleMapTransportUrl = Url("OpenCycleMapTransport", "https://tile.thunderforest.com/transport/");
        internal static readonly string OpenCycleMapLandscapeUrl = Url("OpenCycleMapLandscape", "https://tile.thunderforest.com/landscape/");
        internal static readonly string StamenTonerUrl = Url("StamenToner", "https://tiles.stadiamaps.com/");
        internal static readonly string EsriUrl = Url("Esri", "https://server.arcgisonline.com/");
        internal static readonly string MapQuestUrl = Url("MapQuest", "https://open.mapquestapi.com/");
        internal static readonly string GoogleMapsUrl = Url("GoogleMaps", "https://mt.google.com/");

        private static string Url(string strName, string strDefault)
        {
            return System.Configuration.ConfigurationManager.AppSettings["MapLayerTools.Url." + strName] ?? strDefault;
        }

        #endregion

        /// <summary>
        /// Picks an SRID that every layer named in LayerList supports. The order of preference is
        /// preferSRID, then the layer's current SRID, then the root's CRS entries in listed order.
        /// Only the first and third cases assign layer.SRID.
        /// </summary>
        internal static bool CheckSridConsistency(WmsLayer layer, int preferSRID = -1)
        {
            //get all selected layers
            IList<WmsServerLayer> listLayers = new List<WmsServerLayer>();
            foreach (string layerName in layer.LayerList)
                listLayers.Add(FindLayer(layer.RootLayer, layerName));

            //perhaps preferred SRID is available
            if (preferSRID > 0)
            {
                // For example, 4326 becomes "EPSG:4326" for exact string comparison with the
                // server's CRS entries.
                string preferredCrs = @"EPSG:" + preferSRID;
                if (FindSrid(listLayers, preferredCrs))
                {
                    //got the hit -> set SRID of layer and return
                    string[] crsSplit = preferredCrs.Split(':');
                    layer.SRID = Convert.ToInt32(crsSplit[1]);
                    return true;
                }
            }

            //perhaps current SRID is available
            if (FindSrid(listLayers, @"EPSG:" + layer.SRID))
                return true;

            //perhaps an intersecting SRID is available
            foreach (string crs in layer.RootLayer.CRS)
            {
                if (FindSrid(listLayers, crs))
                {
                    //got the hit -> set SRID of layer and return
                    string[] crsSplit = crs.Split(':');
                    layer.SRID = Convert.ToInt32(crsSplit[1]);
                    return true;
                }
            }
            return false;
        }

        #region Helpers

        /// <summary>
        /// True only if every layer that declares CRS entries lists strSelectedCrs. Layers with no
        /// CRS entries, and an empty list, do not block a match.
        /// </summary>
        internal static bool FindSrid(IList<WmsServerLayer> listLayers, string strSelectedCrs)
        {
            foreach (WmsServerLayer serverLayer in listLayers)
            {
                bool bFound = false;
                if (serverLayer.CRS.Length > 0)
                {
                    foreach (string strCrsLayer in serverLayer.CRS)
                    {
                        if (strCrsLayer.Equals(strSelectedCrs))
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Depth-first, first match wins. Only leaf layers are compared by name: a layer with
        /// children is searched below and is never itself returned.
        /// </summary>
        internal static WmsServerLayer FindLayer(WmsServerLayer layerRoot, string strName)
        {
            if (layerRoot.ChildLayers != null && layerRoot.ChildLayers.Length > 0)
            {
                foreach (WmsServerLayer childLayer in layerRoot.ChildLayers)
                {
                    WmsServerLayer layerFind = FindLayer(childLayer, strName);
                    if (!string.IsNullOrEmpty(layerFind.Name)) return layerFind;
                }
            }
            else if (layerRoot.Name != null && layerRoot.Name.Equals(strName))
                return layerRoot;
            // A nameless layer means "not found". Callers test Name, not null.
            return new WmsServerLayer();
        }

        #endregion
    }
}
