/*
 * Keeps a processor's name, speed and count for serialization inside SystemInformation. Query sets
 * Name and Speed from the last management object it reads and takes Count from
 * Environment.ProcessorCount, so Count reflects the logical processors the runtime sees rather
 * than the query.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.Assembly
{
	[Serializable]
	[XmlType(AnonymousType=true)]
	public class Processor
	{
		protected short m_sCount;

		protected short m_sSpeed;

		protected string m_strName;

		public short Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_sCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_sCount = value;
			}
		}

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

		public short Speed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_sSpeed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_sSpeed = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Processor()
		{
		}
	}
}
