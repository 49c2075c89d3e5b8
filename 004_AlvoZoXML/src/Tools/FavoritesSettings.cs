/*
 * Keeps saved map positions, each with caption, colour, visibility, image index, position and
 * direction, plus a default colour, a marker size and category properties. Favorites can arrive as
 * a dictionary of lists through Favorites or as a flat list through FavoriteList. The first read
 * of FavoriteList folds the dictionary into the list and drops it. Each favorite builds a point
 * geometry from its X, Y and Z values on demand and rebuilds it only after a coordinate changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Serialization;
using NetTopologySuite.Geometries;
using GeoAPI.Geometries;
using System.Diagnostics.CodeAnalysis;

namespace AlvoZo.XML.Tools {
    [Serializable]
    public class FavoritesSettings : ToolSettings {
        private int _iColorRed;
        private int _iColorGreen;
        private int _iColorBlue;
        private int _iColorAlpha;
        private ObjectCategoryProperties _objectCategoryProperties;

        /// <summary>
        /// Position is held as three plain coordinates that serialize, while Geometry is a cached
        /// point derived from them; direction values do not affect the geometry.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<FavoriteWrapper>))]
        public class FavoriteWrapper : IMapFeature {
            private bool _bVisible;
            private string _sCaption;
            private int _iColorRed;
            private int _iColorGreen;
            private int _iColorBlue;
            private int _iColorAlpha;
            private NetTopologySuite.Geometries.Point _ptPosition;
            private bool _bDirty;
            private double _dX;
            private double _dY;
            private double _dZ;
            private double _dDirX;
            private double _dDirY;
            private double _dDirZ;
            private int _iImage;

            public bool Visible {
                get { return _bVisible; }
                set { _bVisible = value; }
            }

            public String Caption {
                get { return _sCaption; }
                set { _sCaption = value; }
            }

            public int ColorRed {
                get { return _iColorRed; }
                set { _iColorRed = value; }
            }

            public int ColorGreen {
                get { return _iColorGreen; }
                set { _iColorGreen = value; }
            }

            public int ColorBlue {
                get { return _iColorBlue; }
                set { _iColorBlue = value; }
            }

            public int ColorAlpha {
                get { return _iColorAlpha; }
                set { _iColorAlpha = value; }
            }

            /// <summary>
            /// Excluded from XML since it is rebuilt from PositionX/Y/Z on first read or after a
            /// coordinate setter raised the dirty flag, e.g. setting PositionX to 5 makes the next
            /// read return a new Point(5, Y, Z).
            /// </summary>
            [XmlIgnore]
            public IGeometry Geometry {
                get {
                    if(_ptPosition == null || _bDirty) {
                        _ptPosition = new NetTopologySuite.Geometries.Point(PositionX, PositionY, PositionZ);
                        _bDirty = false;
                    }
                    return _ptPosition;
                }
                // Assignments are discarded, so the geometry changes only through the position
                // properties.
                set {
                }
            }

            /// <summary>
            /// Each coordinate setter marks the cached point stale instead of editing it.
            /// </summary>
            public double PositionX {
                get { return _dX; }
                set { _dX = value; _bDirty = true; }
            }
            public double PositionY {
                get { return _dY; }
                set { _dY = value; _bDirty = true; }
            }
            public double PositionZ {
                get { return _dZ; }
                set { _dZ = value; _bDirty = true; }
            }

            public double DirectionX {
                get { return _dDirX; }
                set { _dDirX = value; }
            }
            public double DirectionY {
                get { return _dDirY; }
                set { _dDirY = value; }
            }
            public double DirectionZ {
                get { return _dDirZ; }
                set { _dDirZ = value; }
            }

            public int Image {
                get { return _iImage; }
                set { _iImage = value; }
            }

            /// <summary>
            /// New favorites start visible with image index -1 and no cached point.
            /// </summary>
            public FavoriteWrapper() {
                Visible = true;
                Image = -1;
                _bDirty = true;
            }
        }

        /// <summary>
        /// The dictionary form lasts only until FavoriteList is first read; the list is the form
        /// kept afterwards.
        /// </summary>
        private Dictionary<string, List<FavoriteWrapper>> _dicFavorites;
        private List<FavoriteWrapper> _listFavorites;

        public int ColorRed {
            get { return _iColorRed; }
            set { _iColorRed = value; }
        }

        public int ColorGreen {
            get { return _iColorGreen; }
            set { _iColorGreen = value; }
        }

        public int ColorBlue {
            get { return _iColorBlue; }
            set { _iColorBlue = value; }
        }

        public int ColorAlpha {
            get { return _iColorAlpha; }
            set { _iColorAlpha = value; }
        }

        /// <summary>
        /// Reads always return null, so this dictionary only serves as input; a value set here
        /// waits in the field until FavoriteList merges it.
        /// </summary>
        public Dictionary<string, List<FavoriteWrapper>> Favorites {
            get { return null; }
            set { _dicFavorites = value; }
        }

        public List<FavoriteWrapper> FavoriteList {
            // Appends every dictionary list to the existing list in enumeration order, without
            // removing duplicates, then clears the dictionary so the merge runs once; e.g. an
            // existing list of 1 and key lists of 2 and 3 items give 6 items.
            get {
                if(_dicFavorites != null) {
                    foreach(KeyValuePair<string, List<FavoriteWrapper>> kvp in _dicFavorites) {
                        _listFavorites.AddRange(kvp.Value);
                    }
                    _dicFavorites = null;
                }
                return _listFavorites;
            }
            set { _listFavorites = value; }
        }

        public ObjectCategoryProperties ObjectCategoryProperties {
            // Created on first read with the category name Favorites, so callers never get null.
            get {
                if(_objectCategoryProperties == null) {
                    _objectCategoryProperties = new ObjectCategoryProperties("Favorites");
                }
                return _objectCategoryProperties;
            }
            set {
                // Null assignments are ignored, keeping the current or lazily created instance.
                if(value != null) {
                    _objectCategoryProperties = value;
                }
            }
        }

        private float _fMapMarkerSize;
        public float MapMarkerSize {
            get { return _fMapMarkerSize; }
            set { _fMapMarkerSize = value; }
        }

        /// <summary>
        /// Both constructors set the same defaults: colour RGB 0, 0, 220 with alpha 200, marker
        /// size 4, and an empty dictionary and list.
        /// </summary>
        public FavoritesSettings()
            : base() {
            _iColorRed = 0;
            _iColorGreen = 0;
            _iColorBlue = 220;
            _iColorAlpha = 200;
            _dicFavorites = new Dictionary<string, List<FavoriteWrapper>>();
            _listFavorites = new List<FavoriteWrapper>();
            MapMarkerSize = 4f;
        }

        public FavoritesSettings(string strClassName)
            : base(strClassName) {
            _iColorRed = 0;
            _iColorGreen = 0;
            _iColorBlue = 220;
            _iColorAlpha = 200;
            _dicFavorites = new Dictionary<string, List<FavoriteWrapper>>();
            _listFavorites = new List<FavoriteWrapper>();
            MapMarkerSize = 4f;
        }
    }
}
