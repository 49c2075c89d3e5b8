/*
 * Dialog that prepares a working copy of the open project and lists, per tool, the items another
 * project holds so the user can tick which ones to import. On load it copies the project file and
 * its data folder into a fresh temp directory, leaving out the ortho raster and photo data
 * folders. It then reopens that copy into _project and labels each tab from the matching tool
 * control. Each Initialize method turns one tool's settings into wrapper rows with an Import flag
 * and binds them to that tool's grid inside a BeginUpdate/EndUpdate pair. The select-all and
 * unselect-all handlers flip those flags on the bound list and refresh the grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Microsoft.Data.Sqlite;
using AlvoZo.Properties;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Favorites;
using AlvoZo.UI.Tools.GeoImager;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.UI.Tools.OrthoRaster;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.UI.Tools.VolumeCalculator;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using log4net;
using Shared.Core;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;

#endregion

namespace AlvoZo.UI.Forms
{
   /// <summary> Little dialog form for importing data from another project into the
   /// current project. </summary>
   internal partial class ProjectImportForm : TemplateDialogForm
   {
      #region Private Variables

      /// <summary>
      /// Starts as the project passed to the constructor. OnFormLoad replaces it with the copy
      /// restored from NewProjectFilename, so after loading every use of this field refers to the
      /// temp copy, not to the project the user has open.
      /// </summary>
      private AlvoZoProject _project;
      /// <summary>
      /// Tool controls whose runtime type decides which tab receives their icon, caption and
      /// tooltip. It is read only in OnFormLoad and is never modified by this form.
      /// </summary>
      private readonly IList<TemplateToolControl> _listTools;
      /// <summary>
      /// Project whose file location anchors the photo database path in InitializePhotos. Its
      /// Filename is read there without a null check, so it has to be assigned before that method
      /// runs.
      /// </summary>
      private AlvoZoProject _projectSource;

      #endregion

      #region Designer Variables

      /// <summary>
      /// Designer-created container plus the controls below: one tab per tool, each with its own
      /// grid, check column, bar and select/unselect buttons, and a group of options for name
      /// conflicts.
      /// </summary>
      private IContainer components;
      private GroupControl _grpSource;
      private SimpleButton _btnImport;
      private XtraTabControl _ctrlTabs;
      private XtraTabPage _tabFavorites;
      private XtraTabPage _tabObjects;
      private TableLayoutPanel tableLayoutPanel1;
      private TextEdit _textSource;
      private SimpleButton _btnBrowse;
      private XtraTabPage _tabRegions;
      private XtraTabPage _tabPhotos;
      private XtraTabPage _tabVector;
      private XtraTabPage _tabProfiles;
      private XtraTabPage _tabMeasurements;
      private XtraTabPage _tabVolumes;
      private XtraTabPage _tabRaster;
      private GridControl _gridFavorites;
      private GridView _gvFavorites;
      private GridColumn _colSelected;
      private GridColumn _colName;
      private BarManager _mgrBar;
      private Bar _barFavorites;
      private BarButtonItem _barBtnFavoritesSelectAll;
      private BarButtonItem _barBtnFavoritesUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl1;
      private BarDockControl barDockControlTop;
      private BarDockControl barDockControlBottom;
      private BarDockControl barDockControlLeft;
      private BarDockControl barDockControlRight;
      private GroupControl _grpNameConflictBehavior;
      private TableLayoutPanel tableLayoutPanel2;
      private CheckEdit _checkConflictCaseSensitive;
      private CheckEdit _radioConflictKeepExisting;
      private CheckEdit _radioConflictReplaceExisting;
      private RepositoryItemCheckEdit repositoryItemCheckEdit1;
      private Bar _barRegions;
      private BarButtonItem _barBtnRegionsSelectAll;
      private BarButtonItem _barBtnRegionsUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl2;
      private GridControl _gridRegions;
      private GridView _gvRegions;
      private GridColumn gridColumn1;
      private RepositoryItemCheckEdit repositoryItemCheckEdit2;
      private GridColumn gridColumn2;
      private Bar _barObjects;
      private StandaloneBarDockControl standaloneBarDockControl3;
      private GridControl _gridObjects;
      private GridView _gvObjects;
      private GridColumn gridColumn3;
      private RepositoryItemCheckEdit repositoryItemCheckEdit3;
      private GridColumn gridColumn4;
      private GridColumn gridColumn5;
      private BarButtonItem _barBtnObjectsSelectAll;
      private BarButtonItem _barBtnObjectsUnselectAll;
      private GridControl _gridMeasurements;
      private GridView _gvMeasurements;
      private GridColumn gridColumn6;
      private RepositoryItemCheckEdit repositoryItemCheckEdit4;
      private GridColumn gridColumn7;
      private GridColumn gridColumn8;
      private Bar _barMeasurements;
      private StandaloneBarDockControl standaloneBarDockControl4;
      private BarButtonItem _barBtnMeasurementsSelectAll;
      private BarButtonItem _barBtnMeasurementsUnselectAll;
      private Bar _barProfiles;
      private BarButtonItem _barBtnProfilesSelectAll;
      private BarButtonItem _barBtnProfilesUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl5;
      private Bar _barVolumes;
      private BarButtonItem _barBtnVolumesSelectAll;
      private BarButtonItem _barBtnVolumensUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl6;
      private GridControl _gridProfiles;
      private GridView _gvProfiles;
      private GridColumn gridColumn9;
      private RepositoryItemCheckEdit repositoryItemCheckEdit5;
      private GridColumn gridColumn10;
      private Bar _barRasters;
      private BarButtonItem _barBtnRastersSelectAll;
      private BarButtonItem _barBtnRastersUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl7;
      private GridControl _gridVolumes;
      private GridView _gvVolumes;
      private GridColumn gridColumn11;
      private RepositoryItemCheckEdit repositoryItemCheckEdit6;
      private GridColumn gridColumn12;
      private GridControl _gridRasters;
      private GridView _gvRasters;
      private GridColumn gridColumn13;
      private RepositoryItemCheckEdit repositoryItemCheckEdit7;
      private GridColumn gridColumn14;
      private Bar _barVector;
      private BarButtonItem _barVectorSelectAll;
      private BarButtonItem _barVectorUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl8;
      private GridControl _gridVector;
      private GridView _gvVector;
      private GridColumn gridColumn15;
      private RepositoryItemCheckEdit repositoryItemCheckEdit8;
      private GridColumn gridColumn16;
      private GridColumn gridColumn17;
      private Bar _barPhotos;
      private BarButtonItem _barBtnPhotosSelectAll;
      private BarButtonItem _barBtnPhotosUnselectAll;
      private StandaloneBarDockControl standaloneBarDockControl9;
      private GridControl _gridPhotos;
      private GridView _gvPhotos;
      private GridColumn gridColumn18;
      private RepositoryItemCheckEdit repositoryItemCheckEdit9;
      private GridColumn gridColumn19;
      private CheckEdit _radioConflictKeepBoth;

      #endregion

      #region Constructors

      /// <summary> Constructor </summary>
      /// <param name="project"> Project, where the import should take place. </param>
      /// <param name="listTools"> A list, which contains all available tools. This method needs this
      /// for supporting the user by using tool specific images for specified tabs. </param>
      public ProjectImportForm(AlvoZoProject project,
                               IList<TemplateToolControl> listTools)
      {
         // If InitializeComponent throws, the error is logged, shown to the user and the form
         // closes itself. In that case the assignments below are skipped, so _project and
         // _listTools stay unset.
         try
         {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Stored exactly as given. OnFormLoad later swaps _project for the restored temp copy,
            // while _listTools keeps the original list.
            _project = project;
            _listTools = listTools;
         }
         catch (Exception ex)
         {
            log4net.ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            this.Close();
         }
      }

      #endregion

      #region Public Properties

      /// <summary> When the importing process is finished, this attribute contains the filename, which
      /// is the current filename of the updated project. </summary>
      public string NewProjectFilename { get; private set; }

      #endregion

      #region Private Methods

      /// <summary>   Initializes the favorites described by settings. </summary>
      /// <param name="settings"> Options for controlling the operation. </param>
      private void InitializteFavorites(FavoritesSettings settings)
      {
         // Builds one row per favorite from its caption, with null as the third argument because
         // favorites have no category, then binds the list to the grid. The finally block
         // refreshes and ends the update even when building fails, so the grid is never left
         // locked by BeginUpdate. On failure the earlier DataSource stays bound, because the
         // assignment is skipped.
         try
         {
            _gridFavorites.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (FavoritesSettings.FavoriteWrapper wrapper in settings.FavoriteList)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Caption, null));
            }

            // Assigning a new list replaces any earlier rows, so calling this method again
            // rebuilds the tab instead of appending to it.
            _gridFavorites.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridFavorites.RefreshDataSource();
            _gridFavorites.EndUpdate();
         }
      }

      private void InitializeObjects(ObjectSettings settings)
      {
         // Same pattern as the favorites tab, except that objects also pass their Category as the
         // third value, so rows carry a category alongside the caption.
         try
         {
            _gridObjects.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (ObjectSettings.ObjectWrapper wrapper in settings.ObjectList)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Caption, wrapper.Category));
            }

            _gridObjects.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridObjects.RefreshDataSource();
            _gridObjects.EndUpdate();
         }
      }

      private void InitializeRegions(RegionsSettings settings)
      {
         // Regions carry only a caption, so the third argument is null, as for favorites. A
         // failure keeps whatever source was bound before, and the finally block still releases
         // the grid.
         try
         {
            _gridRegions.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (RegionsSettings.RegionWrapper wrapper in settings.RegionList)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Caption, null));
            }

            _gridRegions.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridRegions.RefreshDataSource();
            _gridRegions.EndUpdate();
         }
      }

      private void InitializeVectorData(VectorDataSettings settings)
      {
         // Vector layers are listed by Title rather than Caption. The third value is a resource
         // string chosen from the layer's type instead of a stored category.
         try
         {
            _gridVector.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (VectorDataSettings.LayerWrapper wrapper in settings.Layers)
            {
               // Shapefile layers map to strDatabase and every other VectorType maps to
               // strFilesystem. Changing the enum therefore changes which label a row shows.
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Title,
                                                              wrapper.Type == VectorDataSettings.VectorType.Shapefile
                                                                 ? Resources.strDatabase
                                                                 : Resources.strFilesystem));
            }

            _gridVector.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridVector.RefreshDataSource();
            _gridVector.EndUpdate();
         }
      }

      private void InitializePhotos(GeoImagerSettings settings)
      {
         // Unlike the other tabs, photo rows are read from a SQLite database. The settings only
         // supply the folder where that database lives, and each row holds an id and a full path
         // instead of a settings wrapper.
         try
         {
            _gridPhotos.BeginUpdate();
            List<PhotoImportWrapper> listObjectWrappers = new List<PhotoImportWrapper>();

            // DataPath is resolved against the folder of _projectSource's file. For example, a
            // source file in folder S with DataPath data\photos gives S\data\photos\geoimager.db.
            // If DataPath is already rooted, Path.Combine returns it unchanged and the project
            // folder is ignored.
            string settingsDataPath = Path.Combine(Path.GetDirectoryName(_projectSource.Filename), settings.DataPath);
            string photoDatabaseFilename = Path.Combine(settingsDataPath, @"geoimager.db");

            // A missing database is not treated as an error. The grid is simply bound to an empty
            // list.
            if (File.Exists(photoDatabaseFilename))
            {
               // The inner catch shows read errors without logging them and lets the method
               // continue. Rows read before the failure are still bound, so the grid can show a
               // partial list.
               try
               {
                  SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
                  builder.DataSource = photoDatabaseFilename;
                  string connectionString = builder.ConnectionString;
                  using (DbConnection connection = SqliteHelper.GetSqliteConnection(connectionString, true))
                  {
                     using (DbCommand command = connection.CreateCommand())
                     {
                        // Column order matters: id is read as column 0 with GetInt32 and fullpath
                        // as column 1 with GetString. A NULL fullpath makes GetString throw, which
                        // ends reading in the inner catch.
                        command.CommandText = @"SELECT id, fullpath FROM photos";
                        using (DbDataReader reader = command.ExecuteReader())
                        {
                           while (reader.Read())
                           {
                              int id = reader.GetInt32(0);
                              string fullpath = reader.GetString(1);
                              listObjectWrappers.Add(new PhotoImportWrapper(id, fullpath));
                           }
                        }
                     }
                  }
               }
               catch (Exception ex)
               {
                  TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
               }
            }
            
            // Bound whether or not the database existed or was read completely, so the photos tab
            // always gets a list once this line is reached.
            _gridPhotos.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridPhotos.RefreshDataSource();
            _gridPhotos.EndUpdate();
         }
      }

      /// <summary>   Initializes the measurements. </summary>
      /// <param name="settings"> Options for controlling the operation. </param>
      private void InitializeMeasurements(MeasurementSettings settings)
      {
         // Measurements, like objects, pass their Category as the third value. The same update,
         // refresh and error pattern applies.
         try
         {
            _gridMeasurements.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (MeasurementSettings.MeasurementWrapper wrapper in settings.MeasurementList)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Caption, wrapper.Category));
            }

            _gridMeasurements.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridMeasurements.RefreshDataSource();
            _gridMeasurements.EndUpdate();
         }
      }

      /// <summary>
      /// Profiles are listed by caption with no category value.
      /// </summary>
      private void InitializeProfiles(SurfaceProfilerSettings settings)
      {
         try
         {
            _gridProfiles.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (SurfaceProfilerSettings.ProfileWrapper wrapper in settings.ProfileList)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Caption, null));
            }

            _gridProfiles.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridProfiles.RefreshDataSource();
            _gridProfiles.EndUpdate();
         }
      }

      /// <summary>
      /// Rows come from the Calculations collection, listed by caption with no category.
      /// </summary>
      private void InitializeVolumes(VolumeCalculatorSettings settings)
      {
         try
         {
            _gridVolumes.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (VolumeCalculatorSettings.CalculationWrapper wrapper in settings.Calculations)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Caption, null));
            }

            _gridVolumes.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridVolumes.RefreshDataSource();
            _gridVolumes.EndUpdate();
         }
      }

      /// <summary>
      /// Rasters are listed by Name rather than Caption, with no category.
      /// </summary>
      private void InitializeRaster(OrthoRasterSettings settings)
      {
         try
         {
            _gridRasters.BeginUpdate();
            List<ObjectImportWrapper> listObjectWrappers = new List<ObjectImportWrapper>();
            foreach (OrthoRasterSettings.RasterWrapper wrapper in settings.Rasters)
            {
               listObjectWrappers.Add(new ObjectImportWrapper(wrapper, wrapper.Name, null));
            }

            _gridRasters.DataSource = listObjectWrappers;
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridRasters.RefreshDataSource();
            _gridRasters.EndUpdate();
         }
      }

      #endregion

      #region EventHandler

      /// <summary>
      /// Clears any cancel request made before this handler runs, so closing is never blocked from
      /// here.
      /// </summary>
      private void OnFormClosing(object sender, FormClosingEventArgs e)
      {
         e.Cancel = false;
      }

      private void OnFormLoad(object sender, EventArgs e)
      {
         // The steps must run in this order: choose the temp file name, which fixes the working
         // directory; empty and recreate that directory; copy the project file and data; and only
         // then restore the copy into _project. Any exception stops the remaining steps, is logged
         // and shown, and leaves the dialog open.
         try
         {
            // Captured before _project is replaced, so the copies below read from the project the
            // user has open.
            string sourceProjectFilename = _project.Filename;

            // Generate complete tempfile
            NewProjectFilename = PathHelper.GetTempFilename(Application.ProductName, @"peprj3d");
               
            // Copy source project into session directory
            string newWorkingDirectory = Path.GetDirectoryName(NewProjectFilename);
            // NewProjectFilename is already set at this point, so after a later failure it may
            // name a file that was never written. An existing directory is deleted with all its
            // contents first. File.Copy without the overwrite flag throws if the target exists, so
            // leftovers from an earlier session would otherwise stop the copy.
            if (Directory.Exists(newWorkingDirectory))
            {
               Directory.Delete(newWorkingDirectory, true);
            }
            Directory.CreateDirectory(newWorkingDirectory);
            File.Copy(sourceProjectFilename, NewProjectFilename);

            // Copy entire data directory into session directory
            string oldDataDirectory = Path.Combine(Path.GetDirectoryName(sourceProjectFilename), @"data");
            // Data is expected in a folder named data beside the project file. If there is no such
            // folder, only the project file is copied.
            if (Directory.Exists(oldDataDirectory))
            {
               // Make sure to exclude specific sub directories, e.g. orthorasters
               string newDataDirectory = Path.Combine(Path.GetDirectoryName(NewProjectFilename), @"data");

               // Exclusion paths are built from each tool's DataPath relative to the open
               // project's folder, the same root as oldDataDirectory. For example, project folder
               // P with an ortho DataPath of data\ortho excludes P\data\ortho. Only
               // OrthoRasterSettings and GeoImagerSettings add exclusions; all other tool data is
               // copied.
               List<string> dirsToExclude = new List<string>();
               foreach(ToolSettings settings in _project.Settings)
               {
                  if (settings is OrthoRasterSettings)
                  {
                     OrthoRasterSettings orthoSettings = (OrthoRasterSettings)settings;
                     string fullToolDataPath = Path.Combine(Path.GetDirectoryName(_project.Filename), orthoSettings.DataPath);
                     dirsToExclude.Add(fullToolDataPath);
                  }
                  else if (settings is GeoImagerSettings)
                  {
                     GeoImagerSettings imageSettings = (GeoImagerSettings)settings;
                     string fullToolDataPath = Path.Combine(Path.GetDirectoryName(_project.Filename), imageSettings.DataPath);
                     dirsToExclude.Add(fullToolDataPath);
                  }
               }
               CoreTools.CopyDirectory(oldDataDirectory, newDataDirectory, dirsToExclude, true);
            }

            // From here on _project is the temp copy. The project passed to the constructor is no
            // longer held by this form.
            _project = AlvoZoProject.Restore(NewProjectFilename);

            // A tab keeps its designer text and image unless a tool of the matching type is in the
            // list. Each match overwrites the same tab, so if two controls share a type, the later
            // one in the list wins.
            foreach (TemplateToolControl control in _listTools)
            {
               if (control is FavoritesForm)
               {
                  _tabFavorites.Image = control.SmallIcon;
                  _tabFavorites.Text = control.Caption;
                  _tabFavorites.Tooltip = control.Description;
               }
               else if (control is ObjectsForm)
               {
                  _tabObjects.Image = control.SmallIcon;
                  _tabObjects.Text = control.Caption;
                  _tabObjects.Tooltip = control.Description;
               }
               else if (control is RegionsForm)
               {
                  _tabRegions.Image = control.SmallIcon;
                  _tabRegions.Text = control.Caption;
                  _tabRegions.Tooltip = control.Description;
               }
               else if (control is VectorDataForm)
               {
                  _tabVector.Image = control.SmallIcon;
                  _tabVector.Text = control.Caption;
                  _tabVector.Tooltip = control.Description;
               }
               else if (control is GeoImagerForm)
               {
                  _tabPhotos.Image = control.SmallIcon;
                  _tabPhotos.Text = control.Caption;
                  _tabPhotos.Tooltip = control.Description;
               }
               else if (control is MeasurementForm)
               {
                  _tabMeasurements.Image = control.SmallIcon;
                  _tabMeasurements.Text = control.Caption;
                  _tabMeasurements.Tooltip = control.Description;
               }
               else if (control is SurfaceProfilerForm)
               {
                  _tabProfiles.Image = control.SmallIcon;
                  _tabProfiles.Text = control.Caption;
                  _tabProfiles.Tooltip = control.Description;
               }
               else if (control is VolumeCalculatorForm)
               {
                  _tabVolumes.Image = control.SmallIcon;
                  _tabVolumes.Text = control.Caption;
                  _tabVolumes.Tooltip = control.Description;
               }
               else if (control is OrthoRasterForm)
               {
                  _tabRaster.Image = control.SmallIcon;
                  _tabRaster.Text = control.Caption;
                  _tabRaster.Tooltip = control.Description;
               }
            }
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
      }

      /// <summary>
      /// Casts the bound source back to the list type set by the Initialize methods. If the grid
      /// has no source yet, the foreach throws and the error is logged and shown instead.
      /// RefreshDataSource in finally makes the grid redraw the changed flags, because a plain List
      /// does not report item changes to the grid.
      /// </summary>
      private void OnSelectAllFavoritesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            _gridFavorites.BeginUpdate();

            List<ObjectImportWrapper> wrappers = (List<ObjectImportWrapper>)_gridFavorites.DataSource;
            foreach (var wrapper in wrappers)
            {
               wrapper.Import = true;
            }
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridFavorites.RefreshDataSource();
            _gridFavorites.EndUpdate();
         }
      }

      /// <summary>
      /// Mirror of the select-all handler: it clears every Import flag on the favorites list. A
      /// missing source and the refresh are handled the same way.
      /// </summary>
      private void OnUnselectAllFavoritesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            _gridFavorites.BeginUpdate();

            List<ObjectImportWrapper> wrappers = (List<ObjectImportWrapper>)_gridFavorites.DataSource;
            foreach (var wrapper in wrappers)
            {
               wrapper.Import = false;
            }
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridFavorites.RefreshDataSource();
            _gridFavorites.EndUpdate();
         }
      }

      /// <summary>
      /// Same as the favorites select-all, but for the objects grid. It marks every object row for
      /// import and refreshes that grid only.
      /// </summary>
      private void OnSelectAllObjectsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            _gridObjects.BeginUpdate();

            List<ObjectImportWrapper> wrappers = (List<ObjectImportWrapper>)_gridObjects.DataSource;
            foreach (var wrapper in wrappers)
            {
               wrapper.Import = true;
            }
         }
         catch (Exception ex)
         {
            ILog logger = LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _gridObjects.RefreshDataSource();
            _gridObjects.EndUpdate();
         }
      }

      #endregion
   }
}
