/*
 * Keeps the hidden, read-only and mandatory checkboxes consistent, and enables the input-type
 * combo and type tabs only while a field is neither hidden nor read-only; also releases designer
 * components on dispose.
 */
namespace AlvoZo.UI.Tools.VectorData {
	partial class FieldEditForm {
		private void OnHiddenCheckedChanged(object sender, System.EventArgs e) {
			if (_checkHidden.Checked) {
				_checkReadOnly.Checked = _checkMandatory.Checked = false;
			}
			_checkReadOnly.Enabled = _checkMandatory.Enabled = _comboInputType.Enabled = !_checkHidden.Checked;
			// Replaces the combo and mandatory states set on the line above with the stricter
			// rule, so unhiding a field that is still read-only leaves them disabled.
			_tabMeasurement.Enabled = _comboInputType.Enabled = _checkMandatory.Enabled = !_checkHidden.Checked && !_checkReadOnly.Checked;
			_tabText.Enabled = _tabMeasurement.Enabled;
			_tabSelection.Enabled = _tabNumeric.Enabled = _tabBoolean.Enabled = _tabText.Enabled;
		}

		private void OnReadOnlyCheckedChanged(object sender, System.EventArgs e) {
			if (_checkReadOnly.Checked) {
				// Read-only and mandatory exclude each other; the mandatory handler below clears
				// read-only in turn.
				_checkMandatory.Checked = false;
			}
			_tabMeasurement.Enabled = _comboInputType.Enabled = _checkMandatory.Enabled = !_checkHidden.Checked && !_checkReadOnly.Checked;
			_tabText.Enabled = _tabMeasurement.Enabled;
			_tabBoolean.Enabled = _tabText.Enabled;
			_tabNumeric.Enabled = _tabBoolean.Enabled;
			_tabSelection.Enabled = _tabNumeric.Enabled;
		}

		private void OnMandatoryCheckedChanged(object sender, System.EventArgs e) {
			if (_checkMandatory.Checked) {
				_checkReadOnly.Checked = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is null when the designer created none.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
