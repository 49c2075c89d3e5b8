/*
 * Reads zip archives with the Ionic library: one overload unpacks every entry of an archive file
 * back to back into one memory stream, the other unpacks an archive stream into a folder,
 * overwriting existing files.
 */
using Ionic.Zip;
using System.Runtime.CompilerServices;

#region

using System.IO;

#endregion


namespace AlvoZo.Shared.Classes
{
  public static class Extractor
  {
    [MethodImpl (MethodImplOptions.NoInlining)]
    public static MemoryStream Extract (string strInputFile)
    {
      MemoryStream result = new MemoryStream ();

      using (
        FileStream fsIn = new FileStream (strInputFile, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        using (ZipFile zip = ZipFile.Read (fsIn))
        {
          foreach (ZipEntry zipEntry in zip)
          {
            zipEntry.Extract (result);
          }
        }

        // Rewinds so the caller reads from the first extracted byte.
        result.Position = 0;
      }

      return result;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static bool Extract (Stream streamInput, string strOutPath)
    {
      using (ZipFile zip = ZipFile.Read (streamInput))
      {
        zip.ExtractAll (strOutPath, ExtractExistingFileAction.OverwriteSilently);
      }

      // Reached only when ExtractAll did not throw.
      return true;
    }
  }
}
