/*
 * Holds one runtime version string, which SystemInformation.Query fills, in a type that both
 * binary and XML serializers can handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.Assembly
{
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://www.vendor.example/COMPACT_FEEDBACK_MESSAGE")]
	public class DotNETRuntime
	{
		protected string m_strVersion;

		public string Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_strVersion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_strVersion = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create instances while
		/// reading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DotNETRuntime()
		{
		}
	}
}
