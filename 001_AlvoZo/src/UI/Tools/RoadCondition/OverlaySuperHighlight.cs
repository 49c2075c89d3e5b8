/*
 * Draws an outline of an overlay as line measurements in a named measurement category and, by
 * default, hides the overlay itself. BuildMeasurement turns the overlay's geometry into polygons,
 * writes each outline as a coordinate string and records the returned measurement ids. It runs
 * from the constructor and again whenever Offset changes. Dispose removes those measurements and
 * restores the overlay's visibility as the parent highlighter decides.
 */
using GeoAPI.Geometries;
using log4net;
using AlvoZo.NET;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;

namespace AlvoZo.UI.Tools.RoadCondition
{
    public class OverlaySuperHighlight : OverlayHighlight
    {
        protected readonly XML.Projects.MeasurementCategoryProperties _properties;
        protected readonly List<int> _listMeasurementIds;

        #region Offset

        private float _offset;

        public float Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _offset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_offset != value) { _offset = value; BuildMeasurement(); } }
        }

        #endregion

        protected readonly string _strCategoryNameHighlight;

        /// <summary>
        /// Outlines the overlay in its own highlight category and hides the overlay beneath.
        /// </summary>
        public OverlaySuperHighlight(Highlighter highlighter, Overlay ov)
            : this(highlighter, ov, "RoadConditionSuperHighlight", true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OverlaySuperHighlight(Highlighter highlighter, Overlay ov, string strCategoryNameHighlight, bool bSetInvisible)
            : base(highlighter, ov, false)
        {
            _listMeasurementIds = new List<int>();

            // Without an overlay, the constructor stops early, leaving the category name and
            // properties unset and no measurements built.
            if (Overlay == null)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                return;
            }

            _strCategoryNameHighlight = strCategoryNameHighlight;

            _properties = new XML.Projects.MeasurementCategoryProperties(strCategoryNameHighlight);
            _properties.LabelsVisible = false;
            _properties.Measures2dVisible = false;
            _properties.Measures3dVisible = false;
            _properties.Scale = 0.01f;

            if (Overlay != null && bSetInvisible)
                Overlay.SetVisible(false, null);

            // The category is configured with labels and 2D and 3D measures hidden before any
            // measurement is added to it.
            AlvoZoNET.SetMeasurementCategoryProperties(
                _strCategoryNameHighlight,
                _properties.LabelsVisible ? 1 : 0,
                _properties.Measures2dVisible ? 1 : 0,
                _properties.Measures3dVisible ? 1 : 0,
                _properties.Scale);

            BuildMeasurement();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildMeasurement()
        {
            var polyOrg = Overlay.GetGeometry();

            int iMeasurementType = 5; // LINE

            List<IPolygon> polygons = new List<IPolygon>();

            // Lines and points are widened into polygons by buffering with the layer scale; an
            // empty buffer ends the rebuild and leaves the earlier measurements in place.
            if (!(polyOrg is IPolygonal))
            {
                // Line or Point
                var bufferGeom = polyOrg.Buffer(Overlay._roadConditionDataManager.TheLayer.Scale);
                if (bufferGeom == null || bufferGeom.IsEmpty)
                    return;

                polyOrg = bufferGeom;
            }

            switch (polyOrg.GeometryType)
            {
                case "MultiPolygon":
                    foreach (IPolygon poly in ((IMultiPolygon)polyOrg).Geometries)
                        polygons.Add(poly);
                    break;
                case "Polygon":
                    polygons.Add((IPolygon)polyOrg);
                    break;
                // Any other geometry type also returns before the old measurements are removed.
                default:
                    return;
            }

            // Old outlines are removed only once the new polygons are known, so each rebuild
            // replaces the previous set.
            foreach (var i in _listMeasurementIds)
                AlvoZoNET.RemoveMeasurement(i, _strCategoryNameHighlight);
            _listMeasurementIds.Clear();

            foreach (var poly in polygons)
            {
                if (!poly.IsEmpty)
                {
                    var sb = new StringBuilder();
                    // Coordinates are written as x;y;z triples joined by semicolons in invariant
                    // culture; for example, two points give 1;2;5;3;4;5.
                    foreach (var p in poly.Coordinates)
                    {
                        if (sb.Length > 0) sb.Append(';');
                        sb.Append(p.X.ToString(CultureInfo.InvariantCulture)).Append(';');
                        sb.Append(p.Y.ToString(CultureInfo.InvariantCulture)).Append(';');

                        // A missing or zero Z is replaced by the terrain height at that point,
                        // plus the layer's height offset when that offset is relative to terrain;
                        // Offset is then added to every point. Example: terrain 100, relative
                        // offset 2 and Offset 0.5 give 102.5.
                        var z = double.IsNaN(p.Z) ? 0 : p.Z;
                        if (z == 0)
                        {
                            var t = AlvoZoNET.GetTerrainLevelAtPosition(p.X, p.Y, double.IsNaN(p.Z) ? 0 : p.Z);
                            if (Overlay.Tag.Part.Layer.HeightOffsetRelativeToTerrain)
                                t += (float)Overlay.Tag.Part.Layer.HeightOffset;
                            z += t;
                        }
                        sb.Append((z + _offset).ToString(CultureInfo.InvariantCulture));
                    }
                    var id = AlvoZoNET.RestoreMeasurement(iMeasurementType, _strCategoryNameHighlight, sb.ToString(), 0, 0, 0);
                    // Negative ids are not recorded, so Dispose and later rebuilds never try to
                    // remove them.
                    if (id >= 0)
                        _listMeasurementIds.Add(id);
                }
            }

            _listMeasurementIds.Reverse();  // reversed order against z-fighting with superimposing overlays and low highlighter offset
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            foreach (var i in _listMeasurementIds)
            {
                var r = AlvoZoNET.RemoveMeasurement(i, _strCategoryNameHighlight);
            }

            if (Overlay != null)
            {
                // Visibility is taken from the parent's rule for the overlay's part instead of
                // being set back to true.
                var vis = _parent.ShouldOverlayBeVisible(Overlay.Tag.Part);
                Overlay.SetVisible(vis, null);
            }

            _listMeasurementIds.Clear();
            base.Dispose();
        }
    }
}
