/*
 * Runs a dockable tool panel that lists geotagged photos kept in a per-project SQLite file and
 * keeps that list in step with the 3D view's feature layer and the 2D map window. When a model
 * loads, OnModelLoaded hooks the 3D view events and InitializeDatabase opens or creates the file,
 * binds the grid and asks the 3D view to build a feature layer asynchronously. The
 * FeatureLayerCreated callback then pushes display settings and registers the map layer, which
 * MapReady can also force. Most handlers share the connection _connPhotoDb: they write through
 * VectorLayerTools or plain SQL, then reload the grid, notify the 3D view and redraw the map.
 * Context-menu actions read a PhotoWrapper from the menu label's Tag, so every code path that
 * opens that popup sets the Tag first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using Microsoft.Data.Sqlite;

using SharpMap;
using SharpMap.Layers;

using GeoAPI.Geometries;

using log4net;

using ExifUtils;
using ExifUtils.Exif;
using ExifUtils.Exif.IO;

using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;

using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;

using CoreTools = Shared.Core.CoreTools;

using BasePersistentClass = AlvoZo.Utils.SqliteDataBindingHelper.BasePersistentClass;

namespace AlvoZo.UI.Tools.GeoImager
{
    /// <summary>Tool control for managing local image data.</summary>
    internal class GeoImagerForm : TemplateToolControl
    {
        /// <summary>
        /// Status-bar item that shows whether the tool is usable: the constructor and ResetUi give
        /// it the closed-lock glyph and hint, and InitializeUi switches it to the open-lock look
        /// once a model is loaded.
        /// </summary>
        private readonly BarStaticItem _barItemGeoImager;

        /// <summary>
        /// Map layer holding the photo points, created by RegisterMapLayer. While it is non-null, a
        /// non-forced RegisterMapLayer call keeps it; OnModelClosed sets it back to null so the
        /// next model gets a new one.
        /// </summary>
        private VectorLayer _layerPhotos;
        /// <summary>
        /// Label layer created together with the photo layer. ApplyLayerStyleToMap ties its Enabled
        /// flag to the LabelsVisible setting, and it reads captions from PhotoLayer.F_CAPTION.
        /// </summary>
        private LabelLayer _layerLabels;

        /// <summary>
        /// Map window passed to the constructor; it raises MapReady, builds the database-backed
        /// layers, holds selections and is redrawn after every data change.
        /// </summary>
        private readonly AlvoZo.UI.Tools.Map.MapForm _formMap;
        /// <summary>
        /// The one connection to the photo database, used by every query in this class and handed
        /// to PhotoWrapper, ImageViewerForm and ImportImagesForm. It is null until
        /// InitializeDatabase succeeds, after a failure in it, and after OnModelClosed;
        /// RegisterMapLayer and UpdateVectorLayerSettings return early while it is null.
        /// </summary>
        private DbConnection _connPhotoDb;
        /// <summary>
        /// Transformation from SRID 4326 to the model SRID, built in OnModelLoaded and passed to
        /// ImportImagesForm for each import; OnModelClosed sets it to null.
        /// </summary>
        private CoordinateTransformation _converterMapToModel;

        /// <summary>
        /// Designer container; both popup menus are created with it, so Dispose releases them along
        /// with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl _gridPhotos;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvPhotos;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar _barPhotos;
        private DevExpress.XtraBars.BarButtonItem _barBtnAdd;
        private DevExpress.XtraBars.BarButtonItem _barBtnShowAll;
        private DevExpress.XtraBars.BarButtonItem _barBtnHideAll;
        private DevExpress.XtraBars.BarButtonItem _barBtnRemove;
        private DevExpress.XtraBars.PopupMenu _pmAdd;
        private DevExpress.XtraBars.BarButtonItem _barBtnAddFile;
        private DevExpress.XtraBars.PopupMenu _pmPhoto;
        private DevExpress.XtraBars.BarButtonItem _barBtnAddDirectory;
        private DevExpress.XtraBars.BarStaticItem _barLblMenuName;
        private DevExpress.XtraBars.BarButtonItem _barBtnMenuVisible;
        private DevExpress.XtraBars.BarButtonItem _barBtnMenuRemove;
        private DevExpress.XtraBars.BarButtonItem _barBtnMenuNavigate;
        private DevExpress.XtraBars.BarButtonItem _barBtnMenuDisplay;
        private DevExpress.XtraBars.BarButtonItem _barBtnFind;
        private DevExpress.XtraGrid.Columns.GridColumn _colCaption;
        private DevExpress.XtraGrid.Columns.GridColumn _colFilename;
        private DevExpress.XtraGrid.Columns.GridColumn _colTimestamp;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Unbound Boolean column for photo visibility. OnPhotosGridCustomUnboundColumnData
        /// supplies and writes back its value, and OnPhotosGridRowCellClick toggles it on a left
        /// click.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _visible_;
        private DevExpress.XtraBars.BarButtonItem _barBtnMenuLocation;
        private DevExpress.XtraBars.BarButtonItem _barBtnRemoveAll;


        /// <summary>
        /// Adds the tool's category prefix to the shared CategoryNames list once per process,
        /// before any instance exists; the same prefix string is the category this class passes to,
        /// and filters for in, the 3D view calls.
        /// </summary>
        static GeoImagerForm()
        {
            TemplateToolControl.CategoryNames.Add(Resources.strGeoImager_prefix);
        }


        /// <summary>ctor</summary>
        /// <param name="formMap">Handle to the map window.</param>
        public GeoImagerForm(AlvoZo.UI.Tools.Map.MapForm formMap)
        {
            this.InitializeComponent();

            // Settings are keyed by the full type name. Every later use casts _settings back to
            // GeoImagerSettings, so the object must stay of that type.
            _settings = new GeoImagerSettings(this.GetType().FullName);

            _formMap = formMap;
            // MapReady forces map-layer registration; the two feature-layer events answer the
            // CreateFeatureLayerAsync request made in InitializeDatabase and are filtered by
            // category in their handlers.
            _formMap.MapReady += this.OnMapReady;
            AlvoZoNET.FeatureLayerCreated += this.OnFeatureLayerCreated;
            AlvoZoNET.FeatureLayerCreationFailed += this.OnFeatureLayerCreationFailed;

            // The item starts in the locked state; InitializeUi unlocks it once a model is
            // present.
            _barItemGeoImager = new BarStaticItem
            {
                Glyph = Resources.imgLock16,
                Hint = Resources.strFeatureLocked,
                PaintStyle = BarItemPaintStyle.CaptionInMenu,
                Border = DevExpress.XtraEditors.Controls.BorderStyles.Default
            };

            _barStatus.ItemLinks.Add(_barItemGeoImager);
        }


        /// <summary>Reports whether this tools object is responsible for a context.</summary>
        /// <param name="strCategory">Context category.</param>
        /// <returns>True if this tool can handle the specified context, false otherwise.</returns>
        public bool IsImagerCategory(string strCategory)
        {
            // Prefix match, so any category that begins with the tool's prefix counts, the prefix
            // itself included. A null category throws NullReferenceException.
            return strCategory.StartsWith(Resources.strGeoImager_prefix);
        }


        /// <summary>Registers the image layer with the map control.</summary>
        private void RegisterMapLayer(bool bForce)
        {
            // Without an open database the map layer has no file to read, so nothing is
            // registered.
            if (_connPhotoDb == null)
            {
                return;
            }

            // Serializes with OnFeatureLayerCreated and OnModelLoaded, which lock on the same
            // object; Monitor locks are reentrant, so the call from inside OnFeatureLayerCreated's
            // lock does not block itself.
            lock (this)
            {
                // Non-forced calls give up while the map is not ready or a layer already exists.
                // Forced calls from OnMapReady go ahead in both cases and replace both layer
                // fields with a newly created pair.
                if (!_formMap.IsMapReady || _layerPhotos != null)
                {
                    if (!bForce)
                    {
                        return;
                    }
                }

                GeoImagerSettings settings = (GeoImagerSettings)_settings;
                // The database path is built the same way as in InitializeDatabase: project
                // folder, then the DataPath setting, then the database file name.
                string strConnectionPath = Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath, FbHelper.DB_FILENAME);
                Pair<LabelLayer, VectorLayer> layers = _formMap.CreateDatabaseLayer(strConnectionPath, PhotoLayer.LayerName, DockPanel.Text);
                _layerLabels = layers.V1;
                _layerPhotos = layers.V2;
                _layerPhotos.Tag = this;

                // Labels show the caption column of each photo row.
                _layerLabels.LabelColumn = PhotoLayer.F_CAPTION;

                // Points are drawn with the tool's LargeIcon image as a raster symbol instead of
                // the style's default point marker.
                SharpMap.Rendering.Symbolizer.RasterPointSymbolizer symbolizer = new SharpMap.Rendering.Symbolizer.RasterPointSymbolizer();
                symbolizer.Symbol = this.LargeIcon;
                _layerPhotos.Style.PointSymbolizer = symbolizer;
                // Applies marker size and label visibility and redraws the map, so a newly created
                // layer shows the current settings at once.
                this.ApplyLayerStyleToMap();
            }
        }

        /// <summary>Initializes the database backend.</summary>
        /// <param name="bCreateIfNecessary">Whether to create a new database if none exists yet.</param>
        private void InitializeDatabase(bool bCreateIfNecessary = true)
        {
            // A default project has no file name to derive a data directory from, so no database
            // is opened; the add handlers show a save-required warning for the same case.
            if (Project.IsDefault)
            {
                return;
            }

            try
            {
                // Only a call made while no connection exists opens or creates the database; later
                // calls go straight to the grid-binding check below.
                if (_connPhotoDb == null)
                {
                    GeoImagerSettings settings = (GeoImagerSettings)_settings;
                    string strDataDirectory = Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath);

                    if (!Directory.Exists(strDataDirectory))
                    {
                        Directory.CreateDirectory(strDataDirectory);
                    }

                    // Starts from the caller's wish; an existing file with at least one photo row
                    // turns it off, and an existing file whose probe finds no rows turns it on.
                    bool bCreateDatabase = bCreateIfNecessary;

                    string strSqliteFilename = Path.Combine(strDataDirectory, FbHelper.DB_FILENAME);
                    // Probe of an existing file: read one id from the photo table. If the query
                    // throws, for example because the table is missing, control goes to the catch
                    // block, which disposes the connection, and nothing is recreated.
                    if (File.Exists(strSqliteFilename))
                    {
                        var builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();
                        builder.DataSource = strSqliteFilename;
                        string strConnection = builder.ConnectionString;
                        _connPhotoDb = SqliteHelper.GetSqliteConnection(strConnection, true);
                        bool bConnected = false;
                        using (DbCommand command = _connPhotoDb.CreateCommand())
                        {
                            command.CommandText = "SELECT id FROM " + PhotoLayer.TablePhotos + " LIMIT 1";
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                // HasRows is false both for an empty photo table and for a file
                                // that returns nothing, and both cases lead to deletion and
                                // recreation below.
                                bConnected = reader.HasRows;
                            }
                        }

                        // The connection is closed and disposed before File.Delete so the file is
                        // no longer held open by this process.
                        if (!bConnected)
                        {
                            bCreateDatabase = true;
                            _connPhotoDb.Close();
                            _connPhotoDb.Dispose();
                            _connPhotoDb = null;

                            //Failed to connect to or read from the database, presumably this one is broken -> recreate it
                            CoreTools.TestFileAccess(strSqliteFilename, false);
                            File.Delete(strSqliteFilename);
                        }
                        else
                        {
                            // A readable file with data is kept and used as it is, whatever
                            // bCreateIfNecessary said.
                            bCreateDatabase = false;
                        }
                    }

                    // With bCreateIfNecessary false and no usable file, this block is skipped and
                    // _connPhotoDb stays null.
                    if (bCreateDatabase)
                    {
                        var builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();
                        builder.DataSource = strSqliteFilename;
                        string strConnection = builder.ConnectionString;
                        _connPhotoDb = SqliteHelper.GetSqliteConnection(strConnection, true);

                        // core table
                        using (DbCommand command = _connPhotoDb.CreateCommand())
                        {
                            // Schema is built in this order: core table, photo table, photo
                            // indices, geometry column, default style row. The indices and the
                            // geometry column need the photo table to exist first.
                            command.CommandText = FbHelper.CreateCoreTable;
                            command.ExecuteNonQuery();
                        }

                        // photo layer
                        using (DbCommand command = _connPhotoDb.CreateCommand())
                        {
                            command.CommandText = PhotoLayer.SqlCreatePhotoTable;
                            command.ExecuteNonQuery();
                        }

                        // photo layer indices
                        using (DbCommand command = _connPhotoDb.CreateCommand())
                        {
                            command.CommandText = PhotoLayer.SqlCreatePhotoIndices;
                            command.ExecuteNonQuery();
                        }

                        // create geometry column
                        using (DbCommand command = _connPhotoDb.CreateCommand())
                        {
                            int iSrid = AlvoZoNET.GetModelSrid();
                            // SqlCreateGeometry is completed by appending the model SRID and ");",
                            // so a model SRID of 1234 ends the statement in "1234);".
                            command.CommandText = PhotoLayer.SqlCreateGeometry + iSrid.ToString() + ");";
                            command.ExecuteNonQuery();
                        }

                        // create default style entry
                        using (DbCommand command = _connPhotoDb.CreateCommand())
                        {
                            command.CommandText = PhotoLayer.SqlInsertStyle;
                            command.ExecuteNonQuery();
                        }
                    }

                    // Whether the file was reused or recreated, the 3D view is asked to build its
                    // feature layer from the same file; the result comes back through
                    // FeatureLayerCreated or FeatureLayerCreationFailed with this tool's category.
                    if (_connPhotoDb != null)
                    {
                        AlvoZoNET.CreateFeatureLayerAsync(PhotoLayer.LayerName, Resources.strGeoImager_prefix, strSqliteFilename, PhotoLayer.F_ID, PhotoLayer.F_CAPTION, null, null, null, null, null,
                                                                PhotoLayer.F_VISIBLE, null, null, null, 0, null, 1);
                    }
                }

                // The grid is bound only when the control has a handle and is not bound yet. If
                // the handle is missing now, InitializeUi calls this method again later and binds
                // it then.
                if (this.IsHandleCreated && _connPhotoDb != null && _gridPhotos.DataSource == null)
                {
                    this.PopulateGrid();
                }
            }
            catch (Exception ex)
            {
                // On any failure the connection is disposed and nulled, so the next call starts
                // from scratch instead of reusing a half-set-up database.
                if (_connPhotoDb != null)
                {
                    _connPhotoDb.Dispose();
                    _connPhotoDb = null;
                }

                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
            }
        }

        /// <summary>Populates the grid data source.</summary>
        private void PopulateGrid()
        {
            try
            {
                // The toolbar actions are disabled during binding and enabled again only if a
                // source was created, so a failed bind leaves them disabled.
                _barBtnAdd.Enabled = false;
                _barBtnRemove.Enabled = false;
                _barBtnShowAll.Enabled = false;
                _barBtnHideAll.Enabled = false;
                _barBtnFind.Enabled = false;

                // Server-mode XPO source over the photo layer table, so rows are fetched on demand
                // instead of being loaded all at once.
                XPServerCollectionSource photos = SqliteDataBindingHelper.CreateServerModeTableSource(_connPhotoDb, PhotoLayer.LayerName, true, null);
                if (photos != null)
                {
                    _gridPhotos.DataSource = photos;

                    _barBtnAdd.Enabled = true;
                    _barBtnRemove.Enabled = true;
                    _barBtnShowAll.Enabled = true;
                    _barBtnHideAll.Enabled = true;
                    _barBtnFind.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // Runs in finally so the grid repaints whether binding succeeded, returned null or
                // threw.
                _gridPhotos.RefreshDataSource();
            }
        }

        /// <summary>Applies style settings to the map layer.</summary>
        private void ApplyLayerStyleToMap()
        {
            GeoImagerSettings settings = (GeoImagerSettings)_settings;

            if (_layerPhotos != null)
            {
                // The meter-scale hint is twice the marker size: a MarkerSize of 5 gives 10.
                _layerPhotos.MeterScaleHint = settings.MarkerSize * 2.0f;
            }
            if (_layerLabels != null)
            {
                // Labels are only drawn when LabelsVisible is set.
                _layerLabels.Enabled = settings.LabelsVisible;
            }

            // Redraw so the style change shows at once.
            if (_formMap != null)
            {
                _formMap.UpdateMap();
            }
        }

        /// <summary>Updates the settings of the underlying database.</summary>
        private void UpdateVectorLayerSettings()
        {
            // Without a database the 3D layer was never requested, so there is nothing to
            // configure.
            if (_connPhotoDb == null)
            {
                return;
            }

            try
            {
                // All setters run between Begin and End on layer index 0 of this category. The
                // inner finally ends the transaction and requests a render even if a setter
                // throws; the outer catch only logs.
                AlvoZoNET.BeginFeatureLayerTransaction(0, Resources.strGeoImager_prefix);

                try
                {
                    GeoImagerSettings s = (GeoImagerSettings)_settings;

                    // The layer is made visible and selectable in every case; labels, tooltips and
                    // terrain-relative offset follow the settings as 1 or 0.
                    AlvoZoNET.SetFeatureLayerVisible(0, Resources.strGeoImager_prefix, 1);
                    AlvoZoNET.SetFeatureLayerLabelsVisible(0, Resources.strGeoImager_prefix, (s.LabelsVisible ? 1 : 0));
                    AlvoZoNET.SetFeatureLayerToolTipVisible(0, Resources.strGeoImager_prefix, (s.TooltipVisible ? 1 : 0));
                    AlvoZoNET.SetFeatureLayerSelectable(0, Resources.strGeoImager_prefix, 1);
                    // Marker size and height offset go to the 3D view unchanged; the 2D map uses
                    // the marker size doubled, in ApplyLayerStyleToMap.
                    AlvoZoNET.SetFeatureLayerScale(0, Resources.strGeoImager_prefix, s.MarkerSize);
                    AlvoZoNET.SetFeatureLayerHeightOffset(0, Resources.strGeoImager_prefix, s.HeightOffset);
                    AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(0, Resources.strGeoImager_prefix, (s.RelativeToTerrain ? 1 : 0));
                    AlvoZoNET.SetFeatureLayerStyle(0, Resources.strGeoImager_prefix, 2, 2, 0);
                    // The symbol is passed as a file path, so the embedded icon is written once
                    // into the data directory and reused on later calls while that file exists.
                    string strIcon = Path.Combine(Path.GetDirectoryName(Project.Filename), s.DataPath, "layer_icon.png");
                    if (!File.Exists(strIcon))
                    {
                        Resources.imgImageLocation32.Save(strIcon);
                        CoreTools.TestFileAccess(strIcon, false);
                    }
                    AlvoZoNET.SetFeatureLayerSymbol(0, Resources.strGeoImager_prefix, strIcon);
                }
                finally
                {
                    AlvoZoNET.EndFeatureLayerTransaction(0, Resources.strGeoImager_prefix);
                    AlvoZoNET.RequestRender();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                // Failures are only logged here; an attached debugger also stops.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>Updates the photo grid with data from the database.</summary>
        private void UpdatePhotoGrid()
        {
            // Without a handle the grid is not in use, so no reload is done.
            if (!this.IsHandleCreated)
            {
                return;
            }

            // The focused row handle is turned into a data-source index before the reload and back
            // into a handle afterwards. A negative handle, meaning no data row was focused, skips
            // this and the restore in finally.
            int iSelectedPhotoIndex = _gvPhotos.FocusedRowHandle;
            if (iSelectedPhotoIndex >= 0)
            {
                iSelectedPhotoIndex = _gvPhotos.GetDataSourceRowIndex(iSelectedPhotoIndex);
            }
            try
            {
                _gridPhotos.BeginUpdate();

                //Reload the source collection to get the updated data
                XPServerCollectionSource src = (XPServerCollectionSource)_gridPhotos.DataSource;
                // Dropping the identity map makes the session fetch fresh objects instead of
                // cached ones, so changes written to the database through SQL or VectorLayerTools
                // show up after Reload.
                src.Session.DropIdentityMap();
                src.Reload();

                _gvPhotos.BeginDataUpdate();
                // Setting DataSource to null and back makes the grid rebind to the reloaded
                // source; BeginDataUpdate and EndDataUpdate keep that from repainting in between.
                _gridPhotos.DataSource = null;
                _gridPhotos.DataSource = src;
                _gvPhotos.EndDataUpdate();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // The old focus is restored in finally, even after an error. If that index no
                // longer maps to a row, GetRowHandle gives a negative handle and focus is left
                // where the grid put it.
                if (iSelectedPhotoIndex >= 0)
                {
                    iSelectedPhotoIndex = _gvPhotos.GetRowHandle(iSelectedPhotoIndex);
                    if (iSelectedPhotoIndex >= 0)
                    {
                        _gvPhotos.FocusedRowHandle = iSelectedPhotoIndex;
                        _gvPhotos.MakeRowVisible(iSelectedPhotoIndex);
                    }
                }

                // Pairs with BeginUpdate above and runs on every path.
                _gridPhotos.EndUpdate();
            }
        }

        /// <summary>Reads metadata from the given image.</summary>
        public IList<Pair<string, object>> GetPhotoAttributes(int iId)
        {
            // The list stays empty when there is no connection, no row with this id, or any
            // failure, which is only logged.
            IList<Pair<String, Object>> attribs = new System.Collections.Generic.List<Pair<String, Object>>();
            try
            {
                if (_connPhotoDb != null)
                {
                    using (DbCommand command = _connPhotoDb.CreateCommand())
                    {
                        // Only the image blob in column 0 is read below; the caption is selected
                        // but not used.
                        command.CommandText = "SELECT bin, caption FROM " + PhotoLayer.TablePhotos + " WHERE id = " + iId.ToString() + ";";
                        using (DbDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // Calling GetBytes with a null buffer returns the field length;
                                // the array is sized from it and filled by a second call. A
                                // 2048-byte image gives len 2048 and one 2048-byte copy.
                                long len = reader.GetBytes(0, 0, null, 0, 0);
                                byte[] blob = new byte[len];
                                reader.GetBytes(0, 0, blob, 0, Convert.ToInt32(len));

                                using (MemoryStream stream = new MemoryStream(blob))
                                {
                                    // The blob is decoded into a Bitmap so its EXIF data can be
                                    // read; ImageMetaData.StandardTags limits which tags come
                                    // back, and each becomes a display-name/display-value pair in
                                    // the order returned.
                                    using (Image im = new Bitmap(stream))
                                    {
                                        ExifPropertyCollection properties = ExifReader.GetExifData(im, ImageMetaData.StandardTags);
                                        foreach (ExifProperty property in properties)
                                        {
                                            attribs.Add(new Pair<String, Object>(property.DisplayName, property.DisplayValue));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
            }
            return attribs;
        }

        private void OnMapReady(object sender, EventArgs e)
        {
            // Forced, because a non-forced call made by OnFeatureLayerCreated before the map was
            // ready returned without creating the layer.
            this.RegisterMapLayer(true);
        }

        private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            // Only type 1 requests for categories carrying this tool's prefix are handled; strId
            // is the photo id as text.
            if (iType != 1 || !strCategory.StartsWith(Resources.strGeoImager_prefix))
            {
                return;
            }

            if (!this.IsHandleCreated)
            {
                //Our tab may not be visible but we still need a handle to speed up further consecutive initializations
                try
                {
                    // Showing and then at once hiding the dock panel inside a DockManager update
                    // gets the control's handle created without the panel staying visible. The
                    // same request is then re-posted with BeginInvoke, which needs that handle,
                    // and runs on the branch below.
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();

                    this.BeginInvoke(new MethodInvoker(delegate { this.OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                }
            }
            else
            {
                // Calls from another thread are re-posted to the UI thread, which owns the grid
                // and the popup.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate { this.OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
                    return;
                }

                try
                {
                    // A non-numeric id makes Convert.ToInt32 throw FormatException, which the
                    // catch below logs and shows.
                    PhotoWrapper photo = new PhotoWrapper(_connPhotoDb, Convert.ToInt32(strId));
                    // Each menu action reads this wrapper from the Tag, so the Tag must be set
                    // before ShowPopup.
                    _barLblMenuName.Tag = photo;
                    Point pt = Cursor.Position;
                    _pmPhoto.ShowPopup(pt);
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                }
            }
        }

        private void OnFeatureLayerCreationFailed(string strLayer, string strCategory, string strSource)
        {
            // Unlike IsImagerCategory this compares for equality, so only the exact prefix string
            // matches.
            if (strCategory != Resources.strGeoImager_prefix)
            {
                return;
            }

            lock (this)
            {
            }
        }

        private void OnFeatureLayerCreated(string strLayer, string strCategory, string strSource, int iId)
        {
            // Exact category match, as in OnFeatureLayerCreationFailed.
            if (strCategory != Resources.strGeoImager_prefix)
            {
                return;
            }

            lock (this)
            {
                // Once the 3D layer exists its display settings are pushed, then the map layer is
                // registered non-forced, so a layer MapReady already created is kept.
                this.UpdateVectorLayerSettings();
                this.RegisterMapLayer(false);
            }
        }

        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected, string strAction)
        {
            // The event entry point always starts non-reentrant; only the copy re-posted to the UI
            // thread passes true, so the map window is notified once per selection.
            this.OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction, false);
        }

        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected, string strAction, bool bReentrant)
        {
            if (strCategory != Resources.strGeoImager_prefix)
            {
                return;
            }

            // Map selections are keyed as "id;layerIndex;category": feature "12" in layer 0
            // becomes "12;0;" followed by the category.
            if (_formMap != null && !bReentrant)
            {
                //Notify map window
                try
                {
                    if (bSelected == 0)
                    {
                        _formMap.RemoveSelection(strFeature + ";" + iLayerIndex.ToString() + ";" + strCategory);
                    }
                    else
                    {
                        int iId = Convert.ToInt32(strFeature);
                        IGeometry geom = VectorLayerTools.FetchGeometry(_connPhotoDb, PhotoLayer.LayerName, iId);
                        // Features with no stored geometry are not added to the map selection.
                        if (geom != null)
                        {
                            _formMap.AddSelection(iId.ToString() + ";" + iLayerIndex.ToString() + ";" + strCategory, geom);
                        }
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }

            // The grid part below needs a handle; without one only the map was updated.
            if (!this.IsHandleCreated)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { this.OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction, true); }));
                return;
            }

            // Deselection only changes the map; the grid focus moves only when a feature becomes
            // selected.
            if (bSelected == 0)
            {
                return;
            }

            try
            {
                // LocateByValue yields the row handle of the photo with this id; a negative result
                // leaves the focus unchanged.
                int iSelectedItemIndex = _gvPhotos.LocateByValue(PhotoLayer.F_ID, Convert.ToInt32(strFeature));
                if (iSelectedItemIndex >= 0)
                {
                    _gvPhotos.FocusedRowHandle = iSelectedItemIndex;
                    _gvPhotos.MakeRowVisible(iSelectedItemIndex);
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>Saves the dataset to disk and triggers a project save afterwards.</summary>
        /// <param name="strDirectory">The root directory to save to.</param>
        /// <param name="bAutoSave">Is this automatic housekeeping or an explicit user action?</param>
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            // The base save runs first in any case.
            base.SaveContext(strDirectory, bAutoSave);

            try
            {
            }
            finally
            {
                // Only an explicit save clears Dirty; an autosave leaves it set.
                if (!bAutoSave)
                {
                    this.Dirty = false;
                }
            }
        }


        #region Control service logic

        /// <summary>Called when our tool is first requested to show up.</summary>
        protected override void InitializeUi()
        {
            try
            {
                // The panel is enabled and the database opened only while the 3D view reports a
                // loaded model (IsModelLoaded returns 1); otherwise the UI stays as ResetUi left
                // it.
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    _pnlContent.Enabled = this.Enabled = true;
                    // PopulateGrid, reached through InitializeDatabase when the grid is still
                    // unbound, enables this again; afterwards focus changes decide its state.
                    _barBtnRemove.Enabled = false;

                    this.InitializeDatabase();
                    // Remove-all is enabled only when the grid holds rows; the add and remove
                    // handlers recompute it the same way.
                    _barBtnRemoveAll.Enabled = _gvPhotos.DataRowCount > 0;

                    _barItemGeoImager.Glyph = Resources.imgLockOpen16;
                    _barItemGeoImager.Hint = Resources.strFeatureUnlocked;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>Called when there is no longer a valid model loaded in the 3D view.</summary>
        protected override void ResetUi()
        {
            try
            {
                // The server-mode source built over _connPhotoDb is disposed and unbound, so the
                // grid stops reading through it.
                if (_gridPhotos.DataSource != null)
                {
                    XPServerCollectionSource src = (XPServerCollectionSource)_gridPhotos.DataSource;
                    src.Dispose();
                    _gridPhotos.DataSource = null;
                }

                _gridPhotos.RefreshDataSource();

                _barBtnAdd.Enabled = false;
                _barBtnRemove.Enabled = false;
                _barBtnRemoveAll.Enabled = false;
                _barBtnShowAll.Enabled = false;
                _barBtnHideAll.Enabled = false;
                _barBtnFind.Enabled = false;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // The locked look, the disabled panel and a cleared Dirty flag are applied in
                // finally, even if resetting the grid threw.
                _barItemGeoImager.Glyph = Resources.imgLock16;
                _barItemGeoImager.Hint = Resources.strFeatureLocked;

                _pnlContent.Enabled = this.Enabled = false;
                this.Dirty = false;
            }
        }

        /// <summary>Shows the tool preferences and applies changed settings.</summary>
        protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
            GeoImagerToolPropertiesForm form = new GeoImagerToolPropertiesForm((GeoImagerSettings)_settings);
            // Only an OK result pushes the settings to the 3D view and the map.
            bool bChanged = form.ShowDialog(this) == DialogResult.OK;
            if (bChanged)
            {
                this.UpdateVectorLayerSettings();
                this.ApplyLayerStyleToMap();
            }

            // OR-ing keeps an earlier unsaved change marked when this dialog is cancelled.
            this.Dirty |= bChanged;
        }

        /// <summary>Hooks up some unique event handlers of interest related to the model data.</summary>
        protected override void OnModelLoaded()
        {
            try
            {
                // These subscriptions are removed in OnModelClosed; each load must be matched by a
                // close, or the handlers would run more than once per event.
                AlvoZoNET.ObjectContextMenuRequested += this.OnObjectContextMenuRequested;
                AlvoZoNET.FeatureSelected += this.OnFeatureSelected;

                _converterMapToModel = CoordinateTransformationService.GetTransformation(4326, AlvoZoNET.GetModelSrid());

                // Locks on the same object as OnFeatureLayerCreated and RegisterMapLayer, so
                // opening the database does not interleave with layer registration.
                lock (this)
                {
                    this.InitializeDatabase();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            finally
            {
                // The base hook runs in finally, so it runs even when setup here failed.
                base.OnModelLoaded();
            }
        }

        /// <summary>Unhooks our event handlers.</summary>
        protected override void OnModelClosed()
        {
            try
            {
                // Mirrors OnModelLoaded: events are unhooked, the connection disposed, and the
                // layer fields cleared, so the next model's InitializeDatabase and
                // RegisterMapLayer start fresh.
                AlvoZoNET.ObjectContextMenuRequested -= this.OnObjectContextMenuRequested;
                AlvoZoNET.FeatureSelected -= this.OnFeatureSelected;

                if (_connPhotoDb != null)
                {
                    _connPhotoDb.Dispose();
                    _connPhotoDb = null;
                }

                _converterMapToModel = null;

                _layerPhotos = null;
                _layerLabels = null;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            finally
            {
                base.OnModelClosed();
            }
        }

        /// <summary>Brings the requested object to front.</summary>
        public override void FocusFeature(int iId, string strContext, string strDataSource)
        {
            // The panel is shown, and left showing, to get a handle; the call is then re-posted
            // and runs again once the handle exists.
            if (!this.IsHandleCreated)
            {
                //Our tab may not be visible but we still need a handle to speed up further consecutive initializations
                DockPanel.Show();
                this.BeginInvoke(new MethodInvoker(delegate { this.FocusFeature(iId, strContext, strDataSource); }));
                return;
            }

            // Calls from another thread are re-posted to the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { this.FocusFeature(iId, strContext, strDataSource); }));
                return;
            }

            try
            {
                // The panel is made visible and active before the row is located, so the focused
                // row is seen.
                if (DockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    DockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }

                DockPanel.DockManager.ActivePanel = DockPanel;

                // The delegate argument only stops an attached debugger; focus changes only when a
                // non-negative handle is returned.
                int iSelectedItemIndex = _gvPhotos.LocateByValue(PhotoLayer.F_ID, iId, delegate(object arguments)
                                                                                        {
                                                                                            if (Debugger.IsAttached)
                                                                                            {
                                                                                                Debugger.Break();
                                                                                            }
                                                                                        });
                if (iSelectedItemIndex >= 0)
                {
                    _gvPhotos.FocusedRowHandle = iSelectedItemIndex;
                    _gvPhotos.MakeRowVisible(iSelectedItemIndex);
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>Brings up the context menu for the given feature, if such exists.</summary>
        public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
        {
            // Same handle bootstrap as OnObjectContextMenuRequested: briefly show and hide the
            // panel inside a DockManager update, then re-post the request.
            if (!this.IsHandleCreated)
            {
                //Our tab may not be visible but we still need a handle to speed up further consecutive initializations
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();

                    this.BeginInvoke(new MethodInvoker(delegate { this.RequestFeatureContextMenu(iId, strContext, strDataSource); }));
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                }
            }
            else
            {
                // Calls from another thread are re-posted to the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate { this.RequestFeatureContextMenu(iId, strContext, strDataSource); }));
                    return;
                }

                try
                {
                    // The wrapper is loaded here and stored in the Tag, which every photo menu
                    // action reads.
                    PhotoWrapper photo = new PhotoWrapper(_connPhotoDb, iId);
                    _barLblMenuName.Tag = photo;
                    Point pt = Cursor.Position;
                    _pmPhoto.ShowPopup(pt);
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                }
            }
        }

        private void OnPhotoMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Runs each time the photo menu opens: the header shows the caption from the Tag's
                // wrapper, and the visibility check is read from the database, not from the
                // wrapper.
                PhotoWrapper photo = (PhotoWrapper)_barLblMenuName.Tag;
                _barLblMenuName.Caption = photo.Caption;
                _barBtnMenuVisible.Down = VectorLayerTools.IsFeatureVisible(_connPhotoDb, PhotoLayer.LayerName, photo.Id);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotoVisibleBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                PhotoWrapper photo = (PhotoWrapper)_barLblMenuName.Tag;
                // The new state is the opposite of the visibility captured when the wrapper was
                // loaded: a photo loaded as visible is set hidden. The grid, this feature in the
                // 3D view and the map are then refreshed in that order.
                VectorLayerTools.SetFeatureVisible(_connPhotoDb, PhotoLayer.LayerName, photo.Id, !photo.Visible);

                this.UpdatePhotoGrid();

                AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, new List<String>(new String[] { photo.Id.ToString() }));

                if (_formMap != null)
                {
                    _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotoDisplayBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                PhotoWrapper photo = (PhotoWrapper)_barLblMenuName.Tag;

                // Opens a modeless viewer owned by this control; each click opens a new viewer
                // window.
                ImageViewerForm form = new ImageViewerForm(_connPhotoDb, photo.Id, photo.Caption);
                form.Show(this);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotoNavigateToBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                PhotoWrapper photo = (PhotoWrapper)_barLblMenuName.Tag;
                GeoImagerSettings s = (GeoImagerSettings)_settings;

                // A photo without stored geometry cannot be navigated to, so nothing happens.
                IGeometry geom = VectorLayerTools.FetchGeometry(_connPhotoDb, PhotoLayer.LayerName, photo.Id);
                if (geom == null)
                {
                    return;
                }

                // The geometry is expected to be a point; any other type throws
                // InvalidCastException, which the catch below reports.
                NetTopologySuite.Geometries.Point pt = (NetTopologySuite.Geometries.Point)geom;
                double dHeight = pt.Z;
                // A point without Z gives NaN, which is treated as height 0.
                if (Double.IsNaN(dHeight))
                {
                    dHeight = 0.0;
                }

                // With RelativeToTerrain the height is passed through GetTerrainLevelAtPosition;
                // the height offset is added afterwards in both cases. Without it, a point with no
                // Z and an offset of 2 gives a height of 2.
                if (s.RelativeToTerrain)
                {
                    dHeight = AlvoZoNET.GetTerrainLevelAtPosition(pt.X, pt.Y, dHeight);
                }

                dHeight += s.HeightOffset;

                // A panorama is left first when one is open, that is when the current panorama
                // image index is 0 or more.
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                {
                    AlvoZoNET.ExitPanoramaMode();
                }

                AlvoZoNET.NavigateToPosition(pt.X, pt.Y, dHeight, 3000);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotoRemoveBtnClick(object sender, ItemClickEventArgs e)
        {
            // A failed license check stops the action before the confirmation dialog; the add and
            // remove handlers all start with this check.
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            try
            {
                DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion,
                                                                         SystemIcons.Question, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    PhotoWrapper photo = (PhotoWrapper)_barLblMenuName.Tag;

                    // The photo feature and any route-layer feature with the same id are both
                    // deleted.
                    VectorLayerTools.DeleteFeature(_connPhotoDb, PhotoLayer.LayerName, photo.Id);
                    VectorLayerTools.DeleteFeature(_connPhotoDb, RouteLayer.LayerName, photo.Id);

                    //Notify 3D view
                    AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, new List<String>(new String[] { photo.Id.ToString() }));
                    // After the 3D view is told about the removed id, a render is requested, then
                    // the grid and the map follow.
                    AlvoZoNET.RequestRender();

                    this.UpdatePhotoGrid();

                    if (_formMap != null)
                    {
                        _formMap.UpdateMap();
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosGridLayout(object sender, EventArgs e)
        {
            // Keeps the find button's pressed state equal to the find panel's visibility whenever
            // the view's layout changes.
            _barBtnFind.Down = _gvPhotos.IsFindPanelVisible;
        }

        private void OnPhotosGridDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Hit-test at the mouse position; only row or cell hits open the viewer, so
                // double-clicks on headers or empty space do nothing.
                Point pt = _gridPhotos.PointToClient(Control.MousePosition);
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = _gvPhotos.CalcHitInfo(pt);
                if (info.InRow || info.InRowCell)
                {
                    BasePersistentClass item = (BasePersistentClass)_gvPhotos.GetRow(info.RowHandle);
                    if (item != null)
                    {
                        // Id and caption are read by member name from the dynamic persistent
                        // object that backs the row.
                        int iId = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_ID));
                        String strCaption = Convert.ToString(item.GetMemberValue(PhotoLayer.F_CAPTION));
                        ImageViewerForm form = new ImageViewerForm(_connPhotoDb, iId, strCaption);
                        form.Show(this);
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                BasePersistentClass item = (BasePersistentClass)_gvPhotos.GetRow(e.RowHandle);
                if (item != null)
                {
                    // After a row edit such as a caption change, the 3D view reloads this one
                    // feature.
                    int iId = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_ID));

                    AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, new List<String>(new String[] { iId.ToString() }));
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // Set in finally, so a failed notification never keeps the user stuck on the row.
                e.Valid = true;
            }
        }

        private void OnPhotosGridRowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            try
            {
                // Negative handles are not data rows and are ignored.
                if (e.RowHandle >= 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (e.Column == _visible_)
                        {
                            BasePersistentClass item = (BasePersistentClass)_gvPhotos.GetRow(e.RowHandle);
                            if (item != null)
                            {
                                // The new value is (old + 1) % 2: 0 becomes 1, 1 becomes 0, and a
                                // stored 2 would become 1.
                                int iVisible = (Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_VISIBLE)) + 1) % 2;
                                int iId = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_ID));
                                VectorLayerTools.SetFeatureVisible(_connPhotoDb, PhotoLayer.LayerName, iId, (iVisible == 1));
                                AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, new List<String>(new String[] { iId.ToString() }));
                                AlvoZoNET.RequestRender();

                                if (_formMap != null)
                                {
                                    _formMap.UpdateMap();
                                }

                                // The persistent object is reloaded and the row refreshed so the
                                // checkbox shows the value just written; e.Handled marks the click
                                // as processed by this handler.
                                item.Reload();
                                _gvPhotos.RefreshRow(e.RowHandle);
                                e.Handled = true;
                            }
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        BasePersistentClass item = (BasePersistentClass)_gvPhotos.GetRow(e.RowHandle);
                        if (item != null)
                        {
                            int iId = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_ID));
                            PhotoWrapper photo = new PhotoWrapper(_connPhotoDb, iId);

                            _barLblMenuName.Tag = photo;

                            _pmPhoto.ShowPopup(Cursor.Position);
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosGridFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Enabled exactly when a data row has focus; the remove handler itself acts on the
            // selected rows.
            _barBtnRemove.Enabled = _gvPhotos.FocusedRowHandle >= 0;
        }

        private void OnPhotosGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Placeholder rows the server-mode source has not loaded yet, and null rows, get no
            // value.
            if (e.Row is NotLoadedObject || e.Row == null)
            {
                return;
            }

            if (e.IsGetData)
            {
                // Matched on the column's Name against PhotoLayer.F_VISIBLE; other unbound columns
                // get nothing from here.
                switch (e.Column.Name)
                {
                    case PhotoLayer.F_VISIBLE:
                        BasePersistentClass item = (BasePersistentClass)e.Row;
                        int iVisible = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_VISIBLE));
                        // The stored integer becomes the checkbox state: any nonzero value reads
                        // as checked.
                        e.Value = iVisible != 0;
                        break;
                }
            }
            else
            {
                switch (e.Column.Name)
                {
                    case PhotoLayer.F_VISIBLE:
                        // The checkbox state becomes 1 or 0 and is written to the row object, the
                        // database and this feature in the 3D view; the map is not redrawn here.
                        int iVisible = ((bool)e.Value) ? 1 : 0;
                        BasePersistentClass item = (BasePersistentClass)e.Row;
                        item.SetMemberValue(PhotoLayer.F_VISIBLE, iVisible);
                        int iId = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_ID));
                        VectorLayerTools.SetFeatureVisible(_connPhotoDb, PhotoLayer.LayerName, iId, (iVisible == 1));
                        AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, new List<String>(new String[] { iId.ToString() }));
                        break;
                }
            }
        }

        private void OnPhotoLocationBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                PhotoWrapper photo = (PhotoWrapper)_barLblMenuName.Tag;

                // The stored geometry is cast to a point and handed to the dialog as its starting
                // position; no geometry passes null.
                IPoint posGeo = (IPoint)VectorLayerTools.FetchGeometry(_connPhotoDb, PhotoLayer.LayerName, photo.Id);

                ImageLocationForm dialog = new ImageLocationForm(posGeo);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only a successful UpdateGeometry notifies the 3D view and the map; a cancel
                    // or a false result changes nothing. The grid is not reloaded because it has
                    // no location column.
                    if (VectorLayerTools.UpdateGeometry(_connPhotoDb, PhotoLayer.LayerName, photo.Id, dialog.Position))
                    {
                        //Notify 3D view
                        AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, new List<String>(new String[] { photo.Id.ToString() }));
                        AlvoZoNET.RequestRender();

                        if (_formMap != null)
                        {
                            _formMap.UpdateMap();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnVisibilityEditValueChanged(object sender, EventArgs e)
        {
            // Commits a checkbox change at once: closing the editor pushes the value into the row,
            // and UpdateCurrentRow ends the row edit, which raises ValidateRow.
            _gvPhotos.CloseEditor();
            _gvPhotos.UpdateCurrentRow();
        }

        private void OnPhotosShowAllBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // One bulk update of the database, then the grid is reloaded and the whole 3D
                // layer is refreshed instead of single ids.
                VectorLayerTools.SetAllFeaturesVisible(_connPhotoDb, PhotoLayer.LayerName, true);
                this.UpdatePhotoGrid();

                AlvoZoNET.UpdateFeatureLayer(0, Resources.strGeoImager_prefix, 0);

                if (_formMap != null)
                {
                    _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosHideAllBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same sequence as show-all, with every photo set hidden.
                VectorLayerTools.SetAllFeaturesVisible(_connPhotoDb, PhotoLayer.LayerName, false);
                this.UpdatePhotoGrid();

                AlvoZoNET.UpdateFeatureLayer(0, Resources.strGeoImager_prefix, 0);

                if (_formMap != null)
                {
                    _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosFindBtnClick(object sender, ItemClickEventArgs e)
        {
            // Toggles the find panel; OnPhotosGridLayout keeps the button state in step.
            if (!_gvPhotos.IsFindPanelVisible)
            {
                _gvPhotos.ShowFindPanel();
            }
            else
            {
                _gvPhotos.HideFindPanel();
            }
        }

        private void OnPhotosRemoveBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            // With no selected rows nothing happens, not even the confirmation dialog.
            if (_gvPhotos.SelectedRowsCount == 0)
            {
                return;
            }

            try
            {
                DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion,
                                                                         SystemIcons.Question, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    List<String> IDsToUpdate = new List<String>();

                    // The grid allows multiple selection. Each selected data row is deleted by id
                    // from the photo and route layers, and the ids are collected so the 3D view
                    // gets one UpdateFeatures call; rows whose object is null are skipped.
                    int[] aiSelectedRows = _gvPhotos.GetSelectedRows();
                    foreach (int iRow in aiSelectedRows)
                    {
                        BasePersistentClass item = (BasePersistentClass)_gvPhotos.GetRow(iRow);
                        if (item != null)
                        {
                            int iId = Convert.ToInt32(item.GetMemberValue(PhotoLayer.F_ID));

                            VectorLayerTools.DeleteFeature(_connPhotoDb, PhotoLayer.LayerName, iId);
                            VectorLayerTools.DeleteFeature(_connPhotoDb, RouteLayer.LayerName, iId);

                            IDsToUpdate.Add(iId.ToString());
                        }
                    }

                    AlvoZoNET.UpdateFeatures(0, Resources.strGeoImager_prefix, IDsToUpdate);
                    AlvoZoNET.RequestRender();

                    this.UpdatePhotoGrid();

                    if (_formMap != null)
                    {
                        _formMap.UpdateMap();
                    }

                    // Recomputed because the deletion may have emptied the grid.
                    _barBtnRemoveAll.Enabled = _gvPhotos.DataRowCount > 0;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosRemoveAllBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }
            try
            {
                DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteAllObjects, Resources.strDeleteAllObjectsQuestion,
                                                                         SystemIcons.Question, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Route rows are deleted, then photo rows, then clientColumn is cleared on the
                    // route layer. Each statement runs separately, so an error in a later one
                    // leaves the earlier ones applied before the catch reports it.
                    using (DbCommand command = _connPhotoDb.CreateCommand())
                    {
                        command.CommandText = "DELETE FROM " + RouteLayer.TableRoutes;
                        command.ExecuteNonQuery();
                    }

                    using (DbCommand command = _connPhotoDb.CreateCommand())
                    {
                        command.CommandText = "DELETE FROM " + PhotoLayer.TablePhotos;
                        command.ExecuteNonQuery();
                    }

                    using (DbCommand command = _connPhotoDb.CreateCommand())
                    {
                        command.CommandText = "UPDATE " + RouteLayer.LayerName + " SET clientColumn = ''";
                        command.ExecuteNonQuery();
                    }

                    // Everything changed, so the whole 3D layer is refreshed instead of a list of
                    // ids.
                    AlvoZoNET.UpdateFeatureLayer(0, Resources.strGeoImager_prefix, 0);
                    AlvoZoNET.RequestRender();

                    this.UpdatePhotoGrid();

                    if (_formMap != null)
                    {
                        _formMap.UpdateMap();
                    }

                    _barBtnRemoveAll.Enabled = _gvPhotos.DataRowCount > 0;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosAddFileBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            // A default project has no folder for the data directory, so the user is asked to save
            // first; InitializeDatabase would do nothing in that case.
            if (Project.IsDefault)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
                return;
            }

            try
            {
                OpenFileDialog fileSelectDlg = new OpenFileDialog();
                fileSelectDlg.Filter = Resources.strGeoImageFileFilter;
                if (fileSelectDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Opens or creates the database if that has not happened yet, so the import
                    // has a connection to write to.
                    this.InitializeDatabase();
                    // The import dialog gets the connection, the coordinate transformation and the
                    // chosen file; the grid, map and remove-all button are refreshed only when it
                    // returns OK.
                    ImportImagesForm dlg = new ImportImagesForm(_connPhotoDb, _converterMapToModel, fileSelectDlg.FileName);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        this.UpdatePhotoGrid();

                        if (_formMap != null)
                        {
                            _formMap.UpdateMap();
                        }

                        _barBtnRemoveAll.Enabled = _gvPhotos.DataRowCount > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnPhotosAddDirectoryBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            // Same save-required rule as adding a single file.
            if (Project.IsDefault)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
                return;
            }

            try
            {
                global::Shared.UI.Forms.FolderSelectDialog dirSelectDlg = new global::Shared.UI.Forms.FolderSelectDialog();
                if (dirSelectDlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.InitializeDatabase();
                    // Same import path as for a single file, with the chosen folder instead.
                    ImportImagesForm dlg = new ImportImagesForm(_connPhotoDb, _converterMapToModel, dirSelectDlg.SelectedPath);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        this.UpdatePhotoGrid();

                        if (_formMap != null)
                        {
                            _formMap.UpdateMap();
                        }

                        _barBtnRemoveAll.Enabled = _gvPhotos.DataRowCount > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, and with it the popup menus created in it, before
            // the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the grid with its four columns and six event handlers, the
        /// standalone photo toolbar, the add drop-down and the photo context menu, and wires each
        /// bar item to its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeoImagerForm));
            this._gridPhotos = new DevExpress.XtraGrid.GridControl();
            this._gvPhotos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._visible_ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colFilename = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barPhotos = new DevExpress.XtraBars.Bar();
            this._barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
            this._pmAdd = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnAddFile = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnAddDirectory = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnShowAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnHideAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFind = new DevExpress.XtraBars.BarButtonItem();
            this._pmPhoto = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblMenuName = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnMenuVisible = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMenuNavigate = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMenuDisplay = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMenuLocation = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMenuRemove = new DevExpress.XtraBars.BarButtonItem();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPhotos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvPhotos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
            this._pnlContent.Controls.Add(this._gridPhotos);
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
            this._barBtnPreferences.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000001");
            this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barPhotos});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnAdd,
            this._barBtnShowAll,
            this._barBtnHideAll,
            this._barBtnRemove,
            this._barBtnAddFile,
            this._barBtnAddDirectory,
            this._barLblMenuName,
            this._barBtnMenuVisible,
            this._barBtnMenuRemove,
            this._barBtnMenuNavigate,
            this._barBtnMenuDisplay,
            this._barBtnFind,
            this._barBtnMenuLocation,
            this._barBtnRemoveAll});
            this._mgrBar.MaxItemId = 15;
            // 
            // _gridPhotos
            // 
            resources.ApplyResources(this._gridPhotos, "_gridPhotos");
            this._gridPhotos.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridPhotos.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridPhotos.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridPhotos.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridPhotos.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridPhotos.MainView = this._gvPhotos;
            this._gridPhotos.MenuManager = this._mgrBar;
            this._gridPhotos.Name = "_gridPhotos";
            this._gridPhotos.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this._hlpProvider.SetShowHelp(this._gridPhotos, ((bool)(resources.GetObject("_gridPhotos.ShowHelp"))));
            this._gridPhotos.UseEmbeddedNavigator = true;
            this._gridPhotos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvPhotos});
            // 
            // _gvPhotos
            // 
            this._gvPhotos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._visible_,
            this._colCaption,
            this._colFilename,
            this._colTimestamp});
            this._gvPhotos.GridControl = this._gridPhotos;
            this._gvPhotos.Name = "_gvPhotos";
            this._gvPhotos.OptionsCustomization.AllowColumnMoving = false;
            this._gvPhotos.OptionsCustomization.AllowFilter = false;
            this._gvPhotos.OptionsCustomization.AllowGroup = false;
            this._gvPhotos.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvPhotos.OptionsDetail.EnableMasterViewMode = false;
            this._gvPhotos.OptionsMenu.EnableColumnMenu = false;
            this._gvPhotos.OptionsMenu.EnableFooterMenu = false;
            this._gvPhotos.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvPhotos.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvPhotos.OptionsSelection.MultiSelect = true;
            this._gvPhotos.OptionsView.ShowGroupPanel = false;
            this._gvPhotos.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnPhotosGridRowCellClick);
            this._gvPhotos.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnPhotosGridFocusedRowChanged);
            this._gvPhotos.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnPhotosGridValidateRow);
            this._gvPhotos.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnPhotosGridCustomUnboundColumnData);
            this._gvPhotos.DoubleClick += new System.EventHandler(this.OnPhotosGridDoubleClick);
            this._gvPhotos.Layout += new System.EventHandler(this.OnPhotosGridLayout);
            // 
            // _visible_
            // 
            resources.ApplyResources(this._visible_, "_visible_");
            this._visible_.ColumnEdit = this.repositoryItemCheckEdit1;
            this._visible_.FieldName = "00000000-0000-0000-0000-000000000005";
            this._visible_.Name = "_visible_";
            this._visible_.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._visible_.OptionsColumn.AllowMove = false;
            this._visible_.OptionsColumn.AllowShowHide = false;
            this._visible_.OptionsColumn.AllowSize = false;
            this._visible_.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._visible_.OptionsColumn.FixedWidth = true;
            this._visible_.OptionsFilter.AllowFilter = false;
            this._visible_.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.OnVisibilityEditValueChanged);
            // 
            // _colCaption
            // 
            resources.ApplyResources(this._colCaption, "_colCaption");
            this._colCaption.FieldName = PhotoLayer.F_CAPTION;
            this._colCaption.Name = "_colCaption";
            this._colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colCaption.OptionsColumn.AllowMove = false;
            this._colCaption.OptionsColumn.AllowShowHide = false;
            this._colCaption.OptionsFilter.AllowFilter = false;
            // 
            // _colFilename
            // 
            resources.ApplyResources(this._colFilename, "_colFilename");
            this._colFilename.FieldName = "filename";
            this._colFilename.Name = "_colFilename";
            this._colFilename.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colFilename.OptionsColumn.AllowMove = false;
            this._colFilename.OptionsColumn.AllowShowHide = false;
            this._colFilename.OptionsColumn.ReadOnly = true;
            this._colFilename.OptionsFilter.AllowFilter = false;
            // 
            // _colTimestamp
            // 
            resources.ApplyResources(this._colTimestamp, "_colTimestamp");
            this._colTimestamp.DisplayFormat.FormatString = "g";
            this._colTimestamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._colTimestamp.FieldName = "timestamp";
            this._colTimestamp.Name = "_colTimestamp";
            this._colTimestamp.OptionsColumn.AllowEdit = false;
            this._colTimestamp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colTimestamp.OptionsColumn.AllowMove = false;
            this._colTimestamp.OptionsColumn.AllowShowHide = false;
            this._colTimestamp.OptionsColumn.ReadOnly = true;
            this._colTimestamp.OptionsFilter.AllowFilter = false;
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _barPhotos
            // 
            this._barPhotos.BarName = "Photos";
            this._barPhotos.DockCol = 0;
            this._barPhotos.DockRow = 0;
            this._barPhotos.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barPhotos.FloatLocation = new System.Drawing.Point(341, 261);
            this._barPhotos.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFind, true)});
            this._barPhotos.OptionsBar.AllowQuickCustomization = false;
            this._barPhotos.OptionsBar.DisableClose = true;
            this._barPhotos.OptionsBar.DisableCustomization = true;
            this._barPhotos.OptionsBar.DrawBorder = false;
            this._barPhotos.OptionsBar.DrawDragBorder = false;
            this._barPhotos.OptionsBar.UseWholeRow = true;
            this._barPhotos.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barPhotos, "_barPhotos");
            // 
            // _barBtnAdd
            // 
            this._barBtnAdd.ActAsDropDown = true;
            this._barBtnAdd.AllowDrawArrow = true;
            this._barBtnAdd.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this._barBtnAdd, "_barBtnAdd");
            this._barBtnAdd.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000002");
            this._barBtnAdd.DropDownControl = this._pmAdd;
            this._barBtnAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnAdd.Glyph")));
            this._barBtnAdd.Id = 1;
            this._barBtnAdd.Name = "_barBtnAdd";
            // 
            // _pmAdd
            // 
            this._pmAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddFile),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddDirectory)});
            this._pmAdd.Manager = this._mgrBar;
            this._pmAdd.Name = "_pmAdd";
            // 
            // _barBtnAddFile
            // 
            resources.ApplyResources(this._barBtnAddFile, "_barBtnAddFile");
            this._barBtnAddFile.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000003");
            this._barBtnAddFile.Glyph = Resources.imgFile16;
            this._barBtnAddFile.Id = 5;
            this._barBtnAddFile.Name = "_barBtnAddFile";
            this._barBtnAddFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosAddFileBtnClick);
            // 
            // _barBtnAddDirectory
            // 
            resources.ApplyResources(this._barBtnAddDirectory, "_barBtnAddDirectory");
            this._barBtnAddDirectory.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000003");
            this._barBtnAddDirectory.Glyph = Resources.imgFolder16;
            this._barBtnAddDirectory.Id = 6;
            this._barBtnAddDirectory.Name = "_barBtnAddDirectory";
            this._barBtnAddDirectory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosAddDirectoryBtnClick);
            // 
            // _barBtnRemove
            // 
            resources.ApplyResources(this._barBtnRemove, "_barBtnRemove");
            this._barBtnRemove.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000002");
            this._barBtnRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRemove.Glyph")));
            this._barBtnRemove.Id = 4;
            this._barBtnRemove.Name = "_barBtnRemove";
            this._barBtnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosRemoveBtnClick);
            // 
            // _barBtnRemoveAll
            // 
            resources.ApplyResources(this._barBtnRemoveAll, "_barBtnRemoveAll");
            this._barBtnRemoveAll.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000002");
            this._barBtnRemoveAll.Glyph = Resources.imgDelete16;
            this._barBtnRemoveAll.Id = 14;
            this._barBtnRemoveAll.Name = "_barBtnRemoveAll";
            this._barBtnRemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosRemoveAllBtnClick);
            // 
            // _barBtnShowAll
            // 
            resources.ApplyResources(this._barBtnShowAll, "_barBtnShowAll");
            this._barBtnShowAll.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000002");
            this._barBtnShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnShowAll.Glyph")));
            this._barBtnShowAll.Id = 2;
            this._barBtnShowAll.Name = "_barBtnShowAll";
            this._barBtnShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosShowAllBtnClick);
            // 
            // _barBtnHideAll
            // 
            resources.ApplyResources(this._barBtnHideAll, "_barBtnHideAll");
            this._barBtnHideAll.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000002");
            this._barBtnHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHideAll.Glyph")));
            this._barBtnHideAll.Id = 3;
            this._barBtnHideAll.Name = "_barBtnHideAll";
            this._barBtnHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosHideAllBtnClick);
            // 
            // _barBtnFind
            // 
            resources.ApplyResources(this._barBtnFind, "_barBtnFind");
            this._barBtnFind.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000002");
            this._barBtnFind.Glyph = Resources.imgFind16;
            this._barBtnFind.Id = 12;
            this._barBtnFind.Name = "_barBtnFind";
            this._barBtnFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotosFindBtnClick);
            // 
            // _pmPhoto
            // 
            this._pmPhoto.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblMenuName),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuNavigate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuDisplay),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuLocation, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuRemove, true)});
            this._pmPhoto.Manager = this._mgrBar;
            this._pmPhoto.Name = "_pmPhoto";
            this._pmPhoto.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnPhotoMenuBeforePopup);
            // 
            // _barLblMenuName
            // 
            resources.ApplyResources(this._barLblMenuName, "_barLblMenuName");
            this._barLblMenuName.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000004");
            this._barLblMenuName.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblMenuName.Glyph")));
            this._barLblMenuName.Id = 7;
            this._barLblMenuName.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemAppearance.Normal.Font")));
            this._barLblMenuName.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblMenuName.Name = "_barLblMenuName";
            this._barLblMenuName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnMenuVisible
            // 
            this._barBtnMenuVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnMenuVisible, "_barBtnMenuVisible");
            this._barBtnMenuVisible.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000004");
            this._barBtnMenuVisible.Id = 8;
            this._barBtnMenuVisible.Name = "_barBtnMenuVisible";
            this._barBtnMenuVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotoVisibleBtnClick);
            // 
            // _barBtnMenuNavigate
            // 
            resources.ApplyResources(this._barBtnMenuNavigate, "_barBtnMenuNavigate");
            this._barBtnMenuNavigate.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000004");
            this._barBtnMenuNavigate.Id = 10;
            this._barBtnMenuNavigate.Name = "_barBtnMenuNavigate";
            this._barBtnMenuNavigate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotoNavigateToBtnClick);
            // 
            // _barBtnMenuDisplay
            // 
            resources.ApplyResources(this._barBtnMenuDisplay, "_barBtnMenuDisplay");
            this._barBtnMenuDisplay.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000004");
            this._barBtnMenuDisplay.Id = 11;
            this._barBtnMenuDisplay.Name = "_barBtnMenuDisplay";
            this._barBtnMenuDisplay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotoDisplayBtnClick);
            // 
            // _barBtnMenuLocation
            // 
            resources.ApplyResources(this._barBtnMenuLocation, "_barBtnMenuLocation");
            this._barBtnMenuLocation.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000004");
            this._barBtnMenuLocation.Id = 13;
            this._barBtnMenuLocation.Name = "_barBtnMenuLocation";
            this._barBtnMenuLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotoLocationBtnClick);
            // 
            // _barBtnMenuRemove
            // 
            resources.ApplyResources(this._barBtnMenuRemove, "_barBtnMenuRemove");
            this._barBtnMenuRemove.CategoryGuid = new System.Guid("00000000-0000-0000-0000-000000000004");
            this._barBtnMenuRemove.Id = 9;
            this._barBtnMenuRemove.Name = "_barBtnMenuRemove";
            this._barBtnMenuRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPhotoRemoveBtnClick);
            // 
            // GeoImagerForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("$this.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.HasProperties = true;
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("$this.LargeIcon")));
            this.Name = "GeoImagerForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("$this.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            this._pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPhotos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvPhotos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmPhoto)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private wrappers

        /// <summary>Convenience class that wraps typed data for a photo.</summary>
        private class PhotoWrapper
        {
            /// <summary>
            /// The id passed to the constructor, kept even when no row with it exists.
            /// </summary>
            internal Int32 Id
            {
                get;
                private set;
            }

            /// <summary>
            /// Caption read from the photo row; null when no row was found.
            /// </summary>
            internal String Caption
            {
                get;
                private set;
            }

            /// <summary>
            /// Filename read from the photo row; null when no row was found.
            /// </summary>
            internal String Filename
            {
                get;
                private set;
            }

            /// <summary>
            /// Visibility at the time the wrapper was built; OnPhotoVisibleBtnClick toggles from
            /// this value.
            /// </summary>
            internal Boolean Visible
            {
                get;
                private set;
            }

            /// <summary>
            /// Timestamp from the photo row; DateTime.MinValue when no row was found.
            /// </summary>
            internal DateTime Timestamp
            {
                get;
                private set;
            }

            /// <summary>ctor.</summary>
            internal PhotoWrapper(DbConnection conn, Int32 iId)
            {
                // Id is set before the query, so a wrapper for a missing id still has it, while
                // the other properties keep their defaults.
                this.Id = iId;

                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = "SELECT caption, filename, visibility, timestamp FROM " + PhotoLayer.TablePhotos + " WHERE id = " + iId.ToString() + ";";
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // A query by id normally yields one row; if it yields several, the last
                        // one read wins.
                        while (reader.Read())
                        {
                            this.Caption = reader.GetString(0);
                            this.Filename = reader.GetString(1);
                            // Any visibility value above 0 counts as visible.
                            this.Visible = (reader.GetInt32(2) > 0);
                            this.Timestamp = reader.GetDateTime(3);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
