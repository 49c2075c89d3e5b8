/*
 * Shows one camera image, picked from a dictionary by the name selected in the combo box, and lets
 * the user pan it by dragging with the left button and step through a table of zoom factors with
 * the mouse wheel. The view is described by an origin, which is the image pixel shown at the
 * centre of the control, together with the zoom factor. GetSourceRect turns these into the image
 * region that DrawImage scales into the client area, and PointToImagePixel uses the same mapping
 * for mouse positions. UpdateImage stores the dictionary and shows the entry for the selected
 * camera; on the first image it centres the origin, and DoZoomInit zooms out until the whole image
 * fits, which OnSizeChanged repeats on every resize until the wheel has been used. A change of
 * selection reloads the image from the stored dictionary and copies the camera name into the
 * caption of the attached dock panel, while a caption restored on that panel can in turn set the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.XML;
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.SingleImages
{
    public partial class SingleImages : XtraUserControl
    {
        /// <summary>
        /// Holds the first tuple element (the file name) of the entry UpdateImage last displayed.
        /// </summary>
        private string _currentFilename;

        #region get/set

        private DockPanel _dockPanel;

        /// <summary>
        /// Dock panel that hosts this control; when it is set, UpdateDockCaption keeps its Text and
        /// Name in step with the selected camera.
        /// </summary>
        public DockPanel DockPanel
        {
            get { return _dockPanel; }
            set { _dockPanel = value; }
        }

        #endregion
        /// <summary>
        /// Owning form, read for its Settings (cast to SingleImagesSettings for the HQResize flag)
        /// and for its DockingStateLoading flag.
        /// </summary>
        private readonly SingleImagesFormNew _parent;

        #region private int m_OriginX, m_OriginY;
        /// <summary>
        /// Image pixel shown at the centre of the control, in unscaled image coordinates; -999999
        /// on both axes marks that no image has been placed yet, which UpdateImage and DoZoomInit
        /// test for.
        /// </summary>
        private int m_OriginX;
        private int m_OriginY;
        #endregion private int m_OriginX, m_OriginY;

        /// <summary>
        /// Target rectangle in control coordinates, kept equal to the client area by OnSizeChanged;
        /// it stays empty until the first size change, and GetSourceRect, PointToImagePixel and the
        /// pan limits all depend on it.
        /// </summary>
        private Rectangle DestRect;

        #region private float _zoomFactor;
        /// <summary>
        /// Screen pixels per image pixel: 2 shows each image pixel as a 2×2 block, 0.5 shows the
        /// image at half size.
        /// </summary>
        private float _zoomFactor;
        #endregion private float _zoomFactor;

        #region private Image _SourceImage;

        private Image _SourceImage;

        public Image SourceImage
        {
            get { return _SourceImage; }
            set
            {
                // Replacing the image drops the zoom table, because DoZoom derives the table's
                // bounds from the image width and rebuilds it on its next call; the origin and the
                // zoom index are kept.
                _SourceImage = value;
                _zooms = null;
                this.Invalidate();
            }
        }

        #endregion

        public float ZoomFactor
        {
            get { return _zoomFactor; }
            set
            {
                // Repaints only on a real change.
                if (value != _zoomFactor)
                {
                    _zoomFactor = value;
                    this.Invalidate();
                }
            }
        }

        #region private Dictionary<string, (string, Image)> _dicImages;
        /// <summary>
        /// Last dictionary passed to UpdateImage, keyed by combo box item text, each value holding
        /// a file name and an image; it is kept so a new selection can be shown without waiting for
        /// new data.
        /// </summary>
        private Dictionary<string,(string, Image)> _dicImages;
        #endregion private Dictionary<string, (string, Image)> _dicImages;

        #region private MouseEventArgs _lastMouseDownArgs;

        /// <summary>
        /// Reference point for panning; OnMouseMove advances it to each drag position so every move
        /// applies only the step since the previous one, and OnMouseLeave clears it.
        /// </summary>
        private MouseEventArgs _lastMouseDownArgs;

        #endregion private MouseEventArgs _lastMouseDownArgs;

        #region private MouseEventArgs _lastMouseMoveArgs;

        /// <summary>
        /// Only checked by OnMouseLeave to decide whether a repaint is needed.
        /// </summary>
        private MouseEventArgs _lastMouseMoveArgs;

        #endregion private MouseEventArgs _lastMouseMoveArgs;

        #region private bool _bMouseMovedAfterMouseDown;

        private bool _bMouseMovedAfterMouseDown;

        #endregion private bool _bMouseMovedAfterMouseDown;

        #region private Dictionary<int, float> _zooms = null;

        /// <summary>
        /// Zoom table: index 0 holds 1.0, positive indices zoom in and negative ones zoom out;
        /// DoZoom builds it on demand, and it is reset whenever SourceImage changes.
        /// </summary>
        private Dictionary<int, float> _zooms;

        #endregion private Dictionary<int, float> _zooms = null;

        #region private int _zoomsIdx = 0;

        /// <summary>
        /// Current key into _zooms; each wheel notch moves it by one, and DoZoomInit resets it to
        /// 0.
        /// </summary>
        private int _zoomsIdx;

        #endregion private int _zoomsIdx = 0;

        #region private bool _bManuallyZoomed = false;

        /// <summary>
        /// Set once the wheel has been used; after that, resizing no longer refits the image
        /// through DoZoomInit.
        /// </summary>
        private bool _bManuallyZoomed;

        #endregion private bool _bManuallyZoomed = false;

        #region private string _strCameraToSelect = null;

        /// <summary>
        /// Camera requested through SelectCamera, kept so that UpdateImage can retry the selection
        /// if the name arrives in the list later.
        /// </summary>
        private string _strCameraToSelect;

        #endregion private string _strCameraToSelect = null;

        /// <summary>
        /// Reentrancy guard: selecting a camera inside UpdateImage raises SelectedIndexChanged,
        /// which calls UpdateImage again; that nested call returns at once, and the outer call
        /// finishes with the new selection.
        /// </summary>
        private bool _bInUpdateImageAsync;

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public string SelectedCamera => this.comboBox1?.SelectedItem?.ToString();

        #region public SingleImages(SingleImagesFormNew parent)

        public SingleImages(SingleImagesFormNew parent)
        {
            _parent = parent;
            InitializeComponent();
            label1.Text = "";
            // Painting only in WM_PAINT, together with double buffering, lets OnPaint clear and
            // redraw the whole image without flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // The backing field starts at 0, so this assignment is a real change and triggers a
            // repaint.
            this.ZoomFactor = 1f;
            // Sentinel origin: nothing is centred until UpdateImage places the first image.
            this.m_OriginY = -999999;
            this.m_OriginX = -999999;
            this.MouseDown += OnMouseDown;
            this.MouseMove += OnMouseMove;
            this.MouseUp += OnMouseUp;
            this.MouseLeave += OnMouseLeave;
            this.MouseWheel += OnMouseWheel;
        }

        #endregion

        #region private void OnMouseDown(object sender, MouseEventArgs mouseEventArgs)

        private void OnMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            // Marks where a drag starts; OnMouseMove pans relative to this point.
            _lastMouseDownArgs = mouseEventArgs;
            _bMouseMovedAfterMouseDown = false;
        }

        #endregion private void OnMouseDown(object sender, MouseEventArgs mouseEventArgs)

        #region private void OnMouseLeave(object sender, EventArgs eventArgs)

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            if (_lastMouseMoveArgs != null)
            {
                _lastMouseMoveArgs = null;
                this.Invalidate();
            }

            // Dropping the press means that a button still held when the pointer comes back does
            // not pan until a new press.
            this._lastMouseDownArgs = null;
        }

        #endregion private void OnMouseLeave(object sender, EventArgs eventArgs)

        #region private void OnMouseMove(object sender, MouseEventArgs e)

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            this._lastMouseMoveArgs = e;
            this._bMouseMovedAfterMouseDown = true;
            if (this.SourceImage == null) return;
            if (e.Button != MouseButtons.None)
            {
                if (e.Button == MouseButtons.Left && _lastMouseDownArgs != null)
                {
                    // Screen delta since the last reference point; dragging to the right gives a
                    // negative value, which moves the origin left so that the image follows the
                    // pointer.
                    var deltaX = _lastMouseDownArgs.X - e.X;
                    var deltaY = _lastMouseDownArgs.Y - e.Y;

                    // Screen pixels are divided by the zoom to get image pixels: at zoom 2, a
                    // 10-pixel drag to the right moves the origin 5 image pixels left.
                    m_OriginX = (int)Math.Round(m_OriginX + (deltaX / this.ZoomFactor));
                    m_OriginY = (int)Math.Round(m_OriginY + (deltaY / this.ZoomFactor));

                    // Size of the scaled image in screen pixels, compared with the view to choose
                    // the clamping rule.
                    var imgRect = new Rectangle(0, 0, (int)(SourceImage.Width * this.ZoomFactor), (int)(SourceImage.Height * this.ZoomFactor));

                    // Scaled image smaller than the view on both axes: the whole image is kept
                    // inside the view by pulling whichever edge has slipped out back to the view
                    // border.
                    if (DestRect.Width > imgRect.Width && DestRect.Height > imgRect.Height)
                    {
                        var src = GetSourceRect();
                        // A positive src.X means image column 0 lies left of the view's left
                        // border; subtracting it lines up the left edges of image and view.
                        if (src.X > 0)
                        {
                            m_OriginX -= src.X;
                        }
                        else if (-src.X + SourceImage.Width > src.Width) //Links Teil fehlt
                        {
                            // In this case the image's right edge lies past the view's right
                            // border (image width minus src.X exceeds the visible width), so the
                            // origin moves right by that overhang to line up the right edges.
                            m_OriginX += -src.X + SourceImage.Width - src.Width;
                        }

                        // The same rule applies vertically to the top and bottom edges.
                        if (src.Y > 0)
                        {
                            m_OriginY -= src.Y;
                        }
                        else if (-src.Y + SourceImage.Height > src.Height)
                        {
                            m_OriginY += -src.Y + SourceImage.Height - src.Height;
                        }
                    }
                    else
                    {
                        // Image larger than the view on at least one axis: the view may overshoot
                        // an image edge by at most 50 screen pixels, converted to image pixels (25
                        // at zoom 2, 100 at zoom 0.5).
                        Int32 max = (Int32)(50 / this.ZoomFactor);
                        Int32 max2 = (Int32)(max * 0.6);

                        // max2 ends up equal to max, so every clamped position sits exactly at the
                        // overshoot limit.
                        max2 = max; 

                        // View wider than the scaled image: the image is centred horizontally, and
                        // only the vertical position is limited, when the image is taller than the
                        // view.
                        if (DestRect.Width > imgRect.Width)
                        {
                            m_OriginX = SourceImage.Width / 2;

                            if (DestRect.Height < imgRect.Height)
                            {
                                // With h as half the view height in image pixels, the origin may
                                // not exceed image height minus h plus max; for example, an image
                                // 1000 pixels high in a 450-pixel view at zoom 2 (h = 112.5, max =
                                // 25) caps the origin at 912.
                                if (m_OriginY - max > SourceImage.Height - (DestRect.Height / ZoomFactor / 2.0f))
                                {
                                    m_OriginY = max2 + (int)(SourceImage.Height - (DestRect.Height / ZoomFactor / 2.0f));
                                }

                                // Mirror limit at the top: the origin may not drop below h minus
                                // max, which is 87 in the same example.
                                if (m_OriginY + max < (DestRect.Height / ZoomFactor / 2.0f))
                                {
                                    m_OriginY = -max2 + (int)((DestRect.Height / ZoomFactor / 2.0f));
                                }
                            }
                        }
                        else if (DestRect.Height > imgRect.Height)
                        {
                            // View taller than the scaled image: only the horizontal position is
                            // limited, by the same overshoot rule.
                            if (DestRect.Width < imgRect.Width)
                            {
                                if (m_OriginX - max > SourceImage.Width - (DestRect.Width / ZoomFactor / 2.0f))
                                {
                                    m_OriginX = max2 + (int)(SourceImage.Width - (DestRect.Width / ZoomFactor / 2.0f));
                                }

                                if (m_OriginX + max < (DestRect.Width / ZoomFactor / 2.0f))
                                {
                                    m_OriginX = -max2 + (int)((DestRect.Width / ZoomFactor / 2.0f));
                                }
                            }
                        }
                        else
                        {
                            // Image larger than the view on both axes: the same overshoot limits
                            // apply to all four edges.
                            if (m_OriginX - max > SourceImage.Width - (DestRect.Width / ZoomFactor / 2.0f))
                            {
                                m_OriginX = max2 + (int)(SourceImage.Width - (DestRect.Width / ZoomFactor / 2.0f));
                            }

                            if (m_OriginY - max > SourceImage.Height - (DestRect.Height / ZoomFactor / 2.0f))
                            {
                                m_OriginY = max2 + (int)(SourceImage.Height - (DestRect.Height / ZoomFactor / 2.0f));
                            }
                            
                            if (m_OriginX + max < (DestRect.Width / ZoomFactor / 2.0f))
                            {
                                m_OriginX = -max2 + (int)((DestRect.Width / ZoomFactor / 2.0f));
                            }

                            if (m_OriginY + max < (DestRect.Height / ZoomFactor / 2.0f))
                            {
                                m_OriginY = -max2 + (int)((DestRect.Height / ZoomFactor / 2.0f));
                            }
                        }
                    }

                    // The current point becomes the reference, so the next move pans only by the
                    // new step.
                    _lastMouseDownArgs = e;
                    this.Invalidate();
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Left button held with no recorded press (for example after the pointer left
                    // and came back): the control repaints but does not pan.
                    this.Invalidate();
                }
            }
        }

        #endregion private void OnMouseMove(object sender, MouseEventArgs e)

        #region private void OnMouseUp(object sender, MouseEventArgs e)

        private async void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (this._lastMouseDownArgs != null)
            {
                switch (this._lastMouseDownArgs.Button)
                {
                    case MouseButtons.Left:
                    case MouseButtons.Right:
                      
                        break;
                }
            }
        }

        #endregion

        #region private void DoZoomInit()

        /// <summary>
        /// Fits the image: resets to zoom 1 at index 0, then zooms out one table entry at a time
        /// while the visible region is narrower or shorter than the image.
        /// </summary>
        private void DoZoomInit()
        {
            // Requires both a placed origin and an image, since GetSourceRect and the table built
            // in DoZoom depend on them.
            if (m_OriginX == -999999 || m_OriginY == -999999 || SourceImage == null) return;
            this._zoomsIdx = 0;
            this.ZoomFactor = 1f;

            Rectangle r = default;
            while (true)
            {
                r = this.GetSourceRect();
                // For example, a 2000×1000 image in an 800×450 view shows 800×450 source pixels at
                // zoom 1; stepping down, zoom 0.4 shows 2000×1125, which covers the image and ends
                // the loop.
                if (r.Width > 0 && r.Height > 0 && (r.Width < SourceImage.Width || r.Height < SourceImage.Height))
                {
                    var idx = _zoomsIdx;
                    // DoZoom returns the unchanged index when no smaller zoom exists, which ends
                    // the loop instead of letting it spin.
                    if (DoZoom(-1) != idx)
                        continue;
                }

                break;
            }
        }

        #endregion private void DoZoomInit()

        #region private int DoZoom(int zoomDirection)

        /// <summary>
        /// Moves the zoom index by the given direction; if the new index has no zoom level, the previous one is kept.
        /// </summary>
        /// <param name="zoomDirection">Steps to move the zoom index by.</param>
        /// <returns>The resulting zoom index.</returns>
        private int DoZoom(int zoomDirection)
        {
            // The table is built once per image, first upward from 1 and then downward.
            if (_zooms == null)
            {
                this._zooms = new Dictionary<int, float>();

                float factor = 1;
                int idx = 0;
                this._zooms.Add(idx++, factor);
                while (true)
                {
                    // Each step grows with the factor: from 1, the first step is 0.1 × 2 × 1.1 =
                    // 0.22, giving 1.22; the next is 0.1 × 2 × 1.32 = 0.264, giving 1.484, so
                    // zooming in speeds up.
                    float step = 0.1f;
                    if ((factor + step) > 1)
                    {
                        var u = 2 * (factor + step);
                        step = step * u;
                    }

                    factor += step;
                    // The upper limit is the image width divided by 50 in integer division, so a
                    // 1000-pixel-wide image tops out at zoom 20; the first factor past the limit
                    // is replaced by the limit and stored as the last entry.
                    int u2 = SourceImage.Width / 50;
                    if (factor > u2)
                    {
                        factor = u2;
                        this._zooms.Add(idx, factor);
                        break;
                    }
                    else
                    {
                        this._zooms.Add(idx++, factor);
                    }
                }

                // Downward from 1 the factor falls in steps of 0.1 at indices -1, -2 and so on;
                // whenever it would drop below the current step, it is clamped to that step and
                // the step is cut to a tenth, so the values continue in finer steps below 0.1.
                factor = 1;
                idx = -1;
                float step1 = 0.1f;
                while (true)
                {
                    factor -= step1;
                    if (factor < step1)
                    {
                        factor = step1;
                        step1 = step1 / 10;
                        // The table ends as soon as a factor would make the image narrower than 50
                        // screen pixels.
                        if (SourceImage.Width * factor < 50)
                        {
                            break;
                        }
                        else
                        {
                            this._zooms.Add(idx--, factor);
                        }
                    }
                    else
                    {
                        if (SourceImage.Width * factor < 50)
                        {
                            break;
                        }
                        else
                        {
                            this._zooms.Add(idx--, factor);
                        }
                    }
                }
            }

            // Keeps the previous index so that a step past the end of the table can be undone.
            var idx1 = _zoomsIdx;
            _zoomsIdx += zoomDirection;

            // Inside the table the new factor applies; the comparison avoids a repaint when the
            // factor is unchanged.
            if (_zooms.TryGetValue(_zoomsIdx, out var newZoom))
            {
                if (newZoom != ZoomFactor)
                {
                    ZoomFactor = newZoom;
                }
            }
            else
            {
                // Past either end of the table the index reverts, so the caller gets the same
                // index back, which DoZoomInit uses as its stop signal.
                _zoomsIdx = idx1;
                if (_zooms.TryGetValue(_zoomsIdx, out newZoom))
                {
                    if (newZoom != ZoomFactor)
                    {
                        ZoomFactor = newZoom;
                    }
                }
                else
                {
                    // Reached only when the kept index is missing from the table too, for example
                    // when an index from an earlier image exceeds the rebuilt table; the zoom then
                    // falls back to 1.
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                    ZoomFactor = 1f;
                }
            }

            return _zoomsIdx;
        }

        #endregion private int DoZoom(int zoomDirection)

        #region private void OnMouseWheel(object sender, MouseEventArgs mouseEventArgs)

        /// <summary>
        /// Zooms about the pointer: the image pixel under the cursor is measured before and after
        /// the zoom step, and the origin is shifted by the difference so that the same pixel stays
        /// under the cursor.
        /// </summary>
        private async void OnMouseWheel(object sender, MouseEventArgs mouseEventArgs)
        {
            if (this.SourceImage != null)
            {

                // Marks the zoom as user-chosen so that later resizes keep it.
                _bManuallyZoomed = true;
                PointToImagePixel(mouseEventArgs.Location, out var x1, out var y1);

                // Any positive delta zooms in one table step and any negative delta zooms out one
                // step, however large the delta.
                if (mouseEventArgs.Delta > 0)
                {
                    DoZoom(1);
                }
                else if (mouseEventArgs.Delta < 0)
                {
                    DoZoom(-1);
                }

                PointToImagePixel(mouseEventArgs.Location, out var x2, out var y2);

                // For example, with origin x 1000 in an 800-pixel view, the cursor at x 0 reads
                // pixel 600 at zoom 1 and 672 at zoom 1.22; moving the origin to 928 puts pixel
                // 600 back under the cursor.
                var deltaX = (x2 - x1);
                var deltaY = (y2 - y1);

                if (deltaX != 0
                    || deltaY != 0)
                {
                    m_OriginX = m_OriginX - deltaX;
                    m_OriginY = m_OriginY - deltaY;

                    // A synthetic left press and move at the same point give a zero pan delta, so
                    // OnMouseMove only applies its edge limits to the shifted origin and repaints.
                    var m = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
                    OnMouseDown(this, m);
                    OnMouseMove(this, m);
                }
            }
        }

        #endregion private void OnMouseWheel(object sender, MouseEventArgs mouseEventArgs)

        #region public void Update(int x, int y)

        /// <summary>
        /// Centres the view on image pixel (x, y) without changing the zoom or applying the pan
        /// limits.
        /// </summary>
        public void Update(int x, int y)
        {
            m_OriginX = x;
            m_OriginY = y;

            this.Invalidate();
        }

        #endregion

        #region public void PointToImagePixel(Point p, out int x, out int y) 
        /// <summary>
        /// Maps a control point to image coordinates with the same origin and zoom as
        /// GetSourceRect, so x is the origin minus width/2/zoom plus p.X/zoom; at zoom 2 in an
        /// 800-pixel-wide view with origin 1000, point 0 maps to 800 and point 400 to 1000.
        /// </summary>
        public void PointToImagePixel(Point p, out int x, out int y)
        {
            if (SourceImage == null)
            {
                // Without an image both results are 0.
                x = y = 0;
                return;
            }

            var x_zero = m_OriginX - DestRect.Width / 2.0f / ZoomFactor;
            var y_zero = m_OriginY - DestRect.Height / 2.0f / ZoomFactor;

            var width = this.ClientSize.Width / (double)ZoomFactor;
            var height = this.ClientSize.Height / (double)ZoomFactor;

            var relX = p.X / (double)this.ClientSize.Width;
            var relY = p.Y / (double)this.ClientSize.Height;

            x = (int)Math.Round(x_zero + relX * width);
            y = (int)Math.Round(y_zero + relY * height);
        }
        #endregion public void PointToImagePixel(Point p, out int x, out int y)

        #region protected override void OnPaint(PaintEventArgs e)

        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing errors are logged through log4net and swallowed, so a failed frame does not
            // propagate out of the paint handler.
            try
            {
                e.Graphics.Clear(this.BackColor);
                DrawImage(e.Graphics);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(typeof(Program)).Error(ex);
            }
        }

        #endregion protected override void OnPaint(PaintEventArgs e)

        #region protected override void OnSizeChanged(EventArgs e)

        protected override void OnSizeChanged(EventArgs e)
        {
            // The whole client area is the drawing target.
            DestRect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            // Refits only while the user has not zoomed with the wheel and the control has a real
            // size; DoZoomInit itself also does nothing before an image has been placed.
            if (!_bManuallyZoomed && DestRect.Height > 0 && DestRect.Width > 0)
            {
                DoZoomInit();
            }
            base.OnSizeChanged(e);
            this.Invalidate();
        }

        #endregion protected override void OnSizeChanged(EventArgs e)

        #region private Rectangle GetSourceRect()

        /// <summary>
        /// Visible image region, centred on the origin and sized as the client area divided by the
        /// zoom; with an 800×450 view at zoom 2 and origin (500, 300) it is x 300, y 188 (187.5
        /// rounded to even), 400×225, and it may extend past the image.
        /// </summary>
        private Rectangle GetSourceRect(float? zoomFactor = null)
        {
            if (zoomFactor == null)
                zoomFactor = ZoomFactor;

            float x = m_OriginX - DestRect.Width / 2.0f / zoomFactor.Value;
            float y = m_OriginY - DestRect.Height / 2.0f / zoomFactor.Value;
            var src = new Rectangle((int)Math.Round(x), (int)Math.Round(y),
                (int)Math.Round(this.ClientSize.Width / zoomFactor.Value),
                (int)Math.Round(this.
                    ClientSize.Height / zoomFactor.Value));

            return src;
        }

        #endregion private Rectangle GetSourceRect()

        #region private void DrawImage(Graphics g)

        private void DrawImage(Graphics g)
        {
            if (SourceImage == null) return;

            // The pixel offset mode sets how scaled pixels are placed; the HQResize setting on the
            // parent adds high-quality interpolation and smoothing.
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            if (((SingleImagesSettings)_parent.Settings).HQResize)
            {
                g.InterpolationMode = InterpolationMode.High;
                g.SmoothingMode = SmoothingMode.HighQuality;
            }

            // GDI+ scales the source region, given in image pixels, onto DestRect, so the zoom
            // factor comes from the size ratio between the two rectangles.
            var src = this.GetSourceRect();
            g.DrawImage(this.SourceImage, this.DestRect, src, GraphicsUnit.Pixel);

            // A zoom label appears only when the zoom differs from 1, drawn at y 20 below the
            // combo box; under a debugger it also shows the table index.
            if (_zoomFactor != 1)
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                using (var f = new Font(this.Font.FontFamily, 10))
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        // Below 0.1 four decimals are used so that the finer zoom steps stay
                        // distinct; 0.0012 would read 0.00 with two decimals.
                        if (Math.Abs(_zoomFactor) >= 0.1)
                        {
                            g.DrawString("Zoom: " + this._zoomsIdx.ToString() + " " + _zoomFactor.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), f, Brushes.Black, 0, 20);
                        }
                        else
                        {
                            g.DrawString("Zoom: " + this._zoomsIdx.ToString() + " " + _zoomFactor.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture), f, Brushes.Black, 0, 20);
                        }
                    }
                    else
                    {
                        if (Math.Abs(_zoomFactor) >= 0.1)
                        {
                            g.DrawString("Zoom: " + _zoomFactor.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), f, Brushes.Black, 0, 20);
                        }
                        else
                        {
                            g.DrawString("Zoom: " + _zoomFactor.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture), f, Brushes.Black, 0, 20);
                        }
                    }
                }
            }
        }

        #endregion private void DrawImage(Graphics g)

        #region protected override void OnVisibleChanged(EventArgs e)

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Refreshes the dock caption each time the control becomes visible, unless it is being
            // disposed.
            if (this.Visible && !this.Disposing)
            {
                UpdateDockCaption();
            }
        }

        #endregion protected override void OnVisibleChanged(EventArgs e)

        #region public void SelectCamera(string sensorName)

        public void SelectCamera(string sensorName)
        {
            // The name is remembered even when it is not in the list, so UpdateImage can select it
            // once it appears; when it is listed, a changed index raises SelectedIndexChanged,
            // which updates the caption and the image.
            this._strCameraToSelect = sensorName;
            var idx = this.comboBox1.Items.IndexOf(sensorName);
            if (idx != -1)
            {
                this.comboBox1.SelectedIndex = idx;
            }
        }

        #endregion public void SelectCamera(string sensorName)

        #region public void UpdateCombobox(List<string> sensors, string selectThis = null)

        public void UpdateCombobox(List<string> sensors, string selectThis = null)
        {
            // Clearing the items empties the selection; unless the parent is restoring its docking
            // layout, the requested entry is selected, or else the first one.
            this.comboBox1.Items.Clear();
            this.comboBox1.Items.AddRange(sensors.ToArray());
            if (sensors.Count > 0 && !_parent.DockingStateLoading)
            {
                var idx = -1;
                if (!string.IsNullOrEmpty(selectThis))
                {
                    // An unknown name gives -1, which falls back to index 0.
                    idx = sensors.IndexOf(selectThis);
                }
                this.comboBox1.SelectedIndex = idx != -1 ? idx : 0;
            }
        }

        #endregion public void UpdateCombobox(List<string> sensors, string selectThis = null)

        #region public void UpdateImage(Dictionary<string, (string, Image)> dic)

        public void UpdateImage(Dictionary<string, (string,Image)> dic)
        {
            if (_bInUpdateImageAsync) return;

            try
            {
                _bInUpdateImageAsync = true;
                this._dicImages = dic;
                // A null dictionary clears the image.
                if (this._dicImages == null)
                {
                    this.SourceImage = null;
                    this.Invalidate();
                    return;
                }

                // With no selection yet, a camera requested earlier through SelectCamera is tried
                // again; the selection re-enters this method, which the guard turns into a no-op.
                if (comboBox1.SelectedIndex == -1 || string.IsNullOrEmpty(comboBox1.SelectedItem?.ToString()))
                {
                    if (!string.IsNullOrEmpty(_strCameraToSelect))
                    {
                        SelectCamera(_strCameraToSelect);
                    }
                }

                // The entry for the selected name supplies the file name as Item1 and the image as
                // Item2.
                if (!string.IsNullOrEmpty(comboBox1.SelectedItem?.ToString()) && _dicImages.TryGetValue(this.comboBox1.SelectedItem.ToString(), out var img))
                {
                    _currentFilename = img.Item1;
                    bool MustDoZoomInit = false;
                    // First image only: zoom 1, centred on the middle of the image; later images
                    // keep the current pan and zoom.
                    if (m_OriginX == -999999 || m_OriginY == -999999)
                    {
                        ZoomFactor = 1f;
                        Update(img.Item2.Width / 2, img.Item2.Height / 2);
                        MustDoZoomInit = true;
                    }

                    // The image has to be assigned before DoZoomInit runs: the assignment clears
                    // the zoom table so it is rebuilt from this image's width, and DoZoomInit
                    // needs the image to measure against.
                    this.SourceImage = img.Item2;


                    if (MustDoZoomInit)
                    {
                        DoZoomInit();
                    }
                    this.Invalidate();
                }
                else
                {
                    // The camera has no image for this panorama: the previous one is let go.
                    this.SourceImage = null;
                    this.Invalidate();
                }
            }
            finally
            {
                _bInUpdateImageAsync = false;
            }
        }

        #endregion public void UpdateImage(Dictionary<string, (string, Image)> dic)

        #region private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection change updates the caption first, then reloads from the stored
            // dictionary.
            UpdateDockCaption();
            if (_dicImages != null) //falls der anzuzeigende Kanal vor Öffnung definiert wurde
            {
                UpdateImage(this._dicImages);
            }
        }

        #endregion private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)

        #region public void UpdateDockCaption()

        public void UpdateDockCaption()
        {
            if (this.DockPanel != null)
            {
                // With nothing selected but a caption that names a listed camera, as after a
                // layout restore, the caption decides the selection; this raises
                // SelectedIndexChanged, which calls back here and then takes the other branch.
                if (this.comboBox1.SelectedIndex == -1 &&
                    !string.IsNullOrEmpty(DockPanel.Text) && comboBox1.Items.Contains(DockPanel.Text))
                {
                    comboBox1.SelectedItem = DockPanel.Text;
                }
                else if (this.comboBox1.SelectedIndex >= 0)
                {
                    // Otherwise the caption follows the selected camera.
                    if (!string.IsNullOrEmpty(comboBox1.SelectedItem?.ToString()))
                    {
                        DockPanel.Text = this.comboBox1.SelectedItem.ToString();
                    }
                }

                // The panel name mirrors its caption in every case, including when neither branch
                // changed the caption.
                DockPanel.Name = DockPanel.Text;
            }
        }

        #endregion public void UpdateDockCaption()
    }
}
