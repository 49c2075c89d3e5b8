/*
 * Turns the rows shown in the dialog's schema grid into a new SpatiaLite file and registers it as
 * a feature layer. The OK handler checks that easting and northing are mapped, builds a table
 * whose column types follow _arrAttributeTypes, and adds a 3D point geometry column with a spatial
 * index and a descriptive view. It then inserts each row with its coordinates transformed from the
 * chosen SRID to the model SRID, appends internal columns and hands the file to the engine. On
 * success the dialog closes with OK; on any exception the layer is dropped and the error is logged
 * and shown. Two handlers move import completion and conversion errors onto the UI thread.
 */
using DevExpress.XtraEditors;
using Microsoft.Data.Sqlite;
using AlvoZo.NET;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
  public partial class ImportTextLayerForm : TemplateDialogForm
  {
    #region Feature table names

    /// <summary>
    /// The table the imported rows go into, and the tool's internal columns added to it after the data
    /// (visible, time stamp, type, measure; see Constants), which the engine is told about.
    /// </summary>
    private const string cstrFeatureLayerTable = "geom";
    private const string cstrVisibleColumn = Constants.sGEODATABASE_VISIBLE_COLUMN;
    private const string cstrTimestampColumn = Constants.sGEODATABASE_TIMESTAMP_COLUMN;
    /// <summary>
    /// A null default, handed to AddColumn as it stands for the time stamp column.
    /// </summary>
    private const string cstrTimestampDefault = null;
    private const string cstrTypeColumn = Constants.sGEODATABASE_TYPE_COLUMN;
    private const string cstrMeasureColumn = Constants.sGEODATABASE_MEASURE_COLUMN;

    #endregion

    private void OnOkBtnClick(object sender, EventArgs e)
    {
      try
      {
        // The mapping combos keep a leading entry at index 0 that maps to no column, so index n
        // selects data column n-1 (SelectedIndex 3 gives column 2). Index 0 or -1 here means the
        // coordinate is unmapped and the import stops before any file is made.
        if (_comboEastingMapping.SelectedIndex < 1 || _comboNorthingMapping.SelectedIndex < 1)
        {
          TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, Properties.Resources.strCoordinateAttributeMappingMissing, System.Drawing.SystemIcons.Error);
          return;
        }

        // The target directory has to exist before SQLite creates the file inside it.
        if (!Directory.Exists(_strDataDirectory))
        {
          Directory.CreateDirectory(_strDataDirectory);
        }

        DataTable dtImport = (DataTable)_gridSchema.DataSource;
        // This culture applies only to the coordinate columns: with the decimal point option
        // "1234.5" parses as 1234.5, otherwise the current culture's separator is used. Attribute
        // values are written with the invariant culture further down.
        CultureInfo ciInput = _radioDecimalPoint.Checked ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture;
        int nEastingColumn = _comboEastingMapping.SelectedIndex - 1;
        int nNorthingColumn = _comboNorthingMapping.SelectedIndex - 1;
        // Height is optional: an unmapped height combo at index 0 gives -1, and the row loop then
        // keeps height at 0.
        int nHeigtColumn = _comboHeightMapping.SelectedIndex - 1;

        // valid column names for database
        System.Collections.Generic.List<string> lstColumnNames = new System.Collections.Generic.List<string>();
        // lstColumnNames keeps the DataTable's column order, so index n lines up with row[n], with
        // _arrAttributeTypes[n] and with the attribute combos' entry n+1. These sanitized names
        // are the ones used in SQL and stored on the layer.
        foreach (DataColumn column in dtImport.Columns)
        {
          lstColumnNames.Add(SqliteHelper.MakeValidColumnName(column.ColumnName));
        }

        int nTargetSrid = AlvoZoNET.GetModelSrid();
        // Points are converted from the SRID typed in the dialog to the model's SRID, which is
        // also the SRID of the geometry column.
        CoordinateTransformation ctraFormat = CoordinateTransformationService.GetTransformation(Convert.ToInt32(_udSrid.Value), nTargetSrid);

        // The file name is the MD5 hash of the current time's text, with no extension, inside the
        // data directory.
        string strFileName = Path.Combine(_strDataDirectory, CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));
        SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder()
        {
          DataSource = strFileName
        };
        string strConnection = builder.ConnectionString;
        using (DbConnection conn = SqliteHelper.GetSqliteConnection(strConnection, true))
        {
          // The new file gets SpatiaLite's metadata first: AddGeometryColumn below needs its tables.
          using (DbCommand command = conn.CreateCommand())
          {
            command.CommandText = @"SELECT InitSpatialMetadata(1)";
            command.ExecuteNonQuery();
          }
          // create table
          using (DbCommand command = conn.CreateCommand())
          {
            // Id is the autoincrement key; the data columns follow, quoted, in lstColumnNames
            // order.
            command.CommandText = @"CREATE TABLE [geom] (
Id INTEGER NOT NULL PRIMARY KEY    ON CONFLICT ROLLBACK AUTOINCREMENT";
            int nColumn = 0;
            foreach (string strColumn in lstColumnNames)
            {
              command.CommandText += ", \"" + strColumn + "\" ";
              // Declared types come from the detected .NET type: bool becomes bit, the integer
              // types become integer, double, float and decimal become double, and anything else,
              // such as string, becomes text. _arrAttributeTypes needs an entry for every column.
              if (_arrAttributeTypes[nColumn] == typeof(bool))
              {
                command.CommandText += "bit";
              }
              else if (_arrAttributeTypes[nColumn] == typeof(int) ||
                       _arrAttributeTypes[nColumn] == typeof(short) ||
                       _arrAttributeTypes[nColumn] == typeof(long) ||
                       _arrAttributeTypes[nColumn] == typeof(byte))
              {
                command.CommandText += "integer";
              }
              else if (_arrAttributeTypes[nColumn] == typeof(double) ||
                       _arrAttributeTypes[nColumn] == typeof(float) ||
                       _arrAttributeTypes[nColumn] == typeof(decimal))
              {
                command.CommandText += "double";
              }
              else
              {
                command.CommandText += "text";
              }

              nColumn++;
            }

            command.CommandText += ")";
            command.ExecuteNonQuery();
          }

          using (DbCommand command = conn.CreateCommand())
          {
            // Adds a 'geometry' column to table geom as XYZ points in the model SRID; the literal
            // table name matches cstrFeatureLayerTable.
            command.CommandText = @"SELECT AddGeometryColumn('geom', 'geometry', " + nTargetSrid.ToString() +
                                  @", 'POINT', 'XYZ')";
            command.ExecuteNonQuery();
          }

          using (DbCommand command = conn.CreateCommand())
          {
            // The geometry column gets its spatial index, which CleanupDatabase below clears and
            // rebuilds.
            command.CommandText = @"SELECT CreateSpatialIndex(@table, @geometry)";
            command.AddParameter("@table", cstrFeatureLayerTable);
            command.AddParameter("@geometry", "geometry");
            command.ExecuteNonQuery();
          }

          using (DbCommand command = conn.CreateCommand())
          {
            // A view over SpatiaLite's geometry_columns that renames fields and turns SRID codes
            // into display names through a CASE whose unlisted codes give 'N/A'.
            command.CommandText = @"CREATE VIEW geom_geometry_columns AS
SELECT f_geometry_column AS geometry_column, 
UPPER(type) AS geometry_type, 
coord_dimension AS [Dimension],
CASE 
	WHEN UPPER(srid) = 4326 THEN 'WGS84'
	WHEN UPPER(srid) = 900913 THEN 'Google' 
	WHEN UPPER(srid) > 31300 AND UPPER(srid) < 31500 --Old BMN
		THEN CASE 
			WHEN UPPER(srid) = 31300 THEN 'BMN Austria Central'
			ELSE 'BMN'
			END 
	WHEN UPPER(srid) >= 31491 AND UPPER(srid) <= 31494 THEN 'Balkans GK (new)'
	WHEN UPPER(srid) = 31495 THEN 'Serbia GK' 
	WHEN UPPER(srid) = 31496 THEN 'Croatia GK'
	WHEN UPPER(srid) = 31466 OR UPPER(srid) = 31467 THEN 'Germany GK (old)' 
	WHEN UPPER(srid) = 32648 THEN 'UTM 48N' 
	WHEN UPPER(srid) = 32618 THEN 'UTM 18N' 
	WHEN UPPER(srid) = 3035 THEN 'ETRS89 (LAEA)' 
  ELSE 'N/A' END AS [Description],
srid,
UPPER(spatial_index_enabled) spatial_index_enabled 
FROM geometry_columns";
            command.ExecuteNonQuery();
          }


          // Each data row gets its own INSERT command with one parameter per attribute.
          foreach (DataRow row in dtImport.Rows)
          {
            // Build insert statement
            using (DbCommand command = conn.CreateCommand())
            {
              command.CommandText = @"INSERT INTO [geom] (";
              int nColumn = 0;
              string strColumns = string.Empty;
              string strValues = string.Empty;
              foreach (string strColumn in lstColumnNames)
              {
                // The comma goes before every column and value except the first, so both lists
                // stay in step.
                if (string.IsNullOrEmpty(strColumns))
                {
                  strColumns = "\"" + strColumn + "\"";
                }
                else
                {
                  strColumns += ", \"" + strColumn + "\"";
                }

                if (!string.IsNullOrEmpty(strValues))
                {
                  strValues += ",";
                }

                string strParameter = "@p" + nColumn.ToString(CultureInfo.InvariantCulture);
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = strParameter;
                // String attributes keep their text, while other types are passed as invariant
                // text (a double 2.5 becomes "2.5"). SQLite's column affinity then decides how the
                // value is stored.
                if (_arrAttributeTypes[nColumn] == typeof(string))
                {
                  parameter.Value = row[nColumn]?.ToString();
                }
                else
                {
                  parameter.Value = Convert.ToString(row[nColumn], CultureInfo.InvariantCulture);
                }

                command.Parameters.Add(parameter);
                strValues += strParameter;

                nColumn++;
              }

              // A value that doesn't parse in ciInput throws here, so the catch below reports it
              // and no layer is registered.
              double dEasting = Convert.ToDouble(row[nEastingColumn], ciInput);
              double dNorthing = Convert.ToDouble(row[nNorthingColumn], ciInput);
              double dHeight = 0;
              if (nHeigtColumn >= 0)
              {
                dHeight = Convert.ToDouble(row[nHeigtColumn], ciInput);
              }

              // The transformed point replaces all three coordinates, including the default height
              // of 0.
              IPoint ipTransformed = ctraFormat.Transform(dEasting, dNorthing, dHeight);

              dEasting = ipTransformed.X;
              dNorthing = ipTransformed.Y;
              dHeight = ipTransformed.Z;

              // The geometry comes after the attribute columns, matching the order of the VALUES
              // list built next.
              command.CommandText += strColumns + ",[geometry]";
              command.CommandText += $@")
VALUES ({strValues}";
              // The WKT text is built with the invariant culture so the decimal separator is
              // always a point, whatever the input or UI culture. SpatiaLite reads three coordinates
              // only as POINTZ (a plain POINT with three gives NULL).
              command.CommandText += @",GeomFromText('POINTZ(" + dEasting.ToString(CultureInfo.InvariantCulture) +
                                     @" " + dNorthing.ToString(CultureInfo.InvariantCulture) + @" " +
                                     dHeight.ToString(CultureInfo.InvariantCulture) + @")'," + nTargetSrid.ToString() +
                                     ")";
              command.CommandText += ")";

              command.ExecuteNonQuery();
            }
          }

          using (DbCommand command = conn.CreateCommand())
          {
            command.CommandText = @"PRAGMA synchronous = OFF";
            command.ExecuteNonQuery();
          }

          using (DbCommand command = conn.CreateCommand())
          {
            command.CommandText = @"PRAGMA journal_mode = MEMORY";
            command.ExecuteNonQuery();
          }

          // The internal columns are appended after the data with their defaults, for example
          // visible = 1 and measure "20".
          SqliteHelper.AddColumn(conn, cstrFeatureLayerTable, cstrVisibleColumn, "integer", 1);
          SqliteHelper.AddColumn(conn, cstrFeatureLayerTable, cstrTimestampColumn, "text", cstrTimestampDefault);
          SqliteHelper.AddColumn(conn, cstrFeatureLayerTable, cstrTypeColumn, "integer", "[N/A]");
          SqliteHelper.AddColumn(conn, cstrFeatureLayerTable, cstrMeasureColumn, "double", "20");
          // Tidies the table and its geometry column in the model SRID; the four flags are passed
          // as true.
          SqliteHelper.CleanupDatabase(conn, cstrFeatureLayerTable, "geometry", nTargetSrid, true, true, true, true);

          // The layer records the full path in SourceAbs and the bare file name in Source. Its id
          // attribute is the table's primary key, the Id column created above.
          _layerImported = new LayerWrapper(cstrFeatureLayerTable);
          _layerImported.SourceAbs = strFileName;
          _layerImported.Source = Path.GetFileName(strFileName);
          _layerImported.Title = cstrFeatureLayerTable;
          _layerImported.IdAttribute = SqliteHelper.GetPrimaryKeyName(conn, cstrFeatureLayerTable);
        }

        GC.Collect();
        GC.WaitForPendingFinalizers();

        // The attribute combos follow the same leading-entry rule, so index n stores the sanitized
        // name lstColumnNames[n-1], and 0 leaves the attribute unset.
        if (_comboAction.SelectedIndex > 0)
        {
          _layerImported.ActionAttribute = lstColumnNames[_comboAction.SelectedIndex - 1];
        }

        if (_comboColor.SelectedIndex > 0)
        {
          _layerImported.ColorAttribute = lstColumnNames[_comboColor.SelectedIndex - 1];
        }

        if (_comboHeight.SelectedIndex > 0)
        {
          _layerImported.HeightAttribute = lstColumnNames[_comboHeight.SelectedIndex - 1];
        }

        if (_comboLabel.SelectedIndex > 0)
        {
          _layerImported.LabelAttribute = lstColumnNames[_comboLabel.SelectedIndex - 1];
        }

        if (_comboScale.SelectedIndex > 0)
        {
          _layerImported.ScaleAttribute = lstColumnNames[_comboScale.SelectedIndex - 1];
        }

        if (_comboSymbol.SelectedIndex > 0)
        {
          _layerImported.SymbolAttribute = lstColumnNames[_comboSymbol.SelectedIndex - 1];
        }

        // The engine returns the new layer's order, and a negative value is turned into an
        // exception below.
        int nOrder = AlvoZoNET.CreateFeatureLayer(_layerImported.Name, VectorDataForm.CategoryName, _layerImported.SourceAbs, _layerImported.IdAttribute,
                                                     _layerImported.LabelAttribute, _layerImported.HeightAttribute, _layerImported.ScaleAttribute,
                                                     _layerImported.ColorAttribute, _layerImported.ActionAttribute, _layerImported.SymbolAttribute, cstrVisibleColumn,
                                                     Constants.sGEODATABASE_COLOR_COLUMN, cstrTimestampColumn, cstrTypeColumn, 0, string.Empty, 0);

        if (nOrder >= 0)
        {
          // Fills _layerImported from the engine's view of the layer it just created before the
          // dialog closes.
          VectorLayerTools.GetLayerProperties(nOrder, VectorDataForm.CategoryName, _layerImported);

          this.DialogResult = DialogResult.OK;
          this.Close();
        }
        else
        {
          throw new Exception("AlvoZo layer creation failed");
        }
      }
      catch (Exception ex)
      {
        // After a failure no layer is handed back, the OK button is enabled again, and the
        // exception is logged and shown to the user.
        _layerImported = null;
        _btnOk.Enabled = true;
        log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
      }
    }
    private void OnImportDone(bool bRes)
    {
      // A call from another thread posts itself back through BeginInvoke and returns at once, so
      // the UI work below runs on the form's thread.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(delegate { OnImportDone(bRes); }));
      }
      else
      {
        _btnOk.Enabled = true;
        // The OK button is re-enabled whatever the result, but DialogResult is set to OK only on
        // success.
        if (bRes)
        {
          this.DialogResult = DialogResult.OK;
        }
      }
    }
    private void OnConversionError(Object sender, global::Shared.Core.Common.EventArgs<string> e)
    {
      // Marshals to the UI thread the same way as OnImportDone.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(delegate { OnConversionError(sender, e); }));
      }
      else
      {
        // The error text goes to the log, and the attribute and schema groups and the OK button
        // are enabled again so the user can change settings and retry.
        AppendToLog(e.Value);
        _grpAttributes.Enabled = _grpSchema.Enabled = _btnOk.Enabled = true;
      }
    }
    protected override void Dispose(bool disposing)
    {
      // components is released only on an explicit dispose and when it exists, before the base
      // form is disposed.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
