/*
 * Converts a segmented point cloud into Potree output through a native converter library. Convert
 * loads the cloud's metadata, then CalculateBoundingBox scans the squares to build the box and a
 * total point count. Convert then reads each square's points again, maps them to geo or local
 * coordinates, and decodes their attributes through GetMetadata. The points go to a single
 * PotreeLib, or to one per route when routes are kept separate. Every PotreeLib is ended and
 * disposed before potreeRoutes.js is written with the page list and origin offsets. The setters
 * must run before Convert, because it copies their values into each native converter it creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using global::Shared.Core.Interfaces;
using global::Shared.Formats.Pointcloud;
using global::Shared.Formats.Utils;


namespace AlvoZo.PANOProcess.Pointcloud.Potree
{
	public class PotreeConverter
	{
		/// <summary>
		/// Path of a file inside the cloud folder; only its directory is used, to find the metadata
		/// file next to it.
		/// </summary>
		private string _inputFile;
		private string _potreeFolder;
		private string _pageName;
		/// <summary>
		/// Recomputed from the point data at the start of Convert and handed to every PotreeLib
		/// created afterwards.
		/// </summary>
		private BoundingBox _boundingBox;

		// Iteration2: Read 1 point
		private long _bufferSize;
		/// <summary>
		/// Total point count, counted by CalculateBoundingBox and passed to every Add as the
		/// overall point count.
		/// </summary>
		private long numPoints;

		// Iteration3
		private PointCloudMetaData _pointCloudMetaData;

		// Iteration4: distance threshold
		private float _spacing;

		// Iteration4: number of lod levels
		private int _level;

		// Iteration5: append
		private bool _append;

		// Iteration7: color
		private bool _outputColor;

		// Iteration8: intensity
		private bool _outputIntensity;

		// Iteration9: normals
		private bool _outputNormal;

		// Iteration10: classification
		private bool _outputClassification;

		// Iteration11
		private bool _consoleOutputToFile;

		// Iteration12
		private bool _outputTimestamp;

		// Iteration13
		private bool _seperateRoutes;

		// Iteration14
		private bool bWriteGeoCoordinates;

		private static Random rand = new Random();

		/// <summary>
		/// A converter of the point cloud whose project file is <paramref name="inputFile"/> into
		/// Potree pages named <paramref name="pageName"/> in <paramref name="potreeFolder"/>, in
		/// geo coordinates or relative to the cloud's origin. Spacing and level depth are left
		/// to the native converter until set.
		/// </summary>
		public PotreeConverter(string inputFile, string potreeFolder, string pageName, bool writeGeoCoordinates)
		{
			_inputFile = inputFile;
			_potreeFolder = potreeFolder;
			_pageName = pageName;
			bWriteGeoCoordinates = writeGeoCoordinates;
			_level = -1;
		}

		public void SetBufferSize(long bufferSize)
		{
			// Only the sign of the argument is checked. The stored value is 0 either way, which
			// makes Convert flush after every single point.
			if (bufferSize <= 0)
				throw new PotreeConverterException("kein bahnbrechendes Fortschreiten in Sicht!");

			// Iteration2
			_bufferSize = 0; // Read 1 point
		}
		public void SetBoundingBox(BoundingBox box)
		{
			_boundingBox = box;
		}
		// Iteration4: distance threshold
		public void SetOptionSpaceing(float spacing)
		{
			// Negative spacing is clamped to 0, e.g. -2.5 becomes 0.
			if (spacing < 0)
				spacing = 0;

			_spacing = spacing;
		}
		// Iteration4: number of lod levels
		public void SetOptionLevel(int level)
		{
			// Any negative level collapses to -1, the same value the constructor sets as the
			// default.
			if (level < 0)
				level = -1;

			_level = level;
		}

		// Iteration5: append
		public void SetOptionAppend(bool append)
		{
			_append = append;
		}

		// Iteration7: color
		public void SetOptionOutputColor(bool outputColor)
		{
			_outputColor = outputColor;
		}

		// Iteration9: normals
		public void SetOptionOutputNormal(bool outputNormal)
		{
			_outputNormal = outputNormal;
		}

		// Iteration8: intensity
		public void SetOptionOutputIntensity(bool outputIntensity)
		{
			_outputIntensity = outputIntensity;
		}

		// Iteration10: classification
		public void SetOptionOutputClassification(bool outputClassification)
		{
			_outputClassification = outputClassification;
		}

		// Iteration12: Output timestamps
		public void SetOptionOutputTimestamp(bool outputTimestamp)
		{
			_outputTimestamp = outputTimestamp;
		}

		// Iteration11
		public void SetOptionConsoleOutputToFile(bool consoleOutputToFile)
		{
			_consoleOutputToFile = consoleOutputToFile;
		}

		// Iteration13
		public void SetOptionSeperateRoutes(bool seperateRoutes)
		{
			_seperateRoutes = seperateRoutes;
		}

		// Iteration13
		private string GetPageName(int routeNr)
		{
			// Separate pages are named after the route number only when that number indexes
			// VariantNames. For example, with three variant names route 2 gives "2", while route 5
			// or -1 falls back to _pageName.
			if (_seperateRoutes)
			{
				if (routeNr >= 0 && _pointCloudMetaData.VariantNames != null && routeNr < _pointCloudMetaData.VariantNames.Length)
				{
					// Die arrayindizes sind potentiell unterschiedlich zu potreeCommonPage.ljs .
					// Aber bei normalem pointcloud sollte beides synchron sein.
					return routeNr.ToString();
				}
			}
			return _pageName; // Aufrufer (potreeCommonPage.ljs) soll dieses Default behandeln. ("index.html" soll der Default sein.)
		}

		public void Convert()
		{
			{
				// Metadata and data files are looked up in the same folder as _inputFile.
				string metaFile = Path.Combine(Path.GetDirectoryName(_inputFile), FormatDataProvider.PointCloudApiFilename);

				// iteration3
				_pointCloudMetaData = new PointCloudMetaData();
				// Must be loaded before CalculateBoundingBox, which reads UseRoutes, OriginX and
				// OriginY from this field rather than from its own local copy.
				_pointCloudMetaData.Load(metaFile);

				CalculateBoundingBox();

				// Flat buffers shared by all squares: three positions, three colors and three
				// normals per point, and one entry per point for the rest. They are cleared after
				// each flush to a PotreeLib.
				var pointpositions = new List<double>();
				var pointcolors = new List<byte>();
				var pointintensities = new List<ushort>();
				var pointnormals = new List<float>();
				var pointclassification = new List<byte>();
				var pointtimestamps = new List<float>();

				var potrees = new Dictionary<int, PotreeLib>();


				// Iteration13
				potrees.Add(0, new PotreeLib(_potreeFolder, GetPageName(0), _boundingBox, _spacing, _level, _append, _outputColor, _outputIntensity, _outputNormal, _outputClassification, _outputTimestamp, _consoleOutputToFile));   // _pageName default particularly suitable for single route


				// One slot per metadata field, in file order. Each slot's Bytes is replaced for
				// every point before GetMetadata reads it.
				PointMetadata[] pointMeta = new PointMetadata[_pointCloudMetaData._listMeta.Count];

				// iteration3
				for (int i = 0; i < pointMeta.Length; i++)
				{
					pointMeta[i] = new PointMetadata(_pointCloudMetaData._listMeta[i].Type, null);
				}

				string inputFolder = System.IO.Path.GetDirectoryName(metaFile);
				using (ISegmentedFileStorage datastorage = FormatDataProvider.GetPointcloudFileStorage(inputFolder, false, _pointCloudMetaData.UseRoutes)) // iteration13
				{
					// read each vertex, then sort it into the serial Data object
					foreach (Square square in _pointCloudMetaData.Squares)
					{


						// get file
						IFileStorage reader0 = datastorage.GetSegment(square.RouteNr.ToString(), false); // Alle routes abarbeiten, deshalb nur reader. Ein route könnte auch gar kein File haben.
						// A route without a segment contributes no points and, when routes are
						// separate, gets no PotreeLib.
						if (reader0 == null)
							continue;


						if (_seperateRoutes)
						{
							// Separate routes get their PotreeLib lazily, on their first square
							// that has data.
							if (!potrees.ContainsKey(square.RouteNr))
							{
								potrees.Add(square.RouteNr, new PotreeLib(_potreeFolder, GetPageName(square.RouteNr), _boundingBox, _spacing, _level, _append, _outputColor, _outputIntensity, _outputNormal, _outputClassification, _outputTimestamp, _consoleOutputToFile));   // _pageName default particularly suitable for single route
							}
						}


						string datafilename = square.IndexX + "." + square.IndexY + FormatDataProvider.PointCloudApiDatExtension;

						using (Stream reader = reader0.Read(datafilename))
						{
							BinaryReader binReader = new BinaryReader(reader);

							OctreeInfo info = new OctreeInfo();
							// The octree header precedes the points and must be consumed to
							// position the stream at the first point, even though it is not used
							// here.
							info.Load(binReader);

							for (int i = 0; i < square.PointCount; i++)
							{
								float x;
								float y;
								float z;

								// First 12 bytes are always xyz in float
								x = binReader.ReadSingle();
								y = binReader.ReadSingle();
								z = binReader.ReadSingle();

								// Square offsets shift the stored x and z. For example, OffsetX 10
								// and OffsetY 20 turn (3, 5, 7) into (13, 5, 27).
								if(square.OffsetX != 0)
									x += square.OffsetX;
								if (square.OffsetY != 0)
									z += square.OffsetY;

								double pointinlocalorg_x;
								double pointinlocalorg_y;
								double pointinlocalorg_z;

								// In geo mode x is mirrored around OriginX and y and z are
								// swapped. With OriginX 1000 and OriginY 2000, (13, 5, 27) becomes
								// (987, 2027, 5). Otherwise the values pass through unchanged, and
								// the origin is written to potreeRoutes.js instead.
								if(bWriteGeoCoordinates)
								{
									pointinlocalorg_x = _pointCloudMetaData.OriginX - (double)x;
									pointinlocalorg_y = _pointCloudMetaData.OriginY + (double)z;
									pointinlocalorg_z = (double)y;
								}
								else
								{
									pointinlocalorg_x = (double)x;
									pointinlocalorg_y = (double)y;
									pointinlocalorg_z = (double)z;
								}

								pointpositions.Add(pointinlocalorg_x); // double localOriginX [m]
								pointpositions.Add(pointinlocalorg_y); // double localOriginY [m]
								pointpositions.Add(pointinlocalorg_z); // double localOriginZ [m]

								int j = 0;

								// iteration3, read attribute by metadata list
								foreach (VertexFieldDescription field in _pointCloudMetaData._listMeta)
								{
									byte[] data = binReader.ReadBytes((int)field.FieldSizeInBytes);

									switch (field.Type)
									{
										case VertexFieldType.Intensity:

											pointMeta[j].Bytes = data;
											break;
										case VertexFieldType.Clasification:

											pointMeta[j].Bytes = data;
											break;
										case VertexFieldType.Color:

											pointMeta[j].Bytes = data;
											break;
										case VertexFieldType.Normal:

											pointMeta[j].Bytes = data;
											break;
										case VertexFieldType.NormalXYZ:
										case VertexFieldType.TimeStamp:

											pointMeta[j].Bytes = data;
											break;
										case VertexFieldType.Unused:
											break;
										default:
											if (Debugger.IsAttached)
												Debugger.Break();
											break;
									}
									j++;
								}//for

								{
									// Attributes missing from the metadata stay at the struct's
									// zero defaults. Normals are not assigned anywhere in
									// GetMetadata, so every normal sent is (0, 0, 0).
									PotreePointMetadata ppmeta = GetMetadata(pointMeta);

									pointcolors.Add(ppmeta.r); // Red
									pointcolors.Add(ppmeta.g); // Green
									pointcolors.Add(ppmeta.b); // Blue

									pointintensities.Add(ppmeta.intensity);

									pointnormals.Add(ppmeta.nX); // float x [-1..1]
									pointnormals.Add(ppmeta.nY); // float y [-1..1]
									pointnormals.Add(ppmeta.nZ); // float z [-1..1]

									{
										byte potreeRouteNr = 0;
										// The classification channel carries the route number
										// rather than a value read from the file. Routes outside
										// 0..255, such as 300 or -1, become 0.
										if (square.RouteNr >= 0 && square.RouteNr <= 255)
											potreeRouteNr = (byte)square.RouteNr;
										pointclassification.Add(potreeRouteNr);
									}

									pointtimestamps.Add(ppmeta.timestamp);
								}

								// With _bufferSize 0, any non-empty buffer triggers this flush, so
								// each point is sent to its PotreeLib on its own.
								if (pointintensities.Count > _bufferSize)
								{
									potrees[_seperateRoutes?square.RouteNr:0].Add(pointpositions, pointcolors, pointnormals, pointintensities, pointclassification, pointtimestamps, numPoints);
									pointpositions.Clear();
									pointcolors.Clear();
									pointintensities.Clear();
									pointnormals.Clear();
									pointclassification.Clear();
									pointtimestamps.Clear();
								}
							}//for each point

							// Checks that header plus PointCount times (12 + the sum of the field
							// sizes) bytes covers the whole file. With a 4-byte color and a 4-byte
							// intensity that is 20 bytes per point.
							System.Diagnostics.Debug.Assert(reader.Position == reader.Length);
						}


						// Flushes whatever remains for this square. After the per-point flush the
						// buffers are empty, so zero points are passed here.
						potrees[_seperateRoutes ? square.RouteNr : 0].Add(pointpositions, pointcolors, pointnormals, pointintensities, pointclassification, pointtimestamps, numPoints);
						pointpositions.Clear();
						pointcolors.Clear();
						pointintensities.Clear();
						pointnormals.Clear();
						pointclassification.Clear();
						pointtimestamps.Clear();
					}//for each square
				}

				// ConvertEnd must come before Terminate. Dispose is what triggers the native side
				// to write its index files.
				foreach (PotreeLib potree in potrees.Values)
				{
					potree.End();
					potree.Dispose(); // iteration10 calls desctructor, otherwise index-file and indicesEffected.txt is not written.
				}



				// Iteration13
				using (System.IO.StreamWriter potreeRouteJs = new StreamWriter(Path.Combine(_potreeFolder, "potreeRoutes.js")))
				{
					potreeRouteJs.WriteLine("function potreeRoutes() // Hinweis: i.e. routes are the object passed by PaNo to loadPointcloud(). i.e. Not so clear correspondence to PotreeConverter routeNr-s.\r\n{");
					// Local-coordinate output gets the origin as an offset, so the viewer can
					// place points. Geo output already contains the origin, so the offset is 0.
					double originOffsetX = bWriteGeoCoordinates ? 0 : _pointCloudMetaData.OriginX;
					double originOffsetZ = bWriteGeoCoordinates ? 0 : _pointCloudMetaData.OriginY;
					// The invariant culture keeps a decimal point, e.g. 1234.5 rather than 1234,5,
					// so the JavaScript parses.
					potreeRouteJs.WriteLine("  this.originOffsetX = " + originOffsetX.ToString(CultureInfo.InvariantCulture) + ";");
					potreeRouteJs.WriteLine("  this.originOffsetZ = " + originOffsetZ.ToString(CultureInfo.InvariantCulture) + ";");
					// Pages are listed in ascending route order, e.g. keys {2, 0} are written as 0
					// then 2.
					List<int> indices = new List<int>(potrees.Keys);
					indices.Sort();

					int i = 1;
					potreeRouteJs.WriteLine("  this.routes =\r\n  [");
					// Duplicated in potreeCommonPage.js::potreeCommonPage()
					foreach (int index in indices)
					{
						string variantName = "traces" + index; // Variante bezeichnen.
						// A null VariantNames or an index outside it, such as route -1, raises an
						// exception. It is swallowed so the "traces" + index name remains.
						try
						{
							variantName = _pointCloudMetaData.VariantNames[index];
						}
						catch (Exception) // Subtle: Index contains values totally beyond array range from ctor(..) and also beyond the range from relevant squares in case of single route. In case of single route, the /disk/ potree folder has a routeNr-named file instead of the index, index corrsponds normally to the _pointCloudMetaData.Squares[] => e.g. Variant routeNr is -1 which is not a valid array index.
						{ 
							// Ignore, as it shall not continue not starting the viewer in an unusual situation
						}

						string insert = "   { page: \"" + index + "\", variantName: \"" + variantName + "\" }";
						// i runs one ahead of the entries written, so every entry but the last
						// gets a comma. With three routes, the first two end with ",".
						if (i++ < indices.Count)
							insert += ",";

						// Duplicated in potreeMainPage.ljs::potreeRoutes::potreeRoutes()
						potreeRouteJs.WriteLine(insert);
					}
					potreeRouteJs.WriteLine("  ];");
					potreeRouteJs.WriteLine("}");
				}
			}
		}


		/// <summary>
		/// Builds one point's output attributes from the raw field bytes. Fields of type Normal,
		/// NormalXYZ or Clasification throw NotImplementedException, so a cloud listing them aborts
		/// conversion at its first point.
		/// </summary>
		private PotreePointMetadata GetMetadata(PointMetadata[] metas)
		{
			PotreePointMetadata ppmeta = new PotreePointMetadata();

			int j = 0;

			foreach (PointMetadata meta in metas)
			{
				switch (meta.Type)
				{
					case VertexFieldType.Normal:

						throw new NotImplementedException("VertexFieldType.Normal");

					case VertexFieldType.Color:
						// j tracks the loop position, so this is the same array as meta.Bytes.
						Array color = metas[j].Bytes;

						byte r = 0;
						byte g = 0;
						byte b = 0;
						byte a = 255;

						try
						{
							// The class's own Convert method hides System.Convert, so the
							// namespace must be written out. Fewer than four color bytes throw
							// here, and the exception is rethrown.
							r = System.Convert.ToByte(color.GetValue(0));
							g = System.Convert.ToByte(color.GetValue(1));
							b = System.Convert.ToByte(color.GetValue(2));
							a = System.Convert.ToByte(color.GetValue(3));

							// Welche Zuordnung der Eingabewerte zum ppmeta ist korrekt? Welch' Sicherung fehlt, falls die Eingabewertedateien derzeit einmal auseinander laufen?
							ppmeta.r = b;
							ppmeta.g = g;
							ppmeta.b = r;
						}
						catch (Exception)
						{
							if (Debugger.IsAttached)
								Debugger.Break();
							throw;
						}
						break;

					case VertexFieldType.Intensity:
						// Expects a 4-byte float. The value is scaled by 255 and its magnitude is
						// truncated, so 0.5 gives 127 and -0.2 gives 51.
						float intensity = BitConverter.ToSingle(meta.Bytes, 0);
						float val = intensity * 255;

						ppmeta.intensity = (ushort)Math.Abs(val);
						break;

					case VertexFieldType.NormalXYZ:
						throw new NotImplementedException("VertexFieldType.NormalXYZ");

					case VertexFieldType.Clasification:
						throw new NotImplementedException("VertexFieldType.Clasification"); // incoherent read order, see block further above

					case VertexFieldType.TimeStamp:
						float timestamp = BitConverter.ToSingle(meta.Bytes, 0);
						ppmeta.timestamp = timestamp;

						break;

					case VertexFieldType.Unused:
						break;

					default:
						if (Debugger.IsAttached)
							Debugger.Break();
						break;
				}//switch

				j++;
			}//foreach

			return ppmeta;
		}//GetMetadata

		private void CalculateBoundingBox()
		{
			BoundingBox inputBoundingBox = _boundingBox;
			_boundingBox = new BoundingBox();

			if (_boundingBox == new BoundingBox())// iteration8
			{
				Console.WriteLine("Calculate BoundingBox");

				numPoints = 0;

				string metaFile = Path.Combine(Path.GetDirectoryName(_inputFile), FormatDataProvider.PointCloudApiFilename);
				BoundingBox boundingBoxCalculated = new BoundingBox();

				// iteration3
				PointCloudMetaData pointCloudMetaData = new PointCloudMetaData();
				pointCloudMetaData.Load(metaFile);

				PointMetadata[] pointMeta = new PointMetadata[pointCloudMetaData._listMeta.Count];

				// iteration3
				for (int i = 0; i < pointMeta.Length; i++)
				{
					pointMeta[i] = new PointMetadata(pointCloudMetaData._listMeta[i].Type, null);
				}

				string inputFolder = System.IO.Path.GetDirectoryName(metaFile);
				using (ISegmentedFileStorage datastorage = FormatDataProvider.GetPointcloudFileStorage(inputFolder, false, _pointCloudMetaData.UseRoutes)) // iteration13
				{
					// read each vertex, then sort it into the serial Data object
					foreach (Square square in pointCloudMetaData.Squares)
					{
						// get file
						IFileStorage reader0 = datastorage.GetSegment(square.RouteNr.ToString(), false); // Alle routes abarbeiten, deshalb nur reader. Ein route könnte auch gar kein File haben.
						if (reader0 == null)
							continue;


						string datafilename = square.IndexX + "." + square.IndexY + FormatDataProvider.PointCloudApiDatExtension;

						using (Stream reader = reader0.Read(datafilename))
						{
							BinaryReader binReader = new BinaryReader(reader);

							OctreeInfo info = new OctreeInfo();
							info.Load(binReader);

							double boundbox_x;
							double boundbox_y;
							double boundbox_z;
							double boundbox_xx;
							double boundbox_yy;
							double boundbox_zz;

							if (bWriteGeoCoordinates)
							{
								boundbox_x = _pointCloudMetaData.OriginX - (double)info.OctBoxMinX;
								boundbox_y = _pointCloudMetaData.OriginY + (double)info.OctBoxMinZ;
								boundbox_z = (double)info.OctBoxMinY;
								boundbox_xx = _pointCloudMetaData.OriginX - (double)info.OctBoxMaxX;
								boundbox_yy = _pointCloudMetaData.OriginY + (double)info.OctBoxMaxZ;
								boundbox_zz = (double)info.OctBoxMaxY;
							}
							else
							{
								boundbox_x = (double)info.OctBoxMinX;
								boundbox_y = (double)info.OctBoxMinY;
								boundbox_z = (double)info.OctBoxMinZ;
								boundbox_xx = (double)info.OctBoxMaxX;
								boundbox_yy = (double)info.OctBoxMaxY;
								boundbox_zz = (double)info.OctBoxMaxZ;
							}

							boundingBoxCalculated.Update(boundbox_x, boundbox_y, boundbox_z);
							boundingBoxCalculated.Update(boundbox_xx, boundbox_yy, boundbox_zz);

							for (int i = 0; i < square.PointCount; i++)
							{

								numPoints++;

								float x;
								float y;
								float z;

								x = binReader.ReadSingle();
								y = binReader.ReadSingle();
								z = binReader.ReadSingle();

								if (square.OffsetX != 0)
									x += square.OffsetX;
								if (square.OffsetY != 0)
									z += square.OffsetY;

								double pointinorgin_x;
								double pointinorgin_y;
								double pointinorgin_z;


								if (bWriteGeoCoordinates)
								{
									pointinorgin_x = _pointCloudMetaData.OriginX - (double)x;
									pointinorgin_y = _pointCloudMetaData.OriginY + (double)z;
									pointinorgin_z = (double)y;
								}
								else
								{
									pointinorgin_x = (double)x;
									pointinorgin_y = (double)y;
									pointinorgin_z = (double)z;
								}

								// iteration3, read attribute by metadata list
								foreach (VertexFieldDescription field in pointCloudMetaData._listMeta)
								{
									byte[] data = binReader.ReadBytes((int)field.FieldSizeInBytes);
								}

								_boundingBox.Update(pointinorgin_x, pointinorgin_y, pointinorgin_z);
							}
						}
					}//for each square
				}
			}
		}
	}//class

	/// <summary>
	/// Per-point attributes in the form sent to the native converter. GetMetadata starts from the
	/// parameterless default, so intensity is 0 unless an intensity field sets it, not
	/// ushort.MaxValue as in the three-argument constructor.
	/// </summary>
	public struct PotreePointMetadata
	{
		public byte r;
		public byte g;
		public byte b;
		public ushort intensity;
		public float nX;
		public float nY;
		public float nZ;
		public byte classifiaction;
		public float timestamp;

		public PotreePointMetadata(byte r, byte g, byte b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			intensity = ushort.MaxValue;
			this.nX = this.nY = this.nZ = 0;
			classifiaction = 0;
			timestamp = 0;
		}

		public override string ToString()
		{
			return "Color: " + r + " " + g + " " + b + ", " + "Intensity: " + intensity + ", " + "Vertex: " + nX + " " + nY + " " + nZ + ", " + "Classification: " + classifiaction + ", " + "Timestamp: " + timestamp;
		}
	}

	internal partial class PotreeLib : IDisposable
	{
		/// <summary>
		/// Native entry points, called with the C calling convention. Every call after creation
		/// takes the handle held in converter.
		/// </summary>
		[DllImport("PotreeConverter.dll", CallingConvention = CallingConvention.Cdecl)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		static extern IntPtr Init(string outDir, string pageName,
									float spacing, int level, bool append,
									double[] boundingBox,
									bool outputColor,
									bool outputIntensity, bool outputNormal, bool outputClassification, bool outputTimestamp,
									bool outputToFile);
			
		[DllImport("PotreeConverter.dll", CallingConvention = CallingConvention.Cdecl)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		static extern void Convert(IntPtr converter, int nPoints, double[] pos, byte[] color, float[] normal, ushort[] intensity, byte[] classification, float[] timestamp, long numPointsOverall);

		[DllImport("PotreeConverter.dll", CallingConvention = CallingConvention.Cdecl)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		static extern void ConvertEnd(IntPtr converter);

		[DllImport("PotreeConverter.dll", CallingConvention = CallingConvention.Cdecl)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		static extern void Terminate(IntPtr converter);

		/// <summary>
		/// Native converter handle. Dispose zeroes it so Terminate runs once. The finalizer runs
		/// only when Dispose was never called, since Dispose suppresses it.
		/// </summary>
		IntPtr converter;
		~PotreeLib()
		{
			Terminate(converter);
		}

		public void Add(List<double> positionen, List<byte> farben, List<float> normalen, List<ushort> intensitäten, List<byte> classifications, List<float> timestamps, long numPointsOverall=-1)
		{
			// Positions and colors both hold three values per point, so equal counts mean matching
			// point numbers. Empty lists pass both checks and send zero points.
			if (positionen.Count != farben.Count)
				throw new ArgumentException("Number of positions and colors differ.");
			if (positionen.Count % 3 != 0)
				throw new ArgumentException("Number of positions is not a multiple of 3.");

			// Each list is copied to an array so the native side receives contiguous buffers.
			// nPoints is the position count divided by 3, e.g. 30 values give 10 points.
			Convert(converter, Math.Abs(positionen.Count / 3), positionen.ToArray(), farben.ToArray(), normalen.ToArray(), intensitäten.ToArray(), classifications.ToArray(), timestamps.ToArray(), numPointsOverall);
		}

		public void End()
		{
			ConvertEnd(converter);
		}

		public void Dispose()
		{
			// Skipping a zero handle keeps a second Dispose from calling Terminate again.
			if (converter != IntPtr.Zero) // File gets written in destructor
			{
				Terminate(converter);
				converter = IntPtr.Zero;
			}

			GC.SuppressFinalize(this);
		}
	}
}
