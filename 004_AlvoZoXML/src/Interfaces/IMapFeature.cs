using System.Windows;
using GeoAPI.Geometries;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Tools;

namespace AlvoZo.XML.Interfaces
{
    /// <summary>
    /// A map feature carries a caption, visibility, a colour as four int channels, and its
    /// geometry.
    /// </summary>
    public interface IMapFeature
    {
        /// <summary>
        /// name of the element, rendered as caption in layer tree
        /// </summary>
        string Caption { get; set; }

        bool Visible { get; set; }

        /// <summary>
        /// The colour is held as separate int channels, matching the layer colour fields in
        /// IDataSettingsShared.
        /// </summary>
        int ColorRed { get; set; }

        int ColorGreen { get; set; }

        int ColorBlue { get; set; }

        int ColorAlpha { get; set; }

        /// <summary>
        /// the spatial part of the data
        /// </summary>
        IGeometry Geometry { get; set; }

    }
}
