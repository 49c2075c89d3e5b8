/*
 * Holds the four values of an update request: an identifier, a product id, a version string and a
 * build number. The XML attributes place it in the update service's namespace as an anonymous
 * type. The constructor presets only the product id, so the identifier and version start as null
 * and the build as zero until a caller sets them through the ICompactUpdateRequest members.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.UpdateClient.XML
{
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE")]
	[XmlRoot(Namespace = "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", IsNullable = false)]
	public class CompactUpdateRequest : ICompactUpdateRequest
	{
		private String m_strUUID;
		private String m_strProductId;
		private String m_strProductVersion;
		private int m_siProductBuild;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CompactUpdateRequest()
		{
			// This is the only preset value, and callers may replace it through ProductId.
			this.m_strProductId = "citygml";
		}
		
		public System.String UUID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_strUUID;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_strUUID = value;
		}

		public System.String ProductId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_strProductId;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_strProductId = value;
		}

		public System.String ProductVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_strProductVersion;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_strProductVersion = value;
		}

		public System.Int32 ProductBuild
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_siProductBuild;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_siProductBuild = value;
		}
	}
}
