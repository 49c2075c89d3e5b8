/*
 * Works out and caches three folder paths for the running program: a machine-wide settings folder,
 * a per-user settings folder and a temp folder. Each path is built from the company and title
 * attributes of the entry assembly, then the calling assembly, then this assembly, each joined by
 * a value read from the string table. The two settings getters fall back to ProductTempPath when
 * their base folder is not an absolute URI, create their folder when it is missing and open it to
 * everyone through SetFullDirectoryPermissions. The remaining helpers read assembly attributes and
 * version numbers and return "" or -1 when there is no assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Shared.Assembly
{
	public class Paths
	{
		/// <summary>
		/// Cache for ProductTempPath; null until its first read, then returned unchanged for the
		/// rest of the process.
		/// </summary>
		private static string _TempPath;

		public static string GlobalSettingsPath
		{
			// NoInlining keeps this getter in its own stack frame, which the GetCallingAssembly
			// and GetExecutingAssembly calls below rely on to report the right assemblies.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The path is worked out once; later reads return the cached string even if the
				// folder has since been deleted.
				if (Paths._GlobalSettingsPath != null)
				{
					return Paths._GlobalSettingsPath;
				}
				string path = "";
				string str = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				Uri uri = new Uri(str);
				// A base folder that is not an absolute URI is replaced by the product temp
				// folder, so settings land under the temp directory.
				if (!uri.IsAbsoluteUri)
				{
					str = Paths.ProductTempPath;
				}
				try
				{
					// GetEntryAssembly can return null, in which case both helpers return ""
					// rather than throwing.
					string[] assemblyCompany = new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetEntryAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetEntryAssembly()) };
					path = string.Concat(Path.Combine(str, string.Concat(assemblyCompany)), StringTable.Strings.e8Z2cyNK3(1178));
				}
				catch (Exception)
				{
				}
				try
				{
					// Each fallback runs only while path is still empty or nothing but
					// backslashes; any exception just leaves path as it was for the next step.
					if (string.IsNullOrEmpty(path.Trim(new char[] { '\\' })))
					{
						string[] strArrays = new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetCallingAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetCallingAssembly()) };
						path = string.Concat(Path.Combine(str, string.Concat(strArrays)), StringTable.Strings.e8Z2cyNK3(1178));
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (string.IsNullOrEmpty(path.Trim(new char[] { '\\' })))
					{
						string[] assemblyCompany1 = new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetExecutingAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetExecutingAssembly()) };
						path = string.Concat(Path.Combine(str, string.Concat(assemblyCompany1)), StringTable.Strings.e8Z2cyNK3(1178));
					}
				}
				catch (Exception)
				{
				}
				if (string.IsNullOrEmpty(path.Trim(new char[] { '\\' })))
				{
					// Last resort: this result is not joined to the base folder, so it resolves
					// relative to the current working directory.
					path = string.Concat(Paths.GetAssemblyCompany(typeof(Paths).Assembly), StringTable.Strings.e8Z2cyNK3(1178));
				}
				try
				{
					// Permissions are set only on a folder created here; an existing folder keeps
					// its ACL, and a failed create still leaves the path cached and returned.
					if (!System.IO.Directory.Exists(path))
					{
						System.IO.Directory.CreateDirectory(path);
						Paths.SetFullDirectoryPermissions(path);
					}
				}
				catch (Exception)
				{
				}
				// Cached even when the directory could not be created.
				Paths._GlobalSettingsPath = path;
				return Paths._GlobalSettingsPath;
			}
		}

		private static string _GlobalSettingsPath;

		/// <summary>
		/// Same steps as GlobalSettingsPath, but based on the current user's ApplicationData folder
		/// and cached in its own field.
		/// </summary>
		public static string UserSettingsPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Paths._UserSettingsPath != null)
				{
					return Paths._UserSettingsPath;
				}
				string path = "";
				string str = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				Uri uri = new Uri(str);
				if (!uri.IsAbsoluteUri)
				{
					str = Paths.ProductTempPath;
				}
				try
				{
					string[] assemblyCompany = new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetEntryAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetEntryAssembly()) };
					path = string.Concat(Path.Combine(str, string.Concat(assemblyCompany)), StringTable.Strings.e8Z2cyNK3(1178));
				}
				catch (Exception)
				{
				}
				try
				{
					if (string.IsNullOrEmpty(path.Trim(new char[] { '\\' })))
					{
						string[] strArrays = new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetCallingAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetCallingAssembly()) };
						path = string.Concat(Path.Combine(str, string.Concat(strArrays)), StringTable.Strings.e8Z2cyNK3(1178));
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (string.IsNullOrEmpty(path.Trim(new char[] { '\\' })))
					{
						string[] assemblyCompany1 = new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetExecutingAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetExecutingAssembly()) };
						path = string.Concat(Path.Combine(str, string.Concat(assemblyCompany1)), StringTable.Strings.e8Z2cyNK3(1178));
					}
				}
				catch (Exception)
				{
				}
				if (string.IsNullOrEmpty(path.Trim(new char[] { '\\' })))
				{
					path = string.Concat(Paths.GetAssemblyCompany(typeof(Paths).Assembly), StringTable.Strings.e8Z2cyNK3(1178));
				}
				try
				{
					if (!System.IO.Directory.Exists(path))
					{
						System.IO.Directory.CreateDirectory(path);
						Paths.SetFullDirectoryPermissions(path);
					}
				}
				catch (Exception)
				{
				}
				Paths._UserSettingsPath = path;
				return Paths._UserSettingsPath;
			}
		}

		/// <summary>
		/// Cache for UserSettingsPath; null until first read.
		/// </summary>
		private static string _UserSettingsPath;

		/// <summary>
		/// Used by both settings getters as their fallback base, so it must not depend on them.
		/// </summary>
		public static string ProductTempPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Paths._TempPath == null)
				{
					// GetTempPath is the user's temp folder; this getter never creates the product
					// subfolder itself.
					string tempPath = System.IO.Path.GetTempPath();
					string str = "";
					try
					{
						// Builds company, table value, title, table value, and tries the same
						// entry, calling and executing assembly order as the settings getters.
						str = string.Concat(new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetEntryAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetEntryAssembly()), StringTable.Strings.e8Z2cyNK3(1178) });
					}
					catch (Exception)
					{
					}
					try
					{
						if (string.IsNullOrEmpty(str.Trim(new char[] { '\\' })))
						{
							str = string.Concat(new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetCallingAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetCallingAssembly()), StringTable.Strings.e8Z2cyNK3(1178) });
						}
					}
					catch (Exception)
					{
					}
					try
					{
						if (string.IsNullOrEmpty(str.Trim(new char[] { '\\' })))
						{
							str = string.Concat(new string[] { Paths.GetAssemblyCompany(System.Reflection.Assembly.GetExecutingAssembly()), StringTable.Strings.e8Z2cyNK3(1178), Paths.GetAssemblyTitle(System.Reflection.Assembly.GetExecutingAssembly()), StringTable.Strings.e8Z2cyNK3(1178) });
						}
					}
					catch (Exception)
					{
					}
					if (string.IsNullOrEmpty(str.Trim(new char[] { '\\' })))
					{
						str = string.Concat(Paths.GetAssemblyCompany(typeof(Paths).Assembly), StringTable.Strings.e8Z2cyNK3(1178));
					}
					// Only the file-name part built above is appended; a failure in every branch
					// still yields a path inside the temp folder.
					Paths._TempPath = System.IO.Path.Combine(tempPath, str);
				}
				return Paths._TempPath;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetFullDirectoryPermissions(string strDirectory)
		{
			try
			{
				// WorldSid is the Everyone group; it gets Modify plus the right to delete child
				// folders and files.
				FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.Modify | FileSystemRights.DeleteSubdirectoriesAndFiles, AccessControlType.Allow);
				DirectorySecurity directorySecurity = new DirectorySecurity();
				directorySecurity.SetAccessRule(fileSystemAccessRule);
				// Applies a fresh security object that holds just this one allow rule.
				System.IO.Directory.SetAccessControl(strDirectory, directorySecurity);
			}
			catch (Exception)
			{
				// Any failure, such as too few rights or a missing folder, is swallowed; it stops
				// in the debugger only when one is attached.
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetFullFilePermissions(string strFilename)
		{
			try
			{
				// Same as the directory version but grants Modify alone, since files have no
				// children to delete.
				FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.Modify, AccessControlType.Allow);
				FileSecurity fileSecurity = new FileSecurity();
				fileSecurity.SetAccessRule(fileSystemAccessRule);
				System.IO.File.SetAccessControl(strFilename, fileSecurity);
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyCompany(System.Reflection.Assembly assembly)
		{
			if (assembly == null)
			{
				return "";
			}
			// Reads only attributes declared on the assembly itself and uses the first one found;
			// a missing attribute yields "".
			object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			if (customAttributes.Length == 0)
			{
				return "";
			}
			return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyCopyright(System.Reflection.Assembly assembly)
		{
			if (assembly == null)
			{
				return "";
			}
			object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			if (customAttributes.Length == 0)
			{
				return "";
			}
			return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyDescription(System.Reflection.Assembly assembly)
		{
			if (assembly == null)
			{
				return "";
			}
			object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
			if (customAttributes.Length == 0)
			{
				return "";
			}
			return ((AssemblyDescriptionAttribute)customAttributes[0]).Description;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyProduct(System.Reflection.Assembly assembly)
		{
			if (assembly == null)
			{
				return "";
			}
			object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			if (customAttributes.Length == 0)
			{
				return "";
			}
			return ((AssemblyProductAttribute)customAttributes[0]).Product;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetAssemblyRevision(System.Reflection.Assembly assembly)
		{
			if (assembly == null)
			{
				// -1 marks "no assembly", as no real revision number is negative.
				return -1;
			}
			return assembly.GetName().Version.Revision;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyTitle(System.Reflection.Assembly assembly)
		{
			if (assembly != null)
			{
				object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (customAttributes.Length != 0)
				{
					AssemblyTitleAttribute assemblyTitleAttribute = (AssemblyTitleAttribute)customAttributes[0];
					// An empty title counts as missing and moves on to the file-name fallback.
					if (assemblyTitleAttribute.Title != "")
					{
						return assemblyTitleAttribute.Title;
					}
				}
				// This fallback uses the file name of the assembly that holds Paths, whichever
				// assembly was passed in.
				return Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyVersion(System.Reflection.Assembly assembly, bool bWithRevision = false)
		{
			if (assembly != null)
			{
				// Version.ToString gives every component the version defines, so with
				// bWithRevision the full string is returned as is.
				string str = assembly.GetName().Version.ToString();
				if (bWithRevision)
				{
					return str;
				}
				int num = str.LastIndexOf(StringTable.Strings.e8Z2cyNK3(1184));
				// The separator is a hidden string: where it isn't found, the whole version stands.
				return (num < 0) ? str : str.Substring(0, num);
			}
			return "";
		}
	}
}
