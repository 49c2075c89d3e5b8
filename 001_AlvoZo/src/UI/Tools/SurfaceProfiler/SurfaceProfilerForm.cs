using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Globalization;
using log4net;
using netDxf;
using Shared.Core.Common;
using Shared.UI;
using Shared.UI.Forms;
using Shared.Geo.Common;
using Shared.Core;
using Shared.Formats.Utils;
using DevExpress.XtraBars;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Map;
using SharpMap.Data;
using SharpMap.Layers;
using AlvoZo.Exporter.Spatialite;
using GeoAPI.Geometries;
using NetTopologySuite.IO;
using Feature = NetTopologySuite.Features.Feature;
using NetTopologySuite.Features;
using DotSpatial.Projections;

namespace AlvoZo.UI.Tools.SurfaceProfiler {
	public class SurfaceProfilerForm : TemplateToolControl {
		#region Variables
		private static readonly Color ObjectColor;

		private readonly BarStaticItem _barItemProfiler;

		private readonly MapForm _formMap;

		private VectorLayer _layerProfiles;
		private LabelLayer _layerLabels;
		private OptimizedGeometryProvider<SurfaceProfilerSettings.ProfileWrapper> _prvProfiles;

		private bool _bUpdating;
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Construktor
		/// </summary>
		/// <param name="formMap">reference to map form</param>
		public SurfaceProfilerForm(MapForm formMap) {
			InitializeComponent();

			// initialize members
			_formMap = formMap;
			_formMap.MapReady += OnMapReady;

			// create settings
			_settings = new SurfaceProfilerSettings(GetType().FullName);

			// update state
			_bUpdating = false;

			// load images
			ImageList lstImages = new ImageList();
			lstImages.Images.Add(Properties.Resources.imgLineChart16);
			lstImages.Images.Add(Properties.Resources.imgNavPlainBlue16);
			_tvFinished.ImageList = lstImages;

			// create profiler feature status bar item
			_barItemProfiler = new BarStaticItem();
			_barItemProfiler.Glyph = Properties.Resources.imgLock16;
			_barItemProfiler.Hint = Properties.Resources.strFeatureLocked;
			_barItemProfiler.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			_barItemProfiler.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

			// link items to toolbar
			_barStatus.ItemLinks.Add(_barItemProfiler);
		}
		#endregion

		#region Functions
		/// <summary>
		/// sets path from node to node
		/// </summary>
		/// <param name="listPoints">list with points</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProfilePath(IList<GeoVector3> listPoints) {
			// check parameter
			if (listPoints.Count < 2) {
				// A profile path needs at least two points, so a shorter list is ignored without a
				// message.
				return;
			}

			try {
				// get settings
				if (_settings is SurfaceProfilerSettings settings) {
					// check if object or measurement exist already
					if (AlvoZoNET.GetObjectCount(settings.ObjectCategoryProperties.Name) > 0) {
						// ask user to replace objects
						DialogResult? result = TemplateMessageBox.ShowDialog(this,
							Properties.Resources.strProfilePathAlreadyDefined,
							Properties.Resources.strReplaceProfilePathQuestion,
							SystemIcons.Question,
							MessageBoxButtons.YesNo);

						if (result == DialogResult.No) {
							return;
						}
					}
					// Any previous path points are cleared before the new ones are added. This
					// also runs when there were none.
					AlvoZoNET.RemoveObjectCategory(settings.ObjectCategoryProperties.Name);
					_gvPoints.Rows.Clear();

					// add objects to list
					foreach (var point in listPoints) {
						// create point
						int iObj = AlvoZoNET.CreateObject((int)AlvoZoNET.ObjectType.Point, settings.ObjectCategoryProperties.Name);
						if (iObj < 0) {
							// A point the engine fails to create is skipped, so the grid may hold
							// fewer rows than the list.
							continue;
						}

						// get settings
						StringBuilder sbCaption = new StringBuilder(256);
						// The caption is the default one the engine assigned to the new object.
						AlvoZoNET.GetObjectCaption(iObj, settings.ObjectCategoryProperties.Name, sbCaption);

						// set xyz
						AlvoZoNET.SetObjectPosition(iObj, settings.ObjectCategoryProperties.Name,
							Convert.ToDouble(point.X),
							Convert.ToDouble(point.Y),
							Convert.ToDouble(point.Z));

						// set color
						AlvoZoNET.SetObjectColor(iObj, settings.ObjectCategoryProperties.Name,
							ObjectColor.R,
							ObjectColor.G,
							ObjectColor.B,
							ObjectColor.A);

						// add row in grid view
						int iRow = _gvPoints.Rows.Add(sbCaption.ToString());

						// store wrapper point to row
						_gvPoints.Rows[iRow].Tag = point;
					}

					// update measurement
					UpdateEditingLine();
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}
		#endregion


		#region UI Functions
		/// <summary>
		/// update finished profile tree view
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFinishedTree() {
			try {
				// get settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;
				if (settings == null) {
					return;
				}

				// Layout is suspended during the rebuild and resumed in finally, even after an
				// error.
				_tvFinished.SuspendLayout();
				_tvFinished.Nodes.Clear();

				// add profiles to list
				foreach (var profile in settings.ProfileList) {
					// add profile node
					IntelligentTreeNode ndProfile = new IntelligentTreeNode(profile.Caption, 0, 0,
						IntelligentTreeNode.NodeType.Measurement, profile, profile.Visible);
					_tvFinished.Nodes.Add(ndProfile);

					// add points to profile node
					foreach (var point in profile.Points) {
						IntelligentTreeNode ndPoint = new IntelligentTreeNode(point.Caption, 1, 1,
							IntelligentTreeNode.NodeType.Object, point);
						ndProfile.Nodes.Add(ndPoint);
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				_tvFinished.ResumeLayout(true);
			}
		}


		/// <summary>
		/// updates editing line
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateEditingLine() {
			try {
				// get settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;
				if (settings == null) {
					return;
				}

				// remove object
				AlvoZoNET.RemoveMeasurementCategory(settings.MeasurementCategoryProperties.Name);

				// setup measurement category properties
				AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Scale);

				// create new measurement
				string strPoints = "";
				// Engine object indices 0..count-1 are read in order. This relies on the engine
				// keeping indices dense and in the same order as the grid rows.
				for (int i = 0; i < AlvoZoNET.GetObjectCount(settings.ObjectCategoryProperties.Name); ++i) {
					// get position
					if (!string.IsNullOrEmpty(strPoints)) {
						strPoints += ";";
					}
					double dX = AlvoZoNET.GetObjectPositionX(i, settings.ObjectCategoryProperties.Name);
					double dY = AlvoZoNET.GetObjectPositionY(i, settings.ObjectCategoryProperties.Name);
					double dZ = AlvoZoNET.GetObjectPositionZ(i, settings.ObjectCategoryProperties.Name);
					// Coordinates are rounded to 2 decimals and use the invariant culture, so the
					// decimal separator is always '.' and never clashes with the ';' separator.
					// The result is a flat list such as "1.5;2;3.25;4;5;6" for two points.
					strPoints += Math.Round(dX, 2).ToString(CultureInfo.InvariantCulture) + ";" +
						Math.Round(dY, 2).ToString(CultureInfo.InvariantCulture) + ";" +
						Math.Round(dZ, 2).ToString(CultureInfo.InvariantCulture);
				}

				// add line
				if (!string.IsNullOrEmpty(strPoints)) {
					int iPath = AlvoZoNET.RestoreMeasurement(
						(int)AlvoZoNET.MeasurementType.Path,
						settings.MeasurementCategoryProperties.Name,
						strPoints,
						0, 0, 0);
					if (iPath >= 0) {
						// set color
						AlvoZoNET.SetMeasurementColor(iPath, settings.MeasurementCategoryProperties.Name,
							ObjectColor.R,
							ObjectColor.G,
							ObjectColor.B,
							ObjectColor.A);

						// request a render update
						AlvoZoNET.RequestRender();
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// updates finished profiles
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFinishedProfiles() {
			try {
				// get profile settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;
				if (settings == null) {
					return;
				}

				// clear profiles
				AlvoZoNET.RemoveMeasurementCategory(Properties.Resources.strSurfaceProfilerCategory);
				// Every finished profile is rebuilt from ProfileList, so engine indices are
				// reassigned. ObjectIndex and MeasurementIndex are refreshed on each pass below.
				AlvoZoNET.RemoveObjectCategory(Properties.Resources.strSurfaceProfilerCategory);

				// setup category properties
				AlvoZoNET.SetMeasurementCategoryProperties(Properties.Resources.strSurfaceProfilerCategory,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Scale);
				AlvoZoNET.SetObjectCategoryProperties(Properties.Resources.strSurfaceProfilerCategory,
						settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);

				// add profiles to list
				foreach (var profile in settings.ProfileList) {
					// create points
					string strPoints = "";
					foreach (var point in profile.Points) {
						// create separator
						if (!string.IsNullOrEmpty(strPoints)) {
							strPoints += ";";
						}

						// create point
						point.ObjectIndex = AlvoZoNET.CreateObject((int)AlvoZoNET.ObjectType.Point, Properties.Resources.strSurfaceProfilerCategory);
						if (point.ObjectIndex >= 0) {
							// set position
							AlvoZoNET.SetObjectVisible(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, profile.Visible ? 1 : 0);
							AlvoZoNET.SetObjectPosition(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, point.X, point.Y, point.Z);
							AlvoZoNET.SetObjectCaption(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, point.Caption);
							AlvoZoNET.SetObjectColor(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, ObjectColor.R, ObjectColor.G, ObjectColor.B, ObjectColor.A);
							// Finished point markers are drawn at twice the measurement scale. For
							// example, a scale of 0.5 gives a marker scale of 1 on each axis.
							AlvoZoNET.SetObjectScale(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory,
								settings.MeasurementCategoryProperties.Scale * 2,
								settings.MeasurementCategoryProperties.Scale * 2,
								settings.MeasurementCategoryProperties.Scale * 2);
						}

						// add coordinates
						strPoints += Math.Round(point.X, 2).ToString(CultureInfo.InvariantCulture) + ";" +
							Math.Round(point.Y, 2).ToString(CultureInfo.InvariantCulture) + ";" +
							Math.Round(point.Z, 2).ToString(CultureInfo.InvariantCulture);
					}

					// create measurement
					profile.MeasurementIndex = AlvoZoNET.RestoreMeasurement((int)AlvoZoNET.MeasurementType.Path, Properties.Resources.strSurfaceProfilerCategory, strPoints, 0, 0, 0);
					if (profile.MeasurementIndex >= 0) {
						AlvoZoNET.SetMeasurementCaption(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory, profile.Caption);
						AlvoZoNET.SetMeasurementVisible(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory, profile.Visible ? 1 : 0);
						AlvoZoNET.SetMeasurementColor(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory, ObjectColor.R, ObjectColor.G, ObjectColor.B, ObjectColor.A);
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}
		#endregion


		#region Map Functions
		/// <summary>
		/// checks if given category belongs to profiler
		/// </summary>
		/// <param name="strCategory">category to check</param>
		/// <returns>true if belongs to profiler</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsProfilerCategory(string strCategory) {
			SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;
			return strCategory.StartsWith(Properties.Resources.strSurfaceProfilerCategory) ||
				strCategory.StartsWith(Properties.Resources.strSurfaceProfilerCategory) ||
				strCategory.StartsWith(settings.MeasurementCategoryProperties.Name) ||
				strCategory.StartsWith(settings.ObjectCategoryProperties.Name);
		}


		/// <summary>
		/// Register profiles layer to map.
		/// </summary>
		/// <param name="bForce">true to force registration</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterMapLayer(bool bForce) {
			// lock method
			lock (this) {
				// check if map is ready and layer is available
				if (!_formMap.IsMapReady || _layerLabels != null) {
					// check if layers was forced
					if (!bForce) {
						return;
					}
				}

				// get settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

				// create vector layer
				_prvProfiles = new OptimizedGeometryProvider<SurfaceProfilerSettings.ProfileWrapper>(settings.ProfileList, Caption);

				// create layer for given type
				var layers = _formMap.CreateVectorLayer(Caption, _prvProfiles);
				_layerLabels = layers.V1;
				_layerProfiles = layers.V2;
				_layerProfiles.Tag = this;

				// set labeling property
				_layerLabels.LabelColumn = Properties.Resources.strCaption;

				// create own colored theme
				_layerProfiles.Theme = new SharpMap.Rendering.Thematics.CustomTheme(GetMapStyle);

				// apply styling
				ApplyLayerStyleToMap();
			}
		}



		/// <summary>
		/// thematic method to style layer
		/// </summary>
		/// <param name="dr">feature data row to style</param>
		/// <returns>style to apply</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SharpMap.Styles.IStyle GetMapStyle(FeatureDataRow dr) {
			// apply default style
			SharpMap.Styles.IStyle style = null;

			try {
				if (_layerProfiles == null) {
					return null;
				}
				if (_layerProfiles.Style == null) {
					return null;
				}

				// check if user defined style information are available
				if (dr[Properties.Resources.strColor] != null) {
					// parse color
					Color color = (Color)dr[Properties.Resources.strColor];

					// create user symbols
					SharpMap.Rendering.Symbolizer.PathPointSymbolizer symbolizer = (SharpMap.Rendering.Symbolizer.PathPointSymbolizer)_layerProfiles.Style.PointSymbolizer;
					SolidBrush brush = (SolidBrush)symbolizer.Fill;
					brush.Color = color;

					SharpMap.Rendering.Symbolizer.BasicLineSymbolizer symbolLine = (SharpMap.Rendering.Symbolizer.BasicLineSymbolizer)_layerProfiles.Style.LineSymbolizer;
					symbolLine.Line.Color = color;

					_layerProfiles.Style.Line.Color = color;
					((SolidBrush)_layerProfiles.Style.PointColor).Color = color;
					((SolidBrush)_layerProfiles.Style.Fill).Color = color;
				}

				// set requested style
				style = _layerProfiles.Style;
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				// Styling errors are logged without a dialog, because this runs during map
				// rendering.
				if (Debugger.IsAttached) {
					Debugger.Break();
				}
			}

			// return style
			return style;
		}


		/// <summary>
		/// Apply local layer styling to map
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyLayerStyleToMap() {
			// get profile settings
			SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

			// apply to layer
			if (_layerProfiles != null) {
				// The map scale hint is ten times the measurement scale. For example, a scale of
				// 0.5 gives a hint of 5.
				_layerProfiles.MeterScaleHint = settings.MeasurementCategoryProperties.Scale * 10f;
			}
			if (_layerLabels != null) {
				_layerLabels.Enabled = settings.MeasurementCategoryProperties.LabelsVisible;
			}
			if (_formMap != null && _formMap.IsMapReady) {
				_formMap.UpdateMap();
			}
		}
		#endregion


		#region Map Events
		/// <summary>
		/// Is called when map is ready
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">map event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapReady(object sender, EventArgs e) {
			RegisterMapLayer(true);
		}
		#endregion


		#region Export Functions
		/// <summary>
		/// export profile data as xyz
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportXyz() {
			try {
				if (_tvFinished.SelectedNode != null) {
					// create export dialog
					SaveFileDialog dlgExport = new SaveFileDialog();
					dlgExport.Filter = Properties.Resources.strXyzFileFilter;
					dlgExport.DefaultExt = ".xyz";
					if (dlgExport.ShowDialog(this) == DialogResult.OK) {
						// get profile element
                        SurfaceProfilerSettings.ProfileWrapper prof = (SurfaceProfilerSettings.ProfileWrapper)_tvFinished.SelectedNode.Tag;

						// get profile
						string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _settings.DataPath);
						// XYZ export is a byte copy of the stored profile file, so its format
						// matches what the DXF and shapefile readers parse.
						string strProfileFile = Path.Combine(strDataPath, prof.ProfileFilename);

						// check export file existance
						if (File.Exists(dlgExport.FileName)) {
							// File.Copy is called without overwrite, so an existing target has to
							// be deleted first or the copy throws.
							File.Delete(dlgExport.FileName);
						}
						// export file
						File.Copy(strProfileFile, dlgExport.FileName);
						// say success
						TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess,
							Properties.Resources.strSelectedMeasurementsSaved, SystemIcons.Information, MessageBoxButtons.OK);
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}



		/// <summary>
		/// exports selected measurement as DXF
		/// </summary>
		/// <param name="b3d">true for 3d export else false</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportDxf(bool b3d) {
			try {
				if (_tvFinished.SelectedNode != null) {
					// create export dialog
					SaveFileDialog dlgExport = new SaveFileDialog();
					dlgExport.Filter = Properties.Resources.strDxfFileFilter;
					dlgExport.DefaultExt = ".dxf";
					if (dlgExport.ShowDialog(this) == DialogResult.OK) {
						// get profile element
                        SurfaceProfilerSettings.ProfileWrapper prof = (SurfaceProfilerSettings.ProfileWrapper)_tvFinished.SelectedNode.Tag;

						// get profile points
						List<Coordinate> listPoints = new List<Coordinate>();
						Coordinate coordFirst = null;
						double dDistance = 0;

						// get profile
						string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _settings.DataPath);
						string strProfileFile = Path.Combine(strDataPath, prof.ProfileFilename);
						using (StreamReader oReader = new StreamReader(strProfileFile)) {
							while (true) {
								// read xyz
								string strLine = oReader.ReadLine();
								// An empty line ends the read, so any data after a blank line is
								// not exported.
								if (string.IsNullOrEmpty(strLine)) {
									break;
								}
								string[] strCoords = strLine.Split(new char[] { ' ' });
								// Lines that are not exactly three space-separated values are
								// skipped. Values are parsed with the invariant culture, so '.' is
								// the decimal separator.
								if (strCoords.Length != 3) {
									continue;
								}
								Coordinate coord = new CoordinateZ(
									Convert.ToDouble(strCoords[0], CultureInfo.InvariantCulture),
									Convert.ToDouble(strCoords[1], CultureInfo.InvariantCulture),
									Convert.ToDouble(strCoords[2], CultureInfo.InvariantCulture));

								// save and calculate distance
								if (coordFirst == null) {
									// The first point seeds the previous position with Z cleared,
									// so its distance is 0.
									coordFirst = (Coordinate)coord.Copy();
									coordFirst.Z = 0;
								}
								if (b3d) {
									listPoints.Add(coord);
								} else {
									// calculate distance
									Coordinate coord2d = (Coordinate)coord.Copy();
									coord2d.Z = 0;
									// The running distance adds up horizontal (Z = 0) segment
									// lengths. The points (0,0,5), (3,4,7) and (6,8,6) become
									// (0,5), (5,7) and (10,6), which gives distance along the path
									// against height.
									dDistance += coord2d.Distance(coordFirst);

									// add point
									listPoints.Add(new Coordinate(dDistance, coord.Z));

									// store point
									coordFirst = coord2d;
								}
							}
						}

						// create new drawing
						DxfDocument doc = new DxfDocument();
						// The drawing is written in the AutoCAD 2013 DXF format.
						doc.DrawingVariables.AcadVer = netDxf.Header.DxfVersion.AutoCad2013;

						// create layer attributes
						AciColor color = new AciColor(Color.Black);
						// The layer name is the profile caption reduced to filename-safe
						// characters without umlauts.
						netDxf.Tables.Layer layer = new netDxf.Tables.Layer(CoreTools.MakeValidFilenameWithoutUmlauts(prof.Caption));

						// create z less polyline
						List<netDxf.Entities.PolylineVertex> listPolyline = new List<netDxf.Entities.PolylineVertex>();
						foreach (var point in listPoints) {
							// In 2D mode X is the distance and Y is the height, and the vertex Z
							// is 0.
							listPolyline.Add(new netDxf.Entities.PolylineVertex(point.X, point.Y, b3d ? point.Z : 0));
						}
						netDxf.Entities.Polyline polyline = new netDxf.Entities.Polyline(listPolyline, false);

						// assign layer and color to geometry
						polyline.Layer = layer;
						polyline.Color = color;

						// add geometry to document
						doc.AddEntity(polyline);

						// save to disk
						doc.Save(dlgExport.FileName, false);

						// say success
						TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess,
							Properties.Resources.strSelectedMeasurementsSaved, SystemIcons.Information, MessageBoxButtons.OK);
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}



		/// <summary>
		/// exports selected measurement as shape
		/// </summary>
		/// <param name="b3d">true for 3d export else false</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportShapefile(bool b3d) {
            try {
				if (_tvFinished.SelectedNode != null) {
					// create export dialog
					SaveFileDialog dlgExport = new SaveFileDialog();
					dlgExport.Filter = Properties.Resources.strShapeFileFilter;
					dlgExport.DefaultExt = ".shp";
					if (dlgExport.ShowDialog(this) == DialogResult.OK) {
						// get profile element
                        SurfaceProfilerSettings.ProfileWrapper prof = (SurfaceProfilerSettings.ProfileWrapper)_tvFinished.SelectedNode.Tag;

						// get profile points
						List<Coordinate> listPoints = new List<Coordinate>();
						Coordinate coordFirst = null;
						double dDistance = 0;

						// get profile
						string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _settings.DataPath);
						string strProfileFile = Path.Combine(strDataPath, prof.ProfileFilename);
						using (StreamReader oReader = new StreamReader(strProfileFile)) {
							while (true) {
								// read xyz
								string strLine = oReader.ReadLine();
								if (string.IsNullOrEmpty(strLine)) {
									break;
								}
								string[] strCoords = strLine.Split(new char[] { ' ' });
								if (strCoords.Length != 3) {
									continue;
								}
								Coordinate coord = new CoordinateZ(
									Convert.ToDouble(strCoords[0], CultureInfo.InvariantCulture),
									Convert.ToDouble(strCoords[1], CultureInfo.InvariantCulture),
									Convert.ToDouble(strCoords[2], CultureInfo.InvariantCulture));

								// save and calculate distance
								if (coordFirst == null) {
									coordFirst = (Coordinate)coord.Copy();
									coordFirst.Z = 0;
								}
								if (b3d) {
									listPoints.Add(coord);
								} else {
									// calculate distance
									Coordinate coord2d = (Coordinate)coord.Copy();
									coord2d.Z = 0;
									// Same distance-versus-height conversion as ExportDxf. For 2D
									// output the line holds (distance, height) pairs.
									dDistance += coord2d.Distance(coordFirst);

									// add point
									listPoints.Add(new Coordinate(dDistance, coord.Z));

									// store point
									coordFirst = coord2d;
								}
							}
						}

                        // create geometry
                        NetTopologySuite.Geometries.LineString line = new NetTopologySuite.Geometries.LineString(listPoints.ToArray());

                        // create attributes
                        List<IFeature> features = new List<IFeature>();
                        IAttributesTable attributes = new SortedAttributesTable();
						attributes.Add(Properties.Resources.strCaption, prof.Caption);
						Feature feature = new Feature(line, attributes);
                        features.Add(feature);

                        // export to shape file
                        string strShapeBaseFile = Path.Combine(Path.GetDirectoryName(dlgExport.FileName), Path.GetFileNameWithoutExtension(dlgExport.FileName));
                        ShapefileDataWriter writer = new ShapefileDataWriter(strShapeBaseFile);
                        writer.Header = ShapeHelper.GetOptimizedHeader(features);
                        writer.Write(features);

						// get prj info
						string strPrj = Path.ChangeExtension(strShapeBaseFile, ".prj");
						// A .prj file is written only when the model SRID resolves to a
						// projection. Otherwise the shapefile has no projection file.
						ProjectionInfo proj = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
						if (proj != null) {
							proj.SaveAs(strPrj);
						}

						// say success
						TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess,
							Properties.Resources.strSelectedMeasurementsSaved, SystemIcons.Information, MessageBoxButtons.OK);
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
        }
		#endregion


		#region Base Functions
		/// <summary>
		/// saves settings to given directory
		/// </summary>
		/// <param name="strDirectory">settings target directory</param>
		/// <param name="bAutoSave">true if AutoSave is called</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SaveContext(string strDirectory, bool bAutoSave) {
			// call base class
			base.SaveContext(strDirectory, bAutoSave);

			try {
				// get settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

				if (!bAutoSave) {
					// clear temporary created objects
					if (TemplateToolControl.Project.IsDefault) {
						// On a manual save of an unsaved default project, profiles are discarded
						// because they have no data folder.
						settings.ProfileList.Clear();
					} else {
						// get settings folder
						string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath);
						if (!Directory.Exists(strDataPath)) {
							Directory.CreateDirectory(strDataPath);
						}

						// cleanup old and unused profile files
						string[] strProfiles = Directory.GetFiles(strDataPath);
						foreach (var strProfile in strProfiles) {
							bool bClean = true;
							foreach (var prof in settings.ProfileList) {
								if (Path.GetFileName(strProfile).ToLower() == prof.ProfileFilename.ToLower()) {
									bClean = false;
									break;
								}
							}
							if (bClean) {
								// A file that cannot be deleted is left in place without stopping
								// the cleanup.
								try {
									File.Delete(strProfile);
								} catch (Exception) {
									if (Debugger.IsAttached) {
										Debugger.Break();
									}
								}
							}
						}
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				if (!bAutoSave) {
					// The dirty flag is cleared on manual save even if the cleanup above failed.
					Dirty = false;
				}
			}
		}


		/// <summary>
		/// Is called when preferences button was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">click event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e) {
			// get profile settings
			SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

			// show properties dialog and remark dirty
			SurfaceProfilerPropertiesForm frmProfileProps = new SurfaceProfilerPropertiesForm(settings);
			// Dirty is only ever raised here, never cleared. The engine settings below are applied
			// again even when the dialog was cancelled.
			Dirty |= (frmProfileProps.ShowDialog(this) == DialogResult.OK);

			// apply to engine
			AlvoZoNET.SetObjectCategoryProperties(Properties.Resources.strSurfaceProfilerCategory,
				settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);
			for (int i = 0; i < AlvoZoNET.GetObjectCount(Properties.Resources.strSurfaceProfilerCategory); ++i) {
				// The marker scale matches the doubled measurement scale used when the profiles
				// are built.
				AlvoZoNET.SetObjectScale(i, Properties.Resources.strSurfaceProfilerCategory,
					settings.MeasurementCategoryProperties.Scale * 2,
					settings.MeasurementCategoryProperties.Scale * 2,
					settings.MeasurementCategoryProperties.Scale * 2);
			}

			// setup category properties
			AlvoZoNET.SetMeasurementCategoryProperties(Properties.Resources.strSurfaceProfilerCategory,
				settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
				settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
				settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
				settings.MeasurementCategoryProperties.Scale);

			// apply to map
			if (Dirty) {
				ApplyLayerStyleToMap();
			}
		}


		/// <summary>
		/// initializes the UI
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitializeUi() {
			try {
				// check if project selected
				if (AlvoZoNET.IsModelLoaded() == 1) {
					// enable active state
					Enabled = true;

					// check if required feature is available
					bool bAvailable =
						AlvoZoNET.HasFeature((int)AlvoZoNET.Features.TEXT_RENDERER) > 0 &&
						AlvoZoNET.HasFeature((int)AlvoZoNET.Features.TEXT_RENDERER_DOUBLE_BUFFER) > 0 &&
						AlvoZoNET.HasFeature((int)AlvoZoNET.Features.POINT_COORDINATE_GRAB) > 0 &&
						AlvoZoNET.HasFeature((int)AlvoZoNET.Features.VOLUME_WIREFRAME_RENDERER) > 0;

					// enable tool panel
					_pnlContent.Enabled = bAvailable;
					if (bAvailable) {
						// update layer registration and profiles
						RegisterMapLayer(false);
						UpdateFinishedTree();

						// update profiler feature status display
						_barItemProfiler.Glyph = Properties.Resources.imgLockOpen16;
						_barItemProfiler.Hint = Properties.Resources.strFeatureUnlocked;
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called one or more models was loaded
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnModelLoaded() {
			try {
				// get settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

				// set category properties
				AlvoZoNET.SetObjectCategoryProperties(settings.ObjectCategoryProperties.Name,
					settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);
				AlvoZoNET.SetObjectCategoryProperties(Properties.Resources.strSurfaceProfilerCategory,
					settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);

				// setup category properties
				AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Scale);
				AlvoZoNET.SetMeasurementCategoryProperties(Properties.Resources.strSurfaceProfilerCategory,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Scale);

				// update profiles
				bool bAvailable =
					AlvoZoNET.HasFeature((int)AlvoZoNET.Features.TEXT_RENDERER) > 0 &&
					AlvoZoNET.HasFeature((int)AlvoZoNET.Features.TEXT_RENDERER_DOUBLE_BUFFER) > 0 &&
					AlvoZoNET.HasFeature((int)AlvoZoNET.Features.POINT_COORDINATE_GRAB) > 0 &&
					AlvoZoNET.HasFeature((int)AlvoZoNET.Features.VOLUME_WIREFRAME_RENDERER) > 0 &&
					!TemplateToolControl.Project.IsDefault;

				// install local callbacks
				AlvoZoNET.ObjectSelected += OnObjectSelected;
				AlvoZoNET.MeasurementSelected += OnMeasurementSelected;
				AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;

				// check if project selected and initialize profiles
				if (bAvailable) {
					UpdateFinishedProfiles();
				}
			} catch (Exception) {
				if (Debugger.IsAttached) {
					Debugger.Break();
				}
			} finally {
				// The base handler runs even when setup failed.
				base.OnModelLoaded();
			}
		}


		/// <summary>
		/// Is called when model(s) was closed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnModelClosed() {
			try {
				// remove local callbacks
				AlvoZoNET.ObjectSelected -= OnObjectSelected;
				AlvoZoNET.MeasurementSelected -= OnMeasurementSelected;
				AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
			} catch (Exception) {
				if (Debugger.IsAttached) {
					Debugger.Break();
				}
			} finally {
				base.OnModelClosed();
			}
		}


		/// <summary>
		/// resets the UI controls
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ResetUi() {
			try {
				// release map resources
				if (_prvProfiles != null) {
					_prvProfiles.Dispose();
					_prvProfiles = null;
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				// update state
				_bUpdating = false;

				// clear list
				_gvPoints.Rows.Clear();

				// clear finshed list
				_tvFinished.Nodes.Clear();

				// reset feature status indicator
				_barItemProfiler.Glyph = Properties.Resources.imgLock16;
				_barItemProfiler.Hint = Properties.Resources.strFeatureLocked;

				// update state
				bool bEnabled = false;
				// Disabling the panel and the control itself. The finish, remove and export
				// buttons are reset separately.
				_pnlContent.Enabled = Enabled = bEnabled;
				_btnFinish.Enabled = bEnabled;
				_tsbtnRemovePoint.Enabled = bEnabled;
				_tsbtnExportFinished.Enabled = _tsbtnRemoveFinished.Enabled = bEnabled;

				// reset dirty state
				Dirty = false;
			}
		}
		#endregion


		#region Feature Functions
		/// <summary>
		/// focuses element with given id in given context
		/// </summary>
		/// <param name="iId">element id to focus</param>
		/// <param name="strContext">context to which element belongs</param>
		/// <param name="strDataSource">datasource to which context belongs</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FocusFeature(int iId, string strContext, string strDataSource) {
			// check if initialization is running
			if (!IsHandleCreated) {
				// initialize dock panel
				DockPanel.Show();
				// Before the handle exists, the dock panel is shown first so a handle gets
				// created. The call is then re-posted to the message queue and runs again once
				// that handle is ready.
				BeginInvoke(new MethodInvoker(() => FocusFeature(iId, strContext, strDataSource)));
				return;
			}

			// check if call is from another thread
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(() => FocusFeature(iId, strContext, strDataSource)));
				return;
			}

			try {
				// skip if control is in update
				if (_bUpdating) {
					// A focus request that arrives while a selection sync is running is dropped,
					// not queued.
					return;
				}

				// make dock window visible
				if (DockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible) {
					DockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				}

				// active this tool
				DockPanel.DockManager.ActivePanel = DockPanel;

				// show finished tab
				_ctrlTabs.SelectedTabPage = _tabFinished;
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Request a popup menu for given element
		/// </summary>
		/// <param name="iId">element id to focus</param>
		/// <param name="strContext">context to which element belongs</param>
		/// <param name="strDataSource">datasource to which context belongs</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource) {
			// check if initialization is running
			if (!IsHandleCreated) {
				try {
					// initialize window without user intervention
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					// Show followed by HideImmediately inside Begin/EndUpdate creates the window
					// handle without the user seeing the panel. The request is then re-posted so
					// it runs once the handle exists.
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					BeginInvoke(new MethodInvoker(() => RequestFeatureContextMenu(iId, strContext, strDataSource)));
				} catch (Exception ex) {
					// log exception
					LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				}
				return;
			}

			// check if call is from another thread
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(() => RequestFeatureContextMenu(iId, strContext, strDataSource)));
				return;
			}

			try {
				// show popup menu
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;
				int iIndex = iId;
				if (iIndex > 0 && iIndex < settings.ProfileList.Count) {
					// get selected profile
					SurfaceProfilerSettings.ProfileWrapper profile = settings.ProfileList[iIndex];

					// store point in popup elements
					_barLblFinished.Tag = profile;

					// show popup menu
					Point pt = Cursor.Position;
					_pmFinished.ShowPopup(pt);
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when object context menu is requested
		/// </summary>
		/// <param name="iType">type of object (MeasurementType|ObjectType)</param>
		/// <param name="strId">unique id</param>
		/// <param name="iLayer">layer of measurement</param>
		/// <param name="strCategory">category of measurement</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory) {
			// check if category equals
			if (strCategory != Properties.Resources.strSurfaceProfilerCategory) {
				return;
			}

			// check if initialization is running
			if (!IsHandleCreated) {
				try {
					// initialize window without user intervention
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					// Same handle bootstrap as RequestFeatureContextMenu. The call is re-queued
					// with the same arguments.
					BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
				} catch (Exception ex) {
					// log exception
					LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				}
				return;
			}

			// check if call is from another thread
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
				return;
			}

			try {
				// show popup menu
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;
				// The engine passes the id as a string. A non-numeric id throws here and is
				// reported by the catch below.
				int iIndex = Convert.ToInt32(strId);
				// Only an id inside ProfileList opens the menu. Any other id is ignored without a
				// message.
				if (iIndex >= 0 && iIndex < settings.ProfileList.Count) {
					// get selected profile
					SurfaceProfilerSettings.ProfileWrapper profile = settings.ProfileList[iIndex];

					// store point in popup elements
					_barLblFinished.Tag = profile;

					// show popup menu
					Point pt = Cursor.Position;
					_pmFinished.ShowPopup(pt);
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when selection of one or more measurement(s) was changed
		/// </summary>
		/// <param name="iIndex">index of selected measurement</param>
		/// <param name="strCategory">category of measurement</param>
		/// <param name="bSelected">0 for deselect 1 for select</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected) {
			OnMeasurementSelected(iIndex, strCategory, bSelected, false);
		}


		/// <summary>
		/// Is called when selection of one or more measurement(s) was changed
		/// </summary>
		/// <param name="iIndex">index of selected measurement</param>
		/// <param name="strCategory">category of measurement</param>
		/// <param name="bSelected">0 for deselect 1 for select</param>
		/// <param name="bReentrant">true if method is called in user thread</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected, bool bReentrant) {
			// get element settings
			SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

			// check parameter
			if (strCategory != settings.MeasurementCategoryProperties.Name &&
				strCategory != Properties.Resources.strSurfaceProfilerCategory) {
				return;
			}

			// synchronize to map
			if (_formMap != null && !bReentrant && strCategory == Properties.Resources.strSurfaceProfilerCategory && iIndex >= 0 && iIndex < settings.ProfileList.Count) {
				if (bSelected > 0) {
					_formMap.AddSelection(iIndex.ToString() + "_" + strCategory, settings.ProfileList[iIndex].Geometry);
				} else {
					_formMap.RemoveSelection(iIndex.ToString() + "_" + strCategory);
				}
			}

			// check if initialization is running
			if (!IsHandleCreated || _bUpdating) {
				return;
			}

			// check if call is from another thread
			if (InvokeRequired) {
				// The re-posted call passes bReentrant = true so the map sync above is not
				// repeated on the UI thread.
				BeginInvoke(new MethodInvoker(() => OnMeasurementSelected(iIndex, strCategory, bSelected, true)));
				return;
			}

			// check if profile was deselected
			if (bSelected == 0) {
				return;
			}

			// _bUpdating stays set while the tree selection changes. OnFinishedTreeAfterSelect
			// then does not push the selection back to the engine, which would raise this event
			// again.
			_bUpdating = true;
			try {
				// check if list contains element
				if (strCategory != ((SurfaceProfilerSettings)_settings).MeasurementCategoryProperties.Name &&
					strCategory == Properties.Resources.strSurfaceProfilerCategory) {
					foreach (TreeNode nd in _tvFinished.Nodes) {
						SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)nd.Tag;
						// MeasurementIndex is the engine index assigned in UpdateFinishedProfiles,
						// so this match holds only until the next rebuild.
						if (profile.MeasurementIndex == iIndex) {
							_tvFinished.SelectedNode = nd;
							break;
						}
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				_bUpdating = false;
			}
		}


		/// <summary>
		/// Is called when selection of one or more object(s) was changed
		/// </summary>
		/// <param name="iIndex">index of selected object</param>
		/// <param name="strCategory">category of object</param>
		/// <param name="bSelected">0 for deselect 1 for select</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnObjectSelected(int iIndex, string strCategory, int bSelected) {
			OnObjectSelected(iIndex, strCategory, bSelected, false);
		}


		/// <summary>
		/// Is called when selection of one or more object(s) was changed
		/// </summary>
		/// <param name="iIndex">index of selected object</param>
		/// <param name="strCategory">category of object</param>
		/// <param name="bSelected">0 for deselect 1 for select</param>
		/// <param name="bReentrant">true if method is called in user thread</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnObjectSelected(int iIndex, string strCategory, int bSelected, bool bReentrant) {
			// get element settings
			SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

			// check parameter
			if (strCategory != settings.ObjectCategoryProperties.Name &&
				strCategory != Properties.Resources.strSurfaceProfilerCategory) {
				return;
			}

			// check if initialization is running
			if (!IsHandleCreated || _bUpdating) {
				return;
			}

			// check if call is from another thread
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(() => OnObjectSelected(iIndex, strCategory, bSelected, true)));
				return;
			}

			// Guards against the feedback loop: setting row or node selection fires
			// OnPointGridSelectionChanged or OnFinishedTreeAfterSelect, and both return early
			// while _bUpdating is true.
			_bUpdating = true;
			try {
				// check if list contains element
				if (strCategory == ((SurfaceProfilerSettings)_settings).ObjectCategoryProperties.Name) {
					if (iIndex >= 0 && iIndex < _gvPoints.Rows.Count) {
						bool bNewSelect = bSelected > 0;
						// Only writes on a real change, which avoids firing SelectionChanged for
						// no reason.
						if (_gvPoints.Rows[iIndex].Selected != bNewSelect) {
							_gvPoints.Rows[iIndex].Selected = bNewSelect;
						}
					}
				} else if (strCategory == Properties.Resources.strSurfaceProfilerCategory) {
					if (bSelected > 0) {
						foreach (TreeNode ndProfile in _tvFinished.Nodes) {
							foreach (TreeNode nd in ndProfile.Nodes) {
								SurfaceProfilerSettings.PointWrapper point = (SurfaceProfilerSettings.PointWrapper)nd.Tag;
								// ObjectIndex values come from the last UpdateFinishedProfiles
								// rebuild. The search returns at the first match, and the finally
								// block still clears _bUpdating.
								if (point.ObjectIndex == iIndex && _tvFinished.SelectedNode != nd) {
									_tvFinished.SelectedNode = nd;
									return;
								}
							}
						}
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				_bUpdating = false;
			}
		}
		#endregion


		#region UI Events
		/// <summary>
		/// Is called when a remove point item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRemovePointItemClick(object sender, ItemClickEventArgs e) {
			try {
				// get selected row
				int iIndex = (int)_barLblPathPoint.Tag;

				// remove point from list
				_gvPoints.Rows.RemoveAt(iIndex);

				// remove from engine
				AlvoZoNET.RemoveObject(iIndex, ((SurfaceProfilerSettings)_settings).ObjectCategoryProperties.Name);

				// update feature
				UpdateEditingLine();

				// update button
				_btnFinish.Enabled = _gvPoints.Rows.Count > 1;
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when navigate to point item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNavigateToPointItemClick(object sender, ItemClickEventArgs e) {
			try {
				// get selected row
				int iIndex = (int)_barLblPathPoint.Tag;

				// get point
				GeoVector3 point = (GeoVector3)_gvPoints.Rows[iIndex].Tag;

				// navigate to point
				AlvoZoNET.NavigateToPosition(Convert.ToDouble(point.X), Convert.ToDouble(point.Y), Convert.ToDouble(point.Z), 3000);
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called before point menu popup is shown
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBeforePointMenuPopup(object sender, EventArgs e) {
			try {
				// update caption
				int iIndex = (int)_barLblPathPoint.Tag;
				// Column 0 holds the point caption.
				_barLblPathPoint.Caption = _gvPoints.Rows[iIndex].Cells[0].Value.ToString();
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called before finished menu popup is shown
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBeforeFinishedMenuPopup(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				// check tag
				if (_barLblFinished.Tag == null) {
					e.Cancel = true;
				} else if (_barLblFinished.Tag is SurfaceProfilerSettings.ProfileWrapper) {
					// update labels
					SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)_barLblFinished.Tag;
					_barLblFinished.Caption = profile.Caption;

					// update enabled state
					_barBtnNavigateToFinished.Enabled = false;
					_barBtnDiagram.Enabled = true;
					_barBtnRemoveFinished.Enabled = true;
				} else {
					// update labels
					SurfaceProfilerSettings.PointWrapper point = (SurfaceProfilerSettings.PointWrapper)_barLblFinished.Tag;
					_barLblFinished.Caption = point.Caption;

					// update enabled state
					_barBtnNavigateToFinished.Enabled = true;
					_barBtnDiagram.Enabled = false;
					_barBtnRemoveFinished.Enabled = false;
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when navigate to finished point item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNavigateToFinishedPointItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			try {
				// get point
				SurfaceProfilerSettings.PointWrapper point = (SurfaceProfilerSettings.PointWrapper)_barLblFinished.Tag;

				// navigate to point
				AlvoZoNET.NavigateToPosition(point.X, point.Y, point.Z, 3000);
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when removing of finished profile item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRemoveFinishedProfileItemClick(object sender, ItemClickEventArgs e) {
			try {
				// get selected tree element
				if (_tvFinished.SelectedNode == null) {
					return;
				}

				// confirm remove
				DialogResult? result = TemplateMessageBox.ShowDialog(this,
					Properties.Resources.strDeleteObjectTitle,
					Properties.Resources.strDeleteObjectQuestion,
					SystemIcons.Question,
					MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes) {
					// get settings
					SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

					// get selected profile
					SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)_barLblFinished.Tag;

					// remove element
					settings.ProfileList.Remove(profile);

					// remove from engine
					AlvoZoNET.RemoveMeasurement(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory);
					foreach (var point in profile.Points) {
						AlvoZoNET.RemoveObject(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory);
					}

					// remove profile from filesystem
					string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath + profile.ProfileFilename);
					if (File.Exists(strDataPath)) {
						File.Delete(strDataPath);
					}

					// update tree and list
					UpdateFinishedProfiles();
					UpdateFinishedTree();

					// update scene
					AlvoZoNET.RequestRender();

					// remark dirty
					Dirty = true;
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when surface profile diagram item got clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDiagramItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			try {
				// get selected tree element
				SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)_barLblFinished.Tag;
				// The diagram form gets the data folder and resolves the profile file from it.
				string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), _settings.DataPath);

				// create profile diagram
				SurfaceProfileDiagramForm frm = new SurfaceProfileDiagramForm(profile, strDataPath);
				frm.Show(this);
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when a row was added
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">grid view event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointGridRowAdded(object sender, DataGridViewRowsAddedEventArgs e) {
			// update button
			_btnFinish.Enabled = _gvPoints.Rows.Count > 1;
		}


		/// <summary>
		/// Is called when a row was removed
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">grid view event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointGridRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
			// update button
			_btnFinish.Enabled = _gvPoints.Rows.Count > 1;
		}


		/// <summary>
		/// Is called when a mouse click occured inside point grid view
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">mouse event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointGridMouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				// get hovered row
				int iIndex = _gvPoints.HitTest(e.X, e.Y).RowIndex;
				if (iIndex >= 0) {
					// select row
					_gvPoints.Rows[iIndex].Selected = true;

					// remember row in popup element
					_barLblPathPoint.Tag = iIndex;

					// show popup menu
					Point pt = _gvPoints.PointToScreen(new Point(e.X, e.Y));
					_pmPoints.ShowPopup(pt);
				}
			}
		}


		/// <summary>
		/// Is called when selected state of a cell inside point grid view changes
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointGridCurrentCellDirtyStateChanged(object sender, EventArgs e) {
			try {
				// get settings
				string strCategory = ((SurfaceProfilerSettings)_settings).ObjectCategoryProperties.Name;

				// commit content
				(sender as DataGridView).CommitEdit(DataGridViewDataErrorContexts.Commit);

				// check if it is a caption
				if ((sender as DataGridView).CurrentCell.ColumnIndex == 0) {
					// get current caption
					string strCaption = Convert.ToString((sender as DataGridView).CurrentCell.Value);

					// update caption in engine
					AlvoZoNET.SetObjectCaption((sender as DataGridView).CurrentCell.RowIndex, strCategory, strCaption);
					AlvoZoNET.RequestRender();
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when selected state of point grid view changes
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointGridSelectionChanged(object sender, EventArgs e) {
			// check parameter
			if (_bUpdating) {
				return;
			}

			_bUpdating = true;
			try {
				// check if selection is given
				if (_gvPoints.SelectedRows.Count > 0) {
					// check selected state
					string strCategory = ((SurfaceProfilerSettings)_settings).ObjectCategoryProperties.Name;
					int iState = AlvoZoNET.IsObjectSelected(_gvPoints.SelectedRows[0].Index, strCategory);
					// Selection is sent only when the engine does not already report the object as
					// selected.
					if (iState != 1) {
						// set selected
						AlvoZoNET.SetObjectSelected(_gvPoints.SelectedRows[0].Index, strCategory, 1);
						AlvoZoNET.RequestRender();
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				_bUpdating = false;
			}

			// update buttons
			if (_gvPoints.SelectedRows.Count == 0) {
				_tsbtnRemovePoint.Enabled = false;
			} else {
				_tsbtnRemovePoint.Enabled = true;
			}
		}


		/// <summary>
		/// Is called when finsish button was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishBtnClick(object sender, EventArgs e) {
            // Finishing a profile needs a valid license. Otherwise the method returns without
            // showing a message here.
            if (!Program.LicenseClient.CheckLicenseStatus(true)) {
                return;
            }
			// check if a project is available
			if (TemplateToolControl.Project.IsDefault) {
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strWarning,
					Properties.Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
				return;
			}

			try {
				// get profile settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

				// calculate profile path
				List<GeoVector3> points = new List<GeoVector3>();
				for (int i = 0; i < AlvoZoNET.GetObjectCount(settings.ObjectCategoryProperties.Name); ++i) {
					double dX = AlvoZoNET.GetObjectPositionX(i, settings.ObjectCategoryProperties.Name);
					double dY = AlvoZoNET.GetObjectPositionY(i, settings.ObjectCategoryProperties.Name);
					double dZ = AlvoZoNET.GetObjectPositionZ(i, settings.ObjectCategoryProperties.Name);
					points.Add(new GeoVector3(dX, dY, dZ));
				}

				// dump profile to disk
				SurfaceProfilerProgressForm frmSurfaceProfilerProgress = new SurfaceProfilerProgressForm(points);
				if (frmSurfaceProfilerProgress.ShowDialog(this) == DialogResult.OK) {
					// move to data folder
					string strProfile = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath + CoreTools.GetMD5HashAsString(DateTime.Now.ToString(CultureInfo.InvariantCulture)));
					if (!Directory.Exists(Path.GetDirectoryName(strProfile))) {
						Directory.CreateDirectory(Path.GetDirectoryName(strProfile));
					}
					// The progress dialog wrote the profile to its own file, which is moved into
					// the project data folder here.
					File.Move(frmSurfaceProfilerProgress.ProfileFilename, strProfile);

					// clear current profile
					_gvPoints.Rows.Clear();

					// add profile to list
					SurfaceProfilerSettings.ProfileWrapper profile = new SurfaceProfilerSettings.ProfileWrapper();
					profile.Visible = true;
					profile.Caption = DateTime.Now.ToString(CultureInfo.InvariantCulture);
					profile.ProfileFilename = Path.GetFileName(strProfile);
					// Point data is read again from the engine after the dialog, so captions
					// edited in the grid are included.
					for (int i = 0; i < AlvoZoNET.GetObjectCount(settings.ObjectCategoryProperties.Name); ++i) {
						// create point
						SurfaceProfilerSettings.PointWrapper point = new SurfaceProfilerSettings.PointWrapper();
						point.X = AlvoZoNET.GetObjectPositionX(i, settings.ObjectCategoryProperties.Name);
						point.Y = AlvoZoNET.GetObjectPositionY(i, settings.ObjectCategoryProperties.Name);
						point.Z = AlvoZoNET.GetObjectPositionZ(i, settings.ObjectCategoryProperties.Name);
						StringBuilder sbName = new StringBuilder(256);
						AlvoZoNET.GetObjectCaption(i, settings.ObjectCategoryProperties.Name, sbName);
						point.Caption = sbName.ToString();

						// add to list
						profile.Points.Add(point);
					}

					// add profile
					settings.ProfileList.Add(profile);
					// The profile is persisted and drawn before the temporary editing objects are
					// removed, because the points above are read from those objects.
					UpdateFinishedProfiles();
					UpdateFinishedTree();

					// remark dirty
					Dirty = true;

					// remove all temporary created elements
					AlvoZoNET.RemoveObjectCategory(settings.ObjectCategoryProperties.Name);
					AlvoZoNET.RemoveMeasurementCategory(settings.MeasurementCategoryProperties.Name);

					// update profiles
					UpdateFinishedTree();
					if (_prvProfiles != null) {
						// The map provider reads ProfileList, so it has to be marked dirty before
						// the map is redrawn.
						_prvProfiles.MarkDirty();
					}
					if (_formMap != null) {
						_formMap.UpdateMap();
					}

					_ctrlTabs.SelectedTabPage = _tabFinished;
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when add point button was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddPointBtnClick(object sender, EventArgs e) {
			try {
				// get settings
				SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

				// create new object
				int iObj = AlvoZoNET.CreateObject((int)AlvoZoNET.ObjectType.Point, settings.ObjectCategoryProperties.Name);
				if (iObj >= 0) {
					// get settings
					StringBuilder sbCaption = new StringBuilder(256);
					AlvoZoNET.GetObjectCaption(iObj, settings.ObjectCategoryProperties.Name, sbCaption);

					// set xyz
					GeoVector3 pt = new GeoVector3(
						AlvoZoNET.GetCameraPositionX(0),
						AlvoZoNET.GetCameraPositionY(0),
						AlvoZoNET.GetCameraPositionZ(0));
					AlvoZoNET.SetObjectPosition(iObj, settings.ObjectCategoryProperties.Name,
						Convert.ToDouble(pt.X),
						Convert.ToDouble(pt.Y),
						Convert.ToDouble(pt.Z));

					// set color
					AlvoZoNET.SetObjectColor(iObj, settings.ObjectCategoryProperties.Name,
						ObjectColor.R,
						ObjectColor.G,
						ObjectColor.B,
						ObjectColor.A);

					// update scene
					AlvoZoNET.RequestRender();

					// add row in grid view
					int iRow = _gvPoints.Rows.Add(sbCaption.ToString());
					_gvPoints.Rows[iRow].Tag = pt;

					// update feature
					UpdateEditingLine();
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when remove point button was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRemovePointBtnClick(object sender, EventArgs e) {
			try {
				// get selected rows
				if (_gvPoints.SelectedRows.Count > 0) {
					// get row index
					int iIndex = _gvPoints.SelectedRows[0].Index;

					// remove point from list
					_gvPoints.Rows.RemoveAt(iIndex);

					// remove from engine
					AlvoZoNET.RemoveObject(iIndex, ((SurfaceProfilerSettings)_settings).ObjectCategoryProperties.Name);

					// update feature
					UpdateEditingLine();
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when tree view is going to be edited
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishedTreeAfterEdit(object sender, NodeLabelEditEventArgs e) {
			try {
				// An empty label cancels the update, so the caption stays as it was.
				if (string.IsNullOrEmpty(e.Label)) {
					return;
				}

				// get settings
				if (e.Node.Parent == null) {
					// update data
					SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)e.Node.Tag;
					profile.Caption = e.Label;

					// update in engine
					AlvoZoNET.SetMeasurementCaption(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory, e.Label);
				} else {
					// update data
					SurfaceProfilerSettings.PointWrapper point = (SurfaceProfilerSettings.PointWrapper)e.Node.Tag;
					point.Caption = e.Label;

					// update in engine
					AlvoZoNET.SetObjectCaption(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, e.Label);
				}

				// remark dirty state and render
				Dirty = true;
				AlvoZoNET.RequestRender();
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when node is clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishedTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			try {
				// check parameter
				if (e.Button == MouseButtons.Right && e.Node != null) {
					// store point in popup elements
					_barLblFinished.Tag = e.Node.Tag;

					// show popup menu
					Point pt = _tvFinished.PointToScreen(new Point(e.X, e.Y));
					_pmFinished.ShowPopup(pt);
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when removing of finished profile item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRemoveFinishedBtnClick(object sender, EventArgs e) {
			try {
				// confirm remove
				DialogResult? result = TemplateMessageBox.ShowDialog(this,
					Properties.Resources.strDeleteObjectTitle,
					Properties.Resources.strDeleteObjectQuestion,
					SystemIcons.Question,
					MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes) {
					// get settings
					SurfaceProfilerSettings settings = _settings as SurfaceProfilerSettings;

					// get selected profile
					SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)_tvFinished.SelectedNode.Tag;

					// remove element
					settings.ProfileList.Remove(profile);

					// remove from engine
					AlvoZoNET.RemoveMeasurement(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory);
					foreach (var point in profile.Points) {
						AlvoZoNET.RemoveObject(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory);
					}

					// remove profile from filesystem
					string strDataPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath + profile.ProfileFilename);
					if (File.Exists(strDataPath)) {
						File.Delete(strDataPath);
					}

					// reset selection
					OnFinishedTreeNodeUnselected(this, new TreeViewEventArgs(null));

					// update tree and list
					UpdateFinishedProfiles();
					UpdateFinishedTree();

					// update scene
					AlvoZoNET.RequestRender();

					// update profiles
					if (_prvProfiles != null) {
						_prvProfiles.MarkDirty();
					}
					if (_formMap != null) {
						_formMap.UpdateMap();
					}

					// remark dirty
					Dirty = true;
				}

				// remark dirty
				Dirty = true;
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when key was pressed
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">key event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishedTreeKeyDown(object sender, KeyEventArgs e) {
			try {
				// check if node was selected
				if (_tvFinished.SelectedNodes.Count > 0) {
					// start edit on single, selected F2
					switch (e.KeyCode) {
						case Keys.F2:
							// F2 edits only when exactly one node is selected.
							if (_tvFinished.SelectedNodes.Count == 1) {
								_tvFinished.SelectedNodes[0].BeginEdit();
							}
							break;
					}
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when item was selected
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishedTreeAfterSelect(object sender, TreeViewEventArgs e) {
			// update button
			_tsbtnRemoveFinished.Enabled = _tsbtnExportFinished.Enabled = _tvFinished.SelectedNode.Tag is SurfaceProfilerSettings.ProfileWrapper;

			// check parameter
			if (_bUpdating) {
				return;
			}

			_bUpdating = true;
			try {
				// check node and grab selection
				if (_tvFinished.SelectedNode.Tag is SurfaceProfilerSettings.ProfileWrapper) {
					SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)_tvFinished.SelectedNode.Tag;
					AlvoZoNET.SetMeasurementSelected(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory, 1);
				} else {
					// select point
					SurfaceProfilerSettings.PointWrapper point = (SurfaceProfilerSettings.PointWrapper)_tvFinished.SelectedNode.Tag;
					AlvoZoNET.SetObjectSelected(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, 1);
				}

				// render
				AlvoZoNET.RequestRender();
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			} finally {
				_bUpdating = false;
			}
		}


		/// <summary>
		/// Is called when item was unselected
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishedTreeNodeUnselected(object sender, TreeViewEventArgs e) {
			// update button
			try {
				_tsbtnRemoveFinished.Enabled = _tsbtnExportFinished.Enabled = false;
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}


		/// <summary>
		/// Is called when item state changed of profile/measurement
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">item event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFinishedTreeAfterCheck(object sender, TreeViewEventArgs e) {
			// check parameter
			try {
				if (e.Node.Tag == null) {
					return;
				} else if (e.Node.Tag is SurfaceProfilerSettings.ProfileWrapper) {
					// update profile and measurement
					SurfaceProfilerSettings.ProfileWrapper profile = (SurfaceProfilerSettings.ProfileWrapper)e.Node.Tag;
					// The check box drives visibility of the path and all its points together.
					profile.Visible = ((IntelligentTreeNode)e.Node).Checked;
					AlvoZoNET.SetMeasurementVisible(profile.MeasurementIndex, Properties.Resources.strSurfaceProfilerCategory, profile.Visible ? 1 : 0);
					foreach (var point in profile.Points) {
						AlvoZoNET.SetObjectVisible(point.ObjectIndex, Properties.Resources.strSurfaceProfilerCategory, profile.Visible ? 1 : 0);
					}

					// update scene
					AlvoZoNET.RequestRender();

					// remark dirty state
					Dirty = true;
				}
			} catch (Exception ex) {
				// log exception
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}



		/// <summary>
		/// Is called when item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnShape2dItemClick(object sender, EventArgs e) {
			ExportShapefile(false);
		}

		/// <summary>
		/// Is called when item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnShape3dItemClick(object sender, EventArgs e) {
			ExportShapefile(true);
		}

		/// <summary>
		/// Is called when item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDxf2dItemClick(object sender, EventArgs e) {
			ExportDxf(false);
		}

		/// <summary>
		/// Is called when item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDxf3dItemClick(object sender, EventArgs e) {
			ExportDxf(true);
		}

		/// <summary>
		/// Is called when item was clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExportXyzItemClick(object sender, EventArgs e) {
			ExportXyz();
		}
		#endregion

		#region dispose related stuff
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer variables
		private DevExpress.XtraTab.XtraTabControl _ctrlTabs;
		private DevExpress.XtraTab.XtraTabPage _tabPath;
		private DevExpress.XtraTab.XtraTabPage _tabFinished;
		private System.Windows.Forms.ToolStripContainer _tscNew;
		private System.Windows.Forms.DataGridView _gvPoints;
		private System.Windows.Forms.ToolStrip _stripNew;
		private DevExpress.XtraEditors.SimpleButton _btnFinish;
		private System.Windows.Forms.ToolStripButton _tsbtnAddPoint;
		private System.Windows.Forms.ToolStripButton _tsbtnRemovePoint;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colPointCaption;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip _stripFinished;
		private System.Windows.Forms.ToolStripButton _tsbtnRemoveFinished;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton _tsbtnExportFinished;
		private System.Windows.Forms.IntelligentTreeView _tvFinished;
		private System.Windows.Forms.ToolStripMenuItem _itemExportShapefile;
		private System.Windows.Forms.ToolStripMenuItem _itemExportXyz;
		private System.Windows.Forms.ToolStripMenuItem _itemShape2d;
		private System.Windows.Forms.ToolStripMenuItem _itemShape3d;
		private System.Windows.Forms.ToolStripMenuItem dXFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem _itemDxf2d;
		private System.Windows.Forms.ToolStripMenuItem _itemDxf3d;
		private DevExpress.XtraBars.BarStaticItem _barLblFinished;
		private DevExpress.XtraBars.BarButtonItem _barBtnDiagram;
		private DevExpress.XtraBars.BarButtonItem _barBtnRemoveFinished;
		private DevExpress.XtraBars.BarButtonItem _barBtnNavigateToFinished;
		private DevExpress.XtraBars.PopupMenu _pmFinished;
		private DevExpress.XtraBars.BarStaticItem _barLblPathPoint;
		private DevExpress.XtraBars.BarButtonItem _barBtnRemovePointPath;
		private DevExpress.XtraBars.BarButtonItem _barBtnNavigateToPointPath;
		private DevExpress.XtraBars.PopupMenu _pmPoints;
		#endregion

		#region Window Framework generated
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Tools.SurfaceProfiler.SurfaceProfilerForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this._tscNew = new System.Windows.Forms.ToolStripContainer();
			this._gvPoints = new System.Windows.Forms.DataGridView();
            this._colPointCaption = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._stripNew = new System.Windows.Forms.ToolStrip();
			this._tsbtnAddPoint = new System.Windows.Forms.ToolStripButton();
			this._tsbtnRemovePoint = new System.Windows.Forms.ToolStripButton();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this._tvFinished = new System.Windows.Forms.IntelligentTreeView();
			this._stripFinished = new System.Windows.Forms.ToolStrip();
			this._tsbtnRemoveFinished = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._tsbtnExportFinished = new System.Windows.Forms.ToolStripDropDownButton();
			this._itemExportShapefile = new System.Windows.Forms.ToolStripMenuItem();
			this._itemShape2d = new System.Windows.Forms.ToolStripMenuItem();
			this._itemShape3d = new System.Windows.Forms.ToolStripMenuItem();
			this.dXFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemDxf2d = new System.Windows.Forms.ToolStripMenuItem();
			this._itemDxf3d = new System.Windows.Forms.ToolStripMenuItem();
			this._itemExportXyz = new System.Windows.Forms.ToolStripMenuItem();
			this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
			this._tabPath = new DevExpress.XtraTab.XtraTabPage();
			this._btnFinish = new DevExpress.XtraEditors.SimpleButton();
			this._tabFinished = new DevExpress.XtraTab.XtraTabPage();
			this._pmFinished = new DevExpress.XtraBars.PopupMenu(this.components);
			this._barLblFinished = new DevExpress.XtraBars.BarStaticItem();
			this._barBtnDiagram = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRemoveFinished = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnNavigateToFinished = new DevExpress.XtraBars.BarButtonItem();
			this._pmPoints = new DevExpress.XtraBars.PopupMenu(this.components);
			this._barLblPathPoint = new DevExpress.XtraBars.BarStaticItem();
			this._barBtnRemovePointPath = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnNavigateToPointPath = new DevExpress.XtraBars.BarButtonItem();
			this._pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			this._tscNew.ContentPanel.SuspendLayout();
			this._tscNew.TopToolStripPanel.SuspendLayout();
			this._tscNew.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gvPoints)).BeginInit();
			this._stripNew.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this._stripFinished.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
			this._ctrlTabs.SuspendLayout();
			this._tabPath.SuspendLayout();
			this._tabFinished.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pmFinished)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pmPoints)).BeginInit();
			this.SuspendLayout();
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _pnlContent
			// 
			this._pnlContent.Controls.Add(this._ctrlTabs);
			resources.ApplyResources(this._pnlContent, "_pnlContent");
			// 
			// _barStatus
			// 
			this._barStatus.OptionsBar.AllowQuickCustomization = false;
			this._barStatus.OptionsBar.DisableClose = true;
			this._barStatus.OptionsBar.DisableCustomization = true;
			this._barStatus.OptionsBar.DrawDragBorder = false;
			this._barStatus.OptionsBar.UseWholeRow = true;
			// 
			// _barBtnPreferences
			// 
			this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// _mgrBar
			// 
			this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1")))});
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barLblFinished,
            this._barBtnDiagram,
            this._barBtnRemoveFinished,
            this._barBtnNavigateToFinished,
            this._barLblPathPoint,
            this._barBtnRemovePointPath,
            this._barBtnNavigateToPointPath});
			this._mgrBar.MaxItemId = 8;
			// 
			// _tscNew
			// 
			resources.ApplyResources(this._tscNew, "_tscNew");
			// 
			// _tscNew.BottomToolStripPanel
			// 
			this._hlpProvider.SetShowHelp(this._tscNew.BottomToolStripPanel, ((bool)(resources.GetObject("_tscNew.BottomToolStripPanel.ShowHelp"))));
			this._tscNew.BottomToolStripPanelVisible = false;
			// 
			// _tscNew.ContentPanel
			// 
			this._tscNew.ContentPanel.Controls.Add(this._gvPoints);
			this._hlpProvider.SetShowHelp(this._tscNew.ContentPanel, ((bool)(resources.GetObject("_tscNew.ContentPanel.ShowHelp"))));
			resources.ApplyResources(this._tscNew.ContentPanel, "_tscNew.ContentPanel");
			this._hlpProvider.SetShowHelp(this._tscNew.LeftToolStripPanel, ((bool)(resources.GetObject("_tscNew.LeftToolStripPanel.ShowHelp"))));
			this._tscNew.LeftToolStripPanelVisible = false;
			this._tscNew.Name = "_tscNew";
			this._hlpProvider.SetShowHelp(this._tscNew.RightToolStripPanel, ((bool)(resources.GetObject("_tscNew.RightToolStripPanel.ShowHelp"))));
			this._tscNew.RightToolStripPanelVisible = false;
			this._hlpProvider.SetShowHelp(this._tscNew, ((bool)(resources.GetObject("_tscNew.ShowHelp"))));
			// 
			// _tscNew.TopToolStripPanel
			// 
			this._tscNew.TopToolStripPanel.Controls.Add(this._stripNew);
			this._hlpProvider.SetShowHelp(this._tscNew.TopToolStripPanel, ((bool)(resources.GetObject("_tscNew.TopToolStripPanel.ShowHelp"))));
			// 
			// _gvPoints
			// 
			this._gvPoints.AllowUserToAddRows = false;
			this._gvPoints.AllowUserToDeleteRows = false;
			this._gvPoints.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this._gvPoints.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this._gvPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._gvPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._colPointCaption});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._gvPoints.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this._gvPoints, "_gvPoints");
			this._gvPoints.MultiSelect = false;
			this._gvPoints.Name = "_gvPoints";
			this._gvPoints.RowHeadersVisible = false;
			this._gvPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._gvPoints.ShowCellErrors = false;
			this._hlpProvider.SetShowHelp(this._gvPoints, ((bool)(resources.GetObject("_gvPoints.ShowHelp"))));
			this._gvPoints.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnPointGridCurrentCellDirtyStateChanged);
			this._gvPoints.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OnPointGridRowAdded);
			this._gvPoints.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.OnPointGridRowRemoved);
			this._gvPoints.SelectionChanged += new System.EventHandler(this.OnPointGridSelectionChanged);
			this._gvPoints.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPointGridMouseClick);
			// 
			// _colPointCaption
			// 
			this._colPointCaption.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this._colPointCaption, "_colPointCaption");
			this._colPointCaption.Name = "_colPointCaption";
			this._colPointCaption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// _stripNew
			// 
			resources.ApplyResources(this._stripNew, "_stripNew");
			this._stripNew.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._stripNew.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnAddPoint,
            this._tsbtnRemovePoint});
			this._stripNew.Name = "_stripNew";
			this._hlpProvider.SetShowHelp(this._stripNew, ((bool)(resources.GetObject("_stripNew.ShowHelp"))));
			this._stripNew.Stretch = true;
			// 
			// _tsbtnAddPoint
			// 
			this._tsbtnAddPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._tsbtnAddPoint, "_tsbtnAddPoint");
			this._tsbtnAddPoint.Name = "_tsbtnAddPoint";
			this._tsbtnAddPoint.Click += new System.EventHandler(this.OnAddPointBtnClick);
			// 
			// _tsbtnRemovePoint
			// 
			this._tsbtnRemovePoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._tsbtnRemovePoint, "_tsbtnRemovePoint");
			this._tsbtnRemovePoint.Image = global::AlvoZo.Properties.Resources.imgNavigateMinus16;
			this._tsbtnRemovePoint.Name = "_tsbtnRemovePoint";
			this._tsbtnRemovePoint.Click += new System.EventHandler(this.OnRemovePointBtnClick);
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this._hlpProvider.SetShowHelp(this.toolStripContainer1.BottomToolStripPanel, ((bool)(resources.GetObject("toolStripContainer1.BottomToolStripPanel.ShowHelp"))));
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this._tvFinished);
			this._hlpProvider.SetShowHelp(this.toolStripContainer1.ContentPanel, ((bool)(resources.GetObject("toolStripContainer1.ContentPanel.ShowHelp"))));
			resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
			resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
			this._hlpProvider.SetShowHelp(this.toolStripContainer1.LeftToolStripPanel, ((bool)(resources.GetObject("toolStripContainer1.LeftToolStripPanel.ShowHelp"))));
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Name = "toolStripContainer1";
			this._hlpProvider.SetShowHelp(this.toolStripContainer1.RightToolStripPanel, ((bool)(resources.GetObject("toolStripContainer1.RightToolStripPanel.ShowHelp"))));
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this._hlpProvider.SetShowHelp(this.toolStripContainer1, ((bool)(resources.GetObject("toolStripContainer1.ShowHelp"))));
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this._stripFinished);
			this._hlpProvider.SetShowHelp(this.toolStripContainer1.TopToolStripPanel, ((bool)(resources.GetObject("toolStripContainer1.TopToolStripPanel.ShowHelp"))));
			// 
			// _tvFinished
			// 
			resources.ApplyResources(this._tvFinished, "_tvFinished");
			this._tvFinished.FullRowSelect = true;
			this._tvFinished.HideSelection = false;
			this._tvFinished.LabelEdit = true;
			this._tvFinished.Name = "_tvFinished";
			this._hlpProvider.SetShowHelp(this._tvFinished, ((bool)(resources.GetObject("_tvFinished.ShowHelp"))));
			this._tvFinished.NodeUnselected += new System.EventHandler<System.Windows.Forms.TreeViewEventArgs>(this.OnFinishedTreeNodeUnselected);
			this._tvFinished.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnFinishedTreeAfterEdit);
			this._tvFinished.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnFinishedTreeAfterCheck);
			this._tvFinished.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnFinishedTreeAfterSelect);
			this._tvFinished.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnFinishedTreeNodeMouseClick);
			this._tvFinished.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFinishedTreeKeyDown);
			// 
			// _stripFinished
			// 
			resources.ApplyResources(this._stripFinished, "_stripFinished");
			this._stripFinished.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._stripFinished.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnRemoveFinished,
            this.toolStripSeparator1,
            this._tsbtnExportFinished});
			this._stripFinished.Name = "_stripFinished";
			this._hlpProvider.SetShowHelp(this._stripFinished, ((bool)(resources.GetObject("_stripFinished.ShowHelp"))));
			this._stripFinished.Stretch = true;
			// 
			// _tsbtnRemoveFinished
			// 
			this._tsbtnRemoveFinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._tsbtnRemoveFinished, "_tsbtnRemoveFinished");
			this._tsbtnRemoveFinished.Name = "_tsbtnRemoveFinished";
			this._tsbtnRemoveFinished.Click += new System.EventHandler(this.OnRemoveFinishedBtnClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// _tsbtnExportFinished
			// 
			this._tsbtnExportFinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._tsbtnExportFinished.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemExportShapefile,
            this.dXFToolStripMenuItem,
            this._itemExportXyz});
			resources.ApplyResources(this._tsbtnExportFinished, "_tsbtnExportFinished");
			this._tsbtnExportFinished.Name = "_tsbtnExportFinished";
			// 
			// _itemExportShapefile
			// 
			this._itemExportShapefile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemShape2d,
            this._itemShape3d});
			this._itemExportShapefile.Name = "_itemExportShapefile";
			resources.ApplyResources(this._itemExportShapefile, "_itemExportShapefile");
			// 
			// _itemShape2d
			// 
			this._itemShape2d.Name = "_itemShape2d";
			resources.ApplyResources(this._itemShape2d, "_itemShape2d");
			this._itemShape2d.Click += new System.EventHandler(this.OnShape2dItemClick);
			// 
			// _itemShape3d
			// 
			this._itemShape3d.Name = "_itemShape3d";
			resources.ApplyResources(this._itemShape3d, "_itemShape3d");
			this._itemShape3d.Click += new System.EventHandler(this.OnShape3dItemClick);
			// 
			// dXFToolStripMenuItem
			// 
			this.dXFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemDxf2d,
            this._itemDxf3d});
			this.dXFToolStripMenuItem.Name = "dXFToolStripMenuItem";
			resources.ApplyResources(this.dXFToolStripMenuItem, "dXFToolStripMenuItem");
			// 
			// _itemDxf2d
			// 
			this._itemDxf2d.Name = "_itemDxf2d";
			resources.ApplyResources(this._itemDxf2d, "_itemDxf2d");
			this._itemDxf2d.Click += new System.EventHandler(this.OnDxf2dItemClick);
			// 
			// _itemDxf3d
			// 
			this._itemDxf3d.Name = "_itemDxf3d";
			resources.ApplyResources(this._itemDxf3d, "_itemDxf3d");
			this._itemDxf3d.Click += new System.EventHandler(this.OnDxf3dItemClick);
			// 
			// _itemExportXyz
			// 
			this._itemExportXyz.Name = "_itemExportXyz";
			resources.ApplyResources(this._itemExportXyz, "_itemExportXyz");
			this._itemExportXyz.Click += new System.EventHandler(this.OnExportXyzItemClick);
			// 
			// _ctrlTabs
			// 
			resources.ApplyResources(this._ctrlTabs, "_ctrlTabs");
			this._ctrlTabs.Name = "_ctrlTabs";
			this._ctrlTabs.SelectedTabPage = this._tabPath;
			this._hlpProvider.SetShowHelp(this._ctrlTabs, ((bool)(resources.GetObject("_ctrlTabs.ShowHelp"))));
			this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabPath,
            this._tabFinished});
			// 
			// _tabPath
			// 
			this._tabPath.Controls.Add(this._btnFinish);
			this._tabPath.Controls.Add(this._tscNew);
			this._tabPath.Name = "_tabPath";
			resources.ApplyResources(this._tabPath, "_tabPath");
			this._hlpProvider.SetShowHelp(this._tabPath, ((bool)(resources.GetObject("_tabPath.ShowHelp"))));
			// 
			// _btnFinish
			// 
			resources.ApplyResources(this._btnFinish, "_btnFinish");
			this._btnFinish.Name = "_btnFinish";
			this._hlpProvider.SetShowHelp(this._btnFinish, ((bool)(resources.GetObject("_btnFinish.ShowHelp"))));
			this._btnFinish.Click += new System.EventHandler(this.OnFinishBtnClick);
			// 
			// _tabFinished
			// 
			this._tabFinished.Controls.Add(this.toolStripContainer1);
			this._tabFinished.Name = "_tabFinished";
			resources.ApplyResources(this._tabFinished, "_tabFinished");
			this._hlpProvider.SetShowHelp(this._tabFinished, ((bool)(resources.GetObject("_tabFinished.ShowHelp"))));
			// 
			// _pmFinished
			// 
			this._pmFinished.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblFinished, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnDiagram, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveFinished, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNavigateToFinished, true)});
			this._pmFinished.Manager = this._mgrBar;
			this._pmFinished.Name = "_pmFinished";
			this._pmFinished.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnBeforeFinishedMenuPopup);
			// 
			// _barLblFinished
			// 
			resources.ApplyResources(this._barLblFinished, "_barLblFinished");
			this._barLblFinished.CategoryGuid = new System.Guid("994505a8-a06c-4a04-ac9d-78c6dd29075e");
			this._barLblFinished.Glyph = global::AlvoZo.Properties.Resources.imgLineChart16;
			this._barLblFinished.Id = 4;
			this._barLblFinished.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFinished.ItemInMenuAppearance.Disabled.Font")));
			this._barLblFinished.ItemInMenuAppearance.Disabled.Options.UseFont = true;
			this._barLblFinished.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFinished.ItemInMenuAppearance.Hovered.Font")));
			this._barLblFinished.ItemInMenuAppearance.Hovered.Options.UseFont = true;
			this._barLblFinished.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFinished.ItemInMenuAppearance.Normal.Font")));
			this._barLblFinished.ItemInMenuAppearance.Normal.Options.UseFont = true;
			this._barLblFinished.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFinished.ItemInMenuAppearance.Pressed.Font")));
			this._barLblFinished.ItemInMenuAppearance.Pressed.Options.UseFont = true;
			this._barLblFinished.Name = "_barLblFinished";
			this._barLblFinished.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// _barBtnDiagram
			// 
			resources.ApplyResources(this._barBtnDiagram, "_barBtnDiagram");
			this._barBtnDiagram.CategoryGuid = new System.Guid("994505a8-a06c-4a04-ac9d-78c6dd29075e");
			this._barBtnDiagram.Id = 1;
			this._barBtnDiagram.Name = "_barBtnDiagram";
			this._barBtnDiagram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDiagramItemClick);
			// 
			// _barBtnRemoveFinished
			// 
			resources.ApplyResources(this._barBtnRemoveFinished, "_barBtnRemoveFinished");
			this._barBtnRemoveFinished.CategoryGuid = new System.Guid("994505a8-a06c-4a04-ac9d-78c6dd29075e");
			this._barBtnRemoveFinished.Id = 2;
			this._barBtnRemoveFinished.Name = "_barBtnRemoveFinished";
			this._barBtnRemoveFinished.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveFinishedProfileItemClick);
			// 
			// _barBtnNavigateToFinished
			// 
			resources.ApplyResources(this._barBtnNavigateToFinished, "_barBtnNavigateToFinished");
			this._barBtnNavigateToFinished.CategoryGuid = new System.Guid("994505a8-a06c-4a04-ac9d-78c6dd29075e");
			this._barBtnNavigateToFinished.Id = 3;
			this._barBtnNavigateToFinished.Name = "_barBtnNavigateToFinished";
			this._barBtnNavigateToFinished.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavigateToFinishedPointItemClick);
			// 
			// _pmPoints
			// 
			this._pmPoints.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblPathPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemovePointPath, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNavigateToPointPath, true)});
			this._pmPoints.Manager = this._mgrBar;
			this._pmPoints.Name = "_pmPoints";
			this._pmPoints.Popup += new System.EventHandler(this.OnBeforePointMenuPopup);
			// 
			// _barLblPathPoint
			// 
			resources.ApplyResources(this._barLblPathPoint, "_barLblPathPoint");
			this._barLblPathPoint.CategoryGuid = new System.Guid("03ce4019-0736-47d7-bd42-590df8df27a8");
			this._barLblPathPoint.Glyph = global::AlvoZo.Properties.Resources.imgLineChart16;
			this._barLblPathPoint.Id = 6;
			this._barLblPathPoint.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPathPoint.ItemAppearance.Disabled.Font")));
			this._barLblPathPoint.ItemAppearance.Disabled.Options.UseFont = true;
			this._barLblPathPoint.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPathPoint.ItemAppearance.Hovered.Font")));
			this._barLblPathPoint.ItemAppearance.Hovered.Options.UseFont = true;
			this._barLblPathPoint.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPathPoint.ItemAppearance.Normal.Font")));
			this._barLblPathPoint.ItemAppearance.Normal.Options.UseFont = true;
			this._barLblPathPoint.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPathPoint.ItemAppearance.Pressed.Font")));
			this._barLblPathPoint.ItemAppearance.Pressed.Options.UseFont = true;
			this._barLblPathPoint.Name = "_barLblPathPoint";
			this._barLblPathPoint.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// _barBtnRemovePointPath
			// 
			resources.ApplyResources(this._barBtnRemovePointPath, "_barBtnRemovePointPath");
			this._barBtnRemovePointPath.CategoryGuid = new System.Guid("03ce4019-0736-47d7-bd42-590df8df27a8");
			this._barBtnRemovePointPath.Id = 7;
			this._barBtnRemovePointPath.Name = "_barBtnRemovePointPath";
			this._barBtnRemovePointPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemovePointItemClick);
			// 
			// _barBtnNavigateToPointPath
			// 
			resources.ApplyResources(this._barBtnNavigateToPointPath, "_barBtnNavigateToPointPath");
			this._barBtnNavigateToPointPath.CategoryGuid = new System.Guid("03ce4019-0736-47d7-bd42-590df8df27a8");
			this._barBtnNavigateToPointPath.Id = 5;
			this._barBtnNavigateToPointPath.Name = "_barBtnNavigateToPointPath";
			this._barBtnNavigateToPointPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavigateToPointItemClick);
			// 
			// base
			// 
			this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("SurfaceProfilerForm.Appearance.Font")));
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.HasProperties = true;
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("SurfaceProfilerForm.HelpNavigator"))));
			this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("SurfaceProfilerForm.LargeIcon")));
			this.Name = "SurfaceProfilerForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("SurfaceProfilerForm.ShowHelp"))));
			this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("SurfaceProfilerForm.SmallIcon")));
			this._pnlContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			this._tscNew.ContentPanel.ResumeLayout(false);
			this._tscNew.TopToolStripPanel.ResumeLayout(false);
			this._tscNew.TopToolStripPanel.PerformLayout();
			this._tscNew.ResumeLayout(false);
			this._tscNew.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gvPoints)).EndInit();
			this._stripNew.ResumeLayout(false);
			this._stripNew.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this._stripFinished.ResumeLayout(false);
			this._stripFinished.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
			this._ctrlTabs.ResumeLayout(false);
			this._tabPath.ResumeLayout(false);
			this._tabFinished.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pmFinished)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pmPoints)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Global variables
		/// <summary>
		/// Global object color
		/// </summary>
		static SurfaceProfilerForm() {
			// The path and points share one red with alpha 200, which makes them partly
			// transparent.
			ObjectColor = Color.FromArgb(200, 255, 0, 0);
		}
		#endregion
	}
}
