/*
 * Bulk check and uncheck handlers for each import grid, loading a source project file, and copying
 * the checked entries into the current project. Every grid is bound to a
 * List<ObjectImportWrapper>, except the photos grid, which uses List<PhotoImportWrapper>; each
 * wrapper's Import flag is the state the buttons set and the importers read. Browsing restores a
 * project into _projectSource and passes each tool's settings to the matching Initialize method.
 * Importing runs the per-type importers in a fixed order and then saves _project once. Conflicts
 * follow the keep-both and keep-existing radio buttons and the case-sensitivity check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using AlvoZo.XML;
using Shared.UI.Forms;
using log4net;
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
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Forms
{
    internal partial class ProjectImportForm : TemplateDialogForm
    {
        #region Event Handling

        /// <summary>
        /// Sets Import to false on every row of the objects grid. The cast assumes DataSource is a
        /// List&lt;ObjectImportWrapper&gt;; if it is null or another type, the exception is logged
        /// and shown, and the finally block still refreshes the grid and ends the update.
        /// </summary>
        private void OnUnselectAllObjectsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // BeginUpdate suspends redrawing while the flags change. The EndUpdate in finally
                // pairs with it, so the grid cannot stay locked even if the loop throws.
                _gridObjects.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridObjects.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // The flags were written straight to the list items, not through the grid, so
                // RefreshDataSource makes the grid re-read the Import values before EndUpdate
                // redraws it.
                _gridObjects.RefreshDataSource();
                _gridObjects.EndUpdate();
            }
        }

        /// <summary>
        /// Same pattern as the objects handler, setting Import to true on every region row.
        /// </summary>
        private void OnSelectAllRegionsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridRegions.BeginUpdate();
                // The regions grid is bound to the same wrapper type as the objects grid, so the
                // same cast applies.
                var imports = (List<ObjectImportWrapper>)_gridRegions.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridRegions.RefreshDataSource();
                _gridRegions.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every region row, with the same refresh-then-end-update ordering
        /// in finally.
        /// </summary>
        private void OnUnselectAllRegionsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridRegions.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridRegions.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridRegions.RefreshDataSource();
                _gridRegions.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to true on every photo row. The photos grid is bound to a different wrapper
        /// list than the other grids.
        /// </summary>
        private void OnSelectAllPhotosBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridPhotos.BeginUpdate();
                // The cast must name List<PhotoImportWrapper>; casting this DataSource to the
                // object-wrapper list would throw InvalidCastException, which the catch would then
                // report.
                var imports = (List<PhotoImportWrapper>)_gridPhotos.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridPhotos.RefreshDataSource();
                _gridPhotos.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every photo row, using the photo wrapper list as above.
        /// </summary>
        private void OnUnselectAllPhotosBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridPhotos.BeginUpdate();
                var imports = (List<PhotoImportWrapper>)_gridPhotos.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridPhotos.RefreshDataSource();
                _gridPhotos.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to true on every row of the vector data grid.
        /// </summary>
        private void OnSelectAllVectorsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridVector.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridVector.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridVector.RefreshDataSource();
                _gridVector.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every row of the vector data grid.
        /// </summary>
        private void OnUnselectAllVectorsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridVector.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridVector.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridVector.RefreshDataSource();
                _gridVector.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to true on every row of the surface profiles grid.
        /// </summary>
        private void OnSelectAllProfilesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridProfiles.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridProfiles.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridProfiles.RefreshDataSource();
                _gridProfiles.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every row of the surface profiles grid.
        /// </summary>
        private void OnUnselectAllProfilesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridProfiles.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridProfiles.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridProfiles.RefreshDataSource();
                _gridProfiles.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to true on every row of the measurements grid.
        /// </summary>
        private void OnSelectAllMeasurementsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridMeasurements.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridMeasurements.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridMeasurements.RefreshDataSource();
                _gridMeasurements.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every row of the measurements grid.
        /// </summary>
        private void OnUnselectAllMeasurementsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridMeasurements.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridMeasurements.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridMeasurements.RefreshDataSource();
                _gridMeasurements.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to true on every row of the volumes grid.
        /// </summary>
        private void OnSelectAllVolumesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridVolumes.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridVolumes.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridVolumes.RefreshDataSource();
                _gridVolumes.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every row of the volumes grid.
        /// </summary>
        private void OnUnselectAllVolumesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridVolumes.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridVolumes.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridVolumes.RefreshDataSource();
                _gridVolumes.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to true on every row of the ortho raster grid.
        /// </summary>
        private void OnSelectAllRastersBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridRasters.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridRasters.DataSource;
                foreach (var import in imports)
                {
                    import.Import = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridRasters.RefreshDataSource();
                _gridRasters.EndUpdate();
            }
        }

        /// <summary>
        /// Sets Import to false on every row of the ortho raster grid.
        /// </summary>
        private void OnUnselectAllRastersBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                _gridRasters.BeginUpdate();
                var imports = (List<ObjectImportWrapper>)_gridRasters.DataSource;
                foreach (var import in imports)
                {
                    import.Import = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridRasters.RefreshDataSource();
                _gridRasters.EndUpdate();
            }
        }

        /// <summary>
        /// Lets the user pick a source project file, restores it, and fills the import grids from
        /// the settings of each tool in _listTools. Nothing changes if the dialog is cancelled.
        /// </summary>
        private void OnBrowseBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The file filter string comes from the application resources.
                var dlg = new OpenFileDialog {Filter = Resources.strProjectFileFilter};
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The source path is cleared and the Import button and tabs are disabled
                    // before loading. If Restore or any initializer throws, the form is left with
                    // nothing to import instead of a half-filled source.
                    _textSource.Text = String.Empty;
                    _btnImport.Enabled = _ctrlTabs.Enabled = false;
                    // If Restore throws, this assignment does not happen and the catch reports the
                    // error.
                    _projectSource = AlvoZoProject.Restore(dlg.FileName);
                    // Each tool's settings are looked up by the tool's runtime type. A null result
                    // means the source project holds no settings for that tool, so its Initialize
                    // method is not called.
                    foreach (var tool in _listTools)
                    {
                        var settings = _projectSource.GetSettings(tool.GetType());
                        if (settings != null)
                        {
                            // The chain of type tests chooses the initializer. Each cast assumes
                            // GetSettings returned the settings class that belongs to that form; a
                            // mismatch throws InvalidCastException and aborts the rest of the
                            // load. Tools matching none of these types are passed over.
                            if (tool is FavoritesForm)
                            {
                                // The method name is spelled InitializteFavorites, and calls here
                                // must use that spelling.
                                InitializteFavorites((FavoritesSettings)settings);
                            }
                            else if (tool is ObjectsForm)
                            {
                                InitializeObjects((ObjectSettings)settings);
                            }
                            else if (tool is RegionsForm)
                            {
                                InitializeRegions((RegionsSettings)settings);
                            }
                            else if (tool is VectorDataForm)
                            {
                                InitializeVectorData((VectorDataSettings)settings);
                            }
                            else if (tool is GeoImagerForm)
                            {
                                InitializePhotos((GeoImagerSettings)settings);
                            }
                            else if (tool is MeasurementForm)
                            {
                                InitializeMeasurements((MeasurementSettings)settings);
                            }
                            else if (tool is SurfaceProfilerForm)
                            {
                                InitializeProfiles((SurfaceProfilerSettings)settings);
                            }
                            else if (tool is VolumeCalculatorForm)
                            {
                                InitializeVolumes((VolumeCalculatorSettings)settings);
                            }
                            else if (tool is OrthoRasterForm)
                            {
                                InitializeRaster((OrthoRasterSettings)settings);
                            }
                        }
                    }

                    // The source path is shown and the controls are re-enabled only after every
                    // tool has been processed without an exception.
                    _textSource.Text = dlg.FileName;
                    _btnImport.Enabled = _ctrlTabs.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Runs every per-type importer against _project, saves it, and closes the dialog with OK.
        /// Each importer catches and reports its own exceptions, so a failure in one kind of data
        /// shows an error but the later importers still run and Save is still called.
        /// </summary>
        private void OnImportBtnClick(object sender, EventArgs e)
        {
            try
            {
                ImportFavorites();
                ImportObjects();
                ImportRegions();
                ImportPhotos();
                ImportVector();
                ImportProfiles();
                ImportMeasurements();
                ImportVolumes();
                ImportRaster();

                // Save is the only point where the merged settings are persisted. If it throws,
                // DialogResult stays unset and the dialog remains open after the error is shown.
                _project.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        #endregion Event Handling 

        /// <summary>
        /// Copies each checked favorite into the target project's favorites list, resolving caption
        /// clashes. With keep-both, the favorite is appended without any lookup. With
        /// keep-existing, a clash means the favorite is skipped. Otherwise the clashing entry is
        /// removed and the imported one appended.
        /// </summary>
        private void ImportFavorites()
        {
            try
            {
                var imports = (List<ObjectImportWrapper>)_gridFavorites.DataSource;
                foreach (var import in imports)
                {
                    if (!import.Import) continue;
                    var favorite = (FavoritesSettings.FavoriteWrapper)import.Object;
                    // The target settings are fetched again for each checked row. The cast assumes
                    // the project returns FavoritesSettings for the favorites form type.
                    var settings = (FavoritesSettings)_project.GetSettings(typeof(FavoritesForm));
                    bool insert = true;
                    // With keep-both checked, the whole lookup is skipped, so two favorites may
                    // end up with the same caption.
                    if (!_radioConflictKeepBoth.Checked)
                    {
                        FavoritesSettings.FavoriteWrapper existing = null;
                        foreach (var item in settings.FavoriteList)
                        {
                            // The case-sensitivity check box chooses between invariant and
                            // invariant-ignore-case comparison. For example, "Home" against "HOME"
                            // matches only when the box is unchecked. A null imported caption
                            // throws here, and the remaining rows of this grid are not processed.
                            if (favorite.Caption.Equals(item.Caption, _checkConflictCaseSensitive.Checked ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Only the first matching entry is considered, because both
                                // branches break. Later entries with the same caption are never
                                // removed.
                                if (_radioConflictKeepExisting.Checked)
                                {
                                    insert = false;
                                    break;
                                }

                                existing = item;
                                break;
                            }
                        }
                        // The removal happens after the foreach ends, so the list is not changed
                        // while it is being enumerated. In replace mode, the imported favorite
                        // then goes to the end of the list rather than to the removed entry's
                        // position.
                        if (existing != null)
                        {
                            settings.FavoriteList.Remove(existing);
                        }
                    }

                    if (insert)
                    {
                        settings.FavoriteList.Add(favorite);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining favorite rows, but rows added before it stay in
                // the settings and are saved by the caller.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Copies each checked object into the target project. A clash needs both an equal caption
        /// and an equal category, so objects with the same caption in different categories are both
        /// kept.
        /// </summary>
        private void ImportObjects()
        {
            try
            {
                var imports = (List<ObjectImportWrapper>)_gridObjects.DataSource;
                foreach (var import in imports)
                {
                    if (!import.Import) continue;
                    var obj = (ObjectSettings.ObjectWrapper)import.Object;
                    // The target ObjectSettings are fetched for each checked row, as in the
                    // favorites importer.
                    var settings = (ObjectSettings)_project.GetSettings(typeof(ObjectsForm));
                    bool insert = true;
                    // Keep-both skips the matching entirely, so the imported category keeps its
                    // own spelling in that mode.
                    if (!_radioConflictKeepBoth.Checked)
                    {
                        ObjectSettings.ObjectWrapper existing = null;
                        foreach (var item in settings.ObjectList)
                        {
                            if (obj.Caption.Equals(item.Caption, _checkConflictCaseSensitive.Checked ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Category is compared with the same case rule as the caption. A
                                // null category on the imported object throws here and stops the
                                // remaining rows.
                                if (obj.Category.Equals(item.Category, _checkConflictCaseSensitive.Checked ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Before the keep-existing test, the imported object takes the
                                    // existing entry's category spelling. For example, an imported
                                    // "trees" matching an existing "Trees" without case
                                    // sensitivity becomes "Trees", so the Contains check below
                                    // finds it and no case variant is added. The assignment
                                    // changes the wrapper from the source grid even when it is
                                    // then skipped.
                                    obj.Category = item.Category;
                                    if (_radioConflictKeepExisting.Checked)
                                    {
                                        insert = false;
                                        break;
                                    }

                                    existing = item;
                                    break;
                                }
                            }
                        }
                        // As with favorites, the old entry is removed after the loop, and the
                        // replacement is appended at the end of the list.
                        if (existing != null)
                        {
                            settings.ObjectList.Remove(existing);
                        }
                    }

                    if (insert)
                    {
                        // A category is added to Categories only if that list does not already
                        // contain it, so every inserted object's category appears in the list
                        // exactly once.
                        if (!settings.Categories.Contains(obj.Category))
                        {
                            settings.Categories.Add(obj.Category);
                        }
                        settings.ObjectList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining object rows, and the other importers called by
                // OnImportBtnClick still run.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Copies each checked region into the target project's region list, matching on caption
        /// only, with the same keep-both, keep-existing and replace rules as the favorites
        /// importer.
        /// </summary>
        private void ImportRegions()
        {
            try
            {
                var imports = (List<ObjectImportWrapper>)_gridRegions.DataSource;
                foreach (var import in imports)
                {
                    if (!import.Import) continue;
                    var obj = (RegionsSettings.RegionWrapper)import.Object;
                    // The cast assumes the project returns RegionsSettings for the regions form
                    // type. The settings are fetched again for each checked row.
                    var settings = (RegionsSettings)_project.GetSettings(typeof(RegionsForm));
                    bool insert = true;
                    if (!_radioConflictKeepBoth.Checked)
                    {
                        RegionsSettings.RegionWrapper existing = null;
                        foreach (var item in settings.RegionList)
                        {
                            // Uses the same case rule as the other importers. A null caption on
                            // the imported region throws and stops the remaining rows.
                            if (obj.Caption.Equals(item.Caption, _checkConflictCaseSensitive.Checked ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
                            {
                                // With keep-existing, the first caption match causes the region to
                                // be skipped.
                                if (_radioConflictKeepExisting.Checked)
                                {
                                    insert = false;
                                    break;
                                }

                                existing = item;
                                break;
                            }
                        }
                        // In replace mode, only the first matching region is removed. It is
                        // removed after enumeration, and the imported region is appended at the
                        // end.
                        if (existing != null)
                        {
                            settings.RegionList.Remove(existing);
                        }
                    }

                    if (insert)
                    {
                        settings.RegionList.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Regions already added before an exception stay in the settings and are saved by
                // the caller.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
    }
}
