/*
 * Drives the right-click menus for vector features and layers and the handlers behind their
 * commands. Before the feature menu opens, it reads the feature stored in _barLblFeature.Tag, its
 * layer type, the stored attributes and the geometry. From these it enables commands and rebuilds
 * check items for boolean and picture fields, each tagged with a FeatureOptionWrapper that the
 * click handlers read back. Writes go through the layer's connection in _dicDbConnections. They
 * are followed by engine updates under CategoryName, a grid refresh, a render request and a map
 * update. Schema edits fully unregister a layer, show the dialog, then register it again, while
 * deletions push a backup onto the undo stack first.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Features;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools;
using AlvoZo.Utils;
using static AlvoZo.Utils.SqliteDataBindingHelper;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
	public partial class VectorDataForm : TemplateToolControl
	{
		/// <summary>
		/// Runs each time the feature menu opens. The geometry commands and the visibility toggle
		/// start disabled, and only the checks below turn them back on. A feature whose layer has
		/// no open connection therefore keeps them off. The options and screenshots submenus are
		/// rebuilt from scratch on each popup, so their items match the attributes stored at that
		/// moment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureMenuBeforePopup(object sender, CancelEventArgs e)
		{
			try
			{
				FeatureWrapper feature = _barLblFeature.Tag as FeatureWrapper;

				// Resetting first means a null feature, a non-Shapefile layer or a missing
				// geometry leaves all of these disabled.
				_barBtnFeatureSplit.Enabled = _barBtnFeatureContinue.Enabled = _barBtnFeatureMovePoints.Enabled = _barBtnFeatureEditSegments.Enabled = _barBtnFeatureEditOrientation.Enabled = false;
				_barBtnFeatureVisible.Enabled = false;

				if (feature != null)
				{
					// Example: with id "17", layer title "Roads" and a list separator of ",", the
					// caption becomes "17, Roads" followed by Resources.strLayerWord.
					_barLblFeature.Caption = feature.Id + System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator + " " + feature.Layer.Title + Resources.strLayerWord;
					// Attribute editing starts out allowed only for Shapefile layers. The &= at
					// the end of the method can clear this value but never set it.
					_barBtnFeatureAttributes.Enabled = feature.Layer.Type == (int)VectorLayerSettings.LayerType.Shapefile;
					_barBtnFeatureRemove.Enabled = !_gvData.IsEditFormVisible;
					_barBtnFeatureUntouch.Enabled = !_gvData.IsEditFormVisible;
					_barFeatureMenuOptions.Enabled = true;
					_barFeatureMenuScreenshots.Enabled = true;

					if (feature.Layer.Type == (int)VectorLayerSettings.LayerType.Shapefile)
					{
						if (_dicDbConnections.ContainsKey(feature.Layer))
						{
							//Visible option
							_barBtnFeatureVisible.Enabled = true;
							_barBtnFeatureVisible.Down = VectorLayerTools.IsFeatureVisible(_dicDbConnections[feature.Layer], feature);
						}

						//Fill boolean options
						IAttributesTable attributes = _dicDbConnections.ContainsKey(feature.Layer) ? VectorLayerTools.FetchAttributes(_dicDbConnections[feature.Layer], feature) : null;

						bool bLocked = false;

						// Clearing the links drops the items built for the previous feature before
						// new ones are added.
						_barFeatureMenuOptions.ItemLinks.Clear();
						_barFeatureMenuScreenshots.ItemLinks.Clear();

						if (attributes != null)
						foreach (VectorDataSettings.FieldWrapper field in feature.Layer.FieldList)
						{
							switch (field.Type)
							{
								// A boolean field becomes a check item only when its stored value
								// is a non-null bool, so DBNull or any other type gets no item.
								// The Tag keeps the value read now, and OnFeatureOptionItemClick
								// writes its negation.
								case VectorDataSettings.FieldWrapper.FieldType.Boolean:
									//Show option
									//Get the field value
									Object valueObject = attributes[field.Name];
									if (valueObject != null)
									{
										if (valueObject is bool)
										{
											//Create button
											BarButtonItem optionItem = new BarButtonItem();
											optionItem.Caption = !string.IsNullOrEmpty(field.FormCaption) ? field.FormCaption : field.Name;
											optionItem.ButtonStyle = BarButtonStyle.Check;
											optionItem.ItemClick += OnFeatureOptionItemClick;
											optionItem.Down = (bool)valueObject;
											optionItem.Tag = new FeatureOptionWrapper(feature.Layer, feature, field, (bool)valueObject);

											_barFeatureMenuOptions.AddItem(optionItem);

											// Any true field marked LocksForm locks the feature.
											// Screenshots are then disabled, and only the locking
											// options stay clickable, so the lock can still be
											// cleared.
											if (field.LocksForm && (bool)valueObject)
											{
												bLocked = true;
											}
										}
									}
									break;

								case VectorDataSettings.FieldWrapper.FieldType.Oriented:
								// Oriented and picture fields both become screenshot items. Down
								// means a value is stored, that is, neither null nor DBNull.
								// Example: a DBNull value gives an unchecked item whose wrapper
								// holds false.
								case VectorDataSettings.FieldWrapper.FieldType.Picture:
									//Screenshot
									Object valueObject2 = attributes[field.Name];
									BarButtonItem screenshotItem = new BarButtonItem();
									screenshotItem.Caption = !string.IsNullOrEmpty(field.FormCaption) ? field.FormCaption : field.Name;
									screenshotItem.ButtonStyle = BarButtonStyle.Check;
									screenshotItem.ItemClick += OnFeatureScreenshotItemClick;
									screenshotItem.Down = valueObject2 != null && !(valueObject2 is DBNull);
									screenshotItem.Tag = new FeatureOptionWrapper(feature.Layer, feature, field, screenshotItem.Down);

									_barFeatureMenuScreenshots.AddItem(screenshotItem);
									break;
							}
						}

						//Disable options and screenshots
						_barFeatureMenuOptions.Enabled = _barFeatureMenuOptions.ItemLinks.Count > 0;
						// A submenu with no items is disabled. Screenshots are also disabled
						// whenever a locking field is set.
						_barFeatureMenuScreenshots.Enabled = _barFeatureMenuScreenshots.ItemLinks.Count > 0 && !bLocked;

						if (bLocked)
						{
							//Lock all options
							foreach (BarItemLink itemLink in _barFeatureMenuOptions.ItemLinks)
							{
								// Every link in the options submenu comes from the Boolean case,
								// so its Tag is a FeatureOptionWrapper.
								FeatureOptionWrapper optionWrapper = itemLink.Item.Tag as FeatureOptionWrapper;

								itemLink.Item.Enabled = optionWrapper.Field.LocksForm;
							}
						}

						if (_dicDbConnections.ContainsKey(feature.Layer))
						{
							bool bPath = false, bIsMulti = false, bPoint = false, bHasZ = false, bIsArea = false;

							int iType;
							// iType is returned along with the geometry. A null geometry leaves
							// all five flags false, so every geometry command stays disabled.
							IGeometry geometry = VectorLayerTools.FetchGeometry(_dicDbConnections[feature.Layer], feature, out iType);

							if (geometry != null)
							{
								// Each listed iType value sets a fixed combination of flags. Any
								// other value falls back to the OGC type of the fetched geometry.
								switch (iType)
								{
									case 0:
									case 5:
									case 11:
										bHasZ = true;
										bPath = true;
										bIsArea = true;
										bIsMulti = true;
										break;

									case 2:
										bPath = true;
										bIsArea = true;
										bHasZ = true;
										break;

									case 3:
									case 4:
									case 13:
										break;

									case 8:
									case 9:
									case 10:
									case 12:
									case 14:
									case 15:
										bPath = true;
										break;

									case 6:
										bPath = true;
										bPoint = true;
										break;

									default:
										// Fallback example: a LineString sets bIsMulti, bPath,
										// bIsArea and bHasZ, a Polygon sets bPath, bIsArea and
										// bHasZ, and a Point sets only bPath. Other OGC types set
										// nothing, and bPoint is never set in this branch.
										bIsMulti = geometry.OgcGeometryType == OgcGeometryType.LineString;
										bPath = geometry.OgcGeometryType == OgcGeometryType.Point || geometry.OgcGeometryType == OgcGeometryType.LineString || geometry.OgcGeometryType == OgcGeometryType.Polygon;
										bIsArea = geometry.OgcGeometryType == OgcGeometryType.LineString || geometry.OgcGeometryType == OgcGeometryType.Polygon;
										bHasZ = geometry.OgcGeometryType == OgcGeometryType.Polygon || geometry.OgcGeometryType == OgcGeometryType.LineString;
										break;
								}
							}

							// Each command also needs the grid's edit form to be closed. The
							// mapping is bIsMulti to Continue, bPath to MovePoints, bIsArea to
							// EditSegments, bHasZ to Split and bPoint to EditOrientation.
							_barBtnFeatureContinue.Enabled = bIsMulti && !_gvData.IsEditFormVisible;
							_barBtnFeatureMovePoints.Enabled = bPath && !_gvData.IsEditFormVisible;
							_barBtnFeatureEditSegments.Enabled = bIsArea && !_gvData.IsEditFormVisible;
							_barBtnFeatureSplit.Enabled = bHasZ && !_gvData.IsEditFormVisible;
							_barBtnFeatureEditOrientation.Enabled = bPoint && !_gvData.IsEditFormVisible;
						}
					}
					else
					{
						// For non-Shapefile layers, this undoes the enabling done above for
						// remove, untouch and both submenus.
						_barBtnFeatureRemove.Enabled = false;
						_barBtnFeatureUntouch.Enabled = false;
						_barFeatureMenuOptions.Enabled = false;
						_barFeatureMenuScreenshots.Enabled = false;
					}
				}

				// Panorama navigation depends only on the engine reporting at least one panorama,
				// whether or not a feature is set.
				_barBtnFeatureNavigateToPanorama.Enabled = AlvoZoNET.GetModelPanoramaCount() > 0;

				// The attributes command additionally needs a created window handle and a closed
				// edit form. Because it is not reset when there is no feature, it then keeps its
				// previous value ANDed with these conditions.
				_barBtnFeatureAttributes.Enabled &= IsHandleCreated && !_gvData.IsEditFormVisible;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Starts a screenshot mode rather than taking a capture. The wrapper is stored on the
		/// notification bar's Tag, and that bar is handed to CalleToControl. The grid and both bars
		/// are disabled while the mode is active.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureScreenshotItemClick(object sender, ItemClickEventArgs e)
		{
			FeatureOptionWrapper screenshotOption = e.Item.Tag as FeatureOptionWrapper;

			_notificationBarScreenshot.Text = Resources.strNotificationVectorScreenhotStarted;
			_notificationBarScreenshot.Tag = screenshotOption;
			CalleToControl.NotificationBar = _notificationBarScreenshot;

			_gridData.Enabled = false;

			EnableBar(_barLayers, false);
			EnableBar(_barFeatures, false);
		}

		/// <summary>
		/// Flips one boolean attribute by writing the negation of the value captured when the menu
		/// was built. It then passes the feature id to the engine for its layer index, refreshes
		/// the grid, requests a render and updates the map form if it exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureOptionItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				FeatureOptionWrapper optionWrapper = e.Item.Tag as FeatureOptionWrapper;

				// The dictionary lookup throws if the layer has no connection, and the catch below
				// reports that. The popup only builds option items when a connection exists.
				VectorLayerTools.UpdateAttribute(_dicDbConnections[optionWrapper.Layer], optionWrapper.Feature, optionWrapper.Field.Name, !optionWrapper.Value);

				int iLayer = GetFeatureLayerIndex(optionWrapper.Layer);

				AlvoZoNET.UpdateFeatures(iLayer, CategoryName, new String[] { optionWrapper.Feature.Id });

				UpdateDataGrid();
				AlvoZoNET.RequestRender();

				if (_formMap != null)
				{
					_formMap.UpdateMap();
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureNavigateToFeatureBtnClick(object sender, ItemClickEventArgs e)
		{
			FeatureWrapper feature = _barLblFeature.Tag as FeatureWrapper;

			// The last argument false navigates to the feature itself. The panorama handler below
			// passes true for the same feature.
			NavigateToFeature(feature.Layer, feature.Id, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureNavigateToPanoramaBtnClick(object sender, ItemClickEventArgs e)
		{
			FeatureWrapper feature = _barLblFeature.Tag as FeatureWrapper;

			NavigateToFeature(feature.Layer, feature.Id, true);
		}

		/// <summary>
		/// Works only on Shapefile layers. The layer is removed from the engine, the settings, the
		/// combo items, the connection dictionary and the map before the schema dialog opens.
		/// Afterwards it is added back to the settings and recreated in the engine.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLayerSchemaBtnClick(object sender, ButtonPressedEventArgs e)
		{
			try
			{
				VectorDataSettings settings = _settings as VectorDataSettings;
				VectorDataSettings.LayerWrapper layer = _gvLayers.GetRow(_gvLayers.FocusedRowHandle) as VectorDataSettings.LayerWrapper;

				if (layer.Type != (int)VectorLayerSettings.LayerType.Shapefile)
				{
					return;
				}

				//Unregister old layer(s)
				int iOldLayerIndex = GetFeatureLayerIndex(layer);
				if (iOldLayerIndex >= 0)
				{
					// A negative index means the engine has no such layer, so nothing is removed.
					AlvoZoNET.RemoveFeatureLayer(iOldLayerIndex, CategoryName);
				}

				settings.Layers.Remove(layer);
				if (_rpiComboLayers.Items.Contains(layer))
				{
					_rpiComboLayers.Items.Remove(layer);
				}
				if (_dicDbConnections.ContainsKey(layer))
				{
					// The connection is disposed and dropped here and is not reopened in this
					// method.
					_dicDbConnections[layer].Dispose();
					_dicDbConnections.Remove(layer);
				}

				if (_dicMapLayers.ContainsKey(layer))
				{
					// The map layer is unregistered only when the map is ready, but the dictionary
					// entry is removed either way.
					if (_formMap.IsMapReady)
					{
						_formMap.UnregisterVectorLayer(_dicMapLayers[layer]);
					}

					_dicMapLayers.Remove(layer);
				}

				LayerSchemaForm form = new LayerSchemaForm(layer);
				form.ShowDialog(this);

				//Register new layer again
				settings.Layers.Add(layer);
				// Recreates the engine layer from the layer's attribute names plus the fixed
				// internal column names. The last two arguments are passed as an empty string and
				// 0.
				AlvoZoNET.CreateFeatureLayer(layer.Name, CategoryName, layer.SourceAbs, layer.IdAttribute, layer.LabelAttribute, layer.HeightAttribute, layer.ScaleAttribute, layer.ColorAttribute, layer.ActionAttribute, layer.SymbolAttribute, Constants.sGEODATABASE_VISIBLE_COLUMN, Constants.sGEODATABASE_COLOR_COLUMN, Constants.sGEODATABASE_TIMESTAMP_COLUMN, Constants.sGEODATABASE_TYPE_COLUMN, layer.Type, string.Empty, 0);

				// The index is fetched again after CreateFeatureLayer instead of reusing the one
				// from before removal.
				iOldLayerIndex = GetFeatureLayerIndex(layer);
				foreach (KeyValuePair<string, Color> pair in layer.AttributeColorMappings)
				{
					// Reapplies each stored attribute-value colour to the recreated engine layer,
					// with one call per mapping.
					VectorLayerTools.SetManualFeatureColor(layer, iOldLayerIndex, CategoryName, pair.Key, pair.Value);
				}

				VectorLayerTools.UpdateLayerProperties(iOldLayerIndex, CategoryName, layer);
				RegisterSpatialLayer(layer, true);

				UpdateLayerGrid();
				OnFeaturesSelectedLayerIndexChanged(this, EventArgs.Empty);

				// Dirty is set even if the dialog changed nothing. The save prompt appears only
				// when the dialog itself reports changes.
				Dirty = true;

				//Save project also
				if (form.Dirty)
				{
					// The prompt names the edit path as caption, dialog title and layer name
					// joined by " -> ". Only an explicit Yes triggers a project save.
					DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strUnsavedChanges, Resources.strProjectSaveRequiredSaveNow + Environment.NewLine + Environment.NewLine + Caption + @" -> " + form.Text + @" -> " + layer.Name, SystemIcons.Question, MessageBoxButtons.YesNo);

					if (result.HasValue && result.Value == DialogResult.Yes)
					{
						Program.appForm.OnSaveProjectBtnClick(this, null);
					}
				}

				AlvoZoNET.RequestRender();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Gathers the layer's attribute columns, drops internal columns and opens the properties
		/// dialog. Only OK refreshes the layer grid, restyles the map layer and marks the form
		/// dirty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLayerSettingsBtnClick(object sender, ButtonPressedEventArgs e)
		{
			try
			{
				VectorDataSettings.LayerWrapper layer = _gvLayers.GetRow(_gvLayers.FocusedRowHandle) as VectorDataSettings.LayerWrapper;
				int iLayerIndex = GetFeatureLayerIndex(layer);

				List<(string, String)> columns = new List<(string, String)>();
				switch (layer.Type)
				{
					case (int)VectorLayerSettings.LayerType.Shapefile:
						if (_dicDbConnections.ContainsKey(layer))
						{
							// For Shapefile layers, the columns are read from the layer's table
							// over its SQLite connection. Without a connection the list stays
							// empty.
							columns = SqliteHelper.GetTableColumns(_dicDbConnections[layer], layer.Name, true, true, false);
						}

						break;

					case (int)VectorLayerSettings.LayerType.Custom:
						//Query engine for layer attribute
						int iCount = AlvoZoNET.GetFeatureLayerAttributeCount(iLayerIndex, CategoryName);
						for (int i = 0; i < iCount; i++)
						{
							StringBuilder attributeBuffer = new StringBuilder(512);
							// The name is added only when the engine returns a positive value for
							// the 512-capacity buffer.
							if (AlvoZoNET.GetFeatureLayerAttributeName(iLayerIndex, CategoryName, i, attributeBuffer) > 0)
							{
								columns.Add((attributeBuffer.ToString(), attributeBuffer.ToString()));
							}
						}

						break;
				}

				//Filter some columns
				for (int i = 0; i < columns.Count;)
				{
					if (columns[i].Item1.Equals(Constants.sGEODATABASE_VISIBLE_COLUMN) ||
						columns[i].Item1.Equals(Constants.sGEODATABASE_TIMESTAMP_COLUMN) ||
						columns[i].Item1.Equals(Constants.sGEODATABASE_COLOR_COLUMN) ||
						columns[i].Item1.Equals(Constants.sGEODATABASE_MEASURE_COLUMN) ||
						columns[i].Item1.Equals(Constants.sGEODATABASE_TYPE_COLUMN))
					{
						columns.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}

				//Open properties form
				LayerPropertiesForm form = new LayerPropertiesForm(iLayerIndex, layer, columns, CategoryName);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					//Update style on map
					UpdateLayerGrid();

					if (_dicMapLayers.ContainsKey(layer))
					{
						ApplyLayerStyleToMap(layer, _dicMapLayers[layer]);
					}

					Dirty = true;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Enables each creation button only if the layer chosen in the features combo allows that
		/// feature type. Both radial-point buttons share the RadialPoint permission.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNewFeatureMenuBeforePopup(object sender, CancelEventArgs e)
		{
			try
			{
				VectorDataSettings.LayerWrapper layer = _barComboFeaturesLayer.EditValue as VectorDataSettings.LayerWrapper;

				_barBtnFeatureNewPoint.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.Point);
				_barBtnFeatureNewPlumbedPoint.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.PlumbedPoint);
				_barBtnFeatureNewOffsetPoint.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.OffsetPoint);
				_barBtnFeatureNewRadialPoint.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.RadialPoint);
				_barBtnFeatureNewRadialPointAuto.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.RadialPoint);
				_barBtnFeatureNewOrientedPoint.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.OriantedPoint);
				_barBtnFeatureNewPath.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.Path);
				_barBtnFeatureNewMinMax.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.MinMax);
				_barBtnFeatureNewArea.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.Area);
				_barBtnFeatureNewCircle.Enabled = layer.AllowedFeatureTypes.Contains((int)VectorLayerSettings.FeatureType.Circle);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// A failed license check or the wrong engine state returns without any message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesAddBtnClick(object sender, ItemClickEventArgs e)
		{
			//Check if user has the required feature
			if (!Program.LicenseClient.CheckFeature(LicenseFeatures.VectorDataPoint, true))
			{
				return;
			}

			// Creation also needs a loaded model, a nonzero HasFeature(2) and no measurement in
			// progress.
			if (AlvoZoNET.IsModelLoaded() == 0 ||
				AlvoZoNET.HasFeature(2) == 0 ||
				AlvoZoNET.IsMeasuring() > 0)
			{
				return;
			}

			try
			{
				//Disable auto attribute selection for auto-selection method
				_bAutoFeatureDetection = false;

				//Determine requested feature type
				int type;

				if (e.Item == _barBtnFeatureNewPoint)
				{
					type = (int)VectorLayerSettings.FeatureType.Point;
				}
				else if (e.Item == _barBtnFeatureNewPlumbedPoint)
				{
					type = (int)VectorLayerSettings.FeatureType.PlumbedPoint;
				}
				else if (e.Item == _barBtnFeatureNewOffsetPoint)
				{
					type = (int)VectorLayerSettings.FeatureType.OffsetPoint;
				}
				else if (e.Item == _barBtnFeatureNewRadialPoint)
				{
					type = (int)VectorLayerSettings.FeatureType.RadialPoint;
				}
				else if (e.Item == _barBtnFeatureNewOrientedPoint)
				{
					type = (int)VectorLayerSettings.FeatureType.OriantedPoint;
				}
				else if (e.Item == _barBtnFeatureNewPath)
				{
					type = (int)VectorLayerSettings.FeatureType.Path;
				}
				else if (e.Item == _barBtnFeatureNewMinMax)
				{
					type = (int)VectorLayerSettings.FeatureType.MinMax;
				}
				else if (e.Item == _barBtnFeatureNewArea)
				{
					type = (int)VectorLayerSettings.FeatureType.Area;
				}
				else if (e.Item == _barBtnFeatureNewCircle)
				{
					type = (int)VectorLayerSettings.FeatureType.Circle;
				}
				else
				{
					//Define default type for auto detection
					type = (int)VectorLayerSettings.FeatureType.Point;

					//Enable auto attribute selection
					_bAutoFeatureDetection = true;
				}

				CreateFeature(type);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Asks for confirmation and reads the focused row's id. It stores a full backup on the
		/// undo stack, deletes the feature and then refreshes the grid, the engine and the map.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesRemoveBtnClick(object sender, ItemClickEventArgs e)
		{
			//Check if user has the required feature
			if (!Program.LicenseClient.CheckFeature(LicenseFeatures.VectorDataPoint, true))
			{
				return;
			}

			//Is a feature selected
			if (_gvData.FocusedRowHandle < 0)
			{
				return;
			}

			try
			{
				DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
				if (result != null && result == DialogResult.Yes)
				{
					BasePersistentClass rowObject = _gvData.GetRow(_gvData.FocusedRowHandle) as BasePersistentClass;
					if (rowObject != null)
					{
						VectorDataSettings.LayerWrapper layer = _barComboFeaturesLayer.EditValue as VectorDataSettings.LayerWrapper;

						// An empty IdAttribute falls back to the default id name. An empty id
						// value means nothing is deleted.
						string raw_attribute = !string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME;
						string id = rowObject.GetMemberValue(raw_attribute).ToString();
						if (!string.IsNullOrEmpty(id))
						{
							//Create item for undo-operation
							FeatureWrapper feature = new FeatureWrapper(layer, id);

							int iType;
							IGeometry geometry = VectorLayerTools.FetchGeometry(_dicDbConnections[layer], feature, out iType);
							IAttributesTable attributes = VectorLayerTools.FetchAttributes(_dicDbConnections[layer], feature);

							// The geometry and attributes are read before DeleteFeature, so the
							// undo entry holds a complete copy of the row.
							feature.Backup = new Feature(geometry, attributes);

							_stackUndo.Push(new FeatureUndoWrapper(null, new List<FeatureWrapper>() { feature }));

							VectorLayerTools.DeleteFeature(_dicDbConnections[layer], feature);

							//Update data table
							if (feature.Layer == _barComboFeaturesLayer.EditValue)
							{
								UpdateDataGrid();
							}

							//Update engine features
							int iOldLayerIndex = GetFeatureLayerIndex(layer);
							// The engine receives the deleted id for its current layer index, and
							// then a render is requested.
							AlvoZoNET.UpdateFeatures(iOldLayerIndex, CategoryName, new String[] { id });
							AlvoZoNET.RequestRender();

							if (_formMap != null)
							{
								_formMap.UpdateMap();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}
	}
}
