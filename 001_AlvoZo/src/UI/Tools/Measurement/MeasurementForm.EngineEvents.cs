/*
 * Keeps the measurement list in the settings, the grid, the notification bar and the map form in
 * step with measurement events raised by the AlvoZoNET engine and with context-menu requests for
 * features. Every handler first re-queues itself on the UI thread through BeginInvoke with the
 * same arguments, and some first force a window handle by showing the dock panel. The handlers
 * share the flags _bActive, _bEditing, _iEditingMode, _bUpdating and _bFlash, plus
 * _wrapperEditing. A split edit runs in order: a menu click sets these flags and calls the engine,
 * the engine reports start and stop, and OnMeasurementStopped reads the geometry back and clears
 * the flags. Grid rows are found by passing a measurement list index to GetRowHandle.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using BruTile;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GeoAPI.Geometries;
using log4net;
using Microsoft.Extensions.Logging;
using NetTopologySuite.IO;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Geo;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Measurement
{
    /// <summary>Manages measurement user controls.</summary>
    public partial class MeasurementForm : TemplateToolControl
    {
        /// <summary>
        /// Focus the specified feature.
        /// </summary>
        /// <param name="iId">A feature id.</param>
        /// <param name="strContext">A feature context.</param>
        /// <param name="strDataSource">A feature data source.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FocusFeature(int iId, string strContext, string strDataSource)
        {
            // BeginInvoke needs a window handle. Showing the dock panel is relied on to create
            // one, and the queued retry then takes the normal path below.
            if (!IsHandleCreated)
            {
                DockPanel.Show();

                BeginInvoke(new MethodInvoker(delegate { FocusFeature(iId, strContext, strDataSource); }));
                return;
            }

            // Engine events can arrive on another thread, so the call is posted to the UI thread
            // with the same arguments and this invocation ends.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { FocusFeature(iId, strContext, strDataSource); }));
                return;
            }

            try
            {
                // OnMeasurementSelected sets _bUpdating while it moves the grid focus. Returning
                // here keeps this call from changing the focus during that update.
                if (_bUpdating)
                    return;

                // Makes the panel visible and active, so the focused row can actually be seen.
                if (DockPanel.Visibility != DockVisibility.Visible)
                    DockPanel.Visibility = DockVisibility.Visible;

                DockPanel.DockManager.ActivePanel = DockPanel;

                // The feature id is used as an index into the measurement list. With 3
                // measurements, an id of 3 or more is ignored.
                MeasurementSettings settings = (MeasurementSettings)_settings;
                if (settings.MeasurementList.Count > iId)
                {
                    // GetRowHandle maps the list index to a grid row handle, which can differ from
                    // the index when the grid sorts or groups. Negative handles, meaning group
                    // rows or not found, are skipped.
                    int iRow = _gvMeasurements.GetRowHandle(iId);
                    if (iRow >= 0)
                    {
                        _gvMeasurements.FocusedRowHandle = iRow;
                        _gvMeasurements.MakeRowVisible(iRow);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and shown in a dialog, not rethrown, because this can run from
                // a posted delegate with no caller to catch them.
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Request the feature context menu.
        /// </summary>
        /// <param name="iId">A feature id.</param>
        /// <param name="strContext">A feature context.</param>
        /// <param name="strDataSource">A feature data source.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
        {
            // Unlike FocusFeature, the panel is shown and hidden again inside one
            // BeginUpdate/EndUpdate pair. This is meant to get a handle without changing the
            // visible dock layout before the retry opens the menu.
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();

                    BeginInvoke(new MethodInvoker(delegate { RequestFeatureContextMenu(iId, strContext, strDataSource); }));
                }
                catch (Exception exc)
                {
                    // In this start-up path a failure is only logged, with no dialog.
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                }
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { RequestFeatureContextMenu(iId, strContext, strDataSource); }));
                return;
            }

            try
            {
                // A null wrapper means no popup is shown.
                MeasurementSettings.MeasurementWrapper wrapper = GetMeasurementWrapper(iId);
                if (wrapper != null)
                {
                    // The chosen wrapper is kept in the label's Tag. OnSplitItemClick and
                    // OnVisibleItemClick read it back from there, so menu actions apply to the
                    // measurement whose menu was opened.
                    _barLblMeasurement.Tag = wrapper;
                    // The popup opens at the current screen cursor position, not at a position
                    // supplied by the caller.
                    Point ptMouse = Cursor.Position;
                    _pmMeasurement.ShowPopup(ptMouse);
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when an object context menu was requested.</summary>
        /// <param name="iType">An object type constant.</param>
        /// <param name="strId">An object id.</param>
        /// <param name="iLayer">A layer number.</param>
        /// <param name="strCategory">A category name.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            // These filters run before any handle or thread handling, so requests for other object
            // types or other categories return at once. The category test is a prefix match.
            if (iType != (int)ObjectType.OBJECT_TYPE_MEASUREMENT)
                return;
            if (!strCategory.StartsWith(((MeasurementSettings)_settings).MeasurementCategoryProperties.Name))
                return;

            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();

                    BeginInvoke(new MethodInvoker(delegate { OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                }
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
                return;
            }

            try
            {
                // The engine gives the id as a string. A value that is not an integer makes
                // Convert.ToInt32 throw, and the catch below reports that as an error dialog.
                MeasurementSettings.MeasurementWrapper wrapper = GetMeasurementWrapper(Convert.ToInt32(strId));
                if (wrapper != null)
                {
                    _barLblMeasurement.Tag = wrapper;
                    Point ptMouse = Cursor.Position;
                    _pmMeasurement.ShowPopup(ptMouse);
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when a measurement was started.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        /// <param name="iType">The type of the measurement, see ObjectType.OBJECT_TYPE_*</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementStarted(int iIndex, string strCategory, int iType)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnMeasurementStarted(iIndex, strCategory, iType); }));
                return;
            }

            try
            {
                // The point-cloud prompt needs all of the following: an exact category match, a
                // hidden point cloud and a current panorama image (index not -1). Answering Yes
                // turns the point cloud back on and fires the settings-changed event, so other
                // listeners pick up the change.
                if ((strCategory == ((MeasurementSettings)_settings).MeasurementCategoryProperties.Name) &&
                    (AlvoZoNET.IsVisible((int)ObjectType.OBJECT_TYPE_POINTCLOUD) == (int)State.FALSE) &&
                    (AlvoZoNET.GetCurrentPanoramaImageIndex() != -1))
                {
                    DialogResult? lResult = TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strPointcloudDeactivated,
                        Resources.strPointcloudReactivatedQ,
                        SystemIcons.Question, 
                        MessageBoxButtons.YesNo);
                    if (lResult == DialogResult.Yes)
                    {
                        AlvoZoNET.SetVisible((int)ObjectType.OBJECT_TYPE_POINTCLOUD, (int)State.TRUE);
                        AlvoZoNET.FireSettingsChangedEvent();
                    }
                }

                // The bar and grid are locked for any started measurement, whatever its category
                // or _bActive. OnMeasurementStopped unlocks them.
                EnableBar(_barMeasurements, false);
                _gridMeasurements.Enabled = false;

                // _bActive is set when this form began the measurement or edit, as
                // OnSplitItemClick does. Only then does the notification text change.
                if (!_bActive)
                    return;

                if (_bEditing)
                {
                    // The edit mode selects the message. An edit mode not listed here leaves the
                    // current text unchanged.
                    switch (_iEditingMode)
                    {
                        case (int)MeasurementSettings.EditMode.POSITION: _notificationBar.Text = Resources.strNotificationMeasurementPositionEditStarted; break;
                        case (int)MeasurementSettings.EditMode.ORIENTATION: _notificationBar.Text = Resources.strNotificationMeasurementOrientationEditStarted; break;
                        case (int)MeasurementSettings.EditMode.SEGMENT: _notificationBar.Text = Resources.strNotificationMeasurementSegmentEditStarted; break;
                        case (int)MeasurementSettings.EditMode.SPLIT: _notificationBar.Text = Resources.strNotificationMeasurementSplitEditStarted; break;
                    }
                }
                else
                {
                    _notificationBar.Text = Resources.strNotificationMeasuringStarted;
                }
                // Hands the notification bar to CalleToControl for the length of the measurement.
                // OnMeasurementStopped sets this back to null.
                CalleToControl.NotificationBar = _notificationBar;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when a measurement was stopped.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        /// <param name="iType">The type of the measurement, see ObjectType.OBJECT_TYPE_*</param>
        /// <param name="fLength">The length.</param>
        /// <param name="fHeightDifference">The height difference.</param>
        /// <param name="fArea">The area.</param>
        /// <param name="fTimestamp">The timestamp.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementStopped(int iIndex, string strCategory, int iType, float fLength, float fHeightDifference, float fArea, float fTimestamp)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnMeasurementStopped(iIndex, strCategory, iType, fLength, fHeightDifference, fArea, fTimestamp); }));
                return;
            }

            try
            {
                // These steps come before the filters below, so the UI is unlocked even when the
                // stop belongs to another category or this form is not active.
                EnableBar(_barMeasurements, true);
                _gridMeasurements.Enabled = true;
                CalleToControl.NotificationBar = null;

                MeasurementSettings settings = (MeasurementSettings)_settings;
                // Only an exact match on the measurement category name goes on. Prefixed
                // categories, which other handlers accept, stop here.
                if (!_bActive || String.IsNullOrEmpty(strCategory))
                    return;
                if (!strCategory.StartsWith(settings.MeasurementCategoryProperties.Name))
                    return;
                if (!strCategory.Equals(settings.MeasurementCategoryProperties.Name))
                    return;

                // A negative index carries no measurement to store.
                if (iIndex < 0)
                    return;

                // While _bFlash is set, the finished measurement is removed from the engine
                // instead of being stored. The flag is cleared first, so this happens to one
                // measurement only.
                if (_bFlash)
                {
                    _bFlash = false;
                    AlvoZoNET.RemoveMeasurement(iIndex, strCategory);
                    return;
                }

                MeasurementSettings.MeasurementWrapper wrapper;
                bool bNewMeasurement = false;
                // An index inside the list means an existing measurement was edited, and its
                // wrapper is updated in place. Otherwise a new wrapper is built and appended at
                // the end. For example, with 2 stored measurements, index 2 creates a new one.
                if (iIndex < settings.MeasurementList.Count)
                    wrapper = settings.MeasurementList[iIndex];
                else
                {
                    bNewMeasurement = true;
                    wrapper = new MeasurementSettings.MeasurementWrapper();

                    // The caption is either asked from the user, then written back to the engine
                    // and re-rendered so the label shows, or read from the engine into a
                    // 512-character buffer.
                    if (settings.NewObjectCaptionInputRequest)
                    {
                        NewObjectForm captionForm = new NewObjectForm(Resources.icoTapeMeasure, settings.Captions);
                        captionForm.ShowDialog(this);
                        wrapper.Caption = captionForm.Caption;
                        AlvoZoNET.SetMeasurementCaption(iIndex, strCategory, wrapper.Caption);
                        AlvoZoNET.RequestRender();
                    }
                    else
                    {
                        StringBuilder sbName = new StringBuilder(512);
                        AlvoZoNET.GetMeasurementCaption(iIndex, strCategory, sbName);
                        wrapper.Caption = sbName.ToString();
                    }
                }

                // These fields are refreshed for new and edited measurements alike, so the stored
                // copy matches the engine after every stop.
                wrapper.Visible = true;
                wrapper.Type = iType;
                // During an edit the category of the wrapper being edited is kept. Otherwise the
                // combo box's current value is used. _wrapperEditing is cleared so a later stop
                // cannot reuse it.
                if (_wrapperEditing != null)
                {
                    wrapper.Category = _wrapperEditing.Category;
                    _wrapperEditing = null;
                }
                else
                    wrapper.Category = _barComboCategories.EditValue.ToString();
                // Each colour channel is read from the engine with a separate call.
                wrapper.ColorRed = AlvoZoNET.GetMeasurementColorRed(iIndex, strCategory);
                wrapper.ColorGreen = AlvoZoNET.GetMeasurementColorGreen(iIndex, strCategory);
                wrapper.ColorBlue = AlvoZoNET.GetMeasurementColorBlue(iIndex, strCategory);
                wrapper.ColorAlpha = AlvoZoNET.GetMeasurementColorAlpha(iIndex, strCategory);

                // Points are stored flat as "x y z x y z..." in invariant culture, so reading them
                // back does not depend on the locale. For example, two points give
                // "1.5 2 0.3 4 5.25 0.3". No points gives an empty string.
                wrapper.Points = String.Empty;
                int iCount = AlvoZoNET.GetMeasurementPointCount(iIndex, strCategory);
                for (int i = 0; i < iCount; i++)
                {
                    // A separator goes only between triples, so the string never starts with " ".
                    if (!String.IsNullOrEmpty(wrapper.Points))
                        wrapper.Points += " ";
                    wrapper.Points += AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, i).ToString(CultureInfo.InvariantCulture) + " " + AlvoZoNET.GetMeasurementPointY(iIndex, strCategory, i).ToString(CultureInfo.InvariantCulture) + " " + AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, i).ToString(CultureInfo.InvariantCulture);
                }

                // The engine's pitch and yaw for the measurement are stored on the wrapper.
                wrapper.Pitch = AlvoZoNET.GetMeasurementPitch(iIndex, strCategory);
                wrapper.Yaw = AlvoZoNET.GetMeasurementYaw(iIndex, strCategory);
                
                // The new wrapper is appended only after all its fields are set, so the last entry
                // is complete once it is in the list.
                if (bNewMeasurement)
                    settings.MeasurementList.Add(wrapper);

                // After a split, a count in the engine that differs from the list means a second
                // piece now sits at iIndex + 1. It is read back like the first and inserted right
                // after the original. Example: with 3 stored measurements, splitting index 1 gives
                // 4 in the engine, and the new piece goes to index 2 while the old entry 2 moves
                // to 3.
                if (_bEditing)
                {
                    switch (_iEditingMode)
                    {
                        case (int)MeasurementSettings.EditMode.SPLIT:
                        {
                            if (AlvoZoNET.GetMeasurementCount(strCategory) != settings.MeasurementList.Count)
                            {
                                wrapper = new MeasurementSettings.MeasurementWrapper();
                                ++iIndex;

                                wrapper.Visible = true;
                                wrapper.Type = iType;
                                // The second piece takes the combo box's category, because
                                // _wrapperEditing was already cleared above.
                                wrapper.Category = _barComboCategories.EditValue.ToString();
                                wrapper.ColorRed = AlvoZoNET.GetMeasurementColorRed(iIndex, strCategory);
                                wrapper.ColorGreen = AlvoZoNET.GetMeasurementColorGreen(iIndex, strCategory);
                                wrapper.ColorBlue = AlvoZoNET.GetMeasurementColorBlue(iIndex, strCategory);
                                wrapper.ColorAlpha = AlvoZoNET.GetMeasurementColorAlpha(iIndex, strCategory);
                                StringBuilder sbName = new StringBuilder(512);
                                AlvoZoNET.GetMeasurementCaption(iIndex, strCategory, sbName);
                                wrapper.Caption = sbName.ToString();

                                wrapper.Points = String.Empty;
                                iCount = AlvoZoNET.GetMeasurementPointCount(iIndex, strCategory);
                                for (int i = 0; i < iCount; i++)
                                {
                                    if (!String.IsNullOrEmpty(wrapper.Points))
                                        wrapper.Points += " ";
                                    wrapper.Points += AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, i).ToString(CultureInfo.InvariantCulture) + " " + AlvoZoNET.GetMeasurementPointY(iIndex, strCategory, i).ToString(CultureInfo.InvariantCulture) + " " + AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, i).ToString(CultureInfo.InvariantCulture);
                                }

                                wrapper.Pitch = AlvoZoNET.GetMeasurementPitch(iIndex, strCategory);
                                wrapper.Yaw = AlvoZoNET.GetMeasurementYaw(iIndex, strCategory);

                                settings.MeasurementList.Insert(iIndex, wrapper);
                            }
                            break;
                        }
                    }
                }

                // wrapper and iIndex now refer to the second split piece when one was inserted, so
                // the created event reports that piece. Otherwise it reports the stopped
                // measurement.
                CoreTools.Fire(measurementCreatedHandler, wrapper, iIndex, strCategory);

                // The grid is rebuilt before row handles are looked up, so the handles match the
                // updated list.
                UpdateMeasurementsGrid();
                if (bNewMeasurement)
                {
                    // A new measurement is last in the list, so its row comes from Count - 1. Its
                    // group is expanded first so the row can be scrolled into view and focused.
                    int iRowHandle = _gvMeasurements.GetRowHandle(settings.MeasurementList.Count - 1);
                    int iParentRowHandle = _gvMeasurements.GetParentRowHandle(iRowHandle);
                    if (iParentRowHandle != GridControl.InvalidRowHandle)
                        _gvMeasurements.ExpandGroupRow(iParentRowHandle);
                    _gvMeasurements.MakeRowVisible(iRowHandle);
                    _gvMeasurements.FocusedRowHandle = iRowHandle;
                }
                // Dirty flags unsaved changes. Clearing _bActive and _bEditing makes the later
                // handlers ignore further engine events until this form starts a new measurement
                // or edit.
                Dirty = true;

                _bActive = false;
                _bEditing = false;

                // The preview and the map, where present, are refreshed to show the stored
                // geometry.
                if (_prvMeasurements != null)
                    _prvMeasurements.MarkDirty();
                if (_formMap != null)
                    _formMap.UpdateMap();
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when a measurement was selected/unselected.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        /// <param name="bSelected">Selection state.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected)
        {
            // The overload used for engine events passes bReentrant as false. Only the re-posted
            // call passes true.
            OnMeasurementSelected(iIndex, strCategory, bSelected, false);
        }

        /// <summary>Called when a measurement was (un)selected.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        /// <param name="bSelected">The selection state.</param>
        /// <param name="bReentrant">Iff true, the method is re-entered.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected, bool bReentrant)
        {
            // The prefix check runs on the calling thread, before any marshalling.
            MeasurementSettings settings = (MeasurementSettings)_settings;
            if (!strCategory.StartsWith(settings.MeasurementCategoryProperties.Name))
                return;

            // The map selection is updated on the calling thread, even when no handle exists yet.
            // Its key is the index and category joined by "|", so index 4 in category C gives
            // "4|C". The re-posted call skips this step, so the map is not updated twice.
            if (_formMap != null)
            {
                if ((iIndex >= 0) && (iIndex < settings.MeasurementList.Count) && !bReentrant)
                {
                    if (bSelected > (int)State.FALSE)
                        _formMap.AddSelection(iIndex + "|" + strCategory, settings.MeasurementList[iIndex].Geometry);
                    else
                        _formMap.RemoveSelection(iIndex + "|" + strCategory);
                }
            }

            // Unlike the other handlers, no handle means no retry. The selection is then dropped
            // for the grid.
            if (!IsHandleCreated || _bUpdating)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnMeasurementSelected(iIndex, strCategory, bSelected, true); }));
                return;
            }

            try
            {
                if ((iIndex < 0) || (iIndex >= settings.MeasurementList.Count))
                    return;

                // Any value above State.FALSE counts as selected.
                bool bState = bSelected > (int)State.FALSE;
                int iRow = _gvMeasurements.GetRowHandle(iIndex);
                if (iRow >= 0)
                {
                    // _bUpdating makes FocusFeature return early while focus moves here. The
                    // finally block resets it even when an update throws.
                    _bUpdating = true;
                    try
                    {
                        // Selecting expands the row's group, focuses the row and shows its values.
                        // Deselecting clears the focus and the value display.
                        if (bState)
                        {
                            int iParentRow = _gvMeasurements.GetParentRowHandle(iRow);
                            if (iParentRow != GridControl.InvalidRowHandle)
                                _gvMeasurements.ExpandGroupRow(iParentRow);
                            _gvMeasurements.FocusedRowHandle = iRow;

                            UpdateMeasurementValues(settings.MeasurementList[iIndex]);
                        }
                        else
                        {
                            _gvMeasurements.FocusedRowHandle = GridControl.InvalidRowHandle;
                            UpdateMeasurementValues(null);
                        }
                    }
                    finally
                    {
                        _bUpdating = false;
                    }
                }
                else
                    UpdateMeasurementValues(null);
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when a measurement was updated.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        /// <param name="iType">The type of the measurement.</param>
        /// <param name="fDistance">The distance.</param>
        /// <param name="fHeightDifference">The height difference.</param>
        /// <param name="fArea">The area.</param>
        /// <param name="fTimestamp">The timestamp.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementUpdated(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            // The filter runs before marshalling, so events for other categories, or when no
            // measurement of this form is active, are not posted at all.
            if (!_bActive || !strCategory.StartsWith(((MeasurementSettings)_settings).MeasurementCategoryProperties.Name))
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnMeasurementUpdated(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp); }));
                return;
            }

            try
            {
                MeasurementSettings settings = (MeasurementSettings)_settings;
                // The values shown come from the stored wrapper for that index. Indices beyond the
                // list are ignored.
                if (iIndex < settings.MeasurementList.Count)
                    UpdateMeasurementValues(settings.MeasurementList[iIndex]);
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when dragging a measurement was stopped.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementDraggingStopped(int iIndex, string strCategory)
        {
            // Same filter as OnMeasurementUpdated: only active measurements of this category are
            // handled.
            if (!_bActive || !strCategory.StartsWith(((MeasurementSettings)_settings).MeasurementCategoryProperties.Name))
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnMeasurementDraggingStopped(iIndex, strCategory); }));
                return;
            }

            try
            {
                // When a drag ends, the edit-mode message replaces the drag message set by
                // OnMeasurementDraggingStarted. Other modes leave the text as it is.
                switch (_iEditingMode)
                {
                    case (int)MeasurementSettings.EditMode.POSITION: _notificationBar.Text = Resources.strNotificationMeasurementPositionEditStarted; break;
                    case (int)MeasurementSettings.EditMode.ORIENTATION: _notificationBar.Text = Resources.strNotificationMeasurementOrientationEditStarted; break;
                }

                MeasurementSettings settings = (MeasurementSettings)_settings;
                if (iIndex < settings.MeasurementList.Count)
                    UpdateMeasurementValues(settings.MeasurementList[iIndex]);
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when dragging a measurement was started.</summary>
        /// <param name="iIndex">An index.</param>
        /// <param name="strCategory">A category name.</param>
        /// <param name="iMode">Either 0 for position dragging or 1 for orientation dragging.</param>
        /// <param name="iOrientationMode">The orientation mode.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMeasurementDraggingStarted(int iIndex, string strCategory, int iMode, int iOrientationMode)
        {
            // Same filter as the other dragging and update handlers.
            if (!_bActive || !strCategory.StartsWith(((MeasurementSettings)_settings).MeasurementCategoryProperties.Name))
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnMeasurementDraggingStarted(iIndex, strCategory, iMode, iOrientationMode); }));
                return;
            }

            try
            {
                // The drag mode sets the message. Values other than position or orientation leave
                // the text as it is.
                switch (iMode)
                {
                    case (int)MeasurementSettings.DraggingMode.POSITION: _notificationBar.Text = Resources.strNotificationMeasurementPositionDragStarted; break;
                    case (int)MeasurementSettings.DraggingMode.ORIENTATION: _notificationBar.Text = Resources.strNotificationMeasurementOrientationDragStarted; break;
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Called when the split entry of the context menu was clicked.</summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSplitItemClick(object sender, ItemClickEventArgs e)
        {
            // The wrapper comes from the Tag set when the context menu opened, and its list index
            // is looked up before the engine is called.
            _wrapperEditing = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
            int iIndex;
            if (GetMeasurementIndex(_wrapperEditing, out iIndex))
            {
                MeasurementSettings settings = (MeasurementSettings)_settings;
                // The flags are set before EditMeasurement, so they are in place whenever
                // OnMeasurementStarted and OnMeasurementStopped run for this edit.
                _bActive = true;
                _bEditing = true;
                _iEditingMode = (int)MeasurementSettings.EditMode.SPLIT;

                try
                {
                    AlvoZoNET.EditMeasurement(iIndex, settings.MeasurementCategoryProperties.Name, (int)MeasurementSettings.EditMode.SPLIT);
                }
                catch (Exception exc)
                {
                    // If the engine call fails, the edit state is reset so later engine events are
                    // not treated as part of a split.
                    _bActive = false;
                    _bEditing = false;
                    _wrapperEditing = null;

                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
                }
            }
        }

        /// <summary>Called when the visibility entry of the context menu was clicked.</summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnVisibleItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The wrapper is the one stored in the Tag when the context menu opened.
                MeasurementSettings.MeasurementWrapper wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                int iIndex;
                if (GetMeasurementIndex(wrapper, out iIndex))
                {
                    MeasurementSettings settings = (MeasurementSettings)_settings;

                    // Toggles the stored flag and sends it to the engine as a State value. The
                    // steps that follow re-render, mark the settings dirty and refresh the map and
                    // grid, so all views agree.
                    wrapper.Visible = !wrapper.Visible;

                    AlvoZoNET.SetMeasurementVisible(iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Visible ? (int)State.TRUE : (int)State.FALSE);
                    AlvoZoNET.RequestRender();
                    Dirty = true;

                    if (_formMap != null)
                        _formMap.UpdateMap();

                    UpdateMeasurementsGrid();
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>Gets a position coordinate.</summary>
        /// <param name="coord">The 2D geographic coordinate in the focal plane of the panorama image.</param>
        /// <param name="bRelativeToTerrain">The relative to terrain flag.</param>
        /// <returns>The 3D geographic position coordinate,.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Coordinate GetPosition(Coordinate coord, bool bRelativeToTerrain)
        {
            // Relative to terrain, Z is replaced by the engine's terrain level at X and Y, with
            // the coordinate's own Z (or 0) passed along. Without Z and not relative, Z becomes 0,
            // so (10, 20) gives (10, 20, 0). Any other case returns the same instance unchanged.
            if (bRelativeToTerrain || !coord.HasZ())
            {
                double dTerrainLevel = 0.0;
                if (bRelativeToTerrain)
                    dTerrainLevel = AlvoZoNET.GetTerrainLevelAtPosition(coord.X, coord.Y, coord.HasZ() ? coord.Z : 0.0);
                return new CoordinateZ(coord.X, coord.Y, dTerrainLevel);
            }
            else
                return coord;
        }
    }
}
