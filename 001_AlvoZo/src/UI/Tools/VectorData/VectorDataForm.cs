/*
 * Manages a tool panel for vector data layers. The constructor registers the panel's category,
 * subscribes to the map form's ready event and to the AlvoZoNET feature-layer events, and adds a
 * lock indicator to the status bar. CreateFeature and SelectLayer first move themselves onto the
 * UI thread, creating the control handle if needed, before they touch the layer combo that holds
 * the selected LayerWrapper. CreateFeature then runs a chain of guards and starts an AlvoZoNET
 * measurement in that layer's colour and category. FocusFeatureRow and GetFeatureAttributes look
 * layers up in the shared settings. ApplyLayerStyleToMap copies a wrapper's colour, symbol,
 * visibility and label settings onto its SharpMap label and vector layer pair.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using log4net;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Address;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using Control = System.Windows.Forms.Control;
using Color = System.Drawing.Color;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

#endregion

namespace AlvoZo.UI.Tools.VectorData
{
	public partial class VectorDataForm : TemplateToolControl
	{
		/// <summary>
		/// Category key that this tool adds to the shared CategoryNames list; IsVectorCategory and
		/// the AlvoZoNET calls below use it to tell this tool's layers apart.
		/// </summary>
		public const String CategoryName = "#VectorDataTool#";
		/// <summary>
		/// A static constructor runs once per type load, so the category is added a single time
		/// however many forms are created.
		/// </summary>
		static VectorDataForm()
		{
			TemplateToolControl.CategoryNames.Add(CategoryName);
		}

		private readonly BarStaticItem _barItemVectorData;
		private readonly VectorDataNotificationBar
			_notificationBar;
		private readonly VectorDataScreenshotNotificationBar
			_notificationBarScreenshot;

		/// <summary>
		/// Database connection per layer wrapper; GetFeatureAttributes reads it with the indexer,
		/// so a type 0 layer with no entry throws KeyNotFoundException, which that method catches.
		/// </summary>
		private readonly IDictionary<VectorDataSettings.LayerWrapper, DbConnection> _dicDbConnections =
			new Dictionary<VectorDataSettings.LayerWrapper, DbConnection>();
		/// <summary>
		/// V1 is the label layer and V2 the vector layer, as ApplyLayerStyleToMap unpacks them.
		/// </summary>
		private readonly IDictionary<VectorDataSettings.LayerWrapper, Pair<LabelLayer, VectorLayer>> _dicMapLayers =
			new Dictionary<VectorDataSettings.LayerWrapper, Pair<LabelLayer, VectorLayer>>();
		private readonly MapForm _formMap;
		private readonly AddressForm
			_formAddress;

		/// <summary>
		/// Set to true when CreateFeature starts a measurement; it and _bEditing are reset to false
		/// if starting fails.
		/// </summary>
		private Boolean _bActive;
		private Boolean _bEditing;

		private Boolean _bAutoFeatureDetection;
		private Int32 _iEditingMode;
		private FeatureWrapper
			_featureEditing;
		private VectorDataSettings.FieldWrapper
			_fieldEditing;

		/// <summary>
		/// True only while FocusFeatureRow changes the focused grid row itself, so code reacting to
		/// focus changes can tell its own moves from the user's.
		/// </summary>
		private Boolean _bUpdating;
		private ExternalEntityConnectionForm
			_formEntityConnection;
		private LimitedStack<FeatureUndoWrapper> _stackUndo;

		/// <summary>
		/// Feature type that RepeatFeature passes back to CreateFeature; the constructor sets it to
		/// 8 and each measurement start overwrites it.
		/// </summary>
		private Int32 _iLastType;

		private System.ComponentModel.IContainer components;
		private GridControlEx _gridData;
		private NonModalEditFormGridView _gvData;
		private XtraTabControl _ctrlTabs;
		private XtraTabPage _tabLayers;
		private XtraTabPage _tabData;
		private StandaloneBarDockControl standaloneBarDockControl1;
		private Bar _barLayers;
		private PopupMenu _pmLayer;
		private GridControl _gridLayers;
		private GridView _gvLayers;
		private BarButtonItem _barBtnAddLayer;
		private BarButtonItem _barBtnRemoveLayer;
		private PopupMenu _pmNewLayer;
		private BarButtonItem _barBtnLayerNew;
		private BarButtonItem _barBtnLayerImportWfs;
		private BarButtonItem _barBtnLayerImportDb;
		private GridColumn _colVisible;
		private GridColumn _colCaption;
		private GridColumn _colCategory;
		private GridColumn _colColor;
		private GridColumn _colSettings;
		private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
		private RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private BarButtonItem _barBtnLayerRefresh;
		private BarStaticItem _barLblLayer;
		private Bar _barFeatures;
		private StandaloneBarDockControl standaloneBarDockControl2;
		private BarButtonItem _barBtnFeatureNewPoint;
		private PopupMenu _pmNewFeature;
		private BarButtonItem _barBtnFeatureNewPlumbedPoint;
		private BarButtonItem _barBtnFeatureNewPath;
		private BarStaticItem _barLblFeaturesLayer;
		private BarEditItem _barComboFeaturesLayer;
		private RepositoryItemComboBox _rpiComboLayers;
		private BarButtonItem _barBtnFeaturesAdd;
		private BarButtonItem _barBtnFeaturesRemove;
		private BarButtonItem _barBtnFeaturesShowAll;
		private BarButtonItem _barBtnFeaturesHideAll;
		private BarButtonItem _barBtnFeaturesFind;
		private BarButtonItem _barBtnFeatureNewArea;
		private PopupMenu _pmFeature;
		private BarStaticItem _barLblFeature;
		private BarButtonItem _barBtnFeatureVisible;
		private BarButtonItem _barBtnFeatureNavigateToFeature;
		private BarButtonItem _barBtnFeatureNavigateToPanorama;
		private BarButtonItem _barBtnFeatureAttributes;
		private BarButtonItem _barBtnFeatureMovePoints;
		private BarButtonItem _barBtnFeatureEditSegments;
		private BarButtonItem _barBtnFeatureSplit;
		private BarButtonItem _barBtnFeatureRemove;
		private BarButtonItem _barBtnFeatureContinue;
		private BarButtonItem _barBtnFeatureNewOffsetPoint;
		private BarButtonItem _barBtnFeatureUntouch;
		private BarButtonItem _barBtnFeaturesMergePolygons;
		private BarButtonItem _barBtnFeaturesMergeLines;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private BarButtonItem _barBtnFeatureNewRadialPoint;
		private Bar bar1;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private BarButtonItem _barBtnFeaturesUndo;
		private BarButtonItem _barBtnLayerUp;
		private BarButtonItem _barBtnLayerDown;
		private BarSubItem _barFeatureMenuOptions;
		private GridColumn _colSchema;
		private RepositoryItemButtonEdit repositoryItemButtonEdit2;
		private BarSubItem _barFeatureMenuScreenshots;
		private BarButtonItem _barBtnFeatureNewMinMax;
		private BarButtonItem _barBtnFeatureNewOrientedPoint;
		private BarButtonItem _barBtnFeatureEditOrientation;
		private BarButtonItem _barBtnLayerImportVectorDb;
		private BarButtonItem _barBtnFeatureNewRadialPointAuto;
		private BarButtonItem _barBtnFeatureNewCircle;
		private BarButtonItem _barFeatureCoordinates;
		private BarButtonItem _barBtnFeaturesRemoveAll;
		private BarButtonItem _barBtnFeaturesRefresh;
		private BarButtonItem _barBtnFeaturesAddressLookup;
		private Bar _barFeaturesView;
		private BarButtonItem _barBtnFeaturesFilter;
		private BarButtonItem _barBtnLayerImportText;
		private BarButtonItem _barBtnLayerImportDatenart;

		/// <summary>
		/// InitializeComponent must run first, because the status bar and combo controls used here
		/// and in later calls are created there.
		/// </summary>
		public VectorDataForm(MapForm formMap,
			AddressForm
				formAddress)
		{
			InitializeComponent();
			// Gives RepeatFeature a type to use even before CreateFeature has run.
			_iLastType = 8;

			_settings = new VectorDataSettings(GetType().FullName);
			_notificationBar = new VectorDataNotificationBar();
			_notificationBarScreenshot = new VectorDataScreenshotNotificationBar();
			// Record and stop clicks on the screenshot bar are routed to this form's handlers.
			_notificationBarScreenshot.RecordBtnClick += OnScreenshotToolbarRecordBtnClick;
			_notificationBarScreenshot.StopBtnClick += OnScreenshotToolbarStopBtnClick;

			_formMap = formMap;
			_formMap.MapReady += OnMapReady;

			_formAddress = formAddress;

			// Feature-layer creation results from AlvoZoNET come back through these two events,
			// not as return values.
			AlvoZoNET.FeatureLayerCreated +=
				OnFeatureLayerCreated;
			AlvoZoNET.FeatureLayerCreationFailed +=
				OnFeatureLayerCreationFailed;

			_barItemVectorData = new BarStaticItem();
			_barItemVectorData.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
			_barItemVectorData.Hint = global::AlvoZo.Properties.Resources.strFeatureLocked;
			_barItemVectorData.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			_barItemVectorData.Border = BorderStyles.Default;
			// Appends the lock glyph item to the existing status bar links rather than creating a
			// new bar.
			_barStatus.ItemLinks.Add(_barItemVectorData);
		}

		/// <summary>
		/// Ordinal, case-sensitive comparison; a null strCategory throws NullReferenceException.
		/// </summary>
		public Boolean IsVectorCategory(String strCategory)
		{
			return strCategory.Equals(
				CategoryName);
		}

		/// <summary>
		/// Starts creating a feature of type iType on the layer selected in the combo. If any guard
		/// fails it returns without a message, except for the invisible-layer prompt and any error
		/// dialog.
		/// </summary>
		public void CreateFeature(Int32 iType)
		{
			// Without a handle BeginInvoke cannot queue, so showing the dock panel creates it; the
			// call is then queued to run again with the same type.
			if (!IsHandleCreated)
			{
				DockPanel.Show();

				BeginInvoke(new MethodInvoker(delegate { CreateFeature(iType); }));

				return;
			}

			// Calls from other threads are re-queued onto the UI thread rather than run directly.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { CreateFeature(iType); }));

				return;
			}

			// Each guard below returns silently: no GIS licence feature, no model loaded, the
			// model lacking feature 2, a measurement already running, or no layer selected.
			if (!Program.LicenseClient.CheckFeature("AlvoZoNET.FEAT_GIS",
				true
				))
			{
				return;
			}

			if (AlvoZoNET.IsModelLoaded() == 0)
			{
				return;
			}

			if (AlvoZoNET.HasFeature(2) == 0)
			{
				return;
			}

			if (AlvoZoNET.IsMeasuring() > 0)
			{
				return;
			}

			if (_barComboFeaturesLayer.EditValue == null)
			{
				return;
			}

			try
			{
				// While the grid's edit form is open, no new feature is started.
				if (_gvData.IsEditFormVisible)
				{
					return;
				}

				var layerWrapper = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
				// The layer limits which feature types may be drawn on it; a type it does not list
				// is ignored.
				if (!layerWrapper.AllowedFeatureTypes.Contains(iType))
				{
					return;
				}

				// Drawing on a layer hidden in 3D or with hidden geometry first asks the user.
				// Answering Yes makes both visible and pushes the wrapper's properties to
				// AlvoZoNET under its layer index before measuring.
				if (!layerWrapper.Visible3D ||
					!layerWrapper.GeometryVisible)
				{
					var dlgRes = TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strWarning,
						global::AlvoZo.Properties.Resources.strInvisibleLayerMappingWarning, SystemIcons.Warning, MessageBoxButtons.YesNo);

					if (dlgRes == DialogResult.No)
					{
						return;
					}

					layerWrapper.Visible3D = true;
					layerWrapper.GeometryVisible = true;
					VectorLayerTools.UpdateLayerProperties(
						GetFeatureLayerIndex(layerWrapper), CategoryName, layerWrapper);
				}

				// _bActive is set before the measurement starts; the inner catch clears it again
				// so a failed start does not leave the form marked active.
				_bActive = true;
				_bEditing = false;

				try
				{
					ApplyMeasurementCategorySettings();

					// Remembered before StartMeasurement, so RepeatFeature reuses this type even
					// if the start then throws.
					_iLastType = iType;

					// Reads the combo again; this is the same wrapper already checked above.
					var sSelected = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
					// Passes the layer's red, green, blue and alpha values to AlvoZoNET ahead of
					// the measurement.
					AlvoZoNET.SetColor(57, sSelected.ColorRed,
						sSelected.ColorGreen, sSelected.ColorBlue, sSelected.ColorAlpha);

					// Measurement is tagged with the layer's category name; the layer's offset
					// setting is converted to a single-precision float for the call.
					AlvoZoNET.StartMeasurement(iType,
						sSelected.MeasurementCategoryProperties.Name,
						Convert.ToSingle(sSelected.OffsetPointOffset));
				}
				catch (Exception exc)
				{
					_bActive = false;
					_bEditing = false;

					LogManager.GetLogger(GetType()).Error(exc.Message, exc);
					TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, exc);
				}
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, exc);
			}
		}

		/// <summary>
		/// When bState is true, disables every bindable edit-form control except controlSource;
		/// when false, enables them all again. controlSource itself is never changed.
		/// </summary>
		private void UpdateFeatureFormState(Control controlSource,
			Boolean bState,
			EditFormBindableControlsCollection coll)
		{
			foreach (Control ctrl in coll)
			{
				if (ctrl == controlSource)
				{
					continue;
				}

				ctrl.Enabled = !bState;
			}
		}

		/// <summary>
		/// Selects the combo entry at iIndex and shows a notification naming the layer; an index
		/// outside the list, negative ones included, does nothing.
		/// </summary>
		public void SelectLayer(Int32 iIndex)
		{
			if (!IsHandleCreated)
			{
				try
				{
					// Showing and at once hiding the panel inside BeginUpdate and EndUpdate
					// creates the handle without leaving the panel open; the call is then queued
					// to run again.
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					BeginInvoke(new MethodInvoker(delegate { SelectLayer(iIndex); }));
				}
				catch (Exception exc)
				{
					LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				}

				return;
			}

			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { SelectLayer(iIndex); }));

				return;
			}

			try
			{
				if (_rpiComboLayers.Items.Count > iIndex &&
					iIndex >= 0)
				{
					// Reference comparison: choosing the already selected layer returns early, so
					// no notification is shown again.
					if (_barComboFeaturesLayer.EditValue == _rpiComboLayers.Items[iIndex])
					{
						return;
					}

					_barComboFeaturesLayer.EditValue = _rpiComboLayers.Items[iIndex];

					// The notification bar is cleared and then set again as the same instance, now
					// holding text formatted with the layer title.
					CalleToControl.ImmediateNotificationBar = null;
					var wrapper = (VectorDataSettings.LayerWrapper)_rpiComboLayers.Items[iIndex];
					var strNotificationText = String.Format(
						global::AlvoZo.Properties.Resources.strNotificationVectorLayerSelected,
						wrapper.Title);
					_notificationBar.Text = strNotificationText;
					CalleToControl.ImmediateNotificationBar = _notificationBar;
				}
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, exc);
			}
		}

		/// <summary>
		/// Repeats the last feature type tried, or type 8 if none has been tried yet.
		/// </summary>
		public void RepeatFeature()
		{
			CreateFeature(_iLastType);
		}

		/// <summary>
		/// Looks for a layer whose Name equals strContext (case-sensitive) and whose absolute
		/// source equals strDataSource (case-insensitive). It then shows the data tab, selects that
		/// layer, and focuses the row whose id column shows iId. Returns true on the first match
		/// and false if no layer matches or no row is found.
		/// </summary>
		private Boolean FocusFeatureRow(Int32 iId,
			String strContext,
			String strDataSource)
		{
			var bRes = false;

			// A null or empty data source cannot match any layer, so the result is false at once.
			if (String.IsNullOrEmpty(strDataSource))
			{
				return
					bRes;
			}

			try
			{
				var s = (VectorDataSettings)_settings;
				foreach (VectorDataSettings.LayerWrapper vlw in s.Layers)
				{
					if (strContext != vlw.Name ||
						!vlw.SourceAbs.Equals(strDataSource,
						StringComparison.InvariantCultureIgnoreCase))
					{
						continue;
					}

					// The tab and combo are switched before the row search, so they change even if
					// this layer then has no matching row and the loop goes on.
					_ctrlTabs.SelectedTabPage = _tabData;
					if (_barComboFeaturesLayer.EditValue != vlw)
					{
						_barComboFeaturesLayer.EditValue = vlw;
					}

					// Layers without an id attribute fall back to a column named "ID"; a layer
					// whose grid lacks that column is skipped.
					var strIdAttribute = !String.IsNullOrEmpty(vlw.IdAttribute)
						? vlw.IdAttribute
						: "ID";
					if (_gvData.Columns.ColumnByFieldName(strIdAttribute) == null)
					{
						continue;
					}

					var col = _gvData.Columns[strIdAttribute];
					if (col == null)
					{
						continue;
					}

					// Searches from row 0 by display text. For example, iId 42 becomes "42"
					// regardless of culture and is matched against the shown cell text; a negative
					// handle means not found.
					var iRow = _gvData.LocateByDisplayText(0, col, iId.ToString(CultureInfo.InvariantCulture));
					if (iRow < 0)
					{
						continue;
					}

					if (_gvData.FocusedRowHandle != iRow)
					{
						// Brackets the focus change so handlers can spot this programmatic move;
						// an exception between these lines would leave the flag set.
						_bUpdating = true;
						_gvData.FocusedRowHandle = iRow;
						_gvData.MakeRowVisible(iRow);
						_bUpdating = false;
					}

					bRes = true;
					break;
				}
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
			}

			return bRes;
		}
        /// <summary>
        /// Copies one wrapper's style into its map layer pair, then redraws the map even if styling
        /// failed partway.
        /// </summary>
        private void ApplyLayerStyleToMap(VectorDataSettings.LayerWrapper wrapper, Pair<LabelLayer, VectorLayer> p)
        {
            try
            {
                var textLayer = p.V1;
                var vectorLayer = p.V2;

                // Builds a single colour from the wrapper's alpha, red, green and blue; it is
                // applied to lines, points and fills below.
                var color = Color.FromArgb(wrapper.ColorAlpha, wrapper.ColorRed, wrapper.ColorGreen, wrapper.ColorBlue);

                var bls = (BasicLineSymbolizer)vectorLayer.Style.LineSymbolizer;
                bls.Line.Color = color;

                var bUseDefaultPointSymbolizer = true;
                // A raster symbol is used only when PointStyle is 2, a symbol name is set and the
                // file exists under the symbol folder; otherwise the default circle path below
                // runs.
                if (!String.IsNullOrEmpty(wrapper.Symbol) && wrapper.PointStyle == 2)
                {
                    var strSymbolPath = Path.Combine(VectorLayerTools.GetSymbolPath(), wrapper.Symbol);
                    if (File.Exists(strSymbolPath))
                    {
                        try
                        {
                            RasterPointSymbolizer symbol;
                            // An existing raster symbolizer is reused. Any other existing
                            // symbolizer is cast to PathPointSymbolizer, disposed and replaced by
                            // a new raster one.
                            if (vectorLayer.Style.PointSymbolizer != null)
                            {
                                if (vectorLayer.Style.PointSymbolizer is RasterPointSymbolizer)
                                {
                                    symbol = (RasterPointSymbolizer)vectorLayer.Style.PointSymbolizer;
                                }
                                else
                                {
                                    // Alte PointSymbolizer-Instanz korrekt freigeben (verhindert Memory-Leaks/GDI-Fehler)
                                    ((PathPointSymbolizer)vectorLayer.Style.PointSymbolizer).Dispose();
                                    vectorLayer.Style.PointSymbolizer = null;
                                    symbol = new RasterPointSymbolizer();
                                }
                            }
                            else
                            {
                                symbol = new RasterPointSymbolizer();
                            }

                            // The previous bitmap is disposed before a new one is assigned, so
                            // repeated restyling does not stack images.
                            if (symbol.Symbol != null)
                            {
                                symbol.Symbol.Dispose();
                                symbol.Symbol = null;
                            }

                            // The image is loaded from the file and copied into a new Bitmap that
                            // becomes the point symbol.
                            var bitmap = new Bitmap(Image.FromFile(strSymbolPath));
                            symbol.Symbol = bitmap;
                            vectorLayer.Style.PointSymbolizer = symbol;
                            bUseDefaultPointSymbolizer = false;
                        }
                        catch (Exception)
                        {
                            // Loading failures are swallowed apart from a debugger break;
                            // bUseDefaultPointSymbolizer stays true, so the circle path below
                            // takes over.
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                        }
                    }
                }

                // Default point style: an existing raster symbolizer is disposed and replaced with
                // a 10 unit circle with a black 1 unit outline; an existing path symbolizer only
                // has its fill recoloured; with none, a new circle is created.
                if (bUseDefaultPointSymbolizer)
                {
                    PathPointSymbolizer symbol = null;
                    if (vectorLayer.Style.PointSymbolizer != null)
                    {
                        if (vectorLayer.Style.PointSymbolizer is RasterPointSymbolizer)
                        {
                            // Alte PointSymbolizer-Instanz (z.B. Raster) korrekt ersetzen
                            ((RasterPointSymbolizer)vectorLayer.Style.PointSymbolizer).Dispose();
                            vectorLayer.Style.PointSymbolizer = null;

                            symbol = PathPointSymbolizer.CreateCircle(new Pen(Color.Black, 1F),
                                new SolidBrush(color), 10F);
                        }
                        else
                        {
                            symbol = (PathPointSymbolizer)vectorLayer.Style.PointSymbolizer;
                            ((SolidBrush)symbol.Fill).Color = color;
                        }
                    }
                    else
                    {
                        symbol = PathPointSymbolizer.CreateCircle(new Pen(Color.Black, 1F),
                            new SolidBrush(color), 10F);
                    }

                    vectorLayer.Style.PointSymbolizer = symbol;
                }


                // Line, point and fill brushes are recoloured in place; the point colour and fill
                // are assumed to be SolidBrush instances.
                vectorLayer.Style.Line.Color = color;
                ((SolidBrush)vectorLayer.Style.PointColor).Color = color;
                ((SolidBrush)vectorLayer.Style.Fill).Color = color;

                vectorLayer.MeterScaleHint = wrapper.MapScale;
                // The vector layer shows only when the wrapper is visible both in 3D and in 2D.
                // Labels additionally need LabelsVisible2D and a non-empty label attribute.
                vectorLayer.Enabled = wrapper.Visible3D && wrapper.Visible2D;
                vectorLayer.MinVisible = wrapper.MinVisible;
                vectorLayer.MaxVisible = wrapper.MaxVisible;

                textLayer.Enabled = wrapper.Visible3D && wrapper.Visible2D && wrapper.LabelsVisible2D &&
                                    !String.IsNullOrEmpty(wrapper.LabelAttribute);
                textLayer.LabelFilter =
                    SharpMap.Rendering.LabelCollisionDetection.SimpleCollisionDetection;
                textLayer.LabelColumn = wrapper.LabelAttribute;
                textLayer.MinVisible = wrapper.MinVisible;
                textLayer.MaxVisible = wrapper.MaxVisible;

                // Map layer names carry the panel caption. For example, title "Roads" in a panel
                // captioned "Vector data" gives "Roads (Vector data)", and the label layer adds
                // the localized labels word after the caption.
                textLayer.LayerName = wrapper.Title + " (" + DockPanel.Text + ", " +
                                      global::AlvoZo.Properties.Resources.strLabels + ")";
                vectorLayer.LayerName = wrapper.Title + " (" + DockPanel.Text + ")";
            }
            catch (Exception exc)
            {
                CoreTools.Handle(exc, this);
            }

            // Runs after the try block, so the map is redrawn even after a styling error; it is
            // skipped when no map form was given.
            _formMap?.UpdateMap();
        }

		/// <summary>
		/// Returns name and value pairs for the feature with id strId on the layer at iLayerIndex.
		/// Type 0 layers query their database connection, type 1 layers ask AlvoZoNET, and any
		/// other type yields an empty list.
		/// </summary>
		public IList<Pair<String, Object>> GetFeatureAttributes(String strId,
			Int32 iLayerIndex)
		{
			IList<Pair<String, Object>> listAttributes =
				new List<Pair<String, Object>>();

			try
			{
				var s = (VectorDataSettings)_settings;
				// An index outside the settings' layer list throws; the catch below logs it and
				// the empty list is returned.
				var wrapper = s.Layers[iLayerIndex];
				switch (wrapper.Type)
				{
					case 0:
						{
							using (var cmd =
								_dicDbConnections[wrapper].CreateCommand())
							{
								// The table and id column names are joined straight into the SQL
								// text; only the id value goes through a parameter, with a null id
								// sent as DBNull.
								cmd.CommandText = @"SELECT * FROM " +
									wrapper.Name + " WHERE " + wrapper.IdAttribute +
									"=@id";

								var paramId = cmd.CreateParameter();
								paramId.ParameterName = "@id";
								paramId.Value = (Object)strId ?? DBNull.Value;
								cmd.Parameters.Add(paramId);

								using (DbDataReader dr =
									cmd.ExecuteReader())
								{
									// Columns of every matching row are appended in order.
									// Geometry columns, found by their lower-cased type name, are
									// skipped, and values keep the provider's own types.
									while (dr.Read())
									{
										for (var i = 0; i < dr.FieldCount;
											 i++)
										{
											var sType =
												dr.GetDataTypeName(i).ToLower();
											if (sType ==
												"geometry")
											{
												continue;
											}

											listAttributes.Add(
												new Pair<String, Object>(
													dr.GetName(i),
													dr.GetValue(i)));
										}
									}
								}
							}
						}
						break;

					case 1:
						{
							// A positive return means the request succeeded. The attributes are
							// then read by index into buffers of 128 characters for names and 2048
							// for values, and only entries whose read returns positive are kept,
							// as strings.
							if (AlvoZoNET.RequestFeatureAttributes(iLayerIndex,
								CategoryName, strId) > 0)
							{
								var iCount =
									AlvoZoNET.
										GetRequestedFeatureAttributeCount(
											);
								for (var i = 0; i < iCount; i++)
								{
									var sbName =
										new StringBuilder(
											128);
									var sbValue =
										new StringBuilder(
											2048);
									if (AlvoZoNET.
										GetRequestedFeatureAttributeNameValue(i, sbName, sbValue) > 0)
									{
										listAttributes.Add(new Pair<String, Object>(sbName.ToString(), sbValue.ToString()));
									}
								}
							}
						}
						break;
				}
			}
			catch (Exception exc)
			{
				// On any failure the error is logged and shown, and the list is still returned
				// with whatever attributes were read before the failure.
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, exc);
			}

			return
				listAttributes;
		}
	}
}
