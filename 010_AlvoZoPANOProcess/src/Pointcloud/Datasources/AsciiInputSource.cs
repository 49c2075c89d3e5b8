/*
 * Reads delimited text point files, either plain or packed in zip, rar or 7z archives, and passes
 * each point with its colour and time fields to a delegate supplied by the caller. GetMinMax scans
 * every file for its X/Y bounds and point count, keeps them per file in a ".pcmeta" side file, and
 * stores a bounding polygon; ReadPoints uses that polygon to skip the whole source when it is
 * disjoint from InputRegion. Both passes handle the start of a file the same way: they skip a
 * leading "sep=" line, strip quote and '#' characters, guess the delimiter from the first line and
 * check its column count, which also decides GreyMode. Subclasses set the column layout through
 * the abstract Idx* properties. During a pass the memory-mapped stream is held in fs, and it is
 * disposed after each file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using GeoAPI.Geometries;
using Shared.Core;
using Shared.Core.Common;
using Shared.Formats.Pointcloud;
using Shared.MemoryMapping;
using Shared.UI;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared.Classes;
using SevenZip;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
    public abstract class AsciiInputSource : PointInputSource
    {
        /// <summary>
        /// When nonzero, caps the data lines read per file in both passes. GetMinMax stops once
        /// rcount reaches the limit, and ReadPoints stops once rcount exceeds it. At 0 both loops
        /// run to the end of the file.
        /// </summary>
        private int debug_limit_points = 0;

        /// <summary>
        /// The value an Idx* colour property returns when the file has no such column. Every colour
        /// read checks for it before indexing the split line.
        /// </summary>
        protected const int NoColor = -1;

        #region Private Fields

        /// <summary>
        /// Polygon built from the bounds at the end of GetMinMax. While it is null, ReadPoints
        /// skips the region test.
        /// </summary>
        private IGeometry _fileBBox;
        /// <summary>
        /// Vertex field layout given to SetMetas. ReadPoints sizes its per-point array from it and
        /// finds field slots with IndexOf, so it must be set before ReadPoints runs.
        /// </summary>
        private List<VertexFieldType> _listMetas;
        /// <summary>
        /// Number of points passed to the delegate in the current ReadPoints call. It is reset when
        /// ReadPoints starts and by ResetProgress.
        /// </summary>
        private long _iPointsReadCount;
        /// <summary>
        /// Grows in GetMinMax and ReadPoints only while _bTotalPointsCounted is false. The flag is
        /// set when GetMinMax completes or when ReadPoints runs to the end without being stopped.
        /// </summary>
        private long _TotalPoints;
        private readonly string _strInputFile;
        /// <summary>
        /// Stream of the file being read. It is replaced for each file and disposed in a finally
        /// block; Dispose releases it if it is still set.
        /// </summary>
        private MemoryMappedStream fs = null;
        private bool _bTotalPointsCounted = false;
        /// <summary>
        /// Route number passed unchanged to the CalcSqureMeters delegate with every point.
        /// </summary>
        protected readonly int _iRoute;

        private readonly List<string> ArchiveExtensions = new List<string> { ".zip", ".rar", ".7z" };
        /// <summary>
        /// Matches single and double quote characters; RepairLine deletes every match.
        /// </summary>
        private readonly Regex regex;

        #endregion

        #region Protected Fields

        /// <summary>
        /// When true, the first line after any "sep=" line is a header and is skipped. When false,
        /// the reader rewinds so that the first line is read as data.
        /// </summary>
        protected abstract bool FirstLineAreColumnnames { get; }

        /// <summary>
        /// Minimum number of fields a line must have. In GreyMode two fewer are enough, so with 6
        /// expected columns a 4-field line passes.
        /// </summary>
        protected abstract int ExpectedColumns { get; }
        /// <summary>
        /// Zero-based field indexes for X, Y and Z. These fields are parsed with ',' replaced by
        /// '.' under the invariant culture.
        /// </summary>
        protected abstract int IdxX { get; }
        protected abstract int IdxY { get; }
        protected abstract int IdxZ { get; }
        /// <summary>
        /// Colour column indexes, or NoColor when a column is absent. IdxGrey is only used in
        /// GreyMode.
        /// </summary>
        protected abstract int IdxRed { get; }
        protected abstract int IdxGreen { get; }
        protected abstract int IdxBlue { get; }
        protected abstract int IdxGrey { get; }
        /// <summary>
        /// Column holding a date/time text. The default of -1 means there is none, and ReadPoints
        /// then writes 0.0 into a wanted GPS-time field.
        /// </summary>
        protected virtual int IdxDateTime => -1;
        /// <summary>
        /// Set by FoundColums from the first line. It lowers the column count CheckLength requires
        /// and makes colour reading use the grey column.
        /// </summary>
        protected virtual bool GreyMode { get; set; }
        /// <summary>
        /// Multiplier for colour values read as floats. At 1, colours are read as integers and kept
        /// as read. InspectFirstLine raises it to 255 for grey values in 0..1, so 0.5 becomes
        /// (int)127.5 = 127.
        /// </summary>
        protected virtual float ColorSpreadFactor { get; set; }

        /// <summary>
        /// When true, ReadPoints gives every point of a file a colour derived from the file name,
        /// instead of the colour columns, as long as that colour is opaque.
        /// </summary>
        public virtual bool ColorByFileName { get; set; }
        /// <summary>
        /// Colour chosen for the current file by SetCurrentColorByFilename. Transparent, with alpha
        /// 0, makes ReadPoints fall back to the file's colour columns.
        /// </summary>
        protected virtual Color _ColorByFileName_RGB { get; set; }


        #endregion

        #region Constructors

        /// <summary>
        /// Reads the text file (or archive) <paramref name="strInputFile"/> as route
        /// <paramref name="iRoute"/>. Colours are taken as read (spread factor 1) until the first
        /// line shows 0..1 grey values; quote characters are cleaned from each line.
        /// </summary>
        protected AsciiInputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(parent)
        {
            _strInputFile = strInputFile;
            _iRoute = iRoute;
            regex = new Regex("[\"']");
            ColorSpreadFactor = 1;
        }

        #endregion

        /// <summary>
        /// Sets GreyMode from the field count of the first line. It is turned on when the count is
        /// exactly two short of ExpectedColumns, or when the layout has only a grey index. For
        /// example, ExpectedColumns 7 and a 5-field line turn it on. This method never turns
        /// GreyMode off, so an earlier true value stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FoundColums(int i)
        {
            if (i == ExpectedColumns - 2) GreyMode = true;
            else if (IdxRed == NoColor && IdxGreen == NoColor &&
                     IdxBlue == NoColor && IdxGrey != NoColor) GreyMode = true;
        }

        /// <summary>
        /// Accepts a split line when it has at least the required number of fields; longer lines
        /// also pass. A failing header makes the caller throw, while a failing data line is skipped
        /// silently. Call FoundColums first, since the required count depends on GreyMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CheckLength(string[] split)
        {
            int expected_columns = GreyMode ? ExpectedColumns - 2 : ExpectedColumns;

            if (split.Length < expected_columns) return false;
            else return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            if (fs != null)
            {
                fs.Dispose();
                fs = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override long GetPointsReadCount()
        {
            return _iPointsReadCount;
        }

        /// <summary>
        /// Zeroes only the read counter; the total count and the stored bounds are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetProgress()
        {
            _iPointsReadCount = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetMetas(List<VertexFieldType> listMetas)
        {
            _listMetas = listMetas;
        }

        /// <summary>
        /// The first call, made before any completed count, runs an untransformed GetMinMax. That
        /// may scan every file, or read its cached .pcmeta, and may extract archives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override long GetTotalPoints()
        {
            if (!_bTotalPointsCounted)
            {
                GetMinMax(null);
            }
            return _TotalPoints;
        }

        #region Methods Reading MinMax

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveMinMaxToMetaFile(string file, long pointcount,
            double minX, double maxX, double minY, double maxY)
        {
            string metafile = file + ".pcmeta";
            try
            {
                if (!File.Exists(metafile))
                {
                    using (FileStream fs = new FileStream(metafile, FileMode.Create))
                    {
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine(pointcount);
                        sw.WriteLine(minX.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(maxX.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(minY.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(maxY.ToString(CultureInfo.InvariantCulture));
                        sw.Flush();
                    }
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();

                File.Delete(metafile);
            }
        }

        /// <summary>
        /// Returns the text files to read for inputFile. A file that is not an archive is returned
        /// alone. An archive is extracted into a fresh "&lt;inputFile&gt;.dat" folder, with nested
        /// archives extracted in place recursively. For example, data.zip holding a.txt and b.7z,
        /// which holds c.txt, yields data.zip.dat\a.txt and data.zip.dat\b.7z.dat\c.txt. Errors are
        /// rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<string> GetUnzippedFile(string inputFile, bool bRek)
        {
            try
            {
                List<string> files = new List<string>();
                string ext = Path.GetExtension(inputFile).ToLower();
                if (ArchiveExtensions.Contains(ext))
                {
                    // Wiping and recreating the folder keeps files from an earlier extraction out
                    // of the result.
                    string neuinput = inputFile + ".dat";
                    CoreTools.SaveDeleteDirectory(neuinput, true);
                    Directory.CreateDirectory(neuinput);
                    // A nested archive (bRek true) is deleted after extraction unless it held
                    // another archive. The top-level input (bRek false) is never deleted here.
                    bool bdel = bRek;
                    using (SevenZipExtractor extr = new SevenZipExtractor(inputFile))
                    {
                        for (int i = 0; i < extr.FilesCount; i++)
                        {
                            if (extr.ArchiveFileData[i].IsDirectory)
                                continue;
                            // Each entry's path is checked to stay inside the extraction folder
                            // before a file is created for it.
                            var file = GetArchiveEntryPath(neuinput, extr.ArchiveFileNames[i]);
                            // Entry names can contain subfolders, so the parent folder is created
                            // before the file.
                            Directory.CreateDirectory(Path.GetDirectoryName(file));
                            using (FileStream fs = new FileStream(file, FileMode.Create))
                            {
                                extr.ExtractFile(i, fs);
                            }
                            string ext2 = Path.GetExtension(extr.ArchiveFileNames[i]).ToLower();
                            if (ArchiveExtensions.Contains(ext2))
                            {
                                var f = GetUnzippedFile(file, true);
                                files.AddRange(f);
                                bdel = false;
                            }
                            else
                            {
                                files.Add(file);
                            }
                        }
                    }
                    if (bdel)
                        File.Delete(inputFile);
                }
                else
                    files.Add(inputFile);

                return files;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw;
            }
        }

        /// <summary>
        /// Combines folder and entry name, and throws InvalidDataException when the full path
        /// leaves the folder, as with an entry "..\x.txt". Adding a trailing separator to baseDir
        /// stops a sibling folder such as "out.dat2" from matching as a prefix of "out.dat". The
        /// comparison ignores case. The combined path is returned, not the full path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetArchiveEntryPath(string folder, string entryName)
        {
            string file = Path.Combine(folder, entryName);
            string baseDir = Path.GetFullPath(folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(file);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Archive entry '" + entryName + "' lies outside the extraction folder.");
            return file;
        }

        /// <summary>
        /// Removes, with all its contents, the folder GetUnzippedFile extracts an archive input
        /// into; an input that is not an archive is left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteUnzippedFile(string file, IList<string> files)
        {
            string ext = Path.GetExtension(file).ToLower();
            if (ArchiveExtensions.Contains(ext))
            {
                string neuinput = file + ".dat";
                CoreTools.SaveDeleteDirectory(neuinput, true);
            }
        }

        /// <summary>
        /// Reads back the five lines SaveMinMaxToMetaFile writes. It returns true only when the
        /// meta file exists and every line parses. Otherwise the outputs are -1 and NaN, and a
        /// damaged file is treated as missing, so the caller scans the data instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryGetMinMaxFromMetaFile(string file,
            out long pointcount, out double minX, out double maxX, out double minY, out double maxY)
        {
            string metafile;
            try
            {
                metafile = file + ".pcmeta";
                if (File.Exists(metafile))
                {
                    using (FileStream fs = new FileStream(metafile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        StreamReader sr = new StreamReader(fs);
                        pointcount = long.Parse(sr.ReadLine());
                        minX = double.Parse(sr.ReadLine(), CultureInfo.InvariantCulture);
                        maxX = double.Parse(sr.ReadLine(), CultureInfo.InvariantCulture);
                        minY = double.Parse(sr.ReadLine(), CultureInfo.InvariantCulture);
                        maxY = double.Parse(sr.ReadLine(), CultureInfo.InvariantCulture);
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            pointcount = -1;
            minX = minY = maxX = maxY = double.NaN;
            return false;
        }

        /// <summary>
        /// Gets the X/Y bounds and point count of every file of the source. Each file's values come
        /// from its meta file when there is one; otherwise the file is scanned and the result is
        /// cached. The return value is an Envelope whose two corners pass through delTransform when
        /// it is given. The same bounds become the polygon ReadPoints tests against InputRegion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Envelope GetMinMax(PointcloudConverter.TransformCoordinateDelegate delTransform = null)
        {
            double x, y;

            // The start values sit at the opposite extremes so the first point replaces them. With
            // no points, the envelope keeps MaxValue and MinValue.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            // The t* values track the same bounds as minX..maxY. They feed the stored polygon,
            // while the others feed the returned envelope, and each set is transformed separately.
            double tminX = double.MaxValue;
            double tminY = double.MaxValue;
            double tmaxX = double.MinValue;
            double tmaxY = double.MinValue;


            // Template for meta file names, where "sep=" marks the spot for a per-file suffix. For
            // example, "C:\d\scan.zip" gives "C:\d\scansep=.zip".
            string path = Path.Combine(Path.GetDirectoryName(_strInputFile), Path.GetFileNameWithoutExtension(_strInputFile) + "sep=" + Path.GetExtension(_strInputFile));
            IList<string> files = null;
            string ext = Path.GetExtension(_strInputFile).ToLower();
            if (ArchiveExtensions.Contains(ext))
            {
                string dir = Path.GetDirectoryName(_strInputFile);
                // For an archive, files named "<name>.dat_<digits>" beside it are used as its data
                // when any exist, and extraction is skipped. For example, "scan.dat_1" matches
                // "scan.zip", and the regex rejects other suffixes.
                string[] fs = Array.FindAll(Directory.GetFiles(dir, Path.GetFileNameWithoutExtension(_strInputFile) + ".dat_*"),
                    f => Regex.IsMatch(Path.GetFileName(f), "^" + Regex.Escape(Path.GetFileNameWithoutExtension(_strInputFile)) + "\\.dat_\\d*$", RegexOptions.IgnoreCase));
                if (fs.Length != 0)
                {
                    files = fs;
                }
            }

            if (files == null)
                files = GetUnzippedFile(_strInputFile, false);

            int i = 0;
            List<string> tempfiles = new List<string>();
            try
            {
                foreach (var ifile in files)
                {
                    long lost_points;
                    double fileMinX, fileMaxX, fileMinY, fileMaxY;
                    // The suffix is "_" plus a running index for any file path longer than one
                    // character. That gives "C:\d\scan_0.zip", then "C:\d\scan_1.zip", and the
                    // helpers add ".pcmeta".
                    string metafile = path.Replace("sep=", ifile.Length > 1 ? "_" + (i++) : "");

                    if (!TryGetMinMaxFromMetaFile(metafile, out lost_points, out fileMinX, out fileMaxX, out fileMinY, out fileMaxY))
                    {
                        fileMinX = fileMinY = double.MaxValue;
                        fileMaxX = fileMaxY = double.MinValue;
                        lost_points = 0;

                        //Read Minimums and Maximums
                        this.fs = new MemoryMappedStream(ifile, FileMode.Open, FileAccess.Read, FileShare.Read);
                        try
                        {
                            fs.Position = 0;
                            StreamReader sr = new StreamReader(fs);

                            string line = sr.ReadLine();
                            if (line.StartsWith("sep=")) line = sr.ReadLine();
                            while (line.StartsWith("#")) line = line.Remove(0, 1);
                            line = RepairLine(line);
                            char splitter = FindDelimiter(line);
                            var split = line.Split(splitter);
                            //remove empty 
                            while (split[0] == new string(splitter, 1) || string.IsNullOrEmpty(split[0]))
                            {
                                var tmp = new List<string>(split);
                                tmp.RemoveAt(0);
                                split = tmp.ToArray();
                            }

                            // GreyMode must be set before CheckLength, because the required count
                            // depends on it.
                            FoundColums(split.Length);
                            if (!CheckLength(split))
                                throw new Exception(
                                    "Error in line! Should have " + ExpectedColumns + " columns instead of " +
                                    split.Length + ".");


                            //go to beginning 
                            if (!FirstLineAreColumnnames)
                            {
                                fs.Position = 0;
                                sr = new StreamReader(fs);
                            }

                            int rcount = 0;
                            lost_points = 0;

                            while (!sr.EndOfStream && (line = sr.ReadLine()) != null)
                            {
                                // Blank lines, "sep=" lines and lines that are too short are
                                // skipped and not counted.
                                if (string.IsNullOrEmpty(line))
                                    continue;

                                if (line.StartsWith("sep="))
                                    continue;

                                line = RepairLine(line);
                                var str = line.Split(splitter);
                                if (!CheckLength(str))
                                    continue;

                                // A field that fails to parse gives 0 and still moves the bounds
                                // toward 0. Commas are turned into dots the way ReadPoints does.
                                double.TryParse(str[IdxX].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out x);
                                double.TryParse(str[IdxY].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out y);

                                //calc input envelope
                                if (x < fileMinX) fileMinX = x;
                                if (x > fileMaxX) fileMaxX = x;
                                if (y < fileMinY) fileMinY = y;
                                if (y > fileMaxY) fileMaxY = y;

                                // Counts the points of this file; the total becomes the cached
                                // count.
                                lost_points += 1;

                                rcount++;

                                if (debug_limit_points != 0)
                                {
                                    if (!(rcount < debug_limit_points))
                                    {
                                        break;
                                    }
                                }
                            }

                        }
                        finally
                        {
                            // The stream is disposed even when the scan throws.
                            if (this.fs != null)
                                this.fs.Dispose();
                        }

                        SaveMinMaxToMetaFile(metafile, lost_points, fileMinX, fileMaxX, fileMinY, fileMaxY);
                        // A meta file written in this call is listed so the finally block can
                        // delete it if a later file throws.
                        tempfiles.Add(metafile);
                    }
                    // Bounds from a cached meta file are merged the same way as freshly scanned
                    // ones.
                    tminX = Math.Min(tminX, fileMinX);
                    tmaxX = Math.Max(tmaxX, fileMaxX);
                    tminY = Math.Min(tminY, fileMinY);
                    tmaxY = Math.Max(tmaxY, fileMaxY);
                    minX = Math.Min(fileMinX, minX);
                    maxX = Math.Max(fileMaxX, maxX);
                    minY = Math.Min(fileMinY, minY);
                    maxY = Math.Max(fileMaxY, maxY);
                    // Counts are added only until the total has been marked complete.
                    if (!_bTotalPointsCounted)
                        _TotalPoints += lost_points;
                }
                // Clearing the list keeps the new meta files as a cache, since the finally block
                // deletes only what is still listed.
                tempfiles.Clear();
            }
            finally
            {
                foreach (var s in tempfiles)
                    File.Delete(s);
                // The extraction folder is removed whether or not the scan succeeded.
                DeleteUnzippedFile(_strInputFile, files);
            }
            double gminX = tminX;
            double gminY = tminY;
            double gmaxX = tmaxX;
            double gmaxY = tmaxY;
            // Only the min and max corners pass through delTransform, and the polygon spans those
            // two transformed points.
            if (delTransform != null)
            {
                delTransform(ref gminX, ref gminY);
                delTransform(ref gmaxX, ref gmaxY);
            }
            _fileBBox = Shared.Classes.PANOTools.Geometry.GetPolygon(gminX, gminY, gmaxX, gmaxY, 0d, 0d);

            if (delTransform != null)
            {
                delTransform(ref minX, ref minY);
                delTransform(ref maxX, ref maxY);
            }

            fs = null;
            // From here on GetTotalPoints returns the stored total without scanning, and
            // ReadPoints stops adding to it.
            _bTotalPointsCounted = true;
            return new Envelope(minX, maxX, minY, maxY);
        }
        #endregion

        /// <summary>
        /// Trims surrounding whitespace and deletes every ' and " character, so `  "1.5";'2' `
        /// becomes "1.5;2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string RepairLine(string line)
        {
            return regex.Replace(line.Trim(), "");
        }

        /// <summary>
        /// Uses the current culture. Text that fails to parse gives DateTime.MinValue, the value
        /// TryParse returns on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DateTime ParseDateTime(string strDateTime)
        {
            DateTime dt;
            if (DateTime.TryParse(strDateTime, out dt))
            {
            }
            return dt;
        }

        #region PointInputSource Members

        /// <summary>
        /// Reads every point of every file and passes x, y, z and the filled field array to
        /// delCalcSqureMeters. It returns at once when delRun is false, or when InputRegion is
        /// disjoint from the polygon GetMinMax stored; without that polygon the files are read.
        /// When the delegate returns false, the remaining files are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPoints(PointReadContext context, PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters,
            PointcloudConverter.TransformCoordinateDelegate delTransform, Func<bool> delRun = null)
        {
            bool bContinue = true;

            if (delRun != null)
            {
                if (!delRun())
                    return;
            }

            if (InputRegion != null && _fileBBox != null)
            {
                var g = _fileBBox;
                if (InputRegion.Disjoint(g))
                    return;
            }

            // The read counter starts from zero on each call.
            _iPointsReadCount = 0;
            var files = GetUnzippedFile(_strInputFile, false);
            foreach (var ifile in files)
            {

                // The file-name colour is chosen before the file is opened and holds for all its
                // points.
                if (ColorByFileName)
                {
                    SetCurrentColorByFilename(ifile);
                }

                this.fs = new MemoryMappedStream(ifile, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    fs.Position = 0;
                    StreamReader sr = new StreamReader(fs);

                    // As in GetMinMax, a leading "sep=" line is skipped here. RepairLine runs
                    // before the '#' characters are stripped.
                    string line = sr.ReadLine();
                    if (line.StartsWith("sep=")) line = sr.ReadLine();
                    line = RepairLine(line);
                    while (line.StartsWith("#")) line = line.Remove(0, 1);

                    char splitter = FindDelimiter(line);
                    var col = line.Split(splitter);

                    // remove empty
                    while (col[0] == new string(splitter, 1) || string.IsNullOrEmpty(col[0]))
                    {
                        var tmp = new List<string>(col);
                        tmp.RemoveAt(0);
                        col = tmp.ToArray();
                    }

                    // GreyMode is set from the first line here as well, before the column check.
                    FoundColums(col.Length);

                    if (!CheckLength(col))
                        throw new Exception("Error in line! Should have " + ExpectedColumns + " columns instead of " + col.Length + ".");

                    //go to beginning 
                    if (!FirstLineAreColumnnames)
                    {
                        fs.Position = 0;
                        sr = new StreamReader(fs);
                    }

                    //Read first line from the data!
                    line = sr.ReadLine();
                    if (line.StartsWith("sep=")) line = sr.ReadLine();
                    //for debugging if something breaks in first line
                    var firstLine = line.Split(splitter);
                    // May switch to float colour reading, or throw for grey values it does not
                    // handle.
                    InspectFirstLine(firstLine);

                    // Rewinds once more so the data loop starts at the first line, and skips the
                    // header (with any leading "sep=" line) when there is one.
                    fs.Position = 0;
                    sr = new StreamReader(fs);
                    if (FirstLineAreColumnnames)
                    {
                        line = sr.ReadLine();
                        if (line.StartsWith("sep=")) sr.ReadLine();
                    }

                    double x, y, z;

                    // One slot per vertex field, reused for every point. Only the grey, RGB, RGBA
                    // and GPS-time slots are written, so the other slots stay null.
                    var data = new Pair<VertexFieldType, object>[this._listMetas.Count];
                    for (int i = 0; i < this._listMetas.Count; i++)
                        data[i] = new Pair<VertexFieldType, object>(this._listMetas[i], null);

                    // Slot positions: GPSTime falls back to GpsTime, and Intensity falls back to
                    // Grey. A value of -1 means the field is not wanted and its write is skipped.
                    int IDX_GPSTIME = _listMetas.IndexOf(VertexFieldType.GPSTime);
                    if (IDX_GPSTIME == -1)
                        IDX_GPSTIME = _listMetas.IndexOf(VertexFieldType.GpsTime);
                    int IDX_GREY = _listMetas.IndexOf(VertexFieldType.Intensity);
                    if (IDX_GREY == -1) IDX_GREY = _listMetas.IndexOf(VertexFieldType.Grey);

                    int IDX_RGB = _listMetas.IndexOf(VertexFieldType.RGB);
                    int IDX_RGBA = _listMetas.IndexOf(VertexFieldType.RGBA);

                    int r = 0, g = 0, b = 0;

                    // These arrays are reused for every point, so the delegate sees their contents
                    // change with the next point.
                    int[]
                        rgb_i = new int[3],
                        rgba_i = new int[4];

                    int rcount = 0;
                    while (!sr.EndOfStream && (line = sr.ReadLine()) != null)
                    {
                        // delRun is checked before each line, so a caller can stop a long file
                        // part way.
                        if (delRun != null)
                        {
                            if (!delRun())
                                return;
                        }

                        if (string.IsNullOrEmpty(line))
                            continue;

                        line = RepairLine(line);
                        var split = line.Split(splitter);
                        if (!CheckLength(split))
                            continue;

                        // Fields that fail to parse give 0, as in GetMinMax.
                        double.TryParse(split[IdxX].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out x);
                        double.TryParse(split[IdxY].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out y);
                        double.TryParse(split[IdxZ].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out z);

                        // Only x and y pass through the transform; z stays as read.
                        if (delTransform != null)
                        {
                            delTransform(ref x, ref y);
                        }

                        // COLOUR
                        r = g = b = 0;
                        if (this.ColorByFileName && this._ColorByFileName_RGB.A == 255)
                        {
                            r = this._ColorByFileName_RGB.R;
                            g = this._ColorByFileName_RGB.G;
                            b = this._ColorByFileName_RGB.B;
                        }
                        else if (this.ColorSpreadFactor == 1)
                        {
                            // The one grey value is copied to all three channels, so "87" gives
                            // (87, 87, 87).
                            if (GreyMode && IdxGrey != NoColor)
                            {
                                int.TryParse(split[IdxGrey], out r);
                                b = g = r;
                            }
                            else
                            {
                                // An integer colour field that fails to parse gives 0, and absent
                                // columns keep the 0 from the reset above.
                                if (IdxRed != NoColor) if (int.TryParse(split[IdxRed], out r)) r = r; else r = 0;
                                if (IdxGreen != NoColor) if (int.TryParse(split[IdxGreen], out g)) g = g; else g = 0;
                                if (IdxBlue != NoColor) if (int.TryParse(split[IdxBlue], out b)) b = b; else b = 0;
                            }
                        }
                        else
                        {
                            float rf, gf, bf;

                            if (GreyMode && IdxGrey != NoColor)
                            {
                                float.TryParse(split[IdxGrey], NumberStyles.Any, CultureInfo.InvariantCulture, out rf);
                                bf = gf = rf;
                            }
                            else
                            {
                                if (IdxRed != NoColor) float.TryParse(split[IdxRed], NumberStyles.Any, CultureInfo.InvariantCulture, out rf); else rf = 0;
                                if (IdxGreen != NoColor) float.TryParse(split[IdxGreen], NumberStyles.Any, CultureInfo.InvariantCulture, out gf); else gf = 0;
                                if (IdxBlue != NoColor) float.TryParse(split[IdxBlue], NumberStyles.Any, CultureInfo.InvariantCulture, out bf); else bf = 0;
                            }

                            // Values are scaled and truncated, so a grey of 0.5 with factor 255
                            // gives 127 in each channel.
                            r = (int)(rf * ColorSpreadFactor);
                            g = (int)(gf * ColorSpreadFactor);
                            b = (int)(bf * ColorSpreadFactor);

                        }
                        // The Intensity/Grey slot receives the red value, and only in GreyMode.
                        if (GreyMode && IDX_GREY != -1)
                            data[IDX_GREY].V2 = r;

                        // Both branches fill RGB and RGBA the same way with alpha 255; in GreyMode
                        // the three channels are equal.
                        if (!GreyMode)
                        {
                            if (IDX_RGB != -1)
                            {
                                rgb_i[0] = r;
                                rgb_i[1] = g;
                                rgb_i[2] = b;
                                data[IDX_RGB].V2 = rgb_i;
                            }
                            if (IDX_RGBA != -1)
                            {
                                rgba_i[0] = r;
                                rgba_i[1] = g;
                                rgba_i[2] = b;
                                rgba_i[3] = 255;
                                data[IDX_RGBA].V2 = rgba_i;
                            }
                        }
                        else
                        {
                            // make grey as like as rgb was read
                            if (IDX_RGB != -1)
                            {
                                rgb_i[0] = r;
                                rgb_i[1] = g;
                                rgb_i[2] = b;
                                data[IDX_RGB].V2 = rgb_i;
                            }
                            if (IDX_RGBA != -1)
                            {
                                rgba_i[0] = r;
                                rgba_i[1] = g;
                                rgba_i[2] = b;
                                rgba_i[3] = 255;
                                data[IDX_RGBA].V2 = rgba_i;
                            }
                        }

                        if (IdxDateTime != -1)
                        {
                            // The date/time text becomes GPS time through ParseDateTime and
                            // CoreTools.GPSTimeFromDateTime.
                            double gps_time = ToGPSTime(split[IdxDateTime]);

                            if (IDX_GPSTIME != -1)
                                data[IDX_GPSTIME].V2 = gps_time;

                            if (context != null)
                            {
                                //check, if time is in interval
                                if (context.Reducer != null)
                                {
                                    // A point the Reducer rejects is skipped completely: it is
                                    // neither counted nor passed on.
                                    if (!context.Reducer.UsePoint(gps_time))
                                    {
                                        continue;
                                    }
                                }

                                if (context.Corrector != null)
                                {
                                    double cx = x, cy = y;
                                    if (delTransform != null)
                                        delTransform(ref cx, ref cy);
                                    // The Corrector's height correction for the point's GPS time
                                    // is added to z before the point is passed on.
                                    z += context.Corrector.GetHeightCorrection(gps_time);
                                }
                            }
                        }
                        else
                        {
                            // Without a time column, a wanted GPS-time field gets 0.0.
                            if (IDX_GPSTIME != -1)
                                data[IDX_GPSTIME].V2 = 0.0;
                        }

                        if (!_bTotalPointsCounted) _TotalPoints++;
                        // The delegate's return value decides whether reading goes on. False ends
                        // this file and, through bContinue, every remaining file.
                        bContinue = delCalcSqureMeters(context, _iRoute, x, y, z, data);

                        _iPointsReadCount += 1;

                        rcount++;
                        // With a limit set, each file stops after limit + 1 points.
                        if (debug_limit_points != 0)
                        {
                            if (rcount > debug_limit_points)
                            {
                                break;
                            }
                        }

                        //Goto next line
                        if (!bContinue)
                        {
                            //Break On Error!
                            break;
                        }

                    }
                }
                finally
                {
                    if (this.fs != null) this.fs.Dispose();
                }
                if (!bContinue)
                {
                    break;
                }
            }
            // The extraction folder is removed once all files are read or reading has been
            // stopped.
            DeleteUnzippedFile(_strInputFile, files);
            // The count is marked complete only after a run that was not stopped, since a stopped
            // run has added only part of the points.
            if (bContinue)
                _bTotalPointsCounted = true;

            fs = null;
        }

        /// <summary>
        /// Picks a colour from the file name without folder or extension, testing the cases in the
        /// order written so the first match wins; the matching is case-sensitive. For example,
        /// "V12_GR_3" gives Green, "D5_SC" gives Gray, "K7" gives Black and "X1" gives Transparent.
        /// Transparent makes ReadPoints use the colour columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetCurrentColorByFilename(string file)
        {
            file = Path.GetFileNameWithoutExtension(file);

            Color rgb;

            if (file.StartsWith("V"))
            {
                if (file.Contains(@"_V"))
                    rgb = Color.SaddleBrown;
                else if (file.Contains(@"_GE"))
                    rgb = Color.White;
                else if (file.Contains(@"_GR"))
                    rgb = Color.Green;
                else if (file.Contains(@"_GB"))
                    rgb = Color.Yellow;
                else if (file.Contains(@"_BL"))
                    rgb = Color.Blue;
                else if (file.Contains(@"_RS"))
                    rgb = Color.Red;
                else if (file.Contains(@"_SC"))
                    rgb = Color.Orange;
                else
                    rgb = Color.Black;
            }
            else if (file.StartsWith("D"))
            {
                if (file.Contains(@"_SC"))
                    rgb = Color.Gray;
                else if (file.Contains(@"_BL"))
                    rgb = Color.Blue;
                else
                    rgb = Color.Black;
            }
            else if (file.StartsWith("Node") ||
                     file.StartsWith("K") ||
                     file.StartsWith("Punkt") ||
                     file.StartsWith("GANZ"))
            {
                rgb = Color.Black;
            }
            else
                rgb = Color.Transparent;

            _ColorByFileName_RGB = rgb;
        }

        /// <summary>
        /// Acts only in GreyMode with integer colour reading. A grey value in 0..1, such as "0.75"
        /// or the integers 0 and 1, sets ColorSpreadFactor to 255. Other whole numbers leave it at
        /// 1. A non-integer outside 0..1, such as "2.5", throws NotImplementedException, and an
        /// unparsable value changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InspectFirstLine(string[] firstLine)
        {
            if (IdxGrey != NoColor && GreyMode && ColorSpreadFactor == 1)
            {
                string tmp = firstLine[this.IdxGrey];
                float val_float;
                if (float.TryParse(tmp,
                        NumberStyles.Any, CultureInfo.InvariantCulture, out val_float))
                {
                    int val_int;
                    if (int.TryParse(tmp, out val_int))
                    {
                        if ((float)(val_float - val_int) == 0f)
                        {
                            if (val_float >= 0 && val_float <= 1)
                                this.ColorSpreadFactor = 255;
                        }
                        else
                            throw new NotImplementedException("different grey value ranges");
                    }
                    else
                    {
                        if (val_float >= 0 && val_float <= 1)
                            this.ColorSpreadFactor = 255;
                        else
                            throw new NotImplementedException("different grey value ranges");
                    }
                }
            }
        }

        /// <summary>
        /// Goes through ParseDateTime, so text that fails to parse gives the converted value of
        /// DateTime.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual double ToGPSTime(string value)
        {
            return CoreTools.GPSTimeFromDateTime(ParseDateTime(value));
        }

        #endregion

        public override string InputFile { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _strInputFile; } }

        /// <summary>
        /// Region set by the caller. When it is set, ReadPoints skips the whole source if the
        /// stored bounding polygon is disjoint from it.
        /// </summary>
        private GeometryDisjointTester _inputRegion;

        public override GeometryDisjointTester InputRegion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _inputRegion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _inputRegion = value; }
        }


        /// <summary>
        /// Returns the most frequent character of the line after blanking ASCII letters, digits,
        /// the listed umlauts and ß, and ignoring ? ! " - . and _. Ties go to the lower char code,
        /// because only a strictly greater count replaces the best so far. For example, "X;Y;Z;R,G"
        /// counts ';' 3 times against ',' once and gives ';', while "1.5 2.5 3.0" gives ' '.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static char FindDelimiter(string line)
        {
            char[] tmp = line.ToCharArray();
            for (int i = 0; i < tmp.Length; i++)
            {
                if (tmp[i] >= 'a' && tmp[i] <= 'z') tmp[i] = '\0';
                else if (tmp[i] >= '0' && tmp[i] <= '9') tmp[i] = '\0';
                else if (tmp[i] >= 'A' && tmp[i] <= 'Z') tmp[i] = '\0';
                else if (tmp[i] == 'ö' || tmp[i] == 'Ö' || tmp[i] == 'ä' || tmp[i] == 'Ä' || tmp[i] == 'ü' || tmp[i] == 'Ü' || tmp[i] == 'ß') tmp[i] = '\0';

            }
            const int size = ushort.MaxValue;
            // Counts are indexed by char code.
            int[] cnt = new int[size];
            foreach (char c in tmp)
            {
                int _c = c;

                if (_c != 0 && c != '?' && c != '!' && c != '"' && c != '-' && c != '.' && c != '_')
                {
                    cnt[_c]++;
                }
            }
            int max = 0, idx = 0;
            for (int i = 0; i < cnt.Length; i++)
            {
                if (cnt[i] > max)
                {
                    max = cnt[i];
                    idx = i;
                }
            }
            // idx stays 0 when no character was counted, as in "123", and ';' is then the default.
            if (idx == 0)
                return ';';
            char cs = (char)idx;
            return cs;
        }
    }
}
