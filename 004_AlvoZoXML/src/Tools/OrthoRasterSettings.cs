/*
 * Keeps the ortho raster tool's settings: the raster layer list, the map settings and whether the
 * data is included in backups. Rasters and MapSettings are created on demand, so neither reads as
 * null. Each RasterWrapper describes one layer, and two wrappers count as equal exactly when their
 * Source strings match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using AlvoZo.XML.Serialization;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class OrthoRasterSettings : ToolSettings
    {
        private List<RasterWrapper>     _layers;
        private MapSettings             _mapSettings;

        #region Serialized values

        public List<RasterWrapper> Rasters
        {
            // A null assigned through the setter is replaced by a new empty list on the next read.
            // MapSettings below behaves the same way.
            get { return _layers ?? (_layers = new List<RasterWrapper>()); }
            set { _layers = value; }
        }

        public MapSettings MapSettings
        {
            get { return _mapSettings ?? (_mapSettings = new MapSettings()); }
            set { _mapSettings = value; }
        }

        public bool IncludeInBackup { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The licence feature that the raster import asks for: the tool's class name, the name its
        /// settings are kept under.
        /// </summary>
        public const string IDENTIFIER = "AlvoZo.UI.Tools.OrthoRaster.OrthoRasterForm";

        /// <summary>
        /// Both constructors start with an empty raster list and backups off. DataPath comes from
        /// the ToolSettings base.
        /// </summary>
        public OrthoRasterSettings()
        {
            this.Rasters = new List<RasterWrapper>();
            IncludeInBackup = false;
            DataPath = "OrthoRasterSettings";
        }
        
        public OrthoRasterSettings(string strClassName) : base(strClassName)
        {
            this.Rasters = new List<RasterWrapper>();
            IncludeInBackup = false;
            DataPath = "OrthoRasterSettings";
        }
        #endregion

        #region Sub classes
        [Serializable]
        [TypeConverter(typeof(GenericTypeConverter<RasterWrapper>))]
        public class RasterWrapper
        {
            #region Serialized values
            public string Name
            {
                get; 
                set;
            }

            public string Source
            {
                get;
                set;
            }
            /// <summary>
            /// Excluded from both binary and XML serialization, so after loading it is null until
            /// code sets it again. Only Source is stored.
            /// </summary>
            [NonSerialized]
            [XmlIgnore]
            public string SourceAbs;

            public double Resolution
            {
                get;
                set;
            }

            public RasterType Type
            { 
                get;
                set;
            }

            public bool Active
            {
                get; 
                set; 
            }

            public int RasterDataType
            {
                get;
                set;
            }

            public bool IsExternal
            {
                get; 
                set;
            }

            #endregion
            #region Constructors
            public RasterWrapper()
            {
            }

            /// <summary>
            /// Active is left false and SourceAbs null. IsExternal is set to false explicitly.
            /// </summary>
            public RasterWrapper(string strName, string strSource, double dResolution, RasterType type, int iDataType)
            {
                this.Name = strName;
                this.Source = strSource;                
                this.Resolution = dResolution;
                this.Type = type;
                this.RasterDataType = iDataType;
                this.IsExternal = false;
            }
            #endregion
            #region IEquatable
            /// <summary>
            /// Equality looks only at Source, using case-sensitive ordinal string comparison, and
            /// two null Sources count as equal. Wrappers with the same Source but a different Name
            /// or Resolution are equal.
            /// </summary>
            public bool Equals(RasterWrapper other)
            {
                if (other == null)
                    return false;

                if (ReferenceEquals(this, other))
                    return true;

                return Equals(other.Source, this.Source);
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                    return false;

                if (ReferenceEquals(this, obj))
                    return true;

                // The exact type check means an instance of a derived class never equals a
                // RasterWrapper, even with the same Source.
                return obj.GetType() == typeof (RasterWrapper) && Equals((RasterWrapper) obj);
            }

            public override int GetHashCode()
            {
                // A null Source hashes to 0, which matches Equals treating two null Sources as
                // equal. Because the hash follows Source, Source must not change while the wrapper
                // is in a hash-based collection.
                if (this.Source == null)
                    return 0;
                return Source.GetHashCode();
            }
            #endregion
            #region ToString Override

            public override string ToString()
            {
                // Returns null when no Name has been set.
                return this.Name;
            } 
            #endregion
        }

        public enum RasterType
        {
            Orthophoto,
            Map,
            /// <summary>
            /// The names the raster import uses: an ortho photo is RGB; a depth map holds
            /// heights; Png and Jpeg are the image formats asked of a WMS.
            /// </summary>
            RGB = Orthophoto,
            /// <summary>
            /// RGB = Orthophoto makes RGB 0, and the members after it count on from there: DepthMap
            /// is 1, the same value as Map, Png is 2 and Jpeg is 3. So DepthMap and Map compare
            /// equal.
            /// </summary>
            DepthMap,
            Png,
            Jpeg
        }
        #endregion
    }
}
