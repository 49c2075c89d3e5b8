/*
 * Two disposables that delete a file or a whole directory tree when disposed, for wrapping
 * temporary paths in using blocks. Each tries the delete up to three times back to back, rethrows
 * the third failure, and clears its path on success so a second Dispose does nothing; a null path
 * makes Dispose a no-op.
 */
using System.Runtime.CompilerServices;

#region

using System;
using System.IO;

#endregion


namespace AlvoZo.Shared.Classes
{
  public class DeleteFileDisposable : IDisposable
  {
    private string _strPathFile;

    [MethodImpl (MethodImplOptions.NoInlining)]
    public DeleteFileDisposable (string strPathFile)
    {
      _strPathFile = strPathFile;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public void Dispose ()
    {
      int retry = 3;

      while (_strPathFile != null)
      {
        try
        {
          File.Delete (_strPathFile);
          _strPathFile = null;
          return;
        }
        catch (Exception)
        {
          // retry starts at 3, so failures one and two loop again and the third rethrows.
          if (--retry == 0)
          {
            throw;
          }
        }
      }
    }
  }

  public class DeleteDirectoryDisposable : IDisposable
  {
    private string _strPathDirectory;

    [MethodImpl (MethodImplOptions.NoInlining)]
    public DeleteDirectoryDisposable (string strPathDirectory)
    {
      _strPathDirectory = strPathDirectory;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public void Dispose ()
    {
      int retry = 3;

      while (_strPathDirectory != null)
      {
        try
        {
          // true removes all contents along with the directory.
          Directory.Delete (_strPathDirectory, true);
          _strPathDirectory = null;
          return;
        }
        catch (Exception)
        {
          if (--retry == 0)
          {
            throw;
          }
        }
      }
    }
  }
}
