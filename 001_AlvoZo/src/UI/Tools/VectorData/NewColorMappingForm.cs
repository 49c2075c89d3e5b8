/*
 * Dialog that collects a text value and a color, then adds that pair to the dictionary supplied by
 * the caller. The OK button sets DialogResult only when text is present, and the closing handler
 * checks again when the result is OK. Empty text keeps the form open silently, and an existing key
 * keeps it open with a warning. Otherwise the entry is added to the caller's dictionary before the
 * form closes. Value and MappedColor read the controls directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public class NewColorMappingForm : TemplateDialogForm
    {
        public Color MappedColor
        {
            get { return _ceColor.Color; }
        }

        public string Value
        {
            get { return _textValue.Text; }
        }

        /// <summary>
        /// The caller's dictionary is kept, not copied, and gains the new entry when the dialog
        /// closes with OK.
        /// </summary>
        public NewColorMappingForm(Dictionary<string, Color> dicMappings)
        {
            InitializeComponent();
            
            _dicMappings = dicMappings;
        }

        #region Backend

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing any other way leaves the dictionary untouched.
            if (DialogResult != DialogResult.OK)
                return;

            if (string.IsNullOrEmpty(_textValue.Text))
            {
                e.Cancel = true;
                return;
            }

            var strValue = _textValue.Text;
            // Keys are matched by the dictionary's own comparer; with a default string comparer,
            // "Road" and "road" count as two different mappings.
            if (_dicMappings.ContainsKey(strValue))
            {
                e.Cancel = true;
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strMappingAlreadyExists);
                return;
            }

            _dicMappings.Add(strValue, _ceColor.Color);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            _textValue.Focus();
            // Each opening starts from white, whatever color was picked before.
            _ceColor.Color = Color.White;
        }

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_textValue.Text))
                DialogResult = DialogResult.OK;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NewColorMappingForm));
            this._textValue = new DevExpress.XtraEditors.TextEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._ceColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._textValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).BeginInit();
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
            // _textValue
            // 
            resources.ApplyResources(this._textValue, "_textValue");
            this._textValue.Name = "_textValue";
            this._hlpProvider.SetShowHelp(this._textValue, ((bool)(resources.GetObject("_textValue.ShowHelp"))));
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _ceColor
            // 
            resources.ApplyResources(this._ceColor, "_ceColor");
            this._ceColor.Name = "_ceColor";
            this._ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceColor.Properties.Buttons"))))});
            this._ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp(this._ceColor, ((bool)(resources.GetObject("_ceColor.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._ceColor, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._textValue, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // NewColorMappingForm
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._btnOk);
            this.Name = "NewColorMappingForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Attributes

        private readonly Dictionary<string, Color> _dicMappings;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit _textValue;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ColorPickEdit _ceColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion
    }
}
