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
        public float MapMarkerSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return _markerSize; } [MethodImpl(MethodImplOptions.NoInlining)] set { _markerSize = value; } }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color { [MethodImpl(MethodImplOptions.NoInlining)] get { return _color; } [MethodImpl(MethodImplOptions.NoInlining)] set { _color = value; } }

        /// <summary>
        /// Gets or sets the measurement category properties.
        /// </summary>
        /// <value>The measurement category properties.</value>
        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // Created on first read so a settings object loaded without this element still has
                // a standard category.
                if (_measurementCategoryProperties == null)
                {
                    _measurementCategoryProperties = new MeasurementCategoryProperties(ToolSettings.StandardCategory);
                }
                return _measurementCategoryProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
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
