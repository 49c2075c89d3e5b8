/*
 * Declares the settings an implementing class must expose: source, credentials, type and version,
 * 2D and 3D visibility switches, scales and visibility limits, height offsets, point, line and
 * polygon styles, an RGBA colour, the attributes used for id, label, height, scale, colour, action
 * and symbol, and the field definitions. It holds no logic, so all storage and checks live in the
 * implementing classes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

namespace AlvoZo.XML.Tools
{
    public interface IDataSettingsShared
    {
        string Title { get; set; }

		string Name { get; set; }

        string Source { get; set; }

        /// <summary>
        /// gets or sets the resolved data source path.
        /// May be overwritten anytime. Is not intended to be serialized.
        /// </summary>
        [XmlIgnore]
        string SourceAbs { get; set; }

        int Type { get; set; }

        /// <summary>
        /// describes a wfs versioning conflict.
        /// Server and client use incompatible versions.
        /// </summary>
        int Version { get; set; }

        string Username { get; set; }

        string Password { get; set; }

        bool Visible2D { get; set; }

        bool TooltipVisible2D { get; set; }

        bool Visible3D { get; set; }

        bool GeometryVisible { get; set; }

        bool LabelsVisible { get; set; }

        bool LabelsVisible2D { get; set; }

        bool MeasureVisible { get; set; }

        bool TooltipVisible { get; set; }

        bool ImageSymbolVisible { get; set; }

        float Scale { get; set; }

        float MapScale { get; set; }

        double HeightOffset { get; set; }

        bool HeightOffsetRelativeToTerrain { get; set; }

        bool HeightOffsetRelativeToPanoramaOnly { get; set; }

        bool CreatePlanarFeatures { get; set; }

        int PointStyle { get; set; }

        int LineStyle { get; set; }

        int PolygonStyle { get; set; }

        /// <summary>
        /// The four colour parts are plain ints, and the interface sets no range on them.
        /// </summary>
        int ColorRed { get; set; }

        int ColorGreen { get; set; }

        int ColorBlue { get; set; }

        int ColorAlpha { get; set; }

        bool Selectable { get; set; }

        string Symbol { get; set; }

        float MaxVisible { get; set; }

        float MinVisible { get; set; }

        string IdAttribute { get; set; }

        string LabelAttribute { get; set; }

        string HeightAttribute { get; set; }

        string ScaleAttribute { get; set; }

        string ColorAttribute { get; set; }

        string ActionAttribute { get; set; }

        string SymbolAttribute { get; set; }

        /// <summary>
        /// A Dictionary holds one colour per string key, and assigning an existing key replaces its
        /// colour.
        /// </summary>
        Dictionary<string, Color> AttributeColorMappings { get; set; }

        Dictionary<string, VectorDataSettings.FieldWrapper> Fields { get; set; }

        /// <summary>
        /// Getter only, so callers cannot replace the list through the interface. XmlIgnore on an
        /// interface member is not inherited, so an implementing property needs its own XmlIgnore
        /// for XmlSerializer to skip it.
        /// </summary>
        [XmlIgnore]
        List<VectorDataSettings.FieldWrapper> FieldList { get; }

        int EditFormColumnCount { get; set; }

        bool ShowMeasureAttribute { get; set; }

        bool ShowTimestampAttribute { get; set; }
        
        /// <summary>
        /// Every class already inherits ToString from object, so implementers satisfy this member
        /// without writing one.
        /// </summary>
        string ToString();
    }
}
