/*
 * Handles the panorama tool panel's UI events: importing and deleting extra panoramas, the find
 * and group toggles of the two image grids, their context menus, double-click navigation, PNG
 * export, and the marker and image-adjustment controls. Most handlers pass a control's value to
 * static AlvoZoNET calls (SetMode, SetFactor, SetVisible, SetColor) and then request a render or
 * refresh the map form when one is set. The _bUpdating flag makes the handlers that check it
 * ignore changes the form makes to its own controls. Right-click handlers store a PanoramaWrapper
 * in _barLblPanorama.Tag, and the before-popup, navigate and export handlers read it back, so a
 * right-click must come before those menu actions. Most handlers log exceptions and show them in
 * an error dialog rather than letting them propagate.
 */
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;
using AlvoZo.NET;
using AlvoZo.Utils;
using Shared.UI.Forms;

using System.IO;

namespace AlvoZo.UI.Tools.Panorama
{
  internal partial class PanoramaForm : TemplateToolControl
  {
    #region event handling

    /// <summary>
    /// Imports panoramas from a user-chosen text file into the extra-panorama database through
    /// ImportPanoramaForm. Afterwards it refreshes the grid, the native Panorama feature layer, the
    /// 3D view and the map, in that order. It needs a valid license and a saved project, because
    /// the import data folder is derived from the project file's directory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraImportBtnClick(Object sender, ItemClickEventArgs e)
    {
      try
      {
        // check license
        if (!Program.LicenseClient.CheckLicenseStatus(true))
        {
          // No message is shown here when the license check fails.
          return;
        }
        // check whether current project file is saved, forces the user to save the project,
        // if this has not been done so far
        if (Project.IsDefault)
        {
          // show message
          TemplateMessageBox.ShowDialog(this, Properties.Resources.strWarning, Properties.Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
          // The import path below is built from Project.Filename, so a default (unsaved) project
          // is rejected before any dialog opens.
          return;
        }
        // initialize a file dialog
        OpenFileDialog dlgOpenFile = new OpenFileDialog();
        dlgOpenFile.Filter = Properties.Resources.strTextFileFilter;

        // display the file dialog to the user
        if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
        {
          // For example, project C:\p\a.prj with DataPath "data" gives C:\p\data\ followed by
          // FN_DATA_PANORAMA_EXTRA. Path.Combine returns DataPath as given if it is rooted.
          String strExtraImportDataPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath), AlvoZoNET.FN_DATA_PANORAMA_EXTRA);

          // The import uses the form's shared _connExtraPanoramas connection. The dialog result is
          // not checked, so the refresh steps below run even when the user cancels.
          ImportPanoramaForm dlg = new ImportPanoramaForm(dlgOpenFile.FileName, _connExtraPanoramas, strExtraImportDataPath);
          dlg.ShowDialog();
          UpdateExtrasGrid();
          AlvoZoNET.UpdateFeatureLayer((int)AlvoZoNET.SceneGraphNodeType.Panorama, AlvoZoNET.FC_PANORAMA_EXTRA, 0);
          AlvoZoNET.RequestRender();
          // notify the map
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

    /// <summary>
    /// Deletes the focused extra panorama in four steps: its feature row in the database, its data
    /// folder on disk, its scene feature, and then the grid and map views.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraRemoveBtnClick(Object sender, ItemClickEventArgs e)
    {
      try
      {
        // A negative handle means no data row is focused, because DevExpress uses negative handles
        // for group rows and for the invalid row.
        if (_gvExtraImages.FocusedRowHandle < 0)
          return;
        // The result is nullable. Anything other than Yes, including null, leaves the data
        // untouched.
        DialogResult? res = TemplateMessageBox.ShowDialog(this, Properties.Resources.strDeleteObjectTitle, Properties.Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
        if (res == DialogResult.Yes)
        {
          // GetRow returns the bound object. If it is not a BasePersistentClass, the cast throws
          // and the outer catch reports it.
          Utils.SqliteDataBindingHelper.BasePersistentClass persObj = (Utils.SqliteDataBindingHelper.BasePersistentClass)_gvExtraImages.GetRow(_gvExtraImages.FocusedRowHandle);
          if (persObj != null)
          {
            // The same "ID" value is the feature id in the table, the suffix of the data folder
            // name, and the key of the scene feature.
            int fid = Convert.ToInt32(persObj.GetMemberValue("ID"));
            VectorData.VectorLayerTools.DeleteFeature(_connExtraPanoramas, AlvoZoNET.TABLE_NAME_PANORAMAS_EXTRA, fid);
            XML.Tools.PanoramaSettings settings = (XML.Tools.PanoramaSettings)_settings;
            // For example, fid 42 gives the folder panorama_extra_42 under the project's data
            // path.
            String strDataPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath), "panorama_extra_" + fid.ToString());
            if (Directory.Exists(strDataPath))
            {
              // A failed folder delete is only logged. The scene, grid and map are still updated
              // for the feature that is already gone from the database.
              try
              {
                Directory.Delete(strDataPath, true);
              }
              catch (Exception ex)
              {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
              }
            }

            // Removes the feature from the scene's FC_PANORAMA_EXTRA class by its id string,
            // before rendering.
            AlvoZoNET.UpdateFeatures((int)AlvoZoNET.SceneGraphNodeType.Panorama, AlvoZoNET.FC_PANORAMA_EXTRA, new List<String>() { fid.ToString() });
            AlvoZoNET.RequestRender();
            UpdateExtrasGrid();
            // notify the map
            if (_formMap != null)
              _formMap.UpdateMap();
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    /// <summary>
    /// Toggles the extra grid's find panel. OnExtraGridLayout mirrors the panel's visibility onto
    /// the toolbar button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraFindBtnClick(Object sender, ItemClickEventArgs e)
    {
      if (!_gvExtraImages.IsFindPanelVisible)
      {
        _gvExtraImages.ShowFindPanel();
        return;
      }
      _gvExtraImages.HideFindPanel();
    }

    /// <summary>
    /// Picks the marker type for the native view. The merged variants are used only when neither
    /// hotspot-edit argument was passed to the application, Duorama is enabled and positioned as
    /// merged, and the sphere type is COMBINED. The circle radio button chooses between circle and
    /// spot in both branches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMarkerTypeRadioCheckedChanged(Object sender, EventArgs e)
    {
      // Radio state set by the form itself must not be sent back to the native side.
      if (_bUpdating)
        return;
      try
      {
        int type;
        if (!Program.appForm._dicArgs.ContainsKey(AlvoZoNET.ARG_HOTSPOTEDIT_EXTRA) && !Program.appForm._dicArgs.ContainsKey(AlvoZoNET.ARG_HOTSPOTEDIT) && Project.DuoramaPositionAsMerged && Project.DuoramaEnabled && AlvoZoNET.GetPanoramaSphereType() == Convert.ToInt32(global::Shared.Formats.Panorama.PanoramaMetaData.SphereType.COMBINED))
        {
          type = _radioCircleMarker.Checked ? (int)AlvoZoNET.MarkerType.MERGED_CIRCLE : (int)AlvoZoNET.MarkerType.MERGED_SPOT;
        }
        else
        {
          type = _radioCircleMarker.Checked ? (int)AlvoZoNET.MarkerType.CIRCLE : (int)AlvoZoNET.MarkerType.SPOT;
        }
        AlvoZoNET.SetMode((int)AlvoZoNET.Mode.MARKER_TYPE, type);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFindBtnClick(Object sender, ItemClickEventArgs e)
    {
      if (!_gvImages.IsFindPanelVisible)
      {
        _gvImages.ShowFindPanel();
        return;
      }
      _gvImages.HideFindPanel();
    }

    /// <summary>
    /// Toggles grouping of the main grid by the route column. Grouping is turned on only when more
    /// than one panorama variant exists; otherwise nothing is changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGroupBtnClick(Object sender, ItemClickEventArgs e)
    {
      // With no data bound there is nothing to group, so the button is forced back up.
      if (_gridImages.DataSource == null)
      {
        _barBtnGroup.Down = false;
        return;
      }
      // BeginSort and EndSort batch the group change so the view re-sorts once. The finally block
      // makes EndSort run on the early return as well.
      _gvImages.BeginSort();
      try
      {
        if (_colRoute.GroupIndex < 0)
        {
          if (AlvoZoNET.GetPanoramaVariantCount() > 1)
          {
            _colRoute.GroupIndex = 0;
            _barBtnGroup.Down = true;
            return;
          }
        }
        else
        {
          _colRoute.GroupIndex = -1;
          _barBtnGroup.Down = false;
        }
      }
      finally
      {
        _gvImages.EndSort();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraGridLayout(Object sender, EventArgs e)
    {
      _barBtnExtraFind.Down = _gvExtraImages.IsFindPanelVisible;
    }

    /// <summary>
    /// Keeps the find and group buttons in step with the view's actual state, whatever changed it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDataGridLayout(Object sender, EventArgs e)
    {
      _barBtnFind.Down = _gvImages.IsFindPanelVisible;
      _barBtnGroup.Down = _colRoute.GroupIndex >= 0;
    }

    /// <summary>
    /// On right-click, builds a PanoramaWrapper from main-grid columns 0 (index) and 3 (file name),
    /// stores it for the popup menu, and opens _pmPanorama at the click point in screen
    /// coordinates. The columns are read by position, so reordering the Columns collection changes
    /// what is read. A null cell makes ToString throw, and the catch reports it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDataGridRowCellClick(Object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
    {
      try
      {
        if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
        {
          String strPanoramaFileName = _gvImages.GetRowCellValue(e.RowHandle, _gvImages.Columns[3]).ToString();
          int panoramaIndex = Convert.ToInt32(_gvImages.GetRowCellValue(e.RowHandle, _gvImages.Columns[0]));
          XML.Tools.PanoramaSettings.PanoramaWrapper panoramaWrapper = new XML.Tools.PanoramaSettings.PanoramaWrapper(panoramaIndex, strPanoramaFileName, false);
          _barLblPanorama.Tag = panoramaWrapper;
          _pmPanorama.ShowPopup(_gridImages.PointToScreen(e.Location));
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    /// <summary>
    /// For the extra grid, the index is the row's data source index rather than a cell value, so it
    /// does not change with sorting or filtering. The wrapper's third argument is true here and
    /// false for the main grid. Both grids share _barLblPanorama.Tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraGridRowCellClick(Object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
    {
      try
      {
        if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
        {
          int index = _gvExtraImages.GetDataSourceRowIndex(e.RowHandle);
          String strPanoramaFileName = _gvExtraImages.GetRowCellValue(e.RowHandle, _gvExtraImages.Columns[1]).ToString();
          XML.Tools.PanoramaSettings.PanoramaWrapper panoramaWrapper = new XML.Tools.PanoramaSettings.PanoramaWrapper(index, strPanoramaFileName, true);
          _barLblPanorama.Tag = panoramaWrapper;
          _pmExtra.ShowPopup(_gridExtraImages.PointToScreen(e.Location));
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraGridDoubleClick(Object sender, EventArgs e)
    {
      // block this so the user can not bypass the panorama layer selection
    }

    /// <summary>
    /// The list's columns show an image's fields that its row's one column (Camera positions) joins
    /// with ';': its index (IdFotos), time, route and file.
    /// </summary>
    private void OnDataGridCustomUnboundColumnData(Object sender, CustomColumnDataEventArgs e)
    {
      // Cells are filled only on reads. Without the field list, unbound cells stay empty.
      if (!e.IsGetData || _arrImageFields == null)
        return;
      // Reads the row's camera-positions property by its resource name. If the property is
      // missing, Convert.ToString(null) gives an empty string, and Split returns a single empty
      // entry.
      string[] arrValues = Convert.ToString(System.ComponentModel.TypeDescriptor.GetProperties(e.Row)[Properties.Resources.strCameraPositions]?.GetValue(e.Row)).Split(';');
      // Any column other than the id, timestamp and route columns maps to "Filename".
      string strField = e.Column == _colPanoramaId ? AwamoscaFactory.STR_FLD_IDFOTOS : e.Column == _colTimestamp ? "Timestamp" : e.Column == _colRoute ? "Route" : "Filename";
      int i = Array.IndexOf(_arrImageFields, strField);
      // For example, the value "7;12:00;R1;a.jpg" with fields IdFotos, Timestamp, Route, Filename
      // gives "R1" for the route column. A field missing from the list, or a value shorter than
      // its position, leaves e.Value unset.
      if (i >= 0 && i < arrValues.Length)
        e.Value = arrValues[i];
    }

    /// <summary>
    /// The event carries no coordinates, so the current mouse position is hit-tested instead. Only
    /// data rows, not group rows, start navigation. Here the index is read by the SETTING_ID field
    /// name, unlike the right-click handler, which reads by column position.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDataGridDoubleClick(Object sender, EventArgs e)
    {
      try
      {
        Point pt = _gridImages.PointToClient(Control.MousePosition);
        GridHitInfo info = _gvImages.CalcHitInfo(pt);
        if (info.InRow || info.InRowCell)
        {
          if (info.InDataRow)
          {
            int panoramaIndex = Convert.ToInt32(_gvImages.GetRowCellValue(info.RowHandle, PanoramaSettingsBuilder.SETTING_ID));
            if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0) // in panorama mode
                AlvoZoNET.ExitPanoramaMode();

            // Shows the chosen panorama after any open one has been left.
            AlvoZoNET.SetCurrentPanoramaImageIndex(panoramaIndex, 0);
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    /// <summary>
    /// Shows the right-clicked file name as the menu's caption. If no right-click has set Tag, the
    /// property access throws and the error dialog appears. e.Cancel is not set, so the menu still
    /// opens.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPanoramaMenuBeforePopup(Object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        XML.Tools.PanoramaSettings.PanoramaWrapper panoramaWrapper = (XML.Tools.PanoramaSettings.PanoramaWrapper)_barLblPanorama.Tag;
        _barLblPanorama.Caption = panoramaWrapper.Filename;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    /// <summary>
    /// Same as the main menu's handler, for the extra grid's menu. Both read the one shared Tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExtraMenuBeforePopup(Object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        XML.Tools.PanoramaSettings.PanoramaWrapper panoramaWrapper = (XML.Tools.PanoramaSettings.PanoramaWrapper)_barLblPanorama.Tag;
        _barLblPanorama.Caption = panoramaWrapper.Filename;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    /// <summary>
    /// Uses the index stored by the last right-click. For extra panoramas this is the data source
    /// row index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnNavigateBtnClick(Object sender, ItemClickEventArgs e)
    {
      try
      {
        XML.Tools.PanoramaSettings.PanoramaWrapper panoramaWrapper = (XML.Tools.PanoramaSettings.PanoramaWrapper)_barLblPanorama.Tag;
        AlvoZoNET.SetCurrentPanoramaImageIndex(panoramaWrapper.Index, 0);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnEditBtnClick(Object sender, ItemClickEventArgs e)
    {
    }

    /// <summary>
    /// Exports the right-clicked panorama to a PNG file while a wait form is shown. ExportDone is
    /// subscribed before the export starts so completion cannot be missed. A result of zero or less
    /// means the start failed, so the wait form is closed and the subscription removed here. On a
    /// positive result both stay in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExportBtnClick(Object sender, ItemClickEventArgs e)
    {
      try
      {
        SaveFileDialog dlgSaveFile = new SaveFileDialog();
        dlgSaveFile.Filter = Properties.Resources.strPngFileFilter;
        dlgSaveFile.DefaultExt = ".png";
        if (dlgSaveFile.ShowDialog(this) == DialogResult.OK)
        {
          _mgrSplash.ShowWaitForm();
          _mgrSplash.SetWaitFormCaption(Properties.Resources.strPleaseWait);
          _mgrSplash.SetWaitFormDescription(Properties.Resources.strExporting);
          XML.Tools.PanoramaSettings.PanoramaWrapper panoramaWrapper = (XML.Tools.PanoramaSettings.PanoramaWrapper)_barLblPanorama.Tag;

          AlvoZoNET.ExportDone += OnPanoramaExportDone;
          int res = AlvoZoNET.StartPanoramaExport(dlgSaveFile.FileName, panoramaWrapper.Index);
          if (res <= 0)
          {
            _mgrSplash.CloseWaitForm();
            AlvoZoNET.ExportDone -= OnPanoramaExportDone;
            TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, Properties.Resources.strExportInitializationFailed, SystemIcons.Error, MessageBoxButtons.OK);
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    /// <summary>
    /// Sets brightness, contrast and sharpness back to 0 while _bUpdating is raised, then applies
    /// the settings once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnResetBtnClick(object sender, EventArgs e)
    {
      _bUpdating = true;
      _trackBrightness.Value = 0;
      _trackContrast.Value = 0;
      _trackSharpness.Value = 0;
      _bUpdating = false;
      ApplyPanoramaSettings();
      try
      {
        // When IsUsingShaders returns 0, the image is reloaded immediately. Apply is then disabled
        // because nothing is left pending, and sharpness is disabled too.
        if (AlvoZoNET.IsUsingShaders() == 0)
        { // OpenGL 1.x...
            AlvoZoNET.ReloadCurrentPanoramaImage();
          _btnApply.Enabled = false;
          _trackSharpness.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnOffsetValueChanged(object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // The spin editor's decimal value is converted to float for the native factor.
        AlvoZoNET.SetFactor((int)AlvoZoNET.Factor.MARKER_OFFSET, Convert.ToSingle(_udMarkerOffset.Value));
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnRadiusValueChanged(object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // Besides the native factor, the radius is also applied to the extra vector layer's style
        // and to the map.
        AlvoZoNET.SetFactor((int)AlvoZoNET.Factor.MARKER_RADIUS, Convert.ToSingle(_udMarkerRadius.Value));
        UpdateExtraVectorLayerStyle(String.Empty, 0);
        ApplyExtraLayerStyleToMap();
        if (_formMap != null)
          _formMap.UpdateMap();
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnOrientationValueChanged(object sender, EventArgs e)
    {
      // The orientation, contrast, brightness and sharpness handlers all call
      // ApplyPanoramaSettings. They have neither a _bUpdating check nor a try/catch of their own.
      ApplyPanoramaSettings();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnContrastValueChanged(object sender, EventArgs e)
    {
      ApplyPanoramaSettings();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBrightnessValueChanged(object sender, EventArgs e)
    {
      ApplyPanoramaSettings();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSharpnessValueChanged(object sender, EventArgs e)
    {
      ApplyPanoramaSettings();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnApplyBtnClick(object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // Reloads the current image so the pending adjustments take effect, then disables Apply
        // until it is needed again.
        AlvoZoNET.ReloadCurrentPanoramaImage();
        _btnApply.Enabled = false;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnForegroundRadioCheckedChanged(Object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // Sends 1 when the foreground-image radio button is checked, 0 otherwise.
        AlvoZoNET.SetMode((int)AlvoZoNET.Mode.FOREGROUND_IMAGE, _radioForegroundImage.Checked ? 1 : 0);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMarkersVisibleSwitchToggled(Object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // Unlike the tooltip switch, this switch also fires the settings-changed event after
        // updating visibility.
        AlvoZoNET.SetVisible((int)AlvoZoNET.Visible.MARKER_VISIBLE, _checkMarkersVisible.IsOn ? 1 : 0);
        AlvoZoNET.FireSettingsChangedEvent();
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnShowTooltipSwitchToggled(Object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        AlvoZoNET.SetVisible((int)AlvoZoNET.Visible.MARKER_TOOLTIP_VISIBLE, _checkShowTooltip.IsOn ? 1 : 0);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMarkerColorChanged(Object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // Passes the color's R, G, B and A bytes to the native view. The active marker color also
        // restyles the extra vector layer and the map, and marks the settings dirty.
        AlvoZoNET.SetColor((int)AlvoZoNET.Color.MARKER, _ceMarkerColor.Color.R, _ceMarkerColor.Color.G, _ceMarkerColor.Color.B, _ceMarkerColor.Color.A);
        AlvoZoNET.FireSettingsChangedEvent();
        UpdateExtraVectorLayerStyle(String.Empty, 0);
        if (_formMap != null)
          _formMap.UpdateMap();
        Dirty = true;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnInactiveMarkerColorChanged(Object sender, EventArgs e)
    {
      if (_bUpdating)
        return;
      try
      {
        // The inactive color only updates the native view, fires the settings-changed event and
        // marks the settings dirty. The map is not restyled.
        AlvoZoNET.SetColor((int)AlvoZoNET.Color.MARKER_INACTIVE, _ceInactiveMarkerColor.Color.R, _ceInactiveMarkerColor.Color.G, _ceInactiveMarkerColor.Color.B, _ceInactiveMarkerColor.Color.A);
        AlvoZoNET.FireSettingsChangedEvent();
        Dirty = true;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }
    #endregion
  }
}
