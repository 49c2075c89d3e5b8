// Stand-in for SharpMap.Map: the map's layers, view (center, zoom = width of the view in world
// units, image size) and decorations; it converts between image and world coordinates and renders
// its layers with GDI+.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using NetTopologySuite.Geometries;

using SharpMap.Layers;
using SharpMap.Rendering.Decoration;

namespace SharpMap
{
    /// <summary>
    /// A map: layers drawn over a background, seen through a view of the world.
    /// </summary>
    public class Map : IDisposable
    {
        private double _dZoom;

        public Map()
            : this(new Size(640, 480))
        {
        }

        public Map(Size size)
        {
            Size = size;
            Center = new Coordinate(0, 0);
            _dZoom = 1;
            BackColor = Color.Transparent;
            Layers = new LayerCollection();
            BackgroundLayer = new LayerCollection();
            VariableLayers = new VariableLayerCollection();
            Decorations = new List<IMapDecoration>();
        }

        public LayerCollection Layers { get; private set; }
        public LayerCollection BackgroundLayer { get; private set; }
        public VariableLayerCollection VariableLayers { get; private set; }
        public IList<IMapDecoration> Decorations { get; private set; }

        public Color BackColor { get; set; }
        public Size Size { get; set; }
        public bool DisposeLayersOnDispose { get; set; }
        public bool EnforceMaximumExtents { get; set; }

        /// <summary>Center of the view in world coordinates.</summary>
        public Coordinate Center
        {
            get { return _center; }
            set
            {
                _center = value.Copy();
            }
        }
        private Coordinate _center;

        /// <summary>Width of the view in world units.</summary>
        public double Zoom
        {
            get { return _dZoom; }
            set
            {
                _dZoom = value;
            }
        }

        /// <summary>World units per pixel.</summary>
        public double PixelSize
        {
            get { return _dZoom / Size.Width; }
        }

        /// <summary>Height of the view in world units.</summary>
        public double MapHeight
        {
            get { return _dZoom * Size.Height / Size.Width; }
        }

        /// <summary>The world extent of the view.</summary>
        public Envelope Envelope
        {
            get
            {
                return new Envelope(_center.X - _dZoom / 2, _center.X + _dZoom / 2,
                    _center.Y - MapHeight / 2, _center.Y + MapHeight / 2);
            }
        }

        /// <summary>World position of an image position.</summary>
        public Coordinate ImageToWorld(PointF p)
        {
            return new Coordinate(_center.X - _dZoom / 2 + p.X * PixelSize, _center.Y + MapHeight / 2 - p.Y * PixelSize);
        }

        /// <summary>Image position of a world position.</summary>
        public PointF WorldToImage(Coordinate p)
        {
            return new PointF((float)((p.X - (_center.X - _dZoom / 2)) / PixelSize), (float)(((_center.Y + MapHeight / 2) - p.Y) / PixelSize));
        }

        /// <summary>Centers the view on the box and zooms so that the whole box is seen.</summary>
        public void ZoomToBox(Envelope bbox)
        {
            if (bbox == null || bbox.IsNull)
            {
                return;
            }
            _center = bbox.Centre;
            double dZoom = bbox.Width;
            if (Size.Height > 0 && bbox.Height * Size.Width / Size.Height > dZoom)
            {
                dZoom = bbox.Height * Size.Width / Size.Height;
            }
            Zoom = dZoom > 0 ? dZoom : _dZoom;
        }

        /// <summary>Renders the map to an image of its size.</summary>
        public Image GetMap()
        {
            var img = new Bitmap(Math.Max(1, Size.Width), Math.Max(1, Size.Height));
            using (var g = Graphics.FromImage(img))
            {
                RenderMap(g);
            }
            return img;
        }

        /// <summary>Renders the map to an image of its size with the given resolution (dpi).</summary>
        public Image GetMap(int resolution)
        {
            var img = (Bitmap)GetMap();
            img.SetResolution(resolution, resolution);
            return img;
        }

        /// <summary>Draws the background, the layers and the decorations.</summary>
        public void RenderMap(Graphics g)
        {
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var collection in new[] { BackgroundLayer, Layers, VariableLayers })
            {
                var layers = new List<ILayer>(collection);
                foreach (var layer in layers)
                {
                    if (layer.Enabled && layer.MinVisible <= Zoom && layer.MaxVisible >= Zoom)
                    {
                        try
                        {
                            layer.Render(g, this);
                        }
                        catch (Exception ex)
                        {
                            // a layer that fails (a server away, a bad file) leaves the others drawn
                            System.Diagnostics.Trace.WriteLine("Layer " + layer.LayerName + ": " + ex.Message);
                        }
                    }
                }
            }
            foreach (var decoration in Decorations)
            {
                decoration.Render(g, this);
            }
        }

        /// <summary>A map with the same view, background and layers.</summary>
        public Map Clone()
        {
            var map = new Map(Size)
            {
                BackColor = BackColor,
                EnforceMaximumExtents = EnforceMaximumExtents,
                _center = _center.Copy(),
                _dZoom = _dZoom
            };
            foreach (var layer in BackgroundLayer) map.BackgroundLayer.Add(layer);
            foreach (var layer in Layers) map.Layers.Add(layer);
            foreach (var layer in VariableLayers) map.VariableLayers.Add(layer);
            foreach (var decoration in Decorations) map.Decorations.Add(decoration);
            return map;
        }

        public void Dispose()
        {
            if (DisposeLayersOnDispose)
            {
                foreach (var collection in new[] { BackgroundLayer, Layers, VariableLayers })
                {
                    foreach (var layer in collection)
                    {
                        (layer as IDisposable)?.Dispose();
                    }
                }
            }
            Layers.Clear();
            BackgroundLayer.Clear();
            VariableLayers.Clear();
        }
    }
}
