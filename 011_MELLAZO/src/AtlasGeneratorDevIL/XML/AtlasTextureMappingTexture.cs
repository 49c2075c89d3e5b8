/*
 * Records the placement of one named texture in a named atlas: horizontal and vertical offsets
 * plus width and height as decimals, and an integer origin flip factor. With XmlSerializer, name
 * and atlas become XML attributes and the other public properties become child elements in the
 * ATLAS_TEXTURE_MAPPING namespace.
 */
using System;
using System.Xml.Serialization;

namespace MELLAZO.AtlasGeneratorDevIL.XML
{
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.citygml.de/ATLAS_TEXTURE_MAPPING")]
    public class AtlasTextureMappingTexture
    {
        // Members
        protected int m_iOriginFlipFactor;
        protected decimal m_decHeight;
        protected decimal m_decHOffset;
        protected decimal m_decWidth;
        protected decimal m_decWOffset;
        protected string m_strAtlas;
        protected string m_strName;

        public int OriginFlipFactor { get { return m_iOriginFlipFactor; } set { m_iOriginFlipFactor = value; } }
        public decimal woffset { get { return m_decWOffset; } set { m_decWOffset = value; } }
        public decimal hoffset { get { return m_decHOffset; } set { m_decHOffset = value; } }
        public decimal width { get { return m_decWidth; } set { m_decWidth = value; } }
        public decimal height { get { return m_decHeight; } set { m_decHeight = value; } }
        [System.Xml.Serialization.XmlAttribute()]
        public string name { get { return m_strName; } set { m_strName = value; } }
        [System.Xml.Serialization.XmlAttribute()]
        public string atlas { get { return m_strAtlas; } set { m_strAtlas = value; } }
    }
}
