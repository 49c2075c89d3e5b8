using DevExpress.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.PanoramaCorrection
{
    partial class PanoramaCorrectionForm
    {
        private IContainer components = null;

        #region Ui

        private DevExpress.XtraEditors.GroupControl _grpCorrection;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.NumericUpDown _udPitch;
        private System.Windows.Forms.NumericUpDown _udRoll;
        private System.Windows.Forms.NumericUpDown _udYaw;
        private DevExpress.XtraEditors.TextEdit _textRoute;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.SplitContainer _splitRoutes;
        private DevExpress.XtraEditors.GroupControl _grpRoutes;
        private DevExpress.XtraEditors.ListBoxControl _lbRoutes;
        private DevExpress.XtraEditors.GroupControl _grpImages;
        private DevExpress.XtraEditors.ListBoxControl _lbImages;
        private DevExpress.XtraEditors.SimpleButton _btnSave;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private NumericUpDown _udY;
        private NumericUpDown _udZ;
        private NumericUpDown _udX;
        private DevExpress.XtraEditors.LabelControl label10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PanoramaCorrectionForm));
            _splitRoutes = new System.Windows.Forms.SplitContainer();
            _grpRoutes = new DevExpress.XtraEditors.GroupControl();
            _lbRoutes = new DevExpress.XtraEditors.ListBoxControl();
            _grpImages = new DevExpress.XtraEditors.GroupControl();
            _lbImages = new DevExpress.XtraEditors.ListBoxControl();
            _grpCorrection = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new DevExpress.XtraEditors.LabelControl();
            _udZ = new System.Windows.Forms.NumericUpDown();
            _udY = new System.Windows.Forms.NumericUpDown();
            label8 = new DevExpress.XtraEditors.LabelControl();
            label2 = new DevExpress.XtraEditors.LabelControl();
            _udX = new System.Windows.Forms.NumericUpDown();
            label9 = new DevExpress.XtraEditors.LabelControl();
            label7 = new DevExpress.XtraEditors.LabelControl();
            label3 = new DevExpress.XtraEditors.LabelControl();
            label6 = new DevExpress.XtraEditors.LabelControl();
            label4 = new DevExpress.XtraEditors.LabelControl();
            _udRoll = new System.Windows.Forms.NumericUpDown();
            _udPitch = new System.Windows.Forms.NumericUpDown();
            label5 = new DevExpress.XtraEditors.LabelControl();
            label10 = new DevExpress.XtraEditors.LabelControl();
            _textRoute = new DevExpress.XtraEditors.TextEdit();
            _udYaw = new System.Windows.Forms.NumericUpDown();
            _btnSave = new DevExpress.XtraEditors.SimpleButton();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitRoutes)).BeginInit();
            _splitRoutes.Panel1.SuspendLayout();
            _splitRoutes.Panel2.SuspendLayout();
            _splitRoutes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpRoutes)).BeginInit();
            _grpRoutes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lbRoutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_grpImages)).BeginInit();
            _grpImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_lbImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpCorrection)).BeginInit();
            _grpCorrection.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(_udZ)).BeginInit();
            ((ISupportInitialize)(_udY)).BeginInit();
            ((ISupportInitialize)(_udX)).BeginInit();
            ((ISupportInitialize)(_udRoll)).BeginInit();
            ((ISupportInitialize)(_udPitch)).BeginInit();
            ((ISupportInitialize)(_textRoute.Properties)).BeginInit();
            ((ISupportInitialize)(_udYaw)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this._btnSave);
            this._pnlContent.Controls.Add(this._grpCorrection);
            this._pnlContent.Controls.Add(this._splitRoutes);
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            // 
            // _splitRoutes
            // 
            resources.ApplyResources(this._splitRoutes, "_splitRoutes");
            this._splitRoutes.Name = "_splitRoutes";
            // 
            // _splitRoutes.Panel1
            // 
            this._splitRoutes.Panel1.Controls.Add(this._grpRoutes);
            this._hlpProvider.SetShowHelp(this._splitRoutes.Panel1, ((bool)(resources.GetObject("_splitRoutes.Panel1.ShowHelp"))));
            // 
            // _splitRoutes.Panel2
            // 
            this._splitRoutes.Panel2.Controls.Add(this._grpImages);
            this._hlpProvider.SetShowHelp(this._splitRoutes.Panel2, ((bool)(resources.GetObject("_splitRoutes.Panel2.ShowHelp"))));
            this._hlpProvider.SetShowHelp(this._splitRoutes, ((bool)(resources.GetObject("_splitRoutes.ShowHelp"))));
            // 
            // _grpRoutes
            // 
            this._grpRoutes.Controls.Add(this._lbRoutes);
            resources.ApplyResources(this._grpRoutes, "_grpRoutes");
            this._grpRoutes.Name = "_grpRoutes";
            this._hlpProvider.SetShowHelp(this._grpRoutes, ((bool)(resources.GetObject("_grpRoutes.ShowHelp"))));
            // 
            // _lbRoutes
            // 
            resources.ApplyResources(this._lbRoutes, "_lbRoutes");
            this._lbRoutes.Name = "_lbRoutes";
            this._hlpProvider.SetShowHelp(this._lbRoutes, ((bool)(resources.GetObject("_lbRoutes.ShowHelp"))));
            this._lbRoutes.SelectedIndexChanged += new System.EventHandler(this.OnSelectedRouteIndexChanged);
            // 
            // _grpImages
            // 
            this._grpImages.Controls.Add(this._lbImages);
            resources.ApplyResources(this._grpImages, "_grpImages");
            this._grpImages.Name = "_grpImages";
            this._hlpProvider.SetShowHelp(this._grpImages, ((bool)(resources.GetObject("_grpImages.ShowHelp"))));
            // 
            // _lbImages
            // 
            resources.ApplyResources(this._lbImages, "_lbImages");
            this._lbImages.Name = "_lbImages";
            this._hlpProvider.SetShowHelp(this._lbImages, ((bool)(resources.GetObject("_lbImages.ShowHelp"))));
            this._lbImages.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnPanoramaListMouseDoubleClick);
            // 
            // _grpCorrection
            // 
            resources.ApplyResources(this._grpCorrection, "_grpCorrection");
            this._grpCorrection.Controls.Add(this.tableLayoutPanel1);
            this._grpCorrection.Name = "_grpCorrection";
            this._hlpProvider.SetShowHelp(this._grpCorrection, ((bool)(resources.GetObject("_grpCorrection.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(_udZ, 1, 6);
            tableLayoutPanel1.Controls.Add(_udY, 1, 5);
            tableLayoutPanel1.Controls.Add(label8, 0, 6);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(_udX, 1, 4);
            tableLayoutPanel1.Controls.Add(label9, 0, 5);
            tableLayoutPanel1.Controls.Add(label7, 2, 3);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(label6, 2, 2);
            tableLayoutPanel1.Controls.Add(label4, 0, 3);
            tableLayoutPanel1.Controls.Add(_udRoll, 1, 3);
            tableLayoutPanel1.Controls.Add(_udPitch, 1, 2);
            tableLayoutPanel1.Controls.Add(label5, 2, 1);
            tableLayoutPanel1.Controls.Add(label10, 0, 4);
            tableLayoutPanel1.Controls.Add(_textRoute, 1, 0);
            tableLayoutPanel1.Controls.Add(_udYaw, 1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _udZ
            // 
            resources.ApplyResources(this._udZ, "_udZ");
            this._udZ.DecimalPlaces = 2;
            this._udZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udZ.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udZ.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._udZ.Name = "_udZ";
            this._hlpProvider.SetShowHelp(this._udZ, ((bool)(resources.GetObject("_udZ.ShowHelp"))));
            this._udZ.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
            // 
            // _udY
            // 
            resources.ApplyResources(this._udY, "_udY");
            this._udY.DecimalPlaces = 2;
            this._udY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udY.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udY.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._udY.Name = "_udY";
            this._hlpProvider.SetShowHelp(this._udY, ((bool)(resources.GetObject("_udY.ShowHelp"))));
            this._udY.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label8.Appearance.Font")));
            this.label8.Name = "label8";
            this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _udX
            // 
            resources.ApplyResources(this._udX, "_udX");
            this._udX.DecimalPlaces = 2;
            this._udX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udX.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udX.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._udX.Name = "_udX";
            this._hlpProvider.SetShowHelp(this._udX, ((bool)(resources.GetObject("_udX.ShowHelp"))));
            this._udX.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label9.Appearance.Font")));
            this.label9.Name = "label9";
            this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label4.Appearance.Font")));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _udRoll
            // 
            resources.ApplyResources(this._udRoll, "_udRoll");
            this._udRoll.DecimalPlaces = 2;
            this._udRoll.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udRoll.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udRoll.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._udRoll.Name = "_udRoll";
            this._hlpProvider.SetShowHelp(this._udRoll, ((bool)(resources.GetObject("_udRoll.ShowHelp"))));
            this._udRoll.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
            // 
            // _udPitch
            // 
            resources.ApplyResources(this._udPitch, "_udPitch");
            this._udPitch.DecimalPlaces = 2;
            this._udPitch.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udPitch.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udPitch.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._udPitch.Name = "_udPitch";
            this._hlpProvider.SetShowHelp(this._udPitch, ((bool)(resources.GetObject("_udPitch.ShowHelp"))));
            this._udPitch.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label10.Appearance.Font")));
            this.label10.Name = "label10";
            this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // _textRoute
            // 
            resources.ApplyResources(this._textRoute, "_textRoute");
            this._textRoute.Name = "_textRoute";
            this._textRoute.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textRoute.Properties.Appearance.Font")));
            this._textRoute.Properties.Appearance.Options.UseFont = true;
            this._textRoute.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this._textRoute.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textRoute, ((bool)(resources.GetObject("_textRoute.ShowHelp"))));
            // 
            // _udYaw
            // 
            resources.ApplyResources(this._udYaw, "_udYaw");
            this._udYaw.DecimalPlaces = 2;
            this._udYaw.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udYaw.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._udYaw.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this._udYaw.Name = "_udYaw";
            this._hlpProvider.SetShowHelp(this._udYaw, ((bool)(resources.GetObject("_udYaw.ShowHelp"))));
            this._udYaw.ValueChanged += new System.EventHandler(this.OnOffsetValueChanged);
            // 
            // _btnSave
            // 
            resources.ApplyResources(this._btnSave, "_btnSave");
            this._btnSave.Name = "_btnSave";
            this._hlpProvider.SetShowHelp(this._btnSave, ((bool)(resources.GetObject("_btnSave.ShowHelp"))));
            this._btnSave.Click += new System.EventHandler(this.OnSaveBtnClick);
            // 
            // Appearance
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("LargeIcon")));
            this.Name = "PanoramaCorrectionForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            _splitRoutes.Panel1.ResumeLayout(false);
            _splitRoutes.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitRoutes)).EndInit();
            _splitRoutes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grpRoutes)).EndInit();
            _grpRoutes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._lbRoutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_grpImages)).EndInit();
            _grpImages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_lbImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpCorrection)).EndInit();
            _grpCorrection.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(_udZ)).EndInit();
            ((ISupportInitialize)(_udY)).EndInit();
            ((ISupportInitialize)(_udX)).EndInit();
            ((ISupportInitialize)(_udRoll)).EndInit();
            ((ISupportInitialize)(_udPitch)).EndInit();
            ((ISupportInitialize)(_textRoute.Properties)).EndInit();
            ((ISupportInitialize)(_udYaw)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
