using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using AlvoZo.XML.Projects;

namespace AlvoZo.XML.Tools
{
    /// <summary>
    /// Class TerrainLevelSettings.
    /// Implements the <see cref="AlvoZo.XML.Tools.ToolSettings" />
    /// </summary>
    /// <seealso cref="AlvoZo.XML.Tools.ToolSettings" />
    [Serializable]
    public class TerrainLevelSettings : ToolSettings
    {
        private float _markerSize;
        private Color _color;
        private MeasurementCategoryProperties _measurementCategoryProperties;

        /// <summary>
        /// Gets or sets the size of the map marker.
        /// </summary>
        /// <value>The size of the map marker.</value>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float MapMarkerSize { get { return _markerSize; } set { _markerSize = value; } }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color Color { get { return _color; } set { _color = value; } }

        /// <summary>
        /// Gets or sets the measurement category properties.
        /// </summary>
        /// <value>The measurement category properties.</value>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            get
            {
                // Created on first read so a settings object loaded without this element still has
                // a standard category.
                if (_measurementCategoryProperties == null)
                {
                    _measurementCategoryProperties = new MeasurementCategoryProperties(ToolSettings.StandardCategory);
                }
                return _measurementCategoryProperties;
            }
            set
            {
                // Null is ignored so the property never goes back to null after it is set.
                if (value != null)
                    _measurementCategoryProperties = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerrainLevelSettings" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TerrainLevelSettings() : base()
        {
            // Default marker of size 4, drawn in yellow.
            MapMarkerSize = 4;
            Color = Color.Yellow;
            // The data path starts at the standard category; the named constructor sets the same
            // defaults.
            DataPath = ToolSettings.StandardCategory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerrainLevelSettings" /> class.
        /// </summary>
        /// <param name="strClassName">Name of the string class.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TerrainLevelSettings(string strClassName) : base(strClassName)
		{
			MapMarkerSize = 4;
            Color = Color.Yellow;
			DataPath = ToolSettings.StandardCategory;
        }
        
    }
}
