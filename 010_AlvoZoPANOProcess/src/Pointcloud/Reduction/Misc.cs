/*
 * Declares native bindings to BinaryCcfGenerator.dll for writing and reading CCF files, plus a
 * helper that fetches the current time from a web server. SaveCcf and SaveCcf_Version2 pass
 * content flags as ints, text as StringBuilder buffers, an int expiration with its offset, and a
 * start position and direction as doubles. GetInternetTime goes through the shared proxy settings
 * and falls back to the local clock on any failure. CCFBinary holds one field for each value its
 * GetCcf import returns.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Shared.ProxyClient.XML;
using System.IO;

namespace AlvoZo.PANOProcess.Pointcloud.Reduction
{
	public static class Misc
	{
		[DllImport("BinaryCcfGenerator.dll", EntryPoint = "GetLastErrorMessage", CallingConvention = CallingConvention.Cdecl)]
		public static extern string GetLastErrorMessage();

		[DllImport("BinaryCcfGenerator.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SaveCcf(StringBuilder szFile, int bIncludeCloud, int bIncludePanorama, int bIncludeMesh, int bIncludeMeasuring, int bIncludeFileDb, int bIncludeExport, int bIncludeObject, int bIncludeCollision, StringBuilder szDescription, StringBuilder szPassword, int tsExpiration, int tsExpirationOffset, StringBuilder szCustomerKey, double dStartPosX, double dStartPosY, double dStartPosZ, double dStartDirX, double dStartDirY, double dStartDirZ);

		/// <summary>
		/// Binds the same SaveCcf export as the overload above but without bIncludeMesh, so every
		/// later argument shifts one place; call only the signature that matches the export of the
		/// loaded library.
		/// </summary>
		[DllImport("BinaryCcfGenerator.dll", EntryPoint = "SaveCcf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SaveCcf_Version2(StringBuilder szFile, int bIncludeCloud, int bIncludePanorama, int bIncludeMeasuring, int bIncludeFileDb, int bIncludeExport, int bIncludeObject, int bIncludeCollision, StringBuilder szDescription, StringBuilder szPassword, int tsExpiration, int tsExpirationOffset, StringBuilder szCustomerKey, double dStartPosX, double dStartPosY, double dStartPosZ, double dStartDirX, double dStartDirY, double dStartDirZ);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime GetInternetTime()
		{
			// Every failure, whether in the proxy, the network, an empty reply or unparsable text,
			// lands in the empty catch, and the method then returns local time instead.
			try
			{
				ProxySettings proxySettings = ProxySettings.GetInstanceEx();
				HttpWebRequest request = proxySettings.GetWebRequest("http://time.example/");
				using (Stream stream = request.GetResponse().GetResponseStream())
				{
					StreamReader sr = new StreamReader(stream);
					// Only the first line of the body is read; a null line makes DateTime.Parse
					// throw, which falls back to local time.
					string time = sr.ReadLine();
					// DateTime.Parse uses the current culture, so the server's text must be in a
					// format that culture accepts.
					DateTime resultTime = DateTime.Parse(time);
					return resultTime;
				}
			}
			catch (Exception)
			{
			}
			return DateTime.Now;
		}

		/// <summary>
		/// Each public field has the name and type of a ref or buffer parameter of GetCcf, so an
		/// instance can receive one file's settings.
		/// </summary>
		public class CCFBinary
		{
			public int iVersion;
			public int bIncludePointcloud;
			public int bIncludePanorama;
			public int bIncludeMesh;
			public int bIncludeMeasuring;
			public int bIncludeFileDb;
			public int bIncludeExport;
			public int bIncludeObject;
			public int bIncludeCollision;
			public int tsExpiration;
			public double dStartPosX;
			public double dStartPosY;
			public double dStartPosZ;
			public double dStartDirX;
			public double dStartDirY;
			public double dStartDirZ;
			public StringBuilder pszDescription;
			public StringBuilder pszPassword;
			public StringBuilder pszCustomerKey;

			/// <summary>
			/// Unlike SaveCcf, the three text buffers come right after bIncludeMesh; the native
			/// code writes into them, so their StringBuilders need enough Capacity before the call.
			/// </summary>
			[DllImport("BinaryCcfGenerator.dll", EntryPoint = "GetCcf", CallingConvention = CallingConvention.Cdecl)]
			static extern int GetCcf(StringBuilder szFile, ref int iVersion, ref int bIncludePointcloud, ref int bIncludePanorama, ref int bIncludeMesh, StringBuilder pszDescription, StringBuilder pszPassword, StringBuilder pszCustomerKey, ref int bIncludeMeasuring, ref int bIncludeFileDb, ref int bIncludeExport, ref int bIncludeObject, ref int bIncludeCollision, ref int tsExpiration, ref double dStartPosX, ref double dStartPosY, ref double dStartPosZ,ref double dStartDirX, ref double dStartDirY, ref double dStartDirZ);
		}
	}
}
