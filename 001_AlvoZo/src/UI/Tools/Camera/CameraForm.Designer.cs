using System;

namespace AlvoZo.UI.Tools.Camera
{
    partial class CameraForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraForm));
            this._grpMovement = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._trackWheelSpeed = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this._radioModeRotate = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this._radioModeFree = new DevExpress.XtraEditors.CheckEdit();
            this._trackSpeed = new DevExpress.XtraEditors.TrackBarControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this._grpLens = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._btnReset = new DevExpress.XtraEditors.SimpleButton();
            this._trackZoom = new DevExpress.XtraEditors.TrackBarControl();
            this._trackRange = new DevExpress.XtraEditors.TrackBarControl();
            this._peRange = new DevExpress.XtraEditors.PictureEdit();
            this._peZoom = new DevExpress.XtraEditors.PictureEdit();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpMovement)).BeginInit();
            this._grpMovement.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._trackWheelSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackWheelSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioModeRotate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioModeFree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLens)).BeginInit();
            this._grpLens.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._trackZoom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._peRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._peZoom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            this._pnlContent.Controls.Add(this._grpMovement);
            this._pnlContent.Controls.Add(this._grpLens);
            this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
            this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barStatus, "_barStatus");
            // 
            // _barBtnPreferences
            // 
            resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
            this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _grpMovement
            // 
            resources.ApplyResources(this._grpMovement, "_grpMovement");
            this._grpMovement.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._grpMovement, resources.GetString("_grpMovement.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpMovement, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpMovement.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpMovement, resources.GetString("_grpMovement.HelpString"));
            this._grpMovement.Name = "_grpMovement";
            this._hlpProvider.SetShowHelp(this._grpMovement, ((bool)(resources.GetObject("_grpMovement.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._trackWheelSpeed, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._radioModeRotate, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._radioModeFree, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._trackSpeed, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 4, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _trackWheelSpeed
            // 
            resources.ApplyResources(this._trackWheelSpeed, "_trackWheelSpeed");
            this.tableLayoutPanel1.SetColumnSpan(this._trackWheelSpeed, 2);
            this._hlpProvider.SetHelpKeyword(this._trackWheelSpeed, resources.GetString("_trackWheelSpeed.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackWheelSpeed, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackWheelSpeed.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackWheelSpeed, resources.GetString("_trackWheelSpeed.HelpString"));
            this._trackWheelSpeed.Name = "_trackWheelSpeed";
            this._trackWheelSpeed.Properties.AccessibleDescription = resources.GetString("_trackWheelSpeed.Properties.AccessibleDescription");
            this._trackWheelSpeed.Properties.AccessibleName = resources.GetString("_trackWheelSpeed.Properties.AccessibleName");
            this._trackWheelSpeed.Properties.Maximum = 1000;
            this._trackWheelSpeed.Properties.Minimum = 10;
            this._trackWheelSpeed.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackWheelSpeed.Properties.Orientation")));
            this._trackWheelSpeed.Properties.TickFrequency = 80;
            this._trackWheelSpeed.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._trackWheelSpeed.Properties.ValueChanged += new System.EventHandler(this.OnWheelTrackScroll);
            this._hlpProvider.SetShowHelp(this._trackWheelSpeed, ((bool)(resources.GetObject("_trackWheelSpeed.ShowHelp"))));
            this._trackWheelSpeed.Value = 10;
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
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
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
            // _radioModeRotate
            // 
            resources.ApplyResources(this._radioModeRotate, "_radioModeRotate");
            this._hlpProvider.SetHelpKeyword(this._radioModeRotate, resources.GetString("_radioModeRotate.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioModeRotate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioModeRotate.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioModeRotate, resources.GetString("_radioModeRotate.HelpString"));
            this._radioModeRotate.Name = "_radioModeRotate";
            this._radioModeRotate.Properties.AccessibleDescription = resources.GetString("_radioModeRotate.Properties.AccessibleDescription");
            this._radioModeRotate.Properties.AccessibleName = resources.GetString("_radioModeRotate.Properties.AccessibleName");
            this._radioModeRotate.Properties.AutoHeight = ((bool)(resources.GetObject("_radioModeRotate.Properties.AutoHeight")));
            this._radioModeRotate.Properties.AutoWidth = true;
            this._radioModeRotate.Properties.Caption = resources.GetString("_radioModeRotate.Properties.Caption");
            this._radioModeRotate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioModeRotate.Properties.DisplayValueChecked = resources.GetString("_radioModeRotate.Properties.DisplayValueChecked");
            this._radioModeRotate.Properties.DisplayValueGrayed = resources.GetString("_radioModeRotate.Properties.DisplayValueGrayed");
            this._radioModeRotate.Properties.DisplayValueUnchecked = resources.GetString("_radioModeRotate.Properties.DisplayValueUnchecked");
            this._radioModeRotate.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioModeRotate, ((bool)(resources.GetObject("_radioModeRotate.ShowHelp"))));
            this._radioModeRotate.TabStop = false;
            this._radioModeRotate.CheckedChanged += new System.EventHandler(this.OnMovementModeRadioClick);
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
            // _radioModeFree
            // 
            resources.ApplyResources(this._radioModeFree, "_radioModeFree");
            this._hlpProvider.SetHelpKeyword(this._radioModeFree, resources.GetString("_radioModeFree.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioModeFree, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioModeFree.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioModeFree, resources.GetString("_radioModeFree.HelpString"));
            this._radioModeFree.Name = "_radioModeFree";
            this._radioModeFree.Properties.AccessibleDescription = resources.GetString("_radioModeFree.Properties.AccessibleDescription");
            this._radioModeFree.Properties.AccessibleName = resources.GetString("_radioModeFree.Properties.AccessibleName");
            this._radioModeFree.Properties.AutoHeight = ((bool)(resources.GetObject("_radioModeFree.Properties.AutoHeight")));
            this._radioModeFree.Properties.AutoWidth = true;
            this._radioModeFree.Properties.Caption = resources.GetString("_radioModeFree.Properties.Caption");
            this._radioModeFree.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioModeFree.Properties.DisplayValueChecked = resources.GetString("_radioModeFree.Properties.DisplayValueChecked");
            this._radioModeFree.Properties.DisplayValueGrayed = resources.GetString("_radioModeFree.Properties.DisplayValueGrayed");
            this._radioModeFree.Properties.DisplayValueUnchecked = resources.GetString("_radioModeFree.Properties.DisplayValueUnchecked");
            this._radioModeFree.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioModeFree, ((bool)(resources.GetObject("_radioModeFree.ShowHelp"))));
            this._radioModeFree.TabStop = false;
            // 
            // _trackSpeed
            // 
            resources.ApplyResources(this._trackSpeed, "_trackSpeed");
            this.tableLayoutPanel1.SetColumnSpan(this._trackSpeed, 2);
            this._hlpProvider.SetHelpKeyword(this._trackSpeed, resources.GetString("_trackSpeed.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackSpeed, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackSpeed.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackSpeed, resources.GetString("_trackSpeed.HelpString"));
            this._trackSpeed.Name = "_trackSpeed";
            this._trackSpeed.Properties.AccessibleDescription = resources.GetString("_trackSpeed.Properties.AccessibleDescription");
            this._trackSpeed.Properties.AccessibleName = resources.GetString("_trackSpeed.Properties.AccessibleName");
            this._trackSpeed.Properties.Maximum = 200;
            this._trackSpeed.Properties.Minimum = 10;
            this._trackSpeed.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackSpeed.Properties.Orientation")));
            this._trackSpeed.Properties.TickFrequency = 20;
            this._trackSpeed.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._trackSpeed.Properties.ValueChanged += new System.EventHandler(this.OnSpeedTrackScroll);
            this._hlpProvider.SetShowHelp(this._trackSpeed, ((bool)(resources.GetObject("_trackSpeed.ShowHelp"))));
            this._trackSpeed.Value = 10;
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
            this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _grpLens
            // 
            resources.ApplyResources(this._grpLens, "_grpLens");
            this._grpLens.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpLens, resources.GetString("_grpLens.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpLens, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpLens.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpLens, resources.GetString("_grpLens.HelpString"));
            this._grpLens.Name = "_grpLens";
            this._hlpProvider.SetShowHelp(this._grpLens, ((bool)(resources.GetObject("_grpLens.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._btnReset, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this._trackZoom, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this._trackRange, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._peRange, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._peZoom, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _btnReset
            // 
            resources.ApplyResources(this._btnReset, "_btnReset");
            this._hlpProvider.SetHelpKeyword(this._btnReset, resources.GetString("_btnReset.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnReset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnReset.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnReset, resources.GetString("_btnReset.HelpString"));
            this._btnReset.Name = "_btnReset";
            this._hlpProvider.SetShowHelp(this._btnReset, ((bool)(resources.GetObject("_btnReset.ShowHelp"))));
            this._btnReset.Click += new System.EventHandler(this.OnResetBtnClick);
            // 
            // _trackZoom
            // 
            resources.ApplyResources(this._trackZoom, "_trackZoom");
            this._hlpProvider.SetHelpKeyword(this._trackZoom, resources.GetString("_trackZoom.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackZoom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackZoom.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackZoom, resources.GetString("_trackZoom.HelpString"));
            this._trackZoom.Name = "_trackZoom";
            this._trackZoom.Properties.AccessibleDescription = resources.GetString("_trackZoom.Properties.AccessibleDescription");
            this._trackZoom.Properties.AccessibleName = resources.GetString("_trackZoom.Properties.AccessibleName");
            this._trackZoom.Properties.Maximum = 1000;
            this._trackZoom.Properties.Minimum = 1;
            this._trackZoom.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackZoom.Properties.Orientation")));
            this._trackZoom.Properties.TickFrequency = 100;
            this._trackZoom.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._trackZoom.Properties.ValueChanged += new System.EventHandler(this.OnZoomTrackScroll);
            this._hlpProvider.SetShowHelp(this._trackZoom, ((bool)(resources.GetObject("_trackZoom.ShowHelp"))));
            this._trackZoom.Value = 10;
            // 
            // _trackRange
            // 
            resources.ApplyResources(this._trackRange, "_trackRange");
            this.tableLayoutPanel2.SetColumnSpan(this._trackRange, 2);
            this._hlpProvider.SetHelpKeyword(this._trackRange, resources.GetString("_trackRange.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackRange, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackRange.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackRange, resources.GetString("_trackRange.HelpString"));
            this._trackRange.Name = "_trackRange";
            this._trackRange.Properties.AccessibleDescription = resources.GetString("_trackRange.Properties.AccessibleDescription");
            this._trackRange.Properties.AccessibleName = resources.GetString("_trackRange.Properties.AccessibleName");
            this._trackRange.Properties.Maximum = 1200;
            this._trackRange.Properties.Minimum = 10;
            this._trackRange.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackRange.Properties.Orientation")));
            this._trackRange.Properties.TickFrequency = 100;
            this._trackRange.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._trackRange.Properties.ValueChanged += new System.EventHandler(this.OnRangeTrackScroll);
            this._hlpProvider.SetShowHelp(this._trackRange, ((bool)(resources.GetObject("_trackRange.ShowHelp"))));
            this._trackRange.Value = 30;
            // 
            // _peRange
            // 
            resources.ApplyResources(this._peRange, "_peRange");
            this._peRange.EditValue = global::AlvoZo.Properties.Resources.imgRange32;
            this._hlpProvider.SetHelpKeyword(this._peRange, resources.GetString("_peRange.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._peRange, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_peRange.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._peRange, resources.GetString("_peRange.HelpString"));
            this._peRange.MenuManager = this._mgrBar;
            this._peRange.Name = "_peRange";
            this._peRange.Properties.AccessibleDescription = resources.GetString("_peRange.Properties.AccessibleDescription");
            this._peRange.Properties.AccessibleName = resources.GetString("_peRange.Properties.AccessibleName");
            this._peRange.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_peRange.Properties.Appearance.BackColor")));
            this._peRange.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_peRange.Properties.Appearance.FontSizeDelta")));
            this._peRange.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_peRange.Properties.Appearance.FontStyleDelta")));
            this._peRange.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_peRange.Properties.Appearance.GradientMode")));
            this._peRange.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_peRange.Properties.Appearance.Image")));
            this._peRange.Properties.Appearance.Options.UseBackColor = true;
            this._peRange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this._peRange.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._peRange.Properties.ReadOnly = true;
            this._peRange.Properties.ShowMenu = false;
            this._peRange.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this._hlpProvider.SetShowHelp(this._peRange, ((bool)(resources.GetObject("_peRange.ShowHelp"))));
            // 
            // _peZoom
            // 
            resources.ApplyResources(this._peZoom, "_peZoom");
            this._peZoom.EditValue = global::AlvoZo.Properties.Resources.imgZoom32;
            this._hlpProvider.SetHelpKeyword(this._peZoom, resources.GetString("_peZoom.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._peZoom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_peZoom.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._peZoom, resources.GetString("_peZoom.HelpString"));
            this._peZoom.MenuManager = this._mgrBar;
            this._peZoom.Name = "_peZoom";
            this._peZoom.Properties.AccessibleDescription = resources.GetString("_peZoom.Properties.AccessibleDescription");
            this._peZoom.Properties.AccessibleName = resources.GetString("_peZoom.Properties.AccessibleName");
            this._peZoom.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_peZoom.Properties.Appearance.BackColor")));
            this._peZoom.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_peZoom.Properties.Appearance.FontSizeDelta")));
            this._peZoom.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_peZoom.Properties.Appearance.FontStyleDelta")));
            this._peZoom.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_peZoom.Properties.Appearance.GradientMode")));
            this._peZoom.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_peZoom.Properties.Appearance.Image")));
            this._peZoom.Properties.Appearance.Options.UseBackColor = true;
            this._peZoom.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this._peZoom.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._peZoom.Properties.ReadOnly = true;
            this._peZoom.Properties.ShowMenu = false;
            this._peZoom.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this._hlpProvider.SetShowHelp(this._peZoom, ((bool)(resources.GetObject("_peZoom.ShowHelp"))));
            // 
            // CameraForm
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("CameraForm.Appearance.Font")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("CameraForm.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("CameraForm.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CameraForm.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("CameraForm.Appearance.Image")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.HasProperties = true;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("$this.LargeIcon")));
            this.Name = "CameraForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("$this.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpMovement)).EndInit();
            this._grpMovement.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._trackWheelSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackWheelSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioModeRotate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioModeFree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLens)).EndInit();
            this._grpLens.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._trackZoom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._peRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._peZoom.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        

        #endregion

        private DevExpress.XtraEditors.GroupControl _grpMovement;
        private DevExpress.XtraEditors.CheckEdit _radioModeRotate;
        private DevExpress.XtraEditors.CheckEdit _radioModeFree;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.TrackBarControl _trackSpeed;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.GroupControl _grpLens;
        private DevExpress.XtraEditors.SimpleButton _btnReset;
        private DevExpress.XtraEditors.TrackBarControl _trackZoom;
        private DevExpress.XtraEditors.TrackBarControl _trackRange;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.TrackBarControl _trackWheelSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit _peRange;
        private DevExpress.XtraEditors.PictureEdit _peZoom;
    }
}
