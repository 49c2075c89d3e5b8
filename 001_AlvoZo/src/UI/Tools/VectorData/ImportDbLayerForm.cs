/*
 * Lets the user pick a SQLite database, lists its tables registered in geometry_columns with a
 * supported geometry type, maps table columns to label, height, scale, color, action and symbol
 * attributes, and imports one table as a feature layer. Browse sets the path and enables Load, and
 * Load fills the layer combo with LayerWrapper objects and selects the first one, which triggers
 * PopulateAttributes. The attribute combo handlers write the chosen column names into the selected
 * wrapper, which is the state shared by every handler. OK copies the database into the data
 * directory, drops the other layer tables from the copy, adds helper columns, cleans the geometry,
 * registers the layer through AlvoZoNET and records the wrapper in ImportedLayers. Errors in the
 * button handlers and in PopulateAttributes are logged through log4net and shown in a message box
 * instead of being rethrown.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections.Generic;

using log4net;
using log4net.Config;
using Microsoft.Data.Sqlite;
using DevExpress.Data.Native;

using Shared.UI.Forms;
using Shared.Core;
using Shared.Sqlite.Utils;

using AlvoZo.NET;
using AlvoZo.Utils;
using AlvoZo.Properties;
using static AlvoZo.XML.Tools.VectorDataSettings;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Dialog for importing a spatial layer from a sqlite database
    /// </summary>
    public partial class ImportDbLayerForm : TemplateDialogForm
    {
        #region members

        /// <summary>
        /// Directory that receives the copy of the chosen database when OK is pressed. OnOkBtnClick
        /// creates it if it does not exist.
        /// </summary>
        private readonly string                         _strDataDirectory = null;
        /// <summary>
        /// Receives the imported wrapper only after CreateFeatureLayer succeeds. It is cleared when
        /// OK fails, so it is meant to be read after the dialog returns DialogResult.OK.
        /// </summary>
        private readonly IList<LayerWrapper>            _listImportedLayers = null;

        /// <summary>
        /// list of imported spatial layers
        /// </summary>
        public IList<LayerWrapper> ImportedLayers
        {
            // Returns the live list rather than a copy, so the caller sees the wrapper added by
            // OnOkBtnClick.
            get { return _listImportedLayers; }
        }

        #endregion

        #region constructors
        /// <summary>
        /// constructors of class <see cref="ImportDbLayerForm"/>
        /// </summary>
        public ImportDbLayerForm(string strDataDirectory)
        {
            // The list is created once here and never replaced, because readonly fields can only
            // be assigned in the constructor.
            InitializeComponent();
            _listImportedLayers = new List<LayerWrapper>();
            _strDataDirectory = strDataDirectory;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Empties the six attribute combos only. The layer combo and the values already stored on
        /// any wrapper are left as they are.
        /// </summary>
        private void ClearAttributes()
        {
            _comboAction.Properties.Items.Clear();
            _comboColor.Properties.Items.Clear();
            _comboHeight.Properties.Items.Clear();
            _comboLabel.Properties.Items.Clear();
            _comboScale.Properties.Items.Clear();
            _comboSymbol.Properties.Items.Clear();
        }

        /// <summary>
        /// populates the different controls for the colum selections and fills
        /// them with possible values for the sqlite feature table specified in
        /// <paramref name="wrapper.Source"/> and <paramref name="wrapper.Name"/>
        /// </summary>
        /// <param name="wrapper"></param>
        private void PopulateAttributes(LayerWrapper wrapper)
        {
            // A failure while opening the database or reading columns is logged and shown, which
            // can leave the combos only partly filled.
            try
            {
                // Clears first so that repeated calls for the same or another layer do not append
                // duplicate entries.
                ClearAttributes();

                //enable containter
                _grpAttributes.Enabled = true;

                //add default selections
                _comboLabel.Properties.Items.Add(Resources.strNoSelection);
                // Index 0 of every attribute combo is the no-selection entry, so columns start at
                // index 1, and the attribute handlers treat any index below 1 as "no attribute".
                _comboAction.Properties.Items.Add(Resources.strNoSelection);
                _comboColor.Properties.Items.Add(Resources.strNoSelection);
                _comboHeight.Properties.Items.Add(Resources.strNoSelection);
                _comboScale.Properties.Items.Add(Resources.strNoSelection);
                _comboSymbol.Properties.Items.Add(Resources.strNoSelection);

                //select existing layer attribyte selections
                var csb = new SqliteConnectionStringBuilder() { DataSource = wrapper.Source };
                // Built from wrapper.Source, which for wrappers created by OnLoadBtnClick is the
                // browsed file path.
                string strConnectionString = csb.ConnectionString;
                using (var connection = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    //check for attribites
                    int iActionAttribExists = 0;
                    // Each counter holds the combo index of the column already stored on the
                    // wrapper. A value of 0 means no match and selects the no-selection entry.
                    int iColorAttribExists = 0;
                    int iHeightAttribExists = 0;
                    int iLabelAttribExists = 0;
                    int iScaleAttribExists = 0;
                    int iSymbolAttribExists = 0;

                    //get attributes from table
                    var columns = connection.GetTableColumns(wrapper.Name, true, true, false);
                    // Starts at 1 because index 0 is taken by the no-selection entry. For example,
                    // with columns [id, name, height] and HeightAttribute "height", iPos is 3 when
                    // that column is reached, and _comboHeight later selects index 3.
                    int iPos = 1;
                    foreach (var item in columns)
                    {
                        //check for existing attributes
                        string column = item.Item1;
                        // string.Equals compares ordinally and is case-sensitive, so a stored
                        // "Name" does not match a column "name" and falls back to index 0. Empty
                        // stored values are skipped so they never match.
                        if (!string.IsNullOrEmpty(wrapper.ActionAttribute) &&
                            column.Equals(wrapper.ActionAttribute))
                        {
                            iActionAttribExists = iPos;
                        }
                        if (!string.IsNullOrEmpty(wrapper.ColorAttribute) &&
                            column.Equals(wrapper.ColorAttribute))
                        {
                            iColorAttribExists = iPos;
                        }
                        if (!string.IsNullOrEmpty(wrapper.HeightAttribute) &&
                            column.Equals(wrapper.HeightAttribute))
                        {
                            iHeightAttribExists = iPos;
                        }
                        if (!string.IsNullOrEmpty(wrapper.LabelAttribute) &&
                            column.Equals(wrapper.LabelAttribute))
                        {
                            iLabelAttribExists = iPos;
                        }
                        if (!string.IsNullOrEmpty(wrapper.ScaleAttribute) &&
                            column.Equals(wrapper.ScaleAttribute))
                        {
                            iScaleAttribExists = iPos;
                        }
                        if (!string.IsNullOrEmpty(wrapper.SymbolAttribute) &&
                            column.Equals(wrapper.SymbolAttribute))
                        {
                            iSymbolAttribExists = iPos;
                        }

                        //add column to the selections
                        _comboAction.Properties.Items.Add(column);
                        // Every column is added to all six combos in the same order, which keeps
                        // each combo position equal to iPos for that column.
                        _comboColor.Properties.Items.Add(column);
                        _comboHeight.Properties.Items.Add(column);
                        _comboLabel.Properties.Items.Add(column);
                        _comboScale.Properties.Items.Add(column);
                        _comboSymbol.Properties.Items.Add(column);
                        iPos++;
                    }

                    //Preselect searialized values
                    _comboAction.SelectedIndex = iActionAttribExists;
                    // When the index changes, each combo's SelectedIndexChanged handler writes the
                    // selected column back to the wrapper, or an empty string for index 0.
                    _comboColor.SelectedIndex = iColorAttribExists;
                    _comboHeight.SelectedIndex = iHeightAttribExists;
                    _comboLabel.SelectedIndex = iLabelAttribExists;
                    _comboScale.SelectedIndex = iScaleAttribExists;
                    _comboSymbol.SelectedIndex = iSymbolAttribExists;
                }
            } 
            catch(Exception ex)
            {
                // Logs the full exception, and the message box shows it to the user without
                // closing the dialog.
                LogManager.GetLogger(typeof(ImportDbLayerForm)).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Lists the layer tables of the database at _textPath and returns silently when no path
        /// has been chosen. Each supported row becomes a LayerWrapper whose IdAttribute is the
        /// table's primary key name.
        /// </summary>
        private void OnLoadBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_textPath.Text))
                {
                    return;
                }
                // Clearing before reading makes a second Load replace the list instead of
                // extending it.
                _comboLayers.Properties.Items.Clear();
                ClearAttributes();
                var csb = new SqliteConnectionStringBuilder() { DataSource = _textPath.Text };
                string strConnectionString = csb.ConnectionString;
                using (var connection = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    using (var command = connection.CreateCommand())
                    {
                        // SELECT * with positional reads below relies on the column order of
                        // geometry_columns, with the table name at ordinal 0 and the geometry type
                        // at ordinal 2.
                        command.CommandText = @"SELECT * FROM geometry_columns";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string strTableName = reader.GetString(0);
                                string strType = reader.GetString(2);
                                // Matching is exact and case-sensitive. Rows with any other type,
                                // such as GEOMETRYCOLLECTION or a lowercase "point", are skipped
                                // without notice.
                                switch (strType)
                                {
                                    case "MULTILINESTRING":
                                    case "LINESTRING":
                                    case "MULTIPOINT":
                                    case "POINT":
                                    case "MULTIPOLYGON":
                                    case "POLYGON":
                                        var wrapper = new LayerWrapper(strTableName)
                                        {
                                            Title = strTableName,
                                            Source = _textPath.Text,
                                            IdAttribute = connection.GetPrimaryKeyName(strTableName)
                                        };
                                        _comboLayers.Properties.Items.Add(wrapper);
                                        break;
                                }
                            }
                        }
                    }
                }
                // Selecting the first layer raises OnAvailableLayersSelectedIndexChanged, which
                // fills the attribute combos. With no supported table, the list stays empty and
                // the attributes stay cleared.
                if(_comboLayers.Properties.Items.Count > 0)
                {
                    _comboLayers.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(typeof(ImportDbLayerForm)).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
        
        /// <summary>
        /// opens a file browser dialog that enables the user to choose a
        /// sqlite database file from the file system.
        /// </summary>
        private void OnBrowseBtnClick(object sender, EventArgs e)
        {
            //build file filter
            var fileDlg = new OpenFileDialog
            {
                Filter = Resources.strAllFilesFilter
            };

            //open file dialog
            try
            {
                // Nothing changes when the dialog is cancelled.
                if (fileDlg.ShowDialog(this) == DialogResult.OK)
                {
                    //check for ansi chars
                    if (PathHelper.CheckPathForCompatibilityIssues(fileDlg.FileName))
                    {
                        // Only a warning. The path is still accepted and used.
                        TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strIncompatiblePathWarning, SystemIcons.Warning, MessageBoxButtons.OK);
                    }
                    // _textPath is read-only in the designer, so this assignment is the way its
                    // value is set from the shown code.
                    _textPath.Text = fileDlg.FileName;
                    //clear selection
                    _comboLayers.Properties.Items.Clear();
                    ClearAttributes();
                    // Load is enabled once a file is chosen. Layers are only read when the user
                    // presses it.
                    _btnLoad.Enabled = true;
                }
                
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(typeof(ImportDbLayerForm)).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Resets the attribute combos, then fills them for the newly selected wrapper. An index of
        /// -1, after the layer list is cleared, leaves them empty.
        /// </summary>
        private void OnAvailableLayersSelectedIndexChanged(object sender, EventArgs e)
        {
            ClearAttributes();
            if(_comboLayers.SelectedIndex >= 0)
            {
                PopulateAttributes((LayerWrapper)_comboLayers.SelectedItem);
            }
        }

        /// <summary>
        /// Stores the chosen label column on the selected wrapper. Both -1 (cleared list) and 0
        /// (no-selection entry) store an empty string; otherwise the combo text, which is the
        /// column name, is stored.
        /// </summary>
        private void OnLabelAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboLayers.SelectedIndex < 0)
            {
                return;
            }

            if(_comboLabel.SelectedIndex < 1)
            {
                ((LayerWrapper)_comboLayers.SelectedItem).LabelAttribute = string.Empty;
                return;
            }
            ((LayerWrapper)_comboLayers.SelectedItem).LabelAttribute = _comboLabel.Text;
        }

        /// <summary>
        /// Same scheme for the height column. It does nothing while no layer is selected.
        /// </summary>
        private void OnHeightAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if(_comboLayers.SelectedIndex < 0)
            {
                return;
            }

            if(_comboHeight.SelectedIndex < 1)
            {
                ((LayerWrapper)_comboLayers.SelectedItem).HeightAttribute = string.Empty;
                return;
            }
            ((LayerWrapper)_comboLayers.SelectedItem).HeightAttribute = _comboHeight.Text;
        }

        /// <summary>
        /// Same scheme for the scale column: index below 1 clears it, anything else stores the
        /// column name.
        /// </summary>
        private void OnScaleAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboLayers.SelectedIndex < 0)
            {
                return;
            }

            if (_comboScale.SelectedIndex < 1)
            {
                ((LayerWrapper)_comboLayers.SelectedItem).ScaleAttribute = string.Empty;
                return;
            }
            ((LayerWrapper)_comboLayers.SelectedItem).ScaleAttribute = _comboScale.Text;
        }

        /// <summary>
        /// Same scheme for the color column.
        /// </summary>
        private void OnColorAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboLayers.SelectedIndex < 0)
            {
                return;
            }

            if (_comboColor.SelectedIndex < 1)
            {
                ((LayerWrapper)_comboLayers.SelectedItem).ColorAttribute = string.Empty;
                return;
            }
            ((LayerWrapper)_comboLayers.SelectedItem).ColorAttribute = _comboColor.Text;
        }

        /// <summary>
        /// Same scheme for the action column.
        /// </summary>
        private void OnActionAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboLayers.SelectedIndex < 0)
            {
                return;
            }

            if (_comboAction.SelectedIndex < 1)
            {
                ((LayerWrapper)_comboLayers.SelectedItem).ActionAttribute = string.Empty;
                return;
            }
            ((LayerWrapper)_comboLayers.SelectedItem).ActionAttribute = _comboAction.Text;
        }

        /// <summary>
        /// Same scheme for the symbol column.
        /// </summary>
        private void OnSymbolAttributeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboLayers.SelectedIndex < 0)
            {
                return;
            }

            if (_comboSymbol.SelectedIndex < 1)
            {
                ((LayerWrapper)_comboLayers.SelectedItem).SymbolAttribute = string.Empty;
                return;
            }
            ((LayerWrapper)_comboLayers.SelectedItem).SymbolAttribute = _comboSymbol.Text;
        }

        /// <summary>
        /// imports the sqlite feature layer specified in
        /// <see cref="_comboLayers"/>.
        /// </summary>
        private void OnOkBtnClick(object sender, EventArgs e)
        {
            try
            {
                // With no layer selected, the dialog stays open and nothing is copied.
                if (_comboLayers.SelectedIndex < 0)
                {
                    return;
                }

                //create project data directory if missing
                if(!Directory.Exists(_strDataDirectory))
                {
                    // CreateDirectory also creates any missing parent directories.
                    Directory.CreateDirectory(_strDataDirectory);
                }

                //we only support one active layer per sqlite filesource
                var wrapper = (LayerWrapper)_comboLayers.SelectedItem;

                //get current model SRID
                var iModelSrid = AlvoZoNET.GetModelSrid();
                // These are filled by GetGeometryInfoEx. strSqlGeomAsText is passed on to
                // CleanupDatabase, and iSrid is compared against the model SRID.
                string strWkt = string.Empty;
                string type = string.Empty;
                string strSqlGeomAsText = string.Empty;
                int iSrid = 0;
                // Reads the geometry info from the original file at _textPath, before any copy
                // exists.
                var csb = new SqliteConnectionStringBuilder() { DataSource = _textPath.Text };
                var strConnectionString = csb.ConnectionString;
                using (var connection = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    //get geometry infos from source
                    connection.GetGeometryInfoEx(wrapper.Name, out strSqlGeomAsText, out strWkt, out type, out iSrid);
                }

                //check for model srid
                if (iModelSrid != iSrid)
                {
                    // A mismatch aborts before anything is copied. The catch block shows this
                    // message to the user.
                    throw new Exception("Spatial reference system of files must be equal to model srid !");
                }
                //copy local to project dir
                string strDestDir = Path.Combine(_strDataDirectory, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));
                // The destination is a file named by the MD5 hash of the current time text,
                // without an extension. Because File.Copy is called without overwrite, it throws
                // IOException if that name already exists, and the catch block reports it.
                File.Copy(_textPath.Text, strDestDir);
                // Source keeps only the file name, relative to the data directory, while SourceAbs
                // holds the full path used to open and register the copy.
                wrapper.Source = Path.GetFileName(strDestDir);
                wrapper.SourceAbs = strDestDir;

                //re-open wrapped source
                SqliteConnectionStringBuilder csb1 = new SqliteConnectionStringBuilder() { DataSource = wrapper.SourceAbs };
                // Every change from here on is made to the copy. The original file at _textPath is
                // not modified.
                strConnectionString = csb1.ConnectionString;
                using (var connection = SqliteHelper.GetSqliteConnection(strConnectionString, true))
                {
                    //drop all other layers from the copied database
                    foreach (LayerWrapper item in _comboLayers.Properties.Items)
                    {
                        // Reference comparison against the selected wrapper drops every other
                        // table listed by Load, so the copy keeps a single layer table.
                        if (item != ((LayerWrapper)_comboLayers.SelectedItem))
                        {
                            SqliteHelper.DropTables(new List<string> { item.Name }, connection);
                        }
                    }
                    //add helper columns
                    connection.AddColumn(wrapper.Name, "centroid", "GEOMETRY", 1);
                    // The helper column names added here are passed by name to CreateFeatureLayer
                    // below. The default 0d is formatted with the invariant culture, so it is
                    // always written as "0".
                    connection.AddColumn(wrapper.Name, "aspect", "REAL", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}", 0d));
                    connection.AddColumn(wrapper.Name, "slope", "REAL", string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0}", 0d));

                    //clean the input layer from unreferenced scrap (e.g. MultiPolygons) that result from "soft edges" in GIS
                    connection.CleanupDatabase(
                        wrapper.Name,
                        strSqlGeomAsText,
                        iModelSrid,
                        true,
                        true,
                        true,
                        true
                        );

                    // create sqlite feature layer
                    int iRes = AlvoZoNET.CreateFeatureLayer(
                        wrapper.Name,
                        wrapper.Name,
                        wrapper.SourceAbs,
                        wrapper.IdAttribute,
                        wrapper.LabelAttribute,
                        wrapper.HeightAttribute,
                        wrapper.ScaleAttribute,
                        wrapper.ColorAttribute,
                        wrapper.ActionAttribute,
                        wrapper.SymbolAttribute,
                        "centroid",
                        string.Empty,
                        "aspect",
                        "slope",
                        0,
                        string.Empty,
                        0);
                    // A non-negative result is treated as the new layer's id and passed to
                    // GetLayerProperties to fill in the wrapper. A negative result aborts the
                    // import.
                    if (iRes >= 0)
                    {
                        VectorLayerTools.GetLayerProperties(iRes, wrapper.Name, wrapper);
                        _listImportedLayers.Add(wrapper);
                    }
                    else
                    {
                        // Raised so that the catch block below clears ImportedLayers and reports
                        // the failure.
                        throw new Exception("Failed to import spatial layer");
                    }
                }

                //finished
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure empties the list so ImportedLayers never holds a half-imported
                // wrapper. OK is re-enabled and the dialog stays open for another attempt.
                _listImportedLayers.Clear();
                _btnOk.Enabled = true;
                LogManager.GetLogger(typeof(ImportDbLayerForm)).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        #endregion
    }
}
