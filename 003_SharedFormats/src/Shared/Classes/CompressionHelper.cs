/*
 * Extracts and creates zip and 7z archives. It uses Ionic.Zip for zip, SevenZipSharp for 7z, and
 * for some 7z work an external 7zr.exe console process. Extraction reads the first bytes of the
 * input to choose the 7z or zip path, while compression follows a caller-supplied 7z flag. Several
 * 7z routines try the console executable first and fall back to the in-process library, or the
 * other way round. Each in-process 7z compression gets three attempts 100 ms apart, and if all
 * three fail the first exception is rethrown. Before in-process extraction to a folder, each entry
 * name that is about to be written is checked so it cannot resolve outside the target folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ionic.Zip;
using SevenZip;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Shared.Classes
{
    /// <summary>
    /// Handle compression / decompression of data
    /// </summary>
    public static class CompressionHelper
    {
        /// <summary>
        /// Path of the first 7zr.exe candidate found, cached for every later console run in this
        /// class. It is static but not thread-static, so all threads share it. It stays null until
        /// a lookup finds a file, so a lookup that found nothing is repeated on the next call.
        /// </summary>
        private static string _strLastExe;
        [ThreadStatic]
        private static bool _bRedirectToUnvirtualizedPath = false;
        static bool[] _bRedirectToUnvirtualizedPathLogged = new bool[] { false, false, false, false };

        /// <summary>
        /// Extracts a zip or 7zip
        /// <para>Returns the stream location 0</para>
        /// </summary>
        /// <param name="inputFile">Archive to extract</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Stream Extract(string inputFile)
        {
            // Every entry is written one after another into this one stream. For an archive with
            // several entries the caller gets their bytes joined with no boundaries between them.
            Stream outDataStream = new MemoryStream();
            // open the file we wish to inflate
            using (FileStream fsInStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // BinaryReader decodes UTF-8 by default, so each ReadChar takes one byte when the
                // file starts with ASCII bytes such as '7' and 'z'.
                BinaryReader br = new BinaryReader(fsInStream);

                // check sig for 7zip
                char sig0 = br.ReadChar();
                char sig1 = br.ReadChar();
                UInt32 sig2v = br.ReadUInt32();
                // First check: the first two characters must be '7' and 'z', and the next four
                // bytes, read as a little-endian UInt32, must equal this fixed constant.
                bool bCCF2RawExportHack = sig0 == '7' && sig1 == 'z' && sig2v == 472362940;
                bool bCCF3RawExportHack = false;
                if (!bCCF2RawExportHack)
                {
                    // The first check has already consumed six bytes, so rewind before reading the
                    // first eight.
                    fsInStream.Position = 0;
                    // Second check, run only when the first fails: the first eight bytes are read
                    // as a little-endian UInt64, masked, and compared with another fixed constant.
                    // A match on either check takes the 7z path; anything else is read as a zip.
                    bCCF3RawExportHack = ((((UInt64)br.ReadUInt64()) & 72057594037927935) == 7808811688274);
                }
                // Both libraries are given the stream from its start, so rewind after the checks.
                fsInStream.Position = 0;

                if (bCCF2RawExportHack || bCCF3RawExportHack)
                {
                    using (SevenZipExtractor extractor = new SevenZipExtractor(fsInStream))
                    {
                        // and extract all the file as a memorystream
                        for (int i = 0; i < extractor.FilesCount; ++i)
                        {
                            // Extracting by index appends each file's data to outDataStream in
                            // archive order.
                            extractor.ExtractFile(i, outDataStream);
                        }
                    }
                }
                else
                {
                    using (ZipFile zFile = ZipFile.Read(fsInStream))
                    {
                        foreach (ZipEntry entry in zFile)
                        {
                            // Zip entries are appended in the order the ZipFile enumerates them.
                            entry.Extract(outDataStream);
                        }
                    }
                }

                // reset output stream position
                outDataStream.Position = 0;
            }
            // return the inflated stream
            return outDataStream;
        }

        /// <summary>
        /// Extracts the archive at inputFile into the folder outPath. The file is opened read-only
        /// and passed to the stream overload with the console run turned off, so extraction here is
        /// always in-process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Extract(string inputFile, string outPath, string password = null)
        {
            // open the file we wish to inflate
            using (FileStream fsInStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Extract(fsInStream, outPath, password, false);
            }
        }

        /// <summary>
        /// Public stream entry point. It forwards to the private overload with bRek false, and
        /// strTempPath is used only when a console run needs a temporary copy of a stream that is
        /// not a file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Extract(Stream streamArchive, string outPath, string password, bool bTryUseConsole, string strTempPath = null)
        {
            Extract(streamArchive, outPath, password, bTryUseConsole, false, strTempPath);
        }

        /// <summary>
        /// Extracts a zip or 7zip to the given path
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Extract(Stream streamArchive, string outPath, string password, bool bTryUseConsole, bool bRek, string strTempPath = null)
        {
            // Detects the format the same way as the path-based overload, then extracts a 7z
            // archive (through 7zr.exe when bTryUseConsole is set, otherwise or on failure
            // in-process) or a zip archive into outPath. The catch rethrows without changing
            // anything.
            try
            {
                // File.Exists is false for directories, so only a plain file at outPath is
                // removed, which lets a folder of that name be created for the output.
                if (File.Exists(outPath))
                {
                    File.Delete(outPath);
                }
                BinaryReader br = new BinaryReader(streamArchive);
                // For a MasqueradedZipStream, six bytes are read through it into a separate
                // buffer, and the format check works on that copy. streamArchive is then replaced
                // by a new MasqueradedZipStream over the same BaseStream.
                if (streamArchive is Shared.Core.IO.MasqueradedZipStream)
                {
                    // temporarily replace the reader with the raw headers
                    br = new BinaryReader(new MemoryStream(br.ReadBytes(6)));
                    streamArchive = new Core.IO.MasqueradedZipStream((streamArchive as Shared.Core.IO.MasqueradedZipStream).BaseStream);
                }
                long lOrigPos = streamArchive.Position;
                // check sig for 7zip
                char sig0 = br.ReadChar();
                char sig1 = br.ReadChar();
                UInt32 sig2v = br.ReadUInt32();
                bool bCCF2RawExportHack = sig0 == '7' && sig1 == 'z' && sig2v == 472362940;
                bool bCCF3RawExportHack = false;
                if (!bCCF2RawExportHack)
                {
                    // The second check reads from streamArchive at position 0, including a stream
                    // that was replaced above, with a fresh reader.
                    streamArchive.Position = 0;
                    br = new BinaryReader(streamArchive);
                    bCCF3RawExportHack = ((((UInt64)br.ReadUInt64()) & 72057594037927935) == 7808811688274);
                }
                // Every extraction path below expects the archive to be read from position 0.
                streamArchive.Position = 0;

                if (bCCF2RawExportHack || bCCF3RawExportHack)
                {
                    // Stays true unless a console run exits with code 0. A console run that is
                    // skipped, finds no executable or fails falls through to in-process
                    // extraction.
                    bool bTryTraditionalExtraction = true;
                    if (bTryUseConsole)
                    {
                        bool bUsingTempFile = false;
                        string strFileForArg = null;
                        try
                        {
                            // The executable needs a path on disk. A FileStream passes its own
                            // file name. Any other stream is copied to a temporary file: input.zip
                            // inside strTempPath (the folder is created if missing) or, without
                            // strTempPath, a new system temp file.
                            if (streamArchive is FileStream)
                            {
                                strFileForArg = (streamArchive as FileStream).Name;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strTempPath))
                                {
                                    if (!Directory.Exists(strTempPath)) { Directory.CreateDirectory(strTempPath); }
                                    strFileForArg = Path.Combine(strTempPath, "input.zip");
                                }
                                else
                                {
                                    strFileForArg = Path.GetTempFileName();
                                }
                                // Marks the copy for deletion in the finally block, whatever the
                                // console run's outcome.
                                bUsingTempFile = true;
                                // have to create temporary copy
                                using (FileStream fs = new FileStream(strFileForArg, FileMode.Create))
                                {
                                    // The stream was rewound above, so the whole archive is
                                    // copied. The copy leaves the stream at its end.
                                    Shared.Core.CoreTools.CopyStream(streamArchive, fs);
                                }
                            }
                            // Uses the cached path when an earlier call found one. Otherwise it
                            // probes the fixed candidate list in order and caches the first file
                            // that exists. Relative candidates resolve against the process's
                            // current directory.
                            string strExe = _strLastExe;
                            bool bExeCompleted = false;
                            if (strExe == null)
                            {
                                List<string> exeChecks = new List<string>
                                {
                                    @"C:\development\trunkCommon\Temp\SevenZip.Command64bit\7zr.exe",
                                    @"C:\development\trunkCommon\Temp\7zr.exe",
                                    @"..\..\Temp\7zr.exe",
                                    @"..\..\3rd Party\7-zip\7zr.exe",
                                };
                                foreach (string strCheck in exeChecks)
                                {
                                    if (File.Exists(strCheck))
                                    {
                                        strExe = _strLastExe = strCheck;
                                        break;
                                    }
                                }
                            }
                            if (strExe != null)
                            {
                                // The console "x" command extracts with stored folder paths, like
                                // ExtractArchive below, which runs only when the console run was
                                // skipped or failed.
                                string args = "x \"" + strFileForArg + "\" -o\"" + outPath + "\"";
                                // The password is wrapped by QuoteArgument so spaces or quotes in
                                // it stay one argument.
                                if (!string.IsNullOrEmpty(password))
                                {
                                    args += " -p" + QuoteArgument(password);
                                }
                                // The process runs hidden, without the shell, and this call blocks
                                // until it exits. Its output is not read.
                                ProcessStartInfo processStartInfo = new ProcessStartInfo(strExe);
                                processStartInfo.CreateNoWindow = true;
                                processStartInfo.UseShellExecute = false;
                                processStartInfo.Arguments = args;
                                Process process = Process.Start(processStartInfo);
                                process.WaitForExit();
                                // Only exit code 0 counts as success. Any other code breaks into
                                // an attached debugger and leaves bTryTraditionalExtraction true.
                                if (process.ExitCode == 0)
                                {
                                    bExeCompleted = true;
                                    bTryTraditionalExtraction = false;
                                }
                                else
                                {
                                    if (Debugger.IsAttached)
                                    {
                                        Debugger.Break();
                                    }
                                }
                            }
                            // After a failed or skipped console run, the in-process extractor must
                            // read from the start again. The copy to the temp file had moved the
                            // stream to its end.
                            if (!bExeCompleted)
                            {
                                streamArchive.Position = 0;
                            }
                        }
                        finally
                        {
                            // Only the temporary copy is deleted, never the caller's own file.
                            if (bUsingTempFile && strFileForArg != null)
                            {
                                File.Delete(strFileForArg);
                            }
                        }
                    }
                    if (bTryTraditionalExtraction)
                    {
                        // A non-empty password selects the constructor that takes it. A null or
                        // empty password opens the archive without one.
                        SevenZipExtractor extractor = string.IsNullOrEmpty(password)
                            ? new SevenZipExtractor(streamArchive)
                            : new SevenZipExtractor(streamArchive, password);
                        // All entry names are checked before ExtractArchive runs, so one name that
                        // escapes outPath throws InvalidDataException before any entry is written.
                        foreach (ArchiveFileInfo fileInfo in extractor.ArchiveFileData)
                        {
                            EnsureEntryInsideFolder(outPath, fileInfo.FileName);
                        }
                        // ExtractArchive keeps the stored folder paths under outPath.
                        extractor.ExtractArchive(outPath);
                    }
                }
                else
                {
                    using (ZipFile zFile = ZipFile.Read(streamArchive))
                    {
                        if (!string.IsNullOrEmpty(password))
                        {
                            // The password is set on the ZipFile before any entry is extracted so
                            // it is used for the encrypted entries.
                            zFile.Password = password;
                        }
                        foreach (ZipEntry entry in zFile)
                        {
                            // As on the 7z path, all names are checked before ExtractAll writes
                            // anything.
                            EnsureEntryInsideFolder(outPath, entry.FileName);
                        }
                        zFile.ExtractAll(outPath);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Extracts a zip or 7z held in memory into outPath. It returns a file name from the
        /// archive: the first entry's name for a zip, or for a 7z the name of the last file whose
        /// extraction was reported as started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Extract(byte[] inData, string outPath)
        {
            return Extract(inData, outPath, false);
        }

        /// <summary>
        /// Extracts a zip
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string Extract(byte[] inData, string outPath, bool bRek)
        {
            // Collects the file name that is returned, set directly on the zip path or by the
            // extraction event on the 7z path.
            ExtractState extractData = new ExtractState();
            extractData.ccfName = null;

            try
            {

                // is 7zip ?
                bool b7Zip = false;

                // hack - doesn't test whole stream... but cba
                if (inData.Length > 6)
                {
                    // Runs only for input longer than six bytes and compares the six leading bytes
                    // with the same pattern that IsSevenZip tests. Shorter input, including
                    // exactly six bytes, is treated as zip.
                    byte b = inData[0];
                    char chr = (char)inData[1];
                    b7Zip = (b == '7' && chr == 'z' && inData[2] == 188 && inData[3] == 175 && inData[4] == 39 && inData[5] == 28);
                }

                // A plain file at outPath is removed so the output folder can be created there.
                if (File.Exists(outPath))
                {
                    File.Delete(outPath);
                }

                if (b7Zip)
                {
                    SevenZipExtractor extractor = new SevenZipExtractor(new MemoryStream(inData));
                    // The handler overwrites ccfName each time a file starts extracting. After
                    // ExtractArchive it holds the last such name, or null if no event fired.
                    extractor.FileExtractionStarted += new EventHandler<FileInfoEventArgs>(extractData.OnFileExtractionStarted);
                    foreach (ArchiveFileInfo fileInfo in extractor.ArchiveFileData)
                    {
                        EnsureEntryInsideFolder(outPath, fileInfo.FileName);
                    }
                    // Writes every file of the 7z archive under outPath with its stored folders.
                    extractor.ExtractArchive(outPath);
                }
                else
                {
                    using (ZipFile zFile = ZipFile.Read(new MemoryStream(inData)))
                    {
                        // Only the first entry (index 0) is named, checked and extracted. Any
                        // further entries in the zip are ignored.
                        extractData.ccfName = zFile[0].FileName;
                        EnsureEntryInsideFolder(outPath, zFile[0].FileName);
                        // An existing file at the target is replaced without an error.
                        zFile[0].Extract(outPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // return the filename of the file in the archive
            return extractData.ccfName;
        }

        /// <summary>
        /// Compresses one stream as a single entry with no password.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Compress(bool bUse7Zip, Stream inStream, string inName, string strOutFile)
        {
            Compress(bUse7Zip, inStream, inName, strOutFile, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Compress(bool bUse7Zip, Stream inStream, string inName, string strOutFile, string password)
        {
            // The 7z path needs a file path for the compressor. A FileStream passes its own file
            // name, so inName is not used for it. Any other stream is written to a file named
            // inName in the system temp folder.
            if (bUse7Zip)
            {
                bool bUsingTempFile = false;
                string strFileForArg = null;
                try
                {
                    if (inStream is FileStream)
                    {
                        strFileForArg = (inStream as FileStream).Name;
                    }
                    else
                    {
                        // write stream to a temp file with the given name
                        strFileForArg = Path.Combine(Path.GetTempPath(), inName);
                        bUsingTempFile = true;
                        // FileMode.Create truncates any existing temp file with the same name
                        // before the copy. The copy starts at the stream's current position.
                        using (FileStream fs = new FileStream(strFileForArg, FileMode.Create))
                        {
                            Shared.Core.CoreTools.CopyStream(inStream, fs);
                        }
                    }
                    // Up to three attempts, 100 ms apart. Only the first exception is kept, a
                    // success clears it, and if all attempts fail the kept exception is thrown
                    // after the loop.
                    Exception ex = null;
                    int nRetries = 3;
                    while (nRetries-- > 0)
                    {
                        try
                        {
                            SevenZipCompressor compressor = new SevenZipCompressor();
                            if (password != null)
                            {
                                // FileInfo.FullName turns strOutFile into an absolute path based
                                // on the current directory before it is handed to the compressor.
                                compressor.CompressFilesEncrypted(new FileInfo(strOutFile).FullName, password, strFileForArg);
                            }
                            else
                            {
                                compressor.CompressFiles(new FileInfo(strOutFile).FullName, strFileForArg);
                            }
                            ex = null;
                            break;
                        }
                        catch (Exception exx)
                        {
                            if (ex == null)
                            {
                                ex = exx;
                            }
                            Thread.Sleep(100);
                        }
                    }
                    if (ex != null)
                    {
                        throw ex;
                    }
                }
                finally
                {
                    // Deletes only the temp copy made above. A caller's FileStream source is left
                    // alone.
                    if (bUsingTempFile && strFileForArg != null)
                    {
                        File.Delete(strFileForArg);
                    }
                }
            }
            else
            {
                // Zip path: the output file is created or truncated, and inStream becomes one
                // entry named inName.
                using (FileStream fsInFile = new FileStream(strOutFile, FileMode.Create))
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.AddEntry(inName, inStream);
                        // The entry's bytes are read from inStream during Save, inside the using
                        // blocks, while inStream is still open.
                        zip.Save(fsInFile);
                    }
                }
            }
        }

        /// <summary>
        /// Compress a single file input
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long Compress(bool bUse7Zip, string inputFile, string outputFile)
        {
            // For 7z the single file goes through the array overload, which returns the archive
            // length.
            if (bUse7Zip)
            {
                return Compress(bUse7Zip, new string[] { inputFile }, outputFile);
            }
            // dispose of the file handle
            using (FileStream outFile = new FileStream(outputFile, System.IO.FileMode.Create))
            {
                // open the file we wish to deflate
                using (FileStream fsInFile = new FileStream(inputFile, System.IO.FileMode.Open))
                {
                    // The entry is named with the file name only, without its folder.
                    inputFile = Path.GetFileName(inputFile);
                    // create zip file out of file stream
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.AddEntry(inputFile, fsInFile);
                        zip.Save(outFile);
                    }
                }
                // Size in bytes of the finished zip, read after Save has written it.
                return outFile.Length;
            }
        }

        /// <summary>
        /// Raw compression - no security or special header detection etc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long Compress(bool bUse7Zip, string[] inputFiles, string outputFile)
        {
            // Creates or truncates outputFile, compresses every input into it without a password,
            // and returns its size in bytes while the stream is still open.
            using (FileStream outFile = new FileStream(outputFile, FileMode.Create))
            {
                Compress(bUse7Zip, inputFiles, outFile, null);
                return outFile.Length;
            }
        }

        /// <summary>
        /// Core multi-file compression into a caller-owned stream. 7z tries SevenZipSharp first
        /// and, if that ends in a SevenZipException, the console executable. Zip goes through
        /// Ionic.Zip, with AES-128 when a password is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Compress(bool bUse7Zip, string[] inputFiles, Stream zipFile, string password, bool bCompress = true)
        {
            if (bUse7Zip)
            {
                string strFlattenedOutTempFile = null;
                try
                {
                    Exception ex = null;
                    // Remembers where the caller's data begins so each attempt can truncate the
                    // stream back to that point before writing again.
                    long lStartPos = zipFile.CanSeek ? zipFile.Position : 0;
                    int nRetries = 3;
                    while (nRetries-- > 0)
                    {
                        try
                        {
                            if (zipFile.CanSeek)
                            {
                                zipFile.Position = lStartPos;
                                zipFile.SetLength(lStartPos);
                            }
                            SevenZipCompressor compressor = new SevenZipCompressor();
                            // LZMA2 is used. With bCompress false the level is set to None, which
                            // stores the data uncompressed.
                            compressor.CompressionMethod = SevenZip.CompressionMethod.Lzma2;
                            if (!bCompress)
                            {
                                compressor.CompressionLevel = CompressionLevel.None;
                            }
                            if (!string.IsNullOrEmpty(password))
                            {
                                // A non-empty password sets AES-128 as the encryption method and
                                // uses the encrypted compression call.
                                compressor.ZipEncryptionMethod = ZipEncryptionMethod.Aes128;
                                compressor.CompressFilesEncrypted(zipFile, password, inputFiles);
                            }
                            else
                            {
                                compressor.CompressFiles(zipFile, inputFiles);
                            }
                            ex = null;
                            break;
                        }
                        catch (Exception exx)
                        {
                            if (ex == null)
                            {
                                ex = exx;
                            }
                            Thread.Sleep(100);
                        }
                    }
                    if (ex != null)
                    {
                        throw ex;
                    }
                    // Success returns here, so the console fallback below runs only from the
                    // catch.
                    return;
                }
                catch (SevenZipException)
                {
                    // Reached when the kept exception from the attempts is a SevenZipException.
                    // Other exception types propagate out. A temp file name is reserved, and the
                    // empty file is deleted at once so 7zr can create the archive at that path.
                    strFlattenedOutTempFile = Path.GetTempFileName();
                    File.Delete(strFlattenedOutTempFile);
                    // Same cached lookup as in Extract: the cached path first, otherwise the first
                    // existing candidate, which is then cached.
                    string exePath = _strLastExe;
                    if (exePath == null)
                    {
                        List<string> exeChecks = new List<string>
                        {
                            @"C:\development\trunkCommon\Temp\SevenZip.Command64bit\7zr.exe",
                            @"C:\development\trunkCommon\Temp\7zr.exe",
                            @"..\..\Temp\7zr.exe",
                            @"..\..\3rd Party\7-zip\7zr.exe",
                        };
                        foreach (string strCheck in exeChecks)
                        {
                            if (File.Exists(strCheck))
                            {
                                exePath = _strLastExe = strCheck;
                                break;
                            }
                        }
                    }
                    if (exePath != null)
                    {
                        StringBuilder auxFileInput = new StringBuilder();
                        string args = "a \"" + (bCompress ? "" : "-mx0 ") + strFlattenedOutTempFile + "\"";
                        auxFileInput.Append(args);
                        // Each input path is quoted and appended, so paths with spaces stay single
                        // arguments.
                        foreach (string strInput in inputFiles)
                        {
                            auxFileInput.Append(" \"" + strInput).Append("\"");
                        }
                        args = auxFileInput.ToString();
                        // append password
                        if (!string.IsNullOrEmpty(password))
                        {
                            // -mhe=on tells 7-Zip to encrypt the archive headers as well, which
                            // hides the file names without the password.
                            args += " -p" + QuoteArgument(password) + " -mhe=on";
                        }
                        ProcessStartInfo processStartInfo = new ProcessStartInfo(exePath);
                        processStartInfo.CreateNoWindow = true;
                        processStartInfo.UseShellExecute = false;
                        processStartInfo.Arguments = args;
                        Process process = Process.Start(processStartInfo);
                        process.WaitForExit();
                        // On exit code 0 the caller's stream is emptied from position 0 and filled
                        // with the temp archive's bytes.
                        if (process.ExitCode == 0)
                        {
                            // write temp file to stream
                            zipFile.Position = 0;
                            zipFile.SetLength(0);
                            using (FileStream fs = new FileStream(strFlattenedOutTempFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                Shared.Core.CoreTools.CopyStream(fs, zipFile);
                            }
                        }
                        else
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                            // A non-zero exit rethrows the SevenZipException caught above, after
                            // breaking into an attached debugger.
                            throw;
                        }
                    }
                    else
                    {
                        // With no executable found, the SevenZipException is rethrown.
                        throw;
                    }
                }
                finally
                {
                    // The temp archive is removed whether the console run worked, failed or never
                    // started.
                    if (strFlattenedOutTempFile != null && File.Exists(strFlattenedOutTempFile))
                    {
                        File.Delete(strFlattenedOutTempFile);
                    }
                }
            }
            else
            {
                // create zip file out of file stream
                using (ZipFile zip = new ZipFile())
                {
                    // Zip entries get the password and WinZip AES-128 encryption only when the
                    // password is non-empty.
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Password = password;
                        zip.Encryption = EncryptionAlgorithm.WinZipAes128;
                    }
                    foreach (string inputFile in inputFiles)
                    {
                        // add entry
                        byte[] fileData = File.ReadAllBytes(inputFile);
                        // Each entry is named by file name alone, so inputs from different folders
                        // that share a file name map to the same entry name.
                        string ionFileName = Path.GetFileName(inputFile);
                        // The whole file was read into memory first, so the entry holds a byte
                        // copy rather than an open file handle.
                        zip.AddEntry(ionFileName, fileData);
                    }
                    zip.Save(zipFile);
                }
            }
        }

        /// <summary>
        /// Compresses a whole directory into outputFile and returns a size in bytes. A
        /// volumeSizeBytes of 0 means one output file, and any other value splits the output.
        /// tryUseConsole lets 7zr.exe run first on the 7z path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long CompressDirectory(bool bUse7ZipForCCF3, string inputDirectory, string outputFile, string password, int volumeSizeBytes, bool tryUseConsole)
        {
            long len = 0;
            if (bUse7ZipForCCF3)
            {
                // bTryTryndardExtraction stays true unless the console run exits with code 0.
                // While true, the in-process compressor runs afterwards.
                bool bTryTryndardExtraction = true;
                if (tryUseConsole)
                {
                    try
                    {
                        string exePath = _strLastExe;
                        if (exePath == null)
                        {
                            List<string> exeChecks = new List<string>
                            {
                                @"C:\development\trunkCommon\Temp\SevenZip.Command64bit\7zr.exe",
                                @"C:\development\trunkCommon\Temp\7zr.exe",
                                @"..\..\Temp\7zr.exe",
                                @"..\..\3rd Party\7-zip\7zr.exe",
                            };
                            foreach (string strCheck in exeChecks)
                            {
                                if (File.Exists(strCheck))
                                {
                                    exePath = _strLastExe = strCheck;
                                    break;
                                }
                            }
                        }
                        if (exePath != null)
                        {
                            // Builds a wildcard path so 7zr adds the folder's contents rather than
                            // the folder itself. For example, in becomes in\* and in\ becomes
                            // in\*.
                            string consoleInputDirectory = inputDirectory;
                            if (!consoleInputDirectory.EndsWith("\\"))
                            {
                                consoleInputDirectory += "\\";
                            }
                            consoleInputDirectory += "*";
                            // -r recurses into subfolders, and -x!hashdb excludes entries named
                            // hashdb.
                            string args = "a \"" + outputFile + "\" -x!hashdb -r \"" + consoleInputDirectory + "\"";
                            if (!string.IsNullOrEmpty(password))
                            {
                                args += " -p" + QuoteArgument(password) + " -mhe=on";
                            }
                            if (volumeSizeBytes != 0)
                            {
                                // A bare number after -v is read by 7-Zip as a volume size in
                                // bytes.
                                args += " -v" + volumeSizeBytes;
                            }
                            Process process = Process.Start(new ProcessStartInfo(exePath)
                            {
                                CreateNoWindow = true,
                                UseShellExecute = false,
                                Arguments = args,
                            });
                            process.WaitForExit();
                            if (process.ExitCode == 0)
                            {
                                bTryTryndardExtraction = false;
                                // When 7-Zip splits into volumes, it writes numbered parts such as
                                // outputFile.001, so the plain name may not exist and len then
                                // stays 0.
                                if (File.Exists(outputFile))
                                {
                                    len = new FileInfo(outputFile).Length;
                                }
                            }
                            else
                            {
                                if (Debugger.IsAttached)
                                {
                                    Debugger.Break();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the console attempt, including a failed process start,
                        // is swallowed and leads to the in-process compressor.
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        bTryTryndardExtraction = true;
                    }
                }
                if (bTryTryndardExtraction)
                {
                    // Three attempts, 100 ms apart. Each one re-creates outputFile with
                    // FileMode.Create, so an earlier partial archive is truncated. The first
                    // exception is kept and thrown if none succeeds.
                    Exception ex = null;
                    int nRetries = 3;
                    while (nRetries-- > 0)
                    {
                        try
                        {
                            using (FileStream fs = new FileStream(outputFile, FileMode.Create))
                            {
                                SevenZipCompressor compressor = new SevenZipCompressor();
                                compressor.CompressionMethod = SevenZip.CompressionMethod.Lzma;
                                compressor.CompressionLevel = SevenZip.CompressionLevel.Fast;
                                // DirectoryStructure keeps the relative folder paths of files
                                // inside the archive. LZMA runs at the Fast level.
                                compressor.DirectoryStructure = true;
                                if (volumeSizeBytes != 0)
                                {
                                    compressor.VolumeSize = volumeSizeBytes;
                                }
                                // FileInfo.FullName turns a relative inputDirectory into an
                                // absolute path before it is compressed.
                                compressor.CompressDirectory(new FileInfo(inputDirectory).FullName, fs);
                                // Read while the stream is still open, after the compressor has
                                // written to it.
                                len = fs.Length;
                            }
                        }
                        catch (Exception exx)
                        {
                            if (ex == null)
                            {
                                ex = exx;
                            }
                            Thread.Sleep(100);
                            // A failed attempt skips the success reset below and goes round the
                            // loop again.
                            continue;
                        }
                        ex = null;
                        break;
                    }
                    if (ex != null)
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                // A segmented zip is saved under the file name only, as a stream ignores the
                // segment size, so no file stream is opened for it.
                using (FileStream fs = (volumeSizeBytes != 0) ? null : new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    // create zip file out of file stream
                    using (ZipFile zip = new ZipFile())
                    {
                        if (volumeSizeBytes != 0)
                        {
                            // Non-zero sets a maximum segment size for the zip: the segments
                            // .z01, .z02, ... go beside outputFile, which holds the last one. Zero
                            // leaves it as one file.
                            zip.MaxOutputSegmentSize = volumeSizeBytes;
                        }
                        zip.AddDirectory(inputDirectory);
                        if (fs != null)
                        {
                            zip.Save(fs);
                        }
                        else
                        {
                            zip.Save(outputFile);
                        }
                    }
                    // For a segmented zip, only outputFile itself is measured, so len is that one
                    // segment's size, not the total.
                    len = (fs != null) ? fs.Length : new FileInfo(outputFile).Length;
                }
            }
            return len;
        }

        /// <summary>
        /// Compresses a directory into a stream with no password and no console run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CompressDirectory(bool bUse7ZipForCCF3, string inputDirectory, Stream fs)
        {
            CompressDirectory(bUse7ZipForCCF3, inputDirectory, fs, null);
        }

        /// <summary>
        /// Adds a password and leaves the console run off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CompressDirectory(bool bUse7ZipForCCF3, string inputDirectory, Stream fs, string password)
        {
            CompressDirectory(bUse7ZipForCCF3, inputDirectory, fs, password, false);
        }

        /// <summary>
        /// Directory-to-stream compression. With bUse7ZipForCCF3 set it is a 7z archive, made
        /// optionally by 7zr.exe into a temp .7z that is then copied into fs, otherwise in-process.
        /// Without it, it is a zip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CompressDirectory(bool bUse7ZipForCCF3, string inputDirectory, Stream fs, string password, bool tryUseConsole)
        {
            if (bUse7ZipForCCF3)
            {
                // Remembers where the caller's data begins so each in-process attempt can truncate
                // fs back to that point.
                long lStartPos = fs.CanSeek ? fs.Position : 0;
                // The in-process compressor still has to run; a successful console run sets this
                // to false.
                bool bCompressInProcess = true;
                if (bCompressInProcess && tryUseConsole)
                {
                    try
                    {
                        // Same cached lookup as the other console paths.
                        string exePath = _strLastExe;
                        if (exePath == null)
                        {
                            List<string> exeChecks = new List<string>
                            {
                                @"C:\development\trunkCommon\Temp\SevenZip.Command64bit\7zr.exe",
                                @"C:\development\trunkCommon\Temp\7zr.exe",
                                @"..\..\Temp\7zr.exe",
                                @"..\..\3rd Party\7-zip\7zr.exe",
                            };
                            foreach (string strCheck in exeChecks)
                            {
                                if (File.Exists(strCheck))
                                {
                                    exePath = _strLastExe = strCheck;
                                    break;
                                }
                            }
                        }
                        if (exePath != null)
                        {
                            string consoleInputDirectory = inputDirectory;
                            if (!consoleInputDirectory.EndsWith("\\"))
                            {
                                consoleInputDirectory += "\\";
                            }
                            consoleInputDirectory += "*";
                            // Reserves a unique temp name, deletes the empty file, and replaces
                            // the extension so the archive path ends in .7z. For example,
                            // tmpAB12.tmp becomes tmpAB12.7z in the same folder.
                            string outpath = Path.GetTempFileName();
                            File.Delete(outpath);
                            outpath = Path.Combine(Path.GetDirectoryName(outpath), Path.GetFileNameWithoutExtension(outpath) + ".7z");
                            try
                            {
                                // Same wildcard and switches as the file-output overload, but the
                                // archive goes to the temp path.
                                string args = "a \"" + outpath + "\" -x!hashdb -r \"" + consoleInputDirectory + "\"";
                                if (!string.IsNullOrEmpty(password))
                                {
                                    args += " -p" + QuoteArgument(password) + " -mhe=on";
                                }
                                Process process = Process.Start(new ProcessStartInfo(exePath)
                                {
                                    CreateNoWindow = true,
                                    UseShellExecute = false,
                                    Arguments = args,
                                });
                                process.WaitForExit();
                                if (process.ExitCode == 0)
                                {
                                    // write temp file to stream
                                    using (FileStream fs2 = new FileStream(outpath, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        // The temp archive's bytes are written into fs starting at
                                        // its current position.
                                        Shared.Core.CoreTools.CopyStream(fs2, fs);
                                    }
                                    bCompressInProcess = false;
                                }
                                else
                                {
                                    if (Debugger.IsAttached)
                                    {
                                        Debugger.Break();
                                    }
                                }
                            }
                            finally
                            {
                                // A failure to delete the temp archive is ignored so it cannot
                                // replace the real outcome.
                                try
                                {
                                    File.Delete(outpath);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the console attempt falls back to in-process
                        // compression.
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        bCompressInProcess = true;
                    }
                }
                if (bCompressInProcess)
                {
                    Exception ex = null;
                    int nRetries = 3;
                    // Three attempts, 100 ms apart. Only the first exception is kept, and a
                    // success clears it and leaves the loop.
                    while (nRetries-- > 0)
                    {
                        try
                        {
                            SevenZipCompressor compressor = new SevenZipCompressor();
                            // The directory is made absolute before compression and then reused in
                            // that form on later attempts.
                            inputDirectory = new FileInfo(inputDirectory).FullName;
                            compressor.CompressionMethod = SevenZip.CompressionMethod.Lzma;
                            compressor.CompressionLevel = SevenZip.CompressionLevel.Fast;
                            compressor.DirectoryStructure = true;
                            if (fs.CanSeek)
                            {
                                fs.Position = lStartPos;
                                fs.SetLength(lStartPos);
                            }
                            if (string.IsNullOrEmpty(password))
                            {
                                // fs is rewound to its starting position before each attempt.
                                compressor.CompressDirectory(inputDirectory, fs, true);
                            }
                            else
                            {
                                // With a password, the headers are encrypted too, so file names
                                // are hidden, and AES-128 is set as the encryption method.
                                compressor.EncryptHeaders = true;
                                compressor.ZipEncryptionMethod = ZipEncryptionMethod.Aes128;
                                compressor.CompressDirectory(inputDirectory, fs, password);
                            }
                        }
                        catch (Exception exx)
                        {
                            if (ex == null)
                            {
                                ex = exx;
                            }
                            // The pause comes before the next attempt, and continue skips the
                            // success reset.
                            Thread.Sleep(100);
                            continue;
                        }
                        ex = null;
                        break;
                    }
                    if (ex != null)
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                using (ZipFile zip = new ZipFile())
                {
                    // A non-empty password encrypts the zip entries with WinZip AES-128.
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Password = password;
                        zip.Encryption = EncryptionAlgorithm.WinZipAes128;
                    }
                    zip.AddDirectory(inputDirectory);

                    // The zip is written to the caller's stream at its current position.
                    zip.Save(fs);
                }
            }            
        }

        /// <summary>
        /// Quotes a value for the 7-Zip command line so that it stays a single argument
        /// </summary>
        static string QuoteArgument(string value)
        {
            // Wraps the value in double quotes and doubles any quote inside it. For example, ab"c
            // becomes "ab""c".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Throws if an archive entry name would resolve to a location outside the target folder
        /// </summary>
        private static void EnsureEntryInsideFolder(string baseFolder, string entryName)
        {
            // Checks an entry name against a folder. A null or empty baseFolder is taken as the
            // current directory, and a null entryName as an empty one.
            string separator = Path.DirectorySeparatorChar.ToString();
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!fullBase.EndsWith(separator))
            {
                // The trailing separator makes a sibling folder fail the prefix test. For example,
                // C:\work\out2\a does not start with C:\work\out\.
                fullBase += separator;
            }
            // Path.Combine returns a rooted entry name unchanged, and GetFullPath resolves ..
            // segments, so both kinds of escape show up in fullEntry.
            string fullEntry = Path.GetFullPath(Path.Combine(fullBase, entryName ?? string.Empty));
            // A separator is added so an entry that resolves to the folder itself passes, and the
            // comparison ignores case. With base C:\work\out\, sub\a.txt passes, while ..\x.txt
            // resolves to C:\work\x.txt and throws.
            if (!(fullEntry + separator).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Archive entry '" + entryName + "' points outside of the target folder.");
            }
        }

        /// <summary>
        /// Returns true if the input stream is a 7zip file
        /// </summary>
        /// <param name="s">Stream to test</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSevenZip(Stream s)
        {
            // store pos
            long pos = s.Position;
            // Reads six bytes from the current position, compares them with the same pattern as
            // the byte-array Extract, and restores the position, so the stream must support
            // seeking.
            byte[] header = new byte[6];
            s.Read(header, 0, header.Length);
            
            bool bRet = false;

            // hack - we dont read the entire buffer...
            if (header.Length >= 6)
            {
                byte b = header[0];
                char chr = (char)header[1];
                bRet = b == '7' && chr == 'z' && header[2] == 188 && header[3] == 175 && header[4] == 39 && header[5] == 28;
            }

            // reset pos
            s.Position = pos;
            
            return bRet;
        }

        /// <summary>
        /// Holds state for the byte-array Extract. Its handler is attached to the 7z extractor's
        /// FileExtractionStarted event.
        /// </summary>
        private sealed class ExtractState
        {
            public string ccfName;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void OnFileExtractionStarted(object sender, FileInfoEventArgs e)
            {
                // Overwritten for each file that starts extracting, so the last one wins.
                ccfName = e.FileInfo.FileName;
            }
        }
    }
}
