namespace AlvoZo.PANOProcess.UI.BackOffice;

partial class RouteEditorModelControl
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        this._lblPanoOrigWidth = new DevExpress.XtraEditors.LabelControl();
        this._lblPanoTileSize = new DevExpress.XtraEditors.LabelControl();
        this._lblPointUseRoutes = new DevExpress.XtraEditors.LabelControl();
        this._lblPanoUseRoutes = new DevExpress.XtraEditors.LabelControl();
        this._btnAbortScan = new DevExpress.XtraEditors.SimpleButton();
        this._btnDeepScan = new DevExpress.XtraEditors.SimpleButton();
        this._pgReload = new DevExpress.XtraEditors.ProgressBarControl();
        this._mgrBar = new DevExpress.XtraBars.BarManager();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this._lblPmRoute = new DevExpress.XtraBars.BarStaticItem();
        this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
        this._menuPmMovePointcloud = new DevExpress.XtraBars.BarSubItem();
        this._menuPmMovePanorama = new DevExpress.XtraBars.BarSubItem();
        this._menuPmRemovePanorama = new DevExpress.XtraBars.BarSubItem();
        this._menuPmRemovePointcloud = new DevExpress.XtraBars.BarSubItem();
        this._pmMenuPanorama = new DevExpress.XtraBars.BarSubItem();
        this._pmBtnRenamePanorama = new DevExpress.XtraBars.BarButtonItem();
        this._pmBtnDeletePanorama = new DevExpress.XtraBars.BarButtonItem();
        this._pmMenuPointcloud = new DevExpress.XtraBars.BarSubItem();
        this._pmBtnRenamePointcloud = new DevExpress.XtraBars.BarButtonItem();
        this._pmBtnDeletePointcloud = new DevExpress.XtraBars.BarButtonItem();
        this._btnRemoveEmptyRoutes = new DevExpress.XtraEditors.SimpleButton();
        this._btnGenerateCcf = new DevExpress.XtraEditors.SimpleButton();
        this._gridDiagnostic = new DevExpress.XtraGrid.GridControl();
        this._gvDiagnostic = new DevExpress.XtraGrid.Views.Grid.GridView();
        this._colDiagnosticTitle = new DevExpress.XtraGrid.Columns.GridColumn();
        this._colDiagnosticDesc = new DevExpress.XtraGrid.Columns.GridColumn();
        this._colDiagnosticFix = new DevExpress.XtraGrid.Columns.GridColumn();
        this._btnDiagnosticFix = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this._lblPointSrid = new DevExpress.XtraEditors.LabelControl();
        this._lblPointVersion = new DevExpress.XtraEditors.LabelControl();
        this._lblPanoSrid = new DevExpress.XtraEditors.LabelControl();
        this._lblPanoVersion = new DevExpress.XtraEditors.LabelControl();
        this._btnClose = new DevExpress.XtraEditors.SimpleButton();
        this._gridRoutes = new DevExpress.XtraGrid.GridControl();
        this._gvRoutes = new DevExpress.XtraGrid.Views.Grid.GridView();
        this._btnRefresh = new DevExpress.XtraEditors.SimpleButton();
        this._layGrp0 = new DevExpress.XtraLayout.LayoutControlGroup();
        this._layGrpMain = new DevExpress.XtraLayout.LayoutControlGroup();
        this._layBtnRefresh = new DevExpress.XtraLayout.LayoutControlItem();
        this._layBtnDeepScan = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        this._layBtnGenerateCcf = new DevExpress.XtraLayout.LayoutControlItem();
        this._layBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
        this._layGrpPanorama = new DevExpress.XtraLayout.LayoutControlGroup();
        this._layLblPanoVersion = new DevExpress.XtraLayout.LayoutControlItem();
        this._layLblPanoSrid = new DevExpress.XtraLayout.LayoutControlItem();
        this._layLblPanoUseRoutes = new DevExpress.XtraLayout.LayoutControlItem();
        this._layLblPanoTilesSize = new DevExpress.XtraLayout.LayoutControlItem();
        this._layLblPanoOrigWidth = new DevExpress.XtraLayout.LayoutControlItem();
        this._layGrpPoint = new DevExpress.XtraLayout.LayoutControlGroup();
        this._layLblPointVersion = new DevExpress.XtraLayout.LayoutControlItem();
        this._layLblPointSrid = new DevExpress.XtraLayout.LayoutControlItem();
        this._layLblPointUseRoutes = new DevExpress.XtraLayout.LayoutControlItem();
        this._layGrpDiagnostic = new DevExpress.XtraLayout.LayoutControlGroup();
        this._layGridWarnings = new DevExpress.XtraLayout.LayoutControlItem();
        this._layBtnRemoveEmptyRoutes = new DevExpress.XtraLayout.LayoutControlItem();
        this._layGridRoutes = new DevExpress.XtraLayout.LayoutControlItem();
        this._layGrpScan = new DevExpress.XtraLayout.LayoutControlGroup();
        this._layPgReload = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        this._pmRoute = new DevExpress.XtraBars.PopupMenu();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
        this.layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._pgReload.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._gridDiagnostic)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._gvDiagnostic)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._btnDiagnosticFix)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._gridRoutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._gvRoutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrp0)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnRefresh)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnDeepScan)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnGenerateCcf)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnClose)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpPanorama)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoVersion)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoSrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoUseRoutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoTilesSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoOrigWidth)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpPoint)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPointVersion)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPointSrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPointUseRoutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpDiagnostic)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGridWarnings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnRemoveEmptyRoutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGridRoutes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpScan)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._layPgReload)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._pmRoute)).BeginInit();
        this.SuspendLayout();
        // 
        // layoutControl1
        // 
        this.layoutControl1.Controls.Add(this._lblPanoOrigWidth);
        this.layoutControl1.Controls.Add(this._lblPanoTileSize);
        this.layoutControl1.Controls.Add(this._lblPointUseRoutes);
        this.layoutControl1.Controls.Add(this._lblPanoUseRoutes);
        this.layoutControl1.Controls.Add(this._btnAbortScan);
        this.layoutControl1.Controls.Add(this._btnDeepScan);
        this.layoutControl1.Controls.Add(this._pgReload);
        this.layoutControl1.Controls.Add(this._btnRemoveEmptyRoutes);
        this.layoutControl1.Controls.Add(this._btnGenerateCcf);
        this.layoutControl1.Controls.Add(this._gridDiagnostic);
        this.layoutControl1.Controls.Add(this._lblPointSrid);
        this.layoutControl1.Controls.Add(this._lblPointVersion);
        this.layoutControl1.Controls.Add(this._lblPanoSrid);
        this.layoutControl1.Controls.Add(this._lblPanoVersion);
        this.layoutControl1.Controls.Add(this._btnClose);
        this.layoutControl1.Controls.Add(this._gridRoutes);
        this.layoutControl1.Controls.Add(this._btnRefresh);
        this.layoutControl1.Location = new System.Drawing.Point(0, 0);
        this.layoutControl1.MinimumSize = new System.Drawing.Size(150, 150);
        this.layoutControl1.Name = "layoutControl1";
        this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(951, 246, 419, 618);
        this.layoutControl1.Root = this._layGrp0;
        this.layoutControl1.Size = new System.Drawing.Size(556, 783);
        this.layoutControl1.TabIndex = 0;
        this.layoutControl1.Text = "layoutControl1";
        // 
        // _lblPanoOrigWidth
        // 
        this._lblPanoOrigWidth.Location = new System.Drawing.Point(82, 212);
        this._lblPanoOrigWidth.Name = "_lblPanoOrigWidth";
        this._lblPanoOrigWidth.Size = new System.Drawing.Size(438, 13);
        this._lblPanoOrigWidth.StyleController = this.layoutControl1;
        this._lblPanoOrigWidth.TabIndex = 20;
        this._lblPanoOrigWidth.Text = "-";
        // 
        // _lblPanoTileSize
        // 
        this._lblPanoTileSize.Location = new System.Drawing.Point(82, 195);
        this._lblPanoTileSize.Name = "_lblPanoTileSize";
        this._lblPanoTileSize.Size = new System.Drawing.Size(438, 13);
        this._lblPanoTileSize.StyleController = this.layoutControl1;
        this._lblPanoTileSize.TabIndex = 19;
        this._lblPanoTileSize.Text = "-";
        // 
        // _lblPointUseRoutes
        // 
        this._lblPointUseRoutes.Location = new System.Drawing.Point(82, 206);
        this._lblPointUseRoutes.Name = "_lblPointUseRoutes";
        this._lblPointUseRoutes.Size = new System.Drawing.Size(438, 13);
        this._lblPointUseRoutes.StyleController = this.layoutControl1;
        this._lblPointUseRoutes.TabIndex = 18;
        this._lblPointUseRoutes.Text = "-";
        // 
        // _lblPanoUseRoutes
        // 
        this._lblPanoUseRoutes.Location = new System.Drawing.Point(82, 178);
        this._lblPanoUseRoutes.Name = "_lblPanoUseRoutes";
        this._lblPanoUseRoutes.Size = new System.Drawing.Size(438, 13);
        this._lblPanoUseRoutes.StyleController = this.layoutControl1;
        this._lblPanoUseRoutes.TabIndex = 17;
        this._lblPanoUseRoutes.Text = "-";
        // 
        // _btnAbortScan
        // 
        this._btnAbortScan.Location = new System.Drawing.Point(24, 80);
        this._btnAbortScan.Name = "_btnAbortScan";
        this._btnAbortScan.Size = new System.Drawing.Size(508, 22);
        this._btnAbortScan.StyleController = this.layoutControl1;
        this._btnAbortScan.TabIndex = 16;
        this._btnAbortScan.Text = "Abort";
        this._btnAbortScan.Click += new System.EventHandler(this._btnAbortScan_Click);
        // 
        // _btnDeepScan
        // 
        this._btnDeepScan.Location = new System.Drawing.Point(116, 118);
        this._btnDeepScan.Name = "_btnDeepScan";
        this._btnDeepScan.Size = new System.Drawing.Size(113, 22);
        this._btnDeepScan.StyleController = this.layoutControl1;
        this._btnDeepScan.TabIndex = 15;
        this._btnDeepScan.Text = "Deep scan";
        this._btnDeepScan.Click += new System.EventHandler(this._btnDeepScan_Click);
        // 
        // _pgReload
        // 
        this._pgReload.Location = new System.Drawing.Point(24, 62);
        this._pgReload.MenuManager = this._mgrBar;
        this._pgReload.Name = "_pgReload";
        this._pgReload.Properties.ShowTitle = true;
        this._pgReload.Size = new System.Drawing.Size(508, 14);
        this._pgReload.StyleController = this.layoutControl1;
        this._pgReload.TabIndex = 14;
        this._pgReload.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this._pgReload_CustomDisplayText);
        // 
        // _mgrBar
        // 
        this._mgrBar.DockControls.Add(this.barDockControlTop);
        this._mgrBar.DockControls.Add(this.barDockControlBottom);
        this._mgrBar.DockControls.Add(this.barDockControlLeft);
        this._mgrBar.DockControls.Add(this.barDockControlRight);
        this._mgrBar.Form = this;
        this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this._lblPmRoute,
        this.barButtonItem1,
        this._menuPmMovePointcloud,
        this._menuPmMovePanorama,
        this._menuPmRemovePanorama,
        this._menuPmRemovePointcloud,
        this._pmMenuPanorama,
        this._pmMenuPointcloud,
        this._pmBtnDeletePanorama,
        this._pmBtnDeletePointcloud,
        this._pmBtnRenamePanorama,
        this._pmBtnRenamePointcloud});
        this._mgrBar.MaxItemId = 12;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Size = new System.Drawing.Size(559, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 786);
        this.barDockControlBottom.Size = new System.Drawing.Size(559, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 786);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(559, 0);
        this.barDockControlRight.Size = new System.Drawing.Size(0, 786);
        // 
        // _lblPmRoute
        // 
        this._lblPmRoute.Caption = "Route";
        this._lblPmRoute.Id = 0;
        this._lblPmRoute.Name = "_lblPmRoute";
        this._lblPmRoute.TextAlignment = System.Drawing.StringAlignment.Near;
        // 
        // barButtonItem1
        // 
        this.barButtonItem1.Caption = "Button";
        this.barButtonItem1.Id = 1;
        this.barButtonItem1.Name = "barButtonItem1";
        // 
        // _menuPmMovePointcloud
        // 
        this._menuPmMovePointcloud.Caption = "Move to";
        this._menuPmMovePointcloud.Id = 2;
        this._menuPmMovePointcloud.Name = "_menuPmMovePointcloud";
        // 
        // _menuPmMovePanorama
        // 
        this._menuPmMovePanorama.Caption = "Move to";
        this._menuPmMovePanorama.Id = 3;
        this._menuPmMovePanorama.Name = "_menuPmMovePanorama";
        // 
        // _menuPmRemovePanorama
        // 
        this._menuPmRemovePanorama.Caption = "Remove panorama";
        this._menuPmRemovePanorama.Id = 4;
        this._menuPmRemovePanorama.Name = "_menuPmRemovePanorama";
        // 
        // _menuPmRemovePointcloud
        // 
        this._menuPmRemovePointcloud.Caption = "Remove pointcloud";
        this._menuPmRemovePointcloud.Id = 5;
        this._menuPmRemovePointcloud.Name = "_menuPmRemovePointcloud";
        // 
        // _pmMenuPanorama
        // 
        this._pmMenuPanorama.Caption = "Panorama data";
        this._pmMenuPanorama.Id = 6;
        this._pmMenuPanorama.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this._pmBtnRenamePanorama),
        new DevExpress.XtraBars.LinkPersistInfo(this._menuPmMovePanorama),
        new DevExpress.XtraBars.LinkPersistInfo(this._pmBtnDeletePanorama)});
        this._pmMenuPanorama.Name = "_pmMenuPanorama";
        // 
        // _pmBtnRenamePanorama
        // 
        this._pmBtnRenamePanorama.Caption = "Rename";
        this._pmBtnRenamePanorama.Id = 10;
        this._pmBtnRenamePanorama.Name = "_pmBtnRenamePanorama";
        this._pmBtnRenamePanorama.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._pmBtnRenamePanorama_ItemClick);
        // 
        // _pmBtnDeletePanorama
        // 
        this._pmBtnDeletePanorama.Caption = "Delete";
        this._pmBtnDeletePanorama.Id = 8;
        this._pmBtnDeletePanorama.Name = "_pmBtnDeletePanorama";
        this._pmBtnDeletePanorama.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._pmBtnDeletePanorama_ItemClick);
        // 
        // _pmMenuPointcloud
        // 
        this._pmMenuPointcloud.Caption = "Pointcloud data";
        this._pmMenuPointcloud.Id = 7;
        this._pmMenuPointcloud.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this._pmBtnRenamePointcloud),
        new DevExpress.XtraBars.LinkPersistInfo(this._menuPmMovePointcloud),
        new DevExpress.XtraBars.LinkPersistInfo(this._pmBtnDeletePointcloud)});
        this._pmMenuPointcloud.Name = "_pmMenuPointcloud";
        // 
        // _pmBtnRenamePointcloud
        // 
        this._pmBtnRenamePointcloud.Caption = "Rename";
        this._pmBtnRenamePointcloud.Id = 11;
        this._pmBtnRenamePointcloud.Name = "_pmBtnRenamePointcloud";
        this._pmBtnRenamePointcloud.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._pmBtnRenamePointcloud_ItemClick);
        // 
        // _pmBtnDeletePointcloud
        // 
        this._pmBtnDeletePointcloud.Caption = "Delete";
        this._pmBtnDeletePointcloud.Id = 9;
        this._pmBtnDeletePointcloud.Name = "_pmBtnDeletePointcloud";
        this._pmBtnDeletePointcloud.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._pmBtnDeletePointcloud_ItemClick);
        // 
        // _btnRemoveEmptyRoutes
        // 
        this._btnRemoveEmptyRoutes.Location = new System.Drawing.Point(12, 457);
        this._btnRemoveEmptyRoutes.Name = "_btnRemoveEmptyRoutes";
        this._btnRemoveEmptyRoutes.Size = new System.Drawing.Size(532, 22);
        this._btnRemoveEmptyRoutes.StyleController = this.layoutControl1;
        this._btnRemoveEmptyRoutes.TabIndex = 13;
        this._btnRemoveEmptyRoutes.Text = "Confirm cleanup";
        this._btnRemoveEmptyRoutes.Click += new System.EventHandler(this._btnRemoveEmptyRoutes_Click);
        // 
        // _btnGenerateCcf
        // 
        this._btnGenerateCcf.Location = new System.Drawing.Point(322, 118);
        this._btnGenerateCcf.Name = "_btnGenerateCcf";
        this._btnGenerateCcf.Size = new System.Drawing.Size(191, 22);
        this._btnGenerateCcf.StyleController = this.layoutControl1;
        this._btnGenerateCcf.TabIndex = 12;
        this._btnGenerateCcf.Text = "Generate CCF";
        this._btnGenerateCcf.Click += new System.EventHandler(this._btnGenerateCcf_Click);
        // 
        // _gridDiagnostic
        // 
        this._gridDiagnostic.Cursor = System.Windows.Forms.Cursors.Default;
        this._gridDiagnostic.Location = new System.Drawing.Point(24, 231);
        this._gridDiagnostic.MainView = this._gvDiagnostic;
        this._gridDiagnostic.Name = "_gridDiagnostic";
        this._gridDiagnostic.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this._btnDiagnosticFix});
        this._gridDiagnostic.Size = new System.Drawing.Size(508, 210);
        this._gridDiagnostic.TabIndex = 11;
        this._gridDiagnostic.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this._gvDiagnostic});
        // 
        // _gvDiagnostic
        // 
        this._gvDiagnostic.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this._colDiagnosticTitle,
        this._colDiagnosticDesc,
        this._colDiagnosticFix});
        this._gvDiagnostic.GridControl = this._gridDiagnostic;
        this._gvDiagnostic.Name = "_gvDiagnostic";
        this._gvDiagnostic.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        this._gvDiagnostic.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        this._gvDiagnostic.OptionsSelection.EnableAppearanceFocusedCell = false;
        this._gvDiagnostic.OptionsSelection.EnableAppearanceFocusedRow = false;
        this._gvDiagnostic.OptionsView.ShowGroupPanel = false;
        this._gvDiagnostic.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this._gvDiagnostic_RowStyle);
        this._gvDiagnostic.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this._gvDiagnostic_CustomRowCellEdit);
        this._gvDiagnostic.DataSourceChanged += new System.EventHandler(this._gvDiagnostic_DataSourceChanged);
        // 
        // _colDiagnosticTitle
        // 
        this._colDiagnosticTitle.Caption = "Title";
        this._colDiagnosticTitle.FieldName = "Title";
        this._colDiagnosticTitle.Name = "_colDiagnosticTitle";
        this._colDiagnosticTitle.Visible = true;
        this._colDiagnosticTitle.VisibleIndex = 0;
        // 
        // _colDiagnosticDesc
        // 
        this._colDiagnosticDesc.Caption = "Description";
        this._colDiagnosticDesc.FieldName = "Description";
        this._colDiagnosticDesc.Name = "_colDiagnosticDesc";
        this._colDiagnosticDesc.Visible = true;
        this._colDiagnosticDesc.VisibleIndex = 1;
        // 
        // _colDiagnosticFix
        // 
        this._colDiagnosticFix.Caption = "Fix";
        this._colDiagnosticFix.ColumnEdit = this._btnDiagnosticFix;
        this._colDiagnosticFix.FieldName = "Fix";
        this._colDiagnosticFix.Name = "_colDiagnosticFix";
        this._colDiagnosticFix.Visible = true;
        this._colDiagnosticFix.VisibleIndex = 2;
        // 
        // _btnDiagnosticFix
        // 
        this._btnDiagnosticFix.AutoHeight = false;
        this._btnDiagnosticFix.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this._btnDiagnosticFix.Name = "_btnDiagnosticFix";
        this._btnDiagnosticFix.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this._btnDiagnosticFix.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._btnDiagnosticFix_ButtonClick);
        // 
        // _lblPointSrid
        // 
        this._lblPointSrid.Location = new System.Drawing.Point(82, 189);
        this._lblPointSrid.Name = "_lblPointSrid";
        this._lblPointSrid.Size = new System.Drawing.Size(438, 13);
        this._lblPointSrid.StyleController = this.layoutControl1;
        this._lblPointSrid.TabIndex = 10;
        this._lblPointSrid.Text = "SRID";
        // 
        // _lblPointVersion
        // 
        this._lblPointVersion.Location = new System.Drawing.Point(82, 172);
        this._lblPointVersion.Name = "_lblPointVersion";
        this._lblPointVersion.Size = new System.Drawing.Size(438, 13);
        this._lblPointVersion.StyleController = this.layoutControl1;
        this._lblPointVersion.TabIndex = 9;
        this._lblPointVersion.Text = "0.0";
        // 
        // _lblPanoSrid
        // 
        this._lblPanoSrid.Location = new System.Drawing.Point(82, 161);
        this._lblPanoSrid.Name = "_lblPanoSrid";
        this._lblPanoSrid.Size = new System.Drawing.Size(438, 13);
        this._lblPanoSrid.StyleController = this.layoutControl1;
        this._lblPanoSrid.TabIndex = 8;
        this._lblPanoSrid.Text = "SRID";
        // 
        // _lblPanoVersion
        // 
        this._lblPanoVersion.Location = new System.Drawing.Point(82, 144);
        this._lblPanoVersion.Name = "_lblPanoVersion";
        this._lblPanoVersion.Size = new System.Drawing.Size(438, 13);
        this._lblPanoVersion.StyleController = this.layoutControl1;
        this._lblPanoVersion.TabIndex = 7;
        this._lblPanoVersion.Text = "0.0";
        // 
        // _btnClose
        // 
        this._btnClose.Image = Properties.Resources.imgExit16;
        this._btnClose.Location = new System.Drawing.Point(517, 118);
        this._btnClose.Name = "_btnClose";
        this._btnClose.Size = new System.Drawing.Size(27, 22);
        this._btnClose.StyleController = this.layoutControl1;
        this._btnClose.TabIndex = 6;
        this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
        // 
        // _gridRoutes
        // 
        this._gridRoutes.Cursor = System.Windows.Forms.Cursors.Default;
        this._gridRoutes.Location = new System.Drawing.Point(12, 483);
        this._gridRoutes.MainView = this._gvRoutes;
        this._gridRoutes.Name = "_gridRoutes";
        this._gridRoutes.Size = new System.Drawing.Size(532, 288);
        this._gridRoutes.TabIndex = 5;
        this._gridRoutes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this._gvRoutes});
        // 
        // _gvRoutes
        // 
        this._gvRoutes.GridControl = this._gridRoutes;
        this._gvRoutes.Name = "_gvRoutes";
        this._gvRoutes.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        this._gvRoutes.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        this._gvRoutes.OptionsCustomization.AllowGroup = false;
        this._gvRoutes.OptionsCustomization.AllowQuickHideColumns = false;
        this._gvRoutes.OptionsMenu.EnableColumnMenu = false;
        this._gvRoutes.OptionsMenu.EnableFooterMenu = false;
        this._gvRoutes.OptionsMenu.EnableGroupPanelMenu = false;
        this._gvRoutes.OptionsView.ShowGroupPanel = false;
        this._gvRoutes.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this._gvRoutes_RowClick);
        this._gvRoutes.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this._gvRoutes_RowStyle);
        // 
        // _btnRefresh
        // 
        this._btnRefresh.Location = new System.Drawing.Point(12, 118);
        this._btnRefresh.Name = "_btnRefresh";
        this._btnRefresh.Size = new System.Drawing.Size(100, 22);
        this._btnRefresh.StyleController = this.layoutControl1;
        this._btnRefresh.TabIndex = 4;
        this._btnRefresh.Text = "Refresh";
        this._btnRefresh.Click += new System.EventHandler(this._btnRefresh_Click);
        // 
        // _layGrp0
        // 
        this._layGrp0.CustomizationFormText = "Root";
        this._layGrp0.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this._layGrp0.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this._layGrpMain,
        this._layGrpScan});
        this._layGrp0.Location = new System.Drawing.Point(0, 0);
        this._layGrp0.Name = "_layGrp0";
        this._layGrp0.Size = new System.Drawing.Size(556, 783);
        this._layGrp0.Text = "_layGrp0";
        // 
        // _layGrpMain
        // 
        this._layGrpMain.CustomizationFormText = "Root";
        this._layGrpMain.GroupBordersVisible = false;
        this._layGrpMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this._layBtnRefresh,
        this._layBtnDeepScan,
        this.emptySpaceItem1,
        this._layBtnGenerateCcf,
        this._layBtnClose,
        this._layGrpPanorama,
        this._layGrpPoint,
        this._layGrpDiagnostic,
        this._layBtnRemoveEmptyRoutes,
        this._layGridRoutes});
        this._layGrpMain.Location = new System.Drawing.Point(0, 87);
        this._layGrpMain.Name = "_layGrpMain";
        this._layGrpMain.Size = new System.Drawing.Size(536, 657);
        this._layGrpMain.Text = "_layGrpMain";
        // 
        // _layBtnRefresh
        // 
        this._layBtnRefresh.Control = this._btnRefresh;
        this._layBtnRefresh.CustomizationFormText = "_layBtnRefresh";
        this._layBtnRefresh.Location = new System.Drawing.Point(0, 0);
        this._layBtnRefresh.Name = "_layBtnRefresh";
        this._layBtnRefresh.Size = new System.Drawing.Size(104, 26);
        this._layBtnRefresh.Text = "_layBtnRefresh";
        this._layBtnRefresh.TextSize = new System.Drawing.Size(0, 0);
        this._layBtnRefresh.TextToControlDistance = 0;
        this._layBtnRefresh.TextVisible = false;
        // 
        // _layBtnDeepScan
        // 
        this._layBtnDeepScan.Control = this._btnDeepScan;
        this._layBtnDeepScan.CustomizationFormText = "_layBtnDeepScan";
        this._layBtnDeepScan.Location = new System.Drawing.Point(104, 0);
        this._layBtnDeepScan.Name = "_layBtnDeepScan";
        this._layBtnDeepScan.Size = new System.Drawing.Size(117, 26);
        this._layBtnDeepScan.Text = "_layBtnDeepScan";
        this._layBtnDeepScan.TextSize = new System.Drawing.Size(0, 0);
        this._layBtnDeepScan.TextToControlDistance = 0;
        this._layBtnDeepScan.TextVisible = false;
        // 
        // emptySpaceItem1
        // 
        this.emptySpaceItem1.AllowHotTrack = false;
        this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        this.emptySpaceItem1.Location = new System.Drawing.Point(221, 0);
        this.emptySpaceItem1.Name = "emptySpaceItem1";
        this.emptySpaceItem1.Size = new System.Drawing.Size(89, 26);
        this.emptySpaceItem1.Text = "emptySpaceItem1";
        this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // _layBtnGenerateCcf
        // 
        this._layBtnGenerateCcf.Control = this._btnGenerateCcf;
        this._layBtnGenerateCcf.CustomizationFormText = "_layBtnGenerateCcf";
        this._layBtnGenerateCcf.Location = new System.Drawing.Point(310, 0);
        this._layBtnGenerateCcf.Name = "_layBtnGenerateCcf";
        this._layBtnGenerateCcf.Size = new System.Drawing.Size(195, 26);
        this._layBtnGenerateCcf.Text = "_layBtnGenerateCcf";
        this._layBtnGenerateCcf.TextSize = new System.Drawing.Size(0, 0);
        this._layBtnGenerateCcf.TextToControlDistance = 0;
        this._layBtnGenerateCcf.TextVisible = false;
        // 
        // _layBtnClose
        // 
        this._layBtnClose.Control = this._btnClose;
        this._layBtnClose.CustomizationFormText = "_layBtnClose";
        this._layBtnClose.Location = new System.Drawing.Point(505, 0);
        this._layBtnClose.Name = "_layBtnClose";
        this._layBtnClose.Size = new System.Drawing.Size(31, 26);
        this._layBtnClose.Text = "_layBtnClose";
        this._layBtnClose.TextSize = new System.Drawing.Size(0, 0);
        this._layBtnClose.TextToControlDistance = 0;
        this._layBtnClose.TextVisible = false;
        // 
        // _layGrpPanorama
        // 
        this._layGrpPanorama.CustomizationFormText = "Panorama data";
        this._layGrpPanorama.ExpandButtonVisible = true;
        this._layGrpPanorama.Expanded = false;
        this._layGrpPanorama.ExpandOnDoubleClick = true;
        this._layGrpPanorama.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this._layLblPanoVersion,
        this._layLblPanoSrid,
        this._layLblPanoUseRoutes,
        this._layLblPanoTilesSize,
        this._layLblPanoOrigWidth});
        this._layGrpPanorama.Location = new System.Drawing.Point(0, 26);
        this._layGrpPanorama.Name = "_layGrpPanorama";
        this._layGrpPanorama.Size = new System.Drawing.Size(536, 28);
        this._layGrpPanorama.Text = "Panorama data";
        // 
        // _layLblPanoVersion
        // 
        this._layLblPanoVersion.Control = this._lblPanoVersion;
        this._layLblPanoVersion.CustomizationFormText = "Version";
        this._layLblPanoVersion.Location = new System.Drawing.Point(0, 0);
        this._layLblPanoVersion.Name = "_layLblPanoVersion";
        this._layLblPanoVersion.Size = new System.Drawing.Size(512, 17);
        this._layLblPanoVersion.Text = "Version";
        this._layLblPanoVersion.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layLblPanoSrid
        // 
        this._layLblPanoSrid.Control = this._lblPanoSrid;
        this._layLblPanoSrid.CustomizationFormText = "Spatial reference";
        this._layLblPanoSrid.Location = new System.Drawing.Point(0, 17);
        this._layLblPanoSrid.Name = "_layLblPanoSrid";
        this._layLblPanoSrid.Size = new System.Drawing.Size(512, 17);
        this._layLblPanoSrid.Text = "SRID";
        this._layLblPanoSrid.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layLblPanoUseRoutes
        // 
        this._layLblPanoUseRoutes.Control = this._lblPanoUseRoutes;
        this._layLblPanoUseRoutes.CustomizationFormText = "Use routes";
        this._layLblPanoUseRoutes.Location = new System.Drawing.Point(0, 34);
        this._layLblPanoUseRoutes.Name = "_layLblPanoUseRoutes";
        this._layLblPanoUseRoutes.Size = new System.Drawing.Size(512, 17);
        this._layLblPanoUseRoutes.Text = "Use routes";
        this._layLblPanoUseRoutes.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layLblPanoTilesSize
        // 
        this._layLblPanoTilesSize.Control = this._lblPanoTileSize;
        this._layLblPanoTilesSize.CustomizationFormText = "Tile size";
        this._layLblPanoTilesSize.Location = new System.Drawing.Point(0, 51);
        this._layLblPanoTilesSize.Name = "_layLblPanoTilesSize";
        this._layLblPanoTilesSize.Size = new System.Drawing.Size(512, 17);
        this._layLblPanoTilesSize.Text = "Tile size";
        this._layLblPanoTilesSize.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layLblPanoOrigWidth
        // 
        this._layLblPanoOrigWidth.Control = this._lblPanoOrigWidth;
        this._layLblPanoOrigWidth.CustomizationFormText = "Original width";
        this._layLblPanoOrigWidth.Location = new System.Drawing.Point(0, 68);
        this._layLblPanoOrigWidth.Name = "_layLblPanoOrigWidth";
        this._layLblPanoOrigWidth.Size = new System.Drawing.Size(512, 17);
        this._layLblPanoOrigWidth.Text = "Original width";
        this._layLblPanoOrigWidth.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layGrpPoint
        // 
        this._layGrpPoint.CustomizationFormText = "Pointcloud data";
        this._layGrpPoint.ExpandButtonVisible = true;
        this._layGrpPoint.Expanded = false;
        this._layGrpPoint.ExpandOnDoubleClick = true;
        this._layGrpPoint.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this._layLblPointVersion,
        this._layLblPointSrid,
        this._layLblPointUseRoutes});
        this._layGrpPoint.Location = new System.Drawing.Point(0, 54);
        this._layGrpPoint.Name = "_layGrpPoint";
        this._layGrpPoint.Size = new System.Drawing.Size(536, 28);
        this._layGrpPoint.Text = "Pointcloud data";
        // 
        // _layLblPointVersion
        // 
        this._layLblPointVersion.Control = this._lblPointVersion;
        this._layLblPointVersion.CustomizationFormText = "Version";
        this._layLblPointVersion.Location = new System.Drawing.Point(0, 0);
        this._layLblPointVersion.Name = "_layLblPointVersion";
        this._layLblPointVersion.Size = new System.Drawing.Size(512, 17);
        this._layLblPointVersion.Text = "Version";
        this._layLblPointVersion.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layLblPointSrid
        // 
        this._layLblPointSrid.Control = this._lblPointSrid;
        this._layLblPointSrid.CustomizationFormText = "SRID";
        this._layLblPointSrid.Location = new System.Drawing.Point(0, 17);
        this._layLblPointSrid.Name = "_layLblPointSrid";
        this._layLblPointSrid.Size = new System.Drawing.Size(512, 17);
        this._layLblPointSrid.Text = "SRID";
        this._layLblPointSrid.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layLblPointUseRoutes
        // 
        this._layLblPointUseRoutes.Control = this._lblPointUseRoutes;
        this._layLblPointUseRoutes.CustomizationFormText = "Use routes";
        this._layLblPointUseRoutes.Location = new System.Drawing.Point(0, 34);
        this._layLblPointUseRoutes.Name = "_layLblPointUseRoutes";
        this._layLblPointUseRoutes.Size = new System.Drawing.Size(512, 17);
        this._layLblPointUseRoutes.Text = "Use routes";
        this._layLblPointUseRoutes.TextSize = new System.Drawing.Size(67, 13);
        // 
        // _layGrpDiagnostic
        // 
        this._layGrpDiagnostic.CustomizationFormText = "Diagnostic";
        this._layGrpDiagnostic.ExpandButtonVisible = true;
        this._layGrpDiagnostic.ExpandOnDoubleClick = true;
        this._layGrpDiagnostic.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this._layGridWarnings});
        this._layGrpDiagnostic.Location = new System.Drawing.Point(0, 82);
        this._layGrpDiagnostic.Name = "_layGrpDiagnostic";
        this._layGrpDiagnostic.Size = new System.Drawing.Size(536, 257);
        this._layGrpDiagnostic.Text = "Diagnostic";
        this._layGrpDiagnostic.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        // 
        // _layGridWarnings
        // 
        this._layGridWarnings.Control = this._gridDiagnostic;
        this._layGridWarnings.CustomizationFormText = "_layGridWarnings";
        this._layGridWarnings.Location = new System.Drawing.Point(0, 0);
        this._layGridWarnings.Name = "_layGridWarnings";
        this._layGridWarnings.Size = new System.Drawing.Size(512, 214);
        this._layGridWarnings.Text = "_layGridWarnings";
        this._layGridWarnings.TextSize = new System.Drawing.Size(0, 0);
        this._layGridWarnings.TextToControlDistance = 0;
        this._layGridWarnings.TextVisible = false;
        // 
        // _layBtnRemoveEmptyRoutes
        // 
        this._layBtnRemoveEmptyRoutes.Control = this._btnRemoveEmptyRoutes;
        this._layBtnRemoveEmptyRoutes.CustomizationFormText = "_layBtnRemoveEmptyRoutes";
        this._layBtnRemoveEmptyRoutes.Location = new System.Drawing.Point(0, 339);
        this._layBtnRemoveEmptyRoutes.Name = "_layBtnRemoveEmptyRoutes";
        this._layBtnRemoveEmptyRoutes.Size = new System.Drawing.Size(536, 26);
        this._layBtnRemoveEmptyRoutes.Text = "_layBtnRemoveEmptyRoutes";
        this._layBtnRemoveEmptyRoutes.TextSize = new System.Drawing.Size(0, 0);
        this._layBtnRemoveEmptyRoutes.TextToControlDistance = 0;
        this._layBtnRemoveEmptyRoutes.TextVisible = false;
        // 
        // _layGridRoutes
        // 
        this._layGridRoutes.Control = this._gridRoutes;
        this._layGridRoutes.CustomizationFormText = "Routes";
        this._layGridRoutes.Location = new System.Drawing.Point(0, 365);
        this._layGridRoutes.Name = "_layGridRoutes";
        this._layGridRoutes.Size = new System.Drawing.Size(536, 292);
        this._layGridRoutes.Text = "_layGridRoutes";
        this._layGridRoutes.TextSize = new System.Drawing.Size(0, 0);
        this._layGridRoutes.TextToControlDistance = 0;
        this._layGridRoutes.TextVisible = false;
        // 
        // _layGrpScan
        // 
        this._layGrpScan.CustomizationFormText = "Refresh";
        this._layGrpScan.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this._layPgReload,
        this.layoutControlItem1});
        this._layGrpScan.Location = new System.Drawing.Point(0, 0);
        this._layGrpScan.Name = "_layGrpScan";
        this._layGrpScan.Size = new System.Drawing.Size(536, 87);
        this._layGrpScan.Text = "Refresh";
        // 
        // _layPgReload
        // 
        this._layPgReload.Control = this._pgReload;
        this._layPgReload.CustomizationFormText = "_layPgReload";
        this._layPgReload.Location = new System.Drawing.Point(0, 0);
        this._layPgReload.Name = "_layPgReload";
        this._layPgReload.Size = new System.Drawing.Size(512, 18);
        this._layPgReload.Text = "_layPgReload";
        this._layPgReload.TextSize = new System.Drawing.Size(0, 0);
        this._layPgReload.TextToControlDistance = 0;
        this._layPgReload.TextVisible = false;
        // 
        // layoutControlItem1
        // 
        this.layoutControlItem1.Control = this._btnAbortScan;
        this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
        this.layoutControlItem1.Location = new System.Drawing.Point(0, 18);
        this.layoutControlItem1.Name = "layoutControlItem1";
        this.layoutControlItem1.Size = new System.Drawing.Size(512, 26);
        this.layoutControlItem1.Text = "layoutControlItem1";
        this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem1.TextToControlDistance = 0;
        this.layoutControlItem1.TextVisible = false;
        // 
        // _pmRoute
        // 
        this._pmRoute.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this._lblPmRoute),
        new DevExpress.XtraBars.LinkPersistInfo(this._pmMenuPanorama, true),
        new DevExpress.XtraBars.LinkPersistInfo(this._pmMenuPointcloud)});
        this._pmRoute.Manager = this._mgrBar;
        this._pmRoute.Name = "_pmRoute";
        this._pmRoute.BeforePopup += new System.ComponentModel.CancelEventHandler(this._pmRoute_BeforePopup);
        // 
        // RouteEditorModelControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.layoutControl1);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "RouteEditorModelControl";
        this.Size = new System.Drawing.Size(559, 786);
        this.Load += new System.EventHandler(this.RouteEditorModelControl_Load);
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
        this.layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._pgReload.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._gridDiagnostic)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._gvDiagnostic)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._btnDiagnosticFix)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._gridRoutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._gvRoutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrp0)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnRefresh)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnDeepScan)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnGenerateCcf)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnClose)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpPanorama)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoVersion)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoSrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoUseRoutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoTilesSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPanoOrigWidth)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpPoint)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPointVersion)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPointSrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layLblPointUseRoutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpDiagnostic)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGridWarnings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layBtnRemoveEmptyRoutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGridRoutes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layGrpScan)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._layPgReload)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._pmRoute)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup _layGrp0;
    private DevExpress.XtraEditors.SimpleButton _btnRefresh;
    private DevExpress.XtraGrid.GridControl _gridRoutes;
    private DevExpress.XtraGrid.Views.Grid.GridView _gvRoutes;
    private DevExpress.XtraLayout.LayoutControlItem _layGridRoutes;
    private DevExpress.XtraEditors.SimpleButton _btnClose;
    private DevExpress.XtraLayout.LayoutControlItem _layBtnClose;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraEditors.LabelControl _lblPanoVersion;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPanoVersion;
    private DevExpress.XtraEditors.LabelControl _lblPanoSrid;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPanoSrid;
    private DevExpress.XtraLayout.LayoutControlGroup _layGrpPanorama;
    private DevExpress.XtraEditors.LabelControl _lblPointVersion;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPointVersion;
    private DevExpress.XtraEditors.LabelControl _lblPointSrid;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPointSrid;
    private DevExpress.XtraLayout.LayoutControlGroup _layGrpPoint;
    private DevExpress.XtraLayout.LayoutControlGroup _layGrpDiagnostic;
    private DevExpress.XtraGrid.GridControl _gridDiagnostic;
    private DevExpress.XtraGrid.Views.Grid.GridView _gvDiagnostic;
    private DevExpress.XtraLayout.LayoutControlItem _layGridWarnings;
    private DevExpress.XtraBars.PopupMenu _pmRoute;
    private DevExpress.XtraBars.BarStaticItem _lblPmRoute;
    private DevExpress.XtraBars.BarManager _mgrBar;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarSubItem _menuPmMovePointcloud;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarSubItem _menuPmMovePanorama;
    private DevExpress.XtraEditors.SimpleButton _btnGenerateCcf;
    private DevExpress.XtraLayout.LayoutControlItem _layBtnGenerateCcf;
    private DevExpress.XtraBars.BarSubItem _menuPmRemovePanorama;
    private DevExpress.XtraBars.BarSubItem _menuPmRemovePointcloud;
    private DevExpress.XtraBars.BarSubItem _pmMenuPanorama;
    private DevExpress.XtraBars.BarButtonItem _pmBtnDeletePanorama;
    private DevExpress.XtraBars.BarSubItem _pmMenuPointcloud;
    private DevExpress.XtraBars.BarButtonItem _pmBtnDeletePointcloud;
    private DevExpress.XtraEditors.SimpleButton _btnRemoveEmptyRoutes;
    private DevExpress.XtraLayout.LayoutControlItem _layBtnRemoveEmptyRoutes;
    private DevExpress.XtraBars.BarButtonItem _pmBtnRenamePanorama;
    private DevExpress.XtraBars.BarButtonItem _pmBtnRenamePointcloud;
    private DevExpress.XtraGrid.Columns.GridColumn _colDiagnosticTitle;
    private DevExpress.XtraGrid.Columns.GridColumn _colDiagnosticDesc;
    private DevExpress.XtraGrid.Columns.GridColumn _colDiagnosticFix;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _btnDiagnosticFix;
    private DevExpress.XtraEditors.ProgressBarControl _pgReload;
    private DevExpress.XtraLayout.LayoutControlItem _layPgReload;
    private DevExpress.XtraEditors.SimpleButton _btnDeepScan;
    private DevExpress.XtraLayout.LayoutControlItem _layBtnDeepScan;
    private DevExpress.XtraLayout.LayoutControlItem _layBtnRefresh;
    private DevExpress.XtraLayout.LayoutControlGroup _layGrpMain;
    private DevExpress.XtraLayout.LayoutControlGroup _layGrpScan;
    private DevExpress.XtraEditors.SimpleButton _btnAbortScan;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraEditors.LabelControl _lblPanoUseRoutes;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPanoUseRoutes;
    private DevExpress.XtraEditors.LabelControl _lblPointUseRoutes;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPointUseRoutes;
    private DevExpress.XtraEditors.LabelControl _lblPanoOrigWidth;
    private DevExpress.XtraEditors.LabelControl _lblPanoTileSize;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPanoTilesSize;
    private DevExpress.XtraLayout.LayoutControlItem _layLblPanoOrigWidth;
}
