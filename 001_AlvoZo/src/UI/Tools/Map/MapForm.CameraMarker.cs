/*
 * Keeps the map's camera marker in step with the 3D model's camera. UpdateCameraSymbol picks the
 * marker image and the toolbar glyph from the configured symbol setting. UpdateCameraPosition
 * turns model coordinates into map coordinates, moves the shared marker point, turns the symbol to
 * the camera heading and recentres the map when asked to. Both methods change the same
 * _styleCamera, so the symbol choice and the rotation apply to one marker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using log4net;
using AlvoZo.NET;

using BruTile.Web;

using GeoAPI.Geometries;

using SharpMap.Rendering.Rendering2D;
using SharpMap.Rendering.Symbols;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using SharpMap.Forms;
using SharpMap.UI.Tools;
using SharpMap.Layers;
using SharpMap.UI.Forms;

using Shared.UI;
using Shared.Geo.Common;

using AlvoZo.Shared;

using DevExpress.XtraBars;
using AlvoZo.Properties;

namespace AlvoZo.UI.Tools.Map
{
    public partial class MapForm : TemplateToolControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateCameraSymbol()
        {
            // If the setting holds a value not listed here, the style and the glyph stay as they
            // were.
            switch (((AlvoZo.XML.Tools.MapSettings)_settings).CameraSymbol)
            {
                // Kein Symbol
                case AlvoZo.XML.Tools.MapSettings.LocationSymbol.None:
                    {
                        // The style is only switched off and its old symbol is kept, so choosing
                        // Circle or Frustum later sets a new symbol anyway.
                        _styleCamera.Enabled = false;
                        _barBtnSymbol.Glyph = Properties.Resources.imgEmpty16;
                        break;
                    }
                // Stehende Kugel
                case AlvoZo.XML.Tools.MapSettings.LocationSymbol.Circle:
                    {
                        _styleCamera.Enabled = true;
                        _styleCamera.Symbol = Properties.Resources.imgLocation28;
                        _barBtnSymbol.Glyph = Properties.Resources.imgLocation16;
                        break;
                    }
                // Blickfeld Kamera
                case AlvoZo.XML.Tools.MapSettings.LocationSymbol.Frustum:
                    {
                        _styleCamera.Enabled = true;
                        _styleCamera.Symbol = Properties.Resources.imgFrustum;
                        _barBtnSymbol.Glyph = Properties.Resources.imgFrustum16;
                        break;
                    }
            }//switch
        }
        /// <summary>
        /// Zentriert das Kamera Modell auf der Karte und gibt die Richtung an
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateCameraPosition(double dX, double dY, double dZ, Boolean bForce)
        {
            try
            {
                // Nothing happens when the map is disabled, when no model is loaded or when no
                // converter exists yet.
                if (_mapBox.Enabled == true)
                {
                    if (AlvoZoNET.IsModelLoaded() > 0)
                    {
                        if (_converterMapToModel != null)
                        {
                            // The incoming values are model coordinates, so the inverse of the
                            // map-to-model converter maps them back to map coordinates.
                            IPoint ptCameraWorldPosition = _converterMapToModel.GetInverse().Transform(dX, dY, dZ);

                            _ptCameraPosition.X = ptCameraWorldPosition.X;
                            _ptCameraPosition.Y = ptCameraWorldPosition.Y;
                            // X and Y are changed in place on the existing point, so
                            // GeometryChanged is called afterwards.
                            _ptCameraPosition.GeometryChanged();
                            VariableLayerCollection.TouchTimer();

                            // get left top of map
                            Coordinate coordLB = _mapBox.Map.ImageToWorld(new PointF(0.0f, 0.0f));
                            // get right bottom of map
                            Coordinate coordRT = _mapBox.Map.ImageToWorld(new PointF(_mapBox.Size.Width, _mapBox.Size.Height));

                            float fDirX = Convert.ToSingle(AlvoZoNET.GetCameraDirectionX(0));
                            float fDirY = Convert.ToSingle(AlvoZoNET.GetCameraDirectionY(0));

                            // Atan2(x, y) measures the angle from the +Y axis towards +X: a
                            // direction of (1,0) gives π/2, which is 90 degrees, and (0,1) gives
                            // 0.
                            float fAngleRad = Convert.ToSingle(Math.Atan2(fDirX, fDirY));
                            _styleCamera.SymbolRotation = Convert.ToSingle(fAngleRad * 180.0 / Math.PI);

                            if((((AlvoZo.XML.Tools.MapSettings)_settings).AutoCenterMap == true) || (bForce == true))
                            {
                                // The map is recentred only when the camera leaves the visible
                                // area, unless bForce is set, which always recentres.
                                if (ptCameraWorldPosition.X < coordLB.X || ptCameraWorldPosition.X > coordRT.X ||
                                    ptCameraWorldPosition.Y < coordRT.Y || ptCameraWorldPosition.Y > coordLB.Y || bForce == true)
                                {
                                    _mapBox.Map.Center = new Coordinate(_ptCameraPosition.X, _ptCameraPosition.Y);
                                    _mapBox.Refresh();
                                }
                            }
                        }//if
                    }//if
                }//if
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed update leaves the map as it was.
                ILog log = LogManager.GetLogger(GetType());
                log.Error(e.Message, e);
            }
        }
    }//MapForm

}//AlvoZo.UI.Tools.Map
