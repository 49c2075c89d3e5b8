/*
 * Handles the commands of the context menu shown for one measurement in the measurement tool.
 * Every handler reads the measurement wrapper stored in the Tag of _barLblMeasurement and turns it
 * into a native index with GetMeasurementIndex. It then works through AlvoZoNET calls keyed by
 * that index and by the category name held in MeasurementSettings. OnMeasurementMenuBeforePopup
 * runs on each popup: it sets the caption, enables buttons by measurement type and license, and
 * rebuilds the move submenu, whose items route to OnMoveMenuBtnClick. The edit handlers share
 * _wrapperEditing, _bActive, _bEditing and _iEditingMode with the rest of the form, and the
 * transfer handlers copy a measurement's points to the profile, surface profiler or region tools
 * and then hide it. Most handlers log a failure and show it in a message box rather than letting
 * it escape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.IO;
using NetTopologySuite.Operation.Distance;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Profiles;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using AlvoZo;
using Shared.Core.Common;
using Shared.Core;
using Shared.Geo.Common;
using Shared.Geo;
using Shared.Sqlite.Common;
using Shared.Sqlite;
using Shared.UI.Forms;
using Shared.UI;
using Shared;

namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
        #region Private methods		

        #region Event handling
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _barBtnConnectToNearestVectorFeature_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Builds a new measurement that links the selected measurement to the closest visible
            // vector feature, and names it from that feature's attributes. Any exception along the
            // way, including a failed cast of the Tag, is logged and shown to the user.
            try
            {
                // The Tag holds the wrapper of the measurement the menu was opened for. A false
                // result from GetMeasurementIndex ends the handler quietly, as in every handler
                // below.
                var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                int iMeasurementIndex;
                if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
                {
                    var settings = (MeasurementSettings)_settings;
                    // A null result means no visible feature was found, and the handler ends
                    // without adding anything.
                    var nearestVectorLayerFeature = _formVector.GetNearestVisibleFeature(wrapper.Geometry);
                    if (nearestVectorLayerFeature == null)
                        return;

                    var nearestVectorLayer = nearestVectorLayerFeature.V1;
                    var nearestVectorLayerIndex = _formVector.GetFeatureLayerIndex(nearestVectorLayer);
                    var nearestVectorLayerAttributes = _formVector.GetFeatureAttributes(nearestVectorLayerFeature.V2, nearestVectorLayerIndex);
                    var nearestVectorLayerGeometry = nearestVectorLayerFeature.V4;
                    // The SRID stays -1 for both AddMeasurementSync calls below. The type code is
                    // chosen from the target geometry and stays -1 for anything but a point or a
                    // line string, which the guard after the branches turns into an early return.
                    int iSrid = -1;
                    int iType = -1;
                    List<Coordinate> verticesTarget = new List<Coordinate>();

                    // NearestPoints returns one coordinate on each geometry: index 0 lies on the
                    // measurement's geometry and index 1 on the feature's. The measurement's point
                    // is added unchanged, while points on the feature pass through GetPosition
                    // with the layer's height offset.
                    var vertices = DistanceOp.NearestPoints(wrapper.Geometry, nearestVectorLayerGeometry);
                    var verticesSrc = vertices[0];
                    var verticesDst = vertices[1];
                    // For a point feature the result has two vertices, the feature point first and
                    // the measurement point second, with type code 0.
                    if (nearestVectorLayerGeometry is IPoint)
                    {
                        iType = 0;
                        verticesTarget.Add(GetPosition(verticesDst, nearestVectorLayer.HeightOffsetRelativeToTerrain));
                        verticesTarget.Add(verticesSrc);
                    }
                    else if (nearestVectorLayerGeometry is ILineString)
                    {
                        // For a line string the result has four vertices in this order: the line's
                        // first coordinate, the nearest point on the line, the line's last
                        // coordinate, then the measurement point. The order matters because the
                        // name below measures from vertex 0 to vertex 1, which here runs from the
                        // line start to the nearest point.
                        iType = 4;
                        var verticesDstStart = GetPosition((nearestVectorLayerGeometry as ILineString).Coordinates.First(), nearestVectorLayer.HeightOffsetRelativeToTerrain);
                        var verticesDstEnd = GetPosition((nearestVectorLayerGeometry as ILineString).Coordinates.Last(), nearestVectorLayer.HeightOffsetRelativeToTerrain);
                        var verticesDstNearestPoint = GetPosition(verticesDst, nearestVectorLayer.HeightOffsetRelativeToTerrain);
                        verticesTarget.Add(verticesDstStart);
                        verticesTarget.Add(verticesDstNearestPoint);
                        verticesTarget.Add(verticesDstEnd);
                        verticesTarget.Add(verticesSrc);
                    }

                    // Polygons and other geometry kinds arrive here with iType still -1. Outside a
                    // debugger the handler just returns, so the user sees no message.
                    if (iType < 0 || CoreTools.IsEmpty(verticesTarget))
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();

                        return;
                    }

                    // Vertices are joined as "X Y Z" triples separated by commas. The same format
                    // is rebuilt for the fallback geometry further down, so both must stay in step
                    // with what AddMeasurementSync parses. String.Format uses the invariant culture
                    // here, like the region transfer, so the decimal point never clashes with the comma.
                    string strGeometry = String.Join(",", verticesTarget.Select(c => String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", c.X, c.Y, c.Z)));
                    // The label attribute is matched case-insensitively by name. The as cast
                    // yields a value only when the stored value is a boxed double, so text or
                    // integer values fall through to the plain-name path below.
                    var nameAttributeValue = nearestVectorLayerAttributes?.FirstOrDefault(x => String.Equals(x.V1, nearestVectorLayer.LabelAttribute, StringComparison.OrdinalIgnoreCase))?.V2 as Nullable<double>;
                    string strMeasurementName = null;
                    if (nameAttributeValue != null)
                    {
                        // Coordinate.Distance measures in X and Y only. Example: a label value of
                        // 100, with vertex 0 at (0,0) and vertex 1 at (30,40), gives dLength 50,
                        // and the number 150 is formatted into the name. For a point feature, the
                        // same two vertices span the gap between the feature and the measurement.
                        double dLength = verticesTarget[0].Distance(verticesTarget[1]);
                        strMeasurementName = String.Format(AlvoZo.Properties.Resources.strMeasurementNameFormat3, nameAttributeValue + dLength);
                    }

                    // If no numeric label was found, the name falls back to the text of the label
                    // attribute. The id attribute is used instead when the layer has no label
                    // attribute. The last fallback is nearestVectorLayerFeature.V2, the same value
                    // passed to GetFeatureAttributes.
                    if (String.IsNullOrWhiteSpace(strMeasurementName))
                    {
                        var strNameAttribute = String.IsNullOrWhiteSpace(nearestVectorLayer.LabelAttribute) ? nearestVectorLayer.IdAttribute : nearestVectorLayer.LabelAttribute;
                        strMeasurementName = nearestVectorLayerAttributes?.FirstOrDefault(x => String.Equals(x.V1, strNameAttribute, StringComparison.OrdinalIgnoreCase))?.V2?.ToString();
                        if (String.IsNullOrWhiteSpace(strMeasurementName))
                            strMeasurementName = nearestVectorLayerFeature.V2;
                    }

                    // A negative index is treated as a failed add. No other result is checked.
                    iMeasurementIndex = AddMeasurementSync(strMeasurementName, iSrid, strGeometry, iType, false);
                    if (iMeasurementIndex < 0)
                    {
                        // A rejected line-string form is retried once as the two-vertex, type-0
                        // form built from the same nearest points, so a link can still be created.
                        // A rejected point form is not retried.
                        if (iType != 0)
                        {
                            iType = 0;
                            verticesTarget.Clear();
                            verticesTarget.Add(GetPosition(verticesDst, nearestVectorLayer.HeightOffsetRelativeToTerrain));
                            verticesTarget.Add(verticesSrc);

                            strGeometry = String.Join(",", verticesTarget.Select(c => String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", c.X, c.Y, c.Z)));
                            iMeasurementIndex = AddMeasurementSync(strMeasurementName, iSrid, strGeometry, iType, false);
                        }

                        // If the retry also fails, or the first try was already type 0, the
                        // handler returns without marking the form dirty or refreshing any view.
                        if (iMeasurementIndex < 0)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();

                            return;
                        }
                    }

                    // This runs only after a successful add: it redraws the scene, flags unsaved
                    // changes, refreshes the map when one is attached, and rebuilds the grid so
                    // the new measurement is listed.
                    AlvoZoNET.RequestRender();
                    Dirty = true;
                    _formMap?.UpdateMap();
                    UpdateMeasurementsGrid();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEditPointsItemClick(object sender, ItemClickEventArgs e)
        {
            // The wrapper is stored before the index check, so _wrapperEditing is replaced on
            // every click, even when no index is found.
            _wrapperEditing = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
            int iMeasurementIndex;
            if (GetMeasurementIndex(_wrapperEditing, out iMeasurementIndex))
            {
                var settings = (MeasurementSettings)_settings;

                // The flags are set before EditMeasurement, so they already hold while it runs,
                // and mode 0 matches its last argument. If the call throws, _bActive, _bEditing
                // and _wrapperEditing are cleared again, while _iEditingMode keeps the value set
                // here.
                _bActive = true;
                _bEditing = true;
                _iEditingMode = 0;
                try
                {
                    AlvoZoNET.EditMeasurement(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, 0);
                }
                catch (Exception ex)
                {
                    _bActive = false;
                    _bEditing = false;
                    _wrapperEditing = null;
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEditOrientationItemClick(object sender, ItemClickEventArgs e)
        {
            // Follows the same pattern as point editing but with mode 1.
            _wrapperEditing = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
            int iMeasurementIndex;
            if (GetMeasurementIndex(_wrapperEditing, out iMeasurementIndex))
            {
                var settings = (MeasurementSettings)_settings;

                // Orientation editing is limited to location-matrix measurements. For other types
                // the handler returns before any flag changes, although _wrapperEditing has
                // already been replaced.
                if ((MeasurementType)AlvoZoNET.GetMeasurementType(iMeasurementIndex, settings.MeasurementCategoryProperties.Name) != MeasurementType.MeasurementTypeLocationMatrix)
                    return;

                _bActive = true;
                _bEditing = true;
                _iEditingMode = 1;
                try
                {
                    AlvoZoNET.EditMeasurement(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, 1);
                }
                catch (Exception ex)
                {
                    _bActive = false;
                    _bEditing = false;
                    _wrapperEditing = null;
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEditSegmentsItemClick(object sender, ItemClickEventArgs e)
        {
            _wrapperEditing = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
            int iMeasurementIndex;
            if (GetMeasurementIndex(_wrapperEditing, out iMeasurementIndex))
            {
                var settings = (MeasurementSettings)_settings;

                // Segment editing with mode 2 runs only for types not listed here. The listed
                // types fall through to break, and the click does nothing.
                switch ((MeasurementType)AlvoZoNET.GetMeasurementType(iMeasurementIndex, settings.MeasurementCategoryProperties.Name))
                {
                    case MeasurementType.MeasurementTypeLine:
                    case MeasurementType.MeasurementTypePoint:
                    case MeasurementType.MeasurementTypeHeight:
                    case MeasurementType.MeasurementTypeLocationMatrix:
                    case MeasurementType.MeasurementTypeCircle:
                    case MeasurementType.MeasurementTypeSingleAngle:
                    case MeasurementType.MeasurementTypeOrthoVisual:
                    case MeasurementType.MeasurementTypeDenseImageMatching:
                    case MeasurementType.MeasurementTypeUAVFlightPlan:
                        break;

                    default:
                        // The flags and their reset on failure follow the same rules as in point
                        // editing.
                        _bActive = true;
                        _bEditing = true;
                        _iEditingMode = 2;
                        try
                        {
                            AlvoZoNET.EditMeasurement(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, 2);
                        }
                        catch (Exception ex)
                        {
                            _bActive = false;
                            _bEditing = false;
                            _wrapperEditing = null;
                            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                        }

                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWktBtnClick(object sender, ItemClickEventArgs e)
        {
            // Opens a modal WktDisplayForm for the measurement. Unlike most handlers here, this
            // one does not catch exceptions.
            var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
            int iMeasurementIndex;
            if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
            {
                var settings = (MeasurementSettings)_settings;
                var form = new WktDisplayForm(iMeasurementIndex, settings.MeasurementCategoryProperties.Name);
                form.ShowDialog(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnContinueMeasurementBtnClick(object sender, ItemClickEventArgs e)
        {
            var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
            int iMeasurementIndex;
            if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
            {
                var settings = (MeasurementSettings)_settings;
                // Only multi-line and polyline measurements can be continued, and other types are
                // ignored. Only _bActive is set here, not the editing flags, and it is cleared if
                // ContinueMeasurement throws.
                switch ((MeasurementType)AlvoZoNET.GetMeasurementType(iMeasurementIndex, settings.MeasurementCategoryProperties.Name))
                {
                    case MeasurementType.MeasurementTypeMultiLine:
                    case MeasurementType.MeasurementTypePolyline:
                        _bActive = true;
                        try
                        {
                            AlvoZoNET.ContinueMeasurement(iMeasurementIndex, settings.MeasurementCategoryProperties.Name);
                        }
                        catch (Exception ex)
                        {
                            _bActive = false;
                            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                        }
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMoveMenuBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var settings = (MeasurementSettings)_settings;
                var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                int iMeasurementIndex;
                if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
                {
                    // The clicked item's caption becomes the new category, so the captions in the
                    // move submenu must equal category names. Every entry of that submenu routes
                    // here, including the first one built with the strMeasurementMove caption. The
                    // change touches only the wrapper, makes no AlvoZoNET call, and is marked for
                    // saving through Dirty.
                    wrapper.Category = e.Item.Caption;
                    UpdateMeasurementsGrid();
                    Dirty = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTransferProfileViewBtnClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when no profile tool form is attached.
            if (_formProfiles == null)
                return;

            try
            {
                var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                int iMeasurementIndex;
                if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
                {
                    var settings = (MeasurementSettings)_settings;
                    // The buffer is passed to GetMeasurementCaption to receive the caption text,
                    // which later names the new profile.
                    StringBuilder sbCaption = new StringBuilder(1024);
                    AlvoZoNET.GetMeasurementCaption(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, sbCaption);
                    IList<GeoVector3> path = new List<GeoVector3>();
                    // Points are copied by index from 0 to the count minus one, each built from
                    // separate X, Y and Z calls. A count of 0 yields an empty path.
                    int iPointCount = AlvoZoNET.GetMeasurementPointCount(iMeasurementIndex, settings.MeasurementCategoryProperties.Name);
                    for (int i = 0; i < iPointCount; i++)
                    {
                        var position = new GeoVector3(AlvoZoNET.GetMeasurementPointX(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i), AlvoZoNET.GetMeasurementPointY(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i), AlvoZoNET.GetMeasurementPointZ(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i));
                        path.Add(position);
                    }

                    // The measurement is hidden in two places: the wrapper flag shown in the grid
                    // and the native visibility, where 0 means hidden. It is hidden, not deleted,
                    // so after the transfer only the copy remains in view.
                    wrapper.Visible = false;
                    AlvoZoNET.SetMeasurementVisible(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, 0);
                    _formProfiles.AddProfile(sbCaption.ToString(), path);

                    AlvoZoNET.RequestRender();
                    UpdateMeasurementsGrid();

                    // _formMap is optional, and Update is called only when it is set.
                    _formMap?.Update();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTransferProfilerBtnClick(object sender, ItemClickEventArgs e)
        {
            // Follows the same flow as the profile-view transfer. The difference is that the path
            // is handed to SetProfilePath on the surface profiler instead of being added as a
            // named profile.
            if (_formSurfaceProfiler == null)
                return;

            try
            {
                var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                int iMeasurementIndex;
                if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
                {
                    var settings = (MeasurementSettings)_settings;
                    StringBuilder sbCaption = new StringBuilder(1024);
                    AlvoZoNET.GetMeasurementCaption(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, sbCaption);
                    IList<GeoVector3> path = new List<GeoVector3>();
                    int iPointCount = AlvoZoNET.GetMeasurementPointCount(iMeasurementIndex, settings.MeasurementCategoryProperties.Name);
                    for (int i = 0; i < iPointCount; i++)
                    {
                        var position = new GeoVector3(AlvoZoNET.GetMeasurementPointX(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i), AlvoZoNET.GetMeasurementPointY(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i), AlvoZoNET.GetMeasurementPointZ(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i));
                        path.Add(position);
                    }

                    wrapper.Visible = false;
                    AlvoZoNET.SetMeasurementVisible(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, 0);
                    _formSurfaceProfiler.SetProfilePath(path);

                    AlvoZoNET.RequestRender();
                    UpdateMeasurementsGrid();

                    _formMap?.Update();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTransferRegionBtnClick(object sender, ItemClickEventArgs e)
        {
            if (_formRegions == null)
                return;

            try
            {
                var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                int iMeasurementIndex;
                if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
                {
                    var settings = (MeasurementSettings)_settings;
                    StringBuilder sbCaption = new StringBuilder(1024);
                    AlvoZoNET.GetMeasurementCaption(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, sbCaption);
                    // The boundary is one flat comma list of invariant-culture numbers, three per
                    // vertex. For example, points (1.5,2,3) and (4,5,6) give "1.5,2,3,4,5,6". A
                    // comma is put in front of every point but the first, which is detected by the
                    // still-empty string. The vertex count is passed to AddRegion alongside the
                    // list.
                    string strBoundary = "";
                    int iVertices = AlvoZoNET.GetMeasurementPointCount(iMeasurementIndex, settings.MeasurementCategoryProperties.Name);
                    for (int i = 0; i < iVertices; i++)
                    {
                        if (!String.IsNullOrEmpty(strBoundary))
                            strBoundary += ",";

                        strBoundary += AlvoZoNET.GetMeasurementPointX(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i).ToString(CultureInfo.InvariantCulture) + "," +
                            AlvoZoNET.GetMeasurementPointY(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i).ToString(CultureInfo.InvariantCulture) + "," +
                            AlvoZoNET.GetMeasurementPointZ(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, i).ToString(CultureInfo.InvariantCulture);
                    }

                    // As in the other transfers, the measurement is hidden both in the wrapper and
                    // natively, and the region takes its name from the measurement caption.
                    wrapper.Visible = false;
                    AlvoZoNET.SetMeasurementVisible(iMeasurementIndex, settings.MeasurementCategoryProperties.Name, 0);
                    _formRegions.AddRegion(sbCaption.ToString(), iVertices, strBoundary, false);

                    AlvoZoNET.RequestRender();
                    UpdateMeasurementsGrid();

                    _formMap?.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMeasurementMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs each time the menu opens and sets up its items for the measurement in the Tag.
            // The connect button depends only on a license feature and is set even when no index
            // is found. In that case every other item keeps the state from the previous popup.
            try
            {
                var wrapper = (MeasurementSettings.MeasurementWrapper)_barLblMeasurement.Tag;
                var bLicenseValid = Program.LicenseClient.CheckLicenseStatus(false);
                _barBtnConnectToNearestVectorFeature.Enabled = Program.LicenseClient.CheckFeature(LicenseFeatures.CalleToStandard, false);
                int iMeasurementIndex;
                if (GetMeasurementIndex(wrapper, out iMeasurementIndex))
                {
                    var settings = (MeasurementSettings)_settings;
                    // The type is read once and drives each switch below, and each switch enables
                    // one button for a fixed set of types.
                    var type = (MeasurementType)AlvoZoNET.GetMeasurementType(iMeasurementIndex, settings.MeasurementCategoryProperties.Name);

                    _barLblMeasurement.Caption = wrapper.Caption + " (" + wrapper.Category + ")";
                    _barBtnVisible.Down = wrapper.Visible;

                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeLine:
                        case MeasurementType.MeasurementTypePolyline:
                        case MeasurementType.MeasurementTypeSingleAngle:
                            // The surface-profiler transfer is the only button that also needs a
                            // valid license status. The other buttons depend on the type alone.
                            _barBtnTransferSurfaceProfiler.Enabled = bLicenseValid;
                            break;

                        default:
                            _barBtnTransferSurfaceProfiler.Enabled = false;
                            break;
                    }

                    // Region transfer is offered only for the four listed types, whose points the
                    // region handler reads as a boundary.
                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeArea:
                        case MeasurementType.MeasurementTypePlaneFitting:
                        case MeasurementType.MeasurementTypeDenseImageMatching:
                        case MeasurementType.MeasurementTypeUAVFlightPlan:
                            _barBtnTransferRegion.Enabled = true;
                            break;

                        default:
                            _barBtnTransferRegion.Enabled = false;
                            break;
                    }

                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeLine:
                        case MeasurementType.MeasurementTypePolyline:
                            _barBtnTransferProfileView.Enabled = true;
                            break;

                        default:
                            _barBtnTransferProfileView.Enabled = false;
                            break;
                    }

                    // Segment editing is disabled for the listed types. Every other type, polyline
                    // and multi-line included, can open it.
                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeLine:
                        case MeasurementType.MeasurementTypePoint:
                        case MeasurementType.MeasurementTypeHeight:
                        case MeasurementType.MeasurementTypeLocationMatrix:
                        case MeasurementType.MeasurementTypeCircle:
                        case MeasurementType.MeasurementTypeOrthogonalProjection:
                        case MeasurementType.MeasurementTypeSingleAngle:
                        case MeasurementType.MeasurementTypeOrthoVisual:
                        case MeasurementType.MeasurementTypeDenseImageMatching:
                        case MeasurementType.MeasurementTypeUAVFlightPlan:
                            _barBtnEditSegments.Enabled = false;
                            break;

                        default:
                            _barBtnEditSegments.Enabled = true;
                            break;
                    }

                    // This mirrors the type check in OnContinueMeasurementBtnClick: only
                    // multi-line and polyline can be continued.
                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeMultiLine:
                        case MeasurementType.MeasurementTypePolyline:
                            _barBtnContinue.Enabled = true;
                            break;

                        default:
                            _barBtnContinue.Enabled = false;
                            break;
                    }

                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeLocationMatrix:
                            _barBtnEditOrientation.Enabled = true;
                            break;

                        default:
                            _barBtnEditOrientation.Enabled = false;
                            break;
                    }

                    switch (type)
                    {
                        case MeasurementType.MeasurementTypePolyline:
                            _barBtnSplit.Enabled = true;
                            break;

                        default:
                            _barBtnSplit.Enabled = false;
                            break;
                    }

                    // Point editing is available for every type except OrthogonalProjection and
                    // OrthoVisual.
                    switch (type)
                    {
                        case MeasurementType.MeasurementTypeOrthogonalProjection:
                        case MeasurementType.MeasurementTypeOrthoVisual:
                            _barBtnEditPoints.Enabled = false;
                            break;

                        default:
                            _barBtnEditPoints.Enabled = true;
                            break;
                    }

                    // The move submenu is rebuilt on every popup. Its items are collected into a
                    // list first, because removing them from the bar manager while walking
                    // ItemLinks would change the collection being enumerated.
                    List<BarItem> listMoveMenuItemsToRemove = new List<BarItem>();
                    foreach (BarItemLink link in _barMenuMove.ItemLinks)
                        listMoveMenuItemsToRemove.Add(link.Item);

                    foreach (var item in listMoveMenuItemsToRemove)
                        _mgrBar.Items.Remove(item);

                    // The first entry carries the strMeasurementMove caption. After it comes one
                    // entry for each category other than the wrapper's current one, compared as
                    // strings. Each entry is wired to OnMoveMenuBtnClick, which uses the caption
                    // as the target category.
                    BarButtonItem barBtnItem = new BarButtonItem(_mgrBar, Resources.strMeasurementMove);
                    barBtnItem.ItemClick += OnMoveMenuBtnClick;
                    _barMenuMove.AddItem(barBtnItem);
                    foreach (var category in settings.Categories)
                    {
                        if (category != wrapper.Category)
                        {
                            barBtnItem = new BarButtonItem(_mgrBar, category);
                            barBtnItem.ItemClick += OnMoveMenuBtnClick;
                            _barMenuMove.AddItem(barBtnItem);
                        }
                    }

                    _barMenuMove.Enabled = _barMenuMove.ItemLinks.Count > 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
        #endregion
        #endregion
    }
}
