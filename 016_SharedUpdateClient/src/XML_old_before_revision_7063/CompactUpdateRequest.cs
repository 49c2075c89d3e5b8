/*
 * Request data with the same four members and the same preset product id as the request class in
 * Shared.UpdateClient.XML, but bound to a different XML namespace. Because both classes implement
 * XML.ICompactUpdateRequest, callers can fill either one through that interface and pick the
 * namespace by choosing the class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.UpdateClient.XML_old_before_revision_7063
{
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.legacy-update-service.example/SOFTWARE_UPDATE_SERVICE")]
	[XmlRoot(Namespace = "http://www.legacy-update-service.example/SOFTWARE_UPDATE_SERVICE", IsNullable = false)]
	public class CompactUpdateRequest : XML.ICompactUpdateRequest
	{
		private String m_strUUID;
		private String m_strProductId;
		private String m_strProductVersion;
		private int m_siProductBuild;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CompactUpdateRequest()
		{
			// This is the only preset; the identifier and version stay null and the build 0 until
			// set.
			m_strProductId = "citygml";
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
