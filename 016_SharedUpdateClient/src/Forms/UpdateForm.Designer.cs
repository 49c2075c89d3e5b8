namespace Shared.UpdateClient.Forms
{
	partial class UpdateForm
	{
		System.ComponentModel.IContainer components = null;
		DevExpress.XtraEditors.LabelControl m_lblStatus;
		DevExpress.XtraEditors.LabelControl m_lblProductInfo;
		DevExpress.XtraEditors.GroupControl groupBox1;
		DevExpress.XtraEditors.LabelControl m_lblDays;
		DevExpress.XtraEditors.LabelControl m_lblSearch;
		DevExpress.XtraEditors.ToggleSwitch m_checkAuto;
		System.Windows.Forms.LinkLabel m_lblLink;
		DevExpress.XtraEditors.GroupControl groupBox2;
		DevExpress.XtraEditors.SimpleButton m_btnSearch;
		DevExpress.XtraEditors.LabelControl m_lblLastUpdate;
		DevExpress.XtraEditors.LabelControl label1;
		DevExpress.XtraEditors.SimpleButton m_btnProxy;
		DevExpress.XtraEditors.SpinEdit m_udInterval;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
			this.m_lblStatus = new DevExpress.XtraEditors.LabelControl();
			this.m_lblProductInfo = new DevExpress.XtraEditors.LabelControl();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnProxy = new DevExpress.XtraEditors.SimpleButton();
			this.m_lblDays = new DevExpress.XtraEditors.LabelControl();
			this.m_udInterval = new DevExpress.XtraEditors.SpinEdit();
			this.m_checkAuto = new DevExpress.XtraEditors.ToggleSwitch();
			this.m_lblSearch = new DevExpress.XtraEditors.LabelControl();
			this.m_lblLink = new System.Windows.Forms.LinkLabel();
			this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.m_btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.m_lblLastUpdate = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_udInterval.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkAuto.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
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
			// m_lblStatus
			// 
			resources.ApplyResources(this.m_lblStatus, "m_lblStatus");
			this.m_lblStatus.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_lblStatus.Appearance.DisabledImage")));
			this.m_lblStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("m_lblStatus.Appearance.Font")));
			this.m_lblStatus.Appearance.FontSizeDelta = ((int)(resources.GetObject("m_lblStatus.Appearance.FontSizeDelta")));
			this.m_lblStatus.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("m_lblStatus.Appearance.FontStyleDelta")));
			this.m_lblStatus.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("m_lblStatus.Appearance.GradientMode")));
			this.m_lblStatus.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("m_lblStatus.Appearance.HoverImage")));
			this.m_lblStatus.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_lblStatus.Appearance.Image")));
			this.m_lblStatus.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_lblStatus.Appearance.PressedImage")));
			this.m_lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblStatus.AutoEllipsis = true;
			this.tableLayoutPanel1.SetColumnSpan(this.m_lblStatus, 3);
			this._hlpProvider.SetHelpKeyword(this.m_lblStatus, resources.GetString("m_lblStatus.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_lblStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_lblStatus.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_lblStatus, resources.GetString("m_lblStatus.HelpString"));
			this.m_lblStatus.Name = "m_lblStatus";
			this._hlpProvider.SetShowHelp(this.m_lblStatus, ((bool)(resources.GetObject("m_lblStatus.ShowHelp"))));
			// 
			// m_lblProductInfo
			// 
			resources.ApplyResources(this.m_lblProductInfo, "m_lblProductInfo");
			this.m_lblProductInfo.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_lblProductInfo.Appearance.DisabledImage")));
			this.m_lblProductInfo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("m_lblProductInfo.Appearance.Font")));
			this.m_lblProductInfo.Appearance.FontSizeDelta = ((int)(resources.GetObject("m_lblProductInfo.Appearance.FontSizeDelta")));
			this.m_lblProductInfo.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("m_lblProductInfo.Appearance.FontStyleDelta")));
			this.m_lblProductInfo.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("m_lblProductInfo.Appearance.GradientMode")));
			this.m_lblProductInfo.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("m_lblProductInfo.Appearance.HoverImage")));
			this.m_lblProductInfo.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_lblProductInfo.Appearance.Image")));
			this.m_lblProductInfo.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_lblProductInfo.Appearance.PressedImage")));
			this.m_lblProductInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.tableLayoutPanel1.SetColumnSpan(this.m_lblProductInfo, 3);
			this._hlpProvider.SetHelpKeyword(this.m_lblProductInfo, resources.GetString("m_lblProductInfo.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_lblProductInfo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_lblProductInfo.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_lblProductInfo, resources.GetString("m_lblProductInfo.HelpString"));
			this.m_lblProductInfo.Name = "m_lblProductInfo";
			this._hlpProvider.SetShowHelp(this.m_lblProductInfo, ((bool)(resources.GetObject("m_lblProductInfo.ShowHelp"))));
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.tableLayoutPanel2);
			this._hlpProvider.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
			this.groupBox1.Name = "groupBox1";
			this._hlpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.m_btnProxy, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblDays, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_udInterval, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_checkAuto, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblSearch, 0, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// m_btnProxy
			// 
			resources.ApplyResources(this.m_btnProxy, "m_btnProxy");
			this.tableLayoutPanel2.SetColumnSpan(this.m_btnProxy, 2);
			this._hlpProvider.SetHelpKeyword(this.m_btnProxy, resources.GetString("m_btnProxy.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_btnProxy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_btnProxy.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_btnProxy, resources.GetString("m_btnProxy.HelpString"));
			this.m_btnProxy.Name = "m_btnProxy";
			this._hlpProvider.SetShowHelp(this.m_btnProxy, ((bool)(resources.GetObject("m_btnProxy.ShowHelp"))));
			this.m_btnProxy.Click += new System.EventHandler(this.OnProxyBtnClick);
			// 
			// m_lblDays
			// 
			resources.ApplyResources(this.m_lblDays, "m_lblDays");
			this._hlpProvider.SetHelpKeyword(this.m_lblDays, resources.GetString("m_lblDays.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_lblDays, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_lblDays.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_lblDays, resources.GetString("m_lblDays.HelpString"));
			this.m_lblDays.Name = "m_lblDays";
			this._hlpProvider.SetShowHelp(this.m_lblDays, ((bool)(resources.GetObject("m_lblDays.ShowHelp"))));
			// 
			// m_udInterval
			// 
			resources.ApplyResources(this.m_udInterval, "m_udInterval");
			this._hlpProvider.SetHelpKeyword(this.m_udInterval, resources.GetString("m_udInterval.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_udInterval, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_udInterval.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_udInterval, resources.GetString("m_udInterval.HelpString"));
			this.m_udInterval.Name = "m_udInterval";
			this.m_udInterval.Properties.AccessibleDescription = resources.GetString("m_udInterval.Properties.AccessibleDescription");
			this.m_udInterval.Properties.AccessibleName = resources.GetString("m_udInterval.Properties.AccessibleName");
			this.m_udInterval.Properties.AutoHeight = ((bool)(resources.GetObject("m_udInterval.Properties.AutoHeight")));
			this.m_udInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_udInterval.Properties.Buttons"))))});
			this.m_udInterval.Properties.IsFloatValue = false;
			this.m_udInterval.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this.m_udInterval.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("m_udInterval.Properties.Mask.AutoComplete")));
			this.m_udInterval.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("m_udInterval.Properties.Mask.BeepOnError")));
			this.m_udInterval.Properties.Mask.EditMask = resources.GetString("m_udInterval.Properties.Mask.EditMask");
			this.m_udInterval.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("m_udInterval.Properties.Mask.IgnoreMaskBlank")));
			this.m_udInterval.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_udInterval.Properties.Mask.MaskType")));
			this.m_udInterval.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("m_udInterval.Properties.Mask.PlaceHolder")));
			this.m_udInterval.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("m_udInterval.Properties.Mask.SaveLiteral")));
			this.m_udInterval.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("m_udInterval.Properties.Mask.ShowPlaceHolders")));
			this.m_udInterval.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("m_udInterval.Properties.Mask.UseMaskAsDisplayFormat")));
			this.m_udInterval.Properties.MaxValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
			this.m_udInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_udInterval.Properties.NullValuePrompt = resources.GetString("m_udInterval.Properties.NullValuePrompt");
			this.m_udInterval.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("m_udInterval.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this.m_udInterval, ((bool)(resources.GetObject("m_udInterval.ShowHelp"))));
			// 
			// m_checkAuto
			// 
			resources.ApplyResources(this.m_checkAuto, "m_checkAuto");
			this._hlpProvider.SetHelpKeyword(this.m_checkAuto, resources.GetString("m_checkAuto.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_checkAuto, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_checkAuto.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_checkAuto, resources.GetString("m_checkAuto.HelpString"));
			this.m_checkAuto.Name = "m_checkAuto";
			this.m_checkAuto.Properties.AccessibleDescription = resources.GetString("m_checkAuto.Properties.AccessibleDescription");
			this.m_checkAuto.Properties.AccessibleName = resources.GetString("m_checkAuto.Properties.AccessibleName");
			this.m_checkAuto.Properties.AutoHeight = ((bool)(resources.GetObject("m_checkAuto.Properties.AutoHeight")));
			this.m_checkAuto.Properties.AutoWidth = true;
			this.m_checkAuto.Properties.OffText = resources.GetString("m_checkAuto.Properties.OffText");
			this.m_checkAuto.Properties.OnText = resources.GetString("m_checkAuto.Properties.OnText");
			this.m_checkAuto.Properties.Toggled += new System.EventHandler(this.OnAutoUpdateSwitchToggled);
			this._hlpProvider.SetShowHelp(this.m_checkAuto, ((bool)(resources.GetObject("m_checkAuto.ShowHelp"))));
			this.m_checkAuto.Toggled += new System.EventHandler(this.OnAutoUpdateSwitchToggled);
			// 
			// m_lblSearch
			// 
			resources.ApplyResources(this.m_lblSearch, "m_lblSearch");
			this._hlpProvider.SetHelpKeyword(this.m_lblSearch, resources.GetString("m_lblSearch.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_lblSearch, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_lblSearch.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_lblSearch, resources.GetString("m_lblSearch.HelpString"));
			this.m_lblSearch.Name = "m_lblSearch";
			this._hlpProvider.SetShowHelp(this.m_lblSearch, ((bool)(resources.GetObject("m_lblSearch.ShowHelp"))));
			// 
			// m_lblLink
			// 
			resources.ApplyResources(this.m_lblLink, "m_lblLink");
			this.tableLayoutPanel1.SetColumnSpan(this.m_lblLink, 3);
			this._hlpProvider.SetHelpKeyword(this.m_lblLink, resources.GetString("m_lblLink.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_lblLink, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_lblLink.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_lblLink, resources.GetString("m_lblLink.HelpString"));
			this.m_lblLink.Name = "m_lblLink";
			this._hlpProvider.SetShowHelp(this.m_lblLink, ((bool)(resources.GetObject("m_lblLink.ShowHelp"))));
			this.m_lblLink.TabStop = true;
			this.m_lblLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDownloadLinkClicked);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.tableLayoutPanel1);
			this._hlpProvider.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
			this.groupBox2.Name = "groupBox2";
			this._hlpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblLink, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_lblStatus, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_lblProductInfo, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_btnSearch, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblLastUpdate, 1, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Name = "label1";
			this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// m_btnSearch
			// 
			resources.ApplyResources(this.m_btnSearch, "m_btnSearch");
			this._hlpProvider.SetHelpKeyword(this.m_btnSearch, resources.GetString("m_btnSearch.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_btnSearch, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_btnSearch.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_btnSearch, resources.GetString("m_btnSearch.HelpString"));
			this.m_btnSearch.Name = "m_btnSearch";
			this._hlpProvider.SetShowHelp(this.m_btnSearch, ((bool)(resources.GetObject("m_btnSearch.ShowHelp"))));
			this.m_btnSearch.Click += new System.EventHandler(this.OnSearchBtnClick);
			// 
			// m_lblLastUpdate
			// 
			resources.ApplyResources(this.m_lblLastUpdate, "m_lblLastUpdate");
			this._hlpProvider.SetHelpKeyword(this.m_lblLastUpdate, resources.GetString("m_lblLastUpdate.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.m_lblLastUpdate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_lblLastUpdate.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.m_lblLastUpdate, resources.GetString("m_lblLastUpdate.HelpString"));
			this.m_lblLastUpdate.Name = "m_lblLastUpdate";
			this._hlpProvider.SetShowHelp(this.m_lblLastUpdate, ((bool)(resources.GetObject("m_lblLastUpdate.ShowHelp"))));
			// 
			// UpdateForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "UpdateForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_udInterval.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkAuto.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
