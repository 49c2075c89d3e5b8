namespace AlvoZo.UI.Tools.VectorData
{
	partial class ImportTextLayerForm
	{
		/// <summary>   
		/// Required method for Designer support - do not modify   
		/// the contents of this method with the code editor.   
		/// </summary>   
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTextLayerForm));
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
            this._comboEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this._btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this._radioSeparatorAuto = new DevExpress.XtraEditors.CheckEdit();
            this._radioSeparatorTab = new DevExpress.XtraEditors.CheckEdit();
            this._radioSeparatorComma = new DevExpress.XtraEditors.CheckEdit();
            this._radioSeparatorSemicolon = new DevExpress.XtraEditors.CheckEdit();
            this._textSeparator = new DevExpress.XtraEditors.TextEdit();
            this._radioSeparatorCustom = new DevExpress.XtraEditors.CheckEdit();
            this._radioSeparatorSpace = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this._radioDecimalPoint = new DevExpress.XtraEditors.CheckEdit();
            this._radioDecimalComma = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this._udSrid = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._spinEasting = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._spinNorthing = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._spinHeight = new DevExpress.XtraEditors.SpinEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._grpSchema = new DevExpress.XtraEditors.GroupControl();
            this._gridSchema = new DevExpress.XtraGrid.GridControl();
            this._gvSchema = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._textLog = new DevExpress.XtraEditors.MemoEdit();
            this._groupCoordinates = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this._comboEastingMapping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this._comboNorthingMapping = new DevExpress.XtraEditors.ComboBoxEdit();
            this._comboHeightMapping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this._comboEncoding.Properties)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorTab.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorComma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorSemicolon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSeparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorCustom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorSpace.Properties)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioDecimalPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioDecimalComma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEasting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinNorthing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSchema)).BeginInit();
            this._grpSchema.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupCoordinates)).BeginInit();
            this._groupCoordinates.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboEastingMapping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboNorthingMapping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboHeightMapping.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _grpAttributes
            // 
            resources.ApplyResources(this._grpAttributes, "_grpAttributes");
            this._grpAttributes.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpAttributes, resources.GetString("_grpAttributes.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpAttributes, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpAttributes.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpAttributes, resources.GetString("_grpAttributes.HelpString"));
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
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _comboSymbol
            // 
            resources.ApplyResources(this._comboSymbol, "_comboSymbol");
            this._hlpProvider.SetHelpKeyword(this._comboSymbol, resources.GetString("_comboSymbol.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboSymbol, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboSymbol.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboSymbol, resources.GetString("_comboSymbol.HelpString"));
            this._comboSymbol.Name = "_comboSymbol";
            this._comboSymbol.Properties.AccessibleDescription = resources.GetString("_comboSymbol.Properties.AccessibleDescription");
            this._comboSymbol.Properties.AccessibleName = resources.GetString("_comboSymbol.Properties.AccessibleName");
            this._comboSymbol.Properties.AutoHeight = ((bool)(resources.GetObject("_comboSymbol.Properties.AutoHeight")));
            this._comboSymbol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboSymbol.Properties.Buttons"))))});
            this._comboSymbol.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboSymbol.Properties.NullValuePrompt = resources.GetString("_comboSymbol.Properties.NullValuePrompt");
            this._comboSymbol.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboSymbol.Properties.NullValuePromptShowForEmptyValue")));
            this._comboSymbol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboSymbol, ((bool)(resources.GetObject("_comboSymbol.ShowHelp"))));
            // 
            // _lblLabel
            // 
            resources.ApplyResources(this._lblLabel, "_lblLabel");
            this._lblLabel.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblLabel.Appearance.DisabledImage")));
            this._lblLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblLabel.Appearance.Font")));
            this._lblLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblLabel.Appearance.FontSizeDelta")));
            this._lblLabel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblLabel.Appearance.FontStyleDelta")));
            this._lblLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblLabel.Appearance.GradientMode")));
            this._lblLabel.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblLabel.Appearance.HoverImage")));
            this._lblLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblLabel.Appearance.Image")));
            this._lblLabel.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblLabel.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblLabel, resources.GetString("_lblLabel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblLabel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblLabel, resources.GetString("_lblLabel.HelpString"));
            this._lblLabel.Name = "_lblLabel";
            this._hlpProvider.SetShowHelp(this._lblLabel, ((bool)(resources.GetObject("_lblLabel.ShowHelp"))));
            // 
            // _comboAction
            // 
            resources.ApplyResources(this._comboAction, "_comboAction");
            this._hlpProvider.SetHelpKeyword(this._comboAction, resources.GetString("_comboAction.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboAction, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboAction.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboAction, resources.GetString("_comboAction.HelpString"));
            this._comboAction.Name = "_comboAction";
            this._comboAction.Properties.AccessibleDescription = resources.GetString("_comboAction.Properties.AccessibleDescription");
            this._comboAction.Properties.AccessibleName = resources.GetString("_comboAction.Properties.AccessibleName");
            this._comboAction.Properties.AutoHeight = ((bool)(resources.GetObject("_comboAction.Properties.AutoHeight")));
            this._comboAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboAction.Properties.Buttons1"))))});
            this._comboAction.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboAction.Properties.NullValuePrompt = resources.GetString("_comboAction.Properties.NullValuePrompt");
            this._comboAction.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboAction.Properties.NullValuePromptShowForEmptyValue")));
            this._comboAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboAction, ((bool)(resources.GetObject("_comboAction.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.DisabledImage")));
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Appearance.FontSizeDelta = ((int)(resources.GetObject("label3.Appearance.FontSizeDelta")));
            this.label3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label3.Appearance.FontStyleDelta")));
            this.label3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label3.Appearance.GradientMode")));
            this.label3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.HoverImage")));
            this.label3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.Image")));
            this.label3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // _comboColor
            // 
            resources.ApplyResources(this._comboColor, "_comboColor");
            this._hlpProvider.SetHelpKeyword(this._comboColor, resources.GetString("_comboColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboColor, resources.GetString("_comboColor.HelpString"));
            this._comboColor.Name = "_comboColor";
            this._comboColor.Properties.AccessibleDescription = resources.GetString("_comboColor.Properties.AccessibleDescription");
            this._comboColor.Properties.AccessibleName = resources.GetString("_comboColor.Properties.AccessibleName");
            this._comboColor.Properties.AutoHeight = ((bool)(resources.GetObject("_comboColor.Properties.AutoHeight")));
            this._comboColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboColor.Properties.Buttons"))))});
            this._comboColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboColor.Properties.NullValuePrompt = resources.GetString("_comboColor.Properties.NullValuePrompt");
            this._comboColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboColor.Properties.NullValuePromptShowForEmptyValue")));
            this._comboColor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboColor, ((bool)(resources.GetObject("_comboColor.ShowHelp"))));
            // 
            // _lblHeight
            // 
            resources.ApplyResources(this._lblHeight, "_lblHeight");
            this._lblHeight.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblHeight.Appearance.DisabledImage")));
            this._lblHeight.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblHeight.Appearance.Font")));
            this._lblHeight.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblHeight.Appearance.FontSizeDelta")));
            this._lblHeight.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblHeight.Appearance.FontStyleDelta")));
            this._lblHeight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblHeight.Appearance.GradientMode")));
            this._lblHeight.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblHeight.Appearance.HoverImage")));
            this._lblHeight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblHeight.Appearance.Image")));
            this._lblHeight.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblHeight.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblHeight, resources.GetString("_lblHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblHeight, resources.GetString("_lblHeight.HelpString"));
            this._lblHeight.Name = "_lblHeight";
            this._hlpProvider.SetShowHelp(this._lblHeight, ((bool)(resources.GetObject("_lblHeight.ShowHelp"))));
            // 
            // _comboScale
            // 
            resources.ApplyResources(this._comboScale, "_comboScale");
            this._hlpProvider.SetHelpKeyword(this._comboScale, resources.GetString("_comboScale.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboScale, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboScale.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboScale, resources.GetString("_comboScale.HelpString"));
            this._comboScale.Name = "_comboScale";
            this._comboScale.Properties.AccessibleDescription = resources.GetString("_comboScale.Properties.AccessibleDescription");
            this._comboScale.Properties.AccessibleName = resources.GetString("_comboScale.Properties.AccessibleName");
            this._comboScale.Properties.AutoHeight = ((bool)(resources.GetObject("_comboScale.Properties.AutoHeight")));
            this._comboScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboScale.Properties.Buttons"))))});
            this._comboScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboScale.Properties.NullValuePrompt = resources.GetString("_comboScale.Properties.NullValuePrompt");
            this._comboScale.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboScale.Properties.NullValuePromptShowForEmptyValue")));
            this._comboScale.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboScale, ((bool)(resources.GetObject("_comboScale.ShowHelp"))));
            // 
            // _lblScale
            // 
            resources.ApplyResources(this._lblScale, "_lblScale");
            this._lblScale.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblScale.Appearance.DisabledImage")));
            this._lblScale.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblScale.Appearance.Font")));
            this._lblScale.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblScale.Appearance.FontSizeDelta")));
            this._lblScale.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblScale.Appearance.FontStyleDelta")));
            this._lblScale.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblScale.Appearance.GradientMode")));
            this._lblScale.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblScale.Appearance.HoverImage")));
            this._lblScale.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblScale.Appearance.Image")));
            this._lblScale.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblScale.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblScale, resources.GetString("_lblScale.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblScale, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblScale.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblScale, resources.GetString("_lblScale.HelpString"));
            this._lblScale.Name = "_lblScale";
            this._hlpProvider.SetShowHelp(this._lblScale, ((bool)(resources.GetObject("_lblScale.ShowHelp"))));
            // 
            // _comboHeight
            // 
            resources.ApplyResources(this._comboHeight, "_comboHeight");
            this._hlpProvider.SetHelpKeyword(this._comboHeight, resources.GetString("_comboHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboHeight, resources.GetString("_comboHeight.HelpString"));
            this._comboHeight.Name = "_comboHeight";
            this._comboHeight.Properties.AccessibleDescription = resources.GetString("_comboHeight.Properties.AccessibleDescription");
            this._comboHeight.Properties.AccessibleName = resources.GetString("_comboHeight.Properties.AccessibleName");
            this._comboHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_comboHeight.Properties.AutoHeight")));
            this._comboHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboHeight.Properties.Buttons"))))});
            this._comboHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboHeight.Properties.NullValuePrompt = resources.GetString("_comboHeight.Properties.NullValuePrompt");
            this._comboHeight.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboHeight.Properties.NullValuePromptShowForEmptyValue")));
            this._comboHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboHeight, ((bool)(resources.GetObject("_comboHeight.ShowHelp"))));
            // 
            // _lblColor
            // 
            resources.ApplyResources(this._lblColor, "_lblColor");
            this._lblColor.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblColor.Appearance.DisabledImage")));
            this._lblColor.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblColor.Appearance.Font")));
            this._lblColor.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblColor.Appearance.FontSizeDelta")));
            this._lblColor.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblColor.Appearance.FontStyleDelta")));
            this._lblColor.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblColor.Appearance.GradientMode")));
            this._lblColor.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblColor.Appearance.HoverImage")));
            this._lblColor.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblColor.Appearance.Image")));
            this._lblColor.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblColor.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblColor, resources.GetString("_lblColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblColor, resources.GetString("_lblColor.HelpString"));
            this._lblColor.Name = "_lblColor";
            this._hlpProvider.SetShowHelp(this._lblColor, ((bool)(resources.GetObject("_lblColor.ShowHelp"))));
            // 
            // _comboLabel
            // 
            resources.ApplyResources(this._comboLabel, "_comboLabel");
            this._hlpProvider.SetHelpKeyword(this._comboLabel, resources.GetString("_comboLabel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboLabel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboLabel, resources.GetString("_comboLabel.HelpString"));
            this._comboLabel.Name = "_comboLabel";
            this._comboLabel.Properties.AccessibleDescription = resources.GetString("_comboLabel.Properties.AccessibleDescription");
            this._comboLabel.Properties.AccessibleName = resources.GetString("_comboLabel.Properties.AccessibleName");
            this._comboLabel.Properties.AutoHeight = ((bool)(resources.GetObject("_comboLabel.Properties.AutoHeight")));
            this._comboLabel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboLabel.Properties.Buttons2"))))});
            this._comboLabel.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboLabel.Properties.NullValuePrompt = resources.GetString("_comboLabel.Properties.NullValuePrompt");
            this._comboLabel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboLabel.Properties.NullValuePromptShowForEmptyValue")));
            this._comboLabel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboLabel, ((bool)(resources.GetObject("_comboLabel.ShowHelp"))));
            // 
            // _lblAction
            // 
            resources.ApplyResources(this._lblAction, "_lblAction");
            this._lblAction.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblAction.Appearance.DisabledImage")));
            this._lblAction.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblAction.Appearance.Font")));
            this._lblAction.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblAction.Appearance.FontSizeDelta")));
            this._lblAction.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblAction.Appearance.FontStyleDelta")));
            this._lblAction.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblAction.Appearance.GradientMode")));
            this._lblAction.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblAction.Appearance.HoverImage")));
            this._lblAction.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblAction.Appearance.Image")));
            this._lblAction.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblAction.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblAction, resources.GetString("_lblAction.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblAction, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblAction.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblAction, resources.GetString("_lblAction.HelpString"));
            this._lblAction.Name = "_lblAction";
            this._hlpProvider.SetShowHelp(this._lblAction, ((bool)(resources.GetObject("_lblAction.ShowHelp"))));
            // 
            // _grpSource
            // 
            resources.ApplyResources(this._grpSource, "_grpSource");
            this._grpSource.Controls.Add(this.tableLayoutPanel3);
            this._hlpProvider.SetHelpKeyword(this._grpSource, resources.GetString("_grpSource.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpSource, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpSource.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpSource, resources.GetString("_grpSource.HelpString"));
            this._grpSource.Name = "_grpSource";
            this._hlpProvider.SetShowHelp(this._grpSource, ((bool)(resources.GetObject("_grpSource.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._lblUrl, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._textPath, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this._comboEncoding, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._btnBrowse, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this._btnLoad, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.labelControl5, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelControl10, 0, 3);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // _lblUrl
            // 
            resources.ApplyResources(this._lblUrl, "_lblUrl");
            this._lblUrl.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblUrl.Appearance.DisabledImage")));
            this._lblUrl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblUrl.Appearance.Font")));
            this._lblUrl.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblUrl.Appearance.FontSizeDelta")));
            this._lblUrl.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblUrl.Appearance.FontStyleDelta")));
            this._lblUrl.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblUrl.Appearance.GradientMode")));
            this._lblUrl.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblUrl.Appearance.HoverImage")));
            this._lblUrl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblUrl.Appearance.Image")));
            this._lblUrl.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblUrl.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblUrl, resources.GetString("_lblUrl.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblUrl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblUrl.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblUrl, resources.GetString("_lblUrl.HelpString"));
            this._lblUrl.Name = "_lblUrl";
            this._hlpProvider.SetShowHelp(this._lblUrl, ((bool)(resources.GetObject("_lblUrl.ShowHelp"))));
            // 
            // _textPath
            // 
            resources.ApplyResources(this._textPath, "_textPath");
            this._hlpProvider.SetHelpKeyword(this._textPath, resources.GetString("_textPath.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textPath, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textPath.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textPath, resources.GetString("_textPath.HelpString"));
            this._textPath.Name = "_textPath";
            this._textPath.Properties.AccessibleDescription = resources.GetString("_textPath.Properties.AccessibleDescription");
            this._textPath.Properties.AccessibleName = resources.GetString("_textPath.Properties.AccessibleName");
            this._textPath.Properties.AutoHeight = ((bool)(resources.GetObject("_textPath.Properties.AutoHeight")));
            this._textPath.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textPath.Properties.Mask.AutoComplete")));
            this._textPath.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textPath.Properties.Mask.BeepOnError")));
            this._textPath.Properties.Mask.EditMask = resources.GetString("_textPath.Properties.Mask.EditMask");
            this._textPath.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textPath.Properties.Mask.IgnoreMaskBlank")));
            this._textPath.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textPath.Properties.Mask.MaskType")));
            this._textPath.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textPath.Properties.Mask.PlaceHolder")));
            this._textPath.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textPath.Properties.Mask.SaveLiteral")));
            this._textPath.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textPath.Properties.Mask.ShowPlaceHolders")));
            this._textPath.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textPath.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textPath.Properties.NullValuePrompt = resources.GetString("_textPath.Properties.NullValuePrompt");
            this._textPath.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textPath.Properties.NullValuePromptShowForEmptyValue")));
            this._textPath.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textPath, ((bool)(resources.GetObject("_textPath.ShowHelp"))));
            // 
            // _comboEncoding
            // 
            resources.ApplyResources(this._comboEncoding, "_comboEncoding");
            this.tableLayoutPanel3.SetColumnSpan(this._comboEncoding, 2);
            this._hlpProvider.SetHelpKeyword(this._comboEncoding, resources.GetString("_comboEncoding.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboEncoding, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboEncoding.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboEncoding, resources.GetString("_comboEncoding.HelpString"));
            this._comboEncoding.Name = "_comboEncoding";
            this._comboEncoding.Properties.AccessibleDescription = resources.GetString("_comboEncoding.Properties.AccessibleDescription");
            this._comboEncoding.Properties.AccessibleName = resources.GetString("_comboEncoding.Properties.AccessibleName");
            this._comboEncoding.Properties.AutoHeight = ((bool)(resources.GetObject("_comboEncoding.Properties.AutoHeight")));
            this._comboEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboEncoding.Properties.Buttons"))))});
            this._comboEncoding.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboEncoding.Properties.NullValuePrompt = resources.GetString("_comboEncoding.Properties.NullValuePrompt");
            this._comboEncoding.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboEncoding.Properties.NullValuePromptShowForEmptyValue")));
            this._comboEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboEncoding, ((bool)(resources.GetObject("_comboEncoding.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.DisabledImage")));
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label4.Appearance.Font")));
            this.label4.Appearance.FontSizeDelta = ((int)(resources.GetObject("label4.Appearance.FontSizeDelta")));
            this.label4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label4.Appearance.FontStyleDelta")));
            this.label4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label4.Appearance.GradientMode")));
            this.label4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.HoverImage")));
            this.label4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.Image")));
            this.label4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _btnBrowse
            // 
            resources.ApplyResources(this._btnBrowse, "_btnBrowse");
            this._hlpProvider.SetHelpKeyword(this._btnBrowse, resources.GetString("_btnBrowse.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnBrowse, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowse.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnBrowse, resources.GetString("_btnBrowse.HelpString"));
            this._btnBrowse.Name = "_btnBrowse";
            this._hlpProvider.SetShowHelp(this._btnBrowse, ((bool)(resources.GetObject("_btnBrowse.ShowHelp"))));
            this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
            // 
            // _btnLoad
            // 
            resources.ApplyResources(this._btnLoad, "_btnLoad");
            this.tableLayoutPanel3.SetColumnSpan(this._btnLoad, 3);
            this._hlpProvider.SetHelpKeyword(this._btnLoad, resources.GetString("_btnLoad.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnLoad, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnLoad.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnLoad, resources.GetString("_btnLoad.HelpString"));
            this._btnLoad.Name = "_btnLoad";
            this._hlpProvider.SetShowHelp(this._btnLoad, ((bool)(resources.GetObject("_btnLoad.ShowHelp"))));
            this._btnLoad.Click += new System.EventHandler(this.OnLoadBtnClick);
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.DisabledImage")));
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            this.labelControl5.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl5.Appearance.FontSizeDelta")));
            this.labelControl5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl5.Appearance.FontStyleDelta")));
            this.labelControl5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl5.Appearance.GradientMode")));
            this.labelControl5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.HoverImage")));
            this.labelControl5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.Image")));
            this.labelControl5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl5, resources.GetString("labelControl5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl5, resources.GetString("labelControl5.HelpString"));
            this.labelControl5.Name = "labelControl5";
            this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.tableLayoutPanel6.Controls.Add(this._radioSeparatorAuto, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this._radioSeparatorTab, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this._radioSeparatorComma, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this._radioSeparatorSemicolon, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this._textSeparator, 6, 0);
            this.tableLayoutPanel6.Controls.Add(this._radioSeparatorCustom, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this._radioSeparatorSpace, 2, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpString"));
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel6, ((bool)(resources.GetObject("tableLayoutPanel6.ShowHelp"))));
            // 
            // _radioSeparatorAuto
            // 
            resources.ApplyResources(this._radioSeparatorAuto, "_radioSeparatorAuto");
            this._hlpProvider.SetHelpKeyword(this._radioSeparatorAuto, resources.GetString("_radioSeparatorAuto.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSeparatorAuto, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSeparatorAuto.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSeparatorAuto, resources.GetString("_radioSeparatorAuto.HelpString"));
            this._radioSeparatorAuto.Name = "_radioSeparatorAuto";
            this._radioSeparatorAuto.Properties.AccessibleDescription = resources.GetString("_radioSeparatorAuto.Properties.AccessibleDescription");
            this._radioSeparatorAuto.Properties.AccessibleName = resources.GetString("_radioSeparatorAuto.Properties.AccessibleName");
            this._radioSeparatorAuto.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSeparatorAuto.Properties.AutoHeight")));
            this._radioSeparatorAuto.Properties.AutoWidth = true;
            this._radioSeparatorAuto.Properties.Caption = resources.GetString("_radioSeparatorAuto.Properties.Caption");
            this._radioSeparatorAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSeparatorAuto.Properties.DisplayValueChecked = resources.GetString("_radioSeparatorAuto.Properties.DisplayValueChecked");
            this._radioSeparatorAuto.Properties.DisplayValueGrayed = resources.GetString("_radioSeparatorAuto.Properties.DisplayValueGrayed");
            this._radioSeparatorAuto.Properties.DisplayValueUnchecked = resources.GetString("_radioSeparatorAuto.Properties.DisplayValueUnchecked");
            this._radioSeparatorAuto.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSeparatorAuto.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioSeparatorAuto, ((bool)(resources.GetObject("_radioSeparatorAuto.ShowHelp"))));
            // 
            // _radioSeparatorTab
            // 
            resources.ApplyResources(this._radioSeparatorTab, "_radioSeparatorTab");
            this._hlpProvider.SetHelpKeyword(this._radioSeparatorTab, resources.GetString("_radioSeparatorTab.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSeparatorTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSeparatorTab.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSeparatorTab, resources.GetString("_radioSeparatorTab.HelpString"));
            this._radioSeparatorTab.Name = "_radioSeparatorTab";
            this._radioSeparatorTab.Properties.AccessibleDescription = resources.GetString("_radioSeparatorTab.Properties.AccessibleDescription");
            this._radioSeparatorTab.Properties.AccessibleName = resources.GetString("_radioSeparatorTab.Properties.AccessibleName");
            this._radioSeparatorTab.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSeparatorTab.Properties.AutoHeight")));
            this._radioSeparatorTab.Properties.AutoWidth = true;
            this._radioSeparatorTab.Properties.Caption = resources.GetString("_radioSeparatorTab.Properties.Caption");
            this._radioSeparatorTab.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSeparatorTab.Properties.DisplayValueChecked = resources.GetString("_radioSeparatorTab.Properties.DisplayValueChecked");
            this._radioSeparatorTab.Properties.DisplayValueGrayed = resources.GetString("_radioSeparatorTab.Properties.DisplayValueGrayed");
            this._radioSeparatorTab.Properties.DisplayValueUnchecked = resources.GetString("_radioSeparatorTab.Properties.DisplayValueUnchecked");
            this._radioSeparatorTab.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSeparatorTab.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioSeparatorTab, ((bool)(resources.GetObject("_radioSeparatorTab.ShowHelp"))));
            this._radioSeparatorTab.TabStop = false;
            // 
            // _radioSeparatorComma
            // 
            resources.ApplyResources(this._radioSeparatorComma, "_radioSeparatorComma");
            this._hlpProvider.SetHelpKeyword(this._radioSeparatorComma, resources.GetString("_radioSeparatorComma.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSeparatorComma, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSeparatorComma.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSeparatorComma, resources.GetString("_radioSeparatorComma.HelpString"));
            this._radioSeparatorComma.Name = "_radioSeparatorComma";
            this._radioSeparatorComma.Properties.AccessibleDescription = resources.GetString("_radioSeparatorComma.Properties.AccessibleDescription");
            this._radioSeparatorComma.Properties.AccessibleName = resources.GetString("_radioSeparatorComma.Properties.AccessibleName");
            this._radioSeparatorComma.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSeparatorComma.Properties.AutoHeight")));
            this._radioSeparatorComma.Properties.AutoWidth = true;
            this._radioSeparatorComma.Properties.Caption = resources.GetString("_radioSeparatorComma.Properties.Caption");
            this._radioSeparatorComma.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSeparatorComma.Properties.DisplayValueChecked = resources.GetString("_radioSeparatorComma.Properties.DisplayValueChecked");
            this._radioSeparatorComma.Properties.DisplayValueGrayed = resources.GetString("_radioSeparatorComma.Properties.DisplayValueGrayed");
            this._radioSeparatorComma.Properties.DisplayValueUnchecked = resources.GetString("_radioSeparatorComma.Properties.DisplayValueUnchecked");
            this._radioSeparatorComma.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSeparatorComma.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioSeparatorComma, ((bool)(resources.GetObject("_radioSeparatorComma.ShowHelp"))));
            this._radioSeparatorComma.TabStop = false;
            // 
            // _radioSeparatorSemicolon
            // 
            resources.ApplyResources(this._radioSeparatorSemicolon, "_radioSeparatorSemicolon");
            this._hlpProvider.SetHelpKeyword(this._radioSeparatorSemicolon, resources.GetString("_radioSeparatorSemicolon.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSeparatorSemicolon, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSeparatorSemicolon.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSeparatorSemicolon, resources.GetString("_radioSeparatorSemicolon.HelpString"));
            this._radioSeparatorSemicolon.Name = "_radioSeparatorSemicolon";
            this._radioSeparatorSemicolon.Properties.AccessibleDescription = resources.GetString("_radioSeparatorSemicolon.Properties.AccessibleDescription");
            this._radioSeparatorSemicolon.Properties.AccessibleName = resources.GetString("_radioSeparatorSemicolon.Properties.AccessibleName");
            this._radioSeparatorSemicolon.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSeparatorSemicolon.Properties.AutoHeight")));
            this._radioSeparatorSemicolon.Properties.AutoWidth = true;
            this._radioSeparatorSemicolon.Properties.Caption = resources.GetString("_radioSeparatorSemicolon.Properties.Caption");
            this._radioSeparatorSemicolon.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSeparatorSemicolon.Properties.DisplayValueChecked = resources.GetString("_radioSeparatorSemicolon.Properties.DisplayValueChecked");
            this._radioSeparatorSemicolon.Properties.DisplayValueGrayed = resources.GetString("_radioSeparatorSemicolon.Properties.DisplayValueGrayed");
            this._radioSeparatorSemicolon.Properties.DisplayValueUnchecked = resources.GetString("_radioSeparatorSemicolon.Properties.DisplayValueUnchecked");
            this._radioSeparatorSemicolon.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSeparatorSemicolon.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioSeparatorSemicolon, ((bool)(resources.GetObject("_radioSeparatorSemicolon.ShowHelp"))));
            this._radioSeparatorSemicolon.TabStop = false;
            // 
            // _textSeparator
            // 
            resources.ApplyResources(this._textSeparator, "_textSeparator");
            this._hlpProvider.SetHelpKeyword(this._textSeparator, resources.GetString("_textSeparator.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textSeparator, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textSeparator.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textSeparator, resources.GetString("_textSeparator.HelpString"));
            this._textSeparator.Name = "_textSeparator";
            this._textSeparator.Properties.AccessibleDescription = resources.GetString("_textSeparator.Properties.AccessibleDescription");
            this._textSeparator.Properties.AccessibleName = resources.GetString("_textSeparator.Properties.AccessibleName");
            this._textSeparator.Properties.AutoHeight = ((bool)(resources.GetObject("_textSeparator.Properties.AutoHeight")));
            this._textSeparator.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textSeparator.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textSeparator.Properties.Mask.AutoComplete")));
            this._textSeparator.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textSeparator.Properties.Mask.BeepOnError")));
            this._textSeparator.Properties.Mask.EditMask = resources.GetString("_textSeparator.Properties.Mask.EditMask");
            this._textSeparator.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textSeparator.Properties.Mask.IgnoreMaskBlank")));
            this._textSeparator.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textSeparator.Properties.Mask.MaskType")));
            this._textSeparator.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textSeparator.Properties.Mask.PlaceHolder")));
            this._textSeparator.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textSeparator.Properties.Mask.SaveLiteral")));
            this._textSeparator.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textSeparator.Properties.Mask.ShowPlaceHolders")));
            this._textSeparator.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textSeparator.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textSeparator.Properties.MaxLength = 1;
            this._textSeparator.Properties.NullValuePrompt = resources.GetString("_textSeparator.Properties.NullValuePrompt");
            this._textSeparator.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textSeparator.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textSeparator, ((bool)(resources.GetObject("_textSeparator.ShowHelp"))));
            // 
            // _radioSeparatorCustom
            // 
            resources.ApplyResources(this._radioSeparatorCustom, "_radioSeparatorCustom");
            this._hlpProvider.SetHelpKeyword(this._radioSeparatorCustom, resources.GetString("_radioSeparatorCustom.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSeparatorCustom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSeparatorCustom.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSeparatorCustom, resources.GetString("_radioSeparatorCustom.HelpString"));
            this._radioSeparatorCustom.Name = "_radioSeparatorCustom";
            this._radioSeparatorCustom.Properties.AccessibleDescription = resources.GetString("_radioSeparatorCustom.Properties.AccessibleDescription");
            this._radioSeparatorCustom.Properties.AccessibleName = resources.GetString("_radioSeparatorCustom.Properties.AccessibleName");
            this._radioSeparatorCustom.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSeparatorCustom.Properties.AutoHeight")));
            this._radioSeparatorCustom.Properties.AutoWidth = true;
            this._radioSeparatorCustom.Properties.Caption = resources.GetString("_radioSeparatorCustom.Properties.Caption");
            this._radioSeparatorCustom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSeparatorCustom.Properties.DisplayValueChecked = resources.GetString("_radioSeparatorCustom.Properties.DisplayValueChecked");
            this._radioSeparatorCustom.Properties.DisplayValueGrayed = resources.GetString("_radioSeparatorCustom.Properties.DisplayValueGrayed");
            this._radioSeparatorCustom.Properties.DisplayValueUnchecked = resources.GetString("_radioSeparatorCustom.Properties.DisplayValueUnchecked");
            this._radioSeparatorCustom.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSeparatorCustom.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioSeparatorCustom, ((bool)(resources.GetObject("_radioSeparatorCustom.ShowHelp"))));
            this._radioSeparatorCustom.TabStop = false;
            this._radioSeparatorCustom.CheckedChanged += new System.EventHandler(this.OnCustomSeparatorRadioCheckedChanged);
            // 
            // _radioSeparatorSpace
            // 
            resources.ApplyResources(this._radioSeparatorSpace, "_radioSeparatorSpace");
            this._hlpProvider.SetHelpKeyword(this._radioSeparatorSpace, resources.GetString("_radioSeparatorSpace.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSeparatorSpace, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSeparatorSpace.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSeparatorSpace, resources.GetString("_radioSeparatorSpace.HelpString"));
            this._radioSeparatorSpace.Name = "_radioSeparatorSpace";
            this._radioSeparatorSpace.Properties.AccessibleDescription = resources.GetString("_radioSeparatorSpace.Properties.AccessibleDescription");
            this._radioSeparatorSpace.Properties.AccessibleName = resources.GetString("_radioSeparatorSpace.Properties.AccessibleName");
            this._radioSeparatorSpace.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSeparatorSpace.Properties.AutoHeight")));
            this._radioSeparatorSpace.Properties.AutoWidth = true;
            this._radioSeparatorSpace.Properties.Caption = resources.GetString("_radioSeparatorSpace.Properties.Caption");
            this._radioSeparatorSpace.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSeparatorSpace.Properties.DisplayValueChecked = resources.GetString("_radioSeparatorSpace.Properties.DisplayValueChecked");
            this._radioSeparatorSpace.Properties.DisplayValueGrayed = resources.GetString("_radioSeparatorSpace.Properties.DisplayValueGrayed");
            this._radioSeparatorSpace.Properties.DisplayValueUnchecked = resources.GetString("_radioSeparatorSpace.Properties.DisplayValueUnchecked");
            this._radioSeparatorSpace.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSeparatorSpace.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioSeparatorSpace, ((bool)(resources.GetObject("_radioSeparatorSpace.ShowHelp"))));
            this._radioSeparatorSpace.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this._radioDecimalPoint, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this._radioDecimalComma, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel7.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpString"));
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel7, ((bool)(resources.GetObject("tableLayoutPanel7.ShowHelp"))));
            // 
            // _radioDecimalPoint
            // 
            resources.ApplyResources(this._radioDecimalPoint, "_radioDecimalPoint");
            this._hlpProvider.SetHelpKeyword(this._radioDecimalPoint, resources.GetString("_radioDecimalPoint.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioDecimalPoint, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioDecimalPoint.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioDecimalPoint, resources.GetString("_radioDecimalPoint.HelpString"));
            this._radioDecimalPoint.Name = "_radioDecimalPoint";
            this._radioDecimalPoint.Properties.AccessibleDescription = resources.GetString("_radioDecimalPoint.Properties.AccessibleDescription");
            this._radioDecimalPoint.Properties.AccessibleName = resources.GetString("_radioDecimalPoint.Properties.AccessibleName");
            this._radioDecimalPoint.Properties.AutoHeight = ((bool)(resources.GetObject("_radioDecimalPoint.Properties.AutoHeight")));
            this._radioDecimalPoint.Properties.AutoWidth = true;
            this._radioDecimalPoint.Properties.Caption = resources.GetString("_radioDecimalPoint.Properties.Caption");
            this._radioDecimalPoint.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioDecimalPoint.Properties.DisplayValueChecked = resources.GetString("_radioDecimalPoint.Properties.DisplayValueChecked");
            this._radioDecimalPoint.Properties.DisplayValueGrayed = resources.GetString("_radioDecimalPoint.Properties.DisplayValueGrayed");
            this._radioDecimalPoint.Properties.DisplayValueUnchecked = resources.GetString("_radioDecimalPoint.Properties.DisplayValueUnchecked");
            this._radioDecimalPoint.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioDecimalPoint.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioDecimalPoint, ((bool)(resources.GetObject("_radioDecimalPoint.ShowHelp"))));
            // 
            // _radioDecimalComma
            // 
            resources.ApplyResources(this._radioDecimalComma, "_radioDecimalComma");
            this._hlpProvider.SetHelpKeyword(this._radioDecimalComma, resources.GetString("_radioDecimalComma.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioDecimalComma, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioDecimalComma.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioDecimalComma, resources.GetString("_radioDecimalComma.HelpString"));
            this._radioDecimalComma.Name = "_radioDecimalComma";
            this._radioDecimalComma.Properties.AccessibleDescription = resources.GetString("_radioDecimalComma.Properties.AccessibleDescription");
            this._radioDecimalComma.Properties.AccessibleName = resources.GetString("_radioDecimalComma.Properties.AccessibleName");
            this._radioDecimalComma.Properties.AutoHeight = ((bool)(resources.GetObject("_radioDecimalComma.Properties.AutoHeight")));
            this._radioDecimalComma.Properties.AutoWidth = true;
            this._radioDecimalComma.Properties.Caption = resources.GetString("_radioDecimalComma.Properties.Caption");
            this._radioDecimalComma.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioDecimalComma.Properties.DisplayValueChecked = resources.GetString("_radioDecimalComma.Properties.DisplayValueChecked");
            this._radioDecimalComma.Properties.DisplayValueGrayed = resources.GetString("_radioDecimalComma.Properties.DisplayValueGrayed");
            this._radioDecimalComma.Properties.DisplayValueUnchecked = resources.GetString("_radioDecimalComma.Properties.DisplayValueUnchecked");
            this._radioDecimalComma.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioDecimalComma.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioDecimalComma, ((bool)(resources.GetObject("_radioDecimalComma.ShowHelp"))));
            this._radioDecimalComma.TabStop = false;
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.DisabledImage")));
            this.labelControl10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl10.Appearance.Font")));
            this.labelControl10.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl10.Appearance.FontSizeDelta")));
            this.labelControl10.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl10.Appearance.FontStyleDelta")));
            this.labelControl10.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl10.Appearance.GradientMode")));
            this.labelControl10.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.HoverImage")));
            this.labelControl10.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.Image")));
            this.labelControl10.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl10, resources.GetString("labelControl10.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl10.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl10, resources.GetString("labelControl10.HelpString"));
            this.labelControl10.Name = "labelControl10";
            this._hlpProvider.SetShowHelp(this.labelControl10, ((bool)(resources.GetObject("labelControl10.ShowHelp"))));
            // 
            // _udSrid
            // 
            resources.ApplyResources(this._udSrid, "_udSrid");
            this._hlpProvider.SetHelpKeyword(this._udSrid, resources.GetString("_udSrid.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udSrid, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udSrid.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udSrid, resources.GetString("_udSrid.HelpString"));
            this._udSrid.Name = "_udSrid";
            this._udSrid.Properties.AccessibleDescription = resources.GetString("_udSrid.Properties.AccessibleDescription");
            this._udSrid.Properties.AccessibleName = resources.GetString("_udSrid.Properties.AccessibleName");
            this._udSrid.Properties.AutoHeight = ((bool)(resources.GetObject("_udSrid.Properties.AutoHeight")));
            this._udSrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udSrid.Properties.Buttons"))))});
            this._udSrid.Properties.IsFloatValue = false;
            this._udSrid.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udSrid.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udSrid.Properties.Mask.AutoComplete")));
            this._udSrid.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udSrid.Properties.Mask.BeepOnError")));
            this._udSrid.Properties.Mask.EditMask = resources.GetString("_udSrid.Properties.Mask.EditMask");
            this._udSrid.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udSrid.Properties.Mask.IgnoreMaskBlank")));
            this._udSrid.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udSrid.Properties.Mask.MaskType")));
            this._udSrid.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udSrid.Properties.Mask.PlaceHolder")));
            this._udSrid.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udSrid.Properties.Mask.SaveLiteral")));
            this._udSrid.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udSrid.Properties.Mask.ShowPlaceHolders")));
            this._udSrid.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udSrid.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udSrid.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._udSrid.Properties.NullValuePrompt = resources.GetString("_udSrid.Properties.NullValuePrompt");
            this._udSrid.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udSrid.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udSrid, ((bool)(resources.GetObject("_udSrid.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.DisabledImage")));
            this.label5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label5.Appearance.Font")));
            this.label5.Appearance.FontSizeDelta = ((int)(resources.GetObject("label5.Appearance.FontSizeDelta")));
            this.label5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label5.Appearance.FontStyleDelta")));
            this.label5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label5.Appearance.GradientMode")));
            this.label5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.HoverImage")));
            this.label5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.Image")));
            this.label5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this._spinEasting, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl4, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this._spinNorthing, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl3, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this._spinHeight, 5, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpString"));
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _spinEasting
            // 
            resources.ApplyResources(this._spinEasting, "_spinEasting");
            this._hlpProvider.SetHelpKeyword(this._spinEasting, resources.GetString("_spinEasting.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._spinEasting, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_spinEasting.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._spinEasting, resources.GetString("_spinEasting.HelpString"));
            this._spinEasting.Name = "_spinEasting";
            this._spinEasting.Properties.AccessibleDescription = resources.GetString("_spinEasting.Properties.AccessibleDescription");
            this._spinEasting.Properties.AccessibleName = resources.GetString("_spinEasting.Properties.AccessibleName");
            this._spinEasting.Properties.AutoHeight = ((bool)(resources.GetObject("_spinEasting.Properties.AutoHeight")));
            this._spinEasting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinEasting.Properties.Buttons"))))});
            this._spinEasting.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinEasting.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_spinEasting.Properties.Mask.AutoComplete")));
            this._spinEasting.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_spinEasting.Properties.Mask.BeepOnError")));
            this._spinEasting.Properties.Mask.EditMask = resources.GetString("_spinEasting.Properties.Mask.EditMask");
            this._spinEasting.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_spinEasting.Properties.Mask.IgnoreMaskBlank")));
            this._spinEasting.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_spinEasting.Properties.Mask.MaskType")));
            this._spinEasting.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_spinEasting.Properties.Mask.PlaceHolder")));
            this._spinEasting.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_spinEasting.Properties.Mask.SaveLiteral")));
            this._spinEasting.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_spinEasting.Properties.Mask.ShowPlaceHolders")));
            this._spinEasting.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinEasting.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinEasting.Properties.NullValuePrompt = resources.GetString("_spinEasting.Properties.NullValuePrompt");
            this._spinEasting.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_spinEasting.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._spinEasting, ((bool)(resources.GetObject("_spinEasting.ShowHelp"))));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this._hlpProvider.SetHelpKeyword(this.labelControl4, resources.GetString("labelControl4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl4, resources.GetString("labelControl4.HelpString"));
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
            // 
            // _spinNorthing
            // 
            resources.ApplyResources(this._spinNorthing, "_spinNorthing");
            this._hlpProvider.SetHelpKeyword(this._spinNorthing, resources.GetString("_spinNorthing.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._spinNorthing, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_spinNorthing.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._spinNorthing, resources.GetString("_spinNorthing.HelpString"));
            this._spinNorthing.Name = "_spinNorthing";
            this._spinNorthing.Properties.AccessibleDescription = resources.GetString("_spinNorthing.Properties.AccessibleDescription");
            this._spinNorthing.Properties.AccessibleName = resources.GetString("_spinNorthing.Properties.AccessibleName");
            this._spinNorthing.Properties.AutoHeight = ((bool)(resources.GetObject("_spinNorthing.Properties.AutoHeight")));
            this._spinNorthing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinNorthing.Properties.Buttons1"))))});
            this._spinNorthing.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinNorthing.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_spinNorthing.Properties.Mask.AutoComplete")));
            this._spinNorthing.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_spinNorthing.Properties.Mask.BeepOnError")));
            this._spinNorthing.Properties.Mask.EditMask = resources.GetString("_spinNorthing.Properties.Mask.EditMask");
            this._spinNorthing.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_spinNorthing.Properties.Mask.IgnoreMaskBlank")));
            this._spinNorthing.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_spinNorthing.Properties.Mask.MaskType")));
            this._spinNorthing.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_spinNorthing.Properties.Mask.PlaceHolder")));
            this._spinNorthing.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_spinNorthing.Properties.Mask.SaveLiteral")));
            this._spinNorthing.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_spinNorthing.Properties.Mask.ShowPlaceHolders")));
            this._spinNorthing.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinNorthing.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinNorthing.Properties.NullValuePrompt = resources.GetString("_spinNorthing.Properties.NullValuePrompt");
            this._spinNorthing.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_spinNorthing.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._spinNorthing, ((bool)(resources.GetObject("_spinNorthing.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _spinHeight
            // 
            resources.ApplyResources(this._spinHeight, "_spinHeight");
            this._hlpProvider.SetHelpKeyword(this._spinHeight, resources.GetString("_spinHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._spinHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_spinHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._spinHeight, resources.GetString("_spinHeight.HelpString"));
            this._spinHeight.Name = "_spinHeight";
            this._spinHeight.Properties.AccessibleDescription = resources.GetString("_spinHeight.Properties.AccessibleDescription");
            this._spinHeight.Properties.AccessibleName = resources.GetString("_spinHeight.Properties.AccessibleName");
            this._spinHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_spinHeight.Properties.AutoHeight")));
            this._spinHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinHeight.Properties.Buttons1"))))});
            this._spinHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinHeight.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_spinHeight.Properties.Mask.AutoComplete")));
            this._spinHeight.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_spinHeight.Properties.Mask.BeepOnError")));
            this._spinHeight.Properties.Mask.EditMask = resources.GetString("_spinHeight.Properties.Mask.EditMask");
            this._spinHeight.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_spinHeight.Properties.Mask.IgnoreMaskBlank")));
            this._spinHeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_spinHeight.Properties.Mask.MaskType")));
            this._spinHeight.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_spinHeight.Properties.Mask.PlaceHolder")));
            this._spinHeight.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_spinHeight.Properties.Mask.SaveLiteral")));
            this._spinHeight.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_spinHeight.Properties.Mask.ShowPlaceHolders")));
            this._spinHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinHeight.Properties.NullValuePrompt = resources.GetString("_spinHeight.Properties.NullValuePrompt");
            this._spinHeight.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_spinHeight.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._spinHeight, ((bool)(resources.GetObject("_spinHeight.ShowHelp"))));
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._hlpProvider.SetHelpKeyword(this._btnOk, resources.GetString("_btnOk.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnOk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnOk.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnOk, resources.GetString("_btnOk.HelpString"));
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // _grpSchema
            // 
            resources.ApplyResources(this._grpSchema, "_grpSchema");
            this._grpSchema.Controls.Add(this._gridSchema);
            this._hlpProvider.SetHelpKeyword(this._grpSchema, resources.GetString("_grpSchema.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpSchema, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpSchema.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpSchema, resources.GetString("_grpSchema.HelpString"));
            this._grpSchema.Name = "_grpSchema";
            this._hlpProvider.SetShowHelp(this._grpSchema, ((bool)(resources.GetObject("_grpSchema.ShowHelp"))));
            // 
            // _gridSchema
            // 
            resources.ApplyResources(this._gridSchema, "_gridSchema");
            this._gridSchema.EmbeddedNavigator.AccessibleDescription = resources.GetString("_gridSchema.EmbeddedNavigator.AccessibleDescription");
            this._gridSchema.EmbeddedNavigator.AccessibleName = resources.GetString("_gridSchema.EmbeddedNavigator.AccessibleName");
            this._gridSchema.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_gridSchema.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this._gridSchema.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_gridSchema.EmbeddedNavigator.Anchor")));
            this._gridSchema.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_gridSchema.EmbeddedNavigator.BackgroundImage")));
            this._gridSchema.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("_gridSchema.EmbeddedNavigator.BackgroundImageLayout")));
            this._gridSchema.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridSchema.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("_gridSchema.EmbeddedNavigator.Buttons.Append.Hint");
            this._gridSchema.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("_gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this._gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridSchema.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridSchema.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("_gridSchema.EmbeddedNavigator.Buttons.Edit.Hint");
            this._gridSchema.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridSchema.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridSchema.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("_gridSchema.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this._gridSchema.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridSchema.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridSchema.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("_gridSchema.EmbeddedNavigator.Buttons.Remove.Hint");
            this._gridSchema.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridSchema.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_gridSchema.EmbeddedNavigator.ImeMode")));
            this._gridSchema.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("_gridSchema.EmbeddedNavigator.MaximumSize")));
            this._gridSchema.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("_gridSchema.EmbeddedNavigator.TextLocation")));
            this._gridSchema.EmbeddedNavigator.ToolTip = resources.GetString("_gridSchema.EmbeddedNavigator.ToolTip");
            this._gridSchema.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_gridSchema.EmbeddedNavigator.ToolTipIconType")));
            this._gridSchema.EmbeddedNavigator.ToolTipTitle = resources.GetString("_gridSchema.EmbeddedNavigator.ToolTipTitle");
            this._hlpProvider.SetHelpKeyword(this._gridSchema, resources.GetString("_gridSchema.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._gridSchema, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_gridSchema.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._gridSchema, resources.GetString("_gridSchema.HelpString"));
            this._gridSchema.MainView = this._gvSchema;
            this._gridSchema.Name = "_gridSchema";
            this._hlpProvider.SetShowHelp(this._gridSchema, ((bool)(resources.GetObject("_gridSchema.ShowHelp"))));
            this._gridSchema.UseEmbeddedNavigator = true;
            this._gridSchema.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvSchema});
            // 
            // _gvSchema
            // 
            resources.ApplyResources(this._gvSchema, "_gvSchema");
            this._gvSchema.GridControl = this._gridSchema;
            this._gvSchema.Name = "_gvSchema";
            this._gvSchema.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this._gvSchema.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this._gvSchema.OptionsBehavior.Editable = false;
            this._gvSchema.OptionsBehavior.ReadOnly = true;
            this._gvSchema.OptionsCustomization.AllowColumnMoving = false;
            this._gvSchema.OptionsCustomization.AllowFilter = false;
            this._gvSchema.OptionsCustomization.AllowGroup = false;
            this._gvSchema.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvSchema.OptionsFind.AllowFindPanel = false;
            this._gvSchema.OptionsMenu.EnableColumnMenu = false;
            this._gvSchema.OptionsMenu.EnableFooterMenu = false;
            this._gvSchema.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvSchema.OptionsView.ShowGroupPanel = false;
            // 
            // _textLog
            // 
            resources.ApplyResources(this._textLog, "_textLog");
            this._hlpProvider.SetHelpKeyword(this._textLog, resources.GetString("_textLog.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textLog, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textLog.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textLog, resources.GetString("_textLog.HelpString"));
            this._textLog.Name = "_textLog";
            this._textLog.Properties.AccessibleDescription = resources.GetString("_textLog.Properties.AccessibleDescription");
            this._textLog.Properties.AccessibleName = resources.GetString("_textLog.Properties.AccessibleName");
            this._textLog.Properties.NullValuePrompt = resources.GetString("_textLog.Properties.NullValuePrompt");
            this._textLog.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textLog.Properties.NullValuePromptShowForEmptyValue")));
            this._textLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textLog, ((bool)(resources.GetObject("_textLog.ShowHelp"))));
            // 
            // _groupCoordinates
            // 
            resources.ApplyResources(this._groupCoordinates, "_groupCoordinates");
            this._groupCoordinates.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._groupCoordinates, resources.GetString("_groupCoordinates.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._groupCoordinates, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_groupCoordinates.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._groupCoordinates, resources.GetString("_groupCoordinates.HelpString"));
            this._groupCoordinates.Name = "_groupCoordinates";
            this._hlpProvider.SetShowHelp(this._groupCoordinates, ((bool)(resources.GetObject("_groupCoordinates.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._udSrid, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this._comboEastingMapping, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelControl7, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelControl8, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelControl9, 4, 0);
            this.tableLayoutPanel5.Controls.Add(this._comboNorthingMapping, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this._comboHeightMapping, 5, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpString"));
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
            // 
            // _comboEastingMapping
            // 
            resources.ApplyResources(this._comboEastingMapping, "_comboEastingMapping");
            this._hlpProvider.SetHelpKeyword(this._comboEastingMapping, resources.GetString("_comboEastingMapping.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboEastingMapping, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboEastingMapping.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboEastingMapping, resources.GetString("_comboEastingMapping.HelpString"));
            this._comboEastingMapping.Name = "_comboEastingMapping";
            this._comboEastingMapping.Properties.AccessibleDescription = resources.GetString("_comboEastingMapping.Properties.AccessibleDescription");
            this._comboEastingMapping.Properties.AccessibleName = resources.GetString("_comboEastingMapping.Properties.AccessibleName");
            this._comboEastingMapping.Properties.AutoHeight = ((bool)(resources.GetObject("_comboEastingMapping.Properties.AutoHeight")));
            this._comboEastingMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboEastingMapping.Properties.Buttons"))))});
            this._comboEastingMapping.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboEastingMapping.Properties.NullValuePrompt = resources.GetString("_comboEastingMapping.Properties.NullValuePrompt");
            this._comboEastingMapping.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboEastingMapping.Properties.NullValuePromptShowForEmptyValue")));
            this._comboEastingMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboEastingMapping, ((bool)(resources.GetObject("_comboEastingMapping.ShowHelp"))));
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this._hlpProvider.SetHelpKeyword(this.labelControl7, resources.GetString("labelControl7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl7.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl7, resources.GetString("labelControl7.HelpString"));
            this.labelControl7.Name = "labelControl7";
            this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(resources.GetObject("labelControl7.ShowHelp"))));
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this._hlpProvider.SetHelpKeyword(this.labelControl8, resources.GetString("labelControl8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl8.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl8, resources.GetString("labelControl8.HelpString"));
            this.labelControl8.Name = "labelControl8";
            this._hlpProvider.SetShowHelp(this.labelControl8, ((bool)(resources.GetObject("labelControl8.ShowHelp"))));
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this._hlpProvider.SetHelpKeyword(this.labelControl9, resources.GetString("labelControl9.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl9.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl9, resources.GetString("labelControl9.HelpString"));
            this.labelControl9.Name = "labelControl9";
            this._hlpProvider.SetShowHelp(this.labelControl9, ((bool)(resources.GetObject("labelControl9.ShowHelp"))));
            // 
            // _comboNorthingMapping
            // 
            resources.ApplyResources(this._comboNorthingMapping, "_comboNorthingMapping");
            this._hlpProvider.SetHelpKeyword(this._comboNorthingMapping, resources.GetString("_comboNorthingMapping.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboNorthingMapping, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboNorthingMapping.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboNorthingMapping, resources.GetString("_comboNorthingMapping.HelpString"));
            this._comboNorthingMapping.Name = "_comboNorthingMapping";
            this._comboNorthingMapping.Properties.AccessibleDescription = resources.GetString("_comboNorthingMapping.Properties.AccessibleDescription");
            this._comboNorthingMapping.Properties.AccessibleName = resources.GetString("_comboNorthingMapping.Properties.AccessibleName");
            this._comboNorthingMapping.Properties.AutoHeight = ((bool)(resources.GetObject("_comboNorthingMapping.Properties.AutoHeight")));
            this._comboNorthingMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboNorthingMapping.Properties.Buttons1"))))});
            this._comboNorthingMapping.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboNorthingMapping.Properties.NullValuePrompt = resources.GetString("_comboNorthingMapping.Properties.NullValuePrompt");
            this._comboNorthingMapping.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboNorthingMapping.Properties.NullValuePromptShowForEmptyValue")));
            this._comboNorthingMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboNorthingMapping, ((bool)(resources.GetObject("_comboNorthingMapping.ShowHelp"))));
            // 
            // _comboHeightMapping
            // 
            resources.ApplyResources(this._comboHeightMapping, "_comboHeightMapping");
            this._hlpProvider.SetHelpKeyword(this._comboHeightMapping, resources.GetString("_comboHeightMapping.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboHeightMapping, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboHeightMapping.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboHeightMapping, resources.GetString("_comboHeightMapping.HelpString"));
            this._comboHeightMapping.Name = "_comboHeightMapping";
            this._comboHeightMapping.Properties.AccessibleDescription = resources.GetString("_comboHeightMapping.Properties.AccessibleDescription");
            this._comboHeightMapping.Properties.AccessibleName = resources.GetString("_comboHeightMapping.Properties.AccessibleName");
            this._comboHeightMapping.Properties.AutoHeight = ((bool)(resources.GetObject("_comboHeightMapping.Properties.AutoHeight")));
            this._comboHeightMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboHeightMapping.Properties.Buttons1"))))});
            this._comboHeightMapping.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboHeightMapping.Properties.NullValuePrompt = resources.GetString("_comboHeightMapping.Properties.NullValuePrompt");
            this._comboHeightMapping.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboHeightMapping.Properties.NullValuePromptShowForEmptyValue")));
            this._comboHeightMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboHeightMapping, ((bool)(resources.GetObject("_comboHeightMapping.ShowHelp"))));
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.DisabledImage")));
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl6.Appearance.FontSizeDelta")));
            this.labelControl6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl6.Appearance.FontStyleDelta")));
            this.labelControl6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl6.Appearance.GradientMode")));
            this.labelControl6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.HoverImage")));
            this.labelControl6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.Image")));
            this.labelControl6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl6, resources.GetString("labelControl6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl6, resources.GetString("labelControl6.HelpString"));
            this.labelControl6.Name = "labelControl6";
            this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
            // 
            // ImportTextLayerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._groupCoordinates);
            this.Controls.Add(this._textLog);
            this.Controls.Add(this._grpSchema);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._grpAttributes);
            this.Controls.Add(this._grpSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ImportTextLayerForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._grpSource, 0);
            this.Controls.SetChildIndex(this._grpAttributes, 0);
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this._grpSchema, 0);
            this.Controls.SetChildIndex(this._textLog, 0);
            this.Controls.SetChildIndex(this._groupCoordinates, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this._comboEncoding.Properties)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorTab.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorComma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorSemicolon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSeparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorCustom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSeparatorSpace.Properties)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioDecimalPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioDecimalComma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinEasting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinNorthing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSchema)).EndInit();
            this._grpSchema.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridSchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvSchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupCoordinates)).EndInit();
            this._groupCoordinates.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboEastingMapping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboNorthingMapping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboHeightMapping.Properties)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
