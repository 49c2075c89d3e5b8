namespace AlvoZo.UI.Tools.RoadCondition
{
    partial class EditScreenshotsForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl _lblIndex;
        private DevExpress.XtraEditors.SimpleButton _btnPrev;
        private DevExpress.XtraEditors.SimpleButton _btnNext;
        private DevExpress.XtraEditors.PictureEdit _pictureBox;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton _btnRemove;
        private DevExpress.XtraEditors.TextEdit _textPath;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditScreenshotsForm));
            this._lblIndex = new DevExpress.XtraEditors.LabelControl();
            this._btnPrev = new DevExpress.XtraEditors.SimpleButton();
            this._btnNext = new DevExpress.XtraEditors.SimpleButton();
            this._pictureBox = new DevExpress.XtraEditors.PictureEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this._btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this._textPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblIndex
            // 
            resources.ApplyResources(this._lblIndex, "_lblIndex");
            this._lblIndex.Name = "_lblIndex";
            // 
            // _btnPrev
            // 
            resources.ApplyResources(this._btnPrev, "_btnPrev");
            this._btnPrev.Name = "_btnPrev";
            this._btnPrev.Click += new System.EventHandler(this._btnPrev_Click);
            // 
            // _btnNext
            // 
            resources.ApplyResources(this._btnNext, "_btnNext");
            this._btnNext.Name = "_btnNext";
            this._btnNext.Click += new System.EventHandler(this._btnNext_Click);
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this._pictureBox);
            this.panel1.Name = "panel1";
            // 
            // _btnRemove
            // 
            resources.ApplyResources(this._btnRemove, "_btnRemove");
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
            // 
            // _textPath
            // 
            resources.ApplyResources(this._textPath, "_textPath");
            this._textPath.Name = "_textPath";
            this._textPath.Properties.ReadOnly = true;
            // 
            // EditScreenshotsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._textPath);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._btnRemove);
            this.Controls.Add(this._btnNext);
            this.Controls.Add(this._btnPrev);
            this.Controls.Add(this._lblIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditScreenshotsForm";
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._textPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
