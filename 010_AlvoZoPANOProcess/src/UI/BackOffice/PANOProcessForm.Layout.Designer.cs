namespace AlvoZo.PANOProcess.UI.BackOffice
{
    /// <summary>
    /// Main form
    /// </summary>
    public partial class PANOProcessForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        /// <summary>
        /// Method for initializing form
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PANOProcessForm));
            this._stripMainMenu = new System.Windows.Forms.MenuStrip();
            this._menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this._itemExit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._itemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._itemManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this._itemUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this._itemFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this._itemChangelog = new System.Windows.Forms.ToolStripMenuItem();
            this._itemInfo = new System.Windows.Forms.ToolStripMenuItem();
            this._menuRouteEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.label21 = new System.Windows.Forms.Label();
            this._checkReTile = new System.Windows.Forms.CheckBox();
            this._checkOptimize = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this._textHeightOffsetPoint = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this._btnChoosePointOutput = new System.Windows.Forms.Button();
            this._textNorthOffsetPoint = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this._btnChoosePointInput = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this._textOutputpathPoint = new System.Windows.Forms.TextBox();
            this._textEastOffsetPoint = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this._btnConvertPoint = new System.Windows.Forms.Button();
            this._textSRIDOutputPoint = new System.Windows.Forms.TextBox();
            this._textSRIDInputPoint = new System.Windows.Forms.TextBox();
            this._labelProgress = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._btnOpenOutput = new System.Windows.Forms.Button();
            this._textInputFilePano = new System.Windows.Forms.TextBox();
            this._btnOpenInput = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this._checkSkipNotExist = new System.Windows.Forms.CheckBox();
            this._checkRemoveDoubles = new System.Windows.Forms.CheckBox();
            this._textSRIDOutputPano = new System.Windows.Forms.TextBox();
            this._btnConvertPano = new System.Windows.Forms.Button();
            this._textOutputpathPano = new System.Windows.Forms.TextBox();
            this._textSRIDInputPano = new System.Windows.Forms.TextBox();
            this._textHeightOffsetPano = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this._textNorthOffsetPano = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._textEastOffsetPano = new System.Windows.Forms.TextBox();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPointcloud = new System.Windows.Forms.TabPage();
            this._comboThreads = new System.Windows.Forms.ComboBox();
            this._grpCPCFormat = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._checkPointNoTimestamp = new System.Windows.Forms.CheckBox();
            this._checkIntensity2RGB = new System.Windows.Forms.CheckBox();
            this._checkPointVersion1_6 = new System.Windows.Forms.CheckBox();
            this._checkPointSetDate = new System.Windows.Forms.CheckBox();
            this._checkFilesDatabasePointcloud = new System.Windows.Forms.CheckBox();
            this._spinCloudMaxIntensity = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._spinCloudMinIntensity = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._spinCloudSquareMeterFactor = new DevExpress.XtraEditors.SpinEdit();
            this._checkPointcloudUndulation = new System.Windows.Forms.CheckBox();
            this._checkQuickHack = new System.Windows.Forms.CheckBox();
            this._checkIPS2 = new DevExpress.XtraEditors.CheckEdit();
            this._checkIPS3 = new DevExpress.XtraEditors.CheckEdit();
            this._grpTransformationPointcloud = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this._grpInputPointcloud = new System.Windows.Forms.GroupBox();
            this._textInputFilePoint = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this._grpOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._checkWriteCPC = new System.Windows.Forms.CheckBox();
            this._checkWritePotree = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._textInputRegion = new System.Windows.Forms.TextBox();
            this._grpOptimization = new System.Windows.Forms.GroupBox();
            this._udOptimizeBoxSize = new System.Windows.Forms.NumericUpDown();
            this._tabPanorama = new System.Windows.Forms.TabPage();
            this._btnApplySettings = new DevExpress.XtraEditors.SimpleButton();
            this._grpCorrection = new System.Windows.Forms.GroupBox();
            this._checkPanoramaUndulation = new System.Windows.Forms.CheckBox();
            this._checkHeightCorrection = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._checkPanoVersion1_5 = new System.Windows.Forms.CheckBox();
            this._grpFormat = new System.Windows.Forms.GroupBox();
            this._udPanoramaTileSize = new System.Windows.Forms.NumericUpDown();
            this._udPanoramaWidth = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this._grp = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this._udSkipImageCount = new System.Windows.Forms.NumericUpDown();
            this._udOverlapThreshold = new System.Windows.Forms.NumericUpDown();
            this.label43 = new System.Windows.Forms.Label();
            this._checkSkipImages = new System.Windows.Forms.CheckBox();
            this._grpTransformationPanorama = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this._grpInputPanorama = new System.Windows.Forms.GroupBox();
            this._tabMisc = new System.Windows.Forms.TabPage();
            this._grpCubeTiler = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this._textCubeTilerInput = new System.Windows.Forms.TextBox();
            this.button5 = new System.Windows.Forms.Button();
            this._btnBrowseTilerInput = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._btnReadXYZ = new System.Windows.Forms.Button();
            this._btnWriteXYZ = new System.Windows.Forms.Button();
            this._textSRID = new System.Windows.Forms.TextBox();
            this._btnBrowseXYZOutput = new System.Windows.Forms.Button();
            this._textXYZ = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this._textPanoramaMetadataXYZ = new System.Windows.Forms.TextBox();
            this._btnBrowseMetadata2 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._checkImageCorrection = new System.Windows.Forms.CheckBox();
            this._checkFilesDatabasePanorama = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this._textPictureTilesInput = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this._textPictureTilesOutput = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this._textPanoramaMetadata2 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this._grpGenerateMeta = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._udCameraHeight = new System.Windows.Forms.NumericUpDown();
            this._btnGenerateImageMeta = new System.Windows.Forms.Button();
            this._btnBrowseMetaOutput = new System.Windows.Forms.Button();
            this._textPictureMetaOutput = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._textPanoramaMetadata = new System.Windows.Forms.TextBox();
            this._btnBrowseMetadata = new System.Windows.Forms.Button();
            this._tabMisc2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._btnConvertToXYZ = new System.Windows.Forms.Button();
            this._btnBrowseXYZOutput2 = new System.Windows.Forms.Button();
            this._textXYZOut = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this._textXYZPointcloud = new System.Windows.Forms.TextBox();
            this._btnBrowseMetadata3 = new System.Windows.Forms.Button();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._checkSwapHack = new System.Windows.Forms.CheckBox();
            this._stripMainMenu.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._tabPointcloud.SuspendLayout();
            this._grpCPCFormat.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinCloudMaxIntensity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinCloudMinIntensity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinCloudSquareMeterFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkIPS2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkIPS3.Properties)).BeginInit();
            this._grpTransformationPointcloud.SuspendLayout();
            this._grpInputPointcloud.SuspendLayout();
            this._grpOptions.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this._grpOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udOptimizeBoxSize)).BeginInit();
            this._tabPanorama.SuspendLayout();
            this._grpCorrection.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this._grpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udPanoramaTileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udPanoramaWidth)).BeginInit();
            this._grp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSkipImageCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udOverlapThreshold)).BeginInit();
            this._grpTransformationPanorama.SuspendLayout();
            this._grpInputPanorama.SuspendLayout();
            this._tabMisc.SuspendLayout();
            this._grpCubeTiler.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._grpGenerateMeta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udCameraHeight)).BeginInit();
            this._tabMisc2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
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
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _stripMainMenu
            // 
            this._stripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFile,
            this._menuHelp,
            this._menuRouteEditor});
            resources.ApplyResources(this._stripMainMenu, "_stripMainMenu");
            this._stripMainMenu.Name = "_stripMainMenu";
            this._hlpProvider.SetShowHelp(this._stripMainMenu, ((bool)(resources.GetObject("_stripMainMenu.ShowHelp"))));
            // 
            // _menuFile
            // 
            this._menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemExit});
            this._menuFile.Name = "_menuFile";
            resources.ApplyResources(this._menuFile, "_menuFile");
            // 
            // _itemExit
            // 
            this._itemExit.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgExit16;
            this._itemExit.Name = "_itemExit";
            resources.ApplyResources(this._itemExit, "_itemExit");
            this._itemExit.Click += new System.EventHandler(this.OnExitItemClick);
            // 
            // _menuHelp
            // 
            this._menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemHelp,
            this._itemManual,
            this.toolStripMenuItem3,
            this._itemUpdates,
            this.toolStripMenuItem2,
            this._itemFeedback,
            this.toolStripMenuItem1,
            this._itemChangelog,
            this._itemInfo});
            this._menuHelp.Name = "_menuHelp";
            resources.ApplyResources(this._menuHelp, "_menuHelp");
            // 
            // _itemHelp
            // 
            this._itemHelp.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgHelp16;
            this._itemHelp.Name = "_itemHelp";
            resources.ApplyResources(this._itemHelp, "_itemHelp");
            this._itemHelp.Click += new System.EventHandler(this.OnHelpItemClick);
            // 
            // _itemManual
            // 
            this._itemManual.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgPdf16;
            this._itemManual.Name = "_itemManual";
            resources.ApplyResources(this._itemManual, "_itemManual");
            this._itemManual.Click += new System.EventHandler(this.OnManualItemClick);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // _itemUpdates
            // 
            this._itemUpdates.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgApplicationNew16;
            this._itemUpdates.Name = "_itemUpdates";
            resources.ApplyResources(this._itemUpdates, "_itemUpdates");
            this._itemUpdates.Click += new System.EventHandler(this.OnUpdatesItemClick);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // _itemFeedback
            // 
            this._itemFeedback.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgMailForward16;
            this._itemFeedback.Name = "_itemFeedback";
            resources.ApplyResources(this._itemFeedback, "_itemFeedback");
            this._itemFeedback.Click += new System.EventHandler(this.OnFeedbackItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // _itemChangelog
            // 
            this._itemChangelog.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgNote16;
            this._itemChangelog.Name = "_itemChangelog";
            resources.ApplyResources(this._itemChangelog, "_itemChangelog");
            this._itemChangelog.Click += new System.EventHandler(this.OnChangelogItemClick);
            // 
            // _itemInfo
            // 
            this._itemInfo.Image = global::AlvoZo.PANOProcess.Properties.Resources.imgAbout16;
            this._itemInfo.Name = "_itemInfo";
            resources.ApplyResources(this._itemInfo, "_itemInfo");
            this._itemInfo.Click += new System.EventHandler(this.OnInfoItemClick);
            // 
            // _menuRouteEditor
            // 
            this._menuRouteEditor.Name = "_menuRouteEditor";
            resources.ApplyResources(this._menuRouteEditor, "_menuRouteEditor");
            this._menuRouteEditor.Click += new System.EventHandler(this._menuRouteEditor_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this._hlpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            // 
            // _checkReTile
            // 
            resources.ApplyResources(this._checkReTile, "_checkReTile");
            this._checkReTile.Name = "_checkReTile";
            this._hlpProvider.SetShowHelp(this._checkReTile, ((bool)(resources.GetObject("_checkReTile.ShowHelp"))));
            this._checkReTile.UseVisualStyleBackColor = true;
            this._checkReTile.CheckedChanged += new System.EventHandler(this._checkOptimize_CheckedChanged);
            // 
            // _checkOptimize
            // 
            resources.ApplyResources(this._checkOptimize, "_checkOptimize");
            this._checkOptimize.Name = "_checkOptimize";
            this._hlpProvider.SetShowHelp(this._checkOptimize, ((bool)(resources.GetObject("_checkOptimize.ShowHelp"))));
            this._checkOptimize.UseVisualStyleBackColor = true;
            this._checkOptimize.CheckedChanged += new System.EventHandler(this._checkOptimize_CheckedChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this._hlpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            // 
            // _textHeightOffsetPoint
            // 
            resources.ApplyResources(this._textHeightOffsetPoint, "_textHeightOffsetPoint");
            this._textHeightOffsetPoint.Name = "_textHeightOffsetPoint";
            this._hlpProvider.SetShowHelp(this._textHeightOffsetPoint, ((bool)(resources.GetObject("_textHeightOffsetPoint.ShowHelp"))));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this._hlpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            // 
            // _btnChoosePointOutput
            // 
            resources.ApplyResources(this._btnChoosePointOutput, "_btnChoosePointOutput");
            this._btnChoosePointOutput.Name = "_btnChoosePointOutput";
            this._hlpProvider.SetShowHelp(this._btnChoosePointOutput, ((bool)(resources.GetObject("_btnChoosePointOutput.ShowHelp"))));
            this._btnChoosePointOutput.UseVisualStyleBackColor = true;
            this._btnChoosePointOutput.Click += new System.EventHandler(this._btnOpenOutputPoint_Click);
            // 
            // _textNorthOffsetPoint
            // 
            resources.ApplyResources(this._textNorthOffsetPoint, "_textNorthOffsetPoint");
            this._textNorthOffsetPoint.Name = "_textNorthOffsetPoint";
            this._hlpProvider.SetShowHelp(this._textNorthOffsetPoint, ((bool)(resources.GetObject("_textNorthOffsetPoint.ShowHelp"))));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this._hlpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            // 
            // _btnChoosePointInput
            // 
            resources.ApplyResources(this._btnChoosePointInput, "_btnChoosePointInput");
            this._btnChoosePointInput.Name = "_btnChoosePointInput";
            this._hlpProvider.SetShowHelp(this._btnChoosePointInput, ((bool)(resources.GetObject("_btnChoosePointInput.ShowHelp"))));
            this._btnChoosePointInput.UseVisualStyleBackColor = true;
            this._btnChoosePointInput.Click += new System.EventHandler(this._btnOpenInputPoint_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this._hlpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this._hlpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this._hlpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            // 
            // _textOutputpathPoint
            // 
            resources.ApplyResources(this._textOutputpathPoint, "_textOutputpathPoint");
            this._textOutputpathPoint.Name = "_textOutputpathPoint";
            this._hlpProvider.SetShowHelp(this._textOutputpathPoint, ((bool)(resources.GetObject("_textOutputpathPoint.ShowHelp"))));
            // 
            // _textEastOffsetPoint
            // 
            resources.ApplyResources(this._textEastOffsetPoint, "_textEastOffsetPoint");
            this._textEastOffsetPoint.Name = "_textEastOffsetPoint";
            this._hlpProvider.SetShowHelp(this._textEastOffsetPoint, ((bool)(resources.GetObject("_textEastOffsetPoint.ShowHelp"))));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this._hlpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            // 
            // _btnConvertPoint
            // 
            resources.ApplyResources(this._btnConvertPoint, "_btnConvertPoint");
            this._btnConvertPoint.Name = "_btnConvertPoint";
            this._hlpProvider.SetShowHelp(this._btnConvertPoint, ((bool)(resources.GetObject("_btnConvertPoint.ShowHelp"))));
            this._btnConvertPoint.UseVisualStyleBackColor = true;
            this._btnConvertPoint.Click += new System.EventHandler(this._btnConvertPoint_Click);
            // 
            // _textSRIDOutputPoint
            // 
            resources.ApplyResources(this._textSRIDOutputPoint, "_textSRIDOutputPoint");
            this._textSRIDOutputPoint.Name = "_textSRIDOutputPoint";
            this._hlpProvider.SetShowHelp(this._textSRIDOutputPoint, ((bool)(resources.GetObject("_textSRIDOutputPoint.ShowHelp"))));
            // 
            // _textSRIDInputPoint
            // 
            resources.ApplyResources(this._textSRIDInputPoint, "_textSRIDInputPoint");
            this._textSRIDInputPoint.Name = "_textSRIDInputPoint";
            this._hlpProvider.SetShowHelp(this._textSRIDInputPoint, ((bool)(resources.GetObject("_textSRIDInputPoint.ShowHelp"))));
            // 
            // _labelProgress
            // 
            resources.ApplyResources(this._labelProgress, "_labelProgress");
            this._labelProgress.Name = "_labelProgress";
            this._hlpProvider.SetShowHelp(this._labelProgress, ((bool)(resources.GetObject("_labelProgress.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _btnOpenOutput
            // 
            resources.ApplyResources(this._btnOpenOutput, "_btnOpenOutput");
            this._btnOpenOutput.Name = "_btnOpenOutput";
            this._hlpProvider.SetShowHelp(this._btnOpenOutput, ((bool)(resources.GetObject("_btnOpenOutput.ShowHelp"))));
            this._btnOpenOutput.UseVisualStyleBackColor = true;
            this._btnOpenOutput.Click += new System.EventHandler(this._btnOpenOutputPano_Click);
            // 
            // _textInputFilePano
            // 
            resources.ApplyResources(this._textInputFilePano, "_textInputFilePano");
            this._textInputFilePano.Name = "_textInputFilePano";
            this._hlpProvider.SetShowHelp(this._textInputFilePano, ((bool)(resources.GetObject("_textInputFilePano.ShowHelp"))));
            // 
            // _btnOpenInput
            // 
            resources.ApplyResources(this._btnOpenInput, "_btnOpenInput");
            this._btnOpenInput.Name = "_btnOpenInput";
            this._hlpProvider.SetShowHelp(this._btnOpenInput, ((bool)(resources.GetObject("_btnOpenInput.ShowHelp"))));
            this._btnOpenInput.UseVisualStyleBackColor = true;
            this._btnOpenInput.Click += new System.EventHandler(this._btnOpenInputPano_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this._hlpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this._hlpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this._hlpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            // 
            // _checkSkipNotExist
            // 
            resources.ApplyResources(this._checkSkipNotExist, "_checkSkipNotExist");
            this._checkSkipNotExist.Name = "_checkSkipNotExist";
            this._hlpProvider.SetShowHelp(this._checkSkipNotExist, ((bool)(resources.GetObject("_checkSkipNotExist.ShowHelp"))));
            this._checkSkipNotExist.UseVisualStyleBackColor = true;
            // 
            // _checkRemoveDoubles
            // 
            resources.ApplyResources(this._checkRemoveDoubles, "_checkRemoveDoubles");
            this._checkRemoveDoubles.Name = "_checkRemoveDoubles";
            this._hlpProvider.SetShowHelp(this._checkRemoveDoubles, ((bool)(resources.GetObject("_checkRemoveDoubles.ShowHelp"))));
            this._checkRemoveDoubles.UseVisualStyleBackColor = true;
            // 
            // _textSRIDOutputPano
            // 
            resources.ApplyResources(this._textSRIDOutputPano, "_textSRIDOutputPano");
            this._textSRIDOutputPano.Name = "_textSRIDOutputPano";
            this._hlpProvider.SetShowHelp(this._textSRIDOutputPano, ((bool)(resources.GetObject("_textSRIDOutputPano.ShowHelp"))));
            // 
            // _btnConvertPano
            // 
            resources.ApplyResources(this._btnConvertPano, "_btnConvertPano");
            this._btnConvertPano.Name = "_btnConvertPano";
            this._hlpProvider.SetShowHelp(this._btnConvertPano, ((bool)(resources.GetObject("_btnConvertPano.ShowHelp"))));
            this._btnConvertPano.UseVisualStyleBackColor = true;
            this._btnConvertPano.Click += new System.EventHandler(this._btnConvertPano_Click);
            // 
            // _textOutputpathPano
            // 
            resources.ApplyResources(this._textOutputpathPano, "_textOutputpathPano");
            this._textOutputpathPano.Name = "_textOutputpathPano";
            this._hlpProvider.SetShowHelp(this._textOutputpathPano, ((bool)(resources.GetObject("_textOutputpathPano.ShowHelp"))));
            // 
            // _textSRIDInputPano
            // 
            resources.ApplyResources(this._textSRIDInputPano, "_textSRIDInputPano");
            this._textSRIDInputPano.Name = "_textSRIDInputPano";
            this._hlpProvider.SetShowHelp(this._textSRIDInputPano, ((bool)(resources.GetObject("_textSRIDInputPano.ShowHelp"))));
            // 
            // _textHeightOffsetPano
            // 
            resources.ApplyResources(this._textHeightOffsetPano, "_textHeightOffsetPano");
            this._textHeightOffsetPano.Name = "_textHeightOffsetPano";
            this._hlpProvider.SetShowHelp(this._textHeightOffsetPano, ((bool)(resources.GetObject("_textHeightOffsetPano.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // _textNorthOffsetPano
            // 
            resources.ApplyResources(this._textNorthOffsetPano, "_textNorthOffsetPano");
            this._textNorthOffsetPano.Name = "_textNorthOffsetPano";
            this._hlpProvider.SetShowHelp(this._textNorthOffsetPano, ((bool)(resources.GetObject("_textNorthOffsetPano.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // _textEastOffsetPano
            // 
            resources.ApplyResources(this._textEastOffsetPano, "_textEastOffsetPano");
            this._textEastOffsetPano.Name = "_textEastOffsetPano";
            this._hlpProvider.SetShowHelp(this._textEastOffsetPano, ((bool)(resources.GetObject("_textEastOffsetPano.ShowHelp"))));
            // 
            // _tabControl
            // 
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Controls.Add(this._tabPointcloud);
            this._tabControl.Controls.Add(this._tabPanorama);
            this._tabControl.Controls.Add(this._tabMisc);
            this._tabControl.Controls.Add(this._tabMisc2);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._hlpProvider.SetShowHelp(this._tabControl, ((bool)(resources.GetObject("_tabControl.ShowHelp"))));
            // 
            // _tabPointcloud
            // 
            this._tabPointcloud.Controls.Add(this._comboThreads);
            this._tabPointcloud.Controls.Add(this._grpCPCFormat);
            this._tabPointcloud.Controls.Add(this._grpTransformationPointcloud);
            this._tabPointcloud.Controls.Add(this._grpInputPointcloud);
            this._tabPointcloud.Controls.Add(this.label46);
            this._tabPointcloud.Controls.Add(this._grpOptions);
            this._tabPointcloud.Controls.Add(this.groupBox1);
            this._tabPointcloud.Controls.Add(this._grpOptimization);
            this._tabPointcloud.Controls.Add(this._btnConvertPoint);
            resources.ApplyResources(this._tabPointcloud, "_tabPointcloud");
            this._tabPointcloud.Name = "_tabPointcloud";
            this._hlpProvider.SetShowHelp(this._tabPointcloud, ((bool)(resources.GetObject("_tabPointcloud.ShowHelp"))));
            this._tabPointcloud.UseVisualStyleBackColor = true;
            // 
            // _comboThreads
            // 
            this._comboThreads.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboThreads.FormattingEnabled = true;
            this._comboThreads.Items.AddRange(new object[] {
            resources.GetString("_comboThreads.Items"),
            resources.GetString("_comboThreads.Items1"),
            resources.GetString("_comboThreads.Items2"),
            resources.GetString("_comboThreads.Items3"),
            resources.GetString("_comboThreads.Items4"),
            resources.GetString("_comboThreads.Items5"),
            resources.GetString("_comboThreads.Items6"),
            resources.GetString("_comboThreads.Items7"),
            resources.GetString("_comboThreads.Items8"),
            resources.GetString("_comboThreads.Items9"),
            resources.GetString("_comboThreads.Items10"),
            resources.GetString("_comboThreads.Items11"),
            resources.GetString("_comboThreads.Items12"),
            resources.GetString("_comboThreads.Items13"),
            resources.GetString("_comboThreads.Items14"),
            resources.GetString("_comboThreads.Items15"),
            resources.GetString("_comboThreads.Items16"),
            resources.GetString("_comboThreads.Items17"),
            resources.GetString("_comboThreads.Items18"),
            resources.GetString("_comboThreads.Items19"),
            resources.GetString("_comboThreads.Items20"),
            resources.GetString("_comboThreads.Items21"),
            resources.GetString("_comboThreads.Items22"),
            resources.GetString("_comboThreads.Items23"),
            resources.GetString("_comboThreads.Items24"),
            resources.GetString("_comboThreads.Items25"),
            resources.GetString("_comboThreads.Items26"),
            resources.GetString("_comboThreads.Items27"),
            resources.GetString("_comboThreads.Items28"),
            resources.GetString("_comboThreads.Items29"),
            resources.GetString("_comboThreads.Items30"),
            resources.GetString("_comboThreads.Items31")});
            resources.ApplyResources(this._comboThreads, "_comboThreads");
            this._comboThreads.Name = "_comboThreads";
            this._hlpProvider.SetShowHelp(this._comboThreads, ((bool)(resources.GetObject("_comboThreads.ShowHelp"))));
            // 
            // _grpCPCFormat
            // 
            this._grpCPCFormat.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this._grpCPCFormat, "_grpCPCFormat");
            this._grpCPCFormat.Name = "_grpCPCFormat";
            this._hlpProvider.SetShowHelp(this._grpCPCFormat, ((bool)(resources.GetObject("_grpCPCFormat.ShowHelp"))));
            this._grpCPCFormat.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._checkPointNoTimestamp, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._checkIntensity2RGB, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this._checkPointVersion1_6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._checkPointSetDate, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._checkFilesDatabasePointcloud, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._spinCloudMaxIntensity, 2, 6);
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this._spinCloudMinIntensity, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this._spinCloudSquareMeterFactor, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this._checkPointcloudUndulation, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this._checkQuickHack, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this._checkIPS2, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this._checkIPS3, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this._checkSwapHack, 0, 6);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _checkPointNoTimestamp
            // 
            resources.ApplyResources(this._checkPointNoTimestamp, "_checkPointNoTimestamp");
            this._checkPointNoTimestamp.Name = "_checkPointNoTimestamp";
            this._hlpProvider.SetShowHelp(this._checkPointNoTimestamp, ((bool)(resources.GetObject("_checkPointNoTimestamp.ShowHelp"))));
            this._checkPointNoTimestamp.UseVisualStyleBackColor = true;
            this._checkPointNoTimestamp.CheckedChanged += new System.EventHandler(this.OnTimestampCheckedChanged);
            // 
            // _checkIntensity2RGB
            // 
            resources.ApplyResources(this._checkIntensity2RGB, "_checkIntensity2RGB");
            this._checkIntensity2RGB.Name = "_checkIntensity2RGB";
            this._hlpProvider.SetShowHelp(this._checkIntensity2RGB, ((bool)(resources.GetObject("_checkIntensity2RGB.ShowHelp"))));
            this._checkIntensity2RGB.UseVisualStyleBackColor = true;
            // 
            // _checkPointVersion1_6
            // 
            resources.ApplyResources(this._checkPointVersion1_6, "_checkPointVersion1_6");
            this._checkPointVersion1_6.Checked = true;
            this._checkPointVersion1_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkPointVersion1_6.Name = "_checkPointVersion1_6";
            this._hlpProvider.SetShowHelp(this._checkPointVersion1_6, ((bool)(resources.GetObject("_checkPointVersion1_6.ShowHelp"))));
            this._checkPointVersion1_6.UseVisualStyleBackColor = true;
            this._checkPointVersion1_6.CheckedChanged += new System.EventHandler(this._checkPointVersion1_6_CheckedChanged);
            // 
            // _checkPointSetDate
            // 
            resources.ApplyResources(this._checkPointSetDate, "_checkPointSetDate");
            this._checkPointSetDate.Name = "_checkPointSetDate";
            this._hlpProvider.SetShowHelp(this._checkPointSetDate, ((bool)(resources.GetObject("_checkPointSetDate.ShowHelp"))));
            this._checkPointSetDate.UseVisualStyleBackColor = true;
            this._checkPointSetDate.CheckedChanged += new System.EventHandler(this.OnTimestampCheckedChanged);
            // 
            // _checkFilesDatabasePointcloud
            // 
            resources.ApplyResources(this._checkFilesDatabasePointcloud, "_checkFilesDatabasePointcloud");
            this._checkFilesDatabasePointcloud.Checked = true;
            this._checkFilesDatabasePointcloud.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkFilesDatabasePointcloud.Name = "_checkFilesDatabasePointcloud";
            this._hlpProvider.SetShowHelp(this._checkFilesDatabasePointcloud, ((bool)(resources.GetObject("_checkFilesDatabasePointcloud.ShowHelp"))));
            this._checkFilesDatabasePointcloud.UseVisualStyleBackColor = true;
            // 
            // _spinCloudMaxIntensity
            // 
            resources.ApplyResources(this._spinCloudMaxIntensity, "_spinCloudMaxIntensity");
            this._spinCloudMaxIntensity.Name = "_spinCloudMaxIntensity";
            this._spinCloudMaxIntensity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinCloudMaxIntensity.Properties.Buttons"))))});
            this._spinCloudMaxIntensity.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinCloudMaxIntensity.Properties.Mask.EditMask = resources.GetString("_spinCloudMaxIntensity.Properties.Mask.EditMask");
            this._spinCloudMaxIntensity.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinCloudMaxIntensity.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinCloudMaxIntensity, ((bool)(resources.GetObject("_spinCloudMaxIntensity.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _spinCloudMinIntensity
            // 
            resources.ApplyResources(this._spinCloudMinIntensity, "_spinCloudMinIntensity");
            this._spinCloudMinIntensity.Name = "_spinCloudMinIntensity";
            this._spinCloudMinIntensity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinCloudMinIntensity.Properties.Buttons"))))});
            this._spinCloudMinIntensity.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinCloudMinIntensity.Properties.Mask.EditMask = resources.GetString("_spinCloudMinIntensity.Properties.Mask.EditMask");
            this._spinCloudMinIntensity.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinCloudMinIntensity.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinCloudMinIntensity, ((bool)(resources.GetObject("_spinCloudMinIntensity.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _spinCloudSquareMeterFactor
            // 
            resources.ApplyResources(this._spinCloudSquareMeterFactor, "_spinCloudSquareMeterFactor");
            this._spinCloudSquareMeterFactor.Name = "_spinCloudSquareMeterFactor";
            this._spinCloudSquareMeterFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinCloudSquareMeterFactor.Properties.Buttons"))))});
            this._spinCloudSquareMeterFactor.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this._spinCloudSquareMeterFactor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinCloudSquareMeterFactor.Properties.Mask.EditMask = resources.GetString("_spinCloudSquareMeterFactor.Properties.Mask.EditMask");
            this._spinCloudSquareMeterFactor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinCloudSquareMeterFactor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinCloudSquareMeterFactor.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._spinCloudSquareMeterFactor.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this._hlpProvider.SetShowHelp(this._spinCloudSquareMeterFactor, ((bool)(resources.GetObject("_spinCloudSquareMeterFactor.ShowHelp"))));
            // 
            // _checkPointcloudUndulation
            // 
            resources.ApplyResources(this._checkPointcloudUndulation, "_checkPointcloudUndulation");
            this._checkPointcloudUndulation.Name = "_checkPointcloudUndulation";
            this._hlpProvider.SetShowHelp(this._checkPointcloudUndulation, ((bool)(resources.GetObject("_checkPointcloudUndulation.ShowHelp"))));
            this._checkPointcloudUndulation.UseVisualStyleBackColor = true;
            this._checkPointcloudUndulation.CheckedChanged += new System.EventHandler(this._checkPointVersion1_6_CheckedChanged);
            // 
            // _checkQuickHack
            // 
            resources.ApplyResources(this._checkQuickHack, "_checkQuickHack");
            this._checkQuickHack.Name = "_checkQuickHack";
            this._hlpProvider.SetShowHelp(this._checkQuickHack, ((bool)(resources.GetObject("_checkQuickHack.ShowHelp"))));
            this._checkQuickHack.UseVisualStyleBackColor = true;
            this._checkQuickHack.CheckedChanged += new System.EventHandler(this._checkQuickHack_CheckedChanged);
            // 
            // _checkIPS2
            // 
            resources.ApplyResources(this._checkIPS2, "_checkIPS2");
            this._checkIPS2.Name = "_checkIPS2";
            this._checkIPS2.Properties.Caption = resources.GetString("_checkIPS2.Properties.Caption");
            this._checkIPS2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._checkIPS2.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkIPS2.Properties.RadioGroupIndex = 1;
            this._checkIPS2.CheckedChanged += new System.EventHandler(this._checkIPS2_CheckedChanged);
            // 
            // _checkIPS3
            // 
            resources.ApplyResources(this._checkIPS3, "_checkIPS3");
            this._checkIPS3.Name = "_checkIPS3";
            this._checkIPS3.Properties.Caption = resources.GetString("_checkIPS3.Properties.Caption");
            this._checkIPS3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._checkIPS3.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkIPS3.Properties.RadioGroupIndex = 1;
            this._checkIPS3.TabStop = false;
            // 
            // _grpTransformationPointcloud
            // 
            resources.ApplyResources(this._grpTransformationPointcloud, "_grpTransformationPointcloud");
            this._grpTransformationPointcloud.Controls.Add(this.label35);
            this._grpTransformationPointcloud.Controls.Add(this.label34);
            this._grpTransformationPointcloud.Controls.Add(this.label33);
            this._grpTransformationPointcloud.Controls.Add(this.label30);
            this._grpTransformationPointcloud.Controls.Add(this.label17);
            this._grpTransformationPointcloud.Controls.Add(this._textSRIDInputPoint);
            this._grpTransformationPointcloud.Controls.Add(this.label18);
            this._grpTransformationPointcloud.Controls.Add(this._textSRIDOutputPoint);
            this._grpTransformationPointcloud.Controls.Add(this.label16);
            this._grpTransformationPointcloud.Controls.Add(this._textEastOffsetPoint);
            this._grpTransformationPointcloud.Controls.Add(this.label15);
            this._grpTransformationPointcloud.Controls.Add(this._textNorthOffsetPoint);
            this._grpTransformationPointcloud.Controls.Add(this.label14);
            this._grpTransformationPointcloud.Controls.Add(this._textHeightOffsetPoint);
            this._grpTransformationPointcloud.Name = "_grpTransformationPointcloud";
            this._hlpProvider.SetShowHelp(this._grpTransformationPointcloud, ((bool)(resources.GetObject("_grpTransformationPointcloud.ShowHelp"))));
            this._grpTransformationPointcloud.TabStop = false;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this._hlpProvider.SetShowHelp(this.label35, ((bool)(resources.GetObject("label35.ShowHelp"))));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this._hlpProvider.SetShowHelp(this.label34, ((bool)(resources.GetObject("label34.ShowHelp"))));
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this._hlpProvider.SetShowHelp(this.label33, ((bool)(resources.GetObject("label33.ShowHelp"))));
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this._hlpProvider.SetShowHelp(this.label30, ((bool)(resources.GetObject("label30.ShowHelp"))));
            // 
            // _grpInputPointcloud
            // 
            resources.ApplyResources(this._grpInputPointcloud, "_grpInputPointcloud");
            this._grpInputPointcloud.Controls.Add(this._textInputFilePoint);
            this._grpInputPointcloud.Controls.Add(this.label13);
            this._grpInputPointcloud.Controls.Add(this._btnChoosePointInput);
            this._grpInputPointcloud.Controls.Add(this._textOutputpathPoint);
            this._grpInputPointcloud.Controls.Add(this._btnChoosePointOutput);
            this._grpInputPointcloud.Controls.Add(this.label12);
            this._grpInputPointcloud.Name = "_grpInputPointcloud";
            this._hlpProvider.SetShowHelp(this._grpInputPointcloud, ((bool)(resources.GetObject("_grpInputPointcloud.ShowHelp"))));
            this._grpInputPointcloud.TabStop = false;
            // 
            // _textInputFilePoint
            // 
            resources.ApplyResources(this._textInputFilePoint, "_textInputFilePoint");
            this._textInputFilePoint.Name = "_textInputFilePoint";
            this._hlpProvider.SetShowHelp(this._textInputFilePoint, ((bool)(resources.GetObject("_textInputFilePoint.ShowHelp"))));
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this._hlpProvider.SetShowHelp(this.label46, ((bool)(resources.GetObject("label46.ShowHelp"))));
            // 
            // _grpOptions
            // 
            this._grpOptions.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this._grpOptions, "_grpOptions");
            this._grpOptions.Name = "_grpOptions";
            this._hlpProvider.SetShowHelp(this._grpOptions, ((bool)(resources.GetObject("_grpOptions.ShowHelp"))));
            this._grpOptions.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._checkWriteCPC, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._checkWritePotree, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // _checkWriteCPC
            // 
            resources.ApplyResources(this._checkWriteCPC, "_checkWriteCPC");
            this._checkWriteCPC.Checked = true;
            this._checkWriteCPC.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkWriteCPC.Name = "_checkWriteCPC";
            this._hlpProvider.SetShowHelp(this._checkWriteCPC, ((bool)(resources.GetObject("_checkWriteCPC.ShowHelp"))));
            this._checkWriteCPC.UseVisualStyleBackColor = true;
            this._checkWriteCPC.CheckedChanged += new System.EventHandler(this._checkPointVersion1_6_CheckedChanged);
            // 
            // _checkWritePotree
            // 
            resources.ApplyResources(this._checkWritePotree, "_checkWritePotree");
            this._checkWritePotree.Name = "_checkWritePotree";
            this._hlpProvider.SetShowHelp(this._checkWritePotree, ((bool)(resources.GetObject("_checkWritePotree.ShowHelp"))));
            this._checkWritePotree.UseVisualStyleBackColor = true;
            this._checkWritePotree.CheckedChanged += new System.EventHandler(this._checkPointVersion1_6_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this._textInputRegion);
            this.groupBox1.Name = "groupBox1";
            this._hlpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // _textInputRegion
            // 
            resources.ApplyResources(this._textInputRegion, "_textInputRegion");
            this._textInputRegion.Name = "_textInputRegion";
            this._hlpProvider.SetShowHelp(this._textInputRegion, ((bool)(resources.GetObject("_textInputRegion.ShowHelp"))));
            // 
            // _grpOptimization
            // 
            this._grpOptimization.Controls.Add(this._udOptimizeBoxSize);
            this._grpOptimization.Controls.Add(this._checkOptimize);
            this._grpOptimization.Controls.Add(this.label21);
            this._grpOptimization.Controls.Add(this._checkReTile);
            resources.ApplyResources(this._grpOptimization, "_grpOptimization");
            this._grpOptimization.Name = "_grpOptimization";
            this._hlpProvider.SetShowHelp(this._grpOptimization, ((bool)(resources.GetObject("_grpOptimization.ShowHelp"))));
            this._grpOptimization.TabStop = false;
            // 
            // _udOptimizeBoxSize
            // 
            this._udOptimizeBoxSize.DecimalPlaces = 1;
            this._udOptimizeBoxSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this._udOptimizeBoxSize, "_udOptimizeBoxSize");
            this._udOptimizeBoxSize.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._udOptimizeBoxSize.Name = "_udOptimizeBoxSize";
            this._hlpProvider.SetShowHelp(this._udOptimizeBoxSize, ((bool)(resources.GetObject("_udOptimizeBoxSize.ShowHelp"))));
            this._udOptimizeBoxSize.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // _tabPanorama
            // 
            this._tabPanorama.Controls.Add(this._btnApplySettings);
            this._tabPanorama.Controls.Add(this._grpCorrection);
            this._tabPanorama.Controls.Add(this.groupBox5);
            this._tabPanorama.Controls.Add(this._grpFormat);
            this._tabPanorama.Controls.Add(this._grp);
            this._tabPanorama.Controls.Add(this._grpTransformationPanorama);
            this._tabPanorama.Controls.Add(this._grpInputPanorama);
            this._tabPanorama.Controls.Add(this._btnConvertPano);
            resources.ApplyResources(this._tabPanorama, "_tabPanorama");
            this._tabPanorama.Name = "_tabPanorama";
            this._hlpProvider.SetShowHelp(this._tabPanorama, ((bool)(resources.GetObject("_tabPanorama.ShowHelp"))));
            this._tabPanorama.UseVisualStyleBackColor = true;
            // 
            // _btnApplySettings
            // 
            resources.ApplyResources(this._btnApplySettings, "_btnApplySettings");
            this._btnApplySettings.Name = "_btnApplySettings";
            this._hlpProvider.SetShowHelp(this._btnApplySettings, ((bool)(resources.GetObject("_btnApplySettings.ShowHelp"))));
            this._btnApplySettings.Click += new System.EventHandler(this._btnApplySettings_Click);
            // 
            // _grpCorrection
            // 
            this._grpCorrection.Controls.Add(this._checkPanoramaUndulation);
            this._grpCorrection.Controls.Add(this._checkHeightCorrection);
            resources.ApplyResources(this._grpCorrection, "_grpCorrection");
            this._grpCorrection.Name = "_grpCorrection";
            this._hlpProvider.SetShowHelp(this._grpCorrection, ((bool)(resources.GetObject("_grpCorrection.ShowHelp"))));
            this._grpCorrection.TabStop = false;
            // 
            // _checkPanoramaUndulation
            // 
            resources.ApplyResources(this._checkPanoramaUndulation, "_checkPanoramaUndulation");
            this._checkPanoramaUndulation.Name = "_checkPanoramaUndulation";
            this._hlpProvider.SetShowHelp(this._checkPanoramaUndulation, ((bool)(resources.GetObject("_checkPanoramaUndulation.ShowHelp"))));
            this._checkPanoramaUndulation.UseVisualStyleBackColor = true;
            // 
            // _checkHeightCorrection
            // 
            resources.ApplyResources(this._checkHeightCorrection, "_checkHeightCorrection");
            this._checkHeightCorrection.Name = "_checkHeightCorrection";
            this._hlpProvider.SetShowHelp(this._checkHeightCorrection, ((bool)(resources.GetObject("_checkHeightCorrection.ShowHelp"))));
            this._checkHeightCorrection.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._checkPanoVersion1_5);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this._hlpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            this.groupBox5.TabStop = false;
            // 
            // _checkPanoVersion1_5
            // 
            resources.ApplyResources(this._checkPanoVersion1_5, "_checkPanoVersion1_5");
            this._checkPanoVersion1_5.Checked = true;
            this._checkPanoVersion1_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkPanoVersion1_5.Name = "_checkPanoVersion1_5";
            this._hlpProvider.SetShowHelp(this._checkPanoVersion1_5, ((bool)(resources.GetObject("_checkPanoVersion1_5.ShowHelp"))));
            this._checkPanoVersion1_5.UseVisualStyleBackColor = true;
            // 
            // _grpFormat
            // 
            this._grpFormat.Controls.Add(this._udPanoramaTileSize);
            this._grpFormat.Controls.Add(this._udPanoramaWidth);
            this._grpFormat.Controls.Add(this.label42);
            this._grpFormat.Controls.Add(this.label41);
            this._grpFormat.Controls.Add(this.label40);
            this._grpFormat.Controls.Add(this.label11);
            resources.ApplyResources(this._grpFormat, "_grpFormat");
            this._grpFormat.Name = "_grpFormat";
            this._hlpProvider.SetShowHelp(this._grpFormat, ((bool)(resources.GetObject("_grpFormat.ShowHelp"))));
            this._grpFormat.TabStop = false;
            // 
            // _udPanoramaTileSize
            // 
            resources.ApplyResources(this._udPanoramaTileSize, "_udPanoramaTileSize");
            this._udPanoramaTileSize.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this._udPanoramaTileSize.Name = "_udPanoramaTileSize";
            this._hlpProvider.SetShowHelp(this._udPanoramaTileSize, ((bool)(resources.GetObject("_udPanoramaTileSize.ShowHelp"))));
            this._udPanoramaTileSize.Value = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            // 
            // _udPanoramaWidth
            // 
            resources.ApplyResources(this._udPanoramaWidth, "_udPanoramaWidth");
            this._udPanoramaWidth.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._udPanoramaWidth.Name = "_udPanoramaWidth";
            this._hlpProvider.SetShowHelp(this._udPanoramaWidth, ((bool)(resources.GetObject("_udPanoramaWidth.ShowHelp"))));
            this._udPanoramaWidth.Value = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this._hlpProvider.SetShowHelp(this.label42, ((bool)(resources.GetObject("label42.ShowHelp"))));
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            this._hlpProvider.SetShowHelp(this.label41, ((bool)(resources.GetObject("label41.ShowHelp"))));
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            this._hlpProvider.SetShowHelp(this.label40, ((bool)(resources.GetObject("label40.ShowHelp"))));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this._hlpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            // 
            // _grp
            // 
            this._grp.Controls.Add(this.label44);
            this._grp.Controls.Add(this._udSkipImageCount);
            this._grp.Controls.Add(this._udOverlapThreshold);
            this._grp.Controls.Add(this.label43);
            this._grp.Controls.Add(this._checkSkipImages);
            this._grp.Controls.Add(this._checkSkipNotExist);
            this._grp.Controls.Add(this.label22);
            this._grp.Controls.Add(this._checkRemoveDoubles);
            resources.ApplyResources(this._grp, "_grp");
            this._grp.Name = "_grp";
            this._hlpProvider.SetShowHelp(this._grp, ((bool)(resources.GetObject("_grp.ShowHelp"))));
            this._grp.TabStop = false;
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            this._hlpProvider.SetShowHelp(this.label44, ((bool)(resources.GetObject("label44.ShowHelp"))));
            // 
            // _udSkipImageCount
            // 
            resources.ApplyResources(this._udSkipImageCount, "_udSkipImageCount");
            this._udSkipImageCount.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this._udSkipImageCount.Name = "_udSkipImageCount";
            this._hlpProvider.SetShowHelp(this._udSkipImageCount, ((bool)(resources.GetObject("_udSkipImageCount.ShowHelp"))));
            // 
            // _udOverlapThreshold
            // 
            this._udOverlapThreshold.DecimalPlaces = 2;
            resources.ApplyResources(this._udOverlapThreshold, "_udOverlapThreshold");
            this._udOverlapThreshold.Name = "_udOverlapThreshold";
            this._hlpProvider.SetShowHelp(this._udOverlapThreshold, ((bool)(resources.GetObject("_udOverlapThreshold.ShowHelp"))));
            this._udOverlapThreshold.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            this._hlpProvider.SetShowHelp(this.label43, ((bool)(resources.GetObject("label43.ShowHelp"))));
            // 
            // _checkSkipImages
            // 
            resources.ApplyResources(this._checkSkipImages, "_checkSkipImages");
            this._checkSkipImages.Name = "_checkSkipImages";
            this._hlpProvider.SetShowHelp(this._checkSkipImages, ((bool)(resources.GetObject("_checkSkipImages.ShowHelp"))));
            this._checkSkipImages.UseVisualStyleBackColor = true;
            // 
            // _grpTransformationPanorama
            // 
            this._grpTransformationPanorama.Controls.Add(this.label39);
            this._grpTransformationPanorama.Controls.Add(this.label38);
            this._grpTransformationPanorama.Controls.Add(this.label37);
            this._grpTransformationPanorama.Controls.Add(this.label36);
            this._grpTransformationPanorama.Controls.Add(this.label19);
            this._grpTransformationPanorama.Controls.Add(this._textSRIDOutputPano);
            this._grpTransformationPanorama.Controls.Add(this._textEastOffsetPano);
            this._grpTransformationPanorama.Controls.Add(this.label8);
            this._grpTransformationPanorama.Controls.Add(this._textSRIDInputPano);
            this._grpTransformationPanorama.Controls.Add(this.label7);
            this._grpTransformationPanorama.Controls.Add(this.label20);
            this._grpTransformationPanorama.Controls.Add(this._textNorthOffsetPano);
            this._grpTransformationPanorama.Controls.Add(this.label6);
            this._grpTransformationPanorama.Controls.Add(this._textHeightOffsetPano);
            resources.ApplyResources(this._grpTransformationPanorama, "_grpTransformationPanorama");
            this._grpTransformationPanorama.Name = "_grpTransformationPanorama";
            this._hlpProvider.SetShowHelp(this._grpTransformationPanorama, ((bool)(resources.GetObject("_grpTransformationPanorama.ShowHelp"))));
            this._grpTransformationPanorama.TabStop = false;
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this._hlpProvider.SetShowHelp(this.label39, ((bool)(resources.GetObject("label39.ShowHelp"))));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this._hlpProvider.SetShowHelp(this.label38, ((bool)(resources.GetObject("label38.ShowHelp"))));
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this._hlpProvider.SetShowHelp(this.label37, ((bool)(resources.GetObject("label37.ShowHelp"))));
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this._hlpProvider.SetShowHelp(this.label36, ((bool)(resources.GetObject("label36.ShowHelp"))));
            // 
            // _grpInputPanorama
            // 
            this._grpInputPanorama.Controls.Add(this.label1);
            this._grpInputPanorama.Controls.Add(this._btnOpenOutput);
            this._grpInputPanorama.Controls.Add(this._textInputFilePano);
            this._grpInputPanorama.Controls.Add(this._btnOpenInput);
            this._grpInputPanorama.Controls.Add(this.label2);
            this._grpInputPanorama.Controls.Add(this._textOutputpathPano);
            resources.ApplyResources(this._grpInputPanorama, "_grpInputPanorama");
            this._grpInputPanorama.Name = "_grpInputPanorama";
            this._hlpProvider.SetShowHelp(this._grpInputPanorama, ((bool)(resources.GetObject("_grpInputPanorama.ShowHelp"))));
            this._grpInputPanorama.TabStop = false;
            // 
            // _tabMisc
            // 
            this._tabMisc.Controls.Add(this._grpCubeTiler);
            this._tabMisc.Controls.Add(this.groupBox2);
            this._tabMisc.Controls.Add(this.groupBox4);
            this._tabMisc.Controls.Add(this._grpGenerateMeta);
            resources.ApplyResources(this._tabMisc, "_tabMisc");
            this._tabMisc.Name = "_tabMisc";
            this._hlpProvider.SetShowHelp(this._tabMisc, ((bool)(resources.GetObject("_tabMisc.ShowHelp"))));
            this._tabMisc.UseVisualStyleBackColor = true;
            // 
            // _grpCubeTiler
            // 
            this._grpCubeTiler.Controls.Add(this.label45);
            this._grpCubeTiler.Controls.Add(this._textCubeTilerInput);
            this._grpCubeTiler.Controls.Add(this.button5);
            this._grpCubeTiler.Controls.Add(this._btnBrowseTilerInput);
            resources.ApplyResources(this._grpCubeTiler, "_grpCubeTiler");
            this._grpCubeTiler.Name = "_grpCubeTiler";
            this._hlpProvider.SetShowHelp(this._grpCubeTiler, ((bool)(resources.GetObject("_grpCubeTiler.ShowHelp"))));
            this._grpCubeTiler.TabStop = false;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            this._hlpProvider.SetShowHelp(this.label45, ((bool)(resources.GetObject("label45.ShowHelp"))));
            // 
            // _textCubeTilerInput
            // 
            resources.ApplyResources(this._textCubeTilerInput, "_textCubeTilerInput");
            this._textCubeTilerInput.Name = "_textCubeTilerInput";
            this._hlpProvider.SetShowHelp(this._textCubeTilerInput, ((bool)(resources.GetObject("_textCubeTilerInput.ShowHelp"))));
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this._hlpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.OnGenerateCubeTilesBtnClick);
            // 
            // _btnBrowseTilerInput
            // 
            resources.ApplyResources(this._btnBrowseTilerInput, "_btnBrowseTilerInput");
            this._btnBrowseTilerInput.Name = "_btnBrowseTilerInput";
            this._hlpProvider.SetShowHelp(this._btnBrowseTilerInput, ((bool)(resources.GetObject("_btnBrowseTilerInput.ShowHelp"))));
            this._btnBrowseTilerInput.UseVisualStyleBackColor = true;
            this._btnBrowseTilerInput.Click += new System.EventHandler(this.OnBrowseTilerInputBtnClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._btnReadXYZ);
            this.groupBox2.Controls.Add(this._btnWriteXYZ);
            this.groupBox2.Controls.Add(this._textSRID);
            this.groupBox2.Controls.Add(this._btnBrowseXYZOutput);
            this.groupBox2.Controls.Add(this._textXYZ);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this._textPanoramaMetadataXYZ);
            this.groupBox2.Controls.Add(this._btnBrowseMetadata2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this._hlpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // _btnReadXYZ
            // 
            resources.ApplyResources(this._btnReadXYZ, "_btnReadXYZ");
            this._btnReadXYZ.Name = "_btnReadXYZ";
            this._hlpProvider.SetShowHelp(this._btnReadXYZ, ((bool)(resources.GetObject("_btnReadXYZ.ShowHelp"))));
            this._btnReadXYZ.UseVisualStyleBackColor = true;
            this._btnReadXYZ.Click += new System.EventHandler(this.OnReadXYZClick);
            // 
            // _btnWriteXYZ
            // 
            resources.ApplyResources(this._btnWriteXYZ, "_btnWriteXYZ");
            this._btnWriteXYZ.Name = "_btnWriteXYZ";
            this._hlpProvider.SetShowHelp(this._btnWriteXYZ, ((bool)(resources.GetObject("_btnWriteXYZ.ShowHelp"))));
            this._btnWriteXYZ.UseVisualStyleBackColor = true;
            this._btnWriteXYZ.Click += new System.EventHandler(this.OnWriteXYZClick);
            // 
            // _textSRID
            // 
            resources.ApplyResources(this._textSRID, "_textSRID");
            this._textSRID.Name = "_textSRID";
            this._hlpProvider.SetShowHelp(this._textSRID, ((bool)(resources.GetObject("_textSRID.ShowHelp"))));
            // 
            // _btnBrowseXYZOutput
            // 
            resources.ApplyResources(this._btnBrowseXYZOutput, "_btnBrowseXYZOutput");
            this._btnBrowseXYZOutput.Name = "_btnBrowseXYZOutput";
            this._hlpProvider.SetShowHelp(this._btnBrowseXYZOutput, ((bool)(resources.GetObject("_btnBrowseXYZOutput.ShowHelp"))));
            this._btnBrowseXYZOutput.UseVisualStyleBackColor = true;
            this._btnBrowseXYZOutput.Click += new System.EventHandler(this.OnBrowsXYZBtnClick);
            // 
            // _textXYZ
            // 
            resources.ApplyResources(this._textXYZ, "_textXYZ");
            this._textXYZ.Name = "_textXYZ";
            this._hlpProvider.SetShowHelp(this._textXYZ, ((bool)(resources.GetObject("_textXYZ.ShowHelp"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this._hlpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this._hlpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
            // 
            // _textPanoramaMetadataXYZ
            // 
            resources.ApplyResources(this._textPanoramaMetadataXYZ, "_textPanoramaMetadataXYZ");
            this._textPanoramaMetadataXYZ.Name = "_textPanoramaMetadataXYZ";
            this._hlpProvider.SetShowHelp(this._textPanoramaMetadataXYZ, ((bool)(resources.GetObject("_textPanoramaMetadataXYZ.ShowHelp"))));
            // 
            // _btnBrowseMetadata2
            // 
            resources.ApplyResources(this._btnBrowseMetadata2, "_btnBrowseMetadata2");
            this._btnBrowseMetadata2.Name = "_btnBrowseMetadata2";
            this._hlpProvider.SetShowHelp(this._btnBrowseMetadata2, ((bool)(resources.GetObject("_btnBrowseMetadata2.ShowHelp"))));
            this._btnBrowseMetadata2.UseVisualStyleBackColor = true;
            this._btnBrowseMetadata2.Click += new System.EventHandler(this.OnBrowsePanoramaMetadataXYZBtnClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tableLayoutPanel1);
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.button4);
            this.groupBox4.Controls.Add(this._textPictureTilesInput);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this._textPictureTilesOutput);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this._textPanoramaMetadata2);
            this.groupBox4.Controls.Add(this.button3);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this._hlpProvider.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
            this.groupBox4.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._checkImageCorrection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._checkFilesDatabasePanorama, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _checkImageCorrection
            // 
            resources.ApplyResources(this._checkImageCorrection, "_checkImageCorrection");
            this._checkImageCorrection.Checked = true;
            this._checkImageCorrection.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkImageCorrection.Name = "_checkImageCorrection";
            this._hlpProvider.SetShowHelp(this._checkImageCorrection, ((bool)(resources.GetObject("_checkImageCorrection.ShowHelp"))));
            this._checkImageCorrection.UseVisualStyleBackColor = true;
            // 
            // _checkFilesDatabasePanorama
            // 
            resources.ApplyResources(this._checkFilesDatabasePanorama, "_checkFilesDatabasePanorama");
            this._checkFilesDatabasePanorama.Checked = true;
            this._checkFilesDatabasePanorama.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkFilesDatabasePanorama.Name = "_checkFilesDatabasePanorama";
            this._hlpProvider.SetShowHelp(this._checkFilesDatabasePanorama, ((bool)(resources.GetObject("_checkFilesDatabasePanorama.ShowHelp"))));
            this._checkFilesDatabasePanorama.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this._hlpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnGeneratePictureTilesBtnClick);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this._hlpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.OnBrowsePictureTilesInputBtnClick);
            // 
            // _textPictureTilesInput
            // 
            resources.ApplyResources(this._textPictureTilesInput, "_textPictureTilesInput");
            this._textPictureTilesInput.Name = "_textPictureTilesInput";
            this._hlpProvider.SetShowHelp(this._textPictureTilesInput, ((bool)(resources.GetObject("_textPictureTilesInput.ShowHelp"))));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this._hlpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnBrowsePictureTilesOutputBtnClick);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this._hlpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            // 
            // _textPictureTilesOutput
            // 
            resources.ApplyResources(this._textPictureTilesOutput, "_textPictureTilesOutput");
            this._textPictureTilesOutput.Name = "_textPictureTilesOutput";
            this._hlpProvider.SetShowHelp(this._textPictureTilesOutput, ((bool)(resources.GetObject("_textPictureTilesOutput.ShowHelp"))));
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this._hlpProvider.SetShowHelp(this.label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this._hlpProvider.SetShowHelp(this.label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            // 
            // _textPanoramaMetadata2
            // 
            resources.ApplyResources(this._textPanoramaMetadata2, "_textPanoramaMetadata2");
            this._textPanoramaMetadata2.Name = "_textPanoramaMetadata2";
            this._hlpProvider.SetShowHelp(this._textPanoramaMetadata2, ((bool)(resources.GetObject("_textPanoramaMetadata2.ShowHelp"))));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this._hlpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.OnBrowsePanoramaMetadata2BtnClick);
            // 
            // _grpGenerateMeta
            // 
            this._grpGenerateMeta.Controls.Add(this.label9);
            this._grpGenerateMeta.Controls.Add(this.label5);
            this._grpGenerateMeta.Controls.Add(this._udCameraHeight);
            this._grpGenerateMeta.Controls.Add(this._btnGenerateImageMeta);
            this._grpGenerateMeta.Controls.Add(this._btnBrowseMetaOutput);
            this._grpGenerateMeta.Controls.Add(this._textPictureMetaOutput);
            this._grpGenerateMeta.Controls.Add(this.label4);
            this._grpGenerateMeta.Controls.Add(this.label3);
            this._grpGenerateMeta.Controls.Add(this._textPanoramaMetadata);
            this._grpGenerateMeta.Controls.Add(this._btnBrowseMetadata);
            resources.ApplyResources(this._grpGenerateMeta, "_grpGenerateMeta");
            this._grpGenerateMeta.Name = "_grpGenerateMeta";
            this._hlpProvider.SetShowHelp(this._grpGenerateMeta, ((bool)(resources.GetObject("_grpGenerateMeta.ShowHelp"))));
            this._grpGenerateMeta.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // _udCameraHeight
            // 
            this._udCameraHeight.DecimalPlaces = 2;
            resources.ApplyResources(this._udCameraHeight, "_udCameraHeight");
            this._udCameraHeight.Name = "_udCameraHeight";
            this._hlpProvider.SetShowHelp(this._udCameraHeight, ((bool)(resources.GetObject("_udCameraHeight.ShowHelp"))));
            this._udCameraHeight.Value = new decimal(new int[] {
            277,
            0,
            0,
            131072});
            // 
            // _btnGenerateImageMeta
            // 
            resources.ApplyResources(this._btnGenerateImageMeta, "_btnGenerateImageMeta");
            this._btnGenerateImageMeta.Name = "_btnGenerateImageMeta";
            this._hlpProvider.SetShowHelp(this._btnGenerateImageMeta, ((bool)(resources.GetObject("_btnGenerateImageMeta.ShowHelp"))));
            this._btnGenerateImageMeta.UseVisualStyleBackColor = true;
            this._btnGenerateImageMeta.Click += new System.EventHandler(this.OnGeneratePictureMetaBtnClick);
            // 
            // _btnBrowseMetaOutput
            // 
            resources.ApplyResources(this._btnBrowseMetaOutput, "_btnBrowseMetaOutput");
            this._btnBrowseMetaOutput.Name = "_btnBrowseMetaOutput";
            this._hlpProvider.SetShowHelp(this._btnBrowseMetaOutput, ((bool)(resources.GetObject("_btnBrowseMetaOutput.ShowHelp"))));
            this._btnBrowseMetaOutput.UseVisualStyleBackColor = true;
            this._btnBrowseMetaOutput.Click += new System.EventHandler(this.OnBrowsePictureMetaOutputBtnClick);
            // 
            // _textPictureMetaOutput
            // 
            resources.ApplyResources(this._textPictureMetaOutput, "_textPictureMetaOutput");
            this._textPictureMetaOutput.Name = "_textPictureMetaOutput";
            this._hlpProvider.SetShowHelp(this._textPictureMetaOutput, ((bool)(resources.GetObject("_textPictureMetaOutput.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // _textPanoramaMetadata
            // 
            resources.ApplyResources(this._textPanoramaMetadata, "_textPanoramaMetadata");
            this._textPanoramaMetadata.Name = "_textPanoramaMetadata";
            this._hlpProvider.SetShowHelp(this._textPanoramaMetadata, ((bool)(resources.GetObject("_textPanoramaMetadata.ShowHelp"))));
            // 
            // _btnBrowseMetadata
            // 
            resources.ApplyResources(this._btnBrowseMetadata, "_btnBrowseMetadata");
            this._btnBrowseMetadata.Name = "_btnBrowseMetadata";
            this._hlpProvider.SetShowHelp(this._btnBrowseMetadata, ((bool)(resources.GetObject("_btnBrowseMetadata.ShowHelp"))));
            this._btnBrowseMetadata.UseVisualStyleBackColor = true;
            this._btnBrowseMetadata.Click += new System.EventHandler(this.OnBrowsePanoramaMetadataBtnClick);
            // 
            // _tabMisc2
            // 
            this._tabMisc2.Controls.Add(this.groupBox3);
            resources.ApplyResources(this._tabMisc2, "_tabMisc2");
            this._tabMisc2.Name = "_tabMisc2";
            this._hlpProvider.SetShowHelp(this._tabMisc2, ((bool)(resources.GetObject("_tabMisc2.ShowHelp"))));
            this._tabMisc2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._btnConvertToXYZ);
            this.groupBox3.Controls.Add(this._btnBrowseXYZOutput2);
            this.groupBox3.Controls.Add(this._textXYZOut);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this._textXYZPointcloud);
            this.groupBox3.Controls.Add(this._btnBrowseMetadata3);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this._hlpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            // 
            // _btnConvertToXYZ
            // 
            resources.ApplyResources(this._btnConvertToXYZ, "_btnConvertToXYZ");
            this._btnConvertToXYZ.Name = "_btnConvertToXYZ";
            this._hlpProvider.SetShowHelp(this._btnConvertToXYZ, ((bool)(resources.GetObject("_btnConvertToXYZ.ShowHelp"))));
            this._btnConvertToXYZ.UseVisualStyleBackColor = true;
            this._btnConvertToXYZ.Click += new System.EventHandler(this.OnConvertToXYZClick);
            // 
            // _btnBrowseXYZOutput2
            // 
            resources.ApplyResources(this._btnBrowseXYZOutput2, "_btnBrowseXYZOutput2");
            this._btnBrowseXYZOutput2.Name = "_btnBrowseXYZOutput2";
            this._hlpProvider.SetShowHelp(this._btnBrowseXYZOutput2, ((bool)(resources.GetObject("_btnBrowseXYZOutput2.ShowHelp"))));
            this._btnBrowseXYZOutput2.UseVisualStyleBackColor = true;
            this._btnBrowseXYZOutput2.Click += new System.EventHandler(this.OnBrowseXYZOutput2Click);
            // 
            // _textXYZOut
            // 
            resources.ApplyResources(this._textXYZOut, "_textXYZOut");
            this._textXYZOut.Name = "_textXYZOut";
            this._hlpProvider.SetShowHelp(this._textXYZOut, ((bool)(resources.GetObject("_textXYZOut.ShowHelp"))));
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this._hlpProvider.SetShowHelp(this.label28, ((bool)(resources.GetObject("label28.ShowHelp"))));
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this._hlpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            // 
            // _textXYZPointcloud
            // 
            resources.ApplyResources(this._textXYZPointcloud, "_textXYZPointcloud");
            this._textXYZPointcloud.Name = "_textXYZPointcloud";
            this._hlpProvider.SetShowHelp(this._textXYZPointcloud, ((bool)(resources.GetObject("_textXYZPointcloud.ShowHelp"))));
            // 
            // _btnBrowseMetadata3
            // 
            resources.ApplyResources(this._btnBrowseMetadata3, "_btnBrowseMetadata3");
            this._btnBrowseMetadata3.Name = "_btnBrowseMetadata3";
            this._hlpProvider.SetShowHelp(this._btnBrowseMetadata3, ((bool)(resources.GetObject("_btnBrowseMetadata3.ShowHelp"))));
            this._btnBrowseMetadata3.UseVisualStyleBackColor = true;
            this._btnBrowseMetadata3.Click += new System.EventHandler(this.OnBrowseMetadata3Click);
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // _checkSwapHack
            // 
            resources.ApplyResources(this._checkSwapHack, "_checkSwapHack");
            this._checkSwapHack.Checked = true;
            this._checkSwapHack.CheckState = System.Windows.Forms.CheckState.Checked;
            this._checkSwapHack.Name = "_checkSwapHack";
            this._hlpProvider.SetShowHelp(this._checkSwapHack, ((bool)(resources.GetObject("_checkSwapHack.ShowHelp"))));
            this._checkSwapHack.UseVisualStyleBackColor = true;
            this._checkSwapHack.CheckedChanged += new System.EventHandler(this._checkQuickHack_CheckedChanged);
            // 
            // PANOProcessForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._stripMainMenu);
            this.Controls.Add(this._labelProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MainMenuStrip = this._stripMainMenu;
            this.MinimizeBox = true;
            this.Name = "PANOProcessForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Controls.SetChildIndex(this._labelProgress, 0);
            this.Controls.SetChildIndex(this._stripMainMenu, 0);
            this.Controls.SetChildIndex(this._tabControl, 0);
            this._stripMainMenu.ResumeLayout(false);
            this._stripMainMenu.PerformLayout();
            this._tabControl.ResumeLayout(false);
            this._tabPointcloud.ResumeLayout(false);
            this._tabPointcloud.PerformLayout();
            this._grpCPCFormat.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinCloudMaxIntensity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinCloudMinIntensity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinCloudSquareMeterFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkIPS2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkIPS3.Properties)).EndInit();
            this._grpTransformationPointcloud.ResumeLayout(false);
            this._grpTransformationPointcloud.PerformLayout();
            this._grpInputPointcloud.ResumeLayout(false);
            this._grpInputPointcloud.PerformLayout();
            this._grpOptions.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._grpOptimization.ResumeLayout(false);
            this._grpOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udOptimizeBoxSize)).EndInit();
            this._tabPanorama.ResumeLayout(false);
            this._grpCorrection.ResumeLayout(false);
            this._grpCorrection.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this._grpFormat.ResumeLayout(false);
            this._grpFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udPanoramaTileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udPanoramaWidth)).EndInit();
            this._grp.ResumeLayout(false);
            this._grp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSkipImageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udOverlapThreshold)).EndInit();
            this._grpTransformationPanorama.ResumeLayout(false);
            this._grpTransformationPanorama.PerformLayout();
            this._grpInputPanorama.ResumeLayout(false);
            this._grpInputPanorama.PerformLayout();
            this._tabMisc.ResumeLayout(false);
            this._grpCubeTiler.ResumeLayout(false);
            this._grpCubeTiler.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._grpGenerateMeta.ResumeLayout(false);
            this._grpGenerateMeta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udCameraHeight)).EndInit();
            this._tabMisc2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
