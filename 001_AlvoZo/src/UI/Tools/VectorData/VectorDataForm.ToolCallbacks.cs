/*
 * Handles callbacks from the AlvoZo.NET engine and from dialogs for the vector data tool, keeping
 * the engine's feature layers, the map's selection overlay and the feature grid in step.
 * OnModelLoaded subscribes to engine events, builds the undo stack and requests each configured
 * layer; OnFeatureLayerCreated then styles and registers each finished layer. InitializeUi and
 * ResetUi set up and tear down the per-layer database connections and grids. Engine callbacks may
 * arrive on other threads or before the window handle exists, so most handlers re-queue themselves
 * with BeginInvoke until they run on the UI thread. Shared state includes _dicDbConnections, the
 * undo stack, _bUpdating and the feature kept in _barLblFeature.Tag.
 */
using Shared.UI.Controls;
using System;
using System.IO;
using System.Xml.Serialization;

namespace AlvoZo.UI.Tools.VectorData
{
    using System.Collections.Generic;

    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    using Map;

    using NetTopologySuite.Geometries;

    public partial class VectorDataForm : TemplateToolControl
    {
        /// <summary>
        /// Acts only on layers of this tool's category, and NoInlining keeps each such handler as a
        /// separate stack frame. The lock is the same one OnModelLoaded holds while requesting
        /// layers, so a creation callback waits until that loop has finished.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureLayerCreated(string strLayer, string strCategory, string strSource, int iId)
        {
            if (strCategory != CategoryName)
                return;

            lock (this)
            {
                try
                {
                    // Only the file-name part of the source is used for the lookup, so a source
                    // reported as C:\data\roads.shp is matched as roads.shp.
                    strSource = System.IO.Path.GetFileName(strSource);
                    var layerWrapper = GetFeatureLayerByName(strLayer, strSource);
                    if (layerWrapper != null)
                    {
                        // Each stored attribute colour mapping is pushed to the engine layer with
                        // id iId, followed by the remaining layer properties.
                        foreach (var colorByAttribute in layerWrapper.AttributeColorMappings)
                            VectorLayerTools.SetManualFeatureColor(layerWrapper, iId, strCategory,
                                colorByAttribute.Key, colorByAttribute.Value);

                        VectorLayerTools.UpdateLayerProperties(iId, strCategory, layerWrapper);

                        // Only shapefile layers are registered as spatial layers at this point.
                        if (layerWrapper.Type == (int)VectorLayerSettings.LayerType.Shapefile)
                            this.RegisterSpatialLayer(layerWrapper, false);
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are logged and break into an attached debugger; nothing is shown to
                    // the user.
                    log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureDoubleClick(string strFeature, int iLayerIndex, string strCategory, string strAction)
        {
            // The category is matched by prefix here, unlike the exact match in the other
            // callbacks, so any category starting with CategoryName is accepted.
            if (!strCategory.StartsWith(CategoryName))
                return;

            // Without a window handle, the dock panel is shown and hidden at once inside one
            // DockManager update, so the control gets a handle without the panel staying open.
            // BeginInvoke then replays this call once it can run.
            if (!this.IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                    {
                        OnFeatureDoubleClick(strFeature, iLayerIndex, strCategory, strAction);
                    }));
                }
                catch (System.Exception ex)
                {
                    log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                }

                return;
            }

            // A double click with Ctrl held is ignored, and so is one on a feature the engine
            // already reports as selected (any nonzero result).
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) ==
                System.Windows.Forms.Keys.Control)
                return;

            if (global::AlvoZo.NET.AlvoZoNET.IsFeatureSelected(iLayerIndex, strCategory, strFeature) != 0)
                return;

            // The two checks above run on the calling thread; everything after this point is
            // replayed on the UI thread.
            if (this.InvokeRequired)
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    OnFeatureDoubleClick(strFeature, iLayerIndex, strCategory, strAction);
                }));
                return;
            }

            try
            {
                // When the feature carries an action value, it is passed to Process.Start and the
                // grid is left alone. A failed start is logged and shown, and the method still
                // returns.
                if (!string.IsNullOrEmpty(strAction))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(strAction);
                    }
                    catch (System.Exception ex)
                    {
                        log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                            global::AlvoZo.Properties.Resources.strError, ex, true);
                    }

                    return;
                }

                // Otherwise the feature's row is focused in the grid and, when found, opened in
                // the edit form. Convert.ToInt32 throws for a non-numeric id, which the outer
                // catch reports.
                var layerWrapper = GetFeatureLayerByIndex(iLayerIndex);
                if (layerWrapper != null)
                {
                    var feature = new FeatureWrapper(layerWrapper, strFeature);
                    if (FocusFeatureRow(System.Convert.ToInt32(feature.Id), feature.Layer.Name,
                        feature.Layer.SourceAbs))
                        this._gvData.ShowEditForm();
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected,
            string strAction)
        {
            // A Ctrl-click on a feature that is being selected and is already selected in the
            // engine, while no edit form is open, becomes a point move. The engine selection is
            // cleared, the feature is stored in _barLblFeature.Tag, and the move-points handler
            // runs as if its button had been clicked.
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) ==
                System.Windows.Forms.Keys.Control && !this._gvData.IsEditFormVisible)
            {
                var bIsSelected = 1 ==
                                  global::AlvoZo.NET.AlvoZoNET.IsFeatureSelected(iLayerIndex, strCategory,
                                      strFeature);
                if (bIsSelected && bSelected == 1)
                {
                    global::AlvoZo.NET.AlvoZoNET.ClearFeatureSelection(1);
                    // If the layer index is unknown, the move is skipped and the event falls
                    // through to normal selection handling with bReentrant false.
                    var layerWrapper = GetFeatureLayerByIndex(iLayerIndex);
                    if (layerWrapper != null)
                    {
                        var feature = new FeatureWrapper(layerWrapper, strFeature);
                        this._barLblFeature.Tag = feature;
                        this.OnFeatureMovePointsBtnClick(null, null);
                        return;
                    }
                }
            }

            OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected,
            string strAction, bool bReentrant)
        {
            // bReentrant is false on the first call and true when the call is replayed through
            // BeginInvoke, so the map overlay is changed once and the grid part runs on the UI
            // thread.
            if (strCategory != CategoryName)
                return;

            // Overlay entries are keyed as feature#layer#category, so feature 17 on layer 2 gives
            // "17#2#" followed by the category name. Removal must build the same key that
            // AddSelection used.
            if (this._formMap != null && !bReentrant)
            {
                try
                {
                    if (bSelected == 0)
                    {
                        this._formMap.RemoveSelection(strFeature + "#" + iLayerIndex + "#" + strCategory);
                    }
                    else
                    {
                        var layerWrapper = GetFeatureLayerByIndex(iLayerIndex);
                        // Only integer feature ids are fetched and drawn. A layer with no entry in
                        // _dicDbConnections makes the indexer throw, and that exception, like any
                        // here, is dropped after an optional debugger break.
                        if (layerWrapper != null && int.TryParse(strFeature, out var feature))
                        {
                            var geometry = VectorLayerTools.FetchGeometry(this._dicDbConnections[layerWrapper],
                                layerWrapper.Name, feature);
                            if (geometry != null)
                                this._formMap.AddSelection(strFeature + "#" + iLayerIndex + "#" + strCategory, geometry);
                        }
                    }
                }
                catch (System.Exception)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }

            // _bUpdating is true only while this method moves the grid focus below, so any call
            // arriving during that move stops here.
            if (!this.IsHandleCreated || this._bUpdating)
                return;

            if (this.InvokeRequired)
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction, true);
                }));
                return;
            }

            // Deselection only changes the map overlay; the grid keeps its focused row.
            if (bSelected == 0)
                return;

            try
            {
                var layerWrapper = GetFeatureLayerByIndex(iLayerIndex);
                // The grid is moved only when the feature belongs to the layer currently chosen in
                // the features combo.
                if (layerWrapper != null && this._barComboFeaturesLayer.EditValue == layerWrapper)
                {
                    GridColumn column;

                    // The id column is the layer's IdAttribute, or a column named "id" when none
                    // is set; a missing column leaves the grid unchanged.
                    if (!string.IsNullOrEmpty(layerWrapper.IdAttribute))
                        column = this._gvData.Columns.ColumnByFieldName(layerWrapper.IdAttribute);
                    else
                        column = this._gvData.Columns.ColumnByFieldName("id");

                    if (column != null)
                    {
                        // Rows are searched from handle 0 by displayed text, so the id must match
                        // as the grid formats it; a negative handle means no match.
                        var iRowHandle = this._gvData.LocateByDisplayText(0, column, strFeature);
                        if (iRowHandle >= 0)
                        {
                            // The flag brackets only the focus change and MakeRowVisible, and is
                            // cleared right after them.
                            this._bUpdating = true;
                            this._gvData.FocusedRowHandle = iRowHandle;
                            this._gvData.MakeRowVisible(iRowHandle);
                            this._bUpdating = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCylinderFormClosed(object sender, System.EventArgs e)
        {
            // Runs on the UI thread when the new-cylinder dialog closes. Only an OK result inserts
            // anything, but a render is requested in every case that does not throw.
            if (InvokeRequired)
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    OnNewCylinderFormClosed(sender, e);
                }));
                return;
            }

            try
            {
                var form = (NewCylinderForm)sender;
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The point takes all three coordinates from the dialog and the model's SRID,
                    // so it is stored in the model's coordinate system.
                    var point = new Point(form.Position.X, form.Position.Y, form.Position.Z);
                    point.SRID = global::AlvoZo.NET.AlvoZoNET.GetModelSrid();
                    // The target is whichever layer is selected in the features combo; a layer
                    // without an open connection is skipped without a message.
                    var layerWrapper = ((global::AlvoZo.XML.Tools.VectorDataSettings.LayerWrapper)this._barComboFeaturesLayer.EditValue);
                    var iLayerIndex = GetFeatureLayerIndex(layerWrapper);

                    if (this._dicDbConnections.ContainsKey(layerWrapper))
                    {
                        var lRes = VectorLayerTools.InsertGeometry(this._dicDbConnections[layerWrapper], layerWrapper,
                            point, 12, form.Radius, true);
                        // A positive result is taken as the new feature's id. Zero or a negative
                        // value adds nothing to undo, the engine or the grid.
                        if (lRes > 0)
                        {
                            var feature = new FeatureWrapper(layerWrapper, lRes.ToString());
                            // Pushes an undo entry holding only the inserted feature, tells the
                            // engine to reload that single id on the layer, and refreshes the
                            // grid.
                            this._stackUndo.Push(new FeatureUndoWrapper(new List<FeatureWrapper>() { feature }, null));

                            global::AlvoZo.NET.AlvoZoNET.UpdateFeatures(iLayerIndex, CategoryName,
                                new[] { lRes.ToString() });

                            this.UpdateDataGrid();

                            // Editing starts from a later message, after this handler and the grid
                            // refresh above have completed.
                            BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                            {
                                StartEdit(feature);
                            }));
                        }
                    }

                }
                global::AlvoZo.NET.AlvoZoNET.RequestRender();
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMergeDialogClosed(object sender, System.EventArgs e)
        {
            try
            {
                // Whatever the dialog result, the grid and the layer and feature bars are
                // re-enabled and the shared notification bar is removed. Only an OK result pushes
                // the dialog's own undo entry and reloads the grid.
                this._gridData.Enabled = true;
                TemplateToolControl.EnableBar(this._barLayers, true);
                TemplateToolControl.EnableBar(this._barFeatures, true);
                TemplateToolControl.CalleToControl.NotificationBar = null;
                var form = (MergeGeometryForm)sender;
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    this._stackUndo.Push(form.Undo);
                    UpdateDataGrid();
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMapReady(object sender, System.EventArgs e)
        {
            // Registers the map layers with true, where InitializeUi passes false.
            RegisterMapLayers(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitializeUi()
        {
            try
            {
                // Nothing is set up unless the engine reports a loaded model (exactly 1);
                // otherwise the control is left as it was.
                if (global::AlvoZo.NET.AlvoZoNET.IsModelLoaded() == 1)
                {
                    // The layers' connections are opened before the grid and the features list
                    // pick their first layer, whose features are then read through them.
                    RegisterMapLayers(false);
                    this.UpdateLayerGrid();

                    // Undo starts disabled for the fresh session.
                    this._barBtnFeaturesUndo.Enabled = false;

                    this._pnlContent.Enabled = this.Enabled = true;
                    // The measurement and object-edit handlers are subscribed each time this
                    // branch runs.
                    global::AlvoZo.NET.AlvoZoNET.MeasurementStarted += this.OnMeasurementStarted;
                    global::AlvoZo.NET.AlvoZoNET.MeasurementStopped += this.OnMeasurementStopped;
                    global::AlvoZo.NET.AlvoZoNET.MeasurementDraggingStarted +=
                        this.OnMeasurementDraggingStarted;
                    global::AlvoZo.NET.AlvoZoNET.MeasurementDraggingStopped +=
                        this.OnMeasurementDraggingStopped;
                    global::AlvoZo.NET.AlvoZoNET.ObjectEditStarted += this.OnObjectEditStarted;
                    global::AlvoZo.NET.AlvoZoNET.ObjectEditStopped += this.OnObjectEditStopped;

                    // The open-lock glyph and hint mark the data as editable; ResetUi switches
                    // them back to the closed lock.
                    this._barItemVectorData.Glyph = global::AlvoZo.Properties.Resources.imgLockOpen16;
                    this._barItemVectorData.Hint = global::AlvoZo.Properties.Resources.strFeatureUnlocked;

                    // The first layer is picked only when none is chosen yet and the combo has
                    // items, so an earlier choice survives.
                    if (this._barComboFeaturesLayer.EditValue == null && this._rpiComboLayers.Items.Count > 0)
                        this._barComboFeaturesLayer.EditValue = this._rpiComboLayers.Items[0];
                }
            }
            catch (System.Exception e)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(e.Message, e);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, e, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ResetUi()
        {
            try
            {
                // The edit form is closed in its own try block, so a failure there is reported but
                // does not stop the rest of the teardown.
                try
                {
                    if (this._gvData.IsEditFormVisible)
                        this._gvData.EditForm.Close();
                }
                catch (System.Exception e)
                {
                    log4net.LogManager.GetLogger(base.GetType()).Error(e.Message, e);
                    global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                        global::AlvoZo.Properties.Resources.strError, e, true);
                }

                // Every layer connection is disposed before both dictionaries are cleared, so no
                // entry is dropped while its connection is still open.
                foreach (var dbConnection in this._dicDbConnections.Values)
                    dbConnection.Dispose();


                this._dicDbConnections.Clear();
                this._dicMapLayers.Clear();


                // The grid's data source is cast to XPServerCollectionSource and disposed; any
                // other type throws here and is reported by the outer catch.
                if (this._gridData.DataSource != null)
                {
                    GridControl gridData = (DevExpress.XtraGrid.GridControl) this._gridData;
                    var server = (DevExpress.Xpo.XPServerCollectionSource) gridData.DataSource;
                    server.Dispose();

                    //  Don't ask me why but this is necessary to disconnect data source.
                    gridData.DataSource = null;
                }

                // Columns, the layer grid and the layer combo are emptied and the feature buttons
                // disabled, so nothing still refers to the disposed connections.
                this._gvData.Columns.Clear();
                this._gridData.RefreshDataSource();

                this._gridLayers.DataSource = null;
                this._gridLayers.RefreshDataSource();

                this._barBtnFeaturesAdd.Enabled = false;
                this._barBtnFeaturesRemove.Enabled = false;
                this._barBtnFeaturesShowAll.Enabled = false;
                this._barBtnFeaturesHideAll.Enabled = false;
                this._barBtnFeaturesFind.Enabled = false;

                this._rpiComboLayers.Items.Clear();
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
            finally
            {
                // The finally block always restores the locked, inactive and disabled state and
                // clears Dirty, even when a step above failed.
                this._bActive = false;
                this._bEditing = false;

                this._barItemVectorData.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
                this._barItemVectorData.Hint = global::AlvoZo.Properties.Resources.strFeatureLocked;

                this._gridData.Enabled = true;
                TemplateToolControl.EnableBar(this._barLayers, true);
                TemplateToolControl.EnableBar(this._barFeatures, true);

                this._pnlContent.Enabled = this.Enabled = false;

                this.Dirty = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            try
            {
                // Any feature or field edit left from a previous model is dropped before new
                // layers are requested.
                _featureEditing = null;
                _fieldEditing = null;

                var settings = (global::AlvoZo.XML.Tools.VectorDataSettings)this._settings;

                // These three handlers are the ones OnModelClosed removes again.
                global::AlvoZo.NET.AlvoZoNET.ObjectContextMenuRequested +=
                    this.OnObjectContextMenuRequested;

                global::AlvoZo.NET.AlvoZoNET.FeatureDoubleClick += this.OnFeatureDoubleClick;
                global::AlvoZo.NET.AlvoZoNET.FeatureSelected += this.OnFeatureSelected;

                lock (this)
                {
                    // A new undo stack replaces any earlier one, and its Modified event is wired
                    // before anything is pushed.
                    this._stackUndo = new global::AlvoZo.Utils.LimitedStack<FeatureUndoWrapper>();
                    this._stackUndo.Modified += this.OnFeatureUndoStackModified;

                    // Null entries are removed in place, and the index only advances past a kept
                    // entry. For [A, null, null, B] it stays at 1 for both removals and ends after
                    // B.
                    int i = 0;
                    while (i < settings.Layers.Count)
                    {
                        if (settings.Layers[i] == null)
                            settings.Layers.RemoveAt(i);
                        else
                            i++;
                    }

                    foreach (var layerWrapper in settings.Layers)
                    {
                        var strSource = layerWrapper.Source;
                        // Shapefile sources resolve to an absolute path that is stored back in
                        // SourceAbs. An existing SourceAbs is kept; otherwise the project file's
                        // folder, DataPath and the source's file name are combined. For example,
                        // project C:\p\a.prj, DataPath data and source x\roads.shp give
                        // C:\p\data\roads.shp.
                        if (layerWrapper.Type == (int)VectorLayerSettings.LayerType.Shapefile)
                        {
                            strSource = layerWrapper.SourceAbs ?? System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath), System.IO.Path.GetFileName(layerWrapper.Source));
                            layerWrapper.SourceAbs = strSource;
                        }

                        // Credentials are passed as user:password only when both parts are
                        // non-empty; otherwise null is passed.
                        string strSourceUserDetails = null;
                        if (!string.IsNullOrEmpty(layerWrapper.Username) && !string.IsNullOrEmpty(layerWrapper.Password))
                        {
                            strSourceUserDetails = layerWrapper.Username + ":" + layerWrapper.Password;
                        }

                        // Each layer is requested with its attribute names, the shared geodatabase
                        // column constants and its type.
                        global::AlvoZo.NET.AlvoZoNET.CreateFeatureLayerAsync(layerWrapper.Name, CategoryName, strSource, layerWrapper.IdAttribute, layerWrapper.LabelAttribute, layerWrapper.HeightAttribute, layerWrapper.ScaleAttribute, layerWrapper.ColorAttribute,
                                                                     layerWrapper.ActionAttribute, layerWrapper.SymbolAttribute, Constants.sGEODATABASE_VISIBLE_COLUMN,
                                                                     Constants.sGEODATABASE_COLOR_COLUMN, Constants.sGEODATABASE_TIMESTAMP_COLUMN, Constants.sGEODATABASE_TYPE_COLUMN,
                                                                     layerWrapper.Type, strSourceUserDetails, 1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // base.OnModelLoaded sits in finally, so it is reached even when a layer request
                // throws.
                base.OnModelLoaded();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnModelClosed()
        {
            try
            {
                // Removes the subscriptions made in OnModelLoaded, then disposes the undo stack
                // and nulls it, so a closed model keeps no undo history.
                global::AlvoZo.NET.AlvoZoNET.ObjectContextMenuRequested -=
                    this.OnObjectContextMenuRequested;
                global::AlvoZo.NET.AlvoZoNET.FeatureDoubleClick -= this.OnFeatureDoubleClick;
                global::AlvoZo.NET.AlvoZoNET.FeatureSelected -= this.OnFeatureSelected;

                if (this._stackUndo != null)
                {
                    this._stackUndo.Dispose();
                    this._stackUndo = null;
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // The base call runs even if the cleanup above failed.
                base.OnModelClosed();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            // The base save runs first; the pruning below happens only on a manual save, never on
            // autosave.
            base.SaveContext(strDirectory, bAutoSave);

            try
            {
                var settings = (global::AlvoZo.XML.Tools.VectorDataSettings)this._settings;

                if (bAutoSave == false)
                {
                    // A default project keeps no layers, so its layer list is emptied instead of
                    // pruning files.
                    if (TemplateToolControl.Project.IsDefault)
                    {
                        settings.Layers.Clear();
                    }
                    else
                    {
                        // The data folder is created if missing. Each file in it is then deleted
                        // unless some layer's resolved path matches it ignoring case, so with
                        // files x.dat and y.dat and one layer on x.dat, only y.dat is removed.
                        var directory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath);
                        if (!System.IO.Directory.Exists(directory))
                            System.IO.Directory.CreateDirectory(directory);

                        var filesFound = System.IO.Directory.GetFiles(directory);
                        foreach (var fileFound in filesFound)
                        {
                            var delete = true;
                            foreach (var layerWrapper in settings.Layers)
                            {
                                // A layer with an empty Source protects no file. Resolving the
                                // path also stores it in SourceAbs, as OnModelLoaded does.
                                if (!string.IsNullOrEmpty(layerWrapper.Source))
                                {
                                    var filename = layerWrapper.SourceAbs ?? System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(TemplateToolControl.Project.Filename), settings.DataPath), System.IO.Path.GetFileName(layerWrapper.Source));
                                    layerWrapper.SourceAbs = filename;
                                    if (fileFound.ToLower() == filename.ToLower())
                                    {
                                        delete = false;
                                        break;
                                    }
                                }
                            }

                            if (delete)
                            {
                                // A file that cannot be deleted is skipped without a message, so
                                // the rest of the folder is still pruned.
                                try
                                {
                                    System.IO.File.Delete(fileFound);
                                }
                                catch (System.Exception)
                                {
                                    if (System.Diagnostics.Debugger.IsAttached)
                                        System.Diagnostics.Debugger.Break();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
            finally
            {
                // Only a manual save clears Dirty, and it does so even if pruning failed.
                if (bAutoSave == false)
                    this.Dirty = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FocusFeature(int iId, string strContext, string strDataSource)
        {
            // Showing the dock panel gives the control a handle, and the call is then replayed.
            // Unlike the double-click path, the panel stays visible.
            if (!this.IsHandleCreated)
            {
                DockPanel.Show();
                BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    FocusFeature(iId, strContext, strDataSource);
                }));
                return;
            }

            if (this.InvokeRequired)
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    FocusFeature(iId, strContext, strDataSource);
                }));
                return;
            }

            try
            {
                // The panel is made visible and active before the row is focused, so the focused
                // row can be seen.
                if (DockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                    DockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                DockPanel.DockManager.ActivePanel = DockPanel;

                FocusFeatureRow(iId, strContext, strDataSource);
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
        {
            // Uses the same handle and thread replay as OnFeatureDoubleClick, hiding the panel
            // again once the handle exists.
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                    {
                        RequestFeatureContextMenu(iId, strContext, strDataSource);
                    }));
                }
                catch (System.Exception ex)
                {
                    log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                }
            }
            else
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                    {
                        RequestFeatureContextMenu(iId, strContext, strDataSource);
                    }));
                    return;
                }

                try
                {
                    // The layer is found by data source, and an unknown source opens no menu. The
                    // feature is kept in _barLblFeature.Tag, where OnFeatureSelected also stores
                    // it, and the popup opens at the current cursor position.
                    var layerWrapper = GetFeatureLayerBySource(strDataSource);
                    if (layerWrapper != null)
                    {
                        var feature = new FeatureWrapper(layerWrapper, iId.ToString());
                        this._barLblFeature.Tag = feature;
                        var point = System.Windows.Forms.Cursor.Position;

                        this._pmFeature.ShowPopup(point);
                    }
                }
                catch (System.Exception ex)
                {
                    log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                    global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                        global::AlvoZo.Properties.Resources.strError, ex, true);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPreferencesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var settings = (global::AlvoZo.XML.Tools.VectorDataSettings)this._settings;
                var form = new VectorDataToolPropertiesForm(settings);
                var bSave = form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK;
                // OR-ing keeps an existing dirty state when the dialog is cancelled, and an OK
                // result marks the tool dirty.
                this.Dirty |= bSave;
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                    global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }
    }
}
