/*
 * Each identifier first asks WMI through Identifiers and, where that yields nothing, falls back to
 * a Linux proc or sysfs file. Every reader swallows errors, so an identifier is at worst an empty
 * string or array. The Value methods hash shrinking sets of identifiers in a fixed order, so a
 * fingerprint without a component stays the same when that part of the machine changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Shared.Assembly
{
	/// <summary>
	/// Hardware identifiers of this machine (CPU, BIOS, mainboard, disks, network cards, video
	/// controllers) and the fingerprints made from them. The identifiers are read through WMI;
	/// where WMI is not there (Mono), from the machine's DMI and block-device files.
	/// </summary>
	public static class Fingerprint
	{
		#region Identifiers
		public static string CpuId()
		{
			string str = Identifier("Win32_Processor", "ProcessorId");
			// The fallback takes the first "model name" line of /proc/cpuinfo, which is a CPU
			// model rather than a per-chip ID.
			return str != "" ? str : LinuxValue("/proc/cpuinfo", "model name");
		}

		public static string BiosId() => BiosId_NoVersion() + Identifier("Win32_BIOS", "Version", "/sys/class/dmi/id/bios_version");

		public static string BiosId_NoVersion() => Identifier("Win32_BIOS", "Manufacturer", "/sys/class/dmi/id/bios_vendor") + Identifier("Win32_BIOS", "SerialNumber", "/sys/class/dmi/id/product_serial");

		public static string BaseId() => Identifier("Win32_BaseBoard", "Model", "/sys/class/dmi/id/board_name") + Identifier("Win32_BaseBoard", "Manufacturer", "/sys/class/dmi/id/board_vendor") + Identifier("Win32_BaseBoard", "SerialNumber", "/sys/class/dmi/id/board_serial");

		/// <summary>
		/// Neither source is sorted, so with several disks the chosen one depends on enumeration
		/// order.
		/// </summary>
		public static string DiskId() => DiskIds().FirstOrDefault() ?? "";

		public static string[] DiskIds()
		{
			string[] arrIds = Identifiers("Win32_PhysicalMedia", "SerialNumber");
			if (arrIds.Length == 0 && Directory.Exists("/sys/block"))
			{
				// Each block device gives its serial followed by its model; devices with neither
				// are dropped.
				arrIds = Directory.GetDirectories("/sys/block").Select(d => ReadFile(Path.Combine(d, "device", "serial")) + ReadFile(Path.Combine(d, "device", "model"))).Where(s => s != "").ToArray();
			}
			return arrIds;
		}

		public static string MacId() => MacIds_onlyPhysical().FirstOrDefault() ?? "";

		public static string[] MacIds_onlyPhysical()
		{
			try
			{
				// Loopback and tunnel adapters are skipped, and empty and all-zero addresses such
				// as 000000000000 are removed. Sorting makes MacId the lowest address.
				return NetworkInterface.GetAllNetworkInterfaces()
					.Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
					.Select(n => n.GetPhysicalAddress().ToString()).Where(s => s != "" && s.Trim('0') != "").Distinct().OrderBy(s => s).ToArray();
			}
			catch (Exception) { return new string[0]; }
		}

		public static string VideoId() => VideoIds().FirstOrDefault() ?? "";

		public static string[] VideoIds()
		{
			string[] arrIds = Identifiers("Win32_VideoController", "Name");
			if (arrIds.Length == 0 && Directory.Exists("/sys/class/drm"))
			{
				arrIds = Directory.GetDirectories("/sys/class/drm").Select(d => ReadFile(Path.Combine(d, "device", "vendor")) + ReadFile(Path.Combine(d, "device", "device"))).Where(s => s != "").Distinct().ToArray();
			}
			return arrIds;
		}

		public static bool IsVirtualMachine()
		{
			string str = (Identifier("Win32_ComputerSystem", "Manufacturer", "/sys/class/dmi/id/sys_vendor") + " " + Identifier("Win32_ComputerSystem", "Model", "/sys/class/dmi/id/product_name")).ToLowerInvariant();
			// A plain substring test on the lower-cased manufacturer and model: for example,
			// "innotek gmbh virtualbox" matches "innotek".
			return new[] { "virtual", "vmware", "qemu", "kvm", "xen", "innotek", "bochs", "hyper-v" }.Any(str.Contains);
		}
		#endregion

		#region Fingerprints
		public static string ValueWithMac() => Hash(CpuId(), BiosId(), BaseId(), DiskId(), VideoId(), MacId());

		public static string ValueWithoutMac() => Hash(CpuId(), BiosId(), BaseId(), DiskId(), VideoId());

		public static string ValueWithoutMacVideo() => Hash(CpuId(), BiosId(), BaseId(), DiskId());

		/// <summary>
		/// Each variant drops one more component: MAC, then video, disk and BIOS, while CPU and
		/// mainboard stay in all of them.
		/// </summary>
		public static string ValueWithoutMacVideoDisk() => Hash(CpuId(), BiosId(), BaseId());

		public static string ValueWithoutMacVideoDiskBios() => Hash(CpuId(), BaseId());

		/// <summary>MD5 of the identifiers, written as groups of four hex digits joined by '-'.</summary>
		private static string Hash(params string[] arrValues)
		{
			byte[] arrHash;
			using (MD5 md5 = MD5.Create())
			{
				// Joining with '|' keeps ("ab","c") and ("a","bc") apart, and empty identifiers
				// still hold their place.
				arrHash = md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", arrValues)));
			}
			string strHex = BitConverter.ToString(arrHash).Replace("-", "");
			// MD5 gives 16 bytes, i.e. 32 uppercase hex digits, cut into 8 groups:
			// XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX.
			return string.Join("-", Enumerable.Range(0, strHex.Length / 4).Select(i => strHex.Substring(i * 4, 4)));
		}
		#endregion

		#region Readers
		private static string Identifier(string strClass, string strProperty, string strLinuxFile = null)
		{
			string str = Identifiers(strClass, strProperty).FirstOrDefault() ?? "";
			// The Linux file is read only when WMI gave no value and a path was passed.
			return str == "" && strLinuxFile != null ? ReadFile(strLinuxFile) : str;
		}

		private static string[] Identifiers(string strClass, string strProperty)
		{
			List<string> lstValues = new List<string>();
			try
			{
				using (ManagementClass mc = new ManagementClass(strClass))
				{
					foreach (ManagementBaseObject mo in mc.GetInstances())
					{
						// Null properties are skipped and values are trimmed, so blank entries
						// never reach the list.
						string str = mo[strProperty]?.ToString().Trim();
						if (!string.IsNullOrEmpty(str))
						{
							lstValues.Add(str);
						}
					}
				}
			}
			catch (Exception)
			{
				// no WMI on this machine
			}
			return lstValues.ToArray();
		}

		private static string LinuxValue(string strFile, string strKey)
		{
			string str = ReadFile(strFile);
			// Takes the text after the first colon of the first line starting with the key, so
			// "model name : X" gives "X"; a line without a colon is returned whole.
			string strLine = str.Split('\n').FirstOrDefault(l => l.StartsWith(strKey));
			return strLine == null ? "" : strLine.Substring(strLine.IndexOf(':') + 1).Trim();
		}

		private static string ReadFile(string strFile)
		{
			try
			{
				return File.Exists(strFile) ? File.ReadAllText(strFile).Trim() : "";
			}
			catch (Exception)
			{
				return "";
			}
		}
		#endregion
	}
}
