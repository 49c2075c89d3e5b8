/*
 * Holds the road-condition tool's settings: the workspace path, the user and a list of layer
 * descriptions, plus runtime lookups of streets, sections, parts and colors that XML serialization
 * skips. Each LayerWrapper names the attribute columns that have a special role; their
 * column-index fields start at -1. VectorLayerWrapper copies a LayerWrapper's public properties by
 * reflection into a VectorDataSettings.LayerWrapper, and WritePropertiesBackToParent copies them
 * back while keeping the parent's IdAttribute and LabelAttribute. Two settings objects count as
 * equal when their PathWorkspace and User match, whatever their layers hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using AlvoZo.XML.Serialization;
using Shared.Core.Common;

#pragma warning disable 612

namespace AlvoZo.XML.Tools
{
  /// <summary>
  /// Tool configuration for RoadCondition
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class RoadConditionSettings : ToolSettings
  {
    /// <summary>
    /// Settings for one layer: its source, visibility, styling and the columns that carry
    /// road-condition data.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(GenericTypeConverter<LayerWrapper>))]
    public class LayerWrapper : IDataSettingsShared
    {
      /// <summary>
      /// The parameterless constructor sets this to -1. It is a field, not a property, so the
      /// VectorLayerWrapper copies never carry it.
      /// </summary>
      [NonSerialized]
      public int LayerId;

      public string Title { get; set; }

      public string Name { get; set; }

      public string Source { get; set; }

      /// <summary>
      /// XmlIgnore keeps this out of the XML, so only Source is written.
      /// </summary>
      [XmlIgnore]
      public string SourceAbs { get; set; }

      /// <summary>
      /// Where a layer's features come from (Type): 0 its table in the workspace database, 1 a
      /// file the engine reads.
      /// </summary>
      public enum eType { Database = 0, File = 1 }

      /// <summary>
      /// Holds an eType value as a plain int, so nothing here rejects values other than 0 and 1.
      /// </summary>
      public int Type { get; set; }

      public int Version { get; set; }

      public bool Visible2D { get; set; }
      public bool Visible3D { get; set; }
      public bool GeometryVisible { get; set; }
      public bool LabelsVisible { get; set; }
      public bool LabelsVisible2D { get; set; }
      public bool MeasureVisible { get; set; }
      public bool TooltipVisible { get; set; }
      public bool ImageSymbolVisible { get; set; }

      /// <summary>
      /// Scale and MapScale both start at 1 from the constructor.
      /// </summary>
      public float Scale { get; set; }

      public float MapScale { get; set; }

      public double HeightOffset { get; set; }
      public bool HeightOffsetRelativeToTerrain { get; set; }
      public bool HeightOffsetRelativeToPanoramaOnly { get; set; }
      public bool CreatePlanarFeatures { get; set; }

      public int PointStyle { get; set; }
      public int LineStyle { get; set; }
      public int PolygonStyle { get; set; }

      public int ColorRed { get; set; }
      public int ColorGreen { get; set; }
      public int ColorBlue { get; set; }
      public int ColorAlpha { get; set; }

      public bool Selectable { get; set; }
      public bool UseStringQuery { get; set; }

      public string Symbol { get; set; }

      /// <summary>
      /// The constructor sets MinVisible to 0 and MaxVisible to 100000000.
      /// </summary>
      public float MaxVisible { get; set; }
      public float MinVisible { get; set; }

      public string IdAttribute { get; set; }
      public string StreetKeyAttribute { get; set; }
      public string StreetNameAttribute { get; set; }
      public string StreetSectionAttribute { get; set; }
      public string ColorAttribute { get; set; }
      public string OldConditionAttribute { get; set; }
      public string RenovatedAttribute { get; set; }

      /// <summary>
      /// Each column index starts at -1 from the constructor and is neither serialized nor copied
      /// to or from VectorLayerWrapper, so after loading or copying it is -1 until code assigns it.
      /// </summary>
      [NonSerialized]
      [XmlIgnore]public int IdAttributeColumnIndex;
      [NonSerialized]
      [XmlIgnore]public int StreetKeyAttributeColumnIndex;
      [NonSerialized]
      [XmlIgnore]public int StreetNameAttributeColumnIndex;
      [NonSerialized]
      [XmlIgnore]public int StreetSectionAttributeColumnIndex;
      [NonSerialized]
      [XmlIgnore]public int ColorAttributeColumnIndex;
      [NonSerialized]
      [XmlIgnore]public int OldConditionAttributeColumnIndex;
      [NonSerialized]
      [XmlIgnore]public int RenovatedAttributeColumnIndex;

      #region Fields

      /// <summary>
      /// alle Felder in Tabelle
      /// </summary>
      public Dictionary<string, VectorDataSettings.FieldWrapper> Fields
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          // The dictionary is created on first read, so the getter never returns null; after the
          // setter is given null, the next read supplies a new empty dictionary.
          if (_dicFields == null)
          {
            _dicFields = new Dictionary<string, VectorDataSettings.FieldWrapper>();
          }
          return _dicFields;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _dicFields = value; }
      }
      private Dictionary<string, VectorDataSettings.FieldWrapper> _dicFields;

      /// <summary>
      /// alle Felder in Tabelle, in konvertiert in Liste
      /// </summary>
      [XmlIgnore]
      public List<VectorDataSettings.FieldWrapper> FieldList
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          // Builds a new list on every call, in the dictionary's enumeration order. Any field
          // whose Index is negative is given Fields.Count on the stored FieldWrapper itself. With
          // 3 fields, one of them at -1, that field's Index becomes 3; two fields at -1 would both
          // become 3.
          List<VectorDataSettings.FieldWrapper> result = new List<VectorDataSettings.FieldWrapper>();
          foreach (var @field in Fields)
          {
            if (@field.Value.Index < 0)
            {
              @field.Value.Index = Fields.Count;
            }
            result.Add(@field.Value);
          }
          return result;
        }
      }
      #endregion Fields

      #region LayerOptions

      public string Username { get; set; }
      public string Password { get; set; }

      public bool TooltipVisible2D { get; set; }

      public string LabelAttribute { get; set; }

      public string HeightAttribute { get; set; }
      public string ScaleAttribute { get; set; }
      public string ActionAttribute { get; set; }
      public string SymbolAttribute { get; set; }

      #endregion LayerOptions

      #region Mappings

      /// <summary>
      /// The constructor starts this as an empty dictionary; the setter accepts null.
      /// </summary>
      public Dictionary<string, Color> AttributeColorMappings { get; set; }
      #endregion Mappings

      #region EditingOptions

      public int EditFormColumnCount { get; set; }
      public bool ShowMeasureAttribute { get; set; }
      public bool ShowTimestampAttribute { get; set; }

      #endregion EditingOptions

      [MethodImpl(MethodImplOptions.NoInlining)]
      public LayerWrapper()
      {
        // -1 in the id and column indices stands for "not set". Visible2D is the only visibility
        // flag turned on; the other flags keep false.
        LayerId = -1;
        IdAttributeColumnIndex = -1;
        StreetKeyAttributeColumnIndex = -1;
        StreetNameAttributeColumnIndex = -1;
        StreetSectionAttributeColumnIndex = -1;
        ColorAttributeColumnIndex = -1;
        OldConditionAttributeColumnIndex = -1;
        RenovatedAttributeColumnIndex = -1;
        Visible2D = true;
        Scale = 1f;
        MapScale = 1f;
        MinVisible = 0f;
        MaxVisible = 100000000f;
        EditFormColumnCount = 2;
        ShowTimestampAttribute = true;
        ShowMeasureAttribute = true;
        AttributeColorMappings = new Dictionary<string, Color>();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public LayerWrapper(string strName)
        : this()
      {
        // Title and Name both take the given name.
        Title = Name = strName;
      }

      /// <summary>
      /// returns if a column is assigned for a special purpose
      /// </summary>
      /// <param name="column">column name</param>
      /// <returns>true if column is a special column</returns>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool IsSpecialAttribute(string column)
      {
        // Uses string ==, which is ordinal and case-sensitive. A null column matches any special
        // attribute that is still null, so IsSpecialAttribute(null) returns true while any of the
        // seven is unset.
        if (column == IdAttribute || column == StreetKeyAttribute || column == StreetNameAttribute || column == StreetSectionAttribute
          || column == ColorAttribute || column == OldConditionAttribute || column == RenovatedAttribute)
        {
          return true;
        }
        return false;
      }

      /// <summary>
      /// for listboxes
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
      {
        // Returns null when Title is unset.
        return Title;
      }
    }

    /// <summary>
    /// Mirror-class from VectorDataSettings.LayerWrapper to handle both derive from IDataSettingsShared...
    /// </summary>
    public class VectorLayerWrapper : VectorDataSettings.LayerWrapper
    {
      /// <summary>
      /// reference to parent
      /// </summary>
      public readonly LayerWrapper Parent;

      /// <summary>
      /// Mirrors the parent: every property declared with the same name and a fitting type on
      /// both types is copied from it, the reverse of WritePropertiesBackToParent.
      /// </summary>
      public VectorLayerWrapper(LayerWrapper parent)
      {
        // Matches each public instance property of LayerWrapper by name against those of
        // VectorLayerWrapper, including the ones it inherits. A value is copied only when this
        // side can write, the parent side can read and the types fit. Values are assigned as they
        // are, so reference-type values such as dictionaries end up shared, not copied.
        Parent = parent;
        PropertyInfo[] piThis = typeof(RoadConditionSettings.VectorLayerWrapper).GetProperties(BindingFlags.Instance | BindingFlags.Public);
        foreach (PropertyInfo infoParent in typeof(RoadConditionSettings.LayerWrapper).GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
          foreach (PropertyInfo info in piThis)
          {
            if (info.Name == infoParent.Name && info.CanWrite && infoParent.CanRead && info.PropertyType.IsAssignableFrom(infoParent.PropertyType))
            {
              info.SetValue(this, infoParent.GetValue(parent, null), null);
            }
          }
        }
      }

      /// <summary>
      /// writes back all changes to parent
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void WritePropertiesBackToParent()
      {
        // IdAttribute and LabelAttribute are read before the copy and written back after it, so
        // the parent keeps its own values for these two whatever the copy assigns.
        string idAttribute = Parent.IdAttribute;
        string labelAttribute = Parent.LabelAttribute;
        // Non-public properties are included here, unlike the constructor, which reads only public
        // ones.
        PropertyInfo[] piPars = typeof(RoadConditionSettings.LayerWrapper).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        PropertyInfo[] piThis = typeof(RoadConditionSettings.VectorLayerWrapper).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        Dictionary<string, PropertyInfo> dicPars = new Dictionary<string, PropertyInfo>();
        foreach (PropertyInfo info in piPars)
        {
          dicPars.Add(info.Name, info);
        }
        foreach (PropertyInfo info in piThis)
        {
          // Only the name and the parent's CanWrite are checked here. There is no type check as in
          // the constructor, so a value whose type the parent property cannot take makes SetValue
          // throw.
          if (dicPars.TryGetValue(info.Name, out PropertyInfo infoParent))
          {
            object value = info.GetValue(this, null);
            if (infoParent.CanWrite)
            {
              infoParent.SetValue(Parent, value, null);
            }
          }
        }
        Parent.IdAttribute = idAttribute;
        Parent.LabelAttribute = labelAttribute;
      }
    }

    /// <summary>
    /// GetShapePath combines these two below PathWorkspace.
    /// </summary>
    public const string ShapePath = "Shape";
    public const string ShapeFilename = "do_not_replace_this.shp";

    public const string Filename = "config.xml";

    public const string ScreenshotDirectory = "Screenshots";

    public const string PatternDirectory = "ConditionPattern";

    public string PathWorkspace { get; set; }

    public string User { get; set; }

    /// <summary>
    /// Gets or sets a list of LayerWrapper instances
    /// </summary>
    public List<RoadConditionSettings.LayerWrapper> Layers
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _layers ?? (_layers = new List<LayerWrapper>()); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _layers = value; }
    }
    private List<LayerWrapper> _layers;
    
    /// <summary>
    /// These lookups are neither serialized nor created in this class. GetSectionSnapshot reads
    /// _dicStreetSections, so it must be assigned before that call.
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    public Dictionary<Pair<Street, string>, StreetSection> _dicStreetSections;
    [NonSerialized]
    [XmlIgnore]
    public Dictionary<string, Color> _dicColors;
    [NonSerialized]
    [XmlIgnore]
    public Dictionary<int, StreetPart> _dicStreetParts;
    [NonSerialized]
    [XmlIgnore]
    public Dictionary<string, Street> _dicStreets;
    [NonSerialized]
    [XmlIgnore]
    private string _strPathConfig;

    /// <summary>
    /// selected Database-Layer-format:
    /// -1  - new Layer
    /// -2  - Layer from ShapeFile
    /// </summary>
    public int SelectedDBLayerFormatIdx { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RoadConditionSettings()
    {
      // The workspace defaults to a path two levels above the working directory.
      // SelectedDBLayerFormatIdx starts at -1, the new-layer choice.
      DataPath = @"..\..\Workspace";
      SelectedDBLayerFormatIdx = -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RoadConditionSettings(string strClassName)
        : base(strClassName)
    {
      DataPath = @"..\..\Workspace";
      SelectedDBLayerFormatIdx = -1;
    }

    /// <summary>
    /// deep clone: returns cloned value of each child, child has to implement ICloneable
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<StreetSection> GetSectionSnapshot()
    {
      // Throws NullReferenceException while _dicStreetSections is null. The list follows the
      // dictionary's value order, and each entry is a separate clone, so changes to the snapshot
      // leave the dictionary untouched.
      List<StreetSection> result = new List<StreetSection>(_dicStreetSections.Count);
      foreach (StreetSection roadSection in _dicStreetSections.Values)
      {
        result.Add(roadSection.Clone());
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      // Any other type, or null, turns into null through the as-cast, and Equals then returns
      // false.
      return Equals(obj as RoadConditionSettings);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(RoadConditionSettings other)
    {
      if (other is null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // The two-argument Equals is the static object.Equals, so two nulls count as equal and
      // strings compare ordinally. Layers and all other settings are ignored.
      return Equals(other.PathWorkspace, PathWorkspace) && Equals(other.User, User);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      unchecked
      {
        // Uses the same two values as Equals, so equal objects hash alike; a null counts as 0, and
        // unchecked lets the multiplication wrap instead of throwing.
        return ((PathWorkspace != null ? PathWorkspace.GetHashCode() : 0) * 397) ^ (User != null ? User.GetHashCode() : 0);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(RoadConditionSettings left, RoadConditionSettings right)
    {
      // Static object.Equals returns true when both sides are null, false when only one is, and
      // otherwise calls the Equals override.
      return Equals(left, right);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(RoadConditionSettings left, RoadConditionSettings right)
    {
      return !Equals(left, right);
    }


    /// <summary>
    /// Converts a generic property from one object to another object of different type
    /// </summary>
    /// <param name="original">input</param>
    /// <param name="propertyExcludeList">list of excluded property-names</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static C cloneObject<O, C>(O original, List<string> propertyExcludeList)
    {
      // C must have a parameterless constructor and must be O or derive from O, because O's
      // property infos are also invoked on target. Public and non-public instance properties are
      // visited, except those named in propertyExcludeList, which may be null.
      C target = Activator.CreateInstance<C>();
      PropertyInfo[] piOriginal = typeof(O).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      foreach (PropertyInfo piOrg in piOriginal)
      {
        if ((propertyExcludeList != null) && (propertyExcludeList.Contains(piOrg.Name)))
          continue;
        object targDefVal = piOrg.GetValue(target, null);
        object orgVal = piOrg.GetValue(original, null);
        // == on object compares references, so a property is skipped only when both objects hold
        // the same reference. Boxed value types never match and are always written, which throws
        // for a read-only property.
        if (targDefVal == orgVal)
        {
          continue;
        }

        piOrg.SetValue(target, orgVal, null);
      }
      return target;
    }

    /// <summary>
    /// returns the shapefile path
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetShapePath()
    {
      // Path.Combine throws on a null PathWorkspace. With "ws" the result is
      // ws\Shape\do_not_replace_this.shp on Windows.
      return Path.Combine(Path.Combine(PathWorkspace, ShapePath), ShapeFilename);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Save()
    {
    }
  }
}
