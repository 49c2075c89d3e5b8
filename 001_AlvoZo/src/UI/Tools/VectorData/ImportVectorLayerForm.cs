using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
 
using log4net;
using Microsoft.Data.Sqlite;
using Shared.Core;
using Shared.Core.Common;
using Shared.UI;
using Shared.UI.Forms;

using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using static AlvoZo.XML.Tools.VectorDataSettings;
using SqliteHelper = Shared.Sqlite.Utils.SqliteHelper;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class ImportVectorLayerForm : TemplateDialogForm
    {
        #region Fields

        /// <summary>
        /// Index of the selected input dataset format
        /// </summary>
        public int SelectedDBLayerFormatIdx { get; set; } = 0;
        /// <summary>
        /// Destination folder for the per-layer database copies; LayerImportingMethod creates it if
        /// it does not exist yet.
        /// </summary>
        private readonly string _strDataDirectory;
        /// <summary>
        /// Set in OnLoadBtnClick and disposed and nulled in the finally block of
        /// OnConversionFinished. Its Tag carries a Pair of the output database path and the source
        /// SRID read at load time, and OnFormClosing cancels closing while it is non-null.
        /// </summary>
        private ProcessLauncher _launcher;
        
        /// <summary>
        /// List of layers imported
        /// </summary>
        private readonly IList<LayerWrapper> _listImportedLayers;

        /// <summary>
        /// Internal dictionary of variables
        /// </summary>
        private Dictionary<string, string> _dicVars;

        #endregion


        #region Ctors

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="strDataDirectory">Layer's destination folder</param>
        public ImportVectorLayerForm(string strDataDirectory)
        {
            // The designer code hooks the form Load and FormClosing events and every button, list
            // and combo event to the handlers below, so those handlers can fire as soon as the
            // form is shown.
            InitializeComponent();

            // Receives a wrapper only after AlvoZoNET.CreateFeatureLayer returned an index of zero
            // or more; OnOkBtnClick clears it if starting the import throws.
            _listImportedLayers = new List<LayerWrapper>();
            _strDataDirectory = strDataDirectory;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Appends a message to the log box
        /// </summary>
        /// <param name="strText">The message to append</param>
        private void AppendToLog(string strText)
        {
            //Control caller
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has appended the text, and
                // the return stops the same message being appended a second time from the wrong
                // thread.
                Invoke(new MethodInvoker(() => AppendToLog(strText)));

                return;
            }

            //Message is empty
            if (String.IsNullOrEmpty(strText))
                return;

            //Trim its length
            if (_textLog.Text.Length > 30000)
                _textLog.Text = "";

            //Decorate
            strText = @"[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + @"]: " + strText;

            //Append
            _textLog.Text += strText + Environment.NewLine;
            // Once the box passed 30000 characters it was emptied above, so the log stays bounded.
            // Selecting the last character moves the caret to the end, and ScrollToCaret then
            // brings the newest line into view.
            _textLog.Select(_textLog.Text.Length - 1, 1);
            _textLog.ScrollToCaret();
        }

        // **************************************************************
        /// <summary>
        /// Clears any attribute combobox
        /// </summary>
        private void ClearAttributes()
        {
            // All six combos are emptied together. PopulateAttributes adds items only after this
            // call, so a combo never keeps the columns of a previously shown layer.
            _comboAction.Properties.Items.Clear();
            _comboColor.Properties.Items.Clear();
            _comboHeight.Properties.Items.Clear();
            _comboLabel.Properties.Items.Clear();
            _comboScale.Properties.Items.Clear();
            _comboSymbol.Properties.Items.Clear();

            // The group stays disabled until PopulateAttributes enables it for a layer selected in
            // the selected list.
            _grpAttributes.Enabled = false;
        }

        // **************************************************************
        /// <summary>
        /// Populates attributes combos with the particular layer's
        /// attribute table headers
        /// </summary>
        /// <param name="wrapper">Selected layer wrapper</param>
        private void PopulateAttributes(LayerWrapper wrapper)
        {
            // Any failure while opening the database or reading its columns is logged and shown,
            // and the combos may then be left only partly filled.
            try
            {
                //Clear attribute combos
                ClearAttributes();
                // Enabled again here because the ClearAttributes call just above disabled it.
                _grpAttributes.Enabled = true;

                //Add empty selections
                _comboLabel.Properties.Items.Add(Resources.strNoSelection);
                // Entry 0 in every combo is the no-selection item. The attribute handlers treat
                // SelectedIndex below 1 as no attribute and store an empty string for it.
                _comboAction.Properties.Items.Add(Resources.strNoSelection);
                _comboColor.Properties.Items.Add(Resources.strNoSelection);
                _comboHeight.Properties.Items.Add(Resources.strNoSelection);
                _comboScale.Properties.Items.Add(Resources.strNoSelection);
                _comboSymbol.Properties.Items.Add(Resources.strNoSelection);

                //Get the attribute table headers
                var builder = new SqliteConnectionStringBuilder
                {
                    DataSource = wrapper.Source
                };
                // Points at the converted SQLite file that every wrapper from one conversion
                // shares as Source.
                var strConnectionString = builder.ConnectionString;

                using (var conn = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    // Every default index starts at 0, the no-selection entry, so an attribute
                    // name stored on the wrapper but missing from the table shows as none.
                    int iActionIndex = 0;
                    int iColorIndex = 0;
                    int iHeightIndex = 0;
                    int iLabelIndex = 0;
                    int iScaleIndex = 0;
                    int iSymbolIndex = 0;

                    // Reads the column names of the layer's table; the second element of each
                    // tuple is ignored in the loop below.
                    var columns = SqliteHelper.GetTableColumns(conn, wrapper.Name, true, true, false);
                    // The counter is raised before each comparison, so the first column gets index
                    // 1 and sits right after the empty entry. For example, with columns id, name
                    // and height and LabelAttribute "name", iLabelIndex becomes 2.
                    var iCurrent = 0;
                    foreach (var (strAttributeName, _) in columns)
                    {
                        //Items follow the empty selection
                        ++iCurrent;

                        //Check if we've found the default index
                        if (!String.IsNullOrEmpty(wrapper.ActionAttribute) &&
                            strAttributeName.Equals(wrapper.ActionAttribute))
                            iActionIndex = iCurrent;
                        // string.Equals is ordinal and case-sensitive, so a stored attribute
                        // differing from a column only in letter case is not matched and falls
                        // back to index 0.
                        if (!String.IsNullOrEmpty(wrapper.ColorAttribute) &&
                            strAttributeName.Equals(wrapper.ColorAttribute))
                            iColorIndex = iCurrent;
                        if (!String.IsNullOrEmpty(wrapper.HeightAttribute) &&
                            strAttributeName.Equals(wrapper.HeightAttribute))
                            iHeightIndex = iCurrent;
                        if (!String.IsNullOrEmpty(wrapper.LabelAttribute) &&
                            strAttributeName.Equals(wrapper.LabelAttribute))
                            iLabelIndex = iCurrent;
                        if (!String.IsNullOrEmpty(wrapper.ScaleAttribute) &&
                            strAttributeName.Equals(wrapper.ScaleAttribute))
                            iScaleIndex = iCurrent;
                        if (!String.IsNullOrEmpty(wrapper.SymbolAttribute) &&
                            strAttributeName.Equals(wrapper.SymbolAttribute))
                            iSymbolIndex = iCurrent;

                        //Add item
                        _comboAction.Properties.Items.Add(strAttributeName);
                        // Every column is appended to all six combos in the same order, so one
                        // index means the same column in each combo.
                        _comboColor.Properties.Items.Add(strAttributeName);
                        _comboHeight.Properties.Items.Add(strAttributeName);
                        _comboLabel.Properties.Items.Add(strAttributeName);
                        _comboScale.Properties.Items.Add(strAttributeName);
                        _comboSymbol.Properties.Items.Add(strAttributeName);
                    }

                    //Update combo boxes
                    _comboAction.SelectedIndex = iActionIndex;
                    // Setting SelectedIndex raises the matching SelectedIndexChanged handler. That
                    // handler writes the chosen column name, or an empty string for index 0, back
                    // into the wrapper currently selected in _lbSelected.
                    _comboColor.SelectedIndex = iColorIndex;
                    _comboHeight.SelectedIndex = iHeightIndex;
                    _comboLabel.SelectedIndex = iLabelIndex;
                    _comboScale.SelectedIndex = iScaleIndex;
                    _comboSymbol.SelectedIndex = iSymbolIndex;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown in a modal message box, and the form stays usable.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Imports a layer towards a SQLite/Spatialite database file
        /// </summary>
        /// <param name="iSourceSrid">The source layer's spatial reference identifier</param>
        /// <param name="iModelSrid">The model's spatial reference identifier</param>
        /// <param name="listAvailable">List of layers still available for import</param>
        /// <param name="listSelected">List of layers to be imported</param>
        private void LayerImportingMethod(int iSourceSrid, int iModelSrid, IList<LayerWrapper> listAvailable, 
            IList<LayerWrapper> listSelected)
        {
            // Becomes true when any layer registers and is never reset, so it still reports
            // success if a later layer throws. OnImportDone receives it after the try block in
            // every case.
            var bSucceeded = false;

            // Called through CoreTools.RunAsync from OnOkBtnClick. Any exception ends processing
            // of the remaining layers, goes to OnConversionError as text, and OnImportDone still
            // runs afterwards.
            try
            {
                //Create destination folder, if not exists
                if(!Directory.Exists(_strDataDirectory))
                    Directory.CreateDirectory(_strDataDirectory);

                //Drop the layers not selected from the datasource
                if (listAvailable.Count > 0)
                {
                    // Every available wrapper comes from the same conversion and shares one
                    // Source, so the first item identifies the database from which the unselected
                    // tables are dropped.
                    var datasource = (LayerWrapper)_lbAvailable.Items[0];
                    var builder = new SqliteConnectionStringBuilder
                    {
                        DataSource = datasource.Source
                    };
                    var strConnectionString = builder.ConnectionString;

                    using (var conn = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                    {
                            // Drops the unselected tables by name before any copy is made, so the
                            // database files copied below do not carry them.
                            SqliteHelper.DropTables(listAvailable.Select(wrapper => wrapper.Name), conn);
                        
                    }
                }

                //Iterate over selected items to process them
                if (listSelected.Count > 0)
                {
                    // Each selected wrapper opens the shared converted file, changes its own table
                    // there and then copies the whole file to a new location.
                    foreach (var wrapper in listSelected)
                    {
                        //Open the layer's database
                        var builder = new SqliteConnectionStringBuilder
                        {
                            DataSource = wrapper.Source
                        };
                        var strConnectionString = builder.ConnectionString;

                        using (var conn = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                        {
                            //Get some basic info on the geometry column
                            string strGeomType = null, strCoordDims = null, strGeomInfo = null;
                            // Reads the geometry type, the coordinate dimensions and further
                            // geometry info. An empty geometry type sends the layer to the generic
                            // processing error at the end of the block.
                            SqliteHelper.GetGeometryInfo(conn, wrapper.Name,
                                out strGeomType, out strCoordDims, out strGeomInfo);

                            //Add things that we need
                            SqliteHelper.AddColumn(conn, wrapper.Name, Consts.CONST_COL_USERLABEL,
                                Consts.CONST_COL_INTEGER, 1);
                            SqliteHelper.AddColumn(conn, wrapper.Name, Consts.CONST_COL_USERSCALE,
                                Consts.CONST_COL_REAL, Consts.CONST_COL_DEFAULT_USERSCALE);
                            SqliteHelper.AddColumn(conn, wrapper.Name, Consts.CONST_COL_USERCOLOR,
                                Consts.CONST_COL_INTEGER, Consts.CONST_COL_DEFAULT_USERCOLOR);
                            SqliteHelper.AddColumn(conn, wrapper.Name, Consts.CONST_COL_USERACTION,
                                Consts.CONST_COL_MEMO, Consts.CONST_COL_DEFAULT_USERACTION);

                            //Ensure CRS
                            if (!String.IsNullOrEmpty(strGeomType))
                            {
                                //Get the layer's SRID
                                var iStandardClrt07Srid = -1;
                                // Uses the same three-code mapping as OnLoadBtnClick; any other
                                // source SRID leaves the value at -1. Only when one of the three
                                // matches does SetSrid run, and ChangeSrid runs whenever the model
                                // SRID differs from the source SRID.
                                switch (iSourceSrid)
                                {
                                    //Zone-prefixed UTM projections
                                    case 4647:
                                        iStandardClrt07Srid = Consts.CONST_EPSG_25832;
                                        break;
                                    case 5649:
                                        iStandardClrt07Srid = Consts.CONST_EPSG_25831;
                                        break;
                                    case 5650:
                                        iStandardClrt07Srid = Consts.CONST_EPSG_25833;
                                        break;
                                }

                                //Assign CRS
                                if (iStandardClrt07Srid > 0)
                                    SqliteHelper.SetSrid(iSourceSrid, conn, wrapper.Name,
                                        strGeomType);

                                //Use model's CRS
                                if (iModelSrid != iSourceSrid)
                                    strGeomType = SqliteHelper.ChangeSrid(iModelSrid, iSourceSrid,
                                        conn, wrapper.Name, strGeomType, strCoordDims, strGeomInfo);

                                //Clean database
                                SqliteHelper.CleanupDatabase(conn, wrapper.Name, strGeomType,
                                    iModelSrid, true, true, true, true);

                                //Copy database to a new location
                                var strNewDbPath = Path.Combine(_strDataDirectory,
                                    CoreTools.GetMD5HashAsString(DateTime.Now.ToString() + wrapper.Name));
                                // The target name is the MD5 hash of the current time text plus
                                // the layer name, with no extension. File.Copy throws if that file
                                // already exists, which ends the import through the catch block.
                                // The copy is made after the column, SRID and cleanup changes, so
                                // it includes them.
                                File.Copy(wrapper.Source, strNewDbPath);
                            
                                //Now push the layer
                                var iLayer = AlvoZoNET.CreateFeatureLayer(wrapper.Name,
                                    Consts.CONST_LAYER_TYPE_STR_POINT, strNewDbPath, wrapper.IdAttribute,
                                    wrapper.LabelAttribute, wrapper.HeightAttribute, wrapper.ScaleAttribute, 
                                    wrapper.ColorAttribute, wrapper.ActionAttribute, wrapper.SymbolAttribute,
                                    Consts.CONST_COL_USERLABEL, Consts.CONST_COL_DEFAULT_USERHEIGHT,
                                    Consts.CONST_COL_USERSCALE, Consts.CONST_COL_USERCOLOR, 0, String.Empty, 0);

                                //Processed successfully
                                if (iLayer >= 0)
                                {
                                    // Source keeps only the file name relative to the data
                                    // directory, while SourceAbs keeps the full path of the copy.
                                    wrapper.Source = Path.GetFileName(strNewDbPath);
                                    wrapper.SourceAbs = strNewDbPath;
                                    // Reads the registered layer's properties back into the
                                    // wrapper before it is added to the result list.
                                    VectorLayerTools.GetLayerProperties(iLayer, Consts.CONST_LAYER_TYPE_STR_POINT, wrapper);
                                    _listImportedLayers.Add(wrapper);
                                    bSucceeded = true;
                                }
                                else
                                    throw new Exception(Resources.strGenericLayerProcessingError);
                            }
                            else
                                throw new Exception(Resources.strGenericLayerProcessingError);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Marshals itself to the UI thread, logs the message and re-enables the attribute
                // and layer groups and the OK button.
                OnConversionError(this, new EventArgs<string>(ex.Message));
            }

            //Import done
            OnImportDone(bSucceeded);
        }

        /// <summary>
        /// Runs an action on the UI thread
        /// </summary>
        /// <param name="action">The action to run</param>
        private void InvokeOnUiThread(Action action)
        {
            // Handed to each new ProcessLauncher in OnLoadBtnClick as its way of running code on
            // the UI thread.
            global::Shared.UI.Extension.BeginInvoke(this, action);
        }

        #endregion


        #region Events/Eventhandlers
 
        #region Imports

        /// <summary>
        /// Once the form loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // A failure here is logged and shown, and the dialog stays open with whatever was set
            // up before it.
            try
            {
                // Entry 0 is the autodetect item selected by default. The selected text goes
                // verbatim into the ogr2ogr ENCODING option for shapefiles, and Browse matches the
                // content of a .cpg file against these texts.
                _comboEncoding.Properties.Items.Add(Resources.strAutodetect);
                _comboEncoding.Properties.Items.Add(Resources.strUtf8);
                _comboEncoding.Properties.Items.Add(Resources.strWin1252);
                _comboEncoding.Properties.Items.Add(Resources.strWin1250);
                _comboEncoding.Properties.Items.Add(Resources.strWin1251);
                _comboEncoding.Properties.Items.Add(Resources.strUcs2le);
                _comboEncoding.SelectedIndex = 0;

                // The source SRID starts at the model's SRID, so an unchanged value makes
                // ChangeSrid unnecessary on import.
                _udSrid.Value = AlvoZoNET.GetModelSrid();

                //Pass bin directory
                var strBinDirectory = Path.Combine(
                    Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location) ?? string.Empty,
                    ProgramConstants.BIN_FOLDER);
                // Both GDAL library path keys point to the same bin folder. The dictionary is
                // passed to LaunchAsync with every conversion.
                _dicVars = new Dictionary<string, string>
                {
                    { Consts.GDAL.LibraryPathLinux, strBinDirectory },
                    { Consts.GDAL.LibraryPathWin, strBinDirectory }
                };

                //Set search paths to GDAL
                GdalHelper.Initialize(strBinDirectory);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// As the form is closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused for as long as a conversion launcher exists, which is from the
            // Load click until OnConversionFinished disposes it.
            e.Cancel = _launcher != null;
        }

        #endregion


        #region Input

        /// <summary>
        /// Once the load button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The path box is read-only, so it only gets a value through Browse. Without one,
                // Load does nothing.
                if (String.IsNullOrEmpty(_textPath.Text))
                {
                    return;
                }

                //Clean-up
                _textLog.Text = null;
                // Results of any earlier conversion are discarded before the new run starts.
                _lbAvailable.Items.Clear();
                _lbSelected.Items.Clear();
                ClearAttributes();

                //Create a new process launcher
                _launcher = new ProcessLauncher(InvokeOnUiThread);
                _launcher.Started += OnConversionStarted;
                _launcher.Finished += OnConversionFinished;
                _launcher.ErrorReceived += OnConversionError;
                _launcher.MessageReceived += OnConversionMessage;

                //Launch the process
                var strDbFile = Path.Combine(PathHelper.GlobalTempPath, Path.GetFileName(Path.GetTempFileName()));
                if (File.Exists(strDbFile))
                    File.Delete(strDbFile);
                var strApplication = String.Empty;
                var strParams = String.Empty;

                // The extension is lowercased so it matches the Consts.EXT cases below.
                var strExt = Path.GetExtension(_textPath.Text).ToLower();
                // The spin value is a decimal and is converted to int. iSourceSrid keeps the typed
                // code for the Tag, while iSrid may be replaced for the ogr2ogr arguments.
                var iSourceSrid = Convert.ToInt32((decimal)_udSrid.Value, CultureInfo.InvariantCulture);
                var iSrid = iSourceSrid;
                // Only the three listed codes are swapped. For example, 4647 becomes
                // Consts.CONST_EPSG_25832 in the command, while the Tag still carries 4647; any
                // other code such as 4326 is used unchanged.
                switch (iSourceSrid)
                {
                    //Zone-prefixed UTM projections
                    case 4647:
                        iSrid = Consts.CONST_EPSG_25832;
                        break;
                    case 5649:
                        iSrid = Consts.CONST_EPSG_25831;
                        break;
                    case 5650:
                        iSrid = Consts.CONST_EPSG_25833;
                        break;
                }

                // An extension matching no case leaves strApplication empty, and the check below
                // then throws strInputError.
                switch (strExt)
                {
                    //ESRI shapefile
                    case Consts.EXT_SHP:
                        //EXE binary
                        strApplication = Consts.EXE_OGR2OGR /* gdal-bin, on PATH */;

                        //Input's layer name
                        var strLayerName = global::Shared.Classes.Tools.MakeValidFilenameOnlyAZ09(
                            Path.GetFileNameWithoutExtension(_textPath.Text), '_');

                        //Parameters
                        var strDir = Path.GetDirectoryName(_textPath.Text);
                        // For shapefiles the input is the containing folder. -nln names the output
                        // layer after the sanitized file name, -nlt POINT forces point geometry,
                        // and -a_srs assigns iSrid without reprojecting. The encoding comes from
                        // the combo text.
                        strParams = Resources.strVectorPointOgrCommand_x +
                                    @" """ + strDbFile + @""" -q -f """ + Consts.CONST_DB_FORMAT + @""" """ + strDir + @""" -nln """ + strLayerName + @""" -nlt POINT -lco RTREE_BOTTOM_UP=TRUE --config OGR_XLSX_HEADERS FORCE --config OGR_ODS_HEADERS FORCE --config OGR_XERCES_DISABLE_NS TRUE --config OGR_XLSX_FIELD_TYPES AUTO --config OGR_ODS_FIELD_TYPES AUTO --config OSM_USE_CUSTOM_INDEXING NO --config OSM_CONFIG_FILE " + ProgramConstants.BIN_FOLDER + @"/osmconf.ini --config GDAL_DATA " + ProgramConstants.BIN_FOLDER + @" --config ENCODING " +
                                    _comboEncoding.Text + " -a_srs EPSG:" + iSrid;
                        break;
                    //OSM data
                    case Consts.EXT_OSM:
                    //Serialized OSM session
                    case Consts.EXT_SER:
                        //Parameters
                        _udSrid.Value = 4326;
                        // The spin value switches to 4326 for the later OK step, while this run's
                        // Tag already holds the value read above. The command sets no SRS option
                        // for OSM input.
                        strApplication = Consts.EXE_OGR2OGR /* gdal-bin, on PATH */;
                        strParams = Resources.strVectorPointOgrCommand_x + @" """ + strDbFile +
                                    @""" -f """ + Consts.CONST_DB_FORMAT + @""" """ + _textPath.Text +
                                    @""" -q --config OSM_USE_CUSTOM_INDEXING NO --config OSM_CONFIG_FILE " + ProgramConstants.BIN_FOLDER +
                                    @"/osmconf.ini --config GDAL_DATA " + ProgramConstants.BIN_FOLDER;
                        break;

                    //Kml
                    case Consts.EXT_KML:
                    //GeoJson
                    case Consts.EXT_GEOJSON:
                    // KML, GeoJSON and db inputs are reprojected from Consts.CONST_EPSG_4326 to
                    // iSrid through -s_srs and -t_srs.
                    case Consts.EXT_DB:
                        //EXE binary
                        strApplication = Consts.EXE_OGR2OGR /* gdal-bin, on PATH */;

                        //Parameters
                        strParams = Resources.strVectorPointOgrCommand_x + @" """ + strDbFile +
                                    @""" -f """ + Consts.CONST_DB_FORMAT + @""" """ + _textPath.Text +
                                    @""" -q -s_srs EPSG:" + Consts.CONST_EPSG_4326 + " -t_srs EPSG:" + iSrid;
                        break;
                }

                //Launch
                if (!String.IsNullOrEmpty(strApplication) && !String.IsNullOrEmpty(strParams))
                {
                    // OnConversionFinished reads this Pair back to find the output file (V1) and
                    // to check the source SRID (V2).
                    _launcher.Tag = new Pair<string, int>(strDbFile, iSourceSrid);
                    // Results arrive later through the Started, MessageReceived, ErrorReceived and
                    // Finished handlers subscribed above, not from this call.
                    _launcher.LaunchAsync(strApplication, strParams, Path.GetDirectoryName(strApplication), _dicVars);
                }
                else
                    throw new Exception(Resources.strInputError);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Once the browse button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBrowseBtnClick(object sender, EventArgs e)
        {
            // The filter string from resources holds description and pattern pairs separated by
            // '|'.
            var dialog = new OpenFileDialog
            {
                Filter = Resources.strVectorImportFileFilter
            };
            // Collects every second element, the patterns, into one list. For example,
            // "Shape|*.shp|KML|*.kml" gives "*.shp;*.kml".
            var filter = dialog.Filter.Split('|');
            var filterBuilder = new StringBuilder();
            var iIndex = 0;
            foreach (var str in filter)
            {
                ++iIndex;
                if (iIndex % 2 == 0)
                {
                    // A semicolon goes before every pattern except the first, which is element 2.
                    if (iIndex > 2)
                        filterBuilder.Append(@";");

                    filterBuilder.Append(str);
                }
            }
            // Prepends an all-supported entry, such as "AllTypes
            // (*.shp;*.kml)|*.shp;*.kml|Shape|*.shp|KML|*.kml", which moves each original entry
            // one place later in the 1-based FilterIndex.
            dialog.Filter = Resources.strAllSupportedTypes + @" (" + filterBuilder + @")|" + filterBuilder + @"|" + dialog.Filter;

            //Try to fit a previous choice
            if (SelectedDBLayerFormatIdx != -1)
            {
                try
                {
                    // Restores the index remembered from the last successful pick; the property
                    // starts at 0. An out-of-range value only gets logged.
                    dialog.FilterIndex = SelectedDBLayerFormatIdx;
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    // Breaks into an attached debugger and is skipped in normal runs.
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
            }

            try
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    //Check the selected path for any invalid character
                    if (PathHelper.CheckPathForCompatibilityIssues(dialog.FileName))
                        TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strIncompatiblePathWarning, 
                            SystemIcons.Warning, MessageBoxButtons.OK);

                    //Input file
                    _textPath.Text = dialog.FileName;

                    //Check if there's a .cpg file containing the input encoding
                    if (dialog.FileName.ToLower().EndsWith(Consts.EXT_SHP) &&
                        File.Exists(Path.ChangeExtension(dialog.FileName, Consts.EXT_CPG)))
                    {
                        // The .cpg text is uppercased only for the lookup. A value not found is
                        // added to the combo as-is and selected, so it reaches the ENCODING option
                        // unchanged.
                        var strEncoding = File.ReadAllText(Path.ChangeExtension(dialog.FileName, Consts.EXT_CPG));
                        var iIdx = _comboEncoding.Properties.Items.IndexOf(strEncoding.ToUpper());
                        if (iIdx != -1)
                            _comboEncoding.SelectedIndex = iIdx;
                        else
                        {
                            _comboEncoding.Properties.Items.Add(strEncoding);
                            _comboEncoding.SelectedIndex = _comboEncoding.Properties.Items.Count - 1;
                        }
                    }

                    //Clean-up
                    _btnRemove.Enabled = _btnAdd.Enabled = _grpAttributes.Enabled = false;
                    // A new file makes any earlier conversion out of date, so the log, both lists
                    // and the attribute combos are reset.
                    _textLog.Text = null;
                    _lbAvailable.Items.Clear();
                    _lbSelected.Items.Clear();
                    ClearAttributes();

                    //Enable loading
                    _btnLoad.Enabled = true;

                    //Remember last choice
                    SelectedDBLayerFormatIdx = dialog.FilterIndex;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        #endregion


        #region Filtering

        /// <summary>
        /// Once the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAvailableLayersSelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting in the available list clears the selection in the other list and hides
            // attributes, so only one list holds a selection at a time.
            if (_lbAvailable.SelectedIndex >= 0)
            {
                _lbSelected.SelectedIndex = -1;
                ClearAttributes();
            }

            // The buttons follow the selections: Add needs an available item and Remove needs a
            // selected one.
            _btnAdd.Enabled = _lbAvailable.SelectedIndex >= 0;
            _btnRemove.Enabled = _lbSelected.SelectedIndex >= 0;
        }

        /// <summary>
        /// Selecting a layer to import clears the available selection and shows that layer's
        /// columns; clearing the selection empties and disables the combos.
        /// </summary>
        private void OnSelectedLayersSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex >= 0)
            {
                _lbAvailable.SelectedIndex = -1;
                // PopulateAttributes preselects the combos from the wrapper's stored attributes,
                // and their change handlers write those names back to the same wrapper.
                PopulateAttributes((LayerWrapper) _lbSelected.SelectedItem);
            }
            else
                ClearAttributes();

            _btnAdd.Enabled = _lbAvailable.SelectedIndex >= 0;
            _btnRemove.Enabled = _lbSelected.SelectedIndex >= 0;
        }

        /// <summary>
        /// Once an item was added, removed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddBtnClick(object sender, EventArgs e)
        {
            // Without a selection in the available list there is nothing to move.
            if (_lbAvailable.SelectedIndex < 0)
                return;
            var wrapper = (LayerWrapper) _lbAvailable.SelectedItem;
            // The wrapper is kept before removal so the same object, with any attributes set on
            // it, moves to the selected list.
            _lbAvailable.Items.Remove(_lbAvailable.SelectedItem);
            _lbSelected.Items.Add(wrapper);
            // If nothing is selected yet, the first selected layer is selected, which raises its
            // handler and fills the attribute combos.
            if (_lbSelected.SelectedIndex == -1)
                _lbSelected.SelectedIndex = 0;
        }

        private void OnRemoveBtnClick(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex < 0)
                return;
            // Attribute choices stay stored on the wrapper when it moves back and reappear if it
            // is added again.
            var wrapper = (LayerWrapper) _lbSelected.SelectedItem;
            _lbSelected.Items.Remove(_lbSelected.SelectedItem);
            _lbAvailable.Items.Add(wrapper);
        }

        #endregion


        #region Attributes

        /// <summary>
        /// Once the label attribute changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLabelAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a selected layer there is no wrapper to update, for example after
            // ClearAttributes.
            if (_lbSelected.SelectedIndex < 0)
                return;

            // Index 0, the no-selection item, and -1 both store an empty string; any other index
            // stores the column name shown in the combo.
            if (_comboLabel.SelectedIndex < 1)
            {
                ((LayerWrapper) _lbSelected.SelectedItem).LabelAttribute = String.Empty;
                return;
            }

            ((LayerWrapper) _lbSelected.SelectedItem).LabelAttribute = _comboLabel.Text;
        }

        /// <summary>
        /// Once the height attribute changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHeightAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex < 0)
                return;

            // Same rule as for the label: index below 1 stores an empty string, otherwise the
            // column name.
            if (_comboHeight.SelectedIndex < 1)
            {
                ((LayerWrapper) _lbSelected.SelectedItem).HeightAttribute = String.Empty;
                return;
            }

            ((LayerWrapper) _lbSelected.SelectedItem).HeightAttribute = _comboHeight.Text;
        }

        /// <summary>
        /// Once the scale attribute changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScaleAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex < 0)
                return;

            // Same rule as for the label: index below 1 stores an empty string, otherwise the
            // column name.
            if (_comboScale.SelectedIndex < 1)
            {
                ((LayerWrapper) _lbSelected.SelectedItem).ScaleAttribute = String.Empty;
                return;
            }

            ((LayerWrapper) _lbSelected.SelectedItem).ScaleAttribute = _comboScale.Text;
        }

        /// <summary>
        /// Once the color attribute changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex < 0)
                return;

            // Same rule as for the label: index below 1 stores an empty string, otherwise the
            // column name.
            if (_comboColor.SelectedIndex < 1)
            {
                ((LayerWrapper) _lbSelected.SelectedItem).ColorAttribute = String.Empty;
                return;
            }

            ((LayerWrapper) _lbSelected.SelectedItem).ColorAttribute = _comboColor.Text;
        }

        /// <summary>
        /// Once the action attribute changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnActionAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex < 0)
                return;

            // Same rule as for the label: index below 1 stores an empty string, otherwise the
            // column name.
            if (_comboAction.SelectedIndex < 1)
            {
                ((LayerWrapper) _lbSelected.SelectedItem).ActionAttribute = String.Empty;
                return;
            }

            ((LayerWrapper) _lbSelected.SelectedItem).ActionAttribute = _comboAction.Text;
        }

        /// <summary>
        /// Once the symbol attribute changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSymbolAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbSelected.SelectedIndex < 0)
                return;

            // Same rule as for the label: index below 1 stores an empty string, otherwise the
            // column name.
            if (_comboSymbol.SelectedIndex < 1)
            {
                ((LayerWrapper) _lbSelected.SelectedItem).SymbolAttribute = String.Empty;
                return;
            }

            ((LayerWrapper) _lbSelected.SelectedItem).SymbolAttribute = _comboSymbol.Text;
        }
        #endregion
        

        #region Output

        /// <summary>
        /// Once the ok button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing is imported while the selected list is empty.
                if (_lbSelected.Items.Count == 0)
                    return;

                //Import wait
                AppendToLog(Resources.strPleaseWait);

                //Collect the spatial references and the layers
                var iModelSrid = AlvoZoNET.GetModelSrid();
                var iSourceSrid = -1;
                // The source SRID is read again at OK time, so it reflects any change made after
                // the load, such as the 4326 set for OSM input.
                iSourceSrid = Convert.ToInt32((decimal)_udSrid.Value, CultureInfo.InvariantCulture);
                // Plain lists copied from both list boxes are handed to LayerImportingMethod.
                var listAvailable = new List<LayerWrapper>();
                foreach (LayerWrapper item in _lbAvailable.Items)
                    listAvailable.Add(item);
                var listSelected = new List<LayerWrapper>();
                foreach (LayerWrapper item in _lbSelected.Items)
                    listSelected.Add(item);
                // OK stays disabled after this call until OnImportDone enables it again.
                CoreTools.RunAsync(this,
                    () => LayerImportingMethod(iSourceSrid, iModelSrid, listAvailable, listSelected));

                //Disable
                _btnOk.Enabled = false;
            }
            catch (Exception ex)
            {
                // If starting the import throws, the result list is emptied and OK is enabled
                // again so the user can retry.
                _listImportedLayers.Clear();
                _btnOk.Enabled = true;
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Executed once the importing is done
        /// </summary>
        /// <param name="bRes">True if ok, otherwise false</param>
        private void OnImportDone(bool bRes)
        {
            //Control invoker
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread without waiting. Setting
                // DialogResult to OK below closes a modally shown form, with ImportedLayers
                // already filled.
                BeginInvoke(new MethodInvoker(() => OnImportDone(bRes)));
                return;
            }

            //Enable buttons
            _btnOk.Enabled = true;

            //Done
            if (bRes)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Once the file's conversion has been started
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConversionStarted(object sender, EventArgs e)
        {
            //Disable
            _grpAttributes.Enabled = _btnOk.Enabled = _grpLayers.Enabled = _grpSource.Enabled = false;

            //Processing
            AppendToLog(Resources.strPleaseWait);
        }

        /// <summary>
        /// Once the file's conversion has been completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConversionFinished(object sender, EventArgs<int> e)
        {
            try
            {
                //Result
                var pair = (Pair<string, int>) _launcher.Tag;
                // A missing output file means ogr2ogr produced no database. The path is cleared
                // and the return still runs the finally block, which disposes the launcher and
                // enables the source group.
                if (!File.Exists(pair.V1))
                {
                    AppendToLog(Resources.strError);
                    _textPath.Text = String.Empty;
                    _btnAdd.Enabled = _btnRemove.Enabled = _grpAttributes.Enabled = false;
                    return;
                }
                var builder = new SqliteConnectionStringBuilder
                {
                    DataSource = pair.V1
                };
                var strConnectionString = builder.ConnectionString;

                using (var conn = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    // Errors while reading the converted database are shown here, and the code
                    // below still runs for selection and enabling with whatever layers were added.
                    try
                    {
                        //Ensure supported SRID
                        if (!SqliteHelper.IsSridSupported(conn, pair.V2))
                            throw new Exception(Resources.strSridNotSupported);

                        //Get the coordinate offsets
                        var dEasting = Convert.ToDouble(_spinEasting.Value);
                        // Offsets typed by the user are added to every geometry of each accepted
                        // table.
                        var dNorthing = Convert.ToDouble(_spinNorthing.Value);
                        var dHeight = Convert.ToDouble(_spinHeight.Value);

                        //Analyze input
                        using (var cmd = conn.CreateCommand())
                        {
                            cmd.CommandText =
                                @"SELECT f_table_name, f_geometry_column, geometry_type FROM geometry_columns";
                            // geometry_columns lists each spatial table with its geometry column
                            // and type. Only the point, multipoint, linestring and polygon
                            // variants listed get a wrapper, and geometries are shifted only when
                            // some offset's magnitude exceeds Double.Epsilon.
                            using (var reader = cmd.ExecuteReader())
                            {
                                //Iterate over the geometry tables
                                while (reader.Read())
                                {
                                    //Layer name
                                    var strName = reader.GetString(0);

                                    //Geometry column name
                                    var strGeomColumn = reader.GetString(1);

                                    //Geometry type
                                    var strGeomType = reader.GetString(2);

                                    //Supported geometry layer
                                    if (strGeomType == Consts.CONST_LAYER_TYPE_STR_POINT ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POINTZ ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POINTM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POINTZM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_MULTIPOINT ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_MULTIPOINTZ ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_MULTIPOINTM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_MULTIPOINTZM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_LINESTRING ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_LINESTRINGZ ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_LINESTRINGM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_LINESTRINGZM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POLYGON ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POLYGONZ ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POLYGONM ||
                                        strGeomType == Consts.CONST_LAYER_TYPE_STR_POLYGONZM)
                                    {
                                        //Create new wrapper
                                        var wrapper = new LayerWrapper(strName)
                                        {
                                            Title = strName,
                                            Source = pair.V1,
                                            IdAttribute = SqliteHelper.GetPrimaryKeyName(conn, strName)
                                        };

                                        //Move table's contents
                                        if (Math.Abs(dEasting) > Double.Epsilon ||
                                            Math.Abs(dNorthing) > Double.Epsilon || Math.Abs(dHeight) > Double.Epsilon)
                                            SqliteHelper.ShiftGeometries(conn, strName,
                                                strGeomColumn, dEasting, dNorthing, dHeight);

                                        //Add to the list of available layers
                                        _lbAvailable.Items.Add(wrapper);
                                    }
                                }
                            }
                        }

                        // Reported only when every table was read without an exception.
                        AppendToLog(Resources.strVectorDataParsedSucessfully);
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    }
                }

                //Content available / selected
                if (_lbAvailable.SelectedIndex == -1 && _lbAvailable.Items.Count > 0)
                {
                    // The first available layer gets selected. If it is the only one,
                    // OnAddBtnClick moves it straight to the selected list, where it is selected
                    // and its attributes shown.
                    _lbAvailable.SelectedIndex = 0;
                    //Automatically select it if there's only one layer
                    if (_lbAvailable.Items.Count == 1)
                        OnAddBtnClick(this, EventArgs.Empty);
                }
                else if (_lbAvailable.Items.Count == 1)
                {
                    // When a selection already exists and there is exactly one available layer, it
                    // is still moved to the selected list automatically.
                    _lbAvailable.SelectedIndex = 0;
                    OnAddBtnClick(this, EventArgs.Empty);
                }

                //Now we can go ahead
                _grpAttributes.Enabled = _grpLayers.Enabled = _btnOk.Enabled = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                if (_launcher != null)
                {
                    // Disposing and clearing the launcher lets the form close again.
                    _launcher.Dispose();
                    _launcher = null;
                }

                // The source group is enabled again in every case, including the early return for
                // a missing output file.
                _grpSource.Enabled = true;
            }
        }

        /// <summary>
        /// Once a conversion error has been reported
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConversionError(object sender, EventArgs<string> e)
        {
            //Control invoker
            if (InvokeRequired)
            {
                // Reached from the launcher and from LayerImportingMethod's background thread, so
                // the call is queued onto the UI thread first.
                BeginInvoke(new MethodInvoker(() => OnConversionError(sender, e)));
                return;
            }

            // The error text goes to the log, and the groups and OK button are enabled so the user
            // can retry.
            AppendToLog(e.Value);

            //Now we can go ahead
            _grpAttributes.Enabled = _grpLayers.Enabled = _btnOk.Enabled = true;
        }

        /// <summary>
        /// Once a conversion message was sent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConversionMessage(object sender, EventArgs<string> e)
        {
            if (InvokeRequired)
            {
                // Output lines from the conversion process are queued onto the UI thread and
                // written to the log box as they arrive.
                BeginInvoke(new MethodInvoker(() => OnConversionMessage(sender, e)));
                return;
            }

            AppendToLog(e.Value);
        }

        #endregion

        #endregion


        #region Properties

        /// <summary>
        /// Gets the list of imported layers
        /// </summary>
        public IList<LayerWrapper> ImportedLayers => _listImportedLayers;

        #endregion
    }
}
