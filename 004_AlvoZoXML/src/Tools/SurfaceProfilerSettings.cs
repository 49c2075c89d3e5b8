using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Serialization;
using AlvoZo.XML.Interfaces;
using System.Xml.Serialization;

namespace AlvoZo.XML.Tools
{
	/// <summary>
	/// Class SurfaceProfilerSettings.
	/// Implements <see cref="AlvoZo.XML.Tools.ToolSettings" />
	/// </summary>
	/// <seealso cref="AlvoZo.XML.Tools.ToolSettings" />
	[Serializable]
    public class SurfaceProfilerSettings : ToolSettings
    {
        #region Profile wrapper class

        /// <summary>
        /// Class ProfileWrapper.
        /// Implements the <see cref="AlvoZo.XML.Interfaces.IMapFeature" />
        /// </summary>
        /// <seealso cref="AlvoZo.XML.Interfaces.IMapFeature" />
        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<ProfileWrapper>))]
        public class ProfileWrapper : IMapFeature
        {
            private bool _visible;
            private string _caption;
            private int _colorR;
            private int _colorG;
            private int _colorB;
            private int _colorA;
            private string _profileFilename;
            private int _measurementIndex;
            private List<PointWrapper> _points;
            private IGeometry _geom;

            /// <summary>
            /// Gets or sets the visible.
            /// </summary>
            /// <value>The visible.</value>
            public bool Visible { [MethodImpl(MethodImplOptions.NoInlining)] get => _visible; [MethodImpl(MethodImplOptions.NoInlining)] set => _visible = value; }

            /// <summary>
            /// Gets or sets the caption.
            /// </summary>
            /// <value>The caption.</value>
            public string Caption { [MethodImpl(MethodImplOptions.NoInlining)] get => _caption; [MethodImpl(MethodImplOptions.NoInlining)] set => _caption = value; }

            /// <summary>
            /// Gets or sets the color red.
            /// </summary>
            /// <value>The color red.</value>
            public int ColorRed { [MethodImpl(MethodImplOptions.NoInlining)] get => _colorR; [MethodImpl(MethodImplOptions.NoInlining)] set => _colorR = value; }

            /// <summary>
            /// Gets or sets the color green.
            /// </summary>
            /// <value>The color green.</value>
            public int ColorGreen { [MethodImpl(MethodImplOptions.NoInlining)] get => _colorG; [MethodImpl(MethodImplOptions.NoInlining)] set => _colorG = value; }

            /// <summary>
            /// Gets or sets the color blue.
            /// </summary>
            /// <value>The color blue.</value>
            public int ColorBlue { [MethodImpl(MethodImplOptions.NoInlining)] get => _colorB; [MethodImpl(MethodImplOptions.NoInlining)] set => _colorB = value; }

            /// <summary>
            /// Gets or sets the color alpha.
            /// </summary>
            /// <value>The color alpha.</value>
            public int ColorAlpha { [MethodImpl(MethodImplOptions.NoInlining)] get => _colorA; [MethodImpl(MethodImplOptions.NoInlining)] set => _colorA = value; }

            /// <summary>
            /// Gets or sets the geometry.
            /// </summary>
            /// <value>The geometry.</value>
            [XmlIgnore]
            public IGeometry Geometry
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get
                {
                    // The line is built once from Points and cached, so later changes to Points
                    // are not shown until _geom is cleared, and nothing here clears it.
                    if (_geom == null)
                    {
                        // Points are copied in list order, so the line follows the order the
                        // profile points were added; three points give a line with two segments.
                        var coord = new List<Coordinate>();
                        foreach (var p in Points ?? new List<PointWrapper>())
                        {
                            // Z is carried into the coordinate so the profile line keeps its
                            // height values.
                            Coordinate c = new CoordinateZ(p.X, p.Y, p.Z);
                            coord.Add(c);
                        }
                        _geom = coord.Count == 1 ? LineString.Empty : new LineString(coord.ToArray());
                    }
                    // Never returns null: a missing or empty point list still yields a LineString,
                    // so callers can use the result without a null check.
                    return _geom ?? LineString.Empty;
                }
                // Assignments are ignored; the geometry is always derived from Points.
                [MethodImpl(MethodImplOptions.NoInlining)] set
                {
                }
            }

            /// <summary>
            /// Gets or sets the profile filename.
            /// </summary>
            /// <value>The profile filename.</value>
            public string ProfileFilename { [MethodImpl(MethodImplOptions.NoInlining)] get => _profileFilename; [MethodImpl(MethodImplOptions.NoInlining)] set => _profileFilename = value; }

            /// <summary>
            /// Gets or sets the measurement index.
            /// </summary>
            /// <value>The measurement index.</value>
            [XmlIgnore]
            public int MeasurementIndex { [MethodImpl(MethodImplOptions.NoInlining)] get => _measurementIndex; [MethodImpl(MethodImplOptions.NoInlining)] set => _measurementIndex = value; }

            /// <summary>
            /// Gets or sets the points.
            /// </summary>
            /// <value>The points.</value>
            public List<PointWrapper> Points { [MethodImpl(MethodImplOptions.NoInlining)] get => _points;  [MethodImpl(MethodImplOptions.NoInlining)] set => _points = value; }

            /// <summary>
            /// Initializes a new instance of the <see cref="ProfileWrapper" /> class.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProfileWrapper()
            {
                // -1 marks a profile that is not linked to a measurement yet; the index is not
                // saved to XML, so loaded profiles return to -1.
                MeasurementIndex = -1;
                // Starts empty so Geometry can enumerate Points without a null check.
                Points = new List<PointWrapper>();
                // Default colour is opaque red (220, 0, 0, 255).
                ColorRed = 220;
                ColorGreen = 0;
                ColorBlue = 0;
                ColorAlpha = 255;
            }
        }
        
        /// <summary>
        /// Class PointWrapper.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<PointWrapper>))]
        public class PointWrapper
        {
            private string _caption;
            private double _x;
            private double _y;
            private double _z;
            /// <summary>
            /// Runtime index only; marked XmlIgnore, so it is not kept in project files.
            /// </summary>
            private int _idx;

            /// <summary>
            /// Gets or sets the caption.
            /// </summary>
            /// <value>The caption.</value>
            public string Caption { [MethodImpl(MethodImplOptions.NoInlining)] get => _caption; [MethodImpl(MethodImplOptions.NoInlining)] set => _caption = value; }

            /// <summary>
            /// Gets or sets the x.
            /// </summary>
            /// <value>The x.</value>
            public double X { [MethodImpl(MethodImplOptions.NoInlining)] get => _x; [MethodImpl(MethodImplOptions.NoInlining)] set => _x = value; }

            /// <summary>
            /// Gets or sets the y.
            /// </summary>
            /// <value>The y.</value>
            public double Y { [MethodImpl(MethodImplOptions.NoInlining)] get => _y; [MethodImpl(MethodImplOptions.NoInlining)] set => _y = value; }

            /// <summary>
            /// Gets or sets the z.
            /// </summary>
            /// <value>The z.</value>
            public double Z { [MethodImpl(MethodImplOptions.NoInlining)] get => _z; [MethodImpl(MethodImplOptions.NoInlining)] set => _z = value; }

            /// <summary>
            /// Gets or sets the index of the object.
            /// </summary>
            /// <value>The index of the object.</value>
            [XmlIgnore]
            public int ObjectIndex { [MethodImpl(MethodImplOptions.NoInlining)] get => _idx; [MethodImpl(MethodImplOptions.NoInlining)] set => _idx = value; }
        }

        #endregion Profile wrapper class

        private MeasurementCategoryProperties _measurementCategoryProperties;
        private ObjectCategoryProperties _objectCategoryProperties;
        private Dictionary<string, List<ProfileWrapper>> _dicProfiles;
        private List<ProfileWrapper> _listProfiles;

        /// <summary>
        /// Sets the categorized profiles; reading always yields null.
        /// </summary>
        /// <value>The categorized profiles.</value>
        public Dictionary<string, List<ProfileWrapper>> CategorizedProfiles { [MethodImpl(MethodImplOptions.NoInlining)] get => null; [MethodImpl(MethodImplOptions.NoInlining)] set => _dicProfiles = value; }

        /// <summary>
        /// Gets or sets the profile list.
        /// </summary>
        /// <value>The profile list.</value>
        public List<ProfileWrapper> ProfileList
        {
            // Reading this property can change state by folding in categorized profiles, so even a
            // read should be treated as a write.
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // A dictionary set through CategorizedProfiles is merged into the flat list the
                // first time the list is read, then dropped, so the merge happens only once per
                // assignment.
                if (_dicProfiles != null)
                {
                    // Profiles are appended after those already in the list, grouped by key in the
                    // order the dictionary returns them.
                    foreach (var kvp in _dicProfiles)
                        _listProfiles.AddRange(kvp.Value);
                    // Clearing the dictionary stops a second read from adding the same profiles
                    // again.
                    _dicProfiles = null;
                }
                return _listProfiles;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set => _listProfiles = value;
        }

        /// <summary>
        /// Gets or sets the measurement category properties.
        /// </summary>
        /// <value>The measurement category properties.</value>
        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // Created on first read so the category properties are never null, even when a
                // project file left them out.
                if (_measurementCategoryProperties == null)
                {
                    _measurementCategoryProperties = new MeasurementCategoryProperties(ToolSettings.StandardCategory);
                }
                return _measurementCategoryProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // Null is ignored, so an XML file lacking this element keeps the current or
                // default value.
                if (value != null)
                    _measurementCategoryProperties = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the object category properties.
        /// </summary>
        /// <value>The object category properties.</value>
        public ObjectCategoryProperties ObjectCategoryProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // Same lazy default as the measurement category: a standard category is supplied
                // when none is set.
                if (_objectCategoryProperties == null)
                {
                    _objectCategoryProperties = new ObjectCategoryProperties(ToolSettings.StandardCategory);
                }
                return _objectCategoryProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // Null assignments are dropped so the property always holds a usable object.
                if (value != null)
                    _objectCategoryProperties = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceProfilerSettings" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceProfilerSettings() : base()
        {
            // Both collections start empty so ProfileList can append into a list that exists, even
            // if only CategorizedProfiles is loaded.
            _dicProfiles = new Dictionary<string, List<ProfileWrapper>>();
            _listProfiles = new List<ProfileWrapper>();
            // New settings store their data under the standard category path until another path is
            // assigned.
            DataPath = ToolSettings.StandardCategory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceProfilerSettings" /> class.
        /// </summary>
        /// <param name="strClassName">Name of the string class.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceProfilerSettings(string strClassName) : base(strClassName)
        {
            _dicProfiles = new Dictionary<string, List<ProfileWrapper>>();
            _listProfiles = new List<ProfileWrapper>();
            DataPath = ToolSettings.StandardCategory;
        }
    }
}
