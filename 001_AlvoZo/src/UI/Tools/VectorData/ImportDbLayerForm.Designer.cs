namespace AlvoZo.UI.Tools.VectorData
{
    partial class ImportDbLayerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDbLayerForm));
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
            this._textPath = new DevExpress.XtraEditors.TextEdit();
            this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this._btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._grpLayers = new DevExpress.XtraEditors.GroupControl();
            this._comboLayers = new DevExpress.XtraEditors.ComboBoxEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this._textPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLayers)).BeginInit();
            this._grpLayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboLayers.Properties)).BeginInit();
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
            this._comboSymbol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this._comboAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this._comboColor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this._comboScale.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this._comboHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this._comboLabel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this.tableLayoutPanel3.Controls.Add(this._textPath, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this._btnBrowse, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this._btnLoad, 0, 1);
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
            // _textPath
            // 
            resources.ApplyResources(this._textPath, "_textPath");
            this.tableLayoutPanel3.SetColumnSpan(this._textPath, 2);
            this._textPath.Name = "_textPath";
            this._textPath.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textPath, ((bool)(resources.GetObject("_textPath.ShowHelp"))));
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
            this._grpLayers.Controls.Add(this._comboLayers);
            this._grpLayers.Name = "_grpLayers";
            this._hlpProvider.SetShowHelp(this._grpLayers, ((bool)(resources.GetObject("_grpLayers.ShowHelp"))));
            // 
            // _comboLayers
            // 
            resources.ApplyResources(this._comboLayers, "_comboLayers");
            this._comboLayers.Name = "_comboLayers";
            this._comboLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboLayers.Properties.Buttons"))))});
            this._comboLayers.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboLayers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboLayers, ((bool)(resources.GetObject("_comboLayers.ShowHelp"))));
            this._comboLayers.SelectedIndexChanged += new System.EventHandler(this.OnAvailableLayersSelectedIndexChanged);
            // 
            // ImportDbLayerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._grpLayers);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._grpAttributes);
            this.Controls.Add(this._grpSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ImportDbLayerForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._grpSource, 0);
            this.Controls.SetChildIndex(this._grpAttributes, 0);
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this._grpLayers, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this._textPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLayers)).EndInit();
            this._grpLayers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._comboLayers.Properties)).EndInit();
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
        private DevExpress.XtraEditors.ComboBoxEdit _comboSymbol;
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.SimpleButton _btnLoad;
        private DevExpress.XtraEditors.ComboBoxEdit _comboLayers;
    }
}
