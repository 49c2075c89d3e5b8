/*
 * Stores an operating system's name, version and service pack as strings for serialization inside
 * SystemInformation. Query fills all three from the last object its first management query
 * returns. The constructor leaves them null, so a caller that skips Query must expect null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.Assembly
{
	[Serializable]
	[XmlType(AnonymousType=true)]
	public class OperatingSystem
	{
		protected string m_strName;

		protected string m_strServicePack;

		protected string m_strVersion;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_strName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_strName = value;
			}
		}

		public string ServicePack
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_strServicePack;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_strServicePack = value;
			}
		}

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OperatingSystem()
		{
		}
	}
}
