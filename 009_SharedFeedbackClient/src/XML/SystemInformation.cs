/*
 * Collects a snapshot of the local machine's hardware and software through WMI queries and holds
 * it in a tree of XML-serializable objects. SystemInformation owns one OperatingSystem, Processor,
 * Graphics, Memory and DotNETRuntime object. The static Query fills them in by running one
 * searcher per WMI class, in this order: operating system and memory, then the runtime version,
 * then processor, then video controller. The other classes are plain property bags, and
 * XmlSerializer writes each of their public properties as a child element. A caller only needs
 * Query, then serializes the returned object.
 */
using System;
using System.Xml.Serialization;

namespace Shared.FeedbackClient.XML
{
	/// <summary>
	/// Root of the snapshot. AnonymousType means an exported schema describes it inline rather than
	/// as a named type, and the Namespace qualifies its elements.
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE")]
	public class SystemInformation
	{

		protected DotNETRuntime m_DotNETRuntime;

		protected Graphics m_Graphics;

		protected Memory m_Memory;

		protected OperatingSystem m_OperatingSystem;

		protected Processor m_Processor;
        /// <summary>
        /// Creates every child object so a new instance has no null member. The property chains in
        /// Query, such as info.Memory.FreePhysical, depend on that. XmlSerializer also needs this
        /// public parameterless constructor.
        /// </summary>
        public SystemInformation()
        {
			this.m_DotNETRuntime = new DotNETRuntime();
            this.m_Graphics = new Graphics();
			this.m_Memory = new Memory();
			this.m_OperatingSystem = new OperatingSystem();
			this.m_Processor = new Processor();
		}

		public OperatingSystem OperatingSystem {
			get {
				return m_OperatingSystem;
			}
			set {
				m_OperatingSystem = value;
			}
		}

		public Processor Processor {
			get {
				return m_Processor;
			}
			set {
				m_Processor = value;
			}
		}

		public Graphics Graphics {
			get {
				return m_Graphics;
			}
			set {
				m_Graphics = value;
			}
		}

		public Memory Memory {
			get {
				return m_Memory;
			}
			set {
				m_Memory = value;
			}
		}

		public DotNETRuntime DotNETRuntime {
			get {
				return m_DotNETRuntime;
			}
			set {
				m_DotNETRuntime = value;
			}
		}

        /// <summary>
        /// Builds a new snapshot from WMI, which requires System.Management and the Windows WMI
        /// service. Any failure in a query or a conversion reaches the caller as an exception, and
        /// no partial result is returned.
        /// </summary>
        public static SystemInformation Query()
        {
            SystemInformation info = new SystemInformation();
            info.m_DotNETRuntime = new DotNETRuntime();
            info.m_Graphics = new Graphics();
            info.m_Memory = new Memory();
            info.m_OperatingSystem = new OperatingSystem();
            info.m_Processor = new Processor();

            // Win32_OperatingSystem normally yields one instance. If several came back, each would
            // overwrite the previous values, so the last one would win.
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("Select * from Win32_OperatingSystem");
            
            foreach( System.Management.ManagementObject os in searcher.Get() ) {
                // The WMI Name property joins the caption, the Windows directory and the boot
                // partition with '|' characters, and the string is kept whole.
                info.OperatingSystem.Name = os["Name"].ToString();
                info.OperatingSystem.Version = os["Version"].ToString();
                info.OperatingSystem.ServicePack = os["ServicePackMajorVersion"].ToString();
            
                // WMI reports these four sizes in kilobytes, so a machine with 16 GB shows
                // TotalVisible as 16,777,216. Convert.ToUInt32 throws OverflowException for
                // anything above 4,294,967,295.
                info.Memory.TotalVisible = Convert.ToUInt32(os["TotalVisibleMemorySize"]);
                info.Memory.FreePhysical = Convert.ToUInt32(os["FreePhysicalMemory"]);
                info.Memory.TotalVirtual = Convert.ToUInt32(os["TotalVirtualMemorySize"]);
                info.Memory.FreeVirtual = Convert.ToUInt32(os["FreeVirtualMemory"]);
            }       
            searcher.Dispose();
            
            // Taken outside WMI: this is the version of the runtime loaded into the current
            // process, not a list of the frameworks installed on the machine.
            info.DotNETRuntime.Version = System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion();
			
            searcher = new System.Management.ManagementObjectSearcher("Select * from Win32_Processor");     
            
            // With several Win32_Processor instances, one per socket, the loop keeps the last name
            // and speed. MaxClockSpeed is in MHz, so a value such as 3600 fits easily in Int16's
            // limit of 32,767.
            foreach(System.Management.ManagementObject processor in searcher.Get()){
                info.Processor.Name = processor["Name"].ToString();
                info.Processor.Speed = Convert.ToInt16(processor["MaxClockSpeed"]);
            }
            searcher.Dispose();
            // Count comes from Environment.ProcessorCount, the number of logical processors the
            // process sees, not from the number of WMI instances. For example, one 8-core socket
            // with two threads per core gives 16.
            info.Processor.Count = Convert.ToInt16(Environment.ProcessorCount);

            searcher = new System.Management.ManagementObjectSearcher("Select * from Win32_VideoController");      
            
            // Unlike the loops above, this one stops after the first adapter, so on a machine with
            // several adapters, WMI's enumeration order decides which one is reported.
            foreach(System.Management.ManagementObject mo in searcher.Get()){
                info.Graphics.Name = mo["Name"].ToString();

                // WMI can return null for these adapter properties, so each one is checked. A
                // skipped value leaves the field at its default of 0. AdapterRAM is in bytes.
                if(mo["AdapterRAM"] != null)
                    info.Graphics.Memory = Convert.ToUInt32(mo["AdapterRAM"]);
             
                if(mo["CurrentVerticalResolution"] != null)
                    info.Graphics.VerticalResolution = Convert.ToInt16(mo["CurrentVerticalResolution"]);
                
                if(mo["CurrentHorizontalResolution"] != null)
                    info.Graphics.HorizontalResolution = Convert.ToInt16(mo["CurrentHorizontalResolution"].ToString());
             
                // CurrentNumberOfColors is a 64-bit count: 32-bit colour gives 4,294,967,296,
                // which does not fit in uint. That is why Colors is a long.
                if(mo["CurrentNumberOfColors"] != null)
                    info.Graphics.Colors = Convert.ToInt64(mo["CurrentNumberOfColors"].ToString());
                break; //we need one element...
            }
            searcher.Dispose();

            return info;
        }
	}

	/// <summary>
	/// Within this namespace, the name OperatingSystem refers to this class and hides
	/// System.OperatingSystem. All three values stay as the strings WMI returned.
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(AnonymousType = true)]
	public class OperatingSystem
	{

		protected string m_strName;

		protected string m_strServicePack;

		protected string m_strVersion;

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        public string Version
        {
            get
            {
                return m_strVersion;
            }
            set
            {
                m_strVersion = value;
            }
        }

        public string ServicePack
        {
            get
            {
                return m_strServicePack;
            }
            set
            {
                m_strServicePack = value;
            }
        }
	}

	/// <summary>
	/// Filled by Query with the name, the maximum clock speed in MHz and the logical processor
	/// count. As short values, each is limited to 32,767.
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(AnonymousType = true)]
	public class Processor
	{

		protected short m_sCount;

		protected short m_sSpeed;

		protected string m_strName;

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        public short Speed
        {
            get
            {
                return m_sSpeed;
            }
            set
            {
                m_sSpeed = value;
            }
        }

        public short Count
        {
            get
            {
                return m_sCount;
            }
            set
            {
                m_sCount = value;
            }
        }
	}

	/// <summary>
	/// Describes the first adapter WMI returns: its resolution in pixels, its colour count and its
	/// memory in bytes. A field stays 0 when WMI gave no value for it.
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(AnonymousType = true)]
	public class Graphics
	{

		protected long m_lColors;

		protected uint m_nMemory;

		protected short m_sHorizontalRes;

		protected short m_sVerticalRes;

		protected string m_strName;

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        public short VerticalResolution
        {
            get
            {
                return m_sVerticalRes;
            }
            set
            {
                m_sVerticalRes = value;
            }
        }

        public short HorizontalResolution
        {
            get
            {
                return m_sHorizontalRes;
            }
            set
            {
                m_sHorizontalRes = value;
            }
        }

        public long Colors
        {
            get
            {
                return m_lColors;
            }
            set
            {
                m_lColors = value;
            }
        }

        public uint Memory
        {
            get
            {
                return m_nMemory;
            }
            set
            {
                m_nMemory = value;
            }
        }
	}

	/// <summary>
	/// Sizes in kilobytes as read from Win32_OperatingSystem. In that unit, uint can hold up to
	/// about 4 TB.
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(AnonymousType = true)]
	public class Memory
	{

		protected uint m_nFreePhyiscal;

		protected uint m_nFreeVirtual;

		protected uint m_nTotalVirtual;

		protected uint m_nTotalVisible;

        public uint TotalVisible
        {
            get
            {
                return m_nTotalVisible;
            }
            set
            {
                m_nTotalVisible = value;
            }
        }
        
        public uint FreePhysical
        {
            get
            {
                return m_nFreePhyiscal;
            }
            set
            {
                m_nFreePhyiscal = value;
            }
        }
        
        public uint TotalVirtual
        {
            get
            {
                return m_nTotalVirtual;
            }
            set
            {
                m_nTotalVirtual = value;
            }
        }
        
        public uint FreeVirtual
        {
            get
            {
                return m_nFreeVirtual;
            }
            set
            {
                m_nFreeVirtual = value;
            }
        }
	}
}
