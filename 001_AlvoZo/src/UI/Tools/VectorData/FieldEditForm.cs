/*
 * Dialog that edits one FieldWrapper's form settings, such as input type, name, caption, numeric
 * range and decimals, text lines, flags and option list. OnFormLoad copies the field into the
 * controls, the change handlers enable or disable controls and adjust spinner ranges and masks,
 * and OnOkBtnClick validates the name and writes every control back into the same FieldWrapper
 * instance. The _bUpdating flag is set during loading so that handlers checking it skip their side
 * effects. When adaptive options are switched on, the form reads the field's existing column
 * values through the supplied DbConnection and offers to append them to the option list.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using log4net;
using AlvoZo.Properties;
using AlvoZo.Shared.Classes;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class FieldEditForm : TemplateDialogForm
    {
        /// <summary>
        /// The field being edited, which is changed in place when OK is pressed.
        /// </summary>
        private readonly FieldWrapper _field;
        /// <summary>
        /// Shown only as a label and not written back.
        /// </summary>
        private readonly SqliteHelper.FieldDataType _dataType;
        private readonly string _strFunction;
        /// <summary>
        /// The fields checked for name collisions, which may include _field itself;
        /// TestNameCollision skips that entry by reference.
        /// </summary>
        private readonly List<FieldWrapper> _listFields;
        /// <summary>
        /// Only its Name is used, as the table name in the adaptive-options query.
        /// </summary>
        private readonly IDataSettingsShared _wrapper;
        /// <summary>
        /// Connection used by OnAdaptiveOptionsCheckedChanged to read existing column values. The
        /// form neither opens nor closes it.
        /// </summary>
        private readonly DbConnection _conn;
        /// <summary>
        /// True while OnFormLoad fills the controls, so the decimals, adaptive and sort handlers
        /// return early instead of reformatting, querying or re-sorting.
        /// </summary>
        private bool _bUpdating;

        private IContainer components;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private SpinEdit _udMinimum;
        private SpinEdit _udMaximum;
        private SpinEdit _udDecimals;
        private TableLayoutPanel tableLayoutPanel4;
        private LabelControl labelControl5;
        private TableLayoutPanel tableLayoutPanel3;
        private SpinEdit _udLines;
        private LabelControl labelControl6;
        private MemoEdit _memoOptions;
        private SimpleButton _btnOk;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ComboBoxEdit _comboInputType;
        private TextEdit _textName;
        private LabelControl _labelAdaptiveOptions;
        private CheckEdit _checkAdaptiveOptions;
        private LabelControl labelControl10;
        private TextEdit _textCaption;
        private LabelControl labelControl12;
        private CheckEdit _checkReadOnly;
        private TableLayoutPanel tableLayoutPanel5;
        private LabelControl labelControl13;
        private CheckEdit _checkLocksForm;
        private LabelControl _lblFunction;
        private LabelControl _lblDataType;
        private LabelControl labelControl14;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private CheckEdit _checkHidden;
        private LabelControl labelControl18;
        private CheckEdit _checkSort;
        private LabelControl labelControl19;
        private LabelControl _labelRestrictOptions;
        private CheckEdit _checkRestrictOptions;
        private LabelControl labelControl11;
        private CheckEdit _checkMandatory;
        private TableLayoutPanel tableLayoutPanel6;
        private LabelControl labelControl20;
        private CheckEdit _checkPreserveSelection;
        private TableLayoutPanel tableLayoutPanel7;
        private LabelControl labelControl21;
        private ComboBoxEdit _comboMeasurementType;
        private XtraTabControl _ctrlTabs;
        private XtraTabPage _tabSelection;
        private XtraTabPage _tabText;
        private XtraTabPage _tabNumeric;
        private XtraTabPage _tabBoolean;
        private XtraTabPage _tabMeasurement;

        /// <summary>
        /// Only stores the arguments. The controls are filled later in OnFormLoad.
        /// </summary>
        public FieldEditForm(FieldWrapper field, SqliteHelper.FieldDataType dataType, string strFunction,
            List<FieldWrapper> listFields, IDataSettingsShared wrapper, DbConnection conn)
        {
            _field = field;
            _dataType = dataType;
            _strFunction = strFunction;
            _listFields = listFields;
            _wrapper = wrapper;
            _conn = conn;

            InitializeComponent();
        }

        /// <summary>
        /// Shows the field's settings (the reverse of <see cref="OnOkBtnClick"/>): the input types,
        /// the data type and function, and every value the OK button writes back.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Set inside try/finally so the flag is cleared even if loading a value throws, which
            // keeps later user edits from being ignored.
            _bUpdating = true;
            try
            {
                // Every value of the enum becomes a combo item, so the SelectedItem assignment
                // below can match the field's current type.
                foreach (FieldWrapper.FieldType type in Enum.GetValues(typeof(FieldWrapper.FieldType)))
                {
                    _comboInputType.Properties.Items.Add(type);
                }
                // The measurement combo gets a single item, the field's current measurement type,
                // so the dialog offers no other measurement type to pick.
                _comboMeasurementType.Properties.Items.Add(new MeasurementTypeWrapper(_field.MeasurementType));
                _comboMeasurementType.EditValue = new MeasurementTypeWrapper(_field.MeasurementType);

                _lblDataType.Text = _dataType.ToString();
                _lblFunction.Text = _strFunction;
                _textName.Text = _field.Name;
                _textCaption.Text = _field.FormCaption;
                _comboInputType.SelectedItem = _field.Type;
                _udDecimals.Value = _field.NumericDigits;
                _udMaximum.Value = Convert.ToDecimal(_field.NumericMaximum);
                _udMinimum.Value = Convert.ToDecimal(_field.NumericMinimum);
                _udLines.Value = _field.TextLines;
                _checkReadOnly.Checked = _field.ReadOnly;
                _checkHidden.Checked = _field.Hidden;
                _checkMandatory.Checked = _field.Mandatory;
                _checkLocksForm.Checked = _field.LocksForm;
                _checkAdaptiveOptions.Checked = _field.AdaptiveOptionList;
                _checkSort.Checked = _field.SortOptions;
                _checkPreserveSelection.Checked = _field.PreserveLastSelection;
                _checkRestrictOptions.Checked = _field.RestrictOptions;
                // Each stored option becomes one memo line. OnOkBtnClick splits the memo text back
                // into the list.
                _memoOptions.Lines = _field.TextOptions.ToArray();
            }
            finally
            {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Returns true when another field in _listFields already uses strName. The match is
        /// case-sensitive (string.Equals), so "Depth" and "depth" do not collide. The edited field
        /// is excluded by reference, so keeping its own name is allowed.
        /// </summary>
        private bool TestNameCollision(string strName)
        {
            foreach (FieldWrapper field in _listFields)
            {
                if (field.Name.Equals(strName) && _field != field)
                {
                    return true;
                }
            }

            return false;
        }

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            // Validation runs before any assignment, so a rejected name leaves _field unchanged
            // and the dialog stays open.
            if (string.IsNullOrEmpty(_textName.Text))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strInputError, SystemIcons.Warning);
                return;
            }

            if (TestNameCollision(_textName.Text))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strNameAlreadyInUse, SystemIcons.Warning);
                return;
            }

            // Casts SelectedItem directly, so an input type must be selected at this point.
            _field.Type = (FieldWrapper.FieldType)_comboInputType.SelectedItem;
            _field.Name = _textName.Text;
            _field.NumericDigits = Convert.ToInt32(_udDecimals.Value);
            _field.NumericMaximum = Convert.ToDouble(_udMaximum.Value);
            _field.NumericMinimum = Convert.ToDouble(_udMinimum.Value);
            _field.ReadOnly = _checkReadOnly.Checked;
            _field.Hidden = _checkHidden.Checked;
            _field.Mandatory = _checkMandatory.Checked;
            _field.LocksForm = _checkLocksForm.Checked;
            _field.FormCaption = _textCaption.Text;
            _field.TextLines = Convert.ToInt32(_udLines.Value);
            _field.AdaptiveOptionList = _checkAdaptiveOptions.Checked;
            _field.SortOptions = _checkSort.Checked;
            _field.PreserveLastSelection = _checkPreserveSelection.Checked;
            // Turning off preserve-selection also drops any remembered choice, so a stale
            // LastSelectedOption is not kept.
            if (!_field.PreserveLastSelection)
            {
                _field.LastSelectedOption = string.Empty;
            }
            _field.RestrictOptions = _checkRestrictOptions.Checked;
            // The option list is rebuilt from the memo on every OK, replacing the stored list
            // rather than merging into it.
            _field.TextOptions.Clear();
            if (!string.IsNullOrEmpty(_memoOptions.Text))
            {
                // StringSplitOptions.None keeps empty entries. For example "a\r\n\r\nb" gives "a",
                // "", "b", and a trailing newline adds a final empty option.
                string[] lines = _memoOptions.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    _field.TextOptions.Add(line);
                }
            }
            // Reads EditValue as a MeasurementTypeWrapper, the type OnFormLoad put there, and
            // stores its Type.
            _field.MeasurementType = ((MeasurementTypeWrapper)_comboMeasurementType.EditValue).Type;

            // Setting DialogResult closes a modally shown dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps the two spinners consistent by limiting each one with the other's value. For
        /// example, with minimum 10 and maximum 50, the minimum cannot go above 50 and the maximum
        /// cannot go below 10. This handler does not check _bUpdating.
        /// </summary>
        private void OnMinimumMaximumValueChanged(object sender, EventArgs e)
        {
            _udMinimum.Properties.MaxValue = _udMaximum.Value;
            _udMaximum.Properties.MinValue = _udMinimum.Value;
        }

        /// <summary>
        /// Adjusts the step and display format of both range spinners to the chosen number of
        /// decimals.
        /// </summary>
        private void OnDecimalsValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                int decimals = Convert.ToInt32(_udDecimals.Value);
                // For example, 2 decimals gives 10^2 = 100, so the step is 1/100 = 0.01, float
                // entry is on and the mask is "F2". With 0 decimals the step is 1 and the mask is
                // "F0", so only whole numbers are entered.
                double Increment = Math.Pow(10, decimals);

                _udMinimum.Properties.Increment = Convert.ToDecimal(1 / Increment);
                _udMinimum.Properties.IsFloatValue = decimals > 0;
                _udMinimum.Properties.Mask.EditMask = "F" + decimals;

                _udMaximum.Properties.Increment = Convert.ToDecimal(1 / Increment);
                _udMaximum.Properties.IsFloatValue = decimals > 0;
                _udMaximum.Properties.Mask.EditMask = "F" + decimals;
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user instead of propagating out of the event
                // handler.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Enables only the controls that apply to the selected input type. Each case sets its own
        /// subset, and controls a case does not mention keep their previous Enabled state.
        /// </summary>
        private void OnInputTypeIndexChanged(object sender, EventArgs e)
        {
            // Without a selection every type-specific control is disabled.
            if (_comboInputType.SelectedItem == null)
            {
                _udLines.Enabled =
                _memoOptions.Enabled =
                _udMinimum.Enabled =
                _udMaximum.Enabled =
                _udDecimals.Enabled =
                _checkAdaptiveOptions.Enabled =
                _checkRestrictOptions.Enabled =
                _comboMeasurementType.Enabled = false;

                return;
            }

            FieldWrapper.FieldType fieldType = (FieldWrapper.FieldType)_comboInputType.SelectedItem;

            switch (fieldType)
            {
                // Structured and multi-select types use no options, range, lines or measurement,
                // and form locking is also off for them.
                case FieldWrapper.FieldType.Html:
                case FieldWrapper.FieldType.MultiSelection:
                case FieldWrapper.FieldType.MultiSelectionCoded:
                case FieldWrapper.FieldType.Json:
                case FieldWrapper.FieldType.Row:
                    _checkPreserveSelection.Enabled =
                    _comboMeasurementType.Enabled = false;

                    _checkSort.Enabled =
                    _udLines.Enabled =
                    _memoOptions.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkLocksForm.Enabled =
                    _checkRestrictOptions.Enabled = false;
                    break;

                // Same as the group above, except that form locking stays available for this type.
                case FieldWrapper.FieldType.SingleSelectionList:
                    _checkLocksForm.Enabled = true;
                    _checkPreserveSelection.Enabled =
                    _comboMeasurementType.Enabled = false;

                    _checkSort.Enabled =
                    _udLines.Enabled =
                    _memoOptions.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkRestrictOptions.Enabled = false;
                    break;

                // Only the decimals and range spinners stay active for this type.
                case FieldWrapper.FieldType.SingleSelection:
                    _checkSort.Enabled =
                    _udLines.Enabled =
                    _memoOptions.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkLocksForm.Enabled =
                    _checkRestrictOptions.Enabled =
                    _checkPreserveSelection.Enabled =
                    _comboMeasurementType.Enabled = false;

                    _udDecimals.Enabled = true;

                    _udMinimum.Enabled =
                    _udMaximum.Enabled = true;
                    break;

                // Only the line-count spinner stays active for this type.
                case FieldWrapper.FieldType.Text:
                    _udLines.Enabled = true;

                    _checkSort.Enabled =
                    _memoOptions.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkLocksForm.Enabled =
                    _checkRestrictOptions.Enabled =
                    _checkPreserveSelection.Enabled =
                    _comboMeasurementType.Enabled = false;
                    break;

                // Memo is the only type here with the option list and its sort, adaptive, restrict
                // and preserve-selection switches.
                case FieldWrapper.FieldType.Memo:
                    _checkPreserveSelection.Enabled = true;

                    _checkRestrictOptions.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _memoOptions.Enabled =
                    _checkSort.Enabled = true;

                    _udLines.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkLocksForm.Enabled =
                    _comboMeasurementType.Enabled = false;
                    break;

                // The chained assignment first disables the measurement combo and then the next
                // statement enables it, so the net result is that measurement and decimals are
                // enabled. Sort, lock and preserve-selection are not touched in this case.
                case FieldWrapper.FieldType.Numeric:
                    _udLines.Enabled =
                    _memoOptions.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkRestrictOptions.Enabled =
                    _comboMeasurementType.Enabled = false;

                    _comboMeasurementType.Enabled =
                    _udDecimals.Enabled = true;
                    break;

                // Every type-specific control is disabled for this type, including the measurement
                // combo.
                case FieldWrapper.FieldType.Measurement:
                    _udLines.Enabled =
                    _checkSort.Enabled =
                    _memoOptions.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkLocksForm.Enabled =
                    _checkRestrictOptions.Enabled =
                    _checkPreserveSelection.Enabled =
                    _comboMeasurementType.Enabled = false;
                    break;

                case FieldWrapper.FieldType.BluetoothBarcode:
                case FieldWrapper.FieldType.SerialBarcode:
                    _udLines.Enabled =
                    _checkSort.Enabled =
                    _memoOptions.Enabled =
                    _udMinimum.Enabled =
                    _udMaximum.Enabled =
                    _udDecimals.Enabled =
                    _checkAdaptiveOptions.Enabled =
                    _checkLocksForm.Enabled =
                    _checkRestrictOptions.Enabled =
                    _checkPreserveSelection.Enabled =
                    _comboMeasurementType.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Restricting options clears adaptive options and locks that checkbox and its label.
        /// Because this clears the adaptive box, the adaptive handler then sees it unchecked and
        /// does no query.
        /// </summary>
        private void OnRestrictOptionsCheckedChanged(object sender, EventArgs e)
        {
            if (_checkRestrictOptions.Checked)
            {
                _checkAdaptiveOptions.Checked = false;
            }

            _checkAdaptiveOptions.Enabled = _labelAdaptiveOptions.Enabled = !_checkRestrictOptions.Checked;
        }

        /// <summary>
        /// When adaptive options is checked, collects the distinct non-blank values already stored
        /// in this field's column. It offers to append those not yet in the memo, sorted naturally
        /// after the existing lines, whose order is kept.
        /// </summary>
        private void OnAdaptiveOptionsCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                if (_checkAdaptiveOptions.Checked)
                {
                    HashSet<string> hashSet = new HashSet<string>();

                    using (DbCommand cmd = _conn.CreateCommand())
                    {
                        // The column and table names are wrapped in double quotes with embedded
                        // quotes doubled, as SQL identifier quoting requires. For example, a
                        // column named ab"c becomes "ab""c". The saved _field.Name is used, not
                        // the name currently typed in the text box.
                        cmd.CommandText = "SELECT \"" + _field.Name?.Replace("\"", "\"\"") + "\" FROM \"" + _wrapper.Name?.Replace("\"", "\"\"") + "\"";
                        using (DbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                object value = reader.GetValue(0);
                                // A database NULL arrives as DBNull rather than null. Its string
                                // form is empty, so the blank check below filters it out.
                                if (value == null)
                                {
                                    continue;
                                }
                                if (value is IConvertible)
                                {
                                    // Numbers are turned into text with the invariant culture, so
                                    // 3.5 becomes "3.5" whatever the user's locale.
                                    value = ((IConvertible)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                }

                                string strValue = value.ToString();
                                // Values that are empty or whitespace-only are not offered. Other
                                // values are stored untrimmed, and the HashSet drops exact
                                // duplicates.
                                if (!string.IsNullOrEmpty(strValue.Trim()))
                                {
                                    hashSet.Add(strValue);
                                }
                            }
                        }
                    }

                    string[] lines = _memoOptions.Lines;
                    foreach (string exisitingValue in lines)
                    {
                        // Removal is an exact, case-sensitive match against the current memo
                        // lines, so only values not yet listed remain. For example, with column
                        // values A, B, C and memo lines A, C, only B is offered.
                        hashSet.Remove(exisitingValue);
                    }

                    // When nothing new remains, no question is asked and the memo is left
                    // unchanged.
                    bool bValues = hashSet.Count > 0;

                    if (bValues)
                    {
                        DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strFieldFormAutomaticFill, string.Format(Resources.strFieldFormAutomaticFillQuestion, hashSet.Count),
                            SystemIcons.Question, MessageBoxButtons.YesNo);

                        if (result == DialogResult.Yes)
                        {
                            // Existing lines stay first in their order. Only the new values are
                            // sorted with NaturalComparer and then appended.
                            List<string> combined = new List<string>(lines);
                            List<string> newOptions = new List<string>(hashSet);

                            newOptions.Sort(new NaturalComparer());
                            foreach (string str in newOptions)
                            {
                                combined.Add(str);
                            }

                            _memoOptions.Lines = combined.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Checking sort reorders the memo lines in place with NaturalComparer. Unchecking does not
        /// restore the earlier order. Skipped while loading so the stored option order is shown as
        /// saved.
        /// </summary>
        private void OnSortCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            if (_checkSort.Checked)
            {
                List<string> listOptions = new List<string>(_memoOptions.Lines);
                listOptions.Sort(new NaturalComparer());
                _memoOptions.Lines = listOptions.ToArray();
            }
        }
    }
}
