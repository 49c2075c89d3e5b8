// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// SpinEdit is a NumericUpDown: its Value and EditValue are one decimal, kept in Properties.MinValue..MaxValue
// (no limits where both are equal), or EditValue is null or DBNull (an empty box) until a number is typed or spun;
// a change raises EditValueChanging (cancel restores it) and EditValueChanged.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A numeric editor with spin buttons.</summary>
	public class SpinEdit : NumericUpDown, BaseEdit, IPropertiesOwner
	{
		/// <summary>The bound used where Properties sets no limits.</summary>
		private const decimal Unlimited = 1000000000000m;

		private readonly RepositoryItemSpinEdit _properties;
		private object _editValue = 0m;
		private bool _bInUpdate;
		private string _strToolTip;

		public SpinEdit()
		{
			base.Minimum = -Unlimited;
			base.Maximum = Unlimited;
			_properties = new RepositoryItemSpinEdit();
			_properties.SetOwner(this);
			ApplyProperties();
		}

		#region Properties and events

		public RepositoryItemSpinEdit Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }

		/// <summary>The value, kept in the range of Properties.</summary>
		public new decimal Value
		{
			get { return base.Value; }
			set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, value)); }
		}

		/// <summary>The value: a decimal, or null or DBNull kept as given and shown as Properties.NullText (Value then reads 0, or the limit nearest it).</summary>
		public object EditValue
		{
			get { return _editValue; }
			set
			{
				if (!IsNull(value))
				{
					Value = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
					if (IsNull(_editValue)) { OnValueChanged(EventArgs.Empty); UpdateEditText(); }
				}
				else if (!Equals(value, _editValue) && _properties.RaiseEditValueChanging(this, _editValue, value))
				{
					_bInUpdate = true;
					try { Value = 0m; }
					finally { _bInUpdate = false; }
					OldEditValue = _editValue;
					_editValue = value;
					IsModified = true;
					_properties.RaiseEditValueChanged(this);
					UpdateEditText();
				}
			}
		}

		public object OldEditValue { get; private set; }
		public bool IsModified { get; set; }
		public object MenuManager { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }

		#endregion

		protected override void OnValueChanged(EventArgs e)
		{
			if (_properties == null) { base.OnValueChanged(e); return; }
			if (_bInUpdate) return;
			object newValue = base.Value;
			if (Equals(newValue, _editValue)) return;
			if (!_properties.RaiseEditValueChanging(this, _editValue, newValue))
			{
				_bInUpdate = true;
				try { base.Value = IsNull(_editValue) ? 0m : (decimal)_editValue; }
				finally { _bInUpdate = false; }
				return;
			}
			OldEditValue = _editValue;
			_editValue = newValue;
			IsModified = true;
			base.OnValueChanged(e);
			_properties.RaiseEditValueChanged(this);
		}

		/// <summary>A number typed into an empty box is taken even where it equals Value.</summary>
		protected override void ValidateEditText()
		{
			decimal d;
			if (UserEdit && IsNull(_editValue) && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) { UserEdit = false; EditValue = d; }
			base.ValidateEditText();
		}

		/// <summary>Shows Properties.NullText while the value is null or DBNull.</summary>
		protected override void UpdateEditText()
		{
			if (!IsNull(_editValue)) base.UpdateEditText();
			else if (Text != _properties.NullText) { ChangingText = true; Text = _properties.NullText; }
		}

		private static bool IsNull(object value) { return value == null || value is DBNull; }

		/// <summary>Mono's NumericUpDown takes typed text only the first time: the text is taken as the value whenever the box loses focus.</summary>
		protected override void OnLostFocus(EventArgs e)
		{
			ValidateEditText();
			base.OnLostFocus(e);
		}

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		/// <summary>Shows the range, step, decimals and read-only setting of Properties.</summary>
		private void ApplyProperties()
		{
			decimal min = _properties.MinValue, max = _properties.MaxValue;
			if (min == max) { min = -Unlimited; max = Unlimited; }
			_bInUpdate = true;
			try
			{
				base.Minimum = -Unlimited;
				base.Maximum = Math.Max(min, max);
				base.Minimum = Math.Min(min, max);
			}
			finally { _bInUpdate = false; }
			if (!IsNull(_editValue)) _editValue = base.Value;
			if (_properties.Increment > 0) Increment = _properties.Increment;
			DecimalPlaces = _properties.IsFloatValue ? DecimalsOf(_properties.Mask.EditMask, Increment) : 0;
			ReadOnly = _properties.ReadOnly;
			InterceptArrowKeys = !_properties.ReadOnly;
			if (!_properties.Enabled) Enabled = false;
		}

		/// <summary>The decimals a mask such as "n2", "f3" or "0.00" asks for, else those of the step (at least two).</summary>
		private static int DecimalsOf(string mask, decimal increment)
		{
			int n;
			if (!string.IsNullOrEmpty(mask))
			{
				if (mask.Length > 1 && "nNfF".IndexOf(mask[0]) >= 0 && int.TryParse(mask.Substring(1), out n)) return Math.Min(n, 10);
				int dot = mask.IndexOf('.');
				if (dot >= 0) return Math.Min(mask.Length - dot - 1, 10);
				if (mask.Length == 1 && "nNfF".IndexOf(mask[0]) >= 0) return 2;
			}
			int step = (decimal.GetBits(increment)[3] >> 16) & 0xFF;
			return Math.Max(2, step);
		}
	}
}
