/*
 * Lets the user pick a filter region on a map and exposes it through Region in the model SRID; a
 * null Region means no region. On Load the map is rebuilt in SRID 3857, with an OpenStreetMap tile
 * background only when internet is available. The region and model outlines are drawn as the
 * variable layers "FilterRegion" and "ModelRegion", each reprojected from its own SRID to the map
 * SRID. Drawing, importing or removing a region replaces _geomFilterBounds and then calls
 * UpdateFilterGeometry to redraw it, and Apply closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BruTile.Cache;
using BruTile.Predefined;
using BruTile.Web;
using AlvoZo.PANOProcess.Utils;
using Shared.Geo.Common;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using SharpMap.Rendering.Decoration.ScaleBar;
using SharpMap.Forms;
using GeoAPI.Geometries;


namespace AlvoZo.PANOProcess.UI.User
{
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class ImportRegionForm : TemplateDialogForm
	{
		#region Private Fields

		#region Map handling 

		/// <summary>
		/// Stays -1 until InitializeMap sets it to 3857 and goes back to -1 if map setup fails;
		/// UpdateModelGeometry draws nothing while it is not positive.
		/// </summary>
		private          int       _iSridMap;
		private readonly int       _iSridModel;
		private readonly bool      _bInternetAvailable;
		/// <summary>
		/// Both the draw and import handlers store the new region tagged with _iSridModel; null
		/// means no region is selected.
		/// </summary>
		private          IGeometry _geomFilterBounds;
		private readonly IGeometry _geomModelBounds;

		#endregion

		#region GUI controls

		private System.ComponentModel.IContainer                components = null;
		private SharpMap.Forms.MapBox                      _mapBox;
		private DevExpress.XtraEditors.SimpleButton        _btnApply;
		private DevExpress.XtraBars.BarManager             _mgrBar;
		private DevExpress.XtraBars.BarDockControl         barDockControlTop;
		private DevExpress.XtraBars.BarDockControl         barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl         barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl         barDockControlRight;
		private DevExpress.XtraBars.Bar                    _barMap;
		private DevExpress.XtraBars.BarButtonItem          _barBtnPan;
		private DevExpress.XtraBars.BarButtonItem          _barBtnDrawRegion;
		private DevExpress.XtraBars.BarButtonItem          _barBtnImportRegion;
		private DevExpress.XtraBars.BarButtonItem          _barBtnSearchAddress;
		private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
		private DevExpress.XtraBars.BarButtonItem _barBtnRemoveRegion;

		#endregion

		#endregion


		#region Internal Properties

		/// <summary>
		/// Joins two uppercase hex digits per channel and drops alpha, e.g. R=255, G=10, B=171
		/// gives "FF0AAB".
		/// </summary>
		public static string ColorToHex(Color color)
		{
			var res = color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
			return res;
		}

		public IGeometry Region => _geomFilterBounds;

		#endregion


		#region Constructors/Destructors

		/// <summary>
		/// The map is not built here; the Load event calls InitializeMap once the controls exist.
		/// </summary>
		public ImportRegionForm(int iSridModel, bool bInternetAvailable, IGeometry geomRegion, IGeometry geomModel)
		{
			_iSridMap           = -1;

			InitializeComponent();

			_iSridModel         = iSridModel;
			_geomFilterBounds   = geomRegion;
			_geomModelBounds    = geomModel;
			_bInternetAvailable = bInternetAvailable;
		}

		#endregion


		#region Private functions

		/// <summary>
		/// Removes any existing "FilterRegion" layer first, so repeated calls never stack layers.
		/// When the region is null, the return value is the removed layer, or null if there was
		/// none. Exceptions are swallowed, and the method then returns whatever layerCrop held at
		/// that moment.
		/// </summary>
		private ILayer UpdateFilterGeometry()
		{
			ILayer layerCrop = null;
			try
			{
				layerCrop = ((LayerCollection)_mapBox.Map.VariableLayers)["FilterRegion"];
				if (layerCrop != null)
					_mapBox.Map.VariableLayers.Remove(layerCrop);

				if (_geomFilterBounds != null)
				{
					// The forward and reverse transformations receive GetMapCenterPoint as a
					// delegate rather than a fixed point, so they can read the map center as it is
					// when they run.
					layerCrop = new VectorLayer("FilterRegion");
					((VectorLayer)layerCrop).DataSource         = new GeometryProvider(_geomFilterBounds);
					((VectorLayer)layerCrop).Style.EnableOutline = true;
					((VectorLayer)layerCrop).Style.Fill          = new System.Drawing.SolidBrush(Color.FromArgb(180, Color.Red));

					((VectorLayer)layerCrop).CoordinateTransformation        = CoordinateTransformationService.GetTransformation(_geomFilterBounds.SRID, _iSridMap, () => GetMapCenterPoint());
					((VectorLayer)layerCrop).ReverseCoordinateTransformation = CoordinateTransformationService.GetTransformation( _iSridMap, _geomFilterBounds.SRID, () => GetMapCenterPoint());

					_mapBox.Map.VariableLayers.Add(layerCrop);
				}
				
				VariableLayerCollection.TouchTimer();
			}
			catch (Exception)
			{
				if (System.Diagnostics.Debugger.IsAttached)
					System.Diagnostics.Debugger.Break();
			}

			return layerCrop;
		}

		private ILayer UpdateModelGeometry()
		{
			ILayer layerModel = null;
			try
			{
				layerModel = ((LayerCollection)_mapBox.Map.VariableLayers)["ModelRegion"];
				if (layerModel != null)
					_mapBox.Map.VariableLayers.Remove(layerModel);

				// The model outline needs a known map SRID to reproject into, so nothing is drawn
				// while _iSridMap is still -1.
				if (_geomModelBounds != null && _iSridMap > 0)
				{
					layerModel = new VectorLayer("ModelRegion");
					((VectorLayer)layerModel).DataSource         = new GeometryProvider(_geomModelBounds);
					((VectorLayer)layerModel).Style.EnableOutline = true;
					((VectorLayer)layerModel).Style.Fill          = new System.Drawing.SolidBrush(Color.FromArgb(120, Color.White));

					((VectorLayer)layerModel).CoordinateTransformation        = CoordinateTransformationService.GetTransformation(_geomModelBounds.SRID, _iSridMap, () => GetMapCenterPoint());
					((VectorLayer)layerModel).ReverseCoordinateTransformation = CoordinateTransformationService.GetTransformation( _iSridMap, _geomModelBounds.SRID, () => GetMapCenterPoint());

					_mapBox.Map.VariableLayers.Add(layerModel);
				}
				
				VariableLayerCollection.TouchTimer();
			}
			catch (Exception)
			{
				if (System.Diagnostics.Debugger.IsAttached)
					System.Diagnostics.Debugger.Break();
			}

			return layerModel;
		}

		private IPoint GetMapCenterPoint()
		{
			// The point is tagged with _iSridMap so the transformation service can tell which SRID
			// the center is in.
			var center  = new NetTopologySuite.Geometries.Point(_mapBox.Map.Center);
			center.SRID = _iSridMap;
			return center;
		}

		private void InitializeMap()
		{
			// Clears every layer and decoration first, so calling this again does not duplicate
			// the background, scale bar or outlines.
			ResetMap();
			try
			{
				try
				{
					// Set before the tile setup and set again in its catch, so a failing tile
					// source leaves a usable 3857 map with no background.
					_iSridMap = 3857;
					if (_bInternetAvailable)
					{
						// Only the proxy of this request is used, and its credentials are passed
						// only when a proxy exists.
						var request = ProxySettings.GetInstance().GetWebRequest("http://tile.openstreetmap.org/");
						var source  = KnownTileSource.OpenStreetMap;
						// Tiles are cached on disk under the map cache path joined with the tile
						// source's string form.
						var fileCache = new FileCache(
						                              PathHelper.MapCachePath + source,
						                              "20.08:(c) OpenStreetMap contributors, CC-BY-SA");
						var osmRequest = new OsmRequest(source);
						var osm = new OsmTileSource(osmRequest, 
						                            fileCache, 
						                            null,
						                            request.Proxy,
						                            (request.Proxy != null) ? request.Proxy.Credentials : null);
						var tileLayBackground = new TileLayer(osm, "OSM");
						_mapBox.Map.BackgroundLayer.Add(tileLayBackground);
					}
				}
				catch (Exception ex)
				{
					log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
					if (System.Diagnostics.Debugger.IsAttached)
						System.Diagnostics.Debugger.Break();

					_iSridMap = 3857;
				}

				// Removes the placeholder image that ResetMap installs.
				_mapBox.BackgroundImage       = null;
				_barBtnDrawRegion.Down        = false;

				_mapBox.Map.Decorations.Add(new ScaleBar());
				_mapBox.MapQueryMode          = SharpMap.Forms.MapBox.MapQueryType.VisibleLayers;
				_mapBox.ShowProgressUpdate    = true;
				
				// A fixed starting view in map units, which the zoom below replaces when a region
				// or model bounds exist.
				_mapBox.Map.Center            = new Coordinate(1419574.25133682, 7278251.50870383);
				_mapBox.Map.Zoom              = 5434752.54177920;

				// An existing filter region wins, so the model outline is drawn at load only when
				// no region was passed in.
				if (_geomFilterBounds != null)
				{
					var layerCrop = UpdateFilterGeometry();
					if (layerCrop != null)
						_mapBox.Map.ZoomToBox(layerCrop.Envelope);
				}
				else if (_geomModelBounds != null)
				{
					var layerModel = UpdateModelGeometry();
					if (layerModel != null)
						_mapBox.Map.ZoomToBox(layerModel.Envelope);
				}

				_mapBox.Refresh();
			}
			catch (Exception ex)
			{
				// A map that failed to build is disabled, and the SRID is marked unknown so the
				// model layer stays hidden.
				_iSridMap          = -1;
				_mapBox.Enabled    = false;

				log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Shows imgForbidden48 and turns off progress updates until InitializeMap succeeds.
		/// </summary>
		private void ResetMap()
		{
			_mapBox.Map.Decorations.Clear();
			_mapBox.Map.BackgroundLayer.Clear();
			_mapBox.Map.Layers.Clear();
			_mapBox.Map.VariableLayers.Clear();

			_mapBox.BackgroundImage    = Properties.Resources.imgForbidden48;
			_mapBox.ShowProgressUpdate = false;
			
			_mapBox.Refresh();
			_mapBox.Invalidate();
		}

		#region Control events

		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				InitializeMap();
			}
			catch (Exception ex)
			{
				log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnApplyBtnClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void OnRemoveRegionBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Clearing the field also changes what Region returns once the dialog is applied.
			_geomFilterBounds = null;
			UpdateFilterGeometry();
		}

		private void OnDrawRegionBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.CropImageTool;
		}

		private void OnPanBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.Pan;
		}

		private void OnImportRegionBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var dlg = new ShapeImportForm();
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Each vertex of the imported region goes through TransformToMap of a converter
				// built from the model SRID and the dialog's projection. The result is tagged with
				// the model SRID.
				var converter = new CoordinateConverter(_iSridModel, dlg.Projection);
				var boundary  = new System.Collections.Generic.List<Coordinate>();
				foreach (var coord in dlg.Region.Coordinates)
				{
					var point = converter.TransformToMap(coord.X, coord.Y, 0.0);
					boundary.Add(new Coordinate(point[0], point[1]));
				}

				// The ring keeps the source vertex order, so whether it closes depends on the
				// imported region's coordinates.
				_geomFilterBounds      = new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(boundary.ToArray()));
				_geomFilterBounds.SRID = _iSridModel;

				UpdateFilterGeometry();
			}
		}

		private void OnAddressSearchBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var dlgAddr = new AddressSearchForm();
			if (dlgAddr.ShowDialog(this) == DialogResult.OK)
			{
				// The transformation from the map SRID to 4326 is inverted to take the address
				// into map coordinates, with Target.Y passed as the first ordinate and Target.X as
				// the second.
				var transWeb = CoordinateTransformationService.GetTransformation(_iSridMap, 4326);
				var target   = transWeb.GetInverse().Transform(Convert.ToDouble(dlgAddr.Target.Y), Convert.ToDouble(dlgAddr.Target.X), 0.0);

				_mapBox.Map.Center = target.Coordinate;
				// Zoom is a width in map units, so the view becomes 1200 units wide around the
				// address.
				_mapBox.Map.Zoom   = 1200;

				_mapBox.Refresh();
			}
		}

		private void OnMapActiveToolChanged(SharpMap.Forms.MapBox.Tools tool)
		{
			// Keeps the two check buttons matched with the map's tool. Entering the crop tool
			// hides the drawn region so a new one can be drawn, but _geomFilterBounds keeps its
			// value until GeometryDefined fires.
			_barBtnDrawRegion.Down = _mapBox.ActiveTool == SharpMap.Forms.MapBox.Tools.CropImageTool;
			_barBtnPan.Down        = _mapBox.ActiveTool == SharpMap.Forms.MapBox.Tools.Pan;
			if (tool == SharpMap.Forms.MapBox.Tools.CropImageTool)
			{
				ILayer cropRect = ((LayerCollection)_mapBox.Map.VariableLayers)["FilterRegion"];
				if (cropRect != null)
					_mapBox.Map.VariableLayers.Remove(cropRect);

				VariableLayerCollection.TouchTimer();
			}
		}

		private void OnMapGeometryDefined(IGeometry geometry)
		{
			// The drawn geometry arrives in map coordinates and each vertex is converted to the
			// model SRID with TransformToModel.
			var converter = new CoordinateConverter(_iSridMap, _iSridModel);
			var boundary  = new System.Collections.Generic.List<Coordinate>();
			foreach (var coord in geometry.Coordinates)
			{
				var point = converter.TransformToModel(coord.X, coord.Y);
				boundary.Add(new Coordinate(point[0], point[1]));
			}

			_geomFilterBounds      = new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(boundary.ToArray()));
			_geomFilterBounds.SRID = _iSridModel;

			UpdateFilterGeometry();
		}

		#endregion


		#region IDisposable

		protected override void Dispose(bool disposing)
		{
			// Releases the designer container's components before the base form disposes its
			// controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer integrated code

		/// <summary>
		/// Builds the controls and wires the Load event and the map and toolbar events to the
		/// handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportRegionForm));
			this._mapBox = new SharpMap.Forms.MapBox();
			this._btnApply = new DevExpress.XtraEditors.SimpleButton();
			this._mgrBar = new DevExpress.XtraBars.BarManager();
			this._barMap = new DevExpress.XtraBars.Bar();
			this._barBtnPan = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnDrawRegion = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRemoveRegion = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnImportRegion = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnSearchAddress = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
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
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _mapBox
			// 
			this._mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.Pan;
			resources.ApplyResources(this._mapBox, "_mapBox");
			this._mapBox.BackColor = System.Drawing.Color.White;
			this._mapBox.BackgroundImage = global::AlvoZo.PANOProcess.Properties.Resources.imgForbidden48;
			this._mapBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this._mapBox.CustomTool = null;
			this._mapBox.FineZoomFactor = 10D;
			this._mapBox.MapQueryMode = SharpMap.Forms.MapBox.MapQueryType.VisibleLayers;
			this._mapBox.Name = "_mapBox";
			this._mapBox.PanOnClick = false;
			this._mapBox.PreviewMode = SharpMap.Forms.MapBox.PreviewModes.Fast;
			this._mapBox.QueryGrowFactor = 5F;
			this._mapBox.QueryLayerIndex = 0;
			this._mapBox.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this._mapBox.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this._hlpProvider.SetShowHelp(this._mapBox, ((bool)(resources.GetObject("_mapBox.ShowHelp"))));
			this._mapBox.ShowProgressUpdate = false;
			this._mapBox.WheelZoomMagnitude = 2D;
			this._mapBox.ActiveToolChanged += new SharpMap.Forms.MapBox.ActiveToolChangedHandler(this.OnMapActiveToolChanged);
			this._mapBox.GeometryDefined += new SharpMap.Forms.MapBox.GeometryDefinedHandler(this.OnMapGeometryDefined);
			// 
			// _btnApply
			// 
			resources.ApplyResources(this._btnApply, "_btnApply");
			this._btnApply.Name = "_btnApply";
			this._hlpProvider.SetShowHelp(this._btnApply, ((bool)(resources.GetObject("_btnApply.ShowHelp"))));
			this._btnApply.Click += new System.EventHandler(this.OnApplyBtnClick);
			// 
			// _mgrBar
			// 
			this._mgrBar.AllowCustomization = false;
			this._mgrBar.AllowQuickCustomization = false;
			this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barMap});
			this._mgrBar.DockControls.Add(this.barDockControlTop);
			this._mgrBar.DockControls.Add(this.barDockControlBottom);
			this._mgrBar.DockControls.Add(this.barDockControlLeft);
			this._mgrBar.DockControls.Add(this.barDockControlRight);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl2);
			this._mgrBar.Form = this;
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnPan,
            this._barBtnDrawRegion,
            this._barBtnImportRegion,
            this._barBtnSearchAddress,
			this._barBtnRemoveRegion});
			this._mgrBar.MaxItemId = 6;
			// 
			// _barMap
			// 
			this._barMap.BarName = "Map";
			this._barMap.DockCol = 0;
			this._barMap.DockRow = 0;
			this._barMap.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barMap.FloatLocation = new System.Drawing.Point(91, 258);
			this._barMap.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPan),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnDrawRegion, true),
			new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveRegion),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportRegion),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSearchAddress, true)});
			this._barMap.OptionsBar.AllowQuickCustomization = false;
			this._barMap.OptionsBar.DisableClose = true;
			this._barMap.OptionsBar.DisableCustomization = true;
			this._barMap.OptionsBar.DrawBorder = false;
			this._barMap.OptionsBar.DrawDragBorder = false;
			this._barMap.OptionsBar.UseWholeRow = true;
			this._barMap.StandaloneBarDockControl = this.standaloneBarDockControl2;
			resources.ApplyResources(this._barMap, "_barMap");
			// 
			// _barBtnPan
			// 
			this._barBtnPan.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this._barBtnPan, "_barBtnPan");
			this._barBtnPan.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgMovement16;
			this._barBtnPan.Id = 0;
			this._barBtnPan.Name = "_barBtnPan";
			this._barBtnPan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPanBtnClick);
			// 
			// _barBtnDrawRegion
			// 
			this._barBtnDrawRegion.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this._barBtnDrawRegion, "_barBtnDrawRegion");
			this._barBtnDrawRegion.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgMeasurementArea16;
			this._barBtnDrawRegion.Id = 2;
			this._barBtnDrawRegion.Name = "_barBtnDrawRegion";
			this._barBtnDrawRegion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDrawRegionBtnClick);
			// 
			// _barBtnRemoveRegion
			// 
			resources.ApplyResources(this._barBtnRemoveRegion, "_barBtnRemoveRegion");
			this._barBtnRemoveRegion.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgNavigateMinus16;
			this._barBtnRemoveRegion.Id = 5;
			this._barBtnRemoveRegion.Name = "_barBtnRemoveRegion";
			this._barBtnRemoveRegion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveRegionBtnClick);
			// 
			// _barBtnImportRegion
			//
			resources.ApplyResources(this._barBtnImportRegion, "_barBtnImportRegion");
			this._barBtnImportRegion.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgRegionImport16;
			this._barBtnImportRegion.Id = 3;
			this._barBtnImportRegion.Name = "_barBtnImportRegion";
			this._barBtnImportRegion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportRegionBtnClick);
			// 
			// _barBtnSearchAddress
			// 
			resources.ApplyResources(this._barBtnSearchAddress, "_barBtnSearchAddress");
			this._barBtnSearchAddress.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgAddress16;
			this._barBtnSearchAddress.Id = 4;
			this._barBtnSearchAddress.Name = "_barBtnSearchAddress";
			this._barBtnSearchAddress.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddressSearchBtnClick);
			// 
			// standaloneBarDockControl2
			// 
			resources.ApplyResources(this.standaloneBarDockControl2, "standaloneBarDockControl2");
			this.standaloneBarDockControl2.CausesValidation = false;
			this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl2, ((bool)(resources.GetObject("standaloneBarDockControl2.ShowHelp"))));
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this._hlpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this._hlpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this._hlpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this._hlpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// ImportRegionForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.standaloneBarDockControl2);
			this.Controls.Add(this._btnApply);
			this.Controls.Add(this._mapBox);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "ImportRegionForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this._mapBox, 0);
			this.Controls.SetChildIndex(this._btnApply, 0);
			this.Controls.SetChildIndex(this.standaloneBarDockControl2, 0);
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
		#endregion

	}
}
