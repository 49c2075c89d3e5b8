/*
 * Exports the tool's objects to shapefiles, prunes the project data folder on save, and rebuilds
 * stored objects in the engine after a model loads. The engine events are wired in two stages and
 * removed in the opposite hooks. InitializeUi subscribes the edit and measurement events and
 * ResetUi removes them; OnModelLoaded subscribes the context-menu and selection events.
 * OnModelClosed removes the context-menu handler and ResetUi removes the selection handler. All
 * members read the same _settings instance as ObjectSettings. Requests arriving before the control
 * has a handle, or off the UI thread, are posted back through BeginInvoke and rerun.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DotSpatial.Projections;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.Formats.Utils;
using Shared.Geo.Common;
using Shared.UI;
using Shared.UI.Forms;
using SlimMath;
using ObjectSettings = AlvoZo.XML.Tools.ObjectSettings;

namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        /// <summary>
        /// Builds features from visible objects and writes them as a shapefile: bPointOnly yields
        /// one Z point per object at its position, otherwise a rotated rectangular footprint
        /// polygon. Nothing is written if the list is empty or the dialog is cancelled, and any
        /// failure is logged and shown instead of thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoShapeExport(bool bPointOnly)
        {
            try
            {
                ObjectSettings objectSettings = (ObjectSettings)_settings;
                if (objectSettings.ObjectList.Count > 0)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = Properties.Resources.strShapeFileFilter;
                    saveFileDialog.DefaultExt = "shp";
                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        IList<IFeature> listPoints = new List<IFeature>();
                        IList<IFeature> listFootprints = new List<IFeature>();
                        foreach (ObjectSettings.ObjectWrapper objectWrapper in objectSettings.ObjectList)
                        {
                            // Hidden objects are left out of the export entirely.
                            if (!objectWrapper.Visible)
                            {
                                continue;
                            }
                            // Each feature gets its own table with the same sixteen fields in both
                            // modes, so point and footprint exports carry identical attributes.
                            IAttributesTable attributesTable = new SortedAttributesTable();
                            attributesTable.Add("Caption", objectWrapper.Caption);
                            attributesTable.Add("ObjectType", GetObjectTypeString(objectWrapper.Type));
                            attributesTable.Add("Category", objectWrapper.Category);
                            attributesTable.Add("DimensionX", objectWrapper.DimensionX);
                            attributesTable.Add("DimensionY", objectWrapper.DimensionY);
                            attributesTable.Add("DimensionZ", objectWrapper.DimensionZ);
                            attributesTable.Add("OrientationYaw", objectWrapper.OrientationYaw);
                            attributesTable.Add("OrientationPitch", objectWrapper.OrientationPitch);
                            attributesTable.Add("OrientationRoll", objectWrapper.OrientationRoll);
                            attributesTable.Add("ColorRed", objectWrapper.ColorRed);
                            attributesTable.Add("ColorGreen", objectWrapper.ColorGreen);
                            attributesTable.Add("ColorBlue", objectWrapper.ColorBlue);
                            attributesTable.Add("ColorAlpha", objectWrapper.ColorAlpha);
                            attributesTable.Add("PositionX", objectWrapper.PositionX);
                            attributesTable.Add("PositionY", objectWrapper.PositionY);
                            attributesTable.Add("PositionZ", objectWrapper.PositionZ);
                            if (bPointOnly)
                            {
                                Coordinate position = new CoordinateZ(objectWrapper.PositionX, objectWrapper.PositionY, objectWrapper.PositionZ);
                                listPoints.Add(new Feature(new global::NetTopologySuite.Geometries.Point(position), attributesTable));
                                continue;
                            }
                            // Corners of a unit square in the engine's XZ plane, centred on the
                            // origin and listed in ring order. With Y fixed at 0, the height of
                            // the footprint comes only from pitch, roll and the object's position.
                            Vector3 vector = new Vector3(-0.5f, 0f, -0.5f);
                            Vector3 vector2 = new Vector3(0.5f, 0f, -0.5f);
                            Vector3 vector3 = new Vector3(0.5f, 0f, 0.5f);
                            Vector3 vector4 = new Vector3(-0.5f, 0f, 0.5f);
                            // DimensionZ scales the engine's Y axis and DimensionY scales its Z
                            // axis, because the engine's up axis is Y. Since the corners have Y =
                            // 0, DimensionZ has no effect on the footprint. Example: DimensionX 4,
                            // DimensionY 2 turns (-0.5, 0, -0.5) into (-2, 0, -1) before rotation.
                            Matrix m = Matrix.Scaling(objectWrapper.DimensionX, objectWrapper.DimensionZ, objectWrapper.DimensionY);
                            // Yaw is converted from degrees to radians and then offset by -π/2.
                            // Example: a yaw of 90° becomes 1.5708 rad, then 0 rad.
                            float angle = Convert.ToSingle(objectWrapper.OrientationYaw * (Math.PI / 180.0));
                            angle = Convert.ToSingle((angle - Math.PI / 2.0) * 1.0);
                            float pitch = Convert.ToSingle(objectWrapper.OrientationPitch * (Math.PI / 180.0));
                            float roll = Convert.ToSingle(objectWrapper.OrientationRoll * (Math.PI / 180.0));
                            // Scale is the left factor, so with SlimMath's row-vector convention
                            // the corners are scaled first and then rotated.
                            Matrix matrix = m * Matrix.RotationYawPitchRoll(angle, pitch, roll);
                            vector = Vector3.TransformCoordinate(vector, matrix);
                            vector2 = Vector3.TransformCoordinate(vector2, matrix);
                            vector3 = Vector3.TransformCoordinate(vector3, matrix);
                            vector4 = Vector3.TransformCoordinate(vector4, matrix);
                            // Reinitializes the floating-point state through the C runtime's
                            // _fpreset before the results are converted to doubles.
                            global::Shared.Core.Common.Native._fpreset();
                            // Engine X maps to output X, engine Z to output Y, and engine Y
                            // becomes the height Z. The fifth point repeats the first because a
                            // LinearRing must be closed.
                            Coordinate[] coordsRing = new Coordinate[5]
                            {
                                new CoordinateZ(Convert.ToDouble(vector.X), Convert.ToDouble(vector.Z), vector.Y),
                                new CoordinateZ(Convert.ToDouble(vector2.X), Convert.ToDouble(vector2.Z), vector2.Y),
                                new CoordinateZ(Convert.ToDouble(vector3.X), Convert.ToDouble(vector3.Z), vector3.Y),
                                new CoordinateZ(Convert.ToDouble(vector4.X), Convert.ToDouble(vector4.Z), vector4.Y),
                                new CoordinateZ(Convert.ToDouble(vector.X), Convert.ToDouble(vector.Z), vector.Y)
                            };
                            // All five points, including the closing one, are shifted by the same
                            // position, so the ring stays closed. Example: a corner at (-2, -1)
                            // with position (100, 50) ends at (98, 49).
                            for (int i = 0; i < coordsRing.GetLength(0); i++)
                            {
                                coordsRing[i].X += objectWrapper.PositionX;
                                coordsRing[i].Y += objectWrapper.PositionY;
                                coordsRing[i].Z += objectWrapper.PositionZ;
                            }
                            listFootprints.Add(new Feature(new global::NetTopologySuite.Geometries.Polygon(new LinearRing(coordsRing)), attributesTable));
                        }
                        // The extension is stripped because ShapefileDataWriter takes a base path
                        // and adds its own .shp, .shx and .dbf extensions.
                        string strBasePath = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                        ShapefileDataWriter shapefileDataWriter = new ShapefileDataWriter(strBasePath);
                        // Only one of the two lists was filled in the loop, so the header is built
                        // from that list.
                        if (bPointOnly)
                        {
                            shapefileDataWriter.Header = ShapeHelper.GetOptimizedHeader(listPoints);
                            shapefileDataWriter.Write(listPoints);
                        }
                        else
                        {
                            shapefileDataWriter.Header = ShapeHelper.GetOptimizedHeader(listFootprints);
                            shapefileDataWriter.Write(listFootprints);
                        }
                        // The .prj sidecar is written next to the shapefile only when a projection
                        // can be resolved from the model's SRID; otherwise the shapefile has no
                        // .prj.
                        string path = Path.ChangeExtension(strBasePath, ".prj");
                        ProjectionInfo projectionInfo = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
                        projectionInfo?.SaveAs(path);
                        TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, Properties.Resources.strObjectsSaved, SystemIcons.Information, MessageBoxButtons.OK, null, null, true, null);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMapReady(object sender, EventArgs e)
        {
            RegisterMapLayer(true);
        }

        /// <summary>
        /// Runs the base save first. Autosaves leave the objects and files alone. A manual save of
        /// the default project clears the object, category and caption lists; for any other project
        /// it deletes files in the data folder that no object references.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            base.SaveContext(strDirectory, bAutoSave);
            try
            {
                ObjectSettings objectSettings = (ObjectSettings)_settings;
                if (!bAutoSave)
                {
                    if (Project.IsDefault)
                    {
                        objectSettings.ObjectList.Clear();
                        objectSettings.Categories.Clear();
                        objectSettings.Captions.Clear();
                    }
                    else
                    {
                        // The data folder is resolved relative to the project file and created if
                        // missing, so the listing below never fails on an absent folder.
                        string path = Path.Combine(Path.GetDirectoryName(Project.Filename), objectSettings.DataPath);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        // Only top-level files are listed, so subfolders and their contents are
                        // never deleted.
                        string[] files = Directory.GetFiles(path);
                        foreach (string strFile in files)
                        {
                            // A file is kept if any object, visible or not, references it through
                            // Texture. That includes mesh files, which OnModelLoaded also reads
                            // from Texture.
                            bool bUnused = true;
                            foreach (ObjectSettings.ObjectWrapper objectWrapper in objectSettings.ObjectList)
                            {
                                if (!string.IsNullOrEmpty(objectWrapper.Texture))
                                {
                                    // Only the file name part of Texture is used, and comparison
                                    // is case-insensitive through ToLower. Example: Texture
                                    // "tex\Wall.PNG" keeps "<data>\wall.png", while
                                    // "<data>\old.jpg" with no match is deleted.
                                    string strTexturePath = Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), objectSettings.DataPath), Path.GetFileName(objectWrapper.Texture));
                                    if (strFile.ToLower() == strTexturePath.ToLower())
                                    {
                                        bUnused = false;
                                        break;
                                    }
                                }
                            }
                            if (bUnused)
                            {
                                // A failed delete is swallowed per file so the remaining files are
                                // still processed. It breaks into the debugger only when one is
                                // attached.
                                try
                                {
                                    File.Delete(strFile);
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
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e, true);
            }
            finally
            {
                // Manual saves clear the dirty flag even when the cleanup above threw.
                if (!bAutoSave)
                {
                    base.Dirty = false;
                }
            }
        }

        /// <summary>
        /// Opens the properties dialog. OK marks the tool dirty, and the OR keeps any earlier dirty
        /// state. The style, engine category, preview and map are refreshed whether the dialog was
        /// accepted or cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
            ObjectSettings settings = (ObjectSettings)_settings;
            ObjectToolPropertiesForm objectToolPropertiesForm = new ObjectToolPropertiesForm(settings);
            base.Dirty |= objectToolPropertiesForm.ShowDialog(this) == DialogResult.OK;
            ApplyLayerStyleToMap();
            // The engine takes label visibility as an int, 1 for shown and 0 for hidden.
            AlvoZoNET.SetObjectCategoryProperties(settings.ObjectCategoryProperties.Name, settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);
            AlvoZoNET.RequestRender();
            if (_prvObjects != null)
            {
                _prvObjects.MarkDirty();
            }
            if (_formMap != null)
            {
                _formMap.UpdateMap();
            }
        }

        /// <summary>
        /// Does nothing unless the engine reports a loaded model (exactly 1). The control is then
        /// enabled, but its content panel, event subscriptions, grids and buttons are set up only
        /// when HasFeature(6) is positive. Without it the panel stays disabled and no edit or
        /// measurement handlers are attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeUi()
        {
            try
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    base.Enabled = true;
                    bool flag = AlvoZoNET.HasFeature(6) > 0;
                    _pnlContent.Enabled = flag;
                    if (flag)
                    {
                        AlvoZoNET.ObjectEditStarted += OnObjectEditStarted;
                        AlvoZoNET.ObjectEditStopped += OnObjectEditStopped;
                        AlvoZoNET.ObjectUpdated += OnObjectUpdated;
                        AlvoZoNET.MeasurementStarted += OnMeasurementStarted;
                        AlvoZoNET.MeasurementStopped += OnMeasurementStopped;
                        AlvoZoNET.MeasurementSegmentAdded += OnMeasurementSegmentAdded;
                        // Removing objects and editing the selected object stay disabled until
                        // something is selected.
                        RegisterMapLayer(false);
                        _barBtnObjectsRemove.Enabled = false;
                        _grpSelectedObject.Enabled = false;
                        UpdateCategories();
                        UpdateObjectsGrid();
                        ObjectSettings objectSettings = (ObjectSettings)_settings;
                        // The saved category index is restored only when it lies within the
                        // combo's items. Example: with 3 items, index 3 or -1 is skipped and the
                        // combo keeps its current value.
                        if (repositoryItemComboBox1.Items.Count > objectSettings.LastActiveCategory && objectSettings.LastActiveCategory >= 0)
                        {
                            _barComboCategories.EditValue = repositoryItemComboBox1.Items[objectSettings.LastActiveCategory];
                        }
                        // Adding categories and exporting both depend on the license check; the
                        // other buttons do not.
                        _barBtnCategoriesAdd.Enabled = Program.LicenseClient.CheckLicenseStatus(false);
                        _barBtnObjectsExport.Enabled = Program.LicenseClient.CheckLicenseStatus(false);
                        _barItemObjects.Glyph = Resources.imgLockOpen16;
                        _barItemObjects.Hint = Resources.strFeatureUnlocked;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e, true);
            }
        }

        /// <summary>
        /// Pushes the object and measurement category settings to the engine. When HasFeature(6) is
        /// positive it subscribes context-menu and selection events, and for non-default projects
        /// it recreates every stored object in the engine. base.OnModelLoaded runs in finally, so
        /// it is reached even when a step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            try
            {
                ObjectSettings objectSettings = (ObjectSettings)_settings;
                AlvoZoNET.SetObjectCategoryProperties(objectSettings.ObjectCategoryProperties.Name, objectSettings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);
                AlvoZoNET.SetMeasurementCategoryProperties(objectSettings.MeasurementCategoryProperties.Name, objectSettings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0, objectSettings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0, objectSettings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0, objectSettings.MeasurementCategoryProperties.Scale);
                bool flag = AlvoZoNET.HasFeature(6) > 0;
                if (flag)
                {
                    AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
                    AlvoZoNET.ObjectSelected += OnObjectSelected;
                    if (!Project.IsDefault)
                    {
                        foreach (ObjectSettings.ObjectWrapper @object in objectSettings.ObjectList)
                        {
                            // 3D model objects are loaded as meshes from a path built by appending
                            // Texture directly to DataPath under the project folder; every other
                            // type is created from its type id. A negative id means creation
                            // failed, and that object is skipped while staying in the settings.
                            int iObjectId = ((@object.Type != ObjectSettings.ObjectWrapper.ObjectType3dModel) ? AlvoZoNET.CreateObject(@object.Type, objectSettings.ObjectCategoryProperties.Name) : AlvoZoNET.CreateMeshObject(objectSettings.ObjectCategoryProperties.Name, Path.Combine(Path.GetDirectoryName(Project.Filename), objectSettings.DataPath + @object.Texture)));
                            if (iObjectId < 0)
                            {
                                continue;
                            }
                            AlvoZoNET.SetObjectVisible(iObjectId, objectSettings.ObjectCategoryProperties.Name, @object.Visible ? 1 : 0);
                            AlvoZoNET.SetObjectPosition(iObjectId, objectSettings.ObjectCategoryProperties.Name, @object.PositionX, @object.PositionY, @object.PositionZ);
                            AlvoZoNET.SetObjectCaption(iObjectId, objectSettings.ObjectCategoryProperties.Name, @object.Caption);
                            AlvoZoNET.SetObjectColor(iObjectId, objectSettings.ObjectCategoryProperties.Name, @object.ColorRed, @object.ColorGreen, @object.ColorBlue, @object.ColorAlpha);
                            AlvoZoNET.SetObjectOrientationYawPitchRoll(iObjectId, objectSettings.ObjectCategoryProperties.Name, @object.OrientationYaw, @object.OrientationPitch, @object.OrientationRoll);
                            AlvoZoNET.SetObjectDimensions(iObjectId, objectSettings.ObjectCategoryProperties.Name, @object.DimensionX, @object.DimensionY, @object.DimensionZ);
                            // A texture is applied only when one is set and HasTextureSupport
                            // accepts the object's type.
                            if (!string.IsNullOrEmpty(@object.Texture) && HasTextureSupport(@object.Type))
                            {
                                AlvoZoNET.SetObjectTexture(iObjectId, objectSettings.ObjectCategoryProperties.Name, Path.Combine(Path.GetDirectoryName(Project.Filename), objectSettings.DataPath + @object.Texture));
                            }
                        }
                        // Category properties are sent again after the loop, so they are reapplied
                        // once the objects exist.
                        AlvoZoNET.SetObjectCategoryProperties(objectSettings.ObjectCategoryProperties.Name, objectSettings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure stops recreating the remaining objects silently, with no log or
                // message; it only breaks when a debugger is attached.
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelClosed()
        {
            try
            {
                // Only the context-menu handler is removed here; the selection handler added
                // alongside it is removed in ResetUi.
                AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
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
        /// Unsubscribes the engine events, clears the category combo and grid, disposes the map
        /// layers and preview, and resets the updating and active flags. The finally block always
        /// returns the controls to their locked state: buttons off, lock glyph shown, panel and
        /// control disabled, and not dirty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ResetUi()
        {
            try
            {
                AlvoZoNET.ObjectEditStarted -= OnObjectEditStarted;
                AlvoZoNET.ObjectEditStopped -= OnObjectEditStopped;
                AlvoZoNET.ObjectUpdated -= OnObjectUpdated;
                AlvoZoNET.ObjectSelected -= OnObjectSelected;
                AlvoZoNET.MeasurementStarted -= OnMeasurementStarted;
                AlvoZoNET.MeasurementStopped -= OnMeasurementStopped;
                AlvoZoNET.MeasurementSegmentAdded -= OnMeasurementSegmentAdded;
                repositoryItemComboBox1.Items.Clear();
                _gridObjects.DataSource = null;
                _gridObjects.RefreshDataSource();
                if (_layerObjects != null)
                {
                    _layerObjects.Dispose();
                    _layerObjects = null;
                }
                if (_layerLabels != null)
                {
                    _layerLabels.Dispose();
                    _layerLabels = null;
                }
                if (_prvObjects != null)
                {
                    _prvObjects.Dispose();
                    _prvObjects = null;
                }
                _bUpdating = (_bActive = false);
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e, true);
            }
            finally
            {
                // The flag is false, so this chain disables export, rename, add and remove
                // together.
                bool flag = (_barBtnObjectsExport.Enabled = false);
                _barBtnCategoriesRename.Enabled = (_barBtnCategoriesAdd.Enabled = (_barBtnCategoriesRemove.Enabled = flag));
                _gridObjects.Enabled = true;
                // The bars are re-enabled even though the whole control is disabled below, so they
                // are ready when InitializeUi enables it again.
                TemplateToolControl.EnableBar(_barObjects, true);
                TemplateToolControl.EnableBar(_barCategories, true);
                _barItemObjects.Glyph = Resources.imgLock16;
                _barItemObjects.Hint = Resources.strFeatureLocked;
                _pnlContent.Enabled = (base.Enabled = false);
                base.Dirty = false;
            }
        }

        /// <summary>
        /// Selects the grid row for an object index. Before the control has a handle, it shows the
        /// dock panel and posts the same call again. Off the UI thread the call is marshalled back
        /// through BeginInvoke.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FocusFeature(int iId, string strContext, string strDataSource)
        {
            if (!IsHandleCreated)
            {
                DockPanel.Show();
                BeginInvoke((MethodInvoker)delegate
                {
                    FocusFeature(iId, strContext, strDataSource);
                });
                return;
            }
            try
            {
                if (base.InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)delegate
                    {
                        FocusFeature(iId, strContext, strDataSource);
                    });
                }
                else
                {
                    try
                    {
                        // Focus requests are ignored while the tool is updating itself.
                        if (_bUpdating)
                        {
                            return;
                        }
                        if (DockPanel.Visibility != DockVisibility.Visible)
                        {
                            DockPanel.Visibility = DockVisibility.Visible;
                        }
                        DockPanel.DockManager.ActivePanel = DockPanel;
                        ObjectSettings objectSettings = (ObjectSettings)_settings;
                        // The id is used as an index into ObjectList, so ids at or past the end
                        // are ignored. Example: with 5 objects, id 5 returns here.
                        if (objectSettings.ObjectList.Count <= iId)
                        {
                            return;
                        }
                        // The grid maps the data-source index to a row handle. A negative handle,
                        // for example for a row hidden by a filter, leaves the focus unchanged.
                        int rowHandle = _gvObjects.GetRowHandle(iId);
                        if (rowHandle >= 0)
                        {
                            _gvObjects.FocusedRowHandle = rowHandle;
                            _gvObjects.MakeRowVisible(rowHandle);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.GetLogger(GetType()).Error(e.Message, e);
                        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e, true);
                    }
                }
            }
            catch (Exception e2)
            {
                LogManager.GetLogger(GetType()).Error(e2.Message, e2);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e2, true);
            }
        }

        /// <summary>
        /// Shows the object's popup menu at the cursor for an object id. Without a handle, the
        /// panel is shown and immediately hidden inside one BeginUpdate/EndUpdate pair so it is not
        /// left open; then the call is retried. Errors in that branch are only logged, not shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
        {
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke((MethodInvoker)delegate
                    {
                        RequestFeatureContextMenu(iId, strContext, strDataSource);
                    });
                }
                catch (Exception e)
                {
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                }
                return;
            }
            if (base.InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    RequestFeatureContextMenu(iId, strContext, strDataSource);
                });
                return;
            }
            try
            {
                ObjectSettings.ObjectWrapper objectWrapper = GetObjectWrapper(iId);
                if (objectWrapper != null)
                {
                    // The wrapper is kept in the label's Tag so the popup's item handlers can tell
                    // which object the menu was opened for.
                    _barLblObject.Tag = objectWrapper;
                    _pmObject.ShowPopup(Cursor.Position);
                }
            }
            catch (Exception e2)
            {
                LogManager.GetLogger(GetType()).Error(e2.Message, e2);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e2, true);
            }
        }

        /// <summary>
        /// Can be called from any thread; it queues UpdateLicensing on the control's thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateUi()
        {
            Extension.BeginInvoke(this, new Action(UpdateLicensing));
        }

        /// <summary>
        /// Engine callback for context-menu requests. Only iType 2 requests for this tool's object
        /// category are handled; everything else is ignored before any UI work. It then follows the
        /// same handle and thread checks as RequestFeatureContextMenu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            if (iType != 2 || strCategory != ((ObjectSettings)_settings).ObjectCategoryProperties.Name)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke((MethodInvoker)delegate
                    {
                        OnObjectContextMenuRequested(iType, strId, iLayer, strCategory);
                    });
                }
                catch (Exception e)
                {
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                }
                return;
            }
            if (base.InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    OnObjectContextMenuRequested(iType, strId, iLayer, strCategory);
                });
                return;
            }
            try
            {
                // The engine passes the id as a string. A non-numeric value makes Convert.ToInt32
                // throw, which is logged and shown like other errors.
                ObjectSettings.ObjectWrapper objectWrapper = GetObjectWrapper(Convert.ToInt32(strId));
                if (objectWrapper != null)
                {
                    _barLblObject.Tag = objectWrapper;
                    _pmObject.ShowPopup(Cursor.Position);
                }
            }
            catch (Exception e2)
            {
                LogManager.GetLogger(GetType()).Error(e2.Message, e2);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e2, true);
            }
        }
    }
}
