// Stands in for DevExpress.XtraGrid.EditForm.Helpers: a plain stand-in. The edit form of a grid
// view is a form with one editor a visible column (made from the column's repository item),
// filled from the focused row; Update writes the editors' values back and posts the row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.EditForm
{
    public enum EditFormColumnCaptionLocation { Default, Near, BeforeControl, Far }
}

namespace DevExpress.XtraGrid.EditForm.Helpers
{
    /// <summary>The editors of an edit form by field name.</summary>
    public class EditFormBindableControlsCollection : IEnumerable<Control>
    {
        private readonly Dictionary<string, Control> _controls = new Dictionary<string, Control>();

        public int Count => _controls.Count;

        public Control this[string fieldName]
        {
            get
            {
                Control c;
                return fieldName != null && _controls.TryGetValue(fieldName, out c) ? c : null;
            }
        }

        public Control this[GridColumn column] => column == null ? null : this[column.FieldName];

        internal void Set(string fieldName, Control c) => _controls[fieldName] = c;
        internal void Clear() => _controls.Clear();
        internal IEnumerable<KeyValuePair<string, Control>> Pairs => _controls;

        public IEnumerator<Control> GetEnumerator() => _controls.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.EditForm.Helpers.Controls
{
    using DevExpress.XtraGrid.EditForm.Helpers;

    /// <summary>Makes, fills and closes a view's edit form.</summary>
    public class EditFormController
    {
        private readonly GridView _view;
        private Form _form;
        private int _iRowHandle;
        private readonly Dictionary<string, GridColumn> _columns = new Dictionary<string, GridColumn>();

        internal EditFormController(GridView view)
        {
            _view = view;
        }

        public event EventHandler CloseEditForm;

        public EditFormBindableControlsCollection BindableControls { get; } = new EditFormBindableControlsCollection();
        public Form EditForm => _form;
        internal Control Panel { get; private set; }
        public bool IsOpen => _form != null;

        /// <summary>Makes the form for a row: a caption and an editor for each visible column.</summary>
        internal Form CreateForm(int rowHandle)
        {
            if (_form != null) return null;
            _iRowHandle = rowHandle;
            BindableControls.Clear();
            _columns.Clear();

            GridColumn[] cols = _view.VisibleColumns().OrderBy(c => c.OptionsEditForm.VisibleIndex).ThenBy(c => c.VisibleIndex)
                                     .Where(c => c.OptionsEditForm.Visible != Utils.DefaultBoolean.False).ToArray();
            int iCols = Math.Max(1, _view.OptionsEditForm.EditFormColumnCount);
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = iCols * 2, AutoScroll = true, Padding = new Padding(6) };
            for (int i = 0; i < iCols; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / iCols));
            }
            int iCell = 0;
            foreach (GridColumn c in cols)
            {
                // A column without a ColumnEdit always gets a TextEdit here, whatever its data
                // type, whereas DevExpress picks an editor by the field's type, such as a check
                // box for Boolean values.
                Control editor = (c.ColumnEdit?.CreateEditor() as Control) ?? new TextEdit();
                editor.Dock = DockStyle.Fill;
                editor.Enabled = c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
                if (editor is BaseEdit be) be.EditValue = _view.GetRowCellValue(rowHandle, c);
                else editor.Text = Convert.ToString(_view.GetRowCellValue(rowHandle, c));
                // Drawn as text of GDI+ (Mono's TextRenderer left out the underscores: "ogc_fid" read "ogc fid").
                var lbl = new Label { Text = c.OptionsEditForm.Caption ?? c.Caption, AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3), UseCompatibleTextRendering = true };
                int iSpan = Math.Max(1, Math.Min(iCols, c.OptionsEditForm.ColumnSpan));
                if (iCell % iCols + iSpan > iCols) iCell += iCols - iCell % iCols;
                table.Controls.Add(lbl, (iCell % iCols) * 2, iCell / iCols);
                table.Controls.Add(editor, (iCell % iCols) * 2 + 1, iCell / iCols);
                table.SetColumnSpan(editor, iSpan * 2 - 1);
                iCell += iSpan;
                string strKey = string.IsNullOrEmpty(c.FieldName) ? c.Name : c.FieldName;
                BindableControls.Set(strKey, editor);
                _columns[strKey] = c;
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var btnUpdate = new Button { Text = "Update", AutoSize = true };
            btnUpdate.Click += (s, e) => { if (Post()) CloseForm(DialogResult.OK); };
            btnCancel.Click += (s, e) => CloseForm(DialogResult.Cancel);
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnUpdate);

            string strCaption = _view.OptionsEditForm.FormCaptionFormat;
            // Only a {0} placeholder is filled, with the display text of the first form column.
            // DevExpress fills field names in braces with the row's values; such a format raises a
            // FormatException here, so the caption stays the raw format string.
            try { strCaption = string.IsNullOrEmpty(strCaption) ? "" : string.Format(strCaption, cols.Length > 0 ? _view.GetRowCellDisplayText(rowHandle, cols[0]) : ""); }
            catch (FormatException) { }

            _form = new XtraEditors.XtraForm
            {
                Text = strCaption,
                StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                AcceptButton = btnUpdate,
                CancelButton = btnCancel,
                Width = Math.Max(300, _view.OptionsEditForm.PopupEditFormWidth),
                Height = Math.Min(700, 120 + 30 * (int)Math.Ceiling(cols.Length / (double)iCols))
            };
            _form.Controls.Add(table);
            _form.Controls.Add(buttons);
            _form.FormClosed += (s, e) => OnFormClosed();
            Panel = table;
            return _form;
        }

        /// <summary>Writes the editors' values into the row (after ValidatingEditor) and posts it.</summary>
        private bool Post()
        {
            foreach (KeyValuePair<string, Control> p in BindableControls.Pairs)
            {
                GridColumn c = _columns[p.Key];
                if (!p.Value.Enabled) continue;
                object value = p.Value is BaseEdit be ? be.EditValue : p.Value.Text;
                var e = new EditFormValidateEditorEventArgs(c, p.Value, value);
                if (!_view.RaiseEditFormValidating(e))
                {
                    MessageBox.Show(_form, e.ErrorText ?? "", _form.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    p.Value.Focus();
                    return false;
                }
                if (!Equals(_view.GetRowCellValue(_iRowHandle, c), e.Value)) _view.SetRowCellValue(_iRowHandle, c, e.Value);
            }
            return _view.UpdateCurrentRow();
        }

        private void CloseForm(DialogResult result)
        {
            if (_form == null) return;
            _form.DialogResult = result;
            _form.Close();
        }

        /// <summary>Closes the open edit form without posting; false when none is open.</summary>
        public bool CloseForm()
        {
            if (_form == null) return false;
            CloseForm(DialogResult.Cancel);
            return true;
        }

        internal void Discard()
        {
            Form f = _form;
            _form = null;
            f?.Dispose();
        }

        private void OnFormClosed()
        {
            _form = null;
            CloseEditForm?.Invoke(this, EventArgs.Empty);
        }
    }
}
