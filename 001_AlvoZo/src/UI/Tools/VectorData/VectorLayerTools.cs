/*
 * Static helpers that connect feature tables in a SpatiaLite-style SQLite geodatabase to native
 * AlvoZoNET feature layers and to camera navigation. The database helpers pick a row by the
 * layer's IdAttribute, or by rowid when none is set. They read and write geometry blobs through
 * GaiaGeoReader and GaiaGeoWriter, and they maintain the visible, type, measure and timestamp
 * metadata columns that CheckMetadataColumns finds. Many of them catch errors and return a default
 * such as false, -1, null or type 100. The geometry editing helpers cut polygons and lines with
 * NetTopologySuite and refill missing Z values through RepairNaNValues. Color lookup and manual
 * color setting share the static ColorsByHash cache, which is keyed by hashed value text, while
 * the navigation and layer-property methods drive the native view and layers.
 */
using DevExpress.XtraEditors;
using GeoAPI.Geometries;
using NetTopologySuite.Features;
using NetTopologySuite.IO;
using NetTopologySuite.Index.Quadtree;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.Operation.Union;
using NetTopologySuite.Utilities;
using AlvoZo.NET;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using Shared.Sqlite.Utils;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Point = NetTopologySuite.Geometries.Point;
using LineString = NetTopologySuite.Geometries.LineString;

// ReSharper disable once CheckNamespace
namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Holds no instance state. The only mutable state is the ColorsByHash cache, which the two
    /// color methods share; no method in this class clears it.
    /// </summary>
    internal static class VectorLayerTools
    {
        /// <summary>
        /// Per-key color cache. The outer key is the object passed as wrapper or objKey, and the
        /// inner key is Hashcode of the value text. The value pairs a color with a flag. Both
        /// writers in this class store the flag as false, which makes GetFeatureColorByAttribute
        /// replace the cached alpha with the caller's alpha on each lookup.
        /// </summary>
        private static readonly Dictionary<object, Dictionary<int, Pair<Color, bool>>> ColorsByHash = new Dictionary<object, Dictionary<int, Pair<Color, bool>>>();
        /// <summary>
        /// One shared converter parses attribute strings that start with '#' into colors inside
        /// GetFeatureColorByAttribute.
        /// </summary>
        private static readonly ColorConverter ColorConverter = new ColorConverter();

        /// <summary>
        /// Compute hash code for string
        ///
        /// Optimized for speed, since this method is used to store FeatureLayer resources in a way
        /// that makes lookup at render time easy and fast.
        /// </summary>
        /// <param name="arrText">character array</param>
        /// <param name="iIndex">start for computing hash code</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Hashcode(char[] arrText, int iIndex)
        {
            // A null array hashes to 0, the same result as an empty string or a start index past
            // the end.
            if (null == arrText) return 0;

            // Base case of the recursion: past the last character the hash is 0, so the fold
            // effectively starts from the end of the array.
            if (iIndex >= arrText.Length) return 0;

            // Folds from the last character back to iIndex as h(i) = h(i+1) * 65599 + char. For
            // "ab" from index 0: h(2) = 0, h(1) = 0 * 65599 + 98 = 98, h(0) = 98 * 65599 + 97 =
            // 6428799. Longer strings exceed int range and wrap unless the build enables checked
            // arithmetic. The recursion depth equals the number of characters from iIndex on.
            return Hashcode(arrText, iIndex + 1) * (65535 + 64) + arrText[iIndex];
        }

        /// <summary>
        /// set color for features in FeatureLayer with provided value
        /// </summary>
        /// <param name="wrapper">wrapper with visualization meta-data</param>
        /// <param name="iLayer">id of feature layer</param>
        /// <param name="strCategory">« MAP" for vector layers, « TEMPLATE" for template layers</param>
        /// <param name="strValue">value for color rule</param>
        /// <param name="color">color for features with provided value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetManualFeatureColor(IDataSettingsShared wrapper, int iLayer, string strCategory, string strValue, Color color)
        {
            // Creates the inner dictionary the first time this wrapper is seen, so the indexed
            // assignment below always has a dictionary to write into.
            if (!ColorsByHash.ContainsKey(wrapper)) ColorsByHash[wrapper] = new Dictionary<int, Pair<Color, bool>>();

            // Uses the same Hashcode as GetFeatureColorByAttribute. A later lookup of the same
            // text with this wrapper as objKey therefore finds the color set here. strValue must
            // not be null, because ToCharArray would throw.
            int iHash = Hashcode(strValue.ToCharArray(), 0);

            // Overwrites any earlier entry for this value, including one generated at random, so
            // the manual color is returned from now on. Because the flag is false, the lookup
            // still swaps in the caller's alpha.
            ColorsByHash[wrapper][iHash] = new Pair<Color, bool>(color, false);

            // Pushes the same value-to-color mapping to the native layer, passing the four
            // channels separately, so the renderer uses it too.
            AlvoZoNET.SetFeatureLayerManualAttributeColor(iLayer, strCategory, strValue, color.R, color.G, color.B, color.A);
            AlvoZoNET.UpdateFeatureLayer(iLayer, UI.Constants.sTEMPLATE_LAYER_CATEGORY_, 0);
        }

        /// <summary>
        /// Compute color for string representation of attribute value.
        /// Setting the resulting color as AlvoZo FeatureLayer color attribute always distributes the resulting colors equally in the render color range.
        /// Manually setting the colors via the user interface will lead to correct colors for the values but may lead to a differently distributed set of colors afterwards.
        ///
        /// Optimized for speed, since this method is used when rendering vector data.
        /// </summary>
        /// <param name="objValue">attribute value to compute color for</param>
        /// <param name="objKey">color will be bound to this object (hashed, not referenced)</param>
        /// <param name="chAlpha">alpha value of color [0..255]</param>
        /// <returns>the color value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetFeatureColorByAttribute(object objValue, object objKey, byte chAlpha)
        {
            // Default result: black with the requested alpha. It is returned unchanged only for
            // null values and values whose text is empty.
            Color colorRetval = Color.FromArgb(chAlpha, Color.Black);

            if (null == objValue) return colorRetval;

            // ToString is taken here only to test for emptiness. Numeric and boolean values are
            // serialized again below with fixed formats, so the hash does not depend on the
            // current culture.
            string strValue = objValue.ToString();

            if (string.IsNullOrEmpty(strValue)) return colorRetval;

            Type objType = objValue.GetType();
            // Type.Name yields the short type name, such as "String", "Double" or "Boolean", and
            // the switch compares that name against its labels.
            switch (objType.Name)
            {
                case "String":
                case "System.String":

                    break;
                case "Float":
                case "System.Single":

                    strValue = ((float)objValue).ToString(CultureInfo.InvariantCulture);
                    if (!strValue.Contains("."))
                    {
                        strValue = strValue + ".0f";
                    }
                    break;
                case "Double":
                case "System.Double":

                    // Invariant formatting keeps the dot as decimal separator. Text without a dot
                    // gets ".0f" appended, so 3.0 becomes "3" and then "3.0f", while 2.5 stays
                    // "2.5". Invariant text with no dot, such as "1E+20", also gets the suffix.
                    strValue = ((double)objValue).ToString(CultureInfo.InvariantCulture);
                    if (!strValue.Contains("."))
                    {
                        strValue = strValue + ".0f";
                    }
                    break;
                case "Boolean":
                case "System.Boolean":

                    // Booleans hash as "1" or "0", so true and the string "1" share one cache
                    // entry and one color.
                    strValue = ((bool)objValue ? 1 : 0).ToString();
                    break;

                default:
                    // Types not listed keep their ToString text as the hash input. With a debugger
                    // attached, execution breaks here first and then continues.
                    if (Debugger.IsAttached) Debugger.Break();

                    break;
            }

            bool bFound = false;

            // Text starting with '#' is tried as a color literal first. A parsed color is returned
            // as is, keeping its own alpha rather than chAlpha, and it is not written to the
            // cache.
            if (strValue.StartsWith("#"))
            {
                try
                {
                    Color c = (Color)ColorConverter.ConvertFromString(strValue);

                    colorRetval = c;
                    bFound = true;
                }
                catch (Exception e)
                {
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }

            // Reached for text that does not start with '#' and for '#' text that the converter
            // rejected, because both leave bFound false.
            if (!bFound)
            {
                // Cache lookup under objKey. Two different strings with the same Hashcode share
                // one entry and therefore one color.
                int iHash = Hashcode(strValue.ToCharArray(), 0);
                if (ColorsByHash.ContainsKey(objKey) && ColorsByHash[objKey].ContainsKey(iHash))
                {
                    colorRetval = ColorsByHash[objKey][iHash].V1;
                    // With the flag false, as every writer in this class stores it, the cached RGB
                    // is kept but its alpha is replaced by chAlpha. One cached color can therefore
                    // be drawn at different transparencies by different callers.
                    if (!ColorsByHash[objKey][iHash].V2)
                    {
                        colorRetval = Color.FromArgb(chAlpha, colorRetval);
                    }
                    bFound = true;
                }

                if (!bFound)
                {
                    // First time this value is seen under objKey. The color comes from
                    // CoreTools.GetRandomColor, given the fixed argument 4711 and the hash, and
                    // then receives chAlpha.
                    colorRetval = CoreTools.GetRandomColor(4711, iHash);
                    colorRetval = Color.FromArgb(chAlpha, colorRetval);

                    // Creates the per-key dictionary lazily, so later calls with the same objKey
                    // hit the cache and return the same RGB.
                    if (!ColorsByHash.ContainsKey(objKey))
                    {
                        ColorsByHash[objKey] = new Dictionary<int, Pair<Color, bool>>();
                    }
                    
                    // Caches the generated color with this call's alpha already applied. Later
                    // lookups overwrite that alpha again with their own chAlpha.
                    ColorsByHash[objKey][iHash] = new Pair<Color, bool>(colorRetval, false);
                }
            }

            return colorRetval;
        }

        /// <summary>
        /// Lists the layer's features as FeatureWrapper objects that hold only the id text, in the
        /// order SQLite returns the rows. The id column is the layer's IdAttribute, or rowid when
        /// none is set. An empty table gives an empty list. Query errors propagate, because this
        /// method has no catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FeatureWrapper> GetFeatureList(VectorDataSettings.LayerWrapper layer, DbConnection conn)
        {
            List<FeatureWrapper> lFeatures = new List<FeatureWrapper>();

            string strIdAttribute = !String.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : "rowid";
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT " + strIdAttribute + " FROM " + layer.Name + " WHERE 1 = 1";

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetValue(0).ToString() turns integer ids into decimal text. A NULL id
                        // becomes DBNull's text, which is an empty string.
                        string strId = reader.GetValue(0).ToString();

                        FeatureWrapper feature = new FeatureWrapper(layer, strId);
                        lFeatures.Add(feature);
                    }
                }
            }
            return lFeatures;
        }

        /// <summary>
        /// Moves the view to a stored feature. It loads the geometry, derives a target height and a
        /// stand-off point on the line from the current camera to the feature, and then either
        /// opens a nearby panorama image or glides the camera there. Returns false only when no
        /// geometry could be loaded; otherwise it returns true whichever path was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NavigateToFeature(FeatureWrapper feature,
                                             DbConnection conn,
                                             bool bFindPanorama,
                                             double dLayerOffset,
                                             bool bOffsetRelativeToTerrain)
        {
            //get feature
            int iType;
            // FetchGeometry returns null for a missing row, a NULL geometry or any read error, and
            // each of these ends navigation with false.
            IGeometry geom = FetchGeometry(conn, feature, out iType);
            if (null == geom)
            {
                return false;
            }

            // Upper bound read from the native settings. A quarter of this value caps the feature
            // size used for the distances below.
            float fDstCap = AlvoZoNET.GetFactor(AlvoZoNET.EVALUE_KEY_.PANORAMA_DESTINATION_CAP);

            double dPannerX = AlvoZoNET.GetCameraPositionX(0);
            double dPannerY = AlvoZoNET.GetCameraPositionY(0);
            double dPannerZ = AlvoZoNET.GetCameraPositionZ(0);

            //get camera position
            GeoVector3 camera_position = new GeoVector3(dPannerX, dPannerY, dPannerZ);

            //get geometry height
            double dGeomZ = 0;
            // Mean Z over all vertices. A single NaN vertex makes the sum NaN, and a geometry with
            // no coordinates gives 0/0, which is also NaN.
            foreach (Coordinate c in geom.Coordinates)
            {
                dGeomZ += c.Z;
            }

            dGeomZ /= geom.Coordinates.Length;
            // With terrain-relative offsets the stored Z is ignored and replaced by the terrain
            // level at the centroid. Without them, a NaN mean becomes 0, so features without
            // height sit at 0 plus the layer offset.
            if (bOffsetRelativeToTerrain || double.IsNaN(dGeomZ))
            {
                dGeomZ = 0;
                if (bOffsetRelativeToTerrain)
                {
                    dGeomZ = AlvoZoNET.GetTerrainLevelAtPosition(geom.Centroid.Coordinate.X,
                                                                       geom.Centroid.Y,
                                                                       dGeomZ);
                }
            }
            // The layer offset is added after the base height is chosen, so it applies on top of
            // either the stored Z or the terrain level.
            dGeomZ += dLayerOffset;

            //determine some camera target position
            GeoVector3 geom_cent = new GeoVector3(geom.Centroid.Coordinate.X, geom.Centroid.Y, dGeomZ);

            // MaxExtent is the larger of the envelope's width and height, which serves as the
            // feature size.
            Envelope env = geom.EnvelopeInternal;
            float fMax = Convert.ToSingle(env.MaxExtent);
            // Example with a cap of 200: a feature 12 wide gives fMax 12, fDezi 12 and fOffs 24. A
            // feature 300 wide is capped at 50, giving fDezi 50 and fOffs 100. Very small features
            // still get at least 5 for both values.
            if (fMax > fDstCap / 4.0f) fMax = fDstCap / 4.0f;
            float fDezi = Math.Max(fMax, 5.0f);
            float fOffs = Math.Max(5.0f, fMax * 2.0f);

            //compute direction to geometry
            IVertex direction = new GeoVector3(geom_cent - camera_position);
            // direction runs from the camera to the feature. Its length minus fOffs is how far the
            // camera moves, so it stops fOffs short of the centroid. If the camera is already
            // closer than fOffs, the factor is negative and the target lies on the far side of the
            // camera, away from the feature.
            decimal fDist = GeoVector3.Length(direction);
            decimal mult = fDist - (decimal)fOffs;
            GeoVector3.Normalize(direction);
            // Unit vector times the travel distance. With the feature 100 away and fOffs 24, the
            // target ends 76 along the line from the camera.
            GeoVector3.Mult(direction, mult);

            //determine camera target
            IVertex camTarget = camera_position + direction;
            // Only the horizontal position follows the camera-to-feature line. The height is reset
            // to the feature height plus fDezi plus the layer offset, which puts the target above
            // the feature.
            camTarget.Z = geom_cent.Z + (decimal)fDezi + (decimal)dLayerOffset;

            //compute direction from camTarget
            IVertex camDir = geom_cent - camTarget;
            // camDir points from the raised target down to the centroid and is passed as the view
            // direction for the glide below.
            GeoVector3.Normalize(camDir);

            //prepare for transition to feature position
            GeoVector3 target_camera_position = new GeoVector3(camTarget);

            //exit 360 mode
            if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
            {
                // An active panorama is left before any new navigation, whether a new panorama or
                // a glide follows.
                AlvoZoNET.ExitPanoramaMode();
            }

            //find nearest panorama image
            bool bUsePanorama = true;
            if (bFindPanorama)
            {
                //update target z value to make sure we find a panorama if one exists
                dGeomZ = geom_cent.Z == 0 ? AlvoZoNET.GetTerrainLevelAtPosition((double)geom_cent.X, (double)geom_cent.Y, AlvoZoNET.GetCameraPositionZ(0)) : dPannerZ;

                // dGeomZ is recomputed as the panorama target height. It is the terrain level at
                // the centroid when the feature height is exactly 0, and the current camera height
                // otherwise. The search itself receives the centroid XY, the camera height and 50.
                int iPanoId = AlvoZoNET.GetNearestPanoramaImage((double)geom_cent.X, (double)geom_cent.Y, dPannerZ, 50f);

                // A non-negative id means a panorama image was returned. It is opened aiming at
                // the stand-off target's XY and dGeomZ, and clearing bUsePanorama skips the glide.
                if (iPanoId >= 0) //panorama was found --> set panorama image index and target
                {
                    bUsePanorama = false;
                    AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(iPanoId,
                                                                        0,
                                                                        (double)camTarget.X,
                                                                        (double)camTarget.Y,
                                                                        dGeomZ);
                }
            }

            // If bUsePanorama is still true, no panorama was searched for or found. The camera
            // then glides to the stand-off point facing along camDir, with 3000 as the last
            // argument.
            if (bUsePanorama) //no pano was found --> glide to target
            {
                AlvoZoNET.NavigateToPositionDirection((double)target_camera_position.X, 
                                                            (double)target_camera_position.Y, 
                                                            (double)target_camera_position.Z, 
                                                            (double)camDir.X, (double)camDir.Y, (double)camDir.Z, 
                                                            3000);
            }

            return true;
        }

        /// <summary>
        /// The same navigation for a feature addressed by table name and rowid, with defaults for
        /// the optional flags. Height is chosen differently here. A Point is used directly and
        /// other geometries go through their centroid. Terrain level replaces Z only when that Z is
        /// NaN and bOffsetRelativeToTerrain is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NavigateToFeature(int iId,
                                             string strTable,
                                             DbConnection conn,
                                             bool bFindPanorama = false,
                                             double dLayerOffset = 0,
                                             bool bOffsetRelativeToTerrain = false)
        {
            //get feature
            IGeometry geom = FetchGeometry(conn, strTable, iId);
            // A missing row, a NULL blob and a read error all yield null here and end navigation
            // with false.
            if (null == geom)
            {
                return false;
            }

            float fDstCap = AlvoZoNET.GetFactor(AlvoZoNET.EVALUE_KEY_.PANORAMA_DESTINATION_CAP);

            double dPannerX = AlvoZoNET.GetCameraPositionX(0);
            double dPannerY = AlvoZoNET.GetCameraPositionY(0);
            double dPannerZ = AlvoZoNET.GetCameraPositionZ(0);

            //get camera position
            GeoVector3 camera_position = new GeoVector3(dPannerX, dPannerY, dPannerZ);

            //get geometry height
            Point geom_pt;
            // Point geometries supply X, Y and Z directly. For other geometries, a new Point is
            // built from the centroid's ordinates, so its Z is whatever the centroid carries.
            if (geom.OgcGeometryType == OgcGeometryType.Point)
            {
                geom_pt = (Point)geom;
            }
            else
            {
                geom_pt = new Point(geom.Centroid.X, geom.Centroid.Y, geom.Centroid.Z);
            }

            //get geometry height
            double dGeomZ = geom_pt.Z;
            // A stored Z wins whenever it is present, even with bOffsetRelativeToTerrain set. Only
            // a NaN height falls back to the terrain level or to 0.
            if (double.IsNaN(dGeomZ))
            {
                dGeomZ = 0;
                if (bOffsetRelativeToTerrain)
                {
                    dGeomZ = AlvoZoNET.GetTerrainLevelAtPosition(geom_pt.X, geom_pt.Y, dGeomZ);
                }
            }
            dGeomZ += dLayerOffset;

            //determine some camera target position
            GeoVector3 geom_cent = new GeoVector3(geom_pt.X, geom_pt.Y, dGeomZ);

            // Same stand-off sizing as the FeatureWrapper overload: MaxExtent is capped at a
            // quarter of the cap, with a minimum of 5 for both the height and the distance.
            Envelope env = geom.EnvelopeInternal;
            float fMax = Convert.ToSingle(env.MaxExtent);
            if (fMax > fDstCap / 4.0f) fMax = fDstCap / 4.0f;
            float fDezi = Math.Max(fMax, 5.0f);
            float fOffs = Math.Max(5.0f, fMax * 2.0f);

            //compute direction to geometry
            IVertex direction = new GeoVector3(geom_cent - camera_position);
            // Travel distance is the camera-to-point distance minus fOffs, so the target stops
            // short of the point on the straight line from the camera.
            decimal fDist = GeoVector3.Length(direction);
            decimal mult = fDist - (decimal)fOffs;
            GeoVector3.Normalize(direction);
            GeoVector3.Mult(direction, mult);

            //determine camera target
            IVertex camTarget = camera_position + direction;
            // The target height is set independently of that line: point height plus fDezi plus
            // dLayerOffset.
            camTarget.Z = geom_cent.Z + (decimal)fDezi + (decimal)dLayerOffset;

            //compute direction from camTarget
            IVertex camDir = geom_cent - camTarget;
            GeoVector3.Normalize(camDir);

            //prepare for transition to feature position
            GeoVector3 target_camera_position = new GeoVector3(camTarget);

            //exit 360 mode
            if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
            {
                AlvoZoNET.ExitPanoramaMode();
            }

            //find nearest panorama image
            bool bUsePanorama = true;
            // The panorama search and the choice between panorama and glide follow the same rules
            // as in the other overload.
            if (bFindPanorama)
            {
                //update target z value to make sure we find a panorama if one exists
                dGeomZ = geom_cent.Z == 0 ? AlvoZoNET.GetTerrainLevelAtPosition((double)geom_cent.X, (double)geom_cent.Y, AlvoZoNET.GetCameraPositionZ(0)) : dPannerZ;

                int iPanoId = AlvoZoNET.GetNearestPanoramaImage((double)geom_cent.X, (double)geom_cent.Y, dPannerZ, 50f);

                if (iPanoId >= 0) //panorama was found --> set panorama image index and target
                {
                    bUsePanorama = false;
                    AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(iPanoId,
                                                                        0,
                                                                        (double)camTarget.X,
                                                                        (double)camTarget.Y,
                                                                        dGeomZ);
                }
            }

            if (bUsePanorama) //no pano was found --> glide to target
            {
                AlvoZoNET.NavigateToPositionDirection((double)target_camera_position.X, 
                                                            (double)target_camera_position.Y, 
                                                            (double)target_camera_position.Z, 
                                                            (double)camDir.X, (double)camDir.Y, (double)camDir.Z, 
                                                            3000);
            }

            return true;
        }

        /// <summary>
        /// Compares two coordinates in 2D or 3D, optionally after snapping each ordinate with a
        /// precision model. Without a model, XY must match exactly. With b3D set, Z must match as
        /// well, and two NaN Z values count as equal even though NaN == NaN is false in C#. With a
        /// fixed model of scale 100, X values 1.004 and 1.001 both snap to 1.00 and compare equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool CoordinateEquals(Coordinate c1, Coordinate c2, IPrecisionModel prec = null, bool b3D = true)
        {
            if (null == prec)
            {
                // Equals2D ignores Z, so the explicit Z test is what provides the 3D mode. The NaN
                // clause lets two coordinates without height match each other.
                if (b3D) return c1.Equals2D(c2) && (c1.Z == c2.Z || double.IsNaN(c1.Z) && double.IsNaN(c2.Z));
                return c1.Equals2D(c2);
            }

            // X and then Y are snapped and compared, and the method returns false at the first
            // mismatch.
            double x1 = prec.MakePrecise(c1.X);
            double x2 = prec.MakePrecise(c2.X);
            if (x1 != x2) return false;

            double y1 = prec.MakePrecise(c1.Y);
            double y2 = prec.MakePrecise(c2.Y);
            if (y1 != y2) return false;

            if (b3D)
            {
                // Both Z present: the snapped values are compared. Exactly one Z is NaN: not
                // equal. Both are NaN: equal, and the method returns at once.
                if (!double.IsNaN(c1.Z) && !double.IsNaN(c2.Z))
                {
                    double z1 = prec.MakePrecise(c1.Z);
                    double z2 = prec.MakePrecise(c2.Z);
                    if (z1 != z2) return false;
                }
                else
                {
                    if (double.IsNaN(c1.Z) && double.IsNaN(c2.Z)) return true;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Flattens a geometry into its polygons, recursing through collections. Points and lines
        /// contribute nothing, and null or empty input gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<IPolygon> SplitPolygons(IGeometry mpoly)
        {
            List<IPolygon> polygons = new List<IPolygon>();

            if (null == mpoly || mpoly.IsEmpty)
                return polygons;

            if (mpoly is IPolygon)
            {
                IPolygon tpoly = (IPolygon)mpoly;
                // A closed shell needs at least 4 coordinates, since a triangle is stored as A, B,
                // C, A. Shells of 3 or fewer enclose no area and are dropped.
                if (tpoly.Shell.Coordinates.Length > 3)
                    polygons.Add(tpoly);

                return polygons;
            }

            // This case is tested before the general collection case, because a multipolygon is
            // also a geometry collection. Its members are filtered by the same shell-size rule.
            if (mpoly is IMultiPolygon)
            {
                IMultiPolygon mp = (IMultiPolygon)mpoly;
                foreach (IPolygon pg in mp.Geometries)
                {
                    if (pg.Shell.Coordinates.Length > 3)
                        polygons.Add(pg);
                }
                return polygons;
            }

            // Mixed collections are split member by member through recursion, so nested
            // collections are flattened as well.
            if (mpoly is IGeometryCollection)
            {
                IGeometryCollection gc = (IGeometryCollection)mpoly;
                foreach (IGeometry g in gc.Geometries)
                {
                    polygons.AddRange(SplitPolygons(g));
                }
            }

            return polygons;
        }

        /// <summary>
        /// Fills NaN Z values of toRepair from nearby geometries in repairFrom, writing into the
        /// Coordinate objects that toRepair.Coordinates returns. For each NaN vertex it first
        /// copies Z from a repairFrom vertex with the same XY, compared under prec. Failing that,
        /// it interpolates along the nearest polygon ring segment whose ends both have Z, and as a
        /// last step it uses last_chance_Z when given. Vertices that already have Z are left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RepairNaNValues(IGeometry toRepair, IEnumerable<IGeometry> repairFrom, bool bRepairFromCoordinates, IPrecisionModel prec = null, double? last_chance_Z = null)
        {
            int iNanTotal = 0;

            STRtree<IGeometry> strtree = null;

            foreach (Coordinate c in toRepair.Coordinates)
            {
                if (double.IsNaN(c.Z)) //nan value to be fixed
                {
                    ++iNanTotal;

                    // The spatial index is built only once a NaN vertex is found. Geometries
                    // without NaN therefore cost nothing, and repairFrom is enumerated at most
                    // once.
                    if (null == strtree) //lazy init
                    {
                        strtree = new STRtree<IGeometry>();
                        foreach (IGeometry geom in repairFrom)
                        {
                            // Coordinate mode indexes a 0.4 by 0.4 box around every vertex, so
                            // only geometries with a vertex near the query point are found, and
                            // one geometry can be returned several times. Envelope mode indexes
                            // each geometry once by its whole extent.
                            if (bRepairFromCoordinates)
                            {
                                foreach (Coordinate coord in geom.Coordinates)
                                {
                                    Envelope env = new Envelope(coord);
                                    env.ExpandBy(0.2, 0.2);
                                    strtree.Insert(env, geom);
                                }
                            }
                            else
                            {
                                strtree.Insert(geom.EnvelopeInternal, geom);
                            }
                        }
                    }

                    // Reached for every NaN vertex. All inserts happen before the first Build, so
                    // later calls find the tree already built.
                    strtree.Build();

                    // The query window is the vertex expanded by 0.2 on each side, the same
                    // padding used for indexed vertices.
                    Envelope window = new Envelope(c);
                    window.ExpandBy(0.2, 0.2);
                    IList<IGeometry> lFeatures = strtree.Query(window);

                    bool bFound = false;
                    foreach (IGeometry geom in lFeatures)
                    {
                        foreach (Coordinate coord in geom.Coordinates)
                        {
                            // XY-only comparison under prec. The first match that carries a Z is
                            // copied, and the search ends there.
                            if (CoordinateEquals(c, coord, prec, false)) //xy matches
                            {
                                if (!double.IsNaN(coord.Z)) //z is available
                                {
                                    c.Z = coord.Z;
                                    bFound = true;
                                    break;
                                }
                            }
                        }

                        if (bFound)
                        {
                            break;
                        }
                    }

                    if (!bFound) //z still nan --> try to compute Z coordinate as linear interpolation between the two closest points from line geometrie features
                    {
                        // Fallback: every shell and hole segment of the candidates, taken through
                        // SplitPolygons, is measured against the vertex. Line and point candidates
                        // add no segments here.
                        Point pt = new Point(c);
                        List<TaggedObject<double, ILineString>> lDists = new List<TaggedObject<double, ILineString>>(lFeatures.Count);
                        double dDist = -1;

                        foreach (IGeometry geom in lFeatures)
                        {
                            foreach (IPolygon part in SplitPolygons(geom))
                            {
                                Coordinate[] coords = part.Shell.Coordinates;
                                for (int i = 0; i < coords.Length - 1; ++i)
                                {
                                    // Segments with a NaN end cannot give a Z and are left out of
                                    // the candidate list.
                                    if (double.IsNaN(coords[i].Z) || double.IsNaN(coords[i + 1].Z)) //no z --> no point in computation
                                        continue;

                                    ILineString ls = new LineString(new Coordinate[] {coords[i], coords[i + 1]});
                                    dDist = ls.Distance(pt);
                                    
                                    lDists.Add(new TaggedObject<double, ILineString>(dDist, ls));
                                }

                                // These checks read dDist as last assigned, which is the distance
                                // of the most recently measured segment. A 0 there means the
                                // vertex lies on that segment and ends the search early.
                                if (0 == dDist) break;

                                foreach (ILineString ls2 in part.Holes)
                                {
                                    coords = ls2.Coordinates;
                                    for (int i = 0; i < coords.Length - 1; ++i)
                                    {
                                        if (double.IsNaN(coords[i].Z) || double.IsNaN(coords[i + 1].Z)) //no z --> no point in computation
                                            continue;

                                        ILineString ls = new LineString(new Coordinate[] { coords[i], coords[i + 1] });
                                        dDist = ls.Distance(pt);
                                        lDists.Add(new TaggedObject<double, ILineString>(dDist, ls));

                                        if (0 == dDist) break;
                                    }
                                }
                                if (0 == dDist) break;
                            }
                            if (0 == dDist) break;
                        }

                        if (lDists.Count > 0)
                        {
                            // After Sort, the first entry is taken as the closest segment, and its
                            // two endpoints bound the interpolation.
                            lDists.Sort();

                            double dMinDist = lDists[0].Obj;
                            ILineString ls = lDists[0].Tag;

                            IPoint pt1 = ls.StartPoint;
                            IPoint pt2 = ls.EndPoint;

                            // Z is interpolated by the distances to the segment ends. For ends
                            // (0,0,10) and (10,0,20) and the vertex (4,0): dDist1 = 4 and dDist2 =
                            // 6, so Z = 10 + 4/10 * 10 = 14. For a vertex off the segment, the
                            // ratio comes from the two point distances as they are.
                            double dDist1 = pt1.Distance(pt);
                            double dDist2 = pt2.Distance(pt);
                            double dDistSum = dDist1 + dDist2;
                            
                            double dZDiff = pt2.Coordinate.Z - pt1.Coordinate.Z;

                            // A zero sum means both ends coincide with the vertex. In that case no
                            // Z is set here.
                            if (dDistSum != 0)
                            {
                                double dZPart = dDist1 / dDistSum;
                                double dZc = pt1.Coordinate.Z + dZPart * dZDiff;
                                if (!double.IsNaN(dZc))
                                {
                                    c.Z = dZc;
                                }
                            }
                        }

                        // last_chance_Z applies only when nothing above produced a Z. Without it,
                        // the coordinate stays NaN.
                        if (double.IsNaN(c.Z) && last_chance_Z != null) //still nan
                            c.Z = last_chance_Z.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds polygons from the linework of a geometry. Every line string in it is handed to
        /// the NetTopologySuite Polygonizer, and the polygons found are returned as a
        /// GeometryCollection from the input's factory. The collection is empty if the lines close
        /// no area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IGeometry Polygonize(IGeometry geometry)
        {
            ICollection<IGeometry> polygonizedGeometry = NetTopologySuite.Geometries.Utilities.LineStringExtracter.GetLines(geometry);

            // false is passed to the Polygonizer constructor, so it returns every polygon the
            // lines form rather than only a polygonal subset.
            var polygonizer = new NetTopologySuite.Operation.Polygonize.Polygonizer(false);
            polygonizer.Add(polygonizedGeometry);
            ICollection<IGeometry> polys = polygonizer.GetPolygons();
            IGeometry[] geomsArray = NetTopologySuite.Geometries.GeometryFactory.ToGeometryArray(polys);

            return geometry.Factory.CreateGeometryCollection(geomsArray);
        }

        /// <summary>
        /// Cuts a polygon with a line. The union of the polygon boundary and the cutting line nodes
        /// the linework at every crossing. Polygonizing the result gives all faces, and the faces
        /// that lie inside the original are the pieces. If the line does not produce more than one
        /// face, the result is an empty list, not the original polygon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<IGeometry> SplitPolygon(IGeometry polygon, IGeometry lineCutting)
        {
            IGeometry nodedLinework = polygon.Boundary.Union(lineCutting);
            IGeometry polygons = Polygonize(nodedLinework);

            List<IGeometry> lSplitPolygons = new List<IGeometry>();
            // One face or none means the line did not divide the polygon.
            if (polygons.NumGeometries > 1)
            {
                // Only keep polygons which are inside the input
                for (int i = 0; i < polygons.NumGeometries; i++)
                {
                    IPolygon candpoly = (IPolygon)polygons.GetGeometryN(i);

                    // InteriorPoint lies inside the candidate face, so containment in the original
                    // discards faces outside it, such as faces filling its holes. Kept pieces
                    // first get their NaN Z values repaired from the original polygon, which is
                    // indexed by envelope with exact XY matching because no precision model is
                    // passed.
                    if (polygon.Contains(candpoly.InteriorPoint))
                    {
                        //fix possible Z = NaN values
                        RepairNaNValues(candpoly, new List<IGeometry> { polygon }, false);

                        lSplitPolygons.Add(candpoly);
                    }
                }
            }

            return lSplitPolygons;
        }

        /// <summary>
        /// Splits a line at its single crossing with lineCutting into two line strings that share
        /// the crossing point, whose Z is interpolated on the cut segment. The result is empty when
        /// the intersection is not a single Point, as with no crossing, several crossings or
        /// overlapping lines. It is also empty when no segment lies within 0.001 of the point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<IGeometry> SplitLine(IGeometry lineCut, IGeometry lineCutting)
        {
            List<IGeometry> geoms = new List<IGeometry>();

            IGeometry point = lineCut.Intersection(lineCutting);
            if (null != point && point.OgcGeometryType == OgcGeometryType.Point)
            {
                int firstIdx = -1;
                // Walks the segments in order. The first one within 0.001 of the intersection
                // point is taken as the segment being cut.
                for (int i = 0; i < lineCut.NumPoints - 1; ++i)
                {
                    LineString ls = new LineString(new Coordinate[] { lineCut.Coordinates[i], lineCut.Coordinates[i + 1] });
                    if (ls.IsWithinDistance(point, 0.001))
                    {
                        firstIdx = i;
                        // Z by distance ratio: segment ends at Z 0 and 10 with d1 = 3 and d2 = 7
                        // give 0 + 0.3 * 10 = 3. A NaN end Z makes the result NaN, which
                        // RepairNaNValues later tries to fill.
                        double d1 = point.Distance(new Point(lineCut.Coordinates[i]));
                        double d2 = point.Distance(new Point(lineCut.Coordinates[i + 1]));
                        double z = lineCut.Coordinates[i].Z;
                        z += d1 / (d1 + d2) * (lineCut.Coordinates[i + 1].Z - lineCut.Coordinates[i].Z);
                        point = new Point(point.Coordinate.X, point.Coordinate.Y, z);
                        break;
                    }
                }

                if (firstIdx >= 0)
                {
                    List<Coordinate> coords = new List<Coordinate>();
                    // First part: vertices 0 to firstIdx, followed by the crossing point.
                    for (int i = 0; i <= firstIdx; ++i)
                    {
                        coords.Add(lineCut.Coordinates[i]);
                    }

                    coords.Add(point.Coordinates[0]);
                    geoms.Add(new LineString(coords.ToArray()));

                    //fix possible Z = NaN values
                    RepairNaNValues(geoms[0], new List<IGeometry> { lineCut }, false);
                    // The new LineString instances are built without lineCut's SRID, so the SRID
                    // is copied onto each part.
                    geoms[0].SRID = lineCut.SRID;

                    coords.Clear();
                    coords.Add(point.Coordinates[0]);
                    // Second part: the crossing point, followed by vertices firstIdx+1 to the end,
                    // so the two parts meet at exactly that point.
                    for (int i = (firstIdx + 1); i < lineCut.NumPoints; ++i)
                    {
                        coords.Add(lineCut.Coordinates[i]);
                    }

                    geoms.Add(new LineString(coords.ToArray()));

                    //fix possible Z = NaN values
                    RepairNaNValues(geoms[1], new List<IGeometry> { lineCut }, false);
                    geoms[1].SRID = lineCut.SRID;
                }
            }

            return geoms;
        }

        /// <summary>
        /// Returns the Layers\SYMBOLS folder beside the open project's file and creates it if it is
        /// missing, so reading the path can touch the file system. The project's Filename must be
        /// set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSymbolPath()
        {
            string path = System.IO.Path.GetDirectoryName(AlvoZo.UI.Tools.TemplateToolControl.Project.Filename);
            path = System.IO.Path.Combine(path, "Layers\\SYMBOLS");
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

            return path;
        }

        /// <summary>
        /// find the metadata columns for visibility, colors, timestamps, types and measures in a AlvoZo geodatabase table
        /// </summary>
        /// <param name="conn">sqlite connection</param>
        /// <param name="strTable">table name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckMetadataColumns(DbConnection conn, string strTable, out string strVisibleColumn, out string strColorColumn, out string strTimestampColumn, out string strTypeColumn, out string strMeasureColumn)
        {
            // Returns true once the column list has been scanned, whether or not any metadata
            // column exists. On an error, the outputs stay empty and false is returned.
            bool bRetval = false;

            // All five outputs start empty, so callers use IsNullOrEmpty on them to learn whether
            // a column exists.
            strVisibleColumn = strColorColumn = strTimestampColumn = strTypeColumn = strMeasureColumn = string.Empty;

            try
            {
                var columns = SqliteHelper.GetTableColumns(conn, strTable, true, true, true);
                foreach (var column in columns)
                {
                    // Exact, case-sensitive match against the geodatabase constants. The matching
                    // output receives the column's own name.
                    switch (column.Item1)
                    {
                        case Constants.sGEODATABASE_COLOR_COLUMN:
                            strColorColumn = column.Item1;
                            break;
                        case Constants.sGEODATABASE_MEASURE_COLUMN:
                            strMeasureColumn = column.Item1;
                            break;
                        case Constants.sGEODATABASE_TIMESTAMP_COLUMN:
                            strTimestampColumn = column.Item1;
                            break;
                        case Constants.sGEODATABASE_TYPE_COLUMN:
                            strTypeColumn = column.Item1;
                            break;
                        case Constants.sGEODATABASE_VISIBLE_COLUMN:
                            strVisibleColumn = column.Item1;
                            break;
                    }
                }

                bRetval = true;
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// copy feature with all attributes
        /// </summary>
        /// <param name="conn">sqlite connection</param>
        /// <param name="w">feature to be copied</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CopyFeature(DbConnection conn, FeatureWrapper w)
        {
            // Copies a row into a new row of the same table. The feature is chosen by the layer's
            // IdAttribute, or by rowid when none is set. Returns the new rowid, or -1 if no row was
            // copied or an error occurred.
            long lRetval = -1;

            try
            {
                string strCols = string.Empty;
                // The column list comes from SqliteHelper with the flags true, false, true. Each
                // name is bracketed, so names containing spaces or keywords stay valid in the SQL.
                var columns = SqliteHelper.GetTableColumns(conn, w.Layer.Name, true, false, true);
                foreach (var column in columns)
                {
                    if (string.IsNullOrEmpty(strCols))
                    {
                        strCols = "[" + column.Item1 + "]";
                    }
                    else
                    {
                        strCols = strCols + ", [" + column.Item1 + "]";
                    }
                }

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                    // INSERT ... SELECT duplicates the row inside SQLite without reading values
                    // into .NET. The id is bound as a parameter, while the table and column names
                    // are spliced in as text.
                    command.CommandText = "INSERT INTO " + w.Layer.Name + " (" + strCols + ") SELECT " + strCols + " FROM " + w.Layer.Name + " WHERE " + strIdAttribute + " = @id";
                    SqliteHelper.AddParameter(command, "@id", w.Id);
                    int iRowsAffected = command.ExecuteNonQuery();
                    if (iRowsAffected > 0)
                    {
                        // The new rowid is fetched only when a row was inserted, and on the same
                        // connection that did the insert.
                        lRetval = GetLastInsertRowId(conn);
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return lRetval;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AdjustIdenticalPoints(DbConnection conn, string strLayer, Coordinate coordOld, Coordinate coordNew, bool b3d)
        {
            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        /// <summary>
        /// fetch integer geometry type from layer
        /// </summary>
        /// <param name="conn">sqlite connection</param>
        /// <param name="w">layer with feature</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetFeatureType(DbConnection conn, FeatureWrapper w)
        {
            // Reads the integer type of a feature from the type metadata column. 100 is returned
            // when the table has no such column, when no row matches, or when the read fails.
            int iRetval = 100;

            string strGeometryColumn = null, strGeometryType = null, strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, w.Layer.Name, out strGeometryColumn, out strGeometryType, out strPKs);

                string strVisibleColumn, strColorColumn, strTimestampColumn, strTypeColumn, strMeasureColumn;
                CheckMetadataColumns(conn, w.Layer.Name, out strVisibleColumn, out strMeasureColumn, out strTimestampColumn, out strTypeColumn, out strColorColumn);

                if (!string.IsNullOrEmpty(strTypeColumn))
                {
                    using (DbCommand command = conn.CreateCommand())
                    {
                        string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                        command.CommandText = "SELECT " + strTypeColumn + " FROM " + w.Layer.Name + " WHERE " + strIdAttribute + " = @id;";
                        SqliteHelper.AddParameter(command, "@id", w.Id);
                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // GetInt32 on a NULL type value throws, and the catch leaves 100
                                // in place.
                                iRetval = reader.GetInt32(0);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return iRetval;
        }

        /// <summary>
        /// Reads one column of one feature. Returns null when no row matches and DBNull.Value when
        /// the column is NULL. Errors, such as an unknown column name, propagate because there is
        /// no catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchAttribute(DbConnection conn, FeatureWrapper w, VectorDataSettings.FieldWrapper field)
        {
            object objRetval = null;
            using (DbCommand command = conn.CreateCommand())
            {
                string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                command.CommandText = "SELECT " + field.Name + " FROM " + w.Layer.Name + " WHERE " + strIdAttribute + " = @id;";
                SqliteHelper.AddParameter(command, "@id", w.Id);
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        objRetval = reader.GetValue(0);
                    }
                }
            }

            return objRetval;
        }

        /// <summary>
        /// Collects every column of one feature except the geometry column into an attributes
        /// table. An unmatched id gives an empty table. On an error the table keeps whatever was
        /// added before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IAttributesTable FetchAttributes(DbConnection conn, FeatureWrapper w)
        {
            IAttributesTable attributes = new AttributesTable();

            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, w.Layer.Name, out strGeometryColumn, out strGeometryType, out strPKs);

                // An empty name matches no column, so when the geometry column is unknown every
                // column is kept.
                if (String.IsNullOrEmpty(strGeometryColumn)) strGeometryColumn = String.Empty;

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                    command.CommandText = @"SELECT * FROM " + w.Layer.Name + " WHERE " + strIdAttribute + " = @id;";
                    SqliteHelper.AddParameter(command, "@id", w.Id);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string strName = reader.GetName(i);
                                // Keeps geometry blobs out of the table. The comparison is exact
                                // and case-sensitive.
                                if (strName.Equals(strGeometryColumn)) continue;

                                // When two columns share a name, the first one wins. A duplicate
                                // would otherwise make Add throw.
                                if (attributes.Exists(strName)) continue;

                                object objValue = reader.GetValue(i);
                                attributes.Add(strName, objValue);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return attributes;
        }

        /// <summary>
        /// Same as the FeatureWrapper overload, except that it always looks the row up by rowid,
        /// with strId bound as a parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IAttributesTable FetchAttributes(DbConnection conn,
                                                         string strTable,
                                                         string strId)
        {
            IAttributesTable attributes = new AttributesTable();

            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, strTable, out strGeometryColumn, out strGeometryType, out strPKs);

                if (String.IsNullOrEmpty(strGeometryColumn)) strGeometryColumn = String.Empty;

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = "rowid";
                    command.CommandText = @"SELECT * FROM " + strTable + " WHERE " + strIdAttribute + " = @id;";
                    SqliteHelper.AddParameter(command, "@id", strId);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string strName = reader.GetName(i);
                                if (strName.Equals(strGeometryColumn)) continue;

                                // Duplicate column names keep their first value, as in the other
                                // overload.
                                if (attributes.Exists(strName)) continue;

                                object objValue = reader.GetValue(i);
                                attributes.Add(strName, objValue);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return attributes;
        }

        /// <summary>
        /// shortcut for feature geometry
        /// </summary>
        /// <param name="conn">sqlite connection</param>
        /// <param name="w">feature</param>
        /// <param name="iType">out parameter providing integer feature type</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IGeometry FetchGeometry(DbConnection conn, FeatureWrapper w, out int iType)
        {
            // Defaults: a null geometry and type 100. They are kept through whichever step fails
            // or finds nothing.
            IGeometry geom = null;
            iType = 100;
            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, w.Layer.Name, out strGeometryColumn, out strGeometryType, out strPKs);

                string strVisibleColumn, strColorColumn, strTimestampColumn, strTypeColumn, strMeasureColumn;
                CheckMetadataColumns(conn, w.Layer.Name, out strVisibleColumn, out strColorColumn, out strTimestampColumn, out strTypeColumn, out strMeasureColumn);

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                    // If the table has no type column, strTypeColumn is empty. NULL is selected in
                    // its place, so iType stays 100.
                    command.CommandText = @"SELECT " + strGeometryColumn + ", " + (string.IsNullOrEmpty(strTypeColumn) ? "NULL" : strTypeColumn) + " FROM " + w.Layer.Name + " WHERE " + strIdAttribute + " = @id;";
                    SqliteHelper.AddParameter(command, "@id", w.Id);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The first GetBytes copies into a 1 MiB buffer and returns how many
                            // bytes it copied, at most BufferSize. That count sizes the array for
                            // the second read.
                            const Int32 BufferSize = 1048576;
                            byte[] outbyte = new byte[BufferSize];
                            if (!reader.IsDBNull(0))
                            {
                                long retval = reader.GetBytes(0, 0, outbyte, 0, BufferSize);

                                byte[] bytes = new byte[retval];
                                // The second read copies the blob again into an array of the exact
                                // size (a length beyond the array throws with Microsoft.Data.Sqlite).
                                reader.GetBytes(0, 0, bytes, 0, bytes.Length);

                                GaiaGeoReader gaiaGeoReader = new GaiaGeoReader();
                                // XYZ ordinates are requested so that stored heights reach the
                                // geometry.
                                gaiaGeoReader.HandleOrdinates = Ordinates.XYZ;

                                geom = gaiaGeoReader.Read(bytes);
                            }

                            // The type is read even when the geometry is NULL, so a caller can
                            // receive a type together with a null geometry.
                            if (!reader.IsDBNull(1))
                            {
                                iType = reader.GetInt32(1);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return geom;
        }

        /// <summary>
        /// Loads a geometry by rowid. The id is written into the SQL as decimal text, and the empty
        /// strings around it add nothing. Unlike the FeatureWrapper overload, it reads no type and
        /// does not test the blob for NULL first. Errors yield null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IGeometry FetchGeometry(DbConnection conn, string strTable, int iId)
        {
            IGeometry geom = null;
            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, strTable, out strGeometryColumn, out strGeometryType, out strPKs);

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = "rowid";
                    string strEmpty = string.Empty;
                    command.CommandText = @"SELECT " + strGeometryColumn + " FROM " + strTable + " WHERE " + strIdAttribute + " = " + strEmpty + iId.ToString() + strEmpty + ";";
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            const Int32 BufferSize = 1048576;

                            byte[] outbyte = new byte[BufferSize];
                            // Same two-step read as the other overload: the first call gives the
                            // copied length, and the second fills an array of exactly that size.
                            long retval = reader.GetBytes(0, 0, outbyte, 0, BufferSize);

                            byte[] bytes = new byte[retval];
                            reader.GetBytes(0, 0, bytes, 0, bytes.Length);

                            GaiaGeoReader gaiaGeoReader = new GaiaGeoReader();
                            gaiaGeoReader.HandleOrdinates = Ordinates.XYZ;

                            geom = gaiaGeoReader.Read(bytes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return geom;
        }

        /// <summary>
        /// shortcut for updating feature geometry
        /// </summary>
        /// <param name="conn">sqlite connection</param>
        /// <param name="w">feature</param>
        /// <param name="geom">new geometry</param>
        /// <param name="dMeasure">measure value surface offset of Z value</param>
        /// <param name="bTouch">update the timestamp of the feature</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateGeometry(DbConnection conn, FeatureWrapper w, IGeometry geom, double dMeasure, bool bTouch = true)
        {
            // Writes a new geometry blob for one feature, plus the measure when both the measure
            // and type columns exist. Returns true when at least one row changed; in that case,
            // with bTouch set, the timestamp is refreshed through TouchFeature. Errors return
            // false.
            bool bRetval = false;
            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, w.Layer.Name, out strGeometryColumn, out strGeometryType, out strPKs);

                string strVisibleColumn, strColorColumn, strTimestampColumn, strTypeColumn, strMeasureColumn;
                CheckMetadataColumns(conn, w.Layer.Name, out strVisibleColumn, out strColorColumn, out strTimestampColumn, out strTypeColumn, out strMeasureColumn);

                GaiaGeoWriter gaiaGeoWriter = new GaiaGeoWriter();
                gaiaGeoWriter.HandleOrdinates = Ordinates.XYZ;
                gaiaGeoWriter.HandleSRID = true;
                // Writes a SpatiaLite blob with XYZ ordinates and the geometry's SRID, so the
                // stored SRID follows geom.SRID.
                byte[] outbytes = gaiaGeoWriter.Write(geom);

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";

                    // The measure is written only if the table has both a measure column and a
                    // type column. With only one of them, just the geometry is updated.
                    if (!string.IsNullOrEmpty(strMeasureColumn) && !string.IsNullOrEmpty(strTypeColumn))
                    {
                        command.CommandText = @"UPDATE " + w.Layer.Name + " SET " + strGeometryColumn + " = @geometry," + strMeasureColumn + " = @measure WHERE " + strIdAttribute + " = @id;";
                        SqliteHelper.AddParameter(command, "@measure", dMeasure);
                    }
                    else
                    {
                        command.CommandText = @"UPDATE " + w.Layer.Name + " SET " + strGeometryColumn + " = @geometry WHERE " + strIdAttribute + " = @id;";
                    }

                    SqliteHelper.AddParameter(command, "@geometry", outbytes);
                    SqliteHelper.AddParameter(command, "@id", w.Id);

                    bRetval = (command.ExecuteNonQuery() > 0);

                    if (bRetval && bTouch)
                    {
                        // The touch uses the same string id and passes -1 as lPkUid, so the row is
                        // chosen by the layer's IdAttribute or rowid, just as in the update.
                        TouchFeature(conn, w.Layer, w.Id, -1);
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Rowid-addressed variant that writes only the geometry, with no measure and no timestamp
        /// update. The id is spliced in as text, while the blob is bound as a parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateGeometry(DbConnection conn, string strTable, int iId, IGeometry geom)
        {
            bool bRetval = false;
            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, strTable, out strGeometryColumn, out strGeometryType, out strPKs);

                GaiaGeoWriter gaiaGeoWriter = new GaiaGeoWriter();
                gaiaGeoWriter.HandleOrdinates = Ordinates.XYZ;
                gaiaGeoWriter.HandleSRID = true;
                byte[] outbytes = gaiaGeoWriter.Write(geom);

                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = "rowid";
                    command.CommandText = @"UPDATE " + strTable + " SET " + strGeometryColumn + " = @geometry WHERE " + strIdAttribute + " = " + iId.ToString() + ";";

                    SqliteHelper.AddParameter(command, "@geometry", outbytes);

                    bRetval = (command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Delegates using the layer's table name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetAllFeaturesVisible(DbConnection conn, VectorDataSettings.LayerWrapper w, bool bVisible)
        {
            return SetAllFeaturesVisible(conn, w.Name, bVisible);
        }

        /// <summary>
        /// Sets the visible column to 1 or 0 on every row. Returns true if any row changed. An
        /// empty table gives false, and so does a table without a visible column, whose error is
        /// caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetAllFeaturesVisible(DbConnection conn, string strTable, bool bVisible)
        {
            bool bRetval = false;

            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = @"UPDATE " + strTable + " SET visible = @visible;";

                    SqliteHelper.AddParameter(command, "@visible", bVisible ? 1 : 0);

                    bRetval = (command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Sets the visible flag for one feature, chosen by IdAttribute or rowid. Returns false
        /// when no row matched or on an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetFeatureVisible(DbConnection conn, FeatureWrapper w, bool bVisible)
        {
            bool bRetval = false;

            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                    command.CommandText = @"UPDATE " + w.Layer.Name + " SET visible = @visible WHERE " + strIdAttribute + " = @id;";

                    SqliteHelper.AddParameter(command, "@visible", bVisible ? 1 : 0);
                    SqliteHelper.AddParameter(command, "@id", w.Id);

                    bRetval = (command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// This overload chooses the row by the pk_uid column, not by rowid as the other integer-id
        /// methods in this class do. The id is spliced in as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetFeatureVisible(DbConnection conn, string strTable, int iPkId, bool bVisible)
        {
            bool bRetval = false;

            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = @"UPDATE " + strTable + " SET visible = @visible WHERE pk_uid = " + iPkId.ToString();

                    SqliteHelper.AddParameter(command, "@visible", bVisible ? 1 : 0);

                    bRetval = (command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Reads the visible flag of one feature; any non-zero value counts as visible. A missing
        /// row, an error, or a NULL value (GetInt32 throws and the catch handles it) all give
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFeatureVisible(DbConnection conn, FeatureWrapper w)
        {
            bool bVisible = false;

            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                    command.CommandText = @"SELECT visible FROM " + w.Layer.Name + " WHERE " + strIdAttribute + " = @id;";
                    SqliteHelper.AddParameter(command, "@id", w.Id);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            int val = reader.GetInt32(0);
                            bVisible = (val != 0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bVisible;
        }

        /// <summary>
        /// Rowid variant of the same read, with the same defaults for missing rows, NULL values and
        /// errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFeatureVisible(DbConnection conn, string strTable, int iId)
        {
            bool bVisible = false;

            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = @"SELECT visible FROM " + strTable + " WHERE " + "rowid" + " = " + iId.ToString() + ";";
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            int val = reader.GetInt32(0);
                            bVisible = (val != 0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bVisible;
        }

        /// <summary>
        /// Removes every row from the layer's table. Exceptions propagate to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteAllFeatures(DbConnection conn, VectorDataSettings.LayerWrapper layer)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = @"DELETE FROM " + layer.Name + " WHERE 1 = 1;";
                command.ExecuteNonQuery();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFeature(DbConnection conn, FeatureWrapper w)
        {
            // Without an IdAttribute the delete goes by rowid, and Convert.ToInt32 throws on an id
            // that is not a number. Otherwise the row is chosen by the IdAttribute.
            if (!String.IsNullOrEmpty(w.Layer.IdAttribute))
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = @"DELETE FROM " + w.Layer.Name + " WHERE " + w.Layer.IdAttribute + " = @id;";
                    SqliteHelper.AddParameter(command, "@id", w.Id);
                    command.ExecuteNonQuery();
                }
                return;
            }
            DeleteFeature(conn, w.Layer.Name, Convert.ToInt32(w.Id));
        }

        /// <summary>
        /// Deletes by rowid with the id spliced in as text. Deleting a row that does not exist
        /// passes silently, because the affected count is not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFeature(DbConnection conn, string strTable, int iId)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = @"DELETE FROM " + strTable + " WHERE " + "rowid" + " = " + iId.ToString() + ";";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Tells whether a feature's timestamp column holds a value. Only tables that have the
        /// timestamp column are queried; other tables give false. An lPkUid other than -1 replaces
        /// strId and selects the row by rowid. If several rows match, the last one read decides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFeatureTouched(DbConnection conn, VectorDataSettings.LayerWrapper w, string strId, long lPkUid = -1)
        {
            bool bRetval = false;
            try
            {
                var columns = SqliteHelper.GetTableColumns(conn, w.Name, true, true, false);
                foreach (var column in columns)
                {
                    if (column.Item1 == Constants.sGEODATABASE_TIMESTAMP_COLUMN)
                    {
                        using (DbCommand command = conn.CreateCommand())
                        {
                            string strIdField;
                            if (lPkUid != -1)
                            {
                                strId = lPkUid.ToString();
                                strIdField = "rowid";
                            }
                            else
                            {
                                strIdField = !String.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "rowid";
                            }

                            command.CommandText = @"SELECT " + Constants.sGEODATABASE_TIMESTAMP_COLUMN + " FROM " + w.Name + " WHERE " + strIdField + " = @id";
                            SqliteHelper.AddParameter(command, "@id", strId);
                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    object objTouched = reader.GetValue(0);
                                    bRetval = (objTouched != null && objTouched != DBNull.Value);
                                }
                            }

                            // Stops scanning the column list once the timestamp column has been
                            // handled.
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Stamps a feature with the current local time if the table has the timestamp column, and
        /// returns true when a row changed. As in IsFeatureTouched, an lPkUid other than -1
        /// replaces strId and selects by rowid. InsertGeometry relies on this to touch a new row
        /// while passing null as strId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TouchFeature(DbConnection conn, IDataSettingsShared w, string strId, long lPkUid = -1)
        {
            bool bRetval = false;

            try
            {
                var columns = SqliteHelper.GetTableColumns(conn, w.Name, true, true, false);
                foreach (var column in columns)
                {
                    if (column.Item1 == Constants.sGEODATABASE_TIMESTAMP_COLUMN)
                    {
                        using (DbCommand command = conn.CreateCommand())
                        {
                            string strIdField;
                            if (lPkUid != -1)
                            {
                                strId = lPkUid.ToString();
                                strIdField = "rowid";
                            }
                            else
                            {
                                strIdField = !String.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "rowid";
                            }
                            // DateTime.Now.ToString() uses the current culture's format, and the
                            // result is embedded in the SQL as a quoted literal.
                            command.CommandText = @"UPDATE " + w.Name + " SET time_stamp = '" + DateTime.Now.ToString() + "' WHERE " + strIdField + " = @id";
                            SqliteHelper.AddParameter(command, "@id", strId);
                            bRetval = (command.ExecuteNonQuery() > 0);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Sets the timestamp to NULL for the feature chosen by IdAttribute or rowid, if the table
        /// has the timestamp column. There is no rowid override in this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UntouchFeature(DbConnection conn, VectorDataSettings.LayerWrapper w, string strId)
        {
            bool bRetval = false;

            try
            {
                var columns = SqliteHelper.GetTableColumns(conn, w.Name, true, true, false);
                foreach (var column in columns)
                {
                    if (column.Item1 == Constants.sGEODATABASE_TIMESTAMP_COLUMN)
                    {
                        using (DbCommand command = conn.CreateCommand())
                        {
                            string strIdAttribute = !String.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "rowid";
                            command.CommandText = @"UPDATE " + w.Name + " SET time_stamp = NULL WHERE " + strIdAttribute + " = @id";
                            SqliteHelper.AddParameter(command, "@id", strId);
                            bRetval = (command.ExecuteNonQuery() > 0);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return bRetval;
        }

        /// <summary>
        /// Sets one column for one feature. The value is bound as a parameter, and the column name
        /// is spliced in as given. Returns true when a row changed; exceptions propagate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateAttribute(DbConnection conn, FeatureWrapper w, string strAttribute, object objValue)
        {
            bool bRetval;
            using (DbCommand command = conn.CreateCommand())
            {
                string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                command.CommandText = @"UPDATE " + w.Layer.Name + " SET " + strAttribute + " = @value";
                command.CommandText += " WHERE " + strIdAttribute + " = @id;";

                SqliteHelper.AddParameter(command, "@value", objValue);
                SqliteHelper.AddParameter(command, "@id", w.Id);

                bRetval = command.ExecuteNonQuery() > 0;
            }

            return bRetval;
        }

        /// <summary>
        /// Writes bytes into one column. The row is chosen by lId against the IdAttribute or rowid,
        /// so w supplies only the table name and the id column. Exceptions propagate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateBinaryAttribute(DbConnection conn, FeatureWrapper w, string strAttribute, byte[] arrBytes, long lId)
        {
            bool bRetval;
            using (DbCommand command = conn.CreateCommand())
            {
                string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                command.CommandText = @"UPDATE " + w.Layer.Name + " SET " + strAttribute + " = @value";
                command.CommandText += " WHERE " + strIdAttribute + " = " + lId.ToString() + ";";

                SqliteHelper.AddParameter(command, "@value", arrBytes);

                bRetval = command.ExecuteNonQuery() > 0;
            }

            return bRetval;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateAttributes(DbConnection conn, FeatureWrapper w, IAttributesTable attributes, long lId)
        {
            bool bRetval = false;

            using (DbCommand command = conn.CreateCommand())
            {
                string strIdAttribute = !String.IsNullOrEmpty(w.Layer.IdAttribute) ? w.Layer.IdAttribute : "rowid";
                command.CommandText = @"UPDATE " + w.Layer.Name + " SET ";

                string strUpdate = string.Empty;
                // The names and values are read once and indexed together, so position i pairs a
                // name with its value.
                string[] arrNames = attributes.GetNames();
                object[] arrValues = attributes.GetValues();
                for (int i = 0; i < attributes.Count; ++i)
                {
                    if (!string.IsNullOrEmpty(strUpdate))
                    {
                        strUpdate += ", ";
                    }

                    strUpdate = strUpdate + "[" + arrNames[i] + "]" + " = @" + i.ToString();
                }
                command.CommandText += strUpdate;
                command.CommandText += " WHERE " + strIdAttribute + " = " + lId.ToString() + ";";

                for (int i = 0; i < attributes.Count; ++i)
                {
                    string strPar = "@" + i.ToString();
                    SqliteHelper.AddParameter(command, strPar, arrValues[i]);
                }

                bRetval = (command.ExecuteNonQuery() > 0);
            }

            return bRetval;
        }

        /// <summary>
        /// Appends a new feature row from a geometry and returns its rowid, or -1 if nothing was
        /// inserted or an error occurred. Measure and type are stored only when both columns exist;
        /// other columns get their defaults. With bTouch set, the new row is stamped right away,
        /// addressed by its rowid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long InsertGeometry(DbConnection conn, VectorDataSettings.LayerWrapper w, IGeometry geom, int iType, double dMeasure, bool bTouch = true)
        {
            long lRetval = -1;
            string strGeometryColumn = null,
                   strGeometryType = null,
                   strPKs = null;
            try
            {
                SqliteHelper.GetGeometryInfo(conn, w.Name, out strGeometryColumn, out strGeometryType, out strPKs);

                string strVisibleColumn, strColorColumn, strTimestampColumn, strTypeColumn, strMeasureColumn;
                CheckMetadataColumns(conn, w.Name, out strVisibleColumn, out strColorColumn, out strTimestampColumn, out strTypeColumn, out strMeasureColumn);

                GaiaGeoWriter gaiaGeoWriter = new GaiaGeoWriter();
                gaiaGeoWriter.HandleOrdinates = Ordinates.XYZ;
                gaiaGeoWriter.HandleSRID = true;
                byte[] outbytes = gaiaGeoWriter.Write(geom);

                using (DbCommand command = conn.CreateCommand())
                {
                    if (!string.IsNullOrEmpty(strMeasureColumn) && !string.IsNullOrEmpty(strTypeColumn))
                    {
                        command.CommandText = @"INSERT INTO " + w.Name + " (" + strGeometryColumn + ", " + strMeasureColumn + ", " + strTypeColumn + ") VALUES (@geometry, @measure, @type)";
                        SqliteHelper.AddParameter(command, "@measure", dMeasure);
                        SqliteHelper.AddParameter(command, "@type", iType);
                    }
                    else
                    {
                        command.CommandText = @"INSERT INTO " + w.Name + " (" + strGeometryColumn + ") VALUES (@geometry)";
                    }
                    SqliteHelper.AddParameter(command, "@geometry", outbytes);

                    if (command.ExecuteNonQuery() > 0)
                    {
                        // The rowid has to be read before any other insert on this connection,
                        // because last_insert_rowid reports the latest insert.
                        lRetval = GetLastInsertRowId(conn);

                        if (bTouch)
                        {
                            TouchFeature(conn, w, null, lRetval);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return lRetval;
        }

        /// <summary>
        /// Returns SQLite's last_insert_rowid for this connection, or -1 when the query fails. The
        /// value is tracked per connection, so the insert must have run on the same connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetLastInsertRowId(DbConnection conn)
        {
            long iRetval = -1;
            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = "SELECT last_insert_rowid();";
                    // SQLite returns the rowid as a 64-bit integer, hence the cast to Int64.
                    iRetval = (Int64)command.ExecuteScalar();
                }
            }
            catch (Exception e)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
            return iRetval;
        }

        /// <summary>
        /// Pushes the settings of layer to native feature layer iLayer in strCategory, then
        /// requests a redraw. Indices at or beyond the layer count are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateLayerProperties(int iLayer, string strCategory, IDataSettingsShared layer)
        {
            if (AlvoZoNET.GetFeatureLayerCount(strCategory) <= iLayer) return;

            // The setters run between Begin and End. The finally block makes End run even when a
            // setter or the symbol lookup throws; in that case the exception leaves the method and
            // RequestRender is skipped.
            AlvoZoNET.BeginFeatureLayerTransaction(iLayer, strCategory);
            try
            {
                AlvoZoNET.SetFeatureLayerVisible(iLayer, strCategory, layer.Visible3D ? 1 : 0);
                AlvoZoNET.SetFeatureLayerGeometryVisible(iLayer, strCategory, layer.GeometryVisible ? 1 : 0);
                AlvoZoNET.SetFeatureLayerMeasureVisible(iLayer, strCategory, layer.MeasureVisible ? 1 : 0);
                AlvoZoNET.SetFeatureLayerLabelsVisible(iLayer, strCategory, layer.LabelsVisible ? 1 : 0);
                AlvoZoNET.SetFeatureLayerToolTipVisible(iLayer, strCategory, layer.TooltipVisible ? 1 : 0);
                AlvoZoNET.SetFeatureLayerTitle(iLayer, strCategory, layer.Title);
                AlvoZoNET.SetFeatureLayerSelectable(iLayer, strCategory, layer.Selectable ? 1 : 0);
                AlvoZoNET.SetFeatureLayerScale(iLayer, strCategory, layer.Scale);
                AlvoZoNET.SetFeatureLayerHeightOffset(iLayer, strCategory, layer.HeightOffset);
                AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(iLayer, strCategory, layer.HeightOffsetRelativeToTerrain ? 1 : 0);
                AlvoZoNET.SetFeatureLayerOffsetRelativeToPanoramaOnly(iLayer, strCategory, layer.HeightOffsetRelativeToPanoramaOnly ? 1 : 0);
                AlvoZoNET.SetFeatureLayerCreatePlanarFeatures(iLayer, strCategory, layer.CreatePlanarFeatures ? 1 : 0);
                AlvoZoNET.SetFeatureLayerStyle(iLayer, strCategory, layer.PointStyle, layer.LineStyle, layer.PolygonStyle);
                AlvoZoNET.SetFeatureLayerColor(iLayer, strCategory, layer.ColorRed, layer.ColorGreen, layer.ColorBlue, layer.ColorAlpha);
                // The manual value colors are sent after the base color, so they apply on top of
                // it.
                foreach (KeyValuePair<string, Color> attcol in layer.AttributeColorMappings)
                {
                    AlvoZoNET.SetFeatureLayerManualAttributeColor(iLayer, strCategory, attcol.Key, attcol.Value.R, attcol.Value.G, attcol.Value.B, attcol.Value.A);
                }
                // The symbol is stored as a file name and resolved under the project's symbol
                // folder. If that file does not exist, the native symbol is left as it was.
                if (!string.IsNullOrEmpty(layer.Symbol))
                {
                    string strSymbol = System.IO.Path.Combine(GetSymbolPath(), layer.Symbol);
                    if (System.IO.File.Exists(strSymbol))
                    {
                        AlvoZoNET.SetFeatureLayerSymbol(iLayer, strCategory, strSymbol);
                    }
                }
            }
            finally
            {
                AlvoZoNET.EndFeatureLayerTransaction(iLayer, strCategory);
            }

            AlvoZoNET.RequestRender();

        }

        /// <summary>
        /// Works in the reverse direction of UpdateLayerProperties, reading native layer iLayer in
        /// strCategory back into layer. HeightOffsetRelativeToPanoramaOnly, CreatePlanarFeatures
        /// and the attribute color mappings are not read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GetLayerProperties(int iLayer, string strCategory, VectorDataSettings.LayerWrapper layer)
        {
            if (AlvoZoNET.GetFeatureLayerCount(strCategory) <= iLayer) return;

            // One 1024-character buffer is reused for the string getters and cleared after each
            // read, so text from one value cannot carry over into the next.
            StringBuilder sb = new StringBuilder(1024);
            AlvoZoNET.GetFeatureLayerName(iLayer, strCategory, sb);
            layer.Name = sb.ToString();
            sb.Remove(0, sb.Length);

            AlvoZoNET.GetFeatureLayerTitle(iLayer, strCategory, sb);
            layer.Title = sb.ToString();
            sb.Remove(0, sb.Length);

            layer.Type = AlvoZoNET.GetFeatureLayerSourceType(iLayer, strCategory);
            layer.Visible3D = AlvoZoNET.IsFeatureLayerVisible(iLayer, strCategory) > 0;
            layer.GeometryVisible = AlvoZoNET.IsFeatureLayerGeometryVisible(iLayer, strCategory) > 0;
            layer.MeasureVisible = AlvoZoNET.IsFeatureLayerMeasureVisible(iLayer, strCategory) > 0;
            layer.LabelsVisible = AlvoZoNET.AreFeatureLayerLabelsVisible(iLayer, strCategory) > 0;
            layer.TooltipVisible = AlvoZoNET.IsFeatureLayerToolTipVisible(iLayer, strCategory) > 0;
            layer.Selectable = AlvoZoNET.IsFeatureLayerSelectable(iLayer, strCategory) > 0;
            layer.Scale = AlvoZoNET.GetFeatureLayerScale(iLayer, strCategory);
            layer.HeightOffset = AlvoZoNET.GetFeatureLayerHeightOffset(iLayer, strCategory);
            layer.HeightOffsetRelativeToTerrain = AlvoZoNET.IsFeatureLayerOffsetRelativeToTerrain(iLayer, strCategory) > 0;
            // Style indices 0, 1 and 2 select the point, line and polygon style.
            layer.PointStyle = AlvoZoNET.GetFeatureLayerStyle(iLayer, strCategory, 0);
            layer.LineStyle = AlvoZoNET.GetFeatureLayerStyle(iLayer, strCategory, 1);
            layer.PolygonStyle = AlvoZoNET.GetFeatureLayerStyle(iLayer, strCategory, 2);
            layer.ColorRed = AlvoZoNET.GetFeatureLayerColorRed(iLayer, strCategory);
            layer.ColorGreen = AlvoZoNET.GetFeatureLayerColorGreen(iLayer, strCategory);
            layer.ColorBlue = AlvoZoNET.GetFeatureLayerColorBlue(iLayer, strCategory);
            layer.ColorAlpha = AlvoZoNET.GetFeatureLayerColorAlpha(iLayer, strCategory);

            AlvoZoNET.GetFeatureLayerActionAttributeName(iLayer, strCategory, sb);
            layer.ActionAttribute = sb.ToString();
            sb.Remove(0, sb.Length);

            AlvoZoNET.GetFeatureLayerIdAttributeName(iLayer, strCategory, sb);
            layer.IdAttribute = sb.ToString();
            sb.Remove(0, sb.Length);

            AlvoZoNET.GetFeatureLayerHeightAttributeName(iLayer, strCategory, sb);
            layer.HeightAttribute = sb.ToString();
            sb.Remove(0, sb.Length);

            AlvoZoNET.GetFeatureLayerColorAttributeName(iLayer, strCategory, sb);
            layer.ColorAttribute = sb.ToString();
            sb.Remove(0, sb.Length);

            AlvoZoNET.GetFeatureLayerScaleAttributeName(iLayer, strCategory, sb);
            layer.ScaleAttribute = sb.ToString();
            sb.Remove(0, sb.Length);

            AlvoZoNET.GetFeatureLayerSymbolAttributeName(iLayer, strCategory, sb);
            layer.SymbolAttribute = sb.ToString();
            sb.Remove(0, sb.Length);

            // Only the file name of the symbol is kept, which matches how UpdateLayerProperties
            // resolves it under GetSymbolPath. If no symbol is reported, layer.Symbol keeps its
            // previous value.
            if (AlvoZoNET.GetFeatureLayerSymbol(iLayer, strCategory, sb) > 0)
            {
                string sPath = sb.ToString();
                if (!string.IsNullOrEmpty(sPath))
                {
                    layer.Symbol = System.IO.Path.GetFileName(sPath);
                }
            }
        }
    }
}
