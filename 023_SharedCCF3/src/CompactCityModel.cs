using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using Shared.Geo.Common;

namespace Shared.CCF3
{
    /// <summary>
    /// A CCF3 city model file (.ccm), XML: the model's name and description, its SRID, block size,
    /// the translation of the model origin, bounding box, start location, geometry and terrain
    /// texture variants and its blocks. Vectors are written as "x y z" in model axes (Y up).
    /// A model may be split over several .ccm files (terrain.ccm, buildings*.ccm) whose blocks
    /// are added to the main one.
    /// </summary>
    [XmlRoot("CompactCityModel")]
    public class CompactCityModel
    {
        #region subclasses
        public class CompactCityModelModelTransformation
        {
            /// <summary>Where the model origin lies in the SRID, "x y z" in model axes.</summary>
            [XmlAttribute]
            public string OriginTranslation;
        }

        public class CompactCityModelBoundingBox
        {
            /// <summary>Centre of the model, "x y z" in model axes.</summary>
            [XmlAttribute]
            public string CenterPoint;
            [XmlAttribute]
            public float Height;
        }

        public class CompactCityModelStartLocation
        {
            /// <summary>"x y z" in model axes.</summary>
            [XmlAttribute]
            public string Position;
            /// <summary>"x y z" in model axes; empty or zero: none.</summary>
            [XmlAttribute]
            public string Direction;
        }
        #endregion

        #region fields
        [XmlAttribute]
        public string CityModelName;
        [XmlElement]
        public string CityModelDescription;
        [XmlAttribute]
        public int SRID;
        [XmlAttribute]
        public decimal BlockDimension;
        public CompactCityModelModelTransformation ModelTransformation;
        public CompactCityModelBoundingBox BoundingBox;
        public CompactCityModelStartLocation StartLocation;
        public CompactCityModelModelVariant ModelVariant = new CompactCityModelModelVariant();
        [XmlArrayItem("Block")]
        public List<CompactCityModelBlock> Blocks = new List<CompactCityModelBlock>();
        #endregion

        #region properties
        [XmlIgnore]
        public List<CompactCityModelModelVariant.Variant> GeometryVariants { get { return ModelVariant.GeometryVariants; } }
        [XmlIgnore]
        public List<CompactCityModelModelVariant.Variant> TerrainTextureVariants { get { return ModelVariant.TerrainTextureVariants; } }
        #endregion

        #region methods
        /// <summary>
        /// Reads a model from its (unpacked) file. bZipped says the file was named as packed, so
        /// its archive was already opened; data that still starts with the gzip signature is
        /// inflated here, and bComp tells so.
        /// </summary>
        public static CompactCityModel GetInstance(Stream stream, bool bZipped, ref bool bComp)
        {
            int b1 = stream.ReadByte(), b2 = stream.ReadByte();
            stream.Position = 0;
            bComp = b1 == 0x1F && b2 == 0x8B;
            Stream input = bComp ? new GZipStream(stream, CompressionMode.Decompress, true) : stream;
            return (CompactCityModel)new XmlSerializer(typeof(CompactCityModel)).Deserialize(input);
        }

        public bool HasStartLocation()
        {
            return StartLocation != null && !string.IsNullOrEmpty(StartLocation.Position);
        }

        /// <summary>
        /// The start location in model coordinates (Location.SetTransformation must be set before
        /// its geo form is read).
        /// </summary>
        public Location GetStartPosition()
        {
            return new Location(ToVector3(StartLocation.Position));
        }

        /// <summary>
        /// The view direction at the start, in model axes; zero when there is none.
        /// </summary>
        public Vector3 GetStartDirection()
        {
            if (StartLocation == null || string.IsNullOrEmpty(StartLocation.Direction))
                return Vector3.Zero;
            return ToVector3(StartLocation.Direction);
        }

        private static Vector3 ToVector3(string strVector)
        {
            GeoVector3 v = new GeoVector3(strVector, false);
            return new Vector3((float)v.X, (float)v.Y, (float)v.Z);
        }
        #endregion
    }

    /// <summary>
    /// The variants of a model: geometry variants (e.g. planned buildings) and terrain texture
    /// variants (e.g. aerial images of several years).
    /// </summary>
    public class CompactCityModelModelVariant
    {
        public class Variant
        {
            [XmlAttribute]
            public string Name;
        }

        [XmlElement("GeometryVariant")]
        public List<Variant> GeometryVariants = new List<Variant>();
        [XmlElement("TerrainTextureVariant")]
        public List<Variant> TerrainTextureVariants = new List<Variant>();
    }

    /// <summary>
    /// One block of a model: its index in the block raster and its highest point (model Y).
    /// </summary>
    public class CompactCityModelBlock
    {
        [XmlAttribute]
        public int IndexX;
        [XmlAttribute]
        public int IndexY;
        [XmlAttribute]
        public float BlockMaxY;
    }
}
