/*
 * Runs the panorama tool panel that sits beside a map: the constructor hooks it to map readiness
 * and to static engine events, and keeps a separate SQLite database of extra panoramas in a data
 * folder next to the project file. InitializeExtraDatabase opens that database, or creates it, and
 * asks the engine to build a feature layer from its table. It then binds the table to a
 * server-mode grid, which UpdateExtrasGrid later reloads while keeping the focused row. The
 * contrast, brightness and sharpness setters send a factor to the native renderer and record it
 * per panorama image index in the shared PanoramaSettings.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using DevExpress.Xpo;
using log4net;
using MbTiler;
using Microsoft.Data.Sqlite;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using SharpMap.Rendering.Symbolizer;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace AlvoZo.UI.Tools.Panorama
{
  internal partial class PanoramaForm : TemplateToolControl
  {
    #region fields

    /// <summary>
    /// Status bar item with a lock glyph and a locked-feature hint; the constructor adds it to
    /// _barStatus.
    /// </summary>
    private readonly DevExpress.XtraBars.BarStaticItem _barItemPanorama;
    private readonly SplashScreenManager _mgrSplash;
    private Thread _threadDbGenerator;
    private string _strGeneratedPanoramaDbPath;
    private global::Shared.Core.Common.Pair<SharpMap.Layers.LabelLayer, SharpMap.Layers.VectorLayer> _pairLayers;
    /// <summary>
    /// Label and vector layer pair for the extra panoramas; GetMapStyle recolors the style of V2
    /// and returns it, and returns null while V2 or its style is unset.
    /// </summary>
    private global::Shared.Core.Common.Pair<SharpMap.Layers.LabelLayer, SharpMap.Layers.VectorLayer> _pairExtraLayers;
    private DbConnection _connPanoramas;
    /// <summary>
    /// Null until InitializeExtraDatabase opens the extra panorama database, and set back to null
    /// when that method fails, so a later call starts over.
    /// </summary>
    private DbConnection _connExtraPanoramas;
    private bool _bPanoramabDbHasVisibleColumn;
    /// <summary>The names of the fields that the images list's one column joins with ';', in their order.</summary>
    private string[] _arrImageFields;
    private readonly MapForm _formMap;
    private bool _bUpdating;
    private object _lockLoadPanoramaPositionsA = new object();
    private object _lockLoadPanoramaPositionsB = new object();
    private bool _bOnModelLoadedCalled;
    private bool _bOnPanoramaMetadataLoadedCalled;
    private bool _bPrepareLoadPanoramaPositions;

    #endregion

    #region controls

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.GroupControl _grpCurrent;
    private DevExpress.XtraEditors.TextEdit _textFilename;
    private DevExpress.XtraEditors.LabelControl label6;
    private DevExpress.XtraEditors.TextEdit _textTimestamp;
    private DevExpress.XtraEditors.TextEdit _textIndex;
    private DevExpress.XtraEditors.LabelControl label9;
    private DevExpress.XtraEditors.LabelControl label8;
    private DevExpress.XtraEditors.GroupControl _grpMarkers;
    private DevExpress.XtraEditors.ToggleSwitch _checkShowTooltip;
    private DevExpress.XtraEditors.LabelControl label26;
    private DevExpress.XtraEditors.LabelControl label5;
    private DevExpress.XtraEditors.LabelControl label4;
    private DevExpress.XtraEditors.LabelControl label3;
    private DevExpress.XtraEditors.LabelControl label2;
    private DevExpress.XtraEditors.LabelControl label1;
    private DevExpress.XtraEditors.ToggleSwitch _checkMarkersVisible;
    private DevExpress.XtraEditors.GroupControl _grpDisplay;
    private DevExpress.XtraEditors.CheckEdit _radioForegroundPoints;
    private DevExpress.XtraEditors.CheckEdit _radioForegroundImage;
    private DevExpress.XtraEditors.LabelControl label10;
    private DevExpress.XtraEditors.SimpleButton _btnApply;
    private DevExpress.XtraEditors.TrackBarControl _trackBrightness;
    private DevExpress.XtraEditors.TrackBarControl _trackContrast;
    private DevExpress.XtraEditors.SimpleButton _btnReset;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.TrackBarControl _trackSharpness;
    private DevExpress.XtraTab.XtraTabControl _ctrlTabs;
    private DevExpress.XtraTab.XtraTabPage _tabDisplay;
    private DevExpress.XtraTab.XtraTabPage _tabImages;
    private DevExpress.XtraGrid.GridControl _gridImages;
    private DevExpress.XtraGrid.Views.Grid.GridView _gvImages;
    private DevExpress.XtraEditors.SpinEdit _udMarkerRadius;
    private DevExpress.XtraEditors.SpinEdit _udMarkerOffset;
    private DevExpress.XtraEditors.PictureEdit pictureEdit3;
    private DevExpress.XtraEditors.PictureEdit pictureEdit2;
    private DevExpress.XtraEditors.PictureEdit pictureEdit1;
    private DevExpress.XtraEditors.ColorPickEdit _ceMarkerColor;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TableLayoutPanel _tloMarkers;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
    private DevExpress.XtraBars.Bar _barPanorama;
    private DevExpress.XtraBars.BarButtonItem _barBtnFind;
    private DevExpress.XtraBars.BarStaticItem _barLblPanorama;
    private DevExpress.XtraBars.BarButtonItem _barBtnNavigate;
    private DevExpress.XtraBars.PopupMenu _pmPanorama;
    private DevExpress.XtraTab.XtraTabControl _ctrlDisplayTabs;
    private DevExpress.XtraTab.XtraTabPage _tabImage;
    private DevExpress.XtraTab.XtraTabPage _tabOrientation;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private DevExpress.XtraEditors.SpinEdit _udYaw;
    private DevExpress.XtraEditors.SpinEdit _udPitch;
    private DevExpress.XtraEditors.SpinEdit _udRoll;
    private System.Windows.Forms.PictureBox _pbYawPitchRoll;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
    private DevExpress.XtraEditors.CheckEdit _radioCircleMarker;
    private DevExpress.XtraEditors.CheckEdit _radioSphereMarker;
    private DevExpress.XtraBars.BarButtonItem _barBtnExport;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
    private DevExpress.XtraEditors.ColorPickEdit _ceInactiveMarkerColor;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraTab.XtraTabPage _tabExtraImages;
    private DevExpress.XtraBars.Bar _barExtra;
    private DevExpress.XtraBars.BarButtonItem _barBtnExtraImport;
    private DevExpress.XtraBars.BarButtonItem _barBtnExtraRemove;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
    private DevExpress.XtraGrid.GridControl _gridExtraImages;
    private DevExpress.XtraGrid.Views.Grid.GridView _gvExtraImages;
    private DevExpress.XtraBars.BarButtonItem _barBtnExtraFind;
    private DevExpress.XtraBars.PopupMenu _pmExtra;
    private DevExpress.XtraGrid.Columns.GridColumn _colId;
    private DevExpress.XtraGrid.Columns.GridColumn _colCaption;
    private DevExpress.XtraBars.BarButtonItem _barBtnEdit;
    private DevExpress.XtraGrid.Columns.GridColumn _colPanoramaId;
    private DevExpress.XtraGrid.Columns.GridColumn _colTimestamp;
    private DevExpress.XtraGrid.Columns.GridColumn _colRoute;
    private DevExpress.XtraGrid.Columns.GridColumn _colFilename;
    private DevExpress.XtraBars.BarButtonItem _barBtnGroup;
    private DevExpress.XtraTab.XtraTabPage _tabObfuscate;
    private DevExpress.XtraEditors.SimpleButton _btnObfuscate;

    #endregion

    /// <summary>
    /// Runs once for the type, before the first instance is built, so the panorama category is
    /// added to the shared list a single time.
    /// </summary>
    static PanoramaForm()
    {
      TemplateToolControl.CategoryNames.Add(Constants.cstrPanorama);
    }

    public event EventHandler PanoramaMetadataLoaded;

    #region construction

    /// <summary>
    /// Order matters: InitializeComponent must run first because later steps use designer controls
    /// such as _barStatus.
    /// </summary>
    public PanoramaForm(MapForm formMap)
    {
      InitializeComponent();

      #region splash screen

      // The wait form is bound to this user control as its parent.
      _mgrSplash = new SplashScreenManager(this, typeof(DefaultWaitForm), true, true, ParentType.UserControl);

      #endregion

      #region item init

      // The settings object is keyed by this type's full name; later code casts _settings back to
      // PanoramaSettings, so it must keep that type.
      _settings = new PanoramaSettings(GetType().FullName);

      _formMap = formMap;
      _formMap.MapReady += OnMapReady;

      _bPanoramabDbHasVisibleColumn = false;

      // These are static events, so the form stays referenced by AlvoZoNET for as long as these
      // handlers are attached.
      AlvoZoNET.SettingsChanged += OnSettingsChanged;
      AlvoZoNET.PanoramaMetadataLoaded += OnPanoramaMetadataLoaded;
      AlvoZoNET.FeatureLayerCreated += OnFeatureLayerCreated;
      AlvoZoNET.FeatureLayerCreationFailed += OnFeatureLayerCreationFailed;
      AlvoZoNET.CameraModified2 += OnCameraModified2;

      #endregion

      #region lock support

      _barItemPanorama = new DevExpress.XtraBars.BarStaticItem
      {
        Glyph = Resources.imgLock16,
        Hint = Resources.strFeatureLocked,
        PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph,
        Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
      };

      _barStatus.ItemLinks.Add(_barItemPanorama);

      #endregion
    }

    #endregion

    #region construction/destruction helper

    /// <summary>
    /// Opens the extra panorama database, or creates it, then requests the feature layer and fills
    /// the grid. With bCreateIfNecessary false and no file on disk, the connection stays null, so
    /// no layer is requested and the grid stays empty. Once the connection is open, later calls
    /// skip straight to the grid check.
    /// </summary>
    private void InitializeExtraDatabase(bool bCreateIfNecessary = true)
    {
      // A default project is skipped entirely; the database path below is derived from
      // Project.Filename.
      if (Project.IsDefault)
        return;

      try
      {
        // database

        if (_connExtraPanoramas == null)
        {
          PanoramaSettings settings = (PanoramaSettings)_settings;

          // The data folder is relative to the project file's folder: a project in folder P with
          // DataPath D resolves to P\D, which is created when it is missing.
          string strDataPath = Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath);
          if (!Directory.Exists(strDataPath))
            Directory.CreateDirectory(strDataPath);

          bool bCreateDatabase = bCreateIfNecessary;

          string strExtraPanoramasDbPath = Path.Combine(strDataPath, Constants.cstrFileExtraPanoramas);
          // An existing file is opened as it is; its schema isn't touched, and creation is turned
          // off.
          if (File.Exists(strExtraPanoramasDbPath))
          {
            SqliteConnectionStringBuilder ssb = new SqliteConnectionStringBuilder()
            {
              DataSource = strExtraPanoramasDbPath
            };

            string strConnection = ssb.ConnectionString;

            _connExtraPanoramas = SqliteHelper.GetSqliteConnection(strConnection, true);

            bCreateDatabase = false;
          }

          // A fresh database gets four scripts in a fixed order on one connection: drop geometry
          // columns, create spatial metadata, insert point metadata, and create the extra panorama
          // table. The feature layer requested after this block reads that table through its
          // geometry and id columns.
          if (bCreateDatabase)
          {
            SqliteConnectionStringBuilder ssb = new SqliteConnectionStringBuilder()
            {
              DataSource = strExtraPanoramasDbPath
            };

            string strConnection = ssb.ConnectionString;

            _connExtraPanoramas = SqliteHelper.GetSqliteConnection(strConnection, true);

            // meta

            using (DbCommand command = _connExtraPanoramas.CreateCommand())
            {
              command.CommandText = Constants.cstrDropGeometryColumns;
              command.ExecuteNonQuery();
            }

            using (DbCommand command = _connExtraPanoramas.CreateCommand())
            {
              command.CommandText = Constants.cstrCreateSpatialMetadata;
              command.ExecuteNonQuery();
            }
            using (DbCommand command = _connExtraPanoramas.CreateCommand())
            {
              int iSrid = AlvoZoNET.GetModelSrid();

              // The statement is built by concatenation: for a model SRID of 1234, the text is the
              // point-info prefix, then "1234", then the closing constant.
              command.CommandText = Constants.cstrPointInsertInfo + iSrid.ToString() + Constants.cstrRightBraceSemi;
              command.ExecuteNonQuery();
            }

            using (DbCommand command = _connExtraPanoramas.CreateCommand())
            {
              command.CommandText = Constants.cstrExtraPanoramaTableInfo;
              command.ExecuteNonQuery();
            }
          }

          // drawing

          if (_connExtraPanoramas != null)
            AlvoZoNET.CreateFeatureLayerAsync(
                Constants.cstrExtraPanoramaTable,
                Constants.cstrPanorama,
                strExtraPanoramasDbPath,
                Constants.cstrGeometry,
                Constants.cstrId,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                0,
                null,
                1);
        }

        // The grid is bound only when the control has a handle, the connection is open and the
        // grid has no source yet, so repeated calls don't rebind it.
        if (IsHandleCreated && _connExtraPanoramas != null && _gridExtraImages.DataSource == null)
          PopulateExtraGrid();
      }
      catch (Exception ex)
      {
        // A failure anywhere in the block disposes the half-opened connection and clears it, so
        // the next call retries from scratch; the error is only logged, not shown.
        if (_connExtraPanoramas != null)
        {
          _connExtraPanoramas.Dispose();
          _connExtraPanoramas = null;
        }

        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
      }
    }

    #endregion

    #region misc

    /// <summary>
    /// The Guid of a bar item's category, given as a hidden string: the Guid the text holds, or none (Guid.Empty) where it
    /// holds no Guid, as with the hidden-string stand-in, which gives the string's number.
    /// </summary>
    private static Guid CategoryGuidOf(string strGuid)
    {
      Guid guid;
      return Guid.TryParse(strGuid, out guid) ? guid : Guid.Empty;
    }

    /// <summary>
    /// Applies the extra-panorama layer settings inside one engine transaction; the finally block
    /// ends the transaction even when a setter throws, and any error is shown in a dialog with no
    /// owner window.
    /// </summary>
    private static void UpdateExtraVectorLayerStyle(string strLayer, int iId)
    {
      AlvoZoNET.BeginFeatureLayerTransaction(iId, Constants.cstrPanorama);
      try
      {
        // Flags are 1 or 0: the layer, its geometry, its tooltips and selection are on, while
        // measures and labels are off.
        AlvoZoNET.SetFeatureLayerVisible(iId, Constants.cstrPanorama, 1);
        AlvoZoNET.SetFeatureLayerGeometryVisible(iId, Constants.cstrPanorama, 1);
        AlvoZoNET.SetFeatureLayerMeasureVisible(iId, Constants.cstrPanorama, 0);
        AlvoZoNET.SetFeatureLayerLabelsVisible(iId, Constants.cstrPanorama, 0);
        AlvoZoNET.SetFeatureLayerToolTipVisible(iId, Constants.cstrPanorama, 1);
        AlvoZoNET.SetFeatureLayerTitle(iId, Constants.cstrPanorama, Resources.strPanoramaTypeExtra);
        AlvoZoNET.SetFeatureLayerSelectable(iId, Constants.cstrPanorama, 1);

        // Markers are drawn at twice the engine's default marker size factor: a factor of 0.5
        // gives a layer scale of 1.0.
        float fScale = AlvoZoNET.GetFactor((int)AlvoZoFactor.DEFAULT_MARKER_SIZE_FACTOR) * 2f;

        AlvoZoNET.SetFeatureLayerScale(iId, Constants.cstrPanorama, fScale);
        AlvoZoNET.SetFeatureLayerHeightOffset(iId, Constants.cstrPanorama, 0d);
        AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(iId, Constants.cstrPanorama, 0);
        AlvoZoNET.SetFeatureLayerOffsetRelativeToPanoramaOnly(iId, Constants.cstrPanorama, 0);

        AlvoZoNET.SetFeatureLayerStyle(iId, Constants.cstrPanorama, 0, 0, 2);

        // same color as current panorama marker

        int iR = AlvoZoNET.GetColorRed((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        int iG = AlvoZoNET.GetColorGreen((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        int iB = AlvoZoNET.GetColorBlue((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        int iA = AlvoZoNET.GetColorAlpha((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        
        AlvoZoNET.SetFeatureLayerColor(iId, Constants.cstrPanorama, iR, iG, iB, iA);
      }
      catch (Exception ex)
      {
        TemplateMessageBox.ShowDialog(null, Resources.strError, ex, true);
      }
      finally
      {
        AlvoZoNET.EndFeatureLayerTransaction(iId, Constants.cstrPanorama);
      }
    }

    /// <summary>
    /// Recolors the extra vector layer's shared style in place to the active picture-point color
    /// and returns that same instance for every row; dr is never read. It returns null when the
    /// layer or style is missing, or when any cast or call below throws.
    /// </summary>
    private SharpMap.Styles.IStyle GetMapStyle(SharpMap.Data.FeatureDataRow dr)
    {
      SharpMap.Styles.IStyle result = null;

      try
      {
        if (_pairExtraLayers.V2 == null)
          return null;

        if (_pairExtraLayers.V2.Style == null)
          return null;

        int iR = AlvoZoNET.GetColorRed((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        int iG = AlvoZoNET.GetColorGreen((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        int iB = AlvoZoNET.GetColorBlue((int)AlvoZoColor.PICTURE_POINT_ACTIVE);
        int iA = AlvoZoNET.GetColorAlpha((int)AlvoZoColor.PICTURE_POINT_ACTIVE);

        // Color.FromArgb takes alpha first, so the components are passed as A, R, G, B.
        Color cActive = Color.FromArgb(iA, iR, iG, iB);

        PathPointSymbolizer psPoint = (PathPointSymbolizer)_pairExtraLayers.V2.Style.PointSymbolizer;

        // The point fill is assumed to be a SolidBrush; any other brush type throws
        // InvalidCastException, which the catch turns into a null result.
        SolidBrush sb = (SolidBrush)psPoint.Fill;
        sb.Color = cActive;

        BasicLineSymbolizer blsLine = (BasicLineSymbolizer)_pairExtraLayers.V2.Style.LineSymbolizer;
        blsLine.Line.Color = cActive;

        _pairExtraLayers.V2.Style.Line.Color = cActive;
        ((SolidBrush)_pairExtraLayers.V2.Style.PointColor).Color = cActive;
        ((SolidBrush)_pairExtraLayers.V2.Style.Fill).Color = cActive;

        result = _pairExtraLayers.V2.Style;
      }
      catch (Exception)
      {
        // Only breaks into an attached debugger; otherwise the exception is dropped and the method
        // returns null.
        if (Debugger.IsAttached)
          Debugger.Break();
      }

      return result;
    }

    #endregion

    #region grid

    /// <summary>
    /// The find, import and remove buttons are disabled first and re-enabled only when the
    /// server-mode source is created, so they stay off when the helper returns null or throws.
    /// </summary>
    private void PopulateExtraGrid()
    {
      try
      {
        _barBtnExtraFind.Enabled = false;
        _barBtnExtraImport.Enabled = false;
        _barBtnExtraRemove.Enabled = false;

        // A server-mode source reads rows from the connection on demand instead of loading the
        // whole table into memory.
        XPServerCollectionSource cs = SqliteDataBindingHelper.CreateServerModeTableSource(_connExtraPanoramas, Constants.cstrExtraPanoramaTable, true, null);
        if (cs != null)
        {
          _gridExtraImages.DataSource = cs;

          _barBtnExtraFind.Enabled = true;
          _barBtnExtraImport.Enabled = true;
          _barBtnExtraRemove.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);

        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
      finally
      {
        _gridExtraImages.RefreshDataSource();
      }
    }

    /// <summary>
    /// Reloads the extra panorama grid from the database and refocuses the previously focused
    /// record. It does nothing before the handle exists, and it expects the grid to hold the
    /// XPServerCollectionSource that PopulateExtraGrid set.
    /// </summary>
    private void UpdateExtrasGrid()
    {
      if (!IsHandleCreated)
        return;

      // The focus is saved as a data source index because row handles are reassigned after a
      // reload; a negative handle, meaning no focus or a group row, skips restoring.
      int iSavedRow = _gvExtraImages.FocusedRowHandle;
      if (iSavedRow >= 0)
        iSavedRow = _gvExtraImages.GetDataSourceRowIndex(iSavedRow);

      try
      {
        _gridExtraImages.BeginUpdate();

        XPServerCollectionSource cs = (XPServerCollectionSource)_gridExtraImages.DataSource;

        // Dropping the identity map discards the session's cached objects, so Reload fetches
        // current rows instead of returning stale instances.
        cs.Session.DropIdentityMap();
        cs.Reload();

        _gvExtraImages.BeginDataUpdate();

        // IMPORTANT !

        _gridExtraImages.DataSource = null;
        // Assigning the same source again without clearing it first is no change to the property;
        // the null assignment forces the grid to bind afresh to the reloaded source.
        _gridExtraImages.DataSource = cs;

        _gvExtraImages.EndDataUpdate();
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);

        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
      finally
      {
        if (iSavedRow >= 0)
        {
          // Maps the saved data index back to a new handle; when that record is gone, the result
          // is negative and the focus is left alone.
          iSavedRow = _gvExtraImages.GetRowHandle(iSavedRow);
          if (iSavedRow >= 0)
          {
            _gvExtraImages.FocusedRowHandle = iSavedRow;
            _gvExtraImages.MakeRowVisible(iSavedRow);
          }
        }

        // Placed in finally so that every BeginUpdate is matched even when the reload throws.
        _gridExtraImages.EndUpdate();
      }
    }

    #endregion

    #region adjustments

    /// <summary>
    /// Sends the contrast factor to the renderer and redraws. The factor is stored only when a
    /// panorama image is current: with an index of -1, the image changes, but nothing is recorded
    /// and Dirty isn't set. The first adjustment to an index creates its wrapper from the current
    /// filename.
    /// </summary>
    public void SetContrast(float fFactor)
    {
      try
      {
        // panoramacanvas (native)
        AlvoZoNET.SetFactor((int)AlvoZoFactor.CONTRAST_FACTOR, fFactor);
        AlvoZoNET.RequestRender();

        int iIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
        if (iIndex >= 0)
        {
          PanoramaSettings settings = (PanoramaSettings)_settings;
          if (!settings.Panoramas.TryGetValue(iIndex, out var pm))
          {
            // The StringBuilder's capacity of 512 is the space the native call gets for writing
            // the current filename.
            StringBuilder sb = new StringBuilder(512);
            AlvoZoNET.GetCurrentPanoramaImageFilename(sb);

            string strPanorama = sb.ToString();

            pm = new PanoramaSettings.PanoramaWrapper(iIndex, strPanorama, false);

            settings.Panoramas.Add(iIndex, pm);
          }

          pm.Contrast = fFactor;

          // Reached only after the wrapper exists, so the settings are marked changed once a value
          // is stored per index, and the controls are then refreshed from it.
          Dirty = true;

          UpdateAdjustmentControls();
        }
      }
      catch (Exception ex)
      {
        if (Debugger.IsAttached)
          Debugger.Break();

        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// Works like SetContrast, but sets the brightness factor in the renderer and in the per-index
    /// wrapper.
    /// </summary>
    public void SetBrightness(float fFactor)
    {
      try
      {
        // panoramacanvas (native)
        AlvoZoNET.SetFactor((int)AlvoZoFactor.BRIGHTNESS_FACTOR, fFactor);
        AlvoZoNET.RequestRender();

        int iIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
        if (iIndex >= 0)
        {
          PanoramaSettings settings = (PanoramaSettings)_settings;
          if (!settings.Panoramas.TryGetValue(iIndex, out var pm))
          {
            StringBuilder sb = new StringBuilder(512);
            AlvoZoNET.GetCurrentPanoramaImageFilename(sb);

            string strPanorama = sb.ToString();

            pm = new PanoramaSettings.PanoramaWrapper(iIndex, strPanorama, false);

            settings.Panoramas.Add(iIndex, pm);
          }

          pm.Brightness = fFactor;

          Dirty = true;

          UpdateAdjustmentControls();
        }
      }
      catch (Exception ex)
      {
        if (Debugger.IsAttached)
          Debugger.Break();

        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// The sharpening mode is switched to 1 or 0 before the factor is set, then one render is
    /// requested for both changes.
    /// </summary>
    public void SetSharpness(bool bSharpen, float fFactor)
    {
      try
      {
        // panoramacanvas (native)
        AlvoZoNET.SetMode((int)AlvoZoConfigurationMode.SHARPNESS, bSharpen ? 1 : 0);
        AlvoZoNET.SetFactor((int)AlvoZoFactor.SHARPNESS_FACTOR, fFactor);
        AlvoZoNET.RequestRender();

        int iIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
        if (iIndex >= 0)
        {
          PanoramaSettings settings = (PanoramaSettings)_settings;
          if (!settings.Panoramas.TryGetValue(iIndex, out var pm))
          {
            StringBuilder sb = new StringBuilder(512);
            AlvoZoNET.GetCurrentPanoramaImageFilename(sb);

            string strPanorama = sb.ToString();

            pm = new PanoramaSettings.PanoramaWrapper(iIndex, strPanorama, false);

            settings.Panoramas.Add(iIndex, pm);
          }

          // Only the factor is kept in the wrapper; the bSharpen mode given to the renderer is not
          // stored per panorama.
          pm.Sharpness = fFactor;

          Dirty = true;

          UpdateAdjustmentControls();
        }
      }
      catch (Exception ex)
      {
        if (Debugger.IsAttached)
          Debugger.Break();

        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
      }
    }

    #endregion
  }
}
