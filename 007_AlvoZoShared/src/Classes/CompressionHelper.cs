/*
 * Packs a directory tree into one gzip file in a custom record format, one record per file: the
 * relative path's character count, each character as two bytes, the content byte count, then the
 * raw content, with numbers in the machine's byte order. CompressDirectory opens the output and
 * gzip stream and hands each relative path to CompressFile, which appends its record to that
 * shared stream.
 */
using System.IO.Compression;
using System.Runtime.CompilerServices;

#region

using System;
using System.IO;
using System.Text;

#endregion


namespace AlvoZo.Shared.Classes
{
  public static class CompressionHelper
  {
    [MethodImpl (MethodImplOptions.NoInlining)]
    public static void CompressFile (string sDir, string sRelativePath, GZipStream zipStream)
    {
      //Compress file name
      char[] punctuation = sRelativePath.ToCharArray ();
      zipStream.Write (BitConverter.GetBytes (punctuation.Length), 0, sizeof (int));

      foreach (char c in punctuation)
      {
        zipStream.Write (BitConverter.GetBytes (c), 0, sizeof (char));
      }

      //Compress file content
      byte[] bytes = File.ReadAllBytes (Path.Combine (sDir, sRelativePath));
      zipStream.Write (BitConverter.GetBytes (bytes.Length), 0, sizeof (int));
      zipStream.Write (bytes, 0, bytes.Length);
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static void CompressDirectory (string sInDir, string sOutFile)
    {
      string[] sFiles = Directory.GetFiles (sInDir, "*.*", SearchOption.AllDirectories);
      // Example: for C:\in the cut is 6, so C:\in\a\b.txt becomes a\b.txt; a trailing separator is
      // not counted twice.
      int sDirLength = (sInDir[sInDir.Length - 1] == Path.DirectorySeparatorChar) ? sInDir.Length : sInDir.Length + 1;

      using (FileStream outFile = new FileStream (sOutFile, FileMode.Create, FileAccess.Write, FileShare.None))
      using (GZipStream zipStream = new GZipStream (outFile, CompressionMode.Compress))
      {
        foreach (string sFilePath in sFiles)
        {
          string sRelativePath = sFilePath.Substring (sDirLength);
          CompressFile (sInDir, sRelativePath, zipStream);
        }
      }
    }
  }
}
