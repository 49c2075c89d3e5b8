using DevExpress.XtraEditors.Controls;
using Shared;
using Shared.UI.Controls.Grid;

namespace AlvoZo.UI.Tools.VectorData {
    partial class VectorDataForm {
        // components and Dispose stand in VectorDataForm.cs and VectorDataForm.FeatureFormButtons.cs.

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VectorDataForm));
            this._gridData = new GridControlEx();
            this._gvData = new NonModalEditFormGridView();
            this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
            this._tabLayers = new DevExpress.XtraTab.XtraTabPage();
            this._gridLayers = new DevExpress.XtraGrid.GridControl();
            this._gvLayers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this._colSettings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this._colSchema = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._tabData = new DevExpress.XtraTab.XtraTabPage();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barLayers = new DevExpress.XtraBars.Bar();
            this._barBtnAddLayer = new DevExpress.XtraBars.BarButtonItem();
            this._pmNewLayer = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnLayerNew = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerImportWfs = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerImportVectorDb = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerImportText = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerImportDb = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerImportDatenart = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemoveLayer = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerUp = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnLayerDown = new DevExpress.XtraBars.BarButtonItem();
            this._pmLayer = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblLayer = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnLayerRefresh = new DevExpress.XtraBars.BarButtonItem();
            this._barFeatures = new DevExpress.XtraBars.Bar();
            this._barBtnFeaturesAdd = new DevExpress.XtraBars.BarButtonItem();
            this._pmNewFeature = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnFeatureNewPoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewOffsetPoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewPlumbedPoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewRadialPoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewRadialPointAuto = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewOrientedPoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewPath = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewArea = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewCircle = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNewMinMax = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesRemove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesRemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesMergeLines = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesMergePolygons = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesAddressLookup = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesUndo = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesShowAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesHideAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesFind = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeaturesRefresh = new DevExpress.XtraBars.BarButtonItem();
            this._barLblFeaturesLayer = new DevExpress.XtraBars.BarStaticItem();
            this._barComboFeaturesLayer = new DevExpress.XtraBars.BarEditItem();
            this._rpiComboLayers = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this._pmFeature = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblFeature = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnFeatureVisible = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNavigateToFeature = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureNavigateToPanorama = new DevExpress.XtraBars.BarButtonItem();
            this._barFeatureMenuOptions = new DevExpress.XtraBars.BarSubItem();
            this._barFeatureMenuScreenshots = new DevExpress.XtraBars.BarSubItem();
            this._barBtnFeatureAttributes = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureContinue = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureMovePoints = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureEditOrientation = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureEditSegments = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureSplit = new DevExpress.XtraBars.BarButtonItem();
            this._barFeatureCoordinates = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureUntouch = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFeatureRemove = new DevExpress.XtraBars.BarButtonItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._barFeaturesView = new DevExpress.XtraBars.Bar();
            this._barBtnFeaturesFilter = new DevExpress.XtraBars.BarButtonItem();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
            this._ctrlTabs.SuspendLayout();
            this._tabLayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            this._tabData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pmNewLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmNewFeature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rpiComboLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmFeature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "hlpProvider");
            // 
            // pnlContent
            // 
            this._pnlContent.Controls.Add(this._ctrlTabs);
            resources.ApplyResources(this._pnlContent, "pnlContent");
            // 
            // barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            // 
            // barBtnPreferences
            // 
            this._barBtnPreferences.CategoryGuid = new System.Guid("103bf2d4-55a2-48b8-9387-c97cfc22ef79");
            this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // barManager1
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barLayers,
            this._barFeatures,
            this.bar1,
            this._barFeaturesView});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories4"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories5"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories6"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories7")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl2);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnAddLayer,
            this._barBtnRemoveLayer,
            this._barBtnLayerNew,
            this._barBtnLayerImportWfs,
            this._barBtnLayerImportVectorDb,
            this._barBtnLayerImportText,
            this._barBtnLayerImportDb,
            this._barBtnLayerRefresh,
            this._barLblLayer,
            this._barBtnFeatureNewPoint,
            this._barBtnFeatureNewOffsetPoint,
            this._barBtnFeatureNewPlumbedPoint,
            this._barBtnFeatureNewRadialPoint,
            this._barBtnFeatureNewRadialPointAuto,
            this._barBtnFeatureNewOrientedPoint,
            this._barBtnFeatureNewPath,
            this._barBtnFeatureNewArea,
            this._barBtnFeaturesAdd,
            this._barLblFeaturesLayer,
            this._barComboFeaturesLayer,
            this._barBtnFeaturesRemove,
            this._barBtnFeaturesRemoveAll,
            this._barBtnFeaturesMergeLines,
            this._barBtnFeaturesMergePolygons,
            this._barBtnFeaturesShowAll,
            this._barBtnFeaturesHideAll,
            this._barBtnFeaturesAddressLookup,
            this._barBtnFeaturesFind,
            this._barLblFeature,
            this._barBtnFeatureVisible,
            this._barBtnFeatureNavigateToFeature,
            this._barBtnFeatureNavigateToPanorama,
            this._barBtnFeatureAttributes,
            this._barBtnFeatureContinue,
            this._barBtnFeatureMovePoints,
            this._barBtnFeatureEditSegments,
            this._barBtnFeatureSplit,
            this._barBtnFeatureUntouch,
            this._barBtnFeatureRemove,
            this._barBtnFeatureNewCircle,
            this._barBtnFeaturesUndo,
            this._barBtnLayerUp,
            this._barBtnLayerDown,
            this._barFeatureMenuOptions,
            this._barFeatureMenuScreenshots,
            this._barBtnFeatureNewMinMax,
            this._barBtnFeatureEditOrientation,
            this._barFeatureCoordinates,
            this._barBtnFeaturesRefresh,
            this._barBtnFeaturesFilter,
            this._barBtnLayerImportDatenart});
            this._mgrBar.MaxItemId = 64;
            this._mgrBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._rpiComboLayers,
            this.repositoryItemTextEdit1});
            // 
            // _gridData
            // 
            resources.ApplyResources(this._gridData, "_gridData");
            this._gridData.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridData.MainView = this._gvData;
            this._gridData.Name = "_gridData";
            this._hlpProvider.SetShowHelp(this._gridData, ((bool)(resources.GetObject("_gridData.ShowHelp"))));
            this._gridData.UseEmbeddedNavigator = true;
            this._gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvData});
            // 
            // _gvData
            // 
            this._gvData.DisableOnEditFormOpen = true;
            this._gvData.GridControl = this._gridData;
            this._gvData.Name = "_gvData";
            this._gvData.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditFormInplaceHideCurrentRow;
            this._gvData.OptionsCustomization.AllowGroup = false;
            this._gvData.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvData.OptionsEditForm.EditFormColumnCount = 2;
            this._gvData.OptionsEditForm.PopupEditFormWidth = 600;
            this._gvData.OptionsEditForm.ShowOnEnterKey = DevExpress.Utils.DefaultBoolean.False;
            this._gvData.OptionsEditForm.ShowOnF2Key = DevExpress.Utils.DefaultBoolean.False;
            this._gvData.OptionsMenu.EnableColumnMenu = false;
            this._gvData.OptionsMenu.EnableFooterMenu = false;
            this._gvData.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvData.OptionsView.ColumnAutoWidth = false;
            this._gvData.OptionsView.ShowGroupPanel = false;
            this._gvData.EditFormClosed += new System.EventHandler(this.OnDataGridEditFormClosed);
            this._gvData.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnDataGridRowCellClick);
            this._gvData.EditFormPrepared += new DevExpress.XtraGrid.Views.Grid.EditFormPreparedEventHandler(this.OnDataGridEditFormPrepared);
            this._gvData.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.OnDataGridEditFormShowing);
            this._gvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFeatureGridFocusedRowChanged);
            this._gvData.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnDataGridValidateRow);
            this._gvData.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnDataGridRowUpdated);
            this._gvData.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnDataGridCustomUnboundColumnData);
            this._gvData.Layout += new System.EventHandler(this.OnDataGridLayout);
            // 
            // _ctrlTabs
            // 
            resources.ApplyResources(this._ctrlTabs, "_ctrlTabs");
            this._ctrlTabs.Name = "_ctrlTabs";
            this._ctrlTabs.SelectedTabPage = this._tabLayers;
            this._hlpProvider.SetShowHelp(this._ctrlTabs, ((bool)(resources.GetObject("_ctrlTabs.ShowHelp"))));
            this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabLayers,
            this._tabData});
            // 
            // _tabLayers
            // 
            this._tabLayers.Controls.Add(this._gridLayers);
            this._tabLayers.Controls.Add(this.standaloneBarDockControl1);
            this._tabLayers.Name = "_tabLayers";
            this._hlpProvider.SetShowHelp(this._tabLayers, ((bool)(resources.GetObject("_tabLayers.ShowHelp"))));
            resources.ApplyResources(this._tabLayers, "_tabLayers");
            // 
            // _gridLayers
            // 
            this._gridLayers.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._gridLayers, "_gridLayers");
            this._gridLayers.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridLayers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridLayers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridLayers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridLayers.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridLayers.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridLayers.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridLayers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridLayers.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridLayers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridLayers.MainView = this._gvLayers;
            this._gridLayers.MenuManager = this._mgrBar;
            this._gridLayers.Name = "_gridLayers";
            this._gridLayers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPickEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit2});
            this._hlpProvider.SetShowHelp(this._gridLayers, ((bool)(resources.GetObject("_gridLayers.ShowHelp"))));
            this._gridLayers.UseEmbeddedNavigator = true;
            this._gridLayers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvLayers});
            // 
            // _gvLayers
            // 
            this._gvLayers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colVisible,
            this._colCaption,
            this._colCategory,
            this._colColor,
            this._colSettings,
            this._colSchema});
            this._gvLayers.GridControl = this._gridLayers;
            this._gvLayers.GroupCount = 1;
            resources.ApplyResources(this._gvLayers, "_gvLayers");
            this._gvLayers.Name = "_gvLayers";
            this._gvLayers.OptionsCustomization.AllowColumnMoving = false;
            this._gvLayers.OptionsCustomization.AllowFilter = false;
            this._gvLayers.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvLayers.OptionsDetail.EnableMasterViewMode = false;
            this._gvLayers.OptionsFind.AllowFindPanel = false;
            this._gvLayers.OptionsMenu.EnableColumnMenu = false;
            this._gvLayers.OptionsMenu.EnableFooterMenu = false;
            this._gvLayers.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvLayers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvLayers.OptionsView.ShowGroupPanel = false;
            this._gvLayers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._colCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._colCaption, DevExpress.Data.ColumnSortOrder.Ascending)});
            this._gvLayers.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnLayerGridRowCellClick);
            this._gvLayers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnLayerGridFocusedRowChanged);
            this._gvLayers.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnLayerGridValidateRow);
            this._gvLayers.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnLayerGridRowUpdated);
            this._gvLayers.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnLayerGridCustomUnboundData);
            // 
            // _colVisible
            // 
            resources.ApplyResources(this._colVisible, "_colVisible");
            this._colVisible.ColumnEdit = this.repositoryItemCheckEdit1;
            this._colVisible.FieldName = "Visible3D";
            this._colVisible.Name = "_colVisible";
            this._colVisible.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colVisible.OptionsColumn.AllowIncrementalSearch = false;
            this._colVisible.OptionsColumn.AllowMove = false;
            this._colVisible.OptionsColumn.AllowShowHide = false;
            this._colVisible.OptionsColumn.AllowSize = false;
            this._colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colVisible.OptionsColumn.FixedWidth = true;
            this._colVisible.OptionsFilter.AllowAutoFilter = false;
            this._colVisible.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.OnLayerVisibilityEditValueChanged);
            // 
            // _colCaption
            // 
            resources.ApplyResources(this._colCaption, "_colCaption");
            this._colCaption.FieldName = "Title";
            this._colCaption.Name = "_colCaption";
            this._colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colCaption.OptionsColumn.AllowMove = false;
            this._colCaption.OptionsColumn.AllowShowHide = false;
            this._colCaption.OptionsFilter.AllowAutoFilter = false;
            this._colCaption.OptionsFilter.AllowFilter = false;
            // 
            // _colCategory
            // 
            resources.ApplyResources(this._colCategory, "_colCategory");
            this._colCategory.FieldName = "_colCategory";
            this._colCategory.Name = "_colCategory";
            this._colCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colCategory.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // _colColor
            // 
            resources.ApplyResources(this._colColor, "_colColor");
            this._colColor.ColumnEdit = this.repositoryItemColorPickEdit1;
            this._colColor.FieldName = "UnboundColor";
            this._colColor.Name = "_colColor";
            this._colColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colColor.OptionsColumn.AllowMove = false;
            this._colColor.OptionsColumn.AllowShowHide = false;
            this._colColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colColor.OptionsColumn.FixedWidth = true;
            this._colColor.OptionsFilter.AllowAutoFilter = false;
            this._colColor.OptionsFilter.AllowFilter = false;
            this._colColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemColorPickEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            // 
            // _colSettings
            // 
            resources.ApplyResources(this._colSettings, "_colSettings");
            this._colSettings.ColumnEdit = this.repositoryItemButtonEdit1;
            this._colSettings.FieldName = "UnboundSettings";
            this._colSettings.Name = "_colSettings";
            this._colSettings.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colSettings.OptionsColumn.AllowMove = false;
            this._colSettings.OptionsColumn.AllowShowHide = false;
            this._colSettings.OptionsColumn.AllowSize = false;
            this._colSettings.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colSettings.OptionsColumn.FixedWidth = true;
            this._colSettings.OptionsFilter.AllowAutoFilter = false;
            this._colSettings.OptionsFilter.AllowFilter = false;
            this._colSettings.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnLayerSettingsBtnClick);
            // 
            // _colSchema
            // 
            resources.ApplyResources(this._colSchema, "_colSchema");
            this._colSchema.ColumnEdit = this.repositoryItemButtonEdit2;
            this._colSchema.FieldName = "UnboundSchema";
            this._colSchema.Name = "_colSchema";
            this._colSchema.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colSchema.OptionsColumn.AllowMove = false;
            this._colSchema.OptionsColumn.AllowShowHide = false;
            this._colSchema.OptionsColumn.AllowSize = false;
            this._colSchema.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colSchema.OptionsColumn.FixedWidth = true;
            this._colSchema.OptionsFilter.AllowAutoFilter = false;
            this._colSchema.OptionsFilter.AllowFilter = false;
            this._colSchema.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnLayerSchemaBtnClick);
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _tabData
            // 
            this._tabData.Controls.Add(this._gridData);
            this._tabData.Controls.Add(this.standaloneBarDockControl2);
            this._tabData.Name = "_tabData";
            this._hlpProvider.SetShowHelp(this._tabData, ((bool)(resources.GetObject("_tabData.ShowHelp"))));
            resources.ApplyResources(this._tabData, "_tabData");
            // 
            // standaloneBarDockControl2
            // 
            resources.ApplyResources(this.standaloneBarDockControl2, "standaloneBarDockControl2");
            this.standaloneBarDockControl2.CausesValidation = false;
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl2, ((bool)(resources.GetObject("standaloneBarDockControl2.ShowHelp"))));
            // 
            // _barLayers
            // 
            this._barLayers.BarName = "Auswählbareebenen";
            this._barLayers.DockCol = 0;
            this._barLayers.DockRow = 0;
            this._barLayers.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barLayers.FloatLocation = new System.Drawing.Point(337, 198);
            this._barLayers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerDown)});
            this._barLayers.OptionsBar.AllowQuickCustomization = false;
            this._barLayers.OptionsBar.DisableClose = true;
            this._barLayers.OptionsBar.DisableCustomization = true;
            this._barLayers.OptionsBar.DrawBorder = false;
            this._barLayers.OptionsBar.DrawDragBorder = false;
            this._barLayers.OptionsBar.UseWholeRow = true;
            this._barLayers.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barLayers, "_barLayers");
            // 
            // _barBtnAddLayer
            // 
            this._barBtnAddLayer.ActAsDropDown = true;
            this._barBtnAddLayer.AllowDrawArrow = true;
            this._barBtnAddLayer.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this._barBtnAddLayer, "_barBtnAddLayer");
            this._barBtnAddLayer.CategoryGuid = new System.Guid("7a86209b-3613-4df6-986c-66759272ec87");
            this._barBtnAddLayer.DropDownControl = this._pmNewLayer;
            this._barBtnAddLayer.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnAddLayer.Glyph")));
            this._barBtnAddLayer.Id = 1;
            this._barBtnAddLayer.Name = "_barBtnAddLayer";
            // 
            // _pmNewLayer
            // 
            this._pmNewLayer.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerNew),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerImportWfs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerImportVectorDb),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerImportText),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerImportDb),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerImportDatenart)});
            this._pmNewLayer.Manager = this._mgrBar;
            this._pmNewLayer.Name = "_pmNewLayer";
            // 
            // _barBtnLayerNew
            // 
            resources.ApplyResources(this._barBtnLayerNew, "_barBtnLayerNew");
            this._barBtnLayerNew.CategoryGuid = new System.Guid("e85dca25-5a0c-4890-bf26-1c8dba6ea811");
            this._barBtnLayerNew.Id = 3;
            this._barBtnLayerNew.Name = "_barBtnLayerNew";
            this._barBtnLayerNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddNewLayerBtnClick);
            // 
            // _barBtnLayerImportWfs
            // 
            resources.ApplyResources(this._barBtnLayerImportWfs, "_barBtnLayerImportWfs");
            this._barBtnLayerImportWfs.CategoryGuid = new System.Guid("e85dca25-5a0c-4890-bf26-1c8dba6ea811");
            this._barBtnLayerImportWfs.Id = 4;
            this._barBtnLayerImportWfs.Name = "_barBtnLayerImportWfs";
            this._barBtnLayerImportWfs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddWfsLayerBtnClick);
            // 
            // _barBtnLayerImportVectorDb
            // 
            resources.ApplyResources(this._barBtnLayerImportVectorDb, "_barBtnLayerImportVectorDb");
            this._barBtnLayerImportVectorDb.CategoryGuid = new System.Guid("e85dca25-5a0c-4890-bf26-1c8dba6ea811");
            this._barBtnLayerImportVectorDb.Id = 54;
            this._barBtnLayerImportVectorDb.Name = "_barBtnLayerImportVectorDb";
            this._barBtnLayerImportVectorDb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddVectorDbBtnClick);
            // 
            // _barBtnLayerImportText
            // 
            resources.ApplyResources(this._barBtnLayerImportText, "_barBtnLayerImportText");
            this._barBtnLayerImportText.CategoryGuid = new System.Guid("e85dca25-5a0c-4890-bf26-1c8dba6ea811");
            this._barBtnLayerImportText.Id = 62;
            this._barBtnLayerImportText.Name = "_barBtnLayerImportText";
            this._barBtnLayerImportText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddTextBtnClick);
            // 
            // _barBtnLayerImportDb
            // 
            resources.ApplyResources(this._barBtnLayerImportDb, "_barBtnLayerImportDb");
            this._barBtnLayerImportDb.CategoryGuid = new System.Guid("e85dca25-5a0c-4890-bf26-1c8dba6ea811");
            this._barBtnLayerImportDb.Id = 5;
            this._barBtnLayerImportDb.Name = "_barBtnLayerImportDb";
            this._barBtnLayerImportDb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddDbLayerBtnClick);
            // 
            // _barBtnLayerImportDatenart
            // 
            resources.ApplyResources(this._barBtnLayerImportDatenart, "_barBtnLayerImportDatenart");
            this._barBtnLayerImportDatenart.Id = 63;
            this._barBtnLayerImportDatenart.Name = "_barBtnLayerImportDatenart";
            this._barBtnLayerImportDatenart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddDatenartLayerBtnClick);
            // 
            // _barBtnRemoveLayer
            // 
            resources.ApplyResources(this._barBtnRemoveLayer, "_barBtnRemoveLayer");
            this._barBtnRemoveLayer.CategoryGuid = new System.Guid("7a86209b-3613-4df6-986c-66759272ec87");
            this._barBtnRemoveLayer.Enabled = false;
            this._barBtnRemoveLayer.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRemoveLayer.Glyph")));
            this._barBtnRemoveLayer.Id = 2;
            this._barBtnRemoveLayer.Name = "_barBtnRemoveLayer";
            this._barBtnRemoveLayer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveLayerBtnClick);
            // 
            // _barBtnLayerUp
            // 
            resources.ApplyResources(this._barBtnLayerUp, "_barBtnLayerUp");
            this._barBtnLayerUp.CategoryGuid = new System.Guid("7a86209b-3613-4df6-986c-66759272ec87");
            this._barBtnLayerUp.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLayerUp.Glyph")));
            this._barBtnLayerUp.Id = 45;
            this._barBtnLayerUp.Name = "_barBtnLayerUp";
            this._barBtnLayerUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveLayerUpBtnClick);
            // 
            // _barBtnLayerDown
            // 
            resources.ApplyResources(this._barBtnLayerDown, "_barBtnLayerDown");
            this._barBtnLayerDown.CategoryGuid = new System.Guid("7a86209b-3613-4df6-986c-66759272ec87");
            this._barBtnLayerDown.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLayerDown.Glyph")));
            this._barBtnLayerDown.Id = 46;
            this._barBtnLayerDown.Name = "_barBtnLayerDown";
            this._barBtnLayerDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveLayerDownBtnClick);
            // 
            // _pmLayer
            // 
            this._pmLayer.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblLayer, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLayerRefresh, true)});
            this._pmLayer.Manager = this._mgrBar;
            this._pmLayer.Name = "_pmLayer";
            this._pmLayer.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnLayerMenuBeforePopup);
            // 
            // _barLblLayer
            // 
            resources.ApplyResources(this._barLblLayer, "_barLblLayer");
            this._barLblLayer.CategoryGuid = new System.Guid("0abb651b-ec86-4d76-80ab-c8ac5e8397da");
            this._barLblLayer.Id = 9;
            this._barLblLayer.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemAppearance.Disabled.Font")));
            this._barLblLayer.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblLayer.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemAppearance.Hovered.Font")));
            this._barLblLayer.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblLayer.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemAppearance.Normal.Font")));
            this._barLblLayer.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblLayer.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemAppearance.Pressed.Font")));
            this._barLblLayer.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblLayer.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemInMenuAppearance.Disabled.Font")));
            this._barLblLayer.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            this._barLblLayer.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemInMenuAppearance.Hovered.Font")));
            this._barLblLayer.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this._barLblLayer.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemInMenuAppearance.Normal.Font")));
            this._barLblLayer.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this._barLblLayer.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblLayer.ItemInMenuAppearance.Pressed.Font")));
            this._barLblLayer.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this._barLblLayer.Name = "_barLblLayer";
            this._barLblLayer.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnLayerRefresh
            // 
            resources.ApplyResources(this._barBtnLayerRefresh, "_barBtnLayerRefresh");
            this._barBtnLayerRefresh.CategoryGuid = new System.Guid("0abb651b-ec86-4d76-80ab-c8ac5e8397da");
            this._barBtnLayerRefresh.Id = 7;
            this._barBtnLayerRefresh.Name = "_barBtnLayerRefresh";
            this._barBtnLayerRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLayerRefreshBtnClick);
            // 
            // _barFeatures
            // 
            this._barFeatures.BarName = "Auswählbareelemente";
            this._barFeatures.DockCol = 0;
            this._barFeatures.DockRow = 1;
            this._barFeatures.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barFeatures.FloatLocation = new System.Drawing.Point(339, 208);
            this._barFeatures.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesAdd, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesRemoveAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesMergeLines, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesMergePolygons),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesAddressLookup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesUndo, true)});
            this._barFeatures.OptionsBar.AllowQuickCustomization = false;
            this._barFeatures.OptionsBar.DisableClose = true;
            this._barFeatures.OptionsBar.DisableCustomization = true;
            this._barFeatures.OptionsBar.DrawBorder = false;
            this._barFeatures.OptionsBar.DrawDragBorder = false;
            this._barFeatures.OptionsBar.UseWholeRow = true;
            this._barFeatures.StandaloneBarDockControl = this.standaloneBarDockControl2;
            resources.ApplyResources(this._barFeatures, "_barFeatures");
            // 
            // _barBtnFeaturesAdd
            // 
            this._barBtnFeaturesAdd.ActAsDropDown = true;
            this._barBtnFeaturesAdd.AllowDrawArrow = true;
            this._barBtnFeaturesAdd.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this._barBtnFeaturesAdd, "_barBtnFeaturesAdd");
            this._barBtnFeaturesAdd.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesAdd.DropDownControl = this._pmNewFeature;
            this._barBtnFeaturesAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesAdd.Glyph")));
            this._barBtnFeaturesAdd.Id = 16;
            this._barBtnFeaturesAdd.Name = "_barBtnFeaturesAdd";
            // 
            // _pmNewFeature
            // 
            this._pmNewFeature.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewOffsetPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewPlumbedPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewRadialPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewRadialPointAuto),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewOrientedPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewPath),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewArea),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewCircle),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNewMinMax)});
            this._pmNewFeature.Manager = this._mgrBar;
            this._pmNewFeature.Name = "_pmNewFeature";
            this._pmNewFeature.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnNewFeatureMenuBeforePopup);
            // 
            // _barBtnFeatureNewPoint
            // 
            resources.ApplyResources(this._barBtnFeatureNewPoint, "_barBtnFeatureNewPoint");
            this._barBtnFeatureNewPoint.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewPoint.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewPoint.Glyph")));
            this._barBtnFeatureNewPoint.Id = 10;
            this._barBtnFeatureNewPoint.Name = "_barBtnFeatureNewPoint";
            this._barBtnFeatureNewPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewOffsetPoint
            // 
            resources.ApplyResources(this._barBtnFeatureNewOffsetPoint, "_barBtnFeatureNewOffsetPoint");
            this._barBtnFeatureNewOffsetPoint.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewOffsetPoint.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewOffsetPoint.Glyph")));
            this._barBtnFeatureNewOffsetPoint.Id = 34;
            this._barBtnFeatureNewOffsetPoint.Name = "_barBtnFeatureNewOffsetPoint";
            this._barBtnFeatureNewOffsetPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewPlumbedPoint
            // 
            resources.ApplyResources(this._barBtnFeatureNewPlumbedPoint, "_barBtnFeatureNewPlumbedPoint");
            this._barBtnFeatureNewPlumbedPoint.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewPlumbedPoint.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewPlumbedPoint.Glyph")));
            this._barBtnFeatureNewPlumbedPoint.Id = 13;
            this._barBtnFeatureNewPlumbedPoint.Name = "_barBtnFeatureNewPlumbedPoint";
            this._barBtnFeatureNewPlumbedPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewRadialPoint
            // 
            resources.ApplyResources(this._barBtnFeatureNewRadialPoint, "_barBtnFeatureNewRadialPoint");
            this._barBtnFeatureNewRadialPoint.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewRadialPoint.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewRadialPoint.Glyph")));
            this._barBtnFeatureNewRadialPoint.Id = 38;
            this._barBtnFeatureNewRadialPoint.Name = "_barBtnFeatureNewRadialPoint";
            this._barBtnFeatureNewRadialPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewRadialPointAuto
            // 
            resources.ApplyResources(this._barBtnFeatureNewRadialPointAuto, "_barBtnFeatureNewRadialPointAuto");
            this._barBtnFeatureNewRadialPointAuto.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewRadialPointAuto.Glyph = global::AlvoZo.Properties.Resources.imgMeasurementRadialPointAuto16;
            this._barBtnFeatureNewRadialPointAuto.Id = 55;
            this._barBtnFeatureNewRadialPointAuto.Name = "_barBtnFeatureNewRadialPointAuto";
            this._barBtnFeatureNewRadialPointAuto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewOrientedPoint
            // 
            resources.ApplyResources(this._barBtnFeatureNewOrientedPoint, "_barBtnFeatureNewOrientedPoint");
            this._barBtnFeatureNewOrientedPoint.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewOrientedPoint.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewOrientedPoint.Glyph")));
            this._barBtnFeatureNewOrientedPoint.Id = 50;
            this._barBtnFeatureNewOrientedPoint.Name = "_barBtnFeatureNewOrientedPoint";
            this._barBtnFeatureNewOrientedPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewPath
            // 
            resources.ApplyResources(this._barBtnFeatureNewPath, "_barBtnFeatureNewPath");
            this._barBtnFeatureNewPath.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewPath.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewPath.Glyph")));
            this._barBtnFeatureNewPath.Id = 14;
            this._barBtnFeatureNewPath.Name = "_barBtnFeatureNewPath";
            this._barBtnFeatureNewPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewArea
            // 
            resources.ApplyResources(this._barBtnFeatureNewArea, "_barBtnFeatureNewArea");
            this._barBtnFeatureNewArea.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewArea.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewArea.Glyph")));
            this._barBtnFeatureNewArea.Id = 15;
            this._barBtnFeatureNewArea.Name = "_barBtnFeatureNewArea";
            this._barBtnFeatureNewArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewCircle
            // 
            resources.ApplyResources(this._barBtnFeatureNewCircle, "_barBtnFeatureNewCircle");
            this._barBtnFeatureNewCircle.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewCircle.Glyph = global::AlvoZo.Properties.Resources.imgMeasurementCircle16;
            this._barBtnFeatureNewCircle.Id = 56;
            this._barBtnFeatureNewCircle.Name = "_barBtnFeatureNewCircle";
            this._barBtnFeatureNewCircle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeatureNewMinMax
            // 
            resources.ApplyResources(this._barBtnFeatureNewMinMax, "_barBtnFeatureNewMinMax");
            this._barBtnFeatureNewMinMax.CategoryGuid = new System.Guid("97180edc-6572-42dd-af61-f208f8db01db");
            this._barBtnFeatureNewMinMax.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeatureNewMinMax.Glyph")));
            this._barBtnFeatureNewMinMax.Id = 49;
            this._barBtnFeatureNewMinMax.Name = "_barBtnFeatureNewMinMax";
            this._barBtnFeatureNewMinMax.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddBtnClick);
            // 
            // _barBtnFeaturesRemove
            // 
            resources.ApplyResources(this._barBtnFeaturesRemove, "_barBtnFeaturesRemove");
            this._barBtnFeaturesRemove.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesRemove.Glyph")));
            this._barBtnFeaturesRemove.Id = 19;
            this._barBtnFeaturesRemove.Name = "_barBtnFeaturesRemove";
            this._barBtnFeaturesRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesRemoveBtnClick);
            // 
            // _barBtnFeaturesRemoveAll
            // 
            resources.ApplyResources(this._barBtnFeaturesRemoveAll, "_barBtnFeaturesRemoveAll");
            this._barBtnFeaturesRemoveAll.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesRemoveAll.Glyph = global::AlvoZo.Properties.Resources.imgDelete16;
            this._barBtnFeaturesRemoveAll.Id = 58;
            this._barBtnFeaturesRemoveAll.Name = "_barBtnFeaturesRemoveAll";
            this._barBtnFeaturesRemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesRemoveAllBtnClick);
            // 
            // _barBtnFeaturesMergeLines
            // 
            resources.ApplyResources(this._barBtnFeaturesMergeLines, "_barBtnFeaturesMergeLines");
            this._barBtnFeaturesMergeLines.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesMergeLines.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesMergeLines.Glyph")));
            this._barBtnFeaturesMergeLines.Id = 37;
            this._barBtnFeaturesMergeLines.Name = "_barBtnFeaturesMergeLines";
            this._barBtnFeaturesMergeLines.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesMergeLinesBtnClick);
            // 
            // _barBtnFeaturesMergePolygons
            // 
            resources.ApplyResources(this._barBtnFeaturesMergePolygons, "_barBtnFeaturesMergePolygons");
            this._barBtnFeaturesMergePolygons.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesMergePolygons.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesMergePolygons.Glyph")));
            this._barBtnFeaturesMergePolygons.Id = 36;
            this._barBtnFeaturesMergePolygons.Name = "_barBtnFeaturesMergePolygons";
            this._barBtnFeaturesMergePolygons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesMergePolygonsBtnClick);
            // 
            // _barBtnFeaturesAddressLookup
            // 
            resources.ApplyResources(this._barBtnFeaturesAddressLookup, "_barBtnFeaturesAddressLookup");
            this._barBtnFeaturesAddressLookup.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesAddressLookup.Glyph = global::AlvoZo.Properties.Resources.imgAddress16;
            this._barBtnFeaturesAddressLookup.Id = 60;
            this._barBtnFeaturesAddressLookup.Name = "_barBtnFeaturesAddressLookup";
            this._barBtnFeaturesAddressLookup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesAddressLookupBtnClick);
            // 
            // _barBtnFeaturesUndo
            // 
            resources.ApplyResources(this._barBtnFeaturesUndo, "_barBtnFeaturesUndo");
            this._barBtnFeaturesUndo.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barBtnFeaturesUndo.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesUndo.Glyph")));
            this._barBtnFeaturesUndo.Id = 44;
            this._barBtnFeaturesUndo.Name = "_barBtnFeaturesUndo";
            this._barBtnFeaturesUndo.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this._barBtnFeaturesUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesUndoBtnClick);
            // 
            // _barBtnFeaturesShowAll
            // 
            resources.ApplyResources(this._barBtnFeaturesShowAll, "_barBtnFeaturesShowAll");
            this._barBtnFeaturesShowAll.CategoryGuid = new System.Guid("a3f84871-eafa-4ed8-8c82-bbfa536b135c");
            this._barBtnFeaturesShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesShowAll.Glyph")));
            this._barBtnFeaturesShowAll.Id = 20;
            this._barBtnFeaturesShowAll.Name = "_barBtnFeaturesShowAll";
            this._barBtnFeaturesShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesShowAllBtnClick);
            // 
            // _barBtnFeaturesHideAll
            // 
            resources.ApplyResources(this._barBtnFeaturesHideAll, "_barBtnFeaturesHideAll");
            this._barBtnFeaturesHideAll.CategoryGuid = new System.Guid("a3f84871-eafa-4ed8-8c82-bbfa536b135c");
            this._barBtnFeaturesHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesHideAll.Glyph")));
            this._barBtnFeaturesHideAll.Id = 21;
            this._barBtnFeaturesHideAll.Name = "_barBtnFeaturesHideAll";
            this._barBtnFeaturesHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesHideAllBtnClick);
            // 
            // _barBtnFeaturesFind
            // 
            this._barBtnFeaturesFind.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnFeaturesFind, "_barBtnFeaturesFind");
            this._barBtnFeaturesFind.CategoryGuid = new System.Guid("a3f84871-eafa-4ed8-8c82-bbfa536b135c");
            this._barBtnFeaturesFind.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeaturesFind.Glyph")));
            this._barBtnFeaturesFind.Id = 22;
            this._barBtnFeaturesFind.Name = "_barBtnFeaturesFind";
            this._barBtnFeaturesFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesFindBtnClick);
            // 
            // _barBtnFeaturesRefresh
            // 
            resources.ApplyResources(this._barBtnFeaturesRefresh, "_barBtnFeaturesRefresh");
            this._barBtnFeaturesRefresh.CategoryGuid = new System.Guid("a3f84871-eafa-4ed8-8c82-bbfa536b135c");
            this._barBtnFeaturesRefresh.Glyph = global::AlvoZo.Properties.Resources.imgRefresh16;
            this._barBtnFeaturesRefresh.Id = 59;
            this._barBtnFeaturesRefresh.Name = "_barBtnFeaturesRefresh";
            this._barBtnFeaturesRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesRefreshBtnClick);
            // 
            // _barLblFeaturesLayer
            // 
            this._barLblFeaturesLayer.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this._barLblFeaturesLayer, "_barLblFeaturesLayer");
            this._barLblFeaturesLayer.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barLblFeaturesLayer.Id = 17;
            this._barLblFeaturesLayer.Name = "_barLblFeaturesLayer";
            this._barLblFeaturesLayer.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barComboFeaturesLayer
            // 
            this._barComboFeaturesLayer.AutoFillWidth = true;
            resources.ApplyResources(this._barComboFeaturesLayer, "_barComboFeaturesLayer");
            this._barComboFeaturesLayer.CategoryGuid = new System.Guid("9eaa396e-00af-4937-81dc-524e3848b236");
            this._barComboFeaturesLayer.Edit = this._rpiComboLayers;
            this._barComboFeaturesLayer.Id = 18;
            this._barComboFeaturesLayer.Name = "_barComboFeaturesLayer";
            this._barComboFeaturesLayer.EditValueChanged += new System.EventHandler(this.OnFeaturesSelectedLayerIndexChanged);
            // 
            // _rpiComboLayers
            // 
            this._rpiComboLayers.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_rpiComboLayers.Buttons"))))});
            this._rpiComboLayers.Name = "_rpiComboLayers";
            this._rpiComboLayers.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._rpiComboLayers.SelectedIndexChanged += new System.EventHandler(this.OnFeaturesSelectedLayerIndexChanged);
            // 
            // _pmFeature
            // 
            this._pmFeature.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblFeature),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNavigateToFeature, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureNavigateToPanorama),
            new DevExpress.XtraBars.LinkPersistInfo(this._barFeatureMenuOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barFeatureMenuScreenshots),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureAttributes),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureContinue, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureMovePoints),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureEditOrientation),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureEditSegments),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureSplit),
            new DevExpress.XtraBars.LinkPersistInfo(this._barFeatureCoordinates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureUntouch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeatureRemove, true)});
            this._pmFeature.Manager = this._mgrBar;
            this._pmFeature.Name = "_pmFeature";
            this._pmFeature.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnFeatureMenuBeforePopup);
            // 
            // _barLblFeature
            // 
            resources.ApplyResources(this._barLblFeature, "_barLblFeature");
            this._barLblFeature.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barLblFeature.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblFeature.Glyph")));
            this._barLblFeature.Id = 24;
            this._barLblFeature.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemAppearance.Disabled.Font")));
            this._barLblFeature.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblFeature.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemAppearance.Hovered.Font")));
            this._barLblFeature.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblFeature.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemAppearance.Normal.Font")));
            this._barLblFeature.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblFeature.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemAppearance.Pressed.Font")));
            this._barLblFeature.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblFeature.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemInMenuAppearance.Disabled.Font")));
            this._barLblFeature.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            this._barLblFeature.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemInMenuAppearance.Hovered.Font")));
            this._barLblFeature.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this._barLblFeature.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemInMenuAppearance.Normal.Font")));
            this._barLblFeature.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this._barLblFeature.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblFeature.ItemInMenuAppearance.Pressed.Font")));
            this._barLblFeature.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this._barLblFeature.Name = "_barLblFeature";
            this._barLblFeature.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnFeatureVisible
            // 
            this._barBtnFeatureVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnFeatureVisible, "_barBtnFeatureVisible");
            this._barBtnFeatureVisible.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureVisible.Id = 25;
            this._barBtnFeatureVisible.Name = "_barBtnFeatureVisible";
            this._barBtnFeatureVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureVisibleBtnClick);
            // 
            // _barBtnFeatureNavigateToFeature
            // 
            resources.ApplyResources(this._barBtnFeatureNavigateToFeature, "_barBtnFeatureNavigateToFeature");
            this._barBtnFeatureNavigateToFeature.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureNavigateToFeature.Id = 26;
            this._barBtnFeatureNavigateToFeature.Name = "_barBtnFeatureNavigateToFeature";
            this._barBtnFeatureNavigateToFeature.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureNavigateToFeatureBtnClick);
            // 
            // _barBtnFeatureNavigateToPanorama
            // 
            resources.ApplyResources(this._barBtnFeatureNavigateToPanorama, "_barBtnFeatureNavigateToPanorama");
            this._barBtnFeatureNavigateToPanorama.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureNavigateToPanorama.Id = 27;
            this._barBtnFeatureNavigateToPanorama.Name = "_barBtnFeatureNavigateToPanorama";
            this._barBtnFeatureNavigateToPanorama.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureNavigateToPanoramaBtnClick);
            // 
            // _barFeatureMenuOptions
            // 
            resources.ApplyResources(this._barFeatureMenuOptions, "_barFeatureMenuOptions");
            this._barFeatureMenuOptions.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barFeatureMenuOptions.Id = 47;
            this._barFeatureMenuOptions.Name = "_barFeatureMenuOptions";
            // 
            // _barFeatureMenuScreenshots
            // 
            resources.ApplyResources(this._barFeatureMenuScreenshots, "_barFeatureMenuScreenshots");
            this._barFeatureMenuScreenshots.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barFeatureMenuScreenshots.Id = 48;
            this._barFeatureMenuScreenshots.Name = "_barFeatureMenuScreenshots";
            // 
            // _barBtnFeatureAttributes
            // 
            resources.ApplyResources(this._barBtnFeatureAttributes, "_barBtnFeatureAttributes");
            this._barBtnFeatureAttributes.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureAttributes.Id = 28;
            this._barBtnFeatureAttributes.Name = "_barBtnFeatureAttributes";
            this._barBtnFeatureAttributes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureAttributesBtnClick);
            // 
            // _barBtnFeatureContinue
            // 
            resources.ApplyResources(this._barBtnFeatureContinue, "_barBtnFeatureContinue");
            this._barBtnFeatureContinue.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureContinue.Id = 33;
            this._barBtnFeatureContinue.Name = "_barBtnFeatureContinue";
            this._barBtnFeatureContinue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureContinueBtnClick);
            // 
            // _barBtnFeatureMovePoints
            // 
            resources.ApplyResources(this._barBtnFeatureMovePoints, "_barBtnFeatureMovePoints");
            this._barBtnFeatureMovePoints.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureMovePoints.Id = 29;
            this._barBtnFeatureMovePoints.Name = "_barBtnFeatureMovePoints";
            this._barBtnFeatureMovePoints.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureMovePointsBtnClick);
            // 
            // _barBtnFeatureEditOrientation
            // 
            resources.ApplyResources(this._barBtnFeatureEditOrientation, "_barBtnFeatureEditOrientation");
            this._barBtnFeatureEditOrientation.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureEditOrientation.Id = 51;
            this._barBtnFeatureEditOrientation.Name = "_barBtnFeatureEditOrientation";
            this._barBtnFeatureEditOrientation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureEditOrientationBtnClick);
            // 
            // _barBtnFeatureEditSegments
            // 
            resources.ApplyResources(this._barBtnFeatureEditSegments, "_barBtnFeatureEditSegments");
            this._barBtnFeatureEditSegments.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureEditSegments.Id = 30;
            this._barBtnFeatureEditSegments.Name = "_barBtnFeatureEditSegments";
            this._barBtnFeatureEditSegments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureEditSegmentsBtnClick);
            // 
            // _barBtnFeatureSplit
            // 
            resources.ApplyResources(this._barBtnFeatureSplit, "_barBtnFeatureSplit");
            this._barBtnFeatureSplit.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureSplit.Id = 31;
            this._barBtnFeatureSplit.Name = "_barBtnFeatureSplit";
            this._barBtnFeatureSplit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureSplitBtnClick);
            // 
            // _barFeatureCoordinates
            // 
            resources.ApplyResources(this._barFeatureCoordinates, "_barFeatureCoordinates");
            this._barFeatureCoordinates.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barFeatureCoordinates.Id = 57;
            this._barFeatureCoordinates.Name = "_barFeatureCoordinates";
            this._barFeatureCoordinates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureCoordinatesBtnClick);
            // 
            // _barBtnFeatureUntouch
            // 
            resources.ApplyResources(this._barBtnFeatureUntouch, "_barBtnFeatureUntouch");
            this._barBtnFeatureUntouch.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureUntouch.Id = 35;
            this._barBtnFeatureUntouch.Name = "_barBtnFeatureUntouch";
            this._barBtnFeatureUntouch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureUntouchBtnClick);
            // 
            // _barBtnFeatureRemove
            // 
            resources.ApplyResources(this._barBtnFeatureRemove, "_barBtnFeatureRemove");
            this._barBtnFeatureRemove.CategoryGuid = new System.Guid("7adf1460-3676-4c9f-8ff6-87eae160986d");
            this._barBtnFeatureRemove.Id = 32;
            this._barBtnFeatureRemove.Name = "_barBtnFeatureRemove";
            this._barBtnFeatureRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeatureRemoveBtnClick);
            // 
            // bar1
            // 
            this.bar1.BarName = "Auswählbareelemente_dockControl";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(270, 194);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblFeaturesLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this._barComboFeaturesLayer)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl2;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // _barFeaturesView
            // 
            this._barFeaturesView.BarName = "Auswählbareelemente_viewControl";
            this._barFeaturesView.DockCol = 0;
            this._barFeaturesView.DockRow = 2;
            this._barFeaturesView.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barFeaturesView.FloatLocation = new System.Drawing.Point(131, 197);
            this._barFeaturesView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesShowAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeaturesRefresh, true)});
            this._barFeaturesView.OptionsBar.AllowQuickCustomization = false;
            this._barFeaturesView.OptionsBar.DisableClose = true;
            this._barFeaturesView.OptionsBar.DisableCustomization = true;
            this._barFeaturesView.OptionsBar.DrawBorder = false;
            this._barFeaturesView.OptionsBar.DrawDragBorder = false;
            this._barFeaturesView.OptionsBar.UseWholeRow = true;
            this._barFeaturesView.StandaloneBarDockControl = this.standaloneBarDockControl2;
            resources.ApplyResources(this._barFeaturesView, "_barFeaturesView");
            // 
            // _barBtnFeaturesFilter
            // 
            resources.ApplyResources(this._barBtnFeaturesFilter, "_barBtnFeaturesFilter");
            this._barBtnFeaturesFilter.CategoryGuid = new System.Guid("a3f84871-eafa-4ed8-8c82-bbfa536b135c");
            this._barBtnFeaturesFilter.Glyph = global::AlvoZo.Properties.Resources.imgFunnel16;
            this._barBtnFeaturesFilter.Id = 61;
            this._barBtnFeaturesFilter.Name = "_barBtnFeaturesFilter";
            this._barBtnFeaturesFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFeaturesFilterBtnClick);
            // 
            // VectorDataForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("VectorDataForm.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.HasProperties = true;
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("VectorDataForm.HelpNavigator"))));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("VectorDataForm.LargeIcon")));
            this.Name = "VectorDataForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("VectorDataForm.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("VectorDataForm.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
            this._ctrlTabs.ResumeLayout(false);
            this._tabLayers.ResumeLayout(false);
            this._tabLayers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            this._tabData.ResumeLayout(false);
            this._tabData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pmNewLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmNewFeature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rpiComboLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmFeature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
