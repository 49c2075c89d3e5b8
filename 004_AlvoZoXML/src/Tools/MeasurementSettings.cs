/*
 * Holds the measurement tool's settings together with the list of stored measurements. Each
 * MeasurementWrapper keeps its shape as a text string of coordinates and builds a NetTopologySuite
 * geometry from it only when Geometry is read, rebuilding after Points changes. Old project
 * settings hand measurements in through the obsolete Measurements setter as a dictionary keyed by
 * category. The first read of MeasurementList moves those entries into the flat list, stamps each
 * with its category and drops the dictionary. Categories also picks up those keys, so both lists
 * reflect old data once it has been read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using AlvoZo.Shared.Classes;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Serialization;
using AlvoZo.XML.Projects;
using AlvoZo.NET;

using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using Point = NetTopologySuite.Geometries.Point;

namespace AlvoZo.XML.Tools
{
    /// <summary>
    /// Tool settings for measurements: display defaults, category bookkeeping and the measurement
    /// records themselves.
    /// </summary>
    [Serializable]
    public class MeasurementSettings : ToolSettings
    {
        #region Enums
        /// <summary>
        /// The engine's edit modes of a measurement (EditMeasurement's iMode).
        /// </summary>
        public enum EditMode
        {
            /// <summary>
            /// These numbers are the integers the engine's mode parameter carries, so renumbering
            /// changes which mode a value means.
            /// </summary>
            POSITION = 0,
            ORIENTATION = 1,
            SEGMENT = 2,
            SPLIT = 3
        }

        /// <summary>
        /// The engine's dragging modes of a measurement (the iMode of the dragging-started callback).
        /// </summary>
        public enum DraggingMode
        {
            POSITION = 0,
            ORIENTATION = 1
        }
        #endregion

        #region Individual measurements config
        /// <summary>
        /// One stored measurement, with visibility, caption, category, RGBA color, geometry type,
        /// orientation and its coordinate text.
        /// </summary>
        [Serializable]
        [System.ComponentModel.TypeConverter(typeof(GenericTypeConverter<MeasurementWrapper>))]
        public class MeasurementWrapper:IMapFeature
        {
            private bool _bVisible;
            private string _strCaption;
            private string _strCategory;
            private int _nRed;
            private int _nGreen;
            private int _nBlue;
            private int _nAlpha;
            /// <summary>
            /// Compared against the enuGeomType constants in Geometry to choose which shape the
            /// coordinates form.
            /// </summary>
            private int _nType;
            private float _flYaw;
            private float _flPitch;

            /// <summary>
            /// Cached geometry built from _strPoints; _bDirty marks it stale after Points is
            /// assigned.
            /// </summary>
            private IGeometry _geom;
            private string _strPoints;
            private bool _bDirty;

            public bool Visible { get { return _bVisible; } set { _bVisible = value; } }

            public string Caption { get { return _strCaption; } set { _strCaption = value; } }

            /// <summary>
            /// A null or empty category reads as MEASURMENT_KIND_OTHER, so readers never see an
            /// empty category, while the setter stores the raw value.
            /// </summary>
            public string Category { get { if (!string.IsNullOrEmpty(_strCategory)) return _strCategory; else return enuMeasurements.MEASURMENT_KIND_OTHER; } set { _strCategory = value; } }

            public int ColorRed { get { return _nRed; } set { _nRed = value; } }

            public int ColorGreen { get { return _nGreen; } set { _nGreen = value; } }

            public int ColorBlue { get { return _nBlue; } set { _nBlue = value; } }

            public int ColorAlpha { get { return _nAlpha; } set { _nAlpha = value; } }

            /// <summary>
            /// Not written to XML; only Points is kept, and the geometry is rebuilt from it on
            /// load. The setter discards its value, so the shape can change only through Points.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public IGeometry Geometry
            {
                get
                {
                    // Rebuild when nothing has been built yet or Points was assigned since the
                    // last build.
                    if (_geom == null || _bDirty)
                    {
                        if (string.IsNullOrEmpty(_strPoints))
                        {
                            _geom = Point.Empty;
                        }
                        else
                        {
                            // Points holds whitespace-separated triples "x y z" (or "x\ty\tz", as
                            // AddMeasurementSync stores them) in invariant culture; "1 2 3 4 5 6" gives
                            // two coordinates. Trailing values that do not complete a triple are dropped
                            // by the integer division.
                            string[] c = _strPoints.Split(' ', '\t');
                            CoordinateZ[] coords = new CoordinateZ[c.Length / 3];
                            for (int i = 0; i < c.Length / 3; i++)
                            {
                                coords[i] = new CoordinateZ(Convert.ToDouble(c[i * 3], System.Globalization.CultureInfo.InvariantCulture),
                                                            Convert.ToDouble(c[i * 3 + 1], System.Globalization.CultureInfo.InvariantCulture),
                                                            Convert.ToDouble(c[i * 3 + 2], System.Globalization.CultureInfo.InvariantCulture));
                            }

                            // The element count that matters differs by type: all coordinates for
                            // lines and multipoints, only the first for point kinds, exactly four
                            // for Tri.
                            switch (Type)
                            {
                                case enuGeomType.enuGT_Area:
                                    {
                                        // Area closes the ring by appending a copy of the first
                                        // coordinate, e.g. three corners become a four-coordinate
                                        // ring whose last point equals its first.
                                        List<Coordinate> lsCoords = new List<Coordinate>(coords);
                                        lsCoords.Add((Coordinate)coords[0].Copy());
                                        _geom = new Polygon(new LinearRing(lsCoords.ToArray()));
                                        break;
                                    }

                                case enuGeomType.enuGT_Line:
                                case enuGeomType.enuGT_Quad:
                                    _geom = new LineString(coords);
                                    break;

                                case enuGeomType.enuGT_Polyline:
                                case enuGeomType.enuGT_Profile:
                                case enuGeomType.enuGT_Height:
                                    _geom = GeometryFactory.Default.CreateLineString(coords);
                                    break;

                                case enuGeomType.enuGT_Multi:
                                    {
                                        // Each coordinate becomes its own point inside one
                                        // MultiPoint.
                                        Point[] geoms = new Point[coords.Length];
                                        for (int i = 0; i < coords.Length; i++)
                                        {
                                            geoms[i] = new Point(coords[i]);
                                        }
                                        _geom = new MultiPoint(geoms);
                                        break;
                                    }
                                case enuGeomType.enuGT_Point:
                                case enuGeomType.enuGT_PointA:
                                case enuGeomType.enuGT_PointB:
                                case enuGeomType.enuGT_Marker:
                                    // Point kinds use only the first coordinate; further triples
                                    // are ignored.
                                    _geom = new Point(coords[0]);
                                    break;

                                case enuGeomType.enuGT_Tri:
                                    // Any count other than four leaves _geom as it was (null on a
                                    // first build), and the cache is still marked current below.
                                    if (coords.Length != 4)
                                    {
                                        break;
                                    }
                                    double dbMax = double.MinValue;
                                    double dbMin = double.MaxValue;
                                    Pair<Coordinate> pMax = new Pair<Coordinate>();
                                    Coordinate cMin = new Coordinate();

                                    // Finds the two of the first three coordinates with the
                                    // greatest Distance3D. Both orders are tried and the strict
                                    // comparison keeps the first pair found, so a point paired
                                    // with itself (distance 0) never wins.
                                    for (int a = 0; a < 3; ++a)
                                    {
                                        for (int b = 0; b < 3; ++b)
                                        {
                                            double dbDist = coords[a].Distance3D(coords[b]);
                                            if (dbDist > dbMax)
                                            {
                                                dbMax = dbDist;
                                                pMax = new Pair<Coordinate>(coords[a], coords[b]);
                                            }
                                        }
                                    }
                                    // Picks which of the first three coordinates lies nearest the
                                    // fourth.
                                    for (int a = 0; a < 3; ++a)
                                    {
                                        double dbDist = coords[a].Distance3D(coords[3]);
                                        if (dbDist < dbMin)
                                        {
                                            dbMin = dbDist;
                                            cMin = coords[a];
                                        }
                                    }
                                    // E.g. (0,0,0),(4,0,0),(0,3,0),(1,2,0): the longest side is
                                    // (4,0,0)-(0,3,0) at 5, and the nearest corner to (1,2,0) is
                                    // (0,3,0) at about 1.41, giving the line
                                    // (4,0,0),(0,3,0),(0,3,0),(1,2,0).
                                    _geom = new LineString(new Coordinate[] { pMax.value1, pMax.value2, cMin, coords[3]});
                                    break;

                                default:
                                    // Unknown types give an empty point rather than leaving the
                                    // cache unset.
                                    _geom = Point.Empty;
                                    break;
                            }
                        }
                        _bDirty = false;
                    }
                    if (_geom != null)
                    {
                        // Applied on every read, cached or not, so the geometry always carries the
                        // model's current SRID.
                        _geom.SRID = AlvoZoNET.GetModelSrid();
                    }
                    return _geom;
                }
                set
                {
                    //do nothing.
                }
            }

            public int Type { get { return _nType; } set { _nType = value; } }

            /// <summary>
            /// Assigning Points only marks the cache stale; parsing waits for the next Geometry
            /// read.
            /// </summary>
            public string Points { get { return _strPoints; } set { _strPoints = value; _bDirty = true; } }

            public float Yaw { get { return _flYaw; } set { _flYaw = value; } }

            public float Pitch { get { return _flPitch; } set { _flPitch = value; } }

            public MeasurementWrapper()
            {
                // Marks the cache stale so the first Geometry read parses whatever Points holds.
                _bDirty = true;
            }
        }
        #endregion
        #region General Setttings

        private bool _bNewObjectCaptionInput;
        private int _nLastActiveCategory;
        private bool _bSnapToLineCenter;
        private bool _bShowPlaneMarker;
        private float _flPlaneMarkerRadius;
        private Color _clrDefaultColor;

        private AlvoZo.XML.Projects.MeasurementCategoryProperties _measurementCategoryProperties;
        /// <summary>
        /// Old-format measurements keyed by category, kept only until MeasurementList flattens them
        /// and sets this to null.
        /// </summary>
        private Dictionary<string, List<MeasurementWrapper>> _dicMeasurements;
        /// <summary>
        /// Flat list of measurements, the current storage form.
        /// </summary>
        private List<MeasurementWrapper> _listMeasurements;
        private List<string> _listCaptions;
        private List<string> _listCategories;

        public bool NewObjectCaptionInputRequest { get { return _bNewObjectCaptionInput; } set { _bNewObjectCaptionInput = value; } }
        public int LastActiveCategory { get { return _nLastActiveCategory; } set { _nLastActiveCategory = value; } }
        /// <summary>
        /// Recreated empty when read after being set to null, so callers always get a list.
        /// </summary>
        public List<string> Captions { get { return _listCaptions ?? (_listCaptions = new List<string>()); } set { _listCaptions = value; } }
        public List<string> Categories
        {
            get
            {
                // Adds keys still waiting in the old dictionary, skipping ones already listed. It
                // does not clear the dictionary, so the move into MeasurementList still happens
                // later.
                if (_dicMeasurements != null) foreach (KeyValuePair<string, List<MeasurementWrapper>> kVP in _dicMeasurements)
                    {
                        if (!_listCategories.Contains(kVP.Key)) _listCategories.Add(kVP.Key);

                    }
                return _listCategories;
            }

            set { _listCategories = value; }
        }
        
        public List<MeasurementWrapper> MeasurementList 
        {
            get 
            {
                if (_dicMeasurements != null)
                {
                    // E.g. {"A":[w1,w2],"B":[w3]} appends w1,w2,w3 with categories A,A,B and adds
                    // A and B to the category list.
                    foreach (KeyValuePair<string, List<MeasurementWrapper>> kVP in _dicMeasurements)
                    {
                        if (!_listCategories.Contains(kVP.Key)) _listCategories.Add(kVP.Key);
                        for (int i = 0; i < kVP.Value.Count; i++)
                        {
                            MeasurementWrapper wrapper = kVP.Value[i];
                            // Each wrapper takes its dictionary key as its category, since old
                            // data held the category only as the key.
                            wrapper.Category = kVP.Key;
                            _listMeasurements.Add(wrapper);
                        }
                    }
                    // Dropping the dictionary makes the move happen once; later reads return the
                    // list unchanged.
                    _dicMeasurements = null;
                }
                return _listMeasurements;
            }
            set
            {
                _listMeasurements = value;
            }
        } 
        /// <summary>
        /// Only used to read old project settings.
        /// </summary>
        [Obsolete]
        public Dictionary<string, List<MeasurementWrapper>> Measurements
        {
            // Always reads as null, so the old dictionary form is never handed back out. The
            // setter only stores the incoming value for MeasurementList to merge.
            get { return null; }
            set { _dicMeasurements = value; }
        }

        public AlvoZo.XML.Projects.MeasurementCategoryProperties MeasurementCategoryProperties
        {
            get
            {
                if (_measurementCategoryProperties == null)
                {
                    // Created on first read, named with a text looked up through TextManager.
                    _measurementCategoryProperties = new MeasurementCategoryProperties(AlvoZo.Shared.TextManager.GetText(1596));
                }
                return _measurementCategoryProperties;
            }
            set
            {
                // A null assignment is ignored, so the getter never has to rebuild over a value
                // that was set.
                if (value != null) _measurementCategoryProperties = value;
            }
        }
        public bool SnapToLineCenter { get { return _bSnapToLineCenter; } set { _bSnapToLineCenter = value; } }
        public bool ShowPlaneMarker { get { return _bShowPlaneMarker; } set { _bShowPlaneMarker = value; } }
        public float PlaneMarkerRadius { get { return _flPlaneMarkerRadius; } set { _flPlaneMarkerRadius = value; } }
        public Color DefaultColor { get { return _clrDefaultColor; } set { _clrDefaultColor = value; } }

        #endregion

        /// <summary>
        /// Passes a null class name to the main constructor, which sets the same defaults.
        /// </summary>
        public MeasurementSettings() : this(null) { }
        public MeasurementSettings(string strClassName) : base(strClassName)
        {
            _listCaptions = new List<string>();
            // Starts empty, so a read of MeasurementList before any old data is assigned merges
            // nothing and just discards it.
            _dicMeasurements = new Dictionary<string, List<MeasurementWrapper>>();
            _listMeasurements = new List<MeasurementWrapper>();
            _listCategories = new List<string>();
            LastActiveCategory = 0;
            // Defaults: snapping to line centers and the plane marker are on, the marker radius is
            // 0.2 and new measurements are yellow.
            SnapToLineCenter = true;
            ShowPlaneMarker = true;
            PlaneMarkerRadius = 0.2f;
            DefaultColor = Color.Yellow;
        }
    }
}
