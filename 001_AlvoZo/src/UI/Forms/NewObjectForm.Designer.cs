namespace AlvoZo.UI.Forms {
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class NewObjectForm {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && ( this.components != null ) ) {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NewObjectForm ) );
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._comboCaption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ( (System.ComponentModel.ISupportInitialize)( this._comboCaption.Properties ) ).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "_lblDescription.Appearance.Font" ) ) );
            resources.ApplyResources( this._lblDescription, "_lblDescription" );
            this._hlpProvider.SetShowHelp( this._lblDescription, ( (bool)( resources.GetObject( "_lblDescription.ShowHelp" ) ) ) );
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "_lblTitle.Appearance.Font" ) ) );
            this._hlpProvider.SetShowHelp( this._lblTitle, ( (bool)( resources.GetObject( "_lblTitle.ShowHelp" ) ) ) );
            resources.ApplyResources( this._lblTitle, "_lblTitle" );
            // 
            // _btnOk
            // 
            resources.ApplyResources( this._btnOk, "_btnOk" );
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp( this._btnOk, ( (bool)( resources.GetObject( "_btnOk.ShowHelp" ) ) ) );
            this._btnOk.Click += new System.EventHandler( this.OnOkBtnClick );
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "label1.Appearance.Font" ) ) );
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp( this.label1, ( (bool)( resources.GetObject( "label1.ShowHelp" ) ) ) );
            // 
            // _comboCaption
            // 
            resources.ApplyResources( this._comboCaption, "_comboCaption" );
            this._comboCaption.Name = "_comboCaption";
            this._comboCaption.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "_comboCaption.Properties.Buttons" ) ) ) )} );
            this._comboCaption.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp( this._comboCaption, ( (bool)( resources.GetObject( "_comboCaption.ShowHelp" ) ) ) );
            this._comboCaption.KeyDown += new System.Windows.Forms.KeyEventHandler( this.OnCaptionComboKeyDown );
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
            this.tableLayoutPanel1.Controls.Add( this.label1, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this._comboCaption, 1, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp( this.tableLayoutPanel1, ( (bool)( resources.GetObject( "tableLayoutPanel1.ShowHelp" ) ) ) );
            // 
            // NewObjectForm
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources( this, "$this" );
            this.ControlBox = false;
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Controls.Add( this._btnOk );
            this.Name = "NewObjectForm";
            this._hlpProvider.SetShowHelp( this, ( (bool)( resources.GetObject( "$this.ShowHelp" ) ) ) );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.OnFormClosing );
            this.Load += new System.EventHandler( this.OnFormLoad );
            this.Controls.SetChildIndex( this._btnOk, 0 );
            this.Controls.SetChildIndex( this.tableLayoutPanel1, 0 );
            ( (System.ComponentModel.ISupportInitialize)( this._comboCaption.Properties ) ).EndInit();
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ComboBoxEdit _comboCaption;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
