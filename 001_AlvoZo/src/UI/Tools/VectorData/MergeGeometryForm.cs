/*
 * A tool window that collects features the user selects on the map into a grid and merges them
 * into one feature. Selection events from AlvoZoNET arrive in OnFeatureSelected and fill
 * _listSelection. Only features whose geometry type equals _geomType are accepted, and only from
 * the layer of the first entry. On Merge, polygons are unioned or lines are joined with
 * LineMerger, and the result must be a single geometry. The checked row's feature is then copied,
 * the copy gets the merged geometry, and every listed feature is deleted. The _bUpdating flag
 * keeps grid focus changes and map selection events from triggering each other.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using Shared.UI.Forms;
using AlvoZo.NET;
using NetTopologySuite.Geometries;
using GeoAPI.Geometries;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlvoZo.XML.Tools;
using NetTopologySuite.Operation.Linemerge;
using NetTopologySuite.Operation.Union;
using System.Data.Common;
using NetTopologySuite.Features;
using System.Text;
using System.IO;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class MergeGeometryForm : TemplateDialogForm
    {
        /// <summary>
        /// Grid row for one selected feature. Id and LayerName are the bound grid columns. Equality
        /// goes through FeatureWrapper.Equals, so List.Contains, Remove and IndexOf treat two
        /// wrappers of an equal feature as the same row.
        /// </summary>
        public class SelectionWrapper
        {
            public string Id => Feature.Id;
            public FeatureWrapper Feature { get; private set; }
            public string LayerName => Layer.Name;
            public VectorDataSettings.LayerWrapper Layer => Feature.Layer;

            public SelectionWrapper(FeatureWrapper w)
            {
                Feature = w;
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (!(obj is SelectionWrapper))
                {
                    return false;
                }

                return Equals((SelectionWrapper)obj);
            }

            protected bool Equals(SelectionWrapper other)
            {
                return Equals(Feature, other.Feature);
            }

            /// <summary>
            /// Matches Equals by hashing the wrapped feature, with 0 for a null feature.
            /// </summary>
            public override int GetHashCode()
            {
                if (Feature == null)
                {
                    return 0;
                }

                return Feature.GetHashCode();
            }
        }

        private static MergeGeometryForm _instance;
        /// <summary>
        /// One open connection per layer. Every fetch, copy, update and delete looks it up by the
        /// feature's layer, and the indexer throws KeyNotFoundException for a layer that has no
        /// entry.
        /// </summary>
        private readonly IDictionary<VectorDataSettings.LayerWrapper, DbConnection> _dicDbConnections;
        private readonly VectorDataSettings _settings;
        /// <summary>
        /// Grid data source in selection order. It holds features of one layer only, without
        /// duplicates.
        /// </summary>
        private readonly List<SelectionWrapper> _listSelection;
        /// <summary>
        /// Fixed at construction. It both filters incoming selections and chooses union or line
        /// merging.
        /// </summary>
        private readonly OgcGeometryType _geomType;
        /// <summary>
        /// Re-entrancy guard, set while one handler pushes a selection to the other side. The other
        /// handler returns at once while it is set.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// The row object whose check box is on; it marks the feature that receives the merged
        /// geometry. It is reset to null so that the next row the grid asks about becomes checked.
        /// </summary>
        private object _objCheckedRow;
        /// <summary>
        /// Undo record, set only after a merge has finished writing.
        /// </summary>
        private FeatureUndoWrapper _wrapperUndo;

        /// <summary>
        /// Lazy single instance. It returns null while a form already exists, so the caller must
        /// handle null. OnFormClosed clears _instance so the next call builds a fresh form.
        /// </summary>
        public static MergeGeometryForm GetInstance(IDictionary<VectorDataSettings.LayerWrapper, DbConnection> dicDbConnections, VectorDataSettings settings, OgcGeometryType geomType)
        {
            if (_instance == null)
            {
                _instance = new MergeGeometryForm(dicDbConnections, settings, geomType);
                return _instance;
            }

            return null;
        }

        public FeatureUndoWrapper Undo => _wrapperUndo;

        #region --- Life Cycle ---

        private MergeGeometryForm(IDictionary<VectorDataSettings.LayerWrapper, DbConnection> dicDbConnections, VectorDataSettings settings, OgcGeometryType geomType)
        {
            InitializeComponent();
            _dicDbConnections = dicDbConnections;
            _settings = settings;
            _geomType = geomType;
            _listSelection = new List<SelectionWrapper>();
        }

        #endregion

        #region --- Methods ---

        /// <summary>
        /// Binds _listSelection on first use and then forces a refresh. The list is mutated in
        /// place, so the grid does not notice changes on its own.
        /// </summary>
        private void UpdateGrid()
        {
            _gvGeometries.BeginDataUpdate();

            if (_gridGeometries.DataSource != _listSelection)
            {
                _gridGeometries.DataSource = _listSelection;
            }

            _gridGeometries.RefreshDataSource();
            _gvGeometries.EndDataUpdate();
        }

        /// <summary>
        /// Resolves a native layer index to a settings layer. It reads the layer's name and source
        /// into 512-character buffers, then matches both the name and the file-name part of the
        /// source. For example, a source path ending in roads.sqlite matches a layer whose Source
        /// is roads.sqlite. It returns null when no layer matches.
        /// </summary>
        private VectorDataSettings.LayerWrapper GetFeatureLayerByIndex(int iIndex)
        {
            StringBuilder strbName = new StringBuilder(512);
            AlvoZoNET.GetFeatureLayerName(iIndex, AlvoZo.UI.Constants.sTEMPLATE_LAYER_CATEGORY_, strbName);
            var layerName = strbName.ToString();
            StringBuilder strbSource = new StringBuilder(512);
            AlvoZoNET.GetFeatureLayerSource(iIndex, AlvoZo.UI.Constants.sTEMPLATE_LAYER_CATEGORY_, strbSource);
            var layerSource = strbSource.ToString();

            foreach (var layer in _settings.Layers)
            {
                var fileName = Path.GetFileName(layerSource);
                if (layerName == layer.Name && layer.Source == fileName)
                {
                    return layer;
                }
            }

            return null;
        }
        #endregion

        #region --- Overrides ---
        /// <summary>
        /// Calling Show again while the window exists only brings it forward instead of creating a
        /// second display.
        /// </summary>
        public void Show(IWin32Window parent)
        {
            if (!IsHandleCreated)
            {
                base.Show(parent);
            }
            else
            {
                BringToFront();
                Focus();
            }
        }
        #endregion

        #region --- Event Handling ---

        /// <summary>
        /// Needs at least two entries; otherwise nothing happens. All reading and geometry work
        /// comes before any database write. A union with several parts, or a line merge with
        /// several parts, throws before step 1, so the database is left unchanged and the error is
        /// shown.
        /// </summary>
        private void OnMergeBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (_listSelection.Count < 2)
                {
                    return;
                }

                // The Insert list receives the original features with their backups; the Delete
                // list receives the new copy.
                FeatureUndoWrapper review = new FeatureUndoWrapper(new List<FeatureWrapper>(), new List<FeatureWrapper>());

                List<IGeometry> listGeoms = new List<IGeometry>();

                // Insert features into inserted to be able to Undo Change
                foreach (SelectionWrapper geom in _listSelection)
                {
                    int iSrid;
                    DbConnection conn = _dicDbConnections[geom.Layer];
                    IGeometry g = VectorLayerTools.FetchGeometry(conn, geom.Feature, out iSrid);
                    listGeoms.Add(g);

                    // Backup Attribute
                    IAttributesTable attributes = VectorLayerTools.FetchAttributes(conn, geom.Feature);
                    // The backup keeps the geometry and attributes as fetched, before anything is
                    // deleted.
                    geom.Feature.Backup = new Feature(g, attributes);
                    review.Insert.Add(geom.Feature);
                }

                // Then union all geometries
                double area = 0.0d;
                IGeometry resultGeometry;

                // The union is pairwise in list order: for inputs A, B and C the result is (A ∪ B)
                // ∪ C. Disjoint polygons leave more than one part, which is rejected.
                if (_geomType == OgcGeometryType.Polygon)
                {
                    resultGeometry = listGeoms[0];
                    for(int i = 1; i < listGeoms.Count; i++)
                    {
                        resultGeometry = resultGeometry.Union(listGeoms[i]);
                    }
                    
                    if (resultGeometry.NumGeometries > 1)
                    {
                        throw new Exception(AlvoZo.Properties.Resources.strVectorJoinMultiResult);
                    }

                    // Repair possible invalid shape
                    VectorLayerTools.RepairNaNValues(resultGeometry, listGeoms, true);
                    // For polygons the stored measure is the area.
                    area = resultGeometry.Area;
                }
                else
                {
                    // try merge, warn user if the result is not exactly one geom
                    LineMerger lm = new LineMerger();
                    // LineMerger joins lines that meet at their end points. Three touching
                    // segments give one line string, while a gap gives two and is rejected. An
                    // empty result would make merged[0] throw, and the catch below handles that as
                    // well.
                    lm.Add(listGeoms);
                    var merged = lm.GetMergedLineStrings();
                    if (merged.Count > 1)
                    {
                        throw new Exception(AlvoZo.Properties.Resources.strVectorJoinMultiResult);
                    }
                    resultGeometry = merged[0];

                    // Repair possible invalid shape
                    VectorLayerTools.RepairNaNValues(resultGeometry, listGeoms, true);
                    // For lines, the length is passed in the area argument to UpdateGeometry.
                    area = resultGeometry.Length;
                }

                // Finally assign union to selected only, 
                for (int i = 0; i < _gvGeometries.RowCount; i++)
                {
                    bool bChecked = (bool)_gvGeometries.GetRowCellValue(i, _colSelection);
                    if (bChecked)
                    {
                        // 1. Copy Feature
                        FeatureWrapper f = ((SelectionWrapper)_gvGeometries.GetRow(i)).Feature;
                        
                        // 1.1 Inserted Feature
                        long copy = VectorLayerTools.CopyFeature(_dicDbConnections[f.Layer], f);
                        // Wraps the copy's new numeric id as a string, based on the original
                        // feature.
                        FeatureWrapper copyWrapper = new FeatureWrapper(f, copy.ToString());

                        // 2. Update Geometry
                        VectorLayerTools.UpdateGeometry(_dicDbConnections[f.Layer], copyWrapper, resultGeometry, area);
                        
                        // 3. Remove all Selected Features
                        foreach (SelectionWrapper g in _listSelection)
                        {
                            DbConnection conn = _dicDbConnections[g.Layer];
                            VectorLayerTools.DeleteFeature(conn, g.Feature);
                        }

                        // 4. Update Layer
                        var iLayerIndex = _settings.Layers.IndexOf(f.Layer);
                        AlvoZoNET.UpdateFeatureLayer(iLayerIndex, AlvoZo.UI.Constants.sTEMPLATE_LAYER_CATEGORY_, (int)FeatureLayerUpdateAction.FeatureLayerUpdateAll);

                        review.Delete.Add(copyWrapper);
                        // The undo record and the OK result are set only on this successful path.
                        // Close then runs OnFormClosed.
                        _wrapperUndo = review;
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the form stays open so the user can change the
                // selection.
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        

        /// <summary>
        /// Removes the focused row. If that row was the checked one, the check is cleared so the
        /// grid picks a new target on refresh.
        /// </summary>
        private void OnRemoveBtnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                var w = (SelectionWrapper)_gvGeometries.GetRow(_gvGeometries.FocusedRowHandle);
                if (w != null)
                {
                    _listSelection.Remove(w);
                    if (Equals(w, _objCheckedRow))
                    {
                        _objCheckedRow = null;
                    }
                    UpdateGrid();
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Only checking is handled; unchecking is ignored. Checking another row therefore moves
        /// the single check to the focused row, and the current target cannot be left without a
        /// check.
        /// </summary>
        private void OnSelectionCheckedChanged(object sender, EventArgs e)
        {
            var edit = (DevExpress.XtraEditors.CheckEdit)sender;
            if (!edit.Checked)
            {
                return;
            }

            if (_gvGeometries.FocusedRowHandle >= 0)
            {
                _objCheckedRow = _gvGeometries.GetRow(_gvGeometries.FocusedRowHandle);
                UpdateGrid();
            }
        }

        /// <summary>
        /// Pushes the focused feature to the main view's selection. While _bUpdating is set,
        /// OnFeatureSelected ignores any selection sent back during this call. Focus changes made
        /// by OnFeatureSelected itself return here at once, so they do not re-select on the map.
        /// </summary>
        private void OnGeometriesGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            _bUpdating = true;
            try
            {
                // Set new selection in Main Form.
                if (_gvGeometries.FocusedRowHandle >= 0)
                {
                    var w = (SelectionWrapper)_gvGeometries.GetRow(_gvGeometries.FocusedRowHandle);
                    var iLayerIndex = _settings.Layers.IndexOf(w.Layer);
                    AlvoZoNET.SetFeatureSelected(iLayerIndex, AlvoZo.UI.Constants.sTEMPLATE_LAYER_CATEGORY_, w.Id, 1);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Fills the unbound Selection column. Only get requests are answered; the check state
        /// changes only through OnSelectionCheckedChanged.
        /// </summary>
        private void OnGeometriesGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                if (e.Column == _colSelection)
                {
                    if (e.IsGetData)
                    {
                        // When nothing is checked, the first row the grid asks about becomes the
                        // target.
                        if(_objCheckedRow == null)
                        {
                            _objCheckedRow = e.Row;
                        }

                        // The == here compares references, which works because rows are the same
                        // wrapper instances held in _listSelection.
                        var value = e.Row == _objCheckedRow;
                        e.Value = value;
                    }
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Handler for selections made in the main view, which may arrive on another thread. Calls
        /// made before the window handle exists or during an update are dropped. Otherwise the call
        /// is re-posted to the UI thread, which checks the guard again.
        /// </summary>
        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected, string strAction)
        {
            if (!IsHandleCreated || _bUpdating)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction)));
            }
            else
            {
                // Deselection events and other layer categories are ignored.
                if (strCategory != AlvoZo.UI.Constants.sTEMPLATE_LAYER_CATEGORY_ || bSelected == 0)
                {
                    return;
                }

                try
                {
                    _bUpdating = true;

                    var layer = GetFeatureLayerByIndex(iLayerIndex);
                    if (layer != null)
                    {
                        DbConnection conn = _dicDbConnections[layer];
                        FeatureWrapper fw = new FeatureWrapper(layer, strFeature);
                        // The geometry is read only to check its type against _geomType.
                        var geom = VectorLayerTools.FetchGeometry(conn, fw, out var srid);

                        // Filter out geometries with different GeomType
                        if (geom.OgcGeometryType != _geomType)
                        {
                            // Do nothing
                            return;
                        }

                        // Filter out geometries with different Layer
                        if (_listSelection.Count > 0 && !layer.Equals(_listSelection[0].Layer))
                        {
                            return;
                        }

                        SelectionWrapper selectionWrapper = new SelectionWrapper(fw);

                        if (!_listSelection.Contains(selectionWrapper))
                        {
                            _listSelection.Add(selectionWrapper);
                            UpdateGrid();
                        }
                        else
                        {
                            // Change focus to found geometry
                            _gvGeometries.FocusedRowHandle = _gvGeometries.GetRowHandle(_listSelection.IndexOf(selectionWrapper));
                        }
                    }
                }
                catch (Exception ex)
                {

                    ILog log = LogManager.GetLogger(GetType());
                    log.Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
                }
                finally
                {
                    // Runs on the early returns as well, so the guard is always released.
                    _bUpdating = false;
                }
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Subscribed on load and unsubscribed in OnFormClosed, so the native event does
                // not call into a closed form.
                AlvoZoNET.FeatureSelected += OnFeatureSelected;
                _objCheckedRow = null;
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            AlvoZoNET.FeatureSelected -= OnFeatureSelected;
            // Lets GetInstance create a new form next time.
            _instance = null;
        }

        #endregion

        #region Dispose

        #region --- IDisposable ---
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl _gridGeometries;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvGeometries;
        private DevExpress.XtraEditors.SimpleButton _btnMerge;
        /// <summary>
        /// Unbound Object column; its values come from OnGeometriesGridCustomUnboundColumnData.
        /// </summary>
        private GridColumn _colSelection;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn _colId;
        private GridColumn _colLayer;
        /// <summary>
        /// Hosts the button editor whose click runs OnRemoveBtnClick for the focused row.
        /// </summary>
        private GridColumn _colRemove;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;

        /// <summary>
        /// Besides layout, this wires the grid focus, unbound-data, check-change and remove-button
        /// events, the Merge click, and the form Load and FormClosed handlers. The Id and LayerName
        /// columns bind to the SelectionWrapper properties of the same names.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeGeometryForm));
            this._gridGeometries = new DevExpress.XtraGrid.GridControl();
            this._gvGeometries = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colSelection = new GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._colId = new GridColumn();
            this._colLayer = new GridColumn();
            this._colRemove = new GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this._btnMerge = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._gridGeometries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvGeometries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _gridGeometries
            // 
            resources.ApplyResources(this._gridGeometries, "_gridGeometries");
            this._gridGeometries.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridGeometries.MainView = this._gvGeometries;
            this._gridGeometries.Name = "_gridGeometries";
            this._gridGeometries.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit1, this.repositoryItemButtonEdit1 });
            this._hlpProvider.SetShowHelp(this._gridGeometries, ((bool)(resources.GetObject("_gridGeometries.ShowHelp"))));
            this._gridGeometries.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvGeometries});
            // 
            // _gvGeometries
            // 
            this._gvGeometries.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colSelection,
            this._colId,
            this._colLayer,
            this._colRemove});
            this._gvGeometries.GridControl = this._gridGeometries;
            this._gvGeometries.Name = "_gvGeometries";
            this._gvGeometries.OptionsCustomization.AllowColumnMoving = false;
            this._gvGeometries.OptionsCustomization.AllowGroup = false;
            this._gvGeometries.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvGeometries.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvGeometries.OptionsView.ShowGroupPanel = false;
            this._gvGeometries.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnGeometriesGridFocusedRowChanged);
            this._gvGeometries.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnGeometriesGridCustomUnboundColumnData);
            // 
            // _colSelection
            // 
            resources.ApplyResources(this._colSelection, "_colSelection");
            this._colSelection.ColumnEdit = this.repositoryItemCheckEdit1;
            this._colSelection.FieldName = "Selection";
            this._colSelection.Name = "_colSelection";
            this._colSelection.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colSelection.OptionsFilter.AllowAutoFilter = false;
            this._colSelection.OptionsFilter.AllowFilter = false;
            this._colSelection.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.OnSelectionCheckedChanged);
            // 
            // _colId
            // 
            resources.ApplyResources(this._colId, "_colId");
            this._colId.FieldName = "Id";
            this._colId.Name = "_colId";
            this._colId.OptionsColumn.AllowEdit = false;
            this._colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colId.OptionsColumn.AllowMove = false;
            this._colId.OptionsColumn.AllowShowHide = false;
            this._colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colId.OptionsColumn.ReadOnly = true;
            this._colId.OptionsFilter.AllowAutoFilter = false;
            this._colId.OptionsFilter.AllowFilter = false;
            // 
            // _colLayer
            // 
            resources.ApplyResources(this._colLayer, "_colLayer");
            this._colLayer.FieldName = "LayerName";
            this._colLayer.Name = "_colLayer";
            this._colLayer.OptionsColumn.AllowEdit = false;
            this._colLayer.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colLayer.OptionsColumn.AllowMove = false;
            this._colLayer.OptionsColumn.AllowShowHide = false;
            this._colLayer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colLayer.OptionsColumn.ReadOnly = true;
            this._colLayer.OptionsFilter.AllowAutoFilter = false;
            this._colLayer.OptionsFilter.AllowFilter = false;
            // 
            // _colRemove
            // 
            this._colRemove.ColumnEdit = this.repositoryItemButtonEdit1;
            this._colRemove.Name = "_colRemove";
            this._colRemove.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colRemove.OptionsColumn.AllowMove = false;
            this._colRemove.OptionsColumn.AllowShowHide = false;
            this._colRemove.OptionsColumn.AllowSize = false;
            this._colRemove.OptionsColumn.FixedWidth = true;
            this._colRemove.OptionsFilter.AllowAutoFilter = false;
            this._colRemove.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this._colRemove, "_colRemove");
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))), resources.GetString("repositoryItemButtonEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), resources.GetString("repositoryItemButtonEdit1.Buttons10"), ((object)(resources.GetObject("repositoryItemButtonEdit1.Buttons11"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons12"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons13"))))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnRemoveBtnClick);
            // 
            // _btnMerge
            // 
            resources.ApplyResources(this._btnMerge, "_btnMerge");
            this._btnMerge.Name = "_btnMerge";
            this._hlpProvider.SetShowHelp(this._btnMerge, ((bool)(resources.GetObject("_btnMerge.ShowHelp"))));
            this._btnMerge.Click += new System.EventHandler(this.OnMergeBtnClick);
            // 
            // MergeGeometryForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnMerge);
            this.Controls.Add(this._gridGeometries);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "MergeGeometryForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._gridGeometries, 0);
            this.Controls.SetChildIndex(this._btnMerge, 0);
            ((System.ComponentModel.ISupportInitialize)(this._gridGeometries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvGeometries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
