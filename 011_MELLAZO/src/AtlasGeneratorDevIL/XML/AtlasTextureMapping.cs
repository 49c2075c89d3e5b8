/*
 * Root of the atlas mapping document, holding the atlas options and one entry per placed texture;
 * the generator fills it and writes it out with XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MELLAZO.AtlasGeneratorDevIL.XML
{
	[XmlType(AnonymousType=true, Namespace="http://www.citygml.de/ATLAS_TEXTURE_MAPPING")]
	[XmlRoot(Namespace="http://www.citygml.de/ATLAS_TEXTURE_MAPPING", IsNullable=false)]
	[System.Serializable()]
	public class AtlasTextureMapping
	{
		#region Fields
		protected      AtlasOptions                  m_AtlasOptions;
		protected List<AtlasTextureMappingTexture> m_listMappings;
		#endregion

		#region Properties
		public       AtlasOptions                  AtlasOptions
		{
			get { return m_AtlasOptions; }
			set { m_AtlasOptions = value; }
		}

		/// <summary>
		/// Each mapping is written as a Texture element inside the Mappings array.
		/// </summary>
		[XmlArrayItem("Texture", IsNullable=false)]
		public List<AtlasTextureMappingTexture> Mappings
		{
			get { return m_listMappings; }
			set { m_listMappings = value; }
		}
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor; both members start non-null,
		/// so a new mapping serializes with default options and an empty list.
		/// </summary>
		public AtlasTextureMapping()
		{
			m_AtlasOptions = new AtlasOptions();
			m_listMappings = new List<AtlasTextureMappingTexture>();
		}
		#endregion
	}
}
