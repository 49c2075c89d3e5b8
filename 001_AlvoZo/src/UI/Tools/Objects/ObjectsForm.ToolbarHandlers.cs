/*
 * Handles the toolbar and button actions of the objects tool, keeping three views of the same
 * objects in step: the ObjectWrapper list in ObjectSettings, the native scene reached through
 * AlvoZoNET, and the _gvObjects grid. Most handlers change the wrappers, send the matching native
 * calls, then refresh the grid, request a render, set Dirty and refresh _prvObjects and _formMap.
 * Native objects are found either through GetObjectIndex or by their position in ObjectList, so
 * the two must stay in the same order. CreateObject either places an object at once or starts a
 * measurement that finishes it later. The category menu handlers act on the category name held in
 * _barLblCategory.Tag.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DotSpatial.Projections;
using log4net;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.ObjectSettings;
using SharpMap.Utilities.SpatialOperationHelper;
using Shared.Core;
using Shared.Geo;
using Shared.License;
using Shared.UI.Forms;
using SlimMath;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        #region Designer

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components can be null when the designer added no components, so it is only disposed
            // when present; the base class is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateObject(int iObjectType, AlvoZoProject.ObjectInsertMode insertMode, string strCategory, Color objectColor, float fDimX, float fDimY, float fDimZ, string strSource, float fInsertOffset)
        {
            // _settings is stored as the base settings type and cast here, so it must hold an
            // ObjectSettings whenever this tool runs.
            ObjectSettings objectSettings = (ObjectSettings)_settings;

            switch (insertMode)
            {
                case AlvoZoProject.ObjectInsertMode.InFrontOfCamera:
                    // A negative index from the native side means creation failed; the whole
                    // branch is then skipped, and only the preview and map refresh at the end of
                    // the method run.
                    int iObjectIndex = AlvoZoNET.CreateObject(iObjectType, strCategory);
                    if (iObjectIndex >= 0)
                    {
                        Vector3d vPos = new Vector3d(AlvoZoNET.GetCameraPositionX(0), AlvoZoNET.GetCameraPositionY(0), AlvoZoNET.GetCameraPositionZ(0));
                        Vector3d vDir = new Vector3d(AlvoZoNET.GetCameraDirectionX(0), AlvoZoNET.GetCameraDirectionY(0), AlvoZoNET.GetCameraDirectionZ(0));
                        // Places the object 5 units along the camera direction, for example camera
                        // at (10, 20, 2) looking along (1, 0, 0) gives (15, 20, 2).
                        vPos = vPos + (5 * vDir);
                        ObjectWrapper item = new ObjectWrapper
                        {
                            Visible = true,
                            Category = _barComboCategories.EditValue.ToString(),
                            Type = iObjectType,
                            ColorRed = objectColor.R,
                            ColorGreen = objectColor.G,
                            ColorBlue = objectColor.B,
                            ColorAlpha = objectColor.A,
                            PositionX = vPos.X,
                            PositionY = vPos.Y,
                            PositionZ = vPos.Z
                        };

                        // For types with fixed dimensions the sizes passed in are ignored and the
                        // native object's own sizes are copied into the wrapper, so the
                        // SetObjectDimensions call below writes back the same values.
                        if (HasFixedDimensions(item.Type))
                        {
                            item.DimensionX = AlvoZoNET.GetObjectDimensionX(iObjectIndex, strCategory);
                            item.DimensionY = AlvoZoNET.GetObjectDimensionY(iObjectIndex, strCategory);
                            item.DimensionZ = AlvoZoNET.GetObjectDimensionZ(iObjectIndex, strCategory);
                        }
                        else
                        {
                            item.DimensionX = fDimX;
                            item.DimensionY = fDimY;
                            item.DimensionZ = fDimZ;
                        }

                        // Orientation is not chosen here; the wrapper copies whatever the native
                        // object was created with.
                        item.OrientationYaw = AlvoZoNET.GetObjectOrientationYaw(iObjectIndex, strCategory);
                        item.OrientationPitch = AlvoZoNET.GetObjectOrientationPitch(iObjectIndex, strCategory);
                        item.OrientationRoll = AlvoZoNET.GetObjectOrientationRoll(iObjectIndex, strCategory);

                        AlvoZoNET.SetObjectPosition(iObjectIndex, strCategory, vPos.X, vPos.Y, vPos.Z);
                        AlvoZoNET.SetObjectDimensions(iObjectIndex, strCategory, item.DimensionX, item.DimensionY, item.DimensionZ);
                        AlvoZoNET.SetObjectColor(iObjectIndex, strCategory, item.ColorRed, item.ColorGreen, item.ColorBlue, item.ColorAlpha);

                        if (!String.IsNullOrEmpty(strSource))
                        {
                            // Only the file name is kept, so the texture is later resolved without
                            // the folder it was picked from.
                            item.Texture = Path.GetFileName(strSource);
                        }

                        if (objectSettings.NewObjectCaptionInputRequest)
                        {
                            Forms.NewObjectForm formNewObject = new Forms.NewObjectForm(Resources.icoObjects, objectSettings.Captions);
                            // The dialog is modal; its Caption is copied whatever way the dialog
                            // was closed.
                            formNewObject.ShowDialog(this);
                            item.Caption = formNewObject.Caption;
                            AlvoZoNET.SetObjectCaption(iObjectIndex, strCategory, item.Caption);
                            AlvoZoNET.RequestRender();
                        }
                        else
                        {
                            // The caption the native side assigned is read into a 512-character
                            // buffer; longer captions would not fit in it.
                            StringBuilder strBuilder = new StringBuilder(512);
                            AlvoZoNET.GetObjectCaption(iObjectIndex, strCategory, strBuilder);
                            item.Caption = strBuilder.ToString();
                        }

                        // The wrapper is appended last, so its position in ObjectList is expected
                        // to match the index the native side just returned.
                        objectSettings.ObjectList.Add(item);
                        ObjectCreated.Fire(item, iObjectIndex, strCategory);

                        AlvoZoNET.RequestRender();
                        UpdateCategories();
                        UpdateObjectsGrid();
                        // The new wrapper is the last list entry, so its grid row is looked up
                        // from Count - 1; this can differ from the visible row when the grid is
                        // sorted or grouped.
                        int iRow = _gvObjects.GetRowHandle(objectSettings.ObjectList.Count - 1);
                        int iParentRow = _gvObjects.GetParentRowHandle(iRow);
                        // The code treats Int32.MinValue as no parent group; otherwise the group
                        // is expanded first so the new row can be shown and focused.
                        if (iParentRow != Int32.MinValue)
                        {
                            _gvObjects.ExpandGroupRow(iParentRow);
                        }
                        _gvObjects.MakeRowVisible(iRow);
                        _gvObjects.FocusedRowHandle = iRow;
                        // Dirty is set only when an object was really created in this mode.
                        Dirty = true;
                    }
                    break;
                case AlvoZoProject.ObjectInsertMode.AlongLine:
                    // The line, point and offset modes do not create an object yet. They lock the
                    // grid and both bars, keep the pending wrapper in _nextObjectWrapper, and
                    // start an interactive measurement, so the object is finished once that
                    // measurement ends. Position, orientation and caption are left unset until
                    // then.
                    _bActive = true;
                    // These locks stay in place until the pending object is finished after the
                    // measurement, so nothing can change the list in between.
                    _gridObjects.Enabled = false;
                    EnableBar(_barObjects, false);
                    EnableBar(_barCategories, false);
                    _nextObjectWrapper = new ObjectWrapper
                    {
                        Visible = true,
                        Category = _barComboCategories.EditValue.ToString(),
                        Type = iObjectType,
                        ColorRed = objectColor.R,
                        ColorGreen = objectColor.G,
                        ColorBlue = objectColor.B,
                        ColorAlpha = objectColor.A,
                        DimensionX = fDimX,
                        DimensionY = fDimY,
                        DimensionZ = fDimZ
                    };

                    if (!String.IsNullOrEmpty(strSource))
                    {
                        _nextObjectWrapper.Texture = Path.GetFileName(strSource);
                    }

                    // The first argument selects the measurement kind: 0 (two points) along a line
                    // here, 3 at a point and 9 at a point with offset, which alone passes the offset.
                    AlvoZoNET.StartMeasurement((int)AlvoZoNET.XMeasurementMode.xMeasurementLine, objectSettings.MeasurementCategoryProperties.Name, 0.0f);
                    break;
                case AlvoZoProject.ObjectInsertMode.AtPoint:
                    _bActive = true;
                    _gridObjects.Enabled = false;
                    EnableBar(_barObjects, false);
                    EnableBar(_barCategories, false);
                    _nextObjectWrapper = new ObjectWrapper
                    {
                        Visible = true,
                        Category = _barComboCategories.EditValue.ToString(),
                        Type = iObjectType,
                        ColorRed = objectColor.R,
                        ColorGreen = objectColor.G,
                        ColorBlue = objectColor.B,
                        ColorAlpha = objectColor.A,
                        DimensionX = fDimX,
                        DimensionY = fDimY,
                        DimensionZ = fDimZ
                    };

                    if (!String.IsNullOrEmpty(strSource))
                    {
                        _nextObjectWrapper.Texture = Path.GetFileName(strSource);
                    }

                    // Same as the line mode, but the measurement records a single point.
                    AlvoZoNET.StartMeasurement((int)AlvoZoNET.XMeasurementMode.xMeasurementPoint, objectSettings.MeasurementCategoryProperties.Name, 0.0f);
                    break;
                case AlvoZoProject.ObjectInsertMode.AtPointWithOffset:
                    _bActive = true;
                    _gridObjects.Enabled = false;
                    EnableBar(_barObjects, false);
                    EnableBar(_barCategories, false);
                    _nextObjectWrapper = new ObjectWrapper
                    {
                        Visible = true,
                        Category = _barComboCategories.EditValue.ToString(),
                        Type = iObjectType,
                        ColorRed = objectColor.R,
                        ColorGreen = objectColor.G,
                        ColorBlue = objectColor.B,
                        ColorAlpha = objectColor.A,
                        DimensionX = fDimX,
                        DimensionY = fDimY,
                        DimensionZ = fDimZ
                    };

                    if (!String.IsNullOrEmpty(strSource))
                    {
                        _nextObjectWrapper.Texture = Path.GetFileName(strSource);
                    }

                    // This is the only mode that passes fInsertOffset to the measurement; the
                    // others pass 0.
                    AlvoZoNET.StartMeasurement((int)AlvoZoNET.XMeasurementMode.xMeasurementCompass, objectSettings.MeasurementCategoryProperties.Name, fInsertOffset);
                    break;
            }

            // Runs after every branch, also when creation failed or only a measurement was
            // started.
            _prvObjects?.MarkDirty();
            _formMap?.UpdateMap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectsRemoveBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings objectSettings = (ObjectSettings)_settings;

                // Negative handles, such as DevExpress group rows, are ignored, so only a focused
                // data row can be removed.
                int iRow = _gvObjects.FocusedRowHandle;
                if (iRow >= 0)
                {
                    ObjectWrapper objectWrapper = (ObjectWrapper)_gvObjects.GetRow(_gvObjects.FocusedRowHandle);
                    if (objectWrapper != null)
                    {
                        DialogResult? dr = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo, null, null, true, null);
                        // GetObjectIndex is only asked after the user confirms; if it finds no
                        // native index nothing is removed.
                        if (dr == DialogResult.Yes &&
                            GetObjectIndex(objectWrapper, out int objectIndex))
                        {
                            // Native calls use the settings category name, not the wrapper's
                            // Category; a result of 0 or less leaves the wrapper in the list and
                            // the grid unchanged.
                            if (AlvoZoNET.RemoveObject(objectIndex, objectSettings.ObjectCategoryProperties.Name) > 0)
                            {
                                // Removal from the list follows the native removal, keeping list
                                // positions and native indices in step.
                                objectSettings.ObjectList.Remove(objectWrapper);
                                UpdateObjectsGrid();
                                AlvoZoNET.RequestRender();
                                Dirty = true;
                                _prvObjects?.MarkDirty();
                                _formMap?.UpdateMap();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error is logged with its stack and shown to the user; nothing is rolled
                // back.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportExcelBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A failed license check ends the handler silently here; passing true lets the check
            // itself interact with the user.
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            // Unlike the shape export, no try/catch is used here, so errors from DoExcelExport
            // reach the caller.
            DoExcelExport();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportDxfBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            DoDxfExport();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportShapeBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                return;
            }

            try
            {
                // The clicked item picks the output: true exports points, false polygons; any
                // other item does nothing.
                if (e.Item == _barBtnExportShapePoints3d)
                {
                    DoShapeExport(true);
                }
                else if (e.Item == _barBtnExportShapePolygons3d)
                {
                    DoShapeExport(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTerrainLevelBtnClick(object sender, EventArgs e)
        {
            try
            {
                // _bUpdating stays true while the wrapper and the height spinner are changed and
                // is cleared in finally, so it is reset even after an error.
                _bUpdating = true;

                ObjectSettings objectSettings = (ObjectSettings)_settings;

                int iRow = _gvObjects.FocusedRowHandle;
                if (iRow >= 0)
                {
                    ObjectWrapper objectWrapper = (ObjectWrapper)_gvObjects.GetRow(iRow);
                    if (objectWrapper != null &&
                        GetObjectIndex(objectWrapper, out int iObjectIndex))
                    {
                        // The last argument 1 puts the object on the terrain; the native side then
                        // computes the height, which is read back so the wrapper and spinner show
                        // the real Z.
                        AlvoZoNET.SetObjectOnTerrain(iObjectIndex, objectSettings.ObjectCategoryProperties.Name, 1);
                        objectWrapper.PositionZ = AlvoZoNET.GetObjectPositionZ(iObjectIndex, objectSettings.ObjectCategoryProperties.Name);
                        // Convert.ToDecimal throws for NaN or out-of-range values, and
                        // NumericUpDown.Value throws outside its Minimum and Maximum; both end in
                        // the catch below after Z was already stored in the wrapper.
                        _udHeightPos.Value = Convert.ToDecimal(objectWrapper.PositionZ);
                        Dirty = true;
                        AlvoZoNET.RequestRender();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStreetLevelBtnClick(object sender, EventArgs e)
        {
            try
            {
                _bUpdating = true;

                ObjectSettings objectSettings = (ObjectSettings)_settings;

                int iRow = _gvObjects.FocusedRowHandle;
                if (iRow >= 0)
                {
                    ObjectWrapper objectWrapper = (ObjectWrapper)_gvObjects.GetRow(iRow);
                    if (objectWrapper != null &&
                        GetObjectIndex(objectWrapper, out int iObjectIndex))
                    {
                        // Same flow as the terrain button, with 0 as the on-terrain flag; the
                        // resulting Z is again taken from the native object.
                        AlvoZoNET.SetObjectOnTerrain(iObjectIndex, objectSettings.ObjectCategoryProperties.Name, 0);
                        objectWrapper.PositionZ = AlvoZoNET.GetObjectPositionZ(iObjectIndex, objectSettings.ObjectCategoryProperties.Name);
                        _udHeightPos.Value = Convert.ToDecimal(objectWrapper.PositionZ);
                        Dirty = true;
                        AlvoZoNET.RequestRender();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectedCategoryIndexChanged(object sender, EventArgs e)
        {
            RepositoryItemComboBox combo = (RepositoryItemComboBox)_barComboCategories.Edit;
            // The remove and rename buttons are enabled only for a real selection that is not the
            // default category.
            bool bEnable = _barComboCategories.EditValue != null;
            if (bEnable)
            {
                string category = _barComboCategories.EditValue.ToString();
                bEnable = category != Resources.strCategoryDefault;
                if (bEnable)
                {
                    ObjectSettings objectSettings = (ObjectSettings)_settings;
                    // Stores the position of the selection among the combo items; IndexOf gives -1
                    // when the value is not one of them.
                    objectSettings.LastActiveCategory = combo.Items.IndexOf(_barComboCategories.EditValue);
                    Dirty = true;
                }
            }
            _barBtnCategoriesRemove.Enabled = bEnable;
            _barBtnCategoriesRename.Enabled = bEnable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectsShowAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings objectSettings = (ObjectSettings)_settings;

                try
                {
                    // The running position in ObjectList is passed as the native index, so this
                    // relies on the list and native objects having the same order.
                    int index = 0;
                    foreach (ObjectWrapper objectWrapper in objectSettings.ObjectList)
                    {
                        objectWrapper.Visible = true;
                        AlvoZoNET.SetObjectVisible(index, objectSettings.ObjectCategoryProperties.Name, 1);
                        index++;
                    }
                }
                catch (Exception ex)
                {
                    // An error inside the loop is logged and breaks into an attached debugger,
                    // then the refresh below still runs, so objects already made visible show up.
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }

                AlvoZoNET.RequestRender();
                UpdateObjectsGrid();
                _prvObjects?.MarkDirty();
                _formMap?.UpdateMap();
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectsHideAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings objectSettings = (ObjectSettings)_settings;

                try
                {
                    int index = 0;
                    foreach (ObjectWrapper objectWrapper in objectSettings.ObjectList)
                    {
                        objectWrapper.Visible = false;
                        AlvoZoNET.SetObjectVisible(index, objectSettings.ObjectCategoryProperties.Name, 0);
                        index++;
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }

                AlvoZoNET.RequestRender();
                UpdateObjectsGrid();
                _prvObjects?.MarkDirty();
                _formMap?.UpdateMap();
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectsFindBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The button toggles the grid's find panel between shown and hidden.
            if (_gvObjects.IsFindPanelVisible)
            {
                _gvObjects.HideFindPanel();
            }
            else
            {
                _gvObjects.ShowFindPanel();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryShowAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The category comes from the label's Tag, which must hold the name of the category
            // the menu was opened for.
            string strCategory = (string)_barLblCategory.Tag;
            ObjectSettings objectSettings = (ObjectSettings)_settings;
            foreach (ObjectWrapper objectWrapper in objectSettings.ObjectList)
            {
                // Matching is plain string equality, so the name must match exactly, including
                // case.
                if (objectWrapper.Category == strCategory)
                {
                    objectWrapper.Visible = true;
                    // Wrappers without a native index still get Visible set, so the grid can show
                    // them as visible even though no native call was made.
                    if (GetObjectIndex(objectWrapper, out int iObjectIndex))
                    {
                        AlvoZoNET.SetObjectVisible(iObjectIndex, objectSettings.ObjectCategoryProperties.Name, 1);
                    }
                }
            }
            UpdateObjectsGrid();
            AlvoZoNET.RequestRender();
            Dirty = true;
            _prvObjects?.MarkDirty();
            _formMap?.UpdateMap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryHideAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string strCategory = (string)_barLblCategory.Tag;
            ObjectSettings objectSettings = (ObjectSettings)_settings;
            foreach (ObjectWrapper objectWrapper in objectSettings.ObjectList)
            {
                if (objectWrapper.Category == strCategory)
                {
                    objectWrapper.Visible = false;
                    if (GetObjectIndex(objectWrapper, out int iObjectIndex))
                    {
                        AlvoZoNET.SetObjectVisible(iObjectIndex, objectSettings.ObjectCategoryProperties.Name, 0);
                    }
                }
            }
            UpdateObjectsGrid();
            AlvoZoNET.RequestRender();
            Dirty = true;
            _prvObjects?.MarkDirty();
            _formMap?.UpdateMap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryMenuBeforePopup(object sender, CancelEventArgs e)
        {
            // Copies the stored category name into the label each time the menu opens, so the menu
            // header shows the category it acts on.
            _barLblCategory.Caption = (string)_barLblCategory.Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryColorValueChanged(object sender, EventArgs e)
        {
            string strCategory = (string)_barLblCategory.Tag;
            // The edit value is cast straight to Color, so it must hold a Color when this event
            // fires.
            Color objectColor = (Color)_barColorCategory.EditValue;
            ObjectSettings objectSettings = (ObjectSettings)_settings;

            foreach (ObjectWrapper objectWrapper in objectSettings.ObjectList)
            {
                // 3D model objects in the category keep their colours; every other type gets the
                // new RGBA values in both the wrapper and the native object.
                if (objectWrapper.Category == strCategory &&
                    objectWrapper.Type != ObjectWrapper.ObjectType3dModel)
                {
                    objectWrapper.ColorRed = objectColor.R;
                    objectWrapper.ColorGreen = objectColor.G;
                    objectWrapper.ColorBlue = objectColor.B;
                    objectWrapper.ColorAlpha = objectColor.A;
                    if (GetObjectIndex(objectWrapper, out int iObjectIndex))
                    {
                        AlvoZoNET.SetObjectColor(iObjectIndex, objectSettings.ObjectCategoryProperties.Name, objectColor.R, objectColor.G, objectColor.B, objectColor.A);
                    }
                }
            }
            UpdateObjectsGrid();
            AlvoZoNET.RequestRender();
            Dirty = true;
            _prvObjects?.MarkDirty();
            _formMap?.UpdateMap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryRemoveAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult? dr = TemplateMessageBox.ShowDialog(this, Resources.strDeleteAllObjects, Resources.strDeleteAllObjectsQuestion, SystemIcons.Question, MessageBoxButtons.YesNo, null, null, true, null);
            if (dr == DialogResult.Yes)
            {
                string strCategory = (string)_barLblCategory.Tag;
                ObjectSettings objectSettings = (ObjectSettings)_settings;

                // Indices are inserted at the front, so the list ends in descending order;
                // removing from the highest index down keeps the lower indices valid, for example
                // matches at 1, 3, 4 are removed as 4, 3, 1.
                List<int> lstIndices = new List<int>();
                foreach (ObjectWrapper objectWrapper in objectSettings.ObjectList)
                {
                    if (objectWrapper.Category == strCategory)
                    {
                        lstIndices.Insert(0, objectSettings.ObjectList.IndexOf(objectWrapper));
                    }
                }
                foreach (int objectIndex in lstIndices)
                {
                    // List and native removal use the same index in each step; the native result
                    // is not checked, and there is no try/catch here.
                    objectSettings.ObjectList.RemoveAt(objectIndex);
                    AlvoZoNET.RemoveObject(objectIndex, objectSettings.ObjectCategoryProperties.Name);
                }
                UpdateObjectsGrid();
                AlvoZoNET.RequestRender();
                Dirty = true;
                _prvObjects?.MarkDirty();
                _formMap?.UpdateMap();
            }
        }
    }
}
