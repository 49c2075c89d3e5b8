namespace AlvoZo.UI.Tools.RoadCondition
{
	partial class ZWWizardForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZWWizardForm));
			this._gv = new System.Windows.Forms.DataGridView();
			this.errorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this._checkAlwaysOnTop = new DevExpress.XtraEditors.CheckEdit();
			this._picboxAUN = new DevExpress.XtraEditors.PictureEdit();
			this._textAUN = new DevExpress.XtraEditors.TextEdit();
			this._trackbarAUN = new DevExpress.XtraEditors.TrackBarControl();
			this._radioInvisibla = new DevExpress.XtraEditors.CheckEdit();
			this._radioAUN5 = new DevExpress.XtraEditors.CheckEdit();
			this._radioAUN4 = new DevExpress.XtraEditors.CheckEdit();
			this._radioAUN3 = new DevExpress.XtraEditors.CheckEdit();
			this._radioAUN2 = new DevExpress.XtraEditors.CheckEdit();
			this._radioAUN1 = new DevExpress.XtraEditors.CheckEdit();
			this._picboxRIS = new DevExpress.XtraEditors.PictureEdit();
			this._trackbarRIS = new DevExpress.XtraEditors.TrackBarControl();
			this._textRIS = new DevExpress.XtraEditors.TextEdit();
			this._picboxFLI = new DevExpress.XtraEditors.PictureEdit();
			this._textFLI = new DevExpress.XtraEditors.TextEdit();
			this._trackbarFLI = new DevExpress.XtraEditors.TrackBarControl();
			this._picboxOBS = new DevExpress.XtraEditors.PictureEdit();
			this._checkOBS = new DevExpress.XtraEditors.CheckEdit();
			this._textOBS = new DevExpress.XtraEditors.TextEdit();
			this._trackbarOBS = new DevExpress.XtraEditors.TrackBarControl();
			this._picboxSPT = new DevExpress.XtraEditors.PictureEdit();
			this._trackbarSPT = new DevExpress.XtraEditors.TrackBarControl();
			this._btnExit = new DevExpress.XtraEditors.SimpleButton();
			this._btnScreenshot = new DevExpress.XtraEditors.SimpleButton();
			this._btnClear = new DevExpress.XtraEditors.SimpleButton();
			this._textPatternName = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this._btnNewPattern = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox6 = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			this._listBoxPattern = new DevExpress.XtraEditors.ListBoxControl();
			this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
			this._btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this._radioAsphalt = new System.Windows.Forms.RadioButton();
			this._radioCement = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._gridData = new global::Shared.UI.Controls.Grid.GridControlEx();
			this._gvData = new global::Shared.UI.Controls.Grid.NonModalEditFormGridView();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
			this.label13 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this._textSPT = new DevExpress.XtraEditors.TextEdit();
			this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
			this._textENTW_L = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this._textENTW_R = new DevExpress.XtraEditors.TextEdit();
			this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
			this._textHSU = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
			this._lblAUN = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
			this.label11 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
			this.label12 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this._gv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkAlwaysOnTop.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxAUN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textAUN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarAUN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarAUN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioInvisibla.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxRIS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarRIS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarRIS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textRIS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxFLI.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textFLI.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarFLI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarFLI.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxOBS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkOBS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textOBS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarOBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarOBS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxSPT.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarSPT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarSPT.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textPatternName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox6)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.tableLayoutPanel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._listBoxPattern)).BeginInit();
			this.tableLayoutPanel14.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvData)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel16.SuspendLayout();
			this.tableLayoutPanel19.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textSPT.Properties)).BeginInit();
			this.tableLayoutPanel11.SuspendLayout();
			this.tableLayoutPanel12.SuspendLayout();
			this.tableLayoutPanel15.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel17.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textENTW_L.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textENTW_R.Properties)).BeginInit();
			this.tableLayoutPanel18.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textHSU.Properties)).BeginInit();
			this.tableLayoutPanel20.SuspendLayout();
			this.tableLayoutPanel21.SuspendLayout();
			this.tableLayoutPanel22.SuspendLayout();
			this.tableLayoutPanel23.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gv
			// 
			this._gv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			resources.ApplyResources(this._gv, "_gv");
			this._gv.Name = "_gv";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// _checkAlwaysOnTop
			// 
			resources.ApplyResources(this._checkAlwaysOnTop, "_checkAlwaysOnTop");
			this._checkAlwaysOnTop.Name = "_checkAlwaysOnTop";
			this._checkAlwaysOnTop.Properties.AutoHeight = ((bool)(resources.GetObject("_checkAlwaysOnTop.Properties.AutoHeight")));
			this._checkAlwaysOnTop.Properties.Caption = resources.GetString("_checkAlwaysOnTop.Properties.Caption");
			this._checkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.OnAlwaysOnTopCheckedChanged);
			// 
			// _picboxAUN
			// 
			resources.ApplyResources(this._picboxAUN, "_picboxAUN");
			this._picboxAUN.Name = "_picboxAUN";
			this._picboxAUN.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// _textAUN
			// 
			resources.ApplyResources(this._textAUN, "_textAUN");
			this._textAUN.Name = "_textAUN";
			this._textAUN.Properties.AutoHeight = ((bool)(resources.GetObject("_textAUN.Properties.AutoHeight")));
			this._textAUN.Properties.Mask.EditMask = resources.GetString("_textAUN.Properties.Mask.EditMask");
			this._textAUN.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textAUN.Properties.Mask.IgnoreMaskBlank")));
			this._textAUN.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textAUN.Properties.Mask.SaveLiteral")));
			this._textAUN.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textAUN.Properties.Mask.ShowPlaceHolders")));
			this._textAUN.Properties.NullValuePrompt = resources.GetString("_textAUN.Properties.NullValuePrompt");
			this._textAUN.TextChanged += new System.EventHandler(this.OnZWAUNTextChanged);
			this._textAUN.Validating += new System.ComponentModel.CancelEventHandler(this.OnZWAUNBoxValidating);
			this._textAUN.Validated += new System.EventHandler(this.OnTextBoxValidated);
			// 
			// _trackbarAUN
			// 
			resources.ApplyResources(this._trackbarAUN, "_trackbarAUN");
			this._trackbarAUN.Name = "_trackbarAUN";
			this._trackbarAUN.Properties.LargeChange = 10;
			this._trackbarAUN.Properties.Maximum = 100;
			this._trackbarAUN.Properties.TickFrequency = 10;
			this._trackbarAUN.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// _radioInvisibla
			// 
			resources.ApplyResources(this._radioInvisibla, "_radioInvisibla");
			this._radioInvisibla.Name = "_radioInvisibla";
			this._radioInvisibla.Properties.AutoHeight = ((bool)(resources.GetObject("_radioInvisibla.Properties.AutoHeight")));
			this._radioInvisibla.Properties.Caption = resources.GetString("_radioInvisibla.Properties.Caption");
			this._radioInvisibla.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioInvisibla.Properties.RadioGroupIndex = 0;
			this._radioInvisibla.TabStop = false;
			this._radioInvisibla.CheckedChanged += new System.EventHandler(this.OnRadioAUNCheckedChanged);
			// 
			// _radioAUN5
			// 
			resources.ApplyResources(this._radioAUN5, "_radioAUN5");
			this._radioAUN5.Name = "_radioAUN5";
			this._radioAUN5.Properties.AutoHeight = ((bool)(resources.GetObject("_radioAUN5.Properties.AutoHeight")));
			this._radioAUN5.Properties.Caption = resources.GetString("_radioAUN5.Properties.Caption");
			this._radioAUN5.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioAUN5.Properties.RadioGroupIndex = 0;
			this._radioAUN5.TabStop = false;
			this._radioAUN5.CheckedChanged += new System.EventHandler(this.OnRadioAUNCheckedChanged);
			// 
			// _radioAUN4
			// 
			resources.ApplyResources(this._radioAUN4, "_radioAUN4");
			this._radioAUN4.Name = "_radioAUN4";
			this._radioAUN4.Properties.AutoHeight = ((bool)(resources.GetObject("_radioAUN4.Properties.AutoHeight")));
			this._radioAUN4.Properties.Caption = resources.GetString("_radioAUN4.Properties.Caption");
			this._radioAUN4.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioAUN4.Properties.RadioGroupIndex = 0;
			this._radioAUN4.TabStop = false;
			this._radioAUN4.CheckedChanged += new System.EventHandler(this.OnRadioAUNCheckedChanged);
			// 
			// _radioAUN3
			// 
			resources.ApplyResources(this._radioAUN3, "_radioAUN3");
			this._radioAUN3.Name = "_radioAUN3";
			this._radioAUN3.Properties.AutoHeight = ((bool)(resources.GetObject("_radioAUN3.Properties.AutoHeight")));
			this._radioAUN3.Properties.Caption = resources.GetString("_radioAUN3.Properties.Caption");
			this._radioAUN3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioAUN3.Properties.RadioGroupIndex = 0;
			this._radioAUN3.TabStop = false;
			this._radioAUN3.CheckedChanged += new System.EventHandler(this.OnRadioAUNCheckedChanged);
			// 
			// _radioAUN2
			// 
			resources.ApplyResources(this._radioAUN2, "_radioAUN2");
			this._radioAUN2.Name = "_radioAUN2";
			this._radioAUN2.Properties.AutoHeight = ((bool)(resources.GetObject("_radioAUN2.Properties.AutoHeight")));
			this._radioAUN2.Properties.Caption = resources.GetString("_radioAUN2.Properties.Caption");
			this._radioAUN2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioAUN2.Properties.RadioGroupIndex = 0;
			this._radioAUN2.TabStop = false;
			this._radioAUN2.CheckedChanged += new System.EventHandler(this.OnRadioAUNCheckedChanged);
			// 
			// _radioAUN1
			// 
			resources.ApplyResources(this._radioAUN1, "_radioAUN1");
			this._radioAUN1.Name = "_radioAUN1";
			this._radioAUN1.Properties.AutoHeight = ((bool)(resources.GetObject("_radioAUN1.Properties.AutoHeight")));
			this._radioAUN1.Properties.Caption = resources.GetString("_radioAUN1.Properties.Caption");
			this._radioAUN1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioAUN1.Properties.RadioGroupIndex = 0;
			this._radioAUN1.TabStop = false;
			this._radioAUN1.CheckedChanged += new System.EventHandler(this.OnRadioAUNCheckedChanged);
			// 
			// _picboxRIS
			// 
			resources.ApplyResources(this._picboxRIS, "_picboxRIS");
			this._picboxRIS.Name = "_picboxRIS";
			this._picboxRIS.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._picboxRIS.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// _trackbarRIS
			// 
			resources.ApplyResources(this._trackbarRIS, "_trackbarRIS");
			this._trackbarRIS.Name = "_trackbarRIS";
			this._trackbarRIS.Properties.LargeChange = 1;
			this._trackbarRIS.Properties.Maximum = 20;
			this._trackbarRIS.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// _textRIS
			// 
			resources.ApplyResources(this._textRIS, "_textRIS");
			this._textRIS.Name = "_textRIS";
			this._textRIS.Properties.AutoHeight = ((bool)(resources.GetObject("_textRIS.Properties.AutoHeight")));
			this._textRIS.Properties.Mask.EditMask = resources.GetString("_textRIS.Properties.Mask.EditMask");
			this._textRIS.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textRIS.Properties.Mask.IgnoreMaskBlank")));
			this._textRIS.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textRIS.Properties.Mask.SaveLiteral")));
			this._textRIS.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textRIS.Properties.Mask.ShowPlaceHolders")));
			this._textRIS.Properties.NullValuePrompt = resources.GetString("_textRIS.Properties.NullValuePrompt");
			this._textRIS.TextChanged += new System.EventHandler(this.OnZWRISTextChanged);
			this._textRIS.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxValidating);
			this._textRIS.Validated += new System.EventHandler(this.OnTextBoxValidated);
			// 
			// _picboxFLI
			// 
			resources.ApplyResources(this._picboxFLI, "_picboxFLI");
			this._picboxFLI.Name = "_picboxFLI";
			this._picboxFLI.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._picboxFLI.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// _textFLI
			// 
			resources.ApplyResources(this._textFLI, "_textFLI");
			this._textFLI.Name = "_textFLI";
			this._textFLI.Properties.AutoHeight = ((bool)(resources.GetObject("_textFLI.Properties.AutoHeight")));
			this._textFLI.Properties.Mask.EditMask = resources.GetString("_textFLI.Properties.Mask.EditMask");
			this._textFLI.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textFLI.Properties.Mask.IgnoreMaskBlank")));
			this._textFLI.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textFLI.Properties.Mask.SaveLiteral")));
			this._textFLI.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textFLI.Properties.Mask.ShowPlaceHolders")));
			this._textFLI.Properties.NullValuePrompt = resources.GetString("_textFLI.Properties.NullValuePrompt");
			this._textFLI.TextChanged += new System.EventHandler(this.OnZWFLITextChanged);
			this._textFLI.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxValidating);
			this._textFLI.Validated += new System.EventHandler(this.OnTextBoxValidated);
			// 
			// _trackbarFLI
			// 
			resources.ApplyResources(this._trackbarFLI, "_trackbarFLI");
			this._trackbarFLI.Name = "_trackbarFLI";
			this._trackbarFLI.Properties.LargeChange = 1;
			this._trackbarFLI.Properties.Maximum = 20;
			this._trackbarFLI.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// _picboxOBS
			// 
			resources.ApplyResources(this._picboxOBS, "_picboxOBS");
			this._picboxOBS.Name = "_picboxOBS";
			this._picboxOBS.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._picboxOBS.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// _checkOBS
			// 
			resources.ApplyResources(this._checkOBS, "_checkOBS");
			this._checkOBS.Name = "_checkOBS";
			this._checkOBS.Properties.AutoHeight = ((bool)(resources.GetObject("_checkOBS.Properties.AutoHeight")));
			this._checkOBS.Properties.Caption = resources.GetString("_checkOBS.Properties.Caption");
			this._checkOBS.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("_checkOBS.Properties.GlyphAlignment")));
			this._checkOBS.CheckedChanged += new System.EventHandler(this.OnCheckOBSCheckedChanged);
			// 
			// _textOBS
			// 
			resources.ApplyResources(this._textOBS, "_textOBS");
			this._textOBS.Name = "_textOBS";
			this._textOBS.Properties.AutoHeight = ((bool)(resources.GetObject("_textOBS.Properties.AutoHeight")));
			this._textOBS.Properties.Mask.EditMask = resources.GetString("_textOBS.Properties.Mask.EditMask");
			this._textOBS.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textOBS.Properties.Mask.IgnoreMaskBlank")));
			this._textOBS.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textOBS.Properties.Mask.SaveLiteral")));
			this._textOBS.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textOBS.Properties.Mask.ShowPlaceHolders")));
			this._textOBS.Properties.NullValuePrompt = resources.GetString("_textOBS.Properties.NullValuePrompt");
			this._textOBS.TextChanged += new System.EventHandler(this.OnZWOBSTextChanged);
			this._textOBS.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxValidating);
			this._textOBS.Validated += new System.EventHandler(this.OnTextBoxValidated);
			// 
			// _trackbarOBS
			// 
			resources.ApplyResources(this._trackbarOBS, "_trackbarOBS");
			this._trackbarOBS.Name = "_trackbarOBS";
			this._trackbarOBS.Properties.LargeChange = 1;
			this._trackbarOBS.Properties.Maximum = 20;
			this._trackbarOBS.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// _picboxSPT
			// 
			resources.ApplyResources(this._picboxSPT, "_picboxSPT");
			this._picboxSPT.Name = "_picboxSPT";
			this._picboxSPT.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._picboxSPT.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// _trackbarSPT
			// 
			resources.ApplyResources(this._trackbarSPT, "_trackbarSPT");
			this._trackbarSPT.Name = "_trackbarSPT";
			this._trackbarSPT.Properties.LargeChange = 1;
			this._trackbarSPT.Properties.Maximum = 20;
			this._trackbarSPT.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// _btnExit
			// 
			resources.ApplyResources(this._btnExit, "_btnExit");
			this._btnExit.Name = "_btnExit";
			this._btnExit.Click += new System.EventHandler(this.OnBtnExitClick);
			// 
			// _btnScreenshot
			// 
			resources.ApplyResources(this._btnScreenshot, "_btnScreenshot");
			this._btnScreenshot.Name = "_btnScreenshot";
			this._btnScreenshot.Click += new System.EventHandler(this.OnBtnScreenshotClick);
			// 
			// _btnClear
			// 
			resources.ApplyResources(this._btnClear, "_btnClear");
			this._btnClear.Name = "_btnClear";
			this._btnClear.Click += new System.EventHandler(this.OnBtnClearClick);
			// 
			// _textPatternName
			// 
			resources.ApplyResources(this._textPatternName, "_textPatternName");
			this._textPatternName.Name = "_textPatternName";
			this._textPatternName.Properties.AutoHeight = ((bool)(resources.GetObject("_textPatternName.Properties.AutoHeight")));
			this._textPatternName.Properties.Mask.EditMask = resources.GetString("_textPatternName.Properties.Mask.EditMask");
			this._textPatternName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textPatternName.Properties.Mask.IgnoreMaskBlank")));
			this._textPatternName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textPatternName.Properties.Mask.SaveLiteral")));
			this._textPatternName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textPatternName.Properties.Mask.ShowPlaceHolders")));
			this._textPatternName.Properties.NullValuePrompt = resources.GetString("_textPatternName.Properties.NullValuePrompt");
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// _btnNewPattern
			// 
			resources.ApplyResources(this._btnNewPattern, "_btnNewPattern");
			this._btnNewPattern.Name = "_btnNewPattern";
			this._btnNewPattern.Click += new System.EventHandler(this.OnBtnNewPatternClick);
			// 
			// groupBox6
			// 
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Controls.Add(this.tableLayoutPanel13);
			this.groupBox6.Name = "groupBox6";
			// 
			// tableLayoutPanel13
			// 
			resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
			this.tableLayoutPanel13.Controls.Add(this._listBoxPattern, 0, 0);
			this.tableLayoutPanel13.Controls.Add(this.tableLayoutPanel14, 1, 0);
			this.tableLayoutPanel13.Name = "tableLayoutPanel13";
			// 
			// _listBoxPattern
			// 
			resources.ApplyResources(this._listBoxPattern, "_listBoxPattern");
			this._listBoxPattern.Name = "_listBoxPattern";
			this._listBoxPattern.SelectedIndexChanged += new System.EventHandler(this.OnListViewPatternSelectedIndexChanged);
			// 
			// tableLayoutPanel14
			// 
			resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
			this.tableLayoutPanel14.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel14.Controls.Add(this._btnDelete, 1, 1);
			this.tableLayoutPanel14.Controls.Add(this._textPatternName, 1, 0);
			this.tableLayoutPanel14.Controls.Add(this._btnNewPattern, 0, 1);
			this.tableLayoutPanel14.Name = "tableLayoutPanel14";
			// 
			// _btnDelete
			// 
			resources.ApplyResources(this._btnDelete, "_btnDelete");
			this._btnDelete.Name = "_btnDelete";
			this._btnDelete.Click += new System.EventHandler(this.OnBtnDeleteClick);
			// 
			// _radioAsphalt
			// 
			resources.ApplyResources(this._radioAsphalt, "_radioAsphalt");
			this._radioAsphalt.Checked = true;
			this._radioAsphalt.Name = "_radioAsphalt";
			this._radioAsphalt.TabStop = true;
			this._radioAsphalt.UseVisualStyleBackColor = true;
			// 
			// _radioCement
			// 
			resources.ApplyResources(this._radioCement, "_radioCement");
			this._radioCement.Name = "_radioCement";
			this._radioCement.TabStop = true;
			this._radioCement.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._gridData, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._gv, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel8, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel10, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel12, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 7);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _gridData
			// 
			resources.ApplyResources(this._gridData, "_gridData");
			this._gridData.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_gridData.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this._gridData.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_gridData.EmbeddedNavigator.Anchor")));
			this._gridData.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("_gridData.EmbeddedNavigator.BackgroundImageLayout")));
			this._gridData.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.Append.Hint");
			this._gridData.EmbeddedNavigator.Buttons.Append.Visible = false;
			this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this._gridData.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.Edit.Hint");
			this._gridData.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this._gridData.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this._gridData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this._gridData.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.NextPage.Hint");
			this._gridData.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this._gridData.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.PrevPage.Hint");
			this._gridData.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this._gridData.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this._gridData.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("_gridData.EmbeddedNavigator.Buttons.Remove.Hint");
			this._gridData.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this._gridData.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_gridData.EmbeddedNavigator.ImeMode")));
			this._gridData.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("_gridData.EmbeddedNavigator.TextLocation")));
			this._gridData.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_gridData.EmbeddedNavigator.ToolTipIconType")));
			this._gridData.MainView = this._gvData;
			this._gridData.Name = "_gridData";
			this._gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this._gvData});
			// 
			// _gvData
			// 
			this._gvData.DisableOnEditFormOpen = true;
			this._gvData.GridControl = this._gridData;
			this._gvData.Name = "_gvData";
			this._gvData.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditFormInplaceHideCurrentRow;
			this._gvData.OptionsCustomization.AllowColumnMoving = false;
			this._gvData.OptionsCustomization.AllowGroup = false;
			this._gvData.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvData.OptionsCustomization.AllowSort = false;
			this._gvData.OptionsEditForm.EditFormColumnCount = 2;
			this._gvData.OptionsEditForm.PopupEditFormWidth = 600;
			this._gvData.OptionsEditForm.ShowOnEnterKey = DevExpress.Utils.DefaultBoolean.False;
			this._gvData.OptionsEditForm.ShowOnF2Key = DevExpress.Utils.DefaultBoolean.False;
			this._gvData.OptionsMenu.EnableGroupPanelMenu = false;
			this._gvData.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
			this._gvData.OptionsMenu.ShowGroupSortSummaryItems = false;
			this._gvData.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvData.OptionsView.ColumnAutoWidth = false;
			this._gvData.OptionsView.ShowGroupPanel = false;
			this._gvData.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnDataGridRowCellClick);
			this._gvData.EditFormPrepared += new DevExpress.XtraGrid.Views.Grid.EditFormPreparedEventHandler(this.OnDataGridEditFormPrepared);
			this._gvData.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.OnDataGridEditFormShowing);
			this._gvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFeatureGridFocusedRowChanged);
			this._gvData.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRowException);
			this._gvData.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnDataGridValidateRow);
			this._gvData.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnDataGridRowUpdated);
			this._gvData.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnDataGridCustomUnboundColumnData);
			this._gvData.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnDataGridValidatingEditor);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._radioInvisibla, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this._radioAUN1, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this._radioAUN2, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this._radioAUN5, 7, 0);
			this.tableLayoutPanel2.Controls.Add(this._radioAUN3, 5, 0);
			this.tableLayoutPanel2.Controls.Add(this._textAUN, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this._radioAUN4, 6, 0);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel20, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this._textRIS, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel21, 0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this._trackbarRIS, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this._picboxRIS, 0, 0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			// 
			// tableLayoutPanel6
			// 
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 2, 0);
			this.tableLayoutPanel6.Controls.Add(this._textFLI, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel23, 0, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			// 
			// tableLayoutPanel7
			// 
			resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
			this.tableLayoutPanel7.Controls.Add(this._trackbarFLI, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this._picboxFLI, 0, 0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			// 
			// tableLayoutPanel8
			// 
			resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
			this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 2, 0);
			this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel16, 1, 0);
			this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel19, 0, 0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			// 
			// tableLayoutPanel9
			// 
			resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
			this.tableLayoutPanel9.Controls.Add(this._picboxOBS, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this._trackbarOBS, 0, 1);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			// 
			// tableLayoutPanel16
			// 
			resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
			this.tableLayoutPanel16.Controls.Add(this._textOBS, 1, 0);
			this.tableLayoutPanel16.Controls.Add(this._checkOBS, 0, 0);
			this.tableLayoutPanel16.Name = "tableLayoutPanel16";
			// 
			// tableLayoutPanel19
			// 
			resources.ApplyResources(this.tableLayoutPanel19, "tableLayoutPanel19");
			this.tableLayoutPanel19.Controls.Add(this.label13, 0, 0);
			this.tableLayoutPanel19.Name = "tableLayoutPanel19";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label13.Appearance.Font")));
			this.label13.Name = "label13";
			// 
			// tableLayoutPanel10
			// 
			resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
			this.tableLayoutPanel10.Controls.Add(this._textSPT, 1, 0);
			this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel11, 2, 0);
			this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel22, 0, 0);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			// 
			// _textSPT
			// 
			resources.ApplyResources(this._textSPT, "_textSPT");
			this._textSPT.Name = "_textSPT";
			this._textSPT.Properties.AutoHeight = ((bool)(resources.GetObject("_textSPT.Properties.AutoHeight")));
			this._textSPT.Properties.Mask.EditMask = resources.GetString("_textSPT.Properties.Mask.EditMask");
			this._textSPT.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textSPT.Properties.Mask.IgnoreMaskBlank")));
			this._textSPT.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textSPT.Properties.Mask.SaveLiteral")));
			this._textSPT.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textSPT.Properties.Mask.ShowPlaceHolders")));
			this._textSPT.Properties.NullValuePrompt = resources.GetString("_textSPT.Properties.NullValuePrompt");
			this._textSPT.TextChanged += new System.EventHandler(this.OnZWSPTTextChanged);
			// 
			// tableLayoutPanel11
			// 
			resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
			this.tableLayoutPanel11.Controls.Add(this._picboxSPT, 0, 0);
			this.tableLayoutPanel11.Controls.Add(this._trackbarSPT, 0, 1);
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			// 
			// tableLayoutPanel12
			// 
			resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
			this.tableLayoutPanel12.Controls.Add(this.groupBox6, 0, 0);
			this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel15, 1, 0);
			this.tableLayoutPanel12.Name = "tableLayoutPanel12";
			// 
			// tableLayoutPanel15
			// 
			resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
			this.tableLayoutPanel15.Controls.Add(this._btnScreenshot, 0, 0);
			this.tableLayoutPanel15.Controls.Add(this._btnClear, 0, 1);
			this.tableLayoutPanel15.Controls.Add(this._btnExit, 0, 2);
			this.tableLayoutPanel15.Name = "tableLayoutPanel15";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel17, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel18, 0, 1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// tableLayoutPanel17
			// 
			resources.ApplyResources(this.tableLayoutPanel17, "tableLayoutPanel17");
			this.tableLayoutPanel17.Controls.Add(this._textENTW_L, 0, 0);
			this.tableLayoutPanel17.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel17.Controls.Add(this.labelControl2, 2, 0);
			this.tableLayoutPanel17.Controls.Add(this._textENTW_R, 3, 0);
			this.tableLayoutPanel17.Name = "tableLayoutPanel17";
			// 
			// _textENTW_L
			// 
			resources.ApplyResources(this._textENTW_L, "_textENTW_L");
			this._textENTW_L.Name = "_textENTW_L";
			this._textENTW_L.Properties.AutoHeight = ((bool)(resources.GetObject("_textENTW_L.Properties.AutoHeight")));
			this._textENTW_L.Properties.Mask.EditMask = resources.GetString("_textENTW_L.Properties.Mask.EditMask");
			this._textENTW_L.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textENTW_L.Properties.Mask.IgnoreMaskBlank")));
			this._textENTW_L.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textENTW_L.Properties.Mask.SaveLiteral")));
			this._textENTW_L.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textENTW_L.Properties.Mask.ShowPlaceHolders")));
			this._textENTW_L.Properties.NullValuePrompt = resources.GetString("_textENTW_L.Properties.NullValuePrompt");
			this._textENTW_L.TextChanged += new System.EventHandler(this.OnENTW_LTextChanged);
			this._textENTW_L.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxValidating);
			this._textENTW_L.Validated += new System.EventHandler(this.OnTextBoxValidated);
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Name = "labelControl1";
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Name = "labelControl2";
			// 
			// _textENTW_R
			// 
			resources.ApplyResources(this._textENTW_R, "_textENTW_R");
			this._textENTW_R.Name = "_textENTW_R";
			this._textENTW_R.Properties.AutoHeight = ((bool)(resources.GetObject("_textENTW_R.Properties.AutoHeight")));
			this._textENTW_R.Properties.Mask.EditMask = resources.GetString("_textENTW_R.Properties.Mask.EditMask");
			this._textENTW_R.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textENTW_R.Properties.Mask.IgnoreMaskBlank")));
			this._textENTW_R.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textENTW_R.Properties.Mask.SaveLiteral")));
			this._textENTW_R.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textENTW_R.Properties.Mask.ShowPlaceHolders")));
			this._textENTW_R.Properties.NullValuePrompt = resources.GetString("_textENTW_R.Properties.NullValuePrompt");
			this._textENTW_R.TextChanged += new System.EventHandler(this.OnENTW_RTextChanged);
			this._textENTW_R.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxValidating);
			this._textENTW_R.Validated += new System.EventHandler(this.OnTextBoxValidated);
			// 
			// tableLayoutPanel18
			// 
			resources.ApplyResources(this.tableLayoutPanel18, "tableLayoutPanel18");
			this.tableLayoutPanel18.Controls.Add(this._textHSU, 0, 0);
			this.tableLayoutPanel18.Controls.Add(this.labelControl3, 0, 0);
			this.tableLayoutPanel18.Name = "tableLayoutPanel18";
			// 
			// _textHSU
			// 
			resources.ApplyResources(this._textHSU, "_textHSU");
			this._textHSU.Name = "_textHSU";
			this._textHSU.Properties.AutoHeight = ((bool)(resources.GetObject("_textHSU.Properties.AutoHeight")));
			this._textHSU.Properties.Mask.EditMask = resources.GetString("_textHSU.Properties.Mask.EditMask");
			this._textHSU.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textHSU.Properties.Mask.IgnoreMaskBlank")));
			this._textHSU.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textHSU.Properties.Mask.SaveLiteral")));
			this._textHSU.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textHSU.Properties.Mask.ShowPlaceHolders")));
			this._textHSU.Properties.NullValuePrompt = resources.GetString("_textHSU.Properties.NullValuePrompt");
			this._textHSU.TextChanged += new System.EventHandler(this.OnHSUTextChanged);
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Name = "labelControl3";
			// 
			// tableLayoutPanel20
			// 
			resources.ApplyResources(this.tableLayoutPanel20, "tableLayoutPanel20");
			this.tableLayoutPanel20.Controls.Add(this._lblAUN, 0, 0);
			this.tableLayoutPanel20.Name = "tableLayoutPanel20";
			// 
			// _lblAUN
			// 
			resources.ApplyResources(this._lblAUN, "_lblAUN");
			this._lblAUN.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblAUN.Appearance.Font")));
			this._lblAUN.Name = "_lblAUN";
			// 
			// tableLayoutPanel21
			// 
			resources.ApplyResources(this.tableLayoutPanel21, "tableLayoutPanel21");
			this.tableLayoutPanel21.Controls.Add(this.label11, 0, 0);
			this.tableLayoutPanel21.Name = "tableLayoutPanel21";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label11.Appearance.Font")));
			this.label11.Name = "label11";
			// 
			// tableLayoutPanel22
			// 
			resources.ApplyResources(this.tableLayoutPanel22, "tableLayoutPanel22");
			this.tableLayoutPanel22.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel22.Name = "tableLayoutPanel22";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
			this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.label1.Name = "label1";
			// 
			// tableLayoutPanel23
			// 
			resources.ApplyResources(this.tableLayoutPanel23, "tableLayoutPanel23");
			this.tableLayoutPanel23.Controls.Add(this.label12, 0, 0);
			this.tableLayoutPanel23.Name = "tableLayoutPanel23";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label12.Appearance.Font")));
			this.label12.Name = "label12";
			// 
			// ZWWizardForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._picboxAUN);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this._radioCement);
			this.Controls.Add(this._trackbarAUN);
			this.Controls.Add(this._radioAsphalt);
			this.Controls.Add(this._checkAlwaysOnTop);
			this.MinimizeBox = false;
			this.Name = "ZWWizardForm";
			((System.ComponentModel.ISupportInitialize)(this._gv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkAlwaysOnTop.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxAUN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textAUN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarAUN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarAUN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioInvisibla.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioAUN1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxRIS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarRIS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarRIS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textRIS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxFLI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textFLI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarFLI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarFLI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxOBS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkOBS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textOBS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarOBS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarOBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picboxSPT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarSPT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._trackbarSPT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textPatternName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox6)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.tableLayoutPanel13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._listBoxPattern)).EndInit();
			this.tableLayoutPanel14.ResumeLayout(false);
			this.tableLayoutPanel14.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gridData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvData)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this.tableLayoutPanel16.ResumeLayout(false);
			this.tableLayoutPanel19.ResumeLayout(false);
			this.tableLayoutPanel19.PerformLayout();
			this.tableLayoutPanel10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._textSPT.Properties)).EndInit();
			this.tableLayoutPanel11.ResumeLayout(false);
			this.tableLayoutPanel11.PerformLayout();
			this.tableLayoutPanel12.ResumeLayout(false);
			this.tableLayoutPanel15.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel17.ResumeLayout(false);
			this.tableLayoutPanel17.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textENTW_L.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textENTW_R.Properties)).EndInit();
			this.tableLayoutPanel18.ResumeLayout(false);
			this.tableLayoutPanel18.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textHSU.Properties)).EndInit();
			this.tableLayoutPanel20.ResumeLayout(false);
			this.tableLayoutPanel20.PerformLayout();
			this.tableLayoutPanel21.ResumeLayout(false);
			this.tableLayoutPanel21.PerformLayout();
			this.tableLayoutPanel22.ResumeLayout(false);
			this.tableLayoutPanel22.PerformLayout();
			this.tableLayoutPanel23.ResumeLayout(false);
			this.tableLayoutPanel23.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DataGridView _gv;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider1;
		private DevExpress.XtraEditors.CheckEdit _checkAlwaysOnTop;
		private DevExpress.XtraEditors.TextEdit _textFLI;
		private DevExpress.XtraEditors.TextEdit _textRIS;
		private DevExpress.XtraEditors.CheckEdit _radioAUN5;
		private DevExpress.XtraEditors.CheckEdit _radioAUN4;
		private DevExpress.XtraEditors.CheckEdit _radioAUN3;
		private DevExpress.XtraEditors.CheckEdit _radioAUN2;
		private DevExpress.XtraEditors.CheckEdit _radioAUN1;
		private DevExpress.XtraEditors.CheckEdit _checkOBS;
		private DevExpress.XtraEditors.TextEdit _textOBS;
		private DevExpress.XtraEditors.SimpleButton _btnExit;
		private DevExpress.XtraEditors.TextEdit _textAUN;
		private DevExpress.XtraEditors.SimpleButton _btnClear;
		private DevExpress.XtraEditors.SimpleButton _btnScreenshot;
		private DevExpress.XtraEditors.CheckEdit _radioInvisibla;
		private DevExpress.XtraEditors.GroupControl groupBox6;
		private DevExpress.XtraEditors.SimpleButton _btnDelete;
		private DevExpress.XtraEditors.SimpleButton _btnNewPattern;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.TextEdit _textPatternName;
		private DevExpress.XtraEditors.ListBoxControl _listBoxPattern;
		private DevExpress.XtraEditors.PictureEdit _picboxRIS;
		private DevExpress.XtraEditors.TrackBarControl _trackbarRIS;
		private DevExpress.XtraEditors.PictureEdit _picboxFLI;
		private DevExpress.XtraEditors.TrackBarControl _trackbarFLI;
		private DevExpress.XtraEditors.PictureEdit _picboxOBS;
		private DevExpress.XtraEditors.TrackBarControl _trackbarOBS;
		private DevExpress.XtraEditors.PictureEdit _picboxSPT;
		private DevExpress.XtraEditors.TrackBarControl _trackbarSPT;
		private DevExpress.XtraEditors.PictureEdit _picboxAUN;
		private DevExpress.XtraEditors.TrackBarControl _trackbarAUN;
		private System.Windows.Forms.RadioButton _radioCement;
		private System.Windows.Forms.RadioButton _radioAsphalt;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
		private DevExpress.XtraEditors.TextEdit _textSPT;
		private global::Shared.UI.Controls.Grid.GridControlEx _gridData;
		private global::Shared.UI.Controls.Grid.NonModalEditFormGridView _gvData;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
		private DevExpress.XtraEditors.TextEdit _textENTW_L;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit _textENTW_R;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
		private DevExpress.XtraEditors.TextEdit _textHSU;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
		private DevExpress.XtraEditors.LabelControl label13;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
		private DevExpress.XtraEditors.LabelControl _lblAUN;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
		private DevExpress.XtraEditors.LabelControl label11;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
		private DevExpress.XtraEditors.LabelControl label12;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
		private DevExpress.XtraEditors.LabelControl label1;
	}
}
