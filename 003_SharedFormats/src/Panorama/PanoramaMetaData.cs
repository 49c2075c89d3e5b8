/*
 * Holds a panorama survey's trajectory: shared header values plus one PictureMeta per captured
 * position. It moves this data between a versioned binary file, text, HTML, XYZ point lists and
 * shapefiles. Load reads any layout from PANPOS1.0 to 1.6 and records its version in SAVE_VERSION,
 * so Save writes the same layout back unless told otherwise. Before writing, Save fills missing
 * timestamps, grows the route-name table and recomputes speeds; the speeds depend on neighbour
 * links set up by Load or ConnectNeighbours. Positions keep Z as height, but the 3D math swaps Y
 * and Z into a Y-up Vector3. GetWorldMatrix turns a picture's angles into a rotation, and
 * GetPanoramaSphere builds a tiled, inward-facing sphere mesh.
 */
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.Operation;
using Shared.Core;
using Shared.Core.Common;
using Shared.Formats.Utils;
using Shared.Geo.Common;
using SlimMath;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using NetTopologySuite.Features;

namespace Shared.Formats.Panorama
{
	/// <summary>
	/// All state lives in public fields; Load and Save rewrite the header values and _Pictures in
	/// place, so anything holding this instance sees those changes.
	/// </summary>
	public class PanoramaMetaData
	{
		#region Inner classes, stucts, enums
		/// <summary>
		/// How the pictures map onto the sphere; stored as its number in the file. The third
		/// kind (two cameras, each with its own yaw) is saved in layout 1.6 with the second yaw.
		/// </summary>
		public enum SphereType
		{
			/// <summary>
			/// The values 0, 1 and 2 are what every Save layout writes as the sphere-type Int32 and
			/// what Load casts back; the aliases below share these values.
			/// </summary>
			Type1,
			Type2,
			Type3,

			/// <summary>One picture covering the full sphere (4 pi steradians).</summary>
			Pano = Type1,
			Full4PiSteradians = Type1,
			/// <summary>A sphere oriented by true XYZ angles.</summary>
			SphereTrueXYZ = Type2,
			/// <summary>Two cameras (front and rear fisheye or planar images) at each position.</summary>
			Trueview = Type3,
			DUAL_FISH_EYE = Type3,
			DualPlane = Type3,
			COMBINED = Type3,
		}
		#endregion

		#region Private fields
		/// <summary>
		/// Raw nine-character header read by Load; it stays null until a file has been loaded,
		/// which makes the version-based properties fall back to 1.5.
		/// </summary>
		string _LoadedMagicNumber = null;
		/// <summary>
		/// Layout Save uses when neither a version argument nor a loaded file says otherwise; Save
		/// also uses it as the threshold from which route names are kept.
		/// </summary>
		public const float DEFAULT_SAVE_VERSION = 1.5f;
		#endregion

		#region Public properties
		/// <summary>
		/// Layout Save writes when called without a version; Load overwrites it with the number
		/// parsed from the file header, so a load followed by Save rewrites the same layout.
		/// </summary>
		public float SAVE_VERSION = DEFAULT_SAVE_VERSION;

		/// <summary>
		/// Every header is exactly nine ASCII characters; Load reads MagicNumber1_0.Length
		/// characters and compares the result against these constants.
		/// </summary>
		public const string MagicNumber1_0 = "PANPOS1.0";
		public const string MagicNumber1_1 = "PANPOS1.1";
		public const string MagicNumber1_2 = "PANPOS1.2";
		public const string MagicNumber1_3 = "PANPOS1.3";
		public const string MagicNumber1_4 = "PANPOS1.4";
		public const string MagicNumber1_5 = "PANPOS1.5";
		public const string MagicNumber1_6 = "PANPOS1.6";

		/// <summary>
		/// Kept in step with _Pictures.Length: each Save_x_y refreshes it before writing it, and
		/// Load sets it from the file before allocating the array.
		/// </summary>
		public uint _PictureCount;
		/// <summary>
		/// Stored in the headers from 1.1 on and read back as is; nothing in this class computes
		/// it.
		/// </summary>
		public float TrajectoryLength = 0;
		public SphereType _SphereType;
		/// <summary>
		/// Width in pixels of the source image; OriginalHeight is always derived from it, and both
		/// feed TilesX and TilesY.
		/// </summary>
		public int OriginalWidth;
		/// <summary>
		/// Zoomleven - Tilesize
		/// Nach welcher Mindestzoomstufe soll "gekachelt" werden um die Performance zu steigern.
		/// </summary>
		public int TileSize = 1024;
		/// <summary>
		/// Written and read from layout 1.3 on, together with TileSize and OriginalWidth; files of
		/// older layouts leave the defaults in place.
		/// </summary>
		public int ZoomLevels = 1;
		/// <summary>
		/// EPSG-Codes
		/// http://spatialreference.org/
		/// </summary>
		public int SRID = -1;
		/// <summary>
		/// Set to the current time by the constructor; no layout here writes or reads it.
		/// </summary>
		public DateTime ConversionDate;
		/// <summary>
		/// Written to the headers from 1.1 on; SavePictureMetadata takes its own height argument
		/// instead of this field.
		/// </summary>
		public float CameraHeightAboveGround = 0;
		/// <summary>
		/// One entry per route number, indexed by PictureMeta.RouteNr. Save grows the array so
		/// every route in use has a slot and replaces null or blank names with an empty string;
		/// layouts 1.5 and 1.6 store it.
		/// </summary>
		public string[] VariantNames = new string[0];
		/// <summary>
		/// Array position and PictureMeta.Index are expected to match: Load creates each picture
		/// with its position, and ConnectNeighbours and Save renumber after reordering. Neighbour
		/// indices in the file refer to these positions.
		/// </summary>
		public PictureMeta[] _Pictures;
		/// <summary>
		/// Gibt den anzuwendenden Yaw-Offset im Bogenmaß an
		/// </summary>
		public float YawOffset = 0;
		/// <summary>
		/// Gibt den anzuwendenden Pitch-Offset im Bogenmaß an
		/// </summary>
		public float PitchOffset = 0;
		/// <summary>
		/// Gibt den anzuwendenden Roll-Offset im Bogenmaß an
		/// </summary>
		public float RollOffset = 0;
		#endregion

		#region Constructors

		public PanoramaMetaData() { ConversionDate = DateTime.Now; }
		#endregion

		#region Members

		public string LoadedMagicNumber { get { return _LoadedMagicNumber; } private set { _LoadedMagicNumber = value; } }
		/// <summary>
		/// Parses the number after the PANPOS prefix, so "PANPOS1.4" gives 1.4. With nothing loaded
		/// it reports 1.5, which makes UseRoutes and HasTimestamps both true for a fresh object.
		/// </summary>
		public double LoadedMagicNumberDouble { get {
			if (!string.IsNullOrWhiteSpace(LoadedMagicNumber))
				return double.Parse(LoadedMagicNumber.Replace(@"PANPOS", ""), CultureInfo.InvariantCulture);
			else return 1.5;
		} }
		public bool UseRoutes { get { return LoadedMagicNumberDouble >= 1.5; } }
		public bool HasTimestamps { get { return LoadedMagicNumberDouble >= 1.4; } }
		/// <summary>
		/// Tile count across, rounded up: an OriginalWidth of 5000 with TileSize 1024 gives
		/// ceil(4.88) = 5. TilesY then uses the height of 2500 and gives 3.
		/// </summary>
		public int TilesX
		{
			get { return (int)Math.Ceiling((double)this.OriginalWidth / TileSize); }
		}
		public int TilesY
		{
			get { return (int)Math.Ceiling((double)this.OriginalHeight / TileSize); }
		}
		/// <summary>
		/// Derived, not stored: always width / 2 with integer division, so 5001 gives 2500.
		/// </summary>
		public int OriginalHeight
		{
			get { return this.OriginalWidth / 2; }
		}
		/// <summary>
		/// Numeric form of the loaded header, set at the end of Load; it stays 0 until a file has
		/// been loaded.
		/// </summary>
		float _MagicNumber;
		public float MagicNumber { get { return _MagicNumber; } private set { _MagicNumber = value; } }

		#endregion

		#region Static
		#region Shape utility
		/// <summary>
		/// Writes one .panometa file per picture, holding the header values, the picture's own
		/// pose, its solar angles and every picture within 100 units of it. Only metadata whose
		/// loaded header is PANPOS1.1 is accepted; anything else, including never-loaded metadata,
		/// throws NotImplementedException. Every picture is compared with every other one, so the
		/// cost grows with the square of the picture count.
		/// </summary>
		public static void SavePictureMetadata(PanoramaMetaData metadata, string strPath, double dCameraHeightAboveGround, System.Action<float> onProgress = null)
		{
			if (metadata.LoadedMagicNumber != MagicNumber1_1)
				throw new NotImplementedException(@"Can't save Picturemetadata because current metadata revision is not 1.1: " + metadata.LoadedMagicNumber);

			int progress = 0;
			// Normalised to an absolute path so it can be cut off the front of each picture's
			// directory further down.
			strPath = new DirectoryInfo(strPath).FullName;
			foreach (PictureMeta pic in metadata._Pictures)
			{
				int prevIndex = -1;
				int nextIndex = -1;
				var neighbours = new List<PictureMeta>();
				// Y and Z are swapped so height becomes the Vector3's Y; only distances are taken
				// here, so the swap does not change them.
				var vecPic = new Vector3((float)pic.PositionX, (float)pic.PositionZ, (float)pic.PositionY);
				foreach (PictureMeta innerpic in metadata._Pictures)
				{
					Vector3 vecPosInner = new Vector3((float)innerpic.PositionX, (float)innerpic.PositionZ, (float)innerpic.PositionY);
					Vector3 diff = vecPosInner - vecPic;
					float piclen = diff.Length();
					// The candidate list includes the picture itself at distance 0. Previous and
					// next indices are only recorded when that neighbour lies within 100 units; a
					// linked neighbour farther away is written as -1.
					if (piclen <= 100)
					{
						if (pic.PrevNeighbour != null && innerpic.Index == pic.PrevNeighbour.Index) prevIndex = innerpic.Index;
						if (pic.NextNeighbour != null && innerpic.Index == pic.NextNeighbour.Index) nextIndex = innerpic.Index;
						neighbours.Add(innerpic);
					}
				}
				string strPath2 = (pic.FileName);
				
				string strFileName = Path.GetFileNameWithoutExtension(strPath2);
				
				string strPathOutput = null;
				string subpath = strPath;

				// Builds the output folder from two parts: the picture's directory relative to
				// strPath, plus a folder named after the file. For strPath D:\out and FileName
				// D:\out\R1\img5.jpg this gives D:\out\R1\img5, and the file written is
				// D:\out\R1\img5\img5.panometa.
				string strDirectory = Path.GetDirectoryName(strPath2);
				if(!string.IsNullOrEmpty(strDirectory))
				{

					strPathOutput = Path.GetDirectoryName(strPath2);


					// Removes the base path and the leading backslash that remains, so
					// Path.Combine below does not treat the rest as a rooted path.
					strPathOutput = strPathOutput.Replace(strPath, "").TrimStart(new char[] { '\\' });

					subpath = Path.Combine(strPath, strPathOutput);
				}

				subpath = Path.Combine(subpath, strFileName);

				if (!System.IO.Directory.Exists(subpath)) System.IO.Directory.CreateDirectory(subpath);

				string strPathFilename = Path.Combine(subpath, strFileName) + Path.GetExtension(strPath2);

				// Replaces the picture's extension with .panometa by cutting the name at the
				// extension's last occurrence.
				strPathFilename = strPathFilename.Substring(0, strPathFilename.LastIndexOf(Path.GetExtension(strPathFilename))) + @".panometa";
				using (var f = new FileStream(strPathFilename, FileMode.Create, FileAccess.Write))
				{
					var bw = new BinaryWriter(f, Encoding.ASCII);
					// The field order after the header differs from Save_1_1: width, tile size and
					// zoom levels come before SRID, and a single picture record follows instead of
					// a picture list.
					bw.Write(MagicNumber1_1.ToCharArray());
					bw.Write(Convert.ToInt32(metadata._SphereType));

					bw.Write(Convert.ToInt32(metadata.OriginalWidth));
					bw.Write(Convert.ToInt32(metadata.TileSize));
					bw.Write(Convert.ToInt32(metadata.ZoomLevels));
					bw.Write(metadata.SRID);

					bw.Write(pic.Index);
					bw.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
					// Positions are converted to latitude and longitude only for SRID 25832 (via
					// UtmToLbwGs84) or 31466 (via GkToLbwGs84); any other SRID passes the
					// default-constructed LbPos to the solar calculation.
					var lbPos = new Shared.Geo.Common.GeoTransformation.LbPos();
					switch(metadata.SRID)
					{
						case 25832:
							lbPos = Shared.Geo.Common.GeoTransformation.UtmToLbwGs84(pic.PositionX, pic.PositionY);
							break;
						case 31466:
							lbPos = Shared.Geo.Common.GeoTransformation.GkToLbwGs84(pic.PositionX, pic.PositionY);
							break;
						default:
							break;
					}
					double azimuth, elevation;
					// Sun azimuth and elevation for the picture's date and position, written as
					// two doubles.
					Formats.Utils.SolarCalculator.GetSolarAngles(pic.Date, lbPos.Lat, lbPos.Lon, out azimuth, out elevation);
					bw.Write(azimuth);
					bw.Write(elevation);
					bw.Write(pic.FileName);
					bw.Write(pic.PositionX);
					bw.Write(pic.PositionY);
					bw.Write(pic.PositionZ);
					bw.Write(pic.Yaw);
					bw.Write(pic.Pitch);
					bw.Write(pic.Roll);
					// PositionZ minus dCameraHeightAboveGround, e.g. 312.4 - 2.4 = 310.0; the same
					// difference is written for every neighbour below.
					bw.Write(pic.PositionZ - dCameraHeightAboveGround);
					bw.Write(prevIndex);
					bw.Write(nextIndex);

					bw.Write(neighbours.Count);
					foreach (PictureMeta nb in neighbours)
					{

						bw.Write(nb.Index);
						bw.Write(nb.FileName);
						bw.Write(nb.PositionX);
						bw.Write(nb.PositionY);
						bw.Write(nb.PositionZ);
						bw.Write(nb.PositionZ - dCameraHeightAboveGround);

					}
					bw.Flush();
				}
				// Reported before the counter is incremented, so the first call gives 0 and the
				// last (n-1)/n; 1.0 is never reported.
				if (onProgress != null) onProgress((float)progress / (float)metadata._Pictures.Length);
				progress++;
			}
		}

		/// <summary>
		/// Turns the picture sequence into polylines and writes them as a MultiLineString shapefile
		/// with a .prj, returning the summed length of the steps it kept. Pictures are taken in
		/// array order. A new line starts whenever the route number changes, the index is not the
		/// previous one plus one, or the step is longer than 20 units. Only steps shorter than 20
		/// units on an unbroken run add to the length. When no line survives nothing is written,
		/// but the length is still returned.
		/// </summary>
		public static double SavePanoramaTrajectoryAsShape(PanoramaMetaData meta, string strPathShapeFile)
		{
			double length = 0;
			PictureMeta prev = null;
			int routeCounter = 0;
			List<ILineString> linestrings = new List<ILineString>();
			{
				var coords = new List<Coordinate>();
				foreach (var current in meta._Pictures)
				{
					if (prev != null)
					{
						// GeoVector3.Length yields a decimal here; it is converted to double only
						// when added to the length.
						decimal Dist = new GeoVector3(prev.PositionX - current.PositionX, prev.PositionY - current.PositionY, prev.PositionZ - current.PositionZ).Length();
						if (prev.RouteNr != current.RouteNr || current.Index != (prev.Index + 1) || Dist > 20)
						{
							// A finished run in mid-sequence needs more than two points to be
							// kept, while the last run after the loop needs more than one.
							if (coords.Count > 2)
							{
								linestrings.Add(new LineString(coords.ToArray()));
							}
							coords = new List<Coordinate>();
						}
						else // Gleiche Route
						{
							if (Dist < 20) length += Convert.ToDouble(Dist);
						}
					}
					// Every picture starts or extends the current run, including the one that
					// caused a break, which becomes the first point of the next line.
					coords.Add(new CoordinateZ(current.PositionX, current.PositionY, current.PositionZ));

					prev = current;
					routeCounter++;
				}

				if (coords.Count > 1) linestrings.Add(new LineString(coords.ToArray()));
			}

			if (linestrings.Count > 0)
			{
                var mline = new MultiLineString(linestrings.ToArray());
                var shapewriterpolygons = new ShapefileWriter(GeometryFactory.Default);
                // The extension is stripped because the shapefile writer appends its own file
                // extensions to the path it is given.
                var spath = Path.Combine(Path.GetDirectoryName(strPathShapeFile), Path.GetFileNameWithoutExtension(strPathShapeFile));
                shapewriterpolygons.Write(spath, mline);

                SavePRJ(spath, meta.SRID);
			}
			return length;
		}

	    /// <summary>
	    /// Writes one point feature per picture, with its attributes, to a shapefile plus .prj.
	    /// Besides index, file name, date, time and route, each record carries the picture's
	    /// viewing direction, yaw and speed. It also carries the image file size, but only when
	    /// pathBase is an existing directory, and the largest height difference to pictures within
	    /// 10 units. The dBase header is built from the first feature, so an empty picture list
	    /// fails there.
	    /// </summary>
	    public static void SavePanoramaPositionsAsShape(PanoramaMetaData meta, string strPathShapeFile, string pathBase = null)
	    {
            var bSaveRouteInformation = true;
            var bSaveSpeed = true;
            var bSaveImageSize = Shared.Core.CoreTools.IsDirectory(pathBase);
            var bErrorFileSizeOccured = false;

            var bSaveNeighbourAltitudeMaxVariance = true;
            // Spatial index over the picture positions, each inserted as a 1x1 box (0.5 on every
            // side) around its point, so the 10-unit query below finds candidates without
            // comparing every pair.
            STRtree<PictureMeta> pictureSearchIndex = null;
            if (bSaveNeighbourAltitudeMaxVariance)
            {
                pictureSearchIndex = new STRtree<PictureMeta>();
                foreach (var pic in meta._Pictures)
                {
                    var env = new Point(pic.PositionX, pic.PositionY).EnvelopeInternal;
                    env.ExpandBy(0.5);
                    pictureSearchIndex.Insert(env, pic);
                }
                // Build has to run after all inserts and before any Query; the tree takes no
                // further inserts once built.
                pictureSearchIndex.Build();
            }

			var attributesTable = new List<IFeature>();

	        foreach (PictureMeta pic in meta._Pictures)
			{
				var point = new Point(pic.PositionX, pic.PositionY, pic.PositionZ);

                AttributesTable attr = new AttributesTable();
                attr.Add("Index", pic.Index);
                attr.Add("Filename", pic.FileName);

                if (bSaveRouteInformation)
                {
                    attr.Add("Date", pic.Date);
                    string time = null;
                    // A date exactly at midnight counts as having no time of day, so the Time
                    // attribute stays null; 08:15:00 gives "08:15:00".
                    if (pic.Date.Hour != 0 || pic.Date.Minute != 0 || pic.Date.Second != 0)
                        time = pic.Date.TimeOfDay.ToString();

                    attr.Add("Time", time);
                    attr.Add("Route", pic.RouteNr);
                }

                Matrix world;
                Vector3 direction;
                // Despite their names, the PositionX/Y/Z attributes hold the picture's normalised
                // direction vector, with Y and Z swapped back so Z is height again.
                meta.GetWorldMatrix(pic, Vector3.Zero, out world, out direction);
                attr.Add("PositionX", direction.X);
                attr.Add("PositionY", direction.Z);
                attr.Add("PositionZ", direction.Y);
                attr.Add("Yaw", pic.Yaw);
                if (bSaveSpeed)
                {
                    attr.Add("Speed", pic.Velocity);
                }
                if (bSaveImageSize)
                {
                    float fMegabytes = 0;
                    var sRelativeFilename = pic.FileName;
                    // When SAVE_VERSION is 1.4 or higher, file names are taken to begin with the
                    // route number and " - ", and that prefix is cut off. For RouteNr 3 the prefix
                    // "3 - " is 4 characters, so "3 - img.jpg" becomes "img.jpg".
                    if (meta.SAVE_VERSION >= 1.4) sRelativeFilename = sRelativeFilename.Substring((pic.RouteNr + @" - ").Length); // replace relative filenames if new filename convention is detected
                    var sPath = Path.Combine(pathBase, sRelativeFilename);
                    try
                    {
                        // Size in megabytes (bytes / 1024 / 1024). A missing file gives 0; with a
                        // debugger attached, the first failure also switches the lookup off for
                        // all remaining pictures.
                        if (!bErrorFileSizeOccured)
                            fMegabytes = new FileInfo(sPath).Length / 1024f / 1024f;
                        else fMegabytes = 0;
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            bErrorFileSizeOccured = true;
                    }
                    attr.Add("Size", fMegabytes);
                }

                if (bSaveNeighbourAltitudeMaxVariance)
                {
                    var searchInput = new Point(pic.PositionX, pic.PositionY);
                    var search = searchInput.EnvelopeInternal;
                    search.ExpandBy(10.0);
                    // The envelope query returns candidates in a 20x20 square, and the exact
                    // distance test then keeps those within a radius of 10. The picture itself is
                    // always among them, so the result is at least 0.
                    var neighbours = pictureSearchIndex.Query(search);
                    float maxNeighbourVariance = float.MinValue;
                    foreach (var neighbour in neighbours)
                    {
                        if ((new Point(neighbour.PositionX, neighbour.PositionY)).Distance(searchInput) <= 10.0)
                        {
                            float alt = (float)Math.Abs(pic.PositionZ - neighbour.PositionZ);
                            maxNeighbourVariance = Math.Max(maxNeighbourVariance, alt);
                        }
                    }
                    // Fallback for when no candidate passed the distance test, so the attribute
                    // never holds float.MinValue.
                    if (maxNeighbourVariance == float.MinValue) maxNeighbourVariance = 0;

                    attr.Add("AltVar", maxNeighbourVariance);
                }

                IFeature feature = new Feature(point, attr);
                attributesTable.Add(feature);
            }

            var shapename = Path.Combine(Path.GetDirectoryName(strPathShapeFile), Path.GetFileNameWithoutExtension(strPathShapeFile));
            // ShapefileDataWriter writes the geometry and the .dbf together; GetHeader derives the
            // columns from the first feature's attributes and the record count from the list
            // length.
            var dbfWriter = new ShapefileDataWriter(shapename) { Header = ShapefileDataWriter.GetHeader(attributesTable[0], attributesTable.Count) };
            dbfWriter.Write(attributesTable);
            
			SavePRJ(shapename, meta.SRID);
	    }

		/// <summary>
		/// Writes a .prj file with the WKT text for the SRIDs listed below; any other SRID,
		/// including the default -1, writes nothing. All exceptions are swallowed, so a failed
		/// write leaves the shapefile without a projection and the caller is not told.
		/// </summary>
		static void SavePRJ(string strShapePath, int srid)
		{
			try
			{
				string contents = null;
				switch (srid)
				{
					case (4326):
						contents = @"GEOGCS[""GCS_WGS_1984"",DATUM[""D_WGS_1984"",SPHEROID[""WGS_84"",6378137.0,298.257223563]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]]";
						break;
					case (25832):
						contents = @"PROJCS[""ETRS_1989_UTM_Zone_32N"",GEOGCS[""GCS_ETRS_1989"",DATUM[""D_ETRS_1989"",SPHEROID[""GRS_1980"",6378137.0,298.257222101]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]],PROJECTION[""Transverse_Mercator""],PARAMETER[""False_Easting"",500000.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",9.0],PARAMETER[""Scale_Factor"",0.9996],PARAMETER[""Latitude_Of_Origin"",0.0],UNIT[""Meter"",1.0]]";
						break;
					case (25833):
						contents = @"PROJCS[""ETRS_89_3DEGREE_GAUSS_KRUGER_ZONE_2"",GEOGCS[""GCS_ETRS_1989"",DATUM[""D_ETRS_1989"",SPHEROID[""GRS_1980"",6378137.0,298.257222101]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]],PROJECTION[""Transverse_Mercator""],PARAMETER[""False_Easting"",2500000.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",8.0],PARAMETER[""Scale_Factor"",1.0],PARAMETER[""Latitude_Of_Origin"",0.0],UNIT[""Meter"",1.0]]";
						break;
					case (31466):
						contents = @"PROJCS[""DHDN_Zone_2"",GEOGCS[""GCS_DHDN"",DATUM[""D_Deutsches_Hauptdreiecksnetz"",SPHEROID[""Bessel_1841"",6377397.155,299.1528128]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]],PROJECTION[""Gauss_Kruger""],PARAMETER[""False_Easting"",2500000.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",6.0],PARAMETER[""Scale_Factor"",1.0],PARAMETER[""Latitude_Of_Origin"",0.0],UNIT[""Meter"",1.0]]";
						break;
					case (31467):
						contents = @"PROJCS[""DHDN_Zone_3"",GEOGCS[""GCS_DHDN"",DATUM[""D_Deutsches_Hauptdreiecksnetz"",SPHEROID[""Bessel_1841"",6377397.155,299.1528128]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]],PROJECTION[""Gauss_Kruger""],PARAMETER[""False_Easting"",3500000.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",9.0],PARAMETER[""Scale_Factor"",1.0],PARAMETER[""Latitude_Of_Origin"",0.0],UNIT[""Meter"",1.0]]";
						break;
					case (31468):
						contents = @"PROJCS[""DHDN_Zone_4"",GEOGCS[""GCS_DHDN"",DATUM[""D_Deutsches_Hauptdreiecksnetz"",SPHEROID[""Bessel_1841"",6377397.155,299.1528128]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]],PROJECTION[""Gauss_Kruger""],PARAMETER[""False_Easting"",4500000.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",12.0],PARAMETER[""Scale_Factor"",1.0],PARAMETER[""Latitude_Of_Origin"",0.0],UNIT[""Meter"",1.0]]";
						break;
					case (21781):
						contents = @"PROJCS[""CH1903_LV03"",GEOGCS[""GCS_CH1903"",DATUM[""D_Schweizer_Referenzrahmen_1903"",SPHEROID[""Bessel_1841"",6377397.155,299.1528128]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]],PROJECTION[""Cylindrical_Equal_Area""],PARAMETER[""False_Easting"",600000.0],PARAMETER[""False_Northing"",200000.0],PARAMETER[""Central_Meridian"",7.439583333333333],PARAMETER[""Standard_Parallel_1"",46.95240555555556],UNIT[""Meter"",1.0]]";
						break;
				}
				if (contents != null)
				{
					// Callers pass the shape path without an extension, so the .prj gets the same
					// base name as the shapefile beside it.
					string strPathPrj = (Path.HasExtension(strShapePath) ? Path.GetFileNameWithoutExtension(strShapePath) : strShapePath) + ".prj";
					File.WriteAllText(strPathPrj, contents);
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Writes every neighbour link as its own two-point line to a shapefile, plus a .dbf
		/// holding a running number per line. Both ends refer to each link, yet it is drawn once,
		/// because both orders of the pair are recorded and checked before adding. With fewer than
		/// two pictures nothing is written, and unlike the other shape exports no .prj is created.
		/// </summary>
		public static void SavePanoramaMetadataAsConnectedLineShape(PanoramaMetaData meta, string strPathShapeFile)
		{
			List<ILineString> lstLines = new List<ILineString>();
			// Used as a set; the values are always null.
			Dictionary<Pair<PictureMeta>, object> added = new Dictionary<Pair<PictureMeta>, object>();

			if (meta._Pictures.Length < 2) return;

			foreach (PictureMeta pic in meta._Pictures)
			{
				if (pic.NextNeighbour != null)
				{
					Pair<PictureMeta> p1 = new Pair<PictureMeta>(pic, pic.NextNeighbour);
					Pair<PictureMeta> p2 = new Pair<PictureMeta>(pic.NextNeighbour, pic);

					if (!added.ContainsKey(p1) && !added.ContainsKey(p2))
					{
						Coordinate c1 = new CoordinateZ(pic.PositionX, pic.PositionY, pic.PositionZ);
						Coordinate c2 = new CoordinateZ(pic.NextNeighbour.PositionX, pic.NextNeighbour.PositionY, pic.NextNeighbour.PositionZ);

						lstLines.Add(new LineString(new Coordinate[] { c1, c2 }));

						added.Add(p1, null);
						added.Add(p2, null);
					}
				}
				if (pic.PrevNeighbour != null)
				{
					Pair<PictureMeta> p1 = new Pair<PictureMeta>(pic, pic.PrevNeighbour);
					Pair<PictureMeta> p2 = new Pair<PictureMeta>(pic.PrevNeighbour, pic);

					if (!added.ContainsKey(p1) && !added.ContainsKey(p2))
					{
						Coordinate c1 = new CoordinateZ(pic.PositionX, pic.PositionY, pic.PositionZ);
						Coordinate c2 = new CoordinateZ(pic.PrevNeighbour.PositionX, pic.PrevNeighbour.PositionY, pic.PrevNeighbour.PositionZ);

						lstLines.Add(new LineString(new Coordinate[] { c1, c2 }));

						added.Add(p1, null);
						added.Add(p2, null);
					}
				}
			}

			strPathShapeFile = Path.Combine(Path.GetDirectoryName(strPathShapeFile), Path.GetFileNameWithoutExtension(strPathShapeFile));
			var mline = new MultiLineString(lstLines.ToArray());
			ShapefileWriter shapewriterpolygons = new ShapefileWriter(GeometryFactory.Default);
			shapewriterpolygons.Write(strPathShapeFile, mline);

			DbaseFileWriter dbfWriter = new DbaseFileWriter(strPathShapeFile + ".dbf");
			DbaseFileHeader fileHeader = new DbaseFileHeader();
			fileHeader.AddColumn("Index", 'N', 4, 0);
			fileHeader.NumRecords = mline.Geometries.Length;
			dbfWriter.Write(fileHeader);
			// Record i gets the value i, matching the order of the lines in the MultiLineString.
			for (int i = 0; i < mline.Geometries.Length; i++) dbfWriter.Write((double)i, 5, 0);
			dbfWriter.Close();
		}
		#endregion

		/// <summary>
		/// Loads a metadata file and writes its positions in picture order as "X Y Z" lines with
		/// invariant-culture numbers, e.g. "3500123.5 5400456.25 312.4"; UpdateFromTrabbiXYZ reads
		/// the same order back.
		/// </summary>
		public static void SaveAsTrabbiXYZ(string strPathPanoramaMetadata, string strOutPathXYZ)
		{
			PanoramaMetaData meta = new PanoramaMetaData();
			meta.Load(strPathPanoramaMetadata);
			using(FileStream fs = new FileStream(strOutPathXYZ, FileMode.Create))
			{
				StreamWriter wr = new StreamWriter(fs);
				foreach(PictureMeta pm in meta._Pictures)
				{
					wr.WriteLine(pm.PositionX.ToString(CultureInfo.InvariantCulture) + @" " + pm.PositionY.ToString(CultureInfo.InvariantCulture) + @" " + pm.PositionZ.ToString(CultureInfo.InvariantCulture));
				}
				wr.Flush();
			}
		}
		/// <summary>
		/// Replaces every picture's position with the lines of an XYZ file, in order, then sets the
		/// new SRID and saves in the layout the file was loaded with. Empty lines and lines that do
		/// not yield exactly three numbers are skipped. More valid lines than pictures throw
		/// IndexOutOfRangeException and fewer throw after reading; in both cases the metadata file
		/// is not rewritten.
		/// </summary>
		public static void UpdateFromTrabbiXYZ(string strPathPanoramaMetadata, string strInPathXYZ, int newSRID)
		{
			PanoramaMetaData meta = new PanoramaMetaData();
			meta.Load(strPathPanoramaMetadata);
			using (FileStream fs = new FileStream(strInPathXYZ, FileMode.Open))
			{
				StreamReader rd = new StreamReader(fs);
				int idx=0;
				decimal[] pos = null;
				while (!rd.EndOfStream)
				{
					string strLine = rd.ReadLine();
					if (string.IsNullOrEmpty(strLine)) continue;
					// GetDecimals refills pos with the numbers it finds in the line; only lines
					// giving exactly three are used.
					CoreTools.GetDecimals(strLine, ref pos);
					if (pos.Length == 3)
					{
						if (idx >= meta._Pictures.Length) throw new IndexOutOfRangeException(@"There are ... pictures but meta data.");
						PictureMeta pictureMeta = meta._Pictures[idx++];
						pictureMeta.PositionX = (double)pos[0];
						pictureMeta.PositionY = (double)pos[1];
						pictureMeta.PositionZ = (double)pos[2];
					}
				}
				if (idx != meta._Pictures.Length) throw new Exception(@"We have ..." + idx + @" positions loaded from XYZ-File, but there are " + meta._Pictures.Length + @" images");

				meta.SRID = newSRID;
				// Save also fills missing timestamps and recalculates speeds before writing.
				meta.Save(strPathPanoramaMetadata);
			}
		}

		/// <summary>File name of the HTML page that <see cref="SaveMeta2Html"/> writes.</summary>
		public const string PanoramaViewMetaFile = "PanoramaMetaData.html";

		/// <summary>
		/// Writes the pictures' metadata as an HTML table (one row a picture), reporting the
		/// progress to the form and closing it when done.
		/// </summary>
		public void SaveMeta2Html(global::Shared.UI.Forms.ProgressForm progress, string strOutPathHtml)
		{
			// The file is overwritten; numbers and dates use the invariant culture, and file names
			// are HTML-encoded before they go into a cell.
			using (var wr = new StreamWriter(strOutPathHtml, false, Encoding.UTF8))
			{
				wr.WriteLine(@"<!DOCTYPE html><html><head><meta charset=""utf-8""><title>Panorama metadata</title></head><body>");
				wr.WriteLine(@"<p>SRID " + SRID + @", " + _Pictures.Length + @" pictures</p><table border=""1"">");
				wr.WriteLine(@"<tr><th>Index</th><th>File</th><th>Route</th><th>Date</th><th>X</th><th>Y</th><th>Z</th><th>Yaw</th><th>Pitch</th><th>Roll</th></tr>");
				for (int i = 0; i < _Pictures.Length; i++)
				{
					PictureMeta pm = _Pictures[i];
					wr.WriteLine(string.Format(CultureInfo.InvariantCulture, @"<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3:yyyy-MM-dd HH:mm:ss.fff}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td></tr>",
						pm.Index, System.Net.WebUtility.HtmlEncode(pm.FileName), pm.RouteNr, pm.Date, pm.PositionX, pm.PositionY, pm.PositionZ, pm.Yaw, pm.Pitch, pm.Roll));
					// Percent done as an integer: with 3 pictures the form gets 33, 66 and 100.
					// With no pictures the loop never runs, so there is no division by zero.
					progress.SetProgress((i + 1) * 100 / _Pictures.Length);
				}
				wr.WriteLine(@"</table></body></html>");
			}
			// Reached even when the table is empty; an exception while writing skips this call.
			progress.CloseFromThread();
		}
		#endregion

		#region Load/Save
		/// <summary>
		/// Fixes the precalculated neighbours after calculating the panoramas (If the panoramas are now sorted by date for example).
		/// </summary>
		public void ConnectNeighbours()
		{
			// First pass: renumber every picture by its array position and map each file name to
			// its picture. File names must be unique, because a duplicate makes Dictionary.Add
			// throw.
			Dictionary<string, PictureMeta> old_New = new Dictionary<string, PictureMeta>(_Pictures.Length);
			Dictionary<string, Pair<int>> neighbours = new Dictionary<string, Pair<int>>();

			for (int i = 0; i < _Pictures.Length; i++)
			{
				PictureMeta oldPic = _Pictures[i];
				oldPic.SetNewIndex(i);
				old_New.Add(oldPic.FileName, oldPic);
			}
			foreach (PictureMeta pic in _Pictures)
			{
				// V1 holds the previous and V2 the next neighbour's new index; -1 means none found
				// yet.
				Pair<int> arrNeighbourIdx = new Pair<int>(-1, -1);
				// An existing link is kept only if the linked picture is still in the array, found
				// by file name, so its new index can be used.
				if (pic.PrevNeighbour != null)
				{
					PictureMeta arrPic;
					if (old_New.TryGetValue(pic.PrevNeighbour.FileName, out arrPic))
					{
						arrNeighbourIdx.V1 = arrPic.Index;
					}
				}
				if (pic.NextNeighbour != null)
				{
					PictureMeta arrPic;
					if (old_New.TryGetValue(pic.NextNeighbour.FileName, out arrPic))
					{
						arrNeighbourIdx.V2 = arrPic.Index;
					}
				}

				List<TaggedObject<float, PictureMeta>> distances = new List<TaggedObject<float, PictureMeta>>();
				// When a link is missing, nearby pictures become candidates: every other picture
				// within 15 units, measured with Y and Z swapped so height is the Vector3's Y.
				if (arrNeighbourIdx.V1 == -1 || arrNeighbourIdx.V2 == -1)
				{
					Vector3 pos_pic = new Vector3((float)pic.PositionX, (float)pic.PositionZ, (float)pic.PositionY);
					foreach (PictureMeta pic2 in _Pictures)
					{
						if (pic2 == pic) continue;
						float len;
						Vector3 pos_pic2 = new Vector3((float)pic2.PositionX, (float)pic2.PositionZ, (float)pic2.PositionY);
						Vector3 diff = pos_pic2 - pos_pic;
						len = diff.Length();
						if (len > 15.0f) continue;
						distances.Add(new TaggedObject<float, PictureMeta>(len, pic2));
					}
					// The fallback loops further down take the first entries of this sorted list.
					distances.Sort();
					Matrix matTmp;
					Vector3 dirTmp;
					// The picture's direction, its rotated X axis, decides on which side a
					// candidate lies.
					GetWorldMatrix(pic, Vector3.Zero, out matTmp, out dirTmp);
					dirTmp.Normalize();
					foreach (TaggedObject<float, PictureMeta> t in distances)
					{
						PictureMeta pic2 = t.Tag;
						Vector3 pos_pic2 = new Vector3((float)pic2.PositionX, (float)pic2.PositionZ, (float)pic2.PositionY);
						Vector3 diff = pos_pic2 - pos_pic;
						diff.Normalize();
						// A candidate more than 90 degrees from the direction counts as behind and
						// can fill the next slot; one within 90 degrees can fill the previous
						// slot. Each slot takes the first suitable candidate, and the loop stops
						// once both are set.
						bool bBehind = Math.Abs((float)Math.Acos(Vector3.Dot(dirTmp, diff))) > (float)(Math.PI / 2.0);

						if (arrNeighbourIdx.V2 == -1 && bBehind)
						{
							arrNeighbourIdx.V2 = old_New[pic2.FileName].Index;
						}
						else if (arrNeighbourIdx.V1 == -1 && !bBehind)
						{
							arrNeighbourIdx.V1 = old_New[pic2.FileName].Index;
						}
						if (arrNeighbourIdx.V1 != -1 && arrNeighbourIdx.V2 != -1)
						{
							break;
						}
					}
				}

				// A picture may not have the same neighbour on both sides; if both slots point to
				// one picture, the previous slot is cleared.
				if (arrNeighbourIdx.V1 != -1 && arrNeighbourIdx.V1 == arrNeighbourIdx.V2)
				{
					arrNeighbourIdx.V1 = -1;
				}


				// Fallback for a still-empty slot, trying only the first candidate that is not
				// already the other neighbour. It is taken only when it lies on another route or
				// more than 10 indices away; otherwise the slot stays -1.
				if (arrNeighbourIdx.V2 == -1)
				{
					foreach (TaggedObject<float, PictureMeta> t in distances)
					{
						if (t.Tag.Index != arrNeighbourIdx.V1)
						{
							if (pic.RouteNr != t.Tag.RouteNr || Math.Abs(t.Tag.Index - pic.Index) > 10)
							{
								arrNeighbourIdx.V2 = t.Tag.Index;
							}
							break;
						}
					}
				}
				if (arrNeighbourIdx.V1 == -1)
				{
					foreach (TaggedObject<float, PictureMeta> t in distances)
					{
						if (t.Tag.Index != arrNeighbourIdx.V2)
						{
							if (pic.RouteNr != t.Tag.RouteNr || Math.Abs(t.Tag.Index - pic.Index) > 10)
							{
								arrNeighbourIdx.V1 = t.Tag.Index;
							}
							break;
						}
					}
				}
				// Links are collected first and applied in a separate pass, so every lookup above
				// still sees the links as they were before this call.
				neighbours.Add(pic.FileName, arrNeighbourIdx);
			}
			foreach (PictureMeta pic in _Pictures)
			{
				Pair<int> arrNeighbourIdx;
				neighbours.TryGetValue(pic.FileName, out arrNeighbourIdx);
				// Indices refer to the renumbered array, so they index _Pictures directly.
				PictureMeta prev = arrNeighbourIdx.V1 != -1 ? _Pictures[arrNeighbourIdx.V1] : null;
				PictureMeta next = arrNeighbourIdx.V2 != -1 ? _Pictures[arrNeighbourIdx.V2] : null;
				pic.SetNeighbour(prev, next);
			}
		}

		/// <summary>
		/// Sets Velocity for every picture with a non-negative Timestamp from up to three steps
		/// backwards and three forwards along the neighbour links. Distances and time differences
		/// of all counted steps are summed and divided. A step of 100 units or more is left out of
		/// both sums, but the walk still continues past it. Example: six steps of 5 units, each 1
		/// second apart, give 30 / 6 = 5 per second, times 3.6 = 18. Pictures with a negative
		/// Timestamp keep their old Velocity.
		/// </summary>
		public void CalcPanoramaSpeed()
		{
			foreach (PictureMeta pic in _Pictures)
			{
				float fVelo = 0;
				if (pic.Timestamp >= 0)
				{
					var date = pic.Date;
					// Unlike the neighbour searches, X, Y and Z stay in order here; lengths come
					// out the same either way.
					var pos = new Vector3((float)pic.PositionX, (float)pic.PositionY, (float)pic.PositionZ);
					double dDistance = 0;
					double dSeconds = 0;

					#region get distance and time difference for the next 3 and the last 3 pano positions
					var p1 = pic.PrevNeighbour;
					PictureMeta p2 = null;
					PictureMeta p3 = null;
					if(p1 != null)
					{
						var diff = pos - (new Vector3((float)p1.PositionX, (float)p1.PositionY, (float)p1.PositionZ));
						if (diff.Length() < 100)
						{
							dDistance += diff.Length();
							dSeconds += (date - p1.Date).TotalSeconds;
						}
						p2 = p1.PrevNeighbour;
					}
					if (p2 != null)
					{
						var diff = (new Vector3((float)p1.PositionX, (float)p1.PositionY, (float)p1.PositionZ)) - (new Vector3((float)p2.PositionX, (float)p2.PositionY, (float)p2.PositionZ));
						if (diff.Length() < 100)
						{
							dDistance += diff.Length();
							dSeconds += (p1.Date - p2.Date).TotalSeconds;
						}
						p3 = p2.PrevNeighbour;
					}
					if (p3 != null)
					{
						var diff = (new Vector3((float)p2.PositionX, (float)p2.PositionY, (float)p2.PositionZ)) - (new Vector3((float)p3.PositionX, (float)p3.PositionY, (float)p3.PositionZ));
						if (diff.Length() < 100)
						{
							dDistance += diff.Length();
							dSeconds += (p2.Date - p3.Date).TotalSeconds;
						}
					}
					var n1 = pic.NextNeighbour;
					PictureMeta n2 = null;
					PictureMeta n3 = null;
					if (n1 != null)
					{						
						var diff = pos - (new Vector3((float)n1.PositionX, (float)n1.PositionY, (float)n1.PositionZ));
						if (diff.Length() < 100)
						{
							dDistance += diff.Length();
							dSeconds += (n1.Date - date).TotalSeconds;
						}
						n2 = n1.NextNeighbour;
					}
					if (n2 != null)
					{
						var diff = (new Vector3((float)n1.PositionX, (float)n1.PositionY, (float)n1.PositionZ)) - (new Vector3((float)n2.PositionX, (float)n2.PositionY, (float)n2.PositionZ));
						if (diff.Length() < 100)
						{
							dDistance += diff.Length();
							dSeconds += (n2.Date - n1.Date).TotalSeconds;
						}
						n3 = n2.NextNeighbour;
					}
					if (n3 != null)
					{
						var diff = (new Vector3((float)n2.PositionX, (float)n2.PositionY, (float)n2.PositionZ)) - (new Vector3((float)n3.PositionX, (float)n3.PositionY, (float)n3.PositionZ));
						if (diff.Length() < 100)
						{
							dDistance += diff.Length();
							dSeconds += (n3.Date - n2.Date).TotalSeconds;
						}
					}
					#endregion

					// Without a positive summed distance and time, e.g. no neighbours or all steps
					// too long, the speed written is 0.
					if (dDistance > 0 && dSeconds > 0)
					{
						fVelo = (float)(dDistance / dSeconds);
						fVelo *= 3.6f; // km / hour
					}

					pic.Velocity = fVelo;
				}
			}
		}

		/// <summary>
		/// Writes the metadata in the given layout, or in SAVE_VERSION when none is given. It first
		/// creates the target folder, assigns timestamps to pictures whose Timestamp is negative,
		/// gives VariantNames a slot for every route, and recomputes all speeds. The default layout
		/// 1.5 is written as 1.6 for the Type3 sphere so Yaw2 is kept. Any unmatched version throws
		/// NotImplementedException, but only after those preparations have already changed the
		/// object.
		/// </summary>
		public void Save(string file, float? saveVersion = null)
		{
			if (!Directory.Exists(Path.GetDirectoryName(file))) Directory.CreateDirectory(Path.GetDirectoryName(file));

			PanoramaMetadataTimestampProvider stampProvider = null;

			// The latest valid timestamp and the list of pictures lacking one decide how missing
			// timestamps are generated below.
			int latestValidTimestamp = int.MinValue;
			var invalidTimestampPictures = new List<PictureMeta>();
			foreach (PictureMeta pic in _Pictures)
			{
				if (pic.Timestamp >= 0)
				{
					latestValidTimestamp = Math.Max(latestValidTimestamp, pic.Timestamp);
				}
				else
				{
					invalidTimestampPictures.Add(pic);
				}
			}

			if ((UseRoutes || (saveVersion ?? SAVE_VERSION) >= DEFAULT_SAVE_VERSION) && VariantNames == null) VariantNames = new string[0];
			int minTimestamp = int.MaxValue;
			int maxTimestamp = int.MinValue;
			foreach (var pic in _Pictures)
			{
				if(pic.Timestamp < 0)
				{
					// The provider is created on the first picture lacking a timestamp. If no
					// picture has a valid one, it covers all pictures and is given 0, and
					// _Pictures is replaced by its date-sorted order and renumbered. Otherwise it
					// covers only the pictures lacking a timestamp and is given the latest valid
					// one.
					if (stampProvider == null)
					{
						if (latestValidTimestamp == int.MinValue)
						{
							stampProvider = new PanoramaMetadataTimestampProvider(_Pictures, 0);
							// The foreach keeps iterating over the array it started with, whose
							// picture objects are the same; only their order in _Pictures changes.
							// Neighbour links are object references, so the layouts write the new
							// indices.
							_Pictures = stampProvider.PicturesSortedByDate;
							for (int i = 0; i < _Pictures.Length; i++)
								  _Pictures[i].SetNewIndex(i);
						}
						else
							stampProvider = new PanoramaMetadataTimestampProvider(invalidTimestampPictures, latestValidTimestamp);
					}

					pic.Timestamp = stampProvider.GetTimeStamp(pic.Date);

					minTimestamp = Math.Min(minTimestamp, pic.Timestamp);
					maxTimestamp = Math.Max(maxTimestamp, pic.Timestamp);
				}

				// Grows VariantNames one empty slot at a time until RouteNr is a valid index;
				// RouteNr 3 with one stored name yields four entries.
				while ((UseRoutes || (saveVersion ?? SAVE_VERSION) >= DEFAULT_SAVE_VERSION) && pic.RouteNr >= VariantNames.Length)
				{
					VariantNames = VariantNames.Concat(new string[1]).ToArray();
				}
			}

			// Speeds are computed after the timestamps are filled, since only pictures with a
			// non-negative Timestamp get one.
			CalcPanoramaSpeed();

			if (VariantNames != null)
			{
				for(int i = 0; i < VariantNames.Length; i++)
				{
					// Null slots added by the growing step become empty strings, because Save_1_5
					// and Save_1_6 write each name's Length.
					if (string.IsNullOrWhiteSpace(VariantNames[i])) VariantNames[i] = "";
				}
			}

			float fSaveVersion = saveVersion.HasValue ? saveVersion.Value : SAVE_VERSION;

			// Exact float comparison works because a header such as "PANPOS1.4" parses to the same
			// float as the literal 1.4f.
			if (fSaveVersion == 1.0f) Save_1_0(file);
			else if (fSaveVersion == 1.1f) Save_1_1(file);
			else if (fSaveVersion == 1.2f) Save_1_2(file);
			else if (fSaveVersion == 1.3f) Save_1_3(file);
			else if (fSaveVersion == 1.4f) Save_1_4(file);
			else if (fSaveVersion == DEFAULT_SAVE_VERSION)
			{
                if (this._SphereType != SphereType.Type3)
				    Save_1_5(file);
                else
                    Save_1_6(file);				
			}
			else if (fSaveVersion == 1.6f) Save_1_6(file);
			else throw new NotImplementedException();
		}

		/// <summary>
		/// Oldest layout: magic, sphere type and picture count, then per picture the file name,
		/// position as doubles and angles as floats. It holds no dates, SRID or neighbour links, so
		/// pictures loaded from it come back without links.
		/// </summary>
		public void Save_1_0(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				// Char arrays go out as raw ASCII bytes without a length prefix; Write(string)
				// adds the 7-bit length prefix that ReadStringImpl reads back.
				BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
				{
					writer.Write(PanoramaMetaData.MagicNumber1_0.ToCharArray());
					writer.Write(System.Convert.ToInt32(_SphereType));
					_PictureCount = (uint)_Pictures.Length;

					writer.Write(_PictureCount);

					foreach (PictureMeta pic in _Pictures)
					{
						// Backslashes in file names are stored as forward slashes.
						writer.Write(pic.FileName.Replace('\\', '/'));
						writer.Write(pic.PositionX);
						writer.Write(pic.PositionY);
						writer.Write(pic.PositionZ);

						// The shared offsets are added into the stored angles and not stored
						// themselves; a newly loaded object gets the summed angles and zero
						// offsets.
						writer.Write(pic.Yaw + YawOffset);
						writer.Write(pic.Pitch + PitchOffset);
						writer.Write(pic.Roll + RollOffset);
					}

					writer.Flush();
				}

			}
		}
		/// <summary>
		/// Adds SRID, camera height and trajectory length to the header, and a date plus the
		/// previous and next indices to each picture.
		/// </summary>
		public void Save_1_1(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
				{
					writer.Write(PanoramaMetaData.MagicNumber1_1.ToCharArray());
					writer.Write(System.Convert.ToInt32(_SphereType));
					writer.Write(this.SRID);
					writer.Write(this.CameraHeightAboveGround);
					writer.Write(this.TrajectoryLength);
					_PictureCount = (uint)_Pictures.Length;

					writer.Write(_PictureCount);

					foreach (PictureMeta pic in _Pictures)
					{
						// Date as a 32-bit value from UnixTime32FromDateTime; Load turns it back
						// with DateTimeFromUnixTime.
						writer.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
						writer.Write(pic.FileName.Replace('\\', '/'));
						writer.Write(pic.PositionX);
						writer.Write(pic.PositionY);
						writer.Write(pic.PositionZ);

						writer.Write(pic.Yaw + YawOffset);
						writer.Write(pic.Pitch + PitchOffset);
						writer.Write(pic.Roll + RollOffset);

						// Links are stored as indices into the same array, -1 for none; they point
						// to the right pictures only while Index matches array position.
						var iPrevNeighbour = pic.PrevNeighbour != null ? pic.PrevNeighbour.Index : -1;
						var iNextNeighbour = pic.NextNeighbour != null ? pic.NextNeighbour.Index : -1;

						writer.Write(iPrevNeighbour);
						writer.Write(iNextNeighbour);
					}

					writer.Flush();
				}
			}
		}
		/// <summary>
		/// Byte for byte the same as 1.1 apart from the header.
		/// </summary>
		public void Save_1_2(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
				{
					writer.Write(PanoramaMetaData.MagicNumber1_2.ToCharArray());
					writer.Write(System.Convert.ToInt32(_SphereType));
					writer.Write(this.SRID);
					writer.Write(this.CameraHeightAboveGround);
					writer.Write(this.TrajectoryLength);
					_PictureCount = (uint)_Pictures.Length;

					writer.Write(_PictureCount);

					foreach (PictureMeta pic in _Pictures)
					{
						writer.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
						writer.Write(pic.FileName.Replace('\\', '/'));
						writer.Write(pic.PositionX);
						writer.Write(pic.PositionY);
						writer.Write(pic.PositionZ);

						writer.Write(pic.Yaw + YawOffset);
						writer.Write(pic.Pitch + PitchOffset);
						writer.Write(pic.Roll + RollOffset);

                        var iPrevNeighbour = pic.PrevNeighbour != null ? pic.PrevNeighbour.Index : -1;
						var iNextNeighbour = pic.NextNeighbour != null ? pic.NextNeighbour.Index : -1;

						writer.Write(iPrevNeighbour);
						writer.Write(iNextNeighbour);
					}

					writer.Flush();
				}
			}
		}
		/// <summary>
		/// Like 1.2, with image width, tile size and zoom levels inserted before SRID.
		/// </summary>
		public void Save_1_3(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
				{
					writer.Write(PanoramaMetaData.MagicNumber1_3.ToCharArray());
					writer.Write(System.Convert.ToInt32(_SphereType));

					writer.Write(System.Convert.ToInt32(this.OriginalWidth));
					writer.Write(System.Convert.ToInt32(this.TileSize));
					writer.Write(System.Convert.ToInt32(this.ZoomLevels));
					writer.Write(this.SRID);
					writer.Write(this.CameraHeightAboveGround);
					writer.Write(this.TrajectoryLength);
					_PictureCount = (uint)_Pictures.Length;

					writer.Write(_PictureCount);

					foreach (PictureMeta pic in _Pictures)
					{
						writer.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
						writer.Write(pic.FileName.Replace('\\', '/'));
						writer.Write(pic.PositionX);
						writer.Write(pic.PositionY);
						writer.Write(pic.PositionZ);

						writer.Write(pic.Yaw + YawOffset);
						writer.Write(pic.Pitch + PitchOffset);
						writer.Write(pic.Roll + RollOffset);

                        var iPrevNeighbour = pic.PrevNeighbour != null ? pic.PrevNeighbour.Index : -1;
						var iNextNeighbour = pic.NextNeighbour != null ? pic.NextNeighbour.Index : -1;

						writer.Write(iPrevNeighbour);
						writer.Write(iNextNeighbour);
					}

					writer.Flush();
				}
			}
		}
		/// <summary>
		/// Like 1.3, with each picture's Timestamp and RouteNr stored right after its file name.
		/// </summary>
		public void Save_1_4(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
				{
					writer.Write(PanoramaMetaData.MagicNumber1_4.ToCharArray());
					writer.Write(System.Convert.ToInt32(_SphereType));

					writer.Write(System.Convert.ToInt32(this.OriginalWidth));
					writer.Write(System.Convert.ToInt32(this.TileSize));
					writer.Write(System.Convert.ToInt32(this.ZoomLevels));
					writer.Write(this.SRID);
					writer.Write(this.CameraHeightAboveGround);
					writer.Write(this.TrajectoryLength);
					_PictureCount = (uint)_Pictures.Length;

					writer.Write(_PictureCount);

					foreach (PictureMeta pic in _Pictures)
					{
						writer.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
						writer.Write(pic.FileName.Replace('\\', '/'));
						writer.Write(pic.Timestamp);
						writer.Write(pic.RouteNr);
						
						writer.Write(pic.PositionX);
						writer.Write(pic.PositionY);
						writer.Write(pic.PositionZ);

						writer.Write(pic.Yaw + YawOffset);
						writer.Write(pic.Pitch + PitchOffset);
						writer.Write(pic.Roll + RollOffset);

                        var iPrevNeighbour = pic.PrevNeighbour != null ? pic.PrevNeighbour.Index : -1;
						var iNextNeighbour = pic.NextNeighbour != null ? pic.NextNeighbour.Index : -1;

						writer.Write(iPrevNeighbour);
						writer.Write(iNextNeighbour);
					}

					writer.Flush();
				}
			}
		}
		/// <summary>
		/// Like 1.4, with a table of route names before the picture count. VariantNames must be
		/// non-null and hold no null entries, which Save ensures before calling.
		/// </summary>
		public void Save_1_5(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
				{
					writer.Write(PanoramaMetaData.MagicNumber1_5.ToCharArray());
					writer.Write(System.Convert.ToInt32(_SphereType));

					writer.Write(System.Convert.ToInt32(this.OriginalWidth));
					writer.Write(System.Convert.ToInt32(this.TileSize));
					writer.Write(System.Convert.ToInt32(this.ZoomLevels));
					writer.Write(this.SRID);
					writer.Write(this.CameraHeightAboveGround);
					writer.Write(this.TrajectoryLength);
					
					writer.Write(VariantNames.Length);
					foreach(var variant in VariantNames)
					{
						// Each name is an Int32 length followed by its raw characters, not the
						// 7-bit prefixed string format used for file names; Load reads it back the
						// same way.
						writer.Write(variant.Length);
						writer.Write(variant.ToCharArray());
					}

					_PictureCount = (uint)_Pictures.Length;

					writer.Write(_PictureCount);

					foreach (PictureMeta pic in _Pictures)
					{
						writer.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
						writer.Write(pic.FileName.Replace('\\', '/'));
						writer.Write(pic.Timestamp);
						writer.Write(pic.RouteNr);

						writer.Write(pic.PositionX);
						writer.Write(pic.PositionY);
						writer.Write(pic.PositionZ);

						writer.Write(pic.Yaw + YawOffset);
						writer.Write(pic.Pitch + PitchOffset);
						writer.Write(pic.Roll + RollOffset);

                        var iPrevNeighbour = pic.PrevNeighbour != null ? pic.PrevNeighbour.Index : -1;                        
                        var iNextNeighbour = pic.NextNeighbour != null ? pic.NextNeighbour.Index : -1;

						writer.Write(iPrevNeighbour);
						writer.Write(iNextNeighbour);
					}

					writer.Flush();
				}
			}
		}
        /// <summary>
        /// Like 1.5, with a second yaw stored after each picture's roll.
        /// </summary>
        public void Save_1_6(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                BinaryWriter writer = new BinaryWriter(fs, Encoding.ASCII);
                {
                    writer.Write(PanoramaMetaData.MagicNumber1_6.ToCharArray());
                    writer.Write(System.Convert.ToInt32(_SphereType));

                    writer.Write(System.Convert.ToInt32(this.OriginalWidth));
                    writer.Write(System.Convert.ToInt32(this.TileSize));
                    writer.Write(System.Convert.ToInt32(this.ZoomLevels));
                    writer.Write(this.SRID);
                    writer.Write(this.CameraHeightAboveGround);
                    writer.Write(this.TrajectoryLength);

                    writer.Write(VariantNames.Length);
                    foreach (var variant in VariantNames)
                    {
                        writer.Write(variant.Length);
                        writer.Write(variant.ToCharArray());
                    }

                    _PictureCount = (uint)_Pictures.Length;

                    writer.Write(_PictureCount);

                    foreach (PictureMeta pic in _Pictures)
                    {
                        writer.Write(Shared.Core.CoreTools.UnixTime32FromDateTime(pic.Date));
                        writer.Write(pic.FileName.Replace('\\', '/'));
                        writer.Write(pic.Timestamp);
                        writer.Write(pic.RouteNr);

                        writer.Write(pic.PositionX);
                        writer.Write(pic.PositionY);
                        writer.Write(pic.PositionZ);

                        writer.Write(pic.Yaw + YawOffset);
                        writer.Write(pic.Pitch + PitchOffset);
                        writer.Write(pic.Roll + RollOffset);
                        // Yaw2 is written as is, without YawOffset.
                        writer.Write(pic.Yaw2);

                        var iPrevNeighbour = pic.PrevNeighbour != null ? pic.PrevNeighbour.Index : -1;
                        var iNextNeighbour = pic.NextNeighbour != null ? pic.NextNeighbour.Index : -1;

                        writer.Write(iPrevNeighbour);
                        writer.Write(iNextNeighbour);
                    }

                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// Writes one space-separated line per picture with index, route, timestamp, file name,
        /// position and angles, in the invariant culture; angles are written without the offsets.
        /// </summary>
        public void SaveAsText(StreamWriter writer)
		{
			foreach (PictureMeta pic in _Pictures)
			{
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, @"{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", pic.Index, pic.RouteNr, pic.Timestamp, pic.FileName, pic.PositionX, pic.PositionY, pic.PositionZ,
					pic.Yaw, pic.Pitch, pic.Roll));
			}
		}

		/// <summary>
		/// Reads a string written by BinaryWriter.Write(string): a 7-bit encoded length, then that
		/// many chars. With the reader's ASCII encoding, bytes and chars have the same count.
		/// </summary>
		public string ReadStringImpl(BinaryReader r)
		{
			int length = Read7BitEncodedInt(r);
			return new String(r.ReadChars(length));
		}
		/// <summary>
		/// Decodes a variable-length integer: seven bits per byte, lowest group first, with the top
		/// bit marking that another byte follows. Bytes 0x96 0x01 give 0x16 + (1 &lt;&lt; 7) = 150.
		/// A sixth byte throws FormatException.
		/// </summary>
		private int Read7BitEncodedInt(BinaryReader r)
		{
			int count = 0;
			int shift = 0;
			byte b;
			do
			{
				if (shift == 5 * 7)
					throw new FormatException(@"Format_Bad7BitInt32");

				// ReadByte handles end of stream cases for us.
				b = r.ReadByte();
				count |= (b & 0x7F) << shift;
				shift += 7;
			} while ((b & 0x80) != 0);
			return count;
		}

		/// <summary>
		/// Reads any layout from PANPOS1.0 to 1.6, replacing the header values and all pictures. A
		/// directory may be passed; Images.panopos and then Images.panometa are looked for in it,
		/// the latter winning if both exist. Neighbour links are read as indices and resolved only
		/// after all pictures exist. An unknown header throws.
		/// </summary>
		public void Load(string file)
		{
			if (!CoreTools.IsFile(file))
			{
				if (File.Exists(System.IO.Path.Combine(file, @"Images.panopos")))
					file = System.IO.Path.Combine(new string[] { System.IO.Path.Combine(file, @"Images.panopos") });
				if (File.Exists(Path.Combine(file, @"Images.panometa")))
					file = System.IO.Path.Combine(new string[] { System.IO.Path.Combine(file, @"Images.panometa") });
			}
			if (string.IsNullOrEmpty(file))
				throw new System.IO.FileNotFoundException("File required to load panorama trajectory");

            var mapTimestampDict = new Dictionary<string, Pair<DateTime, TimeSpan>>();
			using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				BinaryReader reader = new BinaryReader(fs, Encoding.ASCII);
				{
					// All headers have the same length, so reading MagicNumber1_0.Length
					// characters covers every version.
					char[] chars = reader.ReadChars(PanoramaMetaData.MagicNumber1_0.Length);
					LoadedMagicNumber = new string(chars);
					// Keeps the loaded version so Save without a version argument writes the same
					// layout back.
					SAVE_VERSION = float.Parse(LoadedMagicNumber.Replace(@"PANPOS", ""), CultureInfo.InvariantCulture);

					string strPreFix = LoadedMagicNumber;
					switch (strPreFix)
					{
						case MagicNumber1_0:
							{
								_SphereType = (SphereType)reader.ReadInt32();
								_PictureCount = reader.ReadUInt32();
								_Pictures = new PictureMeta[_PictureCount];
								for (int i = 0; i < _PictureCount; i++)
								{
									PictureMeta pic = new PictureMeta(i);
									pic.FileName = ReadStringImpl(reader);
									pic.PositionX = reader.ReadDouble();
									pic.PositionY = reader.ReadDouble();
									pic.PositionZ = reader.ReadDouble();

									pic.Yaw = reader.ReadSingle();
									pic.Pitch = reader.ReadSingle();
									pic.Roll = reader.ReadSingle();

									Pair<DateTime, TimeSpan> dateTimePair;
									if (mapTimestampDict.TryGetValue(pic.FileName, out dateTimePair))
									{
										pic.Date = (dateTimePair.V1 + dateTimePair.V2);
									}

									// Layouts before 1.4 store no route number, so it is taken
									// from the first number GetDecimals finds in the directory
									// part of the file name. It stays at its default when there is
									// none.
									string splits = System.IO.Path.GetDirectoryName(pic.FileName);
									if (!string.IsNullOrEmpty(splits))
									{
										decimal[] values2 = null;
										Shared.Core.CoreTools.GetDecimals(splits, ref values2);
										if (values2.Length > 0)
										{
											pic.RouteNr = (int)values2[0];
										}
									}
									_Pictures[i] = pic;
								}
							}
							break;
						case MagicNumber1_1:
							{
								_SphereType = (SphereType)reader.ReadInt32();
								SRID = reader.ReadInt32();
								CameraHeightAboveGround = reader.ReadSingle();
                                TrajectoryLength = reader.ReadSingle();
								_PictureCount = reader.ReadUInt32();
								_Pictures = new PictureMeta[_PictureCount];
								Pair<int>[] neighbours = new Pair<int>[_PictureCount];
								for (int i = 0; i < _PictureCount; i++)
								{
									PictureMeta pic = new PictureMeta(i);
									pic.Date = Shared.Core.CoreTools.DateTimeFromUnixTime(reader.ReadInt32());
									pic.FileName = ReadStringImpl(reader);
									pic.PositionX = reader.ReadDouble();
									pic.PositionY = reader.ReadDouble();
									pic.PositionZ = reader.ReadDouble();

									pic.Yaw = reader.ReadSingle();
									pic.Pitch = reader.ReadSingle();
									pic.Roll = reader.ReadSingle();

									// Indices are kept aside and resolved after the loop, because
									// a link may point to a picture not yet read.
									neighbours[i] = new Pair<int>(reader.ReadInt32(), reader.ReadInt32());

									string splits = System.IO.Path.GetDirectoryName(pic.FileName);
									if (!string.IsNullOrEmpty(splits))
									{
										decimal[] values2 = null;
										Shared.Core.CoreTools.GetDecimals(splits, ref values2);
										if (values2.Length > 0)
										{
											pic.RouteNr = (int)values2[0];
										}
									}

									_Pictures[i] = pic;
								}
								for (int i = 0; i < _PictureCount; i++)
								{
									var indices = neighbours[i];
									// -1 means no neighbour; any other value must be a valid array
									// position.
									PictureMeta prev = indices.V1 != -1 ? _Pictures[indices.V1] : null;
									PictureMeta next = indices.V2 != -1 ? _Pictures[indices.V2] : null;
									_Pictures[i].SetNeighbour(prev, next);
								}
							}
							break;
						case MagicNumber1_2:
							{
								_SphereType = (SphereType)reader.ReadInt32();
								SRID = reader.ReadInt32();
								CameraHeightAboveGround = reader.ReadSingle();
                                TrajectoryLength = reader.ReadSingle();
								_PictureCount = reader.ReadUInt32();
								_Pictures = new PictureMeta[_PictureCount];
								Pair<int>[] neighbours = new Pair<int>[_PictureCount];
								for (int i = 0; i < _PictureCount; i++)
								{
									PictureMeta pic = new PictureMeta(i);
									pic.Date = Shared.Core.CoreTools.DateTimeFromUnixTime(reader.ReadInt32());
									pic.FileName = ReadStringImpl(reader);
									pic.PositionX = reader.ReadDouble();
									pic.PositionY = reader.ReadDouble();
									pic.PositionZ = reader.ReadDouble();

									pic.Yaw = reader.ReadSingle();
									pic.Pitch = reader.ReadSingle();
									pic.Roll = reader.ReadSingle();

									neighbours[i] = new Pair<int>(reader.ReadInt32(), reader.ReadInt32());

									string splits = System.IO.Path.GetDirectoryName(pic.FileName);
									if (!string.IsNullOrEmpty(splits))
									{
										decimal[] values2 = null;
										Shared.Core.CoreTools.GetDecimals(splits, ref values2);
										if (values2.Length > 0)
										{
											pic.RouteNr = (int)values2[0];
										}
									}
									_Pictures[i] = pic;
								}
								for (int i = 0; i < _PictureCount; i++)
								{
									var indices = neighbours[i];
									PictureMeta prev = indices.V1 != -1 ? _Pictures[indices.V1] : null;
									PictureMeta next = indices.V2 != -1 ? _Pictures[indices.V2] : null;
									_Pictures[i].SetNeighbour(prev, next);
								}
							}
							break;
						case MagicNumber1_3:
							{
								_SphereType = (SphereType)reader.ReadInt32();
								OriginalWidth = reader.ReadInt32();
								TileSize = reader.ReadInt32();
								ZoomLevels = reader.ReadInt32();
								SRID = reader.ReadInt32();
								CameraHeightAboveGround = reader.ReadSingle();
                                TrajectoryLength = reader.ReadSingle();
								_PictureCount = reader.ReadUInt32();
								_Pictures = new PictureMeta[_PictureCount];
								Pair<int>[] neighbours = new Pair<int>[_PictureCount];
								for (int i = 0; i < _PictureCount; i++)
								{
									PictureMeta pic = new PictureMeta(i);
									pic.Date = Shared.Core.CoreTools.DateTimeFromUnixTime(reader.ReadInt32());
									pic.FileName = ReadStringImpl(reader);
									pic.PositionX = reader.ReadDouble();
									pic.PositionY = reader.ReadDouble();
									pic.PositionZ = reader.ReadDouble();

									pic.Yaw = reader.ReadSingle();
									pic.Pitch = reader.ReadSingle();
									pic.Roll = reader.ReadSingle();

									neighbours[i] = new Pair<int>(reader.ReadInt32(), reader.ReadInt32());

									string splits = System.IO.Path.GetDirectoryName(pic.FileName);
									if (!string.IsNullOrEmpty(splits))
									{
										decimal[] values2 = null;
										Shared.Core.CoreTools.GetDecimals(splits, ref values2);
										if (values2.Length > 0)
										{
											pic.RouteNr = (int)values2[0];
										}
									}
									_Pictures[i] = pic;
								}
								for (int i = 0; i < _PictureCount; i++)
								{
									var indices = neighbours[i];
									PictureMeta prev = indices.V1 != -1 ? _Pictures[indices.V1] : null;
									PictureMeta next = indices.V2 != -1 ? _Pictures[indices.V2] : null;
									_Pictures[i].SetNeighbour(prev, next);
								}
							}
							break;
						case MagicNumber1_4:
							{
								_SphereType = (SphereType)reader.ReadInt32();
								OriginalWidth = reader.ReadInt32();
								TileSize = reader.ReadInt32();
								ZoomLevels = reader.ReadInt32();
								SRID = reader.ReadInt32();
								CameraHeightAboveGround = reader.ReadSingle();
                                TrajectoryLength = reader.ReadSingle();
								_PictureCount = reader.ReadUInt32();
								_Pictures = new PictureMeta[_PictureCount];
								Pair<int>[] neighbours = new Pair<int>[_PictureCount];
								for (int i = 0; i < _PictureCount; i++)
								{
									PictureMeta pic = new PictureMeta(i);
									pic.Date = Shared.Core.CoreTools.DateTimeFromUnixTime(reader.ReadInt32());
									pic.FileName = ReadStringImpl(reader);
									pic.Timestamp = reader.ReadInt32();
									// From 1.4 on the route number is stored, so the
									// directory-name parsing is not done.
									pic.RouteNr = reader.ReadInt32();
									pic.PositionX = reader.ReadDouble();
									pic.PositionY = reader.ReadDouble();
									pic.PositionZ = reader.ReadDouble();

									pic.Yaw = reader.ReadSingle();
									pic.Pitch = reader.ReadSingle();
									pic.Roll = reader.ReadSingle();

									neighbours[i] = new Pair<int>(reader.ReadInt32(), reader.ReadInt32());

									_Pictures[i] = pic;
								}
								for (int i = 0; i < _PictureCount; i++)
								{
									var indices = neighbours[i];
									PictureMeta prev = indices.V1 != -1 ? _Pictures[indices.V1] : null;
									PictureMeta next = indices.V2 != -1 ? _Pictures[indices.V2] : null;
									_Pictures[i].SetNeighbour(prev, next);
								}
							}
							break;
						case MagicNumber1_5:
						case MagicNumber1_6:
							{
								_SphereType = (SphereType)reader.ReadInt32();
								OriginalWidth = reader.ReadInt32();
								TileSize = reader.ReadInt32();
								ZoomLevels = reader.ReadInt32();
								SRID = reader.ReadInt32();
								CameraHeightAboveGround = reader.ReadSingle();
                                TrajectoryLength = reader.ReadSingle();

								// Route-name table: an Int32 count, then per name an Int32 length
								// and raw chars, as Save_1_5 writes it.
								int variantCount = reader.ReadInt32();
								VariantNames = new string[variantCount];
								for(int i = 0; i < variantCount; i++)
								{
									int nameLength = reader.ReadInt32();
									var str = new string(reader.ReadChars(nameLength));
									VariantNames[i] = str;
								}

								_PictureCount = reader.ReadUInt32();
								_Pictures = new PictureMeta[_PictureCount];
								Pair<int>[] neighbours = new Pair<int>[_PictureCount];
								for (int i = 0; i < _PictureCount; i++)
								{
									PictureMeta pic = new PictureMeta(i);
									pic.Date = Shared.Core.CoreTools.DateTimeFromUnixTime(reader.ReadInt32());
									pic.FileName = ReadStringImpl(reader);
									pic.Timestamp = reader.ReadInt32();
									pic.RouteNr = reader.ReadInt32();
									pic.PositionX = reader.ReadDouble();
									pic.PositionY = reader.ReadDouble();
									pic.PositionZ = reader.ReadDouble();

									pic.Yaw = reader.ReadSingle();
									pic.Pitch = reader.ReadSingle();
									pic.Roll = reader.ReadSingle();

                                    // Both layouts share this reader; only 1.6 has the extra
                                    // float.
                                    if (strPreFix == PanoramaMetaData.MagicNumber1_6)
                                        pic.Yaw2 = reader.ReadSingle();

									neighbours[i] = new Pair<int>(reader.ReadInt32(), reader.ReadInt32());

									_Pictures[i] = pic;
								}
								for (int i = 0; i < _PictureCount; i++)
								{
									var indices = neighbours[i];
									PictureMeta prev = null;
									PictureMeta next = null;
									// Indices beyond the array are tolerated here and simply give
									// no neighbour.
									if (_Pictures.Length > indices.V1) prev = indices.V1 != -1 ? _Pictures[indices.V1] : null;
									if (_Pictures.Length > indices.V2) next = indices.V2 != -1 ? _Pictures[indices.V2] : null;
									_Pictures[i].SetNeighbour(prev, next);
								}
							}
							break;
						default:
							throw new Exception(@"Formate is not supported: " + LoadedMagicNumber);
					}
					// Set last, after the whole body has been parsed.
					MagicNumber = float.Parse(LoadedMagicNumber.Replace(@"PANPOS", ""), CultureInfo.InvariantCulture);
				}
			}
		}
		#endregion

		#region Spheres (1.2)
		/// <summary>
		/// Builds the sphere with 100 stacks and 200 slices.
		/// </summary>
		public void GetPanoramaSphere(int iTextureHeight, int iTextureWidth, int iMaxTextureHeight, int iMaxTextureWidth, double fRadius, out VertexPositionNormalTexture[] arrVertices, out ushort[] arrIndices, out PanoramaSphereDrawIndexedPrimitivesParam[] arrDrawParams)
		{
			GetPanoramaSphere(iTextureHeight, iTextureWidth, iMaxTextureHeight, iMaxTextureWidth, fRadius, 100, 200, out arrVertices, out arrIndices, out arrDrawParams);
		}
		/// <summary>
		/// All sphere types are built by CreateSphereType_1; the switch has only a default branch.
		/// </summary>
		public void GetPanoramaSphere(int iTextureHeight, int iTextureWidth, int iMaxTextureHeight, int iMaxTextureWidth, double fRadius, int iStacks, int iSlices, out VertexPositionNormalTexture[] arrVertices, out ushort[] arrIndices, out PanoramaSphereDrawIndexedPrimitivesParam[] arrDrawParams)
		{
			SphereType typeSphere = _SphereType;
			switch (typeSphere)
			{
			default:
				CreateSphereType_1(iTextureHeight, iTextureWidth, iMaxTextureHeight, iMaxTextureWidth, fRadius, iStacks, iSlices, out arrVertices, out arrIndices, out arrDrawParams);
				break;
			}
		}
		#endregion

		#region World matrix
		/// <summary>
		/// As with the sphere, every sphere type goes to GetWorldMatrixType_1.
		/// </summary>
		public void GetWorldMatrix(PictureMeta pic, Vector3 positionWorld, out Matrix world, out Vector3 direction)
		{
			SphereType typeSphere = _SphereType;
			switch (typeSphere)
			{
			default:
				GetWorldMatrixType_1(pic, positionWorld, out world, out direction);
				break;
			}
		}
		#endregion

		#region Mapping of World matrix and Sphere
		/// <summary>
		/// Builds a sphere of radius fRadius, seen from inside, split into tiles so each texture
		/// piece fits within iMaxTextureWidth x iMaxTextureHeight. Each tile gets its own vertex
		/// block, index range and draw parameters. All tiles share one vertex array and one 16-bit
		/// index array, so the total must stay within 65535 vertices. An 8192x4096 texture with a
		/// 4096 limit gives two tiles, covering 0..pi and pi..2pi horizontally.
		/// </summary>
		void CreateSphereType_1(int iTextureHeight, int iTextureWidth, int iMaxTextureHeight, int iMaxTextureWidth, double fRadius, int iStacks, int iSlices, out VertexPositionNormalTexture[] arrVertices, out ushort[] arrIndices, out PanoramaSphereDrawIndexedPrimitivesParam[] arrDrawParams)
		{
			try
			{
				// Tiles per direction, rounded up: a height of 5000 with limit 2048 gives 5000 /
				// 2048 = 2, plus 1 for the remainder, so 3 bands; a texture no larger than the
				// limit gives 1.
				int iMaxParallels = iTextureHeight > iMaxTextureHeight ? (iTextureHeight / iMaxTextureHeight + ((iTextureHeight % iMaxTextureHeight) == 0 ? 0 : 1)) : 1;
				int iMaxMeridiens = iTextureWidth > iMaxTextureWidth ? (iTextureWidth / iMaxTextureWidth + ((iTextureWidth % iMaxTextureWidth) == 0 ? 0 : 1)) : 1;

				arrDrawParams = new PanoramaSphereDrawIndexedPrimitivesParam[iMaxParallels * iMaxMeridiens];

				double dAngleVert = Math.PI / iStacks;
				double dAngleHoriz = (2 * Math.PI) / iSlices;

				Pair<double>[] arrParallelAngles = new Pair<double>[iMaxParallels];

				//From top to bottom
				//From south (p = 0.000) to north (p = 3.14159,) (diff:  0.25);
				// From point.Z = 1.0 to point.Z = -1.0

				{
					int iLastParalell = 0;
					int iCurrentParalell = 0;

					// Bands are cut from p = pi downwards, each getting a share of pi proportional
					// to its pixel rows. Bands of 2048, 2048 and 904 rows span pi to 0.59pi,
					// 0.59pi to 0.18pi and 0.18pi to 0; the last lower bound is forced to exactly
					// 0.
					double p = Math.PI;
					for (int i = 0; i < iMaxParallels; i++)
					{
						iCurrentParalell += iMaxTextureHeight;
						if (iCurrentParalell > iTextureHeight) iCurrentParalell = iTextureHeight;

						double fP = (double)(iCurrentParalell - iLastParalell) / iTextureHeight;
						double fLastP = p - fP * Math.PI;

						Pair<double> lstAngleParallels = new Pair<double>(fLastP, p);
						iLastParalell = iCurrentParalell;
						p = fLastP;
						arrParallelAngles[i] = lstAngleParallels;
					}
					arrParallelAngles[iMaxParallels - 1].V1 = 0;
				}
				Pair<double>[] arrMeridionalAngles = new Pair<double>[iMaxMeridiens];

				//From left to right
				// From 0 to 2 PI
				{
					int iLastMeridional = 0;
					int iCurrentMeridional = 0;

					// Meridian bands run from 0 towards 2pi in the same proportional way, with no
					// forced end value.
					double dLastM = 0;
					for (int j = 0; j < iMaxMeridiens; j++)
					{
						iCurrentMeridional += iMaxTextureWidth;
						if (iCurrentMeridional > iTextureWidth) iCurrentMeridional = iTextureWidth;

						double fM = (double)(iCurrentMeridional - iLastMeridional) / iTextureWidth;
						double dCurrentM = dLastM + fM * (2 * Math.PI);

						Pair<double> lstAngleMeridians = new Pair<double>(dLastM, dCurrentM);
						iLastMeridional = iCurrentMeridional;
						dLastM = dCurrentM;
						arrMeridionalAngles[j] = lstAngleMeridians;
					}
				}

				//Sum of secondary angles in each primary angle                
				int[] arrIterationsPerParallel = new int[iMaxParallels];
				int[] arrIterationsPerMeridian = new int[iMaxMeridiens];
				// Counts angle steps per band with the same increments the vertex loops use, so
				// the sizes computed here match what is generated below. A band of pi with 100
				// stacks gives about 100 steps; floating-point accumulation can add one.
				for (int i = 0; i < iMaxParallels; i++)
				{
					int iSum = 0;
					double dParallelsPoint = arrParallelAngles[i].V1;
					double dParallelfinish = arrParallelAngles[i].V2;

					for (double p = dParallelsPoint; p < dParallelfinish; p += dAngleVert)
					{
						if (p > dParallelfinish) p = dParallelfinish;
						iSum++;
					}
					arrIterationsPerParallel[i] = iSum;
				}

				for (int i = 0; i < iMaxMeridiens; i++)
				{
					int iSum = 0;
					double dMeridiansPoint = arrMeridionalAngles[i].V1;
					double dMeridonalftinish = arrMeridionalAngles[i].V2;
					for (double m = dMeridiansPoint; m < dMeridonalftinish; m += dAngleHoriz)
					{
						if (m > dMeridonalftinish) m = dMeridonalftinish;
						iSum++;
					}
					arrIterationsPerMeridian[i] = iSum;
				}

				//ushort = uint reduced to 16 bits
				int iNumberVertices = 0;
				int iNumberIndices = 0;

				for (int i = 0; i < iMaxParallels; i++)
				{
					for (int j = 0; j < iMaxMeridiens; j++)
					{
						// Each tile has (steps+1) x (steps+1) vertices and two triangles, six
						// indices, per grid cell. Two 100x100 tiles need 2 x 10201 = 20402
						// vertices and 120000 indices.
						iNumberVertices += ((arrIterationsPerParallel[i] + 1) * (arrIterationsPerMeridian[j] + 1));
						iNumberIndices += 3 * (arrIterationsPerParallel[i] * arrIterationsPerMeridian[j]) * 2;
					}
				}

				// 16-bit indices reach at most 65535 vertices, so a larger mesh is rejected before
				// anything is allocated.
				if (iNumberVertices > ushort.MaxValue)
				{
					if (Debugger.IsAttached) Debugger.Break();
					throw new IndexOutOfRangeException(@"Too many Vertices for Index type short. Change either texture pixels count or sieve count.");
				}

				arrIndices = new ushort[iNumberIndices];
				arrVertices = new VertexPositionNormalTexture[iNumberVertices];

				int indexVertices = 0;
				int indexIndices = 0;
				int indexDrawParams = 0;

				for (int i = 0; i < iMaxParallels; i++)
				{
					double dParallelsPoint = arrParallelAngles[i].V1;
					double dParallelfinish = arrParallelAngles[i].V2;

					for (int j = 0; j < iMaxMeridiens; j++)
					{
						int iStartIndex = indexIndices;
						int minVertexIndex = -1;

						double dMeridiansPoint = arrMeridionalAngles[j].V1;
						double dMeridonalftinish = arrMeridionalAngles[j].V2;

						double v = dParallelsPoint;
						for (int iStack = 0; iStack < arrIterationsPerParallel[i] + 1; iStack++)
						{
							// dCosVert is the horizontal radius factor sin(v) and dSinVert the
							// height -cos(v), so v = 0 lies at the bottom (y = -r) and v = pi at
							// the top (y = r).
							double dCosVert = Math.Sin(v);
							double dSinVert = -Math.Cos(v);

							// ty runs from 1 at the band's lower angle to 0 at its upper angle, so
							// each tile's texture spans 0..1 vertically.
							float ty = 1.0f - (float)((v - dParallelsPoint) / (dParallelfinish - dParallelsPoint));

							//From 0 to 2 * PI
							double h = dMeridiansPoint;
							for (int iSlice = 0; iSlice < arrIterationsPerMeridian[j] + 1; iSlice++)
							{
								double dCosHoriz = -dCosVert * Math.Cos(h);
								double dSinHoriz = -dCosVert * Math.Sin(h);

								// tx runs from 0 to 1 across the tile.
								float tx = (float)((h - dMeridiansPoint) / (dMeridonalftinish - dMeridiansPoint));

								var vecPosition = new Vector3((float)(dCosHoriz * fRadius), (float)(dSinVert * fRadius), (float)(dSinHoriz * fRadius));
								// Normals point to the centre because the sphere is viewed from
								// inside.
								var vecNormal = -vecPosition;
								vecNormal.Normalize();
								var vecTexture = new Vector2(tx, ty);

								arrVertices[indexVertices].Position = vecPosition;
								arrVertices[indexVertices].Normal = vecNormal;
								arrVertices[indexVertices].Texture = vecTexture;

								// From the second row and column on, each vertex closes a grid
								// cell with three others: the vertex to its left (V0), the one a
								// row back (V2, steps+1 positions earlier) and that one's left
								// neighbour (V1). These four make two triangles.
								if (iStack > 0 && iSlice > 0)
								{
									ushort V3 = (ushort)indexVertices;
									ushort V2 = (ushort)(indexVertices - arrIterationsPerMeridian[j] - 1);
									ushort V1 = (ushort)(V2 - 1);
									ushort V0 = (ushort)(V3 - 1);

									arrIndices[indexIndices++] = V3;
									arrIndices[indexIndices++] = V2;
									arrIndices[indexIndices++] = V1;

									arrIndices[indexIndices++] = V0;
									arrIndices[indexIndices++] = V3;
									arrIndices[indexIndices++] = V1;

									// The first cell's V1 is the tile's first vertex, so it is the
									// lowest index the tile's draw call touches.
									if (minVertexIndex == -1)
									{
										minVertexIndex = V1;
									}
								}
								indexVertices++;
								h += dAngleHoriz;
								// Angles are clamped to the band's end so the last row and column
								// lie exactly on the border shared with the next tile.
								if (h > dMeridonalftinish) h = dMeridonalftinish;
							}
							v += dAngleVert;
							if (v > dParallelfinish) v = dParallelfinish;
						}
						// iNumVertices counts from the tile's first vertex to the end of the
						// vertices written so far, which is the tile's own block.
						PanoramaSphereDrawIndexedPrimitivesParam param = new PanoramaSphereDrawIndexedPrimitivesParam
						{
							iStartIndex = iStartIndex,
							iPrimitiveCount = (indexIndices - iStartIndex) / 3,
							iMinVertexIndex = minVertexIndex,
							iNumVertices = indexVertices - minVertexIndex
						};
						arrDrawParams[indexDrawParams++] = param;
					}
				}
			}
			catch (Exception)
			{
				// Breaks into an attached debugger, then rethrows the exception unchanged.
				if (Debugger.IsAttached) Debugger.Break();
				throw;
			}
		}

		/// <summary>
		/// Builds a picture's rotation in three steps: yaw about the up axis Y, then pitch about
		/// the forward axis and roll about the right axis, each axis taken after the earlier
		/// rotations. The shared offsets are added to the stored angles, and the translation is
		/// applied last. direction is the right axis pushed through the full matrix and normalised.
		/// Callers here pass Vector3.Zero, so it is the rotated X axis alone.
		/// </summary>
		void GetWorldMatrixType_1(PictureMeta pic, Vector3 positionWorld, out Matrix world, out Vector3 direction)
		{
			float fYaw = pic.Yaw + YawOffset;
			float fPitch = pic.Pitch + PitchOffset;
			float fRoll = pic.Roll + RollOffset;

			Vector3 vRight = new Vector3(1, 0, 0);
			Vector3 vUp = new Vector3(0, 1, 0);
			Vector3 vForward = new Vector3(0, 0, 1);

			Matrix matTmp1 = Matrix.Identity;

			// matTmp1 is still the identity here, so the yaw axis is plain Y.
			Matrix rotationZ = Matrix.RotationAxis((Vector3)Vector3.Transform(vUp, matTmp1), fYaw);

			matTmp1 *= rotationZ;
			Matrix rotationY = Matrix.RotationAxis((Vector3)Vector3.Transform(vForward, matTmp1),
				(fPitch)
				);
			matTmp1 *= rotationY;

			Matrix rotationX = Matrix.RotationAxis((Vector3)Vector3.Transform(vRight, matTmp1), fRoll);
			matTmp1 *= rotationX;

			Matrix matTmp2 = Matrix.Translation(positionWorld);
			world = matTmp1 * matTmp2;

			// Vector3.Transform returns a Vector4; its W component is dropped.
			Vector4 temp = Vector3.Transform(vRight, world);
			direction = new Vector3(temp.X, temp.Y, temp.Z);
			direction.Normalize();
		}
		#endregion   
	}
}
