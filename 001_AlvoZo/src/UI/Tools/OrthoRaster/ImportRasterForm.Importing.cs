/*
 * Imports a raster into the project on a worker thread and reports the outcome through
 * OnImportFinished. For urlType 3 and 4, the source file is either referenced where it lies or
 * copied into the project data folder. Every other urlType goes through the full pipeline. That
 * pipeline downloads tiles or WMS images into a temp folder when needed, converts each texture
 * with gdal_translate, and runs textures2gtifs.exe to get an XML extent. It then clips the
 * boundary to the image, optionally reprojects, and builds a tiled SQLite file. gdaladdo adds
 * overview levels, and the tiles table gets a priority column. Errors are caught, the temp folder
 * is always cleaned up, and _threadImport is cleared before completion is signalled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using GeoAPI.Geometries;
using MbTiler;
using Microsoft.Data.Sqlite;
using NetTopologySuite.Geometries;
using AlvoZo.Importer.Wms;
using AlvoZo.Properties;
using AlvoZo.Shared.Classes;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Sqlite.Utils;

namespace AlvoZo.UI.Tools.OrthoRaster
{
    public partial class ImportRasterForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        #region Private methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportingMethod(object objParams)
        {
            // Holds any failure from the try block so it can be passed to OnImportFinished after
            // cleanup, rather than escaping the thread.
            Exception threadException = null;
            // The same temp folder serves the download, the conversion files and the intermediate
            // raster, and the finally block deletes it.
            string tempFolder = PathHelper.GetTempFolder("RASTER");

            try
            {
                OnImportMessage(Resources.strPleaseWait);

                string programPath = string.Empty;
                string arguments = string.Empty;

                // objParams must be an object[] of at least 13 entries with exactly these runtime
                // types; a wrong type throws InvalidCastException, which the outer catch records.
                object[] paramsAsArray = (object[])objParams;

                int urlType = (int)paramsAsArray[0];
                string filename = (string)paramsAsArray[1];
                var epsgSource = (int)paramsAsArray[2];
                int epsgDestinationUtm = (int)paramsAsArray[3];
                var rasterType = (OrthoRasterSettings.RasterType)paramsAsArray[4];
                double pixelSizeInM = (double)paramsAsArray[5];

                // The boundary is stored in the array as minX, maxX, minY, maxY at indices 6 to 9,
                // so Y min is read from 8 and X max from 7.
                double boundarySourceMinX = (double)paramsAsArray[6];
                double boundarySourceMinY = (double)paramsAsArray[8];
                double boundarySourceMaxX = (double)paramsAsArray[7];
                double boundarySourceMaxY = (double)paramsAsArray[9];

                string username = (string)paramsAsArray[10];
                string password = (string)paramsAsArray[11];

                // When true for urlType 3 or 4, the raster keeps its full original path and is not
                // copied into the project.
                bool externalData = (bool)paramsAsArray[12];

                // All GDAL tools below run with the "gdal" folder beside the entry assembly as
                // working directory, with these variables set.
                string gdalFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "gdal");
                var environmentVariables = new Dictionary<string, string>
                {
                    { "GDAL_FILENAME_IS_UTF8", gdalFolderPath },
                    { "GDAL_DATA", gdalFolderPath }
                };
                GdalHelper.Initialize(gdalFolderPath);

                // urlType 4 and 3 differ only in the last RasterWrapper argument, 1 here and 0
                // below; neither runs the conversion pipeline.
                if (urlType == 4)
                {
                    if (externalData)
                    {
                        // For external data, the stored location is the full source path rather
                        // than a file name relative to the project data folder.
                        Raster = new OrthoRasterSettings.RasterWrapper(Path.GetFileName(filename), filename, pixelSizeInM, rasterType, 1);
                        Raster.IsExternal = true;
                    }
                    else
                    {
                        // Kopierung GeoTIFF in Projektordner
                        string dataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _rasterSettings.DataPath);
                        // The data folder lies relative to the project file's directory, so a
                        // project must already be saved with a filename for Path.GetDirectoryName
                        // to give a folder.
                        if (!Directory.Exists(dataPath))
                        {
                            Directory.CreateDirectory(dataPath);
                        }
                        // The copy's name is the MD5 hash of the current time string, with no
                        // extension. File.Copy does not overwrite, so an existing file of that
                        // name makes it throw into the outer catch.
                        string outputRaster = Path.Combine(dataPath, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));
                        File.Copy(filename, outputRaster);
                        // Only the copy's file name is stored, so it is resolved later against the
                        // project data folder.
                        Raster = new OrthoRasterSettings.RasterWrapper(Path.GetFileName(filename), Path.GetFileName(outputRaster), pixelSizeInM, rasterType, 1);
                    }
                }
                else if (urlType == 3)
                {
                    if (externalData)
                    {
                        Raster = new OrthoRasterSettings.RasterWrapper(Path.GetFileName(filename), filename, pixelSizeInM, rasterType, 0);
                        Raster.IsExternal = true;
                    }
                    else
                    {
                        // Kopierung GeoTIFF in Projektordner
                        string dataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _rasterSettings.DataPath);
                        if (!Directory.Exists(dataPath))
                        {
                            Directory.CreateDirectory(dataPath);
                        }
                        string outputRaster = Path.Combine(dataPath, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));
                        File.Copy(filename, outputRaster);
                        Raster = new OrthoRasterSettings.RasterWrapper(Path.GetFileName(filename), Path.GetFileName(outputRaster), pixelSizeInM, rasterType, 0);
                    }
                }
                else 
                {
                    // Removes leftovers from an earlier run so the texture search and the
                    // fixed-name work files start from an empty folder.
                    if (Directory.Exists(tempFolder))
                    {
                        Directory.Delete(tempFolder, true);
                    }

                    Directory.CreateDirectory(tempFolder);

                    // Für Tile-Server und WMS: Download Kacheln über hinterlegten HTTP-Akzess
                    if (urlType == 1)
                    {
                        using (MbTiler.MbTiler tiler = new MbTiler.MbTiler())
                        {
                            // Tiler progress text is forwarded through OnTilerMessage while the
                            // download runs.
                            tiler.Message += OnTilerMessage;

                            // Inverting the 4326-to-UTM transformation maps the boundary, which is
                            // given in the destination system, back to 4326 corners for the tile
                            // request.
                            var transformationLocal2Utm = CoordinateTransformationService.GetTransformation(4326, epsgDestinationUtm);
                            var inverseLocal2Utm = transformationLocal2Utm.GetInverse();

                            var locationMin = inverseLocal2Utm.Transform(boundarySourceMinX, boundarySourceMinY, 0);
                            var locationMax = inverseLocal2Utm.Transform(boundarySourceMaxX, boundarySourceMaxY, 0);

                            // On success, filename is redirected to the temp folder, so the
                            // texture search below scans the downloaded tiles instead of the
                            // original URL.
                            var result = tiler.ProcessToDirectory(tempFolder, filename, "SRGB", locationMin.X, locationMin.Y, locationMax.X, locationMax.Y, 18, 18, username, password);
                            if (result.Count >= 0)
                            {
                                filename = tempFolder;
                            }
                            else
                            {
                                throw new Exception("Message_DependentFileNotFound");
                            }
                        }
                    }
                    else if (urlType == 2)
                    {
                        using (WmsReader reader = new WmsReader())
                        {
                            reader.Message += OnWmsReaderMessage;

                            // Here the inverse of source-to-destination turns the
                            // destination-system boundary into source-system corners for the WMS
                            // request, using pixelSizeInM as resolution.
                            var trafo = CoordinateTransformationService.GetTransformation(epsgSource, epsgDestinationUtm);
                            var inverse = trafo.GetInverse();

                            var locationMin = inverse.Transform(boundarySourceMinX, boundarySourceMinY, 0);
                            var locationMax = inverse.Transform(boundarySourceMaxX, boundarySourceMaxY, 0);

                            // As with the tiler, the downloaded images land in tempFolder, and
                            // filename is switched to that folder for the texture search.
                            var result = reader.Process(tempFolder, filename, locationMin.X, locationMin.Y, locationMax.X, locationMax.Y, pixelSizeInM, username, password);
                            if (result.Count >= 0)
                            {
                                filename = tempFolder;
                            }
                            else
                            {
                                throw new Exception("Message_DependentFileNotFound");
                            }
                        }
                    }

                    // Extraktion der Dateischnittstellen
                    string projectPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _rasterSettings.DataPath);
                    // The final tiled raster is written to or moved into this project data folder,
                    // so it is created up front if it does not exist.
                    if (!Directory.Exists(projectPath))
                    {
                        Directory.CreateDirectory(projectPath);
                    }

                    // For urlType 1 and 2 this scans the temp folder. For any other urlType it
                    // scans whatever filename was passed in.
                    var textures = FindTextures(filename);

                    // Both work files have fixed names in the temp folder and are removed first,
                    // so a stale result cannot be mistaken for output of this run.
                    string panFilename = Path.Combine(tempFolder, "textures2gtifs_tool.xml");
                    if (File.Exists(panFilename))
                    {
                        File.Delete(panFilename);
                    }
                    string argfile = Path.Combine(tempFolder, "textures2gtifs.cmd");
                    if (File.Exists(argfile))
                    {
                        File.Delete(argfile);
                    }

                    bool isGeomatic = false;
                    // Writes one path per texture to the argument file that textures2gtifs.exe
                    // reads.
                    using (StreamWriter sw = new StreamWriter(argfile))
                    {
                        foreach (var item in textures)
                        {
                            // The extension check is case-insensitive because of ToLower, so
                            // ".TIF" and ".Tiff" count as TIFFs.
                            string ext = Path.GetExtension(item).ToLower();
                            
                            if ((ext == ".tif") || (ext == ".tiff"))
                            {
                                // The converted TIFF keeps its file name but goes into the temp
                                // folder. Its path replaces the original in the list only if
                                // gdal_translate actually produced it.
                                string output = Path.Combine(tempFolder, Path.GetFileName(item));

                                programPath = "gdal_translate" /* gdal-bin, on PATH */;
                                arguments = "\"" + item + "\"" + " " + "\"" + output + "\"";
                                // This launcher gets InvokeOnUiThread, while the launchers used
                                // later are built without arguments.
                                using (ProcessLauncher launcher = new ProcessLauncher(InvokeOnUiThread))
                                {
                                    launcher.LaunchSync(programPath, arguments, gdalFolderPath, environmentVariables);
                                }

                                if (File.Exists(output))
                                {
                                    // A sidecar named <name>.iif.xml next to the source TIFF is
                                    // copied beside the converted file so it stays paired with it.
                                    var additionalFile = Path.Combine(Path.GetDirectoryName(item), Path.GetFileNameWithoutExtension(item) + ".iif.xml");
                                    if (File.Exists(additionalFile))
                                    {
                                        var outputAdditional = Path.Combine(tempFolder, Path.GetFileName(additionalFile));
                                        File.Copy(additionalFile, outputAdditional);
                                    }

                                    sw.WriteLine(output);

                                    // Skips the fallback below so a converted TIFF is listed once,
                                    // by its new path.
                                    continue;
                                }
                            }

                            // Non-TIFF files, and TIFFs that gdal_translate failed to write, are
                            // listed by their original path.
                            sw.WriteLine(item);
                        }
                    }

                    programPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "textures2gtifs.exe");
                    // textures2gtifs.exe reads the list file and is expected to write panFilename.
                    // If that XML is missing, the import fails with Message_FileNotFound.
                    arguments = "\"" + argfile + "\"" + " " + "\"" + panFilename + "\"";
                    using (ProcessLauncher launcher = new ProcessLauncher())
                    {
                        // Tool output and errors are routed to the form's handlers, and this
                        // launcher is reused for the reprojection, tiling and overview steps
                        // below.
                        launcher.MessageReceived += OnProcessMessageReceived;
                        launcher.ErrorReceived += OnProcessErrorReceived;
                        launcher.LaunchSync(programPath, arguments);

                        if (File.Exists(panFilename))
                        {
                            XmlDocument document = new XmlDocument();
                            document.Load(panFilename);
                            XmlNodeList polygonElements = document.DocumentElement.GetElementsByTagName("polygon");
                            // More than three polygon elements in the result switch the tiling
                            // call to its --geomatic variant.
                            isGeomatic = polygonElements.Count > 3;

                            string value = document.DocumentElement.GetAttribute("xoffset");
                            double xoffset = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                            value = document.DocumentElement.GetAttribute("yoffset");
                            double yoffset = Convert.ToDouble(value, CultureInfo.InvariantCulture);

                            string box = string.Empty;
                            // The comma-separated box is taken from the first child if it is named
                            // "indices", otherwise from the second child node.
                            if (document.DocumentElement.FirstChild.Name == "indices")
                            {
                                box = document.DocumentElement.FirstChild.InnerText.Trim();
                            }
                            else
                            {
                                box = document.DocumentElement.ChildNodes[1].InnerText.Trim();
                            }

                            // At least six comma-separated values are required: index 0 is minX, 1
                            // the pixel size, 3 maxY and 5 the pixel height as an absolute value.
                            // Indices 2 and 4 are not used.
                            string[] values = box.Split(',');

                            // Bildausmaß projizieren
                            double minX = Convert.ToDouble(values[0].Trim(), CultureInfo.InvariantCulture);
                            double maxY = Convert.ToDouble(values[3].Trim(), CultureInfo.InvariantCulture);
                            double pixelsize = Convert.ToDouble(values[1].Trim(), CultureInfo.InvariantCulture);
                            double height = Math.Abs(Convert.ToDouble(values[5].Trim(), CultureInfo.InvariantCulture));

                            // The tolerance is one percent of the pixel size. For example, with
                            // pixelsize 0.5 and height 0.504, the difference of 0.004 is under
                            // 0.005 and passes, giving pixelSizeInM 0.502.
                            double epsilon = pixelsize * 0.01f;

                            if (Math.Abs(pixelsize - height) > epsilon)
                            {
                                throw new Exception("Message_PixelsizeHeightDiffer");
                            }

                            // The averaged value overwrites the caller's pixelSizeInM and is what
                            // is stored on the resulting RasterWrapper.
                            pixelSizeInM = (pixelsize + height) / 2.0;

                            // The extent grows right and down from the top-left corner. For
                            // example, minX 1000, pixel size 0.5 and xoffset 2000 give maxX 2000.
                            double maxX = minX + pixelSizeInM * xoffset;
                            double minY = maxY - pixelSizeInM * yoffset;

                            try
                            {
                                var transformationSource2Utm = CoordinateTransformationService.GetTransformation(epsgSource, epsgDestinationUtm);

                                var locationMin = transformationSource2Utm.Transform(minX, minY);
                                var locationMax = transformationSource2Utm.Transform(maxX, maxY);

                                // The transformed corners are re-sorted because the projection can
                                // swap which corner has the smaller X or Y.
                                minX = Math.Min(locationMin.X, locationMax.X);
                                minY = Math.Min(locationMin.Y, locationMax.Y);
                                maxX = Math.Max(locationMin.X, locationMax.X);
                                maxY = Math.Max(locationMin.Y, locationMax.Y);

                                var polygonImage = new Polygon(new LinearRing(new[] { new Coordinate(minX, minY), new Coordinate(minX, maxY), new Coordinate(maxX, maxY), new Coordinate(maxX, minY), new Coordinate(minX, minY) }));
                                // The boundary is used as given, in destination coordinates, so
                                // both rectangles are in the same system for the intersection.
                                var polygonBoundary = new Polygon(new LinearRing(new[] { new Coordinate(boundarySourceMinX, boundarySourceMinY), new Coordinate(boundarySourceMinX, boundarySourceMaxY), new Coordinate(boundarySourceMaxX, boundarySourceMaxY), new Coordinate(boundarySourceMaxX, boundarySourceMinY), new Coordinate(boundarySourceMinX, boundarySourceMinY) }));

                                // If the intersection is not a Polygon, for example empty or
                                // touching only along an edge, the cast throws. That case, like
                                // any transformation failure, is only logged, and the unclipped
                                // boundary is kept.
                                var clipped = (Polygon)polygonBoundary.Intersection(polygonImage);

                                boundarySourceMinX = clipped.EnvelopeInternal.MinX;
                                boundarySourceMaxX = clipped.EnvelopeInternal.MaxX;
                                boundarySourceMinY = clipped.EnvelopeInternal.MinY;
                                boundarySourceMaxY = clipped.EnvelopeInternal.MaxY;
                            }
                            catch (Exception ex)
                            {
                                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            }

                            // Sortieren nach Kameraposition und evtl. Umprojektion Kamerapositionen
                            string extents = panFilename;
                            // Reprojection runs only when the systems differ. If reprojection.cmd
                            // writes no output, the unprojected textures2gtifs XML is used as the
                            // extent file.
                            if (epsgSource != epsgDestinationUtm)
                            {
                                string projectedFile = Path.Combine(tempFolder, "textures2gtifs.xml");
                                argfile = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Data", "reprojection.cmd");
                                arguments = "\"" + epsgSource.ToString() + "\"   \"" + epsgDestinationUtm.ToString() + "\"   \"" + panFilename +
                                            "\" \"" + projectedFile + "\"";
                                launcher.LaunchSync(argfile, arguments, gdalFolderPath, environmentVariables);
                                if (File.Exists(projectedFile))
                                {
                                    extents = projectedFile;
                                }
                            }

                            // Zielausgabe ist Tile-Schema
                            bool isUncompressed = false;
                            // The output name again comes from hashing the current time string.
                            string rasterFilename = Path.Combine(projectPath, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));
                            // A path containing a drive separator is built in the temp folder
                            // first and moved into the project folder after the SQLite
                            // post-processing.
                            if (rasterFilename.Contains(":\\"))
                            {
                                isUncompressed = true;
                                rasterFilename = Path.Combine(tempFolder, Path.GetFileName(rasterFilename));
                            }

                            argfile = "gdal_translate" /* gdal-bin, on PATH */;
                            // The same argument template is used with or without --geomatic.
                            // Placeholders are replaced with invariant-culture numbers so a
                            // decimal comma can never enter the command line.
                            if (isGeomatic)
                            {
                                arguments = "--geomatic \"" + extents + "\" \"" + rasterFilename +
                                            "\" 1024 8192 {minx} {maxy} {maxx} {miny}";
                            }
                            else
                            {
                                arguments = "\"" + extents + "\" \"" + rasterFilename +
                                            "\" 1024 8192 {minx} {maxy} {maxx} {miny}";
                            }
                            arguments = arguments.Replace("{minx}", boundarySourceMinX.ToString(CultureInfo.InvariantCulture));
                            arguments = arguments.Replace("{maxy}", boundarySourceMaxY.ToString(CultureInfo.InvariantCulture));
                            arguments = arguments.Replace("{maxx}", boundarySourceMaxX.ToString(CultureInfo.InvariantCulture));
                            arguments = arguments.Replace("{miny}", boundarySourceMinY.ToString(CultureInfo.InvariantCulture));

                            // RGB adds --rgb and DepthMap adds --dep; any other raster type passes
                            // neither flag.
                            switch (rasterType)
                            {
                                case OrthoRasterSettings.RasterType.RGB:
                                    arguments += " --rgb";
                                    break;

                                case OrthoRasterSettings.RasterType.DepthMap:
                                    arguments += " --dep";
                                    break;
                            }
                            launcher.LaunchSync(argfile, arguments, gdalFolderPath, environmentVariables);
                            // Everything below requires this tiled output file. If the tiling step
                            // wrote nothing, the import fails with Message_DependentFileNotFound.
                            if (File.Exists(rasterFilename))
                            {
                                OnImportMessage("Message_Step3");

                                CoreTools.TestFileAccess(rasterFilename);

                                // gdaladdo uses nearest resampling, and RGB and DepthMap add extra
                                // flags.
                                argfile = "gdaladdo" /* gdal-bin, on PATH */;
                                arguments = "-r nearest \"" + rasterFilename + "\"";

                                switch (rasterType)    
                                {
                                    case OrthoRasterSettings.RasterType.RGB:
                                        arguments += " -ro";
                                        break;

                                    case OrthoRasterSettings.RasterType.DepthMap:
                                        arguments += " -ro -expanded avg";
                                        break;
                                }

                                // Finer source pixels get more overview levels. For example,
                                // pixelsize 3 falls into the under-4 case and adds "512 256 128
                                // 64", while a pixelsize of 32 or more adds no level list.
                                if (pixelsize < 1)
                                {
                                    arguments += " 2048 1024 512 256 128 64"; 
                                }
                                else if (pixelsize < 2)
                                {
                                    arguments += " 1024 512 256 128 64";
                                }
                                else if (pixelsize < 4) 
                                {
                                    arguments += " 512 256 128 64";
                                }
                                else if (pixelsize < 8) 
                                {
                                    arguments += " 256 128 64";
                                }
                                else if (pixelsize < 16) 
                                {
                                    arguments += " 128 64";       
                                }
                                else if (pixelsize < 32) 
                                {
                                    arguments += " 64";         
                                }
                                launcher.LaunchSync(argfile, arguments, gdalFolderPath, environmentVariables);
                                OnImportMessage("Message_Step4");

                                CoreTools.TestFileAccess(rasterFilename);

                                // The tiled output is opened as an SQLite database, and its
                                // Metadata and tiles tables are edited in place.
                                var sqliteBuilder = new SqliteConnectionStringBuilder();
                                sqliteBuilder.DataSource = rasterFilename;
                                string connectionString = sqliteBuilder.ConnectionString;

                                using (DbConnection connection = SqliteHelper.GetSqliteConnection(connectionString, true))
                                {
                                    using (DbCommand command = connection.CreateCommand())
                                    {
                                        // Stores the destination EPSG code as the SRID metadata
                                        // value.
                                        command.CommandText = "UPDATE Metadata SET value = " + epsgDestinationUtm.ToString() + " WHERE name = 'SRID'"; 
                                        command.ExecuteNonQuery();
                                    }

                                    using (DbCommand command = connection.CreateCommand())
                                    {
                                        // The new priority column is filled with 0 for every tile
                                        // before the ordering is computed.
                                        command.CommandText = "ALTER TABLE tiles ADD priority INT";
                                        command.ExecuteNonQuery();
                                    }

                                    using (DbCommand command = connection.CreateCommand())
                                    {
                                        command.CommandText = "UPDATE tiles SET priority = 0";
                                        command.ExecuteNonQuery();
                                    }

                                    var priorities = new List<AlvoZo.Shared.Classes.Pair<double, double>>();

                                    using (DbCommand command = connection.CreateCommand())
                                    {
                                        // pixelsize and height are reused here as scratch
                                        // variables; their earlier values are no longer read after
                                        // the overview levels were chosen.
                                        command.CommandText = "SELECT zoom_level, tile_column FROM tiles WHERE priority > 0";

                                        using (DbDataReader reader = command.ExecuteReader())
                                        {
                                            while (reader.Read())
                                            {
                                                pixelsize = reader.GetDouble(0);
                                                height = reader.GetDouble(1);
                                                priorities.Add(new AlvoZo.Shared.Classes.Pair<double, double>(pixelsize, height));
                                            }
                                        }
                                    }

                                    // When this query returns nothing, the list is built from
                                    // every distinct zoom_level and tile_column pair in the tiles
                                    // table.
                                    if (priorities.Count == 0)
                                    {
                                        using (DbCommand command = connection.CreateCommand())
                                        {
                                            command.CommandText = "SELECT  zoom_level, tile_column, tile_row FROM tiles";

                                            using (DbDataReader reader = command.ExecuteReader())
                                            {
                                                var dictionary = new Dictionary<AlvoZo.Shared.Classes.Pair<int, int>, AlvoZo.Shared.Classes.Pair<double, double>>();
                                                while (reader.Read())
                                                {
                                                    minX = reader.GetDouble(0);
                                                    minY = reader.GetDouble(1);

                                                    // Both columns are scaled by 1000 and rounded to int
                                                    // to form the key. A row whose key is already
                                                    // present is skipped, so the first occurrence is
                                                    // kept.
                                                    var key = new AlvoZo.Shared.Classes.Pair<int, int>(Convert.ToInt32(minX * 1000), Convert.ToInt32(minY * 1000));
                                                    if (!dictionary.ContainsKey(key))
                                                    {
                                                        dictionary.Add(key, new AlvoZo.Shared.Classes.Pair<double, double>(minX, minY));
                                                    }
                                                }

                                                foreach (var keyValuePair in dictionary)
                                                {
                                                    var listValues = keyValuePair.Value;

                                                    int indx = 0;
                                                    // Finds the first listed entry whose zoom_level is
                                                    // smaller than the new one's.
                                                    for (indx = 0; indx < priorities.Count; indx++)
                                                    {
                                                        if (listValues.value1 > priorities[indx].value1)
                                                        {
                                                            break;
                                                        }
                                                    }

                                                    // With no such entry, the pair is appended.
                                                    // Otherwise it is inserted one place after that
                                                    // entry, so for a list ordered [5, 3] a new 4 stops
                                                    // at index 1 and is inserted at index 2.
                                                    if (indx == priorities.Count)
                                                    {
                                                        priorities.Add(listValues);
                                                    }
                                                    else
                                                    {
                                                        priorities.Insert(indx + 1, listValues);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    using (DbCommand command = connection.CreateCommand())
                                    {
                                        // The index is dropped before the per-pair updates that
                                        // follow.
                                        command.CommandText = "DROP INDEX idx_tiles_zoom";
                                        command.ExecuteNonQuery();
                                    }       

                                    // Priorities count up from 1 in list order. Every tile sharing
                                    // a zoom_level and tile_column gets the same value, and tiles
                                    // not covered keep 0.
                                    int priority = 0;
                                    foreach (var prior in priorities)
                                    {
                                        using (DbCommand command = connection.CreateCommand())
                                        {
                                            command.CommandText = "UPDATE tiles SET priority = @Priority " +
                                                                  "WHERE zoom_level = @Level AND tile_column = @Column";
                                            SqliteHelper.AddParameter(command, "@Priority", ++priority);
                                            SqliteHelper.AddParameter(command, "@Column", prior.value2);
                                            SqliteHelper.AddParameter(command, "@Level", prior.value1);
                                            command.ExecuteNonQuery();
                                        }
                                    }

                                    // VACUUM rewrites the database after the schema change and the
                                    // updates.
                                    using (DbCommand command = connection.CreateCommand())
                                    {
                                        command.CommandText = "VACUUM";
                                        command.ExecuteNonQuery();
                                    }
                                }

                                // Moves the temp-built file into the project data folder so the
                                // stored name resolves there.
                                if (isUncompressed)
                                {
                                    string newrasterFilename = Path.Combine(projectPath, Path.GetFileName(rasterFilename));
                                    File.Move(rasterFilename, newrasterFilename);
                                    rasterFilename = newrasterFilename;
                                }

                                // For urlType 1 and 2 the first argument is the temp folder's
                                // name, because filename was redirected to it after the download.
                                Raster = new OrthoRasterSettings.RasterWrapper(Path.GetFileName(filename), Path.GetFileName(rasterFilename), pixelSizeInM, rasterType, 0);
                            }
                            else
                            {
                                throw new Exception("Message_DependentFileNotFound");
                            }
                        }
                        else
                        {
                            throw new Exception("Message_FileNotFound");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the message-key exceptions thrown above, ends here and is
                // passed on after cleanup.
                threadException = ex;
            }
            finally
            {
                // Temp cleanup is best-effort. A failure to delete is swallowed and only breaks
                // into an attached debugger.
                try
                {
                    if (Directory.Exists(tempFolder))
                    {
                        Directory.Delete(tempFolder, true);
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }

                // Clearing the thread reference happens before OnImportFinished, so the finish
                // handler sees no import as running.
                _threadImport = null;
            }

            // Runs on success and failure alike, with null meaning the import completed without an
            // exception.
            OnImportFinished(threadException);
        }
        #endregion
    }
}
