/*
 * Handles the category controls of the measurement tool: a category combo box and a category popup
 * menu, whose label's Tag holds the category the menu acts on. The show-all, hide-all, color and
 * remove-all handlers each scan the settings' measurement list for entries in that category and
 * change them. They pass each change to AlvoZoNET under the measurement category properties name,
 * then refresh the grid, request a render and set Dirty, and mark the preview and map for update
 * when those exist. The combo handler stores the last active category and enables rename and
 * remove only for a real, non-default category.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSelectedCategoryIndexChanged(object sender, EventArgs e)
        {
            var comboEdit = (RepositoryItemComboBox)_barComboCategories.Edit;
            // A null EditValue means nothing is selected, so both category buttons end up
            // disabled.
            var isActive = _barComboCategories.EditValue != null;
            if (isActive)
            {
                var strCategory = _barComboCategories.EditValue.ToString();
                // The default category entry counts as inactive, so it can't be removed or renamed
                // and is never stored as LastActiveCategory.
                isActive = (strCategory != Resources.strCategoryDefault);
                if (isActive)
                {
                    var settings = (MeasurementSettings)_settings;

                    // Stores the position of the selected value within the combo items, not the
                    // category text.
                    settings.LastActiveCategory = comboEdit.Items.IndexOf(_barComboCategories.EditValue);
                    
                    Dirty = true;
                }
            }
            _barBtnRemoveCategories.Enabled = isActive;
            _barBtnRenameCategories.Enabled = isActive;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCategoryShowAllBtnClick(object sender, ItemClickEventArgs e)
        {
            // Tag carries the category the menu was opened for; every menu handler reads its
            // target category from here.
            var category = (string)_barLblCategory.Tag;
            var settings = (MeasurementSettings)_settings;
            foreach (var measurement in settings.MeasurementList)
            {
                if (measurement.Category == category)
                {
                    measurement.Visible = true;
                    // GetMeasurementIndex supplies the id AlvoZoNET uses for this measurement;
                    // when it returns false only the local Visible flag changes.
                    if (GetMeasurementIndex(measurement, out int id))
                        AlvoZoNET.SetMeasurementVisible(id, settings.MeasurementCategoryProperties.Name, 1);
                }
            }

            // The grid is refreshed first and a render requested afterwards, so both the table and
            // the view show the new visibility flags.
            UpdateMeasurementsGrid();
            AlvoZoNET.RequestRender();

            Dirty = true;

            if (_prvMeasurements != null)
                _prvMeasurements.MarkDirty();

            if (_formMap != null)
                _formMap.UpdateMap();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCategoryHideAllBtnClick(object sender, ItemClickEventArgs e)
        {
            var category = (string)_barLblCategory.Tag;
            var settings = (MeasurementSettings)_settings;
            foreach (var measurement in settings.MeasurementList)
            {
                if (measurement.Category == category)
                {
                    measurement.Visible = false;
                    // Mirrors the show-all handler but passes 0 to hide each matching measurement.
                    if (GetMeasurementIndex(measurement, out int id))
                        AlvoZoNET.SetMeasurementVisible(id, settings.MeasurementCategoryProperties.Name, 0);
                }
            }

            UpdateMeasurementsGrid();
            AlvoZoNET.RequestRender();

            Dirty = true;

            if (_prvMeasurements != null)
                _prvMeasurements.MarkDirty();

            if (_formMap != null)
                _formMap.UpdateMap();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCategoryRemoveAllBtnClick(object sender, ItemClickEventArgs e)
        {
            // Nothing is removed unless the user answers Yes.
            var answer = TemplateMessageBox.ShowDialog(this, Resources.strDeleteAllObjects, Resources.strDeleteAllObjectsQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
            if (answer == DialogResult.Yes)
            {
                var category = (string)_barLblCategory.Tag;
                var settings = (MeasurementSettings)_settings;
                var listIndices = new List<int>();
                // Indices are collected first because the list can't be changed while a foreach is
                // running over it.
                foreach (var measurement in settings.MeasurementList)
                {
                    if (measurement.Category == category)
                    {
                        // Inserting at the front leaves the indices in descending order, e.g.
                        // matches at 1, 3 and 4 give [4, 3, 1], so each RemoveAt leaves the lower
                        // indices still pointing at the right entries.
                        listIndices.Insert(0, settings.MeasurementList.IndexOf(measurement));
                    }
                }

                foreach (var idx in listIndices)
                {
                    settings.MeasurementList.RemoveAt(idx);
                    // Passes the same position used for the settings list, so the AlvoZoNET list
                    // is taken to be in the same order.
                    AlvoZoNET.RemoveMeasurement(idx, settings.MeasurementCategoryProperties.Name);
                }

                UpdateMeasurementsGrid();
                AlvoZoNET.RequestRender();

                Dirty = true;

                if (_prvMeasurements != null)
                    _prvMeasurements.MarkDirty();

                if (_formMap != null)
                    _formMap.UpdateMap();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCategoryMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Copies the category name from Tag into the label so the menu shows which category it
            // acts on.
            _barLblCategory.Caption = (string)_barLblCategory.Tag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCategoryColorValueChanged(object sender, EventArgs e)
        {
            try
            {
                var category = (string)_barLblCategory.Tag;
                // The cast throws if EditValue isn't a Color, for example when it is null; the
                // catch below logs it and shows an error.
                var color = (Color)_barColorCategory.EditValue;
                var settings = (MeasurementSettings)_settings;
                foreach (var measurement in settings.MeasurementList)
                {
                    if (measurement.Category == category)
                    {
                        // All four channels, alpha included, are copied into the measurement so
                        // the stored color matches the one sent to AlvoZoNET.
                        measurement.ColorRed = color.R;
                        measurement.ColorGreen = color.G;
                        measurement.ColorBlue = color.B;
                        measurement.ColorAlpha = color.A;

                        if (GetMeasurementIndex(measurement, out int id))
                            AlvoZoNET.SetMeasurementColor(id, settings.MeasurementCategoryProperties.Name, color.R, color.G, color.B, color.A);
                    }
                }

                UpdateMeasurementsGrid();
                AlvoZoNET.RequestRender();

                Dirty = true;

                if (_prvMeasurements != null)
                    _prvMeasurements.MarkDirty();

                if (_formMap != null)
                    _formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                // Measurements recolored before a failure keep their new color; the error is
                // logged and then shown to the user.
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is only disposed on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
