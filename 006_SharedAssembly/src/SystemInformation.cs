/*
 * Collects a snapshot of the machine into one serializable object made of runtime, graphics,
 * memory, operating system and processor parts. Query runs three management queries in sequence,
 * copying named properties of each result into those parts, and fills the runtime version and
 * processor count from the runtime itself. The constructor creates every part, so a fresh instance
 * has no null parts until a caller replaces one.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Shared.Assembly
{
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://www.vendor.example/COMPACT_FEEDBACK_MESSAGE")]
	public class SystemInformation
	{
		/// <summary>
		/// XmlSerializer writes the public properties below as child elements, while binary
		/// serialization stores these protected fields.
		/// </summary>
		protected DotNETRuntime m_DotNETRuntime;

		protected Graphics m_Graphics;

		protected Memory m_Memory;

		protected OperatingSystem m_OperatingSystem;

		protected Processor m_Processor;

		public DotNETRuntime DotNETRuntime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_DotNETRuntime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_DotNETRuntime = value;
			}
		}

		public Graphics Graphics
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_Graphics;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_Graphics = value;
			}
		}

		public Memory Memory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_Memory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_Memory = value;
			}
		}

		public OperatingSystem OperatingSystem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_OperatingSystem;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_OperatingSystem = value;
			}
		}

		public Processor Processor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_Processor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_Processor = value;
			}
		}

		/// <summary>
		/// Creating every part here lets callers and XmlSerializer reach nested properties on a new
		/// instance at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SystemInformation()
		{
			this.m_DotNETRuntime = new DotNETRuntime();
			this.m_Graphics = new Graphics();
			this.m_Memory = new Memory();
			this.m_OperatingSystem = new OperatingSystem();
			this.m_Processor = new Processor();
		}

		/// <summary>
		/// Exceptions from a query or a conversion are not caught here and reach the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SystemInformation Query()
		{
			SystemInformation systemInformation = new SystemInformation();
			systemInformation.m_DotNETRuntime = new DotNETRuntime();
			systemInformation.m_Graphics = new Graphics();
			systemInformation.m_Memory = new Memory();
			systemInformation.m_OperatingSystem = new OperatingSystem();
			systemInformation.m_Processor = new Processor();
			ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(StringTable.Strings.e8Z2cyNK3(1190));
			// Every returned object overwrites the same fields, so with several results the last
			// one's values are kept.
			foreach (ManagementObject current in managementObjectSearcher.Get())
			{
				systemInformation.OperatingSystem.Name = current[StringTable.Strings.e8Z2cyNK3(312)].ToString();
				systemInformation.OperatingSystem.Version = current[StringTable.Strings.e8Z2cyNK3(596)].ToString();
				systemInformation.OperatingSystem.ServicePack = current[StringTable.Strings.e8Z2cyNK3(1264)].ToString();
				// Convert.ToUInt32 turns a null property value into 0 and throws OverflowException
				// for a value above uint.MaxValue.
				systemInformation.Memory.TotalVisible = Convert.ToUInt32(current[StringTable.Strings.e8Z2cyNK3(1314)]);
				systemInformation.Memory.FreePhysical = Convert.ToUInt32(current[StringTable.Strings.e8Z2cyNK3(1362)]);
				systemInformation.Memory.TotalVirtual = Convert.ToUInt32(current[StringTable.Strings.e8Z2cyNK3(1402)]);
				systemInformation.Memory.FreeVirtual = Convert.ToUInt32(current[StringTable.Strings.e8Z2cyNK3(1450)]);
			}
			managementObjectSearcher.Dispose();
			systemInformation.DotNETRuntime.Version = RuntimeEnvironment.GetSystemVersion();
			managementObjectSearcher = new ManagementObjectSearcher(StringTable.Strings.e8Z2cyNK3(1488));
			foreach (ManagementObject managementObject in managementObjectSearcher.Get())
			{
				systemInformation.Processor.Name = managementObject[StringTable.Strings.e8Z2cyNK3(312)].ToString();
				// Convert.ToInt16 turns a null value into 0 and throws OverflowException for a
				// speed above 32767.
				systemInformation.Processor.Speed = Convert.ToInt16(managementObject[StringTable.Strings.e8Z2cyNK3(352)]);
			}
			managementObjectSearcher.Dispose();
			// Environment.ProcessorCount is narrowed to short, so a count above 32767 would throw.
			systemInformation.Processor.Count = Convert.ToInt16(Environment.ProcessorCount);
			managementObjectSearcher = new ManagementObjectSearcher(StringTable.Strings.e8Z2cyNK3(1550));
			// Only the first result is used, because both exits at the end of the loop body break
			// out.
			foreach (ManagementObject current1 in managementObjectSearcher.Get())
			{
				systemInformation.Graphics.Name = current1[StringTable.Strings.e8Z2cyNK3(1624)].ToString();
				// Memory and the two resolutions are set only when present, otherwise they stay 0.
				if (current1[StringTable.Strings.e8Z2cyNK3(1642)] != null)
				{
					systemInformation.Graphics.Memory = Convert.ToUInt32(current1[StringTable.Strings.e8Z2cyNK3(1642)]);
				}
				if (current1[StringTable.Strings.e8Z2cyNK3(1666)] != null)
				{
					systemInformation.Graphics.VerticalResolution = Convert.ToInt16(current1[StringTable.Strings.e8Z2cyNK3(1666)]);
				}
				if (current1[StringTable.Strings.e8Z2cyNK3(1720)] != null)
				{
					// This value goes through ToString and is parsed by Convert.ToInt16(string),
					// so it must be decimal text within the short range.
					systemInformation.Graphics.HorizontalResolution = Convert.ToInt16(current1[StringTable.Strings.e8Z2cyNK3(1720)].ToString());
				}
				// Without a color value the loop ends before Colors is set, so Colors stays 0.
				if (current1[StringTable.Strings.e8Z2cyNK3(1778)] == null)
				{
					break;
				}
				systemInformation.Graphics.Colors = Convert.ToInt64(current1[StringTable.Strings.e8Z2cyNK3(1778)].ToString());
				break;
			}
			managementObjectSearcher.Dispose();
			return systemInformation;
		}
	}
}
