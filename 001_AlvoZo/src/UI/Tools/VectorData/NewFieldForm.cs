/*
 * A modal dialog that collects a column name, a SQLite field type and an optional default value,
 * and only closes with OK once the name passes its checks. On load the type combo is filled and
 * its first entry is selected. That selection runs the type-change handler, which clears the
 * default box and sets its input mask. The caller reads the three read-only properties after the
 * dialog returns OK.
 */
using Shared.UI.Forms;
using static AlvoZo.XML.Tools.VectorDataSettings;
using AlvoZo.XML.Tools;
using System;
using System.Collections.Generic;
using Shared.Sqlite.Utils;
using Shared.UI;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AlvoZo.UI.Tools.VectorData
{
    public class NewFieldForm : TemplateDialogForm
    {
        #region Private fields
        private readonly IDataSettingsShared _wrapper;
        /// <summary>
        /// The caller's list is kept by reference, so the duplicate-name check sees the list as it
        /// is when OK is pressed.
        /// </summary>
        private readonly List<FieldWrapper> _listFields;
        #endregion
        #region Designer fields
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private System.Windows.Forms.ImageList _ilSymbols;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit _textName;
        private DevExpress.XtraEditors.ComboBoxEdit _comboType;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit _textDefault;
        #endregion
        #region Public properties
        public string FieldName
        {
            // Surrounding whitespace is dropped here, but the OK checks run on the untrimmed text.
            get { return _textName.Text.Trim(); }
        }
        public SqliteHelper.FieldDataType FieldDataType
        {
            // Every combo item is a FieldDataType, so the cast holds whenever an item is selected;
            // a null selection would make the unboxing throw.
            get { return (SqliteHelper.FieldDataType)_comboType.SelectedItem; }
        }
        public string DefaultValue
        {
            // This is empty after each type change, and stays empty for GEOMETRY and ICON because
            // the box is disabled for them.
            get { return _textDefault.Text; }
        }
        #endregion
        #region Constructor.
        public NewFieldForm(IDataSettingsShared wrapper, List<FieldWrapper> listFields)
        {
            InitializeComponent();

            _wrapper = wrapper;
            _listFields = listFields;
        }
        #endregion

        #region Private methods
        private bool TestNameCollision(string strName)
        {
            foreach (FieldWrapper field in _listFields)
            {
                // string.Equals is ordinal and case-sensitive, so "Name" and "name" do not count
                // as a collision here.
                if (field.Name.Equals(strName)) return true;
            }
            return false;
        }
        #endregion
        #region Event handlers.
        private void OnOkBtnClick(object sender, EventArgs e)
        {
            // A whitespace-only name is not empty, so it passes this test and is left to the
            // checks below.
            if (String.IsNullOrEmpty(_textName.Text))
            {
                TemplateMessageBox.ShowDialog(this,
                    Properties.Resources.strInputError,
                    Properties.Resources.strInputError,
                    System.Drawing.SystemIcons.Warning,
                    MessageBoxButtons.OK);
                return;
            }
            // A duplicate name and a name SqliteHelper rejects both show the same warning. The
            // early return keeps the dialog open for correction.
            if (TestNameCollision(_textName.Text) || !SqliteHelper.TestValidColumnName(_textName.Text))
            {
                TemplateMessageBox.ShowDialog(this,
                    Properties.Resources.strInputError,
                    Properties.Resources.strInputError,
                    System.Drawing.SystemIcons.Warning,
                    MessageBoxButtons.OK);
                return;
            }
            // Setting DialogResult on a modal form closes it and hands OK back to the caller.
            DialogResult = DialogResult.OK;
        }
        private void OnTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the box first means a value typed for one type is never carried into
            // another type's mask. Re-enabling undoes an earlier GEOMETRY or ICON choice.
            _textDefault.Text = string.Empty;
            _textDefault.Enabled = true;
            switch ((SqliteHelper.FieldDataType)_comboType.SelectedItem)
            {
                case SqliteHelper.FieldDataType.FLOAT:
                case SqliteHelper.FieldDataType.REAL:
                    // FLOAT and REAL share the numeric mask.
                    _textDefault.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    break;
                case SqliteHelper.FieldDataType.DATE:
                    _textDefault.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
                    // The expected input is day.month.four-digit year.
                    _textDefault.Properties.Mask.EditMask = "dd.MM.yyyy";
                    break;
                case SqliteHelper.FieldDataType.TEXT:
                    _textDefault.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                    break;
                case SqliteHelper.FieldDataType.GEOMETRY:
                case SqliteHelper.FieldDataType.ICON:
                    // These types take no default, so the box is disabled and the mask is left as
                    // it was.
                    _textDefault.Enabled = false;
                    break;
                default:
                    break;
            }
        }
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                _comboType.Properties.Items.Add(SqliteHelper.FieldDataType.TEXT);
                _comboType.Properties.Items.Add(SqliteHelper.FieldDataType.FLOAT);
                _comboType.Properties.Items.Add(SqliteHelper.FieldDataType.REAL);
                _comboType.Properties.Items.Add(SqliteHelper.FieldDataType.DATE);
                _comboType.Properties.Items.Add(SqliteHelper.FieldDataType.ICON);
                _comboType.Properties.Items.Add(SqliteHelper.FieldDataType.GEOMETRY);
                // Moving the selection from none to index 0 raises SelectedIndexChanged, so the
                // TEXT mask is in place when the dialog first shows.
                _comboType.SelectedIndex = 0;
            }
            catch(Exception ex)
            {
                // A failure while filling the combo is logged and shown, but the form still opens.
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            // Only managed components such as the image list are released, and only on an explicit
            // dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFieldForm));
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._ilSymbols = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._textName = new DevExpress.XtraEditors.TextEdit();
            this._comboType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._textDefault = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textDefault.Properties)).BeginInit();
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
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // _ilSymbols
            // 
            this._ilSymbols.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this._ilSymbols, "_ilSymbols");
            this._ilSymbols.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._textName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._comboType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._textDefault, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _textName
            // 
            resources.ApplyResources(this._textName, "_textName");
            this._textName.Name = "_textName";
            this._textName.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textName.Properties.Mask.EditMask = resources.GetString("_textName.Properties.Mask.EditMask");
            this._textName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textName.Properties.Mask.MaskType")));
            this._hlpProvider.SetShowHelp(this._textName, ((bool)(resources.GetObject("_textName.ShowHelp"))));
            // 
            // _comboType
            // 
            resources.ApplyResources(this._comboType, "_comboType");
            this._comboType.Name = "_comboType";
            this._comboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboType.Properties.Buttons"))))});
            this._comboType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboType, ((bool)(resources.GetObject("_comboType.ShowHelp"))));
            this._comboType.SelectedIndexChanged += new System.EventHandler(this.OnTypeSelectedIndexChanged);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _textDefault
            // 
            resources.ApplyResources(this._textDefault, "_textDefault");
            this._textDefault.Name = "_textDefault";
            this._textDefault.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._textDefault, ((bool)(resources.GetObject("_textDefault.ShowHelp"))));
            // 
            // NewFieldForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._btnOk);
            this.Name = "NewFieldForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._btnOk, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textDefault.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
