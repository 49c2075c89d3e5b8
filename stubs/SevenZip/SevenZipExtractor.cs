// Stand-in for SevenZipSharp's SevenZipExtractor, ArchiveFileInfo and FileInfoEventArgs: lists
// and extracts archives through Debian's 7z command (p7zip-full).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace SevenZip
{
    /// <summary>
    /// One entry of an archive.
    /// </summary>
    public struct ArchiveFileInfo
    {
        public int Index { get; set; }
        public string FileName { get; set; }
        public bool IsDirectory { get; set; }
        public ulong Size { get; set; }
        public bool Encrypted { get; set; }

        public override string ToString()
        {
            return "[" + Index + "] " + FileName;
        }
    }

    /// <summary>
    /// Event data naming the archive entry that is being extracted.
    /// </summary>
    public class FileInfoEventArgs : EventArgs
    {
        public FileInfoEventArgs(ArchiveFileInfo fileInfo)
        {
            FileInfo = fileInfo;
        }

        public ArchiveFileInfo FileInfo { get; private set; }

        /// <summary>
        /// Nothing in this class reads Cancel, so setting it in a handler stops no extraction,
        /// unlike SevenZipSharp, where a handler that sets Cancel cancels the extraction.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Reads a 7z (or any other format 7z knows) archive from a file or a stream. A stream is
    /// copied to a temporary file, which Dispose removes.
    /// </summary>
    public class SevenZipExtractor : IDisposable
    {
        #region Fields

        private readonly string _strArchive;
        private readonly string _strPassword;
        private string _strTempFolder;
        private ReadOnlyCollection<ArchiveFileInfo> _archiveFileData;

        #endregion

        #region Constructors

        public SevenZipExtractor(string archiveFullName) : this(archiveFullName, (string)null)
        {
        }

        public SevenZipExtractor(string archiveFullName, string password)
        {
            _strArchive = Path.GetFullPath(archiveFullName);
            _strPassword = password;
        }

        public SevenZipExtractor(Stream archiveStream) : this(archiveStream, null)
        {
        }

        public SevenZipExtractor(Stream archiveStream, string password)
        {
            _strPassword = password;
            _strTempFolder = SevenZipTool.NewTempFolder();
            _strArchive = Path.Combine(_strTempFolder, "archive");
            if (archiveStream.CanSeek)
            {
                archiveStream.Position = 0;
            }
            using (FileStream fs = new FileStream(_strArchive, FileMode.Create))
            {
                archiveStream.CopyTo(fs);
            }
        }

        ~SevenZipExtractor()
        {
            DeleteTemp();
        }

        #endregion

        #region Events

        /// <summary>Raised for each file entry as its extraction starts.</summary>
        public event EventHandler<FileInfoEventArgs> FileExtractionStarted;

        #endregion

        #region Properties

        /// <summary>The entries of the archive, folders included, in archive order.</summary>
        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData
        {
            get
            {
                if (_archiveFileData == null)
                {
                    _archiveFileData = List();
                }
                return _archiveFileData;
            }
        }

        public ReadOnlyCollection<string> ArchiveFileNames
        {
            get
            {
                List<string> names = new List<string>();
                foreach (ArchiveFileInfo info in ArchiveFileData)
                {
                    names.Add(info.FileName);
                }
                return names.AsReadOnly();
            }
        }

        public uint FilesCount
        {
            get { return (uint)ArchiveFileData.Count; }
        }

        #endregion

        #region Methods

        /// <summary>Writes the entry at index into stream (nothing for a folder).</summary>
        public void ExtractFile(int index, Stream stream)
        {
            ArchiveFileInfo info = ArchiveFileData[index];
            if (info.IsDirectory)
            {
                return;
            }
            OnFileExtractionStarted(info);
            SevenZipTool.Run("x -so -spd " + PasswordSwitch() + SevenZipTool.Quote(_strArchive) + " " + SevenZipTool.Quote(info.FileName), null, stream);
        }

        /// <summary>Extracts every entry into directory, keeping the archive's folders.</summary>
        public void ExtractArchive(string directory)
        {
            // FileExtractionStarted is raised here for every file entry before 7z has extracted
            // any of them, whereas SevenZipSharp raises it as each file's extraction actually
            // begins.
            foreach (ArchiveFileInfo info in ArchiveFileData)
            {
                if (!info.IsDirectory)
                {
                    OnFileExtractionStarted(info);
                }
            }
            Directory.CreateDirectory(directory);
            SevenZipTool.Run("x -y " + PasswordSwitch() + SevenZipTool.Quote("-o" + Path.GetFullPath(directory)) + " " + SevenZipTool.Quote(_strArchive));
        }

        public void Dispose()
        {
            DeleteTemp();
            GC.SuppressFinalize(this);
        }

        private void OnFileExtractionStarted(ArchiveFileInfo info)
        {
            FileExtractionStarted?.Invoke(this, new FileInfoEventArgs(info));
        }

        private string PasswordSwitch()
        {
            return string.IsNullOrEmpty(_strPassword) ? string.Empty : SevenZipTool.Quote("-p" + _strPassword) + " ";
        }

        /// <summary>Reads the entries from 7z's technical listing (-slt).</summary>
        private ReadOnlyCollection<ArchiveFileInfo> List()
        {
            string text = SevenZipTool.Run("l -slt " + PasswordSwitch() + SevenZipTool.Quote(_strArchive));
            List<ArchiveFileInfo> entries = new List<ArchiveFileInfo>();
            bool bEntries = false;
            ArchiveFileInfo? current = null;
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (!bEntries)
                {
                    // The entries follow the line of dashes; above it stands the archive itself.
                    bEntries = line.StartsWith("----------");
                    continue;
                }
                int eq = line.IndexOf(" = ", StringComparison.Ordinal);
                string key = eq < 0 ? line.TrimEnd(' ', '=') : line.Substring(0, eq);
                string value = eq < 0 ? string.Empty : line.Substring(eq + 3);
                if (key == "Path")
                {
                    if (current.HasValue)
                    {
                        entries.Add(current.Value);
                    }
                    current = new ArchiveFileInfo { Index = entries.Count, FileName = value };
                }
                else if (current.HasValue)
                {
                    ArchiveFileInfo info = current.Value;
                    if (key == "Folder")
                    {
                        info.IsDirectory = value == "+";
                    }
                    else if (key == "Attributes" && value.StartsWith("D"))
                    {
                        info.IsDirectory = true;
                    }
                    else if (key == "Size")
                    {
                        ulong size;
                        ulong.TryParse(value, out size);
                        info.Size = size;
                    }
                    else if (key == "Encrypted")
                    {
                        info.Encrypted = value == "+";
                    }
                    current = info;
                }
            }
            if (current.HasValue)
            {
                entries.Add(current.Value);
            }
            return entries.AsReadOnly();
        }

        private void DeleteTemp()
        {
            if (_strTempFolder != null)
            {
                try
                {
                    Directory.Delete(_strTempFolder, true);
                }
                catch (Exception)
                {
                }
                _strTempFolder = null;
            }
        }

        #endregion
    }
}
