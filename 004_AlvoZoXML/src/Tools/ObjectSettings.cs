/*
 * Holds the objects tool's settings: placed objects with their captions, categories, category
 * properties and map display options, built for XML serialization. Objects arrive either as a flat
 * ObjectList or as a per-category dictionary through Objects. The ObjectList getter folds that
 * dictionary into the flat list once, stamps each object with its key as Category, records the key
 * in Categories, and then drops the dictionary. Each ObjectWrapper is an IMapFeature whose point
 * Geometry is rebuilt lazily from its position after any coordinate change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Serialization;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class ObjectSettings : ToolSettings
    {
        /// <summary>
        /// Category-keyed objects handed in through Objects. It stays non-null until ObjectList
        /// merges them and sets it to null. The constructors start it as an empty dictionary, so
        /// the first ObjectList read merges nothing and only clears it.
        /// </summary>
        private Dictionary<string, List<ObjectWrapper>>    _dicObjects;
        private List<ObjectWrapper>                        _listObjects;
        private List<string>                               _listCaptions;
        private List<string>                               _listCategories;
        private MeasurementCategoryProperties              _measurementCategoryProperties;
        private ObjectCategoryProperties                   _objectCategoryProperties;

        #region Serialized Values

        /// <summary>
        /// Reading always gives null, so the dictionary only ever comes in through the setter. Its
        /// contents are read back out through ObjectList once the merge there has run.
        /// </summary>
        public Dictionary<string, List<ObjectWrapper>> Objects
        {
            get { return null; }
            set {  _dicObjects = value; }
        }

        public List<ObjectWrapper> ObjectList
        {
            get
            {
                // The merge runs only while _dicObjects is set and then clears it, so each
                // dictionary is folded in once. It appends to whatever _listObjects already holds.
                // Example: {"Poles": [a, b]} with an empty list gives [a, b], both with Category
                // "Poles", and "Poles" is added to Categories if it is absent.
                if (_dicObjects != null)
                {
                    foreach (KeyValuePair<string, List<ObjectWrapper>> kvp in _dicObjects)
                    {
                        if (!_listCategories.Contains(kvp.Key))
                            _listCategories.Add(kvp.Key);

                        foreach (ObjectWrapper object3D in kvp.Value)
                        {
                            // Stamping the key here is what keeps each object's category once the
                            // dictionary is gone, since the flat list has no other record of the
                            // grouping.
                            object3D.Category = kvp.Key;
                            _listObjects.Add(object3D);
                        }
                    }

                    // remove old data
                    _dicObjects = null;
                }

                return _listObjects;
            }
            set { _listObjects = value; }
        }

        public List<string> Captions
        {
            // Lazily recreated, so a null assigned through the setter reads back as a new empty
            // list.
            get { return _listCaptions ?? (_listCaptions = new List<string>()); }
            set { _listCaptions = value; }
        }      

        public List<string> Categories
        {
            get
            {
                // Adds the dictionary's keys but leaves _dicObjects in place, so a later
                // ObjectList read still merges the objects. The Contains check keeps repeated
                // reads, or a later ObjectList merge, from adding a key twice.
                if (_dicObjects != null)
                {
                    foreach (KeyValuePair<string, List<ObjectWrapper>> kvp in _dicObjects)
                    {
                        if (!_listCategories.Contains(kvp.Key))
                            _listCategories.Add(kvp.Key);
                    }
                }

                return _listCategories;
            }
            set { _listCategories = value; }
        }

        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            get
            {
                // Created on first read. The setter ignores null, so once read or set this
                // property never returns null.
                if (_measurementCategoryProperties == null)
                    _measurementCategoryProperties = new MeasurementCategoryProperties("measurement");

                return _measurementCategoryProperties;
            }
            set
            {
                if (value != null)
                    _measurementCategoryProperties = value;
            }
        }

        public ObjectCategoryProperties ObjectCategoryProperties
        {
            get
            {
                // Built the same way as the measurement properties, with the same "measurement"
                // argument, and likewise never null once read; a null passed to the setter keeps
                // the current value.
                if (_objectCategoryProperties == null)
                    _objectCategoryProperties = new ObjectCategoryProperties("measurement");

                return _objectCategoryProperties;
            }
            set
            {
                if (value != null)
                    _objectCategoryProperties = value;
            }
        }

        public bool NewObjectCaptionInputRequest { get; set; }
        
        public float   MapMarkerSize { get; set; }

        public int LastActiveCategory { get; set; }

        public bool UseFixedMapColor { get; set; }

        public Color FixedMapColor { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Both constructors set the same defaults: empty collections, a marker size of 4,
        /// LastActiveCategory 0, and red as the fixed map colour with UseFixedMapColor off.
        /// DataPath comes from the ToolSettings base.
        /// </summary>
        public ObjectSettings()
        {
            _listCaptions = new List<string>();
            _dicObjects = new Dictionary<string, List<ObjectWrapper>>();
            _listObjects = new List<ObjectWrapper>();
            _listCategories = new List<string>();
            this.MapMarkerSize = 4;
            this.LastActiveCategory = 0;
            this.UseFixedMapColor = false;
            FixedMapColor = Color.Red;
            DataPath = "ObjectSettings";
        }

        
        /// <summary>
        /// Passes the class name on to the ToolSettings base, then applies the same defaults as the
        /// parameterless constructor.
        /// </summary>
        public ObjectSettings(string strClassName) : base(strClassName)
        {
            _listCaptions = new List<string>();
            _dicObjects = new Dictionary<string, List<ObjectWrapper>>();
            _listObjects = new List<ObjectWrapper>();
            _listCategories = new List<string>();
            this.MapMarkerSize = 4;
            this.LastActiveCategory = 0;
            this.UseFixedMapColor = false;
            FixedMapColor = Color.Red;
            DataPath = "ObjectSettings";
        }
        #endregion

        #region Sub classes
        /// <summary>
        /// One placed object with caption, category, colour components, type code, position, size,
        /// orientation and texture, shown on the map as a point feature.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<ObjectWrapper>))]
        public class ObjectWrapper : IMapFeature
        {
            #region Object types
            // The engine's object types (AlvoZoNET.OT_*) under the names the objects tool uses.
            public const int ObjectTypeBox = global::AlvoZo.NET.AlvoZoNET.OT_BOX;
            public const int ObjectTypeSphere = global::AlvoZo.NET.AlvoZoNET.OT_SPHERE;
            public const int ObjectTypeCylinder = global::AlvoZo.NET.AlvoZoNET.OT_CYLINDER;
            public const int ObjectTypeTeapot = global::AlvoZo.NET.AlvoZoNET.OT_TEAPOT;
            public const int ObjectTypeStar = global::AlvoZo.NET.AlvoZoNET.OT_STAR;
            public const int ObjectTypeTextured = global::AlvoZo.NET.AlvoZoNET.OT_TEXTURED_BOX;
            public const int ObjectType3dModel = global::AlvoZo.NET.AlvoZoNET.OT_MESH;
            public const int ObjectTypeTallavelMfg18Gbt = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG18;
            public const int ObjectTypeTallavelMfg18EtowerLeft = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG18_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg18EtowerRight = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG18_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMfg15GbtOld = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_OLD;
            public const int ObjectTypeTallavelMfg15EtowerLeftOld = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_ETOWER_LEFT_OLD;
            public const int ObjectTypeTallavelMfg15EtowerRightOld = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_ETOWER_RIGHT_OLD;
            public const int ObjectTypeTallavelMfg15Gbt110 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15;
            public const int ObjectTypeTallavelMfg15EtowerLeft110 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg15EtowerRight110 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMfg15Gbt090 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_V2;
            public const int ObjectTypeTallavelMfg15EtowerLeft090 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_ETOWER_LEFT_V2;
            public const int ObjectTypeTallavelMfg15EtowerRight090 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_ETOWER_RIGHT_V2;
            public const int ObjectTypeTallavelMfg15Gbt060 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_160;
            public const int ObjectTypeTallavelMfg15EtowerLeft060 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_160_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg15EtowerRight060 = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_160_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMfg12Gbt = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG12;
            public const int ObjectTypeTallavelMfg12EtowerLeft = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG12_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg12EtowerRight = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG12_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMfgNvt10Gbt = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG_NVT_10;
            public const int ObjectTypeTallavelMfgNvt10EtowerLeft = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG_NVT_10_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfgNvt10EtowerRight = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG_NVT_10_ETOWER_RIGHT;
            public const int ObjectTypeTallavelETower = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_ETOWER;
            public const int ObjectTypeTallavelMfg8Huawei = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG8_Huawei;
            public const int ObjectTypeTallavelMfg8HuaweiEtowerLeft = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG8_Huawei_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg8HuaweiEtowerRight = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG8_Huawei_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMfg15Nokia = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_NOKIA;
            public const int ObjectTypeTallavelMfg15NokiaEtowerLeft = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_NOKIA_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg15NokiaEtowerRight = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG15_NOKIA_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMfg12Nokia = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG12_NOKIA;
            public const int ObjectTypeTallavelMfg12NokiaEtowerLeft = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG12_NOKIA_ETOWER_LEFT;
            public const int ObjectTypeTallavelMfg12NokiaEtowerRight = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MFG12_NOKIA_ETOWER_RIGHT;
            public const int ObjectTypeTallavelMiniNvt = global::AlvoZo.NET.AlvoZoNET.OT_TALLAVEL_MINI_NVT;
            #endregion

            #region Private members
            /// <summary>
            /// Set by each of the three position setters and by the constructor. It tells Geometry
            /// to rebuild its cached point on the next read.
            /// </summary>
            private bool _bDirty;
            private NetTopologySuite.Geometries.Point _ptPosition;

            private double _dX, _dY, _dZ;      
            #endregion

            #region Serialized Values
            public bool    Visible { get; set; }
            public string Caption { get; set; }
            public string Category
            {
                // A null or empty stored value reads as "No Category", so this getter never
                // returns null or an empty string.
                get { return !string.IsNullOrEmpty(_strCategory) ? _strCategory : "No Category"; }
                set { _strCategory = value; }
            }
            public int ColorRed { get; set; }
            public int ColorGreen { get; set; }
            public int ColorBlue { get; set; }
            public int ColorAlpha { get; set; }
            #endregion

            #region IMapFeature
            [XmlIgnore]
            public IGeometry Geometry
            {
                get
                {
                    // Rebuilds only when no point exists yet or a coordinate has changed since the
                    // last build. Example: after PositionX = 10, the next read creates a new Point
                    // with X 10. A Point handed out earlier keeps its old coordinates because it
                    // is replaced, not updated.
                    if (_ptPosition == null || _bDirty)
                    {
                        _ptPosition = new NetTopologySuite.Geometries.Point(this.PositionX, this.PositionY, this.PositionZ);
                        _bDirty = false;
                    }
                    return _ptPosition;
                }
                // Assignments are ignored: the geometry is always derived from PositionX,
                // PositionY and PositionZ. Those are the serialized values, since this property is
                // XmlIgnore.
                set { }
            }
            #endregion

            public int Type { get; set; }
            public double PositionX
            {
                get { return _dX; }
                set
                {
                    _dX = value;
                    _bDirty = true;
                }
            }

            public double PositionY
            {
                get { return _dY; }
                set
                {
                    _dY = value;
                    _bDirty = true;
                }
            }

            public double PositionZ
            {
                get { return _dZ; }
                set
                {
                    _dZ = value;
                    _bDirty = true;
                }
            }

            public float DimensionX { get; set; }
            public float DimensionY { get; set; }
            public float DimensionZ { get; set; }
            public float OrientationYaw { get; set; }
            public float OrientationPitch { get; set; }
            public float OrientationRoll { get; set; }
            public string Texture { get; set; }

            /// <summary>
            /// Backing field for Category. It is null until set, which Category reports as "No
            /// Category".
            /// </summary>
            private string _strCategory;

            #region Constructors
            public ObjectWrapper()
            {
                // With the coordinates still 0, the first Geometry read yields the point (0, 0, 0)
                // unless a position was set before it.
                _bDirty = true;
            }
            #endregion
        }
        #endregion
    }
}
