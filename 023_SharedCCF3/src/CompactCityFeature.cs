using System.IO;
using System.Xml.Serialization;

namespace Shared.CCF3
{
    /// <summary>
    /// A CCF3 feature file (.ccf/.cff), XML, that opens a city model: its model feature record
    /// carries the message shown when the model is opened. The model (.ccm) lies beside it under
    /// the same name.
    /// </summary>
    [XmlRoot("CompactCityFeature")]
    public class CompactCityFeature
    {
        public class CompactCityFeatureModelFeatureRecord
        {
            [XmlElement]
            public string OpenMsg;
        }

        public CompactCityFeatureModelFeatureRecord ModelFeatureRecord;

        public static CompactCityFeature GetInstance(Stream stream)
        {
            return (CompactCityFeature)new XmlSerializer(typeof(CompactCityFeature)).Deserialize(stream);
        }
    }
}
