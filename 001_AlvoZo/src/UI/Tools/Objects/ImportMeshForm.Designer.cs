namespace AlvoZo.UI.Tools.Objects
{
    partial class ImportMeshForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl _grpPlacement;
        private DevExpress.XtraEditors.CheckEdit _radioPlacementFrontCamera;
        private DevExpress.XtraEditors.SimpleButton _btnImport;
        private DevExpress.XtraEditors.GroupControl _grpType;
        private DevExpress.XtraEditors.CheckEdit _radioPlacementAtGeoLocation;
        private DevExpress.XtraEditors.SpinEdit _spinOffsetX;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit _spinOffsetY;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit _spinOffsetZ;
        private DevExpress.XtraEditors.TextEdit _textSource;
        private DevExpress.XtraEditors.SimpleButton _btnBrowse;
        private DevExpress.XtraEditors.MarqueeProgressBarControl _pbImport;
        private DevExpress.XtraSplashScreen.SplashScreenManager _mgrSplash;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportMeshForm));
            this._grpPlacement = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._radioPlacementFrontCamera = new DevExpress.XtraEditors.CheckEdit();
            this._radioPlacementAtGeoLocation = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._spinOffsetX = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._spinOffsetY = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._spinOffsetZ = new DevExpress.XtraEditors.SpinEdit();
            this._btnImport = new DevExpress.XtraEditors.SimpleButton();
            this._grpType = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._textSource = new DevExpress.XtraEditors.TextEdit();
            this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this._mgrSplash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::AlvoZo.UI.Forms.DefaultWaitForm), true, true);
            this._pbImport = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this._grpPlacement)).BeginInit();
            this._grpPlacement.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementFrontCamera.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAtGeoLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpType)).BeginInit();
            this._grpType.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbImport.Properties)).BeginInit();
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
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _grpPlacement
            // 
            resources.ApplyResources(this._grpPlacement, "_grpPlacement");
            this._grpPlacement.Controls.Add(this.tableLayoutPanel1);
            this._grpPlacement.Name = "_grpPlacement";
            this._hlpProvider.SetShowHelp(this._grpPlacement, ((bool)(resources.GetObject("_grpPlacement.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._radioPlacementFrontCamera, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._radioPlacementAtGeoLocation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this._spinOffsetX, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this._spinOffsetY, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this._spinOffsetZ, 7, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _radioPlacementFrontCamera
            // 
            resources.ApplyResources(this._radioPlacementFrontCamera, "_radioPlacementFrontCamera");
            this.tableLayoutPanel1.SetColumnSpan(this._radioPlacementFrontCamera, 4);
            this._radioPlacementFrontCamera.Name = "_radioPlacementFrontCamera";
            this._radioPlacementFrontCamera.Properties.AutoWidth = true;
            this._radioPlacementFrontCamera.Properties.Caption = resources.GetString("_radioPlacementFrontCamera.Properties.Caption");
            this._radioPlacementFrontCamera.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioPlacementFrontCamera.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioPlacementFrontCamera, ((bool)(resources.GetObject("_radioPlacementFrontCamera.ShowHelp"))));
            // 
            // _radioPlacementAtGeoLocation
            // 
            resources.ApplyResources(this._radioPlacementAtGeoLocation, "_radioPlacementAtGeoLocation");
            this.tableLayoutPanel1.SetColumnSpan(this._radioPlacementAtGeoLocation, 6);
            this._radioPlacementAtGeoLocation.Name = "_radioPlacementAtGeoLocation";
            this._radioPlacementAtGeoLocation.Properties.AutoWidth = true;
            this._radioPlacementAtGeoLocation.Properties.Caption = resources.GetString("_radioPlacementAtGeoLocation.Properties.Caption");
            this._radioPlacementAtGeoLocation.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioPlacementAtGeoLocation.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioPlacementAtGeoLocation, ((bool)(resources.GetObject("_radioPlacementAtGeoLocation.ShowHelp"))));
            this._radioPlacementAtGeoLocation.TabStop = false;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _spinOffsetX
            // 
            resources.ApplyResources(this._spinOffsetX, "_spinOffsetX");
            this._spinOffsetX.Name = "_spinOffsetX";
            this._spinOffsetX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinOffsetX.Properties.Buttons"))))});
            this._spinOffsetX.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._spinOffsetX.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinOffsetX.Properties.Mask.EditMask = resources.GetString("_spinOffsetX.Properties.Mask.EditMask");
            this._spinOffsetX.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinOffsetX.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinOffsetX, ((bool)(resources.GetObject("_spinOffsetX.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _spinOffsetY
            // 
            resources.ApplyResources(this._spinOffsetY, "_spinOffsetY");
            this._spinOffsetY.Name = "_spinOffsetY";
            this._spinOffsetY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinOffsetY.Properties.Buttons"))))});
            this._spinOffsetY.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._spinOffsetY.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinOffsetY.Properties.Mask.EditMask = resources.GetString("_spinOffsetY.Properties.Mask.EditMask");
            this._spinOffsetY.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinOffsetY.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinOffsetY, ((bool)(resources.GetObject("_spinOffsetY.ShowHelp"))));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
            // 
            // _spinOffsetZ
            // 
            resources.ApplyResources(this._spinOffsetZ, "_spinOffsetZ");
            this._spinOffsetZ.Name = "_spinOffsetZ";
            this._spinOffsetZ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinOffsetZ.Properties.Buttons"))))});
            this._spinOffsetZ.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._spinOffsetZ.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinOffsetZ.Properties.Mask.EditMask = resources.GetString("_spinOffsetZ.Properties.Mask.EditMask");
            this._spinOffsetZ.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinOffsetZ.Properties.Mask.UseMaskAsDisplayFormat")));
            this._hlpProvider.SetShowHelp(this._spinOffsetZ, ((bool)(resources.GetObject("_spinOffsetZ.ShowHelp"))));
            // 
            // _btnImport
            // 
            resources.ApplyResources(this._btnImport, "_btnImport");
            this._btnImport.Name = "_btnImport";
            this._hlpProvider.SetShowHelp(this._btnImport, ((bool)(resources.GetObject("_btnImport.ShowHelp"))));
            this._btnImport.Click += new System.EventHandler(this.OnImportBtnClick);
            // 
            // _grpType
            // 
            resources.ApplyResources(this._grpType, "_grpType");
            this._grpType.Controls.Add(this.tableLayoutPanel3);
            this._grpType.Name = "_grpType";
            this._hlpProvider.SetShowHelp(this._grpType, ((bool)(resources.GetObject("_grpType.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._textSource, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._btnBrowse, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // _textSource
            // 
            resources.ApplyResources(this._textSource, "_textSource");
            this._textSource.Name = "_textSource";
            this._textSource.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._textSource, ((bool)(resources.GetObject("_textSource.ShowHelp"))));
            // 
            // _btnBrowse
            // 
            resources.ApplyResources(this._btnBrowse, "_btnBrowse");
            this._btnBrowse.Name = "_btnBrowse";
            this._hlpProvider.SetShowHelp(this._btnBrowse, ((bool)(resources.GetObject("_btnBrowse.ShowHelp"))));
            this._btnBrowse.Click += new System.EventHandler(this.OnBrowseBtnClick);
            // 
            // _pbImport
            // 
            resources.ApplyResources(this._pbImport, "_pbImport");
            this._pbImport.Name = "_pbImport";
            this._pbImport.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._pbImport, ((bool)(resources.GetObject("_pbImport.ShowHelp"))));
            // 
            // ImportMeshForm
            // 
            this.AcceptButton = this._btnImport;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._pbImport);
            this.Controls.Add(this._grpType);
            this.Controls.Add(this._grpPlacement);
            this.Controls.Add(this._btnImport);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ImportMeshForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._btnImport, 0);
            this.Controls.SetChildIndex(this._grpPlacement, 0);
            this.Controls.SetChildIndex(this._grpType, 0);
            this.Controls.SetChildIndex(this._pbImport, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpPlacement)).EndInit();
            this._grpPlacement.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementFrontCamera.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAtGeoLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinOffsetZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpType)).EndInit();
            this._grpType.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._textSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbImport.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
