/*
 * Keeps terrain level points in a SpatiaLite database in the project's data folder and shows them
 * in three places: the native 3D feature layer, a 2D map layer and a grid in this dock panel. When
 * a model loads, InitializeDatabase opens or creates the database and asks the native side to
 * build a feature layer asynchronously. The FeatureLayerCreated notification then styles that
 * layer and registers the 2D layers with the map. To add a point, the Add button sets _bActive and
 * starts a measurement, and the MeasurementStopped callback turns the first measured point into a
 * table row. Removing, toggling visibility, importing and exporting all write through the one
 * shared _connLevelDb and then tell the native layer, the grid and the map what changed. The 2D
 * layer fields are guarded by lock(this), and the Tag of _barLblMenuName carries the LevelWrapper
 * of the row whose context menu is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using Microsoft.Data.Sqlite;
using NetTopologySuite.IO;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;

namespace AlvoZo.UI.Tools.TerrainLevel
{
    /// <summary>Dialog definition.</summary>
    internal class TerrainLevelForm : TemplateToolControl
    {
        /// <summary>
        /// A static constructor runs once per type, before first use, so this category name is
        /// added to the shared CategoryNames collection once, however many forms are created.
        /// </summary>
        static TerrainLevelForm()
        {
            CategoryNames.Add(CalleToConstants.kTerrainLevelCategoryName);
        }

        /// <summary>
        /// Pushes display settings into the native feature layer of this category. It is static, so
        /// the caller passes the settings in; OnFeatureLayerCreated passes the form's own settings.
        /// </summary>
        public static void UpdateLayerStyle(TerrainLevelSettings settings)
        {
            // Every setter sits between BeginFeatureLayerTransaction and
            // EndFeatureLayerTransaction for the same index and category.
            AlvoZoNET.BeginFeatureLayerTransaction(0, CalleToConstants.kTerrainLevelCategoryName);
            try
            {
                AlvoZoNET.SetFeatureLayerVisible(0, CalleToConstants.kTerrainLevelCategoryName, 1);
                AlvoZoNET.SetFeatureLayerGeometryVisible(0, CalleToConstants.kTerrainLevelCategoryName, 1);
                AlvoZoNET.SetFeatureLayerMeasureVisible(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                // Labels follow the same LabelsVisible flag that ApplyLayerStyleToMap applies to
                // the 2D label layer, so both views agree. Booleans are passed to the native API
                // as 1 or 0.
                AlvoZoNET.SetFeatureLayerLabelsVisible(0, CalleToConstants.kTerrainLevelCategoryName, settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0);
                AlvoZoNET.SetFeatureLayerToolTipVisible(0, CalleToConstants.kTerrainLevelCategoryName, 1);
                // Pt_Id is the text column that OnMeasurementStopped fills with the formatted
                // coordinates. The 2D label layer uses the same column.
                AlvoZoNET.SetFeatureLayerTitle(0, CalleToConstants.kTerrainLevelCategoryName, "Pt_Id");
                AlvoZoNET.SetFeatureLayerSelectable(0, CalleToConstants.kTerrainLevelCategoryName, 1);
                // The scale comes from the measurement category properties, the same value the
                // Preferences and Add handlers pass to SetMeasurementCategoryProperties.
                AlvoZoNET.SetFeatureLayerScale(0, CalleToConstants.kTerrainLevelCategoryName, settings.MeasurementCategoryProperties.Scale);
                AlvoZoNET.SetFeatureLayerHeightOffset(0, CalleToConstants.kTerrainLevelCategoryName, 0.0d);
                AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                AlvoZoNET.SetFeatureLayerOffsetRelativeToPanoramaOnly(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                AlvoZoNET.SetFeatureLayerStyle(0, CalleToConstants.kTerrainLevelCategoryName, 0, 0, 2);
                // The colour goes in as separate R, G, B and A bytes. GetMapStyle applies the same
                // settings colour to the 2D symbolizers.
                AlvoZoNET.SetFeatureLayerColor(0, CalleToConstants.kTerrainLevelCategoryName, settings.Color.R, settings.Color.G, settings.Color.B, settings.Color.A);
            }
            catch(Exception ex)
            {
                // The method is static and has no form instance, so the error dialog is shown
                // without an owner window.
                TemplateMessageBox.ShowDialog(null, Properties.Resources.strError, ex);
            }
            finally
            {
                // Because this is in finally, the transaction is ended whether or not one of the
                // setters above threw.
                AlvoZoNET.EndFeatureLayerTransaction(0, CalleToConstants.kTerrainLevelCategoryName);
            }
        }

        /// <summary>
        /// Subscribes to the map's MapReady and to the native feature-layer events here, in the
        /// constructor. That way the creation notification that InitializeDatabase triggers later
        /// reaches this form.
        /// </summary>
        public TerrainLevelForm(MapForm formMap)
        {
            InitializeComponent();

            // The settings are keyed by the full type name, so every instance of this form shares
            // one settings identity.
            _settings = new TerrainLevelSettings(GetType().FullName);

            _formMap = formMap;
            // OnMapReady forces RegisterMapLayer, so the 2D layers are rebuilt whenever the map
            // becomes ready.
            _formMap.MapReady += OnMapReady;

            // One notification bar is created and reused. OnMeasurementStarted sets its text and
            // installs it, and OnMeasurementStopped removes it again.
            _notificationBar = new TerrainLevelNotificationBar();

            // Both handlers ignore categories other than this tool's, so other tools' layers pass
            // through.
            AlvoZoNET.FeatureLayerCreated += OnFeatureLayerCreated;
            AlvoZoNET.FeatureLayerCreationFailed += OnFeatureLayerCreationFailed;

            // 
            // barItemTerrainLevel
            // 
            _barItemTerrainLevel = new BarStaticItem();
            // The status item starts in the locked state. InitializeUi switches it to the unlocked
            // glyph and hint when the model check passes, and ResetUi switches it back.
            _barItemTerrainLevel.Glyph = Properties.Resources.imgLock16;
            _barItemTerrainLevel.Hint = Properties.Resources.strFeatureLocked;
            _barItemTerrainLevel.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            _barItemTerrainLevel.Border = BorderStyles.Default;
            // This runs after InitializeComponent, so the status bar from the base class exists by
            // now.
            _barStatus.ItemLinks.Add(_barItemTerrainLevel);
        }

        /// <summary>
        /// This is a prefix test, so any category that starts with the tool's name counts, for
        /// example the name plus a suffix. OnFeatureSelected and the layer-creation handlers
        /// compare exactly instead. A null argument throws NullReferenceException.
        /// </summary>
        public bool IsLevelCategory(string strCategory)
        {
            return strCategory.StartsWith(CalleToConstants.kTerrainLevelCategoryName);
        }

        /// <summary>Register the map layer.</summary>
        private void RegisterMapLayer(
            bool bForce)
        {
            // Without an open database there is no file to build a layer from. The path below
            // points at the same file that InitializeDatabase opened.
            if (_connLevelDb == null)
                return;

            // This lock on the form is shared with OnFeatureLayerCreated and OnModelLoaded. C#
            // locks are re-entrant on the same thread, so the nested lock reached from
            // OnFeatureLayerCreated does not deadlock.
            lock (this)
            {
                // A non-forced call, from OnFeatureLayerCreated, stops when the map is not ready
                // or the layers already exist. A forced call, from OnMapReady, goes on and
                // replaces both layer fields.
                if (!_formMap.IsMapReady || _layerLevels != null)
                {
                    if (!bForce)
                        return;
                }

                TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;
                string strFullPath = Path.Combine(Path.GetDirectoryName(Project.Filename), ltSettings.DataPath, CalleToConstants.kTerrainLevelSqliteFile);
                // If the file is missing, the layer fields stay as they were and nothing is drawn.
                if (File.Exists(strFullPath))
                {
                    // CreateDatabaseLayer returns a pair. V1 is kept as the label layer and V2 as
                    // the vector layer, and the dock panel's text is passed as the title.
                    var layers = _formMap.CreateDatabaseLayer(strFullPath, CalleToConstants.kTerrainLevelCategoryName, DockPanel.Text);
                    _layerLabels = layers.V1;
                    _layerLevels = layers.V2;
                    // The Tag points back to this form, so code that holds only the layer can
                    // reach the tool that owns it.
                    _layerLevels.Tag = this;
                    _layerLabels.LabelColumn = "Pt_Id";
                    // CustomTheme calls GetMapStyle for each feature row when the layer is drawn.
                    _layerLevels.Theme = new CustomTheme(GetMapStyle);

                    // Applies the marker size and label visibility from the settings, then redraws
                    // the map.
                    ApplyLayerStyleToMap();
                }
            }
        }

        /// <summary>Get map style.</summary>
        private IStyle GetMapStyle(
            SharpMap.Data.FeatureDataRow dr)
        {
            // Recolours the layer's own style objects in place with the settings colour and
            // returns that same style object for every row. As a result, all levels share one
            // colour. It returns null when there is no layer, no style, or when any cast or
            // assignment throws.
            IStyle style = null;

            try
            {
                if (_layerLevels == null)
                    return null;

                if (_layerLevels.Style == null)
                    return null;

                TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;
                Color c = ltSettings.Color;

                // The casts expect a PathPointSymbolizer with a SolidBrush fill and a
                // BasicLineSymbolizer. Any other type throws InvalidCastException, which the catch
                // below turns into a null result.
                PathPointSymbolizer ptSymb = (PathPointSymbolizer)_layerLevels.Style.PointSymbolizer;
                SolidBrush br = (SolidBrush)ptSymb.Fill;
                br.Color = c;

                BasicLineSymbolizer lnSymb = ((BasicLineSymbolizer)_layerLevels.Style.LineSymbolizer);
                lnSymb.Line.Color = c;

                // The plain Line, PointColor and Fill of the style get the same colour, so every
                // part of the style matches the symbolizers.
                _layerLevels.Style.Line.Color = c;
                ((SolidBrush)_layerLevels.Style.PointColor).Color = c;
                ((SolidBrush)_layerLevels.Style.Fill).Color = c;

                style = _layerLevels.Style;
            }
            catch (Exception)
            {
                // This breaks into the debugger only when one is attached. Otherwise the exception
                // is dropped and the method returns null.
                if(Debugger.IsAttached)
                    Debugger.Break();
            }
            return style;
        }

        /// <summary>Populate grid view.</summary>
        private void PopulateGrid()
        {
            try
            {
                // The data buttons are disabled first, so if the source cannot be built or the
                // call throws, they stay disabled. Remove-all and Reload are not touched here.
                _barBtnPointsAdd.Enabled = false;
                _barBtnPointsRemove.Enabled = false;
                _barBtnPointsShowAll.Enabled = false;
                _barBtnPointsHideAll.Enabled = false;
                _barBtnPointsImport.Enabled = false;
                _barBtnPointsExport.Enabled = false;

                // Builds a server-mode source over the table named after the category in
                // _connLevelDb. UpdateLevelGrid later casts this source to
                // XPServerCollectionSource.
                var ds = SqliteDataBindingHelper.CreateServerModeTableSource(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, true, null);
                if (ds != null)
                {
                    // The buttons are re-enabled only after the grid has a real source, so they
                    // never act on an unbound grid.
                    _gridPoints.DataSource = ds;
                    
                    _barBtnPointsAdd.Enabled = true;
                    _barBtnPointsRemove.Enabled = true;
                    _barBtnPointsShowAll.Enabled = true;
                    _barBtnPointsHideAll.Enabled = true;
                    _barBtnPointsImport.Enabled = true;
                    _barBtnPointsExport.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                // This is in finally, so the grid repaints after a failure too.
                _gridPoints.RefreshDataSource();
            }
        }

        /// <summary>Apply layer style to map.</summary>
        private void ApplyLayerStyleToMap()
        {
            // Pushes the marker size and label visibility into the 2D layers. Each layer is
            // skipped while it is still null, which is the case before RegisterMapLayer has found
            // the database file.
            TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;

            // The hint is twice the configured marker size. For example, MapMarkerSize 5 gives
            // MeterScaleHint 10.
            if (_layerLevels != null)
                _layerLevels.MeterScaleHint = ltSettings.MapMarkerSize * 2.0f;

            // Label visibility follows the same LabelsVisible flag that UpdateLayerStyle sends to
            // the native layer.
            if (_layerLabels != null)
                _layerLabels.Enabled = ltSettings.MeasurementCategoryProperties.LabelsVisible;

            if (_formMap != null)
                _formMap.UpdateMap();
        }

        /// <summary>Open or create the sqlite database.</summary>
        private void InitializeDatabase(
            bool bCreateIfNecessary = true)
        {
            // An unsaved default project has no folder for the database, so nothing is opened.
            // OnPointsAddBtnClick warns the user in that case before it gets here.
            if (Project.IsDefault)
                return;

            // Only the first successful call opens the connection; later calls just fill the grid
            // if it is still unbound. A new file gets the SpatiaLite metadata, the tool's
            // geometry_columns layout, an SRID row and the levels table. Once a connection exists,
            // CreateFeatureLayerAsync asks the native side for the layer, and
            // OnFeatureLayerCreated reacts when it is ready.
            try
            {
                // Obtain <model>\Data folder path.
                if (_connLevelDb == null)
                {
                    // InitializeUi, OnModelLoaded and the Add button all call this method. The
                    // null check on _connLevelDb makes the repeated calls open nothing new.
                    TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;
                    string strDataPath = Path.Combine(Path.GetDirectoryName(Project.Filename), ltSettings.DataPath);
                    // The data folder is created even when the caller passes false and no database
                    // is created afterwards.
                    if (!Directory.Exists(strDataPath))
                        Directory.CreateDirectory(strDataPath);

                    // The flag starts as the caller's wish and is cleared when the file already
                    // exists. With false and a missing file, _connLevelDb stays null, so no layer
                    // is requested and the grid stays empty.
                    bool bCreateDatabase = bCreateIfNecessary;

                    // Construct terrainlevel database file path within the data folder.
                    string strLevelFullPath = Path.Combine(strDataPath, CalleToConstants.kTerrainLevelSqliteFile);

                    // Create level database adhoc provider.
                    if (File.Exists(strLevelFullPath))
                    {
                        // The connection string is built through the builder, so the file path
                        // becomes a proper Data Source value.
                        SqliteConnectionStringBuilder sqlBld = new SqliteConnectionStringBuilder();
                        sqlBld.DataSource = strLevelFullPath;
                        string strConnLevelDb = sqlBld.ConnectionString;
                        _connLevelDb = SqliteHelper.GetSqliteConnection(strConnLevelDb, true);

                        // An existing file is used as it is: none of the schema steps below run
                        // against it.
                        bCreateDatabase = false;
                    }

                    if (bCreateDatabase)
                    {
                        SqliteConnectionStringBuilder sqlBld = new SqliteConnectionStringBuilder();
                        sqlBld.DataSource = strLevelFullPath;
                        string strConnLevelDb = sqlBld.ConnectionString;
                        // All the steps below run in order on this one connection, and each needs
                        // the tables that the steps before it created.
                        _connLevelDb = SqliteHelper.GetSqliteConnection(strConnLevelDb, true);

                        using (DbCommand cmd = _connLevelDb.CreateCommand())
                        {
                            // Turning off journaling and synchronous writes speeds up the schema
                            // build. InitSpatialMetaData is a SpatiaLite SQL function, so this
                            // command throws unless those functions are available on the
                            // connection; the catch below then disposes the connection.
                            cmd.CommandText =
                                "PRAGMA journal_mode = OFF; " +
                                "PRAGMA synchronous = OFF; " +
                                "SELECT InitSpatialMetaData(1);";
                            cmd.ExecuteNonQuery();
                        }

                        using (DbCommand cmd = _connLevelDb.CreateCommand())
                        {
                            // The geometry_columns that InitSpatialMetaData made has no
                            // geometry_format and takes lower-case names only: the tool's own
                            // layout below takes its place.
                            cmd.CommandText = "DROP TABLE geometry_columns";
                            cmd.ExecuteNonQuery();
                        }

                        using (DbCommand cmd = _connLevelDb.CreateCommand())
                        {
                            // The composite primary key allows one row per table and geometry
                            // column. geometry_format defaults to 'WKB'. The srid must exist in
                            // spatial_ref_sys, so the next step inserts it before the registration
                            // row.
                            cmd.CommandText =
                            "CREATE TABLE IF NOT EXISTS geometry_columns (" +
                                "f_table_name TEXT NOT NULL," +
                                "f_geometry_column TEXT NOT NULL," +
                                "geometry_type TINYINT NOT NULL," +
                                "coord_dimension TINYINT NOT NULL," +
                                "srid INT NOT NULL," +
                                "geometry_format TEXT NOT NULL DEFAULT 'WKB'," +
                                "CONSTRAINT geom_cols_ref_sys_fk FOREIGN KEY(srid) REFERENCES spatial_ref_sys(srid)," +
                                "CONSTRAINT pk_geom_cols PRIMARY KEY(f_table_name, f_geometry_column)" +
                            ")";
                            cmd.ExecuteNonQuery();
                        }

                        using (DbCommand cmd = _connLevelDb.CreateCommand())
                        {
                            // The model SRID comes from the native engine. The same value is used
                            // here, in the geometry_columns row and on each point written by
                            // OnMeasurementStopped, so all three match.
                            int iModelSrid = AlvoZoNET.GetModelSrid();
                            // INSERT OR IGNORE keeps any row that already has this srid. For an
                            // SRID of 3857, the values would be 3857, 'epsg', 3857, 'epsg:3857',
                            // an empty proj4 text and the projection text given here.
                            cmd.CommandText =
                                "INSERT OR IGNORE INTO spatial_ref_sys " +
                                "(srid, auth_name, auth_srid, ref_sys_name, proj4text, srtext) " +
                                "VALUES(" + iModelSrid.ToString() + ", 'epsg', " + iModelSrid.ToString() + ", 'epsg:" + iModelSrid.ToString() +
                                "', '', 'PROJCS[\"\", GEOGCS[\"\", DATUM[\"WGS_1984\", SPHEROID[\"WGS_1984\",6378137,298.257223563]], PRIMEM[\"Greenwich\",0], UNIT[\"Degree\",0.0174532925199433]], PROJECTION[\"Mercator_1SP\"], PARAMETER[\"False_Easting\",0], PARAMETER[\"False_Northing\",0], PARAMETER[\"Central_Meridian\",0], PARAMETER[\"Latitude_of_origin\",0], UNIT[\"Meter\",1]]')";
                            cmd.ExecuteNonQuery();
                        }

                        using (DbCommand cmd = _connLevelDb.CreateCommand())
                        {
                            // This registers column Geom of the terrain level table with type 0, 2
                            // coordinate dimensions and the model SRID.
                            cmd.CommandText =
                                "INSERT OR IGNORE INTO geometry_columns " +
                                "(f_table_name, f_geometry_column, geometry_type, coord_dimension, srid, geometry_format) " +
                                "VALUES('" + CalleToConstants.kTerrainLevelCategoryName + "', 'Geom', 0, 2, " + AlvoZoNET.GetModelSrid() + ", 'WKB')";
                            cmd.ExecuteNonQuery();
                        }

                        using (DbCommand cmd = _connLevelDb.CreateCommand())
                        {
                            // The levels' table that PopulateGrid reads and a new level is inserted into.
                            cmd.CommandText = "CREATE TABLE " + CalleToConstants.kTerrainLevelCategoryName + " (Id INTEGER PRIMARY KEY, Pt_Id TEXT, Visible INTEGER, Distances BLOB, TerrainProfile BLOB, Geom BLOB)";
                            // The CREATE TABLE has no IF NOT EXISTS. It is reached only when the
                            // file did not exist on entry, so the table is always new here. Id is
                            // an INTEGER PRIMARY KEY, which LevelWrapper, the grid and the native
                            // layer all use as the feature id.
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Create native feature providers.
                    if (_connLevelDb != null)
                    {
                        // Levels.
                        AlvoZoNET.CreateFeatureLayerAsync(CalleToConstants.kTerrainLevelCategoryName, CalleToConstants.kTerrainLevelCategoryName, strLevelFullPath, "Id", "Pt_Id", null, null, null, null, null, "Visible", null, null, null, 0, null, 1);
                    }
                }

                // Load data into grid view.
                if (IsHandleCreated && _connLevelDb != null && _gridPoints.DataSource == null)
                    PopulateGrid();
            }
            catch (Exception ex)
            {
                // Any failure disposes and clears the connection, so the next call starts from the
                // top again instead of working with a half-set-up connection.
                if(_connLevelDb != null)
                {
                    _connLevelDb.Dispose();
                    _connLevelDb = null;
                }

                // The failure is only logged; no dialog appears here. Callers see it only as
                // _connLevelDb still being null.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        /// <summary>Update level grid.</summary>
        private void UpdateLevelGrid()
        {
            // Without a window handle the grid has nothing to refresh.
            if (!IsHandleCreated)
                return;

            // The focused row handle is turned into a data-source index before reloading, because
            // handles are view positions. Afterwards the index is mapped back. For example, handle
            // 4 may map to index 7, and after the reload index 7 may sit at handle 3.
            int iRowFocused = _gvPoints.FocusedRowHandle;
            if (iRowFocused >= 0)
                iRowFocused = _gvPoints.GetDataSourceRowIndex(iRowFocused);

            try
            {
                _gridPoints.BeginUpdate();

                // The cast expects the server-mode source from PopulateGrid. If the grid was never
                // bound, ds is null and the next call throws; the catch below logs that and shows
                // it to the user.
                var ds = (XPServerCollectionSource)_gridPoints.DataSource;

                // Dropping the identity map throws away cached objects. Reload then reads rows
                // that were changed directly through SQL (inserts, deletes, visibility updates)
                // instead of stale copies.
                ds.Session.DropIdentityMap();
                ds.Reload();

                _gvPoints.BeginDataUpdate();

                // Setting the source to null and back forces the grid to rebind to the reloaded
                // collection. BeginDataUpdate and EndDataUpdate around it hold back repaints in
                // between.
                _gridPoints.DataSource = null;
                _gridPoints.DataSource = ds;

                _gvPoints.EndDataUpdate();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                // Focus is restored in finally, even after a failed reload. If the row is gone,
                // for example after a delete, GetRowHandle gives a negative handle and focus is
                // left alone.
                if (iRowFocused >= 0)
                {
                    iRowFocused = _gvPoints.GetRowHandle(iRowFocused);
                    if (iRowFocused >= 0)
                    {
                        // Focus location row
                        _gvPoints.FocusedRowHandle = iRowFocused;
                        _gvPoints.MakeRowVisible(iRowFocused);
                    }
                }

                // Pairs with the BeginUpdate at the start of the try block and runs whatever
                // happened inside it.
                _gridPoints.EndUpdate();
            }
        }

        /// <summary>Get level attributes.</summary>
        public IList<Pair<string, object>> GetLevelAttributes(
            int iId)
        {
            // Returns at most one pair: the first column's name (Pt_Id) and its string value for
            // the given Id. The list is empty when there is no connection or no matching row, or
            // when the read throws, for example because GetString meets a NULL Pt_Id.
            IList<Pair<string, object>> listAttributes = new List<Pair<string, object>>();

            try
            {
                if (_connLevelDb != null)
                {
                    using (DbCommand cmd = _connLevelDb.CreateCommand())
                    {
                        // The Id is an int formatted into the SQL text, so only digits and a sign
                        // can reach the query.
                        cmd.CommandText = "SELECT Pt_Id, Visible FROM " + CalleToConstants.kTerrainLevelCategoryName + " WHERE ID = " + iId.ToString() + " LIMIT 1";
                        using (DbDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                listAttributes.Add(new Pair<string, object>(rdr.GetName(0), rdr.GetString(0)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }

            return listAttributes;
        }

        /// <summary>Handle notification for a map ready.</summary>
        private void OnMapReady(
            object sender,
            EventArgs e)
        {
            // The map was just created, so registration is forced even if _layerLevels still
            // points at a layer from before.
            RegisterMapLayer(true);
        }

        /// <summary>Receiver for MeasurementStoppedCallback.</summary>
        private void OnMeasurementStopped(
            int iIndex,
            string strCategory,
            int iType,
            float fLength,
            float fHeightDifference,
            float fArea,
            float fTimestamp)
        {
            // Native callbacks can arrive off the UI thread. The call is posted back to the UI
            // thread with the same arguments, and this invocation returns at once.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(delegate () { OnMeasurementStopped(iIndex, strCategory, iType, fLength, fHeightDifference, fArea, fTimestamp); }));
                return;
            }

            try
            {
                // The toolbar and grid are re-enabled, and the notification removed, before any
                // filter below. That undoes what OnMeasurementStarted did for every measurement,
                // including ones from other tools or while this tool is inactive.
                EnableBar(_barPoints, true);
                _gridPoints.Enabled = true;

                CalleToControl.NotificationBar = null;

                TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;
                // _bActive is set only by the Add button. It stays true until one point has been
                // stored, so measurements started elsewhere are ignored.
                if (!_bActive)
                    return;

                if (string.IsNullOrEmpty(strCategory))
                    return;

                // Equals also implies StartsWith, so in effect the method returns unless the
                // category equals the configured name exactly.
                if (!strCategory.StartsWith(ltSettings.MeasurementCategoryProperties.Name) || !strCategory.Equals(ltSettings.MeasurementCategoryProperties.Name))
                    return;

                if (iIndex < 0)
                    return;

                // Only point index 0 of the measurement is read, so only the first measured point
                // becomes a level.
                double x = AlvoZoNET.GetMeasurementPointX(0, ltSettings.MeasurementCategoryProperties.Name, 0);
                double y = AlvoZoNET.GetMeasurementPointY(0, ltSettings.MeasurementCategoryProperties.Name, 0);
                double z = AlvoZoNET.GetMeasurementPointZ(0, ltSettings.MeasurementCategoryProperties.Name, 0);
                // The name is the three coordinates with three decimals in invariant culture,
                // joined by slashes. For example, x 1.5, y 2 and z -0.25 give
                // "1.500/2.000/-0.250".
                string strName = x.ToString("F3", System.Globalization.CultureInfo.InvariantCulture) + "/" + y.ToString("F3", System.Globalization.CultureInfo.InvariantCulture) + "/" + z.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);

                // The measurement is removed once its coordinates have been read. The point now
                // lives on only as a row in the levels table.
                AlvoZoNET.RemoveMeasurement(0, ltSettings.MeasurementCategoryProperties.Name);

                // GaiaGeoWriter writes a SpatiaLite geometry blob with X, Y, Z and the SRID. The
                // INSERT converts it with GeomFromGaiaGeo before storing it in Geom.
                GaiaGeoWriter geoWriter = new GaiaGeoWriter();
                geoWriter.HandleOrdinates = Ordinates.XYZ;
                geoWriter.HandleSRID = true;

                NetTopologySuite.Geometries.Point pt = new NetTopologySuite.Geometries.Point(x, y, z);
                // The point carries the model SRID, the same value registered in geometry_columns
                // when the database was created.
                pt.SRID = AlvoZoNET.GetModelSrid();

                byte[] geoBlob = geoWriter.Write(pt);

                using (DbCommand cmd = _connLevelDb.CreateCommand())
                {
                    // The Id column is omitted, so SQLite assigns it. The row is stored with
                    // Visible 0, and the two BLOB columns each get the integer 0.
                    cmd.CommandText = "INSERT INTO " + CalleToConstants.kTerrainLevelCategoryName + " (Pt_Id, Geom, Visible, Distances, TerrainProfile) VALUES (@Pt_Id, GeomFromGaiaGeo(@Geom), @Visible, @Distances, @TerrainProfile)";
                    cmd.AddParameter("@Pt_Id", strName);
                    cmd.AddParameter("@Geom", geoBlob);
                    cmd.AddParameter("@Visible", 0);
                    cmd.AddParameter("@Distances", 0);
                    cmd.AddParameter("@TerrainProfile", 0);
                    cmd.ExecuteNonQuery();
                }

                // The native layer of the category is refreshed first, then the native side is
                // told the new point's coordinates.
                AlvoZoNET.UpdateFeatureLayer(0, ltSettings.MeasurementCategoryProperties.Name, 1);
                AlvoZoNET.UpdateTerrainLevelPoints(x, y, z);

                // The grid is reloaded and the tool marked dirty. Clearing _bActive means the next
                // measurement is ignored until Add is clicked again.
                UpdateLevelGrid();
                Dirty = true;
                _bActive = false;

                if (_formMap != null)
                    _formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Receiver for MeasurementStartedCallback.</summary>
        private void OnMeasurementStarted(
            int iIndex,
            string strCategory,
            int iType)
        {
            // The toolbar and grid are disabled for every measurement, so nothing edits the table
            // while one runs. The notification only shows when this tool started the measurement.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(delegate () { OnMeasurementStarted(iIndex, strCategory, iType); }));
                return;
            }

            try
            {
                EnableBar(_barPoints, false);
                _gridPoints.Enabled = false;

                if (!_bActive)
                    return;

                _notificationBar.Text = Properties.Resources.strNotificationMeasuringStarted;
                CalleToControl.NotificationBar = _notificationBar;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Receiver for FeatureLayerSelectedCallback.</summary>
        private void OnFeatureSelected(
            string strFeature,
            int iLayerIndex,
            string strCategory,
            int bSelected,
            string strAction)
        {
            // Entry point for the native callback. It forwards with bReentrant false, so the 2D
            // selection below is mirrored on this first pass.
            OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction, false);
        }

        /// <summary>Receiver for FeatureLayerSelectedCallback.</summary>
        private void OnFeatureSelected(
            string strFeature,
            int iLayerIndex,
            string strCategory,
            int bSelected,
            string strAction,
            bool bReentrant)
        {
            // Unlike IsLevelCategory, this needs an exact category match.
            if (strCategory != CalleToConstants.kTerrainLevelCategoryName)
                return;

            // The 2D selection is changed only on the first pass. The pass re-posted through
            // BeginInvoke comes back with bReentrant true and skips it, so the map selection is
            // not changed twice.
            if (_formMap != null && !bReentrant)
            {
                try
                {
                    if (bSelected == 0)
                        _formMap.RemoveSelection(strFeature + "_" + iLayerIndex.ToString() + "_" + strCategory);
                    else
                    {
                        // strFeature must be the numeric Id. A non-numeric value makes
                        // Convert.ToInt32 throw, and the catch below only breaks into an attached
                        // debugger.
                        int iId = System.Convert.ToInt32(strFeature);
                        var geom = VectorLayerTools.FetchGeometry(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, iId);
                        if (geom != null)
                            _formMap.AddSelection((strFeature + "_" + iLayerIndex.ToString()) + "_" + strCategory, geom);
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
            }

            // Focusing a grid row needs a window handle, so without one only the map selection
            // above happens.
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(delegate () { OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction, true); }));
                return;
            }

            // A deselection changes only the map selection. The grid's focused row stays where it
            // is.
            if (bSelected == 0)
                return;

            try
            {
                // Looks up the grid row by its Id column. A negative result means no row was
                // found, and focus is left unchanged.
                int iRow = _gvPoints.LocateByValue("Id", System.Convert.ToInt32(strFeature), delegate (object arguments)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                });
                if (iRow >= 0)
                {
                    _gvPoints.FocusedRowHandle = iRow;
                    _gvPoints.MakeRowVisible(iRow);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Receiver for ObjectContextMenuRequestedCallback.</summary>
        private void OnObjectContextMenuRequested(
            int iType,
            string strId,
            int iLayer,
            string strCategory)
        {
            // Only requests of type 1, which the inline note calls Container, are handled, and
            // only for categories that start with the tool's name, the same prefix test as
            // IsLevelCategory.
            if (iType != 1/*Container*/ || !strCategory.StartsWith(CalleToConstants.kTerrainLevelCategoryName))
                return;

            // BeginInvoke needs a window handle. Showing and at once hiding the dock panel inside
            // BeginUpdate and EndUpdate creates the handle, and then the same request is posted
            // again.
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();

                    BeginInvoke((MethodInvoker)(delegate () { OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(delegate () {
                    OnObjectContextMenuRequested(iType, strId, iLayer, strCategory);
                }));
                return;
            }

            try
            {
                // The wrapper reads the row's caption and visibility now. Storing it in the
                // label's Tag is how the BeforePopup, visibility, navigate and remove handlers
                // know which row the menu belongs to.
                LevelWrapper wrp = new LevelWrapper(_connLevelDb, System.Convert.ToInt32(strId));
                _barLblMenuName.Tag = wrp;
                var pt = Cursor.Position;
                _pmPoint.ShowPopup(pt);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle feature layer creation failed notification.</summary>
        private void OnFeatureLayerCreationFailed(
            string strLayer,
            string strCategory,
            string strSource)
        {
            if (strCategory != CalleToConstants.kTerrainLevelCategoryName)
                return;

            lock (this)
            {
            }
        }

        /// <summary>Handle feature layer creation notification.</summary>
        private void OnFeatureLayerCreated(
            string strLayer,
            string strCategory,
            string strSource,
            int iId)
        {
            // Responds to the layer that CreateFeatureLayerAsync in InitializeDatabase asked for.
            // It first styles the native layer, then registers the 2D layers without forcing.
            if (strCategory != CalleToConstants.kTerrainLevelCategoryName)
                return;

            lock (this)
            {
                UpdateLayerStyle((TerrainLevelSettings)_settings);
                RegisterMapLayer(false);
            }
        }

        /// <summary>Initialize UI after model has been loaded.</summary>
        protected override void InitializeUi()
        {
            try
            {
                // The native side reports a loaded model as 1. Otherwise the panel is left as
                // ResetUi set it.
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    Enabled = true;

                    // This single check gates the panel content, the measurement subscriptions,
                    // the database and the unlocked status icon. When it fails, the panel stays
                    // disabled and the icon stays locked.
                    bool bFeaturelessModel = AlvoZoNET.HasFeature(2) > 0;
                    _pnlContent.Enabled = bFeaturelessModel;
                    if (bFeaturelessModel)
                    {
                        // These subscriptions are undone in ResetUi.
                        AlvoZoNET.MeasurementStarted += OnMeasurementStarted;
                        AlvoZoNET.MeasurementStopped += OnMeasurementStopped;

                        // Remove starts disabled. OnPointsGridFocusedRowChanged enables it once a
                        // row has focus.
                        _barBtnPointsRemove.Enabled = false;

                        InitializeDatabase(true);

                        _barItemTerrainLevel.Glyph = Properties.Resources.imgLockOpen16;
                        _barItemTerrainLevel.Hint = Properties.Resources.strFeatureUnlocked;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Initialize tool after model has been loaded.</summary>
        protected override void OnModelLoaded()
        {
            try
            {
                // Same check as in InitializeUi. The context-menu and selection subscriptions made
                // here are undone in OnModelClosed.
                bool bFeaturelessModel = AlvoZoNET.HasFeature(2) > 0;
                if (bFeaturelessModel)
                {
                    AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
                    AlvoZoNET.FeatureSelected += OnFeatureSelected;

                    // Holding the form lock stops OnFeatureLayerCreated from registering layers
                    // while the database is still being opened and the native path set.
                    lock (this)
                    {
                        InitializeDatabase(true);

                        TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;
                        string strDataPath = Path.Combine(Path.GetDirectoryName(Project.Filename), ltSettings.DataPath);
                        string strPath = Path.Combine(strDataPath, CalleToConstants.kTerrainLevelSqliteFile);
                        // The native side gets the database path only when the file exists. That
                        // is not the case for a default project, or when creation failed, because
                        // then the file was never written.
                        if (File.Exists(strPath))
                        {
                            AlvoZoNET.SetTerrainLevelDatabasePath(strPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                // The base class handling runs in finally, whether or not the steps above failed.
                base.OnModelLoaded();
            }
        }

        /// <summary>Finalize tool before model will be closed.</summary>
        protected override void OnModelClosed()
        {
            try
            {
                // Undoes the subscriptions made in OnModelLoaded. The connection is disposed and
                // cleared, so the next model's InitializeDatabase opens its own database.
                AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
                AlvoZoNET.FeatureSelected -= OnFeatureSelected;

                if (_connLevelDb != null)
                {
                    _connLevelDb.Dispose();
                    _connLevelDb = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                base.OnModelClosed();
            }
        }

        /// <summary>Focus feature.</summary>
        public override void FocusFeature(
            int iId,
            string strContext,
            string strDataSource)
        {
            // The dock panel is shown, which also creates the handle, and the request is posted
            // again. Unlike the context-menu paths, the panel stays visible.
            if (!IsHandleCreated)
            {
                DockPanel.Show();

                BeginInvoke((MethodInvoker)(delegate () { FocusFeature(iId, strContext, strDataSource); }));
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(delegate () { FocusFeature(iId, strContext, strDataSource); }));
                return;
            }

            try
            {
                // Activate dock panel.
                // This will reset the attribute grid's current row.
                if (DockPanel.Visibility != DockVisibility.Visible)
                    DockPanel.Visibility = DockVisibility.Visible;
                // Makes this panel the dock manager's active one before its grid row gets focus.
                DockPanel.DockManager.ActivePanel = DockPanel;

                // The same Id lookup as in OnFeatureSelected. A negative result leaves focus
                // unchanged.
                int iRow = _gvPoints.LocateByValue("Id", iId, delegate (object arguments)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                });
                if (iRow >= 0)
                {
                    _gvPoints.FocusedRowHandle = iRow;
                    _gvPoints.MakeRowVisible(iRow);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Request feature context menu.</summary>
        public override void RequestFeatureContextMenu(
            int iId,
            string strContext,
            string strDataSource)
        {
            // Same pattern as OnObjectContextMenuRequested: force a handle by showing and hiding
            // the panel, then post the request again.
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();

                    BeginInvoke((MethodInvoker)(delegate () { RequestFeatureContextMenu(iId, strContext, strDataSource); }));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(delegate () {
                    RequestFeatureContextMenu(iId, strContext, strDataSource);
                }));
                return;
            }

            try
            {
                // A wrapper for an Id with no row gets a null caption. A NULL column throws here
                // and is reported by the catch.
                LevelWrapper wrp = new LevelWrapper(_connLevelDb, iId);
                _barLblMenuName.Tag = wrp;
                var pt = Cursor.Position;
                _pmPoint.ShowPopup(pt);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle notification for a Preferences button click.</summary>
        protected override void OnPreferencesBtnClick(
            object sender,
            ItemClickEventArgs e)
        {
            try
            {
                // The dialog gets the settings object. After OK, the values are read back from
                // that same object and pushed to the native category and the 2D layers.
                TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;
                TerrainLevelToolPropertiesForm dlg = new TerrainLevelToolPropertiesForm(ltSettings);
                bool bApply = dlg.ShowDialog(this) == DialogResult.OK;
                // Dirty stays true if it already was; an OK only adds to it.
                Dirty |= bApply;
                if (bApply)
                {
                    // The same call the Add button makes, so the native measurement category uses
                    // the new labels, measures and scale at once.
                    AlvoZoNET.SetMeasurementCategoryProperties(
                        ltSettings.MeasurementCategoryProperties.Name,
                        ltSettings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                        ltSettings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                        ltSettings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                        ltSettings.MeasurementCategoryProperties.Scale);
                    if (_formMap != null)
                        _formMap.Update();
                    ApplyLayerStyleToMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Reset ui after model has been closed.</summary>
        protected override void ResetUi()
        {
            try
            {
                // Undoes the subscriptions from InitializeUi. The finally block then restores the
                // locked state, disables the form and clears Dirty, even if removing a handler
                // threw.
                AlvoZoNET.MeasurementStarted -= OnMeasurementStarted;
                AlvoZoNET.MeasurementStopped -= OnMeasurementStopped;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                _barItemTerrainLevel.Glyph = Properties.Resources.imgLock16;
                _barItemTerrainLevel.Hint = Properties.Resources.strFeatureLocked;
                // The chained assignment disables the form first and then its content panel.
                _pnlContent.Enabled = Enabled = false;

                Dirty = false;
            }
        }

        /// <summary>Handle popup.</summary>
        private void OnPointMenuBeforePopup(
            object sender,
            CancelEventArgs e)
        {
            try
            {
                // The Tag was set by whichever path opened the menu: a grid right-click, the
                // native context-menu callback or RequestFeatureContextMenu. An empty Tag makes
                // the next line throw, and the catch reports it.
                LevelWrapper wrp = (LevelWrapper)_barLblMenuName.Tag;

                _barLblMenuName.Caption = wrp.Caption;
                // The check state is read fresh from the database rather than from the wrapper's
                // cached Visible.
                _barBtnMenuVisible.Down = VectorLayerTools.IsFeatureVisible(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, wrp.Id);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle visibility button click.</summary>
        private void OnPointVisibleBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                LevelWrapper wrp = (LevelWrapper)_barLblMenuName.Tag;

                // The toggle is based on the Visible value captured when the wrapper was built.
                // For example, a cached true writes false.
                VectorLayerTools.SetFeatureVisible(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, wrp.Id, wrp.Visible == false);

                UpdateLevelGrid();

                // Only this one feature Id is refreshed in the native layer.
                AlvoZoNET.UpdateFeatures(0, CalleToConstants.kTerrainLevelCategoryName, new string[] { wrp.Id.ToString() });

                if (_formMap != null)
                    _formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle navigation button click.</summary>
        private void OnPointNavigateBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                LevelWrapper wrp = (LevelWrapper)_barLblMenuName.Tag;

                // With no stored geometry there is nowhere to go, so nothing happens.
                var geom = VectorLayerTools.FetchGeometry(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, wrp.Id);
                if (geom == null)
                    return;

                // Assure 3d navigation is being used
                NetTopologySuite.Geometries.Point pt = (NetTopologySuite.Geometries.Point)geom;
                // A panorama image index of 0 or more means panorama mode is on. It is left first,
                // and then the view moves to the point's X, Y and Z, with 3000 passed as the last
                // argument.
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                    AlvoZoNET.ExitPanoramaMode();
                AlvoZoNET.NavigateToPosition(pt.X, pt.Y, pt.Z, 3000);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle remove measurement point button click.</summary>
        private void OnPointRemoveBtnClick(object sender, ItemClickEventArgs e)
        {
            // Editing actions go through the same licence feature check, which returns before any
            // dialog appears.
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            try
            {
                var dlgResult = TemplateMessageBox.ShowDialog(this, Properties.Resources.strDeleteObjectTitle, Properties.Resources.strDeleteObjectQuestion, System.Drawing.SystemIcons.Question, MessageBoxButtons.YesNo);
                if (dlgResult == DialogResult.Yes)
                {
                    // The geometry is fetched before the delete, because afterwards the row is
                    // gone. Its coordinates are still needed for UpdateTerrainLevelPoints.
                    LevelWrapper wrp = (LevelWrapper)_barLblMenuName.Tag;

                    // Retrieve point geometry before deleting it.
                    var geom = VectorLayerTools.FetchGeometry(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, wrp.Id);

                    VectorLayerTools.DeleteFeature(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, wrp.Id);

                    // The native layer is told about the removed Id, and the terrain level points
                    // about the removed position.
                    AlvoZoNET.UpdateFeatures(0, CalleToConstants.kTerrainLevelCategoryName, new string[] { wrp.Id.ToString() });
                    if (geom != null)
                        AlvoZoNET.UpdateTerrainLevelPoints(geom.Coordinate.X, geom.Coordinate.Y, geom.Coordinate.Z);

                    AlvoZoNET.RequestRender();

                    UpdateLevelGrid();

                    if (_formMap != null)
                        _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle add measurement points button click.</summary>
        private void OnPointsAddBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            // A default project has no folder for the database, so the user is warned instead.
            if (Project.IsDefault)
            {
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strWarning, Properties.Resources.strProjectSaveRequired, System.Drawing.SystemIcons.Warning);
                return;
            }

            try
            {
                // _bActive is set before the measurement starts, so OnMeasurementStarted and
                // OnMeasurementStopped treat the coming measurement as this tool's.
                _bActive = true;
                InitializeDatabase(true);

                TerrainLevelSettings ltSettings = (TerrainLevelSettings)_settings;

                // The native category is configured before the measurement starts, so the
                // measurement uses the current settings.
                AlvoZoNET.SetMeasurementCategoryProperties(
                    ltSettings.MeasurementCategoryProperties.Name, 
                    ltSettings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0, 
                    ltSettings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0, 
                    ltSettings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0, 
                    ltSettings.MeasurementCategoryProperties.Scale);
                // The measurement is started with type 8 in the configured category, the same
                // category name that OnMeasurementStopped compares against.
                AlvoZoNET.StartMeasurement(8, ltSettings.MeasurementCategoryProperties.Name, 0);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle remove measurement point button click.</summary>
        private void OnPointsRemoveBtnClick(
            object sender,
            ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            // With nothing selected, no confirmation is asked.
            if (_gvPoints.SelectedRowsCount == 0)
                return;

            try
            {
                var dlgResult = TemplateMessageBox.ShowDialog(this, Properties.Resources.strDeleteObjectTitle, Properties.Resources.strDeleteObjectQuestion, System.Drawing.SystemIcons.Question, MessageBoxButtons.YesNo);
                if (dlgResult == DialogResult.Yes)
                {
                    List<string> listRemovedIds = new List<string>();

                    // GetSelectedRows returns row handles. Each one is resolved to its persistent
                    // object, and null objects are skipped.
                    int[] selected_rows = _gvPoints.GetSelectedRows();
                    foreach (int iRow in selected_rows)
                    {
                        var item = (SqliteDataBindingHelper.BasePersistentClass)_gvPoints.GetRow(iRow);
                        if (item != null)
                        {
                            int iId = System.Convert.ToInt32(item.GetMemberValue("Id"));

                            // Retrieve point geometry before deleting it.
                            var geom = VectorLayerTools.FetchGeometry(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, iId);
                            VectorLayerTools.DeleteFeature(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, iId);

                            if(geom != null)
                                AlvoZoNET.UpdateTerrainLevelPoints(geom.Coordinate.X, geom.Coordinate.Y, geom.Coordinate.Z);

                            listRemovedIds.Add(iId.ToString());
                        }
                    }

                    // The native layer gets one call with all removed Ids after the loop. For
                    // example, rows with Id 3 and 7 give ["3", "7"].
                    AlvoZoNET.UpdateFeatures(0, CalleToConstants.kTerrainLevelCategoryName, listRemovedIds);

                    AlvoZoNET.RequestRender();

                    UpdateLevelGrid();

                    if (_formMap != null)
                        _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle remove all points button click.</summary>
        private void OnPointsRemoveAllBtnClick(
            object sender,
            ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            try
            {
                var dlgResult = TemplateMessageBox.ShowDialog(this, Properties.Resources.strDeleteAllObjects, Properties.Resources.strDeleteAllObjectsQuestion, System.Drawing.SystemIcons.Question, MessageBoxButtons.YesNo);
                if (dlgResult == DialogResult.Yes)
                {
                    // Every row is deleted, then VACUUM rebuilds the database file to give back
                    // the freed space.
                    using (DbCommand cmd = _connLevelDb.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM " + CalleToConstants.kTerrainLevelCategoryName;
                        cmd.ExecuteNonQuery();
                    }

                    using (DbCommand cmd = _connLevelDb.CreateCommand())
                    {
                        cmd.CommandText = "VACUUM";
                        cmd.ExecuteNonQuery();
                    }

                    // With the table empty, the whole layer is refreshed and the terrain points
                    // reloaded, instead of per-Id updates.
                    AlvoZoNET.UpdateFeatureLayer(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                    AlvoZoNET.ReloadTerrainLevelPoints();
                    AlvoZoNET.RequestRender();

                    UpdateLevelGrid();

                    if (_formMap != null)
                        _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle points export button click.</summary>
        private void OnPointsExportBtnClick(object sender, ItemClickEventArgs e)
        {
            // Export reads the levels table through the same shared connection.
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            try
            {
                dlg.Filter = Properties.Resources.strShapeFileFilter;
                dlg.DefaultExt = "shp";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Spatialite2Shp shp = new Spatialite2Shp();
                    // Export3D keeps the Z values in the shapefile.
                    shp.Export3D = true;
                    List<string> warnings = new List<string>();
                    // The converter fills the warnings list. An empty list gives the success
                    // message; otherwise the warnings are listed.
                    shp.Convert(dlg.FileName, _connLevelDb, CalleToConstants.kTerrainLevelCategoryName, warnings, null);
                    if (warnings.Count == 0)
                        TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, Properties.Resources.strObjectsSaved);
                    else
                    {
                        // The loop joins the warnings with Environment.NewLine. For example, "a"
                        // and "b" become "a" and "b" on separate lines.
                        string strWarnings = string.Empty;
                        foreach (string strWarning in warnings)
                        {
                            if (string.IsNullOrEmpty(strWarnings))
                                strWarnings = strWarning;
                            else
                                strWarnings += Environment.NewLine + strWarning;
                        }

                        TemplateMessageBox.ShowDialog(this, Properties.Resources.strFinished, string.Format(Properties.Resources.strExportFinishedWithWarnings, strWarnings), System.Drawing.SystemIcons.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                // The file dialog is disposed in finally, after either outcome.
                dlg.Dispose();
            }
        }

        /// <summary>Handle points show all button click.</summary>
        private void OnPointsShowAllBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Sets Visible on every row, then reloads the grid and the whole native layer
                // rather than single Ids.
                VectorLayerTools.SetAllFeaturesVisible(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, true);

                UpdateLevelGrid();

                AlvoZoNET.UpdateFeatureLayer(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                if (_formMap != null)
                    _formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle points hide all button click.</summary>
        private void OnPointsHideAllBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The mirror of show-all, clearing Visible on every row.
                VectorLayerTools.SetAllFeaturesVisible(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, false);

                UpdateLevelGrid();

                AlvoZoNET.UpdateFeatureLayer(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                if (_formMap != null)
                    _formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle shape file import button click.</summary>
        private void OnShapeImportItemClick(object sender, ItemClickEventArgs e)
        {
            // Both the Import drop-down's own button and its shape item are wired to this handler.
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                dlg.Filter = Properties.Resources.strShapeFileFilter;
                dlg.DefaultExt = "shp";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The import form writes into _connLevelDb. Only ImportedCount above zero
                    // triggers the refresh and the message with the imported and skipped counts;
                    // zero imports ends silently.
                    ImportPointsForm ip = new ImportPointsForm(_connLevelDb, dlg.FileName);
                    ip.ShowDialog(this);

                    if (ip.ImportedCount > 0)
                    {
                        AlvoZoNET.UpdateFeatureLayer(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                        // Imported rows arrive without per-Id notices, so the whole native layer
                        // is refreshed and the terrain points reloaded.
                        AlvoZoNET.ReloadTerrainLevelPoints();
                        UpdateLevelGrid();

                        AlvoZoNET.RequestRender();

                        if (_formMap != null)
                            _formMap.UpdateMap();

                        TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, string.Format(Properties.Resources.strPointImportDone, ip.ImportedCount, ip.SkippedCount));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                dlg.Dispose();
            }
        }

        /// <summary>Handle xyz import button click.</summary>
        private void OnXyzImportBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Feature.PrimaryTool", true))
                return;

            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                dlg.Filter = Properties.Resources.strXyzFileFilter;
                dlg.DefaultExt = "xyz";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The same import form as for shapes, given only the chosen file name.
                    ImportPointsForm ip = new ImportPointsForm(_connLevelDb, dlg.FileName);
                    ip.ShowDialog(this);

                    if (ip.ImportedCount > 0)
                    {
                        AlvoZoNET.UpdateFeatureLayer(0, CalleToConstants.kTerrainLevelCategoryName, 0);
                        AlvoZoNET.ReloadTerrainLevelPoints();
                        UpdateLevelGrid();

                        AlvoZoNET.RequestRender();

                        if (_formMap != null)
                            _formMap.UpdateMap();

                        TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, string.Format(Properties.Resources.strPointImportDone, ip.ImportedCount, ip.SkippedCount));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                dlg.Dispose();
            }
        }

        /// <summary>Handle double click on grid.</summary>
        private void OnPointsGridDoubleClick(
            object sender,
            EventArgs e)
        {
            try
            {
                // The mouse position is turned into grid client coordinates for the hit test. Only
                // hits on a row or cell navigate; headers and empty space are ignored.
                Point clickPoint = _gridPoints.PointToClient(Control.MousePosition);
                var info = _gvPoints.CalcHitInfo(clickPoint);
                if (info.InRow || info.InRowCell)
                {                        
                    var item = (SqliteDataBindingHelper.BasePersistentClass)_gvPoints.GetRow(info.RowHandle);
                    if (item != null)
                    {
                        int iId = System.Convert.ToInt32(item.GetMemberValue("Id"));
                        // Navigation uses the row's Id, the category and the connection.
                        VectorLayerTools.NavigateToFeature(iId, CalleToConstants.kTerrainLevelCategoryName, _connLevelDb);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Handle grid row cell click.</summary>
        private void OnPointsGridRowCellClick(
            object sender,
            RowCellClickEventArgs e)
        {
            try
            {
                // Negative handles, which are not data rows, are ignored.
                if (e.RowHandle >= 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // A left click on the Visible column toggles the value directly and marks
                        // the click handled, so the grid does not process it further.
                        if (e.Column == _visible_)
                        {
                            var item = (SqliteDataBindingHelper.BasePersistentClass)_gvPoints.GetRow(e.RowHandle);
                            if (item != null)
                            {
                                int iId = System.Convert.ToInt32(item.GetMemberValue("Id"));
                                // Adding one and taking the remainder by 2 flips the value. 0
                                // becomes 1 and 1 becomes 0; a stored 2 would become 1.
                                int iValue = (System.Convert.ToInt32(item.GetMemberValue("Visible")) + 1) % 2;
                                VectorLayerTools.SetFeatureVisible(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, iId, iValue == 1);

                                AlvoZoNET.UpdateFeatures(0, CalleToConstants.kTerrainLevelCategoryName, new string[] { iId.ToString() });
                                if (_formMap != null)
                                    _formMap.UpdateMap();

                                // The change went straight to the database, so the persistent
                                // object is reloaded and its row repainted to show the new value.
                                item.Reload();
                                _gvPoints.RefreshRow(e.RowHandle);

                                e.Handled = true;
                            }
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // A right click opens the same point context menu as the native callback,
                        // for this row's Id.
                        var item = (SqliteDataBindingHelper.BasePersistentClass)_gvPoints.GetRow(e.RowHandle);
                        if (item != null)
                        {
                            int iId = System.Convert.ToInt32(item.GetMemberValue("Id"));
                            LevelWrapper wrp = new LevelWrapper(_connLevelDb, iId);
                            _barLblMenuName.Tag = wrp;

                            _pmPoint.ShowPopup(Cursor.Position);

                            e.Handled = true;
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

        /// <summary>Handle grid validate row.</summary>
        private void OnPointsGridValidateRow(
            object sender,
            DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                // Tells the native layer about the edited row's Id. Valid is set in finally, so
                // this handler never blocks leaving a row.
                var item = (SqliteDataBindingHelper.BasePersistentClass)_gvPoints.GetRow(e.RowHandle);
                if (item != null)
                {
                    int iId = System.Convert.ToInt32(item.GetMemberValue("Id"));
                    AlvoZoNET.UpdateFeatures(0, CalleToConstants.kTerrainLevelCategoryName, new string[] { iId.ToString() });
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
            finally
            {
                e.Valid = true;
            }
        }

        /// <summary>Handle grid unbound column request data.</summary>
        private void OnPointsGridCustomUnboundColumnData(
            object sender,
            DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Server-mode rows that are still loading show up as NotLoadedObject placeholders and
            // carry no values yet, so they are skipped, as are null rows.
            if (e.Row is NotLoadedObject || e.Row == null)
                return;

            // The Visible column is unbound and the designer sets its type to Object. Reading it
            // turns the stored integer into a bool for the checkbox; writing it goes back to the
            // object, the database and the native layer.
            if (e.IsGetData)
            {
                switch (e.Column.Name)
                {
                    case "Visible":
                        {
                            var item = (SqliteDataBindingHelper.BasePersistentClass)e.Row;
                            int iValue = System.Convert.ToInt32(item.GetMemberValue("Visible"));
                            // Any non-zero integer counts as visible. For example, 0 gives false
                            // and 2 gives true.
                            e.Value = iValue != 0;
                        }
                        break;
                }
            }
            else
            {
                switch (e.Column.Name)
                {
                    case "Visible":
                        {
                            // The checkbox supplies a bool, which is stored as 1 or 0.
                            int iCheckBoxValue = (bool)e.Value ? 1 : 0;
                            var item = (SqliteDataBindingHelper.BasePersistentClass)e.Row;
                            item.SetMemberValue("Visible", iCheckBoxValue);

                            int iId = System.Convert.ToInt32(item.GetMemberValue("Id"));
                            VectorLayerTools.SetFeatureVisible(_connLevelDb, CalleToConstants.kTerrainLevelCategoryName, iId, iCheckBoxValue == 1);
                            AlvoZoNET.UpdateFeatures(0, CalleToConstants.kTerrainLevelCategoryName, new string[] { iId.ToString() });
                        }
                        break;
                }
            }
        }

        /// <summary>Handle focus row change.</summary>
        private void OnPointsGridFocusedRowChanged(
            object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Remove is enabled only while a data row (handle of 0 or more) has focus.
            _barBtnPointsRemove.Enabled = _gvPoints.FocusedRowHandle >= 0;
        }

        /// <summary>Handle points reload button click.</summary>
        private void OnPointsReloadBtnClick(
            object sender,
            ItemClickEventArgs e)
        {
            try
            {
                // Asks the native side to refresh all feature layers, not only this tool's.
                AlvoZoNET.UpdateFeatureLayers();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
            }
        }

        /// <summary>Dispose resources.</summary>
        protected override
        void Dispose(bool disposing)
        {
            // The components container owns the popup menus created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerrainLevelForm));
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barBtnPointsAdd = new DevExpress.XtraBars.BarButtonItem();
            this._barPoints = new DevExpress.XtraBars.Bar();
            this._barBtnPointsRemove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointsRemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointsImport = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointsExport = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointsShowAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointsHideAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnPointsReloadModel = new DevExpress.XtraBars.BarButtonItem();
            this._gridPoints = new DevExpress.XtraGrid.GridControl();
            this._gvPoints = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._visible_ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this._pmPoint = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblMenuName = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnMenuVisible = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMenuNavigation = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMenuRemove = new DevExpress.XtraBars.BarButtonItem();
            this._pmImport = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnImportShape = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnImportXyz = new DevExpress.XtraBars.BarButtonItem();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmImport)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this._gridPoints);
            this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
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
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barPoints});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnPointsAdd,
            this._barBtnPointsRemove,
            this._barBtnPointsRemoveAll,
            this._barBtnPointsImport,
            this._barBtnPointsExport,
            this._barBtnPointsShowAll,
            this._barBtnPointsHideAll,
            this._barLblMenuName,
            this._barBtnMenuVisible,
            this._barBtnMenuRemove,
            this._barBtnMenuNavigation,
            this._barBtnPointsReloadModel,
            this._barBtnImportShape,
            this._barBtnImportXyz});
            this._mgrBar.MaxItemId = 15;
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _barBtnPointsAdd
            // 
            resources.ApplyResources(this._barBtnPointsAdd, "_barBtnPointsAdd");
            this._barBtnPointsAdd.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsAdd.Glyph = global::AlvoZo.Properties.Resources.imgNavigatePlus16;
            this._barBtnPointsAdd.Id = 1;
            this._barBtnPointsAdd.Name = "_barBtnPointsAdd";
            this._barBtnPointsAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsAddBtnClick);
            // 
            // _barPoints
            // 
            this._barPoints.BarName = "Tools";
            this._barPoints.DockCol = 0;
            this._barPoints.DockRow = 0;
            this._barPoints.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barPoints.FloatLocation = new System.Drawing.Point(302, 168);
            this._barPoints.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsRemoveAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsExport),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointsReloadModel, true)});
            this._barPoints.OptionsBar.AllowDelete = true;
            this._barPoints.OptionsBar.AllowQuickCustomization = false;
            this._barPoints.OptionsBar.DisableClose = true;
            this._barPoints.OptionsBar.DisableCustomization = true;
            this._barPoints.OptionsBar.DrawBorder = false;
            this._barPoints.OptionsBar.DrawDragBorder = false;
            this._barPoints.OptionsBar.UseWholeRow = true;
            this._barPoints.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barPoints, "_barPoints");
            // 
            // _barBtnPointsRemove
            // 
            resources.ApplyResources(this._barBtnPointsRemove, "_barBtnPointsRemove");
            this._barBtnPointsRemove.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsRemove.Glyph = global::AlvoZo.Properties.Resources.imgNavigateMinus16;
            this._barBtnPointsRemove.Id = 2;
            this._barBtnPointsRemove.Name = "_barBtnPointsRemove";
            this._barBtnPointsRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsRemoveBtnClick);
            // 
            // _barBtnPointsRemoveAll
            // 
            resources.ApplyResources(this._barBtnPointsRemoveAll, "_barBtnPointsRemoveAll");
            this._barBtnPointsRemoveAll.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsRemoveAll.Glyph = global::AlvoZo.Properties.Resources.imgDelete16;
            this._barBtnPointsRemoveAll.Id = 11;
            this._barBtnPointsRemoveAll.Name = "_barBtnPointsRemoveAll";
            this._barBtnPointsRemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsRemoveAllBtnClick);
            // 
            // _barBtnPointsImport
            // 
            resources.ApplyResources(this._barBtnPointsImport, "_barBtnPointsImport");
            this._barBtnPointsImport.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsImport.Glyph = global::AlvoZo.Properties.Resources.imgImport16;
            this._barBtnPointsImport.Id = 3;
            this._barBtnPointsImport.Name = "_barBtnPointsImport";
            this._barBtnPointsImport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this._barBtnPointsImport.DropDownControl = this._pmImport;
            this._barBtnPointsImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShapeImportItemClick);
            // 
            // _barBtnPointsExport
            // 
            resources.ApplyResources(this._barBtnPointsExport, "_barBtnPointsExport");
            this._barBtnPointsExport.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsExport.Glyph = global::AlvoZo.Properties.Resources.imgExport16;
            this._barBtnPointsExport.Id = 4;
            this._barBtnPointsExport.Name = "_barBtnPointsExport";
            this._barBtnPointsExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsExportBtnClick);
            // 
            // _barBtnPointsShowAll
            // 
            resources.ApplyResources(this._barBtnPointsShowAll, "_barBtnPointsShowAll");
            this._barBtnPointsShowAll.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsShowAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
            this._barBtnPointsShowAll.Id = 5;
            this._barBtnPointsShowAll.Name = "_barBtnPointsShowAll";
            this._barBtnPointsShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsShowAllBtnClick);
            // 
            // _barBtnPointsHideAll
            // 
            resources.ApplyResources(this._barBtnPointsHideAll, "_barBtnPointsHideAll");
            this._barBtnPointsHideAll.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsHideAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
            this._barBtnPointsHideAll.Id = 6;
            this._barBtnPointsHideAll.Name = "_barBtnPointsHideAll";
            this._barBtnPointsHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsHideAllBtnClick);
            // 
            // _barBtnPointsReloadModel
            // 
            resources.ApplyResources(this._barBtnPointsReloadModel, "_barBtnPointsReloadModel");
            this._barBtnPointsReloadModel.CategoryGuid = new System.Guid("40a23f69-e5a0-471f-ceab-0b92ce764a1c");
            this._barBtnPointsReloadModel.Glyph = global::AlvoZo.Properties.Resources.imgRefresh16;
            this._barBtnPointsReloadModel.Id = 12;
            this._barBtnPointsReloadModel.Name = "_barBtnPointsReloadModel";
            this._barBtnPointsReloadModel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointsReloadBtnClick);
            // 
            // _gridPoints
            // 
            resources.ApplyResources(this._gridPoints, "_gridPoints");
            this._gridPoints.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridPoints.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridPoints.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridPoints.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridPoints.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridPoints.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridPoints.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridPoints.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridPoints.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridPoints.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridPoints.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridPoints.MainView = this._gvPoints;
            this._gridPoints.MenuManager = this._mgrBar;
            this._gridPoints.Name = "_gridPoints";
            this._gridPoints.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this._hlpProvider.SetShowHelp(this._gridPoints, ((bool)(resources.GetObject("_gridPoints.ShowHelp"))));
            this._gridPoints.UseEmbeddedNavigator = true;
            this._gridPoints.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvPoints});
            // 
            // _gvPoints
            // 
            this._gvPoints.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._visible_,
            this._colId,
            this._colCaption});
            this._gvPoints.GridControl = this._gridPoints;
            this._gvPoints.Name = "_gvPoints";
            this._gvPoints.OptionsCustomization.AllowColumnMoving = false;
            this._gvPoints.OptionsCustomization.AllowFilter = false;
            this._gvPoints.OptionsCustomization.AllowGroup = false;
            this._gvPoints.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvPoints.OptionsMenu.EnableColumnMenu = false;
            this._gvPoints.OptionsMenu.EnableFooterMenu = false;
            this._gvPoints.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvPoints.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvPoints.OptionsSelection.MultiSelect = true;
            this._gvPoints.OptionsView.ShowGroupPanel = false;
            this._gvPoints.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnPointsGridRowCellClick);
            this._gvPoints.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnPointsGridFocusedRowChanged);
            this._gvPoints.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnPointsGridValidateRow);
            this._gvPoints.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnPointsGridCustomUnboundColumnData);
            this._gvPoints.DoubleClick += new System.EventHandler(this.OnPointsGridDoubleClick);
            // 
            // _visible_
            // 
            resources.ApplyResources(this._visible_, "Visible");
            this._visible_.ColumnEdit = this.repositoryItemCheckEdit1;
            this._visible_.FieldName = "Visible";
            this._visible_.Name = "Visible";
            this._visible_.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._visible_.OptionsColumn.AllowIncrementalSearch = false;
            this._visible_.OptionsColumn.AllowMove = false;
            this._visible_.OptionsColumn.AllowShowHide = false;
            this._visible_.OptionsColumn.AllowSize = false;
            this._visible_.OptionsColumn.FixedWidth = true;
            this._visible_.OptionsFilter.AllowAutoFilter = false;
            this._visible_.OptionsFilter.AllowFilter = false;
            this._visible_.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // _colId
            // 
            resources.ApplyResources(this._colId, "_colId");
            this._colId.FieldName = "Id";
            this._colId.Name = "_colId";
            this._colId.OptionsColumn.AllowEdit = false;
            this._colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colId.OptionsColumn.AllowMove = false;
            this._colId.OptionsColumn.AllowShowHide = false;
            this._colId.OptionsColumn.AllowSize = false;
            this._colId.OptionsColumn.FixedWidth = true;
            this._colId.OptionsColumn.ReadOnly = true;
            this._colId.OptionsFilter.AllowAutoFilter = false;
            this._colId.OptionsFilter.AllowFilter = false;
            // 
            // _colCaption
            // 
            resources.ApplyResources(this._colCaption, "_colCaption");
            this._colCaption.FieldName = "Pt_Id";
            this._colCaption.Name = "_colCaption";
            this._colCaption.OptionsColumn.AllowEdit = false;
            this._colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colCaption.OptionsColumn.AllowIncrementalSearch = false;
            this._colCaption.OptionsColumn.AllowMove = false;
            this._colCaption.OptionsColumn.AllowShowHide = false;
            this._colCaption.OptionsColumn.ReadOnly = true;
            this._colCaption.OptionsFilter.AllowAutoFilter = false;
            this._colCaption.OptionsFilter.AllowFilter = false;
            // 
            // _pmPoint
            // 
            this._pmPoint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblMenuName),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuNavigation, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuRemove, true)});
            this._pmPoint.Manager = this._mgrBar;
            this._pmPoint.Name = "_pmPoint";
            this._pmPoint.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnPointMenuBeforePopup);
            // 
            // _barLblMenuName
            // 
            resources.ApplyResources(this._barLblMenuName, "_barLblMenuName");
            this._barLblMenuName.CategoryGuid = new System.Guid("22d74c24-7149-4790-de66-732be8cfe2f1");
            this._barLblMenuName.Glyph = global::AlvoZo.Properties.Resources.imgTerrainLevel16;
            this._barLblMenuName.Id = 7;
            this._barLblMenuName.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemAppearance.Disabled.Font")));
            this._barLblMenuName.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblMenuName.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemAppearance.Hovered.Font")));
            this._barLblMenuName.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblMenuName.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemAppearance.Normal.Font")));
            this._barLblMenuName.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblMenuName.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemAppearance.Pressed.Font")));
            this._barLblMenuName.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblMenuName.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemInMenuAppearance.Disabled.Font")));
            this._barLblMenuName.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            this._barLblMenuName.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemInMenuAppearance.Hovered.Font")));
            this._barLblMenuName.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this._barLblMenuName.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemInMenuAppearance.Normal.Font")));
            this._barLblMenuName.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this._barLblMenuName.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemInMenuAppearance.Pressed.Font")));
            this._barLblMenuName.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this._barLblMenuName.Name = "_barLblMenuName";
            this._barLblMenuName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnMenuVisible
            // 
            this._barBtnMenuVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnMenuVisible, "_barBtnMenuVisible");
            this._barBtnMenuVisible.CategoryGuid = new System.Guid("22d74c24-7149-4790-de66-732be8cfe2f1");
            this._barBtnMenuVisible.Id = 8;
            this._barBtnMenuVisible.Name = "_barBtnMenuVisible";
            this._barBtnMenuVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointVisibleBtnClick);
            // 
            // _barBtnMenuNavigation
            // 
            resources.ApplyResources(this._barBtnMenuNavigation, "_barBtnMenuNavigation");
            this._barBtnMenuNavigation.CategoryGuid = new System.Guid("22d74c24-7149-4790-de66-732be8cfe2f1");
            this._barBtnMenuNavigation.Id = 10;
            this._barBtnMenuNavigation.Name = "_barBtnMenuNavigation";
            this._barBtnMenuNavigation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointNavigateBtnClick);
            // 
            // _barBtnMenuRemove
            // 
            resources.ApplyResources(this._barBtnMenuRemove, "_barBtnMenuRemove");
            this._barBtnMenuRemove.CategoryGuid = new System.Guid("22d74c24-7149-4790-de66-732be8cfe2f1");
            this._barBtnMenuRemove.Id = 9;
            this._barBtnMenuRemove.Name = "_barBtnMenuRemove";
            this._barBtnMenuRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPointRemoveBtnClick);
            // 
            // _pmImport
            // 
            this._pmImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportShape),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportXyz)});
            this._pmImport.Manager = this._mgrBar;
            this._pmImport.Name = "_pmImport";
            // 
            // _barBtnImportShape
            // 
            resources.ApplyResources(this._barBtnImportShape, "_barBtnImportShape");
            this._barBtnImportShape.CategoryGuid = new System.Guid("c680bab0-1e2f-4b7b-8a3b-4723cad32ffd");
            this._barBtnImportShape.Id = 13;
            this._barBtnImportShape.Name = "_barBtnImportShape";
            this._barBtnImportShape.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShapeImportItemClick);
            // 
            // _barBtnImportXyz
            // 
            resources.ApplyResources(this._barBtnImportXyz, "_barBtnImportXyz");
            this._barBtnImportXyz.CategoryGuid = new System.Guid("c680bab0-1e2f-4b7b-8a3b-4723cad32ffd");
            this._barBtnImportXyz.Id = 14;
            this._barBtnImportXyz.Name = "_barBtnImportXyz";
            this._barBtnImportXyz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnXyzImportBtnClick);
            // 
            // TerrainLevelForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("TerrainLevelForm.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.HasProperties = true;
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.LargeIcon = global::AlvoZo.Properties.Resources.imgTerrainLevel32;
            this.Name = "TerrainLevelForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = global::AlvoZo.Properties.Resources.imgTerrainLevel16;
            this._pnlContent.ResumeLayout(false);
            this._pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmImport)).EndInit();
            this.ResumeLayout(false);

        }

        #region Private Instance Members

        /// <summary>
        /// The single connection that every handler here uses. It is null until InitializeDatabase
        /// succeeds, and OnModelClosed or a failed initialisation disposes it and sets it back to
        /// null.
        /// </summary>
        private DbConnection _connLevelDb;
        private BarStaticItem _barItemTerrainLevel;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private Bar _barPoints;
        private BarButtonItem _barBtnPointsAdd;
        /// <summary>
        /// Bound in PopulateGrid to a server-mode source and rebound in UpdateLevelGrid.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _gridPoints;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvPoints;
        private BarButtonItem _barBtnPointsRemove;
        private BarButtonItem _barBtnPointsImport;
        private BarButtonItem _barBtnPointsExport;
        private BarButtonItem _barBtnPointsShowAll;
        private BarButtonItem _barBtnPointsHideAll;
        /// <summary>
        /// The unbound checkbox column that OnPointsGridCustomUnboundColumnData and
        /// OnPointsGridRowCellClick handle.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _visible_;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn _colId;
        private DevExpress.XtraGrid.Columns.GridColumn _colCaption;
        private PopupMenu _pmPoint;
        /// <summary>
        /// Besides showing the row caption in the menu, its Tag holds the LevelWrapper of the row
        /// the context menu was opened for.
        /// </summary>
        private BarStaticItem _barLblMenuName;
        private BarButtonItem _barBtnMenuVisible;
        private BarButtonItem _barBtnMenuRemove;
        private BarButtonItem _barBtnMenuNavigation;
        private BarButtonItem _barBtnPointsRemoveAll;
        private BarButtonItem _barBtnPointsReloadModel;
        private BarButtonItem _barBtnImportShape;
        private BarButtonItem _barBtnImportXyz;
        private PopupMenu _pmImport;
        /// <summary>
        /// Set by the Add button and cleared once OnMeasurementStopped has stored a point.
        /// </summary>
        private bool _bActive = false;

        private readonly TerrainLevelNotificationBar _notificationBar;

        /// <summary>Map hosting terrain level.</summary>
        private readonly MapForm _formMap;

        /// <summary>
        /// Stays null until RegisterMapLayer finds the database file. A non-null value also tells
        /// non-forced registration that the layers already exist.
        /// </summary>
        private VectorLayer _layerLevels;
        /// <summary>
        /// Labels the levels by Pt_Id. ApplyLayerStyleToMap switches it on and off.
        /// </summary>
        private LabelLayer _layerLabels;
        private System.ComponentModel.IContainer components;

        /// <summary>Helper class for level handling.</summary>
        private class LevelWrapper
        {
            /// <summary>
            /// Set once in the constructor. The other handlers use it as the Id the menu acts on.
            /// </summary>
            internal int Id { get; private set; }
            internal string Caption { get; private set; }
            internal bool Visible { get; private set; }
            /// <summary>
            /// Captures one row's caption and visibility when it is built, and does not refresh
            /// them. For an Id with no row, Caption stays null and Visible false. Read errors, such
            /// as NULL columns, go to the caller.
            /// </summary>
            internal LevelWrapper(DbConnection conn, int iId)
            {
                Id = iId;

                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT Pt_Id, Visible FROM " + CalleToConstants.kTerrainLevelCategoryName + " WHERE Id = " + iId.ToString() + " LIMIT 1";
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        // LIMIT 1 means the loop body runs at most once.
                        while (rdr.Read())
                        {
                            Caption = rdr.GetString(0);
                            // Any positive stored value counts as visible. For example, 1 gives
                            // true and 0 gives false.
                            Visible = rdr.GetInt32(1) > 0;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
