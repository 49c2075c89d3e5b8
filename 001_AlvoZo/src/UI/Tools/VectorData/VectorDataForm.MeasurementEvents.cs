/*
 * Reacts to measurement events from the AlvoZoNET engine for the vector data tool and turns
 * finished measurements into feature edits in the layer databases held in _dicDbConnections.
 * OnMeasurementStarted locks the grid and the layer and feature bars and shows a notification.
 * OnMeasurementStopped unlocks them, reads the measured points, and then does one of four things:
 * it splits the feature in _featureEditing, fills a field in the grid's edit form, replaces the
 * geometry of the feature being edited, or inserts a new feature into the layer chosen in the
 * features combo. Changes to stored features are pushed onto _stackUndo and then refreshed in the
 * engine and the grid. The flags _bActive and _bEditing and the fields _featureEditing and
 * _fieldEditing must be set before a measurement ends, because the stop handler reads them and
 * then always clears them. Two further handlers show a feature's context menu and drop layers that
 * the engine failed to create.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using AlvoZo.NET;
using AlvoZo.Utils;
using static AlvoZo.Utils.SqliteDataBindingHelper;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Core.MatrixMath.GeneralMatrix;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using SlimMath;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using DevExpress.XtraBars.Ribbon;
using Microsoft.Data.Sqlite;
using NetTopologySuite.CoordinateSystems;
using DevExpress.XtraEditors.DXErrorProvider;
using SharpMap.Rendering;
using DevExpress.LookAndFeel;
using NetTopologySuite.IO;
using System.Web;
using AlvoZo.UI.Tools.Map;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataForm : TemplateToolControl
    {
        // The fields stand in VectorDataForm.cs.

        #region Others

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMeasurementStopped(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            // Engine events may arrive on a worker thread, so the call is queued onto the UI
            // thread with the same arguments and this invocation returns at once; everything below
            // runs on the control's own thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnMeasurementStopped(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp)));
                return;
            }

            // Read once here so the finally block can remove this tool's measurement category even
            // when the body throws.
            var settings = (VectorDataSettings)_settings;
            
            try
            {
                // Undoes the locking done in OnMeasurementStarted, but leaves the controls locked
                // while the edit form is open. This runs before the category check, so the
                // controls come back for measurements of any category.
                if (!_gvData.IsEditFormVisible)
                {
                    _gridData.Enabled = true;

                    EnableBar(_barLayers, true);
                    EnableBar(_barFeatures, true);
                }

                // Measurements from other tools, or any measurement while this tool is inactive,
                // stop here. The finally block still runs on this return, so the category is
                // removed and the editing state is cleared in this case too.
                if (!_bActive || strCategory != settings.MeasurementCategoryProperties.Name)
                    return;

                // Removes the notification bar that OnMeasurementStarted handed to the control.
                CalleToControl.NotificationBar = null;

                // The layer picked in the features combo. New features are inserted into it, and
                // its measurement category name is used to read the measured points.
                var layer = (LayerWrapper)_barComboFeaturesLayer.EditValue;

                // The value stored with the geometry. It stays 0 for type codes the switch below
                // does not list.
                double dValue = 0;

                // A negative index means the measurement ended without a result, so only the edit
                // form is unlocked (see the else branch near the end).
                if (iIndex >= 0)
                {
                    // Picks which measured quantity becomes dValue. For example, type 14 takes
                    // fArea, type 13 takes fHeightDifference, and type 6 explicitly stores 0.
                    switch (iType)
                    {
                        case 5:
                        case 11:
                        case 12:
                            dValue = fDistance;
                            break;

                        case 2:
                        case 14:
                        case 15:
                            dValue = fArea;
                            break;

                        case 13:
                            dValue = fHeightDifference;
                            break;

                        case 6:
                            dValue = 0;
                            break;
                    }

                    // Copies the measured points, with height, into NTS coordinates. The point
                    // count is asked from the engine again on each pass of the loop.
                    var lc = new List<Coordinate>();

                    for (int i = 0; i < AlvoZoNET.GetMeasurementPointCount(iIndex, layer.MeasurementCategoryProperties.Name); i++)
                    {
                        double dX = AlvoZoNET.GetMeasurementPointX(iIndex, layer.MeasurementCategoryProperties.Name, i);
                        double dY = AlvoZoNET.GetMeasurementPointY(iIndex, layer.MeasurementCategoryProperties.Name, i);
                        double dZ = AlvoZoNET.GetMeasurementPointZ(iIndex, layer.MeasurementCategoryProperties.Name, i);

                        lc.Add(new CoordinateZ(dX, dY, dZ));
                    }

                    // Split mode: a target feature is set while no field or geometry edit is
                    // running.
                    if (!_bEditing && _featureEditing != null)
                    {
                        bool bSplit = false;

                        // Resolved before the split so the engine can be told afterwards which
                        // layer's features changed.
                        int iFeatureLayerIndex = GetFeatureLayerIndex(_featureEditing.Layer);

                        // Without an open connection for the feature's layer, nothing is split and
                        // no message is shown.
                        if (_dicDbConnections.ContainsKey(_featureEditing.Layer))
                        {
                            var lIds = new List<string>();

                            // Stretches the segment between the first two measured points by 0.15
                            // at each end along its direction. For example, (0,0,0) and (1,0,0)
                            // give the offset (0.15,0,0) and the new ends (-0.15,0,0) and
                            // (1.15,0,0).
                            var dtoMin = new Vector3d(lc[1].X, lc[1].Y, lc[1].Z);
                            var dtoMax = new Vector3d(lc[0].X, lc[0].Y, lc[0].Z);

                            var dtoVec = dtoMin - dtoMax;
                            dtoVec.Normalize();
                            dtoVec *= 0.15;

                            dtoMin += dtoVec;
                            dtoMax -= dtoVec;

                            // Only the two stretched points are kept as the cut line; any further
                            // measured points are dropped.
                            lc.Clear();

                            lc.Add(new CoordinateZ(dtoMax.X, dtoMax.Y, dtoMax.Z));
                            lc.Add(new CoordinateZ(dtoMin.X, dtoMin.Y, dtoMin.Z));

                            var mvMin = new LineString(lc.ToArray());

                            // The stored geometry of the feature being split. It also serves as
                            // the backup restored by undo.
                            var geometry = VectorLayerTools.FetchGeometry(_dicDbConnections[_featureEditing.Layer], _featureEditing, out _);

                            // Split errors are logged and shown here, but the refresh calls below
                            // still run. bSplit stays false in that case, so the split-failed
                            // warning appears as well.
                            try
                            {
                                // Only lines and polygons are split. Any other geometry type
                                // leaves bSplit false and ends in the failure warning.
                                switch (geometry.OgcGeometryType)
                                {
                                    case OgcGeometryType.LineString:
                                        // SplitLine yields one piece when the cut line misses the
                                        // line, so a real split needs at least two pieces.
                                        var lSplittedLines = VectorLayerTools.SplitLine(geometry, mvMin);

                                        if (lSplittedLines.Count > 1)
                                        {
                                            var lUndo = new List<FeatureWrapper>();
                                            // Backs up the original geometry and attributes. This
                                            // backup forms the undo entry's second list, so an
                                            // undo can restore the unsplit feature.
                                            var origUndoWrapper = new FeatureWrapper(_featureEditing, _featureEditing.Id);
                                            var attributes = VectorLayerTools.FetchAttributes(_dicDbConnections[_featureEditing.Layer], origUndoWrapper);
                                            origUndoWrapper.Backup = new NetTopologySuite.Features.Feature(geometry, attributes);
                                            for (int i = 0; i < lSplittedLines.Count; i++)
                                            {
                                                // The first piece overwrites the original row and
                                                // keeps its id. Each later piece goes into a row
                                                // created by CopyFeature under the new id it
                                                // returns. The piece's length is stored as its
                                                // value.
                                                if (i == 0)
                                                {
                                                    var undoWrapper = new FeatureWrapper(_featureEditing, _featureEditing.Id);
                                                    lUndo.Add(undoWrapper);

                                                    VectorLayerTools.UpdateGeometry(_dicDbConnections[_featureEditing.Layer], _featureEditing,
                                                        lSplittedLines[i], lSplittedLines[i].Length, false);

                                                    lIds.Add(_featureEditing.Id);
                                                }
                                                else
                                                {
                                                    long lId = VectorLayerTools.CopyFeature(_dicDbConnections[_featureEditing.Layer], _featureEditing);
                                                    var wrap = new FeatureWrapper(_featureEditing, lId.ToString());

                                                    lUndo.Add(wrap);

                                                    VectorLayerTools.UpdateGeometry(_dicDbConnections[_featureEditing.Layer], wrap,
                                                        lSplittedLines[i], lSplittedLines[i].Length, false);

                                                    lIds.Add(wrap.Id);
                                                }
                                            }

                                            // A single undo entry covers every piece plus the
                                            // original backup, so one undo reverses the whole
                                            // split.
                                            _stackUndo.Push(new FeatureUndoWrapper(lUndo, new List<FeatureWrapper>() { origUndoWrapper }));

                                            bSplit = true;
                                        }

                                        break;

                                    case OgcGeometryType.Polygon:
                                        // Same flow as the line case, except that each piece's
                                        // area is stored as its value.
                                        var lSplitted = VectorLayerTools.SplitPolygon(geometry, mvMin);

                                        if (lSplitted.Count > 1)
                                        {
                                            var lUndo = new List<FeatureWrapper>();
                                            var origUndoWrapper = new FeatureWrapper(_featureEditing, _featureEditing.Id);
                                            var attributes = VectorLayerTools.FetchAttributes(_dicDbConnections[_featureEditing.Layer], origUndoWrapper);
                                            origUndoWrapper.Backup = new NetTopologySuite.Features.Feature(geometry, attributes);
                                            for (int i = 0; i < lSplitted.Count; i++)
                                            {
                                                if (i == 0)
                                                {
                                                    var undoWrapper = new FeatureWrapper(_featureEditing, _featureEditing.Id);
                                                    lUndo.Add(undoWrapper);

                                                    VectorLayerTools.UpdateGeometry(_dicDbConnections[_featureEditing.Layer], _featureEditing,
                                                        lSplitted[i], lSplitted[i].Area, false);

                                                    lIds.Add(_featureEditing.Id);
                                                }
                                                else
                                                {
                                                    long lId = VectorLayerTools.CopyFeature(_dicDbConnections[_featureEditing.Layer], _featureEditing);
                                                    var wrap = new FeatureWrapper(_featureEditing, lId.ToString());

                                                    lUndo.Add(wrap);

                                                    VectorLayerTools.UpdateGeometry(_dicDbConnections[_featureEditing.Layer], wrap,
                                                        lSplitted[i], lSplitted[i].Area, false);

                                                    lIds.Add(wrap.Id);
                                                }
                                            }

                                            _stackUndo.Push(new FeatureUndoWrapper(lUndo, new List<FeatureWrapper>() { origUndoWrapper }));

                                            bSplit = true;
                                        }

                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
                            }

                            // Tells the engine which feature ids changed. The list is empty when
                            // nothing was split.
                            AlvoZoNET.UpdateFeatures(iFeatureLayerIndex, CategoryName, lIds.ToArray());

                            UpdateDataGrid();

                            if (!bSplit)
                            {
                                TemplateMessageBox.ShowDialog(this, Properties.Resources.strFailed, Properties.Resources.strVectorDataSplitFailed, SystemIcons.Warning);
                            }
                        }
                    }
                    else if (_bEditing)
                    {
                        // Field mode: the measurement fills the edit form's editor for
                        // _fieldEditing instead of changing geometry.
                        if (_gvData.IsEditFormVisible && _fieldEditing != null)
                        {
                            if (_gvData.EditFormBindableControls != null)
                            {
                                // The editor is looked up by the field's name among the edit
                                // form's bound controls and is treated as a ButtonEdit.
                                var edit = (ButtonEdit)_gvData.EditFormBindableControls[_fieldEditing.Name];

                                // Maps the type code to the value written into the field. For
                                // example, type 1 writes fHeightDifference and type 2 writes
                                // fArea. Type 6 writes nothing.
                                switch (iType)
                                {
                                    case 0:
                                    case 8:
                                        {
                                            // For types 0 and 8 on an orientation field, the first
                                            // point is aimed either at the second measured point
                                            // (radian fields with at least two points) or at
                                            // camera 0's position. Height is ignored, and the
                                            // result comes from GetOrientationInDegree.
                                            if (lc.Count > 0)
                                            {
                                                if (_fieldEditing.Type == FieldWrapper.FieldType.OrientationDegree || _fieldEditing.Type == FieldWrapper.FieldType.OrientationRadian)
                                                {
                                                    var point = new Vector3d(lc[0].X, lc[0].Y, 0);
                                                    Vector3d vdtoOrientation;

                                                    if (_fieldEditing.Type == FieldWrapper.FieldType.OrientationRadian && lc.Count >= 2)
                                                        vdtoOrientation = new Vector3d(lc[1].X, lc[1].Y, 0);
                                                    else
                                                        vdtoOrientation = new Vector3d(AlvoZoNET.GetCameraPositionX(0),
                                                            AlvoZoNET.GetCameraPositionY(0), 0);

                                                    edit.EditValue = GetOrientationInDegree(point, vdtoOrientation);

                                                    // Leaves the switch, so the orientation result is
                                                    // not overwritten by the distance below. Fields that
                                                    // are not orientation fields fall out of this block
                                                    // and get fDistance.
                                                    break;
                                                }
                                            }
                                        }

                                        edit.EditValue = fDistance;
                                        break;

                                    case 11:
                                        edit.EditValue = fDistance;
                                        break;

                                    case 1:
                                        edit.EditValue = fHeightDifference;
                                        break;

                                    case 4:
                                        edit.EditValue = fDistance;
                                        break;

                                    case 2:
                                    case 14:
                                        edit.EditValue = fArea;
                                        break;

                                    case 5:
                                        edit.EditValue = fDistance;
                                        break;

                                    case 13:
                                        edit.EditValue = fHeightDifference;
                                        break;

                                    case 6:
                                        break;
                                }
                            }

                            // Unlocks the edit form that OnMeasurementStarted disabled.
                            _gvData.EditForm.Enabled = true;
                        }
                        else if (_featureEditing != null)
                        {
                            // Geometry mode: the measured shape replaces the stored geometry of
                            // _featureEditing.
                            int iFeatureLayerIndex = GetFeatureLayerIndex(_featureEditing.Layer);

                            if (_dicDbConnections.ContainsKey(_featureEditing.Layer))
                            {
                                // Used as a null check and as the fallback. For type codes not
                                // listed below, the fetched geometry is written back unchanged.
                                IGeometry geom = VectorLayerTools.FetchGeometry(_dicDbConnections[_featureEditing.Layer], _featureEditing, out int _);

                                if (geom != null)
                                {
                                    switch (iType)
                                    {
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 12:

                                            // Point types keep only the first measured coordinate.
                                            geom = new NetTopologySuite.Geometries.Point(lc[0]);

                                            break;

                                        case 5:
                                            // The stored value is recomputed from the new line's
                                            // length rather than taken from fDistance.
                                            geom = new LineString(lc.ToArray());
                                            dValue = geom.Length;

                                            break;

                                        case 2:
                                        case 14:
                                        case 15:
                                            // Appends the first point again to close the ring. For
                                            // example, three measured points become four
                                            // coordinates with first equal to last, as a
                                            // LinearRing needs.
                                            lc.Add(lc[0]);
                                            geom = new Polygon(new LinearRing(lc.ToArray()));

                                            dValue = geom.Area;

                                            break;

                                        // Builds a line from the measured point to a second point,
                                        // offset from it by a Y unit vector rotated by the
                                        // measurement's yaw and then pitch. Degrees are turned
                                        // into radians, so a yaw of 90 becomes π/2.
                                        case 6:
                                            float fYaw = AlvoZoNET.GetMeasurementYaw(iIndex, strCategory);
                                            float fPitch = AlvoZoNET.GetMeasurementPitch(iIndex, strCategory);

                                            var mx = GeneralMatrix.CreateYaw_Z((fYaw / 180.0) * Math.PI);
                                            mx = mx.Multiply(GeneralMatrix.CreatePitch_X((fPitch / 180.0) * Math.PI));

                                            var v1 = new GeoVector3(0d, 1d, 0d);
                                            v1.Transform(mx);
                                            GeoVector3.Normalize(v1);

                                            var v = new GeoVector3(lc[0].X, lc[0].Y, lc[0].Z);

                                            v = (GeoVector3)GeoVector3.Add(v, v1);

                                            var c = new CoordinateZ(Convert.ToDouble(v.X), Convert.ToDouble(v.Y), Convert.ToDouble(v.Z));

                                            lc.Add(c);

                                            geom = new LineString(lc.ToArray());

                                            break;
                                    }

                                    // Tags the geometry with the model's SRID before it is stored.
                                    geom.SRID = AlvoZoNET.GetModelSrid();

                                    // Snapshots the old geometry and attributes into the wrapper's
                                    // Backup before overwriting. Both undo lists hold the same
                                    // wrapper.
                                    var geomOld = VectorLayerTools.FetchGeometry(_dicDbConnections[_featureEditing.Layer], _featureEditing, out int _);
                                    var attributes = VectorLayerTools.FetchAttributes(_dicDbConnections[_featureEditing.Layer], _featureEditing);
                                    _featureEditing.Backup = new NetTopologySuite.Features.Feature(geomOld, attributes);
                                    _stackUndo.Push(new FeatureUndoWrapper(new List<FeatureWrapper>() { _featureEditing }, new List<FeatureWrapper>() { _featureEditing }));
                                    VectorLayerTools.UpdateGeometry(_dicDbConnections[_featureEditing.Layer], _featureEditing, geom, dValue, true);

                                    AlvoZoNET.UpdateFeatures(iFeatureLayerIndex, CategoryName, new[] { _featureEditing.Id });

                                    // The focused row's object is reloaded from storage and the
                                    // row repainted, so the grid shows the new values. Nothing is
                                    // refreshed when no row is focused.
                                    if (_gvData.FocusedRowHandle >= 0)
                                    {
                                        var bpc = (BasePersistentClass)_gvData.GetRow(_gvData.FocusedRowHandle);

                                        bpc.Reload();

                                        _gvData.RefreshRow(_gvData.FocusedRowHandle);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Insert mode: no edit is running, so the measurement becomes a new
                        // feature in the combo's layer.
                        IGeometry geom = null;

                        // Picks the geometry by type code. Type 9 uses the second measured point.
                        // Type codes not listed leave geom null, and nothing is inserted.
                        switch (iType)
                        {
                            case 8:
                            case 10:
                            case 12:
                                geom = new NetTopologySuite.Geometries.Point(lc[0]);
                                break;

                            case 9:
                                geom = new NetTopologySuite.Geometries.Point(lc[1]);
                                break;

                            case 5:
                                geom = new LineString(lc.ToArray());
                                break;

                            case 2:
                            case 14:
                            case 15:
                                lc.Add(lc[0]);
                                geom = new Polygon(new LinearRing(lc.ToArray()));
                                break;

                            case 6:
                                // Type 6 builds a line from the measured point toward camera 0's
                                // position. The direction's Z is zeroed so the second point keeps
                                // the first point's height offset only horizontally.
                                double dPX1 = AlvoZoNET.GetCameraPositionX(0);
                                double dPY1 = AlvoZoNET.GetCameraPositionY(0);
                                double dPZ1 = AlvoZoNET.GetCameraPositionZ(0);

                                var v = new GeoVector3(lc[0].X, lc[0].Y, lc[0].Z);
                                var vCam = new GeoVector3(dPX1, dPY1, dPZ1);

                                var v1 = (GeoVector3)GeoVector3.Sub(vCam, v);
                                v1.Z = 0;

                                GeoVector3.Normalize(v1);

                                vCam = (GeoVector3)GeoVector3.Add(v, v1);
                                var c = new CoordinateZ(Convert.ToDouble(vCam.X), Convert.ToDouble(vCam.Y), Convert.ToDouble(vCam.Z));

                                lc.Add(c);

                                geom = new LineString(lc.ToArray());
                                break;
                        }

                        if (geom != null)
                        {
                            geom.SRID = AlvoZoNET.GetModelSrid();

                            if (_dicDbConnections.ContainsKey(layer))
                            {
                                // When type 8 is used with automatic feature detection, nothing is
                                // inserted and only the feature selection is cleared.
                                if (iType == 8 && _bAutoFeatureDetection)
                                {
                                    BeginInvoke(new MethodInvoker(() => AlvoZoNET.ClearFeatureSelection(1)));
                                }
                                else
                                {
                                    // InsertGeometry returns the new row id. Values of 0 or below
                                    // are treated as a failed insert and skip the follow-up steps.
                                    long lRes = VectorLayerTools.InsertGeometry(_dicDbConnections[layer], layer, geom, iType, dValue, true);

                                    if (lRes > 0)
                                    {
                                        // Add undo action for vector data form
                                        var undoWrapper = new FeatureWrapper(layer, lRes.ToString());
                                        // The second list is null because a newly inserted feature
                                        // has no earlier state to restore.
                                        _stackUndo.Push(new FeatureUndoWrapper(new List<FeatureWrapper>() { undoWrapper }, null));

                                        // Update Attributes if preserve option is activated
                                        var attributes = new AttributesTable();
                                        // Copies the last chosen option of each list field set to
                                        // preserve its selection onto the new feature. Empty
                                        // options are skipped.
                                        foreach (FieldWrapper field in layer.FieldList)
                                        {
                                            if (field.Type == FieldWrapper.FieldType.List && field.PreserveLastSelection && !String.IsNullOrEmpty(field.LastSelectedOption))
                                            {
                                                attributes.Add(field.Name, field.LastSelectedOption);
                                            }
                                        }
                                        // The attribute update is skipped when no field carries a
                                        // preserved value.
                                        if (attributes.Count > 0)
                                        {
                                            VectorLayerTools.UpdateAttributes(_dicDbConnections[layer], undoWrapper, attributes, lRes);
                                        }

                                        int iFeatureLayerIndex = GetFeatureLayerIndex(layer);

                                        AlvoZoNET.UpdateFeatures(iFeatureLayerIndex, CategoryName, new[] { lRes.ToString() });

                                        UpdateDataGrid();

                                        // Clears the selection again after the events queued on
                                        // the UI thread have run, in addition to the immediate
                                        // clear below.
                                        BeginInvoke(new MethodInvoker(() => AlvoZoNET.ClearFeatureSelection(1)));
                                    }
                                }

                                // Runs whenever the layer has a connection, including when the
                                // insert failed or was skipped.
                                AlvoZoNET.ClearFeatureSelection(1);
                            }
                        }
                    }
                }
                else
                {
                    // Only a field edit needs unlocking here, because no geometry was produced.
                    if (_gvData.IsEditFormVisible && _fieldEditing != null)
                        _gvData.EditForm.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
            finally
            {
                // The cleanup has its own try, so a failure here is only logged and the state
                // reset below still happens.
                try
                {
                    // Drops this tool's measurement category from the engine after every stop
                    // event, whichever category ended.
                    AlvoZoNET.RemoveMeasurementCategory(settings.MeasurementCategoryProperties.Name);

                    AlvoZoNET.RequestRender();

                    if (_formMap != null)
                    {
                        _formMap.UpdateMap();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }

                // Leaves the tool idle. A later OnMeasurementStarted returns before setting
                // notification text until _bActive is set again.
                _bActive = false;
                _bEditing = false;

                _featureEditing = null;
                _fieldEditing = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMeasurementStarted(int iIndex, string strCategory, int iType)
        {
            // Same UI-thread re-entry as in OnMeasurementStopped.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnMeasurementStarted(iIndex, strCategory, iType)));
                return;
            }

            try
            {
                // For this tool's category, when the point cloud is hidden and a panorama image is
                // current (index not -1), the user is offered to show the point cloud again.
                // Settings listeners are notified only when the user agrees.
                if (strCategory == ((VectorDataSettings)_settings).MeasurementCategoryProperties.Name && AlvoZoNET.IsVisible(AlvoZoNET.CS_CLOUD_VISIBLE) == 0 && -1 != AlvoZoNET.GetCurrentPanoramaImageIndex())
                {
                    if (TemplateMessageBox.ShowDialog(this, Properties.Resources.strPointcloudDeactivated, Properties.Resources.strPointcloudReactivatedQ, SystemIcons.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        AlvoZoNET.SetVisible(AlvoZoNET.CS_CLOUD_VISIBLE, 1);
                        AlvoZoNET.FireSettingsChangedEvent();
                    }
                }

                // Locks the grid and bars for the duration of any measurement, even one from
                // another category or while inactive. OnMeasurementStopped unlocks them.
                _gridData.Enabled = false;

                EnableBar(_barLayers, false);
                EnableBar(_barFeatures, false);

                // Notification text is set only while this tool is active.
                if (!_bActive)
                    return;

                var layer = (LayerWrapper)_barComboFeaturesLayer.EditValue;

                // While editing, the text reflects the open edit form or the value of
                // _iEditingMode (0 to 3). Other mode values leave the text unchanged.
                if (_bEditing)
                {
                    if (_gvData.IsEditFormVisible)
                    {
                        if (_gvData.EditForm != null)
                        {
                            // The edit form stays disabled until OnMeasurementStopped enables it
                            // again.
                            _gvData.EditForm.Enabled = false;
                        }

                        _notificationBar.Text = Properties.Resources.strNotificationMeasuringStarted;
                    }
                    else
                    {
                        switch (_iEditingMode)
                        {
                            case 0:
                                _notificationBar.Text = Properties.Resources.strNotificationMeasurementPositionEditStarted;
                                break;

                            case 2:
                                _notificationBar.Text = Properties.Resources.strNotificationMeasurementSegmentEditStarted;
                                break;

                            case 3:
                                _notificationBar.Text = Properties.Resources.strNotificationVectorSplitEditStarted;
                                break;

                            case 1:
                                _notificationBar.Text = Properties.Resources.strNotificationMeasurementOrientationEditStarted;
                                break;
                        }
                    }
                }
                else
                {
                    // Matches the split condition checked in OnMeasurementStopped: not editing, a
                    // target feature is set, and the mode is 3.
                    if (_featureEditing != null && _iEditingMode == 3)
                    {
                        _notificationBar.Text = Properties.Resources.strNotificationVectorSplitEditStarted;
                    }
                    else
                    {
                        _notificationBar.Text = Properties.Resources.strNotificationMeasuringStarted;
                    }
                }

                // A null combo value throws here, which is caught, logged and shown.
                _notificationBar.LayerTitle = layer.Title;

                // Hands the bar to the control so it is displayed. OnMeasurementStopped sets it
                // back to null.
                CalleToControl.NotificationBar = _notificationBar;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            // Only type 1 requests whose category starts with this tool's CategoryName open the
            // menu.
            if (iType != 1 || !strCategory.StartsWith(CategoryName))
                return;

            // First check if shown once 
            if (!IsHandleCreated)
            {
                // Showing and then immediately hiding the dock panel within one DockManager update
                // gives the control a handle, which the BeginInvoke that re-runs this method
                // requires. That second run then takes the normal path.
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }

                return;
            }

            // Same UI-thread re-entry as the other handlers.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
                return;
            }

            try
            {
                // An unknown layer index yields null, and no menu is shown.
                var layer = GetFeatureLayerByIndex(iLayer);

                if (layer != null)
                {
                    var feature = new FeatureWrapper(layer, strId);
                    // The clicked feature is kept in the label's Tag as the popup menu's current
                    // target.
                    _barLblFeature.Tag = feature;

                    System.Drawing.Point p = Cursor.Position;

                    // Opens the feature menu at the screen position of the mouse cursor.
                    _pmFeature.ShowPopup(p);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeatureLayerCreationFailed(string strLayer, string strCategory, string strSource)
        {
            // Failures reported for other categories are ignored.
            if (strCategory != CategoryName)
                return;

            // Serializes removal with any other code that locks on this form instance.
            lock (this)
            {
                try
                {
                    var oSettings = (VectorDataSettings)_settings;

                    // The layer is found by name and source and removed from the saved settings.
                    // If no match is found, the settings are left as they are.
                    var layerWrapper = GetFeatureLayerByName(strLayer, strSource);

                    if (layerWrapper != null)
                    {
                        oSettings.Layers.Remove(layerWrapper);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                    // Pauses in the debugger only when one is attached. Otherwise the error is
                    // just logged.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
        }

        #endregion
    }
}
