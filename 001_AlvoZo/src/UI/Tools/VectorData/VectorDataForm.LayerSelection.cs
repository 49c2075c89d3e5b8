/*
 * Rebuilds the feature grid whenever the user picks a vector layer in the features combo. It
 * disposes the previous server-mode source, reads the layer's column list from its SQLite table,
 * and creates grid columns: first the special visible, timestamp and measure columns, then one
 * column per remaining attribute, with an editor chosen from the layer's field configuration.
 * Configured fields are placed in their configured order and the rest appended after them, before
 * the new source is bound and the feature buttons enabled. A separate helper turns two points into
 * a compass bearing in degrees.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.EditForm;
using log4net;
using AlvoZo.Model;
using AlvoZo.Properties;
using AlvoZo.Utils;
using static AlvoZo.XML.Tools.VectorDataSettings;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Geo;
using Shared.Sqlite.Utils;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using Shared.UI;
using SharpMap.Data;
using SharpMap.Layers;
using SlimMath;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AlvoZo.UI.Tools.VectorData {
  public partial class VectorDataForm : TemplateToolControl {
    #region Events - Features

    /// <summary>
    /// Every call starts from a cleared grid with all feature buttons disabled, and they are
    /// enabled again only at the end of the successful path. So an empty selection, a layer with no
    /// entry in _dicDbConnections or a null source from the helper leaves an empty grid with the
    /// buttons off. The finally block refreshes and best-fits the grid even after the early return.
    /// </summary>
    private void OnFeaturesSelectedLayerIndexChanged(object sender, EventArgs e) {
      try {
        _rpiComboLayers.DropDownRows = 15;

        // The previous source is cast to XPServerCollectionSource and disposed before being
        // detached. If any other kind of source were bound, the cast would throw and end in the
        // catch block.
        if (_gridData.DataSource != null) {
          var xpSource = (DevExpress.Xpo.XPServerCollectionSource)_gridData.DataSource;
          xpSource.Dispose();
          _gridData.DataSource = null;
        }

        _gvData.Columns.Clear();
        _barBtnFeaturesAdd.Enabled = false;
        _barBtnFeaturesRemove.Enabled = false;
        _barBtnFeaturesShowAll.Enabled = false;
        _barBtnFeaturesHideAll.Enabled = false;
        _barBtnFeaturesFind.Enabled = false;

        // No layer selected: the grid stays cleared. The finally block still runs.
        if (_barComboFeaturesLayer.EditValue == null)
          return;

        var layerWrapper = (global::AlvoZo.XML.Tools.VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;

        // The connection is looked up by the layer wrapper object itself, so only wrappers
        // registered in _dicDbConnections get a grid.
        if (_dicDbConnections.ContainsKey(layerWrapper)) {
          var dbConnection = _dicDbConnections[layerWrapper];
          _gvData.OptionsEditForm.EditFormColumnCount = layerWrapper.EditFormColumnCount;

          // get geometry column
          string geomColumn = null, geomType = null, srid = null;
          SqliteHelper.GetGeometryInfo(dbConnection, layerWrapper.Name, out geomColumn, out geomType, out srid);
          // If no geometry column is registered for the table, the name "Geometry" is assumed. It
          // is used below to keep that column out of the grid.
          if (string.IsNullOrEmpty(geomColumn))
            geomColumn = "Geometry";

          if (!string.IsNullOrEmpty(geomColumn)) {
            // check attribute list
            var lstAttrNames = new List<string>();
            bool hasAzimuthAttribute = false;
            bool hasTimestampAttribute = false;
            bool hasMeasureAttribute = false;
            using (var cmd = dbConnection.CreateCommand()) {
              cmd.CommandText = "pragma table_info(\"" + (layerWrapper.Name ?? string.Empty).Replace("\"", "\"\"") + "\")";
              using (var reader = cmd.ExecuteReader()) {
                while (reader.Read())
                  lstAttrNames.Add(reader.GetString(1));

                // Sets a flag for each special attribute present in the table. The geometry column
                // is skipped before these checks.
                for (var i = 0; i < lstAttrNames.Count; i++) {
                  // The geometry check ignores case, as SQLite does (ogr2ogr's "GEOMETRY" is
                  // "geometry" in geometry_columns).
                  if (lstAttrNames[i].ToLower() == geomColumn.ToLower())
                    continue;

                  // This flag records the visible column, despite its name, and later decides
                  // whether the check-box column is added.
                  if (lstAttrNames[i] == Constants.sGEODATABASE_VISIBLE_COLUMN)
                    hasAzimuthAttribute = true;

                  if (lstAttrNames[i] == Constants.sGEODATABASE_TIMESTAMP_COLUMN)
                    hasTimestampAttribute = true;

                  if (lstAttrNames[i] == Constants.sGEODATABASE_MEASURE_COLUMN)
                    hasMeasureAttribute = true;
                }
              }
            }

            // Check for hidden attributes
            var hiddenAttrNames = new List<string>();
            // The names of fields marked hidden in the layer configuration are handed to the
            // source helper together with the table name.
            foreach (var fw in layerWrapper.FieldList) {
              if (fw.Hidden)
                hiddenAttrNames.Add(fw.Name);
            }

            // load vector layer
            var xpSource = SqliteDataBindingHelper.CreateServerModeTableSource(dbConnection,
              layerWrapper.Name, false, hiddenAttrNames);

            if (xpSource != null) {

              // add attribute for visibility
              if (hasAzimuthAttribute) {
                // The field name is a fresh GUID, so it matches no table field. With UnboundType
                // set to Integer, the grid treats the column as an unbound integer shown with a
                // check box. Name carries the visible-column constant so the column can still be
                // found.
                var gc = _gvData.Columns.AddVisible(Guid.NewGuid().ToString());
                gc.Name = Constants.sGEODATABASE_VISIBLE_COLUMN;
                gc.Caption = Properties.Resources.strVisible;
                gc.OptionsFilter.AllowFilter = false;
                gc.OptionsColumn.AllowGroup = DefaultBoolean.False;
                gc.OptionsColumn.AllowMove = false;
                gc.OptionsColumn.AllowShowHide = false;
                gc.OptionsColumn.FixedWidth = true;
                gc.OptionsColumn.AllowSort = DefaultBoolean.False;
                gc.OptionsColumn.AllowSize = false;
                gc.Width = 50;
                gc.UnboundType = UnboundColumnType.Integer;
                gc.ColumnEdit = new RepositoryItemCheckEdit();
                // After AddVisible, Columns.Count already includes this column. Using the count as
                // its index therefore places it after any column added so far.
                gc.OptionsEditForm.VisibleIndex = gc.VisibleIndex = _gvData.Columns.Count;
              }

              // add timestamp attribute
              if (hasTimestampAttribute && layerWrapper.ShowTimestampAttribute) {
                var gc2 = _gvData.Columns.AddVisible(Constants.sGEODATABASE_TIMESTAMP_COLUMN);
                gc2.Name = Constants.sGEODATABASE_TIMESTAMP_COLUMN;
                gc2.Caption = Properties.Resources.strTimestamp;
                gc2.OptionsFilter.AllowFilter = true;
                gc2.OptionsFilter.AllowAutoFilter = false;
                gc2.OptionsColumn.AllowGroup = DefaultBoolean.False;
                gc2.OptionsColumn.AllowMove = false;
                gc2.OptionsColumn.AllowShowHide = false;
                gc2.OptionsColumn.AllowSort = DefaultBoolean.False;
                gc2.OptionsColumn.ReadOnly = true;
                gc2.OptionsEditForm.VisibleIndex = gc2.VisibleIndex = _gvData.Columns.Count;
              }

              // add display spinner for measure attribute
              if (hasMeasureAttribute && layerWrapper.ShowMeasureAttribute) {
                var gc3 = _gvData.Columns.AddVisible(Constants.sGEODATABASE_MEASURE_COLUMN);
                gc3.Name = Constants.sGEODATABASE_MEASURE_COLUMN;
                gc3.Caption = Properties.Resources.strMeasure;
                var rpis = new RepositoryItemSpinEdit();
                rpis.IsFloatValue = true;
                rpis.Mask.EditMask = "F2";
                rpis.Mask.UseMaskAsDisplayFormat = true;
                rpis.Increment = new decimal(0.01);
                gc3.ColumnEdit = rpis;
                gc3.OptionsFilter.AllowFilter = true;
                gc3.OptionsFilter.AllowAutoFilter = false;
                gc3.OptionsColumn.AllowGroup = DefaultBoolean.False;
                gc3.OptionsColumn.AllowMove = false;
                gc3.OptionsColumn.AllowShowHide = false;
                gc3.OptionsColumn.AllowSort = DefaultBoolean.False;
                gc3.OptionsColumn.ReadOnly = false;
                gc3.DisplayFormat.FormatType = FormatType.Numeric;
                gc3.DisplayFormat.FormatString = "F2";
                gc3.OptionsEditForm.VisibleIndex = gc3.VisibleIndex = _gvData.Columns.Count;
              }

              // add visible columns based on database attributes
              var countStart = _gvData.Columns.Count;
              foreach (var attributeName in lstAttrNames) {
                // Geometry, visible, timestamp, type and measure attributes never get a plain
                // column. If the timestamp or measure option is off for the layer, that attribute
                // is therefore not shown at all.
                if (attributeName.ToLower() == geomColumn.ToLower() ||
                  attributeName == Constants.sGEODATABASE_VISIBLE_COLUMN ||
                  attributeName == Constants.sGEODATABASE_TIMESTAMP_COLUMN ||
                  attributeName == Constants.sGEODATABASE_TYPE_COLUMN ||
                  attributeName == Constants.sGEODATABASE_MEASURE_COLUMN)
                  continue;

                FieldWrapper fieldWrapper = null;
                if (layerWrapper.Fields.ContainsKey(attributeName)) {
                  fieldWrapper = layerWrapper.Fields[attributeName];
                  // A configured hidden field gets no column, so it is absent from the grid and
                  // from the edit form.
                  if (fieldWrapper.Hidden) {
                    continue;
                  }
                }

                var gc = _gvData.Columns.AddVisible(attributeName);
                // A visible index of -1 keeps the column hidden for now. The ordering passes below
                // give every column its final position.
                gc.OptionsEditForm.VisibleIndex = gc.VisibleIndex = -1;
                gc.Caption = attributeName;

                // Attributes without a configuration entry keep the grid's default editor and
                // their raw name as caption. Only configured fields get an editor chosen by type.
                if (fieldWrapper != null) {
                  gc.OptionsEditForm.CaptionLocation = EditFormColumnCaptionLocation.BeforeControl;
                  gc.OptionsEditForm.ColumnSpan = 1;

                  if (!string.IsNullOrEmpty(fieldWrapper.FormCaption))
                    gc.Caption = gc.OptionsEditForm.Caption = fieldWrapper.FormCaption;

                  gc.OptionsColumn.ReadOnly = fieldWrapper.ReadOnly;

                  switch (fieldWrapper.Type) {
                    case FieldWrapper.FieldType.DateTime:
                      var rpiDate = new RepositoryItemDateEdit();
                      rpiDate.CalendarTimeEditing = DefaultBoolean.True;
                      rpiDate.Mask.UseMaskAsDisplayFormat = true;
                      rpiDate.Mask.EditMask = "G";
                      gc.ColumnEdit = rpiDate;
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    case FieldWrapper.FieldType.Text:
                      if (fieldWrapper.TextLines == 1)
                        gc.ColumnEdit = new RepositoryItemTextEdit();
                      else {
                        var rpiText = new RepositoryItemMemoEdit();
                        rpiText.AcceptsReturn = true;
                        rpiText.WordWrap = true;
                        rpiText.LinesCount = fieldWrapper.TextLines;
                        gc.ColumnEdit = rpiText;
                      }
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    case FieldWrapper.FieldType.List:
                      gc.ColumnEdit = new RepositoryItemComboBox();
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    case FieldWrapper.FieldType.Boolean:
                      var rpiCheck = new RepositoryItemCheckEdit();
                      // Only boolean fields flagged LocksForm react to check changes through
                      // OnFeatureFormLockCheckedChanged.
                      if (fieldWrapper.LocksForm)
                        rpiCheck.CheckedChanged += OnFeatureFormLockCheckedChanged;
                      gc.ColumnEdit = rpiCheck;
                      gc.OptionsFilter.AllowFilter = false;
                      break;

                    case FieldWrapper.FieldType.Picture:
                    case FieldWrapper.FieldType.Blob:
                      var rpiPicture = new RepositoryItemPictureEdit();
                      rpiPicture.ShowMenu = true;
                      rpiPicture.SizeMode = PictureSizeMode.Squeeze;
                      rpiPicture.PictureStoreMode = PictureStoreMode.ByteArray;
                      gc.ColumnEdit = rpiPicture;
                      // Blob and picture fields share the same picture editor, which stores its
                      // value as a byte array. They differ only in the mouse-down handler
                      // attached.
                      if (fieldWrapper.Type == FieldWrapper.FieldType.Blob)
                        rpiPicture.MouseDown += OnFeatureScreenshotMouseDown_clean;
                      else
                        rpiPicture.MouseDown += OnFeatureScreenshotMouseDown;
                      gc.OptionsColumn.AllowGroup = gc.OptionsColumn.AllowSort = DefaultBoolean.False;
                      gc.OptionsFilter.AllowFilter = false;
                      gc.OptionsColumn.FixedWidth = true;
                      gc.Width = 60;
                      break;

                    case FieldWrapper.FieldType.Numeric:
                      var rpiNumeric = new RepositoryItemSpinEdit();
                      // The digit count drives the whole editor. For example, 2 digits gives a
                      // float editor with mask "F2" and increment 1/10^2 = 0.01, while 0 digits
                      // gives integer input with mask "F0" and increment 1.
                      rpiNumeric.IsFloatValue = fieldWrapper.NumericDigits > 0;
                      rpiNumeric.Mask.EditMask = "F" + fieldWrapper.NumericDigits;
                      rpiNumeric.Mask.UseMaskAsDisplayFormat = true;
                      rpiNumeric.MinValue = Convert.ToDecimal(fieldWrapper.NumericMinimum);
                      rpiNumeric.MaxValue = Convert.ToDecimal(fieldWrapper.NumericMaximum);
                      rpiNumeric.Increment = Convert.ToDecimal(1.0 / Math.Pow(10, fieldWrapper.NumericDigits));
                      gc.ColumnEdit = rpiNumeric;
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    case FieldWrapper.FieldType.Measurement:
                      var rpiMeasUnit = new RepositoryItemButtonEdit();
                      rpiMeasUnit.Buttons[0].IsDefaultButton = true;
                      rpiMeasUnit.ButtonClick += OnFeatureMeasurementBtnClick;
                      rpiMeasUnit.Mask.MaskType = MaskType.Numeric;
                      rpiMeasUnit.Mask.EditMask = "F" + fieldWrapper.NumericDigits;
                      rpiMeasUnit.Mask.UseMaskAsDisplayFormat = true;
                      rpiMeasUnit.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                      // The field configuration is stored on the button's Tag, so
                      // OnFeatureMeasurementBtnClick can tell which field was clicked. The address
                      // and orientation buttons below do the same.
                      rpiMeasUnit.Buttons[0].Tag = fieldWrapper;
                      gc.ColumnEdit = rpiMeasUnit;
                      gc.OptionsColumn.AllowGroup = gc.OptionsColumn.AllowSort = DefaultBoolean.False;
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    case FieldWrapper.FieldType.Address:
                      var rpiAddress = new RepositoryItemButtonEdit();
                      rpiAddress.Buttons[0].IsDefaultButton = true;
                      rpiAddress.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.VSNavigation;
                      rpiAddress.ButtonClick += OnFeatureAddressBtnClick;
                      rpiAddress.Buttons[0].Tag = fieldWrapper;
                      gc.ColumnEdit = rpiAddress;
                      gc.OptionsColumn.AllowGroup = gc.OptionsColumn.AllowSort = DefaultBoolean.False;
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    case FieldWrapper.FieldType.NorthAzimuth:
                    case FieldWrapper.FieldType.NorthOrientation:
                      // North azimuth and north orientation share one numeric button editor and
                      // the same click handler.
                      var rpiNorthOrientationBtn = new RepositoryItemButtonEdit();
                      rpiNorthOrientationBtn.Buttons[0].IsDefaultButton = true;
                      rpiNorthOrientationBtn.ButtonClick += OnFeatureNorthOrientationBtnClick;
                      rpiNorthOrientationBtn.Mask.MaskType = MaskType.Numeric;
                      rpiNorthOrientationBtn.Mask.EditMask = "F" + fieldWrapper.NumericDigits;
                      rpiNorthOrientationBtn.Mask.UseMaskAsDisplayFormat = true;
                      rpiNorthOrientationBtn.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                      rpiNorthOrientationBtn.Buttons[0].Tag = fieldWrapper;
                      gc.ColumnEdit = rpiNorthOrientationBtn;
                      gc.OptionsColumn.AllowGroup = gc.OptionsColumn.AllowSort = DefaultBoolean.False;
                      gc.OptionsFilter.AllowFilter = true;
                      break;

                    // Document and link fields keep the grid's default editor. They only have
                    // grouping, sorting and filtering turned off.
                    case FieldWrapper.FieldType.Document:
                    case FieldWrapper.FieldType.Link:
                      gc.OptionsColumn.AllowGroup = gc.OptionsColumn.AllowSort = DefaultBoolean.False;
                      gc.OptionsFilter.AllowFilter = false;
                      break;

                  }
                }

                // Applied to every attribute column after its type-specific setup. Grouping is
                // switched off here even for types that did not set it.
                gc.OptionsFilter.AllowAutoFilter = false;
                gc.OptionsColumn.AllowGroup = DefaultBoolean.False;
                gc.OptionsColumn.AllowMove = false;
                gc.OptionsColumn.AllowShowHide = false;
              }

              // Order fields as configured in workspace
              var lstFieldWrappers = layerWrapper.FieldList;
              // Fields are ordered by VectorLayerFieldSorter before positions are assigned.
              lstFieldWrappers.Sort(new VectorLayerFieldSorter());

              foreach (var fieldWrapper in lstFieldWrappers) {
                // The string indexer looks a column up by field name and returns null when none
                // exists. Hidden or absent fields are therefore skipped here.
                var gridColumn = _gvData.Columns[fieldWrapper.Name];
                if (gridColumn == null)
                  continue;

                // A configured field lands after the special columns at its own Index. For
                // example, with one special column, Index 0 becomes position 1.
                gridColumn.OptionsEditForm.VisibleIndex = gridColumn.VisibleIndex = countStart + fieldWrapper.Index;
              }

              // If fields exist that are not yet configured, add them to the end of the list
              var notHandled = _gvData.Columns.Count - countStart - lstFieldWrappers.Count;
              for (int i = 0; i < _gvData.Columns.Count; i++) {
                var gridColumn = _gvData.Columns[i];
                if (gridColumn.VisibleIndex < 0) {
                  // Unconfigured columns are appended in collection order. For example, with 5
                  // columns, countStart 1 and two configured fields, notHandled is 2, so the first
                  // leftover column gets 5-2=3 and the next 5-1=4.
                  gridColumn.OptionsEditForm.VisibleIndex = gridColumn.VisibleIndex = (_gvData.Columns.Count - notHandled);
                  notHandled--;
                }
              }

              // The edit form caption uses the layer's IdAttribute as its label, or "Id" when that
              // is empty, followed by the {0} placeholder.
              _gvData.OptionsEditForm.FormCaptionFormat = Resources.strItemDetails + " - " + (!string.IsNullOrEmpty(layerWrapper.IdAttribute) ? layerWrapper.IdAttribute : "Id") + ": {0}";
              // The source is bound only after all columns exist, so the grid binds against the
              // finished column set.
              _gridData.DataSource = xpSource;
              _barBtnFeaturesAdd.Enabled = true;
              _barBtnFeaturesRemove.Enabled = true;
              _barBtnFeaturesShowAll.Enabled = true;
              _barBtnFeaturesHideAll.Enabled = true;
              _barBtnFeaturesFind.Enabled = true;
            }
          }
        }
      } catch (Exception ex) {
        // Any failure while building the grid is logged and shown to the user. The finally block
        // still refreshes and best-fits whatever columns exist.
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      } finally {
        _gridData.RefreshDataSource();
        _gvData.BestFitColumns();
      }
    }
    #endregion
    #region Orientation Determining
    /// <summary>
    /// Returns the clockwise bearing from vecStart to vecEnd, measured from +Y as north and
    /// ignoring Z. With north fixed at (0,1,0), x reduces to delta.X and y to delta.Y, so Atan2
    /// gives the angle of the end-to-start direction in (-180, 180]. Adding 180 flips it to the
    /// start-to-end bearing in (0, 360]. For example, start (0,0) and end (1,0) give delta (-1,0),
    /// Atan2 gives -90, and the result is 90. An end due north gives delta (0,-1), Atan2 gives 180,
    /// and the result is 360 rather than 0.
    /// </summary>
    private double GetOrientationInDegree(Vector3d vecStart, Vector3d vecEnd) {
      Vector3d delta = vecStart - vecEnd;
      delta.Normalize();

      Vector3d north = new Vector3d(0d, 1, 0d);

      var x = delta.X * north.Y - north.X * delta.Y;
      var y = delta.X * north.X + delta.Y * north.Y;

      return 180 + Math.Atan2(x, y) * (180 / Math.PI);
    }
    #endregion
  }
}
