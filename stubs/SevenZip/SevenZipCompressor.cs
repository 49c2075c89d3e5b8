// Stand-in for SevenZipSharp's SevenZipCompressor, its enums and SevenZipException: writes 7z
// archives through Debian's 7z command (p7zip-full).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SevenZip
{
    public enum CompressionMethod
    {
        Copy,
        Deflate,
        Deflate64,
        BZip2,
        Lzma,
        Lzma2,
        Ppmd,
        Default,
    }

    public enum CompressionLevel
    {
        None = 0,
        Fast = 1,
        Low = 3,
        Normal = 5,
        High = 7,
        Ultra = 9,
    }

    public enum ZipEncryptionMethod
    {
        ZipCrypto,
        Aes128,
        Aes192,
        Aes256,
    }

    /// <summary>
    /// Error of an archive operation.
    /// </summary>
    public class SevenZipException : Exception
    {
        public SevenZipException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Writes 7z archives of files or of a folder, into a file or a stream. A stream receives the
    /// archive at its current position.
    /// </summary>
    public class SevenZipCompressor
    {
        #region Properties

        public CompressionMethod CompressionMethod { get; set; } = CompressionMethod.Default;

        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;

        /// <summary>Applies to zip archives only; 7z archives are encrypted with AES-256.</summary>
        public ZipEncryptionMethod ZipEncryptionMethod { get; set; } = ZipEncryptionMethod.ZipCrypto;

        /// <summary>Folder paths are kept relative to the compressed folder.</summary>
        public bool DirectoryStructure { get; set; } = true;

        /// <summary>Volume size in bytes (0: one archive); volumes need an archive file name.</summary>
        public int VolumeSize { get; set; }

        /// <summary>Encrypts the entry names as well, where a password is given.</summary>
        public bool EncryptHeaders { get; set; }

        #endregion

        #region Files

        public void CompressFiles(string archiveName, params string[] fileFullNames)
        {
            CompressFilesEncrypted(archiveName, null, fileFullNames);
        }

        public void CompressFilesEncrypted(string archiveName, string password, params string[] fileFullNames)
        {
            Compress(archiveName, password, null, Quoted(fileFullNames, true), true);
        }

        public void CompressFiles(Stream archiveStream, params string[] fileFullNames)
        {
            CompressFilesEncrypted(archiveStream, null, fileFullNames);
        }

        public void CompressFilesEncrypted(Stream archiveStream, string password, params string[] fileFullNames)
        {
            CompressToStream(archiveStream, password, null, Quoted(fileFullNames, true));
        }

        #endregion

        #region Directory

        public void CompressDirectory(string directory, Stream archiveStream)
        {
            CompressDirectory(directory, archiveStream, true);
        }

        public void CompressDirectory(string directory, Stream archiveStream, bool recursion)
        {
            CompressToStream(archiveStream, null, directory, DirectoryInputs(directory, recursion));
        }

        public void CompressDirectory(string directory, Stream archiveStream, string password)
        {
            CompressToStream(archiveStream, password, directory, DirectoryInputs(directory, true));
        }

        #endregion

        #region Helpers

        /// <summary>The folder's content (all of it, or its files only), named relative to it.</summary>
        private static string DirectoryInputs(string directory, bool recursion)
        {
            if (recursion)
            {
                return "*";
            }
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(directory))
            {
                names.Add(Path.GetFileName(file));
            }
            return Quoted(names.ToArray(), false);
        }

        private static string Quoted(string[] files, bool bFullPath)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string file in files)
            {
                sb.Append(' ').Append(SevenZipTool.Quote(bFullPath ? Path.GetFullPath(file) : file));
            }
            return sb.ToString().Trim();
        }

        private void CompressToStream(Stream archiveStream, string password, string workingDirectory, string inputs)
        {
            string temp = SevenZipTool.NewTempFolder();
            try
            {
                string archive = Path.Combine(temp, "archive.7z");
                Compress(archive, password, workingDirectory, inputs, false);
                using (FileStream fs = new FileStream(archive, FileMode.Open, FileAccess.Read))
                {
                    fs.CopyTo(archiveStream);
                }
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }

        /// <summary>Writes a new archive (an existing one is replaced).</summary>
        private void Compress(string archiveName, string password, string workingDirectory, string inputs, bool bVolumes)
        {
            archiveName = Path.GetFullPath(archiveName);
            if (File.Exists(archiveName))
            {
                File.Delete(archiveName);
            }
            // The archive is always 7z because of -t7z, and neither ZipEncryptionMethod nor
            // DirectoryStructure is ever read. SevenZipSharp lets ArchiveFormat choose zip and
            // honours both settings.
            StringBuilder args = new StringBuilder("a -t7z -y -bd");
            switch (CompressionMethod)
            {
            case CompressionMethod.Default:
                break;
            case CompressionMethod.Lzma:
                args.Append(" -m0=LZMA");
                break;
            case CompressionMethod.Lzma2:
                args.Append(" -m0=LZMA2");
                break;
            case CompressionMethod.Ppmd:
                args.Append(" -m0=PPMd");
                break;
            default:
                args.Append(" -m0=" + CompressionMethod);
                break;
            }
            args.Append(" -mx=" + (int)CompressionLevel);
            if (!string.IsNullOrEmpty(password))
            {
                args.Append(' ').Append(SevenZipTool.Quote("-p" + password));
                if (EncryptHeaders)
                {
                    args.Append(" -mhe=on");
                }
            }
            if (bVolumes && VolumeSize > 0)
            {
                args.Append(" -v" + VolumeSize + "b");
            }
            args.Append(' ').Append(SevenZipTool.Quote(archiveName)).Append(' ').Append(inputs);
            SevenZipTool.Run(args.ToString(), workingDirectory == null ? null : Path.GetFullPath(workingDirectory));
        }

        #endregion
    }
}
