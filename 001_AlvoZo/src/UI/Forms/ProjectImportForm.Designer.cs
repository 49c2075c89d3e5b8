using System;
using Shared.UI.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;

namespace AlvoZo.UI.Forms
{
    partial class ProjectImportForm : TemplateDialogForm
    {
        /// <summary>
        /// Necessary method for Designer support - do not modify
        /// Contents with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Forms.ProjectImportForm));
			this._grpSource = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._textSource = new DevExpress.XtraEditors.TextEdit();
			this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
			this._btnImport = new DevExpress.XtraEditors.SimpleButton();
			this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
			this._tabFavorites = new DevExpress.XtraTab.XtraTabPage();
			this._gridFavorites = new DevExpress.XtraGrid.GridControl();
			this._gvFavorites = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this._colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this._mgrBar = new DevExpress.XtraBars.BarManager(this.components);
			this._barFavorites = new DevExpress.XtraBars.Bar();
			this._barBtnFavoritesSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnFavoritesUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barRegions = new DevExpress.XtraBars.Bar();
			this._barBtnRegionsSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRegionsUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barObjects = new DevExpress.XtraBars.Bar();
			this._barBtnObjectsSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnObjectsUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl3 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barMeasurements = new DevExpress.XtraBars.Bar();
			this._barBtnMeasurementsSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnMeasurementsUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl4 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barProfiles = new DevExpress.XtraBars.Bar();
			this._barBtnProfilesSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnProfilesUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl5 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barVolumes = new DevExpress.XtraBars.Bar();
			this._barBtnVolumesSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnVolumensUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl6 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barRasters = new DevExpress.XtraBars.Bar();
			this._barBtnRastersSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRastersUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl7 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barVector = new DevExpress.XtraBars.Bar();
			this._barVectorSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barVectorUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl8 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barPhotos = new DevExpress.XtraBars.Bar();
			this._barBtnPhotosSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnPhotosUnselectAll = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl9 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this._tabObjects = new DevExpress.XtraTab.XtraTabPage();
			this._gridObjects = new DevExpress.XtraGrid.GridControl();
			this._gvObjects = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabRegions = new DevExpress.XtraTab.XtraTabPage();
			this._gridRegions = new DevExpress.XtraGrid.GridControl();
			this._gvRegions = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabPhotos = new DevExpress.XtraTab.XtraTabPage();
			this._gridPhotos = new DevExpress.XtraGrid.GridControl();
			this._gvPhotos = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabVector = new DevExpress.XtraTab.XtraTabPage();
			this._gridVector = new DevExpress.XtraGrid.GridControl();
			this._gvVector = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabProfiles = new DevExpress.XtraTab.XtraTabPage();
			this._gridProfiles = new DevExpress.XtraGrid.GridControl();
			this._gvProfiles = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabMeasurements = new DevExpress.XtraTab.XtraTabPage();
			this._gridMeasurements = new DevExpress.XtraGrid.GridControl();
			this._gvMeasurements = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabVolumes = new DevExpress.XtraTab.XtraTabPage();
			this._gridVolumes = new DevExpress.XtraGrid.GridControl();
			this._gvVolumes = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._tabRaster = new DevExpress.XtraTab.XtraTabPage();
			this._gridRasters = new DevExpress.XtraGrid.GridControl();
			this._gvRasters = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
			this._grpNameConflictBehavior = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._radioConflictKeepExisting = new DevExpress.XtraEditors.CheckEdit();
			this._radioConflictReplaceExisting = new DevExpress.XtraEditors.CheckEdit();
			this._checkConflictCaseSensitive = new DevExpress.XtraEditors.CheckEdit();
			this._radioConflictKeepBoth = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this._grpSource)).BeginInit();
			this._grpSource.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textSource.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
			this._ctrlTabs.SuspendLayout();
			this._tabFavorites.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridFavorites)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvFavorites)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			this._tabObjects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
			this._tabRegions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridRegions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvRegions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			this._tabPhotos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridPhotos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvPhotos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).BeginInit();
			this._tabVector.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridVector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvVector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
			this._tabProfiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridProfiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvProfiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
			this._tabMeasurements.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridMeasurements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvMeasurements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
			this._tabVolumes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridVolumes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvVolumes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
			this._tabRaster.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridRasters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvRasters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpNameConflictBehavior)).BeginInit();
			this._grpNameConflictBehavior.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioConflictKeepExisting.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioConflictReplaceExisting.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkConflictCaseSensitive.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioConflictKeepBoth.Properties)).BeginInit();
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
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _grpSource
			// 
			resources.ApplyResources(this._grpSource, "_grpSource");
			this._grpSource.Controls.Add(this.tableLayoutPanel1);
			this._grpSource.Name = "_grpSource";
			this._hlpProvider.SetShowHelp(this._grpSource, ((bool)(resources.GetObject("_grpSource.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._textSource, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._btnBrowse, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// _textSource
			// 
			resources.ApplyResources(this._textSource, "_textSource");
			this._textSource.Name = "_textSource";
			this._textSource.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textSource.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textSource, ((bool)(resources.GetObject("_textSource.ShowHelp"))));
			// 
			// _btnBrowse
			// 
			resources.ApplyResources(this._btnBrowse, "_btnBrowse");
			this._btnBrowse.Name = "_btnBrowse";
			this._hlpProvider.SetShowHelp(this._btnBrowse, ((bool)(resources.GetObject("_btnBrowse.ShowHelp"))));
			this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
			// 
			// _btnImport
			// 
			resources.ApplyResources(this._btnImport, "_btnImport");
			this._btnImport.Name = "_btnImport";
			this._hlpProvider.SetShowHelp(this._btnImport, ((bool)(resources.GetObject("_btnImport.ShowHelp"))));
			this._btnImport.Click += new System.EventHandler(this.OnImportBtnClick);
			// 
			// _ctrlTabs
			// 
			resources.ApplyResources(this._ctrlTabs, "_ctrlTabs");
			this._ctrlTabs.Name = "_ctrlTabs";
			this._ctrlTabs.SelectedTabPage = this._tabFavorites;
			this._hlpProvider.SetShowHelp(this._ctrlTabs, ((bool)(resources.GetObject("_ctrlTabs.ShowHelp"))));
			this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabFavorites,
            this._tabObjects,
            this._tabRegions,
            this._tabPhotos,
            this._tabVector,
            this._tabProfiles,
            this._tabMeasurements,
            this._tabVolumes,
            this._tabRaster});
			// 
			// _tabFavorites
			// 
			this._tabFavorites.Controls.Add(this._gridFavorites);
			this._tabFavorites.Controls.Add(this.standaloneBarDockControl1);
			this._tabFavorites.Name = "_tabFavorites";
			this._hlpProvider.SetShowHelp(this._tabFavorites, ((bool)(resources.GetObject("_tabFavorites.ShowHelp"))));
			resources.ApplyResources(this._tabFavorites, "_tabFavorites");
			// 
			// _gridFavorites
			// 
			resources.ApplyResources(this._gridFavorites, "_gridFavorites");
			this._gridFavorites.Cursor = System.Windows.Forms.Cursors.Default;
			this._gridFavorites.MainView = this._gvFavorites;
			this._gridFavorites.MenuManager = this._mgrBar;
			this._gridFavorites.Name = "_gridFavorites";
			this._gridFavorites.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this._hlpProvider.SetShowHelp(this._gridFavorites, ((bool)(resources.GetObject("_gridFavorites.ShowHelp"))));
			this._gridFavorites.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvFavorites});
			// 
			// _gvFavorites
			// 
			this._gvFavorites.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colSelected,
            this._colName});
			this._gvFavorites.GridControl = this._gridFavorites;
			this._gvFavorites.Name = "_gvFavorites";
			this._gvFavorites.OptionsCustomization.AllowColumnMoving = false;
			this._gvFavorites.OptionsCustomization.AllowFilter = false;
			this._gvFavorites.OptionsCustomization.AllowGroup = false;
			this._gvFavorites.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvFavorites.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvFavorites.OptionsView.ShowGroupPanel = false;
			// 
			// _colSelected
			// 
			resources.ApplyResources(this._colSelected, "_colSelected");
			this._colSelected.ColumnEdit = this.repositoryItemCheckEdit1;
			this._colSelected.FieldName = "Import";
			this._colSelected.Name = "_colSelected";
			this._colSelected.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colSelected.OptionsColumn.AllowMove = false;
			this._colSelected.OptionsColumn.AllowShowHide = false;
			this._colSelected.OptionsColumn.AllowSize = false;
			this._colSelected.OptionsColumn.FixedWidth = true;
			this._colSelected.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// _colName
			// 
			resources.ApplyResources(this._colName, "_colName");
			this._colName.FieldName = "Caption";
			this._colName.Name = "_colName";
			this._colName.OptionsColumn.AllowEdit = false;
			this._colName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colName.OptionsColumn.AllowMove = false;
			this._colName.OptionsColumn.AllowShowHide = false;
			this._colName.OptionsColumn.ReadOnly = true;
			// 
			// _mgrBar
			// 
			this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barFavorites,
            this._barRegions,
            this._barObjects,
            this._barMeasurements,
            this._barProfiles,
            this._barVolumes,
            this._barRasters,
            this._barVector,
            this._barPhotos});
			this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories4"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories5"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories6"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories7"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories8")))});
			this._mgrBar.DockControls.Add(this.barDockControlTop);
			this._mgrBar.DockControls.Add(this.barDockControlBottom);
			this._mgrBar.DockControls.Add(this.barDockControlLeft);
			this._mgrBar.DockControls.Add(this.barDockControlRight);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl2);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl3);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl4);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl5);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl6);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl7);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl8);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl9);
			this._mgrBar.Form = this;
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnFavoritesSelectAll,
            this._barBtnFavoritesUnselectAll,
            this._barBtnRegionsSelectAll,
            this._barBtnRegionsUnselectAll,
            this._barBtnObjectsSelectAll,
            this._barBtnObjectsUnselectAll,
            this._barBtnMeasurementsSelectAll,
            this._barBtnMeasurementsUnselectAll,
            this._barBtnProfilesSelectAll,
            this._barBtnProfilesUnselectAll,
            this._barBtnVolumesSelectAll,
            this._barBtnVolumensUnselectAll,
            this._barBtnRastersSelectAll,
            this._barBtnRastersUnselectAll,
            this._barVectorSelectAll,
            this._barVectorUnselectAll,
            this._barBtnPhotosSelectAll,
            this._barBtnPhotosUnselectAll});
			this._mgrBar.MaxItemId = 18;
			// 
			// _barFavorites
			// 
			this._barFavorites.BarName = "CustomBar1";
			this._barFavorites.DockCol = 0;
			this._barFavorites.DockRow = 0;
			this._barFavorites.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barFavorites.FloatLocation = new System.Drawing.Point(355, 283);
			this._barFavorites.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFavoritesSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFavoritesUnselectAll)});
			this._barFavorites.OptionsBar.AllowQuickCustomization = false;
			this._barFavorites.OptionsBar.DisableClose = true;
			this._barFavorites.OptionsBar.DisableCustomization = true;
			this._barFavorites.OptionsBar.DrawBorder = false;
			this._barFavorites.OptionsBar.DrawDragBorder = false;
			this._barFavorites.OptionsBar.UseWholeRow = true;
			this._barFavorites.StandaloneBarDockControl = this.standaloneBarDockControl1;
			resources.ApplyResources(this._barFavorites, "_barFavorites");
			// 
			// _barBtnFavoritesSelectAll
			// 
			resources.ApplyResources(this._barBtnFavoritesSelectAll, "_barBtnFavoritesSelectAll");
			this._barBtnFavoritesSelectAll.CategoryGuid = new System.Guid("b976c8cf-c72f-41f9-8b13-cb34e7ba1f09");
			this._barBtnFavoritesSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnFavoritesSelectAll.Id = 0;
			this._barBtnFavoritesSelectAll.Name = "_barBtnFavoritesSelectAll";
			this._barBtnFavoritesSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllFavoritesBtnClick);
			// 
			// _barBtnFavoritesUnselectAll
			// 
			resources.ApplyResources(this._barBtnFavoritesUnselectAll, "_barBtnFavoritesUnselectAll");
			this._barBtnFavoritesUnselectAll.CategoryGuid = new System.Guid("b976c8cf-c72f-41f9-8b13-cb34e7ba1f09");
			this._barBtnFavoritesUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnFavoritesUnselectAll.Id = 1;
			this._barBtnFavoritesUnselectAll.Name = "_barBtnFavoritesUnselectAll";
			this._barBtnFavoritesUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllFavoritesBtnClick);
			// 
			// standaloneBarDockControl1
			// 
			resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
			this.standaloneBarDockControl1.CausesValidation = false;
			this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
			// 
			// _barRegions
			// 
			this._barRegions.BarName = "CustomBar3";
			this._barRegions.DockCol = 0;
			this._barRegions.DockRow = 0;
			this._barRegions.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barRegions.FloatLocation = new System.Drawing.Point(388, 288);
			this._barRegions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRegionsSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRegionsUnselectAll)});
			this._barRegions.OptionsBar.AllowQuickCustomization = false;
			this._barRegions.OptionsBar.DisableClose = true;
			this._barRegions.OptionsBar.DisableCustomization = true;
			this._barRegions.OptionsBar.DrawBorder = false;
			this._barRegions.OptionsBar.DrawDragBorder = false;
			this._barRegions.OptionsBar.UseWholeRow = true;
			this._barRegions.StandaloneBarDockControl = this.standaloneBarDockControl2;
			resources.ApplyResources(this._barRegions, "_barRegions");
			// 
			// _barBtnRegionsSelectAll
			// 
			resources.ApplyResources(this._barBtnRegionsSelectAll, "_barBtnRegionsSelectAll");
			this._barBtnRegionsSelectAll.CategoryGuid = new System.Guid("62262c77-187c-4f48-97f5-2179d7af1ed4");
			this._barBtnRegionsSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnRegionsSelectAll.Id = 2;
			this._barBtnRegionsSelectAll.Name = "_barBtnRegionsSelectAll";
			this._barBtnRegionsSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllRegionsBtnClick);
			// 
			// _barBtnRegionsUnselectAll
			// 
			resources.ApplyResources(this._barBtnRegionsUnselectAll, "_barBtnRegionsUnselectAll");
			this._barBtnRegionsUnselectAll.CategoryGuid = new System.Guid("62262c77-187c-4f48-97f5-2179d7af1ed4");
			this._barBtnRegionsUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnRegionsUnselectAll.Id = 3;
			this._barBtnRegionsUnselectAll.Name = "_barBtnRegionsUnselectAll";
			this._barBtnRegionsUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllRegionsBtnClick);
			// 
			// standaloneBarDockControl2
			// 
			resources.ApplyResources(this.standaloneBarDockControl2, "standaloneBarDockControl2");
			this.standaloneBarDockControl2.CausesValidation = false;
			this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl2, ((bool)(resources.GetObject("standaloneBarDockControl2.ShowHelp"))));
			// 
			// _barObjects
			// 
			this._barObjects.BarName = "CustomBar2";
			this._barObjects.DockCol = 0;
			this._barObjects.DockRow = 0;
			this._barObjects.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barObjects.FloatLocation = new System.Drawing.Point(312, 288);
			this._barObjects.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnObjectsSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnObjectsUnselectAll)});
			this._barObjects.OptionsBar.AllowQuickCustomization = false;
			this._barObjects.OptionsBar.AllowRename = true;
			this._barObjects.OptionsBar.DisableClose = true;
			this._barObjects.OptionsBar.DisableCustomization = true;
			this._barObjects.OptionsBar.DrawBorder = false;
			this._barObjects.OptionsBar.DrawDragBorder = false;
			this._barObjects.OptionsBar.UseWholeRow = true;
			this._barObjects.StandaloneBarDockControl = this.standaloneBarDockControl3;
			resources.ApplyResources(this._barObjects, "_barObjects");
			// 
			// _barBtnObjectsSelectAll
			// 
			resources.ApplyResources(this._barBtnObjectsSelectAll, "_barBtnObjectsSelectAll");
			this._barBtnObjectsSelectAll.CategoryGuid = new System.Guid("c6040118-af62-432c-9df0-42809c4eec20");
			this._barBtnObjectsSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnObjectsSelectAll.Id = 4;
			this._barBtnObjectsSelectAll.Name = "_barBtnObjectsSelectAll";
			this._barBtnObjectsSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllObjectsBtnClick);
			// 
			// _barBtnObjectsUnselectAll
			// 
			resources.ApplyResources(this._barBtnObjectsUnselectAll, "_barBtnObjectsUnselectAll");
			this._barBtnObjectsUnselectAll.CategoryGuid = new System.Guid("c6040118-af62-432c-9df0-42809c4eec20");
			this._barBtnObjectsUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnObjectsUnselectAll.Id = 5;
			this._barBtnObjectsUnselectAll.Name = "_barBtnObjectsUnselectAll";
			this._barBtnObjectsUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllObjectsBtnClick);
			// 
			// standaloneBarDockControl3
			// 
			resources.ApplyResources(this.standaloneBarDockControl3, "standaloneBarDockControl3");
			this.standaloneBarDockControl3.CausesValidation = false;
			this.standaloneBarDockControl3.Name = "standaloneBarDockControl3";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl3, ((bool)(resources.GetObject("standaloneBarDockControl3.ShowHelp"))));
			// 
			// _barMeasurements
			// 
			this._barMeasurements.BarName = "CustomBar4";
			this._barMeasurements.DockCol = 0;
			this._barMeasurements.DockRow = 0;
			this._barMeasurements.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barMeasurements.FloatLocation = new System.Drawing.Point(276, 289);
			this._barMeasurements.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMeasurementsSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMeasurementsUnselectAll)});
			this._barMeasurements.OptionsBar.AllowQuickCustomization = false;
			this._barMeasurements.OptionsBar.DisableClose = true;
			this._barMeasurements.OptionsBar.DisableCustomization = true;
			this._barMeasurements.OptionsBar.DrawBorder = false;
			this._barMeasurements.OptionsBar.DrawDragBorder = false;
			this._barMeasurements.OptionsBar.UseWholeRow = true;
			this._barMeasurements.StandaloneBarDockControl = this.standaloneBarDockControl4;
			resources.ApplyResources(this._barMeasurements, "_barMeasurements");
			// 
			// _barBtnMeasurementsSelectAll
			// 
			resources.ApplyResources(this._barBtnMeasurementsSelectAll, "_barBtnMeasurementsSelectAll");
			this._barBtnMeasurementsSelectAll.CategoryGuid = new System.Guid("2092eba5-d94e-4a63-9062-07ad01de8ab3");
			this._barBtnMeasurementsSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnMeasurementsSelectAll.Id = 6;
			this._barBtnMeasurementsSelectAll.Name = "_barBtnMeasurementsSelectAll";
			this._barBtnMeasurementsSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllMeasurementsBtnClick);
			// 
			// _barBtnMeasurementsUnselectAll
			// 
			resources.ApplyResources(this._barBtnMeasurementsUnselectAll, "_barBtnMeasurementsUnselectAll");
			this._barBtnMeasurementsUnselectAll.CategoryGuid = new System.Guid("2092eba5-d94e-4a63-9062-07ad01de8ab3");
			this._barBtnMeasurementsUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnMeasurementsUnselectAll.Id = 7;
			this._barBtnMeasurementsUnselectAll.Name = "_barBtnMeasurementsUnselectAll";
			this._barBtnMeasurementsUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllMeasurementsBtnClick);
			// 
			// standaloneBarDockControl4
			// 
			resources.ApplyResources(this.standaloneBarDockControl4, "standaloneBarDockControl4");
			this.standaloneBarDockControl4.CausesValidation = false;
			this.standaloneBarDockControl4.Name = "standaloneBarDockControl4";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl4, ((bool)(resources.GetObject("standaloneBarDockControl4.ShowHelp"))));
			// 
			// _barProfiles
			// 
			this._barProfiles.BarName = "CustomBar5";
			this._barProfiles.DockCol = 0;
			this._barProfiles.DockRow = 0;
			this._barProfiles.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barProfiles.FloatLocation = new System.Drawing.Point(288, 286);
			this._barProfiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnProfilesSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnProfilesUnselectAll)});
			this._barProfiles.OptionsBar.AllowQuickCustomization = false;
			this._barProfiles.OptionsBar.DisableClose = true;
			this._barProfiles.OptionsBar.DisableCustomization = true;
			this._barProfiles.OptionsBar.DrawBorder = false;
			this._barProfiles.OptionsBar.DrawDragBorder = false;
			this._barProfiles.OptionsBar.DrawSizeGrip = true;
			this._barProfiles.OptionsBar.UseWholeRow = true;
			this._barProfiles.StandaloneBarDockControl = this.standaloneBarDockControl5;
			resources.ApplyResources(this._barProfiles, "_barProfiles");
			// 
			// _barBtnProfilesSelectAll
			// 
			resources.ApplyResources(this._barBtnProfilesSelectAll, "_barBtnProfilesSelectAll");
			this._barBtnProfilesSelectAll.CategoryGuid = new System.Guid("af62eddf-11c3-4b62-bbd9-8f82f77f3032");
			this._barBtnProfilesSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnProfilesSelectAll.Id = 8;
			this._barBtnProfilesSelectAll.Name = "_barBtnProfilesSelectAll";
			this._barBtnProfilesSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllProfilesBtnClick);
			// 
			// _barBtnProfilesUnselectAll
			// 
			resources.ApplyResources(this._barBtnProfilesUnselectAll, "_barBtnProfilesUnselectAll");
			this._barBtnProfilesUnselectAll.CategoryGuid = new System.Guid("af62eddf-11c3-4b62-bbd9-8f82f77f3032");
			this._barBtnProfilesUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnProfilesUnselectAll.Id = 9;
			this._barBtnProfilesUnselectAll.Name = "_barBtnProfilesUnselectAll";
			this._barBtnProfilesUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllProfilesBtnClick);
			// 
			// standaloneBarDockControl5
			// 
			resources.ApplyResources(this.standaloneBarDockControl5, "standaloneBarDockControl5");
			this.standaloneBarDockControl5.CausesValidation = false;
			this.standaloneBarDockControl5.Name = "standaloneBarDockControl5";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl5, ((bool)(resources.GetObject("standaloneBarDockControl5.ShowHelp"))));
			// 
			// _barVolumes
			// 
			this._barVolumes.BarName = "CustomBar6";
			this._barVolumes.DockCol = 0;
			this._barVolumes.DockRow = 0;
			this._barVolumes.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barVolumes.FloatLocation = new System.Drawing.Point(277, 285);
			this._barVolumes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVolumesSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVolumensUnselectAll)});
			this._barVolumes.OptionsBar.AllowQuickCustomization = false;
			this._barVolumes.OptionsBar.DisableClose = true;
			this._barVolumes.OptionsBar.DisableCustomization = true;
			this._barVolumes.OptionsBar.DrawBorder = false;
			this._barVolumes.OptionsBar.DrawDragBorder = false;
			this._barVolumes.OptionsBar.UseWholeRow = true;
			this._barVolumes.StandaloneBarDockControl = this.standaloneBarDockControl6;
			resources.ApplyResources(this._barVolumes, "_barVolumes");
			// 
			// _barBtnVolumesSelectAll
			// 
			resources.ApplyResources(this._barBtnVolumesSelectAll, "_barBtnVolumesSelectAll");
			this._barBtnVolumesSelectAll.CategoryGuid = new System.Guid("70861ee3-076e-4c54-bbde-fbc54c519f8a");
			this._barBtnVolumesSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnVolumesSelectAll.Id = 10;
			this._barBtnVolumesSelectAll.Name = "_barBtnVolumesSelectAll";
			this._barBtnVolumesSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllVolumesBtnClick);
			// 
			// _barBtnVolumensUnselectAll
			// 
			resources.ApplyResources(this._barBtnVolumensUnselectAll, "_barBtnVolumensUnselectAll");
			this._barBtnVolumensUnselectAll.CategoryGuid = new System.Guid("70861ee3-076e-4c54-bbde-fbc54c519f8a");
			this._barBtnVolumensUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnVolumensUnselectAll.Id = 11;
			this._barBtnVolumensUnselectAll.Name = "_barBtnVolumensUnselectAll";
			this._barBtnVolumensUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllVolumesBtnClick);
			// 
			// standaloneBarDockControl6
			// 
			resources.ApplyResources(this.standaloneBarDockControl6, "standaloneBarDockControl6");
			this.standaloneBarDockControl6.CausesValidation = false;
			this.standaloneBarDockControl6.Name = "standaloneBarDockControl6";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl6, ((bool)(resources.GetObject("standaloneBarDockControl6.ShowHelp"))));
			// 
			// _barRasters
			// 
			this._barRasters.BarName = "CustomBar7";
			this._barRasters.DockCol = 0;
			this._barRasters.DockRow = 0;
			this._barRasters.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barRasters.FloatLocation = new System.Drawing.Point(317, 291);
			this._barRasters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRastersSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRastersUnselectAll)});
			this._barRasters.OptionsBar.AllowQuickCustomization = false;
			this._barRasters.OptionsBar.DisableClose = true;
			this._barRasters.OptionsBar.DisableCustomization = true;
			this._barRasters.OptionsBar.DrawBorder = false;
			this._barRasters.OptionsBar.DrawDragBorder = false;
			this._barRasters.OptionsBar.UseWholeRow = true;
			this._barRasters.StandaloneBarDockControl = this.standaloneBarDockControl7;
			resources.ApplyResources(this._barRasters, "_barRasters");
			// 
			// _barBtnRastersSelectAll
			// 
			resources.ApplyResources(this._barBtnRastersSelectAll, "_barBtnRastersSelectAll");
			this._barBtnRastersSelectAll.CategoryGuid = new System.Guid("5e1440e2-4268-4aa1-96ac-ec7aba15833d");
			this._barBtnRastersSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnRastersSelectAll.Id = 12;
			this._barBtnRastersSelectAll.Name = "_barBtnRastersSelectAll";
			this._barBtnRastersSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllRastersBtnClick);
			// 
			// _barBtnRastersUnselectAll
			// 
			resources.ApplyResources(this._barBtnRastersUnselectAll, "_barBtnRastersUnselectAll");
			this._barBtnRastersUnselectAll.CategoryGuid = new System.Guid("5e1440e2-4268-4aa1-96ac-ec7aba15833d");
			this._barBtnRastersUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnRastersUnselectAll.Id = 13;
			this._barBtnRastersUnselectAll.Name = "_barBtnRastersUnselectAll";
			this._barBtnRastersUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllRastersBtnClick);
			// 
			// standaloneBarDockControl7
			// 
			resources.ApplyResources(this.standaloneBarDockControl7, "standaloneBarDockControl7");
			this.standaloneBarDockControl7.CausesValidation = false;
			this.standaloneBarDockControl7.Name = "standaloneBarDockControl7";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl7, ((bool)(resources.GetObject("standaloneBarDockControl7.ShowHelp"))));
			// 
			// _barVector
			// 
			this._barVector.BarName = "CustomBar14";
			this._barVector.DockCol = 0;
			this._barVector.DockRow = 0;
			this._barVector.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barVector.FloatLocation = new System.Drawing.Point(279, 289);
			this._barVector.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barVectorSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barVectorUnselectAll)});
			this._barVector.OptionsBar.AllowQuickCustomization = false;
			this._barVector.OptionsBar.DisableClose = true;
			this._barVector.OptionsBar.DisableCustomization = true;
			this._barVector.OptionsBar.DrawBorder = false;
			this._barVector.OptionsBar.DrawDragBorder = false;
			this._barVector.OptionsBar.UseWholeRow = true;
			this._barVector.StandaloneBarDockControl = this.standaloneBarDockControl8;
			resources.ApplyResources(this._barVector, "_barVector");
			// 
			// _barVectorSelectAll
			// 
			resources.ApplyResources(this._barVectorSelectAll, "_barVectorSelectAll");
			this._barVectorSelectAll.CategoryGuid = new System.Guid("737895a1-9ce9-45c9-8dde-7b7979ad1c1d");
			this._barVectorSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barVectorSelectAll.Id = 14;
			this._barVectorSelectAll.Name = "_barVectorSelectAll";
			this._barVectorSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllVectorsBtnClick);
			// 
			// _barVectorUnselectAll
			// 
			resources.ApplyResources(this._barVectorUnselectAll, "_barVectorUnselectAll");
			this._barVectorUnselectAll.CategoryGuid = new System.Guid("737895a1-9ce9-45c9-8dde-7b7979ad1c1d");
			this._barVectorUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barVectorUnselectAll.Id = 15;
			this._barVectorUnselectAll.Name = "_barVectorUnselectAll";
			this._barVectorUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllVectorsBtnClick);
			// 
			// standaloneBarDockControl8
			// 
			resources.ApplyResources(this.standaloneBarDockControl8, "standaloneBarDockControl8");
			this.standaloneBarDockControl8.CausesValidation = false;
			this.standaloneBarDockControl8.Name = "standaloneBarDockControl8";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl8, ((bool)(resources.GetObject("standaloneBarDockControl8.ShowHelp"))));
			// 
			// _barPhotos
			// 
			this._barPhotos.BarName = "CustomBar15";
			this._barPhotos.DockCol = 0;
			this._barPhotos.DockRow = 0;
			this._barPhotos.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barPhotos.FloatLocation = new System.Drawing.Point(302, 281);
			this._barPhotos.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPhotosSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPhotosUnselectAll)});
			this._barPhotos.OptionsBar.AllowQuickCustomization = false;
			this._barPhotos.OptionsBar.DisableClose = true;
			this._barPhotos.OptionsBar.DisableCustomization = true;
			this._barPhotos.OptionsBar.DrawBorder = false;
			this._barPhotos.OptionsBar.DrawDragBorder = false;
			this._barPhotos.OptionsBar.UseWholeRow = true;
			this._barPhotos.StandaloneBarDockControl = this.standaloneBarDockControl9;
			resources.ApplyResources(this._barPhotos, "_barPhotos");
			// 
			// _barBtnPhotosSelectAll
			// 
			resources.ApplyResources(this._barBtnPhotosSelectAll, "_barBtnPhotosSelectAll");
			this._barBtnPhotosSelectAll.CategoryGuid = new System.Guid("a553b21c-77e8-42ae-ac1d-9bc3a59a2369");
			this._barBtnPhotosSelectAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
			this._barBtnPhotosSelectAll.Id = 16;
			this._barBtnPhotosSelectAll.Name = "_barBtnPhotosSelectAll";
			this._barBtnPhotosSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllPhotosBtnClick);
			// 
			// _barBtnPhotosUnselectAll
			// 
			resources.ApplyResources(this._barBtnPhotosUnselectAll, "_barBtnPhotosUnselectAll");
			this._barBtnPhotosUnselectAll.CategoryGuid = new System.Guid("a553b21c-77e8-42ae-ac1d-9bc3a59a2369");
			this._barBtnPhotosUnselectAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
			this._barBtnPhotosUnselectAll.Id = 17;
			this._barBtnPhotosUnselectAll.Name = "_barBtnPhotosUnselectAll";
			this._barBtnPhotosUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUnselectAllPhotosBtnClick);
			// 
			// standaloneBarDockControl9
			// 
			resources.ApplyResources(this.standaloneBarDockControl9, "standaloneBarDockControl9");
			this.standaloneBarDockControl9.CausesValidation = false;
			this.standaloneBarDockControl9.Name = "standaloneBarDockControl9";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl9, ((bool)(resources.GetObject("standaloneBarDockControl9.ShowHelp"))));
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this._hlpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this._hlpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this._hlpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this._hlpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// _tabObjects
			// 
			this._tabObjects.Controls.Add(this.standaloneBarDockControl3);
			this._tabObjects.Controls.Add(this._gridObjects);
			this._tabObjects.Name = "_tabObjects";
			this._hlpProvider.SetShowHelp(this._tabObjects, ((bool)(resources.GetObject("_tabObjects.ShowHelp"))));
			resources.ApplyResources(this._tabObjects, "_tabObjects");
			// 
			// _gridObjects
			// 
			resources.ApplyResources(this._gridObjects, "_gridObjects");
			this._gridObjects.Cursor = System.Windows.Forms.Cursors.Default;
			this._gridObjects.MainView = this._gvObjects;
			this._gridObjects.MenuManager = this._mgrBar;
			this._gridObjects.Name = "_gridObjects";
			this._gridObjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3});
			this._hlpProvider.SetShowHelp(this._gridObjects, ((bool)(resources.GetObject("_gridObjects.ShowHelp"))));
			this._gridObjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvObjects});
			// 
			// _gvObjects
			// 
			this._gvObjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn5,
            this.gridColumn4});
			this._gvObjects.GridControl = this._gridObjects;
			this._gvObjects.GroupCount = 1;
			this._gvObjects.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("_gvObjects.GroupSummary"))), resources.GetString("_gvObjects.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("_gvObjects.GroupSummary2"))), resources.GetString("_gvObjects.GroupSummary3"))});
			this._gvObjects.Name = "_gvObjects";
			this._gvObjects.OptionsCustomization.AllowColumnMoving = false;
			this._gvObjects.OptionsCustomization.AllowFilter = false;
			this._gvObjects.OptionsCustomization.AllowGroup = false;
			this._gvObjects.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvObjects.OptionsView.ShowGroupPanel = false;
			this._gvObjects.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn5, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// gridColumn3
			// 
			resources.ApplyResources(this.gridColumn3, "gridColumn3");
			this.gridColumn3.ColumnEdit = this.repositoryItemCheckEdit3;
			this.gridColumn3.FieldName = "Import";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn3.OptionsColumn.AllowMove = false;
			this.gridColumn3.OptionsColumn.AllowShowHide = false;
			this.gridColumn3.OptionsColumn.AllowSize = false;
			this.gridColumn3.OptionsColumn.FixedWidth = true;
			this.gridColumn3.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit3
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			// 
			// gridColumn5
			// 
			resources.ApplyResources(this.gridColumn5, "gridColumn5");
			this.gridColumn5.FieldName = "Category";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.OptionsColumn.AllowEdit = false;
			this.gridColumn5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn5.OptionsColumn.AllowMove = false;
			this.gridColumn5.OptionsColumn.AllowShowHide = false;
			this.gridColumn5.OptionsColumn.ReadOnly = true;
			this.gridColumn5.OptionsFilter.AllowFilter = false;
			// 
			// gridColumn4
			// 
			resources.ApplyResources(this.gridColumn4, "gridColumn4");
			this.gridColumn4.FieldName = "Caption";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.AllowEdit = false;
			this.gridColumn4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn4.OptionsColumn.AllowMove = false;
			this.gridColumn4.OptionsColumn.AllowShowHide = false;
			this.gridColumn4.OptionsColumn.ReadOnly = true;
			// 
			// _tabRegions
			// 
			this._tabRegions.Controls.Add(this._gridRegions);
			this._tabRegions.Controls.Add(this.standaloneBarDockControl2);
			this._tabRegions.Name = "_tabRegions";
			this._hlpProvider.SetShowHelp(this._tabRegions, ((bool)(resources.GetObject("_tabRegions.ShowHelp"))));
			resources.ApplyResources(this._tabRegions, "_tabRegions");
			// 
			// _gridRegions
			// 
			resources.ApplyResources(this._gridRegions, "_gridRegions");
			this._gridRegions.Cursor = System.Windows.Forms.Cursors.Default;
			this._gridRegions.MainView = this._gvRegions;
			this._gridRegions.MenuManager = this._mgrBar;
			this._gridRegions.Name = "_gridRegions";
			this._gridRegions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
			this._hlpProvider.SetShowHelp(this._gridRegions, ((bool)(resources.GetObject("_gridRegions.ShowHelp"))));
			this._gridRegions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvRegions});
			// 
			// _gvRegions
			// 
			this._gvRegions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
			this._gvRegions.GridControl = this._gridRegions;
			this._gvRegions.Name = "_gvRegions";
			this._gvRegions.OptionsCustomization.AllowColumnMoving = false;
			this._gvRegions.OptionsCustomization.AllowFilter = false;
			this._gvRegions.OptionsCustomization.AllowGroup = false;
			this._gvRegions.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvRegions.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvRegions.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn1
			// 
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit2;
			this.gridColumn1.FieldName = "Import";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn1.OptionsColumn.AllowMove = false;
			this.gridColumn1.OptionsColumn.AllowShowHide = false;
			this.gridColumn1.OptionsColumn.AllowSize = false;
			this.gridColumn1.OptionsColumn.FixedWidth = true;
			this.gridColumn1.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit2
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// gridColumn2
			// 
			resources.ApplyResources(this.gridColumn2, "gridColumn2");
			this.gridColumn2.FieldName = "Caption";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.AllowEdit = false;
			this.gridColumn2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn2.OptionsColumn.AllowMove = false;
			this.gridColumn2.OptionsColumn.AllowShowHide = false;
			this.gridColumn2.OptionsColumn.ReadOnly = true;
			// 
			// _tabPhotos
			// 
			this._tabPhotos.Controls.Add(this._gridPhotos);
			this._tabPhotos.Controls.Add(this.standaloneBarDockControl9);
			this._tabPhotos.Name = "_tabPhotos";
			this._hlpProvider.SetShowHelp(this._tabPhotos, ((bool)(resources.GetObject("_tabPhotos.ShowHelp"))));
			resources.ApplyResources(this._tabPhotos, "_tabPhotos");
			// 
			// _gridPhotos
			// 
			this._gridPhotos.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this._gridPhotos, "_gridPhotos");
			this._gridPhotos.MainView = this._gvPhotos;
			this._gridPhotos.MenuManager = this._mgrBar;
			this._gridPhotos.Name = "_gridPhotos";
			this._gridPhotos.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit9});
			this._hlpProvider.SetShowHelp(this._gridPhotos, ((bool)(resources.GetObject("_gridPhotos.ShowHelp"))));
			this._gridPhotos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvPhotos});
			// 
			// _gvPhotos
			// 
			this._gvPhotos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn18,
            this.gridColumn19});
			this._gvPhotos.GridControl = this._gridPhotos;
			this._gvPhotos.Name = "_gvPhotos";
			this._gvPhotos.OptionsCustomization.AllowColumnMoving = false;
			this._gvPhotos.OptionsCustomization.AllowFilter = false;
			this._gvPhotos.OptionsCustomization.AllowGroup = false;
			this._gvPhotos.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvPhotos.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvPhotos.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn18
			// 
			resources.ApplyResources(this.gridColumn18, "gridColumn18");
			this.gridColumn18.ColumnEdit = this.repositoryItemCheckEdit9;
			this.gridColumn18.FieldName = "Import";
			this.gridColumn18.Name = "gridColumn18";
			this.gridColumn18.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn18.OptionsColumn.AllowMove = false;
			this.gridColumn18.OptionsColumn.AllowShowHide = false;
			this.gridColumn18.OptionsColumn.AllowSize = false;
			this.gridColumn18.OptionsColumn.FixedWidth = true;
			this.gridColumn18.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit9
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit9, "repositoryItemCheckEdit9");
			this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
			// 
			// gridColumn19
			// 
			resources.ApplyResources(this.gridColumn19, "gridColumn19");
			this.gridColumn19.FieldName = "Caption";
			this.gridColumn19.Name = "gridColumn19";
			this.gridColumn19.OptionsColumn.AllowEdit = false;
			this.gridColumn19.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn19.OptionsColumn.AllowMove = false;
			this.gridColumn19.OptionsColumn.AllowShowHide = false;
			this.gridColumn19.OptionsColumn.ReadOnly = true;
			// 
			// _tabVector
			// 
			this._tabVector.Controls.Add(this._gridVector);
			this._tabVector.Controls.Add(this.standaloneBarDockControl8);
			this._tabVector.Name = "_tabVector";
			this._hlpProvider.SetShowHelp(this._tabVector, ((bool)(resources.GetObject("_tabVector.ShowHelp"))));
			resources.ApplyResources(this._tabVector, "_tabVector");
			// 
			// _gridVector
			// 
			resources.ApplyResources(this._gridVector, "_gridVector");
			this._gridVector.Cursor = System.Windows.Forms.Cursors.Default;
			this._gridVector.MainView = this._gvVector;
			this._gridVector.MenuManager = this._mgrBar;
			this._gridVector.Name = "_gridVector";
			this._gridVector.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit8});
			this._hlpProvider.SetShowHelp(this._gridVector, ((bool)(resources.GetObject("_gridVector.ShowHelp"))));
			this._gridVector.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvVector});
			// 
			// _gvVector
			// 
			this._gvVector.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17});
			this._gvVector.GridControl = this._gridVector;
			this._gvVector.GroupCount = 1;
			this._gvVector.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("_gvVector.GroupSummary"))), resources.GetString("_gvVector.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("_gvVector.GroupSummary2"))), resources.GetString("_gvVector.GroupSummary3"))});
			this._gvVector.Name = "_gvVector";
			this._gvVector.OptionsCustomization.AllowColumnMoving = false;
			this._gvVector.OptionsCustomization.AllowFilter = false;
			this._gvVector.OptionsCustomization.AllowGroup = false;
			this._gvVector.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvVector.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvVector.OptionsView.ShowGroupPanel = false;
			this._gvVector.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn16, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// gridColumn15
			// 
			resources.ApplyResources(this.gridColumn15, "gridColumn15");
			this.gridColumn15.ColumnEdit = this.repositoryItemCheckEdit8;
			this.gridColumn15.FieldName = "Import";
			this.gridColumn15.Name = "gridColumn15";
			this.gridColumn15.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn15.OptionsColumn.AllowMove = false;
			this.gridColumn15.OptionsColumn.AllowShowHide = false;
			this.gridColumn15.OptionsColumn.AllowSize = false;
			this.gridColumn15.OptionsColumn.FixedWidth = true;
			this.gridColumn15.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit8
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
			this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
			// 
			// gridColumn16
			// 
			resources.ApplyResources(this.gridColumn16, "gridColumn16");
			this.gridColumn16.FieldName = "Category";
			this.gridColumn16.Name = "gridColumn16";
			this.gridColumn16.OptionsColumn.AllowEdit = false;
			this.gridColumn16.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn16.OptionsColumn.AllowMove = false;
			this.gridColumn16.OptionsColumn.AllowShowHide = false;
			this.gridColumn16.OptionsColumn.ReadOnly = true;
			this.gridColumn16.OptionsFilter.AllowFilter = false;
			// 
			// gridColumn17
			// 
			resources.ApplyResources(this.gridColumn17, "gridColumn17");
			this.gridColumn17.FieldName = "Caption";
			this.gridColumn17.Name = "gridColumn17";
			this.gridColumn17.OptionsColumn.AllowEdit = false;
			this.gridColumn17.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn17.OptionsColumn.AllowMove = false;
			this.gridColumn17.OptionsColumn.AllowShowHide = false;
			this.gridColumn17.OptionsColumn.ReadOnly = true;
			// 
			// _tabProfiles
			// 
			this._tabProfiles.Controls.Add(this.standaloneBarDockControl5);
			this._tabProfiles.Controls.Add(this._gridProfiles);
			this._tabProfiles.Name = "_tabProfiles";
			this._hlpProvider.SetShowHelp(this._tabProfiles, ((bool)(resources.GetObject("_tabProfiles.ShowHelp"))));
			resources.ApplyResources(this._tabProfiles, "_tabProfiles");
			// 
			// _gridProfiles
			// 
			resources.ApplyResources(this._gridProfiles, "_gridProfiles");
			this._gridProfiles.Cursor = System.Windows.Forms.Cursors.Default;
			this._gridProfiles.MainView = this._gvProfiles;
			this._gridProfiles.MenuManager = this._mgrBar;
			this._gridProfiles.Name = "_gridProfiles";
			this._gridProfiles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
			this._hlpProvider.SetShowHelp(this._gridProfiles, ((bool)(resources.GetObject("_gridProfiles.ShowHelp"))));
			this._gridProfiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvProfiles});
			// 
			// _gvProfiles
			// 
			this._gvProfiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10});
			this._gvProfiles.GridControl = this._gridProfiles;
			this._gvProfiles.Name = "_gvProfiles";
			this._gvProfiles.OptionsCustomization.AllowColumnMoving = false;
			this._gvProfiles.OptionsCustomization.AllowFilter = false;
			this._gvProfiles.OptionsCustomization.AllowGroup = false;
			this._gvProfiles.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvProfiles.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvProfiles.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn9
			// 
			resources.ApplyResources(this.gridColumn9, "gridColumn9");
			this.gridColumn9.ColumnEdit = this.repositoryItemCheckEdit5;
			this.gridColumn9.FieldName = "Import";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn9.OptionsColumn.AllowMove = false;
			this.gridColumn9.OptionsColumn.AllowShowHide = false;
			this.gridColumn9.OptionsColumn.AllowSize = false;
			this.gridColumn9.OptionsColumn.FixedWidth = true;
			this.gridColumn9.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit5
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
			this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
			// 
			// gridColumn10
			// 
			resources.ApplyResources(this.gridColumn10, "gridColumn10");
			this.gridColumn10.FieldName = "Caption";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.OptionsColumn.AllowEdit = false;
			this.gridColumn10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn10.OptionsColumn.AllowMove = false;
			this.gridColumn10.OptionsColumn.AllowShowHide = false;
			this.gridColumn10.OptionsColumn.ReadOnly = true;
			// 
			// _tabMeasurements
			// 
			this._tabMeasurements.Controls.Add(this.standaloneBarDockControl4);
			this._tabMeasurements.Controls.Add(this._gridMeasurements);
			this._tabMeasurements.Name = "_tabMeasurements";
			this._hlpProvider.SetShowHelp(this._tabMeasurements, ((bool)(resources.GetObject("_tabMeasurements.ShowHelp"))));
			resources.ApplyResources(this._tabMeasurements, "_tabMeasurements");
			// 
			// _gridMeasurements
			// 
			this._gridMeasurements.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this._gridMeasurements, "_gridMeasurements");
			this._gridMeasurements.MainView = this._gvMeasurements;
			this._gridMeasurements.MenuManager = this._mgrBar;
			this._gridMeasurements.Name = "_gridMeasurements";
			this._gridMeasurements.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit4});
			this._hlpProvider.SetShowHelp(this._gridMeasurements, ((bool)(resources.GetObject("_gridMeasurements.ShowHelp"))));
			this._gridMeasurements.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvMeasurements});
			// 
			// _gvMeasurements
			// 
			this._gvMeasurements.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
			this._gvMeasurements.GridControl = this._gridMeasurements;
			this._gvMeasurements.GroupCount = 1;
			this._gvMeasurements.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("_gvMeasurements.GroupSummary"))), resources.GetString("_gvMeasurements.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("_gvMeasurements.GroupSummary2"))), resources.GetString("_gvMeasurements.GroupSummary3"))});
			this._gvMeasurements.Name = "_gvMeasurements";
			this._gvMeasurements.OptionsCustomization.AllowColumnMoving = false;
			this._gvMeasurements.OptionsCustomization.AllowFilter = false;
			this._gvMeasurements.OptionsCustomization.AllowGroup = false;
			this._gvMeasurements.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvMeasurements.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvMeasurements.OptionsView.ShowGroupPanel = false;
			this._gvMeasurements.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn7, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// gridColumn6
			// 
			resources.ApplyResources(this.gridColumn6, "gridColumn6");
			this.gridColumn6.ColumnEdit = this.repositoryItemCheckEdit4;
			this.gridColumn6.FieldName = "Import";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn6.OptionsColumn.AllowMove = false;
			this.gridColumn6.OptionsColumn.AllowShowHide = false;
			this.gridColumn6.OptionsColumn.AllowSize = false;
			this.gridColumn6.OptionsColumn.FixedWidth = true;
			this.gridColumn6.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit4
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
			this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
			// 
			// gridColumn7
			// 
			resources.ApplyResources(this.gridColumn7, "gridColumn7");
			this.gridColumn7.FieldName = "Category";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.OptionsColumn.AllowEdit = false;
			this.gridColumn7.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn7.OptionsColumn.AllowMove = false;
			this.gridColumn7.OptionsColumn.AllowShowHide = false;
			this.gridColumn7.OptionsColumn.ReadOnly = true;
			this.gridColumn7.OptionsFilter.AllowFilter = false;
			// 
			// gridColumn8
			// 
			resources.ApplyResources(this.gridColumn8, "gridColumn8");
			this.gridColumn8.FieldName = "Caption";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.OptionsColumn.AllowEdit = false;
			this.gridColumn8.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn8.OptionsColumn.AllowMove = false;
			this.gridColumn8.OptionsColumn.AllowShowHide = false;
			this.gridColumn8.OptionsColumn.ReadOnly = true;
			// 
			// _tabVolumes
			// 
			this._tabVolumes.Controls.Add(this._gridVolumes);
			this._tabVolumes.Controls.Add(this.standaloneBarDockControl6);
			this._tabVolumes.Name = "_tabVolumes";
			this._hlpProvider.SetShowHelp(this._tabVolumes, ((bool)(resources.GetObject("_tabVolumes.ShowHelp"))));
			resources.ApplyResources(this._tabVolumes, "_tabVolumes");
			// 
			// _gridVolumes
			// 
			resources.ApplyResources(this._gridVolumes, "_gridVolumes");
			this._gridVolumes.Cursor = System.Windows.Forms.Cursors.Default;
			this._gridVolumes.MainView = this._gvVolumes;
			this._gridVolumes.MenuManager = this._mgrBar;
			this._gridVolumes.Name = "_gridVolumes";
			this._gridVolumes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit6});
			this._hlpProvider.SetShowHelp(this._gridVolumes, ((bool)(resources.GetObject("_gridVolumes.ShowHelp"))));
			this._gridVolumes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvVolumes});
			// 
			// _gvVolumes
			// 
			this._gvVolumes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn11,
            this.gridColumn12});
			this._gvVolumes.GridControl = this._gridVolumes;
			this._gvVolumes.Name = "_gvVolumes";
			this._gvVolumes.OptionsCustomization.AllowColumnMoving = false;
			this._gvVolumes.OptionsCustomization.AllowFilter = false;
			this._gvVolumes.OptionsCustomization.AllowGroup = false;
			this._gvVolumes.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvVolumes.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvVolumes.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn11
			// 
			resources.ApplyResources(this.gridColumn11, "gridColumn11");
			this.gridColumn11.ColumnEdit = this.repositoryItemCheckEdit6;
			this.gridColumn11.FieldName = "Import";
			this.gridColumn11.Name = "gridColumn11";
			this.gridColumn11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn11.OptionsColumn.AllowMove = false;
			this.gridColumn11.OptionsColumn.AllowShowHide = false;
			this.gridColumn11.OptionsColumn.AllowSize = false;
			this.gridColumn11.OptionsColumn.FixedWidth = true;
			this.gridColumn11.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit6
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
			this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
			// 
			// gridColumn12
			// 
			resources.ApplyResources(this.gridColumn12, "gridColumn12");
			this.gridColumn12.FieldName = "Caption";
			this.gridColumn12.Name = "gridColumn12";
			this.gridColumn12.OptionsColumn.AllowEdit = false;
			this.gridColumn12.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn12.OptionsColumn.AllowMove = false;
			this.gridColumn12.OptionsColumn.AllowShowHide = false;
			this.gridColumn12.OptionsColumn.ReadOnly = true;
			// 
			// _tabRaster
			// 
			this._tabRaster.Controls.Add(this._gridRasters);
			this._tabRaster.Controls.Add(this.standaloneBarDockControl7);
			this._tabRaster.Name = "_tabRaster";
			this._hlpProvider.SetShowHelp(this._tabRaster, ((bool)(resources.GetObject("_tabRaster.ShowHelp"))));
			resources.ApplyResources(this._tabRaster, "_tabRaster");
			// 
			// _gridRasters
			// 
			this._gridRasters.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this._gridRasters, "_gridRasters");
			this._gridRasters.MainView = this._gvRasters;
			this._gridRasters.MenuManager = this._mgrBar;
			this._gridRasters.Name = "_gridRasters";
			this._gridRasters.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7});
			this._hlpProvider.SetShowHelp(this._gridRasters, ((bool)(resources.GetObject("_gridRasters.ShowHelp"))));
			this._gridRasters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvRasters});
			// 
			// _gvRasters
			// 
			this._gvRasters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13,
            this.gridColumn14});
			this._gvRasters.GridControl = this._gridRasters;
			this._gvRasters.Name = "_gvRasters";
			this._gvRasters.OptionsCustomization.AllowColumnMoving = false;
			this._gvRasters.OptionsCustomization.AllowFilter = false;
			this._gvRasters.OptionsCustomization.AllowGroup = false;
			this._gvRasters.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvRasters.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvRasters.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn13
			// 
			resources.ApplyResources(this.gridColumn13, "gridColumn13");
			this.gridColumn13.ColumnEdit = this.repositoryItemCheckEdit7;
			this.gridColumn13.FieldName = "Import";
			this.gridColumn13.Name = "gridColumn13";
			this.gridColumn13.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn13.OptionsColumn.AllowMove = false;
			this.gridColumn13.OptionsColumn.AllowShowHide = false;
			this.gridColumn13.OptionsColumn.AllowSize = false;
			this.gridColumn13.OptionsColumn.FixedWidth = true;
			this.gridColumn13.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit7
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
			this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
			// 
			// gridColumn14
			// 
			resources.ApplyResources(this.gridColumn14, "gridColumn14");
			this.gridColumn14.FieldName = "Caption";
			this.gridColumn14.Name = "gridColumn14";
			this.gridColumn14.OptionsColumn.AllowEdit = false;
			this.gridColumn14.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn14.OptionsColumn.AllowMove = false;
			this.gridColumn14.OptionsColumn.AllowShowHide = false;
			this.gridColumn14.OptionsColumn.ReadOnly = true;
			// 
			// _grpNameConflictBehavior
			// 
			resources.ApplyResources(this._grpNameConflictBehavior, "_grpNameConflictBehavior");
			this._grpNameConflictBehavior.Controls.Add(this.tableLayoutPanel2);
			this._grpNameConflictBehavior.Name = "_grpNameConflictBehavior";
			this._hlpProvider.SetShowHelp(this._grpNameConflictBehavior, ((bool)(resources.GetObject("_grpNameConflictBehavior.ShowHelp"))));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._radioConflictKeepExisting, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._radioConflictReplaceExisting, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this._checkConflictCaseSensitive, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this._radioConflictKeepBoth, 2, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
			// 
			// _radioConflictKeepExisting
			// 
			resources.ApplyResources(this._radioConflictKeepExisting, "_radioConflictKeepExisting");
			this._radioConflictKeepExisting.MenuManager = this._mgrBar;
			this._radioConflictKeepExisting.Name = "_radioConflictKeepExisting";
			this._radioConflictKeepExisting.Properties.AutoWidth = true;
			this._radioConflictKeepExisting.Properties.Caption = resources.GetString("_radioConflictKeepExisting.Properties.Caption");
			this._radioConflictKeepExisting.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioConflictKeepExisting.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._radioConflictKeepExisting.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioConflictKeepExisting, ((bool)(resources.GetObject("_radioConflictKeepExisting.ShowHelp"))));
			this._radioConflictKeepExisting.TabStop = false;
			// 
			// _radioConflictReplaceExisting
			// 
			resources.ApplyResources(this._radioConflictReplaceExisting, "_radioConflictReplaceExisting");
			this._radioConflictReplaceExisting.MenuManager = this._mgrBar;
			this._radioConflictReplaceExisting.Name = "_radioConflictReplaceExisting";
			this._radioConflictReplaceExisting.Properties.AutoWidth = true;
			this._radioConflictReplaceExisting.Properties.Caption = resources.GetString("_radioConflictReplaceExisting.Properties.Caption");
			this._radioConflictReplaceExisting.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioConflictReplaceExisting.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._radioConflictReplaceExisting.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioConflictReplaceExisting, ((bool)(resources.GetObject("_radioConflictReplaceExisting.ShowHelp"))));
			this._radioConflictReplaceExisting.TabStop = false;
			// 
			// _checkConflictCaseSensitive
			// 
			resources.ApplyResources(this._checkConflictCaseSensitive, "_checkConflictCaseSensitive");
			this._checkConflictCaseSensitive.MenuManager = this._mgrBar;
			this._checkConflictCaseSensitive.Name = "_checkConflictCaseSensitive";
			this._checkConflictCaseSensitive.Properties.AutoWidth = true;
			this._checkConflictCaseSensitive.Properties.Caption = resources.GetString("_checkConflictCaseSensitive.Properties.Caption");
			this._checkConflictCaseSensitive.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkConflictCaseSensitive, ((bool)(resources.GetObject("_checkConflictCaseSensitive.ShowHelp"))));
			// 
			// _radioConflictKeepBoth
			// 
			resources.ApplyResources(this._radioConflictKeepBoth, "_radioConflictKeepBoth");
			this._radioConflictKeepBoth.MenuManager = this._mgrBar;
			this._radioConflictKeepBoth.Name = "_radioConflictKeepBoth";
			this._radioConflictKeepBoth.Properties.AutoWidth = true;
			this._radioConflictKeepBoth.Properties.Caption = resources.GetString("_radioConflictKeepBoth.Properties.Caption");
			this._radioConflictKeepBoth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioConflictKeepBoth.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._radioConflictKeepBoth.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioConflictKeepBoth, ((bool)(resources.GetObject("_radioConflictKeepBoth.ShowHelp"))));
			this._radioConflictKeepBoth.TabStop = false;
			// 
			// ProjectImportForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._grpNameConflictBehavior);
			this.Controls.Add(this._ctrlTabs);
			this.Controls.Add(this._btnImport);
			this.Controls.Add(this._grpSource);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "ProjectImportForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this._grpSource, 0);
			this.Controls.SetChildIndex(this._btnImport, 0);
			this.Controls.SetChildIndex(this._ctrlTabs, 0);
			this.Controls.SetChildIndex(this._grpNameConflictBehavior, 0);
			((System.ComponentModel.ISupportInitialize)(this._grpSource)).EndInit();
			this._grpSource.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._textSource.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
			this._ctrlTabs.ResumeLayout(false);
			this._tabFavorites.ResumeLayout(false);
			this._tabFavorites.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridFavorites)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvFavorites)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			this._tabObjects.ResumeLayout(false);
			this._tabObjects.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
			this._tabRegions.ResumeLayout(false);
			this._tabRegions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridRegions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvRegions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			this._tabPhotos.ResumeLayout(false);
			this._tabPhotos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridPhotos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvPhotos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
			this._tabVector.ResumeLayout(false);
			this._tabVector.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridVector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvVector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
			this._tabProfiles.ResumeLayout(false);
			this._tabProfiles.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridProfiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvProfiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
			this._tabMeasurements.ResumeLayout(false);
			this._tabMeasurements.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridMeasurements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvMeasurements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
			this._tabVolumes.ResumeLayout(false);
			this._tabVolumes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridVolumes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvVolumes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
			this._tabRaster.ResumeLayout(false);
			this._tabRaster.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridRasters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvRasters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpNameConflictBehavior)).EndInit();
			this._grpNameConflictBehavior.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._radioConflictKeepExisting.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioConflictReplaceExisting.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkConflictCaseSensitive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioConflictKeepBoth.Properties)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
