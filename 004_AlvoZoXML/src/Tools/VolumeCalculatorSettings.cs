/*
 * Stores the volume calculator's settings: a list of calculations, each with a hull file name,
 * volume, caption, visibility, colour and in-memory geometry, plus shared category properties and
 * a map marker size. Both constructors set the same defaults, and the list and category properties
 * are created on demand when read while unset, so a reader never receives null from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using GeoAPI.Geometries;
using AlvoZo.XML.Properties;
using BaseRes = AlvoZo.XML.Properties.Resources;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Serialization;
using NetTopologySuite.Geometries;
using AlvoZo.XML.Projects;
using Point = NetTopologySuite.Geometries.Point;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class VolumeCalculatorSettings : ToolSettings
    {
        #region Constructors

        public VolumeCalculatorSettings()
        {
            Calculations = new List<CalculationWrapper>();
            MapMarkerSize = 4.0f;
            // The hulls' folder beside the project file: the tool deletes every file in it that no
            // calculation names ("." was the project's own folder, its model and projects deleted).
            DataPath = "VolumeCalculatorSettings";
        }

        public VolumeCalculatorSettings(string strClassName)
            : base(strClassName)
        {
            Calculations = new List<CalculationWrapper>();
            MapMarkerSize = 4.0f;
            DataPath = "VolumeCalculatorSettings";
        }

        #endregion Constructors

        public List<CalculationWrapper> Calculations
        {
            // A null assignment, for example from a deserializer, is replaced by a fresh empty
            // list on the next read.
            get => _listCalculations ?? (_listCalculations = new List<CalculationWrapper>());
            set => _listCalculations = value;
        }

        public ObjectCategoryProperties ObjectCategoryProperties
        {
            get
            {
                if(_objectCategoryProperties == null)
                {
                    _objectCategoryProperties = new ObjectCategoryProperties(BaseRes.strUnnamed);
                }
                return _objectCategoryProperties;
            }
            set
            {
                // Null is ignored, so the current category is kept; the getter lazily creates one
                // named with the localized unnamed string.
                if(value != null)
                {
                    _objectCategoryProperties = value;
                }
            }
        }

        public float MapMarkerSize { get; set; }

        #region Sub elements

        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<CalculationWrapper>))]
        public class CalculationWrapper : IMapFeature
        {
            #region Properties

            public string HullFilename { get; set; }
            public double Volume { get; set; }
            public string Caption { get; set; }
            public bool Visible { get; set; }
            /// <summary>
            /// Colour is stored as four integer channels; the constructor default is red 200, green
            /// 0, blue 0 and alpha 180, a partly transparent red.
            /// </summary>
            public int ColorRed   { get; set; }
            public int ColorGreen { get; set; }
            public int ColorBlue  { get; set; }
            public int ColorAlpha { get; set; }
            /// <summary>
            /// Excluded from XML serialization, so after loading, the geometry stays the
            /// Point.Empty set by the constructor until code assigns another.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public IGeometry Geometry { get; set; }

            #endregion Properties

            #region Constructors

            public CalculationWrapper()
            {
                Visible = true;
                Caption = BaseRes.strUnnamed;
                ColorRed = 200;
                ColorAlpha = 180;
                Geometry = Point.Empty;
            }

            #endregion Constructors
        }

        #endregion Sub elements

        #region Declarations

        private ObjectCategoryProperties _objectCategoryProperties;

        private List<CalculationWrapper> _listCalculations;

        #endregion Declarations
    }
}
