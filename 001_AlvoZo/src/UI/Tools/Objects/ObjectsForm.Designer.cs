namespace AlvoZo.UI.Tools.Objects
{
	public partial class ObjectsForm : TemplateToolControl
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectsForm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            _grpSelectedObject = new DevExpress.XtraEditors.GroupControl();
            _checkPlacementMode = new DevExpress.XtraEditors.CheckButton();
            _ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
            _tabPosition = new DevExpress.XtraTab.XtraTabPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new DevExpress.XtraEditors.LabelControl();
            label2 = new DevExpress.XtraEditors.LabelControl();
            label6 = new DevExpress.XtraEditors.LabelControl();
            _udHeightPos = new DevExpress.XtraEditors.SpinEdit();
            label5 = new DevExpress.XtraEditors.LabelControl();
            label3 = new DevExpress.XtraEditors.LabelControl();
            label4 = new DevExpress.XtraEditors.LabelControl();
            _udNorthing = new DevExpress.XtraEditors.SpinEdit();
            _udEasting = new DevExpress.XtraEditors.SpinEdit();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            _btnStreetLevel = new DevExpress.XtraEditors.SimpleButton();
            _btnTerrainLevel = new DevExpress.XtraEditors.SimpleButton();
            _tabRotation = new DevExpress.XtraTab.XtraTabPage();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            label16 = new DevExpress.XtraEditors.LabelControl();
            label9 = new DevExpress.XtraEditors.LabelControl();
            _udRoll = new DevExpress.XtraEditors.SpinEdit();
            label8 = new DevExpress.XtraEditors.LabelControl();
            label17 = new DevExpress.XtraEditors.LabelControl();
            label18 = new DevExpress.XtraEditors.LabelControl();
            label7 = new DevExpress.XtraEditors.LabelControl();
            _udPitch = new DevExpress.XtraEditors.SpinEdit();
            _udYaw = new DevExpress.XtraEditors.SpinEdit();
            _pbYawPitchRoll = new System.Windows.Forms.PictureBox();
            _tabScaling = new DevExpress.XtraTab.XtraTabPage();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            label14 = new DevExpress.XtraEditors.LabelControl();
            _udDepth = new DevExpress.XtraEditors.SpinEdit();
            label13 = new DevExpress.XtraEditors.LabelControl();
            _udWidth = new DevExpress.XtraEditors.SpinEdit();
            label15 = new DevExpress.XtraEditors.LabelControl();
            _udHeight = new DevExpress.XtraEditors.SpinEdit();
            label10 = new DevExpress.XtraEditors.LabelControl();
            label12 = new DevExpress.XtraEditors.LabelControl();
            label11 = new DevExpress.XtraEditors.LabelControl();
            standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            _barObjects = new DevExpress.XtraBars.Bar();
            _barBtnObjectsAdd = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectsRemove = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectsShowAll = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectsHideAll = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectsImport = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectsExport = new DevExpress.XtraBars.BarButtonItem();
            _pmExport = new DevExpress.XtraBars.PopupMenu(components);
            _barBtnExportDxf = new DevExpress.XtraBars.BarButtonItem();
            _barBtnExportExcel = new DevExpress.XtraBars.BarButtonItem();
            _barMenuExportShape = new DevExpress.XtraBars.BarSubItem();
            _barBtnExportShapePoints3d = new DevExpress.XtraBars.BarButtonItem();
            _barBtnExportShapePolygons3d = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectsFind = new DevExpress.XtraBars.BarButtonItem();
            _barCategories = new DevExpress.XtraBars.Bar();
            _barLblCategories = new DevExpress.XtraBars.BarStaticItem();
            _barComboCategories = new DevExpress.XtraBars.BarEditItem();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            _barBtnCategoriesAdd = new DevExpress.XtraBars.BarButtonItem();
            _barBtnCategoriesRemove = new DevExpress.XtraBars.BarButtonItem();
            _barBtnCategoriesRename = new DevExpress.XtraBars.BarButtonItem();
            _gridObjects = new DevExpress.XtraGrid.GridControl();
            _repoGridControls = new DevExpress.XtraEditors.Repository.PersistentRepository(components);
            _rpiCpeColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            _rpiBtnTexture = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            _gvObjects = new DevExpress.XtraGrid.Views.Grid.GridView();
            _colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            _colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            _colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            _colType = new DevExpress.XtraGrid.Columns.GridColumn();
            _colTexture = new DevExpress.XtraGrid.Columns.GridColumn();
            _colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            _pmType = new DevExpress.XtraBars.PopupMenu(components);
            _pmObject = new DevExpress.XtraBars.PopupMenu(components);
            _barLblObject = new DevExpress.XtraBars.BarStaticItem();
            _barBtnObjectVisible = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectPlacementMode = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectNavigate = new DevExpress.XtraBars.BarButtonItem();
            _barBtnObjectCopy = new DevExpress.XtraBars.BarButtonItem();
            _barMenuObjectCategories = new DevExpress.XtraBars.BarSubItem();
            _barBtnObjectRemove = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            _btnGroup = new DevExpress.XtraEditors.ButtonEdit();
            _pmCategory = new DevExpress.XtraBars.PopupMenu(components);
            _barLblCategory = new DevExpress.XtraBars.BarStaticItem();
            _barBtnCategoryShowAll = new DevExpress.XtraBars.BarButtonItem();
            _barBtnCategoryHideAll = new DevExpress.XtraBars.BarButtonItem();
            _barBtnCategoryRemoveAll = new DevExpress.XtraBars.BarButtonItem();
            _barColorCategory = new DevExpress.XtraBars.BarEditItem();
            repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            _pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_grpSelectedObject)).BeginInit();
            _grpSelectedObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_ctrlTabs)).BeginInit();
            _ctrlTabs.SuspendLayout();
            _tabPosition.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_udHeightPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_udNorthing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_udEasting.Properties)).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            _tabRotation.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_udRoll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_udPitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_udYaw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pbYawPitchRoll)).BeginInit();
            _tabScaling.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_udDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_udWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_udHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pmExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_gridObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_rpiCpeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_rpiBtnTexture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_gvObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pmType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pmObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_btnGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pmCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorPickEdit1)).BeginInit();
            SuspendLayout();
            // 
            // _pnlContent
            // 
            _pnlContent.Controls.Add(_btnGroup);
            _pnlContent.Controls.Add(_gridObjects);
            _pnlContent.Controls.Add(standaloneBarDockControl1);
            _pnlContent.Controls.Add(_grpSelectedObject);
            resources.ApplyResources(_pnlContent, "_pnlContent");
            // 
            // _barStatus
            // 
            _barStatus.OptionsBar.AllowQuickCustomization = false;
            _barStatus.OptionsBar.DisableClose = true;
            _barStatus.OptionsBar.DisableCustomization = true;
            _barStatus.OptionsBar.DrawDragBorder = false;
            _barStatus.OptionsBar.UseWholeRow = true;
            // 
            // _barBtnPreferences
            // 
            _barBtnPreferences.CategoryGuid = new System.Guid("02dc316d-0fc0-43f2-97eb-f9a9ae47b2f8");
            _barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _mgrBar
            // 
            _mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            _barObjects,
            _barCategories});
            _mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories4"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories5")))});
            _mgrBar.DockControls.Add(standaloneBarDockControl1);
            _mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            _barBtnObjectsAdd,
            _barBtnObjectsRemove,
            _barBtnObjectsShowAll,
            _barBtnObjectsHideAll,
            _barLblCategories,
            _barComboCategories,
            _barBtnCategoriesAdd,
            _barBtnCategoriesRemove,
            _barBtnCategoriesRename,
            _barBtnObjectsImport,
            _barBtnObjectsExport,
            _barBtnExportDxf,
            _barBtnExportExcel,
            _barMenuExportShape,
            _barBtnExportShapePoints3d,
            _barBtnExportShapePolygons3d,
            _barLblObject,
            _barBtnObjectVisible,
            _barBtnObjectsFind,
            _barBtnObjectRemove,
            _barBtnObjectPlacementMode,
            _barBtnObjectNavigate,
            _barBtnObjectCopy,
            _barMenuObjectCategories,
            barButtonItem1,
            _barLblCategory,
            _barBtnCategoryShowAll,
            _barBtnCategoryHideAll,
            _barBtnCategoryRemoveAll,
            _barColorCategory});
            _mgrBar.MaxItemId = 32;
            _mgrBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemColorPickEdit1});
            // 
            // _grpSelectedObject
            // 
            resources.ApplyResources(_grpSelectedObject, "_grpSelectedObject");
            _grpSelectedObject.Controls.Add(_checkPlacementMode);
            _grpSelectedObject.Controls.Add(_ctrlTabs);
            _grpSelectedObject.Name = "_grpSelectedObject";
            _hlpProvider.SetShowHelp(_grpSelectedObject, ((bool)(resources.GetObject("_grpSelectedObject.ShowHelp"))));
            // 
            // _checkPlacementMode
            // 
            resources.ApplyResources(_checkPlacementMode, "_checkPlacementMode");
            _checkPlacementMode.Name = "_checkPlacementMode";
            _hlpProvider.SetShowHelp(_checkPlacementMode, ((bool)(resources.GetObject("_checkPlacementMode.ShowHelp"))));
            this._checkPlacementMode.CheckedChanged += new System.EventHandler(this.OnPlacementModeCheckedChanged);
            // 
            // _ctrlTabs
            // 
            resources.ApplyResources(_ctrlTabs, "_ctrlTabs");
            _ctrlTabs.Name = "_ctrlTabs";
            _ctrlTabs.SelectedTabPage = _tabPosition;
            _hlpProvider.SetShowHelp(_ctrlTabs, ((bool)(resources.GetObject("_ctrlTabs.ShowHelp"))));
            _ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            _tabPosition,
            _tabRotation,
            _tabScaling});
            // 
            // _tabPosition
            // 
            _tabPosition.Controls.Add(tableLayoutPanel2);
            _tabPosition.Controls.Add(tableLayoutPanel1);
            _tabPosition.Name = "_tabPosition";
            resources.ApplyResources(_tabPosition, "_tabPosition");
            _hlpProvider.SetShowHelp(_tabPosition, ((bool)(resources.GetObject("_tabPosition.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Controls.Add(label2, 0, 1);
            tableLayoutPanel2.Controls.Add(label6, 2, 2);
            tableLayoutPanel2.Controls.Add(_udHeightPos, 1, 2);
            tableLayoutPanel2.Controls.Add(label5, 2, 1);
            tableLayoutPanel2.Controls.Add(label3, 0, 2);
            tableLayoutPanel2.Controls.Add(label4, 2, 0);
            tableLayoutPanel2.Controls.Add(_udNorthing, 1, 1);
            tableLayoutPanel2.Controls.Add(_udEasting, 1, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            _hlpProvider.SetShowHelp(tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            label1.Name = "label1";
            _hlpProvider.SetShowHelp(label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            label2.Name = "label2";
            _hlpProvider.SetShowHelp(label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            _hlpProvider.SetShowHelp(label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // _udHeightPos
            // 
            resources.ApplyResources(_udHeightPos, "_udHeightPos");
            _udHeightPos.Name = "_udHeightPos";
            this._udHeightPos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udHeightPos.Properties.Buttons64"))))});
            this._udHeightPos.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udHeightPos.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this._udHeightPos.Properties.Mask.EditMask = resources.GetString("_udHeightPos.Properties.Mask.EditMask");
            this._udHeightPos.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udHeightPos.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udHeightPos.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._udHeightPos.Properties.MinValue = new decimal(new int[] {
            1410065408,
            2,
            0,
            -2147483648});
            _hlpProvider.SetShowHelp(_udHeightPos, ((bool)(resources.GetObject("_udHeightPos.ShowHelp"))));
            this._udHeightPos.ValueChanged += new System.EventHandler(this.OnPositionValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            _hlpProvider.SetShowHelp(label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            label3.Name = "label3";
            _hlpProvider.SetShowHelp(label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            _hlpProvider.SetShowHelp(label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _udNorthing
            // 
            resources.ApplyResources(_udNorthing, "_udNorthing");
            _udNorthing.Name = "_udNorthing";
            this._udNorthing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udNorthing.Properties.Buttons64"))))});
            this._udNorthing.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udNorthing.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this._udNorthing.Properties.Mask.EditMask = resources.GetString("_udNorthing.Properties.Mask.EditMask");
            this._udNorthing.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udNorthing.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udNorthing.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._udNorthing.Properties.MinValue = new decimal(new int[] {
            1410065408,
            2,
            0,
            -2147483648});
            _hlpProvider.SetShowHelp(_udNorthing, ((bool)(resources.GetObject("_udNorthing.ShowHelp"))));
            this._udNorthing.ValueChanged += new System.EventHandler(this.OnPositionValueChanged);
            // 
            // _udEasting
            // 
            resources.ApplyResources(_udEasting, "_udEasting");
            _udEasting.Name = "_udEasting";
            this._udEasting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udEasting.Properties.Buttons64"))))});
            this._udEasting.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udEasting.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this._udEasting.Properties.Mask.EditMask = resources.GetString("_udEasting.Properties.Mask.EditMask");
            this._udEasting.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udEasting.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udEasting.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._udEasting.Properties.MinValue = new decimal(new int[] {
            1410065408,
            2,
            0,
            -2147483648});
            _hlpProvider.SetShowHelp(_udEasting, ((bool)(resources.GetObject("_udEasting.ShowHelp"))));
            this._udEasting.ValueChanged += new System.EventHandler(this.OnPositionValueChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(_btnStreetLevel, 0, 0);
            tableLayoutPanel1.Controls.Add(_btnTerrainLevel, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _btnStreetLevel
            // 
            resources.ApplyResources(_btnStreetLevel, "_btnStreetLevel");
            _btnStreetLevel.Image = ((System.Drawing.Image)(resources.GetObject("_btnStreetLevel.Image")));
            _btnStreetLevel.Name = "_btnStreetLevel";
            _hlpProvider.SetShowHelp(_btnStreetLevel, ((bool)(resources.GetObject("_btnStreetLevel.ShowHelp"))));
            this._btnStreetLevel.Click += new System.EventHandler(this.OnStreetLevelBtnClick);
            // 
            // _btnTerrainLevel
            // 
            resources.ApplyResources(_btnTerrainLevel, "_btnTerrainLevel");
            _btnTerrainLevel.Image = ((System.Drawing.Image)(resources.GetObject("_btnTerrainLevel.Image")));
            _btnTerrainLevel.Name = "_btnTerrainLevel";
            _hlpProvider.SetShowHelp(_btnTerrainLevel, ((bool)(resources.GetObject("_btnTerrainLevel.ShowHelp"))));
            this._btnTerrainLevel.Click += new System.EventHandler(this.OnTerrainLevelBtnClick);
            // 
            // _tabRotation
            // 
            _tabRotation.Controls.Add(tableLayoutPanel4);
            _tabRotation.Controls.Add(_pbYawPitchRoll);
            _tabRotation.Name = "_tabRotation";
            resources.ApplyResources(_tabRotation, "_tabRotation");
            _hlpProvider.SetShowHelp(_tabRotation, ((bool)(resources.GetObject("_tabRotation.ShowHelp"))));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(label16, 2, 0);
            tableLayoutPanel4.Controls.Add(label9, 0, 2);
            tableLayoutPanel4.Controls.Add(_udRoll, 1, 2);
            tableLayoutPanel4.Controls.Add(label8, 0, 1);
            tableLayoutPanel4.Controls.Add(label17, 2, 2);
            tableLayoutPanel4.Controls.Add(label18, 2, 1);
            tableLayoutPanel4.Controls.Add(label7, 0, 0);
            tableLayoutPanel4.Controls.Add(_udPitch, 1, 1);
            tableLayoutPanel4.Controls.Add(_udYaw, 1, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            _hlpProvider.SetShowHelp(tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            _hlpProvider.SetShowHelp(label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            _hlpProvider.SetShowHelp(label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // _udRoll
            // 
            resources.ApplyResources(_udRoll, "_udRoll");
            _udRoll.Name = "_udRoll";
            this._udRoll.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udRoll.Properties.Buttons64"))))});
            this._udRoll.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udRoll.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udRoll.Properties.Mask.EditMask = resources.GetString("_udRoll.Properties.Mask.EditMask");
            this._udRoll.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udRoll.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udRoll.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udRoll.Properties.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            _hlpProvider.SetShowHelp(_udRoll, ((bool)(resources.GetObject("_udRoll.ShowHelp"))));
            this._udRoll.ValueChanged += new System.EventHandler(this.OnRotationValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            _hlpProvider.SetShowHelp(label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            _hlpProvider.SetShowHelp(label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            _hlpProvider.SetShowHelp(label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            _hlpProvider.SetShowHelp(label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // _udPitch
            // 
            resources.ApplyResources(_udPitch, "_udPitch");
            _udPitch.Name = "_udPitch";
            this._udPitch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udPitch.Properties.Buttons64"))))});
            this._udPitch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udPitch.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udPitch.Properties.Mask.EditMask = resources.GetString("_udPitch.Properties.Mask.EditMask");
            this._udPitch.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udPitch.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udPitch.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udPitch.Properties.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            _hlpProvider.SetShowHelp(_udPitch, ((bool)(resources.GetObject("_udPitch.ShowHelp"))));
            this._udPitch.ValueChanged += new System.EventHandler(this.OnRotationValueChanged);
            // 
            // _udYaw
            // 
            resources.ApplyResources(_udYaw, "_udYaw");
            _udYaw.Name = "_udYaw";
            this._udYaw.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udYaw.Properties.Buttons64"))))});
            this._udYaw.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udYaw.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udYaw.Properties.Mask.EditMask = resources.GetString("_udYaw.Properties.Mask.EditMask");
            this._udYaw.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udYaw.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udYaw.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udYaw.Properties.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            _hlpProvider.SetShowHelp(_udYaw, ((bool)(resources.GetObject("_udYaw.ShowHelp"))));
            this._udYaw.ValueChanged += new System.EventHandler(this.OnRotationValueChanged);
            // 
            // _pbYawPitchRoll
            // 
            resources.ApplyResources(_pbYawPitchRoll, "_pbYawPitchRoll");
            _pbYawPitchRoll.Cursor = System.Windows.Forms.Cursors.Hand;
            _pbYawPitchRoll.Name = "_pbYawPitchRoll";
            _hlpProvider.SetShowHelp(_pbYawPitchRoll, ((bool)(resources.GetObject("_pbYawPitchRoll.ShowHelp"))));
            _pbYawPitchRoll.TabStop = false;
            this._pbYawPitchRoll.Click += new System.EventHandler(OnRotationImageClick);
            // 
            // _tabScaling
            // 
            _tabScaling.Controls.Add(tableLayoutPanel3);
            _tabScaling.Name = "_tabScaling";
            resources.ApplyResources(_tabScaling, "_tabScaling");
            _hlpProvider.SetShowHelp(_tabScaling, ((bool)(resources.GetObject("_tabScaling.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(label14, 2, 0);
            tableLayoutPanel3.Controls.Add(_udDepth, 1, 2);
            tableLayoutPanel3.Controls.Add(label13, 2, 1);
            tableLayoutPanel3.Controls.Add(_udWidth, 1, 1);
            tableLayoutPanel3.Controls.Add(label15, 2, 2);
            tableLayoutPanel3.Controls.Add(_udHeight, 1, 0);
            tableLayoutPanel3.Controls.Add(label10, 0, 0);
            tableLayoutPanel3.Controls.Add(label12, 0, 2);
            tableLayoutPanel3.Controls.Add(label11, 0, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            _hlpProvider.SetShowHelp(tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            _hlpProvider.SetShowHelp(label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            // 
            // _udDepth
            // 
            resources.ApplyResources(_udDepth, "_udDepth");
            _udDepth.Name = "_udDepth";
            this._udDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udDepth.Properties.Buttons64"))))});
            this._udDepth.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udDepth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udDepth.Properties.Mask.EditMask = resources.GetString("_udDepth.Properties.Mask.EditMask");
            this._udDepth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udDepth.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udDepth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._udDepth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            _hlpProvider.SetShowHelp(_udDepth, ((bool)(resources.GetObject("_udDepth.ShowHelp"))));
            this._udDepth.ValueChanged += new System.EventHandler(this.OnDimensionValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            _hlpProvider.SetShowHelp(label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            // 
            // _udWidth
            // 
            resources.ApplyResources(_udWidth, "_udWidth");
            _udWidth.Name = "_udWidth";
            this._udWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udWidth.Properties.Buttons64"))))});
            this._udWidth.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udWidth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udWidth.Properties.Mask.EditMask = resources.GetString("_udWidth.Properties.Mask.EditMask");
            this._udWidth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udWidth.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._udWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            _hlpProvider.SetShowHelp(_udWidth, ((bool)(resources.GetObject("_udWidth.ShowHelp"))));
            this._udWidth.ValueChanged += new System.EventHandler(this.OnDimensionValueChanged);
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            _hlpProvider.SetShowHelp(label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            // 
            // _udHeight
            // 
            resources.ApplyResources(_udHeight, "_udHeight");
            _udHeight.Name = "_udHeight";
            this._udHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udHeight.Properties.Buttons64"))))});
            this._udHeight.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udHeight.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udHeight.Properties.Mask.EditMask = resources.GetString("_udHeight.Properties.Mask.EditMask");
            this._udHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udHeight.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._udHeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            _hlpProvider.SetShowHelp(_udHeight, ((bool)(resources.GetObject("_udHeight.ShowHelp"))));
            this._udHeight.ValueChanged += new System.EventHandler(this.OnDimensionValueChanged);
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            _hlpProvider.SetShowHelp(label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            _hlpProvider.SetShowHelp(label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            _hlpProvider.SetShowHelp(label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(standaloneBarDockControl1, "standaloneBarDockControl1");
            standaloneBarDockControl1.CausesValidation = false;
            standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            _hlpProvider.SetShowHelp(standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _barObjects
            // 
            _barObjects.BarName = "Custom 2";
            _barObjects.DockCol = 0;
            _barObjects.DockRow = 0;
            _barObjects.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            _barObjects.FloatLocation = new System.Drawing.Point(312, 162);
            _barObjects.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsAdd),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsRemove),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsExport),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectsFind, true)});
            _barObjects.OptionsBar.AllowQuickCustomization = false;
            _barObjects.OptionsBar.DisableClose = true;
            _barObjects.OptionsBar.DisableCustomization = true;
            _barObjects.OptionsBar.DrawBorder = false;
            _barObjects.OptionsBar.DrawDragBorder = false;
            _barObjects.OptionsBar.UseWholeRow = true;
            _barObjects.StandaloneBarDockControl = standaloneBarDockControl1;
            resources.ApplyResources(_barObjects, "_barObjects");
            // 
            // _barBtnObjectsAdd
            // 
            resources.ApplyResources(_barBtnObjectsAdd, "_barBtnObjectsAdd");
            _barBtnObjectsAdd.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectsAdd.Glyph")));
            _barBtnObjectsAdd.Id = 1;
            _barBtnObjectsAdd.Name = "_barBtnObjectsAdd";
            _barBtnObjectsAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectsAddBtnClick);
            // 
            // _barBtnObjectsRemove
            // 
            resources.ApplyResources(_barBtnObjectsRemove, "_barBtnObjectsRemove");
            _barBtnObjectsRemove.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectsRemove.Glyph")));
            _barBtnObjectsRemove.Id = 2;
            _barBtnObjectsRemove.Name = "_barBtnObjectsRemove";
            _barBtnObjectsRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectsRemoveBtnClick);
            // 
            // _barBtnObjectsShowAll
            // 
            resources.ApplyResources(_barBtnObjectsShowAll, "_barBtnObjectsShowAll");
            _barBtnObjectsShowAll.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectsShowAll.Glyph")));
            _barBtnObjectsShowAll.Id = 3;
            _barBtnObjectsShowAll.Name = "_barBtnObjectsShowAll";
            _barBtnObjectsShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectsShowAllBtnClick);
            // 
            // _barBtnObjectsHideAll
            // 
            resources.ApplyResources(_barBtnObjectsHideAll, "_barBtnObjectsHideAll");
            _barBtnObjectsHideAll.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectsHideAll.Glyph")));
            _barBtnObjectsHideAll.Id = 4;
            _barBtnObjectsHideAll.Name = "_barBtnObjectsHideAll";
            _barBtnObjectsHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectsHideAllBtnClick);
            // 
            // _barBtnObjectsImport
            // 
            resources.ApplyResources(_barBtnObjectsImport, "_barBtnObjectsImport");
            _barBtnObjectsImport.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsImport.Glyph = global::AlvoZo.Properties.Resources.imgImport16;
            _barBtnObjectsImport.Id = 30;
            _barBtnObjectsImport.Name = "_barBtnObjectsImport";
            _barBtnObjectsImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectsImportBtnClick);
            // 
            // _barBtnObjectsExport
            // 
            _barBtnObjectsExport.ActAsDropDown = true;
            _barBtnObjectsExport.AllowDrawArrow = true;
            _barBtnObjectsExport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(_barBtnObjectsExport, "_barBtnObjectsExport");
            _barBtnObjectsExport.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsExport.DropDownControl = _pmExport;
            _barBtnObjectsExport.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectsExport.Glyph")));
            _barBtnObjectsExport.Id = 10;
            _barBtnObjectsExport.Name = "_barBtnObjectsExport";
            // 
            // _pmExport
            // 
            _pmExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnExportDxf),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnExportExcel),
            new DevExpress.XtraBars.LinkPersistInfo(_barMenuExportShape)});
            _pmExport.Manager = _mgrBar;
            _pmExport.Name = "_pmExport";
            // 
            // _barBtnExportDxf
            // 
            resources.ApplyResources(_barBtnExportDxf, "_barBtnExportDxf");
            _barBtnExportDxf.CategoryGuid = new System.Guid("288f8468-d166-46e4-ac23-83ab0deea683");
            _barBtnExportDxf.Id = 11;
            _barBtnExportDxf.Name = "_barBtnExportDxf";
            _barBtnExportDxf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnExportDxfBtnClick);
            // 
            // _barBtnExportExcel
            // 
            resources.ApplyResources(_barBtnExportExcel, "_barBtnExportExcel");
            _barBtnExportExcel.CategoryGuid = new System.Guid("288f8468-d166-46e4-ac23-83ab0deea683");
            _barBtnExportExcel.Id = 12;
            _barBtnExportExcel.Name = "_barBtnExportExcel";
            _barBtnExportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnExportExcelBtnClick);
            // 
            // _barMenuExportShape
            // 
            resources.ApplyResources(_barMenuExportShape, "_barMenuExportShape");
            _barMenuExportShape.CategoryGuid = new System.Guid("288f8468-d166-46e4-ac23-83ab0deea683");
            _barMenuExportShape.Id = 13;
            _barMenuExportShape.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnExportShapePoints3d),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnExportShapePolygons3d)});
            _barMenuExportShape.Name = "_barMenuExportShape";
            // 
            // _barBtnExportShapePoints3d
            // 
            resources.ApplyResources(_barBtnExportShapePoints3d, "_barBtnExportShapePoints3d");
            _barBtnExportShapePoints3d.CategoryGuid = new System.Guid("288f8468-d166-46e4-ac23-83ab0deea683");
            _barBtnExportShapePoints3d.Id = 14;
            _barBtnExportShapePoints3d.Name = "_barBtnExportShapePoints3d";
            _barBtnExportShapePoints3d.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnExportShapeBtnClick);
            // 
            // _barBtnExportShapePolygons3d
            // 
            resources.ApplyResources(_barBtnExportShapePolygons3d, "_barBtnExportShapePolygons3d");
            _barBtnExportShapePolygons3d.CategoryGuid = new System.Guid("288f8468-d166-46e4-ac23-83ab0deea683");
            _barBtnExportShapePolygons3d.Id = 15;
            _barBtnExportShapePolygons3d.Name = "_barBtnExportShapePolygons3d";
            _barBtnExportShapePolygons3d.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnExportShapeBtnClick);
            // 
            // _barBtnObjectsFind
            // 
            resources.ApplyResources(_barBtnObjectsFind, "_barBtnObjectsFind");
            _barBtnObjectsFind.CategoryGuid = new System.Guid("2591d384-a4e7-4463-a28e-41d58a58d57b");
            _barBtnObjectsFind.Glyph = global::AlvoZo.Properties.Resources.imgFind16;
            _barBtnObjectsFind.Id = 18;
            _barBtnObjectsFind.Name = "_barBtnObjectsFind";
            _barBtnObjectsFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectsFindBtnClick);
            // 
            // _barCategories
            // 
            _barCategories.BarName = "Custom 3";
            _barCategories.DockCol = 0;
            _barCategories.DockRow = 1;
            _barCategories.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            _barCategories.FloatLocation = new System.Drawing.Point(610, 216);
            _barCategories.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(_barLblCategories),
            new DevExpress.XtraBars.LinkPersistInfo(_barComboCategories),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnCategoriesAdd),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnCategoriesRemove),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnCategoriesRename)});
            _barCategories.OptionsBar.AllowQuickCustomization = false;
            _barCategories.OptionsBar.DisableClose = true;
            _barCategories.OptionsBar.DisableCustomization = true;
            _barCategories.OptionsBar.DrawBorder = false;
            _barCategories.OptionsBar.DrawDragBorder = false;
            _barCategories.OptionsBar.UseWholeRow = true;
            _barCategories.StandaloneBarDockControl = standaloneBarDockControl1;
            resources.ApplyResources(_barCategories, "_barCategories");
            // 
            // _barLblCategories
            // 
            _barLblCategories.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            resources.ApplyResources(_barLblCategories, "_barLblCategories");
            _barLblCategories.CategoryGuid = new System.Guid("6215f98a-246f-4ab1-bfd5-081dce95f618");
            _barLblCategories.Id = 6;
            _barLblCategories.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategories.ItemAppearance.Disabled.Font")));
            _barLblCategories.ItemAppearance.Disabled.Options.UseFont = true;
            _barLblCategories.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategories.ItemAppearance.Hovered.Font")));
            _barLblCategories.ItemAppearance.Hovered.Options.UseFont = true;
            _barLblCategories.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategories.ItemAppearance.Normal.Font")));
            _barLblCategories.ItemAppearance.Normal.Options.UseFont = true;
            _barLblCategories.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategories.ItemAppearance.Pressed.Font")));
            _barLblCategories.ItemAppearance.Pressed.Options.UseFont = true;
            _barLblCategories.Name = "_barLblCategories";
            _barLblCategories.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barComboCategories
            // 
            _barComboCategories.AutoFillWidth = true;
            resources.ApplyResources(_barComboCategories, "_barComboCategories");
            _barComboCategories.CategoryGuid = new System.Guid("6215f98a-246f-4ab1-bfd5-081dce95f618");
            _barComboCategories.Edit = this.repositoryItemComboBox1;
            _barComboCategories.Id = 7;
            _barComboCategories.Name = "_barComboCategories";
            _barComboCategories.EditValueChanged += new System.EventHandler(OnSelectedCategoryIndexChanged);
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // _barBtnCategoriesAdd
            // 
            resources.ApplyResources(_barBtnCategoriesAdd, "_barBtnCategoriesAdd");
            _barBtnCategoriesAdd.CategoryGuid = new System.Guid("6215f98a-246f-4ab1-bfd5-081dce95f618");
            _barBtnCategoriesAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCategoriesAdd.Glyph")));
            _barBtnCategoriesAdd.Id = 5;
            _barBtnCategoriesAdd.Name = "_barBtnCategoriesAdd";
            _barBtnCategoriesAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCategoryAddBtnClick);
            // 
            // _barBtnCategoriesRemove
            // 
            resources.ApplyResources(_barBtnCategoriesRemove, "_barBtnCategoriesRemove");
            _barBtnCategoriesRemove.CategoryGuid = new System.Guid("6215f98a-246f-4ab1-bfd5-081dce95f618");
            _barBtnCategoriesRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCategoriesRemove.Glyph")));
            _barBtnCategoriesRemove.Id = 8;
            _barBtnCategoriesRemove.Name = "_barBtnCategoriesRemove";
            _barBtnCategoriesRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCategoryRemoveBtnClick);
            // 
            // _barBtnCategoriesRename
            // 
            resources.ApplyResources(_barBtnCategoriesRename, "_barBtnCategoriesRename");
            _barBtnCategoriesRename.CategoryGuid = new System.Guid("6215f98a-246f-4ab1-bfd5-081dce95f618");
            _barBtnCategoriesRename.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCategoriesRename.Glyph")));
            _barBtnCategoriesRename.Id = 9;
            _barBtnCategoriesRename.Name = "_barBtnCategoriesRename";
            _barBtnCategoriesRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCategoryRenameBtnClick);
            // 
            // _gridObjects
            // 
            resources.ApplyResources(_gridObjects, "_gridObjects");
            _gridObjects.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridObjects.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridObjects.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridObjects.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridObjects.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridObjects.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridObjects.EmbeddedNavigator.TextStringFormat = resources.GetString("_gridObjects.EmbeddedNavigator.TextStringFormat");
            _gridObjects.ExternalRepository = this._repoGridControls;
            _gridObjects.MainView = _gvObjects;
            _gridObjects.MenuManager = _mgrBar;
            _gridObjects.Name = "_gridObjects";
            _gridObjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            _hlpProvider.SetShowHelp(_gridObjects, ((bool)(resources.GetObject("_gridObjects.ShowHelp"))));
            _gridObjects.UseEmbeddedNavigator = true;
            _gridObjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            _gvObjects});
            // 
            // _repoGridControls
            // 
            this._repoGridControls.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._rpiCpeColor,
            this._rpiBtnTexture});
            // 
            // _rpiCpeColor
            // 
            this._rpiCpeColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_rpiCpeColor.Buttons64"))))});
            this._rpiCpeColor.Name = "_rpiCpeColor";
            // 
            // _rpiBtnTexture
            // 
            this._rpiBtnTexture.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btnSelectTexture.Buttons77"))), resources.GetString("btnSelectTexture.Buttons78"), ((int)(resources.GetObject("btnSelectTexture.Buttons79"))), ((bool)(resources.GetObject("btnSelectTexture.Buttons80"))), ((bool)(resources.GetObject("btnSelectTexture.Buttons81"))), ((bool)(resources.GetObject("btnSelectTexture.Buttons82"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("btnSelectTexture.Buttons83"))), ((System.Drawing.Image)(resources.GetObject("btnSelectTexture.Buttons84"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("btnSelectTexture.Buttons87"), resources.GetObject("btnSelectTexture.Buttons88"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btnSelectTexture.Buttons89"))), ((bool)(resources.GetObject("btnSelectTexture.Buttons90"))))});
            this._rpiBtnTexture.Name = "_rpiBtnTexture";
            this._rpiBtnTexture.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._rpiBtnTexture.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(OnTextureBtnClick);
            // 
            // _gvObjects
            // 
            _gvObjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            _colVisible,
            _colCategory,
            _colCaption,
            _colType,
            _colTexture,
            _colColor});
            _gvObjects.GridControl = _gridObjects;
            _gvObjects.GroupCount = 1;
            resources.ApplyResources(_gvObjects, "_gvObjects");
            _gvObjects.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("aggregateItem.SummaryType"))), resources.GetString("aggregateItem.ShowInGroupColumnFooter"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("aggregateItem.ShowInColumn"))), resources.GetString("aggregateItem.DisplayFormat"))});
            _gvObjects.Name = "_gvObjects";
            _gvObjects.OptionsCustomization.AllowColumnMoving = false;
            _gvObjects.OptionsCustomization.AllowQuickHideColumns = false;
            _gvObjects.OptionsMenu.EnableColumnMenu = false;
            _gvObjects.OptionsMenu.EnableFooterMenu = false;
            _gvObjects.OptionsMenu.EnableGroupPanelMenu = false;
            _gvObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gvObjects.OptionsView.ShowGroupPanel = false;
            _gvObjects.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(_colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            _gvObjects.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(OnObjectsGridRowClick);
            _gvObjects.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(OnObjectsGridRowCellClick);
            _gvObjects.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(OnObjectsGridCustomDrawGroupRow);
            _gvObjects.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnObjectsGridFocusedRowChanged);
            _gvObjects.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(OnObjectsGridValidateRow);
            _gvObjects.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(OnObjectsGridCustomUnboundColumnData);
            _gvObjects.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(OnObjectsGridCustomColumnDisplayText);
            _gvObjects.DoubleClick += new System.EventHandler(OnObjectsGridDoubleClick);
            _gvObjects.Layout += new System.EventHandler(OnObjectsGridLayout);
            // 
            // _colVisible
            // 
            resources.ApplyResources(_colVisible, "_colVisible");
            _colVisible.ColumnEdit = this.repositoryItemCheckEdit1;
            _colVisible.FieldName = "Visible";
            _colVisible.Name = "_colVisible";
            _colVisible.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            _colVisible.OptionsColumn.AllowMove = false;
            _colVisible.OptionsColumn.AllowShowHide = false;
            _colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _colVisible.OptionsColumn.FixedWidth = true;
            _colVisible.OptionsFilter.AllowAutoFilter = false;
            _colVisible.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(OnVisibilityEditValueChanged);
            // 
            // _colCategory
            // 
            resources.ApplyResources(_colCategory, "_colCategory");
            _colCategory.FieldName = "Category";
            _colCategory.Name = "_colCategory";
            _colCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            _colCategory.OptionsColumn.AllowIncrementalSearch = false;
            _colCategory.OptionsColumn.AllowMove = false;
            _colCategory.OptionsColumn.AllowShowHide = false;
            _colCategory.OptionsFilter.AllowAutoFilter = false;
            _colCategory.OptionsFilter.AllowFilter = false;
            // 
            // _colCaption
            // 
            resources.ApplyResources(_colCaption, "_colCaption");
            _colCaption.FieldName = "Caption";
            _colCaption.Name = "_colCaption";
            _colCaption.OptionsColumn.AllowMove = false;
            _colCaption.OptionsColumn.AllowShowHide = false;
            _colCaption.OptionsFilter.AllowAutoFilter = false;
            _colCaption.OptionsFilter.AllowFilter = false;
            // 
            // _colType
            // 
            _colType.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("_colType.AppearanceCell.Font")));
            _colType.AppearanceCell.Options.UseFont = true;
            _colType.AppearanceCell.Options.UseTextOptions = true;
            _colType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(_colType, "_colType");
            _colType.FieldName = "Type";
            _colType.Name = "_colType";
            _colType.OptionsColumn.AllowEdit = false;
            _colType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            _colType.OptionsColumn.AllowMove = false;
            _colType.OptionsColumn.AllowShowHide = false;
            _colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _colType.OptionsColumn.ReadOnly = true;
            _colType.OptionsFilter.AllowAutoFilter = false;
            _colType.OptionsFilter.AllowFilter = false;
            // 
            // _colTexture
            // 
            resources.ApplyResources(_colTexture, "_colTexture");
            _colTexture.ColumnEdit = _rpiBtnTexture;
            _colTexture.FieldName = "Texture";
            _colTexture.Name = "_colTexture";
            _colTexture.OptionsColumn.AllowIncrementalSearch = false;
            _colTexture.OptionsColumn.AllowMove = false;
            _colTexture.OptionsColumn.AllowShowHide = false;
            _colTexture.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _colTexture.OptionsColumn.FixedWidth = true;
            _colTexture.OptionsFilter.AllowAutoFilter = false;
            _colTexture.OptionsFilter.AllowFilter = false;
            _colTexture.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // _colColor
            // 
            resources.ApplyResources(_colColor, "_colColor");
            _colColor.ColumnEdit = _rpiCpeColor;
            _colColor.FieldName = "Color";
            _colColor.Name = "_colColor";
            _colColor.OptionsColumn.AllowIncrementalSearch = false;
            _colColor.OptionsColumn.AllowMove = false;
            _colColor.OptionsColumn.AllowShowHide = false;
            _colColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _colColor.OptionsColumn.FixedWidth = true;
            _colColor.OptionsFilter.AllowAutoFilter = false;
            _colColor.OptionsFilter.AllowFilter = false;
            _colColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // _pmType
            // 
            _pmType.Manager = _mgrBar;
            _pmType.Name = "_pmType";
            _pmType.BeforePopup += new System.ComponentModel.CancelEventHandler(OnTypeMenuBeforePopup);
            // 
            // _pmObject
            // 
            _pmObject.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(_barLblObject),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectPlacementMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectNavigate, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barMenuObjectCategories, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnObjectRemove, true)});
            _pmObject.Manager = _mgrBar;
            _pmObject.Name = "_pmObject";
            _pmObject.BeforePopup += new System.ComponentModel.CancelEventHandler(OnObjectsMenuBeforePopup);
            // 
            // _barLblObject
            // 
            resources.ApplyResources(_barLblObject, "_barLblObject");
            _barLblObject.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barLblObject.Glyph = global::AlvoZo.Properties.Resources.imgCube16;
            _barLblObject.Id = 16;
            _barLblObject.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemAppearance.Disabled.Font")));
            _barLblObject.ItemAppearance.Disabled.Options.UseFont = true;
            _barLblObject.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemAppearance.Hovered.Font")));
            _barLblObject.ItemAppearance.Hovered.Options.UseFont = true;
            _barLblObject.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemAppearance.Normal.Font")));
            _barLblObject.ItemAppearance.Normal.Options.UseFont = true;
            _barLblObject.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemAppearance.Pressed.Font")));
            _barLblObject.ItemAppearance.Pressed.Options.UseFont = true;
            _barLblObject.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemInMenuAppearance.Disabled.Font")));
            _barLblObject.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            _barLblObject.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemInMenuAppearance.Hovered.Font")));
            _barLblObject.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            _barLblObject.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemInMenuAppearance.Normal.Font")));
            _barLblObject.ItemInMenuAppearance.Normal.Options.UseFont = true;
            _barLblObject.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblObject.ItemInMenuAppearance.Pressed.Font")));
            _barLblObject.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            _barLblObject.Name = "_barLblObject";
            _barLblObject.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnObjectVisible
            // 
            _barBtnObjectVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(_barBtnObjectVisible, "_barBtnObjectVisible");
            _barBtnObjectVisible.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barBtnObjectVisible.Id = 17;
            _barBtnObjectVisible.Name = "_barBtnObjectVisible";
            _barBtnObjectVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectVisibleBtnClick);
            // 
            // _barBtnObjectPlacementMode
            // 
            resources.ApplyResources(_barBtnObjectPlacementMode, "_barBtnObjectPlacementMode");
            _barBtnObjectPlacementMode.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barBtnObjectPlacementMode.Id = 24;
            _barBtnObjectPlacementMode.Name = "_barBtnObjectPlacementMode";
            _barBtnObjectPlacementMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectPlacementModeBtnClick);
            // 
            // _barBtnObjectNavigate
            // 
            resources.ApplyResources(_barBtnObjectNavigate, "_barBtnObjectNavigate");
            _barBtnObjectNavigate.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barBtnObjectNavigate.Id = 20;
            _barBtnObjectNavigate.Name = "_barBtnObjectNavigate";
            _barBtnObjectNavigate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectNavigateBtnClick);
            // 
            // _barBtnObjectCopy
            // 
            resources.ApplyResources(_barBtnObjectCopy, "_barBtnObjectCopy");
            _barBtnObjectCopy.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barBtnObjectCopy.Id = 21;
            _barBtnObjectCopy.Name = "_barBtnObjectCopy";
            _barBtnObjectCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectCopyPasteBtnClick);
            // 
            // _barMenuObjectCategories
            // 
            resources.ApplyResources(_barMenuObjectCategories, "_barMenuObjectCategories");
            _barMenuObjectCategories.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barMenuObjectCategories.Id = 22;
            _barMenuObjectCategories.Name = "_barMenuObjectCategories";
            // 
            // _barBtnObjectRemove
            // 
            resources.ApplyResources(_barBtnObjectRemove, "_barBtnObjectRemove");
            _barBtnObjectRemove.CategoryGuid = new System.Guid("6e31aae7-2911-40d3-bca5-e9ae2db34586");
            _barBtnObjectRemove.Id = 19;
            _barBtnObjectRemove.Name = "_barBtnObjectRemove";
            _barBtnObjectRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnObjectRemoveBtnClick);
            // 
            // barButtonItem1
            // 
            barButtonItem1.Id = 23;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // _btnGroup
            // 
            resources.ApplyResources(_btnGroup, "_btnGroup");
            _btnGroup.MenuManager = _mgrBar;
            _btnGroup.Name = "_btnGroup";
            this._btnGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_btnGroup.Properties.Appearance.BackColor")));
            this._btnGroup.Properties.Appearance.Options.UseBackColor = true;
            this._btnGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this._btnGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_btnGroup.Properties.Buttons77"))), resources.GetString("_btnGroup.Properties.Buttons78"), ((int)(resources.GetObject("_btnGroup.Properties.Buttons79"))), ((bool)(resources.GetObject("_btnGroup.Properties.Buttons80"))), ((bool)(resources.GetObject("_btnGroup.Properties.Buttons81"))), ((bool)(resources.GetObject("_btnGroup.Properties.Buttons82"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("_btnGroup.Properties.Buttons83"))), global::AlvoZo.Properties.Resources.imgAction16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("_btnGroup.Properties.Buttons87"), resources.GetObject("_btnGroup.Properties.Buttons88"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("_btnGroup.Properties.Buttons89"))), ((bool)(resources.GetObject("_btnGroup.Properties.Buttons90"))))});
            this._btnGroup.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._btnGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            _hlpProvider.SetShowHelp(_btnGroup, ((bool)(resources.GetObject("_btnGroup.ShowHelp"))));
            // 
            // _pmCategory
            // 
            _pmCategory.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(_barLblCategory),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnCategoryShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnCategoryHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(_barBtnCategoryRemoveAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(_barColorCategory, true)});
            _pmCategory.Manager = _mgrBar;
            _pmCategory.Name = "_pmCategory";
            _pmCategory.BeforePopup += new System.ComponentModel.CancelEventHandler(OnCategoryMenuBeforePopup);
            // 
            // _barLblCategory
            // 
            resources.ApplyResources(_barLblCategory, "_barLblCategory");
            _barLblCategory.CategoryGuid = new System.Guid("10e138ce-d4ef-4325-986d-9f4fe745f968");
            _barLblCategory.Glyph = global::AlvoZo.Properties.Resources.imgCubes16;
            _barLblCategory.Id = 25;
            _barLblCategory.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemAppearance.Disabled.Font")));
            _barLblCategory.ItemAppearance.Disabled.Options.UseFont = true;
            _barLblCategory.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemAppearance.Hovered.Font")));
            _barLblCategory.ItemAppearance.Hovered.Options.UseFont = true;
            _barLblCategory.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemAppearance.Normal.Font")));
            _barLblCategory.ItemAppearance.Normal.Options.UseFont = true;
            _barLblCategory.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemAppearance.Pressed.Font")));
            _barLblCategory.ItemAppearance.Pressed.Options.UseFont = true;
            _barLblCategory.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemInMenuAppearance.Disabled.Font")));
            _barLblCategory.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            _barLblCategory.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemInMenuAppearance.Hovered.Font")));
            _barLblCategory.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            _barLblCategory.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemInMenuAppearance.Normal.Font")));
            _barLblCategory.ItemInMenuAppearance.Normal.Options.UseFont = true;
            _barLblCategory.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblCategory.ItemInMenuAppearance.Pressed.Font")));
            _barLblCategory.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            _barLblCategory.Name = "_barLblCategory";
            _barLblCategory.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnCategoryShowAll
            // 
            resources.ApplyResources(_barBtnCategoryShowAll, "_barBtnCategoryShowAll");
            _barBtnCategoryShowAll.CategoryGuid = new System.Guid("10e138ce-d4ef-4325-986d-9f4fe745f968");
            _barBtnCategoryShowAll.Glyph = global::AlvoZo.Properties.Resources.imgCheckAll16;
            _barBtnCategoryShowAll.Id = 26;
            _barBtnCategoryShowAll.Name = "_barBtnCategoryShowAll";
            _barBtnCategoryShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCategoryShowAllBtnClick);
            // 
            // _barBtnCategoryHideAll
            // 
            resources.ApplyResources(_barBtnCategoryHideAll, "_barBtnCategoryHideAll");
            _barBtnCategoryHideAll.CategoryGuid = new System.Guid("10e138ce-d4ef-4325-986d-9f4fe745f968");
            _barBtnCategoryHideAll.Glyph = global::AlvoZo.Properties.Resources.imgUncheckAll16;
            _barBtnCategoryHideAll.Id = 27;
            _barBtnCategoryHideAll.Name = "_barBtnCategoryHideAll";
            _barBtnCategoryHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCategoryHideAllBtnClick);
            // 
            // _barBtnCategoryRemoveAll
            // 
            resources.ApplyResources(_barBtnCategoryRemoveAll, "_barBtnCategoryRemoveAll");
            _barBtnCategoryRemoveAll.CategoryGuid = new System.Guid("10e138ce-d4ef-4325-986d-9f4fe745f968");
            _barBtnCategoryRemoveAll.Glyph = global::AlvoZo.Properties.Resources.imgDelete16;
            _barBtnCategoryRemoveAll.Id = 31;
            _barBtnCategoryRemoveAll.Name = "_barBtnCategoryRemoveAll";
            _barBtnCategoryRemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCategoryRemoveAllBtnClick);
            // 
            // _barColorCategory
            // 
            resources.ApplyResources(_barColorCategory, "_barColorCategory");
            _barColorCategory.CategoryGuid = new System.Guid("10e138ce-d4ef-4325-986d-9f4fe745f968");
            _barColorCategory.Edit = this.repositoryItemColorPickEdit1;
            _barColorCategory.Glyph = global::AlvoZo.Properties.Resources.imgColors16;
            _barColorCategory.Id = 29;
            _barColorCategory.Name = "_barColorCategory";
            _barColorCategory.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            _barColorCategory.EditValueChanged += new System.EventHandler(OnCategoryColorValueChanged);
            // 
            // repositoryItemColorPickEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
            this.repositoryItemColorPickEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            this.repositoryItemColorPickEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ObjectsForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("$this.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            HasProperties = true;
            _hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            LargeIcon = ((System.Drawing.Image)(resources.GetObject("$this.LargeIcon")));
            Name = "ObjectsForm";
            _hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            SmallIcon = ((System.Drawing.Image)(resources.GetObject("$this.SmallIcon")));
            _pnlContent.ResumeLayout(false);
            _pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_grpSelectedObject)).EndInit();
            _grpSelectedObject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_ctrlTabs)).EndInit();
            _ctrlTabs.ResumeLayout(false);
            _tabPosition.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_udHeightPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_udNorthing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_udEasting.Properties)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            _tabRotation.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_udRoll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_udPitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_udYaw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pbYawPitchRoll)).EndInit();
            _tabScaling.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_udDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_udWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_udHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pmExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_gridObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_rpiCpeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_rpiBtnTexture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_gvObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pmType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pmObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_btnGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pmCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorPickEdit1)).EndInit();
            ResumeLayout(false);

        }
    }
}
