/*
 * Hosts a SharpMap map box inside a dockable tool panel, keeps references to the other tools
 * registered with it, and builds vector layers from in-memory providers, WFS services or
 * SpatiaLite tables, each added to the map together with a matching label layer. Layers can only
 * be created once both the model and map SRIDs are set (neither is -1). Each new pair gets
 * model-to-map transformations and a default yellow style, and is then either added and re-sorted
 * by the order in MapSettings.Layers or queued while the map is busy. A single-entry selection
 * dictionary feeds a selection layer that is marked dirty on every change. UpdateMap moves to the
 * UI thread and forces a redraw, and IsMapReady gates selection changes and the Map copy.
 */
namespace AlvoZo.UI.Tools.Map
{
  using DevExpress.XtraBars;
  using DevExpress.XtraBars.Docking;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraGrid;
  using GeoAPI.Geometries;
  using global::AlvoZo.Properties;
  using global::AlvoZo.UI.Tools.Measurement;
  using global::AlvoZo.UI.Tools.ModelExplorer;
  using global::AlvoZo.UI.Tools.OrthoRaster;
  using global::AlvoZo.UI.Tools.Profiles;
  using global::AlvoZo.UI.Tools.Regions;
  using global::AlvoZo.UI.Tools.RoadCondition;
  using global::AlvoZo.UI.Tools.VectorData;
  using global::AlvoZo.Utils;
  using global::AlvoZo.XML.Interfaces;
  using global::AlvoZo.XML.Tools;
  using global::Shared.Core.Common;
  using global::Shared.Geo.Common;
  using global::Shared.ProxyClient.XML;
  using log4net;
  using Microsoft.Data.Sqlite;
  using SharpMap;
  using SharpMap.Data.Providers;
  using SharpMap.Layers;
  using SharpMap.Rendering;
  using SharpMap.Rendering.Symbolizer;
  using SharpMap.Rendering.Thematics;
  using SharpMap.Styles;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Text;
  using System.Linq;
  using System.Net;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using Map = SharpMap.Map;

  /// <summary>
  ///   Template control.
  /// </summary>
  public partial class MapForm : TemplateToolControl
  {
    #region Delegates

    internal event EventHandler MapReady;

    internal event EventHandler MapUpdateStarted;

    #endregion

    #region Fields

    /// <summary>
    ///   Gets or sets the SRID (EPSG reference) of the map.
    /// </summary>
    private int _iSridMap;

    /// <summary>
    ///   Gets or sets the SRID (EPSG reference) of the model.
    /// </summary>
    private int _iSridModel;
    private CoordinateTransformation _converterMapToModel;
    /// <summary>
    /// Returned as-is by GetCurrentPositionPoint, so it is null until something assigns it.
    /// </summary>
    private IPoint _ptCameraPosition;
    private VectorStyle _styleCamera;

    /// <summary>
    /// Lock glyph item that the constructor creates and appends to the status bar; readonly, so the
    /// same instance stays there for the form's lifetime.
    /// </summary>
    private readonly BarStaticItem _barItemMap;

    // Cache mouse movement
    private Point _ptLastMouseMove;

    private MapLegendForm _formLegend;

    private VectorDataForm _formVector;

    private RoadConditionForm _controlRoadCondition;

    private RegionsForm _formRegions;

    private OrthoRasterForm _formRaster;

    private ProfilesForm _formProfiles;

    private MeasurementForm _formMeasurements;

    private ModelExplorerForm _formExplorer;

    // update 2d map
    private bool _bMapDirty;
    /// <summary>
    /// While set, UpdateMap skips the redraw and InitializeVectorLayer queues new layers in
    /// _listLayers2Add instead of adding them to the map.
    /// </summary>
    private bool _bMapBusy;
    private double _dLastMapZoom;

    // definition mode
    private GeometryDefinitionMode _definitionMode;

    // selection layer
    private VectorLayer _layerPanoramaMarkers;
    /// <summary>
    /// Its DataSource is cast to OptimizedHashedGeometryProvider&lt;IGeometry&gt; and marked dirty
    /// whenever _dicSelection changes.
    /// </summary>
    private VectorLayer _layerSelection;
    /// <summary>
    /// Maps a selection id to its rectangular outline polygon; AddSelection clears it first, so it
    /// holds exactly one entry after that call.
    /// </summary>
    private Dictionary<string, IGeometry> _dicSelection;

    // adding layers
    private readonly List<Layer> _listLayers2Add;

    private IContainer components;
    private ToolTip _ttFeatures;
    private StandaloneBarDockControl standaloneBarDockControl2;
    private StandaloneBarDockControl standaloneBarDockControl1;
    private Bar _barSource;
    private BarStaticItem _barLblSource;
    private BarEditItem _barComboSource;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
    private BarButtonItem _barBtnConfigureMap;
    private Bar _barControls;
    private BarButtonItem _barBtnAutoCenter;
    private BarButtonItem _barBtnSymbol;
    private BarButtonItem _barBtnMarkers;
    private BarButtonItem _barBtnLegend;
    private BarButtonItem _barBtnSaveView;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    private PopupMenu _pmItems;
    private BarButtonItem _barBtnSaveRegion;
    private BarButtonItem _barBtnSaveFixedSizeRegion;
    private BarButtonItem _barBtnNewMeasurement;
    private SharpMap.Forms.MapBox _mapBox;
    private ToolStripPanel BottomToolStripPanel;
    private ToolStripPanel TopToolStripPanel;
    private ToolStripPanel RightToolStripPanel;
    private ToolStripPanel LeftToolStripPanel;
    private ToolStripContentPanel ContentPanel;
    private PopupMenu _pmSymbols;
    private BarButtonItem _barBtnSymbolNone;
    private BarButtonItem _barBtnSymbolPoint;
    private BarButtonItem _barBtnSymbolFrustum;
    private BarButtonItem _barBtnPan;
    private BarButtonItem _barBtnLayerOrder;
    private Bar bar1;
    private BarStaticItem barStaticItem1;
    private BarEditItem _barTextResolution;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
    private PopupMenu _pmMeasurements;
    private BarButtonItem _barBtnMeasurementPoint;
    private BarButtonItem _barBtnMeasurementPath;
    private BarButtonItem _barBtnMeasurementOrthogonalDistance;
    private BarButtonItem _barBtnMeasurementArea;
    private BarButtonItem _barBtnNewRegion;
    private BarButtonItem _barBtnNewFeature;
    private BarButtonItem _barBtnFeaturePoint;
    private PopupMenu _pmFeatures;
    private BarButtonItem _barBtnFeaturePath;
    private BarButtonItem _barBtnFeatureArea;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="MapForm" /> class.
    /// </summary>
    public MapForm()
    {
      // -1 means not initialized: until both SRIDs are set, the Create*Layer methods return null,
      // UnregisterVectorLayer returns false and UpdateMap does not redraw.
      _iSridMap = -1;
      _iSridModel = -1;

      InitializeComponent();

      // Every later cast of _settings to MapSettings in this class depends on this assignment.
      _settings = new MapSettings(GetType().FullName);

      // While false, the Map property returns null and AddSelection and RemoveSelection return
      // without doing anything.
      IsMapReady = false;
      _listLayers2Add = new List<Layer>();

      // lock item in status bar
      _barItemMap = new BarStaticItem
      {
        Glyph = Resources.imgLock16,
        Hint = Resources.strFeatureLocked,
        PaintStyle = BarItemPaintStyle.CaptionGlyph,
        Border = BorderStyles.NoBorder
      };
      // Appended after InitializeComponent so that _barStatus already exists.
      _barStatus.ItemLinks.Add(_barItemMap);
    }

    #endregion

    #region Properties

    /// <summary>
    ///   Gets a value indicating whether the map has been initialized.
    /// </summary>
    internal bool IsMapReady
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set;
    }

    /// <summary>
    ///   The camera's position on the map, for the selection layer's transformation.
    /// </summary>
    private IPoint GetCurrentPositionPoint()
    {
      return _ptCameraPosition;
    }

    /// <summary>
    ///   Gets a copy of the current map, or null if the map is not ready.
    /// </summary>
    internal Map Map
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (!IsMapReady)
        {
          return null;
        }

        // Callers get a clone rather than the map box's own map, and DisposeLayersOnDispose makes
        // disposing that clone dispose its layers too, so the caller is responsible for disposing
        // it.
        var map = _mapBox.Map.Clone();
        map.DisposeLayersOnDispose = true;
        return map;
      }
    }

    #endregion

    #region Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static VectorLayer OpenSpatialiteLayer(string strFilename, string strTable, string strTool)
    {
      // A filename that starts with a slash gets one more slash in front, so "/data/a.sqlite3"
      // becomes "//data/a.sqlite3" before it is used as the SQLite data source.
      if (strFilename.StartsWith(@"/"))
      {
        strFilename = @"/" + strFilename;
      }

      var strUri = strFilename;
      SqliteConnectionStringBuilder builder = new()
      {
        DataSource = strUri
      };
      var strConnection = builder.ConnectionString;

      // Table names are matched without regard to case. The first match returns a layer whose data
      // source is already open and whose name is "table (tool)", for example "Roads (Import)". If
      // no table matches, the method returns null.
      foreach (var info in SpatiaLite.GetSpatialTables(() => new SqliteConnection(strConnection)))
      {
        if (strTable.Equals(info.Table, StringComparison.InvariantCultureIgnoreCase))
        {
          VectorLayer layer = new(string.Format(@"{0} ({1})", info.Table, strTool), info);
          layer.DataSource.Open();

          return layer;
        }
      }

      return null;
    }

    /// <summary>
    ///   Registers the tool used for panoramas.
    /// </summary>
    /// <param name="formExplorer"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterModelExplorerTool(ModelExplorerForm formExplorer)
    {
      // This form is passed to PanoramaMarkerTheme when a RecordingPoints layer is created, so
      // register it before CreateDatabaseLayer. Each Register call replaces the reference stored
      // by an earlier call.
      _formExplorer = formExplorer;
    }

    /// <summary>
    ///   Registers the tool used for measurement.
    /// </summary>
    /// <param name="formMeasurements"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterMeasurementTool(MeasurementForm formMeasurements)
    {
      _formMeasurements = formMeasurements;
    }

    /// <summary>
    ///   Registers the tool used for vector data.
    /// </summary>
    /// <param name="formVector"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterVectorDataTool(VectorDataForm formVector)
    {
      _formVector = formVector;
    }

    /// <summary>
    ///   Registers the tool used for regions.
    /// </summary>
    /// <param name="formRegions"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterRegionTool(RegionsForm formRegions)
    {
      _formRegions = formRegions;
    }

    /// <summary>
    ///   Registers the tool used for orthorectification.
    /// </summary>
    /// <param name="formRaster"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterRasterTool(OrthoRasterForm formRaster)
    {
      _formRaster = formRaster;
    }

    /// <summary>
    ///   Registers the tool used for profiles.
    /// </summary>
    /// <param name="formProfiles"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterProfilesTool(ProfilesForm formProfiles)
    {
      _formProfiles = formProfiles;
    }

    /// <summary>
    ///   Registers the tool used for road conditions.
    /// </summary>
    /// <param name="formRoadCondition"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterRoadConditionTool(RoadConditionForm formRoadCondition)
    {
      _controlRoadCondition = formRoadCondition;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ForceInitialize()
    {
      // Acts only before the window handle exists. It shows the dock panel and hides it again at
      // once, batched between BeginUpdate and EndUpdate, so the panel goes through a first show
      // but stays hidden. Errors are logged and not rethrown.
      if (!IsHandleCreated)
      {
        try
        {
          // make will auto hide
          DockPanel.DockManager.BeginUpdate();
          DockPanel.Show();
          DockPanel.HideImmediately();
          DockPanel.DockManager.EndUpdate();
        }
        catch (Exception ex)
        {
          var log = LogManager.GetLogger(GetType());
          log.Error(ex.Message, ex);
        }
      }
    }

    /// <summary>
    ///   Forces the map to be updated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateMap()
    {
      // already dirty
      if (_bMapDirty)
      {
        // Repeated requests coalesce: once _bMapDirty is set, calls return here until the flag is
        // cleared again.
        return;
      }

      // need to invoke
      if (InvokeRequired)
      {
        // Re-posts itself to the UI thread asynchronously; the dirty check above has already run
        // on the calling thread.
        BeginInvoke(new MethodInvoker(UpdateMap));
        return;
      }

      // determine if busy
      try
      {
        // The flag is set before the handle, visibility and busy checks, so a request made while
        // the panel is hidden or busy is still recorded as pending.
        _bMapDirty = true;
        if (!IsHandleCreated || DockPanel.Visibility != DockVisibility.Visible || _bMapBusy)
        {
          return;
        }

        // make sure all proper we are initialized
        if (_iSridModel != -1 && _iSridMap != -1)
        {
          // update map
          _mapBox.Map.Zoom -= 10;
          // Changing the zoom by -10, refreshing, restoring it by +10 and refreshing again forces
          // two redraws even when the view has not changed otherwise.
          _mapBox.Refresh();
          _mapBox.Map.Zoom += 10;
          _mapBox.Refresh();
        }
      }
      catch (Exception ex)
      {
        // Breaks into an attached debugger, then logs the exception; it is never passed on to the
        // caller.
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }

        var log = LogManager.GetLogger(GetType());
        log.Error(ex.Message, ex);
      }
    }

    /// <summary>
    ///   Adds an outline around interactive elements like footprints.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddSelection(string strId, IGeometry geom)
    {
      try
      {
        if (!IsMapReady)
        {
          return;
        }

        var settings = (MapSettings)_settings;
        // With ShowObjectSelection off, no outline is stored and the selection dictionary is left
        // unchanged.
        if (!settings.ShowObjectSelection)
        {
          return;
        }

        // Clearing first means a new selection replaces any previous outline, whatever its id.
        _dicSelection.Clear();
        var env = geom.EnvelopeInternal;

        // allow for a minimum size
        if (geom is NetTopologySuite.Geometries.Point)
        {
          // A point's envelope has no area, so it is expanded by 1 in every direction: point (5,5)
          // becomes the square (4,4)-(6,6).
          env.ExpandBy(1);
        }

        // The outline is the envelope drawn as a closed ring with the first coordinate repeated,
        // so any geometry is shown as its bounding rectangle.
        _dicSelection.Add(strId, new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(new[]
        {
          new Coordinate(env.MinX, env.MinY),
          new Coordinate(env.MinX, env.MaxY),
          new Coordinate(env.MaxX, env.MaxY),
          new Coordinate(env.MaxX, env.MinY),
          new Coordinate(env.MinX, env.MinY)
        })));

        ((OptimizedHashedGeometryProvider<IGeometry>)_layerSelection.DataSource)
          .MarkDirty();
        // Marking the provider dirty and touching SharpMap's variable-layer timer lets the
        // selection layer pick up the changed dictionary.
        VariableLayerCollection.TouchTimer();
      }
      catch (Exception)
      {
        // Exceptions are swallowed; only an attached debugger notices them.
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }
      }
    }

    /// <summary>
    ///   Removes the outline around interactive elements like footprints.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveSelection(string strId)
    {
      try
      {
        if (!IsMapReady)
        {
          return;
        }

        // An unknown id is ignored, but the provider is still marked dirty and the timer is still
        // touched.
        if (_dicSelection.ContainsKey(strId))
        {
          _dicSelection.Remove(strId);
        }

        ((OptimizedHashedGeometryProvider<IGeometry>)_layerSelection.DataSource)
          .MarkDirty();
        VariableLayerCollection.TouchTimer();
      }
      catch (Exception)
      {
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Pair<LabelLayer, VectorLayer> CreateVectorLayer<T>(string strName, OptimizedGeometryProvider<T> prv)
      where T : IMapFeature
    {
      // Returns null while the SRIDs are unset; otherwise the provider is wrapped in a layer named
      // strName and set up by InitializeVectorLayer.
      bool bCreated = _iSridModel != -1 && _iSridMap != -1;
      if (bCreated)
      {
        VectorLayer layer = new(strName, prv);
        return InitializeVectorLayer(layer);
      }

      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Pair<LabelLayer, VectorLayer> CreateWfsLayer(string strUrl, string strLayer, int iVersion)
    {
      bool bCreated = _iSridModel != -1 && _iSridMap != -1;
      if (bCreated)
      {
        // Reuses the proxy credentials from the shared ProxySettings request for the WFS provider;
        // without a proxy the credentials are null.
        var req = ProxySettings.GetInstance().GetWebRequest(strUrl);
        ICredentials proxyCreds;
        if (req.Proxy != null)
        {
          proxyCreds = req.Proxy.Credentials;
        }
        else
        {
          proxyCreds = null;
        }

        var uri = new Uri(strUrl);
        // Only the scheme, authority (including any port) and path are kept, so a query string
        // such as "?service=WFS" is dropped before the provider is built.
        var url = uri.Scheme + @"://" + uri.Authority + uri.AbsolutePath;
        // A version of 0 selects WFS 1.0.0; any other value selects 1.1.0.
        WFS provider = new(url, null, strLayer,
          iVersion == 0 ? WFS.WFSVersionEnum.WFS1_0_0 : WFS.WFSVersionEnum.WFS1_1_0);

        provider.Credentials = proxyCreds;
        VectorLayer layer = new(strLayer, provider);
        var pair = InitializeVectorLayer(layer);

        return pair;
      }

      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Pair<LabelLayer, VectorLayer> CreateDatabaseLayer(string strFilename, string strTable, string strTool)
    {
      bool bCreated = _iSridModel != -1 && _iSridMap != -1;
      if (bCreated)
      {
        // A null result, meaning no table matched, makes this method return null as well.
        var layer = OpenSpatialiteLayer(strFilename, strTable, strTool);
        if (layer != null)
        {
          layer.CoordinateTransformation =
            CoordinateTransformationService.GetTransformation(_iSridModel, _iSridMap);
          layer.ReverseCoordinateTransformation =
            CoordinateTransformationService.GetTransformation(_iSridMap, _iSridModel);
          var pair = InitializeVectorLayer(layer);

          // panorama markers
          if (strTable == @"RecordingPoints")
          {
            // Only a RecordingPoints table from a file ending in ".sqlite3" or ".ptc-scan" (exact,
            // case-sensitive comparisons) gets the panorama marker theme. The pair's vector layer
            // (V2) then replaces any earlier _layerPanoramaMarkers, and its visibility follows
            // ShowPanoramaImageMarkers.
            if (strFilename.EndsWith(".sqlite3") || strFilename.EndsWith(".ptc-scan"))
            {
              _layerPanoramaMarkers = pair.V2;
              _layerPanoramaMarkers.Theme = new PanoramaMarkerTheme(_layerPanoramaMarkers, _formExplorer,
                (MapSettings)_settings);

              var settings = (MapSettings)_settings;
              _layerPanoramaMarkers.Enabled = settings.ShowPanoramaImageMarkers;
            }
          }

          return pair;
        }
      }

      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SortVectorLayers()
    {
      // remove and recreated the collection given the current sort order
      var listAdded = new List<Layer>();
      // Takes a snapshot of the current layers and empties the collection. Layers named in
      // MapSettings.Layers are added back in that order, and the rest are inserted at index 0 in
      // reverse snapshot order: unlisted A, B and listed X end up as B, A, X.
      foreach (Layer layer in _mapBox.Map.Layers)
      {
        listAdded.Add(layer);
      }

      _mapBox.Map.Layers.Clear();

      // from first to last
      MapSettings mapSettings = (MapSettings)_settings;
      foreach (var strLayer in mapSettings.Layers)
      {
        Layer layerAdded = null;

        foreach (var layer in listAdded)
        {
          // If several layers share a name, the last one in the snapshot wins for this entry. The
          // others can match a later duplicate entry or end up among the unlisted layers.
          if (strLayer == layer.LayerName)
          {
            layerAdded = layer;
          }
        }

        // exists?
        if (layerAdded != null)
        {
          // has layer been added back?
          if (!_mapBox.Map.Layers.Contains(layerAdded))
          {
            _mapBox.Map.Layers.Add(layerAdded);
          }

          listAdded.Remove(layerAdded);
        }
      }

      // all remaining layers are newly added
      foreach (var layer in listAdded)
      {
        if (!_mapBox.Map.Layers.Contains(layer))
        {
          _mapBox.Map.Layers.Insert(0, layer);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Pair<LabelLayer, VectorLayer> InitializeVectorLayer(VectorLayer l)
    {
      // Both the layer and its label layer use the model SRID; drawing goes through the
      // model-to-map transformation set below.
      l.SRID = _iSridModel;

      // translate to the map Crs
      IPoint func()
      {
        // Factory for a point at (0,0) in the model SRID, given to the transformation service for
        // both directions of both layers.
        Coordinate cnt = new(0d, 0d);
        NetTopologySuite.Geometries.Geometry geom = new NetTopologySuite.Geometries.Point(cnt)
        {
          SRID = _iSridModel
        };
        return (IPoint)geom;
      }

      l.CoordinateTransformation = CoordinateTransformationService.GetTransformation(_iSridModel, _iSridMap, func);
      l.ReverseCoordinateTransformation =
        CoordinateTransformationService.GetTransformation(_iSridMap, _iSridModel, func);

      // symbol
      l.Style = new VectorStyle();
      // Default look: points are yellow circles of size 10 with a black outline, and lines are
      // drawn with a 4-wide yellow pen.
      l.Style.PointSymbolizer = PathPointSymbolizer.CreateCircle(new Pen(Color.Black, 1f), new SolidBrush(Color.Yellow), 10);
      BasicLineSymbolizer lineSym = new()
      {
        Line = new Pen(Color.Yellow, 4f)
      };
      l.Style.LineSymbolizer = lineSym;
      l.Style.EnableOutline = true;
      l.ClippingEnabled = true;
      l.Style.Enabled = true;

      // label layer
      LabelLayer layerLabels = new(l.LayerName + @" " + Resources.strLabels)
      {
        DataSource = l.DataSource,
        SRID = _iSridModel,

        // translate to the map Crs
        CoordinateTransformation = CoordinateTransformationService.GetTransformation(_iSridModel, _iSridMap, func),
        ReverseCoordinateTransformation =
          CoordinateTransformationService.GetTransformation(_iSridMap, _iSridModel, func),
        Style = new LabelStyle
        {
          CollisionDetection = false,
          IsTextOnPath = false,
          IgnoreLength = true,
          ForeColor = Color.Black,
          Font = new Font(FontFamily.GenericSansSerif, 14f),
          Halo = new Pen(Color.White, 4f)
        },
        MultipartGeometryBehaviour =
          LabelLayer.MultipartGeometryBehaviourEnum.Largest,
        TextRenderingHint = TextRenderingHint.AntiAlias,
        SmoothingMode = SmoothingMode.AntiAlias,
        Enabled = true
      };

      var bRedraw = false;

      // Under a lock on the form: while the map is busy, both layers are queued (vector layer
      // first) and nothing is drawn. Otherwise they are added and re-sorted, and the refresh
      // happens after the lock is released.
      lock (this)
      {
        // busy updating? queue it up
        if (_bMapBusy)
        {
          _listLayers2Add.Add(l);
          _listLayers2Add.Add(layerLabels);
        }
        else
        {
          // insert directly
          _mapBox.Map.Layers.Add(l);
          _mapBox.Map.Layers.Add(layerLabels);

          // Sorting straight after adding places the new pair: names not listed in
          // MapSettings.Layers go to the front of the collection.
          SortVectorLayers();
          bRedraw = true;
        }
      }

      if (bRedraw)
      {
        _mapBox.Refresh();
      }

      // V1 is the label layer and V2 the vector layer. The pair is returned whether the layers
      // were added or queued, and callers pass it to UnregisterVectorLayer.
      return new Pair<LabelLayer, VectorLayer>(layerLabels, l);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool UnregisterVectorLayer(Pair<LabelLayer, VectorLayer> p)
    {
      bool bUpdated = false;
      // With the SRIDs unset, nothing is removed and false is returned. Otherwise only layers
      // currently in the map's collection are removed and disposed, and true means at least one
      // was removed; no refresh is triggered here.
      if (_iSridModel != -1 && _iSridMap != -1)
      {
        // exists?
        if (_mapBox.Map.Layers.Contains(p.V1))
        {
          _mapBox.Map.Layers.Remove(p.V1);
          p.V1.Dispose();
          bUpdated = true;
        }

        if (_mapBox.Map.Layers.Contains(p.V2))
        {
          _mapBox.Map.Layers.Remove(p.V2);
          p.V2.Dispose();
          bUpdated = true;
        }
      }

      return bUpdated;
    }

    #endregion
  }
}
