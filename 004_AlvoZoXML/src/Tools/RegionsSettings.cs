/*
 * Holds a tool's region settings: a flat list of region records, a category-properties object and
 * a clipping flag. Regions handed in grouped by key through CategorizedRegions are merged into the
 * flat list the first time RegionList is read. The box and polygon views filter that list on each
 * read. Each RegionWrapper carries a caption, RGBA colour, a point string and box placement, size
 * and orientation, and parses its point string into a closed polygon on demand, caching the result
 * until a setter marks it stale. Two small structs wrap a single double, with culture-aware
 * formatting and equality on the wrapped value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Serialization;
using System.Globalization;
using System.Xml.Serialization;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class RegionsSettings : ToolSettings
    {
        #region Variables

        /// <summary>
        /// Grouped regions waiting to be merged. This starts empty, is replaced through
        /// CategorizedRegions, and is emptied into _listRegions and set to null on the first
        /// RegionList read.
        /// </summary>
        private Dictionary<string, List<RegionWrapper>> _dicRegions;

        /// <summary>
        /// Flat list returned by RegionList and filtered by the box and polygon views.
        /// </summary>
        private List<RegionWrapper> _listRegions;

        /// <summary>
        /// Category properties of stored region list
        /// </summary>
        private MeasurementCategoryProperties _measurementCategoryProperties;

        private bool _bActivateClippingInBoxEditMode;
        #endregion

        #region Properties

        /// <summary>
        /// The setter only stores the grouping for the next RegionList read to flatten. The getter
        /// always returns null, so a grouping can't be read back through this property.
        /// </summary>
        public Dictionary<string, List<RegionWrapper>> CategorizedRegions
        {
            get { return null; }
            set { _dicRegions = value; }
        }
  
        /// <summary>
        /// gets/sets regions
        /// </summary>
        public List<RegionWrapper> RegionList
        {
            get
            {
                // The merge runs once. Setting the dictionary to null afterwards stops later reads
                // from appending the same regions again. For example, a list of 1 plus two keys
                // holding 2 and 3 regions gives 6 entries, and every read after that also returns
                // 6.
                if (_dicRegions != null)
                {
                    foreach (var item in _dicRegions)
                    {
                        _listRegions.AddRange(item.Value);
                    }
                    _dicRegions = null;
                }
                return _listRegions;
            }
            set { _listRegions = value; }
        }


        /// <summary>
        /// Each read builds a new list, so adding to or removing from the result leaves the stored
        /// regions unchanged. Reading it also triggers any pending dictionary merge through
        /// RegionList.
        /// </summary>
        [XmlIgnore]
        public List<RegionWrapper> BoxRegionList
        {
            get
            {
                List<RegionWrapper> boxRegionList = new List<RegionWrapper>();
                
                foreach (var item in RegionList)
                {
                    // Because Rectangle is an alias of Box, rectangle regions are included here.
                    // ExtrudedBox and Freehand regions appear in neither this view nor the polygon
                    // view.
                    if(item.Type == RegionWrapper.RegionType.Box)
                    {
                        boxRegionList.Add(item);
                    }
                }
                
                return boxRegionList;
            }
        }

        [XmlIgnore]
        public List<RegionWrapper> PolygonRegionList
        {
            get
            {
                // Works the same way as the box view, but keeps only Polygon regions.
                List<RegionWrapper> polyRegionList = new List<RegionWrapper>();
                
                foreach (var item in RegionList)
                {
                    if (item.Type == RegionWrapper.RegionType.Polygon)
                    {
                        polyRegionList.Add(item);
                    }
                }
                
                return polyRegionList;
            }
        }

        /// <summary>
        /// Category properties of stored region list
        /// </summary>
        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            get
            {
                // Creates a placeholder on first read, so this getter never returns null. The
                // setter ignores null, which keeps the current value or the placeholder.
                if (_measurementCategoryProperties == null)
                {
                    _measurementCategoryProperties = new MeasurementCategoryProperties("Not initialized");
                }
                return _measurementCategoryProperties;
            }
            set { if (value != null) _measurementCategoryProperties = value; }
        }

        public bool ActivateClippingInBoxEditMode
        {
            get { return _bActivateClippingInBoxEditMode; }
            set { _bActivateClippingInBoxEditMode = value; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The parameterless form lets XmlSerializer create the object. Both constructors start
        /// with an empty dictionary and list, so RegionList's merge always has a list to append to.
        /// </summary>
        public RegionsSettings()
        {
            _dicRegions = new Dictionary<string, List<RegionWrapper>>();
            _listRegions = new List<RegionWrapper>();
            _bActivateClippingInBoxEditMode = false;
        }

        public RegionsSettings(string strClassName)
            : base(strClassName)
        {
            _dicRegions = new Dictionary<string, List<RegionWrapper>>();
            _listRegions = new List<RegionWrapper>();
            _bActivateClippingInBoxEditMode = false;
        }

        #endregion

        #region Sub-Classes

        [Serializable]
        [System.ComponentModel.TypeConverter(typeof(GenericTypeConverter<RegionWrapper>))]
        public class RegionWrapper : IMapFeature
        {
            /// <summary>
            /// Rectangle shares Box's underlying value, so a Rectangle region compares equal to
            /// Box, lands in BoxRegionList and prints as " (Box)".
            /// </summary>
            public enum RegionType { Polygon, Box, ExtrudedBox, Freehand, Rectangle = Box } // Rectangle: the box of the volume tool
            
            #region Variables

            /// <summary>
            /// Marks the cached geometry as stale. The constructor and the Points and Position
            /// setters set it, and only a successful parse clears it.
            /// </summary>
            private bool _bDirty;
            private bool _visible;
            private string _strCaption;
            private int _nColorR;
            private int _nColorG;
            private int _nColorB;
            private int _nColorA;
            private string _strPoints;
            /// <summary>
            /// Cached result of parsing _strPoints, returned as long as _bDirty is false.
            /// </summary>
            private IGeometry _geomRegion;

	        private RegionType _type;            
            private double _dX;
            private double _dY;
            private double _dZ;
            private float _fDimX;
            private float _fDimY;
            private float _fDimZ;
            private float _fYaw;
            private float _fPitch;
            private float _fRoll;

            #endregion

            #region Properties

            public bool Visible
            {
                get { return _visible; }
                set { _visible = value; }
            }

            /// <summary>
            /// Gets/sets caption
            /// </summary>
            public string Caption
            {
                get { return _strCaption; }
                set { _strCaption = value; }
            }

            /// <summary>
            /// gets/sets the color red component of region
            /// </summary>
            public int ColorRed
            {
                get { return _nColorR; }
                set { _nColorR = value; }
            }

            /// <summary>
            /// gets/sets the color green component of region
            /// </summary>
            public int ColorGreen
            {
                get { return _nColorG; }
                set { _nColorG = value; }
            }

            /// <summary>
            /// gets/sets the color blue component of region
            /// </summary>
            public int ColorBlue
            {
                get { return _nColorB; }
                set { _nColorB = value; }
            }

            /// <summary>
            /// gets/sets the transparency of region
            /// </summary>
            public int ColorAlpha
            {
                get { return _nColorA; }
                set { _nColorA = value; }
            }

           

            [XmlIgnore]
            public IGeometry Geometry
            {
                get
                {
                    // After a failed parse, or when Points is empty, the cache holds an empty
                    // point but _bDirty stays true. Every later read therefore tries the parse
                    // again.
                    if (_geomRegion == null || _bDirty)
                    {
                        if (!string.IsNullOrEmpty(_strPoints))
                        {
                            try
                            {

                                String[] strValues = _strPoints.Split(' ', ';');
                                // Points holds "x;y;z" (or space-separated "x y z") triples. The array gets one
                                // extra slot for the closing point, so nine values give three
                                // coordinates plus the closing copy, an array of 4. Leftover
                                // values that do not make a full triple are ignored.
                                Coordinate[] coord = new Coordinate[strValues.Length / 3 + 1];
                                for (int i = 0; i < strValues.Length / 3; i++)
                                {
                                    // The invariant culture makes '.' the decimal separator
                                    // whatever the machine's culture, so "1.5" parses as one and a
                                    // half everywhere.
                                    coord[i] = new CoordinateZ(
                                        Convert.ToDouble(strValues[i * 3], System.Globalization.CultureInfo.InvariantCulture),
                                        Convert.ToDouble(strValues[i * 3 + 1], System.Globalization.CultureInfo.InvariantCulture),
                                        Convert.ToDouble(strValues[i * 3 + 2], System.Globalization.CultureInfo.InvariantCulture));

                                    
                                }
                                // The ring is closed by copying the first coordinate. With fewer
                                // than three values, coord[0] is null, Copy throws, and the result
                                // is an empty point. With one or two triples, the ring has fewer
                                // than four points, NetTopologySuite's LinearRing rejects it, and
                                // the result is also an empty point.
                                coord[coord.Length - 1] = (Coordinate)(coord[0].Copy());
                                _geomRegion = new Polygon(new LinearRing(coord));
                                _bDirty = false;
                            }
                            catch (Exception)
                            {
                                _geomRegion = NetTopologySuite.Geometries.Point.Empty;
                            }
                        }
                        else
                        {
                            _geomRegion = NetTopologySuite.Geometries.Point.Empty;
                        }
                    }
                    return _geomRegion;
                }
                set { }
            }

            /// <summary>
            /// gets/sets the points of region
            /// </summary>
            public string Points
            {
                get { return _strPoints; }
                // Marking the cache dirty makes the next Geometry read parse the new string.
                set { _bDirty = true; _strPoints = value; }
            }

            /// <summary>
            /// gets/sets the type of region
            /// </summary>
            public RegionType Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public double PositionX
            {
                get { return _dX; }
                // Setting any position marks the geometry dirty, so the next Geometry read parses
                // Points again. The parse itself never reads the position values.
                set { _dX = value; _bDirty = true; }
            }

            public double PositionY
            {
                get { return _dY; }
                set { _dY = value; _bDirty = true; }
            }

            public double PositionZ
            {
                get { return _dZ; }
                set { _dZ = value; _bDirty = true; }
            }

            public float DimensionX
            {
                get { return _fDimX; }
                set { _fDimX = value; }
            }

            public float DimensionY
            {
                get { return _fDimY; }
                set { _fDimY = value; }
            }

            public float DimensionZ
            {
                get { return _fDimZ; }
                set { _fDimZ = value; }
            }

            /// <summary>
            /// sets/gets the yaw angle(horizontal angle including the horizontal field of view)
            /// </summary>
            public float OrientationYaw
            {
                get { return _fYaw; }
                set { _fYaw = value; }
            }

            /// <summary>
            /// sets/gets the pitch angle(vertical angle including the vertical field of view)
            /// </summary>
            public float OrientationPitch
            {
                get { return _fPitch; }
                set { _fPitch = value; }
            }

            /// <summary>
            /// sets/gets the roll angle
            /// </summary>
            public float OrientationRoll
            {
                get { return _fRoll; }
                set { _fRoll = value; }
            }
            #endregion

            #region Methods

            /// <summary>
            /// Appends the type to the caption; for example, caption "Zone A" with type Box gives
            /// "Zone A (Box)". Freehand adds no suffix, and a null caption yields just the suffix.
            /// </summary>
            public override string ToString()
            {
                string strRetval = Caption;

                switch (_type)
                {               
                    case RegionType.Box:
                        strRetval += " (Box)";
                        break;
                    case RegionType.ExtrudedBox:
                        strRetval += " (ExtrudedBox)";
                        break;
                    case RegionType.Polygon:
                        strRetval += " (Polygon)";
                        break;
                }
                return strRetval;
            }

            /// <summary>
            /// The hash comes from Caption alone, so regions with the same caption share a hash
            /// code whatever their geometry or colour.
            /// </summary>
            public override int GetHashCode()
            {
                return Caption.GetHashCode();
            }
            #endregion

            #region Ctor

            /// <summary>
            /// A new region starts dirty, typed as Polygon and with an empty caption, so its first
            /// Geometry read returns an empty point until Points is set.
            /// </summary>
            public RegionWrapper()
            {
                _bDirty = true;
                _type = RegionType.Polygon;
                _strCaption = string.Empty;
            }

           
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Wraps a single double, and formatting, equality and hashing all delegate to it.
    /// </summary>
    public struct ZWOBA
    {
        public double d;

        public ZWOBA(double zwoba)
        {
            d = zwoba;
        }
        /// <summary>
        /// Uses the current culture, so 1.5 may print as "1,5". The overload below lets the caller
        /// choose, for example the invariant culture.
        /// </summary>
        public override string ToString()
        {
            return d.ToString();
        }

        public string ToString(CultureInfo culture)
        {
            return d.ToString(culture);
        }

        /// <summary>
        /// Two instances are equal when their values are equal by Double.Equals, which also treats
        /// NaN as equal to NaN. Any other object is compared against the raw double, so a boxed
        /// double with the same value also counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ZWOBA)
                return d.Equals(((ZWOBA)obj).d);
            return d.Equals(obj);
        }

        public override int GetHashCode()
        {
            return d.GetHashCode();
        }
    }

    /// <summary>
    /// Has the same shape as ZWOBA: one wrapped double with culture-aware formatting.
    /// </summary>
    public struct ZWOBS
    {
        public double d;

        public ZWOBS(double zwobs)
        {
            d = zwobs;
        }
        public override string ToString()
        {
            return d.ToString();
        }

        public string ToString(CultureInfo culture)
        {
            return d.ToString(culture);
        }

        /// <summary>
        /// Uses the same rule as ZWOBA.Equals: wrapped values are compared by Double.Equals, and
        /// any other object is compared against the raw double.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ZWOBS)
                return d.Equals(((ZWOBS)obj).d);
            return d.Equals(obj);
        }

        public override int GetHashCode()
        {
            return d.GetHashCode();
        }
    }
}
