namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
        /// <summary>
        /// Builds the grid, toolbars, popup menus and read-only selection fields; layout values
        /// come from resources.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this._gridMeasurements = new DevExpress.XtraGrid.GridControl();
            this._gvMeasurements = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this._grpSelection = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._textArea2d = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this._textSlope = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this._textLength2d = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this._textLength3d = new DevExpress.XtraEditors.TextEdit();
            this._textArea3d = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._textHeightDifference = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._memoCoordinates = new DevExpress.XtraEditors.MemoEdit();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barCategories = new DevExpress.XtraBars.Bar();
            this._barLblCategories = new DevExpress.XtraBars.BarStaticItem();
            this._barComboCategories = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this._barBtnAddCategories = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemoveCategories = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRenameCategories = new DevExpress.XtraBars.BarButtonItem();
            this._barMeasurements = new DevExpress.XtraBars.Bar();
            this._barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
            this._pmNew = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnNewSinglePoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewPlumbedSinglePoint = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewPoints = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewDistance = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewPlumbedDistance = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewHeight = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewPath = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewArea = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewCircle = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewOrthogonalDistance = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNewMinMax = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFlash = new DevExpress.XtraBars.BarButtonItem();
            this._pmFlash = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnFlashDistance = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFlashPlumbedDistance = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFlashHeight = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFlashPath = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFlashOrthogonalDistance = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnShowAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnHideAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnExport = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnFind = new DevExpress.XtraBars.BarButtonItem();
            this._pmMeasurement = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblMeasurement = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnVisible = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnContinue = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnEditPoints = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnEditOrientation = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnEditSegments = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSplit = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnConnectToNearestVectorFeature = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnNavigate = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnWkt = new DevExpress.XtraBars.BarButtonItem();
            this._barMenuMove = new DevExpress.XtraBars.BarSubItem();
            this._barBtnTransferRegion = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnTransferSurfaceProfiler = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnTransferProfileView = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemoveMeasurement = new DevExpress.XtraBars.BarButtonItem();
            this._pmCategory = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblCategory = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnCategoryShowAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCategoryHideAll = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCategoryRemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this._barColorCategory = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorPickEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemColorPickEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this._btnGroup = new DevExpress.XtraEditors.ButtonEdit();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSelection)).BeginInit();
            this._grpSelection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textArea2d.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSlope.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLength2d.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLength3d.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textArea3d.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textHeightDifference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoCoordinates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmFlash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this._btnGroup);
            this._pnlContent.Controls.Add(this._gridMeasurements);
            this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
            this._pnlContent.Controls.Add(this._grpSelection);
            this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(51264)"))));
            resources.ApplyResources(this._pnlContent, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(51086)");
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            this._barBtnPreferences.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(423856)");
            this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barCategories,
            this._barMeasurements});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57004)"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57044)"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57086)"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(175950)"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(175992)"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(176034)"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(176076)")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barLblCategories,
            this._barComboCategories,
            this._barBtnAddCategories,
            this._barBtnRemoveCategories,
            this._barBtnAdd,
            this._barBtnFlash,
            this._barBtnRemove,
            this._barBtnShowAll,
            this._barBtnHideAll,
            this._barBtnExport,
            this._barBtnFind,
            this._barLblMeasurement,
            this._barBtnVisible,
            this._barBtnContinue,
            this._barBtnEditPoints,
            this._barBtnEditOrientation,
            this._barBtnEditSegments,
            this._barBtnSplit,
            this._barBtnRemoveMeasurement,
            this._barBtnNavigate,
            this._barBtnWkt,
            this._barMenuMove,
            this._barBtnTransferRegion,
            this._barBtnTransferSurfaceProfiler,
            this._barBtnNewSinglePoint,
            this._barBtnNewPlumbedSinglePoint,
            this._barBtnNewPoints,
            this._barBtnNewDistance,
            this._barBtnNewPlumbedDistance,
            this._barBtnNewHeight,
            this._barBtnNewPath,
            this._barBtnNewArea,
            this._barBtnNewCircle,
            this._barBtnNewOrthogonalDistance,
            this._barBtnFlashDistance,
            this._barBtnFlashPlumbedDistance,
            this._barBtnFlashHeight,
            this._barBtnFlashPath,
            this._barBtnFlashOrthogonalDistance,
            this._barBtnRenameCategories,
            this._barLblCategory,
            this._barBtnCategoryShowAll,
            this._barBtnCategoryHideAll,
            this._barBtnCategoryRemoveAll,
            this._barColorCategory,
            this._barBtnNewMinMax,
            this._barBtnTransferProfileView,
            this._barBtnConnectToNearestVectorFeature});
            this._mgrBar.MaxItemId = 54;
            this._mgrBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemColorPickEdit2,
            this.repositoryItemColorEdit1,
            this.repositoryItemColorPickEdit3});
            // 
            // _gridMeasurements
            // 
            resources.ApplyResources(this._gridMeasurements, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(423932)");
            this._gridMeasurements.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridMeasurements.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridMeasurements.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridMeasurements.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridMeasurements.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridMeasurements.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridMeasurements.MainView = this._gvMeasurements;
            this._gridMeasurements.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(423932)";
            this._gridMeasurements.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemColorPickEdit1});
            this._hlpProvider.SetShowHelp(this._gridMeasurements, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(423970)"))));
            this._gridMeasurements.UseEmbeddedNavigator = true;
            this._gridMeasurements.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvMeasurements});
            // 
            // _gvMeasurements
            // 
            this._gvMeasurements.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colVisible,
            this._colCategory,
            this._colCaption,
            this._colType,
            this._colColor});
            this._gvMeasurements.GridControl = this._gridMeasurements;
            this._gvMeasurements.GroupCount = 1;
            resources.ApplyResources(this._gvMeasurements, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424026)");
            this._gvMeasurements.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424060)"))), resources.GetString("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424120)"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424182)"))), resources.GetString("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424244)"))});
            this._gvMeasurements.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424026)";
            this._gvMeasurements.OptionsCustomization.AllowColumnMoving = false;
            this._gvMeasurements.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvMeasurements.OptionsMenu.EnableColumnMenu = false;
            this._gvMeasurements.OptionsMenu.EnableFooterMenu = false;
            this._gvMeasurements.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvMeasurements.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvMeasurements.OptionsView.ShowGroupPanel = false;
            this._gvMeasurements.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this._gvMeasurements.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.OnMeasurementsGridRowClick);
            this._gvMeasurements.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnMeasurementsGridRowCellClick);
            this._gvMeasurements.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.OnMeasurementsGridCustomDrawGroupRow);
            this._gvMeasurements.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnMeasurementsGridFocusedRowChanged);
            this._gvMeasurements.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnMeasurementsGridValidateRow);
            this._gvMeasurements.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnMeasurementsGridCustomUnboundData);
            this._gvMeasurements.DoubleClick += new System.EventHandler(this.OnMeasurementsGridDoubleClick);
            this._gvMeasurements.Layout += new System.EventHandler(this.OnMeasurementsGridLayout);
            // 
            // _colVisible
            // 
            resources.ApplyResources(this._colVisible, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57214)");
            this._colVisible.ColumnEdit = this.repositoryItemCheckEdit1;
            this._colVisible.FieldName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57240)";
            this._colVisible.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57214)";
            this._colVisible.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colVisible.OptionsColumn.AllowMove = false;
            this._colVisible.OptionsColumn.AllowShowHide = false;
            this._colVisible.OptionsColumn.AllowSize = false;
            this._colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colVisible.OptionsColumn.FixedWidth = true;
            this._colVisible.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57258)");
            this.repositoryItemCheckEdit1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57258)";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.OnVisibilityEditValueChanged);
            // 
            // _colCategory
            // 
            resources.ApplyResources(this._colCategory, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(176434)");
            this._colCategory.FieldName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(371566)";
            this._colCategory.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(176434)";
            // 
            // _colCaption
            // 
            resources.ApplyResources(this._colCaption, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57310)");
            this._colCaption.FieldName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57336)";
            this._colCaption.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57310)";
            this._colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colCaption.OptionsColumn.AllowMove = false;
            this._colCaption.OptionsColumn.AllowShowHide = false;
            this._colCaption.OptionsFilter.AllowFilter = false;
            // 
            // _colType
            // 
            resources.ApplyResources(this._colType, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(377856)");
            this._colType.FieldName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(377856)";
            this._colType.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(377856)";
            this._colType.OptionsColumn.AllowEdit = false;
            this._colType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colType.OptionsColumn.AllowMove = false;
            this._colType.OptionsColumn.AllowShowHide = false;
            this._colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colType.OptionsColumn.ReadOnly = true;
            this._colType.OptionsFilter.AllowFilter = false;
            this._colType.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // _colColor
            // 
            resources.ApplyResources(this._colColor, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57402)");
            this._colColor.ColumnEdit = this.repositoryItemColorPickEdit1;
            this._colColor.FieldName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57402)";
            this._colColor.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57402)";
            this._colColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colColor.OptionsColumn.AllowMove = false;
            this._colColor.OptionsColumn.AllowShowHide = false;
            this._colColor.OptionsColumn.AllowSize = false;
            this._colColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colColor.OptionsColumn.FixedWidth = true;
            this._colColor.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this._colColor.OptionsFilter.AllowFilter = false;
            this._colColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemColorPickEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57424)");
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57484)"))))});
            this.repositoryItemColorPickEdit1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(57424)";
            // 
            // _grpSelection
            // 
            resources.ApplyResources(this._grpSelection, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(141812)");
            this._grpSelection.Controls.Add(this.tableLayoutPanel1);
            this._grpSelection.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(141812)";
            this._hlpProvider.SetShowHelp(this._grpSelection, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(141842)"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31536)");
            this.tableLayoutPanel1.Controls.Add(this._textArea2d, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.label7, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._textSlope, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label9, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._textLength2d, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this._textLength3d, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this._textArea3d, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._textHeightDifference, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._memoCoordinates, 1, 4);
            this.tableLayoutPanel1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31536)";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34874)"))));
            // 
            // _textArea2d
            // 
            resources.ApplyResources(this._textArea2d, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424306)");
            this._textArea2d.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424306)";
            this._textArea2d.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424332)")));
            this._textArea2d.Properties.Appearance.Options.UseFont = true;
            this._textArea2d.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textArea2d.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textArea2d, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424412)"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31100)");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31052)")));
            this.label1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31100)";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(48050)"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(160302)");
            this.label10.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(160302)";
            this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(160320)"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(158546)");
            this.label7.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(158546)";
            this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(158562)"))));
            // 
            // _textSlope
            // 
            resources.ApplyResources(this._textSlope, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424456)");
            this.tableLayoutPanel1.SetColumnSpan(this._textSlope, 4);
            this._textSlope.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424456)";
            this._textSlope.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424480)")));
            this._textSlope.Properties.Appearance.Options.UseFont = true;
            this._textSlope.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textSlope.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textSlope, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424558)"))));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(295080)");
            this.label9.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(295080)";
            this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(295704)"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32266)");
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(78844)")));
            this.label4.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32266)";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(79386)"))));
            // 
            // _textLength2d
            // 
            resources.ApplyResources(this._textLength2d, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424600)");
            this._textLength2d.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424600)";
            this._textLength2d.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424630)")));
            this._textLength2d.Properties.Appearance.Options.UseFont = true;
            this._textLength2d.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textLength2d.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textLength2d, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424714)"))));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(159882)");
            this.label8.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(159882)";
            this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(159898)"))));
            // 
            // _textLength3d
            // 
            resources.ApplyResources(this._textLength3d, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424762)");
            this._textLength3d.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424762)";
            this._textLength3d.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424792)")));
            this._textLength3d.Properties.Appearance.Options.UseFont = true;
            this._textLength3d.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textLength3d.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textLength3d, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424876)"))));
            // 
            // _textArea3d
            // 
            resources.ApplyResources(this._textArea3d, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424924)");
            this._textArea3d.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424924)";
            this._textArea3d.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(424950)")));
            this._textArea3d.Properties.Appearance.Options.UseFont = true;
            this._textArea3d.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textArea3d.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textArea3d, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425030)"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31574)");
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31590)")));
            this.label2.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31574)";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(48084)"))));
            // 
            // _textHeightDifference
            // 
            resources.ApplyResources(this._textHeightDifference, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425074)");
            this.tableLayoutPanel1.SetColumnSpan(this._textHeightDifference, 4);
            this._textHeightDifference.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425074)";
            this._textHeightDifference.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425120)")));
            this._textHeightDifference.Properties.Appearance.Options.UseFont = true;
            this._textHeightDifference.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textHeightDifference.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textHeightDifference, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425220)"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(48118)");
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(48134)")));
            this.label3.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(48118)";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(48182)"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32282)");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32312)")));
            this.labelControl1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32282)";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34930)"))));
            // 
            // _memoCoordinates
            // 
            resources.ApplyResources(this._memoCoordinates, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425284)");
            this.tableLayoutPanel1.SetColumnSpan(this._memoCoordinates, 4);
            this._memoCoordinates.MenuManager = this._mgrBar;
            this._memoCoordinates.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425284)";
            this._memoCoordinates.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425320)")));
            this._memoCoordinates.Properties.Appearance.Options.UseFont = true;
            this._memoCoordinates.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._memoCoordinates.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._memoCoordinates.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoCoordinates, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425410)"))));
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(49434)");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(49434)";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(49488)"))));
            // 
            // _barCategories
            // 
            this._barCategories.BarName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(375660)";
            this._barCategories.DockCol = 0;
            this._barCategories.DockRow = 1;
            this._barCategories.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barCategories.FloatLocation = new System.Drawing.Point(306, 169);
            this._barCategories.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblCategories),
            new DevExpress.XtraBars.LinkPersistInfo(this._barComboCategories),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddCategories),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveCategories),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRenameCategories)});
            this._barCategories.OptionsBar.AllowQuickCustomization = false;
            this._barCategories.OptionsBar.DisableClose = true;
            this._barCategories.OptionsBar.DisableCustomization = true;
            this._barCategories.OptionsBar.DrawBorder = false;
            this._barCategories.OptionsBar.DrawDragBorder = false;
            this._barCategories.OptionsBar.UseWholeRow = true;
            this._barCategories.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barCategories, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(375684)");
            // 
            // _barLblCategories
            // 
            this._barLblCategories.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this._barLblCategories, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(375716)");
            this._barLblCategories.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425464)");
            this._barLblCategories.Id = 1;
            this._barLblCategories.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(375716)";
            this._barLblCategories.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barComboCategories
            // 
            this._barComboCategories.AutoFillWidth = true;
            resources.ApplyResources(this._barComboCategories, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(376206)");
            this._barComboCategories.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425464)");
            this._barComboCategories.Edit = this.repositoryItemComboBox1;
            this._barComboCategories.Id = 2;
            this._barComboCategories.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(376206)";
            this._barComboCategories.EditValueChanged += new System.EventHandler(this.OnSelectedCategoryIndexChanged);
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(376248)");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(376298)"))))});
            this.repositoryItemComboBox1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(376248)";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // _barBtnAddCategories
            // 
            resources.ApplyResources(this._barBtnAddCategories, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425540)");
            this._barBtnAddCategories.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425464)");
            this._barBtnAddCategories.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425584)")));
            this._barBtnAddCategories.Id = 3;
            this._barBtnAddCategories.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425540)";
            this._barBtnAddCategories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddCategoryBtnClick);
            // 
            // _barBtnRemoveCategories
            // 
            resources.ApplyResources(this._barBtnRemoveCategories, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425640)");
            this._barBtnRemoveCategories.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425464)");
            this._barBtnRemoveCategories.Enabled = false;
            this._barBtnRemoveCategories.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425690)")));
            this._barBtnRemoveCategories.Id = 4;
            this._barBtnRemoveCategories.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425640)";
            this._barBtnRemoveCategories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveCategoryBtnClick);
            // 
            // _barBtnRenameCategories
            // 
            resources.ApplyResources(this._barBtnRenameCategories, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425752)");
            this._barBtnRenameCategories.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425464)");
            this._barBtnRenameCategories.Enabled = false;
            this._barBtnRenameCategories.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425802)")));
            this._barBtnRenameCategories.Id = 40;
            this._barBtnRenameCategories.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425752)";
            this._barBtnRenameCategories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRenameCategoryBtnClick);
            // 
            // _barMeasurements
            // 
            this._barMeasurements.BarName = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425864)";
            this._barMeasurements.DockCol = 0;
            this._barMeasurements.DockRow = 0;
            this._barMeasurements.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barMeasurements.FloatLocation = new System.Drawing.Point(443, 216);
            this._barMeasurements.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFlash),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFind, true)});
            this._barMeasurements.OptionsBar.AllowQuickCustomization = false;
            this._barMeasurements.OptionsBar.DisableClose = true;
            this._barMeasurements.OptionsBar.DisableCustomization = true;
            this._barMeasurements.OptionsBar.DrawBorder = false;
            this._barMeasurements.OptionsBar.DrawDragBorder = false;
            this._barMeasurements.OptionsBar.UseWholeRow = true;
            this._barMeasurements.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barMeasurements, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425892)");
            // 
            // _barBtnAdd
            // 
            this._barBtnAdd.ActAsDropDown = true;
            this._barBtnAdd.AllowDrawArrow = true;
            this._barBtnAdd.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this._barBtnAdd, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(143660)");
            this._barBtnAdd.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnAdd.DropDownControl = this._pmNew;
            this._barBtnAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426004)")));
            this._barBtnAdd.Id = 5;
            this._barBtnAdd.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(143660)";
            // 
            // _pmNew
            // 
            this._pmNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewSinglePoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewPlumbedSinglePoint),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewPoints),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewDistance),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewPlumbedDistance),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewPath),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewArea),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewCircle),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewOrthogonalDistance),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewMinMax)});
            this._pmNew.Manager = this._mgrBar;
            this._pmNew.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426040)";
            // 
            // _barBtnNewSinglePoint
            // 
            resources.ApplyResources(this._barBtnNewSinglePoint, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426056)");
            this._barBtnNewSinglePoint.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewSinglePoint.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426178)")));
            this._barBtnNewSinglePoint.Id = 26;
            this._barBtnNewSinglePoint.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426056)";
            this._barBtnNewSinglePoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewPlumbedSinglePoint
            // 
            resources.ApplyResources(this._barBtnNewPlumbedSinglePoint, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426236)");
            this._barBtnNewPlumbedSinglePoint.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewPlumbedSinglePoint.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426296)")));
            this._barBtnNewPlumbedSinglePoint.Id = 27;
            this._barBtnNewPlumbedSinglePoint.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426236)";
            this._barBtnNewPlumbedSinglePoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewPoints
            // 
            resources.ApplyResources(this._barBtnNewPoints, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426368)");
            this._barBtnNewPoints.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewPoints.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426404)")));
            this._barBtnNewPoints.Id = 28;
            this._barBtnNewPoints.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426368)";
            this._barBtnNewPoints.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewDistance
            // 
            resources.ApplyResources(this._barBtnNewDistance, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426452)");
            this._barBtnNewDistance.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewDistance.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426492)")));
            this._barBtnNewDistance.Id = 29;
            this._barBtnNewDistance.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426452)";
            this._barBtnNewDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewPlumbedDistance
            // 
            resources.ApplyResources(this._barBtnNewPlumbedDistance, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426544)");
            this._barBtnNewPlumbedDistance.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewPlumbedDistance.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426598)")));
            this._barBtnNewPlumbedDistance.Id = 30;
            this._barBtnNewPlumbedDistance.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426544)";
            this._barBtnNewPlumbedDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewHeight
            // 
            resources.ApplyResources(this._barBtnNewHeight, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426664)");
            this._barBtnNewHeight.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewHeight.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426700)")));
            this._barBtnNewHeight.Id = 31;
            this._barBtnNewHeight.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426664)";
            this._barBtnNewHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewPath
            // 
            resources.ApplyResources(this._barBtnNewPath, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426748)");
            this._barBtnNewPath.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewPath.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426780)")));
            this._barBtnNewPath.Id = 32;
            this._barBtnNewPath.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426748)";
            this._barBtnNewPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewArea
            // 
            resources.ApplyResources(this._barBtnNewArea, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426824)");
            this._barBtnNewArea.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewArea.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426856)")));
            this._barBtnNewArea.Id = 33;
            this._barBtnNewArea.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426824)";
            this._barBtnNewArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewCircle
            // 
            resources.ApplyResources(this._barBtnNewCircle, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426900)");
            this._barBtnNewCircle.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewCircle.Glyph = global::AlvoZo.Properties.Resources.imgMeasurementCircle16;
            this._barBtnNewCircle.Id = 51;
            this._barBtnNewCircle.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426900)";
            this._barBtnNewCircle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewOrthogonalDistance
            // 
            resources.ApplyResources(this._barBtnNewOrthogonalDistance, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426936)");
            this._barBtnNewOrthogonalDistance.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewOrthogonalDistance.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426996)")));
            this._barBtnNewOrthogonalDistance.Id = 34;
            this._barBtnNewOrthogonalDistance.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426936)";
            this._barBtnNewOrthogonalDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnNewMinMax
            // 
            resources.ApplyResources(this._barBtnNewMinMax, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427068)");
            this._barBtnNewMinMax.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(426102)");
            this._barBtnNewMinMax.Glyph = global::AlvoZo.Properties.Resources.imgMeasurementMinMax16;
            this._barBtnNewMinMax.Id = 49;
            this._barBtnNewMinMax.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427068)";
            this._barBtnNewMinMax.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMeasurementItemClick);
            // 
            // _barBtnFlash
            // 
            this._barBtnFlash.ActAsDropDown = true;
            this._barBtnFlash.AllowDrawArrow = true;
            this._barBtnFlash.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this._barBtnFlash, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427104)");
            this._barBtnFlash.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnFlash.DropDownControl = this._pmFlash;
            this._barBtnFlash.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427132)")));
            this._barBtnFlash.Id = 6;
            this._barBtnFlash.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427104)";
            // 
            // _pmFlash
            // 
            this._pmFlash.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFlashDistance),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFlashPlumbedDistance),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFlashHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFlashPath),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFlashOrthogonalDistance)});
            this._pmFlash.Manager = this._mgrBar;
            this._pmFlash.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427172)";
            // 
            // _barBtnFlashDistance
            // 
            resources.ApplyResources(this._barBtnFlashDistance, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427192)");
            this._barBtnFlashDistance.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427236)");
            this._barBtnFlashDistance.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427312)")));
            this._barBtnFlashDistance.Id = 35;
            this._barBtnFlashDistance.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427192)";
            this._barBtnFlashDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewFlashMeasurementItemClick);
            // 
            // _barBtnFlashPlumbedDistance
            // 
            resources.ApplyResources(this._barBtnFlashPlumbedDistance, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427368)");
            this._barBtnFlashPlumbedDistance.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427236)");
            this._barBtnFlashPlumbedDistance.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427426)")));
            this._barBtnFlashPlumbedDistance.Id = 36;
            this._barBtnFlashPlumbedDistance.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427368)";
            this._barBtnFlashPlumbedDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewFlashMeasurementItemClick);
            // 
            // _barBtnFlashHeight
            // 
            resources.ApplyResources(this._barBtnFlashHeight, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427496)");
            this._barBtnFlashHeight.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427236)");
            this._barBtnFlashHeight.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427536)")));
            this._barBtnFlashHeight.Id = 37;
            this._barBtnFlashHeight.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427496)";
            this._barBtnFlashHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewFlashMeasurementItemClick);
            // 
            // _barBtnFlashPath
            // 
            resources.ApplyResources(this._barBtnFlashPath, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427588)");
            this._barBtnFlashPath.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427236)");
            this._barBtnFlashPath.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427624)")));
            this._barBtnFlashPath.Id = 38;
            this._barBtnFlashPath.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427588)";
            this._barBtnFlashPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewFlashMeasurementItemClick);
            // 
            // _barBtnFlashOrthogonalDistance
            // 
            resources.ApplyResources(this._barBtnFlashOrthogonalDistance, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427672)");
            this._barBtnFlashOrthogonalDistance.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427236)");
            this._barBtnFlashOrthogonalDistance.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427736)")));
            this._barBtnFlashOrthogonalDistance.Id = 39;
            this._barBtnFlashOrthogonalDistance.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427672)";
            this._barBtnFlashOrthogonalDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewFlashMeasurementItemClick);
            // 
            // _barBtnRemove
            // 
            resources.ApplyResources(this._barBtnRemove, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(143760)");
            this._barBtnRemove.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(257786)")));
            this._barBtnRemove.Id = 7;
            this._barBtnRemove.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(143760)";
            this._barBtnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveBtnClick);
            // 
            // _barBtnShowAll
            // 
            resources.ApplyResources(this._barBtnShowAll, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(406372)");
            this._barBtnShowAll.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(406480)")));
            this._barBtnShowAll.Id = 8;
            this._barBtnShowAll.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(406372)";
            this._barBtnShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowAllBtnClick);
            // 
            // _barBtnHideAll
            // 
            resources.ApplyResources(this._barBtnHideAll, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(406524)");
            this._barBtnHideAll.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(406556)")));
            this._barBtnHideAll.Id = 9;
            this._barBtnHideAll.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(406524)";
            this._barBtnHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHideAllBtnClick);
            // 
            // _barBtnExport
            // 
            resources.ApplyResources(this._barBtnExport, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(332364)");
            this._barBtnExport.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnExport.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427812)")));
            this._barBtnExport.Id = 10;
            this._barBtnExport.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(332364)";
            this._barBtnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportBtnClick);
            // 
            // _barBtnFind
            // 
            this._barBtnFind.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnFind, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(258192)");
            this._barBtnFind.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(425928)");
            this._barBtnFind.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(258218)")));
            this._barBtnFind.Id = 11;
            this._barBtnFind.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(258192)";
            this._barBtnFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFindBtnClick);
            // 
            // _pmMeasurement
            // 
            this._pmMeasurement.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblMeasurement),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnContinue, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnEditPoints),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnEditOrientation),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnEditSegments),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSplit),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnConnectToNearestVectorFeature, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNavigate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnWkt, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuMove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnTransferRegion, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnTransferSurfaceProfiler),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnTransferProfileView),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveMeasurement, true)});
            this._pmMeasurement.Manager = this._mgrBar;
            this._pmMeasurement.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427854)";
            this._pmMeasurement.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnMeasurementMenuBeforePopup);
            // 
            // _barLblMeasurement
            // 
            resources.ApplyResources(this._barLblMeasurement, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427886)");
            this._barLblMeasurement.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barLblMeasurement.Glyph = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428002)")));
            this._barLblMeasurement.Id = 12;
            this._barLblMeasurement.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428054)")));
            this._barLblMeasurement.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblMeasurement.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428152)")));
            this._barLblMeasurement.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblMeasurement.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428248)")));
            this._barLblMeasurement.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblMeasurement.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428342)")));
            this._barLblMeasurement.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblMeasurement.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428438)")));
            this._barLblMeasurement.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            this._barLblMeasurement.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428548)")));
            this._barLblMeasurement.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this._barLblMeasurement.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428656)")));
            this._barLblMeasurement.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this._barLblMeasurement.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428762)")));
            this._barLblMeasurement.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this._barLblMeasurement.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427886)";
            this._barLblMeasurement.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnVisible
            // 
            this._barBtnVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnVisible, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(259162)");
            this._barBtnVisible.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnVisible.Id = 13;
            this._barBtnVisible.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(259162)";
            this._barBtnVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVisibleItemClick);
            // 
            // _barBtnContinue
            // 
            resources.ApplyResources(this._barBtnContinue, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428870)");
            this._barBtnContinue.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnContinue.Id = 14;
            this._barBtnContinue.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428870)";
            this._barBtnContinue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnContinueMeasurementBtnClick);
            // 
            // _barBtnEditPoints
            // 
            resources.ApplyResources(this._barBtnEditPoints, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428904)");
            this._barBtnEditPoints.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnEditPoints.Id = 15;
            this._barBtnEditPoints.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428904)";
            this._barBtnEditPoints.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditPointsItemClick);
            // 
            // _barBtnEditOrientation
            // 
            resources.ApplyResources(this._barBtnEditOrientation, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428942)");
            this._barBtnEditOrientation.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnEditOrientation.Id = 16;
            this._barBtnEditOrientation.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428942)";
            this._barBtnEditOrientation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditOrientationItemClick);
            // 
            // _barBtnEditSegments
            // 
            resources.ApplyResources(this._barBtnEditSegments, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428990)");
            this._barBtnEditSegments.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnEditSegments.Id = 17;
            this._barBtnEditSegments.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(428990)";
            this._barBtnEditSegments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditSegmentsItemClick);
            // 
            // _barBtnSplit
            // 
            resources.ApplyResources(this._barBtnSplit, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429032)");
            this._barBtnSplit.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnSplit.Id = 18;
            this._barBtnSplit.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429032)";
            this._barBtnSplit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSplitItemClick);
            // 
            // _barBtnConnectToNearestVectorFeature
            // 
            resources.ApplyResources(this._barBtnConnectToNearestVectorFeature, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429060)");
            this._barBtnConnectToNearestVectorFeature.Id = 53;
            this._barBtnConnectToNearestVectorFeature.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429060)";
            this._barBtnConnectToNearestVectorFeature.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._barBtnConnectToNearestVectorFeature_ItemClick);
            // 
            // _barBtnNavigate
            // 
            resources.ApplyResources(this._barBtnNavigate, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(259194)");
            this._barBtnNavigate.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnNavigate.Id = 20;
            this._barBtnNavigate.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(259194)";
            this._barBtnNavigate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavigateBtnClick);
            // 
            // _barBtnWkt
            // 
            resources.ApplyResources(this._barBtnWkt, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429136)");
            this._barBtnWkt.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnWkt.Id = 21;
            this._barBtnWkt.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429136)";
            this._barBtnWkt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnWktBtnClick);
            // 
            // _barMenuMove
            // 
            resources.ApplyResources(this._barMenuMove, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429160)");
            this._barMenuMove.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barMenuMove.Id = 23;
            this._barMenuMove.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429160)";
            // 
            // _barBtnTransferRegion
            // 
            resources.ApplyResources(this._barBtnTransferRegion, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429188)");
            this._barBtnTransferRegion.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnTransferRegion.Id = 24;
            this._barBtnTransferRegion.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429188)";
            this._barBtnTransferRegion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferRegionBtnClick);
            // 
            // _barBtnTransferSurfaceProfiler
            // 
            resources.ApplyResources(this._barBtnTransferSurfaceProfiler, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429234)");
            this._barBtnTransferSurfaceProfiler.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnTransferSurfaceProfiler.Id = 25;
            this._barBtnTransferSurfaceProfiler.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429234)";
            this._barBtnTransferSurfaceProfiler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferProfilerBtnClick);
            // 
            // _barBtnTransferProfileView
            // 
            resources.ApplyResources(this._barBtnTransferProfileView, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429298)");
            this._barBtnTransferProfileView.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnTransferProfileView.Id = 50;
            this._barBtnTransferProfileView.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429298)";
            this._barBtnTransferProfileView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferProfileViewBtnClick);
            // 
            // _barBtnRemoveMeasurement
            // 
            resources.ApplyResources(this._barBtnRemoveMeasurement, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429354)");
            this._barBtnRemoveMeasurement.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(427926)");
            this._barBtnRemoveMeasurement.Id = 19;
            this._barBtnRemoveMeasurement.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429354)";
            this._barBtnRemoveMeasurement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveMeasurementBtnClick);
            // 
            // _pmCategory
            // 
            this._pmCategory.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblCategory),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCategoryShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCategoryHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCategoryRemoveAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this._barColorCategory, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this._pmCategory.Manager = this._mgrBar;
            this._pmCategory.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379942)";
            this._pmCategory.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnCategoryMenuBeforePopup);
            // 
            // _barLblCategory
            // 
            resources.ApplyResources(this._barLblCategory, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379968)");
            this._barLblCategory.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429406)");
            this._barLblCategory.Id = 44;
            this._barLblCategory.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380078)")));
            this._barLblCategory.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblCategory.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380170)")));
            this._barLblCategory.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblCategory.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380260)")));
            this._barLblCategory.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblCategory.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380348)")));
            this._barLblCategory.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblCategory.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380438)")));
            this._barLblCategory.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            this._barLblCategory.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380542)")));
            this._barLblCategory.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this._barLblCategory.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380644)")));
            this._barLblCategory.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this._barLblCategory.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380744)")));
            this._barLblCategory.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this._barLblCategory.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379968)";
            this._barLblCategory.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnCategoryShowAll
            // 
            resources.ApplyResources(this._barBtnCategoryShowAll, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380846)");
            this._barBtnCategoryShowAll.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429406)");
            this._barBtnCategoryShowAll.Id = 41;
            this._barBtnCategoryShowAll.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380846)";
            this._barBtnCategoryShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCategoryShowAllBtnClick);
            // 
            // _barBtnCategoryHideAll
            // 
            resources.ApplyResources(this._barBtnCategoryHideAll, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380894)");
            this._barBtnCategoryHideAll.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429406)");
            this._barBtnCategoryHideAll.Id = 42;
            this._barBtnCategoryHideAll.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380894)";
            this._barBtnCategoryHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCategoryHideAllBtnClick);
            // 
            // _barBtnCategoryRemoveAll
            // 
            resources.ApplyResources(this._barBtnCategoryRemoveAll, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380942)");
            this._barBtnCategoryRemoveAll.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429406)");
            this._barBtnCategoryRemoveAll.Glyph = global::AlvoZo.Properties.Resources.imgDelete16;
            this._barBtnCategoryRemoveAll.Id = 52;
            this._barBtnCategoryRemoveAll.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380942)";
            this._barBtnCategoryRemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCategoryRemoveAllBtnClick);
            // 
            // _barColorCategory
            // 
            resources.ApplyResources(this._barColorCategory, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380994)");
            this._barColorCategory.CategoryGuid = global::AlvoZo.UI.Forms.AlvoZoForm.HiddenGuid("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429406)");
            this._barColorCategory.Edit = this.repositoryItemColorPickEdit3;
            this._barColorCategory.Glyph = global::AlvoZo.Properties.Resources.imgColors16;
            this._barColorCategory.Id = 48;
            this._barColorCategory.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(380994)";
            this._barColorCategory.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this._barColorCategory.EditValueChanged += new System.EventHandler(this.OnCategoryColorValueChanged);
            // 
            // repositoryItemColorPickEdit3
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit3, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429482)");
            this.repositoryItemColorPickEdit3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemColorPickEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemColorPickEdit3.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429482)";
            this.repositoryItemColorPickEdit3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemColorEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorEdit1, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429542)");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemColorEdit1.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429542)";
            this.repositoryItemColorEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemColorPickEdit2
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit2, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429594)");
            this.repositoryItemColorPickEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429654)"))))});
            this.repositoryItemColorPickEdit2.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429594)";
            // 
            // _btnGroup
            // 
            resources.ApplyResources(this._btnGroup, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379112)");
            this._btnGroup.MenuManager = this._mgrBar;
            this._btnGroup.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379112)";
            this._btnGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379134)")));
            this._btnGroup.Properties.Appearance.Options.UseBackColor = true;
            this._btnGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._btnGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379220)"))), resources.GetString("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379280)"), ((int)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379342)"))), ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379404)"))), ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379466)"))), ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379528)"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379590)"))), global::AlvoZo.Properties.Resources.imgAction16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379652)"), resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379714)"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379776)"))), ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379838)"))))});
            this._btnGroup.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._btnGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._btnGroup, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(379902)"))));
            // 
            // MeasurementForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429730)")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31038)");
            this.HasProperties = true;
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(46668)"))));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(58568)")));
            this.Name = "eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(429796)";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(36774)"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(58646)")));
            this._pnlContent.ResumeLayout(false);
            this._pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSelection)).EndInit();
            this._grpSelection.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textArea2d.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSlope.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLength2d.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLength3d.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textArea3d.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textHeightDifference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoCoordinates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmFlash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnGroup.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
