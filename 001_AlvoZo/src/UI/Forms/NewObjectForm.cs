/*
 * Lets the user type a caption or pick one from a list of earlier choices, which the Caption
 * property returns afterwards. On load the combo is filled from the caller's list and focused. OK
 * or Return with non-empty text puts a new caption at the front of that same list and sets the OK
 * result, while closing stays cancelled as long as the text is empty.
 */
namespace AlvoZo.UI.Forms {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using log4net;
    using global::Shared.UI.Forms;

    public partial class NewObjectForm : TemplateDialogForm {
        /// <summary>
        /// The caller's own list, changed in place; if null, no suggestions are shown and nothing
        /// is recorded.
        /// </summary>
        private readonly List<string> _listChoices;

        public string Caption {
            get { return _comboCaption.Text; }
        }

        public NewObjectForm(System.Drawing.Icon icon, List<string> listChoices) {
            InitializeComponent();
            this.Icon = icon;
            _listChoices = listChoices;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            e.Cancel = string.IsNullOrEmpty( _comboCaption.Text );
        }

        private void OnFormLoad(object sender, EventArgs e) {
            if( _listChoices != null ) {
                foreach( var choice in _listChoices ) {
                    _comboCaption.Properties.Items.Add( choice );
                }
            }
            try {
                _comboCaption.Focus();
                this.ActiveControl = this._comboCaption;
            }
            catch( Exception ex ) {
                if( Debugger.IsAttached )
                    Debugger.Break();
                LogManager.GetLogger( GetType() ).Error( ex.Message, ex );
            }
        }

        private void OnOkBtnClick(object sender, EventArgs e) {
            if( !string.IsNullOrEmpty( _comboCaption.Text ) ) {
                if( _listChoices != null ) {
                    if( !_listChoices.Contains( _comboCaption.Text ) ) {
                        // Contains is an exact, case-sensitive match, so ["A","B"] plus "C" gives
                        // ["C","A","B"], while a second "A" adds nothing.
                        _listChoices.Insert( 0, _comboCaption.Text );
                    }
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void OnCaptionComboKeyDown(object sender, KeyEventArgs e) {
            if( !string.IsNullOrEmpty( _comboCaption.Text ) && ( e.KeyCode == Keys.Return ) ) {
                OnOkBtnClick( this, EventArgs.Empty );
            }
        }
    }
}
