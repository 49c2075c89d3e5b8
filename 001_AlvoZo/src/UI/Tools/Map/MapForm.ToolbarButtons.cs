/*
 * Toolbar click handlers for the map tool. Each one reads the pressed state of its button or the
 * clicked item, then does one of three things: it updates the shared MapSettings and refreshes the
 * view, it saves a rendered image, or it switches the map box to a drawing or screenshot tool.
 * Settings changes set Dirty. The drawing handlers disable _barControls and store a
 * GeometryDefinitionMode in _definitionMode, which records whether a region, a measurement or a
 * feature is being drawn. Region screenshots are delivered to OnMapRegionScreenshotDone through
 * the map box's ScreenshotDone event. Exceptions are logged with log4net and shown in a message
 * box instead of being rethrown.
 */
using SharpMap.Layers;
using SharpMap.Features;
using NetTopologySuite.Geometries;
using DotSpatial.Projections;
using AlvoZo.NET;
using AlvoZo.Shared;
using AlvoZo.UI.Forms;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using Shared;
using Shared.UI.Forms;
using SharpMap.Rendering.Symbolizer;
using SharpMap.UI.Controls;
using SharpMap.UI.Snapping;
using SharpMap.UI.Snapping.Rules;
using SharpMap.Styles;
using SharpMap.Extensions.Forms.ToolExtensions;
using SharpMap.Extensions.Layers;
using SharpMap.Extensions.Layers.TiledLayers;
using SharpMap.Data.Providers;
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using DevExpress.XtraBars;

namespace AlvoZo.UI.Tools.Map
{
    public partial class MapForm : TemplateToolControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLegendBtnClick(object sender, ItemClickEventArgs e)
        {
            // While _formLegend is non-null, clicks return at once, so at most one legend window
            // is opened by this handler.
            if (_formLegend != null) return;
            try
            {
                // Only the first background layer is checked. If it is not a WmsLayer, no legend
                // is created and the click has no visible effect.
                if (_mapBox.Map.BackgroundLayer[0] is WmsLayer)
                {
                    WmsLayer layerWms = (WmsLayer)_mapBox.Map.BackgroundLayer[0];
                    _formLegend = new MapLegendForm(layerWms);
                    // The close handler is attached before Show so that closing the window is
                    // always observed.
                    _formLegend.FormClosed += new FormClosedEventHandler(OnLegendFormClosed);
                    _formLegend.Show(this);
                }
            }
            catch (Exception x)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
            }
        }

        /// <summary>
        /// Stores the auto-center toggle and marks the form dirty. It then passes the current
        /// position of camera 0 to UpdateCameraPosition with true as the last argument, so the new
        /// setting is applied without waiting for the camera to move.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAutoCenterBtnClick(object sender, ItemClickEventArgs e)
        {
            ((MapSettings)_settings).AutoCenterMap = _barBtnAutoCenter.Down;
            Dirty = true;
            UpdateCameraPosition(AlvoZoNET.GetCameraPositionX(0),
                                  AlvoZoNET.GetCameraPositionY(0),
                                  AlvoZoNET.GetCameraPositionZ(0), true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanoramaMarkersBtnClick(object sender, ItemClickEventArgs e)
        {
            ((MapSettings)_settings).ShowPanoramaImageMarkers = _barBtnMarkers.Down;
            // The layer may be null. The setting is stored in MapSettings either way, and the
            // layer is enabled only when it exists.
            if (_layerPanoramaMarkers != null)
                _layerPanoramaMarkers.Enabled = _barBtnMarkers.Down;
            Dirty = true;
            UpdateMap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveImageBtnClick(object sender, ItemClickEventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = Properties.Resources.strPngFileFilter;
            // The filter comes from resources. The PNG format is fixed below, whatever extension
            // the chosen file name has.
            fileDialog.DefaultExt = "qbfr_e";

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // GetMap renders the whole current map view, not a selected region.
                    Image image = _mapBox.Map.GetMap();
                    image.Save(fileDialog.FileName, ImageFormat.Png);
                    TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, Properties.Resources.strViewSaved);
                }
                catch (Exception x)
                {
                    log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                    TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveImageRegionBtnClick(object sender, ItemClickEventArgs e)
        {
            // A click while the Zoom tool is already active returns without attaching the
            // screenshot handler again.
            if (_mapBox.ActiveTool == SharpMap.Forms.MapBox.Tools.Zoom) return;

            try
            {
                // The button stays pressed while the region capture is pending. The selected
                // region arrives through ScreenshotDone in OnMapRegionScreenshotDone.
                _barBtnSaveRegion.Down = true;
                _mapBox.ScreenshotDone += new SharpMap.Forms.MapBox.ScreenshotDoneHandler(OnMapRegionScreenshotDone);
                _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.Zoom;
            }
            catch (Exception x)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveFixedSizeBtnClick(object sender, ItemClickEventArgs e)
        {
            // Same guard as the region capture: a click while the fixed-size screenshot tool is
            // active is ignored.
            if (_mapBox.ActiveTool == SharpMap.Forms.MapBox.Tools.ScreenshotFixedSize) return;

            try
            {
                // The size dialog starts from the current settings. On cancel, nothing changes; on
                // OK, its ExportWidth and ExportHeight set the capture size.
                MapExportSizeForm formExportSize = new MapExportSizeForm((MapSettings)_settings);
                if (formExportSize.ShowDialog(this) == DialogResult.OK)
                {
                    _barBtnSaveFixedSizeRegion.Down = true;
                    _mapBox.ScreenshotDone += new SharpMap.Forms.MapBox.ScreenshotDoneHandler(OnMapRegionScreenshotDone);
                    _mapBox.StartFixedSizeScreenshot(formExportSize.ExportWidth, formExportSize.ExportHeight);
                }
            }
            catch (Exception x)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewRegionBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A region is drawn as a polygon. The bar is disabled so no other toolbar action
                // can start while drawing.
                _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawPolygon;
                EnableBar(_barControls, false);
                _definitionMode = GeometryDefinitionMode.Region;
            }
            catch (Exception x)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewMeasurementBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The clicked item picks the tool. Point and path map to point and line drawing,
                // orthogonal distance maps to the orthogonal line tool, and area maps to polygon
                // drawing.
                if (e.Item == _barBtnMeasurementPoint)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawPoint;
                else if (e.Item == _barBtnMeasurementPath)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawLine;
                else if (e.Item == _barBtnMeasurementOrthogonalDistance)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawOrthogonalLine;
                else if (e.Item == _barBtnMeasurementArea)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawPolygon;
                EnableBar(_barControls, false);
                _definitionMode = GeometryDefinitionMode.Measurement;
            }
            catch (Exception x)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewFeatureBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The license check runs first. If it fails, the method returns before any tool,
                // bar state or mode is changed.
                if (!Program.LicenseClient.CheckFeature("yknP7FcMwUri2qGTDJbywoGasVbhe", true))
                    return;
                // Each feature button maps to the drawing tool with the matching geometry: point,
                // line or polygon.
                if (e.Item == _barBtnFeaturePoint)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawPoint;
                else if (e.Item == _barBtnFeaturePath)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawLine;
                else if (e.Item == _barBtnFeatureArea)
                    _mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.DrawPolygon;
                EnableBar(_barControls, false);
                _definitionMode = GeometryDefinitionMode.Feature;
            }
            catch (Exception x)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(x.Message, x);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, x, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanBtnClick(object sender, ItemClickEventArgs e)
        {
            // Pressed selects the pan tool; released sets the tool to None, so the map stops
            // reacting to drags.
            _mapBox.ActiveTool = _barBtnPan.Down ? SharpMap.Forms.MapBox.Tools.Pan :
                                                    SharpMap.Forms.MapBox.Tools.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer,
            // and the base class still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
