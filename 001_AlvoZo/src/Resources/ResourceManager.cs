using System;
using System.Windows.Forms;
using Shared.Core;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace AlvoZo
{
	/// <summary>
	/// The program's resources: those of Properties.Resources, and the files embedded under AlvoZo.Resources.
	/// A class rather than a namespace, so that "Resources.X" inside AlvoZo.* reaches Properties.Resources.
	/// </summary>
	internal class Resources : Properties.Resources
	{
	/// <summary>
	/// Class ResourceManager
	/// </summary>
	internal static class ResourceManager
	{
		/// <summary>
		/// Retrieves a binary stream from the resource.
		/// </summary>
		/// <returns>
		///   A stream that contains the binary data contained in the resource.
		/// </returns>
		/// <param name="strName">Relative path and name of the resource (filters (*.filter))</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Stream GetBinaryResourceStream(string strName)
		{
			// Resource names use dots as separators, so a relative path "Filters/a.filter" must be
			// passed as "Filters.a.filter".
			string strResource = typeof (Resources).FullName + ".Binary." + strName;
			Stream oResult = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResource);
			if (oResult == null)
			{
				throw new Exception("Binary stream not found");
			}
			// The caller owns the returned stream and must dispose it.
			return oResult;
		}

		/// <summary>
		/// Saves a binary stream to a file.
		/// </summary>
		/// <param name="strName">Relative path and name of the resource</param>
		/// <param name="strFilename">File name where to write the data</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveBinaryResource(string strName, string strFilename)
		{
			string strResource = typeof (Resources).FullName + ".Binary." + strName;
			using (Stream oResult = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResource))
			{
				if (oResult == null)
				{
					throw new Exception("Binary stream not found");
				}
				// FileMode.Create overwrites an existing file at strFilename.
				using (Stream oWriter = new FileStream(strFilename, FileMode.Create, FileAccess.Write))
				{
					CoreTools.CopyStream(oResult, oWriter);
				}
			}
		}

		/// <summary>
		/// Retrieves a text in the current language behavior from the resource.
		/// </summary>
		/// <returns>
		///   A string that contains the text contained in the resource.
		/// </returns>
		/// <param name="strName">Relative path and name of the resource (filters (*.filter))</param>
		/// <param name="strExtension">File extension of the resource (txt)</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetLocalizedTextResource(string strName, string strExtension)
		{
			string strResource = typeof (Resources).FullName + ".Texts.";
			// Any culture starting with "de" (e.g. "de-AT", "de-CH") picks the German text, every
			// other culture falls back to English, so both variants must be embedded.
			if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de"))
			{
				// For strName "Help" and strExtension "txt" this resolves to
				// "<namespace>.Texts.Help.de.txt".
				strResource = strResource + strName + ".de." + strExtension;
			}
			else
			{
				strResource = strResource + strName + ".en." + strExtension;
			}

			string strResult = null;
			using (Stream oResult = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResource))
			{
				if (oResult == null)
				{
					throw new Exception("Binary stream not found");
				}
				using (StreamReader oReader = new StreamReader(oResult))
				{
					strResult = oReader.ReadToEnd();
				}
			}
			return strResult;
		}

		/// <summary>
		/// Retrieves a text from the resource.
		/// </summary>
		/// <returns>
		///   A string that contains the text contained in the resource.
		/// </returns>
		/// <param name="strName">Relative path and name of the resource (filters (*.filter))</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetTextResource(string strName)
		{
			string strResource = typeof (Resources).FullName + ".Texts." + strName;
			string strResult;
			using (Stream oResult = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResource))
			{
				if (oResult == null)
				{
					throw new Exception("Binary stream not found");
				}
				using (StreamReader oReader = new StreamReader(oResult))
				{
					strResult = oReader.ReadToEnd();
				}
			}
			return strResult;
		}

		/// <summary>
		/// Loads every embedded resource under the Symbols folder as an image, in the order the
		/// assembly lists its resource names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IList<Image> GetSymbols()
		{
			Assembly oAssembly = Assembly.GetExecutingAssembly();
			string strSymbol = typeof (Resources).FullName + ".Symbols";
			IList<Image> oResult = new List<Image>();
			string[] astrNames = oAssembly.GetManifestResourceNames();
			foreach (string strName in astrNames)
			{
				// Any resource name containing "<namespace>.Symbols" counts as a symbol, so an
				// unrelated resource whose name includes that text would also be loaded.
				if (strName.Contains(strSymbol))
				{
					using (Stream oStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strName))
					{
						// The decoded image is copied into a new bitmap that does not depend on
						// the stream, so the stream can be disposed right after decoding.
						using (Image oImage = Image.FromStream(oStream))
						{
							oResult.Add(new Bitmap(oImage));
						}
					}
				}
			}
			return oResult;
		}

		/// <summary>
		/// Returns the stream of the symbol at position iIndex in the order GetSymbols yields them,
		/// so an index taken from that list maps to the same resource. Returns null when iIndex is
		/// negative or past the last symbol; the caller owns and must dispose the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Stream GetSymbolStream(int iIndex)
		{
			Assembly oAssembly = Assembly.GetExecutingAssembly();
			string strSymbol = typeof (Resources).FullName + ".Symbols";
			int iCurrentIndex = 0;
			string[] astrNames = oAssembly.GetManifestResourceNames();
			foreach (string strName in astrNames)
			{
				if (strName.Contains(strSymbol))
				{
					if (iIndex == iCurrentIndex)
					{
						return Assembly.GetExecutingAssembly().GetManifestResourceStream(strName);
					}
					iCurrentIndex++;
				}
			}
			return null;
		}
	}
}
}
