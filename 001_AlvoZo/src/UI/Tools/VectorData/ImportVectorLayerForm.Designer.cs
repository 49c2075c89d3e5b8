namespace AlvoZo.UI.Tools.VectorData
{
    partial class ImportVectorLayerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportVectorLayerForm));
            this._grpAttributes = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._comboSymbol = new DevExpress.XtraEditors.ComboBoxEdit();
            this._lblLabel = new DevExpress.XtraEditors.LabelControl();
            this._comboAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this._comboColor = new DevExpress.XtraEditors.ComboBoxEdit();
            this._lblHeight = new DevExpress.XtraEditors.LabelControl();
            this._comboScale = new DevExpress.XtraEditors.ComboBoxEdit();
            this._lblScale = new DevExpress.XtraEditors.LabelControl();
            this._comboHeight = new DevExpress.XtraEditors.ComboBoxEdit();
            this._lblColor = new DevExpress.XtraEditors.LabelControl();
            this._comboLabel = new DevExpress.XtraEditors.ComboBoxEdit();
            this._lblAction = new DevExpress.XtraEditors.LabelControl();
            this._grpSource = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._lblUrl = new DevExpress.XtraEditors.LabelControl();
            this._udSrid = new DevExpress.XtraEditors.SpinEdit();
            this._textPath = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this._comboEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this._btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._spinEasting = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._spinNorthing = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._spinHeight = new DevExpress.XtraEditors.SpinEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._grpLayers = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this._btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this._btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this._lbAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this._lbSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._textLog = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this._grpAttributes)).BeginInit();
            this._grpAttributes.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSource)).BeginInit();
            this._grpSource.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboEncoding.Properties)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEasting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinNorthing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLayers)).BeginInit();
            this._grpLayers.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lbAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lbSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).BeginInit();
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
            // _grpAttributes
            // 
            resources.ApplyResources(this._grpAttributes, "_grpAttributes");
            this._grpAttributes.Controls.Add(this.tableLayoutPanel2);
            this._grpAttributes.Name = "_grpAttributes";
            this._hlpProvider.SetShowHelp(this._grpAttributes, ((bool)(resources.GetObject("_grpAttributes.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._comboSymbol, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this._lblLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._comboAction, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this._comboColor, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this._lblHeight, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._comboScale, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this._lblScale, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._comboHeight, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this._lblColor, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this._comboLabel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._lblAction, 0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _comboSymbol
            // 
            resources.ApplyResources(this._comboSymbol, "_comboSymbol");
            this._comboSymbol.Name = "_comboSymbol";
            this._comboSymbol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboSymbol.Properties.Buttons"))))});
            this._comboSymbol.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboSymbol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboSymbol, ((bool)(resources.GetObject("_comboSymbol.ShowHelp"))));
            this._comboSymbol.SelectedIndexChanged += new System.EventHandler(this.OnSymbolAttributeSelectedIndexChanged);
            // 
            // _lblLabel
            // 
            resources.ApplyResources(this._lblLabel, "_lblLabel");
            this._lblLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblLabel.Appearance.Font")));
            this._lblLabel.Name = "_lblLabel";
            this._hlpProvider.SetShowHelp(this._lblLabel, ((bool)(resources.GetObject("_lblLabel.ShowHelp"))));
            // 
            // _comboAction
            // 
            resources.ApplyResources(this._comboAction, "_comboAction");
            this._comboAction.Name = "_comboAction";
            this._comboAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboAction.Properties.Buttons"))))});
            this._comboAction.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboAction, ((bool)(resources.GetObject("_comboAction.ShowHelp"))));
            this._comboAction.SelectedIndexChanged += new System.EventHandler(this.OnActionAttributeSelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // _comboColor
            // 
            resources.ApplyResources(this._comboColor, "_comboColor");
            this._comboColor.Name = "_comboColor";
            this._comboColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboColor.Properties.Buttons"))))});
            this._comboColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboColor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboColor, ((bool)(resources.GetObject("_comboColor.ShowHelp"))));
            this._comboColor.SelectedIndexChanged += new System.EventHandler(this.OnColorAttributeSelectedIndexChanged);
            // 
            // _lblHeight
            // 
            resources.ApplyResources(this._lblHeight, "_lblHeight");
            this._lblHeight.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblHeight.Appearance.Font")));
            this._lblHeight.Name = "_lblHeight";
            this._hlpProvider.SetShowHelp(this._lblHeight, ((bool)(resources.GetObject("_lblHeight.ShowHelp"))));
            // 
            // _comboScale
            // 
            resources.ApplyResources(this._comboScale, "_comboScale");
            this._comboScale.Name = "_comboScale";
            this._comboScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboScale.Properties.Buttons"))))});
            this._comboScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboScale.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboScale, ((bool)(resources.GetObject("_comboScale.ShowHelp"))));
            this._comboScale.SelectedIndexChanged += new System.EventHandler(this.OnScaleAttributeSelectedIndexChanged);
            // 
            // _lblScale
            // 
            resources.ApplyResources(this._lblScale, "_lblScale");
            this._lblScale.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblScale.Appearance.Font")));
            this._lblScale.Name = "_lblScale";
            this._hlpProvider.SetShowHelp(this._lblScale, ((bool)(resources.GetObject("_lblScale.ShowHelp"))));
            // 
            // _comboHeight
            // 
            resources.ApplyResources(this._comboHeight, "_comboHeight");
            this._comboHeight.Name = "_comboHeight";
            this._comboHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboHeight.Properties.Buttons"))))});
            this._comboHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboHeight, ((bool)(resources.GetObject("_comboHeight.ShowHelp"))));
            this._comboHeight.SelectedIndexChanged += new System.EventHandler(this.OnHeightAttributeSelectedIndexChanged);
            // 
            // _lblColor
            // 
            resources.ApplyResources(this._lblColor, "_lblColor");
            this._lblColor.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblColor.Appearance.Font")));
            this._lblColor.Name = "_lblColor";
            this._hlpProvider.SetShowHelp(this._lblColor, ((bool)(resources.GetObject("_lblColor.ShowHelp"))));
            // 
            // _comboLabel
            // 
            resources.ApplyResources(this._comboLabel, "_comboLabel");
            this._comboLabel.Name = "_comboLabel";
            this._comboLabel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboLabel.Properties.Buttons"))))});
            this._comboLabel.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboLabel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboLabel, ((bool)(resources.GetObject("_comboLabel.ShowHelp"))));
            this._comboLabel.SelectedIndexChanged += new System.EventHandler(this.OnLabelAttributeSelectedIndexChanged);
            // 
            // _lblAction
            // 
            resources.ApplyResources(this._lblAction, "_lblAction");
            this._lblAction.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblAction.Appearance.Font")));
            this._lblAction.Name = "_lblAction";
            this._hlpProvider.SetShowHelp(this._lblAction, ((bool)(resources.GetObject("_lblAction.ShowHelp"))));
            // 
            // _grpSource
            // 
            resources.ApplyResources(this._grpSource, "_grpSource");
            this._grpSource.Controls.Add(this.tableLayoutPanel3);
            this._grpSource.Name = "_grpSource";
            this._hlpProvider.SetShowHelp(this._grpSource, ((bool)(resources.GetObject("_grpSource.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._lblUrl, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._udSrid, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this._textPath, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this._comboEncoding, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._btnBrowse, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this._btnLoad, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelControl1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // _lblUrl
            // 
            resources.ApplyResources(this._lblUrl, "_lblUrl");
            this._lblUrl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblUrl.Appearance.Font")));
            this._lblUrl.Name = "_lblUrl";
            this._hlpProvider.SetShowHelp(this._lblUrl, ((bool)(resources.GetObject("_lblUrl.ShowHelp"))));
            // 
            // _udSrid
            // 
            resources.ApplyResources(this._udSrid, "_udSrid");
            this._udSrid.Name = "_udSrid";
            this._udSrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udSrid.Properties.Buttons"))))});
            this._udSrid.Properties.IsFloatValue = false;
            this._udSrid.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udSrid.Properties.Mask.EditMask = resources.GetString("_udSrid.Properties.Mask.EditMask");
            this._udSrid.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udSrid.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udSrid.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._hlpProvider.SetShowHelp(this._udSrid, ((bool)(resources.GetObject("_udSrid.ShowHelp"))));
            // 
            // _textPath
            // 
            resources.ApplyResources(this._textPath, "_textPath");
            this.tableLayoutPanel3.SetColumnSpan(this._textPath, 2);
            this._textPath.Name = "_textPath";
            this._textPath.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textPath, ((bool)(resources.GetObject("_textPath.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label5.Appearance.Font")));
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // _comboEncoding
            // 
            resources.ApplyResources(this._comboEncoding, "_comboEncoding");
            this._comboEncoding.Name = "_comboEncoding";
            this._comboEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboEncoding.Properties.Buttons"))))});
            this._comboEncoding.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboEncoding, ((bool)(resources.GetObject("_comboEncoding.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label4.Appearance.Font")));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _btnBrowse
            // 
            resources.ApplyResources(this._btnBrowse, "_btnBrowse");
            this._btnBrowse.Name = "_btnBrowse";
            this._hlpProvider.SetShowHelp(this._btnBrowse, ((bool)(resources.GetObject("_btnBrowse.ShowHelp"))));
            this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
            // 
            // _btnLoad
            // 
            resources.ApplyResources(this._btnLoad, "_btnLoad");
            this.tableLayoutPanel3.SetColumnSpan(this._btnLoad, 4);
            this._btnLoad.Name = "_btnLoad";
            this._hlpProvider.SetShowHelp(this._btnLoad, ((bool)(resources.GetObject("_btnLoad.ShowHelp"))));
            this._btnLoad.Click += new System.EventHandler(this.OnLoadBtnClick);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel4, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this._spinEasting, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl4, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this._spinNorthing, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl3, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this._spinHeight, 5, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _spinEasting
            // 
            resources.ApplyResources(this._spinEasting, "_spinEasting");
            this._spinEasting.Name = "_spinEasting";
            this._spinEasting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinEasting.Properties.Buttons"))))});
            this._spinEasting.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinEasting.Properties.Mask.EditMask = resources.GetString("_spinEasting.Properties.Mask.EditMask");
            this._spinEasting.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinEasting.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinEasting, ((bool)(resources.GetObject("_spinEasting.ShowHelp"))));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
            // 
            // _spinNorthing
            // 
            resources.ApplyResources(this._spinNorthing, "_spinNorthing");
            this._spinNorthing.Name = "_spinNorthing";
            this._spinNorthing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinNorthing.Properties.Buttons"))))});
            this._spinNorthing.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinNorthing.Properties.Mask.EditMask = resources.GetString("_spinNorthing.Properties.Mask.EditMask");
            this._spinNorthing.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinNorthing.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinNorthing, ((bool)(resources.GetObject("_spinNorthing.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _spinHeight
            // 
            resources.ApplyResources(this._spinHeight, "_spinHeight");
            this._spinHeight.Name = "_spinHeight";
            this._spinHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinHeight.Properties.Buttons"))))});
            this._spinHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinHeight.Properties.Mask.EditMask = resources.GetString("_spinHeight.Properties.Mask.EditMask");
            this._spinHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinHeight, ((bool)(resources.GetObject("_spinHeight.ShowHelp"))));
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // _grpLayers
            // 
            resources.ApplyResources(this._grpLayers, "_grpLayers");
            this._grpLayers.Controls.Add(this.tableLayoutPanel1);
            this._grpLayers.Name = "_grpLayers";
            this._hlpProvider.SetShowHelp(this._grpLayers, ((bool)(resources.GetObject("_grpLayers.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._lbAvailable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._lbSelected, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this._btnRemove);
            this.panel1.Controls.Add(this._btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this._hlpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // _btnRemove
            // 
            resources.ApplyResources(this._btnRemove, "_btnRemove");
            this._btnRemove.Image = global::AlvoZo.Properties.Resources.imgNavigateLeft16;
            this._btnRemove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this._btnRemove.Name = "_btnRemove";
            this._hlpProvider.SetShowHelp(this._btnRemove, ((bool)(resources.GetObject("_btnRemove.ShowHelp"))));
            this._btnRemove.Click += new System.EventHandler(this.OnRemoveBtnClick);
            // 
            // _btnAdd
            // 
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.Image = global::AlvoZo.Properties.Resources.imgNavigateRight16;
            this._btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this._btnAdd.Name = "_btnAdd";
            this._hlpProvider.SetShowHelp(this._btnAdd, ((bool)(resources.GetObject("_btnAdd.ShowHelp"))));
            this._btnAdd.Click += new System.EventHandler(this.OnAddBtnClick);
            // 
            // _lbAvailable
            // 
            resources.ApplyResources(this._lbAvailable, "_lbAvailable");
            this._lbAvailable.Name = "_lbAvailable";
            this._hlpProvider.SetShowHelp(this._lbAvailable, ((bool)(resources.GetObject("_lbAvailable.ShowHelp"))));
            this._lbAvailable.SelectedIndexChanged += new System.EventHandler(this.OnAvailableLayersSelectedIndexChanged);
            // 
            // _lbSelected
            // 
            resources.ApplyResources(this._lbSelected, "_lbSelected");
            this._lbSelected.Name = "_lbSelected";
            this._hlpProvider.SetShowHelp(this._lbSelected, ((bool)(resources.GetObject("_lbSelected.ShowHelp"))));
            this._lbSelected.SelectedIndexChanged += new System.EventHandler(this.OnSelectedLayersSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _textLog
            // 
            resources.ApplyResources(this._textLog, "_textLog");
            this._textLog.Name = "_textLog";
            this._textLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textLog, ((bool)(resources.GetObject("_textLog.ShowHelp"))));
            // 
            // ImportVectorLayerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._textLog);
            this.Controls.Add(this._grpLayers);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._grpAttributes);
            this.Controls.Add(this._grpSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "ImportVectorLayerForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._grpSource, 0);
            this.Controls.SetChildIndex(this._grpAttributes, 0);
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this._grpLayers, 0);
            this.Controls.SetChildIndex(this._textLog, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpAttributes)).EndInit();
            this._grpAttributes.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSource)).EndInit();
            this._grpSource.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboEncoding.Properties)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEasting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinNorthing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLayers)).EndInit();
            this._grpLayers.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._lbAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lbSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl _grpAttributes;
        private DevExpress.XtraEditors.ComboBoxEdit _comboAction;
        private DevExpress.XtraEditors.ComboBoxEdit _comboColor;
        private DevExpress.XtraEditors.ComboBoxEdit _comboScale;
        private DevExpress.XtraEditors.ComboBoxEdit _comboHeight;
        private DevExpress.XtraEditors.ComboBoxEdit _comboLabel;
        private DevExpress.XtraEditors.LabelControl _lblLabel;
        private DevExpress.XtraEditors.LabelControl _lblColor;
        private DevExpress.XtraEditors.LabelControl _lblHeight;
        private DevExpress.XtraEditors.LabelControl _lblAction;
        private DevExpress.XtraEditors.LabelControl _lblScale;
        private DevExpress.XtraEditors.GroupControl _grpSource;
        private DevExpress.XtraEditors.TextEdit _textPath;
        private DevExpress.XtraEditors.SimpleButton _btnBrowse;
        private DevExpress.XtraEditors.LabelControl _lblUrl;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.GroupControl _grpLayers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton _btnRemove;
        private DevExpress.XtraEditors.SimpleButton _btnAdd;
        private DevExpress.XtraEditors.ListBoxControl _lbAvailable;
        private DevExpress.XtraEditors.ListBoxControl _lbSelected;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.MemoEdit _textLog;
        private DevExpress.XtraEditors.ComboBoxEdit _comboSymbol;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.ComboBoxEdit _comboEncoding;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.SpinEdit _udSrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.SimpleButton _btnLoad;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit _spinEasting;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit _spinNorthing;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit _spinHeight;
    }
}
