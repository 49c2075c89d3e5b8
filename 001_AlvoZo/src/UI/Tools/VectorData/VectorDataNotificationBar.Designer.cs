using System.ComponentModel;

namespace AlvoZo.UI.Tools.VectorData
{
    public class VectorDataNotificationBar : global::Shared.UI.Controls.TemplateNotificationBar
    {
        public VectorDataNotificationBar()
        {
            InitializeComponent();
        }

        private IContainer components = null;
        private DevExpress.XtraEditors.LabelControl _lblNotification;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl _lblLayer;
        private DevExpress.XtraEditors.LabelControl _lblLayerLabel;

        public string Text
        {
            get { return _lblNotification.Text; }
            set { _lblNotification.Text = value; }
        }

        public string LayerTitle
        {
            get { return _lblLayer.Text; }
            set { _lblLayer.Text = value; }
        }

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
            this._lblNotification = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lblLayerLabel = new DevExpress.XtraEditors.LabelControl();
            this._lblLayer = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();

            this._lblNotification.AllowHtmlString = true;
            this._lblNotification.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this._lblNotification.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._lblNotification.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this._lblNotification.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._lblNotification.Location = new System.Drawing.Point(3, 3);
            this._lblNotification.Name = "_lblNotification";
            this._lblNotification.Size = new System.Drawing.Size(245, 16);
            this._lblNotification.TabIndex = 2;
            this._lblNotification.Text = "Text";

            this.tableLayoutPanel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this._lblNotification, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._lblLayerLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._lblLayer, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(51, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(397, 22);
            this.tableLayoutPanel1.TabIndex = 3;

            this._lblLayerLabel.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold);
            this._lblLayerLabel.Location = new System.Drawing.Point(254, 3);
            this._lblLayerLabel.Name = "_lblLayerLabel";
            this._lblLayerLabel.Size = new System.Drawing.Size(83, 16);
            this._lblLayerLabel.TabIndex = 4;
            this._lblLayerLabel.Text = "In layer:";

            this._lblLayer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._lblLayer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this._lblLayer.Location = new System.Drawing.Point(343, 3);
            this._lblLayer.Name = "_lblLayer";
            this._lblLayer.Size = new System.Drawing.Size(51, 16);
            this._lblLayer.TabIndex = 3;
            this._lblLayer.Text = "_lblLayer";

            this.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.Appearance.Options.UseBackColor = true;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            base.Controls.Add(this.tableLayoutPanel1);
            base.Name = "VectorDataNotificationBar";
            base.Size = new System.Drawing.Size(451, 60);
            base.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
