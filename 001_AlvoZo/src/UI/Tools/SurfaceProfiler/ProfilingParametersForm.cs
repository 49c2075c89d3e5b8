/*
 * Dialog that asks for one step size in a spin editor allowing 0.01 to 50, returned as a float
 * after OK closes it with DialogResult.OK.
 */
using Shared.UI.Forms;
using System;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.SurfaceProfiler
{
    public class ProfilingParametersForm : TemplateDialogForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.SpinEdit _udStepSize;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Read live from the editor, so it holds whatever value the editor has when queried.
        /// </summary>
        public float StepSize => Convert.ToSingle(_udStepSize.Value);

        public ProfilingParametersForm()
        {
            InitializeComponent();
        }

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form; Enter also lands here because the button
            // is the AcceptButton.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// In the decimal arrays, 131072 is 2&lt;&lt;16, a scale of 2, so {1,0,0,131072} gives 0.01
        /// for both the increment and the minimum.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilingParametersForm));
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._udStepSize = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._udStepSize.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // _udStepSize
            // 
            resources.ApplyResources(this._udStepSize, "_udStepSize");
            this._udStepSize.Name = "_udStepSize";
            this._udStepSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udStepSize.Properties.Buttons"))))});
            this._udStepSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udStepSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udStepSize.Properties.Mask.EditMask = resources.GetString("_udStepSize.Properties.Mask.EditMask");
            this._udStepSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udStepSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udStepSize.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._udStepSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._hlpProvider.SetShowHelp(this._udStepSize, ((bool)(resources.GetObject("_udStepSize.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._udStepSize, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // ProfilingParametersForm
            // 
            this.AcceptButton = this._btnOk;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._btnOk);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ProfilingParametersForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._udStepSize.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
