/*
 * Handles the toolbar, popup-menu and grid events of the measurement tool, and keeps three copies
 * of each measurement in step: the MeasurementWrapper rows in the settings list, the grid that
 * shows them, and the measurement objects held by the AlvoZoNET native layer. Native calls take an
 * integer index plus the category name from MeasurementCategoryProperties, and the code relies on
 * that index matching the row's position in MeasurementList. After a change, handlers usually
 * request a render, refresh the grid, mark the preview and the map for update, and set Dirty. The
 * right-click handler stores the clicked row in _barLblMeasurement.Tag, and the popup-menu
 * handlers later read the row back from that Tag.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.NET;
using AlvoZo.Utils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Shared.UI.Forms;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AlvoZo.UI.Tools.Map;

namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
        private void OnNavigateBtnClick(object sender, ItemClickEventArgs e)
        {
            // The right-click handler for grid cells stores the row in this Tag before it opens
            // the menu that raises this click.
            AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper tag = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) this._barLblMeasurement.Tag;
            // If the wrapper no longer resolves to an index in the native list, nothing happens.
            if (!this.GetMeasurementIndex(tag, out int index))
                return;
            try
            {
                // A negative panorama index means no panorama is open, so panorama mode is only
                // exited when one is active.
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                    AlvoZoNET.ExitPanoramaMode();
                // This stays true unless a panorama image near the measurement is found; in that
                // case the 3D fallback below is skipped.
                bool bNavigateIn3D = true;
                try
                {
                    // Points is read as space-separated invariant-culture numbers, and only the
                    // first three (X, Y, Z) are used. For example, "12.5 3 0.8 ..." targets (12.5,
                    // 3, 0.8).
                    string[] strPoints = tag.Points.Split(' ');
                    if (strPoints.Length >= 3)
                    {
                        double dX = Convert.ToDouble(strPoints[0], CultureInfo.InvariantCulture);
                        double dY = Convert.ToDouble(strPoints[1], CultureInfo.InvariantCulture);
                        double dZ = Convert.ToDouble(strPoints[2], CultureInfo.InvariantCulture);
                        // Passes 20 as the search limit; a negative result means no suitable
                        // image, and the code falls through to 3D navigation.
                        int imageIndex = AlvoZoNET.GetNearestPanoramaImage(dX, dY, dZ, 20f);
                        if (imageIndex >= 0)
                        {
                            AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(imageIndex, 0, dX, dY, dZ);
                            // The zoom factor is 45 degrees converted to radians, 45/180*pi ≈
                            // 0.785.
                            AlvoZoNET.SetFactor(AlvoZoNET.CS_CAMERA_ZOOM, Convert.ToSingle(45.0 / 180.0 * 3.14159265358979));
                            bNavigateIn3D = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Parse or lookup errors are swallowed here on purpose, so a bad Points string
                    // still falls back to NavigateToMeasurement instead of showing an error.
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
                if (!bNavigateIn3D)
                    return;
                AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                AlvoZoNET.NavigateToMeasurement(index, settings.MeasurementCategoryProperties.Name);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnRemoveMeasurementBtnClick(object sender, ItemClickEventArgs e)
        {
            AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper tag = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) this._barLblMeasurement.Tag;
            this.RemoveMeasurement(tag);
        }

        private void OnVisibilityEditValueChanged(object sender, EventArgs e)
        {
            // Closing the editor and updating the row commits the new visibility value right away,
            // instead of waiting for focus to leave the row.
            this._gvMeasurements.CloseEditor();
            this._gvMeasurements.UpdateCurrentRow();
        }

        private void OnMeasurementsGridCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // Group text can carry leading whitespace, which is trimmed before painting.
            info.GroupText = info.GroupText.TrimStart();
            e.Info.Paint.FillRectangle(e.Graphics, e.Appearance.GetBackBrush(e.Cache), e.Bounds);
            e.Painter.DrawObject(e.Info);
            // The button bounds come from the same helper that the row-click handler uses for hit
            // testing, so the drawn button and the clickable area match.
            Rectangle r = GridViewHelper.GetButtonBounds(info, this._btnGroup);
            GridViewHelper.DrawButton(e.Graphics, r, this._btnGroup);
            // Handled suppresses the grid's default group-row drawing, which would otherwise paint
            // over the custom button.
            e.Handled = true;
        }

        private void OnMeasurementsGridRowClick(object sender, RowClickEventArgs e)
        {
            // Only group rows carry the category button; clicks on data rows are handled by the
            // cell-click handler.
            if (!this._gvMeasurements.IsGroupRow(e.RowHandle))
                return;
            string strCategory = this._gvMeasurements.GetGroupRowValue(e.RowHandle).ToString();
            GridViewInfo viewInfo = this._gvMeasurements.GetViewInfo() as GridViewInfo;
            GridGroupRowInfo info = viewInfo.RowsInfo.GetInfoByHandle(e.RowHandle) as GridGroupRowInfo;
            // Clicks on a group row outside the painted button are left to the grid, so expanding
            // and collapsing still work.
            if (!GridViewHelper.GetButtonBounds(info, this._btnGroup).Contains(e.Location))
                return;
            // The category name is passed through the label's Tag to whichever category popup item
            // the user chooses next.
            this._barLblCategory.Tag = strCategory;
            this._pmCategory.ShowPopup(Cursor.Position);
            e.Handled = true;
        }

        private void OnMeasurementsGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Data rows have handles of zero or more, while group rows and the "no row" case are
            // negative, so Remove is enabled only on a real measurement.
            this._barBtnRemove.Enabled = e.FocusedRowHandle >= 0;
            AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper wrapper = null;
            if (e.FocusedRowHandle >= 0)
            {
                wrapper = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) this._gvMeasurements.GetRow(e.FocusedRowHandle);
                if (wrapper != null)
                {
                    string name = ((AlvoZo.XML.Tools.MeasurementSettings) this._settings).MeasurementCategoryProperties.Name;
                    // _bUpdating guards against re-entry while this handler pushes the selection
                    // to the native layer.
                    if (!this._bUpdating)
                    {
                        this._bUpdating = true;
                        // The native layer is addressed by data-source index, not row handle,
                        // because sorting and grouping change row handles but not list positions.
                        int dataSourceRowIndex = this._gvMeasurements.GetDataSourceRowIndex(e.FocusedRowHandle);
                        int iSelected = AlvoZoNET.IsMeasurementSelected(dataSourceRowIndex, name);
                        // A value of 1 means already selected; the native call and the render
                        // happen only when the selection actually changes.
                        if (iSelected != 1)
                        {
                            AlvoZoNET.SetMeasurementSelected(dataSourceRowIndex, name, 1);
                            AlvoZoNET.RequestRender();
                        }
                        this._bUpdating = false;
                    }
                    // The embedded navigator shows "Category - Caption" for a measurement, or the
                    // group text for a group row (see below).
                    this._gridMeasurements.EmbeddedNavigator.TextStringFormat = wrapper.Category + " - " + wrapper.Caption;
                }
            }
            else if (this._gvMeasurements.IsGroupRow(e.FocusedRowHandle))
            {
                string rowDisplayText = this._gvMeasurements.GetGroupRowDisplayText(e.FocusedRowHandle);
                this._gridMeasurements.EmbeddedNavigator.TextStringFormat = rowDisplayText;
            }
            // wrapper is null for group rows and when no row is focused, so
            // UpdateMeasurementValues also gets called to clear the values.
            this.UpdateMeasurementValues(wrapper);
        }

        private void OnMeasurementsGridRowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                // Negative handles are group rows or the "no row" case; neither holds a
                // measurement to toggle or open a menu for.
                if (e.RowHandle < 0)
                    return;
                if (e.Button == MouseButtons.Left)
                {
                    // A left click only acts on the visibility column; clicks on other cells go
                    // through normal editing or selection.
                    if (e.Column != this._colVisible)
                        return;
                    AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper row = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) this._gvMeasurements.GetRow(e.RowHandle);
                    if (row == null)
                        return;
                    // The wrapper is toggled first and the row redrawn, so the grid reflects the
                    // change even if the native index lookup below fails.
                    row.Visible = !row.Visible;
                    this._gvMeasurements.RefreshRow(e.RowHandle);
                    if (this.GetMeasurementIndex(row, out int index))
                    {
                        AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                        AlvoZoNET.SetMeasurementVisible(index, settings.MeasurementCategoryProperties.Name, row.Visible ? 1 : 0);
                        AlvoZoNET.RequestRender();
                    }
                    // Dirty and the map update are applied whether or not a native index was
                    // found.
                    this.Dirty = true;
                    if (this._formMap != null)
                        this._formMap.UpdateMap();
                    e.Handled = true;
                }
                else
                {
                    if (e.Button != MouseButtons.Right)
                        return;
                    AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper row = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) this._gvMeasurements.GetRow(e.RowHandle);
                    // The popup menu's Navigate and Remove handlers read this row back from the
                    // label's Tag.
                    this._barLblMeasurement.Tag = row;
                    // e.Location is relative to the grid, so it is converted to screen coordinates
                    // to place the popup at the click.
                    this._pmMeasurement.ShowPopup(this._gridMeasurements.PointToScreen(e.Location));
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnMeasurementsGridDoubleClick(object sender, EventArgs e)
        {
            try
            {
                Point client = this._gridMeasurements.PointToClient(Control.MousePosition);
                GridHitInfo gridHitInfo = this._gvMeasurements.CalcHitInfo(client);
                // Double-clicks on headers, the find panel or empty space are ignored.
                if (!gridHitInfo.InRow && !gridHitInfo.InRowCell)
                    return;
                int dataSourceRowIndex = this._gvMeasurements.GetDataSourceRowIndex(gridHitInfo.RowHandle);
                // Group rows have no data-source row, so this returns -1 and nothing happens.
                if (dataSourceRowIndex < 0)
                    return;
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                    AlvoZoNET.ExitPanoramaMode();
                // Unlike the Navigate menu item, this uses the data-source index directly as the
                // native measurement index, with no GetMeasurementIndex lookup and no
                // panorama-image search.
                AlvoZoNET.NavigateToMeasurement(dataSourceRowIndex, ((AlvoZo.XML.Tools.MeasurementSettings) this._settings).MeasurementCategoryProperties.Name);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnMeasurementsGridCustomUnboundData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper row = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) e.Row;
                // The colour column is unbound: reads combine the four byte components into one
                // Color, and writes split the edited Color back into them. For example, A=255,
                // R=255, G=0, B=0 shows as opaque red.
                if (e.Column == this._colColor)
                {
                    if (e.IsGetData)
                    {
                        e.Value = Color.FromArgb(row.ColorAlpha, row.ColorRed, row.ColorGreen, row.ColorBlue);
                    }
                    else
                    {
                        Color color = (Color) e.Value;
                        row.ColorAlpha = color.A;
                        row.ColorRed = color.R;
                        row.ColorGreen = color.G;
                        row.ColorBlue = color.B;
                    }
                }
                else
                {
                    // The type column is display-only; set requests are ignored and reads map the
                    // numeric Type through GetMeasurementTypeString.
                    if (e.Column != this._colType || !e.IsGetData)
                        return;
                    e.Value = GetMeasurementTypeString(row.Type);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnMeasurementsGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                // Validation happens once the row's edits are committed; visibility, caption and
                // colour are all pushed to the native measurement at the row's list position,
                // whichever field actually changed.
                int dataSourceRowIndex = this._gvMeasurements.GetDataSourceRowIndex(e.RowHandle);
                string name = ((AlvoZo.XML.Tools.MeasurementSettings) this._settings).MeasurementCategoryProperties.Name;
                AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper row = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) e.Row;
                AlvoZoNET.SetMeasurementVisible(dataSourceRowIndex, name, row.Visible ? 1 : 0);
                AlvoZoNET.SetMeasurementCaption(dataSourceRowIndex, name, row.Caption);
                AlvoZoNET.SetMeasurementColor(dataSourceRowIndex, name, row.ColorRed, row.ColorGreen, row.ColorBlue, row.ColorAlpha);
                AlvoZoNET.RequestRender();
                this.Dirty = true;
                if (this._prvMeasurements != null)
                    this._prvMeasurements.MarkDirty();
                if (this._formMap != null)
                    this._formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // Setting Valid in finally means a failed native call never blocks the user in the
                // row; the error is reported instead.
                e.Valid = true;
            }
        }

        private void OnMeasurementsGridLayout(object sender, EventArgs e)
        {
            // Keeps the Find toggle button's pressed state in step with the find panel, including
            // when the grid opens or closes the panel itself.
            this._barBtnFind.Down = this._gvMeasurements.IsFindPanelVisible;
        }

        private void OnShowAllBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                try
                {
                    // index follows list order, so the Nth wrapper is sent to the Nth native
                    // measurement; this relies on the two lists being aligned.
                    int index = 0;
                    foreach (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper measurement in settings.MeasurementList)
                    {
                        measurement.Visible = true;
                        AlvoZoNET.SetMeasurementVisible(index, settings.MeasurementCategoryProperties.Name, 1);
                        ++index;
                    }
                }
                catch (Exception ex)
                {
                    // A failure partway through leaves the earlier items changed; the render, grid
                    // refresh and Dirty flag below still run for them.
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
                AlvoZoNET.RequestRender();
                this.UpdateMeasurementsGrid();
                if (this._prvMeasurements != null)
                    this._prvMeasurements.MarkDirty();
                if (this._formMap != null)
                    this._formMap.UpdateMap();
                this.Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnHideAllBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                try
                {
                    // Same as Show All, but hides every measurement; a failure partway through
                    // leaves the earlier items hidden.
                    int index = 0;
                    foreach (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper measurement in settings.MeasurementList)
                    {
                        measurement.Visible = false;
                        AlvoZoNET.SetMeasurementVisible(index, settings.MeasurementCategoryProperties.Name, 0);
                        ++index;
                    }
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
                AlvoZoNET.RequestRender();
                this.UpdateMeasurementsGrid();
                if (this._prvMeasurements != null)
                    this._prvMeasurements.MarkDirty();
                if (this._formMap != null)
                    this._formMap.UpdateMap();
                this.Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnExportBtnClick(object sender, ItemClickEventArgs e)
        {
            // Export is gated on the license check, which returns false when export must not open.
            if (!Program.LicenseClient.CheckLicenseStatus(true))
                return;
            new MeasurementExportForm((AlvoZo.XML.Tools.MeasurementSettings) this._settings).ShowDialog(this);
        }

        private void OnRemoveBtnClick(object sender, ItemClickEventArgs e)
        {
            // Returns when no real measurement row is focused, which includes when a group row is
            // focused.
            if (this._gvMeasurements.FocusedRowHandle < 0)
                return;
            AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper row = (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper) this._gvMeasurements.GetRow(this._gvMeasurements.FocusedRowHandle);
            this.RemoveMeasurement(row);
        }

        private void OnNewFlashMeasurementItemClick(object sender, ItemClickEventArgs e)
        {
            // Maps the clicked flash item to a numeric measurement type; any other item falls back
            // to 4. The second argument to StartMeasurement is true for these items, and they do
            // not update _iLastType.
            int type;
            if (e.Item == this._barBtnFlashDistance)
                type = 0;
            else if (e.Item == this._barBtnFlashPlumbedDistance)
                type = 11;
            else if (e.Item == this._barBtnFlashHeight)
                type = 1;
            else if (e.Item == this._barBtnFlashPath)
                type = 5;
            else
                type = 4;
            this.StartMeasurement(type, true);
        }

        private void OnNewMeasurementItemClick(object sender, ItemClickEventArgs e)
        {
            // Maps the clicked item to a numeric measurement type; any item not listed falls back
            // to 13.
            int type;
            if (e.Item == this._barBtnNewSinglePoint)
                type = 8;
            else if (e.Item == this._barBtnNewPlumbedSinglePoint)
                type = 10;
            else if (e.Item == this._barBtnNewPoints)
                type = 3;
            else if (e.Item == this._barBtnNewDistance)
                type = 0;
            else if (e.Item == this._barBtnNewPlumbedDistance)
                type = 11;
            else if (e.Item == this._barBtnNewHeight)
                type = 1;
            else if (e.Item == this._barBtnNewPath)
                type = 5;
            else if (e.Item == this._barBtnNewArea)
                type = 2;
            else if (e.Item == this._barBtnNewCircle)
                type = 14;
            else if (e.Item == this._barBtnNewOrthogonalDistance)
                type = 4;
            else
                type = 13;
            // The chosen type is stored in _iLastType before the measurement starts; the flash
            // handler above never changes it.
            this._iLastType = type;
            this.StartMeasurement(type, false);
        }

        private void OnFindBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!this._gvMeasurements.IsFindPanelVisible)
                this._gvMeasurements.ShowFindPanel();
            else
                this._gvMeasurements.HideFindPanel();
        }

        private void OnAddCategoryBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
                return;
            try
            {
                NewCategoryForm newCategoryForm = new NewCategoryForm(Resources.icoTapeMeasure);
                // Cancelling the dialog leaves the category list unchanged.
                if (newCategoryForm.ShowDialog(this) != DialogResult.OK)
                    return;
                string category = newCategoryForm.Category;
                AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                // A name that already exists is silently ignored rather than added twice.
                if (settings.Categories.Contains(category))
                    return;
                settings.Categories.Add(category);
                this.UpdateCategories();
                // UpdateCategories runs first so that the combo already contains the new name
                // before it gets selected.
                this._barComboCategories.EditValue = category;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnRemoveCategoryBtnClick(object sender, ItemClickEventArgs e)
        {
            DialogResult? answer = TemplateMessageBox.ShowDialog(this, Resources.strDeleteCategory, Resources.strDeleteCategoryQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
            DialogResult dialogResult = DialogResult.Yes;
            // ShowDialog returns a nullable result; the deletion goes ahead only when a value is
            // present and it equals Yes.
            if (!(answer.GetValueOrDefault() == dialogResult & answer.HasValue))
                return;
            try
            {
                string category = this._barComboCategories.EditValue.ToString();
                // The default category cannot be removed, and an empty selection is ignored.
                if (string.IsNullOrEmpty(category) || category == Resources.strCategoryDefault)
                    return;
                AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                List<int> intList = new List<int>();
                foreach (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper measurement in settings.MeasurementList)
                {
                    // Indices are inserted at the front, so the list ends up in descending order.
                    // For example, matches at 1 and 4 give [4, 1].
                    if (measurement.Category == category)
                        intList.Insert(0, settings.MeasurementList.IndexOf(measurement));
                }
                // Removing from the highest index down keeps the smaller indices valid; removing 1
                // first would shift the item at 4 to 3. Each index is removed from both
                // MeasurementList and the native layer, so they stay aligned.
                foreach (int index in intList)
                {
                    settings.MeasurementList.RemoveAt(index);
                    AlvoZoNET.RemoveMeasurement(index, settings.MeasurementCategoryProperties.Name);
                }
                // The category name is removed only after its measurements are gone, and the combo
                // and grid are then rebuilt.
                settings.Categories.Remove(category);
                AlvoZoNET.RequestRender();
                this.UpdateCategories();
                this.UpdateMeasurementsGrid();
                if (this._prvMeasurements != null)
                    this._prvMeasurements.MarkDirty();
                if (this._formMap != null)
                    this._formMap.UpdateMap();
                this.Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnRenameCategoryBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
                return;
            try
            {
                // The old name is captured before the dialog, so measurements can still be matched
                // after the combo value changes.
                string editValue = this._barComboCategories.EditValue.ToString();
                RenameCategoryForm renameCategoryForm = new RenameCategoryForm(this._barComboCategories.EditValue.ToString(), Resources.icoTapeMeasure);
                if (renameCategoryForm.ShowDialog(this) != DialogResult.OK)
                    return;
                string category = renameCategoryForm.Category;
                AlvoZo.XML.Tools.MeasurementSettings settings = (AlvoZo.XML.Tools.MeasurementSettings) this._settings;
                // Each measurement with the old category name is moved to the new one. The native
                // layer is not called here; category names only affect the grid's grouping.
                foreach (AlvoZo.XML.Tools.MeasurementSettings.MeasurementWrapper measurement in settings.MeasurementList)
                {
                    if (measurement.Category == editValue)
                        measurement.Category = category;
                }
                // The rename replaces the name in the Categories list by removing the old name and
                // adding the new one, so the new name goes to the end of the list.
                settings.Categories.Remove(editValue);
                settings.Categories.Add(category);
                // The new name is set as the combo value before UpdateCategories rebuilds the
                // list, and the grid is then regrouped under it.
                this._barComboCategories.EditValue = category;
                this.UpdateCategories();
                this.UpdateMeasurementsGrid();
                this.Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
    }
}
