namespace AlvoZo.UI.Tools.Regions
{
    partial class HeightCorrectionForm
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

        #region Code generated with the Windows Forms Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeightCorrectionForm));
            this._grpAverage = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this._udAverageHeight = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._radioAbsoluteHeight = new DevExpress.XtraEditors.CheckEdit();
            this._radioRelativeHeight = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._btnApplyAverage = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this._udIndividualOffset = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this._btnApplyIndividual = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._grpAverage)).BeginInit();
            this._grpAverage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udAverageHeight.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioAbsoluteHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRelativeHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udIndividualOffset.Properties)).BeginInit();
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
            // _grpAverage
            // 
            resources.ApplyResources(this._grpAverage, "_grpAverage");
            this._grpAverage.Controls.Add(this.tableLayoutPanel2);
            this._grpAverage.Controls.Add(this.tableLayoutPanel1);
            this._grpAverage.Controls.Add(this._btnApplyAverage);
            this._hlpProvider.SetHelpKeyword(this._grpAverage, resources.GetString("_grpAverage.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpAverage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpAverage.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpAverage, resources.GetString("_grpAverage.HelpString"));
            this._grpAverage.Name = "_grpAverage";
            this._hlpProvider.SetShowHelp(this._grpAverage, ((bool)(resources.GetObject("_grpAverage.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this._udAverageHeight, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.DisabledImage")));
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Appearance.FontSizeDelta = ((int)(resources.GetObject("label2.Appearance.FontSizeDelta")));
            this.label2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label2.Appearance.FontStyleDelta")));
            this.label2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label2.Appearance.GradientMode")));
            this.label2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.HoverImage")));
            this.label2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.Image")));
            this.label2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // _udAverageHeight
            // 
            resources.ApplyResources(this._udAverageHeight, "_udAverageHeight");
            this._hlpProvider.SetHelpKeyword(this._udAverageHeight, resources.GetString("_udAverageHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udAverageHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udAverageHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udAverageHeight, resources.GetString("_udAverageHeight.HelpString"));
            this._udAverageHeight.Name = "_udAverageHeight";
            this._udAverageHeight.Properties.AccessibleDescription = resources.GetString("_udAverageHeight.Properties.AccessibleDescription");
            this._udAverageHeight.Properties.AccessibleName = resources.GetString("_udAverageHeight.Properties.AccessibleName");
            this._udAverageHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_udAverageHeight.Properties.AutoHeight")));
            this._udAverageHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udAverageHeight.Properties.Buttons"))))}
            );
            this._udAverageHeight.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this._udAverageHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udAverageHeight.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udAverageHeight.Properties.Mask.AutoComplete")));
            this._udAverageHeight.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udAverageHeight.Properties.Mask.BeepOnError")));
            this._udAverageHeight.Properties.Mask.EditMask = resources.GetString("_udAverageHeight.Properties.Mask.EditMask");
            this._udAverageHeight.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udAverageHeight.Properties.Mask.IgnoreMaskBlank")));
            this._udAverageHeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udAverageHeight.Properties.Mask.MaskType")));
            this._udAverageHeight.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udAverageHeight.Properties.Mask.PlaceHolder")));
            this._udAverageHeight.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udAverageHeight.Properties.Mask.SaveLiteral")));
            this._udAverageHeight.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udAverageHeight.Properties.Mask.ShowPlaceHolders")));
            this._udAverageHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udAverageHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udAverageHeight.Properties.NullValuePrompt = resources.GetString("_udAverageHeight.Properties.NullValuePrompt");
            this._udAverageHeight.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udAverageHeight.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udAverageHeight, ((bool)(resources.GetObject("_udAverageHeight.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._radioAbsoluteHeight, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._radioRelativeHeight, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _radioAbsoluteHeight
            // 
            resources.ApplyResources(this._radioAbsoluteHeight, "_radioAbsoluteHeight");
            this._hlpProvider.SetHelpKeyword(this._radioAbsoluteHeight, resources.GetString("_radioAbsoluteHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioAbsoluteHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioAbsoluteHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioAbsoluteHeight, resources.GetString("_radioAbsoluteHeight.HelpString"));
            this._radioAbsoluteHeight.Name = "_radioAbsoluteHeight";
            this._radioAbsoluteHeight.Properties.AccessibleDescription = resources.GetString("_radioAbsoluteHeight.Properties.AccessibleDescription");
            this._radioAbsoluteHeight.Properties.AccessibleName = resources.GetString("_radioAbsoluteHeight.Properties.AccessibleName");
            this._radioAbsoluteHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_radioAbsoluteHeight.Properties.AutoHeight")));
            this._radioAbsoluteHeight.Properties.Caption = resources.GetString("_radioAbsoluteHeight.Properties.Caption");
            this._radioAbsoluteHeight.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioAbsoluteHeight.Properties.DisplayValueChecked = resources.GetString("_radioAbsoluteHeight.Properties.DisplayValueChecked");
            this._radioAbsoluteHeight.Properties.DisplayValueGrayed = resources.GetString("_radioAbsoluteHeight.Properties.DisplayValueGrayed");
            this._radioAbsoluteHeight.Properties.DisplayValueUnchecked = resources.GetString("_radioAbsoluteHeight.Properties.DisplayValueUnchecked");
            this._radioAbsoluteHeight.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioAbsoluteHeight, ((bool)(resources.GetObject("_radioAbsoluteHeight.ShowHelp"))));
            // 
            // _radioRelativeHeight
            // 
            resources.ApplyResources(this._radioRelativeHeight, "_radioRelativeHeight");
            this._hlpProvider.SetHelpKeyword(this._radioRelativeHeight, resources.GetString("_radioRelativeHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioRelativeHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioRelativeHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioRelativeHeight, resources.GetString("_radioRelativeHeight.HelpString"));
            this._radioRelativeHeight.Name = "_radioRelativeHeight";
            this._radioRelativeHeight.Properties.AccessibleDescription = resources.GetString("_radioRelativeHeight.Properties.AccessibleDescription");
            this._radioRelativeHeight.Properties.AccessibleName = resources.GetString("_radioRelativeHeight.Properties.AccessibleName");
            this._radioRelativeHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_radioRelativeHeight.Properties.AutoHeight")));
            this._radioRelativeHeight.Properties.Caption = resources.GetString("_radioRelativeHeight.Properties.Caption");
            this._radioRelativeHeight.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioRelativeHeight.Properties.DisplayValueChecked = resources.GetString("_radioRelativeHeight.Properties.DisplayValueChecked");
            this._radioRelativeHeight.Properties.DisplayValueGrayed = resources.GetString("_radioRelativeHeight.Properties.DisplayValueGrayed");
            this._radioRelativeHeight.Properties.DisplayValueUnchecked = resources.GetString("_radioRelativeHeight.Properties.DisplayValueUnchecked");
            this._radioRelativeHeight.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioRelativeHeight, ((bool)(resources.GetObject("_radioRelativeHeight.ShowHelp"))));
            this._radioRelativeHeight.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _btnApplyAverage
            // 
            resources.ApplyResources(this._btnApplyAverage, "_btnApplyAverage");
            this._hlpProvider.SetHelpKeyword(this._btnApplyAverage, resources.GetString("_btnApplyAverage.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnApplyAverage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnApplyAverage.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnApplyAverage, resources.GetString("_btnApplyAverage.HelpString"));
            this._btnApplyAverage.Name = "_btnApplyAverage";
            this._hlpProvider.SetShowHelp(this._btnApplyAverage, ((bool)(resources.GetObject("_btnApplyAverage.ShowHelp"))));
            this._btnApplyAverage.Click += new System.EventHandler(this.OnApplyGlobalBtnClick);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            this.groupBox2.Controls.Add(this._btnApplyIndividual);
            this._hlpProvider.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
            this.groupBox2.Name = "groupBox2";
            this._hlpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._udIndividualOffset, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label5, 2, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.DisabledImage")));
            this.label6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label6.Appearance.Font")));
            this.label6.Appearance.FontSizeDelta = ((int)(resources.GetObject("label6.Appearance.FontSizeDelta")));
            this.label6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label6.Appearance.FontStyleDelta")));
            this.label6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label6.Appearance.GradientMode")));
            this.label6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.HoverImage")));
            this.label6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.Image")));
            this.label6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.label6.Name = "label6";
            this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.DisabledImage")));
            this.label4.Appearance.FontSizeDelta = ((int)(resources.GetObject("label4.Appearance.FontSizeDelta")));
            this.label4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label4.Appearance.FontStyleDelta")));
            this.label4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label4.Appearance.GradientMode")));
            this.label4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.HoverImage")));
            this.label4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.Image")));
            this.label4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.PressedImage")));
            this.label4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tableLayoutPanel3.SetColumnSpan(this.label4, 3);
            this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _udIndividualOffset
            // 
            resources.ApplyResources(this._udIndividualOffset, "_udIndividualOffset");
            this._hlpProvider.SetHelpKeyword(this._udIndividualOffset, resources.GetString("_udIndividualOffset.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udIndividualOffset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udIndividualOffset.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udIndividualOffset, resources.GetString("_udIndividualOffset.HelpString"));
            this._udIndividualOffset.Name = "_udIndividualOffset";
            this._udIndividualOffset.Properties.AccessibleDescription = resources.GetString("_udIndividualOffset.Properties.AccessibleDescription");
            this._udIndividualOffset.Properties.AccessibleName = resources.GetString("_udIndividualOffset.Properties.AccessibleName");
            this._udIndividualOffset.Properties.AutoHeight = ((bool)(resources.GetObject("_udIndividualOffset.Properties.AutoHeight")));
            this._udIndividualOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udIndividualOffset.Properties.Buttons"))))}
            );
            this._udIndividualOffset.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this._udIndividualOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udIndividualOffset.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udIndividualOffset.Properties.Mask.AutoComplete")));
            this._udIndividualOffset.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udIndividualOffset.Properties.Mask.BeepOnError")));
            this._udIndividualOffset.Properties.Mask.EditMask = resources.GetString("_udIndividualOffset.Properties.Mask.EditMask");
            this._udIndividualOffset.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udIndividualOffset.Properties.Mask.IgnoreMaskBlank")));
            this._udIndividualOffset.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udIndividualOffset.Properties.Mask.MaskType")));
            this._udIndividualOffset.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udIndividualOffset.Properties.Mask.PlaceHolder")));
            this._udIndividualOffset.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udIndividualOffset.Properties.Mask.SaveLiteral")));
            this._udIndividualOffset.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udIndividualOffset.Properties.Mask.ShowPlaceHolders")));
            this._udIndividualOffset.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udIndividualOffset.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udIndividualOffset.Properties.NullValuePrompt = resources.GetString("_udIndividualOffset.Properties.NullValuePrompt");
            this._udIndividualOffset.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udIndividualOffset.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udIndividualOffset, ((bool)(resources.GetObject("_udIndividualOffset.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this._hlpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // _btnApplyIndividual
            // 
            resources.ApplyResources(this._btnApplyIndividual, "_btnApplyIndividual");
            this._hlpProvider.SetHelpKeyword(this._btnApplyIndividual, resources.GetString("_btnApplyIndividual.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnApplyIndividual, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnApplyIndividual.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnApplyIndividual, resources.GetString("_btnApplyIndividual.HelpString"));
            this._btnApplyIndividual.Name = "_btnApplyIndividual";
            this._hlpProvider.SetShowHelp(this._btnApplyIndividual, ((bool)(resources.GetObject("_btnApplyIndividual.ShowHelp"))));
            this._btnApplyIndividual.Click += new System.EventHandler(this.OnApplyIndividualBtnClick);
            // 
            // HeightCorrectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._grpAverage);
            this.Controls.Add(this.groupBox2);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "HeightCorrectionForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this._grpAverage, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpAverage)).EndInit();
            this._grpAverage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udAverageHeight.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioAbsoluteHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRelativeHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udIndividualOffset.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl _grpAverage;
        private DevExpress.XtraEditors.CheckEdit _radioRelativeHeight;
        private DevExpress.XtraEditors.CheckEdit _radioAbsoluteHeight;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton _btnApplyAverage;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SimpleButton _btnApplyIndividual;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SpinEdit _udAverageHeight;
        private DevExpress.XtraEditors.SpinEdit _udIndividualOffset;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
