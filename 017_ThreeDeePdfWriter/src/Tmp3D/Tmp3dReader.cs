/*
 * Loads a tmp3d model into a Model, either from a single binary file or from a directory of chunk
 * files. For a file, it reads one group: a run of face indices, then each vertex's position,
 * normal and colour, where each colour becomes its own material. For a directory, the material
 * chunk is read first so that the object records, read recursively by ReadObject, can bind faces
 * to those materials by index. Texture paths that do not exist as given are then retried under
 * strDir. Positions and normals pass through GetVector into the target system, and a source whose
 * files are absent yields a Model with empty lists.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Shared.Core;
using SlimMath;
using log4net;
using ThreeDeePdfWriter.Tmp3D.Data;

namespace ThreeDeePdfWriter.Tmp3D
{
	//============================================================================
	/// \class 	Tmp3dReader
	/// \brief	The main class for reading tmp3d files. Can be usefull to copy this class
	/// \		out and include it into your own applications
	//============================================================================
	public static class Tmp3dReader
	{
		//----------------------------------------------------------------------------
		public static Vector3 GetVector(Vector3 vec, Tmp3dCoordSystem from, Tmp3dCoordSystem to)
		{
			// Equal systems pass the vector through, and any other pair gets the same axis swap,
			// so (1, 2, 3) becomes (-1, 3, 2).
			if (from==to)
				return vec;
			
			// we only support from 3dsMax to OpenGL
			return new Vector3(-vec.X, vec.Z, vec.Y);
		}
		
		//----------------------------------------------------------------------------
		public static Model Import(string strSource, Tmp3dCoordSystem targetCoordSystem)
		{
			List<Material> materials = new List<Material>();
			List<Tmp3dObject> groups = new List<Tmp3dObject>();
			// The model holds the same list instances that are filled below, so it can be returned
			// without copying.
			Model model = new Model()
			{
				CoordSystem = targetCoordSystem,
				Groups = groups,
				Materials = materials
			};

			string strDir = strSource;
			if (CoreTools.IsFile(strSource))
			{
				strDir = Path.GetFileName(strSource);

				// source is a file
				Tmp3dCoordSystem tc = Tmp3dCoordSystem.XYZ;
				if (File.Exists(strSource))
				{
					using (FileStream fsStream = new FileStream(strSource, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						using (BinaryReader r = new BinaryReader(fsStream))
						{
							Tmp3dObject group = new Tmp3dObject();

							// Faces
							int i_cnt = r.ReadInt32();
							// This first count is the number of indices, not faces, so it must be
							// a multiple of three: for example, 9 indices give 3 faces.
							if (i_cnt % 3 != 0)
								throw new InvalidDataException("no model structure " + i_cnt);
							for (int i = 0; i < i_cnt; i += 3)
								group.arrFaces.Add(new Face(r.ReadInt32(), r.ReadInt32(), r.ReadInt32()));

							// Vertices
							i_cnt = r.ReadInt32();
							for (int i = 0; i < i_cnt; ++i)
							{
								// Each vertex record is six floats followed by four colour bytes,
								// read in exactly this order.
								Vector3 v = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
								Vector3 vNormal = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());

								group.arrVertices.Add(GetVector(v, tc, targetCoordSystem));
								group.arrNormals.Add(GetVector(vNormal, tc, targetCoordSystem));

								byte b = r.ReadByte();
								byte g = r.ReadByte();
								byte red = r.ReadByte();
								byte a = r.ReadByte();

								Material m = new Material(red, g, b, a, null, 0, 100, true);
								// One material is added per vertex, so a material's position in
								// the list matches its vertex index.
								materials.Add(m);
							}

							// Faces
							foreach (Face f in group.arrFaces)
							{
								// A face takes the material at its first index only when that
								// index is in range.
								if (f.Index1 >= 0 && f.Index1 < materials.Count)
									f.Material = materials[f.Index1];
							}

							groups.Add(group);
						}
					}
				}
			}
			else
			{
				{
					string strChunk = Path.Combine(strSource, "material.cunk");
					if (File.Exists(strChunk))
					{
						using (FileStream fsStream = new FileStream(strChunk, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							using (BinaryReader r = new BinaryReader(fsStream))
							{
								// The chunk starts with a count; each entry has a type byte, and
								// only type 0 carries ambient, diffuse and a texture string, while
								// other types keep ambient 0, diffuse 100 and no texture.
								int iMaterialCount = r.ReadInt32();
								for (int i = 0; i < iMaterialCount; ++i)
								{
									int type = r.ReadByte();
									byte ambient = 0;
									byte diffuse = 100;
									string texture = null;
									if(type == 0)
									{
										ambient = r.ReadByte();
										diffuse = r.ReadByte();
										texture = r.ReadString();
									}

									byte b = r.ReadByte();
									byte g = r.ReadByte();
									byte red = r.ReadByte();
									byte a = r.ReadByte();

									Material m = new Material(b, g, red, a, texture, ambient, diffuse, true);
									materials.Add(m);
								}
							}
						}
					}
				}

				{
					string strChunk = Path.Combine(strSource, "objects.cunk");
					if (File.Exists(strChunk))
					{
						using (FileStream fsStream = new FileStream(strChunk, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							using (BinaryReader r = new BinaryReader(fsStream))
							{
								int iObjectCount = r.ReadInt32();
								for (int i = 0; i < iObjectCount; ++i)
								{
									// Objects are read after all materials so that face material
									// indices can resolve against the full list.
									groups.Add(ReadObject(r, materials, targetCoordSystem));
								}
							}
						}
					}
				}

				foreach (Material material in materials)
				{
					if (!string.IsNullOrEmpty(material.Texture) && !File.Exists(material.Texture))
					{
						string strTextureFile = Path.Combine(strDir, material.Texture);
						if (File.Exists(strTextureFile))
						{
							material.ChangeTexture(strTextureFile);
						}
						else
						{
							// A texture not found at either path stops an attached debugger, then
							// is logged and left unchanged.
							if (Debugger.IsAttached)
								Debugger.Break();
							Extension.GetLogger(typeof(Tmp3dReader)).Warn(string.Format("Can't find texture file for {0} = {1}", strSource, material.Texture));
						}
					}
				}
			}

			return model;
		}

		//----------------------------------------------------------------------------
		private static Tmp3dObject ReadObject(BinaryReader r, List<Material> materials, Tmp3dCoordSystem targetCoordSystem)
		{
			Tmp3dObject group = new Tmp3dObject();
			// Object layout: name, a normal-generation byte, vertex count, then all positions, all
			// normals and all texture coordinates as separate runs.
			group.name = r.ReadString();
			group.chGenerateNormals = r.ReadByte();

			// Vertices
			int iVertexCount = r.ReadInt32();
			for (int i = 0; i < iVertexCount; ++i)
				group.arrVertices.Add(GetVector(new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()), Tmp3dCoordSystem.nXZY, targetCoordSystem));

			for (int i = 0; i < iVertexCount; ++i)
				group.arrNormals.Add(GetVector(new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()), Tmp3dCoordSystem.nXZY, targetCoordSystem));

			for (int i = 0; i < iVertexCount; ++i)
				group.arrTexCoords.Add(new Vector2(r.ReadSingle(), r.ReadSingle()));

			// Faces
			int iFaceCount = r.ReadInt32();
			for (int i = 0; i < iFaceCount; ++i)
				group.arrFaces.Add(new Face(r.ReadInt32(), r.ReadInt32(), r.ReadInt32()));

			// Material indices come as a second run after all faces, one per face in the same
			// order.
			for (int i = 0; i < iFaceCount; ++i)
			{
				int index = r.ReadInt32();
				// Out-of-range indices, including negative ones, leave that face's material as
				// constructed.
				if (index >= 0 && index < materials.Count)
					group.arrFaces[i].Material = materials[index];
			}

			int iAttributeCount = r.ReadInt32();
			for (int i = 0; i < iAttributeCount; ++i)
			{
				string strName = r.ReadString();
				string strValue = r.ReadString();

				group.attributes.Add(strName, strValue);
			}

			int iChildCount = r.ReadInt32();
			for (int i = 0; i < iChildCount; ++i)
			{
				// Children use the same layout, are read depth-first and share the one material
				// list.
				group.children.Add(ReadObject(r, materials, targetCoordSystem));
			}

			return group;
		}

	}
}
