/*
 * Reads and writes the binary PCGRID header of a point cloud that is split into a grid of squares,
 * for layouts 1.0 through 1.7, and offers a few batch operations built on that header. Load
 * chooses a version-specific reader from the first nine ASCII characters and keeps that tag, and
 * Save reuses the tag to choose the matching writer unless the caller passes a version. Before
 * writing, Save recomputes the square count, total points, index bounds and height bounds from
 * Squares, so callers only need to edit the squares. The static helpers load a header, change or
 * export its squares (a shapefile of square outlines, terrain levels, or a height shift that also
 * rewrites each square's CPC point file) and then save or write the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using System.IO;
using SevenZip;
using SlimMath;
using System.Diagnostics;
using Shared.Core;

using Ionic.Zlib;
using Ionic.Zip;

using MapTools;
using Shared.Geo;

using GeoAPI.Geometries;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Shared.Formats.Pointcloud
{
	/// <summary>
	/// Holds one grid header in memory: global grid values, the vertex layout of the per-square CPC
	/// files, optional route names, and one Square entry per grid cell. The same instance is filled
	/// by Load and written by Save, and the private readers and writers share these fields.
	/// </summary>
	public class PointCloudMetaData
	{
        /// <summary>
        /// Static, so setting it changes the value seen by every instance in the process.
        /// </summary>
        public static bool SkipTileOffsetCorrectionHackType_old_behavior = false;
        /// <summary>
        /// Command-line switch of the converter that sets SkipTileOffsetCorrectionHackType_old_behavior.
        /// </summary>
        public const string SkipOriginShiftByStartingSetStartPoint = "SkipOriginShiftByStartingSetStartPoint";

#region 	// SAVE/LOAD CONSTANTS
		/// <summary>
		/// The nine characters read by the last Load, for example "PCGRID1.4". It stays null on an
		/// instance that was never loaded, and both LoadedMagicNumberDouble and Save check for that
		/// case.
		/// </summary>
		public string LoadedMagicNumber { get; private set; }
		public const double DEFAULT_SAVE_VERSION = 1.6;
		/// <summary>
		/// The version that Load decoded. Save falls back to it only when no version is passed and
		/// LoadedMagicNumber is empty or cannot be parsed. On a fresh instance it is 1.6.
		/// </summary>
		private double SaveVersion = DEFAULT_SAVE_VERSION;
		/// <summary>
		/// Every magic string below is exactly nine ASCII characters. Load reads that many chars,
		/// and each writer emits the chars without a length prefix, so the two sides stay aligned.
		/// </summary>
		public const int MagicNumberLength = 9;
		public const string MagicNumber_1_0 = "PCGRID1.0";
		public const string MagicNumber_1_1 = "PCGRID1.1";
		public const string MagicNumber_1_2 = "PCGRID1.2";
		public const string MagicNumber_1_3 = "PCGRID1.3";
		public const string MagicNumber_1_4 = "PCGRID1.4";
		public const string MagicNumber_1_5 = "PCGRID1.5";
		public const string MagicNumber_1_6 = "PCGRID1.6";
		public const string MagicNumber_1_7 = "PCGRID1.7";

		/// <summary>
		/// Strips the "PCGRID" prefix and parses the rest with the invariant culture, so
		/// "PCGRID1.3" gives 1.3 whatever the machine locale. Unlike Save, this uses Parse, so a
		/// tag with a malformed number throws here.
		/// </summary>
		public double LoadedMagicNumberDouble { get {
			if (!string.IsNullOrWhiteSpace(LoadedMagicNumber)) {
				return double.Parse(LoadedMagicNumber.Replace("PCGRID", ""), System.Globalization.CultureInfo.InvariantCulture);
			}
			else {
				return DEFAULT_SAVE_VERSION;
			}
		} }
#endregion

#region 	// PUBLIC FIELDS
		/// <summary>
		/// Origin and SquareLength describe the grid. The index and height bounds are overwritten
		/// by Save from the squares whenever Squares is non-null.
		/// </summary>
		public double OriginX;
		public double OriginY;
		public double SquareLength;
		public int MinIndexX;
		public int MinIndexY;
		public int MaxIndexX;
		public int MaxIndexY;
		public double MinHeight;
		public double MaxHeight;
		/// <summary>
		/// Stays -1 after loading a 1.0 file, because that layout carries no SRID.
		/// </summary>
		public int SRID = -1;
		public float BalancePointOptimizationBoxSize;
		public float AvgPointsPerSquareMeter; // Average points-per-square-meter.

		public ColorMode ColorMode;
		/// <summary>
		/// Size of the position part of each vertex record: three 4-byte floats (X, Y, Z), as read
		/// in AddOffsetToCPCFiles.
		/// </summary>
		public static int CPCBytesPerVertexPos = 12;
		/// <summary>
		/// Full size of one vertex record in a CPC file. The constructor starts it at the position
		/// size, AddVertexMetadata grows it, and Load versions 1.1 and later replace it with the
		/// stored value.
		/// </summary>
		public int CPCBytesPerVertexTotal { get; private set; }
		/// <summary>
		/// Serialized vertex field descriptions. Save rebuilds them from _listMeta whenever that
		/// list has entries, so edits made only to these bytes are lost in that case.
		/// </summary>
		public byte[] CPCVertexMetadataDescriptionHeaderBytes = new byte[0];

		/// <summary>
		/// Names indexed by Square.RouteNr. Save pads the array with empty strings until every
		/// RouteNr has a slot.
		/// </summary>
		public string[] VariantNames; // (can be trimmed) array of route info names ordered by RouteNr
        /// <summary>
        /// True for headers loaded as 1.6 or later, and also for a never-loaded instance, because
        /// LoadedMagicNumberDouble then returns 1.6.
        /// </summary>
        public bool UseRoutes {  get { return LoadedMagicNumberDouble>=DEFAULT_SAVE_VERSION; } }

		public CLOUD_TYPE CloudType;

#endregion

		#region PUBLIC PROPERTIES

		/// <summary>
		/// Bytes that follow the 12 position bytes in each vertex. For example, a stored total of
		/// 16 leaves 4 bytes.
		/// </summary>
		public int VertexMetadataLength { get {
			return this.CPCBytesPerVertexTotal - PointCloudMetaData.CPCBytesPerVertexPos;
		}}

		public int CPCVertexMetadataDescriptionHeaderLength { get {
			return this.CPCVertexMetadataDescriptionHeaderBytes.Length;
		}}

		/// <summary>
		/// Save recomputes this from Squares.Length, so setting it by hand has no effect on the
		/// written file.
		/// </summary>
		public int SquareCount { get; set; }
		#endregion

		public Square[] Squares;

		#region save & load

		/// <summary>
		/// Loads a header and writes a polygon shapefile with one axis-aligned square per grid
		/// cell. Features are numbered in the order the squares were loaded.
		/// </summary>
		public static void SavePointShape(string pathPointcloudMetadata, string pathOutShapeFile) {
			PointCloudMetaData meta = new PointCloudMetaData();
			meta.Load(pathPointcloudMetadata);

			List<IGeometry> geoms = new List<IGeometry>();

			foreach (var item in meta.Squares) {
				IGeometry pt = new NetTopologySuite.Geometries.Point(
					item.PositionCenterX,
					item.PositionCenterY
				);
				// Buffering the center point by half the side length gives an approximate circle
				// of diameter SquareLength.
				IGeometry polygon = pt.Buffer(meta.SquareLength/2);

				// The envelope of that circle is the square cell itself. For example, center (100,
				// 200) with SquareLength 50 gives the box 75..125 by 175..225.
				var bbox = polygon.Envelope;

				geoms.Add(bbox);
			}

			// With no squares nothing is written, because the shapefile header below is built from
			// the first feature.
			if (geoms.Count==0) return;


			IList<IFeature> features = new List<IFeature>();
			int fidx = 0;
			foreach (var item in geoms) {
				// create attributes for feature
				AttributesTable atts = new AttributesTable();
				// A zero-based running index is the only attribute of each feature.
				atts.Add("___NODENAME", fidx++);

				// create the feature
				Feature feature = new Feature(item, atts);

				// Add the feature to the collection
				features.Add(feature);
			}

			ShapefileDataWriter writer = new ShapefileDataWriter(pathOutShapeFile);
			// The attribute schema comes from the first feature. All features share it because
			// each one carries the same single attribute.
			var header = ShapefileDataWriter.GetHeader( features[0] as Feature, features.Count );
			writer.Header = header;
			writer.Write(features);
		}
		/// <summary>
		/// Loads the header, asks the provider for a terrain height at each square center, and
		/// saves back to the same path. With no explicit version, Save keeps the layout that was
		/// loaded, so a 1.0 or 1.1 file does not store the new levels.
		/// </summary>
		public static void FillTerrainLevel(string pathPointcloudMetadata, ITerrainLevelProvider provider) {
			PointCloudMetaData meta = new PointCloudMetaData();
			meta.Load(pathPointcloudMetadata);

			int iIdx = 0;
			foreach (var item in meta.Squares) {
				// The lookup uses only the square's center coordinates.
				item.TerrainLevel = provider.GetTerrainLevelFromClosestPoint(item.PositionCenterX, item.PositionCenterY);
				iIdx++;
			}

			meta.Save(pathPointcloudMetadata);
		}
		/// <summary>
		/// Updates the squares of the given header in memory only. The caller must save it
		/// afterwards.
		/// </summary>
		public void FillTerrainLevel(PointCloudMetaData meta, ITerrainLevelProvider provider) {
			foreach (var item in meta.Squares) {
				item.TerrainLevel = provider.GetTerrainLevelFromClosestPoint(item.PositionCenterX, item.PositionCenterY);
			}
		}

		/// <summary>
		/// Shifts one point cloud up or down by fOffsetHeight. It copies every square's CPC file
		/// into strOutputDirectory with Y raised, and writes the adjusted header there as info.bin.
		/// The input must be the header file path, because the square files are looked up in its
		/// directory.
		/// </summary>
		public void AddOffsetToCPCFiles(string strPathPanoramaMetadata, string strOutputDirectory, float fOffsetHeight) {
			PointCloudMetaData meta = new PointCloudMetaData();
			meta.Load(strPathPanoramaMetadata);

			string strSectionDir = Path.GetDirectoryName( strPathPanoramaMetadata );

			if (!Directory.Exists(strOutputDirectory)) Directory.CreateDirectory(strOutputDirectory);

			int iI = 0;
			foreach (var item in meta.Squares)
			{
				iI++;

				// The square's bounds are shifted even when its CPC file is missing, so the saved
				// header always reflects the offset.
				item.MinHeight += fOffsetHeight;
				item.MaxHeight += fOffsetHeight;

				string strSquareFile = Path.Combine(strSectionDir, item.IndexX + "_" + item.IndexY + Utils.FormatNamingConvention.PointCloudCpcFileExt);
				// Square files are named IndexX_IndexY plus the CPC extension. Squares without a
				// file are skipped, and no output file is created for them.
				if (!File.Exists(strSquareFile)) continue;


				string strOutFile = Path.Combine( strOutputDirectory, item.IndexX + "_" + item.IndexY + Utils.FormatNamingConvention.PointCloudCpcFileExt);
				using (FileStream str = new FileStream(strSquareFile, FileMode.Open)) {
					BinaryReader r = new BinaryReader(str);

					OctreeInfo oinfo = new OctreeInfo();
					// Each CPC file starts with an octree header whose box is shifted by the same
					// amount so it still encloses the moved points.
					oinfo.Load(r);

					// Y is the height axis in these files, which is why only the Y bounds change.
					oinfo.OctBoxMinY += fOffsetHeight;
					oinfo.OctBoxMaxY += fOffsetHeight;

					using (FileStream strOut = new FileStream(strOutFile, FileMode.Create)) {
						
						BinaryWriter w = new BinaryWriter(strOut);
						oinfo.Write(w);

						// The bytes after the position are copied untouched. Their size comes from
						// the header, for example 16 - 12 = 4 for one 4-byte color.
						int iVertexDataLen = meta.CPCBytesPerVertexTotal - PointCloudMetaData.CPCBytesPerVertexPos;
						// Exactly PointCount records are copied. Any bytes after them in the
						// source file are not carried over.
						for (int i = 0; i < item.PointCount; i++) {
							var vectorX = r.ReadSingle();
							var vectorY = r.ReadSingle();
							var vectorZ = r.ReadSingle();

							var bufVertexData = r.ReadBytes( iVertexDataLen );

							// Only the height coordinate of each point moves.
							vectorY += fOffsetHeight;

							w.Write(vectorX);
							w.Write(vectorY);
							w.Write(vectorZ);
							w.Write(bufVertexData);
						}

						w.Flush();
					}
				}
			}

			// Save recomputes the overall MinHeight and MaxHeight from the shifted squares and
			// writes the version that was loaded.
			meta.Save( Path.Combine(strOutputDirectory, "info.bin") );
		}

		#endregion

		/// <summary>
		/// Sum of PointCount over all squares. Save recomputes it, so a 64-bit value is used for
		/// the sum of the 32-bit counts.
		/// </summary>
		public ulong TotalPointCount {
			get { return m_TotalPointCount; }
			set { m_TotalPointCount = value; }
		}
		private ulong m_TotalPointCount;

		#region other public

		/// <summary>
		/// Vertex field descriptions. For 1.1 files and for 1.4 and later it is rebuilt from the
		/// stored header bytes, and for 1.2 and 1.3 a BGRA entry is added.
		/// </summary>
		public List<VertexFieldDescription> _listMeta;

		/// <summary>
		/// A new header describes vertices that hold only a position (12 bytes) and have no extra
		/// fields.
		/// </summary>
		public PointCloudMetaData() {
			this.CPCBytesPerVertexTotal = PointCloudMetaData.CPCBytesPerVertexPos;
			_listMeta = new List<VertexFieldDescription>();
		}
		/// <summary>
		/// Keeps the vertex size in step with the field list. For example, starting at 12 and
		/// adding a 4-byte field gives 16.
		/// </summary>
		public void AddVertexMetadata(VertexFieldDescription meta) {
			_listMeta.Add(meta);
			this.CPCBytesPerVertexTotal += meta.FieldSizeInBytes;
		}

		/// <summary>
		/// Accepts either a header file or a directory. For a directory, it looks for info.bin or
		/// info.header inside it before opening.
		/// </summary>
		public void Load(string file) {
			// if file is directory
			if (!CoreTools.IsFile(file)) {
				if (File.Exists( Path.Combine( file, "info.bin" ) )) {
					file = Path.Combine( Path.Combine( file, "info.bin" ) );
				}
				if (File.Exists( Path.Combine( file, "info.header" ) )) {
					file = Path.Combine( Path.Combine( file, "info.header" ) );
				}
			}

			// The file is opened read-only and closed before Load returns, even when a reader
			// throws.
			using (FileStream str = new FileStream(file, FileMode.Open, FileAccess.Read)) {
				// ASCII makes each ReadChars char one byte, which the magic and variant-name
				// lengths rely on.
				BinaryReader r = new BinaryReader(str, Encoding.ASCII);

				char[] magicNumber = r.ReadChars(MagicNumberLength);

				LoadedMagicNumber = new string( magicNumber );

				// Each case reads the rest of the stream in its layout and records the version,
				// which Save uses later to write the same layout again.
				switch( LoadedMagicNumber ) {
					case MagicNumber_1_0:
						Load_1_0(r);
						SaveVersion = 1;
						break;
					case MagicNumber_1_1:
						Load_1_1(r);
						SaveVersion = 1.1;
						break;
					case MagicNumber_1_2:
						Load_1_2(r, LoadedMagicNumber);
						SaveVersion = 1.2;
						break;
					case MagicNumber_1_3:
						Load_1_3(r, LoadedMagicNumber);
						SaveVersion = 1.3;
						break;
					case MagicNumber_1_4:
					case MagicNumber_1_5:
						Load_1_4or5(r, LoadedMagicNumber);
						// Versions 1.4 and 1.5 share one byte layout, so only the recorded version
						// tells them apart.
						SaveVersion = LoadedMagicNumber==MagicNumber_1_4 ? 1.4 : 1.5;
						break;
					case MagicNumber_1_6:
						Load_1_6(r, LoadedMagicNumber);
						SaveVersion = PointCloudMetaData.DEFAULT_SAVE_VERSION;
						break;
					case MagicNumber_1_7:
						Load_1_7(r, LoadedMagicNumber);
						SaveVersion = 1.7;
						break;
					default:
						// Any other tag, including a truncated or non-PCGRID file, ends the load
						// with an exception before any grid field is set.
						throw new Exception("Pointcloud: Invalid or not supported format file version: " + LoadedMagicNumber);
				}
			}

		}

		/// <summary>
		/// Oldest layout: grid values and squares only. SRID, point totals, vertex layout and
		/// terrain levels keep their defaults.
		/// </summary>
		private void Load_1_0(BinaryReader r) {
			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();

				Squares[i] = s;
			}
		}

		/// <summary>
		/// Adds the global point statistics and the vertex layout ahead of the grid fields. The
		/// squares still have no terrain level.
		/// </summary>
		private void Load_1_1(BinaryReader r) {
			SRID = r.ReadInt32();
			TotalPointCount = r.ReadUInt64();
			BalancePointOptimizationBoxSize = r.ReadSingle();
			AvgPointsPerSquareMeter = r.ReadSingle();
			ColorMode = (ColorMode)r.ReadInt32();
			CPCBytesPerVertexTotal = r.ReadInt32();
			int iLen = r.ReadInt32();

			// A length of zero keeps the empty header bytes and the field list from the
			// constructor.
			if (iLen>0) {
				CPCVertexMetadataDescriptionHeaderBytes = r.ReadBytes( iLen );

				_listMeta = VertexFieldDescription.GetMetas( CPCVertexMetadataDescriptionHeaderBytes );
			}

			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();

				Squares[i] = s;
			}
		}

		/// <summary>
		/// The stored header length is read to stay aligned, but no description bytes follow in
		/// this layout. The vertex fields are taken to be a single BGRA field.
		/// </summary>
		private void Load_1_2(BinaryReader r, string strMagic) {
			SRID = r.ReadInt32();
			TotalPointCount = r.ReadUInt64();
			BalancePointOptimizationBoxSize = r.ReadSingle();
			AvgPointsPerSquareMeter = r.ReadSingle();
			ColorMode = (ColorMode)r.ReadInt32();
			CPCBytesPerVertexTotal = r.ReadInt32();
			int iLen = r.ReadInt32();

			// if vertexmetalen == 0 then treat as BGRA
			_listMeta.Add( VertexFieldDescription.BGRAType() );

			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();
				// From 1.2 on, each square also stores a terrain level.
				s.TerrainLevel = r.ReadSingle();

				Squares[i] = s;
			}
		}

		/// <summary>
		/// Same as 1.2, plus two integer offsets per square.
		/// </summary>
		private void Load_1_3(BinaryReader r, string strMagic) {
			SRID = r.ReadInt32();
			TotalPointCount = r.ReadUInt64();
			BalancePointOptimizationBoxSize = r.ReadSingle();
			AvgPointsPerSquareMeter = r.ReadSingle();
			ColorMode = (ColorMode)r.ReadInt32();
			CPCBytesPerVertexTotal = r.ReadInt32();
			int iLen = r.ReadInt32();

			// if vertexmetalen == 0 then treat as BGRA
			_listMeta.Add( VertexFieldDescription.BGRAType() );

			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();
				s.TerrainLevel = r.ReadSingle();

				// OffsetX and OffsetY follow the terrain level in every square record from 1.3 on.
				s.OffsetX = r.ReadInt32();
				s.OffsetY = r.ReadInt32();

				Squares[i] = s;
			}
		}

		/// <summary>
		/// Like 1.3, but the stored description bytes are read and parsed into the field list
		/// again.
		/// </summary>
		private void Load_1_4or5(BinaryReader r, string strMagic) {
			SRID = r.ReadInt32();
			TotalPointCount = r.ReadUInt64();
			BalancePointOptimizationBoxSize = r.ReadSingle();
			AvgPointsPerSquareMeter = r.ReadSingle();
			ColorMode = (ColorMode)r.ReadInt32();
			CPCBytesPerVertexTotal = r.ReadInt32();
			int iLen = r.ReadInt32();

			if (iLen>0) {
				CPCVertexMetadataDescriptionHeaderBytes = r.ReadBytes( iLen );

				_listMeta = VertexFieldDescription.GetMetas( CPCVertexMetadataDescriptionHeaderBytes );
			} else {
				if (strMagic==MagicNumber_1_3) {
					_listMeta.Add( VertexFieldDescription.BGRAType() );
				}
			}

			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();
				s.TerrainLevel = r.ReadSingle();

				s.OffsetX = r.ReadInt32();
				s.OffsetY = r.ReadInt32();

				Squares[i] = s;
			}
		}
		
		/// <summary>
		/// Adds the route name table before the grid fields, and a RouteNr at the start of every
		/// square record.
		/// </summary>
		private void Load_1_6(BinaryReader r, string strMagic) {
			SRID = r.ReadInt32();
			TotalPointCount = r.ReadUInt64();
			BalancePointOptimizationBoxSize = r.ReadSingle();
			AvgPointsPerSquareMeter = r.ReadSingle();
			ColorMode = (ColorMode)r.ReadInt32();
			CPCBytesPerVertexTotal = r.ReadInt32();
			int iLen = r.ReadInt32();

			if (iLen>0) {
				CPCVertexMetadataDescriptionHeaderBytes = r.ReadBytes( iLen );

				_listMeta = VertexFieldDescription.GetMetas( CPCVertexMetadataDescriptionHeaderBytes );
			} else {
				if (strMagic==MagicNumber_1_3) {
					_listMeta.Add( VertexFieldDescription.BGRAType() );
				}
			}

			// Each name is an Int32 char count followed by that many ASCII chars, which matches
			// what Save_1_6 writes.
			int iNumVariants = r.ReadInt32();

			VariantNames = new string[iNumVariants];
			for (int i = 0; i < iNumVariants; i++) {
				int iLenChars = r.ReadInt32();

				string str = new string( r.ReadChars( iLenChars ) );
				VariantNames[i] = str;
			}

			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				// RouteNr comes before the index pair, unlike the older layouts.
				s.RouteNr = r.ReadInt32();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();
				s.TerrainLevel = r.ReadSingle();

				s.OffsetX = r.ReadInt32();
				s.OffsetY = r.ReadInt32();

				Squares[i] = s;
			}
		}

		/// <summary>
		/// Same as 1.6, plus one Int32 cloud type between the route names and the grid fields.
		/// </summary>
		private void Load_1_7(BinaryReader r, string strMagic) {
			SRID = r.ReadInt32();
			TotalPointCount = r.ReadUInt64();
			BalancePointOptimizationBoxSize = r.ReadSingle();
			AvgPointsPerSquareMeter = r.ReadSingle();
			ColorMode = (ColorMode)r.ReadInt32();
			CPCBytesPerVertexTotal = r.ReadInt32();
			int iLen = r.ReadInt32();

			if (iLen>0) {
				CPCVertexMetadataDescriptionHeaderBytes = r.ReadBytes( iLen );

				_listMeta = VertexFieldDescription.GetMetas( CPCVertexMetadataDescriptionHeaderBytes );
			} else {
				if (strMagic==MagicNumber_1_3) {
					_listMeta.Add( VertexFieldDescription.BGRAType() );
				}
			}

			int iNumVariants = r.ReadInt32();

			VariantNames = new string[iNumVariants];
			for (int i = 0; i < iNumVariants; i++) {
				int iLenChars = r.ReadInt32();

				string str = new string( r.ReadChars( iLenChars ) );
				VariantNames[i] = str;
			}

			// Stored as its integer value.
			CloudType = (CLOUD_TYPE)r.ReadInt32();

			OriginX = r.ReadDouble();
			OriginY = r.ReadDouble();
			SquareLength = r.ReadDouble();
			MinIndexX = r.ReadInt32();
			MinIndexY = r.ReadInt32();
			MaxIndexX = r.ReadInt32();
			MaxIndexY = r.ReadInt32();
			MinHeight = r.ReadDouble();
			MaxHeight = r.ReadDouble();

			SquareCount = r.ReadInt32();
			Squares = new Square[SquareCount];
			for (int i = 0; i < SquareCount; i++) {
				Square s = new Square();
				s.RouteNr = r.ReadInt32();
				s.IndexX = r.ReadInt32();
				s.IndexY = r.ReadInt32();
				s.PositionCenterX = r.ReadDouble();
				s.PositionCenterY = r.ReadDouble();
				s.PointCount = r.ReadInt32();
				s.MinHeight = r.ReadSingle();
				s.MaxHeight = r.ReadSingle();
				s.TerrainLevel = r.ReadSingle();

				s.OffsetX = r.ReadInt32();
				s.OffsetY = r.ReadInt32();

				Squares[i] = s;
			}
		}

		/// <summary>
		/// Writes the header in the requested version, or in the loaded version if none is given.
		/// The target directory is created if needed. On any failure it breaks into an attached
		/// debugger and then rethrows.
		/// </summary>
		public void Save(string file, double? saveVersion = null) {
			try {
				if (!Directory.Exists( Path.GetDirectoryName(file) )) {
					Directory.CreateDirectory( Path.GetDirectoryName(file) );
				}

				// The loaded tag takes precedence over SaveVersion. For example, after loading
				// "PCGRID1.4" the version becomes 1.4, and on a never-loaded instance it is 1.6.
				if (!saveVersion.HasValue) {
					var ver = SaveVersion;
					if (!string.IsNullOrEmpty(LoadedMagicNumber))
						if (!double.TryParse( LoadedMagicNumber.Replace("PCGRID",""), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out ver )) {
							ver = SaveVersion;
						}
					saveVersion = ver;
				}

				// The field list is the source for the description bytes written by layouts 1.1
				// and 1.4 to 1.7. CPCBytesPerVertexTotal is written as it stands.
				if (_listMeta.Count>0) {
					CPCVertexMetadataDescriptionHeaderBytes = VertexFieldDescription.GetBytes( _listMeta );
				}

                var directory = Path.GetDirectoryName(file);
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

				using (FileStream str = new FileStream(file, FileMode.Create, FileAccess.Write)) {
					
					// All global totals and bounds are derived from the squares. For example,
					// IndexX values 3, 5 and -1 give MinIndexX -1 and MaxIndexX 5.
					if (Squares != null) {
						SquareCount = Squares.Length;

						TotalPointCount = 0;
						// The sentinels let the first square set every bound. With an empty but
						// non-null array they are written unchanged.
						MinIndexX = Int32.MaxValue;
						MinIndexY = Int32.MaxValue;
						MinHeight = Double.MaxValue;
						MaxIndexX = Int32.MinValue;
						MaxIndexY = Int32.MinValue;
						MaxHeight = Double.MinValue;
						// Route-aware layouts always write a name table, so a missing one becomes
						// empty.
						if ((UseRoutes || saveVersion >= DEFAULT_SAVE_VERSION) && VariantNames == null)
							VariantNames = new string[0];
						foreach (var item in Squares) {
							TotalPointCount += (ulong) item.PointCount;
							MinIndexX = Math.Min(MinIndexX, item.IndexX);
							MaxIndexX = Math.Max(MaxIndexX, item.IndexX);
							MinIndexY = Math.Min(MinIndexY, item.IndexY);
							MaxIndexY = Math.Max(MaxIndexY, item.IndexY);
							MinHeight = Math.Min(MinHeight, item.MinHeight);
							MaxHeight = Math.Max(MaxHeight, item.MaxHeight);
							// Grows the name table one empty entry at a time until the square's
							// RouteNr indexes inside it. For example, RouteNr 2 with no names
							// yields three empty names.
							while ((UseRoutes || saveVersion >= DEFAULT_SAVE_VERSION) && item.RouteNr >= VariantNames.Length)
								VariantNames = VariantNames.Concat(new string[]{""}).ToArray();
						}
					} else {
						SquareCount = 0;
						TotalPointCount = 0;
					}
					// Null or whitespace-only names are written as empty strings, so the
					// length-prefixed name writer always gets a string.
					if (VariantNames != null)
						for (int iName = 0; iName < VariantNames.Length; iName++) {
							if (String.IsNullOrWhiteSpace(VariantNames[iName])) {
								VariantNames[iName] = "";
							}
						}
					BinaryWriter w = new BinaryWriter(str, Encoding.ASCII);

					// The version is compared exactly with these literals. Values that come from
					// parsed magic tags or the constants match them, and any other number throws
					// below.
					if (saveVersion == 1.0) Save_1_0(w);
					else if (saveVersion == 1.1) Save_1_1(w);
					else if (saveVersion == 1.2) Save_1_2(w);
					else if (saveVersion == 1.3) Save_1_3(w);
					else if (saveVersion == 1.4) Save_1_4or5(w, MagicNumber_1_4);
					else if (saveVersion == 1.5) Save_1_4or5(w, MagicNumber_1_5);
					else if (saveVersion == 1.6) Save_1_6(w);
					else if (saveVersion == 1.7) Save_1_7(w);
					else
						throw new NotImplementedException("Not supported pointcloud output format (save version not implemented?!): "+saveVersion);
				}
			} catch (Exception) {
				// Only pauses under a debugger. The exception is always rethrown to the caller.
				if (Debugger.IsAttached)
					Debugger.Break();

				throw;
			}
		}

		// PCGRID1.0
		private void Save_1_0(BinaryWriter w) {
			// Writing a char array emits the nine ASCII bytes with no length prefix, which is what
			// Load reads back.
			w.Write(MagicNumber_1_0.ToCharArray());
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
			}

			w.Flush();
		}

		// PCGRID1.1
		private void Save_1_1(BinaryWriter w) {
			// The description length is always written, and the bytes follow only when it is
			// non-zero, matching Load_1_1.
			w.Write(MagicNumber_1_1.ToCharArray());
			w.Write(SRID);
			w.Write(TotalPointCount);
			w.Write(BalancePointOptimizationBoxSize);
			w.Write(AvgPointsPerSquareMeter);
			w.Write((Int32) ColorMode);
			w.Write(CPCBytesPerVertexTotal);
			w.Write(CPCVertexMetadataDescriptionHeaderLength);
			if (CPCVertexMetadataDescriptionHeaderLength>0)
				w.Write(CPCVertexMetadataDescriptionHeaderBytes);
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
			}

			w.Flush();
		}

		// PCGRID1.2
		private void Save_1_2(BinaryWriter w) {
			// Layout 1.2 cannot store field descriptions, so only a single RGBA field or no fields
			// are allowed.
			w.Write(MagicNumber_1_2.ToCharArray());
			w.Write(SRID);
			w.Write(TotalPointCount);
			w.Write(BalancePointOptimizationBoxSize);
			w.Write(AvgPointsPerSquareMeter);
			w.Write((Int32) ColorMode);
			w.Write(CPCBytesPerVertexTotal);

			// More than one field, or one field of another type, cannot be represented in this
			// layout, so the save stops before the grid is written.
			if (CPCVertexMetadataDescriptionHeaderLength>0 || _listMeta.Count>0) {
				if (_listMeta.Count==1) {
					if (_listMeta[0].Type!=VertexFieldDescription.Types.RGBA_32BIT) throw new Exception("Not support with this version.");
				} else if (_listMeta.Count>1) {
					throw new Exception("Not support with this version.");
				}
			}

			// The description length is stored as zero. Load_1_2 then assumes one BGRA field.
			w.Write(0);
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
				// Squares without a terrain level store their MinHeight instead, so a reload sees
				// a value for every square.
				w.Write((float) (s.TerrainLevel.HasValue ? s.TerrainLevel.Value : s.MinHeight));
			}

			w.Flush();
		}

		// PCGRID1.3
		private void Save_1_3(BinaryWriter w) {
			// Same rules as 1.2, with OffsetX and OffsetY added to each square record.
			w.Write(MagicNumber_1_3.ToCharArray());
			w.Write(SRID);
			w.Write(TotalPointCount);
			w.Write(BalancePointOptimizationBoxSize);
			w.Write(AvgPointsPerSquareMeter);
			w.Write((Int32) ColorMode);
			w.Write(CPCBytesPerVertexTotal);

			if (CPCVertexMetadataDescriptionHeaderLength>0 || _listMeta.Count>0) {
				if (_listMeta.Count==1) {
					if (_listMeta[0].Type!=VertexFieldDescription.Types.RGBA_32BIT) throw new Exception("Not support with this version.");
				} else if (_listMeta.Count>1) {
					throw new Exception("Not support with this version.");
				}
			}

			w.Write(0);
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
				w.Write((float)(s.TerrainLevel.HasValue ? s.TerrainLevel.Value : s.MinHeight));

				w.Write(s.OffsetX);
				w.Write(s.OffsetY);
			}

			w.Flush();
		}

		// PCGRID1.4 and PCGRID1.5
		private void Save_1_4or5(BinaryWriter w, string magicNumber) {
			// The caller passes either the 1.4 or the 1.5 tag, and the rest of the bytes are
			// identical for both.
			w.Write(magicNumber.ToCharArray());
			w.Write(SRID);
			w.Write(TotalPointCount);
			w.Write(BalancePointOptimizationBoxSize);
			w.Write(AvgPointsPerSquareMeter);
			w.Write((Int32) ColorMode);
			w.Write(CPCBytesPerVertexTotal);
			w.Write(CPCVertexMetadataDescriptionHeaderLength);
			if (CPCVertexMetadataDescriptionHeaderLength>0) {
				w.Write(CPCVertexMetadataDescriptionHeaderBytes);
			}
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
				w.Write((float)(s.TerrainLevel.HasValue ? s.TerrainLevel.Value : s.MinHeight));

				w.Write(s.OffsetX);
				w.Write(s.OffsetY);
			}

			w.Flush();
		}
		
		// PCGRID1.6
		private void Save_1_6(BinaryWriter w) {
			// Needs a non-null VariantNames array. Save provides one whenever Squares is non-null.
			w.Write(MagicNumber_1_6.ToCharArray());
			w.Write(SRID);
			w.Write(TotalPointCount);
			w.Write(BalancePointOptimizationBoxSize);
			w.Write(AvgPointsPerSquareMeter);
			w.Write((Int32) ColorMode);
			w.Write(CPCBytesPerVertexTotal);
			w.Write(CPCVertexMetadataDescriptionHeaderLength);
			if (CPCVertexMetadataDescriptionHeaderLength>0) {
				w.Write(CPCVertexMetadataDescriptionHeaderBytes);
			}
			// Each name is written as an Int32 char count followed by its chars. With ASCII
			// encoding, non-ASCII chars cannot keep their value.
			w.Write(VariantNames.Length);
			foreach (var name in VariantNames) {
				w.Write(name.Length);
				w.Write(name.ToCharArray());
			}
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.RouteNr);
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
				w.Write((float)(s.TerrainLevel.HasValue ? s.TerrainLevel.Value : s.MinHeight));

				w.Write(s.OffsetX);
				w.Write(s.OffsetY);
			}

			w.Flush();
		}

		// PCGRID1.7
		private void Save_1_7(BinaryWriter w) {
			// Same as 1.6, with the cloud type placed after the route names.
			w.Write(MagicNumber_1_7.ToCharArray());
			w.Write(SRID);
			w.Write(TotalPointCount);
			w.Write(BalancePointOptimizationBoxSize);
			w.Write(AvgPointsPerSquareMeter);
			w.Write((Int32) ColorMode);
			w.Write(CPCBytesPerVertexTotal);
			w.Write(CPCVertexMetadataDescriptionHeaderLength);
			if (CPCVertexMetadataDescriptionHeaderLength>0) {
				w.Write(CPCVertexMetadataDescriptionHeaderBytes);
			}
			w.Write(VariantNames.Length);
			foreach (var name in VariantNames) {
				w.Write(name.Length);
				w.Write(name.ToCharArray());
			}
			// Written as an Int32 so Load_1_7 can cast it back.
			w.Write((Int32) CloudType);
			w.Write(OriginX);
			w.Write(OriginY);
			w.Write(SquareLength);
			w.Write(MinIndexX);
			w.Write(MinIndexY);
			w.Write(MaxIndexX);
			w.Write(MaxIndexY);
			w.Write(MinHeight);
			w.Write(MaxHeight);
			w.Write(SquareCount);
			for (int i = 0; i < SquareCount; i++) {
				Square s = Squares[i];
				w.Write(s.RouteNr);
				w.Write(s.IndexX);
				w.Write(s.IndexY);
				w.Write(s.PositionCenterX);
				w.Write(s.PositionCenterY);
				w.Write(s.PointCount);
				w.Write(s.MinHeight);
				w.Write(s.MaxHeight);
				w.Write((float)(s.TerrainLevel.HasValue ? s.TerrainLevel.Value : s.MinHeight));

				w.Write(s.OffsetX);
				w.Write(s.OffsetY);
			}

			w.Flush();
		}
		#endregion
	}
}
