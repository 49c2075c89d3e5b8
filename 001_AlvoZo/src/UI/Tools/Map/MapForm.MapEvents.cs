/*
 * Handles the map box's mouse, render and drawing events and the map toolbar's buttons and combo
 * box for the map form. Pointer input is turned into world coordinates with ImageToWorld and,
 * where the 3D engine is involved, into model coordinates through _converterMapToModel before
 * tooltips, context menus, panorama jumps or camera navigation are triggered. OnMapRefreshing and
 * OnMapRefreshed share _bMapBusy, _bMapDirty and _listLayers2Add under lock(this): hover is
 * ignored while a render runs, and layers queued during it are added afterwards, followed by
 * another refresh. Drawn geometries are routed by _definitionMode to the regions, measurements or
 * vector forms, and the tool then returns to Pan.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using GeoAPI.CoordinateSystems;
using GeoAPI.CoordinateSystems.Transformations;
using GeoAPI.Geometries;

using SharpMap.Data.Providers;
using SharpMap.Forms;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Utilities;
using SharpMap.Web.Wfs;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using log4net;

using Newtonsoft.Json;

using AlvoZo.NET;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.OrthoRaster;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Tools;

using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Map
{
	/// <summary>
	/// Form for showing the map.
	/// </summary>
	public partial class MapForm : TemplateToolControl
	{
		#region Event handling methods

		/// <summary>
		/// Is called when a screenshot done.
		/// </summary>
		/// <param name="img">The <see cref="System.Drawing.Image"/></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapRegionScreenshotDone(System.Drawing.Image img)
		{
			try
			{
				_barBtnSaveRegion.Down = false;
				// Detaching here makes this handler run for only this one screenshot.
				_mapBox.ScreenshotDone -= OnMapRegionScreenshotDone;
				SaveFileDialog dlg = new SaveFileDialog
				{
					Filter = Properties.Resources.strPngFileFilter,
					DefaultExt = "png"
				};
				// On cancel the image is simply discarded; the tool is still switched back to Pan
				// below.
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					img.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Png);
					if (AlvoZoSettings.GetInstance().ShowMapExportDoneConfirmation)
					{
						TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, Properties.Resources.strViewSaved);
					}
				}
				_mapBox.ActiveTool = MapBox.Tools.Pan;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// Called when the mouse hovers over the map
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapMouseHover(object sender, EventArgs e)
		{
			// The busy flag is written under the same lock by OnMapRefreshing and OnMapRefreshed,
			// so no tooltip search runs while a render is in progress or while a measuring, export
			// or polygon drawing tool owns the pointer.
			lock (this)
			{
				if (_bMapBusy ||
					_mapBox.ActiveTool == MapBox.Tools.MeasureLine ||
					_mapBox.ActiveTool == MapBox.Tools.ExportRectangle ||
					_mapBox.ActiveTool == MapBox.Tools.MeasureRectangle ||
					_mapBox.ActiveTool == MapBox.Tools.DrawPolygon)
				{
					return;
				}
			}

			try
			{
				var screenPos = _mapBox.PointToClient(Cursor.Position);
				Coordinate mapPos = _mapBox.Map.ImageToWorld(screenPos);
				// Positions that do not map to finite world coordinates are skipped, because the
				// nearest-object searches below would get no usable point.
				if (double.IsInfinity(mapPos.X) ||
					double.IsNaN(mapPos.X) ||
					double.IsInfinity(mapPos.Y) ||
					double.IsNaN(mapPos.Y))
				{
					return;
				}

				MapSettings settings = (MapSettings)_settings;
				int iImage = -1;
				string strTooltipText = null;
				// Panorama markers take priority but are searched only when the markers button is
				// down and the setting allows their tooltips; otherwise iImage stays -1 and the
				// vector feature search runs instead.
				if (_barBtnMarkers.Down && settings.ShowPanoramaTooltip)
				{
					// check panorama marker
					iImage = FindNearestPanoramaImage(mapPos, out strTooltipText);
				}
				if (iImage >= 0)
				{
					// found panorama marker
					screenPos.Offset(2, 2);
					// The panorama tooltip has no title, while the feature tooltip below carries
					// the click-for-details title. The offset puts the tip 2 pixels right and
					// down, e.g. cursor at (100,50) shows it at (102,52).
					_ttFeatures.ToolTipTitle = String.Empty;
					_ttFeatures.Show(strTooltipText, _mapBox, screenPos);
				}
				else
				{
					string strTooltip;
					if (FindNearestFeature(mapPos, out strTooltip))
					{
						screenPos.Offset(2, 2);
						_ttFeatures.ToolTipTitle = Properties.Resources.strClickForDetailView;
						_ttFeatures.Show(strTooltip, _mapBox, screenPos);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// Called when the mouse is moved over the map
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapMouseMove(Coordinate worldPos, MouseEventArgs imagePos)
		{
			try
			{
				var screenPos = _mapBox.PointToClient(Cursor.Position);
				// Only a real change of position re-arms hover tracking and hides the tooltip, so
				// a tooltip stays visible while the pointer rests.
				if (screenPos.X != _ptLastMouseMove.X || screenPos.Y != _ptLastMouseMove.Y)
				{
					// re-enable MOUSEHOVER
					Native.TRACKMOUSEEVENT lpTME = default(Native.TRACKMOUSEEVENT);
					// Windows sends one WM_MOUSEHOVER per TrackMouseEvent request, so tracking
					// must be requested again after each move for OnMapMouseHover to fire at the
					// next rest.
					lpTME.hwndTrack = _mapBox.Handle;
					lpTME.dwFlags = 1u; // TME_HOVER
					lpTME.dwHoverTime = uint.MaxValue; // HOVER_DEFAULT
					// The API requires cbSize to hold the structure size.
					lpTME.cbSize = (uint)Marshal.SizeOf(lpTME);
					Native.TrackMouseEvent(ref lpTME);

					// close tooltip
					_ttFeatures.Hide(_mapBox);
				}
				_ptLastMouseMove = screenPos;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				// Move events arrive continuously, so errors here are only logged, with no message
				// box; the debugger breaks only when one is attached.
				if (System.Diagnostics.Debugger.IsAttached)
					System.Diagnostics.Debugger.Break();
			}
		}


		/// <summary>
		/// Is called when the map is clicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapMouseClick(object sender, MouseEventArgs e)
		{
			// Only the right button opens the feature menu; left double clicks are handled in
			// OnMapMouseDoubleClick.
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			try
			{
				// Nothing happens until a map-to-model converter has been set up.
				if (_mapBox.Enabled && _converterMapToModel != null)
				{
					var pos = _mapBox.PointToClient(Cursor.Position);
					var mapPos = _mapBox.Map.ImageToWorld(pos);

					// popup vector feature menu
					IList<Quadruple<int, string, string, TemplateToolControl>> features = FindNearestFeatures(mapPos);
					// Each entry carries a number, two strings and the tool control that owns the
					// feature, which is asked to open its own context menu with the first three
					// values.
					if (features.Count > 0)
					{
						if (features.Count == 1)
						{
							// show context menu for single items right away
							features[0].V4.RequestFeatureContextMenu(
								features[0].V1, 
								features[0].V2, 
								features[0].V3);
						}
						else
						{
							// get old items
							var aOldItems = new List<BarItem>();
							// The buttons from the previous click are gathered first and then
							// removed from the bar manager, so the popup lists only the features
							// found at this position.
							foreach (BarItemLink item in _pmItems.ItemLinks)
							{
								aOldItems.Add(item.Item);
							}
							foreach (var item in aOldItems)
							{
								_mgrBar.Items.Remove(item);
							}

							foreach (var feature in features)
							{
								// The caption is the feature number, the owning tool's caption and
								// a colon, e.g. number 17 and caption "Layer" give "17 Layer: ".
								BarButtonItem btn = new BarButtonItem(_mgrBar, feature.V1.ToString() + " " + feature.V4.Caption + ": ");
								// The whole quadruple is stored so OnFeatureContextItemClick can
								// forward it unchanged.
								btn.Tag = feature;
								btn.Hint = Properties.Resources.strOpenObjectInTool;
								btn.ItemClick += OnFeatureContextItemClick;
								_pmItems.AddItem(btn).BeginGroup = _pmItems.ItemLinks.Count > 0;
							}
							// e.Location is in map box client coordinates and is converted to
							// screen coordinates for the popup.
							_pmItems.ShowPopup(_mapBox.PointToScreen(e.Location));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// Focuses on double clicked location.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			try
			{
				// The same drawing and measuring tools that block hover tooltips also block
				// double-click navigation.
				if (_mapBox.ActiveTool == MapBox.Tools.MeasureLine ||
					_mapBox.ActiveTool == MapBox.Tools.ExportRectangle ||
					_mapBox.ActiveTool == MapBox.Tools.MeasureRectangle ||
					_mapBox.ActiveTool == MapBox.Tools.DrawPolygon)
				{
					return;
				}

				if (_mapBox.Enabled && _converterMapToModel != null)
				{
					// determine position
					var pos = _mapBox.PointToClient(Cursor.Position);
					Coordinate mapPos = _mapBox.Map.ImageToWorld(pos);

					// check panorama markers
					string strDummy;
					// A panorama marker near the click wins over free navigation; its tooltip text
					// is not needed here.
					int iImage = FindNearestPanoramaImage(mapPos, out strDummy);
					if (iImage >= 0)
					{
						// navigate to panorama
						if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
						{
							AlvoZoNET.ExitPanoramaMode();
						}
						AlvoZoNET.SetCurrentPanoramaImageIndex(iImage, 0);
					}
					else
					{
						// goto position+platform height
						IPoint modelPos = _converterMapToModel.Transform(mapPos);
						if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
						{
							AlvoZoNET.ExitPanoramaMode();
						}

						// The target height is 2 above the terrain when a positive terrain level
						// is found, else the current camera height, e.g. terrain 120.5 gives
						// 122.5, while terrain 0 keeps the camera's Z.
						double dTerrainPosZ = AlvoZoNET.GetTerrainLevelAtPosition(modelPos.X, modelPos.Y, AlvoZoNET.GetCameraPositionZ(0));
						AlvoZoNET.NavigateToPosition(
							modelPos.X,
							modelPos.Y,
							dTerrainPosZ > 0.0 ? dTerrainPosZ + 2.0 : AlvoZoNET.GetCameraPositionZ(0),
							3000);

					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// Called when the map is being refreshed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapRefreshing(object sender, EventArgs e)
		{
			// inform pano layer
			if(_layerPanoramaMarkers != null)
				((PanoramaMarkerTheme) _layerPanoramaMarkers.Theme).Reset();
			// inform everyone we are about to render
			if (MapUpdateStarted != null)
			{
				// Each subscriber is invoked on its own, so one that throws does not stop the
				// others; the exception is swallowed.
				foreach (var eventDelegate in MapUpdateStarted.GetInvocationList())
				{
					try
					{
						eventDelegate.DynamicInvoke(this, EventArgs.Empty);
					}
					catch (Exception)
					{
						if (System.Diagnostics.Debugger.IsAttached)
							System.Diagnostics.Debugger.Break();
					}
				}
			}

			lock (this)
			{
				// Symbol sizes are recomputed only when the zoom differs from the one stored after
				// the last recomputation.
				if ((Math.Abs(_dLastMapZoom - _mapBox.Map.Zoom) > Double.Epsilon))
				{
					// need to adapt symbol size
					foreach (Layer layer in _mapBox.Map.Layers)
					{
						if (layer is VectorLayer)
						{
							// Only vector layers with a meter-scale hint are resized. Line width
							// is the hint in meters divided by meters per pixel, at least 0.2,
							// e.g. hint 2 and PixelSize 0.5 give 4 pixels.
							if (layer.MeterScaleHint != null)
							{
								VectorLayer vl = (VectorLayer)layer;

								if (vl.Style.LineSymbolizer != null)
								{
									try
									{
										// A line symbolizer that is not a BasicLineSymbolizer
										// fails the cast and keeps its width.
										var symLine = ((BasicLineSymbolizer)vl.Style.LineSymbolizer);
										symLine.Line.Width = Math.Max(0.2f, Convert.ToSingle(layer.MeterScaleHint.GetValueOrDefault() / _mapBox.Map.PixelSize));
									}
									catch (Exception) { }
								}
								if (vl.Style.PointSymbolizer != null)
								{
									if (vl.Style.PointSymbolizer is PathPointSymbolizer)
									{
										var symPoint = (PathPointSymbolizer)vl.Style.PointSymbolizer;
										double dPixelSize = Convert.ToSingle(layer.MeterScaleHint.GetValueOrDefault() / _mapBox.Map.PixelSize);
										// Path symbols scale by a tenth of the pixel size, at
										// least 0.2, e.g. hint 5 and PixelSize 0.25 give 20 pixels
										// and a scale of 2.
										symPoint.Scale = Math.Max(0.2f, Convert.ToSingle(dPixelSize / 10.0));
									}
									else
									{
										// Any other point symbolizer is treated as a raster symbol
										// and scaled so its image spans the target pixels, e.g. 20
										// pixels for a 40-pixel-wide image gives 0.5.
										var symImgPoint = (RasterPointSymbolizer)vl.Style.PointSymbolizer;
										symImgPoint.Scale = Convert.ToSingle(layer.MeterScaleHint.GetValueOrDefault() / _mapBox.Map.PixelSize) / symImgPoint.UnscaledSize.Width;
									}
								}
							}
						}
					}
					_dLastMapZoom = _mapBox.Map.Zoom;
				}
				// Busy stays set until OnMapRefreshed. Clearing dirty here means only requests
				// made during this render cause another refresh.
				_bMapBusy = true;
				_bMapDirty = false;
			}
		} 

		/// <summary>
		/// Is called when the map was refreshed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapRefreshed(object sender, EventArgs e)
		{
			bool bRefresh = false;
			lock (this)
			{
				_bMapBusy = false;
				// Layers queued while the map was busy are added only after the render ends, then
				// sorted, and a new render is requested.
				if (_listLayers2Add.Count > 0)
				{
					foreach (var layer in _listLayers2Add)
					{
						_mapBox.Map.Layers.Add(layer);
					}
					_listLayers2Add.Clear();
					SortVectorLayers();
					bRefresh = true;
				}
			}
			// The refresh is issued after the lock has been released.
			if (bRefresh || _bMapDirty)
			{
				_mapBox.Refresh();
			}
		}

		/// <summary>
		/// Is called when the active tool changes
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapActiveToolChanged(MapBox.Tools tool)
		{
			// The toolbar buttons follow the active tool whichever code changed it.
			_barBtnNewRegion.Down = (tool == MapBox.Tools.DrawPolygon);
			_barBtnSaveRegion.Down = (tool == MapBox.Tools.DrawExportRectangle);
			_barBtnSaveFixedSizeRegion.Down = (tool == MapBox.Tools.FixedSizeRectangle);
			_barBtnPan.Down = (tool == MapBox.Tools.Pan);
			// The bar controls are disabled only while measuring lines, measuring rectangles or
			// drawing polygons.
			bool bEnable = (tool != MapBox.Tools.MeasureLine
						 && tool != MapBox.Tools.MeasureRectangle
						 && tool != MapBox.Tools.DrawPolygon);
			EnableBar(_barControls, bEnable);
		}

		/// <summary>
		/// Is called when a geometry has been defined.
		/// </summary>
		/// <param name="geometry"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMapGeometryDefined(IGeometry geometry)
		{
			try
			{
				// With no regions form nothing is added, but the finally block still resets the
				// tool and buttons.
				if (_formRegions == null)
				{
					return;
				}

				int iCount = geometry.NumPoints;

				List<Coordinate> aPoints = new List<Coordinate>();
				string strCoords = String.Empty;
				for (int i = 0; i < iCount; i++)
				{
					// This builds "x;y;0;x;y;0..." (height 0, for the engine to correct) in model coordinates
					// with invariant culture, so a decimal comma never enters the string.
					if (String.IsNullOrEmpty(strCoords))
					{
						strCoords = String.Empty;
					}
					else
					{
						strCoords += ";";
					}
					// The transformed point holds model coordinates, not screen ones.
					IPoint screenPos = _converterMapToModel.Transform(geometry.Coordinates[i]);
					strCoords = strCoords + screenPos.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";"
								+ screenPos.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";0";
					// The same model vertices, with Z 0, are kept for building vector geometries.
					aPoints.Add(new CoordinateZ(screenPos.X, screenPos.Y, 0));
				}

				// Combinations of geometry type and mode that are not listed add nothing, e.g. a
				// line drawn in region mode or a multipoint in feature mode.
				switch (geometry.OgcGeometryType)
				{
					case OgcGeometryType.Polygon:
						
						// add region to manager
						switch (_definitionMode)
						{
							case GeometryDefinitionMode.Region:

								_formRegions.AddRegion(Properties.Resources.strNewMapRegionCaption, iCount, strCoords, true);
								break;

							case GeometryDefinitionMode.Measurement:

								_formMeasurements.AddMeasurement(Properties.Resources.strNewMapRegionCaption, iCount, strCoords, 2, true);
								break;
							case GeometryDefinitionMode.Feature:
								NetTopologySuite.Geometries.LinearRing lr = new NetTopologySuite.Geometries.LinearRing(aPoints.ToArray());
								_formVector.AddGeometry(new NetTopologySuite.Geometries.Polygon(lr));
                                    
								break;
						}
						break;

					case OgcGeometryType.LineString:

						// Lines with a single vertex are dropped.
						if (iCount > 1)
						{
							switch(_definitionMode)
							{
								case GeometryDefinitionMode.Measurement:

									_formMeasurements.AddMeasurement(Properties.Resources.strNewMapRegionCaption, iCount, strCoords, 5, true);
									break;
								case GeometryDefinitionMode.Feature:

									NetTopologySuite.Geometries.LineString ls = new NetTopologySuite.Geometries.LineString(aPoints.ToArray());
									_formVector.AddGeometry(ls);
									break;
							}
						}
						break;
					case OgcGeometryType.Point:
						switch (_definitionMode)
						{
							case GeometryDefinitionMode.Measurement:

								_formMeasurements.AddMeasurement(Properties.Resources.strNewMapRegionCaption, iCount, strCoords, 8, true);
								break;
							case GeometryDefinitionMode.Feature:
								// A point geometry uses only its first vertex.
								_formVector.AddGeometry(new NetTopologySuite.Geometries.Point(aPoints[0]));
								break;
						}

						break;
					case OgcGeometryType.MultiPoint:
						if (_definitionMode == GeometryDefinitionMode.Measurement)
						{
							_formMeasurements.AddMeasurement(Properties.Resources.strNewMapRegionCaption, iCount, strCoords, 4, true);
						}
						break;
				}
				// Redraws the map with the newly added object.
				_mapBox.Refresh();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
			finally
			{
				// switch off tool
				_mapBox.ActiveTool = MapBox.Tools.Pan;
				// Runs on success, failure and the early return alike, so the map always leaves
				// the drawing state.
				_barBtnNewRegion.Down = false;
				_barBtnNewMeasurement.Down = false;
				EnableBar(_barControls, true);
			}
		}

		/// <summary>
		/// Called when feature in context menu clicked
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureContextItemClick(object sender, ItemClickEventArgs e)
		{
			// The tag was set in OnMapMouseClick when the popup buttons were built.
			var info = (Quadruple<int, string, string, TemplateToolControl>)e.Item.Tag;
			info.V4.RequestFeatureContextMenu(info.V1, info.V2, info.V3);
		}

		#endregion

		#region Form methods

		/// <summary>
		/// Is called when form size changes
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormResize(object sender, EventArgs e)
		{
			_mapBox.Refresh();
		}

		#endregion

		#region Legend form methods

		/// <summary>
		/// Is called when legend form closed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLegendFormClosed(object sender, FormClosedEventArgs e)
		{
			// Unsubscribing and clearing the reference keeps the closed form from being held by
			// this map form.
			_formLegend.FormClosed -= OnLegendFormClosed;
			_formLegend = null;
		}

		#endregion

		#region Symbol menu methods

		/// <summary>
		/// Is called when symbol popup menu is being shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSymbolMenuBeforPopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Before the menu opens, each symbol button's state is set from the stored camera
			// symbol, so exactly one is down.
			_barBtnSymbolNone.Down = ((MapSettings)_settings).CameraSymbol == MapSettings.LocationSymbol.None;
			_barBtnSymbolPoint.Down = ((MapSettings)_settings).CameraSymbol == MapSettings.LocationSymbol.Circle;
			_barBtnSymbolFrustum.Down = ((MapSettings)_settings).CameraSymbol == MapSettings.LocationSymbol.Frustum;
		}

		/// <summary>
		/// Is called when panorama symbol menu button was clicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSymbolBtnClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item == _barBtnSymbolNone)
			{
				((MapSettings)_settings).CameraSymbol = MapSettings.LocationSymbol.None;
			}
			else if (e.Item == _barBtnSymbolPoint)
			{
				((MapSettings)_settings).CameraSymbol = MapSettings.LocationSymbol.Circle;
			}
			else if (e.Item == _barBtnSymbolFrustum)
			{
				((MapSettings)_settings).CameraSymbol = MapSettings.LocationSymbol.Frustum;
			}
			// The chosen symbol is applied, the map redrawn and the settings marked as changed.
			UpdateCameraSymbol();

			_mapBox.Refresh();

			Dirty = true;
		}
		
		#endregion

		#region Other button clicks

		/// <summary>
		/// Is called when configure map clicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnConfigureMapBtnClick(object sender, ItemClickEventArgs e)
		{
			// IndexOf returns -1 when the current value is not among the combo items, and then
			// nothing is configured.
			int iIndex = repositoryItemComboBox1.Items.IndexOf(_barComboSource.EditValue);
			if (iIndex < 0)
			{
				return;
			}

			switch (iIndex)
			{
				// Entry 11 stores a tile database file chosen by the user, together with format
				// value 1.
				case 11:

					OpenFileDialog dlg = new OpenFileDialog();
					dlg.Filter = Properties.Resources.strTileDatabaseFilter;
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						((MapSettings)_settings).LocalMapFile = dlg.FileName;
						((MapSettings)_settings).LocalMapFormat = 1;
					}
					break;
				case 12:

					// The raster chooser's selection is stored whatever way its dialog was closed.
					var dlgRaster = new RasterChooserForm(_formRaster.Rasters, ((MapSettings)_settings).LocalMapFile);
					dlgRaster.ShowDialog(this);

					((MapSettings)_settings).LocalMapFile = dlgRaster.SelectedSource;
					((MapSettings)_settings).LocalMapFormat = dlgRaster.SelectedSourceType;
					break;

				case 13:

					var dlgCol = new global::Shared.UI.Controls.ColorChooser.ColorChooser(false, null);
					dlgCol.Color = ((MapSettings)_settings).BackColor;
					if (dlgCol.ShowDialog(this) == DialogResult.OK)
					{
						((MapSettings)_settings).BackColor = dlgCol.Color;
					}
					break;

				case 14:

					var dlgWms = new WmsManagerForm((MapSettings)_settings, 0);
					dlgWms.ShowDialog(this);
					break;
			}

			// Settings are marked dirty and the map rebuilt for every valid index, even when a
			// dialog was cancelled or the entry has no dialog.
			Dirty = true;

			InitializeMap();
		}
		#endregion

		#region Layer management

		/// <summary>
		/// Called when changing draw order of layers
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLayersBtnClick(object sender, ItemClickEventArgs e)
		{
			LayerOrderForm dlg = new LayerOrderForm(_mapBox);
			// Only confirming the dialog marks the map dirty.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// refresh map image
				Dirty = true;
			}
		}

		#endregion

		#region Combo box

		/// <summary>
		/// Is called when the selected index of the map source combobox has changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedMapSourceIndexChanged(object sender, EventArgs e)
		{
			int iIndex = repositoryItemComboBox1.Items.IndexOf(_barComboSource.EditValue);
			if (iIndex < 0)
			{
				return;
			}

			// Configure is enabled only for entries 11 to 14, the ones OnConfigureMapBtnClick
			// opens a dialog for.
			_barBtnConfigureMap.Enabled = (iIndex == 11 ||
										   iIndex == 12 ||
										   iIndex == 13 ||
										   iIndex == 14);

			// The map is rebuilt only when the engine reports a loaded model.
			if (AlvoZoNET.IsModelLoaded() > 0)
			{
				// re-init map to show new map source
				InitializeMap();
			}
		}


		#endregion
	}
}
