/*
 * Carries display adapter data: a name, memory, two resolutions and a color count, each a
 * protected field behind a plain public property. SystemInformation.Query sets these from the
 * first adapter entry it reads, and any value it skips stays 0 or null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.Assembly
{
	[Serializable]
	[XmlType(AnonymousType=true)]
	public class Graphics
	{
		/// <summary>
		/// The [Serializable] attribute lets binary serialization store these fields directly,
		/// while XmlSerializer writes only the public read/write properties below.
		/// </summary>
		protected long m_lColors;

		protected uint m_nMemory;

		protected short m_sHorizontalRes;

		protected short m_sVerticalRes;

		protected string m_strName;

		public long Colors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_lColors;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_lColors = value;
			}
		}

		/// <summary>
		/// As a short this tops out at 32767, and Query's Convert.ToInt16 throws OverflowException
		/// on anything larger.
		/// </summary>
		public short HorizontalResolution
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_sHorizontalRes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_sHorizontalRes = value;
			}
		}

		public uint Memory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_nMemory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_nMemory = value;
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

		public short VerticalResolution
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_sVerticalRes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_sVerticalRes = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Graphics()
		{
		}
	}
}
