/*
 * Response data with the same members as CompactUpdateResponse in Shared.UpdateClient.XML, but
 * bound to a different XML namespace. None of the serializers shown handles this type, so XML in
 * this namespace needs a serializer built for this class. Members missing from a reply stay null,
 * zero or DateTime.MinValue.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.UpdateClient.XML_old_before_revision_7063
{
	[Serializable()]
	[XmlType(AnonymousType = true, Namespace = "http://www.legacy-update-service.example/SOFTWARE_UPDATE_SERVICE")]
	[XmlRoot(Namespace = "http://www.legacy-update-service.example/SOFTWARE_UPDATE_SERVICE", IsNullable = false)]
	public class CompactUpdateResponse
	{
		private String m_strDownloadLink;
		private int m_siBuild;
		private String m_strVersion;
		private DateTime m_dtRelease;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CompactUpdateResponse()
		{
		}
		
		public String ProductVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_strVersion;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_strVersion = value;
		}

		/// <summary>
		/// The build is held as int, with no range limit of its own.
		/// </summary>
		public System.Int32 ProductBuild
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_siBuild;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_siBuild = value;
		}

		public System.DateTime ReleaseDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_dtRelease;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_dtRelease = value;
		}

		public String DownloadLink
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => this.m_strDownloadLink;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => this.m_strDownloadLink = value;
		}
	}
}
