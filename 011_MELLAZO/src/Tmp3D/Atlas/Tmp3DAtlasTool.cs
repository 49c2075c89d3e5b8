/*
 * Packs a model's textures into per-block atlas images and rewrites vertex UVs so they point into
 * those atlases. BuildOptimizedAtlases drives the run. It measures each material texture, snaps
 * UVs that lie very close to whole numbers, and rules out textures whose UV ranges repeat or
 * straddle an integer boundary. CreateTiles then derives TileSize from material extents and
 * assigns each textured group to a grid block by its bounding-box center. The remaining candidate
 * textures are fed block by block to AtlasGenerator, and TransformModelTextureCoordinates maps the
 * UVs into the generated atlases and points materials at the atlas files. The temp path and
 * TileSize are instance state written early in a run and read by later steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using MELLAZO.AtlasGeneratorDevIL;
using MELLAZO.AtlasGeneratorDevIL.XML;
using Shared.Constants;
using Shared.Core.Common;
using Shared.Formats.Common;
using Shared.Geo.Common;
using SlimMath;
using ThreeDeePdfWriter.Tmp3D.Data;
using VertexPositionNormalTexture = ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture;

namespace Tmp3D.Atlas
{
	public class Tmp3DAtlasTool
	{
		#region "private"

		/// <summary>
		/// Set at the start of BuildOptimizedAtlases and read by MappingFileNameFromAbsolutePath,
		/// which the atlas generator calls back, so it must be assigned before any atlas is
		/// created.
		/// </summary>
		private String _strTempPath;
		/// <summary>
		/// Lower clamp for TileSize when no textured material lies on terrain, and the size used
		/// when the model has no textured material at all.
		/// </summary>
		private readonly float _minimumTileSize;

		/// <summary>
		/// Upper clamp for TileSize in the non-terrain case; terrain extents are never clamped.
		/// </summary>
		private readonly float _maximumTileSizeNonTerrain;
		/// <summary>
		/// When true, terrain groups get no UV range entry, so the atlas pass leaves their
		/// coordinates unchanged; the earlier UV snapping still applies to them.
		/// </summary>
		private readonly bool _bSkipTerrain;

		#endregion
		/// <summary>
		/// Written by CreateTiles on each build; the constructor's 100 only stands until then.
		/// </summary>
		public float TileSize { get; private set; }

		public Tmp3DAtlasTool()
		{
			_minimumTileSize = 100;
			_maximumTileSizeNonTerrain = 500;
			// Block lookup goes through this replaceable delegate, so callers can substitute their
			// own grid mapping; by default it is the static GetBlockIdx.
			GetBlockIdx_ = GetBlockIdx;

			TileSize = 100;
			_bSkipTerrain = true;
		}
		/// <summary>
		/// Chains to the default constructor first, so the delegate and the initial TileSize are
		/// set, and then overrides the three limits.
		/// </summary>
		public Tmp3DAtlasTool(float minimumTileSize, float maximumTileSizeNonTerrain, bool bSkipTerrain)
			: this()
		{
			_minimumTileSize = minimumTileSize;
			_maximumTileSizeNonTerrain = maximumTileSizeNonTerrain;
			_bSkipTerrain = bSkipTerrain;
		}

		/// <summary>
		/// Works in place on model: each group's vertex list is replaced, and when any atlas is
		/// built, material textures are changed and the material pool is rebuilt. Returns silently
		/// on a null model. bAllowMaterialWithTextureAndColor is passed only to
		/// RebuildMaterialPool.
		/// </summary>
		public void BuildOptimizedAtlases<G, V>(BaseModel<G, V> model, String strTempPath, bool bAllowMaterialWithTextureAndColor,
			AlvoZo.Shared.Classes.FuncIn<String> funcInfoMessage = null)
			where G : BaseGroup<V>
			where V : VertexPositionNormalTexture
		{
			if (model == null)
				return;

			// Stored for the file-name callback used during atlas generation.
			_strTempPath = strTempPath;

			// Candidate textures for atlasing; an entry is removed whenever a later check rules
			// its texture out.
			Dictionary<String, String> dicNeedMultipleAtlasesTextures = new Dictionary<String, String>();
			// Textures excluded from atlasing, because their UVs repeat or straddle an integer or
			// because they are too large; the second UV pass skips faces whose texture is in here.
			Dictionary<String, String> dicAtlasedTextures = new Dictionary<String, String>();
			// Per group and per texture, the accumulated UV bounds as ((minU, minV), (maxU,
			// maxV)); read later to shift coordinates back into the unit square.
			Dictionary<G, Dictionary<String, Pair<Pair<float>>>> dictGroupTextureOffsets = new Dictionary<G, Dictionary<string, Pair<Pair<float>>>>();

			// Maps a texture path to (height, width) as returned by the dimension reader. A null
			// value marks a texture whose size could not be read, and caching it means the same
			// path is not read again.
			Dictionary<String, Pair<Int32>> dictTextureSizeCache = new Dictionary<string, Pair<int>>();
			List<String> listWrongTexturePaths = new List<string>();

			foreach (Material material in model.Materials)
			{
				if (material != null && !String.IsNullOrEmpty(material.Texture))
				{
					Pair<Int32> texSize = null;
					if (!dictTextureSizeCache.TryGetValue(material.Texture, out texSize))
					{
						try
						{
							Int32 height, width;
							bool bHasColorPalette;
							// Exceptions from the reader are swallowed, so an unreadable file only
							// lands in listWrongTexturePaths instead of aborting the build.
							if (MELLAZO.MellaZoImageLib.ImageDimensionGetter.GetDimensions(material.Texture, out height, out width, out bHasColorPalette))
								texSize = new Pair<int>(height, width);
						}
						catch (Exception excp)
						{
						}
						if (texSize == null)
							listWrongTexturePaths.Add(material.Texture);
						dictTextureSizeCache.Add(material.Texture, texSize);
					}
				}
			}

			// First pass: snaps texture coordinates that lie within a small threshold of a whole
			// number onto it, so a value like 0.9995 does not later count as crossing into the
			// next unit.
			foreach (G group in model.Groups)
			{
				if (group.Id == "__skybox")
					continue;
				V[] uvCoordsCopy = null;
				foreach (Face face in group.Faces)
				{
					if (face.Material != null && !String.IsNullOrEmpty(face.Material.Texture))
					{
						// dicAtlasedTextures is still empty at this point, so every textured face
						// is trimmed.
						if (!dicAtlasedTextures.ContainsKey(face.Material.Texture))
						{
							// The group's vertices are copied lazily on its first textured face
							// and written back after the loop; groups with no textured face keep
							// their list untouched.
							if (uvCoordsCopy == null)
							{
								uvCoordsCopy = new V[group.Vertices.Count];
								group.Vertices.CopyTo(uvCoordsCopy, 0);
							}

							// The threshold is the larger of 1/512 and one texel. Example: a
							// texture 256 high gives 1/256 ≈ 0.0039 for V, while 2048 wide gives
							// 1/2048, which loses to 1/512 for U.
							float minThreshold = 1.0f / 512;
							float thresholdY = minThreshold;
							float thresholdX = minThreshold;
							// The indexer throws if a face's texture was not measured above, so
							// every face material's texture must also appear in model.Materials.
							Pair<Int32> size = dictTextureSizeCache[face.Material.Texture];
							if (size != null)
							{
								// V1 is height and V2 is width, matching the order in which the
								// cache was filled, so Y uses V1.
								float fSizeInvertedY = (1.0f / size.V1);
								float fSizeInvertedX = (1.0f / size.V2);

								float texelThresholdX = fSizeInvertedX - Single.Epsilon;
								float texelThresholdY = fSizeInvertedY - Single.Epsilon;

								thresholdX = Math.Max(thresholdX, texelThresholdX);
								thresholdY = Math.Max(thresholdY, texelThresholdY);
							}

							// A vertex shared between faces can be trimmed more than once; this is
							// harmless because TrimThreshold returns an exact whole number
							// unchanged.
							for (int f = 0; f < 3; f++)
							{
								Vector2 uvCoords = uvCoordsCopy[face[f]].Texture;
								uvCoords.X = TrimThreshold(uvCoords.X, thresholdX);
								uvCoords.Y = TrimThreshold(uvCoords.Y, thresholdY);
								uvCoordsCopy[face[f]].Texture = uvCoords;
							}
						}
					}
				}
				if (uvCoordsCopy != null)
				{
					group.Vertices.Clear();
					group.Vertices.AddRange(uvCoordsCopy);
				}
			}

			// Second pass: accumulates each texture's UV bounds per group and decides whether the
			// texture can be atlased.
			foreach (G group in model.Groups)
			{
				if (group.Id == "__skybox")
					continue;
				// Skipped groups get no bounds entry, which later makes
				// TransformModelTextureCoordinates pass over them.
				if (_bSkipTerrain && group.IsTerrain)
				{
					continue;
				}

				Dictionary<String, Pair<Pair<float>>> dicMinMaxXY = new Dictionary<String, Pair<Pair<float>>>();
				dictGroupTextureOffsets.Add(group, dicMinMaxXY);
				V[] uvCoordsCopy = null;

				foreach (Face face in group.Faces)
				{
					float minX = Single.MaxValue, minY = Single.MaxValue, maxX = Single.MinValue, maxY = Single.MinValue;
					if (face.Material != null && !String.IsNullOrEmpty(face.Material.Texture))
					{
						if (!dicAtlasedTextures.ContainsKey(face.Material.Texture))
						{
							if (uvCoordsCopy == null)
							{
								uvCoordsCopy = new V[group.Vertices.Count];
								group.Vertices.CopyTo(uvCoordsCopy, 0);
							}

							// Bounds of this face alone; they are merged into the running
							// per-texture bounds below.
							float minX2 = Single.MaxValue, minY2 = Single.MaxValue, maxX2 = Single.MinValue, maxY2 = Single.MinValue;
							for (int f = 0; f < 3; f++)
							{
								Vector2 uvCoords = uvCoordsCopy[face[f]].Texture;

								minX2 = Math.Min(minX2, uvCoords.X);
								minY2 = Math.Min(minY2, uvCoords.Y);

								maxX2 = Math.Max(maxX2, uvCoords.X);
								maxY2 = Math.Max(maxY2, uvCoords.Y);
							}

							Pair<Pair<float>> texturerange;
							if (!dicMinMaxXY.TryGetValue(face.Material.Texture, out texturerange))
							{
								texturerange = new Pair<Pair<float>>(new Pair<float>(minX2, minY2), new Pair<float>(maxX2, maxY2));
								dicMinMaxXY.Add(face.Material.Texture, texturerange);
							}
							else
							{
								texturerange.V1.V1 = Math.Min(texturerange.V1.V1, minX2);
								texturerange.V1.V2 = Math.Min(texturerange.V1.V2, minY2);

								texturerange.V2.V1 = Math.Max(texturerange.V2.V1, maxX2);
								texturerange.V2.V2 = Math.Max(texturerange.V2.V2, maxY2);
							}
							float minXAll = texturerange.V1.V1;
							float maxXAll = texturerange.V2.V1;
							float minYAll = texturerange.V1.V2;
							float maxYAll = texturerange.V2.V2;
							float widthX = maxXAll - minXAll;
							float widthY = maxYAll - minYAll;
							// A range wider than one unit means the texture repeats, which a
							// single atlas sub-rectangle cannot reproduce.
							bool bCrossOne = (widthX > 1) || (widthY > 1);
							float minXAllFloor = (float) Math.Floor(minXAll);
							float maxXAllFloor = (float) Math.Floor(maxXAll);
							float minYAllFloor = (float) Math.Floor(minYAll);
							float maxYAllFloor = (float) Math.Floor(maxYAll);
							float minXAllCeiling = (float) Math.Ceiling(minXAll);
							float minYAllCeiling = (float) Math.Ceiling(minYAll);
							bool bIntegerEdgeX1 = minXAll == minXAllFloor;
							bool bIntegerEdgeX2 = maxXAll == maxXAllFloor;
							bool bIntegerEdgeY1 = minYAll == minYAllFloor;
							bool bIntegerEdgeY2 = maxYAll == maxYAllFloor;
							bool bSpaceWithOne = false;
							// Within one unit of width, the range still must not span an integer
							// boundary. Example: U from 0.5 to 1.2 has floors 0 and 1 and no
							// integer edge, so the texture is excluded. U from 0 to 1 also has
							// different floors, but an edge sits exactly on an integer and the
							// width is 1, so it stays eligible. V is checked only if U passed.
							if (!bCrossOne)
							{
								bSpaceWithOne = minXAllFloor != maxXAllFloor;
								if (bSpaceWithOne)
								{
									if ((bIntegerEdgeX1 || bIntegerEdgeX2) && (widthX <= 1))
										bSpaceWithOne = false;
								}

								if (!bSpaceWithOne)
								{
									bSpaceWithOne = minYAllFloor != maxYAllFloor;
									if (bSpaceWithOne)
									{
										if ((bIntegerEdgeY1 || bIntegerEdgeY2) && (widthY <= 1))
											bSpaceWithOne = false;
									}
								}
							}

							// Also excludes the texture when the accumulated range holds exactly
							// one interior integer and this face itself spans across it. Example:
							// range [0.5, 1.5] gives ceiling 1 and floor 1, and a face from 0.6 to
							// 1.4 straddles 1.
							bool bTransform = ((minXAllCeiling == maxXAllFloor) && (minX2 < minXAllCeiling) && (maxX2 > maxXAllFloor))
											  || ((minYAllCeiling == maxYAllFloor) && (minY2 < minYAllCeiling) && (maxY2 > maxYAllFloor));
							// An exclusion holds for the whole model: the texture leaves the
							// candidate set, and later faces using it are skipped in every group.
							// Otherwise the texture becomes a candidate, though a later face may
							// still exclude it.
							if (bCrossOne || bSpaceWithOne || bTransform)
							{
								dicAtlasedTextures.Add(face.Material.Texture, face.Material.Texture);
								dicNeedMultipleAtlasesTextures.Remove(face.Material.Texture);
							}
							else if (!dicNeedMultipleAtlasesTextures.ContainsKey(face.Material.Texture))
								dicNeedMultipleAtlasesTextures.Add(face.Material.Texture, face.Material.Texture);
						}
					}
				}

				if (uvCoordsCopy != null)
				{
					group.Vertices.Clear();
					group.Vertices.AddRange(uvCoordsCopy);
				}
			}

			Dictionary<G, BlockIdx> dicGroupIdx;
			// Assigns every textured group to a grid block and sets TileSize; this must run before
			// the atlas step, because blocks and dicGroupIdx drive that step.
			Dictionary<Pair<BlockIdx, RGBAL>, Dictionary<Material, Object>> blocks = CreateTiles(model, out dicGroupIdx);
			Debug.Assert(TileSize != 0);

			// When no candidate survived, nothing is built, and no coordinates or materials change
			// beyond the UV snapping.
			if (dicNeedMultipleAtlasesTextures.Count > 0)
			{
				Dictionary<BlockIdx, List<Pair<string, List<AtlasTextureMappingTexture>>>> mappings = new Dictionary<BlockIdx, List<Pair<string, List<AtlasTextureMappingTexture>>>>();

				// Holds the first block seen for each material, or null once the material has been
				// found twice in the same block.
				Dictionary<Material, BlockIdx> dicMatDone = new Dictionary<Material, BlockIdx>();
				foreach (KeyValuePair<Pair<BlockIdx, RGBAL>, Dictionary<Material, Object>> block in blocks)
				{
					BlockIdx idxblock = block.Key.V1;
					Dictionary<Material, Object> materials = block.Value;
					List<Material> materialsToRemove = new List<Material>();
					foreach (Material material in materials.Keys)
					{
						if (String.IsNullOrEmpty(material.Texture))
						{	}
						else
						{
							BlockIdx idxDone;
							// A material met again in a different block makes its texture
							// ineligible, since atlas results are stored per block. Met again in
							// the same block, it is dropped from this block's set and marked null,
							// so further encounters are ignored.
							if (dicMatDone.TryGetValue(material, out idxDone))
							{
								if (idxDone != null)
								{
									//same texture in different blocks
									if (idxDone != idxblock)
									{
										//set texture as cleared
										bool bRemoved = dicNeedMultipleAtlasesTextures.Remove(material.Texture);
									}
									else
									{
										dicMatDone[material] = null;
										materialsToRemove.Add(material);
									}
								}
							}
							else
								dicMatDone.Add(material, idxblock);
						}
					}

					// Removal is deferred because changing a Dictionary while enumerating its Keys
					// throws.
					foreach (Material materialsToRemovePtr in materialsToRemove)
					{
						materials.Remove(materialsToRemovePtr);
					}
				}

				int countAtlasMaterials = 0;
				foreach (KeyValuePair<Pair<BlockIdx, RGBAL>, Dictionary<Material, Object>> block in blocks)
				{
					Pair<BlockIdx, RGBAL> blockKey = block.Key;
					Dictionary<Material, Object> materials = block.Value;
					// Textures of this block that are still candidates.
					List<String> allclearedpaths = new List<string>();

					foreach (Material material in materials.Keys)
					{
						if (String.IsNullOrEmpty(material.Texture))
						{	}
						else
						{
							if (dicNeedMultipleAtlasesTextures.ContainsKey(material.Texture))
								allclearedpaths.Add(material.Texture);
						}
					}
					countAtlasMaterials++;
					// The generator is disposed in finally, which also runs on the continue that
					// skips a block.
					AtlasGenerator gen = new AtlasGenerator();
					try
					{
						// A fresh options object for each block, since OutputFile is set per block
						// below.
						AtlasOptions options = GetAtlasOptions();

						//special case: all textures are power of two for width and height -> if there is more than one
						// we can merge then in one atlas but with a maximum size of whole atlas dim
						List<String> listAtlasedTextures = new List<string>();
						List<Pair<Int32>> listTextureSizes = new List<Pair<int>>();
						List<String> listClearedTextures = new List<String>();
						bool bMixedPowerTwo = true;
						foreach (String texture in allclearedpaths)
						{
							Pair<Int32> currentTextureSize;
							if (dictTextureSizeCache.TryGetValue(texture, out currentTextureSize) && currentTextureSize != null)
							{
								Int32 maxDim = Math.Max(currentTextureSize.V1, currentTextureSize.V2);
								// Textures larger than MaxTextureSize (4096) on a side, or at
								// least AtlasMaxDim, are excluded and keep their own files.
								if ((maxDim > options.MaxTextureSize) || (maxDim >= options.AtlasMaxDim))
								{
									if (!dicAtlasedTextures.ContainsKey(texture))
										dicAtlasedTextures.Add(texture, texture);
									listClearedTextures.Add(texture);
								}
								else
								{
									if (bMixedPowerTwo && (!AtlasGenerator.IsPowerOfTwo(currentTextureSize.V1) || !AtlasGenerator.IsPowerOfTwo(currentTextureSize.V2)))
										bMixedPowerTwo = false;
									listAtlasedTextures.Add(texture);
									listTextureSizes.Add(currentTextureSize);
								}
							}
							else
							{
								// No usable size: the texture is counted as a wrong path and
								// dropped.
								listWrongTexturePaths.Add(texture);
								listClearedTextures.Add(texture);
							}
						}

						foreach (String clearedPath in listClearedTextures)
							dicNeedMultipleAtlasesTextures.Remove(clearedPath);

						// Skips the block when fewer than two textures remain and all are
						// power-of-two sized, which includes the empty case; a single
						// non-power-of-two texture still goes through the generator.
						if (listAtlasedTextures.Count < 2 && bMixedPowerTwo)
							continue;
						int textCount = dicNeedMultipleAtlasesTextures.Count;
						int atlasedCount = dicAtlasedTextures.Count;
						int wrongCount = listWrongTexturePaths.Count;
						// Each block gets its own subfolder under the temp path, named from the
						// block key's text.
						string dirName = Path.Combine(strTempPath, ("atlasMatGroup" + blockKey));
						if (!Directory.Exists(dirName))
							Directory.CreateDirectory(dirName);
						options.OutputFile = Path.Combine(dirName, "texatlastemplate");
						// The callback turns absolute paths into names relative to the temp path,
						// which TransformModelTextureCoordinates later recombines with the same
						// path to find the original texture.
						AtlasTextureMapping mapping = gen.CreateTextureAtlases(listAtlasedTextures, listTextureSizes.ToArray(), options,
							MappingFileNameFromAbsolutePath);

						Dictionary<string, string> atlasNames = new Dictionary<string, string>();
						foreach (AtlasTextureMappingTexture t in mapping.Mappings)
							atlasNames[t.atlas] = t.atlas;
						// Results are grouped by block index only; the RGBAL part of the key is
						// dropped, so one block may hold several atlas folders.
						if (!mappings.TryGetValue(blockKey.V1, out var directoryList))
							mappings.Add(blockKey.V1, directoryList = new List<Pair<string, List<AtlasTextureMappingTexture>>>());
						directoryList.Add(new Pair<string, List<AtlasTextureMappingTexture>>(dirName, mapping.Mappings));
					}
					finally
					{
						gen?.Dispose();	
					}
				}


				int materialCountBefore = model.Materials.MaterialCount;
				// Rewrites UVs and material textures first, then rebuilds the pool from the
				// changed materials.
				TransformModelTextureCoordinates(model, mappings, strTempPath, dictGroupTextureOffsets, dicGroupIdx);
				model.RebuildMaterialPool(bAllowMaterialWithTextureAndColor);
				int materialCountAfter = model.Materials.MaterialCount;

			}
		}

		/// <summary>
		/// Removes every occurrence of the temp path from name, then any leading slashes or
		/// backslashes. Example: temp "/tmp" and "/tmp/b/a.png" give "b/a.png".
		/// </summary>
		private String MappingFileNameFromAbsolutePath(String name)
		{
			String fileName = name.Replace((_strTempPath), "").TrimStart('/', '\\');
			return fileName;
		}

		/// <summary>
		/// Snaps uv to a whole number when it is closer than threshold, checking the floor first
		/// and then floor + 1. Example with threshold 0.002: 2.999 is 0.999 above its floor 2 and
		/// 0.001 below 3, so it returns 3; -0.001 returns 0; 2.5 comes back unchanged.
		/// </summary>
		private static float TrimThreshold(float uv, float threshold)
		{
			int upper = 0;
			{
				int lower = (int)Math.Floor(uv);
				if ((uv - lower) < threshold)
				{
					if (uv != lower)
						uv = lower;
					return uv;
				}
				else
				{
					lower = lower + 1;
					upper = lower;
				}
			}
			if ((upper - uv) < threshold)
				if (uv != upper)
					uv = upper;
			return uv;
		}

		/// <summary>
		/// Signature of GetBlockIdx_: a position and the edge length of a square grid cell.
		/// </summary>
		public delegate BlockIdx delGetBlockIdx(Vector3 vec, float BlockDimension);
		public delGetBlockIdx GetBlockIdx_;
		/// <summary>
		/// Maps a position to a 2D grid cell from X and a second axis chosen by Location.UpAxis: Z
		/// when the up axis is Z, otherwise Y.
		/// </summary>
		public static BlockIdx GetBlockIdx(Vector3 vec, float BlockDimension)
		{
			int ix = GetBlockFromPos(vec.X, BlockDimension);
			int iy;
			if (Location.UpAxis == CoordinateSystemAxis.Z)
				iy = GetBlockFromPos(vec.Z, BlockDimension);
			else
				iy = GetBlockFromPos(vec.Y, BlockDimension);

			return new BlockIdx(ix, iy);
		}

		/// <summary>
		/// Returns 1 plus the number of whole cells covered by |fPos|, with the sign of fPos, so
		/// there is no cell 0. Example with dimension 100: 250 gives 3, -250 gives -3, 0 and 99
		/// give 1, and -0.5 gives -1.
		/// </summary>
		private static int GetBlockFromPos(float fPos, float BlockDimension)
		{
			bool bNeg = false;
			if (fPos < 0)
			{
				bNeg = true;
				fPos = -fPos;
			}

			float blockUse = BlockDimension;
			int iRet = 1 + (int)(fPos / blockUse);

			return bNeg ? -iRet : iRet;
		}

		#region "Helper"
		/// <summary>
		/// Sizes the tile grid and buckets textured materials by block, ignoring groups named
		/// "__skybox" but including terrain. Returns, per (block, material RGBAL) key, a set of
		/// materials whose values are null. It also returns in dicGroupIdx the block of every group
		/// that has at least one textured face.
		/// </summary>
		private Dictionary<Pair<BlockIdx, RGBAL>, Dictionary<Material, Object>> CreateTiles<G, V>(BaseModel<G, V> model, out Dictionary<G, BlockIdx> dicGroupIdx)
			where G : BaseGroup<V>
			where V : VertexPositionNormalTexture
		{
			Dictionary<Material, GeometryInfoForMaterial> dicGeometrieInfoByMaterial = new Dictionary<Material, GeometryInfoForMaterial>();

			int idx = 0;
			foreach (G group in model.Groups)
			{
				idx++;
				if (group.Id == "__skybox")
					continue;

				bool bIsTerrain = group.IsTerrain;

				VertexPositionNormalTexture[] verticesCopy = null;
				int iFaceIdx = 0;
				foreach (Face face in group.Faces)
				{
					iFaceIdx++;
					if (face.Material != null && !String.IsNullOrEmpty(face.Material.Texture))
					{
						if (verticesCopy == null)
							verticesCopy = (VertexPositionNormalTexture[])group.Vertices.ToArray();

						if (!dicGeometrieInfoByMaterial.TryGetValue(face.Material, out var geoinfo))
						{
							geoinfo = new GeometryInfoForMaterial(face.Material);
							dicGeometrieInfoByMaterial.Add(face.Material, geoinfo);
						}
						// A material counts as terrain if any group using it is terrain.
						geoinfo.MaterialIsOnTerrain |= bIsTerrain;
						geoinfo.UpdateInfoWithFace(face, verticesCopy);
					}
				}
			}

			// If any textured material is on terrain, TileSize is the largest max(X width, Z
			// width) among terrain materials, unclamped. Otherwise it is the largest extent of all
			// materials, clamped to [_minimumTileSize, _maximumTileSizeNonTerrain]. Example with
			// defaults and extents 50 then 800: the first gives max(100, min(500, 50)) = 100, and
			// the second gives min(500, 800) = 500.
			float fResult = Single.MinValue;
			bool bHadTerrain = false;
			foreach (var geoinfo in dicGeometrieInfoByMaterial.Values)
			{
				Debug.Assert(!String.IsNullOrEmpty(geoinfo.Material.Texture));
				float fMax = Math.Max(geoinfo.WidthX, geoinfo.WidthZ);
				if (geoinfo.MaterialIsOnTerrain)
				{
					fResult = Math.Max(fResult, fMax);
					bHadTerrain = true;
				}
			}

			if (!bHadTerrain)
			{
				foreach (var geoinfo in dicGeometrieInfoByMaterial.Values)
				{
					Debug.Assert(!String.IsNullOrEmpty(geoinfo.Material.Texture));
					float fMax = Math.Max(geoinfo.WidthX, geoinfo.WidthZ);
					fResult = Math.Max(_minimumTileSize, Math.Min(_maximumTileSizeNonTerrain, Math.Max(fResult, fMax)));
				}
				// No textured material at all.
				if (dicGeometrieInfoByMaterial.Count == 0)
					fResult = _minimumTileSize;
			}


			TileSize = fResult;

			dicGroupIdx = new Dictionary<G, BlockIdx>();
			Dictionary<Pair<BlockIdx, RGBAL>, Dictionary<Material, Object>> blocks = new Dictionary<Pair<BlockIdx, RGBAL>, Dictionary<Material, Object>>();

			idx = 0;
			// Second pass: each group is placed in the block holding its bounding-box center,
			// computed once on its first textured face, so all of its faces share that block.
			foreach (G group in model.Groups)
			{
				idx++;
				if (group.Id == "__skybox")
					continue;

				BlockIdx blockidxGroup = null;

				VertexPositionNormalTexture[] verticesCopy = null;
				int iFaceIdx = 0;
				foreach (Face face in group.Faces)
				{
					iFaceIdx++;
					if (face.Material != null && !String.IsNullOrEmpty(face.Material.Texture))
					{
						if (blockidxGroup == null)
						{
							Vector3 boxMin = new Vector3();
							Vector3 boxMax = new Vector3();
							group.GetBoundingBox(ref boxMin, ref boxMax);
							Vector3 center = boxMin + (boxMax - boxMin) / 2;

							// Uses the TileSize just set above.
							blockidxGroup = GetBlockIdx_(center, TileSize);
							Pair<BlockIdx, RGBAL> key = new Pair<BlockIdx, RGBAL>(blockidxGroup, face.Material.RGBAL);

							StringBuilder sb = new StringBuilder();
							sb.AppendLine(blockidxGroup.ToString());
							sb.AppendLine(TileSize.ToString());
							sb.AppendLine(center.ToString());

							Vector2 bl = new Vector2(boxMin.X, boxMin.Z);
							Vector2 bm = new Vector2(boxMin.X, boxMax.Z);
							Vector2 bh = new Vector2(boxMax.X, boxMax.Z);
							Vector2 bo = new Vector2(boxMax.X, boxMin.Z);
							var str = String.Concat(new object[]
							{
								"LINESTRING(", bl.X, " ", bl.Y,
								", ", bm.X, " ", bm.Y,
								", ", bh.X, " ", bh.Y,
								", ", bo.X, " ", bo.Y,
								", ", bl.X, " ", bl.Y, ")"
							});
							str = str.Replace(',', '.').Replace(';', ',');
							sb.AppendLine(str);

							sb.AppendLine();
							// The key pairs the group's block with the face material's RGBAL, so a
							// group whose materials differ in RGBAL adds to several keys in its
							// block.
							if (!blocks.TryGetValue(key, out var dicMat))
								blocks.Add(key, dicMat = new Dictionary<Material, Object>());

							if (!dicMat.ContainsKey(face.Material))
								dicMat.Add(face.Material, null);

							dicGroupIdx.Add(group, blockidxGroup);
						}
						else
						{
							Pair<BlockIdx, RGBAL> key = new Pair<BlockIdx, RGBAL>(blockidxGroup, face.Material.RGBAL);
							if (!blocks.TryGetValue(key, out var dicMat))
								blocks.Add(key, dicMat = new Dictionary<Material, Object>());

							if (!dicMat.ContainsKey(face.Material))
								dicMat.Add(face.Material, null);
						}
					}
				}
			}
			return blocks;
		}


		/// <summary>
		/// Remaps the UVs of groups that have both a bounds entry and a block into the atlases
		/// built for that block, then points materials at the atlas files. Any exception is
		/// swallowed after breaking into an attached debugger. Groups processed before the
		/// exception keep their new coordinates, while materials change only after all groups
		/// finish.
		/// </summary>
		private void TransformModelTextureCoordinates<G, V>(BaseModel<G, V> model, Dictionary<BlockIdx, List<Pair<String, List<AtlasTextureMappingTexture>>>> mappings, string basePathTexture,
			Dictionary<G, Dictionary<String, Pair<Pair<float>>>> dicdicMinXY,
			Dictionary<G, BlockIdx> dicGroupIdx)
			where G : BaseGroup<V>
			where V : VertexPositionNormalTexture
		{
			try
			{
				if (mappings.Count == 0)
					return;

				// Keyed by (block, original texture path): combining the base path with the
				// relative mapping name rebuilds the path the faces use. Add throws on a repeated
				// key, which the outer catch absorbs before any group changes.
				Dictionary<Pair<BlockIdx, String>, Pair<String, AtlasTextureMappingTexture>> textureMappings = new Dictionary<Pair<BlockIdx, string>, Pair<string, AtlasTextureMappingTexture>>();
				Dictionary<String, String> dictAtlases = new Dictionary<string, string>();
				foreach (KeyValuePair<BlockIdx, List<Pair<string, List<AtlasTextureMappingTexture>>>> key in mappings)
				{
					BlockIdx blockIdx = key.Key;
					List<Pair<string, List<AtlasTextureMappingTexture>>> blockMappings = key.Value;
					foreach (Pair<string, List<AtlasTextureMappingTexture>> atlasMapping in blockMappings)
					{
						foreach (AtlasTextureMappingTexture textureMapping in atlasMapping.V2)
						{
							String pathOriginal = Path.Combine(basePathTexture, textureMapping.name);
							String atlasPath = atlasMapping.V1;
							String path = Path.Combine(atlasPath, textureMapping.atlas);
							textureMappings.Add(new Pair<BlockIdx, String>(blockIdx, pathOriginal), new Pair<string, AtlasTextureMappingTexture>(atlasPath, textureMapping));
							if (!dictAtlases.ContainsKey(textureMapping.atlas))
								dictAtlases.Add(textureMapping.atlas, path);
						}
					}
				}

				// Maps an original texture path to its full atlas file path; used at the end to
				// retarget materials.
				Dictionary<string, string> dictOriginalToAtlas = new Dictionary<string, string>();

				// Per-face scratch space; a null entry marks a corner whose vertex was already
				// remapped.
				Vector2?[] newUV = new Vector2?[3];

				foreach (G group in model.Groups)
				{
					if (!dicdicMinXY.TryGetValue(group, out var dictionaryTextueMinMax))
					{
						if (Debugger.IsAttached && !group.IsTerrain)
							Debugger.Break();
						continue;
					}

					if (!dicGroupIdx.TryGetValue(group, out BlockIdx groupIdx))
						continue;

					// Records the mapping each vertex was remapped with, so a vertex shared by
					// several faces is moved into the atlas only once.
					object[] vertexMappings = new object[group.Vertices.Count];

					V[] verticeCopy = null;

					Pair<BlockIdx, String> key = null;
					String tempTexture = null;
					Pair<String, AtlasTextureMappingTexture> mapping = null;
					foreach (Face face in group.Faces)
					{
						if (face.Material == null || String.IsNullOrEmpty(face.Material.Texture))
							continue;

						// The mapping lookup is repeated only when the texture differs from the
						// previous face's.
						if ((key == null) || (face.Material.Texture != tempTexture))
						{
							tempTexture = face.Material.Texture;
							key = new Pair<BlockIdx, String>(groupIdx, face.Material.Texture);
							textureMappings.TryGetValue(key, out mapping);
						}
						if (mapping == null)
							continue;

						object vertex1Mapping = vertexMappings[face.Index1];
						object vertex2Mapping = vertexMappings[face.Index2];
						object vertex3Mapping = vertexMappings[face.Index3];

						String atlasPath = mapping.V1;

						AtlasTextureMappingTexture uvMap = mapping.V2;
						// At least one corner still holds original UVs; faces whose corners are
						// all done are only checked by asserts.
						if ((vertex1Mapping == null) || (vertex2Mapping == null) || (vertex3Mapping == null))
						{
							String atlasPathFull = Path.Combine(atlasPath, uvMap.atlas);
							if (dictOriginalToAtlas.TryGetValue(face.Material.Texture, out String pathExisting))
								Debug.Assert(pathExisting == atlasPathFull);
							else
								dictOriginalToAtlas.Add(face.Material.Texture, atlasPathFull);

							newUV[0] = null;
							newUV[1] = null;
							newUV[2] = null;

							if (verticeCopy == null)
							{
								verticeCopy = new V[group.Vertices.Count];
								group.Vertices.CopyTo(verticeCopy, 0);
							}

							float woffset = (float)uvMap.woffset;
							float hoffset = (float)uvMap.hoffset;
							float width = (float)uvMap.width;
							float height = (float)uvMap.height;
							int originFlipFactor = uvMap.OriginFlipFactor;

							if (vertex1Mapping == null)
								newUV[0] = verticeCopy[face[0]].Texture;
							else
								Debug.Assert(ReferenceEquals(vertex1Mapping, uvMap));

							if (vertex2Mapping == null)
								newUV[1] = verticeCopy[face[1]].Texture;
							else
								Debug.Assert(ReferenceEquals(vertex2Mapping, uvMap));

							if (vertex3Mapping == null)
								newUV[2] = verticeCopy[face[2]].Texture;
							else
								Debug.Assert(ReferenceEquals(vertex3Mapping, uvMap));

							Pair<Pair<float>> minmax = dictionaryTextueMinMax[face.Material.Texture];

							float minX = minmax.V1.V1;
							float maxX = minmax.V2.V1;
							float minY = minmax.V1.V2;
							float maxY = minmax.V2.V2;

							// Shifts UVs back into the unit square using the group's accumulated
							// minimum. Example: minU 2.3 gives offset -2; minU -0.7 has floor -1
							// and gives offset +1; a minimum inside [0, 1] gives 0.
							int texOffsetX = 0;
							if (minX < 0 || minX > 1)
								texOffsetX = -Convert.ToInt32(Math.Floor(minX));

							int texOffsetY = 0;
							if (minY < 0 || minY > 1)
								texOffsetY = -Convert.ToInt32(Math.Floor(minY));

							for (int i = 0; i < 3; i++)
							{
								if (!newUV[i].HasValue)
									continue;
								Vector2 uv = newUV[i].Value;
								uv.X = uv.X + texOffsetX;
								uv.Y = uv.Y + texOffsetY;

								float fAbsX = Math.Abs(uv.X);
								float fAbsY = Math.Abs(uv.Y);
								if (!(fAbsX >= -0.0002 && fAbsX <= 1.0002))
									Debug.Assert(fAbsX >= -0.0002 && fAbsX <= 1.0002);
								if (!(fAbsY >= -0.0002 && fAbsY <= 1.0002))
									Debug.Assert(fAbsY >= -0.0002 && fAbsY <= 1.0002);
								// Scales into the texture's sub-rectangle of the atlas, flipping V
								// first when the origin flip factor is -1. Example: uv (0.5, 0.25)
								// with width and height 0.5, woffset 0.25 and hoffset 0 becomes
								// (0.5, 0.125), or V 0.375 with the flip.
								uv.X = uv.X * width;
								uv.X = uv.X + woffset;
								if (originFlipFactor == -1)
									uv.Y = 1 - uv.Y;
								uv.Y = uv.Y * height;
								uv.Y = uv.Y + hoffset;
								fAbsX = Math.Abs(uv.X);
								fAbsY = Math.Abs(uv.Y);
								Debug.Assert(fAbsX >= 0 && fAbsX <= 1);
								Debug.Assert(fAbsY >= 0 && fAbsY <= 1);
								verticeCopy[face[i]].Texture = uv;

								vertexMappings[face[i]] = uvMap;
							}
						}
						else
						{
							Debug.Assert(dictOriginalToAtlas.ContainsKey(face.Material.Texture));
							Debug.Assert(ReferenceEquals(vertex1Mapping, uvMap));
							Debug.Assert(ReferenceEquals(vertex2Mapping, uvMap));
							Debug.Assert(ReferenceEquals(vertex3Mapping, uvMap));
						}
					}

					// The whole vertex list is replaced only if some face of the group was
					// remapped.
					if (verticeCopy != null)
					{
						group.Vertices.Clear();
						group.Vertices.AddRange(verticeCopy);
					}
				}
				Debug.Assert(dictOriginalToAtlas.Count == textureMappings.Count);

				int countReplaced = 0;
				// Materials are matched by texture path, so every material sharing a remapped path
				// is redirected to the atlas file.
				foreach (Material mat in model.Materials)
				{
					if ((mat.Texture != null) && dictOriginalToAtlas.TryGetValue(mat.Texture, out var pathAtlas))
					{
						mat.ChangeTexture(pathAtlas);
						countReplaced++;
					}
				}
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
		}

		#endregion
		/// <summary>
		/// Axis-aligned bounding box of the vertex positions of all faces using one material, plus
		/// whether any of those faces is on terrain. Min starts at MaxValue and Max at MinValue, so
		/// the first corner sets both; before any face is added, the widths are not meaningful.
		/// </summary>
		public class GeometryInfoForMaterial
		{
			public readonly Material Material;
			public float MinX, MaxX, MinY, MaxY, MinZ, MaxZ;


			public GeometryInfoForMaterial(Material material)
			{
				Material = material;
				MinZ = MinY = MinX = Single.MaxValue;
				MaxZ = MaxY = MaxX = Single.MinValue;
			}

			public float CenterX
			{
				get
				{
					return MinX + (WidthX / 2);
				}
			}

			public float CenterY
			{
				get
				{
					return MinY + (WidthY / 2);
				}
			}

			public float CenterZ
			{
				get
				{
					return MinZ + (WidthZ / 2);
				}
			}

			public float WidthX
			{
				get
				{
					return MaxX - MinX;
				}
			}

			public float WidthY
			{
				get
				{
					return MaxY - MinY;
				}
			}

			public float WidthZ
			{
				get
				{
					return MaxZ - MinZ;
				}
			}

			public bool MaterialIsOnTerrain { get; set; }

			/// <summary>
			/// Grows the box by the three corners of f, indexing arrVertices with the face's vertex
			/// indices.
			/// </summary>
			public void UpdateInfoWithFace(Face f, VertexPositionNormalTexture[] arrVertices)
			{
				for (int i = 0; i < 3; i++)
				{
					MinX = Math.Min(arrVertices[f[i]].Position.X, MinX);
					MaxX = Math.Max(arrVertices[f[i]].Position.X, MaxX);

					MinY = Math.Min(arrVertices[f[i]].Position.Y, MinY);
					MaxY = Math.Max(arrVertices[f[i]].Position.Y, MaxY);

					MinZ = Math.Min(arrVertices[f[i]].Position.Z, MinZ);
					MaxZ = Math.Max(arrVertices[f[i]].Position.Z, MaxZ);
				}
			}

			public override String ToString()
			{
				return MinX.ToString();
			}
		}

		/// <summary>
		/// Returns a new options object on every call: RGBA TGA atlases of 4096 by 4096, no mip
		/// levels, half-texel offset on, prescaling and resolution scaling off, and single textures
		/// allowed up to 4096 pixels per side.
		/// </summary>
		private AtlasOptions GetAtlasOptions()
		{
			AtlasOptions opt;
			{
				opt = new AtlasOptions();
				opt.Format = PixelFormat.RGBA;
				opt.AtlasFileExtension = ".tga";
				opt.MipLevels = 0;
				opt.PrescaleFactor = 1f;
				opt.Scaling = AtlasOptions.ScalingMode.Up;
				opt.UseHalfTexelOffset = true;
				opt.UsePrescaling = false;
			}

			opt.UseResolutionScaling = false;
			opt.AimResolution = 0;
			opt.BlendSmallerMipsToAvgColor = false;
			opt.UseScaledImages = false;
			opt.MaxTextureSize = 1024 * 4;
			opt.AtlasHeight = opt.AtlasWidth = 4096;

			return opt;
		}
	}
}
