namespace AlvoZo.UI.Tools.VectorData
{
	/// <summary>
	/// Form that allows for visual configurations of vector layers.
	/// </summary>
	public partial class LayerPropertiesForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerPropertiesForm));
			this._textCaption = new DevExpress.XtraEditors.TextEdit();
			this._checkLabelsVisible = new DevExpress.XtraEditors.CheckEdit();
			this._tloStyle = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this._radioPointCircle = new DevExpress.XtraEditors.CheckEdit();
			this._radioPointSphere = new DevExpress.XtraEditors.CheckEdit();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this._radioPointSymbol = new DevExpress.XtraEditors.CheckEdit();
			this._pbSymbol = new System.Windows.Forms.PictureBox();
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this._radioLineSimpleQuad = new DevExpress.XtraEditors.CheckEdit();
			this.label7 = new DevExpress.XtraEditors.LabelControl();
			this._radioLineSegmentedWall = new DevExpress.XtraEditors.CheckEdit();
			this._radioLineSegmentedQuad = new DevExpress.XtraEditors.CheckEdit();
			this._radioLineSimpleWall = new DevExpress.XtraEditors.CheckEdit();
			this._radioLineSimplePlane = new DevExpress.XtraEditors.CheckEdit();
			this._radioLineSegmentedPlane = new DevExpress.XtraEditors.CheckEdit();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this._radioPolygonSimple = new DevExpress.XtraEditors.CheckEdit();
			this.label8 = new DevExpress.XtraEditors.LabelControl();
			this._radioPolygonFrame = new DevExpress.XtraEditors.CheckEdit();
			this._radioPolygonBordered = new DevExpress.XtraEditors.CheckEdit();
			this.label10 = new DevExpress.XtraEditors.LabelControl();
			this._checkMeasureVisible = new DevExpress.XtraEditors.CheckEdit();
			this._checkOffsetRelativeToTerrain = new DevExpress.XtraEditors.CheckEdit();
			this._checkGeometryVisible = new DevExpress.XtraEditors.CheckEdit();
			this._checkTooltipVisible = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._ceColor = new DevExpress.XtraEditors.ColorPickEdit();
			this._udOffset = new DevExpress.XtraEditors.SpinEdit();
			this._udMaxScale = new DevExpress.XtraEditors.SpinEdit();
			this._mgrBar = new DevExpress.XtraBars.BarManager(this.components);
			this._barMappings = new DevExpress.XtraBars.Bar();
			this._barBtnAddMapping = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRemoveMapping = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnAutomaticMappings = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnImportMappings = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnExportMappings = new DevExpress.XtraBars.BarButtonItem();
			this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this._lblMinScale = new DevExpress.XtraEditors.LabelControl();
			this._lblMaxScale = new DevExpress.XtraEditors.LabelControl();
			this._udMinScale = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this._checkPanoramaHeightOnly = new DevExpress.XtraEditors.CheckEdit();
			this._checkCreatePlanarFeatures = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
			this._checkSelectable = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
			this._checkMapTooltip = new DevExpress.XtraEditors.CheckEdit();
			this._checkMapVisible = new DevExpress.XtraEditors.CheckEdit();
			this._checkLabelsVisible2D = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
			this._textType = new DevExpress.XtraEditors.TextEdit();
			this._textUri = new DevExpress.XtraEditors.TextEdit();
			this._comboSymbolAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this._lblType = new DevExpress.XtraEditors.LabelControl();
			this._lblUri = new DevExpress.XtraEditors.LabelControl();
			this._comboActionAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this._comboScaleAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this._comboHeightAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this._comboLabelAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this._comboIdAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this._lblId = new DevExpress.XtraEditors.LabelControl();
			this._lblLabel = new DevExpress.XtraEditors.LabelControl();
			this._lblHeight = new DevExpress.XtraEditors.LabelControl();
			this._lblScale = new DevExpress.XtraEditors.LabelControl();
			this._lblColor = new DevExpress.XtraEditors.LabelControl();
			this._lblAction = new DevExpress.XtraEditors.LabelControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this._comboColorAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
			this._btnCleanup = new DevExpress.XtraEditors.SimpleButton();
			this._ttControls = new System.Windows.Forms.ToolTip(this.components);
			this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
			this._tabOptions = new DevExpress.XtraTab.XtraTabPage();
			this._tabDatasource = new DevExpress.XtraTab.XtraTabPage();
			this._tabColorMappings = new DevExpress.XtraTab.XtraTabPage();
			this._gridMappings = new DevExpress.XtraGrid.GridControl();
			this._gvMappings = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._colValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this._colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this._rpeMappedColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this._tabMapping = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this._udPlaneMarkerRadius = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowPlaneMarker = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this._checkInputRequest = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this._spinOffsetPointOffset = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this._spinMinimumObjectRadius = new DevExpress.XtraEditors.SpinEdit();
			this._spinMaximumObjectRadius = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this._checkSnapToLineCenter = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
			this._clbFeatureTypes = new DevExpress.XtraEditors.CheckedListBoxControl();
			this._ctrlCustomizer = new global::AlvoZo.UI.Controls.MeasurementCategoryCustomizer();
			this._tabExport = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this._radioExportExcel3d = new DevExpress.XtraEditors.CheckEdit();
			this._btnExportExcel = new DevExpress.XtraEditors.SimpleButton();
			this._btnBrowseExcel = new DevExpress.XtraEditors.SimpleButton();
			this._checkExportMeta = new DevExpress.XtraEditors.CheckEdit();
			this._textExcelFilename = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this._btnExportShape = new DevExpress.XtraEditors.SimpleButton();
			this._radioExportShape2d = new DevExpress.XtraEditors.CheckEdit();
			this._checkExportPolygons = new DevExpress.XtraEditors.CheckEdit();
			this._btnBrowsePolygons = new DevExpress.XtraEditors.SimpleButton();
			this._btnBrowseLines = new DevExpress.XtraEditors.SimpleButton();
			this._btnBrowsePoints = new DevExpress.XtraEditors.SimpleButton();
			this._checkExportLines = new DevExpress.XtraEditors.CheckEdit();
			this._checkExportPoints = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
			this._textPointExportPath = new DevExpress.XtraEditors.TextEdit();
			this._textLineExportPath = new DevExpress.XtraEditors.TextEdit();
			this._textPolygonExportPath = new DevExpress.XtraEditors.TextEdit();
			this._radioExportShape3d = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
			this._radioExportExcel2d = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
			this._spinScale = new DevExpress.XtraEditors.SpinEdit();
			this._spinMapScale = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
			this._mgrSplash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::AlvoZo.UI.Forms.DefaultWaitForm), true, true);
			((System.ComponentModel.ISupportInitialize)(this._textCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkLabelsVisible.Properties)).BeginInit();
			this._tloStyle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioPointCircle.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPointSphere.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPointSymbol.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pbSymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSimpleQuad.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSegmentedWall.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSegmentedQuad.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSimpleWall.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSimplePlane.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSegmentedPlane.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioPolygonSimple.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPolygonFrame.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPolygonBordered.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMeasureVisible.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkOffsetRelativeToTerrain.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkGeometryVisible.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkTooltipVisible.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udOffset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udMaxScale.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udMinScale.Properties)).BeginInit();
			this.tableLayoutPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkPanoramaHeightOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkCreatePlanarFeatures.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkSelectable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMapTooltip.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMapVisible.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkLabelsVisible2D.Properties)).BeginInit();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textUri.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboSymbolAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboActionAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboScaleAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboHeightAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboLabelAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboIdAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboColorAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
			this._ctrlTabs.SuspendLayout();
			this._tabOptions.SuspendLayout();
			this._tabDatasource.SuspendLayout();
			this._tabColorMappings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridMappings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvMappings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._rpeMappedColor)).BeginInit();
			this._tabMapping.SuspendLayout();
			this.tableLayoutPanel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._udPlaneMarkerRadius.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowPlaneMarker.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkInputRequest.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinOffsetPointOffset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMinimumObjectRadius.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMaximumObjectRadius.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkSnapToLineCenter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._clbFeatureTypes)).BeginInit();
			this._tabExport.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioExportExcel3d.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportMeta.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textExcelFilename.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioExportShape2d.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportPolygons.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportLines.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportPoints.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textPointExportPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textLineExportPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textPolygonExportPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioExportShape3d.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioExportExcel2d.Properties)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._spinScale.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMapScale.Properties)).BeginInit();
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
			// _textCaption
			// 
			resources.ApplyResources(this._textCaption, "_textCaption");
			this._textCaption.Name = "_textCaption";
			this._textCaption.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textCaption, ((bool)(resources.GetObject("_textCaption.ShowHelp"))));
			// 
			// _checkLabelsVisible
			// 
			resources.ApplyResources(this._checkLabelsVisible, "_checkLabelsVisible");
			this._checkLabelsVisible.Name = "_checkLabelsVisible";
			this._checkLabelsVisible.Properties.AutoWidth = true;
			this._checkLabelsVisible.Properties.Caption = resources.GetString("_checkLabelsVisible.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkLabelsVisible, ((bool)(resources.GetObject("_checkLabelsVisible.ShowHelp"))));
			this._checkLabelsVisible.CheckedChanged += new System.EventHandler(this.OnLabelsVisibleCheckedChanged);
			// 
			// _tloStyle
			// 
			resources.ApplyResources(this._tloStyle, "_tloStyle");
			this.tableLayoutPanel1.SetColumnSpan(this._tloStyle, 4);
			this._tloStyle.Controls.Add(this.panel1, 0, 0);
			this._tloStyle.Controls.Add(this.panel2, 1, 0);
			this._tloStyle.Controls.Add(this.panel3, 2, 0);
			this._tloStyle.Name = "_tloStyle";
			this._hlpProvider.SetShowHelp(this._tloStyle, ((bool)(resources.GetObject("_tloStyle.ShowHelp"))));
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.tableLayoutPanel8);
			this.panel1.Controls.Add(this._pbSymbol);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this._hlpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			// 
			// tableLayoutPanel8
			// 
			resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
			this.tableLayoutPanel8.Controls.Add(this._radioPointCircle, 0, 1);
			this.tableLayoutPanel8.Controls.Add(this._radioPointSphere, 0, 2);
			this.tableLayoutPanel8.Controls.Add(this.label6, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this._radioPointSymbol, 0, 3);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel8, ((bool)(resources.GetObject("tableLayoutPanel8.ShowHelp"))));
			// 
			// _radioPointCircle
			// 
			resources.ApplyResources(this._radioPointCircle, "_radioPointCircle");
			this._radioPointCircle.Name = "_radioPointCircle";
			this._radioPointCircle.Properties.AutoWidth = true;
			this._radioPointCircle.Properties.Caption = resources.GetString("_radioPointCircle.Properties.Caption");
			this._radioPointCircle.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioPointCircle.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioPointCircle, ((bool)(resources.GetObject("_radioPointCircle.ShowHelp"))));
			this._radioPointCircle.TabStop = false;
			this._radioPointCircle.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _radioPointSphere
			// 
			resources.ApplyResources(this._radioPointSphere, "_radioPointSphere");
			this._radioPointSphere.Name = "_radioPointSphere";
			this._radioPointSphere.Properties.AutoWidth = true;
			this._radioPointSphere.Properties.Caption = resources.GetString("_radioPointSphere.Properties.Caption");
			this._radioPointSphere.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioPointSphere.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioPointSphere, ((bool)(resources.GetObject("_radioPointSphere.ShowHelp"))));
			this._radioPointSphere.TabStop = false;
			this._radioPointSphere.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// label6
			// 
			this.label6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label6.Appearance.Font")));
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			// 
			// _radioPointSymbol
			// 
			resources.ApplyResources(this._radioPointSymbol, "_radioPointSymbol");
			this._radioPointSymbol.Name = "_radioPointSymbol";
			this._radioPointSymbol.Properties.AutoWidth = true;
			this._radioPointSymbol.Properties.Caption = resources.GetString("_radioPointSymbol.Properties.Caption");
			this._radioPointSymbol.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioPointSymbol.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioPointSymbol, ((bool)(resources.GetObject("_radioPointSymbol.ShowHelp"))));
			this._radioPointSymbol.TabStop = false;
			this._radioPointSymbol.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _pbSymbol
			// 
			resources.ApplyResources(this._pbSymbol, "_pbSymbol");
			this._pbSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._pbSymbol.Cursor = System.Windows.Forms.Cursors.Hand;
			this._pbSymbol.Name = "_pbSymbol";
			this._hlpProvider.SetShowHelp(this._pbSymbol, ((bool)(resources.GetObject("_pbSymbol.ShowHelp"))));
			this._pbSymbol.TabStop = false;
			this._pbSymbol.Click += new System.EventHandler(this.OnSymbolImageClick);
			// 
			// panel2
			// 
			this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.tableLayoutPanel6);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this._hlpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			// 
			// tableLayoutPanel6
			// 
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.tableLayoutPanel6.Controls.Add(this._radioLineSimpleQuad, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this._radioLineSegmentedWall, 0, 6);
			this.tableLayoutPanel6.Controls.Add(this._radioLineSegmentedQuad, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this._radioLineSimpleWall, 0, 5);
			this.tableLayoutPanel6.Controls.Add(this._radioLineSimplePlane, 0, 3);
			this.tableLayoutPanel6.Controls.Add(this._radioLineSegmentedPlane, 0, 4);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel6, ((bool)(resources.GetObject("tableLayoutPanel6.ShowHelp"))));
			// 
			// _radioLineSimpleQuad
			// 
			resources.ApplyResources(this._radioLineSimpleQuad, "_radioLineSimpleQuad");
			this._radioLineSimpleQuad.Name = "_radioLineSimpleQuad";
			this._radioLineSimpleQuad.Properties.AutoWidth = true;
			this._radioLineSimpleQuad.Properties.Caption = resources.GetString("_radioLineSimpleQuad.Properties.Caption");
			this._radioLineSimpleQuad.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioLineSimpleQuad.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioLineSimpleQuad, ((bool)(resources.GetObject("_radioLineSimpleQuad.ShowHelp"))));
			this._radioLineSimpleQuad.TabStop = false;
			this._radioLineSimpleQuad.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// label7
			// 
			this.label7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label7.Appearance.Font")));
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
			// 
			// _radioLineSegmentedWall
			// 
			resources.ApplyResources(this._radioLineSegmentedWall, "_radioLineSegmentedWall");
			this._radioLineSegmentedWall.Name = "_radioLineSegmentedWall";
			this._radioLineSegmentedWall.Properties.AutoWidth = true;
			this._radioLineSegmentedWall.Properties.Caption = resources.GetString("_radioLineSegmentedWall.Properties.Caption");
			this._radioLineSegmentedWall.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioLineSegmentedWall.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioLineSegmentedWall, ((bool)(resources.GetObject("_radioLineSegmentedWall.ShowHelp"))));
			this._radioLineSegmentedWall.TabStop = false;
			this._radioLineSegmentedWall.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _radioLineSegmentedQuad
			// 
			resources.ApplyResources(this._radioLineSegmentedQuad, "_radioLineSegmentedQuad");
			this._radioLineSegmentedQuad.Name = "_radioLineSegmentedQuad";
			this._radioLineSegmentedQuad.Properties.AutoWidth = true;
			this._radioLineSegmentedQuad.Properties.Caption = resources.GetString("_radioLineSegmentedQuad.Properties.Caption");
			this._radioLineSegmentedQuad.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioLineSegmentedQuad.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioLineSegmentedQuad, ((bool)(resources.GetObject("_radioLineSegmentedQuad.ShowHelp"))));
			this._radioLineSegmentedQuad.TabStop = false;
			this._radioLineSegmentedQuad.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _radioLineSimpleWall
			// 
			resources.ApplyResources(this._radioLineSimpleWall, "_radioLineSimpleWall");
			this._radioLineSimpleWall.Name = "_radioLineSimpleWall";
			this._radioLineSimpleWall.Properties.AutoWidth = true;
			this._radioLineSimpleWall.Properties.Caption = resources.GetString("_radioLineSimpleWall.Properties.Caption");
			this._radioLineSimpleWall.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioLineSimpleWall.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioLineSimpleWall, ((bool)(resources.GetObject("_radioLineSimpleWall.ShowHelp"))));
			this._radioLineSimpleWall.TabStop = false;
			this._radioLineSimpleWall.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _radioLineSimplePlane
			// 
			resources.ApplyResources(this._radioLineSimplePlane, "_radioLineSimplePlane");
			this._radioLineSimplePlane.Name = "_radioLineSimplePlane";
			this._radioLineSimplePlane.Properties.AutoWidth = true;
			this._radioLineSimplePlane.Properties.Caption = resources.GetString("_radioLineSimplePlane.Properties.Caption");
			this._radioLineSimplePlane.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioLineSimplePlane.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioLineSimplePlane, ((bool)(resources.GetObject("_radioLineSimplePlane.ShowHelp"))));
			this._radioLineSimplePlane.TabStop = false;
			this._radioLineSimplePlane.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _radioLineSegmentedPlane
			// 
			resources.ApplyResources(this._radioLineSegmentedPlane, "_radioLineSegmentedPlane");
			this._radioLineSegmentedPlane.Name = "_radioLineSegmentedPlane";
			this._radioLineSegmentedPlane.Properties.AutoWidth = true;
			this._radioLineSegmentedPlane.Properties.Caption = resources.GetString("_radioLineSegmentedPlane.Properties.Caption");
			this._radioLineSegmentedPlane.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioLineSegmentedPlane.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioLineSegmentedPlane, ((bool)(resources.GetObject("_radioLineSegmentedPlane.ShowHelp"))));
			this._radioLineSegmentedPlane.TabStop = false;
			this._radioLineSegmentedPlane.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// panel3
			// 
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.tableLayoutPanel5);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			this._hlpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this._radioPolygonSimple, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.label8, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this._radioPolygonFrame, 0, 3);
			this.tableLayoutPanel5.Controls.Add(this._radioPolygonBordered, 0, 2);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
			// 
			// _radioPolygonSimple
			// 
			resources.ApplyResources(this._radioPolygonSimple, "_radioPolygonSimple");
			this._radioPolygonSimple.Name = "_radioPolygonSimple";
			this._radioPolygonSimple.Properties.AutoWidth = true;
			this._radioPolygonSimple.Properties.Caption = resources.GetString("_radioPolygonSimple.Properties.Caption");
			this._radioPolygonSimple.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioPolygonSimple.Properties.RadioGroupIndex = 2;
			this._hlpProvider.SetShowHelp(this._radioPolygonSimple, ((bool)(resources.GetObject("_radioPolygonSimple.ShowHelp"))));
			this._radioPolygonSimple.TabStop = false;
			this._radioPolygonSimple.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// label8
			// 
			this.label8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label8.Appearance.Font")));
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
			// 
			// _radioPolygonFrame
			// 
			resources.ApplyResources(this._radioPolygonFrame, "_radioPolygonFrame");
			this._radioPolygonFrame.Name = "_radioPolygonFrame";
			this._radioPolygonFrame.Properties.AutoWidth = true;
			this._radioPolygonFrame.Properties.Caption = resources.GetString("_radioPolygonFrame.Properties.Caption");
			this._radioPolygonFrame.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioPolygonFrame.Properties.RadioGroupIndex = 2;
			this._hlpProvider.SetShowHelp(this._radioPolygonFrame, ((bool)(resources.GetObject("_radioPolygonFrame.ShowHelp"))));
			this._radioPolygonFrame.TabStop = false;
			this._radioPolygonFrame.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// _radioPolygonBordered
			// 
			resources.ApplyResources(this._radioPolygonBordered, "_radioPolygonBordered");
			this._radioPolygonBordered.Name = "_radioPolygonBordered";
			this._radioPolygonBordered.Properties.AutoWidth = true;
			this._radioPolygonBordered.Properties.Caption = resources.GetString("_radioPolygonBordered.Properties.Caption");
			this._radioPolygonBordered.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioPolygonBordered.Properties.RadioGroupIndex = 2;
			this._hlpProvider.SetShowHelp(this._radioPolygonBordered, ((bool)(resources.GetObject("_radioPolygonBordered.ShowHelp"))));
			this._radioPolygonBordered.TabStop = false;
			this._radioPolygonBordered.CheckedChanged += new System.EventHandler(this.OnStyleRadioCheckedChanged);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
			// 
			// _checkMeasureVisible
			// 
			resources.ApplyResources(this._checkMeasureVisible, "_checkMeasureVisible");
			this._checkMeasureVisible.Name = "_checkMeasureVisible";
			this._checkMeasureVisible.Properties.AutoWidth = true;
			this._checkMeasureVisible.Properties.Caption = resources.GetString("_checkMeasureVisible.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkMeasureVisible, ((bool)(resources.GetObject("_checkMeasureVisible.ShowHelp"))));
			this._checkMeasureVisible.CheckedChanged += new System.EventHandler(this.OnMeasureVisibleCheckedChanged);
			// 
			// _checkOffsetRelativeToTerrain
			// 
			resources.ApplyResources(this._checkOffsetRelativeToTerrain, "_checkOffsetRelativeToTerrain");
			this._checkOffsetRelativeToTerrain.Name = "_checkOffsetRelativeToTerrain";
			this._checkOffsetRelativeToTerrain.Properties.AutoWidth = true;
			this._checkOffsetRelativeToTerrain.Properties.Caption = resources.GetString("_checkOffsetRelativeToTerrain.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkOffsetRelativeToTerrain, ((bool)(resources.GetObject("_checkOffsetRelativeToTerrain.ShowHelp"))));
			this._checkOffsetRelativeToTerrain.CheckedChanged += new System.EventHandler(this.OnHeightOffsetRelativeCheckedChanged);
			// 
			// _checkGeometryVisible
			// 
			resources.ApplyResources(this._checkGeometryVisible, "_checkGeometryVisible");
			this._checkGeometryVisible.Name = "_checkGeometryVisible";
			this._checkGeometryVisible.Properties.AutoWidth = true;
			this._checkGeometryVisible.Properties.Caption = resources.GetString("_checkGeometryVisible.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkGeometryVisible, ((bool)(resources.GetObject("_checkGeometryVisible.ShowHelp"))));
			this._checkGeometryVisible.CheckedChanged += new System.EventHandler(this.OnGeometryVisibleCheckedChanged);
			// 
			// _checkTooltipVisible
			// 
			resources.ApplyResources(this._checkTooltipVisible, "_checkTooltipVisible");
			this._checkTooltipVisible.Name = "_checkTooltipVisible";
			this._checkTooltipVisible.Properties.AutoWidth = true;
			this._checkTooltipVisible.Properties.Caption = resources.GetString("_checkTooltipVisible.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkTooltipVisible, ((bool)(resources.GetObject("_checkTooltipVisible.ShowHelp"))));
			this._checkTooltipVisible.CheckedChanged += new System.EventHandler(this.OnTooltipVisibleCheckeckChanged);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this._ceColor, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._udOffset, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this.label10, 2, 9);
			this.tableLayoutPanel1.Controls.Add(this._udMaxScale, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this._lblMinScale, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this._lblMaxScale, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this._udMinScale, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel9, 1, 10);
			this.tableLayoutPanel1.Controls.Add(this._tloStyle, 1, 11);
			this.tableLayoutPanel1.Controls.Add(this._checkGeometryVisible, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this._checkLabelsVisible, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.labelControl7, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.labelControl8, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.labelControl24, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.labelControl25, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelControl26, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._checkSelectable, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl27, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._checkMapTooltip, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this._checkTooltipVisible, 3, 7);
			this.tableLayoutPanel1.Controls.Add(this._checkMeasureVisible, 4, 7);
			this.tableLayoutPanel1.Controls.Add(this._checkMapVisible, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this._checkLabelsVisible2D, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this._spinScale, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this._spinMapScale, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.labelControl38, 2, 8);
			this.tableLayoutPanel1.Controls.Add(this.labelControl39, 2, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// _ceColor
			// 
			resources.ApplyResources(this._ceColor, "_ceColor");
			this._ceColor.Name = "_ceColor";
			this._ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceColor.Properties.Buttons"))))});
			this._ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._ceColor, ((bool)(resources.GetObject("_ceColor.ShowHelp"))));
			this._ceColor.ColorChanged += new System.EventHandler(this.OnColorEditChanged);
			// 
			// _udOffset
			// 
			resources.ApplyResources(this._udOffset, "_udOffset");
			this._udOffset.Name = "_udOffset";
			this._udOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udOffset.Properties.Buttons"))))});
			this._udOffset.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._udOffset.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this._udOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._udOffset.Properties.Mask.EditMask = resources.GetString("_udOffset.Properties.Mask.EditMask");
			this._udOffset.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udOffset.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udOffset.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._udOffset.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this._hlpProvider.SetShowHelp(this._udOffset, ((bool)(resources.GetObject("_udOffset.ShowHelp"))));
			this._udOffset.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
			// 
			// _udMaxScale
			// 
			resources.ApplyResources(this._udMaxScale, "_udMaxScale");
			this._udMaxScale.MenuManager = this._mgrBar;
			this._udMaxScale.Name = "_udMaxScale";
			this._udMaxScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMaxScale.Properties.Buttons"))))});
			this._udMaxScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._udMaxScale.Properties.Mask.EditMask = resources.GetString("_udMaxScale.Properties.Mask.EditMask");
			this._udMaxScale.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMaxScale.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udMaxScale.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this._hlpProvider.SetShowHelp(this._udMaxScale, ((bool)(resources.GetObject("_udMaxScale.ShowHelp"))));
			this._udMaxScale.ValueChanged += new System.EventHandler(this.OnMaxScaleValueChanged);
			// 
			// _mgrBar
			// 
			this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barMappings});
			this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories")))});
			this._mgrBar.DockControls.Add(this.barDockControlTop);
			this._mgrBar.DockControls.Add(this.barDockControlBottom);
			this._mgrBar.DockControls.Add(this.barDockControlLeft);
			this._mgrBar.DockControls.Add(this.barDockControlRight);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
			this._mgrBar.Form = this;
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnAddMapping,
            this._barBtnRemoveMapping,
            this._barBtnAutomaticMappings,
            this._barBtnImportMappings,
            this._barBtnExportMappings});
			this._mgrBar.MaxItemId = 5;
			// 
			// _barMappings
			// 
			this._barMappings.BarName = "Custom 4";
			this._barMappings.DockCol = 0;
			this._barMappings.DockRow = 0;
			this._barMappings.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barMappings.FloatLocation = new System.Drawing.Point(503, 209);
			this._barMappings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddMapping),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemoveMapping),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAutomaticMappings, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportMappings, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExportMappings)});
			this._barMappings.OptionsBar.AllowQuickCustomization = false;
			this._barMappings.OptionsBar.DisableClose = true;
			this._barMappings.OptionsBar.DisableCustomization = true;
			this._barMappings.OptionsBar.DrawBorder = false;
			this._barMappings.OptionsBar.DrawDragBorder = false;
			this._barMappings.OptionsBar.UseWholeRow = true;
			this._barMappings.StandaloneBarDockControl = this.standaloneBarDockControl1;
			resources.ApplyResources(this._barMappings, "_barMappings");
			// 
			// _barBtnAddMapping
			// 
			resources.ApplyResources(this._barBtnAddMapping, "_barBtnAddMapping");
			this._barBtnAddMapping.CategoryGuid = new System.Guid("bf4e8419-80e0-4066-9cb8-789bec294b2e");
			this._barBtnAddMapping.Glyph = global::AlvoZo.Properties.Resources.imgNavigatePlus16;
			this._barBtnAddMapping.Id = 0;
			this._barBtnAddMapping.Name = "_barBtnAddMapping";
			this._barBtnAddMapping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddMappingBtnClick);
			// 
			// _barBtnRemoveMapping
			// 
			resources.ApplyResources(this._barBtnRemoveMapping, "_barBtnRemoveMapping");
			this._barBtnRemoveMapping.CategoryGuid = new System.Guid("bf4e8419-80e0-4066-9cb8-789bec294b2e");
			this._barBtnRemoveMapping.Glyph = global::AlvoZo.Properties.Resources.imgNavigateMinus16;
			this._barBtnRemoveMapping.Id = 1;
			this._barBtnRemoveMapping.Name = "_barBtnRemoveMapping";
			this._barBtnRemoveMapping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveMappingBtnClick);
			// 
			// _barBtnAutomaticMappings
			// 
			resources.ApplyResources(this._barBtnAutomaticMappings, "_barBtnAutomaticMappings");
			this._barBtnAutomaticMappings.CategoryGuid = new System.Guid("bf4e8419-80e0-4066-9cb8-789bec294b2e");
			this._barBtnAutomaticMappings.Glyph = global::AlvoZo.Properties.Resources.imgAutomatic16;
			this._barBtnAutomaticMappings.Id = 4;
			this._barBtnAutomaticMappings.Name = "_barBtnAutomaticMappings";
			this._barBtnAutomaticMappings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAutomaticColorMappingBtnClick);
			// 
			// _barBtnImportMappings
			// 
			resources.ApplyResources(this._barBtnImportMappings, "_barBtnImportMappings");
			this._barBtnImportMappings.CategoryGuid = new System.Guid("bf4e8419-80e0-4066-9cb8-789bec294b2e");
			this._barBtnImportMappings.Glyph = global::AlvoZo.Properties.Resources.imgImport16;
			this._barBtnImportMappings.Id = 2;
			this._barBtnImportMappings.Name = "_barBtnImportMappings";
			this._barBtnImportMappings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportMappingsBtnClick);
			// 
			// _barBtnExportMappings
			// 
			resources.ApplyResources(this._barBtnExportMappings, "_barBtnExportMappings");
			this._barBtnExportMappings.CategoryGuid = new System.Guid("bf4e8419-80e0-4066-9cb8-789bec294b2e");
			this._barBtnExportMappings.Glyph = global::AlvoZo.Properties.Resources.imgExport16;
			this._barBtnExportMappings.Id = 3;
			this._barBtnExportMappings.Name = "_barBtnExportMappings";
			this._barBtnExportMappings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportMappingsBtnClick);
			// 
			// standaloneBarDockControl1
			// 
			resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
			this.standaloneBarDockControl1.CausesValidation = false;
			this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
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
			// _lblMinScale
			// 
			resources.ApplyResources(this._lblMinScale, "_lblMinScale");
			this._lblMinScale.Name = "_lblMinScale";
			this._hlpProvider.SetShowHelp(this._lblMinScale, ((bool)(resources.GetObject("_lblMinScale.ShowHelp"))));
			// 
			// _lblMaxScale
			// 
			resources.ApplyResources(this._lblMaxScale, "_lblMaxScale");
			this._lblMaxScale.Name = "_lblMaxScale";
			this._hlpProvider.SetShowHelp(this._lblMaxScale, ((bool)(resources.GetObject("_lblMaxScale.ShowHelp"))));
			// 
			// _udMinScale
			// 
			resources.ApplyResources(this._udMinScale, "_udMinScale");
			this._udMinScale.MenuManager = this._mgrBar;
			this._udMinScale.Name = "_udMinScale";
			this._udMinScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMinScale.Properties.Buttons"))))});
			this._udMinScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._udMinScale.Properties.Mask.EditMask = resources.GetString("_udMinScale.Properties.Mask.EditMask");
			this._udMinScale.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMinScale.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udMinScale.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this._hlpProvider.SetShowHelp(this._udMinScale, ((bool)(resources.GetObject("_udMinScale.ShowHelp"))));
			this._udMinScale.ValueChanged += new System.EventHandler(this.OnMinScaleValueChanged);
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
			this.labelControl4.Name = "labelControl4";
			this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
			this.label3.Name = "label3";
			this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			// 
			// tableLayoutPanel9
			// 
			resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel9, 4);
			this.tableLayoutPanel9.Controls.Add(this._checkOffsetRelativeToTerrain, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this._checkPanoramaHeightOnly, 0, 1);
			this.tableLayoutPanel9.Controls.Add(this._checkCreatePlanarFeatures, 0, 2);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel9, ((bool)(resources.GetObject("tableLayoutPanel9.ShowHelp"))));
			// 
			// _checkPanoramaHeightOnly
			// 
			resources.ApplyResources(this._checkPanoramaHeightOnly, "_checkPanoramaHeightOnly");
			this._checkPanoramaHeightOnly.MenuManager = this._mgrBar;
			this._checkPanoramaHeightOnly.Name = "_checkPanoramaHeightOnly";
			this._checkPanoramaHeightOnly.Properties.AutoWidth = true;
			this._checkPanoramaHeightOnly.Properties.Caption = resources.GetString("_checkPanoramaHeightOnly.Properties.Caption");
			this._checkPanoramaHeightOnly.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkPanoramaHeightOnly, ((bool)(resources.GetObject("_checkPanoramaHeightOnly.ShowHelp"))));
			this._checkPanoramaHeightOnly.CheckedChanged += new System.EventHandler(this.OnHeightOffsetRelativeCheckedChanged);
			// 
			// _checkCreatePlanarFeatures
			// 
			resources.ApplyResources(this._checkCreatePlanarFeatures, "_checkCreatePlanarFeatures");
			this._checkCreatePlanarFeatures.MenuManager = this._mgrBar;
			this._checkCreatePlanarFeatures.Name = "_checkCreatePlanarFeatures";
			this._checkCreatePlanarFeatures.Properties.AutoWidth = true;
			this._checkCreatePlanarFeatures.Properties.Caption = resources.GetString("_checkCreatePlanarFeatures.Properties.Caption");
			this._checkCreatePlanarFeatures.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkCreatePlanarFeatures, ((bool)(resources.GetObject("_checkCreatePlanarFeatures.ShowHelp"))));
			this._checkCreatePlanarFeatures.CheckedChanged += new System.EventHandler(this.OnHeightOffsetRelativeCheckedChanged);
			// 
			// labelControl5
			// 
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
			this.labelControl5.Name = "labelControl5";
			this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
			// 
			// labelControl6
			// 
			resources.ApplyResources(this.labelControl6, "labelControl6");
			this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
			this.labelControl6.Name = "labelControl6";
			this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
			// 
			// labelControl7
			// 
			resources.ApplyResources(this.labelControl7, "labelControl7");
			this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
			this.labelControl7.Name = "labelControl7";
			this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(resources.GetObject("labelControl7.ShowHelp"))));
			// 
			// labelControl8
			// 
			resources.ApplyResources(this.labelControl8, "labelControl8");
			this.labelControl8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl8.Appearance.Font")));
			this.labelControl8.Name = "labelControl8";
			this._hlpProvider.SetShowHelp(this.labelControl8, ((bool)(resources.GetObject("labelControl8.ShowHelp"))));
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// labelControl24
			// 
			this.labelControl24.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl24.Appearance.Font")));
			resources.ApplyResources(this.labelControl24, "labelControl24");
			this.labelControl24.Name = "labelControl24";
			this._hlpProvider.SetShowHelp(this.labelControl24, ((bool)(resources.GetObject("labelControl24.ShowHelp"))));
			// 
			// labelControl25
			// 
			this.labelControl25.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl25.Appearance.Font")));
			resources.ApplyResources(this.labelControl25, "labelControl25");
			this.labelControl25.Name = "labelControl25";
			this._hlpProvider.SetShowHelp(this.labelControl25, ((bool)(resources.GetObject("labelControl25.ShowHelp"))));
			// 
			// labelControl26
			// 
			resources.ApplyResources(this.labelControl26, "labelControl26");
			this.labelControl26.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl26.Appearance.Font")));
			this.labelControl26.Name = "labelControl26";
			this._hlpProvider.SetShowHelp(this.labelControl26, ((bool)(resources.GetObject("labelControl26.ShowHelp"))));
			// 
			// _checkSelectable
			// 
			resources.ApplyResources(this._checkSelectable, "_checkSelectable");
			this._checkSelectable.Name = "_checkSelectable";
			this._checkSelectable.Properties.Caption = resources.GetString("_checkSelectable.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkSelectable, ((bool)(resources.GetObject("_checkSelectable.ShowHelp"))));
			this._checkSelectable.CheckedChanged += new System.EventHandler(this.OnSelectableCheckedChanged);
			// 
			// labelControl27
			// 
			resources.ApplyResources(this.labelControl27, "labelControl27");
			this.labelControl27.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl27.Appearance.Font")));
			this.labelControl27.Name = "labelControl27";
			this._hlpProvider.SetShowHelp(this.labelControl27, ((bool)(resources.GetObject("labelControl27.ShowHelp"))));
			// 
			// _checkMapTooltip
			// 
			resources.ApplyResources(this._checkMapTooltip, "_checkMapTooltip");
			this._checkMapTooltip.Name = "_checkMapTooltip";
			this._checkMapTooltip.Properties.AutoWidth = true;
			this._checkMapTooltip.Properties.Caption = resources.GetString("_checkMapTooltip.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkMapTooltip, ((bool)(resources.GetObject("_checkMapTooltip.ShowHelp"))));
			this._checkMapTooltip.CheckedChanged += new System.EventHandler(this.OnTooltip2DVisibleCheckedChanged);
			// 
			// _checkMapVisible
			// 
			resources.ApplyResources(this._checkMapVisible, "_checkMapVisible");
			this._checkMapVisible.Name = "_checkMapVisible";
			this._checkMapVisible.Properties.AutoWidth = true;
			this._checkMapVisible.Properties.Caption = resources.GetString("_checkMapVisible.Properties.Caption");
			this._hlpProvider.SetShowHelp(this._checkMapVisible, ((bool)(resources.GetObject("_checkMapVisible.ShowHelp"))));
			this._checkMapVisible.CheckedChanged += new System.EventHandler(this.OnMapVisibleCheckedChanged);
			// 
			// _checkLabelsVisible2D
			// 
			resources.ApplyResources(this._checkLabelsVisible2D, "_checkLabelsVisible2D");
			this._checkLabelsVisible2D.MenuManager = this._mgrBar;
			this._checkLabelsVisible2D.Name = "_checkLabelsVisible2D";
			this._checkLabelsVisible2D.Properties.AutoWidth = true;
			this._checkLabelsVisible2D.Properties.Caption = resources.GetString("_checkLabelsVisible2D.Properties.Caption");
			this._checkLabelsVisible2D.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkLabelsVisible2D, ((bool)(resources.GetObject("_checkLabelsVisible2D.ShowHelp"))));
			this._checkLabelsVisible2D.CheckedChanged += new System.EventHandler(this.OnLabels2DVisibleCheckedChanged);
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.labelControl36, 0, 11);
			this.tableLayoutPanel3.Controls.Add(this._textType, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this._textUri, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this._comboSymbolAttribute, 1, 10);
			this.tableLayoutPanel3.Controls.Add(this._lblType, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this._lblUri, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this._comboActionAttribute, 1, 9);
			this.tableLayoutPanel3.Controls.Add(this._comboScaleAttribute, 1, 7);
			this.tableLayoutPanel3.Controls.Add(this._comboHeightAttribute, 1, 6);
			this.tableLayoutPanel3.Controls.Add(this._comboLabelAttribute, 1, 5);
			this.tableLayoutPanel3.Controls.Add(this._comboIdAttribute, 1, 4);
			this.tableLayoutPanel3.Controls.Add(this._lblId, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this._lblLabel, 0, 5);
			this.tableLayoutPanel3.Controls.Add(this._lblHeight, 0, 6);
			this.tableLayoutPanel3.Controls.Add(this._lblScale, 0, 7);
			this.tableLayoutPanel3.Controls.Add(this._lblColor, 0, 8);
			this.tableLayoutPanel3.Controls.Add(this._lblAction, 0, 9);
			this.tableLayoutPanel3.Controls.Add(this.label1, 0, 10);
			this.tableLayoutPanel3.Controls.Add(this._comboColorAttribute, 1, 8);
			this.tableLayoutPanel3.Controls.Add(this.labelControl22, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.labelControl23, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.labelControl37, 1, 12);
			this.tableLayoutPanel3.Controls.Add(this._btnCleanup, 1, 13);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
			// 
			// labelControl36
			// 
			this.labelControl36.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl36.Appearance.Font")));
			resources.ApplyResources(this.labelControl36, "labelControl36");
			this.labelControl36.Name = "labelControl36";
			this._hlpProvider.SetShowHelp(this.labelControl36, ((bool)(resources.GetObject("labelControl36.ShowHelp"))));
			// 
			// _textType
			// 
			resources.ApplyResources(this._textType, "_textType");
			this._textType.Name = "_textType";
			this._textType.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textType, ((bool)(resources.GetObject("_textType.ShowHelp"))));
			// 
			// _textUri
			// 
			resources.ApplyResources(this._textUri, "_textUri");
			this._textUri.Name = "_textUri";
			this._textUri.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textUri, ((bool)(resources.GetObject("_textUri.ShowHelp"))));
			// 
			// _comboSymbolAttribute
			// 
			resources.ApplyResources(this._comboSymbolAttribute, "_comboSymbolAttribute");
			this._comboSymbolAttribute.Name = "_comboSymbolAttribute";
			this._comboSymbolAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboSymbolAttribute.Properties.Buttons"))))});
			this._comboSymbolAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboSymbolAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboSymbolAttribute, ((bool)(resources.GetObject("_comboSymbolAttribute.ShowHelp"))));
			this._comboSymbolAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// _lblType
			// 
			resources.ApplyResources(this._lblType, "_lblType");
			this._lblType.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblType.Appearance.Font")));
			this._lblType.Name = "_lblType";
			this._hlpProvider.SetShowHelp(this._lblType, ((bool)(resources.GetObject("_lblType.ShowHelp"))));
			// 
			// _lblUri
			// 
			resources.ApplyResources(this._lblUri, "_lblUri");
			this._lblUri.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblUri.Appearance.Font")));
			this._lblUri.Name = "_lblUri";
			this._hlpProvider.SetShowHelp(this._lblUri, ((bool)(resources.GetObject("_lblUri.ShowHelp"))));
			// 
			// _comboActionAttribute
			// 
			resources.ApplyResources(this._comboActionAttribute, "_comboActionAttribute");
			this._comboActionAttribute.Name = "_comboActionAttribute";
			this._comboActionAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboActionAttribute.Properties.Buttons"))))});
			this._comboActionAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboActionAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboActionAttribute, ((bool)(resources.GetObject("_comboActionAttribute.ShowHelp"))));
			this._comboActionAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// _comboScaleAttribute
			// 
			resources.ApplyResources(this._comboScaleAttribute, "_comboScaleAttribute");
			this._comboScaleAttribute.Name = "_comboScaleAttribute";
			this._comboScaleAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboScaleAttribute.Properties.Buttons"))))});
			this._comboScaleAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboScaleAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboScaleAttribute, ((bool)(resources.GetObject("_comboScaleAttribute.ShowHelp"))));
			this._comboScaleAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// _comboHeightAttribute
			// 
			resources.ApplyResources(this._comboHeightAttribute, "_comboHeightAttribute");
			this._comboHeightAttribute.Name = "_comboHeightAttribute";
			this._comboHeightAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboHeightAttribute.Properties.Buttons"))))});
			this._comboHeightAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboHeightAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboHeightAttribute, ((bool)(resources.GetObject("_comboHeightAttribute.ShowHelp"))));
			this._comboHeightAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// _comboLabelAttribute
			// 
			resources.ApplyResources(this._comboLabelAttribute, "_comboLabelAttribute");
			this._comboLabelAttribute.Name = "_comboLabelAttribute";
			this._comboLabelAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboLabelAttribute.Properties.Buttons"))))});
			this._comboLabelAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboLabelAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboLabelAttribute, ((bool)(resources.GetObject("_comboLabelAttribute.ShowHelp"))));
			this._comboLabelAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// _comboIdAttribute
			// 
			resources.ApplyResources(this._comboIdAttribute, "_comboIdAttribute");
			this._comboIdAttribute.Name = "_comboIdAttribute";
			this._comboIdAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboIdAttribute.Properties.Buttons"))))});
			this._comboIdAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboIdAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboIdAttribute, ((bool)(resources.GetObject("_comboIdAttribute.ShowHelp"))));
			this._comboIdAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// _lblId
			// 
			resources.ApplyResources(this._lblId, "_lblId");
			this._lblId.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblId.Appearance.Font")));
			this._lblId.Name = "_lblId";
			this._hlpProvider.SetShowHelp(this._lblId, ((bool)(resources.GetObject("_lblId.ShowHelp"))));
			// 
			// _lblLabel
			// 
			resources.ApplyResources(this._lblLabel, "_lblLabel");
			this._lblLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblLabel.Appearance.Font")));
			this._lblLabel.Name = "_lblLabel";
			this._hlpProvider.SetShowHelp(this._lblLabel, ((bool)(resources.GetObject("_lblLabel.ShowHelp"))));
			// 
			// _lblHeight
			// 
			resources.ApplyResources(this._lblHeight, "_lblHeight");
			this._lblHeight.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblHeight.Appearance.Font")));
			this._lblHeight.Name = "_lblHeight";
			this._hlpProvider.SetShowHelp(this._lblHeight, ((bool)(resources.GetObject("_lblHeight.ShowHelp"))));
			// 
			// _lblScale
			// 
			resources.ApplyResources(this._lblScale, "_lblScale");
			this._lblScale.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblScale.Appearance.Font")));
			this._lblScale.Name = "_lblScale";
			this._hlpProvider.SetShowHelp(this._lblScale, ((bool)(resources.GetObject("_lblScale.ShowHelp"))));
			// 
			// _lblColor
			// 
			resources.ApplyResources(this._lblColor, "_lblColor");
			this._lblColor.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblColor.Appearance.Font")));
			this._lblColor.Name = "_lblColor";
			this._hlpProvider.SetShowHelp(this._lblColor, ((bool)(resources.GetObject("_lblColor.ShowHelp"))));
			// 
			// _lblAction
			// 
			resources.ApplyResources(this._lblAction, "_lblAction");
			this._lblAction.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblAction.Appearance.Font")));
			this._lblAction.Name = "_lblAction";
			this._hlpProvider.SetShowHelp(this._lblAction, ((bool)(resources.GetObject("_lblAction.ShowHelp"))));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
			this.label1.Name = "label1";
			this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// _comboColorAttribute
			// 
			resources.ApplyResources(this._comboColorAttribute, "_comboColorAttribute");
			this._comboColorAttribute.Name = "_comboColorAttribute";
			this._comboColorAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboColorAttribute.Properties.Buttons"))))});
			this._comboColorAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboColorAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboColorAttribute, ((bool)(resources.GetObject("_comboColorAttribute.ShowHelp"))));
			this._comboColorAttribute.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAttributeIndexChanged);
			// 
			// labelControl22
			// 
			this.labelControl22.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl22.Appearance.Font")));
			resources.ApplyResources(this.labelControl22, "labelControl22");
			this.labelControl22.Name = "labelControl22";
			this._hlpProvider.SetShowHelp(this.labelControl22, ((bool)(resources.GetObject("labelControl22.ShowHelp"))));
			// 
			// labelControl23
			// 
			this.labelControl23.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl23.Appearance.Font")));
			resources.ApplyResources(this.labelControl23, "labelControl23");
			this.labelControl23.Name = "labelControl23";
			this._hlpProvider.SetShowHelp(this.labelControl23, ((bool)(resources.GetObject("labelControl23.ShowHelp"))));
			// 
			// labelControl37
			// 
			resources.ApplyResources(this.labelControl37, "labelControl37");
			this.labelControl37.Name = "labelControl37";
			this._hlpProvider.SetShowHelp(this.labelControl37, ((bool)(resources.GetObject("labelControl37.ShowHelp"))));
			// 
			// _btnCleanup
			// 
			resources.ApplyResources(this._btnCleanup, "_btnCleanup");
			this._btnCleanup.Name = "_btnCleanup";
			this._hlpProvider.SetShowHelp(this._btnCleanup, ((bool)(resources.GetObject("_btnCleanup.ShowHelp"))));
			this._btnCleanup.Click += new System.EventHandler(this.OnCleanupBtnClick);
			// 
			// _ctrlTabs
			// 
			resources.ApplyResources(this._ctrlTabs, "_ctrlTabs");
			this._ctrlTabs.Name = "_ctrlTabs";
			this._ctrlTabs.SelectedTabPage = this._tabOptions;
			this._hlpProvider.SetShowHelp(this._ctrlTabs, ((bool)(resources.GetObject("_ctrlTabs.ShowHelp"))));
			this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabOptions,
            this._tabDatasource,
            this._tabColorMappings,
            this._tabMapping,
            this._tabExport});
			// 
			// _tabOptions
			// 
			this._tabOptions.Controls.Add(this.tableLayoutPanel1);
			this._tabOptions.Name = "_tabOptions";
			this._hlpProvider.SetShowHelp(this._tabOptions, ((bool)(resources.GetObject("_tabOptions.ShowHelp"))));
			resources.ApplyResources(this._tabOptions, "_tabOptions");
			// 
			// _tabDatasource
			// 
			this._tabDatasource.Controls.Add(this.tableLayoutPanel3);
			this._tabDatasource.Name = "_tabDatasource";
			this._hlpProvider.SetShowHelp(this._tabDatasource, ((bool)(resources.GetObject("_tabDatasource.ShowHelp"))));
			resources.ApplyResources(this._tabDatasource, "_tabDatasource");
			// 
			// _tabColorMappings
			// 
			this._tabColorMappings.Controls.Add(this.standaloneBarDockControl1);
			this._tabColorMappings.Controls.Add(this._gridMappings);
			this._tabColorMappings.Name = "_tabColorMappings";
			this._hlpProvider.SetShowHelp(this._tabColorMappings, ((bool)(resources.GetObject("_tabColorMappings.ShowHelp"))));
			resources.ApplyResources(this._tabColorMappings, "_tabColorMappings");
			// 
			// _gridMappings
			// 
			resources.ApplyResources(this._gridMappings, "_gridMappings");
			this._gridMappings.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.Append.Visible = false;
			this._gridMappings.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this._gridMappings.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this._gridMappings.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this._gridMappings.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this._gridMappings.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this._gridMappings.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this._gridMappings.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this._gridMappings.MainView = this._gvMappings;
			this._gridMappings.Name = "_gridMappings";
			this._gridMappings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._rpeMappedColor});
			this._hlpProvider.SetShowHelp(this._gridMappings, ((bool)(resources.GetObject("_gridMappings.ShowHelp"))));
			this._gridMappings.UseEmbeddedNavigator = true;
			this._gridMappings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvMappings});
			// 
			// _gvMappings
			// 
			this._gvMappings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colValue,
            this._colColor});
			this._gvMappings.GridControl = this._gridMappings;
			this._gvMappings.Name = "_gvMappings";
			this._gvMappings.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this._gvMappings.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvMappings.OptionsView.ShowGroupPanel = false;
			this._gvMappings.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnMappingsGridFocusedRowChanged);
			this._gvMappings.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnMappingsGridValidateRow);
			// 
			// _colValue
			// 
			resources.ApplyResources(this._colValue, "_colValue");
			this._colValue.FieldName = "V1";
			this._colValue.Name = "_colValue";
			this._colValue.OptionsColumn.AllowEdit = false;
			this._colValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colValue.OptionsColumn.AllowMove = false;
			this._colValue.OptionsColumn.AllowShowHide = false;
			this._colValue.OptionsColumn.ReadOnly = true;
			this._colValue.OptionsFilter.AllowFilter = false;
			// 
			// _colColor
			// 
			resources.ApplyResources(this._colColor, "_colColor");
			this._colColor.ColumnEdit = this._rpeMappedColor;
			this._colColor.FieldName = "V2";
			this._colColor.Name = "_colColor";
			this._colColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colColor.OptionsColumn.AllowIncrementalSearch = false;
			this._colColor.OptionsColumn.AllowMove = false;
			this._colColor.OptionsColumn.AllowShowHide = false;
			this._colColor.OptionsFilter.AllowFilter = false;
			// 
			// _rpeMappedColor
			// 
			resources.ApplyResources(this._rpeMappedColor, "_rpeMappedColor");
			this._rpeMappedColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_rpeMappedColor.Buttons"))))});
			this._rpeMappedColor.Name = "_rpeMappedColor";
			this._rpeMappedColor.EditValueChanged += new System.EventHandler(this.OnMappedColorEditValueChanged);
			// 
			// _tabMapping
			// 
			this._tabMapping.Controls.Add(this.tableLayoutPanel13);
			this._tabMapping.Name = "_tabMapping";
			this._hlpProvider.SetShowHelp(this._tabMapping, ((bool)(resources.GetObject("_tabMapping.ShowHelp"))));
			resources.ApplyResources(this._tabMapping, "_tabMapping");
			// 
			// tableLayoutPanel13
			// 
			resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
			this.tableLayoutPanel13.Controls.Add(this.labelControl20, 2, 7);
			this.tableLayoutPanel13.Controls.Add(this._udPlaneMarkerRadius, 1, 7);
			this.tableLayoutPanel13.Controls.Add(this.labelControl19, 0, 7);
			this.tableLayoutPanel13.Controls.Add(this._checkShowPlaneMarker, 1, 6);
			this.tableLayoutPanel13.Controls.Add(this.labelControl18, 0, 6);
			this.tableLayoutPanel13.Controls.Add(this.labelControl9, 0, 1);
			this.tableLayoutPanel13.Controls.Add(this._checkInputRequest, 1, 1);
			this.tableLayoutPanel13.Controls.Add(this.labelControl11, 0, 2);
			this.tableLayoutPanel13.Controls.Add(this.labelControl12, 2, 2);
			this.tableLayoutPanel13.Controls.Add(this._spinOffsetPointOffset, 1, 2);
			this.tableLayoutPanel13.Controls.Add(this.labelControl13, 0, 8);
			this.tableLayoutPanel13.Controls.Add(this.labelControl14, 0, 9);
			this.tableLayoutPanel13.Controls.Add(this.labelControl15, 0, 10);
			this.tableLayoutPanel13.Controls.Add(this._spinMinimumObjectRadius, 1, 9);
			this.tableLayoutPanel13.Controls.Add(this._spinMaximumObjectRadius, 1, 10);
			this.tableLayoutPanel13.Controls.Add(this.labelControl16, 2, 9);
			this.tableLayoutPanel13.Controls.Add(this.labelControl17, 2, 10);
			this.tableLayoutPanel13.Controls.Add(this.labelControl21, 0, 5);
			this.tableLayoutPanel13.Controls.Add(this.labelControl33, 0, 0);
			this.tableLayoutPanel13.Controls.Add(this.labelControl10, 0, 3);
			this.tableLayoutPanel13.Controls.Add(this._checkSnapToLineCenter, 1, 3);
			this.tableLayoutPanel13.Controls.Add(this.labelControl34, 0, 4);
			this.tableLayoutPanel13.Controls.Add(this._clbFeatureTypes, 1, 4);
			this.tableLayoutPanel13.Name = "tableLayoutPanel13";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel13, ((bool)(resources.GetObject("tableLayoutPanel13.ShowHelp"))));
			// 
			// labelControl20
			// 
			resources.ApplyResources(this.labelControl20, "labelControl20");
			this.labelControl20.Name = "labelControl20";
			this._hlpProvider.SetShowHelp(this.labelControl20, ((bool)(resources.GetObject("labelControl20.ShowHelp"))));
			// 
			// _udPlaneMarkerRadius
			// 
			resources.ApplyResources(this._udPlaneMarkerRadius, "_udPlaneMarkerRadius");
			this._udPlaneMarkerRadius.Name = "_udPlaneMarkerRadius";
			this._udPlaneMarkerRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udPlaneMarkerRadius.Properties.Buttons"))))});
			this._udPlaneMarkerRadius.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._udPlaneMarkerRadius.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._udPlaneMarkerRadius.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._udPlaneMarkerRadius.Properties.Mask.EditMask = resources.GetString("_udPlaneMarkerRadius.Properties.Mask.EditMask");
			this._udPlaneMarkerRadius.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udPlaneMarkerRadius.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this._udPlaneMarkerRadius.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._hlpProvider.SetShowHelp(this._udPlaneMarkerRadius, ((bool)(resources.GetObject("_udPlaneMarkerRadius.ShowHelp"))));
			// 
			// labelControl19
			// 
			resources.ApplyResources(this.labelControl19, "labelControl19");
			this.labelControl19.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl19.Appearance.Font")));
			this.labelControl19.Name = "labelControl19";
			this._hlpProvider.SetShowHelp(this.labelControl19, ((bool)(resources.GetObject("labelControl19.ShowHelp"))));
			// 
			// _checkShowPlaneMarker
			// 
			resources.ApplyResources(this._checkShowPlaneMarker, "_checkShowPlaneMarker");
			this._checkShowPlaneMarker.Name = "_checkShowPlaneMarker";
			this._checkShowPlaneMarker.Properties.AutoWidth = true;
			this._checkShowPlaneMarker.Properties.OffText = resources.GetString("_checkShowPlaneMarker.Properties.OffText");
			this._checkShowPlaneMarker.Properties.OnText = resources.GetString("_checkShowPlaneMarker.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowPlaneMarker, ((bool)(resources.GetObject("_checkShowPlaneMarker.ShowHelp"))));
			// 
			// labelControl18
			// 
			resources.ApplyResources(this.labelControl18, "labelControl18");
			this.labelControl18.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl18.Appearance.Font")));
			this.labelControl18.Name = "labelControl18";
			this._hlpProvider.SetShowHelp(this.labelControl18, ((bool)(resources.GetObject("labelControl18.ShowHelp"))));
			// 
			// labelControl9
			// 
			resources.ApplyResources(this.labelControl9, "labelControl9");
			this.labelControl9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl9.Appearance.Font")));
			this.labelControl9.Name = "labelControl9";
			this._hlpProvider.SetShowHelp(this.labelControl9, ((bool)(resources.GetObject("labelControl9.ShowHelp"))));
			// 
			// _checkInputRequest
			// 
			resources.ApplyResources(this._checkInputRequest, "_checkInputRequest");
			this.tableLayoutPanel13.SetColumnSpan(this._checkInputRequest, 2);
			this._checkInputRequest.Name = "_checkInputRequest";
			this._checkInputRequest.Properties.AutoWidth = true;
			this._checkInputRequest.Properties.OffText = resources.GetString("_checkInputRequest.Properties.OffText");
			this._checkInputRequest.Properties.OnText = resources.GetString("_checkInputRequest.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkInputRequest, ((bool)(resources.GetObject("_checkInputRequest.ShowHelp"))));
			// 
			// labelControl11
			// 
			resources.ApplyResources(this.labelControl11, "labelControl11");
			this.labelControl11.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl11.Appearance.Font")));
			this.labelControl11.Name = "labelControl11";
			this._hlpProvider.SetShowHelp(this.labelControl11, ((bool)(resources.GetObject("labelControl11.ShowHelp"))));
			// 
			// labelControl12
			// 
			resources.ApplyResources(this.labelControl12, "labelControl12");
			this.labelControl12.Name = "labelControl12";
			this._hlpProvider.SetShowHelp(this.labelControl12, ((bool)(resources.GetObject("labelControl12.ShowHelp"))));
			// 
			// _spinOffsetPointOffset
			// 
			resources.ApplyResources(this._spinOffsetPointOffset, "_spinOffsetPointOffset");
			this._spinOffsetPointOffset.Name = "_spinOffsetPointOffset";
			this._spinOffsetPointOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinOffsetPointOffset.Properties.Buttons"))))});
			this._spinOffsetPointOffset.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._spinOffsetPointOffset.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._spinOffsetPointOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._spinOffsetPointOffset.Properties.Mask.EditMask = resources.GetString("_spinOffsetPointOffset.Properties.Mask.EditMask");
			this._spinOffsetPointOffset.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinOffsetPointOffset.Properties.Mask.UseMaskAsDisplayFormat")));
			this._hlpProvider.SetShowHelp(this._spinOffsetPointOffset, ((bool)(resources.GetObject("_spinOffsetPointOffset.ShowHelp"))));
			// 
			// labelControl13
			// 
			resources.ApplyResources(this.labelControl13, "labelControl13");
			this.labelControl13.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl13.Appearance.Font")));
			this.labelControl13.Name = "labelControl13";
			this._hlpProvider.SetShowHelp(this.labelControl13, ((bool)(resources.GetObject("labelControl13.ShowHelp"))));
			// 
			// labelControl14
			// 
			resources.ApplyResources(this.labelControl14, "labelControl14");
			this.labelControl14.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl14.Appearance.Font")));
			this.labelControl14.Name = "labelControl14";
			this._hlpProvider.SetShowHelp(this.labelControl14, ((bool)(resources.GetObject("labelControl14.ShowHelp"))));
			// 
			// labelControl15
			// 
			resources.ApplyResources(this.labelControl15, "labelControl15");
			this.labelControl15.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl15.Appearance.Font")));
			this.labelControl15.Name = "labelControl15";
			this._hlpProvider.SetShowHelp(this.labelControl15, ((bool)(resources.GetObject("labelControl15.ShowHelp"))));
			// 
			// _spinMinimumObjectRadius
			// 
			resources.ApplyResources(this._spinMinimumObjectRadius, "_spinMinimumObjectRadius");
			this._spinMinimumObjectRadius.Name = "_spinMinimumObjectRadius";
			this._spinMinimumObjectRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinMinimumObjectRadius.Properties.Buttons"))))});
			this._spinMinimumObjectRadius.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._spinMinimumObjectRadius.Properties.Mask.EditMask = resources.GetString("_spinMinimumObjectRadius.Properties.Mask.EditMask");
			this._spinMinimumObjectRadius.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinMinimumObjectRadius.Properties.Mask.UseMaskAsDisplayFormat")));
			this._spinMinimumObjectRadius.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._spinMinimumObjectRadius.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._hlpProvider.SetShowHelp(this._spinMinimumObjectRadius, ((bool)(resources.GetObject("_spinMinimumObjectRadius.ShowHelp"))));
			// 
			// _spinMaximumObjectRadius
			// 
			resources.ApplyResources(this._spinMaximumObjectRadius, "_spinMaximumObjectRadius");
			this._spinMaximumObjectRadius.Name = "_spinMaximumObjectRadius";
			this._spinMaximumObjectRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinMaximumObjectRadius.Properties.Buttons"))))});
			this._spinMaximumObjectRadius.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._spinMaximumObjectRadius.Properties.Mask.EditMask = resources.GetString("_spinMaximumObjectRadius.Properties.Mask.EditMask");
			this._spinMaximumObjectRadius.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinMaximumObjectRadius.Properties.Mask.UseMaskAsDisplayFormat")));
			this._spinMaximumObjectRadius.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._spinMaximumObjectRadius.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            131072});
			this._hlpProvider.SetShowHelp(this._spinMaximumObjectRadius, ((bool)(resources.GetObject("_spinMaximumObjectRadius.ShowHelp"))));
			// 
			// labelControl16
			// 
			resources.ApplyResources(this.labelControl16, "labelControl16");
			this.labelControl16.Name = "labelControl16";
			this._hlpProvider.SetShowHelp(this.labelControl16, ((bool)(resources.GetObject("labelControl16.ShowHelp"))));
			// 
			// labelControl17
			// 
			resources.ApplyResources(this.labelControl17, "labelControl17");
			this.labelControl17.Name = "labelControl17";
			this._hlpProvider.SetShowHelp(this.labelControl17, ((bool)(resources.GetObject("labelControl17.ShowHelp"))));
			// 
			// labelControl21
			// 
			this.labelControl21.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl21.Appearance.Font")));
			resources.ApplyResources(this.labelControl21, "labelControl21");
			this.labelControl21.Name = "labelControl21";
			this._hlpProvider.SetShowHelp(this.labelControl21, ((bool)(resources.GetObject("labelControl21.ShowHelp"))));
			// 
			// labelControl33
			// 
			this.labelControl33.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl33.Appearance.Font")));
			resources.ApplyResources(this.labelControl33, "labelControl33");
			this.labelControl33.Name = "labelControl33";
			this._hlpProvider.SetShowHelp(this.labelControl33, ((bool)(resources.GetObject("labelControl33.ShowHelp"))));
			// 
			// labelControl10
			// 
			resources.ApplyResources(this.labelControl10, "labelControl10");
			this.labelControl10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl10.Appearance.Font")));
			this.labelControl10.Name = "labelControl10";
			this._hlpProvider.SetShowHelp(this.labelControl10, ((bool)(resources.GetObject("labelControl10.ShowHelp"))));
			// 
			// _checkSnapToLineCenter
			// 
			resources.ApplyResources(this._checkSnapToLineCenter, "_checkSnapToLineCenter");
			this._checkSnapToLineCenter.Name = "_checkSnapToLineCenter";
			this._checkSnapToLineCenter.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._checkSnapToLineCenter.Properties.OffText = resources.GetString("_checkSnapToLineCenter.Properties.OffText");
			this._checkSnapToLineCenter.Properties.OnText = resources.GetString("_checkSnapToLineCenter.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkSnapToLineCenter, ((bool)(resources.GetObject("_checkSnapToLineCenter.ShowHelp"))));
			// 
			// labelControl34
			// 
			this.labelControl34.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl34.Appearance.Font")));
			resources.ApplyResources(this.labelControl34, "labelControl34");
			this.labelControl34.Name = "labelControl34";
			this._hlpProvider.SetShowHelp(this.labelControl34, ((bool)(resources.GetObject("labelControl34.ShowHelp"))));
			// 
			// _clbFeatureTypes
			// 
			resources.ApplyResources(this._clbFeatureTypes, "_clbFeatureTypes");
			this.tableLayoutPanel13.SetColumnSpan(this._clbFeatureTypes, 2);
			this._clbFeatureTypes.Name = "_clbFeatureTypes";
			this._hlpProvider.SetShowHelp(this._clbFeatureTypes, ((bool)(resources.GetObject("_clbFeatureTypes.ShowHelp"))));
			// 
			// _tabExport
			// 
			this._tabExport.Controls.Add(this.tableLayoutPanel7);
			this._tabExport.Name = "_tabExport";
			this._hlpProvider.SetShowHelp(this._tabExport, ((bool)(resources.GetObject("_tabExport.ShowHelp"))));
			resources.ApplyResources(this._tabExport, "_tabExport");
			// 
			// tableLayoutPanel7
			// 
			resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
			this.tableLayoutPanel7.Controls.Add(this._radioExportExcel3d, 2, 9);
			this.tableLayoutPanel7.Controls.Add(this._btnExportExcel, 0, 10);
			this.tableLayoutPanel7.Controls.Add(this._btnBrowseExcel, 3, 8);
			this.tableLayoutPanel7.Controls.Add(this._checkExportMeta, 1, 5);
			this.tableLayoutPanel7.Controls.Add(this._textExcelFilename, 1, 8);
			this.tableLayoutPanel7.Controls.Add(this.labelControl3, 0, 8);
			this.tableLayoutPanel7.Controls.Add(this._btnExportShape, 0, 6);
			this.tableLayoutPanel7.Controls.Add(this._radioExportShape2d, 1, 4);
			this.tableLayoutPanel7.Controls.Add(this._checkExportPolygons, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this._btnBrowsePolygons, 3, 3);
			this.tableLayoutPanel7.Controls.Add(this._btnBrowseLines, 3, 2);
			this.tableLayoutPanel7.Controls.Add(this._btnBrowsePoints, 3, 1);
			this.tableLayoutPanel7.Controls.Add(this._checkExportLines, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this._checkExportPoints, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.labelControl28, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.labelControl29, 0, 4);
			this.tableLayoutPanel7.Controls.Add(this._textPointExportPath, 1, 1);
			this.tableLayoutPanel7.Controls.Add(this._textLineExportPath, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this._textPolygonExportPath, 1, 3);
			this.tableLayoutPanel7.Controls.Add(this._radioExportShape3d, 2, 4);
			this.tableLayoutPanel7.Controls.Add(this.labelControl30, 0, 5);
			this.tableLayoutPanel7.Controls.Add(this.labelControl31, 0, 7);
			this.tableLayoutPanel7.Controls.Add(this.labelControl32, 0, 9);
			this.tableLayoutPanel7.Controls.Add(this._radioExportExcel2d, 1, 9);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel7, ((bool)(resources.GetObject("tableLayoutPanel7.ShowHelp"))));
			// 
			// _radioExportExcel3d
			// 
			resources.ApplyResources(this._radioExportExcel3d, "_radioExportExcel3d");
			this._radioExportExcel3d.Name = "_radioExportExcel3d";
			this._radioExportExcel3d.Properties.Caption = resources.GetString("_radioExportExcel3d.Properties.Caption");
			this._radioExportExcel3d.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioExportExcel3d.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._radioExportExcel3d.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioExportExcel3d, ((bool)(resources.GetObject("_radioExportExcel3d.ShowHelp"))));
			this._radioExportExcel3d.TabStop = false;
			// 
			// _btnExportExcel
			// 
			resources.ApplyResources(this._btnExportExcel, "_btnExportExcel");
			this.tableLayoutPanel7.SetColumnSpan(this._btnExportExcel, 4);
			this._btnExportExcel.Name = "_btnExportExcel";
			this._hlpProvider.SetShowHelp(this._btnExportExcel, ((bool)(resources.GetObject("_btnExportExcel.ShowHelp"))));
			this._btnExportExcel.Click += new System.EventHandler(this.OnExcelExportBtnClick);
			// 
			// _btnBrowseExcel
			// 
			resources.ApplyResources(this._btnBrowseExcel, "_btnBrowseExcel");
			this._btnBrowseExcel.Name = "_btnBrowseExcel";
			this._hlpProvider.SetShowHelp(this._btnBrowseExcel, ((bool)(resources.GetObject("_btnBrowseExcel.ShowHelp"))));
			this._btnBrowseExcel.Click += new System.EventHandler(this.OnBrowseExcelExportBtnClick);
			// 
			// _checkExportMeta
			// 
			resources.ApplyResources(this._checkExportMeta, "_checkExportMeta");
			this._checkExportMeta.Name = "_checkExportMeta";
			this._checkExportMeta.Properties.Caption = resources.GetString("_checkExportMeta.Properties.Caption");
			this._checkExportMeta.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkExportMeta, ((bool)(resources.GetObject("_checkExportMeta.ShowHelp"))));
			// 
			// _textExcelFilename
			// 
			resources.ApplyResources(this._textExcelFilename, "_textExcelFilename");
			this.tableLayoutPanel7.SetColumnSpan(this._textExcelFilename, 2);
			this._textExcelFilename.MenuManager = this._mgrBar;
			this._textExcelFilename.Name = "_textExcelFilename";
			this._textExcelFilename.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._textExcelFilename, ((bool)(resources.GetObject("_textExcelFilename.ShowHelp"))));
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Name = "labelControl3";
			this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
			// 
			// _btnExportShape
			// 
			resources.ApplyResources(this._btnExportShape, "_btnExportShape");
			this.tableLayoutPanel7.SetColumnSpan(this._btnExportShape, 4);
			this._btnExportShape.Name = "_btnExportShape";
			this._hlpProvider.SetShowHelp(this._btnExportShape, ((bool)(resources.GetObject("_btnExportShape.ShowHelp"))));
			this._btnExportShape.Click += new System.EventHandler(this.OnShapeExportBtnClick);
			// 
			// _radioExportShape2d
			// 
			resources.ApplyResources(this._radioExportShape2d, "_radioExportShape2d");
			this._radioExportShape2d.Name = "_radioExportShape2d";
			this._radioExportShape2d.Properties.Caption = resources.GetString("_radioExportShape2d.Properties.Caption");
			this._radioExportShape2d.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioExportShape2d.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._radioExportShape2d.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioExportShape2d, ((bool)(resources.GetObject("_radioExportShape2d.ShowHelp"))));
			// 
			// _checkExportPolygons
			// 
			resources.ApplyResources(this._checkExportPolygons, "_checkExportPolygons");
			this._checkExportPolygons.Name = "_checkExportPolygons";
			this._checkExportPolygons.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_checkExportPolygons.Properties.Appearance.Font")));
			this._checkExportPolygons.Properties.Appearance.Options.UseFont = true;
			this._checkExportPolygons.Properties.Caption = resources.GetString("_checkExportPolygons.Properties.Caption");
			this._checkExportPolygons.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkExportPolygons, ((bool)(resources.GetObject("_checkExportPolygons.ShowHelp"))));
			this._checkExportPolygons.CheckedChanged += new System.EventHandler(this.OnExportTypeCheckedChanged);
			// 
			// _btnBrowsePolygons
			// 
			resources.ApplyResources(this._btnBrowsePolygons, "_btnBrowsePolygons");
			this._btnBrowsePolygons.Name = "_btnBrowsePolygons";
			this._hlpProvider.SetShowHelp(this._btnBrowsePolygons, ((bool)(resources.GetObject("_btnBrowsePolygons.ShowHelp"))));
			this._btnBrowsePolygons.Click += new System.EventHandler(this.OnBrowseShapeExportBtnClick);
			// 
			// _btnBrowseLines
			// 
			resources.ApplyResources(this._btnBrowseLines, "_btnBrowseLines");
			this._btnBrowseLines.Name = "_btnBrowseLines";
			this._hlpProvider.SetShowHelp(this._btnBrowseLines, ((bool)(resources.GetObject("_btnBrowseLines.ShowHelp"))));
			this._btnBrowseLines.Click += new System.EventHandler(this.OnBrowseShapeExportBtnClick);
			// 
			// _btnBrowsePoints
			// 
			resources.ApplyResources(this._btnBrowsePoints, "_btnBrowsePoints");
			this._btnBrowsePoints.Name = "_btnBrowsePoints";
			this._hlpProvider.SetShowHelp(this._btnBrowsePoints, ((bool)(resources.GetObject("_btnBrowsePoints.ShowHelp"))));
			this._btnBrowsePoints.Click += new System.EventHandler(this.OnBrowseShapeExportBtnClick);
			// 
			// _checkExportLines
			// 
			resources.ApplyResources(this._checkExportLines, "_checkExportLines");
			this._checkExportLines.Name = "_checkExportLines";
			this._checkExportLines.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_checkExportLines.Properties.Appearance.Font")));
			this._checkExportLines.Properties.Appearance.Options.UseFont = true;
			this._checkExportLines.Properties.Caption = resources.GetString("_checkExportLines.Properties.Caption");
			this._checkExportLines.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkExportLines, ((bool)(resources.GetObject("_checkExportLines.ShowHelp"))));
			this._checkExportLines.CheckedChanged += new System.EventHandler(this.OnExportTypeCheckedChanged);
			// 
			// _checkExportPoints
			// 
			resources.ApplyResources(this._checkExportPoints, "_checkExportPoints");
			this._checkExportPoints.Name = "_checkExportPoints";
			this._checkExportPoints.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_checkExportPoints.Properties.Appearance.Font")));
			this._checkExportPoints.Properties.Appearance.Options.UseFont = true;
			this._checkExportPoints.Properties.Caption = resources.GetString("_checkExportPoints.Properties.Caption");
			this._checkExportPoints.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkExportPoints, ((bool)(resources.GetObject("_checkExportPoints.ShowHelp"))));
			this._checkExportPoints.CheckedChanged += new System.EventHandler(this.OnExportTypeCheckedChanged);
			// 
			// labelControl28
			// 
			this.labelControl28.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl28.Appearance.Font")));
			resources.ApplyResources(this.labelControl28, "labelControl28");
			this.labelControl28.Name = "labelControl28";
			this._hlpProvider.SetShowHelp(this.labelControl28, ((bool)(resources.GetObject("labelControl28.ShowHelp"))));
			// 
			// labelControl29
			// 
			resources.ApplyResources(this.labelControl29, "labelControl29");
			this.labelControl29.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl29.Appearance.Font")));
			this.labelControl29.Name = "labelControl29";
			this._hlpProvider.SetShowHelp(this.labelControl29, ((bool)(resources.GetObject("labelControl29.ShowHelp"))));
			// 
			// _textPointExportPath
			// 
			resources.ApplyResources(this._textPointExportPath, "_textPointExportPath");
			this.tableLayoutPanel7.SetColumnSpan(this._textPointExportPath, 2);
			this._textPointExportPath.Name = "_textPointExportPath";
			this._textPointExportPath.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._textPointExportPath, ((bool)(resources.GetObject("_textPointExportPath.ShowHelp"))));
			// 
			// _textLineExportPath
			// 
			resources.ApplyResources(this._textLineExportPath, "_textLineExportPath");
			this.tableLayoutPanel7.SetColumnSpan(this._textLineExportPath, 2);
			this._textLineExportPath.Name = "_textLineExportPath";
			this._textLineExportPath.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._textLineExportPath, ((bool)(resources.GetObject("_textLineExportPath.ShowHelp"))));
			// 
			// _textPolygonExportPath
			// 
			resources.ApplyResources(this._textPolygonExportPath, "_textPolygonExportPath");
			this.tableLayoutPanel7.SetColumnSpan(this._textPolygonExportPath, 2);
			this._textPolygonExportPath.Name = "_textPolygonExportPath";
			this._textPolygonExportPath.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._textPolygonExportPath, ((bool)(resources.GetObject("_textPolygonExportPath.ShowHelp"))));
			// 
			// _radioExportShape3d
			// 
			resources.ApplyResources(this._radioExportShape3d, "_radioExportShape3d");
			this._radioExportShape3d.Name = "_radioExportShape3d";
			this._radioExportShape3d.Properties.Caption = resources.GetString("_radioExportShape3d.Properties.Caption");
			this._radioExportShape3d.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioExportShape3d.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._radioExportShape3d.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioExportShape3d, ((bool)(resources.GetObject("_radioExportShape3d.ShowHelp"))));
			this._radioExportShape3d.TabStop = false;
			// 
			// labelControl30
			// 
			resources.ApplyResources(this.labelControl30, "labelControl30");
			this.labelControl30.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl30.Appearance.Font")));
			this.labelControl30.Name = "labelControl30";
			this._hlpProvider.SetShowHelp(this.labelControl30, ((bool)(resources.GetObject("labelControl30.ShowHelp"))));
			// 
			// labelControl31
			// 
			resources.ApplyResources(this.labelControl31, "labelControl31");
			this.labelControl31.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl31.Appearance.Font")));
			this.labelControl31.Name = "labelControl31";
			this._hlpProvider.SetShowHelp(this.labelControl31, ((bool)(resources.GetObject("labelControl31.ShowHelp"))));
			// 
			// labelControl32
			// 
			resources.ApplyResources(this.labelControl32, "labelControl32");
			this.labelControl32.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl32.Appearance.Font")));
			this.labelControl32.Name = "labelControl32";
			this._hlpProvider.SetShowHelp(this.labelControl32, ((bool)(resources.GetObject("labelControl32.ShowHelp"))));
			// 
			// _radioExportExcel2d
			// 
			resources.ApplyResources(this._radioExportExcel2d, "_radioExportExcel2d");
			this._radioExportExcel2d.Name = "_radioExportExcel2d";
			this._radioExportExcel2d.Properties.Caption = resources.GetString("_radioExportExcel2d.Properties.Caption");
			this._radioExportExcel2d.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(((DevExpress.XtraEditors.Controls.CheckStyles.Default | DevExpress.XtraEditors.Controls.CheckStyles.UseImageOptions) 
            | DevExpress.XtraEditors.Controls.CheckStyles.UseImageIndexes)));
			this._radioExportExcel2d.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._radioExportExcel2d.Properties.RadioGroupIndex = 1;
			this._hlpProvider.SetShowHelp(this._radioExportExcel2d, ((bool)(resources.GetObject("_radioExportExcel2d.ShowHelp"))));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._textCaption, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelControl35, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
			// 
			// labelControl35
			// 
			this.labelControl35.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl35.Appearance.Font")));
			resources.ApplyResources(this.labelControl35, "labelControl35");
			this.labelControl35.Name = "labelControl35";
			this._hlpProvider.SetShowHelp(this.labelControl35, ((bool)(resources.GetObject("labelControl35.ShowHelp"))));
			// 
			// _spinScale
			// 
			resources.ApplyResources(this._spinScale, "_spinScale");
			this._spinScale.Name = "_spinScale";
			this._spinScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinScale.Properties.Buttons"))))});
			this._spinScale.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._spinScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._spinScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._spinScale.Properties.Mask.EditMask = resources.GetString("_spinScale.Properties.Mask.EditMask");
			this._spinScale.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinScale.Properties.Mask.UseMaskAsDisplayFormat")));
			this._spinScale.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._spinScale.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this._hlpProvider.SetShowHelp(this._spinScale, ((bool)(resources.GetObject("_spinScale.ShowHelp"))));
			this._spinScale.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
			this._spinScale.EditValueChanged += new System.EventHandler(this.OnScaleTrackScroll);
			// 
			// _spinMapScale
			// 
			resources.ApplyResources(this._spinMapScale, "_spinMapScale");
			this._spinMapScale.Name = "_spinMapScale";
			this._spinMapScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinMapScale.Properties.Buttons"))))});
			this._spinMapScale.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._spinMapScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this._spinMapScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._spinMapScale.Properties.Mask.EditMask = resources.GetString("_spinMapScale.Properties.Mask.EditMask");
			this._spinMapScale.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinMapScale.Properties.Mask.UseMaskAsDisplayFormat")));
			this._spinMapScale.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._spinMapScale.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this._hlpProvider.SetShowHelp(this._spinMapScale, ((bool)(resources.GetObject("_spinMapScale.ShowHelp"))));
			this._spinMapScale.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
			this._spinMapScale.EditValueChanged += new System.EventHandler(this.OnMapScaleTrackScroll);
			// 
			// labelControl38
			// 
			resources.ApplyResources(this.labelControl38, "labelControl38");
			this.labelControl38.Name = "labelControl38";
			this._hlpProvider.SetShowHelp(this.labelControl38, ((bool)(resources.GetObject("labelControl38.ShowHelp"))));
			// 
			// labelControl39
			// 
			resources.ApplyResources(this.labelControl39, "labelControl39");
			this.labelControl39.Name = "labelControl39";
			this._hlpProvider.SetShowHelp(this.labelControl39, ((bool)(resources.GetObject("labelControl39.ShowHelp"))));
			// 
			// LayerPropertiesForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this._ctrlTabs);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "LayerPropertiesForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this._ctrlTabs, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
			((System.ComponentModel.ISupportInitialize)(this._textCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkLabelsVisible.Properties)).EndInit();
			this._tloStyle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioPointCircle.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPointSphere.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPointSymbol.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pbSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSimpleQuad.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSegmentedWall.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSegmentedQuad.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSimpleWall.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSimplePlane.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioLineSegmentedPlane.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioPolygonSimple.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPolygonFrame.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioPolygonBordered.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMeasureVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkOffsetRelativeToTerrain.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkGeometryVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkTooltipVisible.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udOffset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udMaxScale.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udMinScale.Properties)).EndInit();
			this.tableLayoutPanel9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._checkPanoramaHeightOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkCreatePlanarFeatures.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkSelectable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMapTooltip.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMapVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkLabelsVisible2D.Properties)).EndInit();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textUri.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboSymbolAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboActionAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboScaleAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboHeightAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboLabelAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboIdAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboColorAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
			this._ctrlTabs.ResumeLayout(false);
			this._tabOptions.ResumeLayout(false);
			this._tabDatasource.ResumeLayout(false);
			this._tabColorMappings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gridMappings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvMappings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._rpeMappedColor)).EndInit();
			this._tabMapping.ResumeLayout(false);
			this.tableLayoutPanel13.ResumeLayout(false);
			this.tableLayoutPanel13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._udPlaneMarkerRadius.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowPlaneMarker.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkInputRequest.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinOffsetPointOffset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMinimumObjectRadius.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMaximumObjectRadius.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkSnapToLineCenter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._clbFeatureTypes)).EndInit();
			this._tabExport.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioExportExcel3d.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportMeta.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textExcelFilename.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioExportShape2d.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportPolygons.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportLines.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkExportPoints.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textPointExportPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textLineExportPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textPolygonExportPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioExportShape3d.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioExportExcel2d.Properties)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._spinScale.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMapScale.Properties)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
	}
}
