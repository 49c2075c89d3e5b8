/*
 * Converts a city model made of a *.ccf file, its *.ccm file and per-block *.ccb, *.ccg and *.cct
 * files into WebGL output: geometry buffers, texture images, previews and model JSON. The
 * constructor loads the models and picks the blocks to convert through GetFilesToConvert. Convert
 * then runs ConvertVariant once for each geometry variant and, when there are several variants,
 * once for each terrain texture variant, giving each its own folder and a layer list that links
 * them. ConvertVariant walks the blocks in 10×10 preview cells. For each block, ConvertBlock reads
 * the containers, PrepareBlock builds vertex, index and texture lists, and the ConvertImage
 * overloads turn raw texture bytes into image files. Instance fields carry the loaded model,
 * region, start position and per-variant writer state between these calls, so Convert or
 * ConvertVariant can only run after construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SlimMath;
using Shared.Classes;
using Shared.CCF3;
using static Shared.CCF3.CCT;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using Shared.Formats;
using Shared.Formats.Common;
using Shared.Formats.Utils;
using Shared.Core;
using Shared.Core.Common;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using NetTopologySuite.Operation.Union;
using Shared;
using GeoAPI.Geometries;

namespace CCF3ToWebGLConverter
{
	public partial class Converter
	{
		private readonly String _strPathCcfFile;
		/// <summary>
		/// The *.ccm beside the *.ccf, or that name with ".gz" appended when the plain file does
		/// not exist; GetUnzippedFile unpacks it by that extension.
		/// </summary>
		private readonly String _strPathCcmFile;
		/// <summary>
		/// Absolute folder of the *.ccf; the block files, terrain.ccm, buildings*.ccm and
		/// styles.xml are all looked up here.
		/// </summary>
		private readonly String _strPathModel;
		/// <summary>
		/// Root for the viewer copy and for the writer's WebGL folder; Convert points it at each
		/// variant's folder in turn.
		/// </summary>
		private String _strOutPath;
		/// <summary>
		/// Folder that textures and previews are written into: strOutPath\WebGL at first, then a
		/// variant's Data folder once Convert has switched it.
		/// </summary>
		private String _strOutPathModel;
		/// <summary>
		/// Area that a block footprint must touch for the block to be converted; null keeps every
		/// complete block.
		/// </summary>
		private readonly IGeometry _Region;
		/// <summary>
		/// Start point in geo coordinates. It is the given center, else the model's start location,
		/// else a point on the block union; ConvertVariant may move it onto the union.
		/// </summary>
		private IPoint _StartPosition;
		/// <summary>
		/// Block whose footprint contains the start point; it is only found when both a region and
		/// a start point exist, and then it supplies the start height.
		/// </summary>
		private BlockIdx _StartPositionIdx;

		private string _tempImageFile;
		/// <summary>
		/// Maps block indices to footprints in the original coordinate system; it is built from the
		/// model origin after the *.ccm is loaded.
		/// </summary>
		private BlockRasteringHelper _raster;

		private int _iGeomCounter;
		/// <summary>
		/// Maps the MD5 hash of raw texture bytes to the relative path and extension of the file
		/// already written for them; renewed per variant, so identical images are shared only
		/// within one variant.
		/// </summary>
		private Dictionary<string, Pair<string>> _dicSameTextures;

		private WebCFWriter _writer = null;   
		private MaterialManager _manager;
		/// <summary>
		/// Blocks to convert, by index; the constructor replaces this initial instance with the
		/// result of GetFilesToConvert.
		/// </summary>
		private readonly Dictionary<BlockIdx, BlockFiles> _dicFilesToConvert = new Dictionary<BlockIdx, BlockFiles>();
		/// <summary>
		/// Scratch list that ConvertBlock appends one block's buffers to and that Unprepare clears
		/// after the block.
		/// </summary>
		public readonly List<BlockBuffer> _geoms;
		/// <summary>
		/// Union of the footprints of all kept blocks; used to test the start position and to pick
		/// a new one.
		/// </summary>
		private IGeometry _geometryModel;
		/// <summary>
		/// Maps each texture name to a running id over all blocks and variants; an id equals the
		/// dictionary count at the time the name was first seen.
		/// </summary>
		private readonly Dictionary<String, int> _dicTexturesAll = new Dictionary<string, int>();
		private int _dicTexturesCounter = 0;
		private CompactCityModel _Ccm;
		private CompactCityFeature _Ccf;
		/// <summary>
		/// Keys are gathered from each writer after every ConvertVariant call, and Convert derives
		/// the boundary from them.
		/// </summary>
		private readonly Dictionary<Pair<int>, Object> _dicBlock = new Dictionary<Pair<int>, Object>(); // dic of all touching blocks
		/// <summary>
		/// Shared by reference with each writer; the terrain-only branch of ConvertBlock reads
		/// width and height from it by block index string to make previews.
		/// </summary>
		internal readonly Dictionary<string, Pair<float>> _dicWidthHeight;
		private int counterVertices;
		private int counterFaces;
		/// <summary>
		/// Extents of vertex positions over every block read by PrepareBlock; because they are
		/// static, they keep widening across blocks, variants and Converter instances.
		/// </summary>
		private static float pxmin;
		private static float pxmax;
		private static float pymin;
		private static float pymax;
		private static float pzmin;
		private static float pzmax;

		// call back for progress update
		public event EventHandler<Shared.Core.Common.EventArgs<Single>> OperationProgress;

		/// <summary>
		/// Constructor transforms all *.ccb and *.ccg files to webgl files.
		/// </summary>
		/// <param name="strPathCcfFile"></param>
		/// <param name="strOutPath"></param>
		public Converter(String strPathCcfFile, String strOutPath)
			: this(strPathCcfFile, strOutPath, null, null, 0)
		{ }

		/// <summary>
		/// Constructor transforms ccb and ccg files with given center sphere to webgl files.
		/// </summary>
		/// <param name="strPathCcfFile"></param>
		/// <param name="strOutPath"></param>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		public Converter(String strPathCcfFile, String strOutPath, IVertex center, float radius)
			: this(strPathCcfFile, strOutPath, null, center, radius)
		{ }

		/// <summary>
		/// Constructor transforms ccb and ccg files contained in the given affected wktRegion to webgl files.
		/// </summary>
		/// <param name="strPathCcfFile"></param>
		/// <param name="strOutPath"></param>
		/// <param name="wktRegion">Given Area as WKT</param>
		public Converter(String strPathCcfFile, String strOutPath, String wktRegion)
			: this(strPathCcfFile, strOutPath, wktRegion, null, 0)
		{ }

		/// <summary>
		/// Reads the model that the given *.ccf (or *.cff) file opens: the *.ccm of the same name
		/// beside it (or its packed *.ccm.gz), with the block files in that folder. Only blocks
		/// touching the region are converted: the WKT region if given, else the circle of the
		/// radius around the center, else all. Output goes to strOutPath\WebGL.
		/// </summary>
		/// <param name="strPathCcfFile"></param>
		/// <param name="strOutPath"></param>
		/// <param name="wktRegion">Given Area as WKT, or null</param>
		/// <param name="center">Center of the area (and start position), or null</param>
		/// <param name="radius"></param>
		public Converter(String strPathCcfFile, String strOutPath, String wktRegion, IVertex center, float radius)
		{
			_strPathCcfFile = strPathCcfFile;
			// GetFullPath runs first so that a relative *.ccf path still yields a usable folder.
			_strPathModel = Path.GetDirectoryName(Path.GetFullPath(strPathCcfFile));
			// Example: C:\m\city.ccf gives C:\m\city.ccm, or C:\m\city.ccm.gz when that file does
			// not exist; the existence of the .gz file is not checked here.
			_strPathCcmFile = Path.ChangeExtension(strPathCcfFile, ".ccm");
			if (!File.Exists(_strPathCcmFile))
				_strPathCcmFile += ".gz";
			_strOutPath = strOutPath;
			// Convert keeps this value as the parent folder of all variant folders.
			_strOutPathModel = Path.Combine(strOutPath, "WebGL");

			// The feature file is read only for its record; its OpenMsg, when set, later becomes
			// the model description.
			using (Stream fs = new FileStream(strPathCcfFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				_Ccf = CompactCityFeature.GetInstance(fs);

			// A WKT region takes precedence over center and radius; with neither, _Region stays
			// null and no block is filtered by area.
			if (!string.IsNullOrEmpty(wktRegion))
				_Region = new NetTopologySuite.IO.WKTReader().Read(wktRegion);
			else if (center != null)
			{
				// The center is also kept as the start position with its Z; ConvertVariant uses
				// that Z unless it is 0 or NaN.
				_StartPosition = new NetTopologySuite.Geometries.Point((double)center.X, (double)center.Y, (double)center.Z);
				// Buffer turns the point into a polygon of the given radius, so blocks within that
				// distance count as touching.
				_Region = _StartPosition.Buffer(radius);
			}

			_geoms = new List<BlockBuffer>();
			_dicWidthHeight = new Dictionary<string, Pair<float>>();
			// Must run last, because it loads _Ccm and needs _Region and _StartPosition to be set
			// already.
			_dicFilesToConvert = GetFilesToConvert();
		}

		public void Convert(bool bBin, bool bGzip, bool bWriteJPG, bool bWriteDebugASCI)
		{
			// The original WebGL folder. With several variants, every variant folder, the moved
			// WebGL data and the combined model JSON all go under it.
			string strOutPathModelBefore = _strOutPathModel;

			bool bCopiedModel = false;
			string strModelJsonTemplateFile = null;

			// Example: 2 geometry and 3 texture variants give 5 overall and switch on the
			// multi-variant layout; 1 and 1 keep the single layout, which writes straight into the
			// original folders.
			int iVariantOverall = _Ccm.GeometryVariants.Count + _Ccm.TerrainTextureVariants.Count;
			bool bIsMultipleMultiVariants = _Ccm.GeometryVariants.Count > 1 || _Ccm.TerrainTextureVariants.Count > 1;


			int parallelCounter = 1;
			Dictionary<int, bool> geomVarAndTexVarMainGeom = new Dictionary<int,bool>();

			for (int iVar = 0; iVar < _Ccm.GeometryVariants.Count; iVar++)
			{
				// An unnamed first variant is labelled "Main" for folder names and progress text.
				string strVariantName = iVar == 0 && string.IsNullOrEmpty(_Ccm.GeometryVariants[iVar].Name) ? "Main" : _Ccm.GeometryVariants[iVar].Name;
				if (bIsMultipleMultiVariants)
				{
					// The folder name looks like Variant1_Name after both filename cleanups; the
					// layer URLs below are built with the same calls, so they point here.
					string strFolderName = "Variant" + iVar + "_" + CoreTools.MakeValidFilenameWithoutUmlauts(Shared.Classes.Tools.MakeValidFilenameNoSpace_brackets(strVariantName));
					_strOutPath = Path.Combine(strOutPathModelBefore, strFolderName);
					_strOutPathModel = Path.Combine(_strOutPath, "Data");
				}
				// Example prefix: "2 of 5 variants of Roofs : ", put before each block's log line.
				if (iVariantOverall > 1 && bIsMultipleMultiVariants)
					_progressPrefix = (parallelCounter) + " of " + iVariantOverall + " variants of " + strVariantName + " : ";

				// This value is passed as the terrain texture argument of ConvertVariant. When
				// variants are split, -1 skips terrain texture CCTs; otherwise 1 selects texture
				// variant 1. Previews are made only in the single layout.
				Int32 iGeometryVariantToUse = bIsMultipleMultiVariants ? -1 : 1;
				bool bTerrain = !bIsMultipleMultiVariants;

				// When the first variant is named exactly "Main", variant indices are passed
				// unchanged; otherwise they are shifted by one, so iVar 0 converts container
				// variant 1.
				bool bCreatePreviewsThis = _Ccm.GeometryVariants.Count > 0 && _Ccm.GeometryVariants[0].Name == "Main";

				bool bCurrentGeomVarIsMainGeom;
				ConvertVariant(iVar + (bCreatePreviewsThis ? 0 : 1), iGeometryVariantToUse, bTerrain, bBin, bGzip, bWriteJPG, bWriteDebugASCI, out bCurrentGeomVarIsMainGeom, false);
				// Records whether this geometry variant produced terrain tiles; the layer list
				// uses this to set EnablesPreviewLayer.
				geomVarAndTexVarMainGeom[iVar] = bCurrentGeomVarIsMainGeom;

				// The first variant that produced a Data\WebGL folder has it moved to the original
				// WebGL folder; the folders of later variants stay in place.
				if (!bCopiedModel && bIsMultipleMultiVariants)
				{
					string strVariantModelPath = Path.Combine(_strOutPathModel, "WebGL");
					if (Directory.Exists(strVariantModelPath))
					{
						CoreTools.SaveMoveDirectory(strVariantModelPath, Path.Combine(strOutPathModelBefore, "WebGL"), false);
						bCopiedModel = true;
					}
				}

				// The first variant's ModelTemplate.json that exists becomes the template for the
				// combined model JSON; the value stays null when none exists.
				if (strModelJsonTemplateFile == null)
				{
					strModelJsonTemplateFile = Path.Combine(_strOutPathModel, "ModelTemplate.json");
					strModelJsonTemplateFile = File.Exists(strModelJsonTemplateFile) ? strModelJsonTemplateFile : null;
				}
				parallelCounter++;
			}

			bool bColorTexturesHandled = false;
			// Texture variants get their own passes only in the multi-variant layout, and each of
			// these passes converts terrain textures alone.
			if (_Ccm.TerrainTextureVariants != null && bIsMultipleMultiVariants != false && !bColorTexturesHandled)
			{
				for (int iVar = 0; iVar < _Ccm.TerrainTextureVariants.Count; iVar++)
				{
					string strVariantName = iVar == 0 && string.IsNullOrEmpty(_Ccm.TerrainTextureVariants[iVar].Name) ? "Main" : _Ccm.TerrainTextureVariants[iVar].Name;
					if (bIsMultipleMultiVariants)
					{
						string strFolderName = "Texture" + iVar + "_" + CoreTools.MakeValidFilenameWithoutUmlauts(Shared.Classes.Tools.MakeValidFilenameNoSpace_brackets(strVariantName));
						_strOutPath = Path.Combine(strOutPathModelBefore, strFolderName);
						_strOutPathModel = Path.Combine(_strOutPath, "Data");
					}
					if (iVariantOverall > 1)
						_progressPrefix = (parallelCounter) + " of " + iVariantOverall + " variants of " + strVariantName + " : ";

					// Geometry variant -1 sends ConvertBlock into its terrain-only branch. Texture
					// variant indices start at 1, so iVar 0 reads container variant 1.
					int iGeometryVariantToUse = -1;
					int iTerrainIndexToUse = iVar + 1;

					bool bTerrainIsMainGeom;
					// Previews are always requested for texture variants.
					ConvertVariant(iGeometryVariantToUse, iTerrainIndexToUse, true, bBin, bGzip, bWriteJPG, bWriteDebugASCI, out bTerrainIsMainGeom, false);

					parallelCounter++;
				}
			}




			// The combined layer list is written only in the multi-variant layout; the single
			// layout keeps the model JSON that ConvertVariant wrote.
			if (bIsMultipleMultiVariants)
			{
				ModelJSON modelJson = new ModelJSON(strModelJsonTemplateFile);
				var layerList = modelJson.Entrys = new ModelJSON.LayerList();

				bool bCreatePreviewsThis = _Ccm.GeometryVariants.Count > 0 && _Ccm.GeometryVariants[0].Name == "Main";
				// A first variant named "Main" becomes a hidden layer of its own and is skipped in
				// the main group below.
				if (bCreatePreviewsThis)
				{
					var layerEntry = new ModelJSON.LayerList.LayerEntry();
					layerEntry.Type = ModelJSON.LayerList.LayerEntry.LayerType.Hidden;
					layerEntry.Name = "";
					layerEntry.Entries = new List<ModelJSON.LayerList.LayerEntry.Entry>();

					var entry = new ModelJSON.LayerList.LayerEntry.Entry();
					entry.Name = _Ccm.GeometryVariants[0].Name;
					entry.InitiallyChecked = true;
					if (geomVarAndTexVarMainGeom.ContainsKey(0) && geomVarAndTexVarMainGeom[0])
						entry.EnablesPreviewLayer = true;
					string strVariantNameUrl = "Variant" + 0 + "_" + CoreTools.MakeValidFilenameWithoutUmlauts(Shared.Classes.Tools.MakeValidFilenameNoSpace_brackets(entry.Name));
					entry.Url = strVariantNameUrl + "/model.json";
					layerEntry.Entries.Add(entry);

					layerList.Layer.Add(layerEntry);
				}

				var mainGroup = new ModelJSON.LayerList.LayerEntry();
				// With one geometry variant the group type is hidden, since there is nothing to
				// switch between.
				mainGroup.Type = _Ccm.GeometryVariants.Count > 1 ? ModelJSON.LayerList.LayerEntry.LayerType.MainGroup : ModelJSON.LayerList.LayerEntry.LayerType.MainGroupHidden;
				mainGroup.Name = "";
				mainGroup.Entries = new List<ModelJSON.LayerList.LayerEntry.Entry>();
				for (int i = 0; i < _Ccm.GeometryVariants.Count; i++)
				{
					var v = _Ccm.GeometryVariants[i];

					if (bCreatePreviewsThis && i == 0)
						continue;

					var entry = new ModelJSON.LayerList.LayerEntry.Entry();
					entry.Name = v.Name;
					entry.InitiallyChecked = true;
					if (geomVarAndTexVarMainGeom.ContainsKey(i) && geomVarAndTexVarMainGeom[i])
						entry.EnablesPreviewLayer = true;
					string strVariantNameUrl = "Variant" + i + "_" + CoreTools.MakeValidFilenameWithoutUmlauts(Shared.Classes.Tools.MakeValidFilenameNoSpace_brackets(entry.Name));
					entry.Url = strVariantNameUrl + "/model.json";
					mainGroup.Entries.Add(entry);
				}
				if (mainGroup.Entries.Count > 0)
					layerList.Layer.Add(mainGroup);

				if (_Ccm.TerrainTextureVariants.Count > 0)
				{
					var subGroup = new ModelJSON.LayerList.LayerEntry();
					// The hidden type is replaced right away, so the texture group ends up as
					// TerrainTexture whatever the count.
					subGroup.Type = _Ccm.TerrainTextureVariants.Count > 1 ? ModelJSON.LayerList.LayerEntry.LayerType.TerrainTexture : ModelJSON.LayerList.LayerEntry.LayerType.TerrainTextureHidden;
					if (subGroup.Type == ModelJSON.LayerList.LayerEntry.LayerType.TerrainTextureHidden)
						subGroup.Type = ModelJSON.LayerList.LayerEntry.LayerType.TerrainTexture;
					subGroup.Name = "";
					subGroup.Entries = new List<ModelJSON.LayerList.LayerEntry.Entry>();
					for (int i = 0; i < _Ccm.TerrainTextureVariants.Count; i++)
					{
						Shared.CCF3.CompactCityModelModelVariant.Variant v = _Ccm.TerrainTextureVariants[i];

						var entry = new ModelJSON.LayerList.LayerEntry.Entry();
						entry.Name = v.Name;
						// Only the first texture variant starts checked.
						if (i == 0)
							entry.InitiallyChecked = true;
						string strTextureNameUrl = "Texture" + i + "_" + CoreTools.MakeValidFilenameWithoutUmlauts(Shared.Classes.Tools.MakeValidFilenameNoSpace_brackets(entry.Name));
						entry.Url = strTextureNameUrl + "/model.json";
						subGroup.Entries.Add(entry);
					}
					if (subGroup.Entries.Count > 0)
						layerList.Layer.Add(subGroup);
				}
				// Saved in the original folder, next to the variant folders that its URLs name.
				modelJson.Save(Path.Combine(strOutPathModelBefore, CSCore.USE_MODEL_JSON), null, WebCFWriter.WebCFFormatVersionVariant);

				// The boundary comes from the blocks written by all variants together and is saved
				// only when one could be built.
				Boundary boundary = WebCFWriter.GetBoundary(
											modelJson, 
											WebCFWriter.GetBoundaryGeometrys(modelJson, new List<Pair<int>>(this._dicBlock.Keys))
										);
				if (boundary != null)
					boundary.Save(Path.Combine(strOutPathModelBefore, CSCore.BOUNDARY_USE_JSON));
			}

			// Copies the viewer files into _strOutPath as it stands after the loops.
			CopyViewerToOutput();
		}

		public void ConvertVariant(Int32 selectedGeometryVariant, Int32 selectedTerrainTexture, bool bCreatePreviews, bool bBin, bool bGzip, bool bWriteJPG, bool bWriteDebugASCI, out bool bHasTiles, bool bCopyViewerToOutput = true)
		{
			// Stays false unless at least one converted block had terrain tiles.
			bHasTiles = false;

			// test if there are block files in path
			if (_dicFilesToConvert.Values.Count == 0)
				return;

			// The writer's output goes to _strOutPath\WebGL and textures go to _strOutPathModel;
			// in the single layout these are the same folder.
			String strPathOutModel = Path.Combine(_strOutPath, "WebGL");
			if (!Directory.Exists(strPathOutModel))
				Directory.CreateDirectory(strPathOutModel);

			// Each variant gets a new writer, which shares the width/height map so that block
			// writing and the terrain-only previews see the same sizes.
			_writer = new WebCFWriter(strPathOutModel);
			_writer._dicWidthHeight = this._dicWidthHeight;

			// Hash reuse starts empty for each variant.
			_dicSameTextures = new Dictionary<string, Pair<string>>();

			// Scratch file that every ConvertImage call writes raw texture bytes to; it is deleted
			// at the end of this method if it still exists.
			_tempImageFile = Path.Combine(_strOutPath, "tempbild");

			// Material colors and indices come from styles.xml in the model folder; PrepareBlock
			// may add materials for translucent colors.
			_manager = new MaterialManager(Path.Combine(_strPathModel, "styles.xml"));


			ModelJSON modelJson = new ModelJSON();
			modelJson.ModelName = _Ccm.CityModelName;
			// The *.ccf open message is preferred as the description, with the *.ccm description
			// as fallback.
			if (_Ccf != null && _Ccf.ModelFeatureRecord != null && !string.IsNullOrEmpty(_Ccf.ModelFeatureRecord.OpenMsg))
				modelJson.ModelDescription = _Ccf.ModelFeatureRecord.OpenMsg;
			else
				modelJson.ModelDescription = _Ccm.CityModelDescription;
			modelJson.SRID = _Ccm.SRID;

			try
			{
				// If the SRID cannot be resolved, SRIDDefinition stays unset; the exception is
				// swallowed and only breaks into an attached debugger.
				DotSpatial.Projections.ProjectionInfo projection = Shared.Geo.Common.CoordinateConverter.ResolveProjectionInfo(modelJson.SRID);
				if (projection != null)
					modelJson.SRIDDefinition = projection.ToProj4String();
			}
			catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

			Decimal wTranslationX, wTranslationY, wTranslationZ;
			// The outputs are taken in the order X, Z, Y, so the translation's second component
			// becomes the Z offset and its third becomes the Y offset.
			Tools.GetDecimals(_Ccm.ModelTransformation.OriginTranslation, out wTranslationX, out wTranslationZ, out wTranslationY);
			modelJson.GeoOffsetX = wTranslationX;
			modelJson.GeoOffsetY = wTranslationY;
			modelJson.GeoOffsetZ = wTranslationZ;

			// Sets the transformation that Location uses; the look-at conversion further down
			// depends on it.
			Location.SetTransformation(_Ccm.SRID, new GeoVector3(wTranslationX, wTranslationY, wTranslationZ));

			modelJson.Blocksize = _Ccm.BlockDimension;
			modelJson.IsZipped = bGzip;

			int counter = 0;

			// Range of the block indices, used to lay out the preview cells.
			int minX = int.MaxValue;
			int minY = int.MaxValue;
			int maxX = int.MinValue;
			int maxY = int.MinValue;
			foreach (BlockIdx idx in _dicFilesToConvert.Keys)
			{
				minX = Math.Min(minX, idx.X);
				minY = Math.Min(minY, idx.Y);
				maxX = Math.Max(maxX, idx.X);
				maxY = Math.Max(maxY, idx.Y);
			}

			//Bigger than real bbox
			modelJson.BlocksizePreviewFactor = 10;
			// Cells are 10 blocks wide, and the range is widened by one cell on each side; integer
			// division truncates toward zero. Example: minX 23 gives 10 and maxX 47 gives 50, so x
			// runs 10, 20, 30, 40; minX -3 gives -10.
			minX = (minX / 10) * 10 - 10;
			minY = (minY / 10) * 10 - 10;

			maxX = 10 + (maxX / 10) * 10;
			maxY = 10 + (maxY / 10) * 10;

			for (int x = minX; x < maxX; x += 10)
			{
				for (int y = minY; y < maxY; y += 10)
				{
					// Collects the preview meshes of every block in one 10×10 cell, which are
					// written together once the cell is done.
					List<BlockMesh> list = new List<BlockMesh>();

					for (int blockx = x; blockx < x + 10; blockx++)
					{
						for (int blocky = y; blocky < y + 10; blocky++)
						{
							BlockIdx idx = new BlockIdx(blockx, blocky);

							BlockFiles bf;
							// Most indices in a cell have no block; only the indices that are
							// present count toward progress.
							if (!_dicFilesToConvert.TryGetValue(idx, out bf))
								continue;
							counter++;

							// This loop reports progress from 0 to 50; example: block 4 of 10
							// gives 100*4/10/2 = 20.
							float fValue = (100.0f * counter / _dicFilesToConvert.Count);
							fValue /= 2f;

							// Progress Event
							if (OperationProgress != null)
								OperationProgress(this, new Shared.Core.Common.EventArgs<Single>(fValue));

							WebCFWriter.LogLine(_progressPrefix + counter + "/" + _dicFilesToConvert.Count + ": " + idx + "...");
							




							List<BlockMesh> previews;
							bool bHasTerrainThis;
							// A false return means the CCG or CCB stream for this variant is
							// empty; the block is then skipped without Unprepare and adds no
							// previews.
							if (!ConvertBlock(idx, bf, selectedGeometryVariant, selectedTerrainTexture, bGzip, bWriteDebugASCI, bWriteJPG, _strOutPathModel, 
								_dicTexturesAll, _geoms, _writer, _dicSameTextures, _manager, modelJson, bCreatePreviews, out previews, out bHasTerrainThis
								, _tempImageFile
								))
								continue;
							
							bHasTiles = bHasTiles || bHasTerrainThis;
							
							if (previews != null)
								list.AddRange(previews);
							
							// Drops this block's buffers, so _geoms holds at most one block at a
							// time.
							Unprepare();
						}
					}

					// Previews are keyed by the lower-left block index of the cell.
					if (list.Count > 0)
						this._writer.WritePreviews(x, y, _strOutPathModel, list);
				}
			}

			// Every index lies in some cell of the widened range, so each block is visited exactly
			// once.
			Debug.Assert(counter == _dicFilesToConvert.Count);

			//Set the startobject
			if (_StartPosition == null)
			{
				if (_Ccm.HasStartLocation())
				{
					Location startLocation = _Ccm.GetStartPosition();
					_StartPosition = new NetTopologySuite.Geometries.Point((Double)startLocation.Geo.X, (Double)startLocation.Geo.Y, (Double)startLocation.Geo.Z);

					Vector3 vStartDir = _Ccm.GetStartDirection();
					// A look-at point is derived only for a non-zero direction: the start in model
					// space plus the direction, converted to geo coordinates.
					if (vStartDir.Length() > 0)
					{
						Location lookAtLocation = new Location(startLocation.Model + vStartDir);
						modelJson.StartLocationGeoLookAtX = lookAtLocation.Geo.X;
						modelJson.StartLocationGeoLookAtY = lookAtLocation.Geo.Y;
						modelJson.StartLocationGeoLookAtZ = lookAtLocation.Geo.Z;
					}
				}
				else
				{
					_StartPosition = _geometryModel.PointOnSurface;
				}
			}

			if (_StartPosition != null)
			{
				// A start point that lies off every converted block is moved onto the union, and
				// the look-at is zeroed because it belonged to the old point.
				if (_geometryModel.Disjoint(_StartPosition))
				{
					_StartPosition = _geometryModel.PointOnSurface;
					modelJson.StartLocationGeoLookAtX = modelJson.StartLocationGeoLookAtY = modelJson.StartLocationGeoLookAtZ = 0m;
				}
				IPoint wPoint = _StartPosition as IPoint;

				modelJson.StartLocationGeoX = (Decimal)Math.Round(wPoint.X, 2);
				modelJson.StartLocationGeoY = (Decimal)Math.Round(wPoint.Y, 2);
				// Without a usable height, the start Z is the bounding box center's Z plus half
				// the box height plus 5; example: center 100 and height 40 give 125.
				if (double.IsNaN(wPoint.Z) || wPoint.Z == 0)
				{
					GeoVector3 vm = new GeoVector3(_Ccm.BoundingBox.CenterPoint, true);
					modelJson.StartLocationGeoZ = (Decimal)Math.Round((float)vm.Z + _Ccm.BoundingBox.Height / 2.0f + 5.0f, 2);
				}
				else
					modelJson.StartLocationGeoZ = (Decimal)wPoint.Z;

				// When the start lies in a converted block, its height becomes that block's
				// BlockMaxY plus 5, so 37.2 gives 42.2; this overrides the value above.
				if (_StartPositionIdx != null)
				{
					foreach (CompactCityModelBlock block in _Ccm.Blocks)
					{
						if (new BlockIdx(block.IndexX, block.IndexY) == _StartPositionIdx)
						{
							modelJson.StartLocationGeoZ = (Decimal)Math.Round(block.BlockMaxY + 5.0f, 2);
							break;
						}
					}
				}
			}

			if (File.Exists(_tempImageFile))
				File.Delete(_tempImageFile);

			// Gzip runs before the model and material JSON are written.
			if (bGzip)
				this._writer.GzipModel(bBin);

			// Material colors are looked up through the manager, which by now also holds the
			// colors added for translucent primitives.
			this._writer.WriteModelAndMaterialJSON(modelJson, new WebCFWriter.GetMaterialColor(this._manager.GetColor), true);

			// Adds each block written by this writer only once, so later variants do not duplicate
			// keys.
			foreach (var b in this._writer._listBlocks)
			{
				if (!this._dicBlock.ContainsKey(b))
					this._dicBlock.Add(b, null);

			}

			// Convert passes false here and copies the viewer once at its own end.
			if (bCopyViewerToOutput)
				CopyViewerToOutput();
		}

		/// <summary>
		/// Opens a file for reading and unpacks it first when its extension starts with ".gz"; the
		/// caller disposes the returned stream.
		/// </summary>
		private static Stream GetUnzippedFile(string file)
		{
			string strExtension = Path.GetExtension(file);
			if (strExtension.StartsWith(".gz"))
			{
				return Shared.Classes.CompressionHelper.Extract(file);
			}
			else
				return new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
		}

		/// <summary>
		/// Text placed before each block's log line; it stays null until Convert sets it for a
		/// multi-variant run.
		/// </summary>
		private String _progressPrefix = null;
		/// <summary>
		/// Loads the model and adds the blocks from the sibling terrain and building models. It
		/// then groups the folder's block files by index, keeps only complete blocks that touch the
		/// region, and stores the union of their footprints in _geometryModel.
		/// </summary>
		private Dictionary<BlockIdx, BlockFiles> GetFilesToConvert()
		{
			bool bComp = false;
			bool bComp2 = false;

			using (Stream fs = GetUnzippedFile(this._strPathCcmFile))
			{
				// The zipped flag comes from the whole path containing ".gz".
				bool bZipped = this._strPathCcmFile.Contains(".gz");
				this._Ccm = CompactCityModel.GetInstance(fs, bZipped, ref bComp); 
				//After the CompactCityModel set the origin var, we can create the raster

				string[] strTerrain = Directory.GetFiles(this._strPathModel, "terrain.ccm", SearchOption.TopDirectoryOnly);
				// Only terrain.ccm and buildings*.ccm in the top folder are merged; the main
				// model's own file is skipped by comparing names without their last extension.
				string[] strBuilding = Directory.GetFiles(this._strPathModel, "buildings*.ccm", SearchOption.TopDirectoryOnly);
				List<String> listCcmFiles = new List<string>();
				listCcmFiles.AddRange(strTerrain);
				listCcmFiles.AddRange(strBuilding);
				foreach (String strFile in listCcmFiles)
				{
					string strMyPath = strFile;

					//If path is the same as the current one, the CCM file is already loaded
					if (Path.GetFileNameWithoutExtension(strMyPath) == Path.GetFileNameWithoutExtension(this._strPathCcmFile))
						continue;

					bool bZipped2 = strMyPath.Contains(".gz");
					using (Stream fs2 = GetUnzippedFile(strMyPath))
					{
						CompactCityModel _Ccm2 = CompactCityModel.GetInstance(fs2, bZipped2, ref bComp2);

						// Only the blocks are merged; every other setting stays that of the main
						// model.
						_Ccm.Blocks.AddRange(_Ccm2.Blocks);
					}
				}
			}

			
			//Create raster for block calculation stuff
			var translation = this._Ccm.ModelTransformation.OriginTranslation;
			// The raster is anchored at the X and Z of the origin translation converted to a
			// GeoVector3.
			GeoVector3 v = new GeoVector3(translation, false);

			decimal originX = v.X;
            decimal originZ = v.Z;
            this._raster = new BlockRasteringHelper(new GeoVector3(originX, originZ, 0), this._Ccm.BlockDimension, true);

			// Every file in the model folder is examined, and the filter below keeps only block
			// files.
			string[] files = Directory.GetFiles(this._strPathModel);
			Dictionary<BlockIdx, BlockFiles> dicFilesToConvert = new Dictionary<BlockIdx, BlockFiles>();
			foreach (String strFile in files)
			{
				string strMyPath = strFile;
				string strFileName = Path.GetFileName(strMyPath);
				string strExtension = Path.GetExtension(strMyPath);
				// Only extensions starting with ".ccg", ".ccb" or ".cct" are kept, except the exact
				// ".ccge" and ".ccbe".
				if (strExtension == null || !(strExtension.StartsWith(".ccg") || strExtension.StartsWith(".ccb") || strExtension.StartsWith(".cct")) || strExtension == ".ccge" || strExtension == ".ccbe")
					continue;

				//A block file
				BlockIdx idx = new BlockIdx(Path.GetFileNameWithoutExtension(strFileName));

				//Get the block file data class
				BlockFiles bf;
				// The first file of an index creates its entry; later files of that index fill in
				// its paths.
				if (!dicFilesToConvert.TryGetValue(idx, out bf))
				{
					bf = new BlockFiles();
					if (strExtension.StartsWith(".gz"))
						bf.IsZipped = true;
					bf.Index = idx;
					dicFilesToConvert.Add(idx, bf);
				}

				// Matches the exact extension. A name that passed the filter with any other ending
				// still creates an entry but sets no path, so that entry is dropped below unless
				// its .ccb and .ccg also exist.
				switch (Path.GetExtension(strFileName))
				{
					case ".ccb":
					case ".ccben":
						bf.CCBPath = strMyPath;
						break;
					case ".ccg":
					case ".ccgen":
						bf.CCGPath = strMyPath;
						break;
					case ".cct":
					case ".cctgz":
						// A block may have several CCT files, and all of them are kept.
						bf.CCTPaths.Add(strMyPath);
						break;
				}
			}

			//Remove all files laying outside the selected area
			List<BlockIdx> listBlocksToRemove = new List<BlockIdx>();
			List<String> RespectedBlocksIdx = new List<String>();
			List<IGeometry> refGeoms = new List<IGeometry>();
			foreach (BlockFiles bf in dicFilesToConvert.Values)
			{
				bool bAdd = true;

				// Blocks without either the CCB or the CCG are removed, whatever the region.
				if (bf.CCBPath == null || bf.CCGPath == null
					|| (RespectedBlocksIdx.Count > 0 && !RespectedBlocksIdx.Contains(bf.Index.ToString())))
				{
					listBlocksToRemove.Add(bf.Index);
					continue;
				}

				//Get the bounding box from the block
				IGeoBox bbox = _raster.GetBlockRegionInOriginalCoordinatesystemForInputSource(bf.Index, false);
				// The footprint is a 2D rectangle built from the block box corners.
				IPolygon polygon = Tools.Geometry.GetPolygon2D(bbox.LowerLeft, bbox.UpperRight);
				if (_Region != null)
				{
					//If the bbox does not intersect the region
					if (_Region.Disjoint(polygon))
					{
						bAdd = false;
						listBlocksToRemove.Add(bf.Index);
					}
					else if (_StartPosition != null && _StartPositionIdx == null)
						if (polygon.Contains(_StartPosition))
							_StartPositionIdx = bf.Index;
				}

				// Footprints of kept blocks feed the union; without a region, every complete block
				// is kept.
				if (bAdd)
					refGeoms.Add(polygon);
			}
			// Removal runs after the loop because the dictionary cannot change while it is being
			// enumerated.
			foreach (BlockIdx idxToRemove in listBlocksToRemove)
				dicFilesToConvert.Remove(idxToRemove);

			//Calculate the union of all non disjoint blocks
			this._geometryModel = Shared.Geo.GeoTools.UnionRobust(refGeoms);

			return dicFilesToConvert;
		}

		/// <summary>
		/// Copies every file under ExternalResources beside the assembly into _strOutPath, keeping
		/// relative subfolders and overwriting existing files; when that folder is absent it prints
		/// a warning and copies nothing.
		/// </summary>
		private void CopyViewerToOutput()
		{
			String baseDir = Path.GetDirectoryName(new Uri(this.GetType().Assembly.CodeBase).LocalPath);
			String viewerFilesPath = Path.Combine(baseDir, "ExternalResources");
			if (!Directory.Exists(viewerFilesPath))
			{
				Console.WriteLine("Warning: External files expected in " + viewerFilesPath);
				return;
			}
			string[] dirs = Directory.GetFiles(viewerFilesPath, "*.*", SearchOption.AllDirectories);
			foreach (String dir in dirs)
			{
				// The relative path comes from cutting off the source root and the backslashes;
				// example: root\js\app.js becomes js\app.js.
				string dirShort = dir.Replace(viewerFilesPath, "").Trim('\\');
				string dirOutput = Path.Combine(_strOutPath, dirShort);
				String targetDirectory = Path.GetDirectoryName(dirOutput);
				if (!Directory.Exists(targetDirectory))
					Directory.CreateDirectory(targetDirectory);
				File.Copy(dir, dirOutput, true);
			}
		}

		#region convert stuff

		/// <summary>
		/// Converts one block for the chosen variants and hands its buffers to the writer; it
		/// returns false only when the geometry branch finds an empty CCG or CCB stream. With a
		/// geometry variant below 0 and a texture variant of 0 or more, only terrain textures are
		/// written; with both below 0, nothing is done and true is returned.
		/// </summary>
		protected static bool ConvertBlock(BlockIdx idx, 
			BlockFiles bf, 
			int selectedGeometryVariant, int selectedTerrainTexture,
			bool bGzip, bool bWithDebugASCIGeometry, bool bWriteJPG, string strOutPathModel, 
			Dictionary<String, int> dicTexturesAll, 
			List<BlockBuffer> __geoms, WebCFWriter writer, 
			Dictionary<string, Pair<string>> dicSameTextures,
			MaterialManager manager,
			ModelJSON modelJson,
			bool bCreatePreviews,
			out List<BlockMesh> previews,
			out bool bHasTerrain,
			string tempImageFile) 
		{
			previews = null;
			bHasTerrain = false;

			if (selectedGeometryVariant >= 0)
			{
				previews = null;

				// The CCG holds the block's tile and segment layout, which PrepareBlock uses to
				// size the buffers.
				using (Container containerCCG = new Container(GetUnzippedFile(bf.CCGPath)))
				{
					CCG ccg = new CCG(bf.Index);
					Stream streamCCG = containerCCG.GetVariantStream(selectedGeometryVariant);
					if (streamCCG.Length == 0)
						return false;

					BinaryReader brCCG = new BinaryReader(streamCCG);
					ccg.Read(brCCG);

					// Any terrain tile in the CCG counts as terrain for the caller's preview flag.
					if (ccg.TileList != null && ccg.TileList.Count > 0)
					{
						bHasTerrain = true;
					}

					using (Container containerCCB = new Container(GetUnzippedFile(bf.CCBPath)))
					{
						Stream streamCCB = containerCCB.GetVariantStream(selectedGeometryVariant);
						if (streamCCB.Length == 0)
							return false;

						// The CCB holds the raw vertex and index bytes for the same variant.
						CCB ccb = new CCB(streamCCB);

						//Generate the dictionary for a faster lookup inside the container in the next block
						Dictionary<BlockTileIdx, Pair<CCT, string>> cctTiles = new Dictionary<BlockTileIdx, Pair<CCT, string>>();
						Dictionary<BlockSegmentIdx, Pair<CCT, string>> cctSegments = new Dictionary<BlockSegmentIdx, Pair<CCT, string>>();
						foreach (String pstrCCT in bf.CCTPaths)
						{
							string strCCT = pstrCCT;
							// Paths containing ".cct_" are terrain texture files, and they are
							// left out when no texture variant is selected.
							bool bIsTexture = strCCT.Contains(".cct_");
							if (bIsTexture && selectedTerrainTexture < 0)
								continue;

							using (Container containerCCT = new Container(GetUnzippedFile(strCCT)))
							{
								Int32 iUsingTextVariant;
								if (bIsTexture)
									iUsingTextVariant = containerCCT.VariantCount > 0 ? selectedTerrainTexture : 0;
								else
									iUsingTextVariant = selectedGeometryVariant;
								Stream streamCCT = containerCCT.GetVariantStream(iUsingTextVariant);
								if (streamCCT.Length == 0)
									continue;

								// The absolute offset lets CCT give texture positions within the
								// whole unpacked file, which PrepareBlock reopens to read them.
								long offsetAbsTileStart = containerCCT.GetAbsolutVariantStreamOffset(iUsingTextVariant);
								CCT cct = new CCT(streamCCT, offsetAbsTileStart);

								// The kind comes from the second-to-last extension; example: a
								// file name T.cctt.cct gives the kind .cctt and the index text T.
								string textureFilename = Path.GetFileNameWithoutExtension(strCCT);
								string textureFilenameExtension = Path.GetExtension(textureFilename);
								string textureFilenameWithoutExtension = Path.GetFileNameWithoutExtension(textureFilename);

								// Other kinds are ignored, and a second file for the same index
								// makes Add throw.
								switch (textureFilenameExtension)
								{
									case ".cctsg":
										BlockSegmentIdx idx1 = new BlockSegmentIdx(bf.Index, textureFilenameWithoutExtension);
										cctSegments.Add(idx1, new Pair<CCT, string>(cct, strCCT));
										break;

									case ".cctt":
										BlockTileIdx idx2 = new BlockTileIdx(bf.Index, textureFilenameWithoutExtension);
										cctTiles.Add(idx2, new Pair<CCT, string>(cct, strCCT));
										break;
								}
							}
						}

						Dictionary<string, Triple<int, string, string>> dicTexturesOnBlock = new Dictionary<string, Triple<int, string, string>>();
						List<BlockBuffer> geoms = PrepareBlock(ccg, ccb, cctTiles, cctSegments, strOutPathModel, dicTexturesOnBlock, bWriteJPG, dicSameTextures, manager
							, tempImageFile
							);

						foreach (KeyValuePair<string, Triple<int, string, string>> kvp in dicTexturesOnBlock)
						{
							// Global ids are assigned under a lock in first-seen order; each new
							// id is the current count, so ids run 0, 1, 2 without gaps.
							lock (dicTexturesAll)
							{
								int iValue;

								if (!dicTexturesAll.TryGetValue(kvp.Key, out iValue))
								{
									dicTexturesAll.Add(kvp.Key, dicTexturesAll.Count);
								}
							}
						}

						lock (__geoms)
							__geoms.AddRange(geoms);


						// The writer turns the buffers into files and returns preview meshes when
						// previews are requested; block positions come from
						// GetGeolocationFromBlockIndex.
						previews = writer.WriteBlock(geoms, idx.ToString(), dicTexturesOnBlock, bGzip, bWithDebugASCIGeometry, bCreatePreviews, 
							new WebCFWriter.GetGeolocationFromBlockIndex(GetGeolocationFromBlockIndex), modelJson);
					}
				}

			}
			else if (selectedTerrainTexture >= 0)
			{

				// Terrain-only pass: it uses only texture CCTs, reads them at the texture variant
				// directly, and takes only tile textures.
				Dictionary<BlockTileIdx, Pair<CCT, string>> cctTiles = new Dictionary<BlockTileIdx, Pair<CCT, string>>();
				foreach (String pstrCCT in bf.CCTPaths)
				{
					string strCCT = pstrCCT;
					bool bIsTexture = strCCT.Contains(".cct_");
					if (!bIsTexture)
						continue;

					using (Container containerCCT = new Container(GetUnzippedFile(strCCT)))
					{
						int iUsingTextVariant = selectedTerrainTexture;
						Stream streamCCT = containerCCT.GetVariantStream(iUsingTextVariant);
						if (streamCCT.Length == 0)
							continue;

						long offsetAbsTileStart = containerCCT.GetAbsolutVariantStreamOffset(iUsingTextVariant);
						CCT cct = new CCT(streamCCT, offsetAbsTileStart);

						string textureFilename = Path.GetFileNameWithoutExtension(strCCT);
						string textureFilenameExtension = Path.GetExtension(textureFilename);
						string textureFilenameWithoutExtension = Path.GetFileNameWithoutExtension(textureFilename);

						switch (textureFilenameExtension)
						{
							case ".cctt":
								BlockTileIdx idx2 = new BlockTileIdx(bf.Index, textureFilenameWithoutExtension);
								cctTiles.Add(idx2, new Pair<CCT, string>(cct, strCCT));
								break;
						}
					}
				}

				Dictionary<string, Triple<int, string, string>> dicTexturesOnBlock = new Dictionary<string, Triple<int, string, string>>();
				foreach (KeyValuePair<BlockTileIdx, Pair<CCT, string>> kvp in cctTiles)
				{
					BlockTileIdx tileIdx = kvp.Key;
					BlockIdx blockIdx = tileIdx.Block;
					Pair<CCT, string> pair = kvp.Value;
					CCT cct = pair.V1;
					string cctFile = pair.V2;
					string ext = ".jpg";

					// Tile texture name: the block index as folder, with strBlockTileLetter and
					// the tile coordinates as the file name; this is the same name PrepareBlock
					// builds for tiles.
					string relativ = Path.Combine(blockIdx.ToString(), strBlockTileLetter + tileIdx.X + "_" + tileIdx.Y);
					string textureFilename = relativ;
					if (!dicTexturesOnBlock.TryGetValue(textureFilename, out var texturePath))
					{
						texturePath = new Triple<int, string, string>(dicTexturesOnBlock.Count, ext, textureFilename);
						dicTexturesOnBlock.Add(textureFilename, texturePath);
					}
					// There is no block buffer here, so textures are written and registered but
					// not attached to any geometry.
					ProcessCCTImages(cct, cctFile, strOutPathModel, textureFilename, ref ext, bWriteJPG, dicSameTextures, dicTexturesOnBlock, null, texturePath.V3, tempImageFile);
				}
				if (bCreatePreviews)
				{
					string strBlockIndex = idx.ToString();
					List<string> textures = new List<string>(dicTexturesOnBlock.Keys);
					Pair<float> wHeightWidth;

					// A low-resolution image is made only for blocks whose size the writer has
					// recorded.
					if(writer._dicWidthHeight!=null && writer._dicWidthHeight.TryGetValue(strBlockIndex, out wHeightWidth))
						BlockBuffer.CreateLowResImage(strOutPathModel, textures, strBlockIndex, dicTexturesOnBlock, wHeightWidth.V1
							, wHeightWidth.V2, null, null, ref writer._previewDefaultClearColor);
				}
			}
			return true;
		}

		/// <summary>
		/// For each block get the position as fraction decimal.
		/// </summary>
		/// <param name="modelJson"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		private static string GetGeolocationFromBlockIndex(ModelJSON modelJson, int x, int y)
		{
			if (modelJson == null)
				return null;

			// Builds a new raster from the JSON's X and Y offsets and block size; the result is
			// the cell center as text, or null when there is no model JSON.
			BlockRasteringHelper _raster = new BlockRasteringHelper(new GeoVector3(modelJson.GeoOffsetX, modelJson.GeoOffsetY, 0), modelJson.Blocksize, true);
			var vertex = _raster.GetRasterCenterInOriginalCoordinatesystem(x, y);

			String strOut = vertex.ToString();
			return strOut;
		}

		/// <summary>
		/// Converts a block of heterogeneous data (*.ccb, *.ccg and *.cct) in a VBO of 16bit index for WebGL.
		/// </summary>
		/// <param name="ccg"></param>
		/// <param name="ccb"></param>
		/// <param name="cctTiles"></param>
		/// <param name="cctSegments"></param>
		/// <param name="outDir"></param>
		/// <param name="dicTexturesOnBlock"></param>
		/// <param name="bWriteJPG"></param>
		/// <returns></returns>
		private static List<BlockBuffer> PrepareBlock(
			CCG ccg, CCB ccb,
			Dictionary<BlockTileIdx, Pair<CCT, string>> cctTiles, 
			Dictionary<BlockSegmentIdx, Pair<CCT, string>> cctSegments, 
			string outDir,
			Dictionary<String, Triple<int, String, String>> dicTexturesOnBlock, 
			bool bWriteJPG, 
			Dictionary<string, Pair<string>> dicSameTextures, 
			MaterialManager manager
			, string tempImageFile
			)
		{
			//Alloc my BlockBuffer
			Int32 numVertices = 0, numPrimitives = 0;
			// A first pass counts vertices and primitives over tiles and segments, skipping null
			// entries, so that every array is sized once.
			if (ccg.TileList != null)
			{
				foreach (CCG.TileListElement tile in ccg.TileList)
				{
					if (tile == null)
						continue;
					numPrimitives += tile.PrimitiveCount;
					numVertices += tile.NumVertices;
				}
			}
			if (ccg.SegmentList != null)
			{
				foreach (CCG.SegmentListElement segement in ccg.SegmentList)
				{
					if (segement == null)
						continue;
					if (segement.PrimitiveList != null)
					{
						foreach (CCG.SegmentListElement.PrimitiveListElement primitive in segement.PrimitiveList)
							numPrimitives += primitive.PrimitiveCount;
					}
					numVertices += segement.GetNumVertices();
				}
			}
			BlockBuffer blockBuffer = new BlockBuffer();
			blockBuffer.IDMarkerStringTable = null;
			List<String> listIDMarkerStrings = new List<string>();
			blockBuffer.IdMarker = new List<Int32[]>();
			// Each attribute gets one float array of length numVertices; i1 to i3 hold the three
			// corner indices of each primitive.
			blockBuffer.t1 = new Single[numVertices];
			blockBuffer.t2 = new Single[numVertices];
			blockBuffer.nX = new Single[numVertices];
			blockBuffer.nY = new Single[numVertices];
			blockBuffer.nZ = new Single[numVertices];
			blockBuffer.pX = new Single[numVertices];
			blockBuffer.pY = new Single[numVertices];
			blockBuffer.pZ = new Single[numVertices];
			blockBuffer.i1 = new UInt32[numPrimitives];
			blockBuffer.i2 = new UInt32[numPrimitives];
			blockBuffer.i3 = new UInt32[numPrimitives];


			Byte[] dataPositionNormalsT1T2; Int32 dataPositionNormalsT1T2Strid;
			Byte[] dataPrimitives; Int32 dataPrimitivesStrid;
			ccb.GetRawBufferArrays(out dataPositionNormalsT1T2, out dataPositionNormalsT1T2Strid, out dataPrimitives, out dataPrimitivesStrid);
			//Get the Attributes
			using (MemoryStream ms = new MemoryStream(dataPositionNormalsT1T2))
			{
				// Each vertex is read as eight consecutive floats: two texture coordinates, then
				// the normal, then the position.
				BinaryReader br = new BinaryReader(ms);
				for (Int32 i = 0; i < numVertices; i++)
				{
					blockBuffer.t1[i] = br.ReadSingle();
					blockBuffer.t2[i] = br.ReadSingle();

					blockBuffer.nX[i] = br.ReadSingle();
					blockBuffer.nY[i] = br.ReadSingle();
					blockBuffer.nZ[i] = br.ReadSingle();

					blockBuffer.pX[i] = br.ReadSingle();
					blockBuffer.pY[i] = br.ReadSingle();
					blockBuffer.pZ[i] = br.ReadSingle();

					// The block extents are widened per vertex, and the static extents below are
					// then widened from them.
					if (blockBuffer.pX[i] > blockBuffer.maxPX)
						blockBuffer.maxPX = blockBuffer.pX[i];
					if (blockBuffer.pX[i] < blockBuffer.minPX)
						blockBuffer.minPX = blockBuffer.pX[i];
					if (blockBuffer.pY[i] > blockBuffer.maxPY)
						blockBuffer.maxPY = blockBuffer.pY[i];
					if (blockBuffer.pY[i] < blockBuffer.minPY)
						blockBuffer.minPY = blockBuffer.pY[i];
					if (blockBuffer.pZ[i] > blockBuffer.maxPZ)
						blockBuffer.maxPZ = blockBuffer.pZ[i];
					if (blockBuffer.pZ[i] < blockBuffer.minPZ)
						blockBuffer.minPZ = blockBuffer.pZ[i];
				}

				if (blockBuffer.maxPX > pxmax)
					pxmax = blockBuffer.maxPX;
				if (blockBuffer.minPX < pxmin)
					pxmin = blockBuffer.minPX;
				if (blockBuffer.maxPY > pymax)
					pymax = blockBuffer.maxPY;
				if (blockBuffer.minPY < pymin)
					pymin = blockBuffer.minPY;
				if (blockBuffer.maxPZ > pzmax)
					pzmax = blockBuffer.maxPZ;
				if (blockBuffer.minPZ < pzmin)
					pzmin = blockBuffer.minPZ;
			}

			//Get the primitves
			using (MemoryStream ms = new MemoryStream(dataPrimitives))
			{
				BinaryReader br = new BinaryReader(ms);
				for (Int32 i = 0; i < numPrimitives; i++)
				{
					// The CCG bit mask decides the index width: 32-bit when
					// CCG_BLOCK_USE_UINT_INDICES is set, otherwise 16-bit, widened to uint.
					if (ccg.BlockBitMask.IsTypeSet(BlockBitMask.CCG_BLOCK_USE_UINT_INDICES))
					{
						blockBuffer.i1[i] = br.ReadUInt32();
						blockBuffer.i2[i] = br.ReadUInt32();
						blockBuffer.i3[i] = br.ReadUInt32();
					}
					else
					{
						blockBuffer.i1[i] = br.ReadUInt16();
						blockBuffer.i2[i] = br.ReadUInt16();
						blockBuffer.i3[i] = br.ReadUInt16();
					}
				}
			}

			if (ccg.TileList != null && ccg.TileList.Count > 0)
			{
				foreach (CCG.TileListElement tile in ccg.TileList)
				{
					if (tile == null)
						continue;
					// Each tile adds a start index and material -1; its texture names come from
					// its CCT, or from the plain tile name when it has none.
					blockBuffer.startIndicesTin.Add((uint)tile.StartIndex);
					blockBuffer.materialsTin.Add(-1);
					BlockTileIdx blockTileIdx = new BlockTileIdx(ccg.Idx, tile.TileIndexX, tile.TileIndexY);
					String ext = ".jpg";
					// The name is built from the block index and strBlockTileLetter with the tile
					// coordinates, and is registered for the block with the next free local id.
					String relativ = Path.Combine(ccg.Idx.ToString(), strBlockTileLetter + tile.TileIndexX + "_" + tile.TileIndexY);
					if (!dicTexturesOnBlock.TryGetValue(relativ, out Triple<Int32, String, String> texturePath))
					{
						texturePath = new Triple<Int32, String, String>(dicTexturesOnBlock.Count, ext, relativ);
						dicTexturesOnBlock.Add(relativ, texturePath);
					}
					Pair<CCT, string> pair;
					// When the tile has a CCT, its images are converted and named; otherwise the
					// name is recorded without writing an image.
					if (cctTiles.TryGetValue(blockTileIdx, out pair))
					{
						ProcessCCTImages(pair.V1, pair.V2, outDir, relativ, ref ext, bWriteJPG, dicSameTextures, dicTexturesOnBlock, blockBuffer, texturePath.V3, tempImageFile);
					}
					else
					{
						blockBuffer.texturesTin.Add(texturePath.V3);
					}
				}
			}

			// The marker string tables of all segments are joined into one; this offset shifts
			// each segment's table indices into the joined table.
			int iIDMarkerStringTableOffset = 0;

			if (ccg.SegmentList != null && ccg.SegmentList.Count > 0)
			{
				foreach (CCG.SegmentListElement segment in ccg.SegmentList)
				{
					if (segment == null)
						continue;
					// Counts the textured primitives in this segment so that each image gets its
					// own file name.
					Int32 texSegCounter = 0;
					//Get the strid indices
					BlockSegmentIdx blockSegmentIdx = new BlockSegmentIdx(ccg.Idx, segment.SegmentIndexX, segment.SegmentIndexY);

					//Search for the texture in the list
					CCT cct = null;
					string strPath = null;

					Pair<CCT, string> pair;
					// Looks up the segment's CCT and its file path; without one, every primitive
					// of the segment gets an empty texture name.
					if (cctSegments.TryGetValue(blockSegmentIdx, out pair))
					{
						cct = pair.V1;
						strPath = pair.V2;         // Path of the used cct file (maybe multiple block in one ccc file)
					}

					// Opened lazily on the first texture that needs reading and disposed in
					// finally, so each segment opens the file at most once.
					Stream fs = null;
					try
					{
						if (segment.PrimitiveList != null)
						{
							//Search for primitives with invisible materials, but valid texture-indices 
							Dictionary<Int32, Int32> dicTexId_Alpha = new Dictionary<int, int>();
							List<CCG.SegmentListElement.PrimitiveListElement> primitives = CCG.SegmentListElement.GetPrimitiveList(segment.PrimitiveList);
							foreach (CCG.SegmentListElement.PrimitiveListElement primitive in primitives)
							{
								// A translucent primitive gets a material for its color with alpha
								// set to opacity*255, truncated; example: 0.5 gives 127 on the
								// material's RGB, or on black when there is no material.
								if (primitive.Opacity != null && primitive.Opacity != 1.0f)
								{
									Color wColor = System.Drawing.Color.Black;
									if (primitive.MaterialIndex != null && primitive.MaterialIndex != -1)
										wColor = (System.Drawing.Color)manager.GetColor((int)primitive.MaterialIndex);

									Int32 iAlpha = (Int32)((Single)primitive.Opacity * 255);
									Color wNewColor = Color.FromArgb(iAlpha, wColor.R, wColor.G, wColor.B);
									primitive.MaterialIndex = manager.GetMaterialIndex(wNewColor);
								}

								// Maps each texture index to an alpha mode: 42 for the simple
								// alpha check and 1337 for skipping the alpha test. The first flag
								// wins per primitive, and the last primitive per texture index
								// wins.
								if (cct != null && primitive.TextureIndex != null && primitive.TextureIndex != -1)
								{
									if (primitive.PrimitiveBitMask.IsTypeSet(PrimitiveBitMask.CCG_SIMPLE_TEXTURE_ALPHA_CHECK) ||
										primitive.PrimitiveBitMask.IsTypeSet(PrimitiveBitMask.CCG_SKIP_TEXTURE_ALPHA_TEST))
									{
										if (primitive.PrimitiveBitMask.IsTypeSet(PrimitiveBitMask.CCG_SIMPLE_TEXTURE_ALPHA_CHECK))
											dicTexId_Alpha[(Int32)primitive.TextureIndex] = 42;
										else
											dicTexId_Alpha[(Int32)primitive.TextureIndex] = 1337;
									}
								}
							}
							if (segment.IDMarkerCount > 0)
							{
								listIDMarkerStrings.AddRange(segment.IDMarkerStringTable);
								foreach (CCG.SegmentListElement.IDMarkerListElement idm in segment.IDMarkerList)
								{
									// Example: if the first segment's table has 3 strings, a
									// marker index of 1 in the second segment becomes 4.
									blockBuffer.IdMarker.Add(new Int32[] { idm.MarkerStartIndex, idm.IDMarkerStringTableIndex + iIDMarkerStringTableOffset });
								}
								iIDMarkerStringTableOffset += segment.IDMarkerStringTable.Length;
							}
							//Using the primitives to find the apropriate texture from the cct file
							foreach (CCG.SegmentListElement.PrimitiveListElement primitive in segment.PrimitiveList)
							{
								// Each primitive adds one start index, one material (-1 when none)
								// and one texture name (empty when untextured), so the three lists
								// stay parallel.
								blockBuffer.startIndicesBuilding.Add((uint)primitive.StartIndex);
								blockBuffer.materialsBuilding.Add(primitive.MaterialIndex == null ? (short)-1 : (short)(int)primitive.MaterialIndex);
								if (cct != null && primitive.TextureIndex != null && primitive.TextureIndex != -1)
								{
									//Get the alpha check
									int iTemp;
									// Textures that are not in the alpha map read as 0.
									dicTexId_Alpha.TryGetValue((Int32)primitive.TextureIndex, out iTemp);

									Int64 pos, length;
									//Get the stream position and the length of the image
									cct.GetAbsolutTexturePosition((Int32)primitive.TextureIndex, out pos, out length);
									
									//Texture filename
									String relativ = Path.Combine(ccg.Idx.ToString(), "Seg" + segment.SegmentIndexX + "_" + segment.SegmentIndexY + "_" + (texSegCounter++));
									//File path to the image file
									string strFullImg = Path.Combine(outDir, relativ + ".jpg");
									FileInfo fi = new FileInfo(strFullImg);

									//File exists and has the same file size and file exits in jpg and the user active jpg as output.
									bool bExportTextures = false;
									string ext = null;
									// An existing .jpg is reused only for alpha-marked textures of
									// exactly the raw size, and then only when JPG output is off
									// or a .gz of the file exists.
									if (iTemp > 0 && fi.Exists && (fi.Length == length))
									{
										bExportTextures = !bWriteJPG || System.IO.File.Exists(Path.ChangeExtension(strFullImg, ".gz"));
										if (bExportTextures)
											ext = ".jpg";
									}

									string relativORG = relativ;

									bool bNeedsConversion = true;
									if (!bExportTextures)
									{
										//Texture not already converted, so copy the raw data to a own stream and convert it
										if (fs == null)
											fs = GetUnzippedFile(strPath);

										//Go to the stream position an give the stream to the image parser.
										fs.Position = pos;
										// Exposes only this texture's bytes, starting at its
										// absolute position in the unpacked file.
										Stream s2 = new StreamPartOfStream(fs, length);
										//This image conversion needs a stream where a forward and backward seek action can be performed.
										using (MemoryStream ms = new MemoryStream((int)length))
										{
											Shared.Core.CoreTools.CopyStream(s2, ms);
											s2 = ms;

											//We will we start at the beginning
											s2.Position = 0;

											string strHash = null;
											if (dicSameTextures != null)
											{
												//Generate MD5 Hash for the input stream
												strHash = Tools.MD5Hash.ComputeHash(s2);

												//We will we start at the beginning
												s2.Position = 0;

												//Search in a dictionary if the hash is already in the dictionary
												Pair<String> pair2;
												// If the same bytes were seen earlier in this
												// variant, the primitive points to that file and
												// extension instead of converting again.
												if (dicSameTextures.TryGetValue(strHash, out pair2))
												{
													//Get the relative path
													relativORG = pair2.V1;
													//Use the extension from the user to the new created image file.
													ext = pair2.V2;
													bNeedsConversion = false;
													bExportTextures = true;
												}
											}

											if (bNeedsConversion)
											{
												s2.Position = 0;
												// Converted with the alpha mode found above, which
												// picks the output extension.
												bExportTextures = ConvertImage(s2, 0, length, iTemp, outDir, relativ, bWriteJPG, tempImageFile, out ext);

												// The hash is recorded so that later identical
												// images in this variant reuse this file.
												if (dicSameTextures != null)
													//Save the hash and the relative path and the extension in the dictionary
													dicSameTextures.Add(strHash, new Pair<string>(relativORG, ext));
											}
										}
									}
									if (bExportTextures)
									{
										// Each name is registered once, with the next free local
										// id; a reused hash registers the first file's name.
										if (!dicTexturesOnBlock.TryGetValue(relativORG, out var s))
										{
											s = new Triple<Int32, string, string>(dicTexturesOnBlock.Count, ext, relativORG);
											dicTexturesOnBlock.Add(relativORG, s);
										}
										
										blockBuffer.texturesBuilding.Add(s.V3);
									}
									else
									{
										blockBuffer.texturesBuilding.Add("");
									}
								}
								else
									blockBuffer.texturesBuilding.Add("");
							}
						}
					}
					finally
					{
						if (fs != null)
							fs.Dispose();
					}
				}
			}



			// The joined marker strings are stored last, after every segment has added its table.
			blockBuffer.IDMarkerStringTable = listIDMarkerStrings.ToArray();

			// The filled buffer is handed to Make16BitGeoms, and the list it returns is the
			// result.
			return BlockBuffer.Make16BitGeoms(blockBuffer);
		}

		/// <summary>
		/// Writes every texture of a CCT under the same name, textureFilename, and registers that
		/// name in dicTexturesOnBlock. A same-size .jpg is reused when JPG output is off or a .gz
		/// of it exists. With a block buffer, each texture appends one entry to the tile texture
		/// list: the registered name on success, fallbackTextureName on failure. ext ends up
		/// holding the extension of the last texture.
		/// </summary>
		private static void ProcessCCTImages(CCT cct, string file, string outDir, string textureFilename, ref string ext, bool bWriteJPG, 
			Dictionary<string, Pair<string>> dicSameTextures, 
			Dictionary<string, Triple<int, string, string>> dicTexturesOnBlock,
			BlockBuffer blockBuffer, 
			string fallbackTextureName,
			string tempImageFile)
		{
			// Opened lazily, at most once per call, and disposed in finally.
			Stream fs = null;

			try
			{
				Int32 iTextureCount = cct.TextureCount;
				for (int i = 0; i < iTextureCount; i++)
				{
					long lTextureStart, lTextureSize;
					cct.GetAbsolutTexturePosition(i, out lTextureStart, out lTextureSize);
					
					bool bTransform = false;
					// Reset for each texture; the reuse check or ConvertImage sets it again.
					ext = null;
					String strFullImg = Path.Combine(outDir, textureFilename + ".jpg");
					FileInfo fi = new FileInfo(strFullImg);
					if (fi.Exists && fi.Length == lTextureSize)
					{
						bTransform = !bWriteJPG || System.IO.File.Exists(Path.ChangeExtension(strFullImg, ".gz"));
						if (bTransform)
							ext = ".jpg";
					}
					string textureFilenameWithPacking = textureFilename; 
					bool bNeedsConversion = true;
					if (!bTransform)
					{
						if (fs == null)
							fs = GetUnzippedFile(file);
						fs.Position = lTextureStart;
						Stream s2 = new StreamPartOfStream(fs, lTextureSize);
						using (MemoryStream ms = new MemoryStream((int)lTextureSize))
						{
							Shared.Core.CoreTools.CopyStream(s2, ms);
							s2 = ms;

							s2.Position = 0;

							if (bNeedsConversion)
							{
								s2.Position = 0;
								// Alpha mode 0 means no alpha marker: a signature match gives .png
								// (plus .jpg with JPG output), and any other data gives .dds.
								bTransform = ConvertImage(s2, 0, lTextureSize, 0, outDir, textureFilename, bWriteJPG, tempImageFile, out ext);
							}
						}
					}

					if (bTransform)
					{
						Triple<int, string, string> texturePath;
						if (!dicTexturesOnBlock.TryGetValue(textureFilenameWithPacking, out texturePath))
						{
							texturePath = new Triple<int, string, string>(dicTexturesOnBlock.Count, ext, textureFilenameWithPacking);
							dicTexturesOnBlock.Add(textureFilenameWithPacking, texturePath);
						}
						if(blockBuffer!=null)
							blockBuffer.texturesTin.Add(texturePath.V3);
					}
					else
					{
						if (blockBuffer != null)
							blockBuffer.texturesTin.Add(fallbackTextureName);
					}				
				}
			}
			finally
			{
				if (fs != null)
					fs.Dispose();
			}
		}

		/// <summary>
		/// Empties the per-block scratch list after ConvertVariant has finished a block.
		/// </summary>
		private void Unprepare()
		{
			_geoms.Clear();
		}

		#region image converting

		
		 
		/// <summary>
		/// Loads the image file at temp with DevIL and saves it to outpath with JPEG quality 80,
		/// returning whether both load and save succeeded. DevIL calls run under its shared lock,
		/// and took records whether the lock was taken so that finally releases it only in that
		/// case.
		/// </summary>
		private static bool ConvertImage(string temp, string outpath)
		{
			bool retis;
			Int32 imageID;
			bool took = false;

			// DevIL must be initialised before its first call, as DDSWriter does.
			Tao.DevIl.DevILImageLibrary_C.InitDevIL();
			try
			{
				System.Threading.Monitor.Enter(Tao.DevIl.DevILImageLibrary_C.lockDevIL, ref took);


				// A fresh image name is bound for this call and deleted afterwards, even when
				// loading fails.
				Tao.DevIl.Il.ilGenImages(1, out imageID);
				Tao.DevIl.Il.ilBindImage(imageID);

				retis = Tao.DevIl.Il.ilLoadImage(temp);

				if (retis)
				{
					Tao.DevIl.Il.ilSetInteger(Tao.DevIl.Il.IL_JPG_QUALITY, 80);
					if (retis)
						retis = Tao.DevIl.Il.ilSaveImage(outpath);
				}
				Tao.DevIl.Il.ilDeleteImage(imageID);
			}
			finally
			{
				if (took)
					System.Threading.Monitor.Exit(Tao.DevIl.DevILImageLibrary_C.lockDevIL);
			}
			return retis;
		}

		/// <summary>
		/// https://en.wikipedia.org/wiki/.DDS
		/// </summary>
		/// <param name="fs"></param>
		/// <param name="textureStart"></param>
		/// <param name="textureSize"></param>
		/// <param name="bForceAlphaFormat"></param>
		/// <param name="outpath"></param>
		/// <param name="textureFilename"></param>
		/// <param name="bWriteJPG"></param>
		/// <param name="extConverted"></param>
		/// <returns></returns>
		protected static bool ConvertImage(Stream fs, Int64 textureStart, Int64 textureSize, Int32 bForceAlphaFormat,
			String outpath, String textureFilename, bool bWriteJPG, string tempImageFile, out String extConverted)
		{
			extConverted = null;

			bool bRetPNG = false;
			bool bRetJPG = false;
			bool bIsPNG = true;

			// textureFilename may contain a block subfolder, so that folder is created under
			// outpath first.
			string tempOutFolder = Path.GetDirectoryName(Path.Combine(outpath, textureFilename));
			if (!Directory.Exists(tempOutFolder))
				Directory.CreateDirectory(tempOutFolder);

			BinaryReader br;

			// The raw bytes from textureStart are written to the temp file, replacing any earlier
			// content.
			using (FileStream s = new FileStream(tempImageFile, FileMode.Create))
			{
				fs.Position = textureStart;
				br = new BinaryReader(fs);
				// The first four bytes, read as a little-endian Int32, are compared with a fixed
				// signature; only a match keeps bIsPNG true.
				int iFileSignature = br.ReadInt32();
				if (iFileSignature != 0x20534444)
					bIsPNG = false;

				// Rewinds so that the signature bytes are copied as well.
				fs.Position = textureStart;

				CoreTools.CopyStream(fs, s, (int)textureSize);
			}

			String strPngPath = null;

			// On a match, the PNG target is set and counted as a success; the temp file is moved
			// there at the end.
			if (bIsPNG)
			{
				extConverted = ".png";
				strPngPath = Path.Combine(outpath, textureFilename + ".png");

				bRetPNG = true;
			}

			if (bWriteJPG || bIsPNG == false)
			{
				string ext;
				// Choosing the extension: no match, or an alpha mode above 0, gives .jpg for 42
				// and .dds otherwise; a match with mode 0 gives .jpg. Examples: a match with 1337
				// gives .dds, and no match with 0 gives .dds.
				if (bForceAlphaFormat > 0 || bIsPNG == false)
				{
					if (bForceAlphaFormat == 42)
						ext = ".jpg";
					else
						ext = ".dds";
				}
				else
					ext = ".jpg";
				// A .png chosen earlier stays the reported extension, even when a second file is
				// written.
				if (extConverted == null)
					extConverted = ext;
				outpath = Path.Combine(outpath, textureFilename + ext);

				bRetJPG = ConvertImage(tempImageFile, outpath);

				// The save counts only if the file actually exists afterwards.
				if (bRetJPG)
					bRetJPG = File.Exists(outpath);
			}

			// The temp file is renamed to the PNG target unless that file already exists; in that
			// case the temp file stays until ConvertVariant deletes it.
			if (strPngPath != null && !File.Exists(strPngPath))
			{
				File.Move(tempImageFile, strPngPath);
			}

			// On a match, success needs the PNG step and, with JPG output, also the conversion.
			// Without a match, the conversion result matters only when JPG output is on; example:
			// no match with bWriteJPG false returns true whatever DevIL did.
			return (bIsPNG == false || bRetPNG) && (!bWriteJPG || bRetJPG);
		}
		#endregion
		#endregion
	}

}
