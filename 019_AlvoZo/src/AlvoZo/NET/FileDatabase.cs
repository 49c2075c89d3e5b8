using System;
using System.Runtime.InteropServices;

namespace AlvoZo.NET
{
    /// <summary>Wrapper-class for SQLite3 based database library methods.</summary>
    /// <remarks><para>Wrapper-class for SQLite3 based database library methods.</para>
    /// <para>This library is based on SQLite (http://www.sqlite.org) and allows the creation of database files with files or binary blobs as rows.</para></remarks>
    public static class FileDatabase
    {
        /// <summary>Open the database file for reading only.</summary>
        public const int SQLITE_OPEN_READONLY = 1;
        /// <summary>Open the database file for reading and writing if possible, or reading only if the file is write protected by the operating system. In either case a read or read-write connection must be opened.</summary>
        public const int SQLITE_OPEN_READWRITE = 2;
        /// <summary>Create the database file if it does not already exist. 	The OS does not provide a way to enforce open-exclusive on unix (the <c>O_EXCL</c> flag is not threadsafe). Enforcing it on windows is possible, but not implemented.</summary>
        public const int SQLITE_OPEN_CREATE = 4;
        /// <summary>Open database in delete-on-close mode. Database file will be automatically deleted after close.</summary>
        public const int SQLITE_OPEN_DELETEONCLOSE = 8;
        /// <summary>Open database with exclusive flag.</summary>
        public const int SQLITE_OPEN_EXCLUSIVE = 16;
        /// <summary>Automatically create and use a routine that builds shared memory files for locking instead of a locking file.</summary>
        public const int SQLITE_OPEN_AUTOPROXY = 32;
        /// <summary>Database filename is not only a filename but an URI.</summary>
        public const int SQLITE_OPEN_URI = 64;
        /// <summary>Main database file.</summary>
        public const int SQLITE_OPEN_MAIN_DB = 256;
        /// <summary>Temporary database file.</summary>
        public const int SQLITE_OPEN_TEMP_DB = 512;
        /// <summary>Transient database file.</summary>
        public const int SQLITE_OPEN_TRANSIENT_DB = 1024;
        /// <summary>Main journal file.</summary>
        public const int SQLITE_OPEN_MAIN_JOURNAL = 2048;
        /// <summary>Temporary journal file.</summary>
        public const int SQLITE_OPEN_TEMP_JOURNAL = 4096;
        /// <summary>Sub-journal file.</summary>
        public const int SQLITE_OPEN_SUBJOURNAL = 8192;
        /// <summary>Master journal file.</summary>
        public const int SQLITE_OPEN_MASTER_JOURNAL = 16384;
        /// <summary>The database is opened in multi-thread mode. Multiple threads may use different connections to the same database connection simultaneously as long as each connection is accessed by no more than one thread.</summary>
        public const int SQLITE_OPEN_NOMUTEX = 32768;
        /// <summary>The database is opened in serialized mode. Multiple threads may use different connections simultaneously.</summary>
        public const int SQLITE_OPEN_FULLMUTEX = 65536;
        /// <summary>Enable shared cache.</summary>
        public const int SQLITE_OPEN_SHAREDCACHE = 131072;
        /// <summary>Disable shared cache.</summary>
        public const int SQLITE_OPEN_PRIVATECACHE = 262144;
        /// <summary>Write-ahead log file.</summary>
        public const int SQLITE_OPEN_WAL = 524288;

        #region DLL Imports
        /// <summary>Open a FileDatabase.</summary>
        /// <param name="strFilename">Database file to work with.</param> 
        /// <param name="iFlags">Flags to open DB.</param> 
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Open(string strFilename, int iFlags);

        /// <summary>Close a FileDatabase.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseClose", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Close(IntPtr ptrDb);

        /// <summary>Check if FileDatabase is open.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseIsOpen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsOpen(IntPtr ptrDb);

        /// <summary>Store a physical file into the FileDatabase.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        /// <param name="strKey">Logical filename in DB.</param>
        /// <param name="strPath">Physical file path to store.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseStoreFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StoreFile(IntPtr ptrDb, string strKey, string strPath);

        /// <summary>Store a memory buffer into the FileDatabase.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        /// <param name="strKey">Logical filename in DB.</param>
        /// <param name="ptrData">Data pointer to store.</param> 
        /// <param name="lSize">The length of the data in bytes.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseStoreBuffer", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StoreBuffer(IntPtr ptrDb, string strKey, IntPtr ptrData, long lSize);

        /// <summary>Returns byte length of the BLOB entry.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        /// <param name="strKey">Logical filename in DB.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseGetSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern long GetSize(IntPtr ptrDb, string strKey);

        /// <summary>Retrieves a BLOB entry.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        /// <param name="strKey">Logical filename in DB.</param>
        /// <param name="ptrData">Data pointer to write retrieved data to.</param>
        /// <param name="lBufferSize">Allocated memory buffer size.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseRetrieveBuffer", CallingConvention = CallingConvention.Cdecl)]
        public static extern long RetrieveBuffer(IntPtr ptrDb, string strKey, IntPtr ptrData, long lBufferSize);

        /// <summary>Retrieves a file entry.</summary>
        /// <param name="ptrDb">Handle to open DB.</param>
        /// <param name="strKey">Logical filename in DB.</param>
        /// <param name="strPath">Physical file path to write to.</param>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseRetrieveFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern long RetrieveFile(IntPtr ptrDb, string strKey, string strPath);

        /// <summary>Callback delegate to monitor the FileDatabase extraction progress.</summary>
        /// <param name="iStage">0 = reading 3D model database, 1 = exporting entities, 2 = exporting POI, 3 = confirm file extraction progress</param>
        /// <param name="iDone">Entities done</param>
        /// <param name="iTotal">Total amounf of entities exported.</param>
        public delegate void ExtractProgressCallback(int iStage, int iDone, int iTotal);

        /// <summary>Extracts cloud and panorama data from a 3D .p2m model file to a directory. As this may be time consuming, you may pass a callback delegate to get informed about the progress.</summary>
        /// <param name="strModelFile">3D .p2m model file name</param>
        /// <param name="strExportPath">Destination export path</param>
        /// <param name="iIncludeCloud">Include cloud data (int)</param>
        /// <param name="iIncludePanorama">Include panorma images (int)</param>
        /// <param name="cbProgress">Progress callback delegate</param>
        /// <returns>0 = failed, 1 = succeeded</returns>
        [DllImport("AlvoZo.Interop.dll", EntryPoint = "FileDatabaseExtractModel", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ExtractModel(string strModelFile, string strExportPath, int iIncludeCloud, int iIncludePanorama, FileDatabase.ExtractProgressCallback cbProgress);
        #endregion
    }
}
