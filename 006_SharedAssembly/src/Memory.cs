/*
 * Groups four unsigned memory figures that SystemInformation.Query reads from one management
 * query, each a protected field behind a public property. The uint type bounds every value at
 * 4,294,967,295, and Query's Convert.ToUInt32 throws OverflowException beyond that.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.Assembly
{
	[Serializable]
	[XmlType(AnonymousType=true)]
	public class Memory
	{
		protected uint m_nFreePhyiscal;

		protected uint m_nFreeVirtual;

		protected uint m_nTotalVirtual;

		protected uint m_nTotalVisible;

		public uint FreePhysical
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_nFreePhyiscal;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_nFreePhyiscal = value;
			}
		}

		public uint FreeVirtual
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_nFreeVirtual;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_nFreeVirtual = value;
			}
		}

		public uint TotalVirtual
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_nTotalVirtual;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_nTotalVirtual = value;
			}
		}

		public uint TotalVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_nTotalVisible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_nTotalVisible = value;
			}
		}

		/// <summary>
		/// All four values stay 0 until a caller or Query sets them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Memory()
		{
		}
	}
}
