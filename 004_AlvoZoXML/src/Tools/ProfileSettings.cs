/*
 * Holds a tool's profile settings: a list of profile lines, one shared RGBA colour, a flag for
 * showing the profile region, and measurement category properties. Setting any of the four colour
 * channels copies all four current channel values into every profile in the list, so the list and
 * its wrappers always carry the settings' colour at the time of the last channel change. Each
 * ProfileWrapper keeps its points as text and parses them into a 3D NetTopologySuite LineString
 * when Geometry is read, caching the result until Points changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using GeoAPI.Geometries;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Serialization;
using Yaowi.Common.XmlSerializer;
using System.Runtime.CompilerServices;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class ProfileSettings : ToolSettings
    {
        private bool _bShowProfileRegion;
        /// <summary>
        /// Created lazily by the property getter, so readers never see null even after
        /// deserialization leaves it unset.
        /// </summary>
        private MeasurementCategoryProperties _measurementCategoryProperties;

        /// <summary>
        /// Backing list for Profiles; UpdateColor walks it, so it must be non-null before any
        /// colour setter runs.
        /// </summary>
        private List<ProfileWrapper> _listMeasurements;
        private int _iRed;
        private int _iGreen;
        private int _iBlue;
        private int _iAlpha;

        public List<ProfileWrapper> Profiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _listMeasurements; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _listMeasurements = value; }
        }

        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // A default instance is built on first read, so the getter never returns null.
                if (_measurementCategoryProperties == null)
                {
                    _measurementCategoryProperties = new MeasurementCategoryProperties("RMSError");
                }
                return _measurementCategoryProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // A null assignment is ignored, keeping the existing or lazily created instance.
                if (value != null)
                {
                    _measurementCategoryProperties = value;
                }
                else
                {
                    return;
                }
            }
        }

        public int ColorRed
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _iRed; }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _iRed = value;
                // Pushes the new channel to every current profile; profiles added later keep their
                // own colour until the next channel change here.
                UpdateColor();
            }
        }

        public int ColorGreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _iGreen; }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _iGreen = value;
                UpdateColor();
            }
        }

        public int ColorBlue
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _iBlue; }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _iBlue = value;
                UpdateColor();
            }
        }

        public int ColorAlpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _iAlpha; }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _iAlpha = value;
                UpdateColor();
            }
        }

        public bool ShowProfileRegion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._bShowProfileRegion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._bShowProfileRegion = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProfileSettings()
        {
            // Must come before the colour assignments below, because each colour setter iterates
            // this list and would throw on a null list.
            _listMeasurements = new List<ProfileWrapper>();
            // The chained assignment sets ColorAlpha first, then ColorRed, each triggering
            // UpdateColor on the still-empty list, giving opaque red by default.
            ColorRed = ColorAlpha = 255;
            ColorGreen = ColorBlue = 0;

            ShowProfileRegion = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProfileSettings(string strClassName) : base(strClassName)
        {
            _listMeasurements = new List<ProfileWrapper>();
            ColorRed = ColorAlpha = 255;
            ColorGreen = ColorBlue = 0;

            ShowProfileRegion = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateColor()
        {
            foreach (ProfileWrapper gmwObject in Profiles)
            {
                gmwObject.ColorAlpha = ColorAlpha;
                gmwObject.ColorRed = ColorRed;
                gmwObject.ColorGreen = ColorGreen;
                gmwObject.ColorBlue = ColorBlue;
            }
        }

        #region SubClass

        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<ProfileWrapper>))]
        public class ProfileWrapper : IMapFeature
        {
            private bool _bActive;

            private float _fPosition;

            private float _fHeightOffset;

            private float _fDepth;

            private int _iOrientation;

            private bool _bVisible;

            private string _strCaption;

            private int _iRed;

            private int _iGreen;

            private int _iBlue;

            private int _iAlpha;

            private IGeometry _geom;
            /// <summary>
            /// Space-separated X Y Z triples in invariant culture, the serialized form of the
            /// geometry.
            /// </summary>
            private string _strPoints;
            /// <summary>
            /// Set whenever Points changes so the next Geometry read reparses instead of returning
            /// the cached line.
            /// </summary>
            private bool _bDirty;

            public bool Active
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _bActive; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _bActive = value; }
            }

            public float Position
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _fPosition; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _fPosition = value; }
            }

            public float HeightOffset
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _fHeightOffset; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _fHeightOffset = value; }
            }

            public float Depth
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _fDepth; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _fDepth = value; }
            }

            public int Orientation
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _iOrientation; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _iOrientation = value; }
            }

            public bool Visible
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _bVisible; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _bVisible = value; }
            }

            public string Caption
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _strCaption; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _strCaption = value; }
            }

            public int ColorRed
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _iRed; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _iRed = value; }
            }

            public int ColorGreen
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _iGreen; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _iGreen = value; }
            }

            public int ColorBlue
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _iBlue; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _iBlue = value; }
            }

            public int ColorAlpha
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _iAlpha; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { _iAlpha = value; }
            }

            /// <summary>
            /// Marked XmlIgnore so XML serialization carries the Points text rather than the
            /// geometry object.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public IGeometry Geometry
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Reparses only on first use or after Points changed; otherwise the cached
                    // instance is returned.
                    if (_geom == null || _bDirty)
                    {
                        string[] strPoints = (_strPoints ?? "").Split(' ');
                        // Integer division drops leftover tokens: "1 2 3 4 5 6 7" has seven
                        // tokens, giving two coordinates (1,2,3) and (4,5,6), and the 7 is
                        // ignored.
                        Coordinate[] coords = new Coordinate[strPoints.Length / 3];
                        for (int i = 0; i < strPoints.Length / 3; i++)
                        {
                            // Tokens are read in groups of three as X, Y, Z; for "0 0 5 10 0 5"
                            // this gives (0,0,5) and (10,0,5).
                            coords[i] = new CoordinateZ(Convert.ToDouble(strPoints[i * 3], CultureInfo.InvariantCulture), Convert.ToDouble(strPoints[i * 3 + 1], CultureInfo.InvariantCulture), Convert.ToDouble(strPoints[i * 3 + 2], CultureInfo.InvariantCulture));
                        }
                        // A NetTopologySuite LineString accepts zero or at least two coordinates,
                        // so a single triple gives an empty line.
                        _geom = coords.Length == 1 ? NetTopologySuite.Geometries.LineString.Empty : new NetTopologySuite.Geometries.LineString(coords);
                        _bDirty = false;
                    }

                    return _geom;
                }
                // Assigned values are discarded; the geometry can only change through Points.
                [MethodImpl(MethodImplOptions.NoInlining)] set
                {
                    return;
                }
            }

            public string Points
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _strPoints; }
                [MethodImpl(MethodImplOptions.NoInlining)] set
                {
                    _strPoints = value;
                    // Only marks the cache stale; parsing is deferred to the next Geometry read,
                    // so malformed text surfaces there rather than here.
                    _bDirty = true;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProfileWrapper()
            {
                // The cache starts stale; the first Geometry read parses whatever Points holds
                // then. Visible and Caption keep their defaults, false and null.
                _bDirty = true;
                Active = false;
                Position = 0.0f;
                HeightOffset = 1f;
                Depth = 1f;
                Orientation = 0;
            }
        }

        #endregion
    }
}
