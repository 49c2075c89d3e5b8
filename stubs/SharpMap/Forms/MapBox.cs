// Stand-in for SharpMap.Forms.MapBox: the WinForms control that shows a map, renders its layers
// with GDI+ onto its image, pans and zooms with the mouse, lets the user draw points, lines,
// polygons and rectangles, and raises its events with world coordinates.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;
using ProjNet.CoordinateSystems.Transformations;

using SharpMap.Layers;

namespace SharpMap.Forms
{
    /// <summary>
    /// A control showing a <see cref="SharpMap.Map"/>.
    /// </summary>
    [DesignTimeVisible(true)]
    public class MapBox : Control
    {
        #region Enums and delegates

        public enum Tools
        {
            None,
            Pan,
            Zoom,
            DrawPoint,
            DrawLine,
            DrawOrthogonalLine,
            DrawPolygon,
            MeasureLine,
            MeasureRectangle,
            DrawExportRectangle,
            ExportRectangle,
            FixedSizeRectangle,
            CropImageTool,
            ScreenshotFixedSize
        }

        public enum MapQueryType
        {
            LayerByIndex,
            VisibleLayers,
            AllLayers,
            Both
        }

        public enum PreviewModes
        {
            Best,
            Fast
        }

        public delegate void MouseEventHandler(Coordinate worldPos, MouseEventArgs imagePos);

        public delegate void MapZoomHandler(double zoom);

        public delegate void ActiveToolChangedHandler(Tools tool);

        public delegate void GeometryDefinedHandler(Geometry geometry);

        public delegate void ScreenshotDoneHandler(Image img);

        #endregion

        #region Fields

        private static readonly GeometryFactory _factory = new GeometryFactory();

        private Map _map;
        private Image _image;
        private Tools _activeTool;
        private bool _bRendering;
        private bool _bRenderAgain;

        // mouse state
        private Point _ptDown;
        private Point _ptCurrent;
        private bool _bDragging;
        private readonly List<Coordinate> _listPoints = new List<Coordinate>();
        private Size _sizeScreenshot;

        #endregion

        public MapBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            _activeTool = Tools.None;
            WheelZoomMagnitude = 2;
            FineZoomFactor = 10;
            QueryGrowFactor = 5f;
            SelectionBackColor = Color.FromArgb(80, Color.Gray);
            SelectionForeColor = Color.DarkGray;
            SelectionLineWidth = 2f;
            Map = new Map(ClientSize.Width > 0 ? ClientSize : new Size(100, 100));
            VariableLayerCollection.VariableLayerCollectionRequery += OnVariableLayersRequery;
        }

        #region Events

        /// <summary>The mouse moved over the map; the world position with the image position.</summary>
        public new event MouseEventHandler MouseMove;

        public event EventHandler MapRefreshing;
        public event EventHandler MapRefreshed;
        public event MapZoomHandler MapZoomChanged;
        public event ActiveToolChangedHandler ActiveToolChanged;
        public event GeometryDefinedHandler GeometryDefined;
        public event ScreenshotDoneHandler ScreenshotDone;

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Map Map
        {
            get { return _map; }
            set
            {
                _map = value;
                if (_map != null && ClientSize.Width > 0 && ClientSize.Height > 0)
                {
                    _map.Size = ClientSize;
                }
            }
        }

        public Tools ActiveTool
        {
            get { return _activeTool; }
            set
            {
                bool bChanged = _activeTool != value;
                _activeTool = value;
                _listPoints.Clear();
                _bDragging = false;
                Invalidate();
                if (bChanged)
                {
                    ActiveToolChanged?.Invoke(value);
                }
            }
        }

        public object CustomTool { get; set; }
        public double WheelZoomMagnitude { get; set; }
        public double FineZoomFactor { get; set; }
        /// <summary>
        /// MapQueryMode, QueryLayerIndex and QueryGrowFactor are only stored in this stub, because
        /// no tool here queries layers; SharpMap's MapBox uses them to choose the layers a click
        /// queries and how far the query box is grown around the clicked point.
        /// </summary>
        public MapQueryType MapQueryMode { get; set; }
        public int QueryLayerIndex { get; set; }
        public float QueryGrowFactor { get; set; }
        /// <summary>
        /// PreviewMode is only stored in this stub, and a drag with the pan tool always shifts the
        /// last image; SharpMap's MapBox uses this setting to choose how the map is previewed while
        /// panning or zooming.
        /// </summary>
        public PreviewModes PreviewMode { get; set; }
        /// <summary>
        /// ShowProgressUpdate is never read in this stub, so no render progress is ever shown;
        /// SharpMap's MapBox uses it to decide whether partial results are shown while the map
        /// renders.
        /// </summary>
        public bool PanOnClick { get; set; }
        public bool ShowProgressUpdate { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }
        public float SelectionLineWidth { get; set; }

        /// <summary>Shows the length of the line being drawn.</summary>
        public bool DisplayDrawingMeasurements { get; set; }

        /// <summary>Transformation of map coordinates into those that measurements are made in.</summary>
        public ICoordinateTransformation MeasurementTransformation { get; set; }

        #endregion

        #region Rendering

        /// <summary>Renders the map anew and shows it.</summary>
        public override void Refresh()
        {
            // This stub renders on the calling thread, so Refresh returns only after the new image
            // is in place; SharpMap's MapBox renders its map in the background and repaints when
            // that finishes.
            if (_bRendering)
            {
                _bRenderAgain = true;
                return;
            }
            _bRendering = true;
            try
            {
                do
                {
                    _bRenderAgain = false;
                    RenderMap();
                }
                while (_bRenderAgain);
            }
            finally
            {
                _bRendering = false;
            }
            base.Refresh();
        }

        private void RenderMap()
        {
            if (_map == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
            {
                return;
            }
            MapRefreshing?.Invoke(this, EventArgs.Empty);
            _map.Size = ClientSize;
            var image = _map.GetMap();
            var old = _image;
            _image = image;
            old?.Dispose();
            MapRefreshed?.Invoke(this, EventArgs.Empty);
        }

        private void OnVariableLayersRequery(object sender, EventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new MethodInvoker(Refresh));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // a map box not yet shown (its form still in InitializeComponent) draws when it is
            if (_map != null && IsHandleCreated && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (BackgroundImage != null)
            {
                // a disabled map shows its background image only
                return;
            }
            if (_image != null)
            {
                if (_bDragging && _activeTool == Tools.Pan)
                {
                    pe.Graphics.Clear(BackColor);
                    pe.Graphics.DrawImageUnscaled(_image, _ptCurrent.X - _ptDown.X, _ptCurrent.Y - _ptDown.Y);
                }
                else
                {
                    pe.Graphics.DrawImageUnscaled(_image, 0, 0);
                }
            }
            DrawToolFeedback(pe.Graphics);
        }

        private void DrawToolFeedback(Graphics g)
        {
            using (var pen = new Pen(SelectionForeColor, SelectionLineWidth))
            using (var brush = new SolidBrush(SelectionBackColor))
            {
                if ((_activeTool == Tools.FixedSizeRectangle || _activeTool == Tools.ScreenshotFixedSize) && _map != null && _sizeScreenshot.Width > 0)
                {
                    // the part of the view that the screenshot will show, at the same scale
                    g.DrawRectangle(pen, _ptCurrent.X - _sizeScreenshot.Width / 2f, _ptCurrent.Y - _sizeScreenshot.Height / 2f, _sizeScreenshot.Width, _sizeScreenshot.Height);
                }
                else if (_bDragging && IsRectangleTool(_activeTool))
                {
                    var rect = GetRectangle(_ptDown, _ptCurrent);
                    g.FillRectangle(brush, rect);
                    g.DrawRectangle(pen, rect);
                }
                else if (_listPoints.Count > 0 && _map != null)
                {
                    var points = new List<PointF>();
                    foreach (var coord in _listPoints)
                    {
                        points.Add(_map.WorldToImage(coord));
                    }
                    points.Add(_ptCurrent);
                    if (_activeTool == Tools.DrawPolygon && points.Count > 2)
                    {
                        g.FillPolygon(brush, points.ToArray());
                        g.DrawPolygon(pen, points.ToArray());
                    }
                    else if (points.Count > 1)
                    {
                        g.DrawLines(pen, points.ToArray());
                    }
                    if (DisplayDrawingMeasurements)
                    {
                        var coords = new List<Coordinate>(_listPoints) { _map.ImageToWorld(_ptCurrent) };
                        using (var font = new Font(FontFamily.GenericSansSerif, 9f))
                        using (var textBrush = new SolidBrush(ForeColor))
                        {
                            g.DrawString(MeasureLength(coords).ToString("0.00"), font, textBrush, _ptCurrent.X + 8, _ptCurrent.Y + 8);
                        }
                    }
                }
            }
        }

        private double MeasureLength(List<Coordinate> coords)
        {
            double dLength = 0;
            for (int i = 1; i < coords.Count; i++)
            {
                Coordinate a = coords[i - 1], b = coords[i];
                if (MeasurementTransformation != null)
                {
                    var pa = MeasurementTransformation.MathTransform.Transform(new[] { a.X, a.Y });
                    var pb = MeasurementTransformation.MathTransform.Transform(new[] { b.X, b.Y });
                    a = new Coordinate(pa[0], pa[1]);
                    b = new Coordinate(pb[0], pb[1]);
                }
                dLength += a.Distance(b);
            }
            return dLength;
        }

        #endregion

        #region Screenshots

        /// <summary>
        /// Shows a rectangle of the given size (in pixels of the image to make, at the current
        /// scale) at the mouse; a click renders that part of the map for <see cref="ScreenshotDone"/>.
        /// </summary>
        public void StartFixedSizeScreenshot(int width, int height)
        {
            _sizeScreenshot = new Size(width, height);
            ActiveTool = Tools.FixedSizeRectangle;
        }

        private void TakeFixedSizeScreenshot(Point pt)
        {
            var map = _map.Clone();
            map.Size = _sizeScreenshot;
            map.Center = _map.ImageToWorld(pt);
            map.Zoom = _map.PixelSize * _sizeScreenshot.Width;
            ScreenshotDone?.Invoke(map.GetMap());
        }

        private void TakeScreenshot(Rectangle rect)
        {
            if (_image == null || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            var crop = new Bitmap(rect.Width, rect.Height);
            using (var g = Graphics.FromImage(crop))
            {
                g.DrawImage(_image, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            }
            ScreenshotDone?.Invoke(crop);
        }

        #endregion

        #region Mouse

        private static bool IsRectangleTool(Tools tool)
        {
            return tool == Tools.Zoom || tool == Tools.MeasureRectangle || tool == Tools.DrawExportRectangle ||
                   tool == Tools.ExportRectangle || tool == Tools.CropImageTool;
        }

        private static bool IsLineTool(Tools tool)
        {
            return tool == Tools.DrawLine || tool == Tools.DrawOrthogonalLine || tool == Tools.MeasureLine || tool == Tools.DrawPolygon;
        }

        private static Rectangle GetRectangle(Point a, Point b)
        {
            return new Rectangle(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
        }

        private bool Moved
        {
            get { return Math.Abs(_ptCurrent.X - _ptDown.X) > 2 || Math.Abs(_ptCurrent.Y - _ptDown.Y) > 2; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _ptDown = _ptCurrent = e.Location;
            _bDragging = e.Button == MouseButtons.Left && (_activeTool == Tools.Pan || IsRectangleTool(_activeTool));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _ptCurrent = e.Location;
            if (_map != null)
            {
                MouseMove?.Invoke(_map.ImageToWorld(e.Location), e);
            }
            if (_bDragging || _listPoints.Count > 0 || _activeTool == Tools.FixedSizeRectangle || _activeTool == Tools.ScreenshotFixedSize)
            {
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _ptCurrent = e.Location;
            if (_map == null || e.Button != MouseButtons.Left)
            {
                _bDragging = false;
                return;
            }

            bool bDragged = _bDragging && Moved;
            _bDragging = false;
            switch (_activeTool)
            {
                case Tools.Pan:
                    if (bDragged)
                    {
                        var center = _map.ImageToWorld(new PointF(ClientSize.Width / 2f - (_ptCurrent.X - _ptDown.X), ClientSize.Height / 2f - (_ptCurrent.Y - _ptDown.Y)));
                        _map.Center = center;
                        Refresh();
                    }
                    else if (PanOnClick)
                    {
                        _map.Center = _map.ImageToWorld(e.Location);
                        Refresh();
                    }
                    break;

                case Tools.DrawPoint:
                    GeometryDefined?.Invoke(_factory.CreatePoint(_map.ImageToWorld(e.Location)));
                    break;

                case Tools.ScreenshotFixedSize:
                case Tools.FixedSizeRectangle:
                    TakeFixedSizeScreenshot(e.Location);
                    break;

                default:
                    if (IsLineTool(_activeTool))
                    {
                        var coord = _map.ImageToWorld(e.Location);
                        if (_activeTool == Tools.DrawOrthogonalLine && _listPoints.Count > 1)
                        {
                            // each segment after the first is put at a right angle to the one before
                            Coordinate a = _listPoints[_listPoints.Count - 2], b = _listPoints[_listPoints.Count - 1];
                            double dx = b.Y - a.Y, dy = a.X - b.X, dLen = dx * dx + dy * dy;
                            if (dLen > 0)
                            {
                                double t = ((coord.X - b.X) * dx + (coord.Y - b.Y) * dy) / dLen;
                                coord = new Coordinate(b.X + t * dx, b.Y + t * dy);
                            }
                        }
                        if (_listPoints.Count == 0 || !_listPoints[_listPoints.Count - 1].Equals2D(coord))
                        {
                            _listPoints.Add(coord);
                        }
                        Invalidate();
                    }
                    else if (IsRectangleTool(_activeTool) && bDragged)
                    {
                        var rect = GetRectangle(_ptDown, _ptCurrent);
                        if (_activeTool == Tools.Zoom && ScreenshotDone == null)
                        {
                            var env = new Envelope(_map.ImageToWorld(rect.Location), _map.ImageToWorld(new PointF(rect.Right, rect.Bottom)));
                            _map.ZoomToBox(env);
                            MapZoomChanged?.Invoke(_map.Zoom);
                            Refresh();
                            break;
                        }
                        if (_activeTool == Tools.CropImageTool || _activeTool == Tools.MeasureRectangle)
                        {
                            GeometryDefined?.Invoke(RectangleGeometry(rect));
                        }
                        else
                        {
                            // the zoom and export rectangles give the image of what they enclose
                            TakeScreenshot(rect);
                        }
                        Invalidate();
                    }
                    break;
            }
        }

        private Polygon RectangleGeometry(Rectangle rect)
        {
            var a = _map.ImageToWorld(new PointF(rect.Left, rect.Bottom));
            var b = _map.ImageToWorld(new PointF(rect.Right, rect.Top));
            return _factory.CreatePolygon(new[]
            {
                new Coordinate(a.X, a.Y), new Coordinate(b.X, a.Y), new Coordinate(b.X, b.Y), new Coordinate(a.X, b.Y), new Coordinate(a.X, a.Y)
            });
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!IsLineTool(_activeTool) || _listPoints.Count == 0)
            {
                return;
            }
            var coords = new List<Coordinate>(_listPoints);
            _listPoints.Clear();
            Geometry geom;
            if (_activeTool == Tools.DrawPolygon && coords.Count > 2)
            {
                coords.Add(coords[0].Copy());
                geom = _factory.CreatePolygon(coords.ToArray());
            }
            else if (coords.Count > 1)
            {
                geom = _factory.CreateLineString(coords.ToArray());
            }
            else
            {
                geom = _factory.CreatePoint(coords[0]);
            }
            Invalidate();
            GeometryDefined?.Invoke(geom);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_map == null)
            {
                return;
            }
            // the world position under the mouse stays where it is
            var before = _map.ImageToWorld(e.Location);
            double dBase = 1 + WheelZoomMagnitude / (10 * ((ModifierKeys & Keys.Control) != 0 ? FineZoomFactor : 1));
            _map.Zoom *= Math.Pow(dBase, -e.Delta / 120.0);
            var after = _map.ImageToWorld(e.Location);
            _map.Center = new Coordinate(_map.Center.X + before.X - after.X, _map.Center.Y + before.Y - after.Y);
            MapZoomChanged?.Invoke(_map.Zoom);
            Refresh();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                VariableLayerCollection.VariableLayerCollectionRequery -= OnVariableLayersRequery;
                _image?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
