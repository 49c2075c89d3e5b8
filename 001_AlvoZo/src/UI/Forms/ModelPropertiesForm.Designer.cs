namespace AlvoZo.UI.Forms {
	partial class ModelPropertiesForm {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelPropertiesForm));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.label4 = new DevExpress.XtraEditors.LabelControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._lblSrid = new DevExpress.XtraEditors.LabelControl();
			this._lblEasting = new DevExpress.XtraEditors.LabelControl();
			this._lblNorthing = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this._lblPointCount = new DevExpress.XtraEditors.LabelControl();
			this._lblTileSize = new DevExpress.XtraEditors.LabelControl();
			this._lblArea = new DevExpress.XtraEditors.LabelControl();
			this._memoDescription = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this._lblRouteLength = new DevExpress.XtraEditors.LabelControl();
			this._lblImages = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this._lblTileCount = new DevExpress.XtraEditors.LabelControl();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this._memoPermissions = new DevExpress.XtraEditors.MemoEdit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._memoDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._memoPermissions.Properties)).BeginInit();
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
			this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
			this.label1.Appearance.FontSizeDelta = ((int)(resources.GetObject("label1.Appearance.FontSizeDelta")));
			this.label1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label1.Appearance.FontStyleDelta")));
			this.label1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label1.Appearance.GradientMode")));
			this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
			this.label1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
			this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Name = "label1";
			this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._lblSrid, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this._lblEasting, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this._lblNorthing, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this._lblPointCount, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this._lblTileSize, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this._lblArea, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this._memoDescription, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 12);
			this.tableLayoutPanel1.Controls.Add(this._lblRouteLength, 1, 12);
			this.tableLayoutPanel1.Controls.Add(this._lblImages, 1, 11);
			this.tableLayoutPanel1.Controls.Add(this.labelControl10, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.labelControl12, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this._lblTileCount, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this.labelControl14, 0, 14);
			this.tableLayoutPanel1.Controls.Add(this._memoPermissions, 1, 14);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// _lblSrid
			// 
			resources.ApplyResources(this._lblSrid, "_lblSrid");
			this._hlpProvider.SetHelpKeyword(this._lblSrid, resources.GetString("_lblSrid.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblSrid, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblSrid.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblSrid, resources.GetString("_lblSrid.HelpString"));
			this._lblSrid.Name = "_lblSrid";
			this._hlpProvider.SetShowHelp(this._lblSrid, ((bool)(resources.GetObject("_lblSrid.ShowHelp"))));
			// 
			// _lblEasting
			// 
			resources.ApplyResources(this._lblEasting, "_lblEasting");
			this._hlpProvider.SetHelpKeyword(this._lblEasting, resources.GetString("_lblEasting.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblEasting, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblEasting.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblEasting, resources.GetString("_lblEasting.HelpString"));
			this._lblEasting.Name = "_lblEasting";
			this._hlpProvider.SetShowHelp(this._lblEasting, ((bool)(resources.GetObject("_lblEasting.ShowHelp"))));
			// 
			// _lblNorthing
			// 
			resources.ApplyResources(this._lblNorthing, "_lblNorthing");
			this._hlpProvider.SetHelpKeyword(this._lblNorthing, resources.GetString("_lblNorthing.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblNorthing, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblNorthing.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblNorthing, resources.GetString("_lblNorthing.HelpString"));
			this._lblNorthing.Name = "_lblNorthing";
			this._hlpProvider.SetShowHelp(this._lblNorthing, ((bool)(resources.GetObject("_lblNorthing.ShowHelp"))));
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
			this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
			this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
			this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
			this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
			this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
			this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
			this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
			this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
			this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
			this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
			this.labelControl3.Name = "labelControl3";
			this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.DisabledImage")));
			this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
			this.labelControl4.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl4.Appearance.FontSizeDelta")));
			this.labelControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl4.Appearance.FontStyleDelta")));
			this.labelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl4.Appearance.GradientMode")));
			this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.HoverImage")));
			this.labelControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
			this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl4, resources.GetString("labelControl4.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl4.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl4, resources.GetString("labelControl4.HelpString"));
			this.labelControl4.Name = "labelControl4";
			this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
			// 
			// _lblPointCount
			// 
			resources.ApplyResources(this._lblPointCount, "_lblPointCount");
			this._hlpProvider.SetHelpKeyword(this._lblPointCount, resources.GetString("_lblPointCount.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblPointCount, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblPointCount.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblPointCount, resources.GetString("_lblPointCount.HelpString"));
			this._lblPointCount.Name = "_lblPointCount";
			this._hlpProvider.SetShowHelp(this._lblPointCount, ((bool)(resources.GetObject("_lblPointCount.ShowHelp"))));
			// 
			// _lblTileSize
			// 
			resources.ApplyResources(this._lblTileSize, "_lblTileSize");
			this._hlpProvider.SetHelpKeyword(this._lblTileSize, resources.GetString("_lblTileSize.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTileSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTileSize.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTileSize, resources.GetString("_lblTileSize.HelpString"));
			this._lblTileSize.Name = "_lblTileSize";
			this._hlpProvider.SetShowHelp(this._lblTileSize, ((bool)(resources.GetObject("_lblTileSize.ShowHelp"))));
			// 
			// _lblArea
			// 
			resources.ApplyResources(this._lblArea, "_lblArea");
			this._hlpProvider.SetHelpKeyword(this._lblArea, resources.GetString("_lblArea.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblArea, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblArea.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblArea, resources.GetString("_lblArea.HelpString"));
			this._lblArea.Name = "_lblArea";
			this._hlpProvider.SetShowHelp(this._lblArea, ((bool)(resources.GetObject("_lblArea.ShowHelp"))));
			// 
			// _memoDescription
			// 
			resources.ApplyResources(this._memoDescription, "_memoDescription");
			this._hlpProvider.SetHelpKeyword(this._memoDescription, resources.GetString("_memoDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._memoDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._memoDescription, resources.GetString("_memoDescription.HelpString"));
			this._memoDescription.Name = "_memoDescription";
			this._memoDescription.Properties.AccessibleDescription = resources.GetString("_memoDescription.Properties.AccessibleDescription");
			this._memoDescription.Properties.AccessibleName = resources.GetString("_memoDescription.Properties.AccessibleName");
			this._memoDescription.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._memoDescription.Properties.NullValuePrompt = resources.GetString("_memoDescription.Properties.NullValuePrompt");
			this._memoDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoDescription.Properties.NullValuePromptShowForEmptyValue")));
			this._memoDescription.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._memoDescription, ((bool)(resources.GetObject("_memoDescription.ShowHelp"))));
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
			// _lblRouteLength
			// 
			resources.ApplyResources(this._lblRouteLength, "_lblRouteLength");
			this._hlpProvider.SetHelpKeyword(this._lblRouteLength, resources.GetString("_lblRouteLength.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblRouteLength, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblRouteLength.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblRouteLength, resources.GetString("_lblRouteLength.HelpString"));
			this._lblRouteLength.Name = "_lblRouteLength";
			this._hlpProvider.SetShowHelp(this._lblRouteLength, ((bool)(resources.GetObject("_lblRouteLength.ShowHelp"))));
			// 
			// _lblImages
			// 
			resources.ApplyResources(this._lblImages, "_lblImages");
			this._hlpProvider.SetHelpKeyword(this._lblImages, resources.GetString("_lblImages.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblImages, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblImages.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblImages, resources.GetString("_lblImages.HelpString"));
			this._lblImages.Name = "_lblImages";
			this._hlpProvider.SetShowHelp(this._lblImages, ((bool)(resources.GetObject("_lblImages.ShowHelp"))));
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
			// labelControl12
			// 
			resources.ApplyResources(this.labelControl12, "labelControl12");
			this.labelControl12.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl12.Appearance.DisabledImage")));
			this.labelControl12.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl12.Appearance.Font")));
			this.labelControl12.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl12.Appearance.FontSizeDelta")));
			this.labelControl12.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl12.Appearance.FontStyleDelta")));
			this.labelControl12.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl12.Appearance.GradientMode")));
			this.labelControl12.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl12.Appearance.HoverImage")));
			this.labelControl12.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl12.Appearance.Image")));
			this.labelControl12.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl12.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl12, resources.GetString("labelControl12.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl12.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl12, resources.GetString("labelControl12.HelpString"));
			this.labelControl12.Name = "labelControl12";
			this._hlpProvider.SetShowHelp(this.labelControl12, ((bool)(resources.GetObject("labelControl12.ShowHelp"))));
			// 
			// _lblTileCount
			// 
			resources.ApplyResources(this._lblTileCount, "_lblTileCount");
			this._hlpProvider.SetHelpKeyword(this._lblTileCount, resources.GetString("_lblTileCount.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTileCount, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTileCount.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTileCount, resources.GetString("_lblTileCount.HelpString"));
			this._lblTileCount.Name = "_lblTileCount";
			this._hlpProvider.SetShowHelp(this._lblTileCount, ((bool)(resources.GetObject("_lblTileCount.ShowHelp"))));
			// 
			// labelControl14
			// 
			resources.ApplyResources(this.labelControl14, "labelControl14");
			this.labelControl14.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.DisabledImage")));
			this.labelControl14.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl14.Appearance.Font")));
			this.labelControl14.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl14.Appearance.FontSizeDelta")));
			this.labelControl14.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl14.Appearance.FontStyleDelta")));
			this.labelControl14.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl14.Appearance.GradientMode")));
			this.labelControl14.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.HoverImage")));
			this.labelControl14.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.Image")));
			this.labelControl14.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl14, resources.GetString("labelControl14.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl14.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl14, resources.GetString("labelControl14.HelpString"));
			this.labelControl14.Name = "labelControl14";
			this._hlpProvider.SetShowHelp(this.labelControl14, ((bool)(resources.GetObject("labelControl14.ShowHelp"))));
			// 
			// _memoPermissions
			// 
			resources.ApplyResources(this._memoPermissions, "_memoPermissions");
			this._hlpProvider.SetHelpKeyword(this._memoPermissions, resources.GetString("_memoPermissions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._memoPermissions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoPermissions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._memoPermissions, resources.GetString("_memoPermissions.HelpString"));
			this._memoPermissions.Name = "_memoPermissions";
			this._memoPermissions.Properties.AccessibleDescription = resources.GetString("_memoPermissions.Properties.AccessibleDescription");
			this._memoPermissions.Properties.AccessibleName = resources.GetString("_memoPermissions.Properties.AccessibleName");
			this._memoPermissions.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._memoPermissions.Properties.NullValuePrompt = resources.GetString("_memoPermissions.Properties.NullValuePrompt");
			this._memoPermissions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoPermissions.Properties.NullValuePromptShowForEmptyValue")));
			this._memoPermissions.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._memoPermissions, ((bool)(resources.GetObject("_memoPermissions.ShowHelp"))));
			// 
			// ModelPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.tableLayoutPanel1);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "ModelPropertiesForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._memoDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._memoPermissions.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl _lblSrid;
		private DevExpress.XtraEditors.LabelControl _lblEasting;
		private DevExpress.XtraEditors.LabelControl _lblNorthing;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl _lblPointCount;
		private DevExpress.XtraEditors.LabelControl _lblTileSize;
		private DevExpress.XtraEditors.LabelControl _lblArea;
		private DevExpress.XtraEditors.MemoEdit _memoDescription;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl _lblRouteLength;
		private DevExpress.XtraEditors.LabelControl _lblImages;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.LabelControl _lblTileCount;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private DevExpress.XtraEditors.MemoEdit _memoPermissions;

	}
}
