// Stand-in for SharpMap.Layers' ILayer, Layer, ICanQueryLayer, LayerCollection and
// VariableLayerCollection: the layers of a map, their names, visibility, styles, coordinate
// transformations and extents.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Timers;

using NetTopologySuite.Geometries;
using ProjNet.CoordinateSystems.Transformations;

using SharpMap.Data;
using SharpMap.Styles;

namespace SharpMap.Layers
{
    /// <summary>
    /// A layer of a map.
    /// </summary>
    public interface ILayer
    {
        string LayerName { get; set; }
        bool Enabled { get; set; }
        double MinVisible { get; set; }
        double MaxVisible { get; set; }
        int SRID { get; set; }
        Envelope Envelope { get; }
        void Render(Graphics g, Map map);
    }

    /// <summary>
    /// A layer whose features can be asked for.
    /// </summary>
    public interface ICanQueryLayer : ILayer
    {
        void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds);
        void ExecuteIntersectionQuery(Geometry geometry, FeatureDataSet ds);
    }

    /// <summary>
    /// Base of the layers: name, visibility, style, SRID and the transformations between the
    /// layer's coordinates and the map's.
    /// </summary>
    public abstract class Layer : ILayer, IDisposable
    {
        protected Layer()
        {
            Enabled = true;
            MinVisible = 0;
            MaxVisible = double.MaxValue;
        }

        public string LayerName { get; set; }
        public virtual bool Enabled { get; set; }
        public double MinVisible { get; set; }
        public double MaxVisible { get; set; }
        public virtual int SRID { get; set; }
        public IStyle Style { get; set; }
        public object Tag { get; set; }

        /// <summary>Size in metres that the program scales the layer's symbols to.</summary>
        public double? MeterScaleHint { get; set; }

        /// <summary>Transformation from the layer's coordinates to the map's.</summary>
        public ICoordinateTransformation CoordinateTransformation { get; set; }

        /// <summary>Transformation from the map's coordinates to the layer's.</summary>
        public ICoordinateTransformation ReverseCoordinateTransformation { get; set; }

        public abstract Envelope Envelope { get; }

        public abstract void Render(Graphics g, Map map);

        public virtual void Dispose()
        {
        }

        public override string ToString()
        {
            return LayerName;
        }

        /// <summary>A geometry in map coordinates.</summary>
        protected Geometry ToMap(Geometry geom)
        {
            return GeometryTransform.Transform(geom, CoordinateTransformation);
        }

        /// <summary>A geometry in layer coordinates.</summary>
        protected Geometry ToLayer(Geometry geom)
        {
            return GeometryTransform.Transform(geom, ReverseCoordinateTransformation);
        }

        /// <summary>An envelope in layer coordinates.</summary>
        protected Envelope ToLayer(Envelope env)
        {
            return GeometryTransform.Transform(env, ReverseCoordinateTransformation);
        }

        /// <summary>An envelope in map coordinates.</summary>
        protected Envelope ToMap(Envelope env)
        {
            return GeometryTransform.Transform(env, CoordinateTransformation);
        }
    }

    /// <summary>
    /// The layers of a map, drawn first to last.
    /// </summary>
    public class LayerCollection : Collection<ILayer>
    {
        public ILayer this[string layerName]
        {
            get
            {
                foreach (var layer in this)
                {
                    if (string.Equals(layer.LayerName, layerName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return layer;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Layers whose data change on their own; a timer asks the map boxes to draw them anew after
    /// <see cref="TouchTimer"/> was called.
    /// </summary>
    public class VariableLayerCollection : LayerCollection
    {
        private static readonly Timer _timer;
        private static bool _bTouched;

        static VariableLayerCollection()
        {
            _timer = new Timer(500) { AutoReset = true };
            _timer.Elapsed += (s, e) =>
            {
                if (_bTouched)
                {
                    _bTouched = false;
                    VariableLayerCollectionRequery?.Invoke(null, EventArgs.Empty);
                }
            };
            _timer.Start();
        }

        /// <summary>Raised when the variable layers are to be drawn anew.</summary>
        public static event EventHandler VariableLayerCollectionRequery;

        /// <summary>Milliseconds between checks for changes.</summary>
        public static int Interval
        {
            get { return (int)_timer.Interval; }
            set { _timer.Interval = value; }
        }

        /// <summary>Marks the variable layers changed.</summary>
        public static void TouchTimer()
        {
            _bTouched = true;
        }
    }
}
