using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using log4net;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.IO;
using AlvoZo.PANOProcess.UI.User;
using AlvoZo.Shared.Log;
using AlvoZo.Shared.Classes;
using Shared.Assembly;
using Shared.Core;
using Shared.Core.Common;
using Shared.FeedbackClient;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;
using Shared.UI.Forms;
using GeoAPI.Geometries;
using NetTopologySuite;
using System.Text;
using System.Collections.Concurrent;

namespace AlvoZo.PANOProcess
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
    internal static class Program
    {
        /// <summary>
        /// The licence client of the program, initialised in Main for the product.
        /// </summary>
        internal static readonly global::Shared.LicenseClient.Client.LicenseClientNew LicenseClient = new global::Shared.LicenseClient.Client.LicenseClientNew();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Recurse(string strDirectory)
        {
            // The method returns at once. The walk below is kept but never runs.
            if (true) return;

            DirectoryInfo directoryInfo = new DirectoryInfo(strDirectory);
            DirectoryInfo[] directoryInfos = directoryInfo.GetDirectories();
            // Only leaf directories are processed. Any directory with subdirectories is just
            // descended into.
            if (directoryInfos.Length != 0)
            {
                foreach (DirectoryInfo strDirectoryInfo in directoryInfos)
                    Recurse(strDirectoryInfo.FullName);
            }
            else
            {
                String[] files = Directory.GetFiles(strDirectory, "*.jpg");
                if (files.Length != 0)
                {
                    // The first jpg in a leaf folder is renamed after the folder, e.g.
                    // "...\A12\x.jpg" becomes "...\A12\A12.jpg". File.Move throws if that target
                    // already exists.
                    string newFilename = Path.Combine(strDirectory, directoryInfo.Name + ".jpg");
                    File.Move(files[0], newFilename);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Verschiebe()
        {
            // The method returns at once. The tiling below is kept but never runs.
            if (true) return;

            try
            {
                String[] matches = Directory.GetFiles(@"G:\PANO\Kampinos\panoramas\jpegStitch", "*_S.jpg", SearchOption.AllDirectories);

                int min_col = int.MaxValue;
                int max_col = int.MinValue;
                int min_row = int.MaxValue;
                int max_row = int.MinValue;

                Dictionary<Pair<int>, string> dict = new Dictionary<Pair<int>, string>();

                decimal[] decimals = null;
                foreach (string strFile in matches)
                {
                    string strFilename = Path.GetFileNameWithoutExtension(strFile);
                    // The decimals in the file name are parsed, and the second and third become
                    // column and row. Names with fewer than three numbers are skipped.
                    CoreTools.GetDecimals(strFilename, ref decimals);
                    if (decimals.Length < 3)
                        continue;
                    int col = (int)decimals[1];
                    int row = (int)decimals[2];

                    min_col = Math.Min(min_col, col);
                    max_col = Math.Max(max_col, col);
                    min_row = Math.Min(min_row, row);
                    max_row = Math.Max(max_row, row);
                    // Dictionary.Add throws on a second file with the same column and row. The
                    // outer catch then ends the whole run.
                    dict.Add(new Pair<int>(col, row), strFile);
                }

                // Counts are max minus min with no +1. For columns 10..14, n_cols is 4, so the
                // grid holds offsets 0..3 and files in the last column and last row are never
                // moved.
                int n_cols = max_col - min_col;
                int n_rows = max_row - min_row;

                int ctr = 0;
                string[,] files_to_move = new string[n_cols, n_rows];
                for(int col=0; col<n_cols; col++)
                {
                    for(int row=0; row<n_rows; row++)
                    {
                        string strFile;
                        if(dict.TryGetValue(new Pair<int>(col+min_col, row+min_row), out strFile))
                        {
                            files_to_move[col, row] = strFile;
                            ctr++;
                        }
                    }
                }

                IGeometry bb = new NetTopologySuite.Geometries.MultiPoint(new IPoint[] { new Point(0, 0), new Point(7000, 7000) }).Envelope;

                List<IPolygon> polys = new List<IPolygon>();
                List<IList<Triple<Type, string, object>>> polyAttributes = new List<IList<Triple<Type, string, object>>>();

                int n_tiles_0 = 20;
                Dictionary<string, string> path_dict = new Dictionary<string, string>();

                // The grid is cut into n_tiles_0 by n_tiles_0 blocks of n_tiles_1 cells per side.
                // For example, with 45 columns and 30 rows, n_tiles_1 = 1 + 45/20 = 3, so block
                // (i,j) covers cells i*3..i*3+2 by j*3..j*3+2.
                int n_tiles_1 = 1 + Math.Max(n_cols, n_rows) / n_tiles_0;
                for (int i=0; i<n_tiles_0; i++)
                {
                    for(int j=0; j<n_tiles_0; j++)
                    {
                        for(int k=0; k<n_tiles_1; k++)
                        {
                            for (int l=0; l<n_tiles_1; l++)
                            {
                                try
                                {
                                    int global_k = i * n_tiles_1 + k;
                                    int global_l = j * n_tiles_1 + l;

                                    // Past the grid edge, break leaves only the innermost loop.
                                    // Later k values are still tried, and each one breaks again on
                                    // l.
                                    if (global_k > n_cols - 1)
                                    {
                                        break;
                                    }
                                    if (global_l > n_rows - 1)
                                    {
                                        break;
                                    }

                                    string strFile = files_to_move[global_k, global_l];
                                    if (strFile == null)
                                        continue;

                                    string folder_name = @"G:\PANO\Kampinos\panoramas\jpegStitch\tiled\" + i + "_" + j;

                                    // The index polygon and its attributes are recorded once per
                                    // block folder, the first time that block holds a file. Empty
                                    // blocks get no polygon.
                                    if (path_dict.ContainsKey(folder_name) == false)
                                    {
                                        path_dict.Add(folder_name, folder_name);

                                        // The footprint is placed at 1000 units per cell. For
                                        // min_col 10, block i=2 and n_tiles_1 3, x is shifted by
                                        // 10*1000 + 3*2*1000 = 16000 on top of the 0..7000
                                        // template box.
                                        double relative_x = (n_tiles_1 * i * 1000);
                                        double relative_y = (n_tiles_1 * j * 1000);

                                        double offset_x = min_col * 1000;
                                        double offset_y = min_row * 1000;
                                        IPolygon poly = (IPolygon)bb.Copy();
                                        foreach (Coordinate c in poly.Coordinates)
                                        {
                                            c.X += offset_x + relative_x;
                                            c.Y += offset_y + relative_y;
                                        }
                                        // The coordinates are edited in place, so the cached
                                        // envelope has to be invalidated before EnvelopeInternal
                                        // is read for the attribute.
                                        poly.GeometryChanged();
                                        polys.Add(poly);
                                        polyAttributes.Add(new List<Triple<Type, string, object>>(new Triple<Type, string, object>[]
                                        {
                                            new Triple<Type, string, object> (typeof(string), "packed_id", i.ToString() + "_" + j.ToString()),
                                            new Triple<Type, string, object> (typeof(string), "bounding_rect", poly.EnvelopeInternal.ToString())
                                        }));
                                    }

                                    if (!Directory.Exists(folder_name))
                                        Directory.CreateDirectory(folder_name);

                                    string strFileNew = Path.Combine(folder_name, Path.GetFileName(strFile));
                                    // The existence check lets a rerun skip files that were
                                    // already moved.
                                    if (File.Exists(strFile))
                                        File.Move(strFile, strFileNew);

                                }
                                catch (Exception ex)
                                {
                                    Debugger.Break();
                                }
                            }
                        }
                    }
                }

                // The index shapefile is written only after every move, so an exception in the
                // outer try leaves moved files with no index.
                AlvoZo.Shared.Classes.ShapeFile1.WritePolygonShape(@"G:\PANO\Kampinos\panoramas\jpegStitch\tiled\tile_index.shp", polys, false, polyAttributes);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetIndexFromFilename(string strFilename)
        {
            string strRet = Path.GetFileName(strFilename);
            strRet = Path.GetFileNameWithoutExtension(strRet);
            // The text after the last underscore is the index, e.g. "pano_00042.jpg" gives 42.
            // When that text is not numeric, TryParse leaves 0.
            strRet = strRet.Substring(strRet.LastIndexOf('_') + 1);
            int nRet;
            int.TryParse(strRet, out nRet);
            return nRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CalculateNetTrajectory()
        {
            // The body is never executed. It reads trajectory points, drops those lying near a
            // later pass, and links the rest into lines.
            if (false)
            {
                double maximumDistance = 6;

                STRtree<Feature> tree = new STRtree<Feature>();
                List<Feature> allFeatures = new List<Feature>();
                List<Feature> allStartPoints = new List<Feature>();
                List<IFeature> allSortedFeatures = new List<IFeature>();
                Dictionary<Feature, Feature> ptKnown = new Dictionary<Feature, Feature>();

                ShapefileDataReader strTrajectories_in = new ShapefileDataReader(@"G:\PANO\BODENSEE\LII_BWBodensee2012\weingarten_merged_more_points.shp", GeometryFactory.Default);
                while (strTrajectories_in.Read())
                {
                    AttributesTable atbls = new AttributesTable();
                    for (int i = 0; i < strTrajectories_in.DbaseHeader.NumFields; i++)
                    {
                        NetTopologySuite.IO.DbaseFieldDescriptor dfDesc = strTrajectories_in.DbaseHeader.Fields[i];
                        atbls.Add(dfDesc.Name, strTrajectories_in.GetValue(i));
                    }
                    Feature feature = new Feature(strTrajectories_in.Geometry, atbls);
                    tree.Insert(strTrajectories_in.Geometry.EnvelopeInternal, feature);
                    allFeatures.Add(feature);
                }

                foreach (Feature feature in allFeatures)
                {
                    // A point already marked as a crossing is skipped, so each pass survives only
                    // once, on its first visit in file order.
                    if (ptKnown.ContainsKey(feature))
                        continue;

                    allStartPoints.Add(feature);
                    int startPtIndex = Convert.ToInt32(feature.Attributes["POINTID"]);
                    // The search box is the point buffered by 6, matching maximumDistance, so the
                    // tree query returns every candidate within range.
                    var maxBounds = feature.Geometry.Buffer(6).EnvelopeInternal;

                    IList<Feature> res = tree.Query(maxBounds);

                    foreach (Feature segment in res)
                    {
                        double distance = segment.Geometry.Distance(feature.Geometry);

                        if (distance < maximumDistance)
                        {
                            int index = Convert.ToInt32(segment.Attributes["POINTID"]);
                            // A nearby point whose POINTID differs by more than 4 belongs to
                            // another pass over the same ground. It is marked so it is never used
                            // as a start point.
                            if (Math.Abs(index - startPtIndex) > 4) //If points are not directly in sequence
                            {
                                if (!ptKnown.ContainsKey(segment))
                                    ptKnown.Add(segment, segment);
                            }
                        }
                    }
                }

                //Sort start feature by id
                foreach (Feature segment in allStartPoints)
                {
                    int segmentIndex = Convert.ToInt32(segment.Attributes["POINTID"]);

                    int sortedIndex = 0;
                    // This is an insertion sort by POINTID. On finding a larger id, the index
                    // steps back one before inserting.
                    for (sortedIndex = 0; sortedIndex < allSortedFeatures.Count; sortedIndex++)
                    {
                        int sortedIndexId = Convert.ToInt32(allSortedFeatures[sortedIndex].Attributes["POINTID"]);
                        if (sortedIndexId > segmentIndex)
                        {
                            sortedIndex--;
                            break;
                        }
                    }
                    allSortedFeatures.Insert(sortedIndex, segment);
                }

                List<List<IFeature>> lines = new List<List<IFeature>>();
                List<IFeature> currentSegment = new List<IFeature>();
                // allSortedFeatures must hold at least one point. If lines stays empty,
                // segments[0] fails when the header is built.
                currentSegment.Add(allSortedFeatures[0]);
                for (int i = 1; i < allSortedFeatures.Count; i++)
                {
                    int lastIndex = Convert.ToInt32(currentSegment[currentSegment.Count - 1].Attributes["POINTID"]);
                    int curIndex = Convert.ToInt32(allSortedFeatures[i].Attributes["POINTID"]);
                    double distance = currentSegment[currentSegment.Count - 1].Geometry.Distance(allSortedFeatures[i].Geometry);

                    // A new line starts when ids are not consecutive or the points are more than
                    // 10 units apart. Lines of a single point are dropped.
                    if (curIndex - lastIndex > 1 || distance > 10)
                    {
                        //Add finished segment
                        if (currentSegment.Count > 1)
                            lines.Add(currentSegment);

                        //Create new segment
                        currentSegment = new List<IFeature>();
                        currentSegment.Add(allSortedFeatures[i]);
                    }
                    else
                        currentSegment.Add(allSortedFeatures[i]);
                }

                //Write results
                ShapefileDataWriter strWrite = new ShapefileDataWriter(@"G:\PANO\BODENSEE\LII_BWBodensee2012\weingarten_merged_more_points_anti_cross.shp");
                // The header layout is taken from the first feature, so every feature must share
                // its attributes.
                var header = ShapefileDataWriter.GetHeader((Feature)allSortedFeatures[0], allSortedFeatures.Count);
                strWrite.Header = header;
                strWrite.Write(allSortedFeatures);

                List<IFeature> segments = new List<IFeature>();

                foreach (List<IFeature> line in lines)
                {
                    List<Coordinate> coords = new List<Coordinate>();
                    foreach (IFeature ft in line)
                        coords.Add(ft.Geometry.Coordinate);

                    AttributesTable atbl = new AttributesTable();
                    // SEG_ID numbers the lines from 0 in output order.
                    atbl.Add("SEG_ID", segments.Count);
                    segments.Add(new Feature(new LineString(coords.ToArray()), atbl));
                }

                strWrite = new ShapefileDataWriter(@"G:\PANO\BODENSEE\LII_BWBodensee2012\weingarten_merged_more_points_anti_cross_lines.shp");
                header = ShapefileDataWriter.GetHeader((Feature)segments[0], segments.Count);
                strWrite.Header = header;
                strWrite.Write(segments);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void VerschiebeEineTour()
        {
            // The method returns at once. The migration below is never run.
            if (true) return;

            PanoramaMetaData PanoMetaOld = new PanoramaMetaData();
            PanoMetaOld.Load(@"G:\PANO\Kampinos\panoramas\PointClouds\PanoMeta_process.xml");
            PointCloudMetaData PointCloudMetaOld = new PointCloudMetaData();
            PointCloudMetaOld.Load(@"G:\PANO\Kampinos\panoramas\PointClouds\PointCloudMeta_process.xml");

            PanoramaMetaData PanoMeta1 = new PanoramaMetaData();
            PanoMeta1.Load(@"G:\PANO\Kampinos\panoramas\PointClouds\PanoMeta_track_56_56_migration.xml");
            PanoramaMetaData PanoMeta2 = new PanoramaMetaData();
            PanoMeta2.Load(@"G:\PANO\Kampinos\panoramas\PointClouds\PanoMeta_track_56_57_migration.xml");

            PointCloudMetaData PointCloudMeta1 = new PointCloudMetaData();
            PointCloudMeta1.Load(@"G:\PANO\Kampinos\panoramas\PointClouds\PointCloudMeta_track_56_56_fix_v4.xml");
            Square lastSquare56_56 = PointCloudMeta1.Squares[PointCloudMeta1.Squares.Length - 1];

            PointCloudMetaData PointCloudMeta2 = new PointCloudMetaData();
            PointCloudMeta2.Load(@"G:\PANO\Kampinos\panoramas\PointClouds\PointCloudMeta_track_56_57_fix_v4.xml");

            // Only pictures past the length of the first track file are touched. For route 56,
            // their paths are moved to the "_Pointcloud_2" folder.
            int offset = PanoMeta1._Pictures.Length;

            for (int i = offset; i < PanoMeta2._Pictures.Length; i++)
            {
                PictureMeta pm = PanoMeta2._Pictures[i];
                if (pm.RouteNr == 56)
                {
                    pm.FileName = pm.FileName.Replace(@"_Pointcloud_1\", @"_Pointcloud_2\");
                    pm.RouteNr = 56;
                }
                else
                    pm.RouteNr = pm.RouteNr;
            }

            PanoMeta2.Save(@"G:\PANO\Kampinos\panoramas\PointClouds\PanoMeta_track_56_57_migration.xml");

            Square lastSquare56_57 = PointCloudMeta2.Squares[PointCloudMeta2.Squares.Length - 1];
            bool found = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReparierePTIs()
        {
            List<int> touren_in_neuer_SRID = new List<int>();
            for (int tour = 14; tour <= 26; tour++)
            {
                touren_in_neuer_SRID.Add(tour);
            }
            VerschiebeTourenInAndereSRID(touren_in_neuer_SRID, 25833, @"C:\PANO\LAD_md_NRW_v2_7_1 - Kopie", @"C:\PANO\LAD_md_NRW_v2_7_1 - Kopie");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void VerschiebeTourenInAndereSRID(List<int> touren_in_neuer_SRID, int neue_SRID, String modellPfadInput, String modellPfadOutput)
        {
            // The method returns at once, so ReparierePTIs has no effect.
            if (true) return;

            PanoramaMetaData PanoMeta = new PanoramaMetaData();
            PanoramaMetaData PanoMeta_lat_long = new PanoramaMetaData();
            PanoramaMetaData PanoMeta_new_SRID = new PanoramaMetaData();
            PanoMeta.Load(Path.Combine(modellPfadInput, "PanoMeta_new.xml"));
            PanoMeta_lat_long.Load(Path.Combine(modellPfadInput, "PanoMeta_new.xml"));
            PanoMeta_new_SRID.Load(Path.Combine(modellPfadInput, "PanoMeta_new.xml"));
            // Each output copy loads the full file and then has its pictures cleared, so header
            // data is kept while the picture lists are rebuilt below.
            PanoMeta_lat_long._Pictures = new PictureMeta[0];
            PanoMeta_new_SRID._Pictures = new PictureMeta[0];

            // Nothing is written when the source is already in the target SRID.
            if (PanoMeta.SRID == neue_SRID)
                throw new Exception("Die Modelle sind schon in der entsprechenden SRID");

            PanoMeta_lat_long.SRID = PanoMeta_lat_long.SRID;
            PanoMeta_new_SRID.SRID = neue_SRID;

            // Variant slots are indexed by tour number. A tour that moves to the other file is
            // replaced by "_" so indices stay aligned.
            for (int i = 0; i < PanoMeta_lat_long.VariantNames.Length; i++)
                if (touren_in_neuer_SRID.Contains(i))
                    PanoMeta_lat_long.VariantNames[i] = "_";

            for (int i = 0; i < PanoMeta_new_SRID.VariantNames.Length; i++)
                if (!touren_in_neuer_SRID.Contains(i))
                    PanoMeta_new_SRID.VariantNames[i] = "_";

            List<PictureMeta> pictures_lat_long = new List<PictureMeta>();
            List<PictureMeta> pictures_new_SRID = new List<PictureMeta>();

            // Every picture goes to exactly one output, chosen by its RouteNr.
            foreach (PictureMeta p in PanoMeta._Pictures)
            {
                if (touren_in_neuer_SRID.Contains(p.RouteNr))
                    pictures_new_SRID.Add(p);
                else
                    pictures_lat_long.Add(p);
            }

            PanoMeta_lat_long._Pictures = pictures_lat_long.ToArray();
            PanoMeta_new_SRID._Pictures = pictures_new_SRID.ToArray();
            StringBuilder old_SRIDs = new StringBuilder();
            StringBuilder new_SRIDs = new StringBuilder();

            for (int i = 0; i < PanoMeta.VariantNames.Length; i++)
            {
                if (touren_in_neuer_SRID.Contains(i))
                    new_SRIDs.Append(i + " ");
                else
                    old_SRIDs.Append(i + " ");
            }

            // The file names list the tour numbers each file keeps, e.g. "14 15
            // 16_PanoMeta_new.xml".
            PanoMeta_lat_long.Save(Path.Combine(modellPfadOutput, old_SRIDs.ToString().Trim() + "_PanoMeta_new.xml"));
            PanoMeta_new_SRID.Save(Path.Combine(modellPfadOutput, new_SRIDs.ToString().Trim() + "_PanoMeta_new.xml"));


            // Point cloud squares are split by the same rule as the panorama pictures.
            PointCloudMetaData PointCloudMeta = new PointCloudMetaData();
            PointCloudMetaData PointCloudMeta_lat_long = new PointCloudMetaData();
            PointCloudMetaData PointCloudMeta_new_SRID = new PointCloudMetaData();
            PointCloudMeta.Load(Path.Combine(modellPfadInput, "PointCloudMeta_new.xml"));
            PointCloudMeta_lat_long.Load(Path.Combine(modellPfadInput, "PointCloudMeta_new.xml"));
            PointCloudMeta_new_SRID.Load(Path.Combine(modellPfadInput, "PointCloudMeta_new.xml"));
            PointCloudMeta_lat_long.Squares = new Square[0];
            PointCloudMeta_new_SRID.Squares = new Square[0];

            if (PointCloudMeta.SRID == neue_SRID)
                throw new Exception("Die Modelle sind schon in der entsprechenden SRID");

            PointCloudMeta_lat_long.SRID = PointCloudMeta_lat_long.SRID;
            PointCloudMeta_new_SRID.SRID = neue_SRID;

            for (int i = 0; i < PointCloudMeta_lat_long.VariantNames.Length; i++)
                if (touren_in_neuer_SRID.Contains(i))
                    PointCloudMeta_lat_long.VariantNames[i] = "_";

            for (int i = 0; i < PointCloudMeta_new_SRID.VariantNames.Length; i++)
                if (!touren_in_neuer_SRID.Contains(i))
                    PointCloudMeta_new_SRID.VariantNames[i] = "_";

            List<Square> squares_lat_long = new List<Square>();
            List<Square> squares_new_SRID = new List<Square>();

            foreach (Square sq in PointCloudMeta.Squares)
            {
                if (touren_in_neuer_SRID.Contains(sq.RouteNr))
                    squares_new_SRID.Add(sq);
                else
                    squares_lat_long.Add(sq);
            }

            PointCloudMeta_lat_long.Squares = squares_lat_long.ToArray();
            PointCloudMeta_new_SRID.Squares = squares_new_SRID.ToArray();
            StringBuilder old_SRIDs_pc = new StringBuilder();
            StringBuilder new_SRIDs_pc = new StringBuilder();

            for (int i = 0; i < PointCloudMeta.VariantNames.Length; i++)
            {
                if (touren_in_neuer_SRID.Contains(i))
                    new_SRIDs_pc.Append(i + " ");
                else
                    old_SRIDs_pc.Append(i + " ");
            }

            PointCloudMeta_lat_long.Save(Path.Combine(modellPfadOutput, old_SRIDs_pc.ToString().Trim() + "_PointcloudMeta_new.xml"));
            PointCloudMeta_new_SRID.Save(Path.Combine(modellPfadOutput, new_SRIDs_pc.ToString().Trim() + "_PointcloudMeta_new.xml"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void QuickFixFuerZenlebex()
        {
            // Only tours 32 and 33 are kept. Both files are relabelled as SRID 25833 and saved to
            // a separate output folder, while their coordinates stay as they were.
            if (true)
            {
                List<int> touren_in_neuer_SRID = new List<int>();
                touren_in_neuer_SRID.Add(32);
                touren_in_neuer_SRID.Add(33);

                PanoramaMetaData PanoMeta_new_SRID = new PanoramaMetaData();
                PanoMeta_new_SRID.Load(@"G:\PANO\kasseler_bergpark\C_merged_with_PointCloudParser_epsg25833_ok\PointClouds\PanoMeta.xml");

                List<PictureMeta> pictures_new_SRID = new List<PictureMeta>();

                PanoMeta_new_SRID.SRID = 25833;

                foreach (PictureMeta p in PanoMeta_new_SRID._Pictures)
                {
                    if (touren_in_neuer_SRID.Contains(p.RouteNr))
                        pictures_new_SRID.Add(p);
                }

                PanoMeta_new_SRID._Pictures = pictures_new_SRID.ToArray();

                PointCloudMetaData PointCloudMeta_new_SRID = new PointCloudMetaData();
                PointCloudMeta_new_SRID.Load(@"G:\PANO\kasseler_bergpark\C_merged_with_PointCloudParser_epsg25833_ok\PointClouds\PointCloudMeta.xml");

                PointCloudMeta_new_SRID.SRID = 25833;

                List<Square> squares_new_SRID = new List<Square>();

                foreach (Square sq in PointCloudMeta_new_SRID.Squares)
                {
                    if (touren_in_neuer_SRID.Contains(sq.RouteNr))
                        squares_new_SRID.Add(sq);
                }

                PointCloudMeta_new_SRID.Squares = squares_new_SRID.ToArray();

                PanoMeta_new_SRID.Save(@"G:\Pano_Kassel_data\merged_with_PointCloudParser\PointClouds\PanoMeta_new.xml");
                PointCloudMeta_new_SRID.Save(@"G:\Pano_Kassel_data\merged_with_PointCloudParser\PointClouds\PointCloudMeta_new.xml");
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
            HashSet<string> activeSet = new HashSet<string>();

            foreach (string arg in args)
            {
                // Arguments are matched without regard to case or leading dashes, so "--X", "-x"
                // and "x" are the same switch. Duplicates collapse in the set.
                activeSet.Add(arg.ToLower().TrimStart(new char[] { '-' }));
            }

            // This flag is set before any form or metadata object is built, so everything created
            // afterwards sees the old tile offset behavior.
            if (activeSet.Contains(PointCloudMetaData.SkipOriginShiftByStartingSetStartPoint.ToLower()))
                PointCloudMetaData.SkipTileOffsetCorrectionHackType_old_behavior = true;

            try
            {
                string strProcessPath = Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(Program)).Location);
                // Probe names start at this number and count upward until one is unused, so an
                // existing file is never overwritten or deleted.
                int i = 123344;
                while (File.Exists(Path.Combine(strProcessPath, i.ToString())))
                    i++;

                // Creating and deleting a scratch file tests whether the program folder is
                // writable. If it is, logging is configured from the config beside the executable.
                // If any step throws, the config under the user settings path is used instead.
                try
                {
                    File.Create(Path.Combine(strProcessPath, i.ToString())).Dispose();
                    Thread.Sleep(1);
                    File.Delete(Path.Combine(strProcessPath, i.ToString()));
                    log4netConfigurator.Configure(Path.Combine(strProcessPath, "PANOProcess.log.config"), false);
                }
                catch (Exception ex)
                {
                    log4netConfigurator.Configure(Path.Combine(Paths.UserSettingsPath, "PANOProcess.log.config"), false);
                }

                try
                {
                    // DPI awareness can throw on some systems. The failure is ignored outside the
                    // debugger so the window still opens.
                    SkinManager.SetDPIAware();
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached) Debugger.Break();
                }

                SkinManager.EnableFormSkins();

                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                try
                {
                    // The NTS geometry services are registered before the main form is created,
                    // because GeoAPI consumers resolve the provider through this static instance.
                    // A failure here only breaks into an attached debugger and startup carries on.
                    GeoAPI.GeometryServiceProvider.Instance = NtsGeometryServices.Instance;
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached) Debugger.Break();
                }

                LicenseClient.Init(null, Application.ProductName);
                PANOProcessUserForm mainForm = new PANOProcessUserForm();
                // The handler captures mainForm, so exceptions reported through Extension are
                // shown with the main window as owner for the whole run.
                Extension.HandleException += delegate(Exception ex)
                {
                    TemplateMessageBox.HandleException(mainForm, ex);
                };
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType).Error(ex.Message, ex);
                LastChanceExceptionHandler.ProcessException(ex);
            }
        }
    }
}
