// Stand-in for SharpMap.Layers.VectorLayer and LabelLayer: layers that draw the features of their
// data source, as geometries with a vector style (or a theme) and as labels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using NetTopologySuite.Geometries;

using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Rendering;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;

namespace SharpMap.Layers
{
    /// <summary>
    /// Draws the geometries of its data source.
    /// </summary>
    public class VectorLayer : Layer, ICanQueryLayer
    {
        /// <summary>Column names that the vector layer tables keep for themselves.</summary>
        public static string FieldNameId { get { return "Id"; } }
        public static string FieldNameGeometry { get { return "Geometry"; } }
        public static string FieldNameEpsg { get { return "Epsg"; } }
        public static string FieldNameTimestampDate { get { return "TimestampDate"; } }
        public static string FieldNameTimestampTime { get { return "TimestampTime"; } }

        public VectorLayer(string layername)
        {
            LayerName = layername;
            Style = new VectorStyle();
            SmoothingMode = SmoothingMode.AntiAlias;
        }

        public VectorLayer(string layername, IProvider dataSource)
            : this(layername)
        {
            DataSource = dataSource;
        }

        public IProvider DataSource { get; set; }

        public new VectorStyle Style
        {
            get { return (VectorStyle)base.Style; }
            set { base.Style = value; }
        }

        public ITheme Theme { get; set; }

        /// <summary>
        /// This is only stored and Render never clips, whereas SharpMap's VectorLayer clips
        /// polygons to the view when it is set.
        /// </summary>
        public bool ClippingEnabled { get; set; }

        public SmoothingMode SmoothingMode { get; set; }

        public override Envelope Envelope
        {
            get
            {
                // Without a data source this gives null, where SharpMap's VectorLayer throws. A
                // source opened here also stays open, where SharpMap closes it again after reading
                // the extents.
                if (DataSource == null)
                {
                    return null;
                }
                if (!DataSource.IsOpen)
                {
                    DataSource.Open();
                }
                return ToMap(DataSource.GetExtents());
            }
        }

        public override void Render(Graphics g, Map map)
        {
            if (DataSource == null || Style == null || !Style.Enabled || map.Zoom < Style.MinVisible || map.Zoom > Style.MaxVisible)
            {
                return;
            }
            if (!DataSource.IsOpen)
            {
                DataSource.Open();
            }
            g.SmoothingMode = SmoothingMode;
            var envelope = ToLayer(map.Envelope);
            if (Theme != null)
            {
                var ds = new FeatureDataSet();
                DataSource.ExecuteIntersectionQuery(envelope, ds);
                foreach (var table in ds.Tables)
                {
                    foreach (var row in table)
                    {
                        var style = Theme.GetStyle(row) as VectorStyle;
                        if (style != null && style.Enabled && style.MinVisible <= map.Zoom && style.MaxVisible >= map.Zoom)
                        {
                            VectorRenderer.Draw(g, map, ToMap(row.Geometry), style);
                        }
                    }
                }
            }
            else
            {
                foreach (var geom in DataSource.GetGeometriesInView(envelope))
                {
                    VectorRenderer.Draw(g, map, ToMap(geom), Style);
                }
            }
        }

        public void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            if (!DataSource.IsOpen)
            {
                DataSource.Open();
            }
            DataSource.ExecuteIntersectionQuery(ToLayer(box), ds);
        }

        public void ExecuteIntersectionQuery(Geometry geometry, FeatureDataSet ds)
        {
            if (!DataSource.IsOpen)
            {
                DataSource.Open();
            }
            DataSource.ExecuteIntersectionQuery(ToLayer(geometry), ds);
        }

        public override void Dispose()
        {
            DataSource?.Dispose();
        }
    }

    /// <summary>
    /// Draws a column of its data source's features as text at the features.
    /// </summary>
    public class LabelLayer : Layer
    {
        public enum MultipartGeometryBehaviourEnum
        {
            All,
            CommonCenter,
            Largest,
            First
        }

        public LabelLayer(string layername)
        {
            LayerName = layername;
            Style = new LabelStyle();
            SmoothingMode = SmoothingMode.AntiAlias;
            TextRenderingHint = TextRenderingHint.AntiAlias;
        }

        public IProvider DataSource { get; set; }

        public new LabelStyle Style
        {
            get { return (LabelStyle)base.Style; }
            set { base.Style = value; }
        }

        public string LabelColumn { get; set; }

        public LabelFilterMethod LabelFilter { get; set; }

        public MultipartGeometryBehaviourEnum MultipartGeometryBehaviour { get; set; }

        public SmoothingMode SmoothingMode { get; set; }

        public TextRenderingHint TextRenderingHint { get; set; }

        public override Envelope Envelope
        {
            get
            {
                if (DataSource == null)
                {
                    return null;
                }
                if (!DataSource.IsOpen)
                {
                    DataSource.Open();
                }
                return ToMap(DataSource.GetExtents());
            }
        }

        private Geometry LabelGeometry(Geometry geom)
        {
            if (geom is GeometryCollection collection && collection.NumGeometries > 0)
            {
                switch (MultipartGeometryBehaviour)
                {
                    case MultipartGeometryBehaviourEnum.First:
                        return collection.GetGeometryN(0);
                    case MultipartGeometryBehaviourEnum.Largest:
                        Geometry largest = collection.GetGeometryN(0);
                        foreach (var part in collection.Geometries)
                        {
                            if (part.Area > largest.Area || part.Area == largest.Area && part.Length > largest.Length)
                            {
                                largest = part;
                            }
                        }
                        return largest;
                }
            }
            // All and CommonCenter both end here with the whole collection, so All gives one label
            // at the collection's interior point, not one label per part as in SharpMap.
            return geom;
        }

        public override void Render(Graphics g, Map map)
        {
            if (DataSource == null || Style == null || !Style.Enabled || string.IsNullOrEmpty(LabelColumn) ||
                map.Zoom < Style.MinVisible || map.Zoom > Style.MaxVisible)
            {
                return;
            }
            if (!DataSource.IsOpen)
            {
                DataSource.Open();
            }
            g.SmoothingMode = SmoothingMode;
            g.TextRenderingHint = TextRenderingHint;

            var ds = new FeatureDataSet();
            DataSource.ExecuteIntersectionQuery(ToLayer(map.Envelope), ds);
            var labels = new List<BaseLabel>();
            foreach (var table in ds.Tables)
            {
                if (!table.Columns.Contains(LabelColumn))
                {
                    continue;
                }
                foreach (var row in table)
                {
                    var geom = ToMap(LabelGeometry(row.Geometry));
                    string strText = Convert.ToString(row[LabelColumn]);
                    if (geom == null || geom.IsEmpty || string.IsNullOrEmpty(strText))
                    {
                        continue;
                    }
                    var pt = map.WorldToImage(geom is NetTopologySuite.Geometries.Point ? geom.Coordinate : geom.InteriorPoint.Coordinate);
                    var size = VectorRenderer.SizeOfString(g, strText, Style.Font);
                    var location = new PointF(pt.X - size.Width / 2f + Style.Offset.X, pt.Y - size.Height / 2f + Style.Offset.Y);
                    labels.Add(new BaseLabel { Text = strText, Location = location, Box = new RectangleF(location, size), Style = Style });
                }
            }

            if (LabelFilter != null)
            {
                LabelFilter(labels);
            }
            else if (Style.CollisionDetection)
            {
                LabelCollisionDetection.SimpleCollisionDetection(labels);
            }

            foreach (var label in labels)
            {
                if (label.Style.BackColor != null)
                {
                    g.FillRectangle(label.Style.BackColor, label.Box);
                }
                using (var path = new GraphicsPath())
                using (var brush = new SolidBrush(label.Style.ForeColor))
                {
                    path.AddString(label.Text, label.Style.Font.FontFamily, (int)label.Style.Font.Style,
                        g.DpiY * label.Style.Font.SizeInPoints / 72f, label.Location, StringFormat.GenericDefault);
                    if (label.Style.Halo != null)
                    {
                        g.DrawPath(label.Style.Halo, path);
                    }
                    g.FillPath(brush, path);
                }
            }
        }

        public override void Dispose()
        {
            // the data source is the one of the vector layer beside it
        }
    }
}
