// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// TextEdit is a TextBox whose EditValue follows its text: typing or setting Text or EditValue raises
// EditValueChanging (a handler may cancel, which restores the old text) and then EditValueChanged.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A text editor.</summary>
	public class TextEdit : TextBox, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemTextEdit _properties;
		private object _editValue;
		private bool _bInUpdate;
		private string _strToolTip;

		public TextEdit()
		{
			_properties = CreateRepositoryItem();
			_properties.SetOwner(this);
			ApplyProperties();
		}

		#region Properties and events

		/// <summary>The settings of this editor.</summary>
		public RepositoryItemTextEdit Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }

		/// <summary>The value being edited: what was set, or the typed text.</summary>
		public virtual object EditValue { get { return _editValue; } set { SetEditValue(value); } }
		public object OldEditValue { get; private set; }
		public bool IsModified { get; set; }
		public bool EnterMoveNextControl { get; set; }
		public string ErrorText { get; set; }
		public object MenuManager { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

		#endregion

		#region Value

		/// <summary>Makes the settings object of this kind of editor.</summary>
		protected virtual RepositoryItemTextEdit CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

		/// <summary>Sets the value, raising the changing and changed events.</summary>
		protected void SetEditValue(object value)
		{
			if (Equals(value, _editValue)) return;
			if (!_properties.RaiseEditValueChanging(this, _editValue, value)) return;
			OldEditValue = _editValue;
			_editValue = value;
			ShowEditValue();
			OnEditValueCommitted();
			_properties.RaiseEditValueChanged(this);
		}

		/// <summary>The text shown for a value.</summary>
		protected virtual string FormatEditValue(object value) { return _properties.GetDisplayText(value); }

		/// <summary>The value that typed text stands for.</summary>
		protected virtual object ParseEditText(string text)
		{
			if (_properties.Mask.MaskType == MaskType.Numeric)
			{
				decimal d;
				if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
				return text.Length == 0 ? null : (object)text;
			}
			if (_editValue != null && !(_editValue is string) && _editValue is IConvertible)
			{
				try { return Convert.ChangeType(text, _editValue.GetType(), CultureInfo.CurrentCulture); }
				catch (FormatException) { }
				catch (InvalidCastException) { }
				catch (OverflowException) { }
			}
			return text;
		}

		/// <summary>Called after a new value is taken, before EditValueChanged.</summary>
		protected virtual void OnEditValueCommitted() { }

		/// <summary>Shows the value as text without taking the text back as a value.</summary>
		protected void ShowEditValue()
		{
			_bInUpdate = true;
			try { base.Text = FormatEditValue(_editValue); }
			finally { _bInUpdate = false; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (_properties != null && !_bInUpdate)
			{
				object newValue = ParseEditText(base.Text);
				if (!Equals(newValue, _editValue))
				{
					if (!_properties.RaiseEditValueChanging(this, _editValue, newValue))
					{
						int iSel = SelectionStart;
						ShowEditValue();
						SelectionStart = Math.Min(Math.Max(0, iSel - 1), TextLength);
						return;
					}
					OldEditValue = _editValue;
					_editValue = newValue;
					IsModified = true;
					base.OnTextChanged(e);
					OnEditValueCommitted();
					_properties.RaiseEditValueChanged(this);
					return;
				}
			}
			base.OnTextChanged(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (_properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
				string s = e.KeyChar.ToString();
				if (s != nf.NumberDecimalSeparator && s != nf.NegativeSign && s != nf.NumberGroupSeparator) e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		#endregion

		#region Settings

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		/// <summary>Shows the settings of Properties on the control.</summary>
		protected virtual void ApplyProperties()
		{
			ReadOnly = _properties.ReadOnly;
			MaxLength = _properties.MaxLength > 0 ? _properties.MaxLength : 32767;
			UseSystemPasswordChar = _properties.UseSystemPasswordChar;
			PasswordChar = _properties.PasswordChar;
			CharacterCasing = _properties.CharacterCasing;
			if (!_properties.Enabled) Enabled = false;
		}

		#endregion
	}

	/// <summary>A text editor of several lines.</summary>
	public class MemoEdit : TextEdit
	{
		public MemoEdit()
		{
			Multiline = true;
			ApplyProperties();
		}

		public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

		protected override RepositoryItemTextEdit CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			RepositoryItemMemoEdit p = Properties;
			AcceptsReturn = p.AcceptsReturn;
			AcceptsTab = p.AcceptsTab;
			WordWrap = p.WordWrap;
			ScrollBars = p.ScrollBars;
		}
	}
}
