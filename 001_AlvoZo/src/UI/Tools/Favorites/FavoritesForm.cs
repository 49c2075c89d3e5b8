/*
 * Keeps a list of saved camera views, the favorites in FavoritesSettings.FavoriteList, and mirrors
 * each one as an AlvoZoNET engine object, as a point on the map layer and as a row in a DevExpress
 * grid. Every add, remove, visibility change or import first changes the engine object, then the
 * list, then refreshes the grid through UpdateFavoritesGrid, marks the map provider dirty, redraws
 * the map and sets Dirty. Throughout, a favorite's position in FavoriteList is used as its engine
 * object index. Engine events are subscribed on model load and removed on close, and they are
 * re-posted to the UI thread when needed. The _bUpdating flag stops grid focus and engine
 * selection from feeding back into each other.
 */
#region Using

using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Shared.Classes;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.FavoritesSettings;
using Shared.Core;
using Shared.Geo.Common;
using Shared.Formats.Utils;
using Shared.UI.Forms;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Styles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

#endregion

namespace AlvoZo.UI.Tools.Favorites
{
  using Resources = AlvoZo.Properties.Resources;

  /// <summary>
  /// Derives from TemplateToolControl, which supplies _settings, Dirty, Caption, LargeIcon,
  /// DockPanel, _pnlContent, _barStatus and _hlpProvider. Every cast of _settings to
  /// FavoritesSettings holds because the constructor creates it as that type.
  /// </summary>
  internal class FavoritesForm : TemplateToolControl
  {
    #region Constructors and Destructor

    /// <summary>
    /// Layer registration is deferred: MapReady is subscribed here, and RegisterMapLayer runs from
    /// OnMapReady or InitializeUi. The status item starts with the locked glyph. InitializeUi
    /// switches it to unlocked when the feature check passes, and ResetUi locks it again.
    /// </summary>
    public FavoritesForm(MapForm formMap)
    {
      InitializeComponent();

      _formMap = formMap;
      _formMap.MapReady += OnMapReady;

      // The settings are keyed by this type's full name, so each FavoritesForm type reads and
      // writes its own settings section.
      _settings = new FavoritesSettings(GetType().FullName);

      _barItemFavorites = new BarStaticItem
      {
        Glyph = Resources.imgLock16,
        Hint = Resources.strFeatureLocked,
        PaintStyle = BarItemPaintStyle.CaptionGlyph,
        Border = BorderStyles.NoBorder
      };
      _barStatus.ItemLinks.Add(_barItemFavorites);
      // An empty placeholder list gives the grid a typed binding before any model is loaded.
      // UpdateFavoritesGrid later swaps it for the real settings list.
      _gridFavorites.DataSource = new List<FavoritesSettings.FavoriteWrapper>();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Rebinds or refreshes the grid while keeping focus on the same list position. For example, if
    /// focused row handle 2 maps to data index 5, the grid is refreshed and GetRowHandle(5) gives
    /// the new handle, which is focused and scrolled into view. If the list now has fewer than six
    /// items, the handle is negative and focus is left alone. Without a window handle it does
    /// nothing, and InitializeUi calls it again later.
    /// </summary>
    private void UpdateFavoritesGrid()
    {
      if (!IsHandleCreated)
      {
        return;
      }

      // The flag stays set for the whole refresh, so focus moves caused by rebinding are not
      // pushed back to the engine by OnFavoritesGridFocusedRowChanged or echoed by
      // OnObjectSelected.
      _bUpdating = true;

      FavoritesSettings settings = (FavoritesSettings)_settings;

      int iRowhandle = _gvFavorites.FocusedRowHandle;
      if (iRowhandle >= 0)
      {
        // Row handles depend on sorting and filtering and data indexes do not, so the focused row
        // is stored as a data index across the refresh.
        iRowhandle = _gvFavorites.GetDataSourceRowIndex(iRowhandle);
      }

      try
      {
        _gridFavorites.BeginUpdate();

        // Rebinding happens only when the grid is bound to another list, such as the constructor's
        // placeholder or null after ResetUi. The settings list is bound by reference, so later
        // edits to it need only RefreshDataSource.
        if (_gridFavorites.DataSource != settings.FavoriteList)
        {
          _gridFavorites.DataSource = settings.FavoriteList;
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
      finally
      {
        // This runs in finally, so the grid is refreshed, the flag cleared and EndUpdate called
        // even when rebinding throws. Otherwise the grid would stay frozen and the flag stuck.
        _gridFavorites.RefreshDataSource();
        _bUpdating = false;

        if (iRowhandle >= 0)
        {
          iRowhandle = _gvFavorites.GetRowHandle(iRowhandle);
          if (iRowhandle >= 0)
          {
            _gvFavorites.FocusedRowHandle = iRowhandle;
            _gvFavorites.MakeRowVisible(iRowhandle);
          }
        }

        _gridFavorites.EndUpdate();
      }
    }

    /// <summary>
    /// Prefix match, not equality: any category whose name begins with the settings' category name
    /// counts as a favorites category. A null strCategory throws.
    /// </summary>
    public bool IsFavoritesCategory(string strCategory)
    {
      FavoritesSettings settings = (FavoritesSettings)_settings;
      return strCategory.StartsWith(settings.ObjectCategoryProperties.Name);
    }

    /// <summary>
    /// The lock guards against concurrent registration. An unforced call returns while the map is
    /// not ready or a layer already exists. OnMapReady forces it, so each ready map gets a new
    /// label and vector layer pair even if an older pair exists.
    /// </summary>
    private void RegisterMapLayer(bool bForce)
    {
      lock (this)
      {
        if ((!_formMap.IsMapReady || _layerFavorites != null) && !bForce)
        {
          return;
        }

        FavoritesSettings settings = (FavoritesSettings)_settings;

        // The provider reads the same FavoriteList instance, which is why list edits elsewhere are
        // followed by MarkDirty instead of a new provider.
        _prvFavorites = new OptimizedGeometryProvider<FavoritesSettings.FavoriteWrapper>(settings.FavoriteList, Caption);
        // V1 of the returned pair is used as the label layer and V2 as the vector layer.
        var pair = _formMap.CreateVectorLayer(Caption, _prvFavorites);

        _layerLabels = pair.V1;
        _layerFavorites = pair.V2;
        _layerFavorites.Tag = this;

        // Labels are taken from the column whose name is the strCaption resource.
        _layerLabels.LabelColumn = Resources.strCaption;

        _layerFavorites.Style.PointSymbolizer = new RasterPointSymbolizer
        {
          Symbol = LargeIcon
        };

        // Applied at once so a new layer picks up the current marker size and label visibility.
        ApplyLayerStyleToMap();
      }
    }

    /// <summary>
    /// Pushes marker size and label visibility from the settings to the map layers. It is called
    /// after layer registration and after the preferences dialog closes with OK. Either layer may
    /// still be null before the map is ready, so each one is checked on its own before UpdateMap.
    /// </summary>
    private void ApplyLayerStyleToMap()
    {
      FavoritesSettings settings = (FavoritesSettings)_settings;
      if (_layerFavorites != null)
      {
        _layerFavorites.MeterScaleHint = (float)settings.MapMarkerSize;
      }

      if (_layerLabels != null)
      {
        _layerLabels.Enabled = settings.ObjectCategoryProperties.LabelsVisible;
      }

      if (_formMap != null)
      {
        _formMap.UpdateMap();
      }
    }

    /// <summary>
    /// Chooses a mode from wrapper.Image. An index of zero or more restores a panorama view:
    /// direction, then image index, leaving panorama mode first only when the image changes. A
    /// negative value leaves any active panorama and flies the camera to the stored position and
    /// direction, passing 3000 through unchanged. Errors are logged and shown, not rethrown.
    /// </summary>
    private void NavigateToFavorite(FavoritesSettings.FavoriteWrapper wrapper)
    {
      try
      {
        if (wrapper.Image >= 0)
        {
          AlvoZoNET.SetCameraDirection(0, wrapper.DirectionX, wrapper.DirectionY, wrapper.DirectionZ);

          // Change image only if required as it disturbs the camera position
          if (AlvoZoNET.GetCurrentPanoramaImageIndex() != wrapper.Image)
          {
            AlvoZoNET.ExitPanoramaMode();
          }

          AlvoZoNET.SetCurrentPanoramaImageIndex(wrapper.Image, 0);
        }
        else
        {
          if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
          {
            AlvoZoNET.ExitPanoramaMode();
          }

          AlvoZoNET.NavigateToPositionDirection(
            wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ,
            wrapper.DirectionX, wrapper.DirectionY, wrapper.DirectionZ,
            3000);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Returns the wrapper's IndexOf position, which callers pass as the engine object index. It is
    /// -1 when the wrapper is not in the list or the lookup throws.
    /// </summary>
    private int GetFavoriteIndex(FavoritesSettings.FavoriteWrapper wrapper)
    {
      int iIndex = -1;
      try
      {
        FavoritesSettings settings = (FavoritesSettings)_settings;
        iIndex = settings.FavoriteList.IndexOf(wrapper);
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }

      return iIndex;
    }

    /// <summary>
    /// Returns null when iIndex is at or past the end of the list, so context-menu requests for ids
    /// beyond the list show no menu.
    /// </summary>
    private FavoritesSettings.FavoriteWrapper GetFavoriteWrapper(int iIndex)
    {
      FavoritesSettings.FavoriteWrapper wrapper = null;

      FavoritesSettings settings = (FavoritesSettings)_settings;
      if (settings.FavoriteList.Count > iIndex)
      {
        wrapper = settings.FavoriteList[iIndex];
      }

      return wrapper;
    }

    /// <summary>
    /// Imports only point geometries from a shapefile; other geometry types are skipped. Each point
    /// becomes an engine object, then a wrapper, which keeps list positions in step with object
    /// indexes. Nothing runs when the license check fails. If no point could be created, the
    /// import-failed message is shown and nothing is marked dirty.
    /// </summary>
    private void DoShapeImport()
    {
      if (!Program.LicenseClient.CheckLicenseStatus(true))
      {
        return;
      }

      try
      {
        OpenFileDialog dialog = new OpenFileDialog
        {
          Filter = Resources.strShapeFileFilter,
          DefaultExt = "shp"
        };

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          FavoritesSettings settings = (FavoritesSettings)_settings;

          ShapefileReader reader = new ShapefileReader(dialog.FileName);
          int iCountImport = 0;

          IGeometryCollection geosReads = reader.ReadAll();
          foreach(IGeometry geo in geosReads.Geometries)
          {
            if (geo.OgcGeometryType == OgcGeometryType.Point)
            {
              double dbLon = geo.Coordinate.X;
              double dbLat = geo.Coordinate.Y;
              double dbAlt;
              // A NaN Z, or a Z of exactly zero, counts as missing. The altitude is then the
              // terrain level under the point, queried with the camera's Z, plus 2. For example,
              // terrain at 120 gives an altitude of 122.
              if (double.IsNaN(geo.Coordinate.Z) || Math.Abs(geo.Coordinate.Z - 0.0) < Double.Epsilon)
              {
                dbAlt = Convert.ToDouble(AlvoZoNET.GetTerrainLevelAtPosition(dbLon, dbLat, AlvoZoNET.GetCameraPositionZ(0)) + 2f);
              }
              else
              {
                dbAlt = geo.Coordinate.Z;
              }

              // The wrapper is added only when the engine created the object (index zero or more),
              // so a failed creation leaves no list entry without an engine object.
              int iIndex = AlvoZoNET.CreateObject(4, settings.ObjectCategoryProperties.Name);
              if (iIndex >= 0)
              {
                AlvoZoNET.SetObjectPosition(iIndex, settings.ObjectCategoryProperties.Name, dbLon, dbLat, dbAlt);
                AlvoZoNET.SetObjectColor(iIndex, settings.ObjectCategoryProperties.Name,
                                               settings.ColorRed, settings.ColorGreen, settings.ColorBlue, settings.ColorAlpha);

                FavoritesSettings.FavoriteWrapper wrapper = new FavoritesSettings.FavoriteWrapper();
                wrapper.Visible = true;
                wrapper.PositionX = dbLon;
                wrapper.PositionY = dbLat;
                wrapper.PositionZ = dbAlt;
                // Imported favorites get the fixed direction (1, 0, 0), because the file has no
                // view direction.
                wrapper.DirectionX = 1.0;
                wrapper.DirectionY = 0.0;
                wrapper.DirectionZ = 0.0;

                // The caption comes from the engine's own caption for the new object, read into a
                // 512-character buffer.
                StringBuilder sb = new StringBuilder(512);
                AlvoZoNET.GetObjectCaption(iIndex, settings.ObjectCategoryProperties.Name, sb);
                wrapper.Caption = sb.ToString();

                ++iCountImport;
                settings.FavoriteList.Add(wrapper);
              }
            }
          }

          // UpdateFavoritesGrid runs both before and after the modal message, so the grid is
          // refreshed again once the dialog closes.
          if (iCountImport > 0)
          {
            UpdateFavoritesGrid();

            Dirty = true;

            AlvoZoNET.RequestRender();

            if (_prvFavorites != null)
            {
              _prvFavorites.MarkDirty();
            }

            if (_formMap != null)
            {
              _formMap.UpdateMap();
            }

            string strMsg = String.Format(CultureInfo.InvariantCulture, Resources.strNumberObjectsImported, iCountImport.ToString(CultureInfo.InvariantCulture));
            TemplateMessageBox.ShowDialog(this, Resources.strSuccess, strMsg, SystemIcons.Information);
            UpdateFavoritesGrid();
          }
          else
          {
            TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strRegionImportFailed, SystemIcons.Information);
          }
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Reads a text file line by line. The first two numbers on a line are longitude and latitude,
    /// and an optional third is altitude. For example, "10.5 20.25 300" gives altitude 300, while
    /// "10.5 20.25" gives terrain level plus 2. Empty lines and lines with fewer than two numbers
    /// are skipped. Any exception on one line is swallowed so the remaining lines still import.
    /// </summary>
    private void DoXyzImport()
    {
      if (!Program.LicenseClient.CheckLicenseStatus(true))
      {
        return;
      }

      try
      {
        OpenFileDialog dialog = new OpenFileDialog
        {
          Filter = Resources.strXyzFileFilter,
          DefaultExt = "xyz"
        };

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          FavoritesSettings settings = (FavoritesSettings)_settings;

          // Show category before editing to render all objects
          AlvoZoNET.SetObjectCategoryProperties(settings.ObjectCategoryProperties.Name,
                                                      settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);

          using (StreamReader sr = new StreamReader(dialog.FileName))
          {
            int iCountImport = 0;
            string strLine;
            // The array is passed by ref on every line, so its null state and length are checked
            // again after each parse.
            decimal[] dbValues = null;

            while (true)
            {
              strLine = sr.ReadLine();
              // ReadLine returns null past the end, and EndOfStream becomes true once the last
              // line has been read. A non-empty final line is therefore still processed, and the
              // next pass stops the loop.
              if (sr.EndOfStream && String.IsNullOrEmpty(strLine))
              {
                break;
              }

              if (!String.IsNullOrEmpty(strLine))
              {
                try
                {
                  CoreTools.GetDecimals(strLine, ref dbValues);
                  if (dbValues == null || dbValues.Length < 2)
                  {
                    continue;
                  }

                  double dbLon = Convert.ToDouble(dbValues[0]);
                  double dbLat = Convert.ToDouble(dbValues[1]);
                  double dbAlt;
                  if (dbValues.Length > 2)
                  {
                    dbAlt = Convert.ToDouble(dbValues[2]);
                  }
                  else
                  {
                    dbAlt = Convert.ToDouble(AlvoZoNET.GetTerrainLevelAtPosition(dbLon, dbLat, AlvoZoNET.GetCameraPositionZ(0)) + 2.0);
                  }

                  int iIndex = AlvoZoNET.CreateObject(4, settings.ObjectCategoryProperties.Name);
                  if (iIndex >= 0)
                  {
                    AlvoZoNET.SetObjectPosition(iIndex, settings.ObjectCategoryProperties.Name, dbLon, dbLat, dbAlt);
                    AlvoZoNET.SetObjectColor(iIndex, settings.ObjectCategoryProperties.Name,
                                                   settings.ColorRed, settings.ColorGreen, settings.ColorBlue, settings.ColorAlpha);

                    FavoritesSettings.FavoriteWrapper wrapper = new FavoritesSettings.FavoriteWrapper();
                    wrapper.Visible = true;
                    wrapper.PositionX = dbLon;
                    wrapper.PositionY = dbLat;
                    wrapper.PositionZ = dbAlt;
                    wrapper.DirectionX = 1.0;
                    wrapper.DirectionY = 0.0;
                    wrapper.DirectionZ = 0.0;

                    StringBuilder sb = new StringBuilder(512);
                    AlvoZoNET.GetObjectCaption(iIndex, settings.ObjectCategoryProperties.Name, sb);
                    wrapper.Caption = sb.ToString();

                    ++iCountImport;
                    settings.FavoriteList.Add(wrapper);
                  }
                }
                catch (Exception)
                {
                  if (Debugger.IsAttached)
                  {
                    Debugger.Break();
                  }
                }
              }
            }

            // Unlike the shapefile import, the refresh and success message always follow, even
            // with a count of zero. Dirty uses |= so an earlier true is never cleared.
            UpdateFavoritesGrid();

            Dirty |= iCountImport > 0;

            AlvoZoNET.RequestRender();

            if (_prvFavorites != null)
            {
              _prvFavorites.MarkDirty();
            }

            if (_formMap != null)
            {
              _formMap.UpdateMap();
            }

            string strMsg = String.Format(CultureInfo.InvariantCulture, Resources.strNumberObjectsImported, iCountImport.ToString(CultureInfo.InvariantCulture));
            TemplateMessageBox.ShowDialog(this, Resources.strSuccess, strMsg, SystemIcons.Information);
          }
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Writes one point feature per favorite, with X, Y and Z from the position and attributes for
    /// visibility, caption, direction and image index. The image index is stored under ORIENTATION.
    /// The attribute header is built from the first feature, so with an empty list features[0]
    /// throws and the catch shows the error dialog.
    /// </summary>
    private void DoShapeExport()
    {
      if (!Program.LicenseClient.CheckLicenseStatus(true))
      {
        return;
      }

      try
      {
        SaveFileDialog dialog = new SaveFileDialog
        {
          Filter = Resources.strShapeFileFilter,
          DefaultExt = "shp"
        };

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          IList<IFeature> features = new List<IFeature>();
          FavoritesSettings settings = (FavoritesSettings)_settings;
          foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
          {
            AttributesTable attributes = new AttributesTable();
            attributes.Add("Visible", wrapper.Visible);
            attributes.Add("Caption", wrapper.Caption);
            attributes.Add("ORIENTATION", wrapper.Image);
            attributes.Add("DIRECTIONX", wrapper.DirectionX);
            attributes.Add("DIRECTIONY", wrapper.DirectionY);
            attributes.Add("DIRECTIONZ", wrapper.DirectionZ);

            NetTopologySuite.Geometries.Point point = new NetTopologySuite.Geometries.Point(new CoordinateZ(wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ));
            features.Add(new Feature(point, attributes));
          }

          // The writer is given the chosen path without its extension: "C:\out\fav.shp" becomes
          // "C:\out\fav".
          string path = Path.Combine(Path.GetDirectoryName(dialog.FileName), Path.GetFileNameWithoutExtension(dialog.FileName));
          ShapefileDataWriter dataWriter = new ShapefileDataWriter(path);
          dataWriter.Header = ShapeHelper.GetOptimizedHeader(features[0], features, false);
          dataWriter.Write(features);

          TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strObjectsSaved, SystemIcons.Information);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Writes one line per favorite: X, Y and Z rounded to two decimals in invariant culture, six
    /// spaces, then the caption with line breaks replaced by spaces. For example, (1.234, 5.678,
    /// 9.999) with caption "A" gives "1.23 5.68 10      A". The explicit "\r\n" plus WriteLine puts
    /// an empty line after each record, and the XYZ import skips empty lines.
    /// </summary>
    private void DoXyzExport()
    {
      if (!Program.LicenseClient.CheckLicenseStatus(true))
      {
        return;
      }

      try
      {
        SaveFileDialog dialog = new SaveFileDialog
        {
          Filter = Resources.strXyzFileFilter,
          DefaultExt = "xyz"
        };

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          using (StreamWriter sw = new StreamWriter(dialog.FileName))
          {
            FavoritesSettings settings = (FavoritesSettings)_settings;
            foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
            {
              string str = Math.Round(wrapper.PositionX, 2).ToString(CultureInfo.InvariantCulture) + " " +
                           Math.Round(wrapper.PositionY, 2).ToString(CultureInfo.InvariantCulture) + " " +
                           Math.Round(wrapper.PositionZ, 2).ToString(CultureInfo.InvariantCulture) + "      " + wrapper.Caption.Replace(Environment.NewLine, " ") + "\r\n";
              sw.WriteLine(str);
            }
          }

          TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strObjectsSaved, SystemIcons.Information);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Builds one KML Placemark snippet per favorite, unpacks the markers.zip resource into the
    /// chosen folder, fills the export.kml template and writes it there. String.Format fills {0}
    /// and {1} with the model description and {2} with the placemarks, so any literal braces in the
    /// template must be doubled.
    /// </summary>
    private void DoDirectoryExport()
    {
      if (!Program.LicenseClient.CheckLicenseStatus(true))
      {
        return;
      }

      try
      {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          StringBuilder sbMarkers = new StringBuilder();

          FavoritesSettings settings = (FavoritesSettings)_settings;
          foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
          {
            if (wrapper != null)
            {
              String strCaption = wrapper.Caption;
              if (String.IsNullOrEmpty(strCaption))
              {
                strCaption = Resources.strNoNameWaypoint;
              }

              // Backslashes in the model path become forward slashes, as KML text expects.
              String str = "        <name>" + Project.ModelPath.Replace("\\", "/");
              
              // The direction is written as a point 5 units along the view direction, not as the
              // raw vector. Position (100, 200, 10) with direction (1, 0, 0) gives
              // DirectionMap=105 200 10.
              GeoVector3 directionReal = new GeoVector3(wrapper.PositionX + 5.0 * wrapper.DirectionX, wrapper.PositionY + 5.0 * wrapper.DirectionY, wrapper.PositionZ + 5.0 * wrapper.DirectionZ);
              // Free-position favorites (negative Image) write PositionMap, and panorama favorites
              // write their image Index instead. Both then write DirectionMap, rounded to three
              // decimals.
              if (wrapper.Image < 0)
              {
                str = str + "</name>\r\n        <description>AlvoZo Waypoint\nPositionMap=" + Math.Round(wrapper.PositionX, 3).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(wrapper.PositionY, 3).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(wrapper.PositionZ, 3).ToString(CultureInfo.InvariantCulture);
                str = str + "\nDirectionMap=" + Math.Round(directionReal.X, 3).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(directionReal.Y, 3).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(directionReal.Z, 3).ToString(CultureInfo.InvariantCulture);
              }
              else
              {
                str = str + "</name>\r\n        <description>AlvoZo Orientation\nIndex=" + wrapper.Image.ToString();
                str = str + "\nDirectionMap=" + Math.Round(directionReal.X, 3).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(directionReal.Y, 3).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(directionReal.Z, 3).ToString(CultureInfo.InvariantCulture);
              }

              String strFav = "      <Placemark>\r\n" +
                              str +
                              "</description>\r\n        <name>" + HttpUtility.HtmlEncode(strCaption) + "</name>\r\n";

              sbMarkers.AppendLine(strFav + "        <styleUrl>#sn_shaded_dot</styleUrl>\r\n      </Placemark>\r\n");
            }
          }

          using (Stream stream = AlvoZo.Resources.ResourceManager.GetBinaryResourceStream("markers.zip"))
          {
            Shared.Classes.Extractor.Extract(stream, dialog.SelectedPath);
          }

          String strTemplate = AlvoZo.Resources.ResourceManager.GetTextResource("export.kml");

          StringBuilder sbModel = new StringBuilder(512);
          AlvoZoNET.GetModelDescription(sbModel);

          strTemplate = String.Format(CultureInfo.InvariantCulture, strTemplate, sbModel, sbModel, sbMarkers);
          using (StreamWriter sw = new StreamWriter(Path.Combine(dialog.SelectedPath, "export.kml")))
          {
            sw.Write(strTemplate);
          }

          TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strObjectsSaved, SystemIcons.Information);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Forced, so a map that becomes ready again gets fresh layers bound to the current list.
    /// </summary>
    private void OnMapReady(object sender, EventArgs e)
    {
      RegisterMapLayer(true);
    }

    #endregion

    #region Base Overrides

    /// <summary>
    /// The base save runs first. A manual save of the default project then empties the favorites
    /// list. Dirty is cleared in finally after every manual save, even one that failed, while
    /// autosaves leave it as it was.
    /// </summary>
    public override void SaveContext(string strDirectory, bool bAutoSave)
    {
      base.SaveContext(strDirectory, bAutoSave);
      try
      {
        if (!bAutoSave &&
            Project.IsDefault) // Reset on create new demo project only, creating from prototype requires to init the module with the a loaded model and be in the case "Module loaded, Project default"
        {
          FavoritesSettings settings = (FavoritesSettings)_settings;
          settings.FavoriteList.Clear();
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
      finally
      {
        if (!bAutoSave)
        {
          Dirty = false;
        }
      }
    }

    /// <summary>
    /// The category properties are applied first. Engine events are subscribed and saved favorites
    /// turned into engine objects only when the feature check passes. Exceptions are swallowed, and
    /// base.OnModelLoaded always runs in finally.
    /// </summary>
    protected override void OnModelLoaded()
    {
      try
      {
        FavoritesSettings settings = (FavoritesSettings)_settings;

        AlvoZoNET.SetObjectCategoryProperties(settings.ObjectCategoryProperties.Name,
                                                    settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);

        bool bFeatureSupport = AlvoZoNET.HasFeature(6) > 0;
        if (bFeatureSupport)
        {
          // Objects
          AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
          AlvoZoNET.ObjectSelected += OnObjectSelected;

          // Wayponts
          if (!Project.IsDefault) // Empty category when a new project is created
          {
            IList<FavoritesSettings.FavoriteWrapper> removeWrappers = new List<FavoritesSettings.FavoriteWrapper>();
            foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
            {
              int iIndex = AlvoZoNET.CreateObject(4, settings.ObjectCategoryProperties.Name);
              if (iIndex >= 0)
              {
                AlvoZoNET.SetObjectVisible(iIndex, settings.ObjectCategoryProperties.Name, wrapper.Visible ? 1 : 0);
                AlvoZoNET.SetObjectPosition(iIndex, settings.ObjectCategoryProperties.Name, wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ);
                AlvoZoNET.SetObjectCaption(iIndex, settings.ObjectCategoryProperties.Name, wrapper.Caption);
                AlvoZoNET.SetObjectColor(iIndex, settings.ObjectCategoryProperties.Name,
                                               settings.ColorRed, settings.ColorGreen, settings.ColorBlue, settings.ColorAlpha);
              }
              else
              {
                if (Debugger.IsAttached)
                {
                  Debugger.Break();
                }

                // Wrappers whose object could not be created are collected and removed after the
                // loop, so they no longer shift the index mapping. The list cannot be changed
                // inside the foreach that walks it.
                removeWrappers.Add(wrapper);
              }
            }

            if (removeWrappers.Count > 0)
            {
              foreach (FavoritesSettings.FavoriteWrapper wrapper in removeWrappers)
              {
                settings.FavoriteList.Remove(wrapper);
              }

              // Dirty marks that the stored list no longer matches what was saved.
              Dirty = true;
            }
          }
        }
      }
      catch (Exception)
      {
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }
      }
      finally
      {
        base.OnModelLoaded();
      }
    }

    /// <summary>
    /// Removes the two handlers added in OnModelLoaded. Any error is swallowed so
    /// base.OnModelClosed still runs.
    /// </summary>
    protected override void OnModelClosed()
    {
      try
      {
        AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
        AlvoZoNET.ObjectSelected -= OnObjectSelected;
      }
      catch (Exception)
      {
        if (Debugger.IsAttached)
        {
          Debugger.Break();
        }
      }
      finally
      {
        base.OnModelClosed();
      }
    }

    /// <summary>
    /// The dialog edits the settings object directly. Only an OK result marks the form dirty and
    /// restyles the layers; cancel leaves Dirty untouched.
    /// </summary>
    protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
    {
      FavoritesToolPropertiesForm form = new FavoritesToolPropertiesForm((FavoritesSettings)_settings);
      bool bChanged = (form.ShowDialog(this) == DialogResult.OK);

      Dirty |= bChanged;

      if (bChanged)
      {
        ApplyLayerStyleToMap();
      }
    }

    /// <summary>
    /// Does nothing unless a model is loaded. The control is then enabled, but the content panel is
    /// enabled only when the feature check passes. Only in that case are the layer registered
    /// without forcing, the remove button disabled until a row gets focus, the grid bound and the
    /// status glyph unlocked.
    /// </summary>
    protected override void InitializeUi()
    {
      try
      {

        if (AlvoZoNET.IsModelLoaded() == 1)
        {
          Enabled = true;

          bool bFeatureSupport = AlvoZoNET.HasFeature(6) > 0;
          _pnlContent.Enabled = bFeatureSupport;
          if (bFeatureSupport)
          {
            RegisterMapLayer(false);
            _barBtnRemove.Enabled = false;
            UpdateFavoritesGrid();

            _barItemFavorites.Glyph = Resources.imgLockOpen16;
            _barItemFavorites.Hint = Resources.strFeatureUnlocked;
          }
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Unbinds the grid so the next UpdateFavoritesGrid rebinds it. In finally the lock glyph is
    /// restored, and the chained assignment disables the control, then the content panel.
    /// </summary>
    protected override void ResetUi()
    {
      try
      {
        _gridFavorites.DataSource = null;
        _gridFavorites.RefreshDataSource();
        _bUpdating = false;
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
      finally
      {
        _barItemFavorites.Glyph = Resources.imgLock16;
        _barItemFavorites.Hint = Resources.strFeatureLocked;

        // The right side runs first: Enabled becomes false, then _pnlContent.Enabled takes the
        // same value.
        _pnlContent.Enabled = Enabled = false;
      }
    }

    /// <summary>
    /// Showing the dock panel creates the window handle, and the call is then re-posted to run once
    /// the handle exists. Calls from other threads are re-posted too. The call is skipped while the
    /// grid is refreshing. iId is read as a data-source index and turned into a row handle. Focus
    /// is set only for a valid handle, but the row is still scrolled into view.
    /// </summary>
    public override void FocusFeature(int iId, string strContext, string strDataSource)
    {
      if (!IsHandleCreated)
      {
        DockPanel.Show();
        BeginInvoke(new MethodInvoker(delegate { FocusFeature(iId, strContext, strDataSource); }));
        return;
      }

      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(delegate { FocusFeature(iId, strContext, strDataSource); }));
        return;
      }

      try
      {
        if (_bUpdating)
        {
          return;
        }

        if (DockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
        {
          DockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
        }

        DockPanel.DockManager.ActivePanel = DockPanel;

        FavoritesSettings settings = (FavoritesSettings)_settings;
        if (settings.FavoriteList.Count > iId)
        {
          int iRowHandle = _gvFavorites.GetRowHandle(iId);
          if (iRowHandle >= 0 && iRowHandle < _gvFavorites.DataRowCount)
          {
            _gvFavorites.FocusedRowHandle = iRowHandle;
          }

          _gvFavorites.MakeRowVisible(iRowHandle);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
    {
      // Show, then HideImmediately inside BeginUpdate and EndUpdate creates the handle without
      // leaving the panel visible. BeginInvoke needs that handle to queue the retry.
      if (!IsHandleCreated)
      {
        // Invoke used to trigger Async code
        try
        {
          DockPanel.DockManager.BeginUpdate();
          DockPanel.Show();
          DockPanel.HideImmediately();
          DockPanel.DockManager.EndUpdate();
          BeginInvoke(new MethodInvoker(delegate { RequestFeatureContextMenu(iId, strContext, strDataSource); }));
        }
        catch (Exception e)
        {
          LogManager.GetLogger(GetType()).Error(e.Message, e);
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
        FavoritesSettings.FavoriteWrapper wrapper = GetFavoriteWrapper(iId);
        if (wrapper != null)
        {
          // The popup reads the wrapper from the label's Tag in OnFavoriteMenuBeforePopup and in
          // the menu item handlers, so Tag must be set before ShowPopup.
          _barLblFavorite.Tag = wrapper;
          _pmFavorite.ShowPopup(Cursor.Position);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Reacts only to type 2 requests in a favorites category, matched by prefix. strId is
    /// converted to a list position, so a non-numeric id throws into the catch below. It uses the
    /// same hidden show-and-retry trick as RequestFeatureContextMenu.
    /// </summary>
    private void OnObjectContextMenuRequested(int iType, String strId, int iLayer, String strCategory)
    {
      if (iType != 2 || !strCategory.StartsWith(((FavoritesSettings)_settings).ObjectCategoryProperties.Name))
      {
        return;
      }

      if (!IsHandleCreated)
      {
        // Invoke used to trigger Async code
        try
        {
          DockPanel.DockManager.BeginUpdate();
          DockPanel.Show();
          DockPanel.HideImmediately();
          DockPanel.DockManager.EndUpdate();
          BeginInvoke(new MethodInvoker(delegate { OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
        }
        catch (Exception e)
        {
          LogManager.GetLogger(GetType()).Error(e.Message, e);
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
        FavoritesSettings.FavoriteWrapper wrapper = GetFavoriteWrapper(Convert.ToInt32(strId));
        if (wrapper != null)
        {
          _barLblFavorite.Tag = wrapper;
          _pmFavorite.ShowPopup(Cursor.Position);
        }
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    private void OnObjectSelected(int iIndex, String strCategory, int bSelected)
    {
      OnObjectSelected(iIndex, strCategory, bSelected, false);
    }

    /// <summary>
    /// The category must match exactly here, not by prefix. Map selection is updated only on the
    /// first call, keyed as "&lt;index&gt;_&lt;category&gt;", for example "3_" plus the category
    /// name. The re-posted call passes bReentrant so it does not repeat that step.
    /// </summary>
    private void OnObjectSelected(int iIndex, String strCategory, int bSelected, bool bReentrant)
    {
      FavoritesSettings settings = (FavoritesSettings)_settings;
      // Only current module Context Menus
      if (strCategory != settings.ObjectCategoryProperties.Name)
      {
        return;
      }

      if (_formMap != null && iIndex >= 0 && iIndex < settings.FavoriteList.Count && !bReentrant)
      {
        if (bSelected > 0)
        {
          _formMap.AddSelection(iIndex + "_" + strCategory, settings.FavoriteList[iIndex].Geometry);
        }
        else
        {
          _formMap.RemoveSelection(iIndex + "_" + strCategory);
        }
      }

      // Only current module tab
      if (!IsHandleCreated || _bUpdating)
      {
        return;
      }

      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(delegate { OnObjectSelected(iIndex, strCategory, bSelected, true); }));
        return;
      }

      int iRowhandle = _gvFavorites.GetRowHandle(iIndex);
      if (iRowhandle < 0 || iRowhandle >= _gvFavorites.DataRowCount)
      {
        return;
      }

      try
      {
        // A select event selects and focuses the row. A deselect event changes neither selection
        // nor focus, and in both cases the row is scrolled into view.
        bool bSel = (bSelected > 0);
        if (_gvFavorites.IsRowSelected(iRowhandle) != bSel)
        {
          if (bSel)
          {
            _gvFavorites.SelectRow(iRowhandle);
          }
        }

        if (bSel && _gvFavorites.FocusedRowHandle != iRowhandle)
        {
          _gvFavorites.FocusedRowHandle = iRowhandle;
        }

        _gvFavorites.MakeRowVisible(iRowhandle);
      }
      catch (Exception e)
      {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    #endregion

    #region Event Handling

    private void OnFindItemClick(object sender, ItemClickEventArgs e)
    {
      if (_gvFavorites.IsFindPanelVisible == false)
      {
        _gvFavorites.ShowFindPanel();
      }
      else
      {
        _gvFavorites.HideFindPanel();
      }
    }

    /// <summary>
    /// Keeps the Find toggle's pressed state equal to the find panel's visibility on every layout
    /// pass, however the panel was opened or closed.
    /// </summary>
    private void OnFavoritesGridLayout(object sender, EventArgs e)
    {
      _barBtnFind.Down = _gvFavorites.IsFindPanelVisible;
    }

    /// <summary>
    /// Fills the menu header and the Visible check state from the wrapper stored in the label's Tag
    /// by whichever handler opened the menu.
    /// </summary>
    private void OnFavoriteMenuBeforePopup(object sender, CancelEventArgs e)
    {
      try
      {
        FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_barLblFavorite.Tag;
        _barLblFavorite.Caption = wrapper.Caption;

        _barBtnVisible.Down = wrapper.Visible;
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// Flips the wrapper's flag, then sends the new state to the engine object at the wrapper's
    /// list position.
    /// </summary>
    private void OnVisibleItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_barLblFavorite.Tag;
        wrapper.Visible = !wrapper.Visible;
        int iId = GetFavoriteIndex(wrapper);

        AlvoZoNET.SetObjectVisible(iId,
                                         ((FavoritesSettings)_settings).ObjectCategoryProperties.Name, wrapper.Visible ? 1 : 0);
        AlvoZoNET.RequestRender();

        UpdateFavoritesGrid();

        Dirty = true;

        if (_formMap != null)
        {
          _formMap.UpdateMap();
        }

        AlvoZoNET.RequestRender();
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// Asks for confirmation. The wrapper leaves the list only when the engine reports it removed
    /// the object (result above 0), so the list and the engine objects stay in step.
    /// </summary>
    private void OnRemoveItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_barLblFavorite.Tag;

        DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion,
                                                         SystemIcons.Question, MessageBoxButtons.YesNo);

        if (result == DialogResult.Yes)
        {
          FavoritesSettings settings = (FavoritesSettings)_settings;

          int iId = GetFavoriteIndex(wrapper);
          String strCategory = settings.ObjectCategoryProperties.Name;

          if (AlvoZoNET.RemoveObject(iId, strCategory) > 0)
          {
            settings.FavoriteList.Remove(wrapper);

            UpdateFavoritesGrid();

            AlvoZoNET.RequestRender();

            Dirty = true;

            if (_prvFavorites != null)
            {
              _prvFavorites.MarkDirty();
            }
            if (_formMap != null)
            {
              _formMap.UpdateMap();
            }
          }
        }
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// Pushes the row's Visible and Caption to the engine object at the same data-source index.
    /// e.Valid is set to true in finally, so an engine error is reported but never keeps the user
    /// stuck in the row.
    /// </summary>
    private void OnFavoritesGridValidateRow(object sender, ValidateRowEventArgs e)
    {
      try
      {
        int iObjectIndex = _gvFavorites.GetDataSourceRowIndex(e.RowHandle);
        String strCategory = ((FavoritesSettings)_settings).ObjectCategoryProperties.Name;
        FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)e.Row;

        AlvoZoNET.SetObjectVisible(iObjectIndex, strCategory, wrapper.Visible ? 1 : 0);
        AlvoZoNET.SetObjectCaption(iObjectIndex, strCategory, wrapper.Caption);

        AlvoZoNET.RequestRender();

        Dirty = true;

        if (_prvFavorites != null)
        {
          _prvFavorites.MarkDirty();
        }
        if (_formMap != null)
        {
          _formMap.UpdateMap();
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
      finally
      {
        e.Valid = true;
      }
    }

    private void OnFavoritesGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      // The toolbar Remove button is enabled only while a data row has focus.
      _barBtnRemove.Enabled = e.FocusedRowHandle >= 0;
      try
      {
        if (e.FocusedRowHandle >= 0)
        {
          String strCategory = ((FavoritesSettings)_settings).ObjectCategoryProperties.Name;
          // Selects the focused favorite's engine object unless a grid refresh is running. The
          // flag is set around the call so the ObjectSelected event it may raise does not move
          // grid focus again. Earlier selections are not cleared here.
          if (!_bUpdating)
          {
            _bUpdating = true;

            int iObjectIndex = _gvFavorites.GetDataSourceRowIndex(e.FocusedRowHandle);
            int bSelected = AlvoZoNET.IsObjectSelected(iObjectIndex, strCategory);
            if (bSelected != 1)
            {
              AlvoZoNET.SetObjectSelected(iObjectIndex, strCategory, 1);
              AlvoZoNET.RequestRender();
            }

            _bUpdating = false;
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    /// <summary>
    /// Saves the current camera as a favorite: position, direction and panorama image index. An
    /// index of zero or more later makes NavigateToFavorite restore that panorama image, and a
    /// negative one makes it fly to the position. The wrapper is built only after the engine object
    /// exists, keeping list position and object index aligned.
    /// </summary>
    private void OnAddBtnClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        FavoritesSettings settings = (FavoritesSettings)_settings;

        int iIndex = AlvoZoNET.CreateObject(4, settings.ObjectCategoryProperties.Name);
        if (iIndex >= 0)
        {
          FavoritesSettings.FavoriteWrapper wrapper = new FavoritesSettings.FavoriteWrapper();

          StringBuilder sb = new StringBuilder(512);
          AlvoZoNET.GetObjectCaption(iIndex, settings.ObjectCategoryProperties.Name, sb);
          wrapper.Caption = sb.ToString();
          wrapper.Visible = true;
          wrapper.Image = AlvoZoNET.GetCurrentPanoramaImageIndex();
          wrapper.PositionX = AlvoZoNET.GetCameraPositionX(0);
          wrapper.PositionY = AlvoZoNET.GetCameraPositionY(0);
          wrapper.PositionZ = AlvoZoNET.GetCameraPositionZ(0);
          wrapper.DirectionX = AlvoZoNET.GetCameraDirectionX(0);
          wrapper.DirectionY = AlvoZoNET.GetCameraDirectionY(0);
          wrapper.DirectionZ = AlvoZoNET.GetCameraDirectionZ(0);

          AlvoZoNET.SetObjectPosition(iIndex, settings.ObjectCategoryProperties.Name, wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ);
          AlvoZoNET.SetObjectColor(iIndex, settings.ObjectCategoryProperties.Name,
                                                   settings.ColorRed, settings.ColorGreen, settings.ColorBlue, settings.ColorAlpha);

          settings.FavoriteList.Add(wrapper);

          UpdateFavoritesGrid();

          AlvoZoNET.RequestRender();

          Dirty = true;

          if (_prvFavorites != null)
          {
            _prvFavorites.MarkDirty();
          }
          if (_formMap != null)
          {
            _formMap.UpdateMap();
          }
        }
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// Runs only while a row has focus, but the favorite removed is the first selected row. Its
    /// data-source index is passed to the engine, and the list entry is removed only after the
    /// engine confirms.
    /// </summary>
    private void OnRemoveBtnClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        if (_gvFavorites.FocusedRowHandle >= 0)
        {
          DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion,
                                                           SystemIcons.Question, MessageBoxButtons.YesNo);

          if (result == DialogResult.Yes)
          {
            FavoritesSettings settings = (FavoritesSettings)_settings;

            String strCategory = settings.ObjectCategoryProperties.Name;
            int iId = _gvFavorites.GetDataSourceRowIndex(_gvFavorites.GetSelectedRows()[0]);

            if (AlvoZoNET.RemoveObject(iId, strCategory) > 0)
            {
              FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_gvFavorites.GetRow(_gvFavorites.GetSelectedRows()[0]);
              settings.FavoriteList.Remove(wrapper);

              AlvoZoNET.RequestRender();

              UpdateFavoritesGrid();

              Dirty = true;

              if (_prvFavorites != null)
              {
                _prvFavorites.MarkDirty();
              }

              if (_formMap != null)
              {
                _formMap.UpdateMap();
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// Closing the editor and posting the row right away makes ValidateRow push the checkbox change
    /// to the engine, rather than waiting for the user to leave the row.
    /// </summary>
    private void OnVisibilityEditValueChanged(object sender, EventArgs e)
    {
      _gvFavorites.CloseEditor();
      _gvFavorites.UpdateCurrentRow();
    }

    private void OnShapeImportItemClick(object sender, ItemClickEventArgs e)
    {
      DoShapeImport();
    }

    private void OnXyzImportItemClick(object sender, ItemClickEventArgs e)
    {
      DoXyzImport();
    }

    private void OnShapeExportItemClick(object sender, ItemClickEventArgs e)
    {
      DoShapeExport();
    }

    private void OnXyzExportItemClick(object sender, ItemClickEventArgs e)
    {
      DoXyzExport();
    }

    private void OnDirectoryExportItemClick(object sender, ItemClickEventArgs e)
    {
      DoDirectoryExport();
    }

    private void OnNavigateItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_barLblFavorite.Tag;
        NavigateToFavorite(wrapper);
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// A left click on the Visible cell toggles the flag directly and marks the event handled, so
    /// the checkbox editor does not toggle it a second time. A right click opens the favorite menu
    /// at the click point, converted to screen coordinates.
    /// </summary>
    private void OnFavoritesGridRowCellClick(object sender, RowCellClickEventArgs e)
    {
      try
      {
        if (e.RowHandle >= 0)
        {
          if (e.Button == MouseButtons.Left)
          {
            if (e.Column == _colVisible)
            {
              FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_gvFavorites.GetRow(e.RowHandle);
              if (wrapper != null)
              {
                wrapper.Visible = !wrapper.Visible;
                _gvFavorites.RefreshRow(e.RowHandle);

                int iId = GetFavoriteIndex(wrapper);

                AlvoZoNET.SetObjectVisible(iId,
                  ((FavoritesSettings)_settings).ObjectCategoryProperties.Name, wrapper.Visible ? 1 : 0);
                AlvoZoNET.RequestRender();

                Dirty = true;

                if (_formMap != null)
                {
                  _formMap.UpdateMap();
                }

                e.Handled = true;
              }
            }
          }
          else if (e.Button == MouseButtons.Right)
          {
            FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_gvFavorites.GetRow(e.RowHandle);

            _barLblFavorite.Tag = wrapper;
            _pmFavorite.ShowPopup(_gridFavorites.PointToScreen(e.Location));
            e.Handled = true;
          }
        }
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// The mouse position is hit-tested so that double-clicks on headers or empty space do not
    /// navigate.
    /// </summary>
    private void OnFavoritesGridDoubleClick(object sender, EventArgs e)
    {
      System.Drawing.Point point = _gridFavorites.PointToClient(Control.MousePosition);
      GridHitInfo info = _gvFavorites.CalcHitInfo(point);

      if (info.InRow || info.InRowCell)
      {
        FavoritesSettings.FavoriteWrapper wrapper = (FavoritesSettings.FavoriteWrapper)_gvFavorites.GetRow(info.RowHandle);
        NavigateToFavorite(wrapper);
      }
    }

    /// <summary>
    /// The counter follows list position, matching the engine object indexes. The inner catch ends
    /// the loop at the first failing call, but the refresh, map update and Dirty below still run;
    /// later wrappers keep their old state.
    /// </summary>
    private void OnShowAllBtnClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        FavoritesSettings settings = (FavoritesSettings)_settings;

        try
        {
          int iId = 0;
          foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
          {
            wrapper.Visible = true;
            AlvoZoNET.SetObjectVisible(iId,
                                             settings.ObjectCategoryProperties.Name, 1);
            ++iId;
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

        UpdateFavoritesGrid();

        if (_prvFavorites != null)
        {
          _prvFavorites.MarkDirty();
        }

        if (_formMap != null)
        {
          _formMap.UpdateMap();
        }

        Dirty = true;
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    /// <summary>
    /// Mirrors OnShowAllBtnClick, with false and 0 in place of true and 1.
    /// </summary>
    private void OnHideAllBtnClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        FavoritesSettings settings = (FavoritesSettings)_settings;

        try
        {
          int iId = 0;
          foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
          {
            wrapper.Visible = false;
            AlvoZoNET.SetObjectVisible(iId,
                                             settings.ObjectCategoryProperties.Name, 0);
            ++iId;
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

        UpdateFavoritesGrid();

        if (_prvFavorites != null)
        {
          _prvFavorites.MarkDirty();
        }

        if (_formMap != null)
        {
          _formMap.UpdateMap();
        }

        Dirty = true;
      }
      catch (Exception exception)
      {
        LogManager.GetLogger(GetType()).Error(exception.Message, exception);
        TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
      }
    }

    #endregion

    #region Implementation

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: creates the grid with its Visible and Caption columns, the toolbar, and the
    /// import, export and per-favorite popup menus, and wires them to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavoritesForm));
      this._gridFavorites = new DevExpress.XtraGrid.GridControl();
      this._gvFavorites = new DevExpress.XtraGrid.Views.Grid.GridView();
      this._colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
      this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
      this._barFavorites = new DevExpress.XtraBars.Bar();
      this._barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
      this._btnBtnShowAll = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnHideAll = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnFind = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnImport = new DevExpress.XtraBars.BarButtonItem();
      this._pmImport = new DevExpress.XtraBars.PopupMenu(this.components);
      this._barBtnImportShapefile = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnImportXyz = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnExport = new DevExpress.XtraBars.BarButtonItem();
      this._pmExport = new DevExpress.XtraBars.PopupMenu(this.components);
      this._barBtnExportShapefile = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnExportXyz = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnExportDirectory = new DevExpress.XtraBars.BarButtonItem();
      this._pmFavorite = new DevExpress.XtraBars.PopupMenu(this.components);
      this._barLblFavorite = new DevExpress.XtraBars.BarStaticItem();
      this._barBtnVisible = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnNavigate = new DevExpress.XtraBars.BarButtonItem();
      this._barBtnRemoveFavorite = new DevExpress.XtraBars.BarButtonItem();
      this._pnlContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._gridFavorites)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._gvFavorites)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._pmImport)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._pmExport)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._pmFavorite)).BeginInit();
      this.SuspendLayout();
      // 
      // _pnlContent
      // 
      this._pnlContent.Controls.Add(this._gridFavorites);
      this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
      resources.ApplyResources(this._pnlContent, "_pnlContent");
      // 
      // _barStatus
      // 
      this._barStatus.OptionsBar.AllowQuickCustomization = false;
      this._barStatus.OptionsBar.DisableClose = true;
      this._barStatus.OptionsBar.DisableCustomization = true;
      this._barStatus.OptionsBar.DrawDragBorder = false;
      this._barStatus.OptionsBar.UseWholeRow = true;
      // 
      // _barBtnPreferences
      // 
      this._barBtnPreferences.CategoryGuid = new System.Guid("0040a8d3-89c6-41e4-9c54-762fc286e1c2");
      this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
      // 
      // _mgrBar
      // 
      this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barFavorites});
      this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories4")))});
      this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
      this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnAdd,
            this._barBtnRemove,
            this._btnBtnShowAll,
            this._barBtnHideAll,
            this._barBtnFind,
            this._barBtnImport,
            this._barBtnExport,
            this._barBtnImportShapefile,
            this._barBtnImportXyz,
            this._barBtnExportShapefile,
            this._barBtnExportXyz,
            this._barBtnExportDirectory,
            this._barLblFavorite,
            this._barBtnVisible,
            this._barBtnRemoveFavorite,
            this._barBtnNavigate});
      this._mgrBar.MaxItemId = 17;
      // 
      // _gridFavorites
      // 
      resources.ApplyResources(this._gridFavorites, "_gridFavorites");
      this._gridFavorites.EmbeddedNavigator.Buttons.Append.Visible = false;
      this._gridFavorites.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
      this._gridFavorites.EmbeddedNavigator.Buttons.Edit.Visible = false;
      this._gridFavorites.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
      this._gridFavorites.EmbeddedNavigator.Buttons.Remove.Visible = false;
      this._gridFavorites.MainView = this._gvFavorites;
      this._gridFavorites.Name = "_gridFavorites";
      this._gridFavorites.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPickEdit1,
            this.repositoryItemCheckEdit1});
      this._hlpProvider.SetShowHelp(this._gridFavorites, ((bool)(resources.GetObject("_gridFavorites.ShowHelp"))));
      this._gridFavorites.UseEmbeddedNavigator = true;
      this._gridFavorites.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvFavorites});
      // 
      // _gvFavorites
      // 
      this._gvFavorites.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colVisible,
            this._colCaption});
      this._gvFavorites.GridControl = this._gridFavorites;
      this._gvFavorites.Name = "_gvFavorites";
      this._gvFavorites.OptionsCustomization.AllowColumnMoving = false;
      this._gvFavorites.OptionsCustomization.AllowFilter = false;
      this._gvFavorites.OptionsCustomization.AllowGroup = false;
      this._gvFavorites.OptionsCustomization.AllowQuickHideColumns = false;
      this._gvFavorites.OptionsMenu.EnableColumnMenu = false;
      this._gvFavorites.OptionsMenu.EnableFooterMenu = false;
      this._gvFavorites.OptionsMenu.EnableGroupPanelMenu = false;
      this._gvFavorites.OptionsSelection.EnableAppearanceFocusedCell = false;
      this._gvFavorites.OptionsView.ShowGroupPanel = false;
      this._gvFavorites.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnFavoritesGridRowCellClick);
      this._gvFavorites.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFavoritesGridFocusedRowChanged);
      this._gvFavorites.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnFavoritesGridValidateRow);
      this._gvFavorites.DoubleClick += new System.EventHandler(this.OnFavoritesGridDoubleClick);
      this._gvFavorites.Layout += new System.EventHandler(this.OnFavoritesGridLayout);
      // 
      // _colVisible
      // 
      this._colVisible.ColumnEdit = this.repositoryItemCheckEdit1;
      this._colVisible.FieldName = "Visible";
      this._colVisible.Name = "_colVisible";
      this._colVisible.OptionsColumn.AllowMove = false;
      this._colVisible.OptionsColumn.AllowShowHide = false;
      this._colVisible.OptionsColumn.AllowSize = false;
      this._colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this._colVisible.OptionsColumn.FixedWidth = true;
      this._colVisible.OptionsFilter.AllowFilter = false;
      resources.ApplyResources(this._colVisible, "_colVisible");
      // 
      // repositoryItemCheckEdit1
      // 
      resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.OnVisibilityEditValueChanged);
      // 
      // _colCaption
      // 
      this._colCaption.FieldName = "Caption";
      this._colCaption.Name = "_colCaption";
      this._colCaption.OptionsColumn.AllowMove = false;
      this._colCaption.OptionsColumn.AllowShowHide = false;
      this._colCaption.OptionsFilter.AllowAutoFilter = false;
      resources.ApplyResources(this._colCaption, "_colCaption");
      // 
      // repositoryItemColorPickEdit1
      // 
      resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
      this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
      this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
      // 
      // standaloneBarDockControl1
      // 
      resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
      this.standaloneBarDockControl1.CausesValidation = false;
      this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
      this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
      // 
      // _barFavorites
      // 
      this._barFavorites.BarName = "Main Menu";
      this._barFavorites.DockCol = 0;
      this._barFavorites.DockRow = 0;
      this._barFavorites.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      this._barFavorites.FloatLocation = new System.Drawing.Point(335, 235);
      this._barFavorites.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._btnBtnShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExport)});
      this._barFavorites.OptionsBar.AllowQuickCustomization = false;
      this._barFavorites.OptionsBar.DisableClose = true;
      this._barFavorites.OptionsBar.DisableCustomization = true;
      this._barFavorites.OptionsBar.DrawBorder = false;
      this._barFavorites.OptionsBar.DrawDragBorder = false;
      this._barFavorites.OptionsBar.UseWholeRow = true;
      this._barFavorites.StandaloneBarDockControl = this.standaloneBarDockControl1;
      resources.ApplyResources(this._barFavorites, "_barFavorites");
      // 
      // _barBtnAdd
      // 
      resources.ApplyResources(this._barBtnAdd, "_barBtnAdd");
      this._barBtnAdd.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._barBtnAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnAdd.Glyph")));
      this._barBtnAdd.Id = 1;
      this._barBtnAdd.Name = "_barBtnAdd";
      this._barBtnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddBtnClick);
      // 
      // _barBtnRemove
      // 
      resources.ApplyResources(this._barBtnRemove, "_barBtnRemove");
      this._barBtnRemove.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._barBtnRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRemove.Glyph")));
      this._barBtnRemove.Id = 2;
      this._barBtnRemove.Name = "_barBtnRemove";
      this._barBtnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveBtnClick);
      // 
      // _btnBtnShowAll
      // 
      resources.ApplyResources(this._btnBtnShowAll, "_btnBtnShowAll");
      this._btnBtnShowAll.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._btnBtnShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_btnBtnShowAll.Glyph")));
      this._btnBtnShowAll.Id = 3;
      this._btnBtnShowAll.Name = "_btnBtnShowAll";
      this._btnBtnShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowAllBtnClick);
      // 
      // _barBtnHideAll
      // 
      resources.ApplyResources(this._barBtnHideAll, "_barBtnHideAll");
      this._barBtnHideAll.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._barBtnHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHideAll.Glyph")));
      this._barBtnHideAll.Id = 4;
      this._barBtnHideAll.Name = "_barBtnHideAll";
      this._barBtnHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHideAllBtnClick);
      // 
      // _barBtnFind
      // 
      this._barBtnFind.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this._barBtnFind, "_barBtnFind");
      this._barBtnFind.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._barBtnFind.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFind.Glyph")));
      this._barBtnFind.Id = 5;
      this._barBtnFind.Name = "_barBtnFind";
      this._barBtnFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFindItemClick);
      // 
      // _barBtnImport
      // 
      this._barBtnImport.ActAsDropDown = true;
      this._barBtnImport.AllowDrawArrow = true;
      this._barBtnImport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
      resources.ApplyResources(this._barBtnImport, "_barBtnImport");
      this._barBtnImport.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._barBtnImport.DropDownControl = this._pmImport;
      this._barBtnImport.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnImport.Glyph")));
      this._barBtnImport.Id = 6;
      this._barBtnImport.Name = "_barBtnImport";
      // 
      // _pmImport
      // 
      this._pmImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportShapefile),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportXyz)});
      this._pmImport.Manager = this._mgrBar;
      this._pmImport.Name = "_pmImport";
      // 
      // _barBtnImportShapefile
      // 
      resources.ApplyResources(this._barBtnImportShapefile, "_barBtnImportShapefile");
      this._barBtnImportShapefile.CategoryGuid = new System.Guid("17f094f5-693b-4fe4-b677-c2f3c332cb6b");
      this._barBtnImportShapefile.Id = 8;
      this._barBtnImportShapefile.Name = "_barBtnImportShapefile";
      this._barBtnImportShapefile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShapeImportItemClick);
      // 
      // _barBtnImportXyz
      // 
      resources.ApplyResources(this._barBtnImportXyz, "_barBtnImportXyz");
      this._barBtnImportXyz.CategoryGuid = new System.Guid("17f094f5-693b-4fe4-b677-c2f3c332cb6b");
      this._barBtnImportXyz.Id = 9;
      this._barBtnImportXyz.Name = "_barBtnImportXyz";
      this._barBtnImportXyz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnXyzImportItemClick);
      // 
      // _barBtnExport
      // 
      this._barBtnExport.ActAsDropDown = true;
      this._barBtnExport.AllowDrawArrow = true;
      this._barBtnExport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
      resources.ApplyResources(this._barBtnExport, "_barBtnExport");
      this._barBtnExport.CategoryGuid = new System.Guid("75759311-0780-40c8-ab12-68a3eaee3d5f");
      this._barBtnExport.DropDownControl = this._pmExport;
      this._barBtnExport.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnExport.Glyph")));
      this._barBtnExport.Id = 7;
      this._barBtnExport.Name = "_barBtnExport";
      // 
      // _pmExport
      // 
      this._pmExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExportShapefile),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExportXyz),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExportDirectory, true)});
      this._pmExport.Manager = this._mgrBar;
      this._pmExport.Name = "_pmExport";
      // 
      // _barBtnExportShapefile
      // 
      resources.ApplyResources(this._barBtnExportShapefile, "_barBtnExportShapefile");
      this._barBtnExportShapefile.CategoryGuid = new System.Guid("03b96804-086c-458d-b153-5f582a6c0310");
      this._barBtnExportShapefile.Id = 10;
      this._barBtnExportShapefile.Name = "_barBtnExportShapefile";
      this._barBtnExportShapefile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShapeExportItemClick);
      // 
      // _barBtnExportXyz
      // 
      resources.ApplyResources(this._barBtnExportXyz, "_barBtnExportXyz");
      this._barBtnExportXyz.CategoryGuid = new System.Guid("03b96804-086c-458d-b153-5f582a6c0310");
      this._barBtnExportXyz.Id = 11;
      this._barBtnExportXyz.Name = "_barBtnExportXyz";
      this._barBtnExportXyz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnXyzExportItemClick);
      // 
      // _barBtnExportDirectory
      // 
      resources.ApplyResources(this._barBtnExportDirectory, "_barBtnExportDirectory");
      this._barBtnExportDirectory.CategoryGuid = new System.Guid("03b96804-086c-458d-b153-5f582a6c0310");
      this._barBtnExportDirectory.Id = 12;
      this._barBtnExportDirectory.Name = "_barBtnExportDirectory";
      this._barBtnExportDirectory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDirectoryExportItemClick);
      // 
      // _pmFavorite
      // 
      this._pmFavorite.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblFavorite),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNavigate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveFavorite, true)});
      this._pmFavorite.Manager = this._mgrBar;
      this._pmFavorite.Name = "_pmFavorite";
      this._pmFavorite.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnFavoriteMenuBeforePopup);
      // 
      // _barLblFavorite
      // 
      resources.ApplyResources(this._barLblFavorite, "_barLblFavorite");
      this._barLblFavorite.CategoryGuid = new System.Guid("5b8f13bd-c35b-4c85-97b5-27ed46bab8eb");
      this._barLblFavorite.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblFavorite.Glyph")));
      this._barLblFavorite.Id = 13;
      this._barLblFavorite.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemAppearance.Disabled.Font")));
      this._barLblFavorite.ItemAppearance.Disabled.Options.UseFont = true;
      this._barLblFavorite.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemAppearance.Hovered.Font")));
      this._barLblFavorite.ItemAppearance.Hovered.Options.UseFont = true;
      this._barLblFavorite.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemAppearance.Normal.Font")));
      this._barLblFavorite.ItemAppearance.Normal.Options.UseFont = true;
      this._barLblFavorite.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemAppearance.Pressed.Font")));
      this._barLblFavorite.ItemAppearance.Pressed.Options.UseFont = true;
      this._barLblFavorite.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemInMenuAppearance.Disabled.Font")));
      this._barLblFavorite.ItemInMenuAppearance.Disabled.Options.UseFont = true;
      this._barLblFavorite.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemInMenuAppearance.Hovered.Font")));
      this._barLblFavorite.ItemInMenuAppearance.Hovered.Options.UseFont = true;
      this._barLblFavorite.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemInMenuAppearance.Normal.Font")));
      this._barLblFavorite.ItemInMenuAppearance.Normal.Options.UseFont = true;
      this._barLblFavorite.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFavorite.ItemInMenuAppearance.Pressed.Font")));
      this._barLblFavorite.ItemInMenuAppearance.Pressed.Options.UseFont = true;
      this._barLblFavorite.Name = "_barLblFavorite";
      this._barLblFavorite.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // _barBtnVisible
      // 
      this._barBtnVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this._barBtnVisible, "_barBtnVisible");
      this._barBtnVisible.CategoryGuid = new System.Guid("5b8f13bd-c35b-4c85-97b5-27ed46bab8eb");
      this._barBtnVisible.Id = 14;
      this._barBtnVisible.Name = "_barBtnVisible";
      this._barBtnVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVisibleItemClick);
      // 
      // _barBtnNavigate
      // 
      resources.ApplyResources(this._barBtnNavigate, "_barBtnNavigate");
      this._barBtnNavigate.CategoryGuid = new System.Guid("5b8f13bd-c35b-4c85-97b5-27ed46bab8eb");
      this._barBtnNavigate.Id = 16;
      this._barBtnNavigate.Name = "_barBtnNavigate";
      this._barBtnNavigate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavigateItemClick);
      // 
      // _barBtnRemoveFavorite
      // 
      resources.ApplyResources(this._barBtnRemoveFavorite, "_barBtnRemoveFavorite");
      this._barBtnRemoveFavorite.CategoryGuid = new System.Guid("5b8f13bd-c35b-4c85-97b5-27ed46bab8eb");
      this._barBtnRemoveFavorite.Id = 15;
      this._barBtnRemoveFavorite.Name = "_barBtnRemoveFavorite";
      this._barBtnRemoveFavorite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveItemClick);
      // 
      // FavoritesForm
      // 
      this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("FavoritesForm.Appearance.Font")));
      this.Appearance.Options.UseFont = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.HasProperties = true;
      this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FavoritesForm.HelpNavigator"))));
      this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("FavoritesForm.LargeIcon")));
      this.Name = "FavoritesForm";
      this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("FavoritesForm.ShowHelp"))));
      this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("FavoritesForm.SmallIcon")));
      this._pnlContent.ResumeLayout(false);
      this._pnlContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._gridFavorites)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._gvFavorites)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._pmImport)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._pmExport)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._pmFavorite)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Status-bar item whose glyph and hint show whether the feature is available; it is not part
    /// of the designer layout.
    /// </summary>
    private readonly BarStaticItem _barItemFavorites;
    /// <summary>
    /// Set during UpdateFavoritesGrid and while a grid focus change is pushed to the engine.
    /// OnObjectSelected, FocusFeature and the focus handler read it to break selection loops.
    /// </summary>
    private bool _bUpdating;

    /// <summary>
    /// Both layers stay null until RegisterMapLayer runs, which is why every use of them is
    /// null-checked.
    /// </summary>
    private VectorLayer _layerFavorites;
    private LabelLayer _layerLabels;
    /// <summary>
    /// Wraps FavoriteList for the map. MarkDirty must follow list changes so the map reads the
    /// edited list.
    /// </summary>
    private OptimizedGeometryProvider<FavoritesSettings.FavoriteWrapper> _prvFavorites;

    /// <summary>
    /// Read-only. Set once in the constructor and used for layer creation, selection highlighting
    /// and map redraws.
    /// </summary>
    private readonly MapForm _formMap;

    private System.ComponentModel.IContainer components;
    private GridControl _gridFavorites;
    private GridView _gvFavorites;
    private GridColumn _colVisible;
    private GridColumn _colCaption;
    private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
    private StandaloneBarDockControl standaloneBarDockControl1;
    private Bar _barFavorites;
    private BarButtonItem _barBtnAdd;
    private BarButtonItem _barBtnRemove;
    private BarButtonItem _btnBtnShowAll;
    private BarButtonItem _barBtnHideAll;
    private BarButtonItem _barBtnFind;
    private BarButtonItem _barBtnImport;
    private PopupMenu _pmImport;
    private BarButtonItem _barBtnImportShapefile;
    private BarButtonItem _barBtnImportXyz;
    private BarButtonItem _barBtnExport;
    private PopupMenu _pmExport;
    private BarButtonItem _barBtnExportShapefile;
    private BarButtonItem _barBtnExportXyz;
    private BarButtonItem _barBtnExportDirectory;
    private PopupMenu _pmFavorite;
    private BarStaticItem _barLblFavorite;
    private BarButtonItem _barBtnVisible;
    private BarButtonItem _barBtnRemoveFavorite;
    private BarButtonItem _barBtnNavigate;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;

    #endregion
  }
}
