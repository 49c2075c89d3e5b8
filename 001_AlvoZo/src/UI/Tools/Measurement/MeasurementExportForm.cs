/*
 * Exports the visible measurements of one category to shapefiles, a DXF drawing, an Excel sheet or
 * an skp file, chosen in a format combo. The export button handler reads each measurement's
 * points, type and caption from AlvoZoNET by its position in MeasurementList. It groups them into
 * three lists of caption/category/coordinate triples, trims them when unlicensed, and passes them
 * to the writer for the chosen format. Excel export skips that grouping and queries the engine row
 * by row. Per-measurement queries rely on the loop position matching the engine's measurement
 * index, so every loop counts hidden measurements too.
 */
using GeoAPI.Geometries;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using OfficeOpenXml;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Formats.Utils;
using Shared.Geo.Common;
using Shared.UI.Forms;
using DotSpatial.Projections;
using SlimMath;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AlvoZo.Exporter.Skp;

namespace AlvoZo.UI.Tools.Measurement
{
	public partial class MeasurementExportForm : TemplateDialogForm
	{
		/// <summary>
		/// Supplies the measurement list iterated by every export and the category name passed with
		/// each AlvoZoNET query.
		/// </summary>
		private readonly MeasurementSettings _settings;

		public MeasurementExportForm(MeasurementSettings settings)
		{
			InitializeComponent();

			_settings = settings;
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// Index 0 is the shapefile entry, so the dialog opens with the first format
			// preselected.
			_comboFormat.SelectedIndex = 0; 
		}

		private void OnSelectedFormatIndexChanged(object sender, EventArgs e)
		{
			// Indexes 2 (Excel) and 3 (skp) ignore the 3D and planar options, so the group is
			// disabled for them.
			_grpGeometryOptions.Enabled = _comboFormat.SelectedIndex != 2 && _comboFormat.SelectedIndex != 3;
		}

		private void OnExportBtnClick(object sender, EventArgs e)
		{
			try
			{
				// An evaluating client counts as unlicensed even if the status check passes.
				bool isLicensed = !Program.LicenseClient.IsEvaluating() && Program.LicenseClient.CheckLicenseStatus(false);

				// An unlicensed user is only warned here; the export continues, and the three
				// geometry lists are later cut to three entries each.
				if(!isLicensed)
				{
					TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strUnlicensed, AlvoZo.Properties.Resources.strUnlicensedRestrictionfHint, System.Drawing.SystemIcons.Warning);
				}

				var saveFileDlg = new SaveFileDialog();

				// The filter and default extension follow the combo index; the same indexes choose
				// the writer after the dialog closes.
				switch(_comboFormat.SelectedIndex)
				{
					case 0:
						{
							saveFileDlg.Filter = AlvoZo.Properties.Resources.strShapeFileFilter;
							saveFileDlg.DefaultExt = "shp";
						}
						break;
					case 1:
						{
							saveFileDlg.Filter = AlvoZo.Properties.Resources.strDxfFileFilter;
							saveFileDlg.DefaultExt = "dxf";
						}
						break;
					case 2:
						{
							saveFileDlg.Filter = AlvoZo.Properties.Resources.strXlsFileFilter;
							saveFileDlg.DefaultExt = "xlsx";
						}
						break;
					case 3:
						{
							saveFileDlg.Filter = AlvoZo.Properties.Resources.strSkpFileFilter;
							saveFileDlg.DefaultExt = "skp";
						}
						break;
				}

				// A cancelled dialog exports nothing and shows no success message.
				if(saveFileDlg.ShowDialog(this) == DialogResult.OK)
				{
					// Excel export reads the engine directly, so it needs none of the coordinate
					// lists built below.
					if(_comboFormat.SelectedIndex == 2)
					{
						DoExcelExport(saveFileDlg.FileName);
					}
					else
					{
						// Each Triple holds caption, category and coordinates; the third list
						// wraps its coordinates with two floats that are zero except for type 6,
						// which carries yaw and pitch.
						IList<Triple<string, string, IList<Coordinate>>> listPoints = new List<Triple<string, string, IList<Coordinate>>>();
						IList<Triple<string, string, IList<Coordinate>>> listLines = new List<Triple<string, string, IList<Coordinate>>>();
						IList<Triple<string, string, Triple<IList<Coordinate>, float, float>>> listPolys = new List<Triple<string, string, Triple<IList<Coordinate>, float, float>>>();

						// The engine position of the current measurement; it advances in the
						// finally block so hidden entries, skipped by continue, still consume an
						// index.
						int index = 0;
						foreach(var measurementWrapper in _settings.MeasurementList)
						{
							try
							{
								if(!measurementWrapper.Visible)
									continue;

								var pointListCoordinates = new List<Coordinate>();

								// With 3D export the Z values are kept; otherwise plain 2D
								// coordinates are built.
								if(_checkExport3d.Checked)
								{
									// Seeded with the extreme values so the first Z read replaces
									// both.
									double minHeight = double.MaxValue, maxHeight = double.MinValue;

									for(int measurementPointIndex = 0; measurementPointIndex < AlvoZoNET.GetMeasurementPointCount(index, _settings.MeasurementCategoryProperties.Name); measurementPointIndex++)
									{
										var z = AlvoZoNET.GetMeasurementPointZ(index, _settings.MeasurementCategoryProperties.Name, measurementPointIndex);

										minHeight = Math.Min(minHeight, z);
										maxHeight = Math.Max(maxHeight, z);
									}

									// The planar height is the midpoint of the Z range, e.g. Z
									// values 10, 14 and 12 give min 10, max 14 and a fixed height
									// of 12.
									var fixedHeight = minHeight + ((maxHeight - minHeight) / 2);

									for(int measurementPointIndex = 0; measurementPointIndex < AlvoZoNET.GetMeasurementPointCount(index, _settings.MeasurementCategoryProperties.Name); measurementPointIndex++)
									{
										var x = AlvoZoNET.GetMeasurementPointX(index, _settings.MeasurementCategoryProperties.Name, measurementPointIndex);
										var y = AlvoZoNET.GetMeasurementPointY(index, _settings.MeasurementCategoryProperties.Name, measurementPointIndex);
										var z = AlvoZoNET.GetMeasurementPointZ(index, _settings.MeasurementCategoryProperties.Name, measurementPointIndex);

										// Planar mode flattens every point onto that midpoint
										// height while keeping X and Y.
										if(_checkExportPlanar.Checked)
											pointListCoordinates.Add(new CoordinateZ(x, y, fixedHeight));
										else
											pointListCoordinates.Add(new CoordinateZ(x, y, z));
									}

								}
								else
								{
									// Without 3D export only X and Y are read, so the Z query is
									// never made.
									for(int measurementPointIndex = 0; measurementPointIndex < AlvoZoNET.GetMeasurementPointCount(index, _settings.MeasurementCategoryProperties.Name); measurementPointIndex++)
									{
										var x = AlvoZoNET.GetMeasurementPointX(index, _settings.MeasurementCategoryProperties.Name, measurementPointIndex);
										var y = AlvoZoNET.GetMeasurementPointY(index, _settings.MeasurementCategoryProperties.Name, measurementPointIndex);

										pointListCoordinates.Add(new Coordinate(x, y));
									}
								}

								// close polys
								var measurementType = AlvoZoNET.GetMeasurementType(index, _settings.MeasurementCategoryProperties.Name);
								// Types 2 and 7 get a copy of their first point appended so the
								// ring closes; this throws on an empty list, and the exception
								// leaves through the finally and ends the whole export in the
								// outer catch.
								switch(measurementType)
								{
									case 2: // Polygon
									case 7: // Multi-Level area
										pointListCoordinates.Add((Coordinate)pointListCoordinates[0].Copy());
										break;
									case 4: // Stair
										// A copy of the second point goes in at position 3; the
										// list must already hold at least three points or Insert
										// throws.
										pointListCoordinates.Insert(3, (Coordinate)pointListCoordinates[1].Copy()); 
										break;
								}

								// The engine writes the caption into this buffer, sized for 512
								// characters.
								StringBuilder strBuilder = new StringBuilder(512);
								AlvoZoNET.GetMeasurementCaption(index, _settings.MeasurementCategoryProperties.Name, strBuilder);
								string caption = strBuilder.ToString();

								// The type picks the target list: 2 and 14 go to the first list,
								// the line-like types to the second, and 3, 6, 8, 9 and 10 to the
								// wrapped third list.
								switch(measurementType)
								{
									case 2: // Polygon
									case 14: // Cut polygon
										listPoints.Add(new Triple<string, string, IList<Coordinate>>(caption, measurementWrapper.Category, pointListCoordinates));
										break;
									case 0: // Point
									case 1: // Linestring
									case 4: // Stair
									case 5: // Tracking
									case 7: // Levels
									case 11: // Fixed height linestring
									case 13: // Hole polygon
										listLines.Add(new Triple<string, string, IList<Coordinate>>(caption, measurementWrapper.Category, pointListCoordinates));
										break;
									// Types 8, 9, 3 and 10 store zero yaw and pitch, written as
									// zero SURFACE_AREA and SURFACE_OR attributes in the
									// shapefile.
									case 8:
									case 9:
										listPolys.Add(new Triple<string, string, Triple<IList<Coordinate>, float, float>>(caption, measurementWrapper.Category, new Triple<IList<Coordinate>, float, float>(pointListCoordinates, 0, 0)));
										break;
									case 3:
									case 10:
										listPolys.Add(new Triple<string, string, Triple<IList<Coordinate>, float, float>>(caption, measurementWrapper.Category, new Triple<IList<Coordinate>, float, float>(pointListCoordinates, 0, 0)));
										break;
									case 6:
										// Only type 6 reads yaw and pitch from the engine and
										// stores them alongside its coordinates.
										var yaw = AlvoZoNET.GetMeasurementYaw(index, _settings.MeasurementCategoryProperties.Name);
										var pitch = AlvoZoNET.GetMeasurementPitch(index, _settings.MeasurementCategoryProperties.Name);
										listPolys.Add(new Triple<string, string, Triple<IList<Coordinate>, float, float>>(caption, measurementWrapper.Category, new Triple<IList<Coordinate>, float, float>(pointListCoordinates, yaw, pitch)));
										break;
									default:
										// Unknown types are dropped from every list; with a
										// debugger attached the run stops here first.
										if(Debugger.IsAttached)
											Debugger.Break();
										break;
								}
							}
							finally
							{
								index++;
							}
						}

						// Unlicensed exports keep only the first three entries of each list,
						// counted after hidden measurements are skipped.
						if(!isLicensed)
						{
							while(listPolys.Count > 3)
								listPolys.RemoveAt(3);

							while(listLines.Count > 3)
								listLines.RemoveAt(3);

							while(listPoints.Count > 3)
								listPoints.RemoveAt(3);
						}

						// The call order hands listPolys to the writers' first parameter and
						// listPoints to their last one.
						switch(_comboFormat.SelectedIndex)
						{
							case 0:
								{
									DoShapeExport(saveFileDlg.FileName, listPolys, listLines, listPoints);
								}
								break;
							case 1:
								{
									DoDxfExport(saveFileDlg.FileName, listPolys, listLines, listPoints);
								}
                                break;
							case 3:
								DoSkpExport(saveFileDlg.FileName, listPolys, listLines, listPoints);
								break;
						}
					}

					// Shown after any successful export, Excel included.
					TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strSuccess, AlvoZo.Properties.Resources.strSelectedMeasurementsSaved, System.Drawing.SystemIcons.Information);
				}
			}
			catch(Exception ex)
			{
				// Any failure from the dialog, engine or writers ends here; it is logged and shown
				// to the user, and no partial result is reported.
				log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex);
			}
		}

		private void OnExport3dCheckedChanged(object sender, EventArgs e)
		{
			// The planar option only matters when Z values are exported, so its panel follows the
			// 3D checkbox.
			_pnlOptions.Enabled = _checkExport3d.Checked;
		}

		/// <summary>
		/// Writes up to three shapefile sets beside the chosen file, each named by adding a
		/// resource suffix to the base name and each followed by a prj file when the model SRID
		/// resolves to a projection.
		/// </summary>
		private void DoShapeExport(string strFilename, IList<Triple<string, string, Triple<IList<Coordinate>, float, float>>> listPoints, IList<Triple<string, string, IList<Coordinate>>> listLines, IList<Triple<string, string, IList<Coordinate>>> listPolys)
		{
			var strDir = Path.GetDirectoryName(strFilename);
			var strFilenameWoExt = Path.GetFileNameWithoutExtension(strFilename);

			if(listPoints.Count > 0)
			{
				IList<IFeature> listFeatures = new List<IFeature>();

				// One entry with more than one coordinate switches every entry to MultiPoint
				// features, keeping one geometry type in the file; otherwise each coordinate
				// becomes its own Point feature.
				var isMultiPoint = listPoints.Any(t => t.V3.V1.Count > 1);

				string strFilenamePoints = Path.Combine(strDir, strFilenameWoExt + Resources.strPointsSuffix);

				foreach(var trpl in listPoints)
				{
					IAttributesTable attributes = new SortedAttributesTable();

					attributes.Add(Resources.strCaption, trpl.V1);
					attributes.Add(Resources.strCategory, trpl.V2);
					// These attribute columns take the two floats stored with each entry, zero
					// except for type 6 yaw and pitch.
					attributes.Add("SURFACE_AREA", trpl.V3.V2);
					attributes.Add("SURFACE_OR", trpl.V3.V3);

					if(isMultiPoint)
						listFeatures.Add(new Feature(new MultiPoint(trpl.V3.V1.Select(c => new NetTopologySuite.Geometries.Point(c)).ToArray()), attributes));
					else
					{
						// Every point feature of one entry shares the same attributes table
						// instance.
						foreach(var c in trpl.V3.V1)
							listFeatures.Add(new Feature(new NetTopologySuite.Geometries.Point(c), attributes));
					}
				}

				// Rebuilds the path without extension, removing any extension the suffix adds,
				// because the writer takes a base name.
				var strShapeFilenameWoExt = Path.Combine(Path.GetDirectoryName(strFilenamePoints), Path.GetFileNameWithoutExtension(strFilenamePoints));

				var writer = new ShapefileDataWriter(strShapeFilenameWoExt);
				// The header is built from the collected features, so it reflects their attribute
				// columns.
				writer.Header = ShapeHelper.GetOptimizedHeader(listFeatures);
				writer.Write(listFeatures);

				var strPrjFilename = Path.ChangeExtension(strShapeFilenameWoExt, "prj");
				// When the model SRID resolves to no projection, the shapefile is written without
				// a prj file.
				var projInfo = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
				if(projInfo != null)
					projInfo.SaveAs(strPrjFilename);
			}

			if(listLines.Count > 0)
			{
				IList<IFeature> listFeatures = new List<IFeature>();

				string strFilenameLines = Path.Combine(strDir, strFilenameWoExt + Resources.strLinesSuffix);

				foreach(var item in listLines)
				{
					IAttributesTable attributes = new SortedAttributesTable();

					attributes.Add(Resources.strCaption, item.V1);
					attributes.Add(Resources.strCategory, item.V2);

					// The cast works because the export handler builds every coordinate list as
					// List<Coordinate>.
					var lineString = GeometryFactory.Default.CreateLineString(((List<Coordinate>)item.V3).ToArray());

					listFeatures.Add(new Feature(lineString, attributes));
				}

				var strShapeFilenameWoExt = Path.Combine(Path.GetDirectoryName(strFilenameLines), Path.GetFileNameWithoutExtension(strFilenameLines));

				var writer = new ShapefileDataWriter(strShapeFilenameWoExt);
				writer.Header = ShapeHelper.GetOptimizedHeader(listFeatures);
				writer.Write(listFeatures);

				var strPrjFilename = Path.ChangeExtension(strShapeFilenameWoExt, "prj");
				var projInfo = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
				if(projInfo != null)
					projInfo.SaveAs(strPrjFilename);
			}

			if(listPolys.Count > 0)
			{
				IList<IFeature> listFeatures = new List<IFeature>();

				string strFilenamePolys = Path.Combine(strDir, strFilenameWoExt + Resources.strPolygonsSuffix);

				foreach(var item in listPolys)
				{
					IAttributesTable attributes = new SortedAttributesTable();

					attributes.Add(Resources.strCaption, item.V1);
					attributes.Add(Resources.strCategory, item.V2);

					// A linear ring must start and end on the same coordinate, so the first one is
					// appended when the ends differ; this changes the list held by the caller's
					// triple.
					var tempList = item.V3;
					if(!Equals(tempList.Last(), tempList.First()))
						tempList.Add(tempList.First());

					var linearRing = GeometryFactory.Default.CreateLinearRing(tempList.ToArray());
					// The null argument creates a polygon with no holes.
					var polygon = GeometryFactory.Default.CreatePolygon(linearRing, null);

					listFeatures.Add(new Feature(polygon, attributes));
				}

				var strShapeFilenameWoExt = Path.Combine(Path.GetDirectoryName(strFilenamePolys), Path.GetFileNameWithoutExtension(strFilenamePolys));

				var writer = new ShapefileDataWriter(strShapeFilenameWoExt);
				writer.Header = ShapeHelper.GetOptimizedHeader(listFeatures);
				writer.Write(listFeatures);

				var strPrjFilename = Path.ChangeExtension(strShapeFilenameWoExt, "prj");
				var projInfo = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
				if(projInfo != null)
					projInfo.SaveAs(strPrjFilename);
			}
		}

		/// <summary>
		/// Builds one DXF document holding points and open polylines, each entity on its own layer
		/// named with a P_, L_ or G_ prefix plus the caption, and saves it to the chosen path.
		/// </summary>
		private void DoDxfExport(string strFilename, IList<Triple<string, string, Triple<IList<Coordinate>, float, float>>> listPoints, IList<Triple<string, string, IList<Coordinate>>> listLines, IList<Triple<string, string, IList<Coordinate>>> listPolys)
		{
			var doc = new DxfDocument();

			doc.DrawingVariables.AcadVer = DxfVersion.AutoCad2013;

			// One black colour object is shared by every entity in the drawing.
			AciColor color = new AciColor(System.Drawing.Color.Black);

			int counter1 = 0;
			foreach(var item in listPoints)
			{
                // An empty caption falls back to the running counter, so unnamed point entries get
                // layers P_0, P_1 and so on.
                string strName = string.IsNullOrEmpty(item.V1) ? counter1.ToString(CultureInfo.InvariantCulture) : item.V1;

				Layer layer = new Layer("P_" + strName);

				foreach(var point in item.V3.V1)
				{
					// Each coordinate of the entry becomes a separate DXF point carrying its Z
					// value.
					var dxfPoint = new netDxf.Entities.Point(new netDxf.Vector3(point.X, point.Y, point.Z));
					dxfPoint.Layer = layer;
					dxfPoint.Color = color;

					doc.AddEntity(dxfPoint);
				}

				counter1++;
			}

			foreach(var item in listLines)
			{
				// counter1 is not advanced in this loop or the next, so an unnamed entry reuses
				// the count reached after the point loop.
				string strName = string.IsNullOrEmpty(item.V1) ? counter1.ToString(CultureInfo.InvariantCulture) : item.V1;

				Layer layer = new Layer("L_" + strName);

				var segments = new List<PolylineVertex>();

				foreach(var point in item.V3)
					segments.Add(new PolylineVertex(point.X, point.Y, point.Z));

				// False leaves the polyline open, from the first to the last vertex as stored.
				var polyline = new Polyline(segments, false);

				polyline.Color = color;
				polyline.Layer = layer;

				doc.AddEntity(polyline);
			}

			foreach(var item in listPolys)
			{
				string strName = string.IsNullOrEmpty(item.V1) ? counter1.ToString(CultureInfo.InvariantCulture) : item.V1;

				Layer layer = new Layer("G_" + strName);

				var segments = new List<PolylineVertex>();

				foreach(var point in item.V3)
					segments.Add(new PolylineVertex(point.X, point.Y, point.Z));

				// This entity is also built open; any closure comes only from a repeated first
				// point in the list.
				var polygon = new Polyline(segments, false);

				polygon.Color = color;
				polygon.Layer = layer;

				doc.AddEntity(polygon);
			}

			// The second argument selects text rather than binary DXF output.
			doc.Save(strFilename, false);
		}

		/// <summary>
		/// Writes one worksheet row per visible measurement with totals, the flattened point list
		/// and per-segment coordinates and lengths. A first pass over the list sizes the segment
		/// columns and a second pass fills the rows.
		/// </summary>
		private void DoExcelExport(string strFilename)
		{
			// Ends up as the largest point count minus one over visible line-like types, which
			// sets how many segment/length column pairs the header gets.
			int max = 0;
			int index = 0;
			foreach(var measurementWrapper in _settings.MeasurementList)
			{
				try
				{
					if(!measurementWrapper.Visible)
						continue;

					// Polygon types 2 and 3 add no segment columns, so they leave max unchanged.
					var measurementPointCount = AlvoZoNET.GetMeasurementPointCount(index, _settings.MeasurementCategoryProperties.Name);
					var measurementType = AlvoZoNET.GetMeasurementType(index, _settings.MeasurementCategoryProperties.Name);

					switch(measurementType)
					{
						case 4: // Stair
							max = Math.Max(max, measurementPointCount - 1);
							break;
						case 1: // Linestring
							max = Math.Max(max, measurementPointCount - 1);
							break;
						case 0: // Single point
						case 11: // Fixed height linestring
							max = Math.Max(max, measurementPointCount - 1);
							break;
						case 5: // Tracking
							max = Math.Max(max, measurementPointCount - 1);
							break;
						case 2: // Polygon
							break;
						case 3: // Fixed height polygon
							break;
					}
				}
				finally
				{
					index++;
				}
			}

			// Export to Excel
			using(var file = new FileStream(strFilename, FileMode.Create))
			{
				// The package writes into the open stream; Save at the end flushes it before the
				// using block closes the file.
				var package = new ExcelPackage(file);

				var strBuilder = new StringBuilder(512);
				AlvoZoNET.GetModelDescription(strBuilder);
				// The sheet is named after the model description, or AlvoZo when the
				// description is empty.
				ExcelWorksheet ws = package.Workbook.Worksheets.Add((strBuilder.ToString().Length > 0) ? strBuilder.ToString() : "AlvoZo");

				// Columns 1 to 9 hold fixed fields and column 10 onwards holds alternating segment
				// and length pairs.
				ws.Cells[1, 1].Value = "ID";
				ws.Cells[1, 1].Style.Font.Bold = true;
				ws.Cells[1, 2].Value = Resources.strCaption;
				ws.Cells[1, 2].Style.Font.Bold = true;
				ws.Cells[1, 3].Value = Resources.strType;
				ws.Cells[1, 3].Style.Font.Bold = true;
				ws.Cells[1, 4].Value = Resources.strCategory;
				ws.Cells[1, 4].Style.Font.Bold = true;
				ws.Cells[1, 5].Value = Resources.strLength;
				ws.Cells[1, 5].Style.Font.Bold = true;
				ws.Cells[1, 6].Value = Resources.strHeightDifference;
				ws.Cells[1, 6].Style.Font.Bold = true;
				ws.Cells[1, 7].Value = Resources.strArea;
				ws.Cells[1, 7].Style.Font.Bold = true;
				ws.Cells[1, 8].Value = Resources.strPointCount;
				ws.Cells[1, 8].Style.Font.Bold = true;
				ws.Cells[1, 9].Value = Resources.strCoordinates;
				ws.Cells[1, 9].Style.Font.Bold = true;

				// Segment i uses columns 10 + 2i and 11 + 2i, e.g. max 3 produces header columns
				// 10 to 15.
				for(int i = 0; i < max; i++)
				{
					ws.Cells[1, 10 + (i * 2)].Value = Resources.strSegment + " " + i;
					ws.Cells[1, 10 + (i * 2)].Style.Font.Bold = true;
					ws.Cells[1, 10 + ((i * 2) + 1)].Value = Resources.strLength + " " + i;
					ws.Cells[1, 10 + ((i * 2) + 1)].Style.Font.Bold = true;
				}

				int counter = 0;
				// Starts at -1 because it is incremented before the visibility check, keeping it
				// equal to each entry's engine position.
				index = -1;
				foreach(var measurementWrapper in _settings.MeasurementList)
				{
					index++;

					if(measurementWrapper.Visible)
					{
						// counter counts only visible rows, so row 2 + counter and the 1-based ID
						// stay gap-free when measurements are hidden.
						ws.Cells[2 + counter, 1].Value = (counter + 1).ToString(CultureInfo.InvariantCulture);
						ws.Cells[2 + counter, 2].Value = measurementWrapper.Caption;
						ws.Cells[2 + counter, 3].Value = MeasurementForm.GetMeasurementTypeString(measurementWrapper.Type);
						ws.Cells[2 + counter, 4].Value = measurementWrapper.Category;

						// Distance, height difference and area are each rounded to two decimals
						// before storing.
						var dist = AlvoZoNET.GetMeasurementDistance3d(index, _settings.MeasurementCategoryProperties.Name);
						ws.Cells[2 + counter, 5].Value = Math.Round(dist, 2);

						var heigthDiff = AlvoZoNET.GetMeasurementHeightDifference(index, _settings.MeasurementCategoryProperties.Name);
						ws.Cells[2 + counter, 6].Value = Math.Round(heigthDiff, 2);

						var area = AlvoZoNET.GetMeasurementArea3d(index, _settings.MeasurementCategoryProperties.Name);
						ws.Cells[2 + counter, 7].Value = Math.Round(area, 2);

						var pointCount = AlvoZoNET.GetMeasurementPointCount(index, _settings.MeasurementCategoryProperties.Name);
						ws.Cells[2 + counter, 8].Value = pointCount;

						string points = "";
						for(int i = 0; i < pointCount; i++)
						{
							var x = AlvoZoNET.GetMeasurementPointX(index, _settings.MeasurementCategoryProperties.Name, i);
							var y = AlvoZoNET.GetMeasurementPointY(index, _settings.MeasurementCategoryProperties.Name, i);
							var z = AlvoZoNET.GetMeasurementPointZ(index, _settings.MeasurementCategoryProperties.Name, i);

							// Points are written as x,y,z with invariant formatting and separated
							// by semicolons, e.g. 1.25,3,0.5;2,4,0.5.
							if(!string.IsNullOrEmpty(points))
								points += ";";

							points += Math.Round(x, 2).ToString(CultureInfo.InvariantCulture) + ",";
							points += Math.Round(y, 2).ToString(CultureInfo.InvariantCulture) + ",";
							points += Math.Round(z, 2).ToString(CultureInfo.InvariantCulture);
						}
						ws.Cells[2 + counter, 9].Value = points;

						int segmentCount = 0;
						switch(measurementWrapper.Type)
						{
							case 4: // Stair
								// A stair gets one segment per point, so its last segment runs
								// from the last point back to the first.
								segmentCount = pointCount;
								break;
							case 1: // Linestring
								segmentCount = pointCount - 1;
								break;
							case 0: // Single point
							case 11: // Fixed height linestring
								segmentCount = pointCount - 1;
								break;
							case 5: // Tracking
								segmentCount = pointCount - 1;
								break;
							case 2: // Polygon
								break;
							case 3: // Fixed height polygon
								break;
						}

						switch(measurementWrapper.Type)
						{
							case 4: // Stair
							case 1: // Linestring
							case 0: // Single point
							case 11: // Fixed height linestring
							case 5: // Tracking
								// Polygon types fall outside these cases and write no segment
								// columns.
								for(int i = 0; i < segmentCount; i++)
								{
									var x = AlvoZoNET.GetMeasurementPointX(index, _settings.MeasurementCategoryProperties.Name, i);
									var y = AlvoZoNET.GetMeasurementPointY(index, _settings.MeasurementCategoryProperties.Name, i);
									var z = AlvoZoNET.GetMeasurementPointZ(index, _settings.MeasurementCategoryProperties.Name, i);
									// The modulo wraps to point 0 only when i is the last index,
									// which happens solely for stairs; e.g. four stair points give
									// 0-1, 1-2, 2-3 and 3-0.
									var x2 = AlvoZoNET.GetMeasurementPointX(index, _settings.MeasurementCategoryProperties.Name, (i + 1) % pointCount);
									var y2 = AlvoZoNET.GetMeasurementPointY(index, _settings.MeasurementCategoryProperties.Name, (i + 1) % pointCount);
									var z2 = AlvoZoNET.GetMeasurementPointZ(index, _settings.MeasurementCategoryProperties.Name, (i + 1) % pointCount);

									string pointStr = Math.Round(x, 2).ToString(CultureInfo.InvariantCulture) + ",";
									pointStr += Math.Round(y, 2).ToString(CultureInfo.InvariantCulture) + ",";
									pointStr += Math.Round(z, 2).ToString(CultureInfo.InvariantCulture) + ";";
									pointStr += Math.Round(x2, 2).ToString(CultureInfo.InvariantCulture) + ",";
									pointStr += Math.Round(y2, 2).ToString(CultureInfo.InvariantCulture) + ",";
									pointStr += Math.Round(z2, 2).ToString(CultureInfo.InvariantCulture);
									ws.Cells[2 + counter, 10 + (i * 2)].Value = pointStr;

									// The segment length is the 3D Euclidean distance between both
									// ends, rounded to two decimals.
									var dist3D = new Vector3d(x, y, z) - new Vector3d(x2, y2, z2);
									ws.Cells[2 + counter, 10 + ((i * 2) + 1)].Value = Math.Round(dist3D.Length, 2);
								}
								break;
						}

						counter++;
					}
				}

				// Auto-fits the nine fixed columns plus the max segment pairs sized in the first
				// pass.
				for(int col = 1; col <= 9 + max * 2; col++)
					ws.Column(col).AutoFit();

				package.Save();
			}
		}

		/// <summary>
		/// Sends the second and third lists to the skp exporter as named polylines in the model's
		/// SRID, each named by caption and category joined with an underscore.
		/// </summary>
		private void DoSkpExport(string strFilename, IList<Triple<string, string, Triple<IList<Coordinate>, float, float>>> listPoints, IList<Triple<string, string, IList<Coordinate>>> listLines, IList<Triple<string, string, IList<Coordinate>>> listPolys)
		{
			var listEntries = new List<Pair<string, IList<Coordinate>>>();

			foreach(var line in listLines)
			{
				var strName = line.V1 + "_" + line.V2;
				listEntries.Add(new Pair<string, IList<Coordinate>>(strName, line.V3));
			}

			foreach(var poly in listPolys)
			{
				var strName = poly.V1 + "_" + poly.V2;
				listEntries.Add(new Pair<string, IList<Coordinate>>(strName, poly.V3));
			}

			var modelSrid = AlvoZoNET.GetModelSrid();
			// The exporter's return code is stored but not checked, so a failure it reports
			// without throwing still leads to the success message.
			var exitCode = SkpExporter.ExportPolylines(strFilename, listEntries, modelSrid);
		}

        /// <summary>
        /// Releases the designer component container before the base form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls from the form's resources and attaches the load, format-change,
        /// 3D-checkbox and export-click handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementExportForm));
			this._grpFormat = new DevExpress.XtraEditors.GroupControl();
			this._comboFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			this._grpGeometryOptions = new DevExpress.XtraEditors.GroupControl();
			this._pnlOptions = new DevExpress.XtraEditors.PanelControl();
			this._checkExportPlanar = new DevExpress.XtraEditors.CheckEdit();
			this._checkExport3d = new DevExpress.XtraEditors.CheckEdit();
			this._btnExport = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this._grpFormat)).BeginInit();
			this._grpFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpGeometryOptions)).BeginInit();
			this._grpGeometryOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pnlOptions)).BeginInit();
			this._pnlOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkExportPlanar.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExport3d.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _grpFormat
			// 
			resources.ApplyResources(this._grpFormat, "_grpFormat");
			this._grpFormat.Controls.Add(this._comboFormat);
			this._grpFormat.Name = "_grpFormat";
			this._hlpProvider.SetShowHelp(this._grpFormat, ((bool)(resources.GetObject("_grpFormat.ShowHelp"))));
			// 
			// _comboFormat
			// 
			resources.ApplyResources(this._comboFormat, "_comboFormat");
			this._comboFormat.Name = "_comboFormat";
			this._comboFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboFormat.Properties.Buttons"))))});
			this._comboFormat.Properties.Items.AddRange(new object[] {
            resources.GetString("_comboFormat.Properties.Items"),
            resources.GetString("_comboFormat.Properties.Items1"),
            resources.GetString("_comboFormat.Properties.Items2")});
			this._comboFormat.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._comboFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this._hlpProvider.SetShowHelp(this._comboFormat, ((bool)(resources.GetObject("_comboFormat.ShowHelp"))));
			this._comboFormat.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFormatIndexChanged);
			// 
			// _grpGeometryOptions
			// 
			resources.ApplyResources(this._grpGeometryOptions, "_grpGeometryOptions");
			this._grpGeometryOptions.Controls.Add(this._pnlOptions);
			this._grpGeometryOptions.Controls.Add(this._checkExport3d);
			this._grpGeometryOptions.Name = "_grpGeometryOptions";
			this._hlpProvider.SetShowHelp(this._grpGeometryOptions, ((bool)(resources.GetObject("_grpGeometryOptions.ShowHelp"))));
			// 
			// _pnlOptions
			// 
			resources.ApplyResources(this._pnlOptions, "_pnlOptions");
			this._pnlOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._pnlOptions.Controls.Add(this._checkExportPlanar);
			this._pnlOptions.Name = "_pnlOptions";
			this._hlpProvider.SetShowHelp(this._pnlOptions, ((bool)(resources.GetObject("_pnlOptions.ShowHelp"))));
			// 
			// _checkExportPlanar
			// 
			resources.ApplyResources(this._checkExportPlanar, "_checkExportPlanar");
			this._checkExportPlanar.Name = "_checkExportPlanar";
			this._checkExportPlanar.Properties.AutoWidth = true;
			this._checkExportPlanar.Properties.Caption = resources.GetString("_checkExportPlanar.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkExportPlanar, ((bool)(resources.GetObject("_checkExportPlanar.ShowHelp"))));
			// 
			// _checkExport3d
			// 
			resources.ApplyResources(this._checkExport3d, "_checkExport3d");
			this._checkExport3d.Name = "_checkExport3d";
			this._checkExport3d.Properties.AutoWidth = true;
			this._checkExport3d.Properties.Caption = resources.GetString("_checkExport3d.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkExport3d, ((bool)(resources.GetObject("_checkExport3d.ShowHelp"))));
			this._checkExport3d.CheckedChanged += new System.EventHandler(this.OnExport3dCheckedChanged);
			// 
			// _btnExport
			// 
			resources.ApplyResources(this._btnExport, "_btnExport");
			this._btnExport.Name = "_btnExport";
			this._hlpProvider.SetShowHelp(this._btnExport, ((bool)(resources.GetObject("_btnExport.ShowHelp"))));
			this._btnExport.Click += new System.EventHandler(this.OnExportBtnClick);
			// 
			// MeasurementExportForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._btnExport);
			this.Controls.Add(this._grpGeometryOptions);
			this.Controls.Add(this._grpFormat);
			this.Name = "MeasurementExportForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this._grpFormat, 0);
			this.Controls.SetChildIndex(this._grpGeometryOptions, 0);
			this.Controls.SetChildIndex(this._btnExport, 0);
			((System.ComponentModel.ISupportInitialize)(this._grpFormat)).EndInit();
			this._grpFormat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._comboFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpGeometryOptions)).EndInit();
			this._grpGeometryOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pnlOptions)).EndInit();
			this._pnlOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._checkExportPlanar.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExport3d.Properties)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion

		/// <summary>
		/// Holds designer-created components and is disposed in Dispose when present.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.GroupControl _grpFormat;
		/// <summary>
		/// Its selected index is read both to pick the file filter and to pick the writer, so item
		/// order must match the switch cases.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit _comboFormat;
		private DevExpress.XtraEditors.GroupControl _grpGeometryOptions;
		private DevExpress.XtraEditors.PanelControl _pnlOptions;
		/// <summary>
		/// Read only when the 3D checkbox is set, to flatten Z to the midpoint height.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit _checkExportPlanar;
		private DevExpress.XtraEditors.CheckEdit _checkExport3d;
		private DevExpress.XtraEditors.SimpleButton _btnExport;
	}
}
