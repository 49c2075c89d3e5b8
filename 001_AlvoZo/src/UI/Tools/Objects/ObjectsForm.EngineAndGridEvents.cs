/*
 * Handles callbacks from the AlvoZoNET engine wrapper and events from the objects grid. The
 * measurement callbacks drive object placement. The start callback locks the grid and bars. A type
 * 3 segment ends the measurement at once. The stop callback builds an engine object from
 * _nextObjectWrapper, places it from the measured points, appends it to ObjectList and focuses its
 * new grid row. Engine callbacks re-post themselves with BeginInvoke when called off the UI
 * thread, so their bodies run on the UI thread. _bActive gates placement, and _bUpdating stops the
 * selection callback from reacting to grid focus changes this code makes itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.ObjectSettings;
using Shared.Core;
using SlimMath;
using log4net;
using Shared.UI.Forms;
using ObjectWrapper = AlvoZo.XML.Tools.ObjectSettings.ObjectWrapper;

namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        /// <summary>
        /// When called off the UI thread, the handler posts a call to itself with BeginInvoke and
        /// returns. The grid and both bars are disabled before the category and _bActive check, so
        /// any measurement locks the object UI until OnMeasurementStopped re-enables it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementStarted(Int32 iIndex, String strCategory, Int32 iType)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnMeasurementStarted(iIndex, strCategory, iType);
                }));
                return;
            }
            try
            {
                _gridObjects.Enabled = false;
                EnableBar(_barObjects, false);
                EnableBar(_barCategories, false);
                // The notification is shown only when placement is armed and the measurement
                // belongs to this tool's measurement category.
                if (!_bActive || (strCategory != ((ObjectSettings)_settings).MeasurementCategoryProperties.Name)) return;
                // Type 0 gets the line placement text, and types 3 and 9 get the point text. This
                // matches the stop handler, which reads two points for 0, point 0 for 3 and point
                // 1 for 9. Any other type keeps the previous text but still shows the bar.
                switch (iType)
                {
                    case 0:
                        _notificationBar.Text = Resources.strNotificationObjectLinePlacement;
                        break;
                    case 3:
                    case 9:
                        _notificationBar.Text = Resources.strNotificationObjectPointPlacement;
                        break;
                }
                CalleToControl.NotificationBar = _notificationBar;
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
        }

        /// <summary>
        /// The category and _bActive are checked before marshalling, so unrelated segments are
        /// dropped on the calling thread without posting anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementSegmentAdded(Int32 iIndex, String strCategory, Int32 iType, Single fDistance, Single fHeightDifference, Single fArea, Single fTimestamp)
        {
            if (!_bActive || (strCategory != ((ObjectSettings)_settings).MeasurementCategoryProperties.Name)) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnMeasurementSegmentAdded(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp);
                }));
                return;
            }
            try
            {
                // For a type 3 measurement, the first segment ends the measurement through
                // StopMeasurement, so a single point is enough for placement.
                if (iType == 3)
                {
                    AlvoZoNET.StopMeasurement(0);
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
        }
        
        /// <summary>
        /// The UI is re-enabled for every measurement that stops, mirroring the unconditional lock
        /// in OnMeasurementStarted. The object is created only for this tool's category while
        /// _bActive is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementStopped(Int32 iIndex, String strCategory, Int32 iType, Single fDistance, Single fHeightDifference, Single fArea, Single fTimestamp)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnMeasurementStopped(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp);
                }));
                return;
            }
            try
            {
                _gridObjects.Enabled = true;
                EnableBar(_barObjects, true);
                EnableBar(_barCategories, true);
                ObjectSettings s = (ObjectSettings)_settings; if (!_bActive || (strCategory != s.MeasurementCategoryProperties.Name)) return;
                CalleToControl.NotificationBar = null;
                // A negative index returns before _bActive is cleared, so placement stays armed
                // and _nextObjectWrapper stays pending.
                if (iIndex < 0) return;
                // _bActive is cleared before the object is created. If creation then fails,
                // placement is disarmed anyway and _nextObjectWrapper is not cleared.
                _bActive = false;
                Int32 iObjectIndex;
                if (_nextObjectWrapper.Type == ObjectWrapper.ObjectType3dModel)
                {
                    // DataPath and Texture are joined by plain string concatenation, not
                    // Path.Combine, so any separator between them must already be in one of the
                    // two strings. The result is then placed under the project file's directory.
                    iObjectIndex = AlvoZoNET.CreateMeshObject(s.ObjectCategoryProperties.Name, Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath + _nextObjectWrapper.Texture));
                }
                else
                {
                    iObjectIndex = AlvoZoNET.CreateObject(_nextObjectWrapper.Type, s.ObjectCategoryProperties.Name);
                }
                // A negative object index means the engine created nothing. In that case the
                // measurement is not removed and ObjectList is untouched.
                if (iObjectIndex >= 0)
                {
                    Vector3d v3dPosition = Vector3d.Zero;
                    Single fYaw = 0;
                    Single fPitch = 0;
                    switch (iType)
                    {
                        // Line placement takes the direction from point 0 to point 1. For a line
                        // along +X, Atan2(1, -0) is π/2, so the yaw is -π/2 - π/2 = -π. A line
                        // along -Y gives a yaw of -π/2. The pitch is minus the elevation angle, so
                        // a horizontal line gives 0.
                        case 0:
                            Vector3d v3dV0 = new Vector3d(AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, 0), AlvoZoNET.GetMeasurementPointY(iIndex, strCategory, 0), AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, 0));
                            Vector3d v3dV1 = new Vector3d(AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, 1), AlvoZoNET.GetMeasurementPointY(iIndex, strCategory, 1), AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, 1));
                            Vector3d v3dLine = v3dV1 - v3dV0; v3dLine.Normalize();
                            Double fOrientationYaw = -Math.Atan2(v3dLine.X, -v3dLine.Y); fOrientationYaw = (fOrientationYaw - Math.PI * 0.5);
                            Double fOrientationPitch = -Math.Atan2(v3dLine.Z, Math.Sqrt(v3dLine.X * v3dLine.X + v3dLine.Y * v3dLine.Y));
                            Matrix matrix = Matrix.RotationYawPitchRoll(Convert.ToSingle(fOrientationYaw), Convert.ToSingle(fOrientationPitch), 0);
                            // The up axis is rotated by the yaw and pitch, and then its Y and Z
                            // are swapped. This puts it in the same axis order as the measurement
                            // points, where Z is the height used for the pitch.
                            Vector3 v3Up = new Vector3(0.0f, 1.0f, 0.0f); v3Up = Vector3.TransformNormal(v3Up, matrix); v3Up = new Vector3(v3Up.X, v3Up.Z, v3Up.Y);
                            // The line crossed with up gives a sideways axis, perpendicular to
                            // both.
                            Vector3 v3Normal = Vector3.Cross(new Vector3(Convert.ToSingle(v3dLine.X), Convert.ToSingle(v3dLine.Y), Convert.ToSingle(v3dLine.Z)), v3Up);
                            // V0 is offset by half of each dimension along the sideways, line and
                            // up axes. For example, DimensionY 4 moves the position 2 units along
                            // the line from V0. These are the wrapper's dimensions from before the
                            // fixed-dimension sync below.
                            v3dPosition = v3dV0 + new Vector3d(v3Normal.X, v3Normal.Y, v3Normal.Z) * _nextObjectWrapper.DimensionX * 0.5 + v3dLine * _nextObjectWrapper.DimensionY * 0.5 + new Vector3d(v3Up.X, v3Up.Y, v3Up.Z) * _nextObjectWrapper.DimensionZ * 0.5;
                            // 57.29577951308232 is 180/π, so the radians become degrees; a yaw of
                            // -π becomes -180.
                            fYaw = Convert.ToSingle(fOrientationYaw * 57.29577951308232);
                            fPitch = Convert.ToSingle(fOrientationPitch * 57.29577951308232);
                            // Only line placement sets an orientation. Point placements record a
                            // yaw and pitch of 0.
                            AlvoZoNET.SetObjectOrientationYawPitchRoll(iObjectIndex, s.ObjectCategoryProperties.Name, fYaw, fPitch, 0.0f);
                            break;
                        case 3:
                            // Type 3 places the object at the first measured point, and type 9 at
                            // the second.
                            v3dPosition = new Vector3d(AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, 0), AlvoZoNET.GetMeasurementPointY(iIndex, strCategory, 0), AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, 0));
                            break;
                        case 9:
                            v3dPosition = new Vector3d(AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, 1), AlvoZoNET.GetMeasurementPointY(iIndex, strCategory, 1), AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, 1));
                            break;
                    }
                    // The measurement is removed only after every point needed has been read from
                    // it.
                    AlvoZoNET.RemoveMeasurement(iIndex, strCategory);
                    // For fixed-dimension types, the engine's dimensions are copied into the
                    // wrapper. For all other types, the wrapper's dimensions are pushed to the
                    // engine.
                    if (HasFixedDimensions(_nextObjectWrapper.Type))
                    {
                        _nextObjectWrapper.DimensionX = AlvoZoNET.GetObjectDimensionX(iObjectIndex, s.ObjectCategoryProperties.Name);
                        _nextObjectWrapper.DimensionY = AlvoZoNET.GetObjectDimensionY(iObjectIndex, s.ObjectCategoryProperties.Name);
                        _nextObjectWrapper.DimensionZ = AlvoZoNET.GetObjectDimensionZ(iObjectIndex, s.ObjectCategoryProperties.Name);
                    }
                    else
                    {
                        AlvoZoNET.SetObjectDimensions(iObjectIndex, s.ObjectCategoryProperties.Name, _nextObjectWrapper.DimensionX, _nextObjectWrapper.DimensionY, _nextObjectWrapper.DimensionZ);
                    }
                    AlvoZoNET.SetObjectColor(iObjectIndex, s.ObjectCategoryProperties.Name, _nextObjectWrapper.ColorRed, _nextObjectWrapper.ColorGreen, _nextObjectWrapper.ColorBlue, _nextObjectWrapper.ColorAlpha);
                    AlvoZoNET.SetObjectPosition(iObjectIndex, s.ObjectCategoryProperties.Name, v3dPosition.X, v3dPosition.Y, v3dPosition.Z);
                    // A texture is applied only when one is set and the type supports it. Its path
                    // is built the same way as the mesh path.
                    if (!String.IsNullOrEmpty(_nextObjectWrapper.Texture) && HasTextureSupport(_nextObjectWrapper.Type)) AlvoZoNET.SetObjectTexture(iObjectIndex, s.ObjectCategoryProperties.Name, Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath + _nextObjectWrapper.Texture));
                    // The caption dialog is modal, and its Caption is taken whatever way the
                    // dialog was closed. Without the dialog, the engine's own caption is read into
                    // a 512-character buffer.
                    if (s.NewObjectCaptionInputRequest)
                    {
                        NewObjectForm f = new NewObjectForm(Resources.icoObjects, s.Captions);
                        f.ShowDialog(this);
                        _nextObjectWrapper.Caption = f.Caption;
                        AlvoZoNET.SetObjectCaption(iObjectIndex, s.ObjectCategoryProperties.Name, _nextObjectWrapper.Caption);
                        AlvoZoNET.RequestRender();
                    }
                    else
                    {
                        StringBuilder strb = new StringBuilder(512);
                        AlvoZoNET.GetObjectCaption(iObjectIndex, s.ObjectCategoryProperties.Name, strb);
                        _nextObjectWrapper.Caption = strb.ToString();
                    }
                    // The wrapper records the final position and orientation, so ObjectList
                    // matches what the engine was given.
                    _nextObjectWrapper.PositionX = v3dPosition.X;
                    _nextObjectWrapper.PositionY = v3dPosition.Y;
                    _nextObjectWrapper.PositionZ = v3dPosition.Z;
                    _nextObjectWrapper.OrientationYaw = fYaw;
                    _nextObjectWrapper.OrientationPitch = fPitch;
                    // The wrapper is appended before the grid is refreshed, so the new object's
                    // data index is Count - 1, which GetRowHandle maps to its row.
                    s.ObjectList.Add(_nextObjectWrapper);
                    ObjectCreated.Fire(_nextObjectWrapper, iObjectIndex, strCategory);
                    UpdateCategories();
                    UpdateObjectsGrid();
                    Int32 iRowHandle = _gvObjects.GetRowHandle(s.ObjectList.Count - 1);
                    Int32 iGroupRowHandle = _gvObjects.GetParentRowHandle(iRowHandle);
                    // The parent group is expanded first, so that MakeRowVisible can scroll to a
                    // row inside a collapsed group.
                    if (iGroupRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle) _gvObjects.ExpandGroupRow(iGroupRowHandle);
                    _gvObjects.MakeRowVisible(iRowHandle);
                    _gvObjects.FocusedRowHandle = iRowHandle;
                    Dirty = true;
                    // The pending wrapper is consumed, so the next placement needs a new one.
                    _nextObjectWrapper = null;
                    if (_prvObjects != null) _prvObjects.MarkDirty();
                    if (_formMap != null) _formMap.UpdateMap();
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
        }

        /// <summary>
        /// This is the engine callback entry point. It always runs the non-reentrant path, which
        /// updates the map selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectSelected(Int32 iIndex, String strCategory, Int32 bSelected)
        {
            OnObjectSelected(iIndex, strCategory, bSelected, false);
        }
        
        /// <summary>
        /// Categories match by prefix, so any category whose name starts with the object category
        /// name is handled. The map selection is updated on the calling thread before marshalling.
        /// The marshalled re-call passes bReentrant true, so the map is not updated a second time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectSelected(Int32 iIndex, String strCategory, Int32 bSelected, Boolean bReentrant)
        {
            ObjectSettings s = (ObjectSettings)_settings; if (!strCategory.StartsWith(s.ObjectCategoryProperties.Name)) return;
            if ((_formMap != null) && (iIndex >= 0) && (iIndex < s.ObjectList.Count) && !bReentrant)
            {
                // The map selection key is the index, the internal separator and the category.
                // Removal must build exactly the same string.
                if (bSelected > 0) _formMap.AddSelection(iIndex.ToString() + Resources.strInternalSeparator + strCategory, ((ObjectWrapper)s.ObjectList[iIndex]).Geometry);
                else _formMap.RemoveSelection(iIndex.ToString() + Resources.strInternalSeparator + strCategory);
            }
            // While _bUpdating is set, a selection raised by this form's own grid changes is
            // dropped, which stops a focus and selection loop. Without a window handle,
            // BeginInvoke cannot be used, so the event is also dropped.
            if (!IsHandleCreated || _bUpdating) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnObjectSelected(iIndex, strCategory, bSelected, true);
                }));
                return;
            }
            try
            {
                if (iIndex < 0) return;
                // When selected, the row's group is expanded and the row is focused. When
                // deselected, the focus is cleared. In both cases the value editors are refreshed.
                Boolean bUpdateObjectValues = (bSelected > 0);
                Int32 iRowHandle = _gvObjects.GetRowHandle(iIndex);
                if (iRowHandle >= 0)
                {
                    // _bUpdating is released in finally, so an exception in UpdateObjectValues
                    // cannot leave selection handling suppressed.
                    _bUpdating = true;
                    try
                    {
                        if (bUpdateObjectValues)
                        {
                            Int32 iGroupRowHandle = _gvObjects.GetParentRowHandle(iRowHandle);
                            if (iGroupRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle) _gvObjects.ExpandGroupRow(iGroupRowHandle);
                            _gvObjects.FocusedRowHandle = iRowHandle;
                            UpdateObjectValues();
                        }
                        else
                        {
                            _gvObjects.FocusedRowHandle = DevExpress.XtraGrid.GridControl.InvalidRowHandle;
                            UpdateObjectValues();
                        }
                    }
                    finally
                    {
                        _bUpdating = false;
                    }
                }
                else UpdateObjectValues();
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
        }

        /// <summary>
        /// The position is written to the wrapper of the focused grid row. iIndex is used only to
        /// read the engine's current position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectUpdated(Int32 iIndex, String strCategory)
        {
            ObjectSettings s = (ObjectSettings)_settings; if (!strCategory.StartsWith(s.ObjectCategoryProperties.Name)) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnObjectUpdated(iIndex, strCategory);
                }));
                return;
            }
            try
            {
                if (_gvObjects.FocusedRowHandle >= 0)
                {
                    ObjectWrapper ow = (ObjectWrapper)_gvObjects.GetRow(_gvObjects.FocusedRowHandle);
                    if (ow != null)
                    {
                        ow.PositionX = AlvoZoNET.GetObjectPositionX(iIndex, strCategory);
                        ow.PositionY = AlvoZoNET.GetObjectPositionY(iIndex, strCategory);
                        ow.PositionZ = AlvoZoNET.GetObjectPositionZ(iIndex, strCategory);
                        Dirty = true;
                    }
                }
                UpdateObjectValues();
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
        }

        /// <summary>
        /// The UI is re-enabled for any category. Placement mode is switched off only for this
        /// tool's categories. _bUpdating covers the whole body, including the early return, and is
        /// released in finally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectEditStopped(Int32 iIndex, String strCategory)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnObjectEditStopped(iIndex, strCategory);
                }));
                return;
            }
            _bUpdating = true;
            try
            {
                _gridObjects.Enabled = true;
                EnableBar(_barObjects, true);
                EnableBar(_barCategories, true);
                if (!strCategory.StartsWith(((ObjectSettings)_settings).ObjectCategoryProperties.Name)) return;
                _checkPlacementMode.Checked = false;
                CalleToControl.NotificationBar = null;
                if (_prvObjects != null) _prvObjects.MarkDirty();
                if (_formMap != null) _formMap.UpdateMap();
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// This mirrors OnObjectEditStopped: it locks the grid and bars for any category, and shows
        /// manual placement mode only for this tool's categories.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectEditStarted(Int32 iIndex, String strCategory)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnObjectEditStarted(iIndex, strCategory);
                }));
                return;
            }
            try
            {
                _bUpdating = true;
                _gridObjects.Enabled = false;
                EnableBar(_barObjects, false);
                EnableBar(_barCategories, false);
                if (strCategory.StartsWith(((ObjectSettings)_settings).ObjectCategoryProperties.Name))
                {
                    _notificationBar.Text = Resources.strNotificationObjectManualPlacement;
                    CalleToControl.NotificationBar = _notificationBar;
                    _checkPlacementMode.Checked = true;
                }
                _bUpdating = false;
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e);
            }
        }

        /// <summary>
        /// Closing the editor and updating the current row commits the visibility edit at once,
        /// instead of waiting for focus to leave the cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnVisibilityEditValueChanged(Object sender, EventArgs e)
        {
            _gvObjects.CloseEditor();
            _gvObjects.UpdateCurrentRow();
        }

        /// <summary>
        /// Leading whitespace is trimmed from the group text. Then the background and the default
        /// content are painted. Finally the extra button is drawn at the bounds from
        /// GetButtonBounds, the same bounds the row click handler tests. Setting Handled stops the
        /// grid from painting the row again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridCustomDrawGroupRow(Object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo gri = e.Info as GridGroupRowInfo;
            gri.GroupText = gri.GroupText.TrimStart();
            e.Info.Paint.FillRectangle(e.Graphics, e.Appearance.GetBackBrush(e.Cache), e.Bounds);
            e.Painter.DrawObject(e.Info);
            Rectangle rect = GridViewHelper.GetButtonBounds(gri, _btnGroup);
            GridViewHelper.DrawButton(e.Graphics, rect, _btnGroup);
            e.Handled = true;
        }

        /// <summary>
        /// A click inside a group row's button opens the category popup. The group value is stored
        /// in the label's Tag for the popup's commands to read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridRowClick(Object sender, RowClickEventArgs e)
        {
            if (_gvObjects.IsGroupRow(e.RowHandle))
            {
                String strGroup = _gvObjects.GetGroupRowValue(e.RowHandle).ToString();
                GridViewInfo gvi = _gvObjects.GetViewInfo() as GridViewInfo;
                GridGroupRowInfo gri = gvi.RowsInfo.GetInfoByHandle(e.RowHandle) as GridGroupRowInfo;
                Rectangle rect = GridViewHelper.GetButtonBounds(gri, _btnGroup);
                if (rect.Contains(e.Location))
                {
                    _barLblCategory.Tag = strGroup;
                    _pmCategory.ShowPopup(Cursor.Position);
                    e.Handled = true;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridDoubleClick(Object sender, EventArgs e)
        {
            try
            {
                // The hit test uses the current mouse position converted to grid client
                // coordinates, because this event carries no location.
                Point ptClient = _gridObjects.PointToClient(Control.MousePosition);
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gh = _gvObjects.CalcHitInfo(ptClient);
                if (gh.InRow || gh.InRowCell)
                {
                    ObjectWrapper ow = (ObjectWrapper)_gvObjects.GetRow(gh.RowHandle);
                    NavigateToObject(ow);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridRowCellClick(Object sender, RowCellClickEventArgs e)
        {
            try
            {
                // Group rows have negative handles, so only data rows react to clicks.
                if (e.RowHandle >= 0)
                {
                    // A click on the type column, with any mouse button, opens the type popup.
                    if (e.Column == _colType)
                    {
                        _pmType.ShowPopup(Cursor.Position);
                        e.Handled = true;
                    }
                    else if (e.Button == MouseButtons.Left)
                    {
                        if (e.Column == _colVisible)
                        {
                            ObjectWrapper ow = (ObjectWrapper)_gvObjects.GetRow(e.RowHandle);
                            if (ow != null)
                            {
                                ow.Visible = !ow.Visible;
                                _gvObjects.RefreshRow(e.RowHandle);
                                // The engine is updated only when GetObjectIndex resolves the
                                // wrapper to an engine index. The grid state, Dirty and the map
                                // refresh happen either way.
                                if (GetObjectIndex(ow, out Int32 iObjectIndex))
                                {
                                    AlvoZoNET.SetObjectVisible(iObjectIndex, ((ObjectSettings)_settings).ObjectCategoryProperties.Name, ow.Visible ? 1 : 0);
                                    AlvoZoNET.RequestRender();
                                }
                                Dirty = true;
                                if (_formMap != null) _formMap.UpdateMap();
                                e.Handled = true;
                            }
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // A right click anywhere except the type column stores the row's wrapper
                        // in the label's Tag for the object popup, then opens it at the click
                        // point.
                        ObjectWrapper ow = (ObjectWrapper)_gvObjects.GetRow(e.RowHandle);
                        _barLblObject.Tag = ow;
                        _pmObject.ShowPopup(_gridObjects.PointToScreen(e.Location));
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridLayout(Object sender, EventArgs e)
        {
            // This keeps the find button's pressed state in step with the find panel whenever the
            // layout changes.
            _barBtnObjectsFind.Down = _gvObjects.IsFindPanelVisible;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridCustomColumnDisplayText(Object sender, CustomColumnDisplayTextEventArgs e)
        {
            // The type column holds an integer, which is shown as text through
            // GetObjectTypeString.
            if (e.Column == _colType)
            {
                Int32 iValue = Convert.ToInt32(e.Value);
                e.DisplayText = GetObjectTypeString(iValue);
            }
        }
    }
}
