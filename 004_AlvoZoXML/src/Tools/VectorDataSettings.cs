/*
 * Holds the settings of a vector-data tool: tool-wide defaults plus a list of per-layer records.
 * VectorDataSettings extends ToolSettings and owns a list of LayerWrapper. Each LayerWrapper
 * carries display, label and editing options and a dictionary of FieldWrapper entries keyed by
 * field name. The lazily created properties (Layers, Fields, TextOptions and both
 * MeasurementCategoryProperties) build an empty or default object on first read when unset, so
 * they never return null. Layers compare and hash by their Source string alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using AlvoZo.NET;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Serialization;
using Shared.Assembly;
using System.Runtime.CompilerServices;

namespace AlvoZo.XML.Tools
{

    [Serializable]
    public class VectorDataSettings : ToolSettings
    {
        /// <summary>
        /// Backing list for Layers; it may become null through the setter, and the getter then
        /// replaces it with an empty list.
        /// </summary>
        private List<LayerWrapper> _layers;
        private AlvoZo.XML.Projects.MeasurementCategoryProperties _measurementCategoryProperties;

        public List<LayerWrapper> Layers
        {
            get
            {
                // The null-coalescing assignment stores the new list, so later reads and additions
                // go to the same instance.
                return this._layers ?? (this._layers = new List<LayerWrapper>());
            }
            set
            {
                this._layers = value;
            }
        }

        public bool NewObjectCaptionInputRequest { get; set; }

        public int SelectedDBLayerFormatIdx { get; set; }

        public double OffsetPointOffset { get; set; }

        public bool MoveIdenticalPoints { get; set; }

        public float MinObjectRadius { get; set; }

        public float MaxObjectRadius { get; set; }

        /// <summary>
        /// Created on first read from the resource string passed to its constructor.
        /// </summary>
        public MeasurementCategoryProperties MeasurementCategoryProperties
        {
            get
            {
                if (this._measurementCategoryProperties == null)
                    this._measurementCategoryProperties = new MeasurementCategoryProperties(AlvoZo.NET.Properties.Resources.Custom);
                return this._measurementCategoryProperties;
            }
            set
            {
                // A null assignment is ignored and the previous object is kept, so this getter
                // never returns null once it has run. LayerWrapper's setter, by contrast, accepts
                // null.
                if (value == null)
                    return;
                this._measurementCategoryProperties = value;
            }
        }

        /// <summary>
        /// The two constructors set the same defaults; a change to one should be mirrored in the
        /// other so both paths agree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VectorDataSettings()
        {
            this._layers = new List<LayerWrapper>();
            this.NewObjectCaptionInputRequest = true;
            // Starts at -1 rather than the int default of 0.
            this.SelectedDBLayerFormatIdx = -1;
            // Starting values: OffsetPointOffset 0.5, and an object radius range of 0.05 to 0.5
            // with the minimum below the maximum. LayerWrapper repeats these as its own per-layer
            // defaults.
            this.OffsetPointOffset = 0.5;
            this.MinObjectRadius = 0.05f;
            this.MaxObjectRadius = 0.5f;
            // DataPath belongs to the base class and is taken from a resource string.
            this.DataPath = AlvoZo.NET.Properties.Resources.GM_vectordata;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VectorDataSettings(string strClassName)
          : base(strClassName)
        {
            this._layers = new List<LayerWrapper>();
            this.NewObjectCaptionInputRequest = true;
            this.SelectedDBLayerFormatIdx = -1;
            this.OffsetPointOffset = 0.5;
            this.MinObjectRadius = 0.05f;
            this.MaxObjectRadius = 0.5f;
            this.DataPath = AlvoZo.NET.Properties.Resources.GM_vectordata;
        }

        /// <summary>
        /// The values of LayerWrapper.Type, the engine's feature source types: a layer in a local
        /// database file (reached through its database connection); the others are web layers.
        /// </summary>
        public static class VectorType
        {
            /// <summary>
            /// Shapefile is the only value declared here and takes the engine's FST_SPATIALITE
            /// constant, so it compares equal to that value in LayerWrapper.Type.
            /// </summary>
            public const int Shapefile = AlvoZo.NET.AlvoZoNET.FST_SPATIALITE;
        }

        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<LayerWrapper>))]
        public class LayerWrapper : IDataSettingsShared
        {
            /// <summary>
            /// Backing dictionary for Fields; it is keyed by field name and created on first read.
            /// </summary>
            private Dictionary<string, FieldWrapper> _dicFields;
            private AlvoZo.XML.Projects.MeasurementCategoryProperties _measurementCategoryProperties;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LayerWrapper()
            {
                this.Visible2D = true;
                this.Scale = 1f;
                this.MapScale = 1f;
                this.MinVisible = 0.0f;
                // The visibility range defaults to 0 through 1E+08, so a new layer is not limited
                // by these bounds until they are narrowed.
                this.MaxVisible = 1E+08f;
                this.EditFormColumnCount = 2;
                this.ShowTimestampAttribute = true;
                this.ShowMeasureAttribute = true;
                this.NewObjectCaptionInputRequest = true;
                this.OffsetPointOffset = 0.5;
                this.MinObjectRadius = 0.05f;
                this.MaxObjectRadius = 0.5f;
                this.SnapToLineCenter = true;
                this.ShowPlaneMarker = false;
                this.PlaneMarkerRadius = 0.2f;
                // Rectangle.Empty means no window region has been recorded yet.
                this.LastWindowRegion = Rectangle.Empty;
                // Each layer gets its own dictionary and list here, so layers never share these
                // collections by default. Both properties stay null if later assigned null,
                // because neither has a lazy getter.
                this.AttributeColorMappings = new Dictionary<string, Color>();
                // Nine integer codes are allowed by default, in the order listed.
                this.AllowedFeatureTypes = new List<int>()
        {
          8,
          9,
          10,
          12,
          6,
          5,
          2,
          14,
          13
        };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LayerWrapper(string strName)
              : this()
            {
                // Title and Name both start as the given name. With the parameterless constructor
                // they stay null.
                this.Title = this.Name = strName;
            }

            public string Title { get; set; }

            public string Name { get; set; }

            public string Source { get; set; }

            /// <summary>
            /// XmlSerializer skips this property, so after loading from XML it is null until code
            /// assigns it.
            /// </summary>
            [XmlIgnore]
            public string SourceAbs { get; set; }

            public int Type { get; set; }

            public int Version { get; set; }

            public string Username { get; set; }

            public string Password { get; set; }

            public bool Visible2D { get; set; }

            public bool TooltipVisible2D { get; set; }

            public bool Visible3D { get; set; }

            public bool GeometryVisible { get; set; }

            public bool LabelsVisible { get; set; }

            public bool LabelsVisible2D { get; set; }

            public bool MeasureVisible { get; set; }

            public bool TooltipVisible { get; set; }

            public bool ImageSymbolVisible { get; set; }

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

            public string Symbol { get; set; }

            public float MaxVisible { get; set; }

            public float MinVisible { get; set; }

            public string IdAttribute { get; set; }

            public string LabelAttribute { get; set; }

            public string HeightAttribute { get; set; }

            public string ScaleAttribute { get; set; }

            public string ColorAttribute { get; set; }

            public string ActionAttribute { get; set; }

            public string SymbolAttribute { get; set; }

            public Dictionary<string, Color> AttributeColorMappings { get; set; }

            public Dictionary<string, FieldWrapper> Fields
            {
                get
                {
                    if (this._dicFields == null)
                        this._dicFields = new Dictionary<string, FieldWrapper>();
                    return this._dicFields;
                }
                set
                {
                    this._dicFields = value;
                }
            }

            /// <summary>
            /// Computed on every read, and skipped by XmlSerializer because it is derived from
            /// Fields.
            /// </summary>
            [XmlIgnore]
            public List<FieldWrapper> FieldList
            {
                get
                {
                    // A new list is built on each call, in the dictionary's enumeration order; no
                    // sort by Index is applied here.
                    List<FieldWrapper> fieldWrapperList = new List<FieldWrapper>();
                    foreach (KeyValuePair<string, FieldWrapper> @field in this.Fields)
                    {
                        // A negative Index is overwritten on the stored FieldWrapper itself, so
                        // reading this property changes the data. For example, with three fields
                        // and one at Index -1, that field's Index becomes 3. Every negative field
                        // receives the same value, Fields.Count.
                        if (@field.Value.Index < 0)
                            @field.Value.Index = this.Fields.Count;
                        fieldWrapperList.Add(@field.Value);
                    }
                    return fieldWrapperList;
                }
            }

            public int EditFormColumnCount { get; set; }

            public bool ShowMeasureAttribute { get; set; }

            public bool ShowTimestampAttribute { get; set; }

            public Rectangle LastWindowRegion { get; set; }

            public bool NewObjectCaptionInputRequest { get; set; }

            public double OffsetPointOffset { get; set; }

            public float MinObjectRadius { get; set; }

            public float MaxObjectRadius { get; set; }

            /// <summary>
            /// Two layers are equal when their Source strings are equal. Title, Name and every
            /// other setting are ignored.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Equals(LayerWrapper other)
            {
                if (other == null)
                    return false;
                if (object.ReferenceEquals(this, other))
                    return true;
                // The static object.Equals makes two null Sources count as equal and one null as
                // unequal.
                return object.Equals(other.Source, this.Source);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                if (object.ReferenceEquals(this, obj))
                    return true;
                // The exact type test means a LayerWrapper never equals an instance of a derived
                // type, even with the same Source.
                if (obj.GetType() != typeof(LayerWrapper))
                    return false;
                return this.Equals((LayerWrapper)obj);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int GetHashCode()
            {
                // This matches Equals: a null Source hashes to 0, and equal Sources give equal
                // hashes.
                if (this.Source == null)
                    return 0;
                return this.Source.GetHashCode();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Returns Title as-is, so a layer made with the parameterless constructor and no
                // Title shows as null.
                return this.Title;
            }

            public AlvoZo.XML.Projects.MeasurementCategoryProperties MeasurementCategoryProperties
            {
                get
                {
                    if (this._measurementCategoryProperties == null)
                        this._measurementCategoryProperties = new AlvoZo.XML.Projects.MeasurementCategoryProperties(AlvoZo.NET.Properties.Resources.Custom);
                    return this._measurementCategoryProperties;
                }
                // Null is accepted here; the getter then builds a fresh default object on the next
                // read.
                set
                {
                    this._measurementCategoryProperties = value;
                }
            }

            public bool SnapToLineCenter { get; set; }

            public bool ShowPlaneMarker { get; set; }

            public float PlaneMarkerRadius { get; set; }

            public List<int> AllowedFeatureTypes { get; set; }
        }

        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<FieldWrapper>))]
        public class FieldWrapper : ICloneable
        {
            private List<string> _listTextOptions;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FieldWrapper()
            {
                // Index starts at 1000, which is non-negative, so FieldList leaves a new field's
                // Index untouched. LastSelectedOption starts as an empty string rather than null.
                this.Type = VectorDataSettings.FieldWrapper.FieldType.Unknown;
                this.TextLines = 1;
                this.Index = 1000;
                this.Hidden = false;
                this.LastSelectedOption = string.Empty;
                this.MeasurementType = 0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FieldWrapper(string strName)
              : this()
            {
                this.Name = strName;
            }

            public string Name { get; set; }

            public string FormCaption { get; set; }

            public VectorDataSettings.FieldWrapper.FieldType Type { get; set; }

            public double NumericMinimum { get; set; }

            public double NumericMaximum { get; set; }

            public int NumericDigits { get; set; }

            public int TextLines { get; set; }

            public List<string> TextOptions
            {
                get
                {
                    if (this._listTextOptions == null)
                        this._listTextOptions = new List<string>();
                    return this._listTextOptions;
                }
                set
                {
                    this._listTextOptions = value;
                }
            }

            public int Index { get; set; }

            public bool AdaptiveOptionList { get; set; }

            public bool ReadOnly { get; set; }

            public bool LocksForm { get; set; }

            public bool Hidden { get; set; }

            public bool Mandatory { get; set; }

            public bool SortOptions { get; set; }

            public bool RestrictOptions { get; set; }

            public bool PreserveLastSelection { get; set; }

            public string LastSelectedOption { get; set; }

            public int MeasurementType { get; set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public object Clone()
            {
                // MemberwiseClone copies fields shallowly, so the clone would otherwise share the
                // same TextOptions list with the original.
                FieldWrapper clone = (FieldWrapper)this.MemberwiseClone();
                // Reading TextOptions through its getter creates the list when it is null. As a
                // result the clone always holds its own non-null copy, and edits to either
                // object's options leave the other unchanged.
                clone.TextOptions = new List<string>((IEnumerable<string>)this.TextOptions);
                return clone;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Falls back to Name when FormCaption is null or empty. Name itself may be null
                // when the parameterless constructor was used.
                if (string.IsNullOrEmpty(this.FormCaption))
                    return this.Name;
                return this.FormCaption;
            }

            public enum FieldType
            {
                /// <summary>
                /// No member has an explicit value, so each is numbered by its position from 0:
                /// Text is 0, Unknown 9 and BinaryScreenshot_clean 12. Inserting or reordering
                /// members changes the numbers behind any stored values.
                /// </summary>
                Text,
                TextCombo,
                NumericSpin,
                BooleanCheck,
                DateTime,
                Binary,
                BinaryScreenshot,
                Measurement,
                Address,
                Unknown,
                NorthOrientation_line,
                NorthOrientation_camera,
                BinaryScreenshot_clean,
                // The types the vector-data and road-condition tools name besides (appended, so the
                // values stored before keep their meaning).
                Boolean, StringList, Logical, Numeric, Date, Image, List, Blob, OrientationRadian, OrientationDegree,
                OptionList, Integer64, Real, String, Byte, Timestamp, CheckBox, Dynamic, Panorama, Oriented, Picture,
                Html, MultiSelection, MultiSelectionCoded, Json, Row, SingleSelection, SingleSelectionList, Memo,
                BluetoothBarcode, SerialBarcode, NorthAzimuth, NorthOrientation, Document, Link,
                MEASUREMENT_INCLINATION, SCREEN_SHOT_CLEAN, SCREEN_SHOT_FULL,
            }
        }
    }
}
