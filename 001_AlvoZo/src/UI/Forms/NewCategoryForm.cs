/*
 * Shows a modal dialog that collects a category name and returns it through Category. An OK result
 * requires non-empty text: the OK button, the AcceptButton path and Enter in the text box all
 * check the text before setting DialogResult to OK, and FormClosing blocks a close while the text
 * is empty. Escape sets DialogResult to Cancel, which FormClosing lets through. On load, keyboard
 * focus goes straight to the text box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Shared.UI.Forms;

namespace AlvoZo.UI.Forms
{
    public class NewCategoryForm : TemplateDialogForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit _textCategory;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.LabelControl label1;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Reads the editor's current text, so callers read it after ShowDialog returns OK.
        /// </summary>
        public string Category => _textCategory.Text;

        public NewCategoryForm( Icon icon )
        {
            InitializeComponent();
            Icon = icon;
        }

        /// <summary>
        /// Form-level key handling sees Escape before the focused text box does. Returning true
        /// marks the key as handled, and setting DialogResult on a modal dialog closes it.
        /// </summary>
        protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
        {
            if( keyData == Keys.Escape ) {
                DialogResult = DialogResult.Cancel;
                return true;
            }

            return base.ProcessCmdKey( ref msg, keyData );
        }

        /// <summary>
        /// A cancelled close is always allowed, and any other close is refused while the text is
        /// empty.
        /// </summary>
        private void OnFormClosing( object sender, FormClosingEventArgs e )
        {
            if( DialogResult == DialogResult.Cancel ) {
                return;
            }

            e.Cancel = string.IsNullOrEmpty( _textCategory.Text );
        }

        private void OnFormLoad( object sender, EventArgs e )
        {
            try
            {
                // Focusing the editor and also making it ActiveControl puts typing straight into
                // the box when the dialog opens.
                _textCategory.Focus();
                ActiveControl = _textCategory;
            }
            catch( Exception ex )
            {
                // A failure here is logged, and the dialog still opens.
                if( Debugger.IsAttached ) {
                    Debugger.Break();
                }

                LogManager.GetLogger( GetType() ).Error( ex.Message, ex );
            }
        }

        /// <summary>
        /// Empty text leaves DialogResult unchanged, so the dialog stays open.
        /// </summary>
        private void OnOkBtnClick( object sender, EventArgs e )
        {
            if( !string.IsNullOrEmpty( _textCategory.Text ) )
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Enter with text takes the same path as the OK button, and Enter with empty text does
        /// nothing.
        /// </summary>
        private void OnCategoryTextKeyDown( object sender, KeyEventArgs e )
        {
            if( !string.IsNullOrEmpty( _textCategory.Text ) && e.KeyCode == Keys.Return )
            {
                OnOkBtnClick( this, EventArgs.Empty );
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Forms.NewCategoryForm));
            this._textCategory = new DevExpress.XtraEditors.TextEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._textCategory.Properties)).BeginInit();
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
            // _textCategory
            // 
            resources.ApplyResources(this._textCategory, "_textCategory");
            this._textCategory.Name = "_textCategory";
            this._hlpProvider.SetShowHelp(this._textCategory, ((bool)(resources.GetObject("_textCategory.ShowHelp"))));
            this._textCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCategoryTextKeyDown);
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._textCategory, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // NewCategoryForm
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NewCategoryForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this._btnOk, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textCategory.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
