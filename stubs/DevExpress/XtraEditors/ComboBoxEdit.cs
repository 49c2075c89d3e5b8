// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// ComboBoxEdit is a ComboBox whose items are Properties.Items; its EditValue is the selected item
// (or the typed text), and a change raises EditValueChanging (cancel restores the old one) and EditValueChanged.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A combo box editor.</summary>
	public class ComboBoxEdit : ComboBox, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemComboBox _properties;
		private object _editValue;
		private bool _bInUpdate;
		private bool _bReverting;
		private string _strToolTip;

		public ComboBoxEdit()
		{
			_properties = CreateRepositoryItem();
			_properties.SetOwner(this);
			_properties.Items.Bind(base.Items);
			ApplyProperties();
		}

		#region Properties and events

		public RepositoryItemComboBox Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }
		public event ButtonPressedEventHandler ButtonClick { add { _properties.ButtonClick += value; } remove { _properties.ButtonClick -= value; } }

		/// <summary>The selected item, or the typed text.</summary>
		public object EditValue { get { return _editValue; } set { SetEditValue(value); } }
		public object OldEditValue { get; private set; }
		public bool IsModified { get; set; }
		public object MenuManager { get; set; }
		/// <summary>
		/// MenuManager and StyleController are only stored here and nothing reads them, unlike
		/// DevExpress, where a style controller's appearance is applied to the editor.
		/// </summary>
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		/// <summary>
		/// ToolTipTitle, ToolTipIconType and SuperTip are only stored and never shown here, unlike
		/// DevExpress, where the tooltip controller displays them.
		/// </summary>
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }

		#endregion

		#region Value

		protected virtual RepositoryItemComboBox CreateRepositoryItem() { return new RepositoryItemComboBox(); }

		private void SetEditValue(object value)
		{
			if (Equals(value, _editValue)) return;
			if (!_properties.RaiseEditValueChanging(this, _editValue, value)) return;
			OldEditValue = _editValue;
			_editValue = value;
			_bInUpdate = true;
			try { ShowEditValue(); }
			finally { _bInUpdate = false; }
			_properties.RaiseEditValueChanged(this);
		}

		/// <summary>Selects the item of the value, or shows it as text.</summary>
		private void ShowEditValue()
		{
			int idx = _editValue == null ? -1 : Items.IndexOf(_editValue);
			if (idx < 0 && _editValue != null && DropDownStyle == ComboBoxStyle.DropDownList)
				idx = FindStringExact(_properties.GetDisplayText(_editValue));
			SelectedIndex = idx;
			if (idx < 0 && DropDownStyle != ComboBoxStyle.DropDownList) base.Text = _editValue == null ? "" : _properties.GetDisplayText(_editValue);
		}

		/// <summary>Takes the selection or the typed text as the value; false where that was refused.</summary>
		private bool TakeValueFromControl()
		{
			object newValue = SelectedIndex >= 0 ? SelectedItem : (DropDownStyle == ComboBoxStyle.DropDownList ? null : (object)base.Text);
			if (Equals(newValue, _editValue) || (newValue is string && (string)newValue == "" && _editValue == null)) return true;
			if (_properties.ReadOnly || !_properties.RaiseEditValueChanging(this, _editValue, newValue))
			{
				_bReverting = true;
				try { ShowEditValue(); }
				finally { _bReverting = false; }
				return false;
			}
			OldEditValue = _editValue;
			_editValue = newValue;
			IsModified = true;
			_properties.RaiseEditValueChanged(this);
			return true;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (_properties == null) { base.OnSelectedIndexChanged(e); return; }
			if (_bReverting) return;
			if (!_bInUpdate && !TakeValueFromControl()) return;
			base.OnSelectedIndexChanged(e);
			_properties.RaiseEvent(RepositoryItemComboBox.EventSelectedIndexChanged, this, e);
		}

		protected override void OnSelectedValueChanged(EventArgs e)
		{
			if (_bReverting) return;
			base.OnSelectedValueChanged(e);
			_properties?.RaiseEvent(RepositoryItemComboBox.EventSelectedValueChanged, this, e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (_bReverting) return;
			if (_properties != null && !_bInUpdate && SelectedIndex < 0 && DropDownStyle != ComboBoxStyle.DropDownList && !TakeValueFromControl()) return;
			base.OnTextChanged(e);
		}

		#endregion

		#region Settings

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		protected virtual void ApplyProperties()
		{
			ComboBoxStyle style = _properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			if (DropDownStyle != style) DropDownStyle = style;
			MaxDropDownItems = Math.Max(1, Math.Min(100, _properties.DropDownRows));
			if (Sorted != _properties.Sorted) Sorted = _properties.Sorted;
			if (!_properties.Enabled) Enabled = false;
		}

		#endregion
	}
}
