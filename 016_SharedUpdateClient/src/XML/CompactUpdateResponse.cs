/*
 * Holds the update service's answer: a version string, a build number, a release date and a
 * download link, marked for XML in the service namespace. CompactUpdateResponseSerializer fills it
 * while reading, and any child element missing from the reply leaves its member at null, zero or
 * DateTime.MinValue.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.UpdateClient.XML
{
	[Serializable()]
	[XmlType(AnonymousType = true, Namespace = "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE")]
	[XmlRoot(Namespace = "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE", IsNullable = false)]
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
		/// This is declared as int, but the serializer writes and reads it as Int16, so only values
		/// from -32768 to 32767 survive a round trip.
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
