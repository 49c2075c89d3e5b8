/*
 * A StreamWriter-based log that flushes after each write, returns itself so calls can be chained,
 * and locks on itself so writes from several threads don't interleave. The path constructors
 * create the folder if needed and append to or truncate the file before the stream constructor
 * runs. Dispose, also reached from the finalizer, flushes and closes the writer and stream once,
 * then checks the file's length.
 */
using System.Runtime.CompilerServices;

#region

using System;
using System.IO;

#endregion


namespace AlvoZo.Shared.Classes
{
  public partial class FileLogger : StreamWriter, IDisposable
  {
    /// <summary>
    /// Captured from the base writer at construction; Dispose sets it to null so a second call or
    /// the finalizer skips the flush and close.
    /// </summary>
    private Stream _streamLog;

    private string _strLogFile;

    public string SectionDivideString;

    public override Stream BaseStream
    {
      [MethodImpl (MethodImplOptions.NoInlining)]
      get
      {
        return _streamLog;
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger (Stream stream)
      : base (stream)
    {
      SectionDivideString = "--------------------------------";
      _streamLog = base.BaseStream;

      // Flushing is done explicitly by each Write method instead.
      AutoFlush = false;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger (string strLogFile)
      : this (strLogFile, false)
    {
    }

    /// <summary>
    /// Opens the log file (appending to it when bTryAppend is set and it exists) and keeps its
    /// name, so Dispose can remove the file if it stayed empty.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger (string strLogFile, bool bTryAppend)
      : this (GetFileStream (strLogFile, bTryAppend))
    {
      // Set only here, so a logger built on a bare Stream never deletes any file.
      _strLogFile = strLogFile;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    private static FileStream GetFileStream (string strLogFile, bool bTryAppend)
    {
      string strLogFolder = Path.GetDirectoryName (strLogFile);

      if (strLogFolder != null && !Directory.Exists (strLogFolder))
      {
        Directory.CreateDirectory (strLogFolder);
      }

      FileStream streamLog;
      // FileShare.Read lets other processes read the log while it is being written.
      if (bTryAppend && File.Exists (strLogFile))
      {
        streamLog = new FileStream (strLogFile, FileMode.Append, FileAccess.Write, FileShare.Read);
      }
      else
      {
        streamLog = new FileStream (strLogFile, FileMode.Create, FileAccess.Write, FileShare.Read);
      }
      return streamLog;
    }

    /// <summary>
    /// Exceptions are swallowed because one escaping a finalizer ends the process.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    ~FileLogger ()
    {
      try
      {
        Dispose ();
      }
      catch (Exception)
      {
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public new FileLogger Write (string value)
    {
      lock (this)
      {
        base.Write (value);
        Flush ();
        return this;
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger WriteLine (string value)
    {
      lock (this)
      {
        base.WriteLine (value);
        Flush ();
        return this;
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger WriteDivision ()
    {
      // Goes through WriteLine, so it is locked and flushed too.
      WriteLine(SectionDivideString);
      return this;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger WriteException (Exception e)
    {
      // Monitor locks are reentrant, so the nested WriteLine and Write calls that lock again do
      // not deadlock, and the header and exception text stay together.
      lock (this)
      {
        WriteLine (DateTime.Now.ToLongDateString () + DateTime.Now.ToLongTimeString ());
        Write (PANOTools.FlattenException (e));
        Flush ();
        return this;
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public FileLogger WriteException (string line, Exception e)
    {
      lock (this)
      {
        WriteLine (line);
        Write (PANOTools.FlattenException (e));
        Flush ();
        return this;
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public new void Dispose ()
    {
      // Taking and clearing the field first means a repeated call skips straight to the empty-file
      // check.
      Stream streamLog = _streamLog;
      _streamLog = null;

      if (streamLog != null)
      {
        Flush ();
        base.Dispose ();
        streamLog.Close ();
      }

      if (_strLogFile != null && File.Exists (_strLogFile) && new FileInfo (_strLogFile).Length == 0)
      {
        File.Delete (_strLogFile);
      }
    }
  }
}
